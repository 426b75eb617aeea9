// Stand-in of small parts of Mono.Android and Android.Support the app names: Android.Webkit's
// MimeTypeMap, Android.OS.AsyncTask, and namespaces that the app only names in a using
// (Android.Text.Style, Android.Renderscripts, Android.Hardware.Camera2, Android.Support.V4.Content.Res).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using StandIn;

namespace Android.Webkit
{
    public partial class MimeTypeMap : Java.Lang.Object
    {
        static readonly Dictionary<string, string> types = new Dictionary<string, string>
        {
            ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png", ["gif"] = "image/gif", ["webp"] = "image/webp", ["bmp"] = "image/x-ms-bmp",
            ["mp4"] = "video/mp4", ["3gp"] = "video/3gpp", ["mkv"] = "video/x-matroska", ["avi"] = "video/avi", ["mov"] = "video/quicktime",
            ["webm"] = "video/webm", ["mpg"] = "video/mpeg", ["mpeg"] = "video/mpeg", ["m4v"] = "video/mp4", ["wmv"] = "video/x-ms-wmv",
            ["mp3"] = "audio/mpeg", ["m4a"] = "audio/mp4", ["wav"] = "audio/x-wav", ["ogg"] = "audio/ogg", ["aac"] = "audio/aac",
            ["txt"] = "text/plain", ["html"] = "text/html", ["pdf"] = "application/pdf", ["zip"] = "application/zip",
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        /// <summary>As Android: the text after the last dot of the URL's last segment, or "" when that
        /// segment has characters other than letters, digits and _.-()%.</summary>
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return "";
            int cut = url.IndexOf('#'); if (cut > 0) url = url.Substring(0, cut);
            cut = url.IndexOf('?'); if (cut > 0) url = url.Substring(0, cut);
            string name = url.Substring(url.LastIndexOf('/') + 1);
            if (name.Length == 0 || !Regex.IsMatch(name, @"^[a-zA-Z_0-9\.\-\(\)\%]+$")) return "";
            int dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : "";
        }

        public string GetMimeTypeFromExtension(string extension) =>
            extension != null && types.TryGetValue(extension, out string type) ? type : null;
    }
}

namespace Android.OS
{
    // The app names this type in a using alias (clsZipManager) but runs no task.
    public abstract partial class AsyncTask : Java.Lang.Object { }
}

namespace Android.Text.Style
{
    public partial class ForegroundColorSpan : Java.Lang.Object { }
}

namespace Android.Renderscripts
{
    public partial class RenderScript : Java.Lang.Object { }
}

namespace Android.Hardware.Camera2.Params
{
    public partial class StreamConfigurationMap : Java.Lang.Object { }
}

namespace Android.Support.V4.Content.Res
{
    public partial class ResourcesCompat : Java.Lang.Object { }
}
