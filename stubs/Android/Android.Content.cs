// Stand-in of Android.Content (Mono.Android): contexts, intents, shared preferences kept in the
// device folder, resources read from the app's Resources/ folder, the package manager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.OS;
using StandIn;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, Append = 32768, WorldReadable = 1, WorldWriteable = 2 }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000, NewTask = 0x10000000, ClearTask = 0x00008000, NoHistory = 0x40000000,
        SingleTop = 0x20000000, ExcludeFromRecents = 0x00800000, ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000, GrantReadUriPermission = 1, GrantWriteUriPermission = 2,
        BroughtToFront = 0x00400000, ResetTaskIfNeeded = 0x00200000, MultipleTask = 0x08000000
    }

    public abstract partial class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string InputMethodService = "input_method";
        public const string PowerService = "power";
        public const string ConnectivityService = "connectivity";
        public const string ClipboardService = "clipboard";
        public const string WindowService = "window";
        public const string ActivityService = "activity";

        public virtual string PackageName => Host.PackageName;
        public virtual Context ApplicationContext => Application.Context;
        public virtual Res.Resources Resources => Res.Resources.App;
        public virtual Res.AssetManager Assets => Res.AssetManager.Instance;
        public virtual PM.PackageManager PackageManager => PM.PackageManager.Instance;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual Java.IO.File FilesDir => new Java.IO.File(Host.FilesDir);
        public virtual Java.IO.File GetExternalFilesDir(string type) =>
            new Java.IO.File(Host.Dir(Path.Combine(Host.SdCard, "Android", "data", Host.PackageName, "files", type ?? "")));
        /// <summary>
        /// Only the primary folder is returned, while Android also lists secondary storage when the
        /// device has it.
        /// </summary>
        public virtual Java.IO.File[] GetExternalFilesDirs(string type) => new[] { GetExternalFilesDir(type) };
        public virtual Views.LayoutInflater LayoutInflater => new Views.LayoutInflater(this);

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] args) => Resources.GetString(resId, args);
        public virtual object GetSystemService(string name) => StandIn.Services.Get(this, name);
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        public virtual void StartActivity(Intent intent) => Activities.Start(this, intent, -1, null);
        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual ComponentName StartService(Intent intent) => Activities.StartService(intent);
        /// <summary>
        /// The intent is only printed and no receiver ever gets it, unlike Android, which delivers
        /// it to matching registered receivers.
        /// </summary>
        public virtual void SendBroadcast(Intent intent) => Host.Print("BROADCAST: " + intent);
        public virtual int CheckSelfPermission(string permission) => (int)(Host.GrantedPermissions.Contains(permission) ? PM.Permission.Granted : PM.Permission.Denied);
    }

    public partial class ContextWrapper : Context
    {
        Context baseContext;
        public ContextWrapper() { }
        public ContextWrapper(Context b) { baseContext = b; }
        public Context BaseContext => baseContext ?? this;
    }

    public partial class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context b, int theme) : base(b) { }
    }

    public partial class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Type type) { ClassName = type.FullName; Type = type; }
        /// <summary>
        /// The package argument is ignored and Type stays null, so only ClassName is kept.
        /// </summary>
        public ComponentName(string package, string cls) { ClassName = cls; }
        public string ClassName { get; }
        internal Type Type;
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionOpenDocumentTree = "android.intent.action.OPEN_DOCUMENT_TREE";
        public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
        public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        internal readonly Bundle extras = new Bundle();
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context context, Type type) { Component = new ComponentName(context, type); }
        /// <summary>
        /// ClipData and the chooser's Inner target are not copied, whereas Android's copy
        /// constructor also copies the clip data.
        /// </summary>
        public Intent(Intent other) { Action = other.Action; Data = other.Data; Type = other.Type; Component = other.Component; Flags = other.Flags; extras.CopyFrom(other.extras); }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ComponentName Component { get; set; }
        public ActivityFlags Flags { get; set; }
        public ClipData ClipData { get; set; }
        public Bundle Extras => extras.IsEmpty ? null : extras;

        public Intent SetData(Android.Net.Uri uri) { Data = uri; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent PutExtra(string key, string value) { extras.PutString(key, value); return this; }
        public Intent PutExtra(string key, int value) { extras.PutInt(key, value); return this; }
        public Intent PutExtra(string key, long value) { extras.PutLong(key, value); return this; }
        public Intent PutExtra(string key, bool value) { extras.PutBoolean(key, value); return this; }
        public Intent PutExtra(string key, string[] value) { extras.PutStringArray(key, value); return this; }
        public Intent PutExtra(string key, Bundle value) { extras.PutBundle(key, value); return this; }
        public Intent PutExtra(string key, IParcelable value) { extras.PutParcelable(key, value); return this; }
        public Intent PutExtra(string key, Android.Net.Uri value) { extras.PutParcelable(key, value); return this; }
        public Intent PutStringArrayListExtra(string key, IList<string> value) { extras.PutStringArrayList(key, value); return this; }

        public string GetStringExtra(string key) => extras.GetString(key);
        public Java.Lang.Object GetParcelableExtra(string key) => extras.Get(key) as Java.Lang.Object;

        /// <summary>
        /// EXTRA_INTENT holds an empty Bundle and the target is kept in Inner. As a result,
        /// GetParcelableExtra(ExtraIntent) returns that Bundle, not the target intent as on
        /// Android.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => new Intent("android.intent.action.CHOOSER") { }.PutExtra(ExtraIntent, new Bundle()).With(i => { i.Inner = target; i.extras.PutString(ExtraTitle, title); });
        internal Intent Inner;
        Intent With(Action<Intent> a) { a(this); return this; }

        public override string ToString()
        {
            var parts = new List<string> { Action ?? Component?.ClassName ?? "" };
            if (Data != null) parts.Add(Data.ToString());
            if (Type != null) parts.Add(Type);
            foreach (var kv in extras.Map.Where(kv => kv.Key != ExtraIntent))
                parts.Add(kv.Key + "=" + Show(kv.Value));
            if (Inner != null) parts.Add("[" + Inner + "]");
            return string.Join(" ", parts);
        }

        static string Show(object v) => v is string[] a ? "[" + string.Join(",", a) + "]" : v is IEnumerable<string> l ? "[" + string.Join(",", l) + "]" : v?.ToString();
    }

    public partial class ClipData : Java.Lang.Object
    {
        readonly List<Android.Net.Uri> items = new List<Android.Net.Uri>();
        public int ItemCount => items.Count;
        public partial class Item : Java.Lang.Object { public Item(Android.Net.Uri uri) { Uri = uri; } public Android.Net.Uri Uri { get; } }
    }

    public partial class ClipboardManager : Java.Lang.Object
    {
        public string Text { get; set; }
    }

    public interface IDialogInterface
    {
        void Dismiss();
        void Cancel();
    }

    public partial class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public interface IDialogInterfaceOnDismissListener { void OnDismiss(IDialogInterface dialog); }
    public interface IDialogInterfaceOnCancelListener { void OnCancel(IDialogInterface dialog); }

    public interface ISharedPreferences
    {
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        IDictionary<string, object> All { get; }
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
    }

    public partial class BroadcastReceiver : Java.Lang.Object
    {
        public virtual void OnReceive(Context context, Intent intent) { }
    }

    public partial class IntentFilter : Java.Lang.Object
    {
        public IntentFilter() { }
        public IntentFilter(string action) { Actions.Add(action); }
        public List<string> Actions { get; } = new List<string>();
    }
}

namespace StandIn
{
    using Android.Content;

    /// <summary>Shared preferences kept as an XML file under data/&lt;package&gt;/shared_prefs, written at once.</summary>
    public sealed partial class SharedPreferences : ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string file;
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public static SharedPreferences Open(string name)
        {
            lock (open)
            {
                string file = Path.Combine(Host.Dir(Path.Combine(Host.DataDir, "shared_prefs")), name + ".xml");
                if (!open.TryGetValue(file, out var p)) open[file] = p = new SharedPreferences(file);
                return p;
            }
        }

        SharedPreferences(string file)
        {
            this.file = file;
            if (!File.Exists(file)) return;
            foreach (XElement e in XDocument.Load(file).Root.Elements())
            {
                string key = (string)e.Attribute("name");
                string v = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": map[key] = e.Value; break;
                    case "int": map[key] = int.Parse(v); break;
                    case "long": map[key] = long.Parse(v); break;
                    case "boolean": map[key] = v == "true"; break;
                    case "float": map[key] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "set": map[key] = e.Elements().Select(x => x.Value).ToList(); break;
                }
            }
        }

        void Save()
        {
            var root = new XElement("map");
            foreach (var kv in map)
            {
                switch (kv.Value)
                {
                    case string s: root.Add(new XElement("string", new XAttribute("name", kv.Key), s)); break;
                    case int i: root.Add(new XElement("int", new XAttribute("name", kv.Key), new XAttribute("value", i))); break;
                    case long l: root.Add(new XElement("long", new XAttribute("name", kv.Key), new XAttribute("value", l))); break;
                    case bool b: root.Add(new XElement("boolean", new XAttribute("name", kv.Key), new XAttribute("value", b ? "true" : "false"))); break;
                    case float f: root.Add(new XElement("float", new XAttribute("name", kv.Key), new XAttribute("value", f.ToString(System.Globalization.CultureInfo.InvariantCulture)))); break;
                    case ICollection<string> set: root.Add(new XElement("set", new XAttribute("name", kv.Key), set.Select(x => new XElement("string", x)))); break;
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            new XDocument(root).Save(file);
        }

        T Get<T>(string key, T def)
        {
            lock (map)
            {
                if (!map.TryGetValue(key, out object v)) return def;
                if (v is T t) return t;
                throw new InvalidCastException($"Preference {key} is a {v.GetType().Name}, not a {typeof(T).Name}");
            }
        }

        public bool Contains(string key) { lock (map) return map.ContainsKey(key); }
        public IDictionary<string, object> All { get { lock (map) return new Dictionary<string, object>(map); } }
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Get(key, defValues);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            readonly HashSet<string> removed = new HashSet<string>();
            bool clear;
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; removed.Remove(key); return this; }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            /// <summary>
            /// Commit writes at once and returns true. A failed write throws from Save instead of
            /// making Commit return false as on Android.
            /// </summary>
            public bool Commit()
            {
                lock (prefs.map)
                {
                    if (clear) prefs.map.Clear();
                    foreach (string k in removed) prefs.map.Remove(k);
                    foreach (var kv in changes) { if (kv.Value == null) prefs.map.Remove(kv.Key); else prefs.map[kv.Key] = kv.Value; }
                    prefs.Save();
                }
                return true;
            }
            /// <summary>
            /// Apply writes to disk synchronously here, whereas Android updates memory at once and
            /// writes in the background.
            /// </summary>
            public void Apply() => Commit();
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            /// <summary>
            /// The values are copied into a List, so duplicates survive. On Android the editor
            /// copies them into a set, which drops duplicates.
            /// </summary>
            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values == null ? null : new List<string>(values));
            public ISharedPreferencesEditor Remove(string key) { removed.Add(key); changes.Remove(key); return this; }
        }
    }
}
