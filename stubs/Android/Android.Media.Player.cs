// Stand-in of Android.Media (Mono.Android) for playback and the media scanner: MediaPlayer keeps a
// path and a playing state (no sound or picture is decoded; the device prints AUDIO: when a sound
// starts or stops), MediaScannerConnection accepts files, ThumbnailUtils gives blank video
// thumbnails, MediaMetadataRetriever reads a video's duration.
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using StandIn;

namespace Android.Media
{
    public enum MediaError { Unknown = 1, ServerDied = 100 }
    public enum MetadataKey { Duration = 9, VideoWidth = 18, VideoHeight = 19 }
    public enum ThumbnailKind { MiniKind = 1, FullScreenKind = 2, MicroKind = 3 }

    public partial class MediaPlayer : Java.Lang.Object
    {
        internal string path;
        bool playing;
        /// <summary>Set by a VideoView for the player it owns: Start and Pause go through the view.</summary>
        internal Android.Widget.VideoView video;

        public static MediaPlayer Create(Context context, Android.Net.Uri uri)
        {
            string path = uri?.Path;
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) return null;
            return new MediaPlayer { path = path };
        }

        public bool Looping { get; set; }
        public bool IsPlaying => video?.IsPlaying ?? playing;
        public int Duration => (int)MediaMetadataRetriever.DurationOf(path);
        public int VideoWidth => MediaMetadataRetriever.SizeOf(path).width;
        public int VideoHeight => MediaMetadataRetriever.SizeOf(path).height;
        public void Start() { if (video != null) video.Start(); else { if (!playing) Host.Print("AUDIO: playing " + System.IO.Path.GetFileName(path)); playing = true; } }
        public void Pause() { if (video != null) video.Pause(); else playing = false; }
        public void Stop() { if (video != null) video.StopPlayback(); else { if (playing) Host.Print("AUDIO: stopped " + System.IO.Path.GetFileName(path)); playing = false; } }
        public void Release() { Stop(); path = null; }

        public partial class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(bool handled, MediaPlayer mp, MediaError what, int extra) { Handled = handled; Mp = mp; What = what; Extra = extra; }
            public bool Handled { get; set; }
            public MediaPlayer Mp { get; }
            public MediaError What { get; }
            public int Extra { get; }
        }
    }

    public partial class MediaScannerConnection : Java.Lang.Object
    {
        public interface IOnScanCompletedListener { void OnScanCompleted(string path, Android.Net.Uri uri); }

        /// <summary>Accepted: the media store stand-in lists the sdcard's files as they are; the listener is answered on the UI queue.</summary>
        public static void ScanFile(Context context, string[] paths, string[] mimeTypes, IOnScanCompletedListener callback)
        {
            if (callback == null || paths == null) return;
            foreach (string p in paths)
            {
                string path = p;
                Ui.Post(() => callback.OnScanCompleted(path, System.IO.File.Exists(path) ? Android.Net.Uri.FromFile(new Java.IO.File(path)) : null));
            }
        }
    }

    public partial class ThumbnailUtils : Java.Lang.Object
    {
        /// <summary>No video decoder here: a blank bitmap of the kind's size (MINI 512x384, MICRO 96x96), null when the file is missing.</summary>
        public static Bitmap CreateVideoThumbnail(string filePath, ThumbnailKind kind)
        {
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath)) return null;
            return kind == ThumbnailKind.MicroKind ? Bitmap.CreateBitmap(96, 96, Bitmap.Config.Argb8888) : Bitmap.CreateBitmap(512, 384, Bitmap.Config.Argb8888);
        }
    }

    public partial class MediaMetadataRetriever
    {
        string source;

        public void SetDataSource(string path) => source = path;
        public void SetDataSource(Context context, Android.Net.Uri uri) => source = uri?.Path;
        public string ExtractMetadata(MetadataKey key)
        {
            if (source == null || !System.IO.File.Exists(source)) return null;
            switch (key)
            {
                case MetadataKey.Duration: return DurationOf(source).ToString();
                case MetadataKey.VideoWidth: return SizeOf(source).width.ToString();
                case MetadataKey.VideoHeight: return SizeOf(source).height.ToString();
                default: return null;
            }
        }
        public void Release() => source = null;

        /// <summary>The picture size of a video's first visual track; 1280x720 when the file does not say
        /// (there is no decoder to ask).</summary>
        internal static (int width, int height) SizeOf(string path)
        {
            try
            {
                foreach (var track in MetadataExtractor.ImageMetadataReader.ReadMetadata(path)
                    .OfType<MetadataExtractor.Formats.QuickTime.QuickTimeTrackHeaderDirectory>())
                {
                    object w = track.GetObject(MetadataExtractor.Formats.QuickTime.QuickTimeTrackHeaderDirectory.TagWidth);
                    object h = track.GetObject(MetadataExtractor.Formats.QuickTime.QuickTimeTrackHeaderDirectory.TagHeight);
                    int width = w == null ? 0 : (int)Convert.ToDouble(w), height = h == null ? 0 : (int)Convert.ToDouble(h);
                    if (width > 0 && height > 0) return (width, height);
                }
            }
            catch (Exception) { }
            return (1280, 720);
        }
    }
}

namespace Android.Media.Session
{
    public partial class MediaSession : Java.Lang.Object { }
}
