/*
 * Plays a list of video file paths taken from the launching intent, one at a time, in a
 * full-screen VideoView, starting at the given position. Before a file is loaded, its path goes to
 * HomePageActivity.instance.ed.decryptVideos. Whenever playback leaves that file, through next,
 * previous, completion, error, back, home, a cancelled spinner or OnStop, the path goes to
 * ed.encryptVideos. Both calls run on a background task. The Prepared event sizes the view to the
 * video's aspect ratio and starts playback. The static instance field lets the nested controller
 * and progress dialog reach the activity, to show or hide its toolbar and to close it.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Java.IO;
using Java.Lang;
using SecureCalcAndroid.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Plugin.CurrentActivity;

namespace SecureCalcAndroid
{
    /// <summary>
    /// Orientation and ScreenSize changes do not recreate the activity, so playback state survives
    /// rotation and OnConfigurationChanged resizes the view instead.
    /// </summary>
    [Activity(Label = "", Theme = "@style/MyTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]

    public class ShowVideoActivity : AppCompatActivity
    {
        ViewPager viewPager;

        /// <summary>
        /// Paths from the "paths" extra. currentPlaying indexes into this list.
        /// </summary>
        public List<string> source;
        /// <summary>
        /// pos is the starting index from the intent. currentPlaying is the index being loaded or
        /// played. lastPlaying takes the old index before each move and starts at -1.
        /// </summary>
        int pos, currentPlaying, lastPlaying = -1;
        /// <summary>
        /// PlayVideo only starts playback while this is true. OnResume sets it, and OnStop reads it
        /// from PowerManager.
        /// </summary>
        public bool isScreenOn = true;
        string path1;
        MediaController media_controller;
        VideoView videoView;
        string foldername = string.Empty;
        /// <summary>
        /// Set in OnCreate and read by CustomMediaController and VideoProgressDialog, which have no
        /// other reference to the activity.
        /// </summary>
        public static ShowVideoActivity instance = null;
        /// <summary>
        /// isOnStopCalled keeps the OnStop work from running again until the screen-off branch
        /// resets it. isOnBackPressed marks that the activity is closing by its own route, so
        /// OnStop does not also finish the other activities.
        /// </summary>
        bool isOnStopCalled, isOnBackPressed;
        public bool isShowVideoOpen;
        AppPrefrences ap;
        /// <summary>
        /// Immersive-sticky, hidden navigation and fullscreen flags. They are applied here and
        /// applied again each time the controller hides.
        /// </summary>
        SystemUiFlags uioptions;
        public View anchorView = null;
        MediaPlayer mp;
        /// <summary>
        /// Captured in PlayVideo. OnConfigurationChanged divides by them, so a rotation before the
        /// first Prepared throws inside its try and leaves the layout unchanged.
        /// </summary>
        int videoWidth, videoHeight;
        float videoProportion;
        /// <summary>
        /// Lets Video_Error and the end-of-list completion close the activity only once, even if
        /// both fire.
        /// </summary>
        bool isErrorShown;

        TextView mTitle;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_show_video);

            ap = new AppPrefrences(this);



            instance = this;
            isShowVideoOpen = true;
            // Together these flags hide the status and navigation bars, and the bars return only
            // briefly on a swipe.
            uioptions = SystemUiFlags.ImmersiveSticky | SystemUiFlags.HideNavigation | SystemUiFlags.Fullscreen;
            View decorView = Window.DecorView;
            decorView.SystemUiVisibility = (StatusBarVisibility)uioptions;

            // OnStop clears this flag again.
            HomePageActivity.instance.isVideoPlaying = true;

            Android.Support.V7.Widget.Toolbar toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.my_toolbarVideo);
            mTitle = FindViewById<TextView>(Resource.Id.toolbar_maintitlevideo);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowHomeEnabled(true);
                try
                {
                    // Tints the up arrow white. Any failure is ignored because the tint is
                    // cosmetic.
                    toolbar?.NavigationIcon?.SetColorFilter(Color.White, PorterDuff.Mode.SrcAtop);
                }
                catch (System.Exception ex)
                {

                }
            }
            // The toolbar starts hidden. CustomMediaController.Show brings it back while the
            // controls are visible.
            SupportActionBar.Hide();
            // The intent extras must carry "paths", "position" and "folderName". A missing Extras
            // bundle throws here, because this code is outside any try.
            IList<string> paths = this.Intent.Extras.GetStringArrayList("paths");
            source = new List<string>(paths);

            pos = this.Intent.Extras.GetInt("position");
            foldername = this.Intent.Extras.GetString("folderName");

            path1 = HomePageActivity.instance.RootPathVideosFolder;

            currentPlaying = pos;
            videoView = (VideoView)FindViewById(Resource.Id.videoView1);
            // The controller's next and previous events step currentPlaying forward or back
            // through source.
            media_controller = new CustomMediaController(this);
            media_controller.NextClick += Media_controller_NextClickAsync;
            media_controller.PreviousClick += Media_controller_PreviousClickAsync;
            media_controller.SetAnchorView(videoView);
            videoView.SetMediaController(media_controller);
            ((View)videoView).RequestFocus();
            // Prepared starts playback, Completion advances to the next file, and Error closes the
            // player.
            videoView.Prepared += PlayVideo;
            videoView.Completion += Video_CompletionAsync;
            videoView.Error += Video_Error;

            // The spinner stays up until PlayVideo or Video_Error removes it, or until the user
            // cancels it.
            VideoProgressDialog.ShowProgressDialog(this, "", "Loading...", true);

            // InitiateVideoPlayer is async void, so OnCreate returns while the file is still being
            // prepared.
            InitiateVideoPlayer(currentPlaying);
        }

        protected override void OnResume()
        {
            try
            {
                // Clearing FLAG_SECURE allows screenshots and recents previews of this screen
                // while it is in front.
                this.Window.ClearFlags(WindowManagerFlags.Secure);
                base.OnResume();
                AppPrefrences.TestKey = clsGeneralOperation.encryptionKey;
                // OnBackPressed sets this flag back to false.
                HomePageActivity.instance.isMusicLibraryOpen = true;
                isScreenOn = true;
            }
            catch (System.Exception ex)
            {
            }
        }

        protected override void OnPause()
        {
            try
            {
                base.OnPause();
            }
            catch (System.Exception ex)
            {
            }
        }
        protected override void OnStart()
        {
            clsGeneralOperation.printErrorLog("calradex ShowVideoActivity ========> OnStart : ");
            base.OnStart();
        }

        protected override void OnStop()
        {
            try
            {
                Android.Util.Log.Debug("garronex", "ShowVideoActivity ========> OnStop");
                clsGeneralOperation.printErrorLog("calradex ShowVideoActivity ========> OnStop : " + isOnStopCalled);
                base.OnStop();
                HomePageActivity.instance.isVideoPlaying = false;
                // Pauses so that audio does not continue once the activity is no longer visible.
                videoView.Pause();
                if (!isOnStopCalled)
                {
                    isOnStopCalled = true;
                    PowerManager powerManager = (PowerManager)GetSystemService(Context.PowerService);
                    // PowerManager.IsInteractive exists from API 20. Older versions fall back to
                    // the IsScreenOn property.
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 20)
                    {
                        isScreenOn = powerManager.IsInteractive;
                    }
                    else
                    {
                        isScreenOn = powerManager.IsScreenOn;
                    }
                    // Screen turned off: MainActivity is started over this one, and the flag is
                    // reset so the next OnStop is handled again. The current file is not passed to
                    // encryptVideos on this path.
                    if (!isScreenOn)
                    {
                        clsGeneralOperation.printErrorLog("============= screen is off");

                        isShowVideoOpen = false;
                        Intent newActivity = new Intent(this, typeof(MainActivity));
                        StartActivity(newActivity);
                        isOnStopCalled = false;
                    }
                    else if (!isOnBackPressed)
                    {
                        DecryptVideoExtraFunction();
                        isShowVideoOpen = false;
                        Finish();
                        if (HomePageActivity.instance != null)
                        {
                            HomePageActivity.instance.Finish();
                        }
                        if (MainActivity.instance != null)
                        {
                            MainActivity.instance.Finish();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

            }
        }

        public override void OnBackPressed()
        {
            // base finishes the activity. OnStop runs later, so isOnBackPressed is already set
            // when it checks the flag.
            base.OnBackPressed();
            DecryptVideoExtraFunction();
            isOnBackPressed = true;
            isShowVideoOpen = true;
            HomePageActivity.instance.isMusicLibraryOpen = false;
            // Removes the exit animation.
            OverridePendingTransition(0, 0);
        }

        /// <summary>
        /// Sends the current file to encryptVideos (isEncrypt is true) on a thread-pool task.
        /// Because the method is async void, callers carry on without waiting, and any failure is
        /// swallowed here.
        /// </summary>
        private async void DecryptVideoExtraFunction()
        {
            try
            {
                await System.Threading.Tasks.Task.Run(() => EncryptDecryptVideo(source[currentPlaying], true));
            }
            catch (System.Exception ex)
            {
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            try
            {
                // This runs instead of recreation because of the ConfigurationChanges attribute.
                // DisplayMetrics already reflect the new orientation.
                base.OnConfigurationChanged(newConfig);
                // check orientation
                int width = Resources.DisplayMetrics.WidthPixels;

                int height = Resources.DisplayMetrics.HeightPixels;
                float deviceRatio = (float)width / (float)height;

                ViewGroup.LayoutParams lp = videoView.LayoutParameters;

                // Portrait fills the width and derives the height. For example, a 1080-pixel width
                // with a 1920x1080 video gives 1080*1080/1920 = 607. The multiplication comes
                // before the integer division so that precision is kept.
                if (newConfig.Orientation == Android.Content.Res.Orientation.Portrait)
                {
                    lp.Width = width;
                    lp.Height = (width * videoHeight / videoWidth);
                }
                else if (newConfig.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    // Landscape fills the height and derives the width. For example, a 1080-pixel
                    // height with a 1280x720 video gives 1080*1280/720 = 1920.
                    lp.Height = height;
                    lp.Width = (height * videoWidth / videoHeight);
                }
                videoView.LayoutParameters = lp;
            }
            catch (System.Exception ex)
            {
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        private void PlayVideo(object sender, EventArgs e)
        {
            try
            {
                // Prepared means the file loaded, so the loading spinner is removed whether or not
                // playback starts.
                VideoProgressDialog.RemoveProgressDialog();

                HomePageActivity.instance.isVideoPlaying = true;
                // With the screen off, the video stays prepared but is not started.
                if (isScreenOn)
                {
                    // For VideoView's Prepared event, the sender is the underlying MediaPlayer.
                    mp = sender as MediaPlayer;
                    videoWidth = mp.VideoWidth;
                    videoHeight = mp.VideoHeight;
                    videoProportion = (float)videoWidth / (float)videoHeight;

                    int width = WindowManager.DefaultDisplay.Width;
                    int height = WindowManager.DefaultDisplay.Height;

                    int widthDevice = Resources.DisplayMetrics.WidthPixels;

                    int heightDevice = Resources.DisplayMetrics.HeightPixels;
                    float deviceRatio = (float)widthDevice / (float)heightDevice;

                    ViewGroup.LayoutParams lp = videoView.LayoutParameters;

                    // The orientation is judged by comparing the display's height and width, and
                    // the same aspect-ratio formulas as OnConfigurationChanged are used.
                    if ((heightDevice > widthDevice))
                    {
                        lp.Width = widthDevice;
                        lp.Height = (widthDevice * videoHeight / videoWidth);
                    }
                    else
                    {
                        lp.Height = heightDevice;
                        lp.Width = (heightDevice * videoWidth / videoHeight);
                    }

                    videoView.LayoutParameters = lp;
                    mp.Start();
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        private async void Media_controller_NextClickAsync(object sender, EventArgs e)
        {
            try
            {
                // The file is sent to encryptVideos and awaited before the index moves, so the
                // lambda still reads the old currentPlaying.
                videoView.Pause();
                await System.Threading.Tasks.Task.Run(() => EncryptDecryptVideo(source[currentPlaying], true));
                lastPlaying = currentPlaying;
                currentPlaying++;
                // Past the last item, the player closes. For example, with 3 paths at index 2, the
                // index becomes 3, which equals Count, so Finish runs. isOnBackPressed stops
                // OnStop from finishing the other activities.
                if (currentPlaying < source.Count)
                {

                    VideoProgressDialog.ShowProgressDialog(this, "", "Loading...", true);

                    InitiateVideoPlayer(currentPlaying);
                }
                else
                {
                    isOnBackPressed = true;
                    isShowVideoOpen = true;
                    Finish();
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name and holds the index to load.
        /// </summary>
        private async void InitiateVideoPlayer(int currentPlaying)
        {

            try
            {
                string sourcename = System.IO.Path.GetFileName(source[currentPlaying]);
                string cachePath = source[currentPlaying];
                long length = 0;
                long size = 0;
                clsGeneralOperation.printErrorLog("====================== sourcename : " + sourcename);
                string destPath = string.Empty;
                clsGeneralOperation.printErrorLog("====================" + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
                // Awaits decryptVideos on the path before anything is handed to the VideoView.
                await Task.Run(() => EncryptDecryptVideo(source[currentPlaying], false));
                clsGeneralOperation.printErrorLog("====================" + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
                // The title is set even though the toolbar is hidden. It shows when the controller
                // appears.
                SupportActionBar.Title = sourcename;

                string fileName = System.IO.Path.GetFileName(source[currentPlaying]);

                destPath = source[currentPlaying];
                Android.Net.Uri videoUri = Android.Net.Uri.Parse(destPath);

                clsGeneralOperation.printErrorLog("====================== destPath : " + destPath);

                // The same path passed to decryptVideos is played. If no file exists there,
                // nothing is loaded, Prepared never fires and the spinner stays until it is
                // cancelled.
                if (new Java.IO.File(destPath).Exists())
                {
                    videoView.SetVideoPath(destPath);
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// This handler mirrors the next-button handler, except that the end-of-list close is
        /// guarded by isErrorShown and a failure removes the spinner.
        /// </summary>
        private async void Video_CompletionAsync(object sender, EventArgs e)
        {
            try
            {
                videoView.Pause();
                await System.Threading.Tasks.Task.Run(() => EncryptDecryptVideo(source[currentPlaying], true));
                lastPlaying = currentPlaying;
                clsGeneralOperation.printErrorLog("===================== currentPlaying : " + currentPlaying);
                currentPlaying++;
                if (currentPlaying < source.Count)
                {

                    VideoProgressDialog.ShowProgressDialog(this, "", "Loading...", true);

                    InitiateVideoPlayer(currentPlaying);
                }
                else
                {
                    // Guarded so that an error already handled by Video_Error does not call Finish
                    // a second time.
                    if (!isErrorShown)
                    {
                        isErrorShown = true;
                        isOnBackPressed = true;
                        isShowVideoOpen = true;
                        Finish();
                    }
                }
            }
            catch (System.Exception ex)
            {
                VideoProgressDialog.RemoveProgressDialog();
            }
        }

        private void Video_Error(object sender, MediaPlayer.ErrorEventArgs e)
        {
            try
            {
                // e.What is the MediaPlayer error code, and it is only logged.
                clsGeneralOperation.printErrorLog("================ Error in video : " + e.What);
                VideoProgressDialog.RemoveProgressDialog();
                if (!isErrorShown)
                {
                    // Only the first error sends the file to encryptVideos and closes the player.
                    // Later errors are ignored.
                    DecryptVideoExtraFunction();
                    isErrorShown = true;
                    isOnBackPressed = true;
                    isShowVideoOpen = true;
                    Finish();
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Stepping back from index 0 makes the index -1, which closes the player instead of
        /// loading.
        /// </summary>
        private async void Media_controller_PreviousClickAsync(object sender, EventArgs e)
        {
            try
            {
                videoView.Pause();
                await System.Threading.Tasks.Task.Run(() => EncryptDecryptVideo(source[currentPlaying], true));
                lastPlaying = currentPlaying;
                currentPlaying--;
                if (currentPlaying >= 0)
                {
                    VideoProgressDialog.ShowProgressDialog(this, "", "Loading...", true);

                    InitiateVideoPlayer(currentPlaying);
                }
                else
                {
                    isOnBackPressed = true;
                    isShowVideoOpen = true;
                    Finish();
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// isEncrypt chooses encryptVideos or decryptVideos; lineNo and callerName are only written
        /// to the log. The catch rethrows, so callers' own catch blocks handle any failure.
        /// </summary>
        private bool EncryptDecryptVideo(string path, bool isEncrypt, [CallerLineNumber]int lineNo = 0, [CallerMemberName] string callerName = "default")
        {
            try
            {
                // The log records the caller's line and member, which are filled in by the
                // compiler attributes.
                clsGeneralOperation.printErrorLog("======> DecryptImage First 20 bytes Line No=" + lineNo + " CallerName=" + callerName + " | isEncrypt" + isEncrypt);
                // When called through Task.Run, ed's methods run off the UI thread.
                bool isSuccess = isEncrypt ? HomePageActivity.instance.ed.encryptVideos(path) : HomePageActivity.instance.ed.decryptVideos(path);
                return isSuccess;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The toolbar's up arrow closes the player in the same way as the back key, but calls
        /// Finish directly.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                if (item.ItemId == Android.Resource.Id.Home)
                {
                    DecryptVideoExtraFunction();
                    isOnBackPressed = true;
                    isShowVideoOpen = true;
                    Finish();
                    return true;
                }
            }
            catch (System.Exception ex)
            {
            }
            // Returns true for every item, so base handling never runs.
            return true;
        }

        /// <summary>
        /// Overrides Show and Hide so the activity's toolbar appears and disappears with the
        /// playback controls, and so the immersive flags are applied again on hide. temp refers to
        /// this same controller.
        /// </summary>
        class CustomMediaController : MediaController
        {
            CustomMediaController temp;
            FrameLayout.LayoutParams p;
            public CustomMediaController(Context context) : base(context)
            {
                temp = this;
            }
            public override void Show()
            {
                base.Show();
                try
                {
                    clsGeneralOperation.printErrorLog("Show_IsShow=" + temp.IsShowing + " | " + temp.IsShown);
                    // If instance is null, this throws and the catch ignores it.
                    ShowVideoActivity.instance.SupportActionBar.Show();
                }
                catch (System.Exception ex)
                {

                }
            }

            public override void Hide()
            {
                base.Hide();
                try
                {
                    if (ShowVideoActivity.instance != null)
                    {
                        clsGeneralOperation.printErrorLog("Hide_IsShow=" + temp.IsShowing + " | " + temp.IsShown);
                        ShowVideoActivity.instance.SupportActionBar.Hide();
                        View decorView = ((Activity)ShowVideoActivity.instance).Window.DecorView;
                        // Applies uioptions again so the system bars are hidden once the controls
                        // go away.
                        decorView.SystemUiVisibility = (StatusBarVisibility)ShowVideoActivity.instance.uioptions;
                    }
                }
                catch (System.Exception ex)
                {

                }
            }

            public override bool OnTouchEvent(MotionEvent e)
            {
                return base.OnTouchEvent(e);
            }

            public override void SetAnchorView(View view)
            {
                base.SetAnchorView(view);
                if (ShowVideoActivity.instance != null)
                {
                    // Stores the anchor in the activity's public anchorView field.
                    ShowVideoActivity.instance.anchorView = view;
                }
            }

            public override bool DispatchKeyEvent(KeyEvent e)
            {
                // A Back key release is forwarded to the activity's OnBackPressed. The base class
                // still receives the key afterwards.
                if (ShowVideoActivity.instance != null && e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Up)
                {
                    ((Activity)ShowVideoActivity.instance).OnBackPressed();

                }
                return base.DispatchKeyEvent(e);
            }
        }

        /// <summary>
        /// A single static dialog is shared by every caller. The message and cancelable setting
        /// come from the call that created it.
        /// </summary>
        public class VideoProgressDialog
        {
            private static Android.App.ProgressDialog mProgressDialog;

            public static void ShowProgressDialog(Android.Content.Context context, string title,
                string msg, bool isCancelable)
            {
                try
                {
                    // A new dialog is created only when none is held, so repeated calls while one
                    // exists do not stack dialogs.
                    if (mProgressDialog == null)
                    {
                        mProgressDialog = new Android.App.ProgressDialog(context);
                        mProgressDialog.SetMessage(msg);
                        mProgressDialog.SetProgressStyle(Android.App.ProgressDialogStyle.Spinner);
                        mProgressDialog.SetCancelable(isCancelable);
                        mProgressDialog.SetCanceledOnTouchOutside(false);
                        mProgressDialog.Indeterminate = true;
                        mProgressDialog.Show();

                        // The Cancel handler is added once, when the dialog is created;
                        // cancelling closes the player.
                        mProgressDialog.CancelEvent += delegate
                        {
                            // Clearing the reference lets the next ShowProgressDialog build a
                            // fresh dialog.
                            mProgressDialog.Dismiss();
                            mProgressDialog = null;
                            // Cancelling closes the player in the same way as the back key: the
                            // current file goes to encryptVideos, and the close flags are set
                            // before Finish.
                            ShowVideoActivity.instance.DecryptVideoExtraFunction();
                            ShowVideoActivity.instance.isOnBackPressed = true;
                            ShowVideoActivity.instance.isShowVideoOpen = true;
                            ShowVideoActivity.instance.Finish();
                        };
                    }

                    // Shows the held dialog again if it exists but was hidden.
                    if (!mProgressDialog.IsShowing)
                    {
                        mProgressDialog.Show();
                    }
                }
                catch (Java.Lang.IllegalArgumentException e)
                {
                }
                catch (Java.Lang.RuntimeException e)
                {
                }
                catch (System.Exception e)
                {
                }
            }

            public static void RemoveProgressDialog()
            {
                try
                {
                    // The reference is always cleared; the dialog is dismissed only when it is showing.
                    var dialog = mProgressDialog;
                    // After this, ShowProgressDialog creates a new dialog instead of reusing one.
                    mProgressDialog = null;
                    if (dialog != null && dialog.IsShowing)
                    {
                        dialog.Dismiss();
                    }
                }
                catch (Java.Lang.IllegalArgumentException e)
                {
                }
                catch (Java.Lang.RuntimeException e)
                {
                }
                catch (System.Exception e)
                {
                }
            }

            public static void UpdateDialogText(string updatedMsg)
            {
                try
                {
                    // Does nothing when no dialog is held.
                    if (mProgressDialog != null)
                    {
                        mProgressDialog.SetMessage(updatedMsg);
                    }
                }
                catch (System.Exception e)
                {
                }
            }
        }
    }
}
