// Stand-in of the Android.Util binding namespace (Mono.Android): Base64 (by System.Convert), Log (silent
// unless DEVICE_LOG=1, then to stderr), IAttributeSet, DisplayMetrics of a 1080x1920 420-dpi phone and
// TypedValue. Not the real binding. StandIn.XmlAttributes is the attribute set the layout inflater passes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Android.Util
{
    [Flags]
    public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8, NoClose = 16 }

    public static partial class Base64
    {
        /// <summary>Without NoWrap the text is cut into lines of 76 characters, each ended by a newline.</summary>
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            string s = Convert.ToBase64String(input);
            if ((flags & Base64Flags.NoPadding) != 0) s = s.TrimEnd('=');
            if ((flags & Base64Flags.UrlSafe) != 0) s = s.Replace('+', '-').Replace('/', '_');
            if ((flags & Base64Flags.NoWrap) != 0 || s.Length == 0) return s;
            string newline = (flags & Base64Flags.Crlf) != 0 ? "\r\n" : "\n";
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i += 76) sb.Append(s, i, Math.Min(76, s.Length - i)).Append(newline);
            return sb.ToString();
        }

        /// <summary>Line breaks and spaces are skipped and padding may be left out; bad input throws IllegalArgumentException.</summary>
        public static byte[] Decode(string str, Base64Flags flags)
        {
            var sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                if (c == '\n' || c == '\r' || c == ' ' || c == '\t') continue;
                sb.Append((flags & Base64Flags.UrlSafe) != 0 ? (c == '-' ? '+' : c == '_' ? '/' : c) : c);
            }
            string s = sb.ToString().TrimEnd('=');
            if (s.Length % 4 == 1) throw new Java.Lang.IllegalArgumentException("bad base-64");
            s = s.PadRight((s.Length + 3) / 4 * 4, '=');
            try { return Convert.FromBase64String(s); }
            catch (FormatException) { throw new Java.Lang.IllegalArgumentException("bad base-64"); }
        }
    }

    public static partial class Log
    {
        static readonly bool enabled = System.Environment.GetEnvironmentVariable("DEVICE_LOG") == "1";

        static int Write(string level, string tag, string msg)
        {
            if (enabled) Console.Error.WriteLine(level + "/" + tag + ": " + msg);
            return (msg ?? "").Length;
        }

        public static int Verbose(string tag, string msg) => Write("V", tag, msg);
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
    }

    /// <summary>The attributes of one layout element.</summary>
    public interface IAttributeSet
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string attribute);
    }

    public partial class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Density { get; set; } = 2.625f;
        public float ScaledDensity { get; set; } = 2.625f;
        public float Xdpi { get; set; } = 420f;
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public partial class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Px: return value;
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return 0f;
            }
        }
    }
}

namespace StandIn
{
    /// <summary>The XML attributes of a layout element, by their written names ("android:id", "app:x", "style").</summary>
    public partial class XmlAttributes : Android.Util.IAttributeSet
    {
        public readonly Dictionary<string, string> Values;

        public XmlAttributes(Dictionary<string, string> values) { Values = values ?? new Dictionary<string, string>(); }

        /// <summary>The value by full name, else by the name without its prefix ("text" finds "android:text"); null if absent.</summary>
        public string Get(string name)
        {
            if (Values.TryGetValue(name, out string v)) return v;
            foreach (var kv in Values)
            {
                int i = kv.Key.IndexOf(':');
                if (i >= 0 && kv.Key.Substring(i + 1) == name) return kv.Value;
            }
            return null;
        }

        public int AttributeCount => Values.Count;
        public string GetAttributeName(int index) => Values.Keys.ElementAt(index);
        public string GetAttributeValue(int index) => Values.Values.ElementAt(index);
        public string GetAttributeValue(string namespaceUri, string attribute) => Get(attribute);
    }
}
