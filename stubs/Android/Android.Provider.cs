// Stand-in of Android.Database / Android.Provider / ContentResolver (Mono.Android): the media store
// over the real image and video files of the device's sdcard/ folder, and the camera used by the
// lock for its intruder photo (a blank frame). Not the real framework.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using StandIn;

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int Count { get; }
        int Position { get; }
        bool IsAfterLast { get; }
        bool MoveToFirst();
        bool MoveToNext();
        bool MoveToPosition(int position);
        bool MoveToLast();
        int GetColumnIndex(string name);
        int GetColumnIndexOrThrow(string name);
        string GetColumnName(int index);
        string[] GetColumnNames();
        string GetString(int index);
        int GetInt(int index);
        long GetLong(int index);
        double GetDouble(int index);
        bool IsNull(int index);
        void Close();
    }

    public partial class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<object[]> rows = new List<object[]>();
        int position = -1;
        public MatrixCursor(string[] columns) { this.columns = columns; }
        public void AddRow(object[] row) => rows.Add(row);
        public int Count => rows.Count;
        public int Position => position;
        public bool IsAfterLast => position >= rows.Count;
        public bool MoveToFirst() => MoveToPosition(0);
        public bool MoveToNext() => MoveToPosition(position + 1);
        public bool MoveToLast() => MoveToPosition(rows.Count - 1);
        public bool MoveToPosition(int p) { position = Math.Max(-1, Math.Min(p, rows.Count)); return position >= 0 && position < rows.Count; }
        public int GetColumnIndex(string name) => Array.IndexOf(columns, name);
        public int GetColumnIndexOrThrow(string name) { int i = GetColumnIndex(name); if (i < 0) throw new Java.Lang.IllegalArgumentException("column '" + name + "' does not exist"); return i; }
        public string GetColumnName(int index) => columns[index];
        public string[] GetColumnNames() => columns;
        object Cell(int i) { if (position < 0 || position >= rows.Count) throw new Java.Lang.IllegalStateException("Cursor index out of bounds"); return rows[position][i]; }
        public string GetString(int i) => Cell(i)?.ToString();
        public int GetInt(int i) => Convert.ToInt32(Cell(i) ?? 0);
        public long GetLong(int i) => Convert.ToInt64(Cell(i) ?? 0);
        public double GetDouble(int i) => Convert.ToDouble(Cell(i) ?? 0);
        public bool IsNull(int i) => Cell(i) == null;
        public void Close() { }
    }
}

namespace Android.Content
{
    public partial class ContentResolver : Java.Lang.Object
    {
        public static ContentResolver Instance { get; } = new ContentResolver();
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => StandIn.MediaStoreData.Query(uri, projection, selection, selectionArgs, sortOrder);
        public int Delete(Android.Net.Uri uri, string where, string[] selectionArgs) => StandIn.MediaStoreData.Delete(uri, where, selectionArgs);
    }
}

namespace Android.Provider
{
    public static partial class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ActionVideoCapture = "android.media.action.VIDEO_CAPTURE";
        public const string ExtraOutput = "output";
        public const string ExtraSizeLimit = "android.intent.extra.sizeLimit";

        public static partial class MediaColumns { public const string Data = "_data", Id = "_id", DateAdded = "date_added", DateModified = "date_modified", Size = "_size", MimeType = "mime_type", DisplayName = "_display_name", Title = "title"; }
        public static partial class Images
        {
            public static partial class ImageColumns { public const string Data = "_data", Id = "_id", DateAdded = "date_added", DateModified = "date_modified", DateTaken = "datetaken", BucketId = "bucket_id", BucketDisplayName = "bucket_display_name", Size = "_size", MimeType = "mime_type", Orientation = "orientation"; }
            public static partial class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/media");
                public static partial class InterfaceConsts { public const string Data = "_data", Id = "_id", DateAdded = "date_added", DateModified = "date_modified", DateTaken = "datetaken", BucketId = "bucket_id", BucketDisplayName = "bucket_display_name", Size = "_size", MimeType = "mime_type", DisplayName = "_display_name"; }
            }
            public static partial class Thumbnails { public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/thumbnails"); }
        }
        public static partial class Video
        {
            public static partial class VideoColumns { public const string Data = "_data", Id = "_id", DateAdded = "date_added", DateModified = "date_modified", BucketId = "bucket_id", BucketDisplayName = "bucket_display_name", Size = "_size", Duration = "duration", MimeType = "mime_type"; }
            public static partial class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/video/media");
                public static partial class InterfaceConsts { public const string Data = "_data", Id = "_id", DateAdded = "date_added", DateModified = "date_modified", BucketId = "bucket_id", BucketDisplayName = "bucket_display_name", Size = "_size", Duration = "duration", MimeType = "mime_type", DisplayName = "_display_name"; }
            }
        }
        public static partial class Audio
        {
            public static partial class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/audio/media");
                public static partial class InterfaceConsts { public const string Data = "_data", Id = "_id", Title = "title", DisplayName = "_display_name", Duration = "duration"; }
            }
        }
        public static partial class Files
        {
            public static Android.Net.Uri GetContentUri(string volumeName) => Android.Net.Uri.Parse("content://media/" + volumeName + "/file");
            public static partial class FileColumns { public const string Data = "_data", Id = "_id", DateAdded = "date_added", DateModified = "date_modified", MediaType = "media_type", MimeType = "mime_type", Size = "_size", BucketId = "bucket_id"; public const int MediaTypeImage = 1, MediaTypeVideo = 3; }
        }
    }

    public static partial class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public static partial class Secure { public const string AndroidId = "android_id"; public static string GetString(Android.Content.ContentResolver r, string name) => "standin0000000001"; }
    }
}

namespace StandIn
{
    /// <summary>The media store's rows: the image and video files under sdcard/, read fresh on each query.</summary>
    public static partial class MediaStoreData
    {
        static readonly string[] imageExt = { ".jpg", ".jpeg", ".png", ".gif", ".webp", ".bmp" };
        static readonly string[] videoExt = { ".mp4", ".3gp", ".mkv", ".avi", ".mov", ".webm", ".mpg" };
        static readonly string[] audioExt = { ".mp3", ".m4a", ".wav", ".ogg" };

        static string Kind(Android.Net.Uri uri)
        {
            string s = uri.ToString();
            return s.Contains("/images/") ? "image" : s.Contains("/video/") ? "video" : s.Contains("/audio/") ? "audio" : "file";
        }

        /// <summary>
        /// Path hash used for _id and bucket_id: it starts at 17 and clears the sign bit, so the
        /// ids match neither Android's row numbers nor its bucket ids for the same folder.
        /// </summary>
        public static int StableId(string text) { unchecked { int h = 17; foreach (char c in text) h = h * 31 + c; return h & 0x7fffffff; } }

        static IEnumerable<Dictionary<string, object>> Rows(string kind)
        {
            string root = Host.SdCard;
            foreach (string file in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                bool image = imageExt.Contains(ext), video = videoExt.Contains(ext), audio = audioExt.Contains(ext);
                // The file kind keeps only images and videos, while Android's files table holds
                // every scanned file.
                if (kind == "image" && !image || kind == "video" && !video || kind == "audio" && !audio || kind == "file" && !(image || video)) continue;
                if (file.Split(Path.DirectorySeparatorChar).Any(p => p.StartsWith(".")) || file.Contains(Path.Combine("sdcard", "Android") + Path.DirectorySeparatorChar)) continue;
                var info = new FileInfo(file);
                string dir = info.DirectoryName;
                long modified = new DateTimeOffset(info.LastWriteTimeUtc).ToUnixTimeSeconds();
                // Every date here is the file's modification time and orientation is always 0,
                // where Android takes the date taken and the orientation from the image's EXIF
                // when it has them.
                yield return new Dictionary<string, object>
                {
                    ["_data"] = file, ["_id"] = StableId(file), ["bucket_id"] = StableId(dir).ToString(), ["bucket_display_name"] = Path.GetFileName(dir),
                    ["date_added"] = modified, ["date_modified"] = modified, ["datetaken"] = modified * 1000, ["_size"] = info.Length,
                    ["mime_type"] = Mime(ext), ["_display_name"] = info.Name, ["title"] = Path.GetFileNameWithoutExtension(file),
                    ["duration"] = video ? (object)Android.Media.MediaMetadataRetriever.DurationOf(file) : null,
                    ["media_type"] = image ? 1 : video ? 3 : 0, ["orientation"] = 0
                };
            }
        }

        static string Mime(string ext)
        {
            switch (ext)
            {
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".png": return "image/png";
                case ".gif": return "image/gif";
                case ".webp": return "image/webp";
                case ".bmp": return "image/bmp";
                case ".mp4": return "video/mp4";
                case ".3gp": return "video/3gpp";
                case ".mkv": return "video/x-matroska";
                case ".avi": return "video/avi";
                default: return "application/octet-stream";
            }
        }

        /// <summary>Rows matching "col = ?" / "col=value" conditions joined by AND, and an id at the end of the URI.</summary>
        static List<Dictionary<string, object>> Select(Android.Net.Uri uri, string selection, string[] args)
        {
            var rows = Rows(Kind(uri)).ToList();
            string last = uri.LastPathSegment;
            if (int.TryParse(last, out int id)) rows = rows.Where(r => (int)r["_id"] == id).ToList();
            if (!string.IsNullOrWhiteSpace(selection))
            {
                int arg = 0;
                foreach (string cond in Regex.Split(selection, @"\s+AND\s+", RegexOptions.IgnoreCase))
                {
                    // Only a column, an operator and a value are read from each condition; OR,
                    // nested conditions and anything that does not parse are skipped and filter
                    // nothing, unlike the SQL Android runs.
                    var m = Regex.Match(cond.Trim().Trim('(', ')'), @"^(\w+)\s*(=|like|LIKE|!=|<>|>|<|in|IN)\s*(.+)$");
                    if (!m.Success) continue;
                    string col = m.Groups[1].Value, op = m.Groups[2].Value.ToLowerInvariant(), rhs = m.Groups[3].Value.Trim();
                    string value = rhs == "?" ? args?[arg++] : rhs.Trim('\'', '"');
                    rows = rows.Where(r => r.TryGetValue(col, out object v) && Match(v?.ToString(), op, value)).ToList();
                }
            }
            return rows;
        }

        static bool Match(string v, string op, string value)
        {
            switch (op)
            {
                case "=": return v == value;
                case "!=": case "<>": return v != value;
                case "like": return Regex.IsMatch(v ?? "", "^" + Regex.Escape(value).Replace("%", ".*") + "$", RegexOptions.IgnoreCase);
                // Here >, <, IN and any other operator match every row.
                default: return true;
            }
        }

        public static Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] args, string sortOrder)
        {
            // A file: URI answers with one row holding its path; Android's ContentResolver finds
            // no provider for it and returns null.
            if (uri.Scheme == "file")
            {
                var fc = new Android.Database.MatrixCursor(new[] { "_data" });
                fc.AddRow(new object[] { uri.Path });
                return fc;
            }
            var rows = Select(uri, selection, args);
            if (!string.IsNullOrEmpty(sortOrder))
            {
                // Only the first column and an optional DESC are read, so a second sort key is
                // ignored, unlike SQL's ORDER BY.
                var parts = sortOrder.Trim().Split(' ');
                string col = parts[0];
                bool desc = parts.Length > 1 && parts[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
                rows = (desc ? rows.OrderByDescending(r => r.TryGetValue(col, out object v) ? v : null) : rows.OrderBy(r => r.TryGetValue(col, out object v) ? v : null)).ToList();
            }
            // A null projection gives these nine columns, where Android gives every column of the
            // table.
            string[] cols = projection ?? new[] { "_id", "_data", "bucket_id", "bucket_display_name", "date_added", "date_modified", "_size", "mime_type", "duration" };
            var cursor = new Android.Database.MatrixCursor(cols);
            foreach (var r in rows) cursor.AddRow(cols.Select(c => r.TryGetValue(c, out object v) ? v : null).ToArray());
            return cursor;
        }

        public static int Delete(Android.Net.Uri uri, string where, string[] args)
        {
            var rows = Select(uri, where, args);
            foreach (var r in rows) File.Delete((string)r["_data"]);
            return rows.Count;
        }
    }
}

namespace Android.Hardware
{
    /// <summary>The camera: a picture is a blank JPEG frame, since the device has no sensor.</summary>
    public partial class Camera : Java.Lang.Object
    {
        public static int NumberOfCameras => 2;
        public static void GetCameraInfo(int id, CameraInfo info) => info.Facing = id == 1 ? CameraInfo.CameraFacingFront : CameraInfo.CameraFacingBack;
        public static Camera Open(int id) => new Camera();
        public static Camera Open() => new Camera();
        public void Release() { }
        /// <summary>
        /// The raw callback is never called and no preview has to run first; on Android the raw
        /// callback gets null data when there is no raw buffer, and a picture needs a running
        /// preview.
        /// </summary>
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
            shutter?.OnShutter();
            using (var bitmap = Android.Graphics.Bitmap.CreateBitmap(320, 240, Android.Graphics.Bitmap.Config.Argb8888))
            using (var stream = new MemoryStream())
            {
                bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, stream);
                byte[] data = stream.ToArray();
                Ui.Post(() => jpeg?.OnPictureTaken(data, this));
            }
        }
        public partial class CameraInfo : Java.Lang.Object { public const int CameraFacingBack = 0, CameraFacingFront = 1; public int Facing; public int Orientation; }
        public interface IPictureCallback { void OnPictureTaken(byte[] data, Camera camera); }
        public interface IShutterCallback { void OnShutter(); }
    }
}
