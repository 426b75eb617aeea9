/*
 * Shows a list of image file paths in a swipeable pager with a bottom bar for slideshow, delete,
 * settings and export, and runs a timed slideshow with optional looping background audio.
 * OnCreateView reads the paths, start position and folder name from Arguments and builds the
 * adapter, and OnViewCreated attaches that adapter and the page listener. Slideshow state is held
 * in Continue, imageValue and SSDelay. Rel_SS_ClickAsync enters full screen, starts the audio and
 * hands off to Run, which moves one page per handler tick until the end or until StopSlideShow
 * restores the bars and clears that state. Page selection, deletion and back presses keep the
 * action bar title and imageValue in step with the pager.
 */
using System;
using System.Threading;
using Android.App;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Util;
using SecureCalcAndroid.Adapters;
using SecureCalcAndroid.Classes;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;

namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// Acts as its own touch listener and page-change listener, and overrides back handling from
    /// BackHandledFragment so that back first leaves slideshow or full screen before leaving the
    /// fragment.
    /// </summary>
    public class ShowImagesFragment : BackHandledFragment, View.IOnTouchListener, ViewPager.IOnPageChangeListener
    {

        private CustomViewPager viewPager;
        private List<string> source;
        /// <summary>
        /// SSDelay is the number of seconds between slides and starts at 2 until preferences are
        /// read. pos is the start index passed in Arguments. imageValue is the slideshow's current
        /// page index, which OnViewCreated, OnPageSelected and DeleteFolder keep equal to the
        /// pager's page.
        /// </summary>
        private int SSDelay = 2, pos, imageValue;
        /// <summary>
        /// Last page index reported by OnPageSelected.
        /// </summary>
        int mCurrentPosition = 0;
        /// <summary>
        /// Last scroll state from OnPageScrollStateChanged. It is stored only after
        /// HandleScrollState runs, so the checks there see the previous state.
        /// </summary>
        int mScrollState;
        private string foldername = string.Empty;
        private RelativeLayout rel_SS, rel_Delete, rel_Setting, rel_Export, bottom_barEdit;
        private RelativeLayout lnPlay;
        private RelativeLayout lnMusic, lnPickMusic, lnShowSeconds, RelDuration;
        public RelativeLayout bottom_bar;
        public RelativeLayout relViewPager;
        Activity activity;
        LayoutInflater _inflater;        
        private ImageViewPagerAdapter _adapter;
        LinearLayout lnDuration;
        TextView txtNoOfSec, txtSec, txtDuration, txt2sec, txt5sec, txt10sec, txt15sec, txt30sec;
        TextView txtDone;
        TextView txtPickMusic;
        public TextView txtMusicName;
        /// <summary>
        /// Set in OnCreate, so it refers to the most recently created instance.
        /// </summary>
        public static ShowImagesFragment instance;
        public string AudioPath = string.Empty;
        MediaPlayer player;
        /// <summary>
        /// The tablet settings dialog. Its Done and Play buttons dismiss it.
        /// </summary>
        public Android.Support.V7.App.AlertDialog builder;
        View view;
        /// <summary>
        /// runnable wraps Run. handler is created in OnCreate, where lifecycle callbacks run on the
        /// main thread, so posted ticks run there and may touch the pager.
        /// </summary>
        Java.Lang.Runnable runnable;
        Android.OS.Handler handler;
        protected FragmentActivity mActivity;
        public List<CustomGallery> LstAudio;
        List<CustomGallery> lstAudioAlbums = null;

        /// <summary>
        /// Continue stays true while a slideshow runs and is read by Run at every tick. isRepeat
        /// comes from AppPrefrences.IfSSRepeat and makes the slideshow wrap from the last image
        /// back to the first.
        /// </summary>
        bool Continue = false, isRepeat;
        /// <summary>
        /// Static, so every instance of the fragment shares the same full-screen flag.
        /// </summary>
        public static bool isFullScreen = false;
        AppPrefrences ap;
        private RelativeLayout RelMusic;

		/// <summary>
		/// Layout params of the home drawer layout. The top margin is set to the action bar height
		/// while the bar shows and to zero while it is hidden, so the content fills the screen in
		/// full screen.
		/// </summary>
		FrameLayout.LayoutParams p;
		public override void OnResume()
		{
			// Title is one-based, so start index 0 with 8 images reads "1 of 8".
			AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.ShowImageFragment);
			base.OnResume();
			HomePageActivity.instance.SetActionBarTitle((pos + 1) + " of " + viewPager.Adapter.Count);
		}


        public override void OnStart()
        {
            base.OnStart();
        }

		public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Publishes this instance through the static field before anything else uses it.
            instance = this;
            activity = Context as Activity;
            handler = new Android.OS.Handler();
            runnable = new Java.Lang.Runnable(() => { Run(); });
            HasOptionsMenu = true;
            ap = new AppPrefrences(activity);
            // Captured once here and reused by every show and hide of the action bar in this
            // fragment.
            p = (FrameLayout.LayoutParams)HomePageActivity.instance.mDrawerLayout.LayoutParameters;
			// The drawer stays locked closed while images are viewed. StopSlideShow and a plain
			// back press unlock it again.
			HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
        }
        /// <summary>
        /// Slideshow tick. With 5 images and imageValue 3, a tick moves to 4. The next tick makes
        /// imageValue 5, which equals the count, so the slideshow stops. If isRepeat is set, the
        /// tick at index 4 wraps to 0 instead and the show keeps looping. Any exception is logged
        /// and then ends this tick.
        /// </summary>
        void Run()
        {
            try
            {
                if (Continue)
                {
                    // Re-reads the interval on every tick, so a change saved in preferences
                    // applies from the next slide.
                    SSDelay = AppPrefrences.SSTimeout;
                    if (isRepeat && _adapter.Count - 1 == imageValue)
                    {
                        imageValue = 0;
                    }
                    else if (imageValue < _adapter.Count)
                    {
                        imageValue++;
                    }
                    if (imageValue == _adapter.Count)
                    {
                        Continue = false;
                        if (player != null && player.IsPlaying)
                        {
                            player.Stop();
                            player = null;
                        }
                        StopSlideShow();
                    }
                    if (Continue)
                    {
                        viewPager.CurrentItem = imageValue;
                        // Clears any pending tick before posting the next one, so at most one tick
                        // is scheduled even if the slideshow was started twice.
                        handler.RemoveCallbacksAndMessages(null);
                        handler.PostDelayed(() => { runnable.Run(); }, SSDelay * 1000);
                    }
                }
                else
                {
                    // Continue was cleared by a touch, page change or back press before this tick
                    // fired, so the screen is restored here.
                    StopSlideShow();
                }
            }
            catch (System.Exception ex)
            {
                clsGeneralOperation.printErrorLog(ex.Message);
                clsGeneralOperation.printErrorLog(ex.StackTrace);
            }
        }
        /// <summary>
        /// mActivity is what later calls use for the window flags, the power service and the
        /// support fragment manager.
        /// </summary>
        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            mActivity = (FragmentActivity)activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = null;
            try
            {
                view = inflater.Inflate(Resource.Layout.ImagesViewPagerFragment, container, false);

                // The caller passes the image paths under "paths", the start index under
                // "position" and the folder name under "folderName".
                IList<string> tempsource = Arguments.GetStringArrayList("paths");

                // An existing list is kept when the view is created again, so images deleted
                // earlier stay removed. The arguments are only copied the first time.
                source = source ?? new List<string>(tempsource);

                pos = Arguments.GetInt("position");

                foldername = Arguments.GetString("folderName");

                ((AppCompatActivity)Activity).SupportActionBar.Show();

				// Pushes the content below the now-visible action bar.
				p.SetMargins(0, (int)HomePageActivity.instance.SupportActionBar.Height, 0, 0);
				HomePageActivity.instance.mDrawerLayout.RequestLayout();

                lstAudioAlbums = new List<CustomGallery>();

                _adapter = new ImageViewPagerAdapter(activity, source);
                isRepeat = AppPrefrences.IfSSRepeat;
                bottom_barEdit = view.FindViewById<RelativeLayout>(Resource.Id.bottom_barEdit);
                bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);

                rel_SS = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_ss);
                // Handlers are only attached if none are present, so recreating the view does not
                // register them twice.
                if (!rel_SS.HasOnClickListeners)
                {
                    rel_SS.Click += Rel_SS_ClickAsync;
                }

                rel_Delete = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_delete);
                if (!rel_Delete.HasOnClickListeners)
                {
                    rel_Delete.Click += Rel_Delete_Click;
                }

                rel_Setting = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_setting);
                if (!rel_Setting.HasOnClickListeners)
                {
                    rel_Setting.Click += Rel_Setting_Click;
                }
                ImageView setting = rel_Setting.FindViewById<ImageView>(Resource.Id.img_setting);
                // Mutate gives this view its own drawable state, so the black tint does not spread
                // to other users of the same drawable.
                setting.Drawable.Mutate().SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
                setting.Dispose();

                rel_Export = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_export);
                if (!rel_Export.HasOnClickListeners)
                {
                    rel_Export.Click += Rel_Export_Click;
                }

                // txtPickMusic is only assigned by the settings dialog, so on first creation it is
                // null and this step is skipped.
                if (txtPickMusic != null && AppPrefrences.AudioPath != string.Empty)
                {
                    txtPickMusic.Text = System.IO.Path.GetFileName(AppPrefrences.AudioPath);
                }

                viewPager = (CustomViewPager)view.FindViewById(Resource.Id.view_pager);
                relViewPager = (RelativeLayout)view.FindViewById(Resource.Id.rel_viewpager);
                viewPager.SetClipToPadding(false);

                // A 10-pixel gap between neighbouring pages while swiping.
                viewPager.PageMargin = 10;
                viewPager.Click += ViewPager_Click;
            }
            catch (System.Exception)
            {
            }

            return view;
        }

        /// <summary>
        /// Registered only while a slideshow runs (see Rel_SS_ClickAsync). Dragging the pager by
        /// hand ends the slideshow.
        /// </summary>
        private void ViewPager_Touch(object sender, View.TouchEventArgs e)
        {
            try
            {
                if (e != null && e.Event.Action == MotionEventActions.Move)
                {
                    if (Continue)
                    {
                        StopSlideShow();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Ends the slideshow when the fragment stops with the screen off, for example when the
        /// device is locked mid-show.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();

            bool isScreenOn = true; // assume it is on to start with

            PowerManager pw = (PowerManager)mActivity.GetSystemService(Context.PowerService);

            // IsInteractive is used from API 20. Older versions fall back to IsScreenOn.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 20) // KITKAT_WATCH is API 20
            {
                isScreenOn = pw.IsInteractive;
            }
            else
            {
                isScreenOn = pw.IsScreenOn;
            }

            if (!isScreenOn)
            {
                StopSlideShow();
            }
        }

        /// <summary>
        /// Toggles full-screen viewing. From full screen it goes back through StopSlideShow, which
        /// also ends any slideshow. Otherwise it hides the action bar and bottom bar, removes
        /// padding and margin, and turns the background black.
        /// </summary>
        public void ViewPager_Click(object sender, EventArgs e)
        {
            if (isFullScreen)
            {
                viewPager.SetBackgroundColor(Color.White);
                StopSlideShow();
            }
            else
			{
                ((AppCompatActivity)mActivity).SupportActionBar.Hide();
				p.SetMargins(0, 0, 0, 0);
				HomePageActivity.instance.mDrawerLayout.RequestLayout();
				HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
				viewPager.SetBackgroundColor(Color.Black);
				bottom_bar.Visibility = ViewStates.Gone;
                isFullScreen = true;

                viewPager.SetPadding(0, 0, 0, 0);

                mActivity.Window.AddFlags(WindowManagerFlags.Fullscreen);
            }
        }

        #region SlideShow
        /// <summary>
        /// Restores the normal screen and ends the slideshow. It shows the system bars and action
        /// bar, restores the top margin and bottom padding, unlocks the drawer, clears Continue and
        /// pending ticks, stops the audio and detaches the drag listener. It can be called more
        /// than once with the same result.
        /// </summary>
        private void StopSlideShow()
        {
			// Setting the flags to zero undoes the immersive flags set by Rel_SS_ClickAsync.
			mActivity.Window.DecorView.SystemUiVisibility = 0;
			((AppCompatActivity)mActivity).SupportActionBar.Show();
			p.SetMargins(0, (int)HomePageActivity.instance.SupportActionBar.Height, 0, 0);
			HomePageActivity.instance.mDrawerLayout.RequestLayout();
			HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
			bottom_bar.Visibility = ViewStates.Visible;
			isFullScreen = false;
			// Bottom padding equals the bottom bar height, so the image is not hidden under the
			// bar once it is visible again.
			viewPager.SetPadding(0, 0, 0, (int)(Resources.GetDimension(Resource.Dimension.bottom_tab_height)));

			mActivity.Window.ClearFlags(WindowManagerFlags.Fullscreen);

			Continue = false;
			handler.RemoveCallbacksAndMessages(null);
			if (player != null && player.IsPlaying)
			{
				player.Stop();
				player = null;
			}
			viewPager.Touch -= ViewPager_Touch;
		}

		/// <summary>
		/// Starts a slideshow. It switches to immersive full screen, sets Continue, attaches the
		/// drag listener, and starts looping audio when sound is on and the saved audio file
		/// exists. It then waits one interval and runs the first tick. If the slideshow is stopped
		/// during the wait, that tick sees Continue false and only calls StopSlideShow.
		/// </summary>
		public async void Rel_SS_ClickAsync(object sender, EventArgs e)
        {
			mActivity.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.Immersive | SystemUiFlags.Fullscreen | SystemUiFlags.HideNavigation);
			((AppCompatActivity)mActivity).SupportActionBar.Hide();
			p.SetMargins(0, 0, 0, 0);
			HomePageActivity.instance.mDrawerLayout.RequestLayout();
			HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);
			bottom_bar.Visibility = ViewStates.Gone;
			isFullScreen = true;
			Continue = true;

			viewPager.SetPadding(0, 0, 0, 0);
			viewPager.Touch += ViewPager_Touch;

            // File checks and player creation run off the UI thread. The player field is assigned
            // from that thread, so it may still be null if the slideshow is stopped before the
            // task ends.
            await Task.Run(() => { Java.IO.File audioFile = new Java.IO.File(AppPrefrences.AudioPath);
                if (!string.IsNullOrEmpty(AppPrefrences.AudioPath) && audioFile.Exists() && AppPrefrences.IfSoundOn)
                {
                    player = MediaPlayer.Create(activity, Android.Net.Uri.Parse(AppPrefrences.AudioPath));
                    player.Looping = true;
                    player.Start();
                }
            });

            SSDelay = AppPrefrences.SSTimeout;
            // The first slide change comes after one full interval, like all later ones.
            await Task.Delay(SSDelay * 1000);
            runnable.Run();
          
        }

        /// <summary>
        /// Blocking loop variant of the slideshow. It adds one to imageValue, sleeps for the
        /// interval and then sets the page on the UI thread. Continue is cleared once imageValue
        /// exceeds the image count, and the loop exits on its next check.
        /// </summary>
        private void RunSlideShow()
        {
            while (Continue == true)
            {
                imageValue = imageValue + 1;
                if (imageValue > source.Count)
                {
                    Continue = false;
                    clsGeneralOperation.printErrorLog("Compute reset to first image : t" + imageValue.ToString());
                }
                System.Threading.Thread.Sleep(SSDelay * 1000);              
                activity.RunOnUiThread(() =>
                {
                    viewPager.CurrentItem = imageValue;
                });
            }
        }
        #endregion

        /// <summary>
        /// Asks for confirmation before deleting the shown photo, reusing the shared custom dialog
        /// with its password field hidden. The image is read from the pager when OK is pressed, not
        /// when the dialog opens.
        /// </summary>
        private void Rel_Delete_Click(object sender, EventArgs e)
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);

            View alertLayout = _inflater.Inflate(Resource.Layout.CustomDialog, null);
            Android.Support.V7.App.AlertDialog builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
            builder.SetView(alertLayout);
            builder.SetCanceledOnTouchOutside(false);

            TextView txt_MsgTitle = alertLayout.FindViewById<TextView>(Resource.Id.txt_MsgTitle);
            Button btnOk = alertLayout.FindViewById<Button>(Resource.Id.btn_ok);
            Button btn_Cancel = alertLayout.FindViewById<Button>(Resource.Id.btn_Cancel);
            EditText etDelPass = alertLayout.FindViewById<EditText>(Resource.Id.et_DelPass);
            ImageView iv_CloseCurtain = alertLayout.FindViewById<ImageView>(Resource.Id.iv_coseDeleteDialog);

            builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            // -1 is MatchParent, so the transparent dialog window covers the whole screen and the
            // layout draws its own panel.
            builder.Window.SetLayout(-1, -1);

            etDelPass.Visibility = ViewStates.Gone;
            txt_MsgTitle.Text = "Delete This Photo?";
            btnOk.Text = "Delete";
            btn_Cancel.Text = "Cancel";
            iv_CloseCurtain.SetBackgroundResource(Resource.Drawable.ic_close_curtain);

            btn_Cancel.Click += (a, b) =>
            {
                builder.Dismiss();
            };

            btnOk.Click += (a, b) =>
            {
                string file = source.ElementAt(viewPager.CurrentItem);
                DeleteFolder(file);
                builder.Dismiss();
            };

            builder.Show();
        }

		/// <summary>
		/// Copies the shown image's file from the app's ".tempOriginal" folder into the public
		/// Pictures folder under the same name and has it scanned into the gallery. Any failure,
		/// such as a missing folder or no match, is swallowed and no toast is shown.
		/// </summary>
		private void Rel_Export_Click(object sender, EventArgs e)
		{
			try
			{
				string file = source.ElementAt(viewPager.CurrentItem);
				Java.IO.File Imgdir = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures);
				string originalpath = System.IO.Path.Combine(HomePageActivity.instance.RootPathImagesFolder, "original");
				Java.IO.File Imglist = new Java.IO.File(originalpath);
				Java.IO.File[] files = Imglist.ListFiles();
				string Imgoriginaltemppath = System.IO.Path.Combine(HomePageActivity.instance.RootPathImagesFolder, ".tempOriginal");
				Java.IO.File imgoriginaltemp = new Java.IO.File(Imgoriginaltemppath);
				Java.IO.File[] imgoriginaltempfiles = imgoriginaltemp.ListFiles();
				string fileName = System.IO.Path.GetFileName(file);
				string pathToExport = System.IO.Path.Combine(Imgdir.Path, fileName);
				string imageToExport = string.Empty;
				string imageResId = string.Empty;
				// Files are matched by name only. If ".tempOriginal" has no file with this name,
				// the same-named file from "original" is passed to ed.decryptImages with the
				// ".tempOriginal" folder name, and the result is then expected at
				// ".tempOriginal/<name>".
				if (imgoriginaltempfiles == null || !imgoriginaltempfiles.ToList().Exists(a => a.Name == fileName))
				{
					imageToExport = files.Where(p => p.Name == fileName).Select(a => a.Path).FirstOrDefault();
					HomePageActivity.instance.ed.decryptImages(imageToExport, HomePageActivity.instance.RootPathImagesFolder, ".tempOriginal");
					imageResId = System.IO.Path.Combine(Imgoriginaltemppath, fileName);
				}
				else
				{
					imageResId = imgoriginaltempfiles.Where(p => p.Name == fileName).Select(a => a.Path).FirstOrDefault();
				}

				// An existing file of the same name in Pictures is left as it is, and the copy is
				// skipped rather than overwritten.
				if (!System.IO.File.Exists(pathToExport))
				{
					System.IO.File.Copy(imageResId, pathToExport);
				}

				CallBroadCast(pathToExport);
				ArrayList arl = new ArrayList();
				arl.Add(imageResId);

				// Releases the Java file wrappers. The temp list may be null when the folder does
				// not exist, hence the null check.
				Imglist.Dispose();
				imgoriginaltemp.Dispose();
				files.ToList().ForEach(a => a.Dispose());
				imgoriginaltempfiles?.ToList().ForEach(a => a.Dispose());

				Toast.MakeText(activity, "Successfully exported to gallery", ToastLength.Short).Show();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// On API 19 and later the single file is scanned through MediaScannerConnection. Older
		/// versions send a media-mounted broadcast instead.
		/// </summary>
		public void CallBroadCast(string path)
		{
			if ((int)Build.VERSION.SdkInt >= 19)
			{
				MediaScannerConnection.ScanFile(activity, new string[] { path }, null, null);
			}
			else
			{
				activity.SendBroadcast(new Intent(Intent.ActionMediaMounted));
			}
		}

		/// <summary>
		/// On tablets, opens an in-place dialog for slideshow duration and music. On other devices,
		/// replaces the content with PopUpSlideShowFragment on the back stack. In the dialog the
		/// chosen interval is only a local SSDelay until Done or Play saves it. The sound toggle
		/// and the picked music are saved right away.
		/// </summary>
		private void Rel_Setting_Click(object sender, EventArgs e)
        {
            if (MainActivity.IsTablet)
            {
                _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                View alertLayout = _inflater.Inflate(Resource.Layout.SlideShowPopUpLayout, null);

                builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();

                builder.SetView(alertLayout);
                builder.SetCanceledOnTouchOutside(false);

                //LinearLayout relating to the music section
                RelMusic = alertLayout.FindViewById<RelativeLayout>(Resource.Id.rel_music);
                RelDuration = alertLayout.FindViewById<RelativeLayout>(Resource.Id.rel_duration);
                lnDuration = alertLayout.FindViewById<LinearLayout>(Resource.Id.ln_Duration);
                lnMusic = alertLayout.FindViewById<RelativeLayout>(Resource.Id.ln_music);
                lnPickMusic = alertLayout.FindViewById<RelativeLayout>(Resource.Id.ln_pickMusic);
                lnPlay = alertLayout.FindViewById<RelativeLayout>(Resource.Id.ln_play);
                lnShowSeconds = alertLayout.FindViewById<RelativeLayout>(Resource.Id.ln_showSeconds);
                //Textview relating to the duration section
                txtNoOfSec = alertLayout.FindViewById<TextView>(Resource.Id.txt_noOfSec);
                txtSec = alertLayout.FindViewById<TextView>(Resource.Id.txt_sec);
                txtDuration = alertLayout.FindViewById<TextView>(Resource.Id.txtDuration);
                txt2sec = alertLayout.FindViewById<TextView>(Resource.Id.txt_2sec);
                txt5sec = alertLayout.FindViewById<TextView>(Resource.Id.txt_5sec);
                txt10sec = alertLayout.FindViewById<TextView>(Resource.Id.txt_10sec);
                txt15sec = alertLayout.FindViewById<TextView>(Resource.Id.txt_15sec);
                txt30sec = alertLayout.FindViewById<TextView>(Resource.Id.txt_30sec);
                //Textview relating to the music section
                txtPickMusic = alertLayout.FindViewById<TextView>(Resource.Id.txtPickMusic);
                txtMusicName = alertLayout.FindViewById<TextView>(Resource.Id.txtMusicName);

                ImageView durationTrianlge = lnShowSeconds.FindViewById<ImageView>(Resource.Id.trianlge);
                ImageView musicTrianlge = lnPickMusic.FindViewById<ImageView>(Resource.Id.music_trianlge);

                txtDone = alertLayout.FindViewById<TextView>(Resource.Id.txt_done);

                // Starts from the saved interval, so the number shown matches the preference when
                // the dialog opens.
                SSDelay = AppPrefrences.SSTimeout;

                //Changing color of the text on intialization
                GradientDrawable bgMusicShape = (GradientDrawable)lnMusic.Background;
                // Initial state: neither the music tab nor the duration tab is highlighted, and
                // the Play button has the highlight stroke.
                bgMusicShape.SetStroke(1, Color.ParseColor("#919499"));

                GradientDrawable bgDurationShape = (GradientDrawable)lnDuration.Background;
                bgDurationShape.SetStroke(1, Color.ParseColor("#919499"));

                GradientDrawable bgShape = (GradientDrawable)lnPlay.Background;
                bgShape.SetStroke(1, Color.ParseColor("#5a8fff"));

                ImageView imgSound = lnPickMusic.FindViewById<ImageView>(Resource.Id.imgSound);

                if (AppPrefrences.IfSoundOn)
                {
                    imgSound.SetBackgroundResource(Resource.Drawable.ic_sound_on);
                }
                else
                {
                    imgSound.SetBackgroundResource(Resource.Drawable.ic_sound_off);
                }

                // The sound preference flips on each tap and is saved immediately, not on Done.
                imgSound.Click += (a, b) =>
                {
                    if (AppPrefrences.IfSoundOn)
                    {

                        imgSound.SetBackgroundResource(Resource.Drawable.ic_sound_off);
                        AppPrefrences.IfSoundOn = false;
                    }
                    else
                    {

                        imgSound.SetBackgroundResource(Resource.Drawable.ic_sound_on);
                        AppPrefrences.IfSoundOn = true;
                    }
                };

                int size = (int)(Resources.GetDimension(Resource.Dimension.triangle_size));

                ViewGroup.MarginLayoutParams musicParams = (ViewGroup.MarginLayoutParams)musicTrianlge.LayoutParameters;
                ViewGroup.MarginLayoutParams durationParams = (ViewGroup.MarginLayoutParams)durationTrianlge.LayoutParameters;

                // Raises both pointer triangles by a quarter of their size. With a size of 40 the
                // top margin is -10.
                musicParams.SetMargins(0, -size / 4, 0, 0);
                durationParams.SetMargins(0, -size / 4, 0, 0);

                //Handeling the header button clicks
                lnMusic.Click += (a, b) =>
                {
                    ImageView iv_music = lnMusic.FindViewById<ImageView>(Resource.Id.iv_music);
                    size = (int)(Resources.GetDimension(Resource.Dimension.triangle_size));
                    int scrollDistance = RelDuration.Width + RelMusic.Width / 2 - size / 2;
                    musicTrianlge.TranslationX = scrollDistance;


                    if (lnPickMusic.Visibility == ViewStates.Invisible)
                    {
                        iv_music.Drawable.Mutate().SetColorFilter(Color.ParseColor("#5a8fff"), PorterDuff.Mode.SrcIn);
                        lnPickMusic.Visibility = ViewStates.Visible;
                        lnShowSeconds.Visibility = ViewStates.Invisible;
                        Java.IO.File check = new Java.IO.File(AppPrefrences.AudioPath);

                        // With no saved path, or a path to a file that no longer exists, a
                        // placeholder name is shown.
                        if (string.IsNullOrEmpty(AppPrefrences.AudioPath) || !check.Exists())
                        {
                            txtMusicName.Text = "No music selected";
                        }
                        else
                        {
                            txtMusicName.Text = System.IO.Path.GetFileName(AppPrefrences.AudioPath);
                        }

                        bgMusicShape.SetStroke(1, Color.ParseColor("#5a8fff"));
                        txtPickMusic.SetTextColor(Color.ParseColor("#5a8fff"));

                        bgDurationShape.SetStroke(1, Color.ParseColor("#919499"));
                        txtNoOfSec.SetTextColor(Color.ParseColor("#919499"));
                        txtSec.SetTextColor(Color.ParseColor("#474f52"));
                        txtDuration.SetTextColor(Color.ParseColor("#474f52"));
                    }
                    else
                    {
                        iv_music.Drawable.Mutate().SetColorFilter(Color.ParseColor("#919499"), PorterDuff.Mode.SrcIn);
                        bgMusicShape.SetStroke(1, Color.ParseColor("#919499"));
                        txtPickMusic.SetTextColor(Color.ParseColor("#919499"));
                        lnPickMusic.Visibility = ViewStates.Invisible;
                    }
                    iv_music.Dispose();

                };
                // Opens an audio picker. Request code 10 is the value OnActivityResult looks for.
                // The home activity's isMusicLibraryOpen flag is set before leaving. Without an
                // app to handle the intent, a toast is shown.
                lnPickMusic.Click += (a, b) =>
                {
                    Intent intent;
                    intent = new Intent(Intent.ActionPick, MediaStore.Audio.Media.ExternalContentUri);
                    if (intent.ResolveActivity(mActivity.PackageManager) != null)
                    {
                        HomePageActivity.instance.isMusicLibraryOpen = true;
                        StartActivityForResult(intent, 10);
                    }
                    else
                    {
                        Toast.MakeText(activity, "No app found to open audio file.", ToastLength.Short).Show();
                    }
                };
                // Duration tab. The triangle is centred under the first tab. With a width of 300
                // and a size of 40 the offset is 150 - 20 = 130. The tab toggles the seconds
                // panel, hides the music panel and always clears the music icon tint.
                lnDuration.Click += (a, b) =>
                {
                    size = (int)(Resources.GetDimension(Resource.Dimension.triangle_size));
                    int scrollDistance = RelDuration.Width / 2 - size / 2;
                    durationTrianlge.SetX(scrollDistance);

                    ImageView iv_music = lnMusic.FindViewById<ImageView>(Resource.Id.iv_music);
                    iv_music.Drawable.Mutate().SetColorFilter(Color.ParseColor("#919499"), PorterDuff.Mode.SrcIn);
                    iv_music.Dispose();


                    if (lnShowSeconds.Visibility == ViewStates.Invisible)
                    {
                        lnShowSeconds.Visibility = ViewStates.Visible;
                        lnPickMusic.Visibility = ViewStates.Invisible;
                        bgMusicShape.SetStroke(1, Color.ParseColor("#919499"));
                        txtPickMusic.SetTextColor(Color.ParseColor("#919499"));

                        bgDurationShape.SetStroke(1, Color.ParseColor("#5a8fff"));
                        txtNoOfSec.SetTextColor(Color.ParseColor("#5a8fff"));
                        txtSec.SetTextColor(Color.ParseColor("#5a8fff"));
                        txtDuration.SetTextColor(Color.ParseColor("#5a8fff"));

                    }
                    else
                    {
                        lnShowSeconds.Visibility = ViewStates.Invisible;
                        bgDurationShape.SetStroke(1, Color.ParseColor("#919499"));
                        txtNoOfSec.SetTextColor(Color.ParseColor("#919499"));
                        txtSec.SetTextColor(Color.ParseColor("#474f52"));
                        txtDuration.SetTextColor(Color.ParseColor("#474f52"));

                    }
                };

                // The five choice backgrounds are captured once, so each click handler can
                // highlight its own choice and reset the other four.
                GradientDrawable bgShape2sec = (GradientDrawable)txt2sec.Background;
                GradientDrawable bgShape5sec = (GradientDrawable)txt5sec.Background;
                GradientDrawable bgShape10sec = (GradientDrawable)txt10sec.Background;
                GradientDrawable bgShape15sec = (GradientDrawable)txt15sec.Background;
                GradientDrawable bgShape30sec = (GradientDrawable)txt30sec.Background;

                // Each choice button sets SSDelay to its own seconds value, fills its own
                // background with the highlight colour, resets the other four, and updates the
                // number label.
                txt2sec.Click += (a, b) =>
                {
                    bgShape2sec.SetColor(Convert.ToInt32(Color.ParseColor("#5a8fff")));
                    bgShape5sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape10sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape15sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape30sec.SetColor(Convert.ToInt32(Color.White));
                    SSDelay = 2;
                    txt2sec.SetTextColor(Color.White);
                    txt5sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt10sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt15sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt30sec.SetTextColor(Color.ParseColor("#62656c"));
                    txtNoOfSec.Text = SSDelay.ToString();
                };

                txt5sec.Click += (a, b) =>
                {
                    bgShape5sec.SetColor(Convert.ToInt32(Color.ParseColor("#5a8fff")));
                    bgShape2sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape10sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape15sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape30sec.SetColor(Convert.ToInt32(Color.White));
                    SSDelay = 5;
                    txt2sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt5sec.SetTextColor(Color.White);
                    txt10sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt15sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt30sec.SetTextColor(Color.ParseColor("#62656c"));
                    txtNoOfSec.Text = SSDelay.ToString();
                };

                txt10sec.Click += (a, b) =>
                {
                    bgShape10sec.SetColor(Convert.ToInt32(Color.ParseColor("#5a8fff")));
                    bgShape5sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape2sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape15sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape30sec.SetColor(Convert.ToInt32(Color.White));
                    SSDelay = 10;
                    txtNoOfSec.Text = SSDelay.ToString();
                    txt2sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt5sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt10sec.SetTextColor(Color.White);
                    txt15sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt30sec.SetTextColor(Color.ParseColor("#62656c"));
                };

                txt15sec.Click += (a, b) =>
                {
                    bgShape15sec.SetColor(Convert.ToInt32(Color.ParseColor("#5a8fff")));
                    bgShape5sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape2sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape10sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape30sec.SetColor(Convert.ToInt32(Color.White));
                    SSDelay = 15;
                    txtNoOfSec.Text = SSDelay.ToString();
                    txt2sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt5sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt10sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt15sec.SetTextColor(Color.White);
                    txt30sec.SetTextColor(Color.ParseColor("#62656c"));
                };

                txt30sec.Click += (a, b) =>
                {
                    bgShape30sec.SetColor(Convert.ToInt32(Color.ParseColor("#5a8fff")));
                    bgShape5sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape2sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape15sec.SetColor(Convert.ToInt32(Color.White));
                    bgShape10sec.SetColor(Convert.ToInt32(Color.White));
                    SSDelay = 30;
                    txtNoOfSec.Text = SSDelay.ToString();
                    txt2sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt5sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt10sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt15sec.SetTextColor(Color.ParseColor("#62656c"));
                    txt30sec.SetTextColor(Color.White);
                };

                // Saves the chosen interval and closes the dialog.
                txtDone.Click += (a, b) =>
                {
                    AppPrefrences.SSTimeout = SSDelay;
                    builder.Dismiss();
                };

                // Saves the interval before starting, so the first tick reads the new value from
                // preferences.
                lnPlay.Click += (s, events) =>
                {
                    AppPrefrences.SSTimeout = SSDelay;
                    Rel_SS_ClickAsync(s, events);
                    builder.Dismiss();
                };
                txtNoOfSec.Text = SSDelay.ToString();
                builder.Show();
            }
            else
            {
                // Phones get a full fragment for the same settings, which back returns from
                // through the back stack.
                HomePageActivity.instance.SupportActionBar.SetDisplayShowCustomEnabled(false);
                Android.Support.V4.App.FragmentTransaction transaction = mActivity.SupportFragmentManager.BeginTransaction();
                transaction.Replace(Resource.Id.fl_commanLayoutContainer, new PopUpSlideShowFragment()).AddToBackStack(null);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Deletes the given image file and the same-named files in the "original" and "thumb"
        /// folders under the images root. It then drops the path from the list and either leaves
        /// the fragment when no images are left or refreshes the pager on the same index. It throws
        /// if either folder is missing, because ListFiles then returns null.
        /// </summary>
        private void DeleteFolder(string file)
        {
            string root = HomePageActivity.instance.RootPathImagesFolder;

            Java.IO.File imgoriginaldir = new Java.IO.File(System.IO.Path.Combine(root, "original"));
            Java.IO.File[] Imgoriginalfiles = imgoriginaldir.ListFiles();
            Java.IO.File imgthumbdir = new Java.IO.File(System.IO.Path.Combine(root, "thumb"));
            Java.IO.File[] Imgthumbfiles = imgthumbdir.ListFiles();

            string filename = System.IO.Path.GetFileName(file);

            //File Path of the image to be deleted.
            if (System.IO.File.Exists(file))
            {
                System.IO.File.Delete(file);
            }

            // Matching is by file name only, so a same-named file in another subfolder would also
            // be removed.
            string originalPath = Imgoriginalfiles.Where(p => p.Name == filename).Select(a => a.Path).FirstOrDefault();
            if (System.IO.File.Exists(originalPath))
            {
                System.IO.File.Delete(originalPath);
            }

            string thumbPath = Imgthumbfiles.Where(p => p.Name == filename).Select(a => a.Path).FirstOrDefault();
            if (System.IO.File.Exists(thumbPath))
            {
                System.IO.File.Delete(thumbPath);
            }

            // Only the first entry equal to the path is removed.
            source.Remove(source.Where(a => a == file).FirstOrDefault());
            // Signals the home activity that its image list is out of date.
            HomePageActivity.instance.IfImageListUpdated = true;
            imgoriginaldir.Dispose();

            if (source.Count == 0)
            {
                // With no images left there is nothing to show, so the fragment is popped at once.
                mActivity.SupportFragmentManager.PopBackStackImmediate();
            }
            else
            {
                _adapter.NotifyDataSetChanged();
            
                // Setting the adapter again rebuilds the pages, and the saved index puts the pager
                // back where it was.
                int _imageValue = viewPager.CurrentItem;
                viewPager.Adapter = _adapter;
                viewPager.CurrentItem = imageValue = _imageValue;
                // If the saved index equals the new count, as when the last of five images at
                // index 4 is removed and the count drops to 4, the title shows the index without
                // adding one, giving "4 of 4".
                if (_imageValue == viewPager.Adapter.Count)
                {
                    HomePageActivity.instance.SetActionBarTitle(imageValue + " of " + viewPager.Adapter.Count);
                }
                else
                {
                    HomePageActivity.instance.SetActionBarTitle((imageValue + 1) + " of " + viewPager.Adapter.Count);
                }
            }
            
        }

        /// <summary>
        /// The adapter is attached here, after OnCreateView built it. imageValue starts at the
        /// opening page, so a slideshow begins from the image that is shown.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            viewPager.Adapter = _adapter;
            viewPager.CurrentItem = pos;
            viewPager.AddOnPageChangeListener(this);
            imageValue = viewPager.CurrentItem;
        }

        /// <summary>
        /// Clears Continue so that any tick still pending only restores the screen instead of
        /// moving on, and stops the audio.
        /// </summary>
        public override void OnDetach()
        {
            base.OnDetach();
            Continue = false;
            if (player != null && player.IsPlaying)
            {
                player.Stop();
                player = null;
            }
            relViewPager.SetOnTouchListener(null);
        }

        /// <summary>
        /// -1 is the Ok result code. A picked track's file path is stored both in AudioPath and in
        /// preferences, and its name is shown in the dialog.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
            if (resultCode == -1 && requestCode == 10)
            {
                var action = data.Action;
                var uri = data.Data;

                AudioPath = GetAudioPath(activity, uri);
                txtMusicName.Text = System.IO.Path.GetFileName(AudioPath);
                AppPrefrences.AudioPath = AudioPath;
            }
        }

        /// <summary>
        /// Looks up the file system path of a media URI through its Data column. It returns an
        /// empty string instead of null when the query gives no cursor or no rows.
        /// </summary>
        public static string GetAudioPath(Context context, Android.Net.Uri uri)
        {
            string result = null;
            string[] proj = { MediaStore.Audio.Media.InterfaceConsts.Data };
            ICursor cursor = context.ContentResolver.Query(uri, proj, null, null, null);
            if (cursor != null)
            {
                if (cursor.MoveToFirst())
                {
                    int index = cursor.GetColumnIndex(proj[0]);
                    result = cursor.GetString(index);
                }
                cursor.Close();
            }
            if (result == null)
            {
                result = "";
            }
            return result;
        }


		#region Swipe

		/// <summary>
		/// When set on the view pager container, Down, Move and Up are consumed with no action. Any
		/// other action, such as Cancel, stops the audio, clears Continue, shows the bottom bar and
		/// action bar again, and removes this listener so it only fires once.
		/// </summary>
		public bool OnTouch(View v, MotionEvent e)
        {
            try
            {
                switch (e.Action)
                {
                    case MotionEventActions.Down:
                        return true;
                    case MotionEventActions.Move:
                        return true;
                    case MotionEventActions.Up:
                        return true;
                    default:
                        if (player != null && player.IsPlaying)
                        {
                            player.Stop();
                            player = null;
                        }
                        Continue = false;
                        bottom_bar.Visibility = ViewStates.Visible;
						((AppCompatActivity)Activity).SupportActionBar.Show();
						p.SetMargins(0, (int)HomePageActivity.instance.SupportActionBar.Height, 0, 0);
						HomePageActivity.instance.mDrawerLayout.RequestLayout();
						relViewPager.SetOnTouchListener(null);
                        return true;
                }
            }
            catch (System.Exception ex)
            {
                clsGeneralOperation.printErrorLog("=========== Touch Event Error : " + ex.Message);
                return false;
            }
        }
        #endregion

        #region OnPageChangeListener

        /// <summary>
        /// HandleScrollState runs before the new state is stored, so IsScrollStateSettling compares
        /// against the previous state.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {
            HandleScrollState(state);
            mScrollState = state;
        }
        /// <summary>
        /// Only the change to idle is of interest.
        /// </summary>
        private void HandleScrollState(int state)
        {
            if (state == ViewPager.ScrollStateIdle)
            {
                SetNextItemIfNeeded();
            }
        }

        /// <summary>
        /// An idle state that follows settling, meaning a fling that has just landed, is skipped.
        /// </summary>
        private void SetNextItemIfNeeded()
        {
            if (!IsScrollStateSettling())
            {
                HandleSetNextItem();
            }
        }
        private bool IsScrollStateSettling()
        {
            return mScrollState == ViewPager.ScrollStateSettling;
        }

        private void HandleSetNextItem()
        {
            int lastPosition = source.Count - 1;
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }

		/// <summary>
		/// Keeps imageValue on the page that was swiped to, so a running or later slideshow
		/// continues from there. The title is one-based.
		/// </summary>
		public void OnPageSelected(int position)
		{
			mCurrentPosition = position;
			imageValue = mCurrentPosition;
			HomePageActivity.instance.SetActionBarTitle((mCurrentPosition + 1) + " of " + viewPager.Adapter.Count);
		}
		#endregion

		public override string TagText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Back first leaves a running slideshow or full screen and consumes the press. Otherwise
        /// it unlocks the drawer and returns false so normal back handling goes on.
        /// </summary>
        public override bool OnBackPressed
        {
            get
            {
                if (Continue || isFullScreen)
                {
                    viewPager.SetBackgroundColor(Color.White);
                    StopSlideShow();
                    return true;
                }
                else
                {
                    HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
                    return false;
                }
            }
        }
    }
}
