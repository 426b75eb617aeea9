// Stand-in host state: the device folder, the app's package and assembly, the output of the device,
// and the lookup of the app's resources (Resources/ folder beside the app, Resource class by
// reflection). Not part of Android; the device program (stubs/Device) sets it up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace StandIn
{
    public static class Host
    {
        public static string DeviceRoot = Path.GetFullPath(Environment.GetEnvironmentVariable("DEVICE_ROOT") ?? "device");
        public static string PackageName = "com.example.app";
        public static Assembly AppAssembly;
        public static string AppDir = AppContext.BaseDirectory;
        public static TextWriter Out = Console.Out;
        static readonly object printLock = new object();

        public static void Print(string line)
        {
            lock (printLock) { Out.WriteLine(line); Out.Flush(); }
        }

        public static void Exit(int code)
        {
            Print("EXIT");
            Environment.Exit(code);
        }

        public static string DataDir => Dir(Path.Combine(DeviceRoot, "data", PackageName));
        public static string FilesDir => Dir(Path.Combine(DataDir, "files"));
        public static string SdCard => Dir(Path.Combine(DeviceRoot, "sdcard"));

        public static string Dir(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Permissions the user granted, kept in the device folder as Android keeps them.</summary>
        public static HashSet<string> GrantedPermissions
        {
            get
            {
                string file = Path.Combine(DataDir, "permissions");
                return File.Exists(file) ? new HashSet<string>(File.ReadAllLines(file).Where(l => l.Length > 0)) : new HashSet<string>();
            }
        }

        public static void SetPermission(string permission, bool granted)
        {
            var set = GrantedPermissions;
            if (granted) set.Add(permission); else set.Remove(permission);
            File.WriteAllLines(Path.Combine(DataDir, "permissions"), set);
        }
    }

    /// <summary>The app's resources: numbers and names through its Resource class, values from Resources/.</summary>
    public static class Res
    {
        static Dictionary<string, Dictionary<int, string>> names;
        static Dictionary<string, Dictionary<string, int>> ids;
        static readonly Dictionary<string, Dictionary<string, string>> values = new Dictionary<string, Dictionary<string, string>>();

        static void Load()
        {
            if (names != null) return;
            names = new Dictionary<string, Dictionary<int, string>>();
            ids = new Dictionary<string, Dictionary<string, int>>();
            Type resource = Host.AppAssembly?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested);
            if (resource == null) return;
            foreach (Type kind in resource.GetNestedTypes())
            {
                var byId = new Dictionary<int, string>();
                var byName = new Dictionary<string, int>();
                foreach (FieldInfo f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    int value = (int)f.GetValue(null);
                    byId[value] = f.Name;
                    byName[f.Name] = value;
                }
                names[kind.Name] = byId;
                ids[kind.Name] = byName;
            }
        }

        /// <summary>The name of resource number id in kind ("Layout", "Id", "String", ...).</summary>
        public static string Name(string kind, int id)
        {
            Load();
            if (names.TryGetValue(kind, out var byId) && byId.TryGetValue(id, out string name)) return name;
            throw new Android.Content.Res.Resources.NotFoundException($"Resource {kind} 0x{id:x8} is not in the app's Resource class");
        }

        public static string NameOrNull(string kind, int id)
        {
            Load();
            return names.TryGetValue(kind, out var byId) && byId.TryGetValue(id, out string name) ? name : null;
        }

        /// <summary>The number of resource name in kind; names from XML ("@+id/a") are given without prefix.</summary>
        public static int Id(string kind, string name)
        {
            Load();
            if (ids.TryGetValue(kind, out var byName) && byName.TryGetValue(name, out int id)) return id;
            throw new Android.Content.Res.Resources.NotFoundException($"Resource {kind}.{name} is not in the app's Resource class");
        }

        public static string ResourcePath(params string[] parts) => Path.Combine(new[] { Host.AppDir, "Resources" }.Concat(parts).ToArray());

        /// <summary>A value of values/*.xml: element kind ("string", "dimen", "integer", "color", "bool") by name.</summary>
        public static string Value(string kind, string name)
        {
            lock (values)
            {
                if (!values.TryGetValue(kind, out var map))
                {
                    map = new Dictionary<string, string>();
                    string dir = ResourcePath("values");
                    if (Directory.Exists(dir))
                        foreach (string file in Directory.GetFiles(dir, "*.xml"))
                            foreach (XElement e in XDocument.Load(file).Root.Elements())
                            {
                                string k = e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName;
                                if (k == kind && e.Attribute("name") != null) map[(string)e.Attribute("name")] = e.Value;
                            }
                    values[kind] = map;
                }
                if (map.TryGetValue(name, out string v)) return v;
            }
            throw new Android.Content.Res.Resources.NotFoundException($"Resource {kind}/{name} is missing from Resources/values");
        }

        /// <summary>Resolves "@string/x" and plain text; "\n" and quotes of Android strings are undone.</summary>
        public static string Text(string raw)
        {
            if (raw == null) return null;
            if (raw.StartsWith("@string/")) raw = Value("string", raw.Substring(8));
            return raw.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");
        }
    }
}
