/*
 * Serves as the portrait launcher screen. It resets static launch flags, increments the stored
 * launch count only when the count is already positive, and starts OnClearFromRecentService. After
 * half a second it opens HomePageActivity if onboarding was clicked, otherwise
 * WelcomeOnBoardingActivity, and then finishes itself.
 */
using Android.App;
using Android.Content;
using Android.OS;
using SecureCalcAndroid.Classes;
using System;
using System.Threading.Tasks;

namespace SecureCalcAndroid
{
    [Activity(Label = "@string/txtAppName_luncher", Theme = "@android:style/Theme.NoTitleBar", Icon = "@mipmap/icon", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, MainLauncher = true, Immersive = true, ExcludeFromRecents = true)]
    public class SplashScreenActivity : Activity
    {
        AppPrefrences ap;
        public static bool IsRateUsDisplayedInCurrentLaunch = false;
        public static bool IsRateUsDisplayWhenBackToAlbum = false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_splash);
            ap = new AppPrefrences(this);

            clsGeneralOperation.alertBuilder = null;
            IsRateUsDisplayedInCurrentLaunch = false;
            IsRateUsDisplayWhenBackToAlbum = false;
            HomePageActivity.IsAppStartAsExistingUser = false;
            // A count of zero stays zero here.
            if (AppPrefrences.AppLaunchCount > 0)
            {
                AppPrefrences.AppLaunchCount = AppPrefrences.AppLaunchCount + 1;
            }
            StartService(new Intent(BaseContext, typeof(OnClearFromRecentService)));
            SimulateStartup();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        // Simulates background work that happens behind the splash screen
        private async void SimulateStartup()
        {
            // Keeps the splash layout on screen for 500 ms. The code after the await continues on
            // the UI thread.
            await Task.Delay(500);
            clsGeneralOperation.printErrorLog("=============== SimulateStartup");
            if (AppPrefrences.IsWelcomeOnBoardingClicked)
            {
                // Create an intent that will start the main activity.
                Intent mainActivity = new Intent(Android.App.Application.Context, typeof(HomePageActivity));
                // SetFlags replaces the intent's flags, so ExcludeFromRecents is the only flag
                // set.
                mainActivity.SetFlags(ActivityFlags.ExcludeFromRecents);

                // Start the main activity
                StartActivity(mainActivity);
            }
            else
            {
                StartActivity(new Intent(Android.App.Application.Context, typeof(WelcomeOnBoardingActivity)));
            }
            // Finish splash activity so user cant go back to it.
            Finish();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }
    }
}
