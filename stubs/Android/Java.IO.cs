// Stand-in of the Java.IO binding namespace (Mono.Android): File and the stream classes the app calls,
// working on the real files of the device folder through System.IO. Not the real binding.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Java.IO
{
    public partial class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(string message, System.Exception inner) : base(message, inner) { }
    }

    public partial class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }

    public interface ICloseable : IDisposable { void Close(); }

    /// <summary>java.io.File: a path name; the queries and changes act on the real file system.</summary>
    public partial class File : Java.Lang.Object, IComparable
    {
        public static readonly string Separator = "/";

        readonly string path;

        public File(string pathname)
        {
            if (pathname == null) throw new Java.Lang.NullPointerException();
            path = Normalize(pathname);
        }

        public File(string parent, string child)
        {
            if (child == null) throw new Java.Lang.NullPointerException();
            path = parent == null ? Normalize(child) : Join(Normalize(parent), Normalize(child));
        }

        public File(File parent, string child) : this(parent?.path, child) { }

        static string Normalize(string p)
        {
            var sb = new StringBuilder(p.Length);
            foreach (char c in p)
                if (c != '/' || sb.Length == 0 || sb[sb.Length - 1] != '/') sb.Append(c);
            if (sb.Length > 1 && sb[sb.Length - 1] == '/') sb.Length--;
            return sb.ToString();
        }

        static string Join(string parent, string child)
        {
            if (parent.Length == 0) return "/" + child.TrimStart('/');
            if (child.Length == 0) return parent;
            return parent.TrimEnd('/') + "/" + child.TrimStart('/');
        }

        public string Path => path;
        public string Name { get { int i = path.LastIndexOf('/'); return i < 0 ? path : path.Substring(i + 1); } }
        public string Parent
        {
            get
            {
                int i = path.LastIndexOf('/');
                if (i < 0 || path == "/") return null;
                return i == 0 ? "/" : path.Substring(0, i);
            }
        }
        public File ParentFile => Parent == null ? null : new File(Parent);
        public bool IsAbsolute => path.StartsWith("/");
        public string AbsolutePath => IsAbsolute ? path : Normalize(System.IO.Path.GetFullPath(path));
        /// <summary>The absolute path with "." and ".." resolved (links are not followed).</summary>
        public string CanonicalPath => Normalize(System.IO.Path.GetFullPath(AbsolutePath));

        public bool Exists() => System.IO.File.Exists(path) || Directory.Exists(path);
        public bool IsDirectory => Directory.Exists(path);
        public bool IsFile => System.IO.File.Exists(path);
        public bool IsHidden => Name.StartsWith(".");

        public bool CanWrite()
        {
            try
            {
                // A directory counts as writable when any of its user, group or other write bits
                // is set, and always on Windows, whereas Java asks whether this process may write
                // to it.
                if (Directory.Exists(path))
                    return OperatingSystem.IsWindows() || (System.IO.File.GetUnixFileMode(path) & (UnixFileMode.UserWrite | UnixFileMode.GroupWrite | UnixFileMode.OtherWrite)) != 0;
                if (!System.IO.File.Exists(path)) return false;
                using (new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete)) { }
                return true;
            }
            catch (System.Exception) { return false; }
        }

        public long Length()
        {
            try { return System.IO.File.Exists(path) ? new FileInfo(path).Length : 0L; }
            catch (System.Exception) { return 0L; }
        }

        /// <summary>Milliseconds since 1970-01-01 UTC; 0 when the file does not exist.</summary>
        public long LastModified()
        {
            if (!Exists()) return 0L;
            DateTime t = System.IO.File.Exists(path) ? System.IO.File.GetLastWriteTimeUtc(path) : Directory.GetLastWriteTimeUtc(path);
            return new DateTimeOffset(t).ToUnixTimeMilliseconds();
        }

        public bool SetLastModified(long time)
        {
            if (time < 0) throw new Java.Lang.IllegalArgumentException("Negative time");
            try
            {
                DateTime t = DateTimeOffset.FromUnixTimeMilliseconds(time).UtcDateTime;
                if (System.IO.File.Exists(path)) System.IO.File.SetLastWriteTimeUtc(path, t);
                else if (Directory.Exists(path)) Directory.SetLastWriteTimeUtc(path, t);
                else return false;
                return true;
            }
            catch (System.Exception) { return false; }
        }

        /// <summary>Names of the entries of this directory (sorted), or null when it is not a directory.</summary>
        public string[] List()
        {
            if (!Directory.Exists(path)) return null;
            try
            {
                // Names are sorted by ordinal order here; Java's list gives no set order.
                return Directory.EnumerateFileSystemEntries(path).Select(System.IO.Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            }
            catch (System.Exception) { return null; }
        }

        public File[] ListFiles() => List()?.Select(n => new File(this, n)).ToArray();

        public bool Delete()
        {
            try
            {
                if (System.IO.File.Exists(path)) { System.IO.File.Delete(path); return true; }
                if (Directory.Exists(path))
                {
                    if (Directory.EnumerateFileSystemEntries(path).Any()) return false;
                    Directory.Delete(path);
                    return true;
                }
            }
            catch (System.Exception) { }
            return false;
        }

        /// <summary>Like rename(2): a file replaces a file, a directory replaces an empty directory.</summary>
        public bool RenameTo(File dest)
        {
            if (dest == null) throw new Java.Lang.NullPointerException();
            try
            {
                if (System.IO.File.Exists(path))
                {
                    if (Directory.Exists(dest.path)) return false;
                    System.IO.File.Move(path, dest.path, true);
                    return true;
                }
                if (Directory.Exists(path))
                {
                    if (System.IO.File.Exists(dest.path)) return false;
                    if (Directory.Exists(dest.path))
                    {
                        if (Directory.EnumerateFileSystemEntries(dest.path).Any()) return false;
                        Directory.Delete(dest.path);
                    }
                    Directory.Move(path, dest.path);
                    return true;
                }
            }
            catch (System.Exception) { }
            return false;
        }

        /// <summary>
        /// A non-File argument is compared as null and sorts before this file, where Java would
        /// throw ClassCastException.
        /// </summary>
        public int CompareTo(object obj) => string.CompareOrdinal(path, (obj as File)?.path);
        public override bool Equals(object obj) => obj is File f && f.path == path;
        /// <summary>
        /// Java's String hash is the same on every run, but a .NET string hash can change from one
        /// process to the next, so this value differs from Java's and must not be stored.
        /// </summary>
        public override int GetHashCode() => path.GetHashCode() ^ 1234321;
        public override string ToString() => path;
    }

    public abstract partial class InputStream : Java.Lang.Object, ICloseable
    {
        public abstract int Read();
        public virtual int Read(byte[] b) => Read(b, 0, b.Length);
        public virtual int Read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            int c = Read();
            if (c == -1) return -1;
            b[off] = (byte)c;
            int i = 1;
            for (; i < len && (c = Read()) != -1; i++) b[off + i] = (byte)c;
            return i;
        }
        public virtual void Close() { }
        protected override void Dispose(bool disposing) { if (disposing) Close(); }
    }

    public abstract partial class OutputStream : Java.Lang.Object, ICloseable
    {
        public abstract void Write(int b);
        public virtual void Write(byte[] b) => Write(b, 0, b.Length);
        public virtual void Write(byte[] b, int off, int len) { for (int i = 0; i < len; i++) Write(b[off + i]); }
        public virtual void Flush() { }
        public virtual void Close() { }
        protected override void Dispose(bool disposing) { if (disposing) Close(); }
    }

    public partial class FileInputStream : InputStream
    {
        FileStream stream;

        public FileInputStream(string name)
        {
            try { stream = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete); }
            catch (System.Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                throw new FileNotFoundException(name + (e is UnauthorizedAccessException ? " (Permission denied)" : " (No such file or directory)"));
            }
        }

        public FileInputStream(File file) : this(file.Path) { }

        FileStream Open => stream ?? throw new IOException("Stream Closed");

        public override int Read()
        {
            try { return Open.ReadByte(); }
            catch (System.IO.IOException e) { throw new IOException(e.Message, e); }
        }

        public override int Read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            try
            {
                int n = Open.Read(b, off, len);
                return n == 0 ? -1 : n;
            }
            catch (System.IO.IOException e) { throw new IOException(e.Message, e); }
        }

        /// <summary>
        /// The skip is capped to the bytes left and is never negative; Java's FileInputStream may
        /// skip past the end, or backwards when n is negative.
        /// </summary>
        public long Skip(long n) { long s = Math.Max(0, Math.Min(n, Open.Length - Open.Position)); Open.Position += s; return s; }
        public override void Close() { stream?.Dispose(); stream = null; }
    }

    public partial class FileOutputStream : OutputStream
    {
        FileStream stream;

        public FileOutputStream(string name) : this(name, false) { }
        public FileOutputStream(string name, bool append)
        {
            try { stream = new FileStream(name, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete); }
            catch (System.Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                throw new FileNotFoundException(name + (e is UnauthorizedAccessException ? " (Permission denied)"
                    : Directory.Exists(name) ? " (Is a directory)" : " (No such file or directory)"));
            }
        }
        public FileOutputStream(File file) : this(file.Path, false) { }
        public FileOutputStream(File file, bool append) : this(file.Path, append) { }

        FileStream Open => stream ?? throw new IOException("Stream Closed");

        /// <summary>
        /// FileStream buffers writes, so bytes may reach the file only on Flush or Close, unlike
        /// Java's unbuffered FileOutputStream.
        /// </summary>
        public override void Write(int b)
        {
            try { Open.WriteByte((byte)b); }
            catch (System.IO.IOException e) { throw new IOException(e.Message, e); }
        }

        public override void Write(byte[] b, int off, int len)
        {
            try { Open.Write(b, off, len); }
            catch (System.IO.IOException e) { throw new IOException(e.Message, e); }
        }

        public override void Flush() => stream?.Flush();
        public override void Close() { stream?.Dispose(); stream = null; }
    }

    public abstract partial class Writer : Java.Lang.Object, ICloseable
    {
        public abstract void Write(string str);
        public virtual void Write(char[] buf) => Write(new string(buf));
        public virtual Writer Append(string csq) { Write(csq ?? "null"); return this; }
        public virtual void Flush() { }
        public virtual void Close() { }
        protected override void Dispose(bool disposing) { if (disposing) Close(); }
    }

    /// <summary>Writes text as UTF-8 (Android's default charset) to a stream; Close closes the stream.</summary>
    public partial class OutputStreamWriter : Writer
    {
        StreamWriter writer;

        public OutputStreamWriter(System.IO.Stream stream) : this(stream, "UTF-8") { }
        public OutputStreamWriter(System.IO.Stream stream, string charsetName)
        {
            if (stream == null) throw new Java.Lang.NullPointerException();
            // An unknown charset name gives .NET's ArgumentException from Encoding.GetEncoding,
            // not Java's UnsupportedEncodingException.
            Encoding enc = string.Equals(charsetName, "UTF-8", StringComparison.OrdinalIgnoreCase) ? new UTF8Encoding(false) : Encoding.GetEncoding(charsetName);
            writer = new StreamWriter(stream, enc);
        }

        StreamWriter Open => writer ?? throw new IOException("Stream closed");

        public override void Write(string str) => Open.Write(str);
        public override void Flush() => Open.Flush();
        public override void Close() { writer?.Dispose(); writer = null; }
    }
}
