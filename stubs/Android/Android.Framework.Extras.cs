// Stand-in of Mono.Android members that the newly built app files call on framework types
// (View, ViewGroup, FrameLayout, Toolbar, Intent, Context, ContentResolver, Uri, Settings) and the
// small types beside them (TextAlignment, ContentValues, ContentUris, BaseColumns).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }

    public partial class View
    {
        public TextAlignment TextAlignment { get; set; } = TextAlignment.Gravity;
        public Android.OS.IBinder ApplicationWindowToken => WindowToken;
    }

    public partial class ViewGroup
    {
        /// <summary>Moves the child to the end of the children (drawn last, on top).</summary>
        public void BringChildToFront(View child)
        {
            if (child == null || !children.Remove(child)) return;
            children.Add(child);
        }
    }
}

namespace Android.Widget
{
    public partial class FrameLayout
    {
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr) { }
    }
}

namespace Android.Support.V7.Widget
{
    public partial class Toolbar
    {
        public Android.Graphics.Drawables.Drawable NavigationIcon { get; set; }
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        public const string ActionMediaMounted = "android.intent.action.MEDIA_MOUNTED";

        /// <summary>Every intent resolves: another app (camera, browser, settings) stands for the implicit ones.</summary>
        public ComponentName ResolveActivity(PM.PackageManager pm) => Component ?? new ComponentName("android", Action ?? "");
    }

    public abstract partial class Context
    {
        public virtual void SendBroadcast(Intent intent, string receiverPermission) => SendBroadcast(intent);
    }

    public partial class ContentValues : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Put(string key, string value) => values[key] = value;
        public void Put(string key, int value) => values[key] = value;
        public void Put(string key, long value) => values[key] = value;
        public void Put(string key, bool value) => values[key] = value;
        public string GetAsString(string key) => values.TryGetValue(key, out object v) ? v?.ToString() : null;
    }

    public partial class ContentUris : Java.Lang.Object
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => Android.Net.Uri.WithAppendedPath(contentUri, id.ToString());
    }

    public partial class ContentResolver
    {
        /// <summary>The media store lists the sdcard's files as they are: an insert of a file's _data row
        /// answers that row's URI (null when the file does not exist).</summary>
        public Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
        {
            string path = values?.GetAsString("_data");
            if (path == null || !System.IO.File.Exists(path)) return null;
            return ContentUris.WithAppendedId(uri, StandIn.MediaStoreData.StableId(path));
        }
    }
}

namespace Android.Net
{
    public partial class Uri
    {
        public static Uri FromParts(string scheme, string ssp, string fragment) => new Uri(scheme + ":" + ssp + (fragment != null ? "#" + fragment : ""));
        public Builder BuildUpon() => new Builder(text);

        public partial class Builder : Java.Lang.Object
        {
            string text;
            internal Builder(string text) { this.text = text; }
            public Builder AppendPath(string segment) { text = text.TrimEnd('/') + "/" + global::System.Uri.EscapeDataString(segment); return this; }
            public Uri Build() => new Uri(text);
        }
    }
}

namespace Android.Provider
{
    public static partial class BaseColumns
    {
        public const string Id = "_id", Count = "_count";
    }

    public static partial class Settings
    {
        public const string ActionInternalStorageSettings = "android.settings.INTERNAL_STORAGE_SETTINGS";
    }
}
