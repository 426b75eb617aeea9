// Stand-in of Android.Content.Res / Android.Content.PM / Android.Net (Mono.Android): resources read
// from the app's Resources/ folder, the package manager from the manifest, URIs.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using StandIn;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        public static Resources App { get; } = new Resources();
        public static Resources System => App;
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public Configuration Configuration { get; } = new Configuration();

        public string GetString(int id) => StandIn.Res.Text(StandIn.Res.Value("string", StandIn.Res.Name("String", id)));
        public string GetString(int id, params Java.Lang.Object[] args)
        {
            string format = GetString(id);
            int n = 0;
            // Only %s and %d, with or without a position, are turned into .NET placeholders. For
            // example, "%1$s of %2$d" becomes "{0} of {1}". Any other conversion, such as %.2f or
            // %%, stays in the text, while Android formats it as Java does.
            string f = global::System.Text.RegularExpressions.Regex.Replace(format, @"%(\d+\$)?[sd]", m => "{" + (m.Groups[1].Success ? int.Parse(m.Groups[1].Value.TrimEnd('$')) - 1 : n++) + "}");
            return string.Format(f, args.Select(a => (object)a?.ToString()).ToArray());
        }
        public string[] GetStringArray(int id)
        {
            string name = StandIn.Res.Name("Array", id);
            foreach (string file in Directory.GetFiles(StandIn.Res.ResourcePath("values"), "*.xml"))
                foreach (XElement e in XDocument.Load(file).Root.Elements().Where(e => e.Name.LocalName.EndsWith("array") && (string)e.Attribute("name") == name))
                    return e.Elements().Select(x => StandIn.Res.Text(x.Value)).ToArray();
            throw new NotFoundException("Resource array/" + name + " is missing from Resources/values");
        }
        public int GetInteger(int id) => int.Parse(StandIn.Res.Value("integer", StandIn.Res.Name("Integer", id)), CultureInfo.InvariantCulture);
        public bool GetBoolean(int id) => StandIn.Res.Value("bool", StandIn.Res.Name("Boolean", id)) == "true";
        public float GetDimension(int id) => Dimension(StandIn.Res.Value("dimen", StandIn.Res.Name("Dimension", id)));
        public int GetColor(int id) => Android.Graphics.Color.ParseColor(StandIn.Res.Value("color", StandIn.Res.Name("Color", id))).ToArgb();
        public int GetColor(int id, Theme theme) => GetColor(id);
        /// <summary>
        /// The id is never looked up, so any id, even one that does not exist, gives an empty
        /// drawable. Android loads the image and throws NotFoundException for an unknown id.
        /// </summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => new Android.Graphics.Drawables.Drawable();
        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);
        static int TryId(string type, string name) { try { return StandIn.Res.Id(char.ToUpper(type[0]) + type.Substring(1), name); } catch { return 0; } }

        float Dimension(string v)
        {
            var m = global::System.Text.RegularExpressions.Regex.Match(v.Trim(), @"^(-?[\d.]+)\s*([a-z]*)$");
            if (!m.Success) throw new NotFoundException("Bad dimension " + v);
            float n = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (m.Groups[2].Value)
            {
                case "dp": case "dip": case "sdp": return n * DisplayMetrics.Density;
                case "sp": case "ssp": return n * DisplayMetrics.ScaledDensity;
                // Units other than dp, sp and their variants (pt, in, mm) return the bare number
                // here, whereas Android converts them to pixels.
                default: return n;
            }
        }

        public partial class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }

        public partial class Theme : Java.Lang.Object { }
    }

    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }
    public enum ScreenLayout { SizeMask = 15, SizeLarge = 3, SizeXlarge = 4, SizeNormal = 2, SizeSmall = 1 }

    public partial class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public ScreenLayout ScreenLayout { get; set; } = ScreenLayout.SizeNormal;
        public int SmallestScreenWidthDp { get; set; } = 411;
    }

    public partial class AssetManager : Java.Lang.Object
    {
        public static AssetManager Instance { get; } = new AssetManager();
        public Stream Open(string name) => File.OpenRead(Path.Combine(Host.AppDir, "Assets", name));
        public string[] List(string path) => Directory.Exists(Path.Combine(Host.AppDir, "Assets", path)) ? Directory.GetFileSystemEntries(Path.Combine(Host.AppDir, "Assets", path)).Select(Path.GetFileName).ToArray() : new string[0];
    }
}

namespace Android.Content.PM
{
    public enum Permission { Granted = 0, Denied = -1 }
    [Flags] public enum PackageInfoFlags { Activities = 1, MetaData = 128, Signatures = 64, Permissions = 4096 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, Sensor = 4, SensorPortrait = 7, SensorLandscape = 6, FullSensor = 10, User = 2, Nosensor = 5, Locked = 14 }
    [Flags] public enum ConfigChanges { Orientation = 128, ScreenSize = 1024, KeyboardHidden = 32, Keyboard = 16, ScreenLayout = 256, Locale = 4, UiMode = 512, SmallestScreenSize = 2048 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public partial class ApplicationInfo : Java.Lang.Object
    {
        public string DataDir => Host.DataDir;
        public string PackageName => Host.PackageName;
    }

    public partial class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
        public int VersionCode { get; internal set; }
        public string PackageName { get; internal set; }
        public ApplicationInfo ApplicationInfo { get; } = new ApplicationInfo();
    }

    public partial class PackageManager : Java.Lang.Object
    {
        public static PackageManager Instance { get; } = new PackageManager();

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Host.PackageName) throw new NameNotFoundException(packageName);
            XElement manifest = Manifest;
            XNamespace a = "http://schemas.android.com/apk/res/android";
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = (string)manifest?.Attribute(a + "versionName") ?? "1.0",
                VersionCode = int.TryParse((string)manifest?.Attribute(a + "versionCode"), out int c) ? c : 1
            };
        }

        public static XElement Manifest
        {
            get
            {
                string file = Path.Combine(Host.AppDir, "Properties", "AndroidManifest.xml");
                return File.Exists(file) ? XDocument.Load(file).Root : null;
            }
        }

        public partial class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Net
{
    public partial class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string s) => new Uri(s);
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public static Uri WithAppendedPath(Uri baseUri, string segment) => new Uri(baseUri.text.TrimEnd('/') + "/" + segment);
        public string Scheme => text.Contains(":") ? text.Substring(0, text.IndexOf(':')) : null;
        public string Path
        {
            get
            {
                string rest = Scheme == null ? text : text.Substring(Scheme.Length + 1);
                if (rest.StartsWith("//")) { rest = rest.Substring(2); int slash = rest.IndexOf('/'); rest = slash < 0 ? "" : rest.Substring(slash); }
                int q = rest.IndexOf('?');
                return global::System.Uri.UnescapeDataString(q < 0 ? rest : rest.Substring(0, q));
            }
        }
        public string LastPathSegment => Path.Split('/').LastOrDefault(p => p.Length > 0);
        public global::System.Collections.Generic.IList<string> PathSegments => Path.Split('/').Where(p => p.Length > 0).ToList();
        public override string ToString() => text;
        public override bool Equals(object obj) => obj is Uri u && u.text == text;
        public override int GetHashCode() => text.GetHashCode();
        public static readonly Uri Empty = new Uri("");
    }

    public partial class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// The network is always reported as a connected Wi-Fi link, while Android reflects the
        /// real state and gives a null ActiveNetworkInfo when no network is up.
        /// </summary>
        public bool IsConnected => true;
        public ConnectivityType Type => ConnectivityType.Wifi;
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public partial class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo();
    }
}
