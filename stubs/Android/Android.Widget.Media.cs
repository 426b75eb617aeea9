// Stand-in of Android.Widget's VideoView and MediaController and of Android.Views.SurfaceView
// (Mono.Android). There is no video decoder: a VideoView keeps the path and a playing state, raises
// Prepared after SetVideoPath, and Completion when the device runs `finish-video`.
using System;
using Android.Content;
using Android.Media;
using Android.Util;
using Android.Views;
using StandIn;

namespace Android.Views
{
    /// <summary>
    /// Stands in for a video surface with no decoder: SetVideoPath posts Prepared, or Error when
    /// the file is missing, and a later SetVideoPath makes an earlier pending post return without
    /// raising either; Start hands StandIn.Media a completion action, and a pause or a newer Start
    /// makes an older action do nothing; the controller only records whether it is showing.
    /// </summary>
    public interface ISurfaceHolder { }

    public partial class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context) { }
        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.Widget
{
    public partial class VideoView : SurfaceView
    {
        readonly MediaPlayer player = new MediaPlayer();
        MediaController controller;
        string path;
        bool playing;
        int position;
        long startedAt;
        int opened;
        Action end;

        public VideoView(Context context) : base(context) { player.video = this; }
        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { player.video = this; }

        /// <summary>Sender: the view's MediaPlayer, as on Android.</summary>
        public event EventHandler Prepared;
        public event EventHandler Completion;
        public event EventHandler<MediaPlayer.ErrorEventArgs> Error;

        public void SetVideoPath(string path)
        {
            StopPlayback();
            this.path = path;
            player.path = path;
            position = 0;
            int open = ++opened;
            Ui.Post(() =>
            {
                if (open != opened) return;
                if (!System.IO.File.Exists(path))
                {
                    Error?.Invoke(player, new MediaPlayer.ErrorEventArgs(true, player, MediaError.Unknown, 0));
                    return;
                }
                Prepared?.Invoke(player, EventArgs.Empty);
            });
        }
        public void SetMediaController(MediaController controller) { this.controller = controller; controller?.SetMediaPlayer(this); }

        public bool IsPlaying => playing;
        public int Duration => path == null ? -1 : (int)MediaMetadataRetriever.DurationOf(path);
        public int CurrentPosition => playing ? (int)Math.Min(Math.Max(0, Duration), position + (Ui.Now - startedAt)) : position;

        /// <summary>Plays: the device's finish-video raises Completion.</summary>
        public void Start()
        {
            if (path == null || playing) return;
            playing = true;
            startedAt = Ui.Now;
            Action done = null;
            done = () =>
            {
                if (end != done) return;
                end = null;
                playing = false;
                position = Math.Max(0, Duration);
                controller?.Hide();
                Completion?.Invoke(player, EventArgs.Empty);
            };
            end = done;
            StandIn.Media.Playing = done;
        }
        public void Pause()
        {
            if (!playing) return;
            position = CurrentPosition;
            playing = false;
            if (StandIn.Media.Playing == end) StandIn.Media.Playing = null;
            end = null;
        }
        public void StopPlayback() { Pause(); position = 0; }

        /// <summary>A tap on the video shows or hides its controller, as a touch does on Android.</summary>
        internal override bool OnClickDefault()
        {
            if (controller == null) return false;
            if (controller.IsShowing) controller.Hide(); else controller.Show();
            return true;
        }
    }

    /// <summary>The play controls of a VideoView; the previous/next handlers are kept (the device can
    /// press them through PerformPrevious/PerformNext).</summary>
    public partial class MediaController : FrameLayout
    {
        View anchor;
        VideoView player;
        View.IOnClickListener next, previous;

        public MediaController(Context context) : base(context) { }
        public MediaController(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler NextClick;
        public event EventHandler PreviousClick;

        public bool IsShowing { get; private set; }
        /// <summary>
        /// Both Show overloads leave the controller showing until Hide, unlike Android, where
        /// Show() hides it after a default timeout and Show(timeout) after the given one, with 0
        /// meaning until Hide.
        /// </summary>
        public virtual void Show() => IsShowing = true;
        public virtual void Show(int timeout) => Show();
        public virtual void Hide() => IsShowing = false;
        public virtual void SetAnchorView(View view) => anchor = view;
        internal void SetMediaPlayer(VideoView player) => this.player = player;
        public virtual bool DispatchKeyEvent(KeyEvent e) => false;

        internal void PerformNext() { next?.OnClick(this); NextClick?.Invoke(this, EventArgs.Empty); }
        internal void PerformPrevious() { previous?.OnClick(this); PreviousClick?.Invoke(this, EventArgs.Empty); }
    }
}
