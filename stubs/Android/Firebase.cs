// Stand-in of Firebase (Xamarin.Firebase.Common and .Config): FirebaseApp does nothing; remote config
// fetches nothing, its Fetch task completes at once and successfully, and every value comes from the
// defaults set with SetDefaults (the app's Resources/xml/<name>.xml, <defaultsMap><entry><key/><value/>).
// Not the real SDK.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace Firebase
{
    public partial class FirebaseApp : Java.Lang.Object
    {
        static FirebaseApp instance;
        public static FirebaseApp InitializeApp(Context context) => instance ?? (instance = new FirebaseApp());
        public static FirebaseApp Instance => instance;
    }
}

namespace Firebase.RemoteConfig
{
    public partial class FirebaseRemoteConfigSettings : Java.Lang.Object
    {
        public bool IsDeveloperModeEnabled { get; private set; }

        public partial class Builder : Java.Lang.Object
        {
            bool developerMode;
            public Builder SetDeveloperModeEnabled(bool enabled) { developerMode = enabled; return this; }
            public FirebaseRemoteConfigSettings Build() => new FirebaseRemoteConfigSettings { IsDeveloperModeEnabled = developerMode };
        }
    }

    public partial class FirebaseRemoteConfig : Java.Lang.Object
    {
        public static FirebaseRemoteConfig Instance { get; } = new FirebaseRemoteConfig();
        readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        public FirebaseRemoteConfigSettings Info { get; private set; }

        public void SetConfigSettings(FirebaseRemoteConfigSettings settings) => Info = settings;

        /// <summary>Reads the defaults from Resources/xml/&lt;name&gt;.xml; a missing file is an error that names it.</summary>
        public void SetDefaults(int resourceId)
        {
            string name = StandIn.Res.Name("Xml", resourceId);
            string file = StandIn.Res.ResourcePath("xml", name + ".xml");
            if (!File.Exists(file)) throw new Android.Content.Res.Resources.NotFoundException("Xml resource " + name + " is missing: " + file);
            lock (defaults)
                foreach (XElement entry in XDocument.Load(file).Root.Elements("entry"))
                    defaults[(string)entry.Element("key")] = (string)entry.Element("value") ?? "";
        }

        /// <summary>Nothing is fetched: the task is complete and successful at once.</summary>
        public Android.Gms.Tasks.Task Fetch(long cacheExpirationSeconds) => new Android.Gms.Tasks.CompletedTask(null);
        public Android.Gms.Tasks.Task Fetch() => Fetch(43200);
        public bool ActivateFetched() => false;

        public string GetString(string key) { lock (defaults) return defaults.TryGetValue(key, out string v) ? v : ""; }
        public long GetLong(string key) => long.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : 0;
        public double GetDouble(string key) => double.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 0;
        public bool GetBoolean(string key) => new[] { "1", "true", "t", "yes", "y", "on" }.Contains(GetString(key).ToLowerInvariant());
    }
}
