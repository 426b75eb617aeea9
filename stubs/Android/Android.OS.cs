// Stand-in of Android.OS (Mono.Android): Bundle, Handler/Looper over the stand-in UI queue, binders.
using System;
using System.Collections.Generic;
using StandIn;

namespace Android.OS
{
    public partial class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Map = new Dictionary<string, object>();
        public bool ContainsKey(string key) => Map.ContainsKey(key);
        public void Remove(string key) => Map.Remove(key);
        public bool IsEmpty => Map.Count == 0;
        public int Size() => Map.Count;
        T Get<T>(string key, T def) => Map.TryGetValue(key, out object v) && v is T t ? t : def;
        public void PutString(string key, string value) => Map[key] = value;
        public void PutInt(string key, int value) => Map[key] = value;
        public void PutLong(string key, long value) => Map[key] = value;
        public void PutBoolean(string key, bool value) => Map[key] = value;
        public void PutStringArray(string key, string[] value) => Map[key] = value;
        public void PutStringArrayList(string key, IList<string> value) => Map[key] = value == null ? null : new List<string>(value);
        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string def) => Get(key, def);
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int def) => Get(key, def);
        public long GetLong(string key) => Get(key, 0L);
        public long GetLong(string key, long def) => Get(key, def);
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool def) => Get(key, def);
        public double GetDouble(string key) => Get(key, 0.0);
        public string[] GetStringArray(string key) => Get<string[]>(key, null);
        public IList<string> GetStringArrayList(string key) => Get<List<string>>(key, null);
        public object Get(string key) => Map.TryGetValue(key, out object v) ? v : null;
        internal void CopyFrom(BaseBundle other) { if (other != null) foreach (var kv in other.Map) Map[kv.Key] = kv.Value; }
    }

    public partial class Bundle : BaseBundle
    {
        public Bundle() { }
        public Bundle(Bundle other) { CopyFrom(other); }
        public void PutBundle(string key, Bundle value) => Map[key] = value;
        public void PutParcelable(string key, object value) => Map[key] = value;
    }

    public partial class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
        public static void Prepare() { }
        /// <summary>
        /// Null in this stub; Android gives the thread the looper runs on.
        /// </summary>
        public Java.Lang.Thread Thread => null;
    }

    public partial class Handler : Java.Lang.Object
    {
        public Handler() { }
        /// <summary>
        /// The looper is ignored: posts always go to the single UI queue, not to that looper's
        /// thread as on Android.
        /// </summary>
        public Handler(Looper looper) { }
        public bool Post(Action action) { Ui.Post(action, 0, this); return true; }
        public bool Post(Java.Lang.IRunnable r) { Ui.Post(r.Run, 0, this); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Ui.Post(action, delayMillis, this); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) { Ui.Post(r.Run, delayMillis, this); return true; }
        /// <summary>
        /// The token is ignored and all of this handler's posts are removed, while Android removes
        /// only those whose object is the token, or all when it is null.
        /// </summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => Ui.RemoveByToken(this);
    }

    public interface IBinder { }
    public partial class Binder : Java.Lang.Object, IBinder { }

    public interface IParcelable { }

    public static partial class Process
    {
    }

}
