/*
 * Plays a list of video files full screen, one at a time, starting at the index passed in its
 * arguments. It leaves the screen by popping the back stack when the list runs out at either end
 * or playback fails. OnCreateView reads the list, hides the action bar, zeroes the drawer layout's
 * margins and starts loading; when no file exists at a path, free storage is checked and the video
 * is decrypted on a background task first. Setting the video path leads to the Prepared event,
 * where PlayVideo picks the orientation and starts playback, while Completion, Next and Previous
 * move currentPlaying and load again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;
using Android.Graphics;

using Android.Media;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;

using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;
using Java.Net;
using View = Android.Views.View;
using Fragment = Android.Support.V4.App.Fragment;


namespace SecureCalcAndroid.Fragments
{
    public class ShowVideoFragment : Fragment
    {
        ViewPager viewPager;
        public List<string> source;
        /// <summary>
        /// pos is the starting index from the arguments; currentPlaying is the index being loaded,
        /// and it is compared after decryption to drop stale loads.
        /// </summary>
        int pos, currentPlaying;
        string path1;
        /// <summary>
        /// Set by the constructor and cleared in OnDetach; CustomMediaController.Hide checks it so
        /// it stops changing the action bar once the fragment is gone.
        /// </summary>
        public static ShowVideoFragment instance;
        MediaController media_controller;
        Android.App.Activity activity;
        VideoView video;
        protected FragmentActivity mActivity;
        /// <summary>
        /// The drawer layout's params, kept so OnCreateView can zero its margins for full-screen
        /// playback.
        /// </summary>
        FrameLayout.LayoutParams p;

        AppPrefrences ap;
        ServerSocket serverSocket;
        public bool isVideoRunning;
        SurfaceView surfaceView;
        ISurfaceHolder surfaceHolder;
        MediaPlayer mediaPlayer;
        /// <summary>
        /// Checked and set by both the end-of-list branch of Video_Completion and Video_Error, so
        /// those two handlers pop the back stack at most once between them.
        /// </summary>
        bool isErrorShown;
        int lastPlaying = -1;

        private String foldername = string.Empty;

        public ShowVideoFragment()
        {
            instance = this;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Context as Activity;
            p = (FrameLayout.LayoutParams)HomePageActivity.instance.mDrawerLayout.LayoutParameters;
            ap = new AppPrefrences(activity);
        }

        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.ShowVideoFragment);
            base.OnResume();
            HomePageActivity.instance.SetTitleFontSize(false);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v;
            ((AppCompatActivity)mActivity).SupportActionBar.Hide();
            p.SetMargins(0, 0, 0, 0);

            HomePageActivity.instance.mDrawerLayout.RequestLayout();
            HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);

            // The arguments must carry "paths", "position" and "folderName"; the paths are copied
            // into a new list that the handlers index.
            var list = Arguments.GetStringArrayList("paths");
            source = new List<string>(list);
            pos = Arguments.GetInt("position");
            foldername = Arguments.GetString("folderName");

            path1 = HomePageActivity.instance.RootPathVideosFolder;
            currentPlaying = pos;

            v = inflater.Inflate(Resource.Layout.showvideo_fragment, container, false);
            video = (VideoView)v.FindViewById(Resource.Id.showvideo1);

            media_controller = new CustomMediaController(activity);
            // Handlers are attached before the first load, so its Prepared, Completion and Error
            // events reach this fragment.
            media_controller.NextClick += Media_controller_NextClick;
            media_controller.PreviousClick += Media_controller_PreviousClick;
            media_controller.SetAnchorView(video);
            video.SetMediaController(media_controller);
            video.RequestFocus();
            video.Prepared += PlayVideo;
            video.Completion += Video_Completion;
            video.Error += Video_Error;

            InitiateVideoPlayer(currentPlaying);
            return v;
        }
        public override void OnAttach(Android.Content.Context activity)
        {
            base.OnAttach(activity);
            mActivity = (FragmentActivity)activity;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            instance = null;
        }

        public override void OnStop()
        {
            base.OnStop();
            // isVideoRunning mirrors the pause here and the start in PlayVideo.
            isVideoRunning = false;
            video.Pause();
        }

        private void PlayVideo(object sender, EventArgs e)
        {
            // Closes the loading dialog that Next, Previous or Completion showed once the next
            // clip is prepared.
            CustomProgressDialog.RemoveProgressDialog();

            MediaPlayer p = sender as MediaPlayer;
            HomePageActivity.instance.isVideoPlaying = true;

            int videoViewHeight = video.Height;
            int videoViewWidth = video.Width;
            int videoHeight = p.VideoHeight;
            int videoWidth = p.VideoWidth;
            // Wider than tall picks landscape and anything else portrait, so 1920x1080 goes
            // landscape and a square clip goes portrait; the choice is also stored on
            // HomePageActivity.
            if (videoHeight < videoWidth)
            {
                HomePageActivity.instance.isVideoInLandscapeMode = true;
                mActivity.RequestedOrientation = ScreenOrientation.Landscape;
            }
            else
            {
                HomePageActivity.instance.isVideoInLandscapeMode = false;
                mActivity.RequestedOrientation = ScreenOrientation.Portrait;
            }
            p.Start();
            isVideoRunning = true;
        }

        private void Media_controller_NextClick(object sender, EventArgs e)
        {
            try
            {
                video.Pause();
                lastPlaying = currentPlaying;
                // Next does not wrap: with 3 paths at index 2 it moves to 3, fails the bound and
                // pops the back stack.
                currentPlaying++;
                if (currentPlaying < source.Count)
                {
                    // PlayVideo, Video_Error or a failure path in InitiateVideoPlayer removes this
                    // dialog.
                    CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", true);
                    InitiateVideoPlayer(currentPlaying);
                }
                else
                    mActivity.SupportFragmentManager.PopBackStackImmediate();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// async void: callers don't wait for it, so a quick Next or Previous can start a second
        /// load while the first is still decrypting; the older load then stops after its decrypt.
        /// </summary>
        private async void InitiateVideoPlayer(int currentPlaying)
        {
            try
            {
                string sourcename = System.IO.Path.GetFileName(source[currentPlaying]);

                string alreadyExtstsPath = source[currentPlaying];

                long sourceFileLength = 0;
                long bytesAvailable = 0;

                clsGeneralOperation.printErrorLog("====================== sourcename : " + sourcename);

                var path = "";

                // A file already at the path plays directly; otherwise the length Java reports for
                // that path is compared with the free space under /data before decrypting.
                if (!File.Exists(alreadyExtstsPath))
                {
                    Java.IO.File targetDir = new Java.IO.File(source[currentPlaying]);

                    sourceFileLength = targetDir.Length();

                    clsGeneralOperation.printErrorLog("====================== sourceFileSize " + targetDir.Length());

                    bytesAvailable = clsGeneralOperation.CheckAvailableStorageForGivenPath("/data", 221, "InitiateVideoPlayer");
                    clsGeneralOperation.printErrorLog("====================== bytesAvailableInExternal " + bytesAvailable);

                    // storeBytes is the shortfall, formatted in binary units for the toast;
                    // 1572864 bytes gives "1.5 MB ".
                    string size = ""; long storeBytes = targetDir.Length() - bytesAvailable;
                    if (storeBytes >= 1073741824)
                        size = string.Format("{0:##.##}", storeBytes / 1073741824.0) + " " + "GB" + " ";
                    else if (storeBytes >= 1048576)
                        size = string.Format("{0:##.##}", storeBytes / 1048576.0) + " " + "MB" + " ";
                    else if (storeBytes >= 1024)
                        size = string.Format("{0:##.##}", storeBytes / 1024.0) + " " + "KB" + " ";
                    else
                        size = string.Format("{0:##.##}", storeBytes) + " " + "B" + " ";
                    clsGeneralOperation.printErrorLog("================= size to be freed : " + size);

                    // When space is short, the dialog is removed and the fragment popped after a
                    // 100 ms pause, and no decryption runs.
                    if (targetDir.Length() > bytesAvailable)
                    {
                        CustomProgressDialog.RemoveProgressDialog();
                        await Task.Delay(100);
                        mActivity.SupportFragmentManager.PopBackStackImmediate();
                        Toast.MakeText(activity, "Can't Play Video. Please Free Up " + size + " Memory Space.", ToastLength.Short).Show();
                    }
                    else
                    {
                        clsGeneralOperation.printErrorLog("====================" + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));



                        var isDecryted = await Task.Run<Boolean>(() => { return DecryptImage(source[currentPlaying]); });
                        // The parameter shadows the field; if Next, Previous or Completion moved
                        // this.currentPlaying during decryption, this load returns and leaves the
                        // newer one to play.
                        if (currentPlaying != this.currentPlaying)
                        {
                            return;
                        }


                        clsGeneralOperation.printErrorLog("====================" + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
                    }

                    // When space was short, path stays empty, so the existence check below fails
                    // and only the dialog is removed.
                    if (sourceFileLength <= bytesAvailable)
                    {
                        HomePageActivity.instance.SetActionBarTitle(sourcename);
                        var nameVideo = System.IO.Path.GetFileName(source[currentPlaying]);
                        path = alreadyExtstsPath;
                    }
                }
                else
                {
                    path = alreadyExtstsPath;
                }

                var uri = Android.Net.Uri.Parse(path);

                clsGeneralOperation.printErrorLog("====================== destPath : " + path);



                Java.IO.File target = new Java.IO.File(path);
                // SetVideoPath is called only for a file that exists; otherwise nothing will play,
                // so the loading dialog is removed.
                if (target.Exists())
                {
                    video.SetVideoPath(path);
                }
                else
                {
                    CustomProgressDialog.RemoveProgressDialog();
                }
            }
            catch (Exception ex)
            {
                // A failure while loading only closes the dialog, and the player stays on screen.
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        private void Video_Completion(object sender, EventArgs e)
        {
            try
            {
                this.video.Pause();
                lastPlaying = currentPlaying;
                clsGeneralOperation.printErrorLog("===================== currentPlaying : " + currentPlaying);
                currentPlaying++;
                // At the end of the list the fragment closes; isErrorShown keeps this and
                // Video_Error from both popping.
                if (currentPlaying < source.Count)
                {
                    CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);

                    InitiateVideoPlayer(currentPlaying);
                }
                else
                {
                    if (!isErrorShown)
                    {
                        isErrorShown = true;
                        mActivity.SupportFragmentManager.PopBackStackImmediate();
                    }
                }
            }
            catch (Exception ex)
            {
                CustomProgressDialog.RemoveProgressDialog();
            }
        }
        private void Video_Error(object sender, MediaPlayer.ErrorEventArgs e)
        {
            try
            {
                clsGeneralOperation.printErrorLog("================ Error in video : " + e.What);
                if (!isErrorShown)
                {
                    isErrorShown = true;
                    mActivity.SupportFragmentManager.PopBackStackImmediate();
                }
            }
            catch (Exception ex)
            {
            }
            // The dialog is removed whether or not the pop ran or threw.
            CustomProgressDialog.RemoveProgressDialog();
        }

        private void Media_controller_PreviousClick(object sender, EventArgs e)
        {
            this.video.Pause();
            lastPlaying = currentPlaying;
            // Previous mirrors Next, and stepping below index 0 leaves the player.
            currentPlaying--;
            if (currentPlaying >= 0)
            {
                CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
                InitiateVideoPlayer(currentPlaying);
            }
            else
                mActivity.SupportFragmentManager.PopBackStackImmediate();
        }

        private bool DecryptImage(string path)
        {
            // Delegates to the helper held by HomePageActivity; InitiateVideoPlayer then decides
            // by whether the file exists at the path.
            bool isDecrypted = HomePageActivity.instance.ed.decryptVideos(path);
            return isDecrypted;
        }

        /// <summary>
        /// Ties the action bar to the controller: Show displays the bar and sets the drawer
        /// layout's top margin to the bar's height, and Hide hides the bar and zeroes the margin
        /// again.
        /// </summary>
        private class CustomMediaController : MediaController
        {
            FrameLayout.LayoutParams p;
            public CustomMediaController(Android.Content.Context context) : base(context)
            {
                p = (FrameLayout.LayoutParams)HomePageActivity.instance.mDrawerLayout.LayoutParameters;
            }
            public override void Show()
            {
                base.Show();
                try
                {
                    HomePageActivity.instance.SupportActionBar.Show();
                    p.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);
                    HomePageActivity.instance.mDrawerLayout.RequestLayout();
                    HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
                }
                catch (Exception ex)
                {

                }
            }
            public override void Hide()
            {
                base.Hide();
                try
                {
                    // Hide can run after the fragment is detached, and this check keeps it from
                    // hiding the bar then.
                    if (ShowVideoFragment.instance != null)
                    {
                        HomePageActivity.instance.SupportActionBar.Hide();
                        p.SetMargins(0, 0, 0, 0);
                        HomePageActivity.instance.mDrawerLayout.RequestLayout();
                        HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }
    }
}
