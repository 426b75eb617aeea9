/*
 * Offers one button that resets the app to internal storage and restarts it from the splash
 * screen. Pressing it clears the external-storage flag and points the root path at the app's
 * personal folder on both HomePageActivity and AppPrefrences. It then creates the default albums
 * and starts SplashScreenActivity.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;
using Fragment = Android.Support.V4.App.Fragment;

namespace SecureCalcAndroid.Fragments
{
    public class StartFromBiginningFragment : Fragment
    {
        AppPrefrences ap;
        Activity activity;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


            // The hosting activity is kept for the Intent built in the click handler.
            activity = Context as Activity;
            ap = new AppPrefrences(activity);
        }

       

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.startfrombiginning_fragment, container, false);

            Button btnStartFromBiginning = view.FindViewById<Button>(Resource.Id.btnStartFromBiginning);
            btnStartFromBiginning.Click += (s, ev) => 
            {
                AppPrefrences.IfSavedInExternalStorage = false;
                HomePageActivity.instance.isAppStartingFromBiginning = true;
                HomePageActivity.instance.RootPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                // RootPath is set on both holders before CreateDefaultAlbums runs and before the
                // splash screen starts.
                AppPrefrences.RootPath = HomePageActivity.instance.RootPath;
                HomePageActivity.instance.CreateDefaultAlbums();

                StartActivity(new Intent(activity, typeof(SplashScreenActivity)));
            };

            return view;
        }

        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.None);
            base.OnResume();
        }
    }
}
