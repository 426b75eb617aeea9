/*
 * Security settings screen with two rows: one opens the passcode change screen and the other opens
 * the security log. Each row asks the home activity to show its up button with a matching result
 * code, then swaps a new fragment into frame_container and pushes it on the back stack. The
 * security log is gated first on the in-app product being purchased or restored, then, on Android
 * 6.0 and later, on the camera permission. The pro label and permission alert icon mirror those
 * same conditions and are refreshed when the view is built and on each resume.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;

namespace SecureCalcAndroid.Fragments.Settings
{
    class SettingsSecurityFragment : BackHandledFragment
    {
        /// <summary>
        /// Overwritten by each constructed instance, so it refers to the most recently created
        /// fragment and makes it reachable without holding a reference.
        /// </summary>
        public static SettingsSecurityFragment instance;
        AppPrefrences ap;
        Activity activity;

        RelativeLayout lnchangepasscode, lnsecuritylog, RelProLabel;
        protected Android.Support.V4.App.FragmentActivity mActivity;
        ImageView imgAlertPermission;
        LayoutInflater _inflater;
        bool isPopupDisplayed;

        public SettingsSecurityFragment()
        {
            instance = this;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = this.Context as Activity;
            ap = new AppPrefrences(activity);
        }

        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.None);
            base.OnResume();
            HomePageActivity.instance.SetActionBarTitle("Security");

            // Runs again on resume so the label and icon reflect a purchase or permission grant
            // made while another screen was showing.
            manageCameraPermissionAlert_ProLabel_Icon();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.android_securesettings, container, false);
            lnchangepasscode = view.FindViewById<RelativeLayout>(Resource.Id.lnchangepasscode);
            lnchangepasscode.Click += Lnchangepasscode_Click;
            lnsecuritylog = view.FindViewById<RelativeLayout>(Resource.Id.lnsecuritylog);
            lnsecuritylog.Click += Lnsecuritylog_Click;
            RelProLabel = view.FindViewById<RelativeLayout>(Resource.Id.RelProLabel);
            imgAlertPermission = view.FindViewById<ImageView>(Resource.Id.imgAlertPermission);
            // Sets the initial state as soon as the views exist; before this point the method's
            // null guard skips the update.
            manageCameraPermissionAlert_ProLabel_Icon();


            return view;
        }

        private void Lnsecuritylog_Click(object sender, EventArgs e)
        {
            // Either flag unlocks the log; with neither set, the user is sent to the upgrade
            // screen and the method ends.
            if (!AppPrefrences.IsInAppProductPurchased && !AppPrefrences.IsInAppProductRestored)
            {
                HomePageActivity.instance.ShowUpgradeProScreen();
                return;
            }

            // Below API 23 permissions are granted at install time, so the runtime check is
            // skipped and the log opens directly.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                var hasDrawOverPermissions = ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.Camera);
                if (hasDrawOverPermissions != Permission.Granted)
                {
                    // Tablets route the request through the home activity, and phones show a full
                    // PermissionFragment; both paths pass the camera permission, the CAMERA
                    // request code and showRationale set to true.
                    if (MainActivity.IsTablet)
                    {
                        HomePageActivity.instance.bthUpgradeNowClick(new string[] { Android.Manifest.Permission.Camera }, (int)UPGRADERESULTCODE.CAMERA, true);
                    }
                    else
                    {
                        PermissionFragment fragmentone = new PermissionFragment();
                        Bundle informationone = new Bundle();
                        informationone.PutStringArray("permissions", new string[] { Android.Manifest.Permission.Camera });
                        informationone.PutInt("requestcode", (int)UPGRADERESULTCODE.CAMERA);
                        informationone.PutBoolean("showRationale", true);
                        fragmentone.Arguments = informationone;
                        var transactionone = mActivity.SupportFragmentManager.BeginTransaction();
                        transactionone.Replace(Resource.Id.frame_container, fragmentone).AddToBackStack(null).Commit();
                    }
                    // Stops here without opening the log, whichever permission path was taken.
                    return;
                }
            }

            ((Activity)mActivity).RunOnUiThread(() => {
                HomePageActivity.instance.ShowUpButton(true, (int)UPGRADERESULTCODE.LOG, "Lnsecuritylog_Click");
            });
            Android.Support.V4.App.FragmentTransaction transaction = Activity.SupportFragmentManager.BeginTransaction();
            // AddToBackStack lets Back return to this settings screen instead of leaving it.
            transaction.Replace(Resource.Id.frame_container, new SecurityLogFragment()).AddToBackStack(null);
            transaction.Commit();
        }

        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            // Kept for the click handlers, which use it for RunOnUiThread and for the phone
            // permission transaction; the cast throws if the host is not a FragmentActivity.
            this.mActivity = (Android.Support.V4.App.FragmentActivity)activity;
        }

        private void Lnchangepasscode_Click(object sender, EventArgs e)
        {
            ((Activity)mActivity).RunOnUiThread(() => {
                HomePageActivity.instance.ShowUpButton(true, (int)UPGRADERESULTCODE.CHANGE_PASSCODE, "Lnchangepasscode_Click");
            });
            Android.Support.V4.App.FragmentTransaction transaction = Activity.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.frame_container, new ChangePasscodeFragment()).AddToBackStack(null);
            transaction.Commit();
        }

        public override string TagText
        {
            get
            {
                return string.Empty;
            }
        }

        public override bool OnBackPressed
        {
            get
            {
                return false;
            }
        }

        public void manageCameraPermissionAlert_ProLabel_Icon()
        {
            // The views are null until OnCreateView has run, so calls made earlier, including
            // through the static instance, do nothing.
            if (RelProLabel != null && imgAlertPermission != null)
            {
                // Free users see the pro label and never the alert, because the camera check only
                // matters once the log is unlocked.
                if (!AppPrefrences.IsInAppProductRestored && !AppPrefrences.IsInAppProductPurchased)
                {
                    RelProLabel.Visibility = ViewStates.Visible;
                    imgAlertPermission.Visibility = ViewStates.Gone;
                }
                else
                {
                    RelProLabel.Visibility = ViewStates.Gone;
                    // For example, a purchased app without camera access shows the alert icon and
                    // hides the label.
                    var hasDrawOverPermissions = ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.Camera);
                    if (hasDrawOverPermissions != Permission.Granted)
                        imgAlertPermission.Visibility = ViewStates.Visible;
                    else
                        imgAlertPermission.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}
