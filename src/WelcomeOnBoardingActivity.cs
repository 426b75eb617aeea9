using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using SecureCalcAndroid.Classes;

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
