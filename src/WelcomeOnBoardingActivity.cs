using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V4.Content;
using Android.Widget;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;

namespace SecureCalcAndroid
{
    /// <summary>
    /// First run: the welcome page, then the choice between a new user and an existing user who
    /// restores a backup.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class WelcomeOnBoardingActivity : AppCompatActivity
    {
        public static WelcomeOnBoardingActivity instance;
        private AppPrefrences ap;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            instance = this;
            ap = new AppPrefrences(this);
            SetContentView(Resource.Layout.welcomeonboarding);
            FindViewById<Button>(Resource.Id.btnOnBoardingGetStarted).Click += BtnGetStarted_Click;
        }

        private void BtnGetStarted_Click(object sender, EventArgs e)
        {
            SetContentView(Resource.Layout.CheckForExisting_New_User);
            FindViewById<Button>(Resource.Id.btnNewUser).Click += BtnNewUser_Click;
            FindViewById<Button>(Resource.Id.btnExistingUser).Click += BtnExistingUser_Click;
        }

        /// <summary>
        /// Existing user: the backup on the sd card is read, so storage is asked for first
        /// (PermissionFragment, request 101, which comes back through OnBackPressed once granted).
        /// </summary>
        private void BtnExistingUser_Click(object sender, EventArgs e)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted)
            {
                var permissionFragment = new PermissionFragment(IsFromActivity.WelcomeOnBoardingActivity);
                Bundle arguments = new Bundle();
                arguments.PutStringArray("permissions", new string[] { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage });
                arguments.PutInt("requestcode", 101);
                arguments.PutBoolean("showRationale", true);
                permissionFragment.Arguments = arguments;
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_container, permissionFragment).AddToBackStack(null).Commit();
                return;
            }
            RestoreBackup();
        }

        /// <summary>
        /// Asks for the backup's password and restores it into the vault folder; the zip manager
        /// opens the vault when it is done.
        /// </summary>
        private void RestoreBackup()
        {
            string zipFilePath = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, clsGeneralOperation.zipBackupParentDir, clsGeneralOperation.zipBackupFileName);
            string rootPath = !string.IsNullOrEmpty(AppPrefrences.RootPath) ? AppPrefrences.RootPath : System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            new clsZipManager(LayoutInflater, this).PromptForZipPassword(zipFilePath, rootPath);
        }

        /// <summary>
        /// Closes the permission screen; when it closes because storage was granted, the restore
        /// goes on.
        /// </summary>
        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                SupportFragmentManager.PopBackStack();
                if (PermissionFragment.isPopFragmentFromWelcomeOnBoarding)
                {
                    PermissionFragment.isPopFragmentFromWelcomeOnBoarding = false;
                    RestoreBackup();
                }
                return;
            }
            base.OnBackPressed();
        }

        private void BtnNewUser_Click(object sender, EventArgs e)
        {
            AppPrefrences.IsWelcomeOnBoardingClicked = true;
            StartActivity(new Intent(this, typeof(HomePageActivity)));
            Finish();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (instance == this)
            {
                instance = null;
            }
        }
    }
}
