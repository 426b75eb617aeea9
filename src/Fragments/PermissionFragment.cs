/*
 * Shows a permission-rationale screen inside a support-library fragment, set up from arguments
 * (permission list, request code, whether a rationale may still be shown) that OnCreateView reads.
 * The grant button either asks the system for the permissions or, when no rationale is allowed,
 * opens this app's system settings page and finishes the host activity. On every resume, OnResume
 * re-checks the real grant state and updates the alert icons. When the permissions for the request
 * code are now granted, it closes this screen through the host activity's back handling and
 * resumes the blocked action, such as capture or gallery import on the images or videos fragment.
 * Hosts are reached through static instance fields of HomePageActivity and
 * WelcomeOnBoardingActivity. OnAttach must run before OnCreateView, because the view handlers use
 * mActivity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android;
using SecureCalcAndroid.Classes;
using System.Linq;
using SecureCalcAndroid.Fragments.Settings;
using Android.Support.V4.Content;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

namespace SecureCalcAndroid.Fragments
{
    public class PermissionFragment : Fragment
    {
        /// <summary>
        /// Host context cast to Activity in OnCreate; permission checks, preferences and intents
        /// use it.
        /// </summary>
        Activity activity;
        AppPrefrences ap;
        /// <summary>
        /// Filled from Arguments in OnCreateView. With no arguments it stays null and requestcode
        /// stays 0, so no request-code branch runs and OnResume skips all its checks.
        /// </summary>
        string[] permissionList;
        int requestcode;
        /// <summary>
        /// When true, the grant button requests the permissions at runtime. When false, the user is
        /// sent to the app's settings page instead.
        /// </summary>
        bool showrational;
        /// <summary>
        /// Set in OnAttach; the click handlers use it for fragment transactions, permission
        /// requests and finishing the host.
        /// </summary>
        protected FragmentActivity mActivity;
        /// <summary>
        /// Chooses which host gets the title, back and up-button calls. The parameterless
        /// constructor leaves it at the enum's default value.
        /// </summary>
        public IsFromActivity isFromHomePageActivity;
        /// <summary>
        /// Static and shared across instances. It is set to true just before onboarding's back
        /// handling runs after a storage grant, and nothing here resets it.
        /// </summary>
        public static bool isPopFragmentFromWelcomeOnBoarding;
        /// <summary>
        /// Public no-argument constructor that Android uses when it recreates the fragment. The
        /// values it needs then come back through Arguments.
        /// </summary>
        public PermissionFragment()
        {

        }
        public PermissionFragment(IsFromActivity isFromHomePageActivity = IsFromActivity.HomePageActivity)
        {
            this.isFromHomePageActivity = isFromHomePageActivity;
        }
        /// <summary>
        /// Looked up in OnCreateView and toggled there and in OnResume. OnResume relies on them
        /// being assigned whenever permissionList is non-null.
        /// </summary>
        ImageView imgalertcamera, imgalertstorage;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Context as Activity;
            ap = new AppPrefrences(activity);
            // Clears fullscreen on the host window so the system bars are visible while this
            // screen is shown.
            Activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
        }
        public override void OnResume()
        {
            try
            {
                AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.PermissionFragment);
                base.OnResume();
                // Request code 103 leaves the host's action bar title and font untouched; every
                // other code from the home host shows "Permission Needed".
                if (requestcode != 103 && isFromHomePageActivity == IsFromActivity.HomePageActivity)
                {
                    HomePageActivity.instance.SetActionBarTitle("Permission Needed");
                    HomePageActivity.instance.SetTitleFontSize(false);
                }
                if (permissionList != null)
                {
                    // Grant state is re-read on each resume because the user may have changed it
                    // in the dialog or in system settings while away.
                    if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.Camera) != Permission.Granted)
                    {
                        imgalertcamera.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        imgalertcamera.Visibility = ViewStates.Invisible;
                    }

                    // Storage counts as missing if either read or write is not granted, so both
                    // must be granted to hide the alert.
                    if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.ReadExternalStorage) != Permission.Granted || ContextCompat.CheckSelfPermission(activity, Manifest.Permission.WriteExternalStorage) != Permission.Granted)
                    {
                        imgalertstorage.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        imgalertstorage.Visibility = ViewStates.Invisible;
                    }

                    // Code 100 needs camera, read and write storage. Once all three are granted,
                    // this screen is closed and the capture continues on the tab held in
                    // currentFragment: 0 takes a photo, 1 records a video, and any other value
                    // resumes nothing.
                    if (requestcode == 100)
                    {
                        if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.ReadExternalStorage) == Permission.Granted && ContextCompat.CheckSelfPermission(activity, Manifest.Permission.WriteExternalStorage) == Permission.Granted && ContextCompat.CheckSelfPermission(activity, Manifest.Permission.Camera) == Permission.Granted)
                        {
                            ((HomePageActivity)HomePageActivity.instance).OnBackPressed();
                            if (requestcode == 100)
                            {
                                if (HomePageActivity.instance.currentFragment == 0)
                                {
                                    FragmentImages.instance.CapturePhotoClicked();
                                }
                                else if (HomePageActivity.instance.currentFragment == 1)
                                {
                                    FragmentVideos.instance.CaptureVideoClicked();
                                }
                            }
                        }
                    }

                    // Code 101 needs only read storage. With the home host, it closes this screen
                    // and starts a gallery import for tab 0 or 1. Without a home host, it marks
                    // the pop and backs out of onboarding.
                    if (requestcode == 101)
                    {
                        if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.ReadExternalStorage) == Permission.Granted)
                        {
                            if (HomePageActivity.instance != null)
                            {
                                ((HomePageActivity)HomePageActivity.instance).OnBackPressed();
                                if (HomePageActivity.instance.currentFragment == 0)
                                {
                                    FragmentImages.instance.AddPhotoFromGalleryAsync();
                                }
                                else if (HomePageActivity.instance.currentFragment == 1)
                                {
                                    FragmentVideos.instance.AddVideoFromGalleryAsync();
                                }
                            }
                            else if (WelcomeOnBoardingActivity.instance != null)
                            {
                                isPopFragmentFromWelcomeOnBoarding = true;
                                ((WelcomeOnBoardingActivity)WelcomeOnBoardingActivity.instance).OnBackPressed();
                            }

                        }
                    }

                    // Code 106 needs only write storage and has no follow-up action; it just
                    // closes this screen.
                    if (requestcode == 106)
                    {
                        if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.WriteExternalStorage) == Permission.Granted)
                        {
                            ((HomePageActivity)HomePageActivity.instance).OnBackPressed();
                        }
                    }

                    // Code 104 needs the camera. After closing this screen, the security log is
                    // shown only while auto-restore is not done and no manual restore is flagged
                    // in settings.
                    if (requestcode == 104)
                    {
                        if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.Camera) == Permission.Granted)
                        {
                            ((HomePageActivity)HomePageActivity.instance).OnBackPressed();
                            if (HomePageActivity.instance != null)
                            {
                                if (!HomePageActivity.instance.isAutoRestoreDone && !SettingsFragment.IsManuallyRestoreInApp)
                                {
                                    FragmentTransaction fragTransaction = mActivity.SupportFragmentManager.BeginTransaction();
                                    // Added to the back stack so Back returns from the security
                                    // log to the screen underneath.
                                    fragTransaction.Replace(Resource.Id.content_frame, new SecurityLogFragment()).AddToBackStack(null);
                                    fragTransaction.Commit();
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Clears the album's open-screen flag as soon as this fragment is no longer visible.
        /// </summary>
        public override void OnStop()
        {
            AlbumFragmentImage.isPermissionFragmentOpen = false;
            base.OnStop();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The cast throws if the host is not a FragmentActivity; later handlers depend on this
            // reference.
            this.mActivity = (FragmentActivity)context;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Argument keys are "permissions", "requestcode" and "showRationale". A missing int or
            // bool reads as 0 or false, which sends the grant button to the settings path.
            if (Arguments != null)
            {
                permissionList = Arguments.GetStringArray("permissions");
                requestcode = Arguments.GetInt("requestcode");
                showrational = Arguments.GetBoolean("showRationale");
            }
            View view = inflater.Inflate(Resource.Layout.RationaleLayout, container, false);

            LinearLayout lloptions = view.FindViewById<LinearLayout>(Resource.Id.llpermissionOptions);

            FragmentManager fm = mActivity.SupportFragmentManager;

            if (SecureCalcAndroid.MainActivity.IsTablet)
            {
                lloptions.Visibility = ViewStates.Gone;
            }
            else
            {
                lloptions.Visibility = ViewStates.Visible;
            }
            lloptions.Visibility = ViewStates.Gone;

            imgalertcamera = view.FindViewById<ImageView>(Resource.Id.imgalertcamera);
            imgalertstorage = view.FindViewById<ImageView>(Resource.Id.imgalertstorage);
            ImageView imgicon = view.FindViewById<ImageView>(Resource.Id.imgstorage);
            ImageView btngobackone = view.FindViewById<ImageView>(Resource.Id.imgbackpermission);
            ImageView imgmedia = view.FindViewById<ImageView>(Resource.Id.imgmedia);
            RelativeLayout rlcamera = view.FindViewById<RelativeLayout>(Resource.Id.rlcamera);
            RelativeLayout rlstorage = view.FindViewById<RelativeLayout>(Resource.Id.rlstorage);
            RelativeLayout rlaudio = view.FindViewById<RelativeLayout>(Resource.Id.rlaudio);
            LinearLayout headerLayout = view.FindViewById<LinearLayout>(Resource.Id.lyHeader);
            TextView tvmessage = view.FindViewById<TextView>(Resource.Id.tvpermissionrationale);
            TextView tvovaltext = view.FindViewById<TextView>(Resource.Id.tvovalStorage);
            View ovalcamera = view.FindViewById(Resource.Id.ovalcamera);
            View ovalstorage = view.FindViewById(Resource.Id.ovalstorage);
            View ovalaudio = view.FindViewById(Resource.Id.ovalaudio);
            // Code 100 keeps the camera and storage rows and hides the audio row.
            if (requestcode == 100)//Camera & storage
            {
                tvmessage.Text = "This application needs access to\nthe following permission:";
                // Plural wording needs more than one entry including Camera. For example, [Camera,
                // ReadExternalStorage] gives "permissions", while [ReadExternalStorage,
                // WriteExternalStorage] keeps the singular.
                if ((permissionList.Count() > 1) && (permissionList.Contains(Manifest.Permission.Camera)))
                {
                    tvmessage.Text = "This application needs access to\nthe following permissions:";
                }

                lloptions.Visibility = ViewStates.Gone;
                rlaudio.Visibility = ViewStates.Gone;
                ovalaudio.Visibility = ViewStates.Gone;
                imgicon.SetBackgroundResource(Resource.Drawable.ic_library_import);
                tvovaltext.Text = "Storage";
            }
            else if (requestcode == 101 || requestcode == 106)//storage
            {
                tvmessage.Text = "This application needs access to\nthe following permission:";
                if ((permissionList.Count() > 1) && (permissionList.Contains(Manifest.Permission.Camera)))
                {
                    tvmessage.Text = "This application needs access to\nthe following permissions:";
                }

                if (isFromHomePageActivity == IsFromActivity.HomePageActivity)
                {
                    lloptions.Visibility = ViewStates.Gone;
                }
                else
                {
                    lloptions.Visibility = ViewStates.Gone;
                }
                // Storage codes hide the camera and audio rows, leaving only the storage row with
                // its library icon.
                rlcamera.Visibility = ViewStates.Gone;
                ovalcamera.Visibility = ViewStates.Gone;
                rlaudio.Visibility = ViewStates.Gone;
                ovalaudio.Visibility = ViewStates.Gone;

                imgicon.SetBackgroundResource(Resource.Drawable.ic_library_import);
                tvovaltext.Text = "Storage";
            }
            else if (requestcode == 103 || requestcode == 104)//camera
            {
                if (requestcode == 104)
                {
                    lloptions.Visibility = ViewStates.Gone;
                }
                // Camera codes reuse the storage row: both extra rows are hidden, and the storage
                // row's icon and label are switched to the camera.
                headerLayout.SetPadding(0, 0, 0, 0);
                rlcamera.Visibility = ViewStates.Gone;
                ovalcamera.Visibility = ViewStates.Gone;
                rlaudio.Visibility = ViewStates.Gone;
                ovalaudio.Visibility = ViewStates.Gone;
                imgicon.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.ic_permission_camera));
                tvovaltext.Text = "Camera";
                // Because the storage row now stands for the camera, its alert icon follows the
                // camera grant here.
                if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.Camera) != Permission.Granted)
                {
                    tvmessage.Text = Resources.GetString(Resource.String.permission_camera);
                    imgalertstorage.Visibility = ViewStates.Visible;
                }
                else
                {
                    tvmessage.Text = Resources.GetString(Resource.String.permission_camera);
                    imgalertstorage.Visibility = ViewStates.Gone;
                }
            }

            // Back arrow: the home host restarts HomePageActivity. Otherwise only code 101 with a
            // live onboarding instance triggers onboarding's back handling, and other codes do
            // nothing.
            btngobackone.Click += (object sender, EventArgs e) =>
            {
                if (isFromHomePageActivity == IsFromActivity.HomePageActivity)
                {
                    StartActivity(new Intent(activity, typeof(HomePageActivity)));
                }
                else
                {
                    if (requestcode == 101)
                    {
                        if (WelcomeOnBoardingActivity.instance != null)
                        {
                            ((WelcomeOnBoardingActivity)WelcomeOnBoardingActivity.instance).OnBackPressed();
                        }
                    }
                }
            };

            // Marks missing grants when the view is created; OnResume hides these icons again once
            // the grants are given.
            if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.Camera) != Permission.Granted)
            {
                imgalertcamera.Visibility = ViewStates.Visible;
            }

            if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.ReadExternalStorage) != Permission.Granted || ContextCompat.CheckSelfPermission(activity, Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                imgalertstorage.Visibility = ViewStates.Visible;
            }

            Button btnGrantPermission = view.FindViewById<Button>(Resource.Id.btngrantpermission);
            btnGrantPermission.Click += (object sender, EventArgs e) =>
            {
                try
                {
                    if (isFromHomePageActivity == IsFromActivity.HomePageActivity)
                    {
                        // Pressing grant from the home host clears the first-time-user preference
                        // before any request is made.
                        AppPrefrences.IsFirstTimeUser = false;
                    }
                    if (showrational)
                    {
                        // From API 23 (M) onward, permissions are requested at runtime, and the
                        // result goes to the host activity under the same request code. Below M,
                        // install-time grants apply, so code 103 restarts home and other codes
                        // simply pop this screen.
                        if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                        {
                            ActivityCompat.RequestPermissions(mActivity, permissionList, requestcode);
                        }
                        else if (requestcode == 103)
                        {
                            if (isFromHomePageActivity == IsFromActivity.HomePageActivity)
                            {
                                StartActivity(new Intent(activity, typeof(HomePageActivity)));
                                mActivity.Finish();
                            }
                        }
                        else
                        {
                            mActivity.SupportFragmentManager.PopBackStackImmediate();
                        }
                    }
                    else
                    {
                        // Without a rationale, the system may no longer show the dialog. The app's
                        // details page in Settings is opened for this package, using a result code
                        // of 1, and the host is then finished.
                        var intent = new Intent(global::Android.Provider.Settings.ActionApplicationDetailsSettings);
                        var uri = global::Android.Net.Uri.FromParts("package", mActivity.PackageName, null);
                        intent.SetData(uri);
                        StartActivityForResult(intent, 1);
                        mActivity.Finish();

                    }
                }
                catch (Exception ex)
                {

                }
            };
            TextView btnNotnow = view.FindViewById<TextView>(Resource.Id.btnNotnow);
            btnNotnow.Click += (object sender, EventArgs e) =>
            {
                // Code 103 abandons the flow by finishing the host activity.
                if (requestcode == 103)
                {
                    mActivity.Finish();
                }
                else if (requestcode == 104 && Build.VERSION.SdkInt >= BuildVersionCodes.M && ContextCompat.CheckSelfPermission(mActivity, Manifest.Permission.Camera) == Permission.Granted)
                {
                    // Code 104 with the camera already granted on API 23 or higher: the up button
                    // is shown on the UI thread, and the security log is pushed while auto-restore
                    // is not done.
                    if (isFromHomePageActivity == IsFromActivity.HomePageActivity)
                        mActivity.RunOnUiThread(() => HomePageActivity.instance.ShowUpButton(true, 370, "OnCreateView"));
                    if (!HomePageActivity.instance.isAutoRestoreDone)
                    {
                        FragmentTransaction fragTransaction = Activity.SupportFragmentManager.BeginTransaction();
                        fragTransaction.Replace(Resource.Id.content_frame, new SecurityLogFragment()).AddToBackStack(null);
                        fragTransaction.Commit();
                    }
                }
                else
                {
                    // For code 101, back handling goes to the home host if it exists, otherwise to
                    // onboarding.
                    if (requestcode == 101 && HomePageActivity.instance != null)
                    {
                        ((HomePageActivity)HomePageActivity.instance).OnBackPressed();
                    }
                    else if (requestcode == 101 && WelcomeOnBoardingActivity.instance != null)
                    {
                        ((WelcomeOnBoardingActivity)WelcomeOnBoardingActivity.instance).OnBackPressed();
                    }
                    else
                    {


                        // Other cases pop this screen synchronously, so the fragment underneath is
                        // already visible for the checks that follow.
                        mActivity.SupportFragmentManager.PopBackStackImmediate();

                        if (HomePageActivity.instance != null)
                        {


                            // Hides the host's up button when an album fragment is visible after
                            // the pop. The flag makes images, videos and notes, checked in that
                            // order, trigger ShowUpButton(false) at most once between them.
                            bool isAnyMediaFragmentVisible = false;

                            Android.Support.V4.App.Fragment imagesFragment = mActivity.SupportFragmentManager.FindFragmentByTag("ImageAlbumTag");
                            if (imagesFragment != null)
                            {
                                if (imagesFragment.IsVisible)
                                {
                                    isAnyMediaFragmentVisible = true;
                                    mActivity.RunOnUiThread(() => HomePageActivity.instance.ShowUpButton(false, 397, "OnCreateView"));
                                }
                            }

                            Android.Support.V4.App.Fragment videosFragment = mActivity.SupportFragmentManager.FindFragmentByTag("VideoAlbumTag");
                            if (videosFragment != null)
                            {
                                if (videosFragment.IsVisible && !isAnyMediaFragmentVisible)
                                {
                                    isAnyMediaFragmentVisible = true;
                                    mActivity.RunOnUiThread(() => HomePageActivity.instance.ShowUpButton(false, 404, "OnCreateView"));
                                }
                            }

                            Android.Support.V4.App.Fragment notesFragment = mActivity.SupportFragmentManager.FindFragmentByTag("NotesAlbumTag");
                            if (notesFragment != null)
                            {
                                if (notesFragment.IsVisible && !isAnyMediaFragmentVisible)
                                {
                                    mActivity.RunOnUiThread(() => HomePageActivity.instance.ShowUpButton(false, 410, "OnCreateView"));
                                }
                            }

                        }
                    }
                }
            };
            // The inflated view is returned with all handlers attached; it reads the captured
            // fields when clicked, not when created.
            return view;
        }
    }
}
