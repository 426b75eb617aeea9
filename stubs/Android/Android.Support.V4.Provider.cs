// Stand-in of Android.Support.V4.Provider.DocumentFile (Xamarin.Android.Support) and of
// Android.Provider.DocumentsContract.DeleteDocument (Mono.Android), over real folders: a tree URI
// "content://<authority>/tree/<volume>:<path>" is the folder <path> under the device's sdcard/, a
// file:// URI is that file. A document's Uri is its file:// URI.
using System;
using System.IO;
using System.Linq;
using Android.Content;

namespace Android.Support.V4.Provider
{
    public partial class DocumentFile : Java.Lang.Object
    {
        readonly string path;
        DocumentFile(string path) { this.path = path; }

        public static DocumentFile FromFile(Java.IO.File file) => file == null ? null : new DocumentFile(file.AbsolutePath);
        public static DocumentFile FromTreeUri(Context context, Android.Net.Uri treeUri)
        {
            string path = StandIn.Documents.PathOf(treeUri);
            return path == null ? null : new DocumentFile(path);
        }

        public string Name => Path.GetFileName(path.TrimEnd('/'));
        public Android.Net.Uri Uri => Android.Net.Uri.FromFile(new Java.IO.File(path));
        public bool IsDirectory => Directory.Exists(path);
        public bool IsFile => File.Exists(path);
        public bool Exists() => IsDirectory || IsFile;
        /// <summary>
        /// Any existing document counts as writable in this stub, with no check of permissions or
        /// document flags as the real class makes.
        /// </summary>
        public bool CanWrite() => Exists();
        public bool Delete()
        {
            try
            {
                if (IsDirectory) { Directory.Delete(path, true); return true; }
                if (IsFile) { File.Delete(path); return true; }
            }
            catch (Exception) { }
            return false;
        }

        public DocumentFile[] ListFiles() =>
            IsDirectory ? Directory.EnumerateFileSystemEntries(path).OrderBy(p => p, StringComparer.Ordinal).Select(p => new DocumentFile(p)).ToArray() : new DocumentFile[0];
        public DocumentFile FindFile(string displayName) => ListFiles().FirstOrDefault(d => d.Name == displayName);

        public DocumentFile CreateDirectory(string displayName)
        {
            if (!IsDirectory) return null;
            string target = Unique(displayName);
            Directory.CreateDirectory(target);
            return new DocumentFile(target);
        }

        /// <summary>
        /// The mimeType argument is ignored here, so only displayName decides the new file's name.
        /// </summary>
        public DocumentFile CreateFile(string mimeType, string displayName)
        {
            if (!IsDirectory) return null;
            string target = Unique(displayName);
            File.WriteAllBytes(target, new byte[0]);
            return new DocumentFile(target);
        }

        /// <summary>As the storage provider does: a taken name gets " (1)", " (2)", ... before its extension.</summary>
        string Unique(string displayName)
        {
            string target = Path.Combine(path, displayName);
            string stem = Path.GetFileNameWithoutExtension(displayName), ext = Path.GetExtension(displayName);
            for (int n = 1; File.Exists(target) || Directory.Exists(target); n++) target = Path.Combine(path, stem + " (" + n + ")" + ext);
            return target;
        }
    }
}

namespace Android.Provider
{
    public static partial class DocumentsContract
    {
        public static bool DeleteDocument(ContentResolver content, Android.Net.Uri documentUri)
        {
            string path = StandIn.Documents.PathOf(documentUri);
            if (path == null) throw new Java.IO.FileNotFoundException("No document: " + documentUri);
            if (Directory.Exists(path)) { Directory.Delete(path, true); return true; }
            if (File.Exists(path)) { File.Delete(path); return true; }
            throw new Java.IO.FileNotFoundException("Missing file for " + documentUri + " at " + path);
        }
    }
}

namespace StandIn
{
    public static class Documents
    {
        /// <summary>The real path of a file:// URI or of a storage tree/document URI (under sdcard/); null for others.</summary>
        public static string PathOf(Android.Net.Uri uri)
        {
            if (uri == null) return null;
            if (uri.Scheme == "file") return uri.Path;
            if (uri.Scheme != "content") return null;
            string p = uri.Path;
            int at = Math.Max(p.LastIndexOf("/document/", StringComparison.Ordinal), p.LastIndexOf("/tree/", StringComparison.Ordinal));
            if (at < 0) return null;
            string id = p.Substring(p.IndexOf('/', at + 1) + 1);
            int colon = id.IndexOf(':');
            if (colon >= 0) id = id.Substring(colon + 1);
            return Path.Combine(Host.SdCard, id.Trim('/'));
        }
    }
}
