// Stand-in of Android.Widget.VideoView (Mono.Android), the device's side: what the view plays, for
// `screen`, and the controller's previous/next buttons, for the device's `previous-video`/`next-video`.
namespace Android.Widget
{
    public partial class VideoView
    {
        /// <summary>"playing NAME" or "paused NAME" (the file's name), null before a path is set.</summary>
        internal string Describe => path == null ? null : (playing ? "playing " : "paused ") + System.IO.Path.GetFileName(path);
        internal bool PressNext() { controller?.PerformNext(); return controller != null; }
        internal bool PressPrevious() { controller?.PerformPrevious(); return controller != null; }
    }
}
