using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using SecureCalcAndroid.Classes;

namespace SecureCalcAndroid
{
    /// <summary>
    /// The house interstitial that AdsManager.ShowInterstitialAds opens when no network interstitial is
    /// loaded: a full-screen image of one of our apps (AdsManager.visibleInterAdsApp_url) with a close
    /// button.
    /// </summary>
    [Activity(Label = "", Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class StaticInterstitialAdsActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                SetContentView(Resource.Layout.popup_static_interstitialads);
                AdsManager.isAdsInterstitial_VideoAdsOpen = true;

                ImageView imgInterAds = FindViewById<ImageView>(Resource.Id.imgInterAds);
                ImageView imgCloseAds = FindViewById<ImageView>(Resource.Id.imgCloseAds);

                imgInterAds.Click += ImgInterAds_Click;
                imgCloseAds.Click += (sender, e) => Finish();
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("StaticInterstitialAdsActivity.OnCreate " + ex.Message, "SecretPhotoVault");
            }
        }

        private void ImgInterAds_Click(object sender, EventArgs e)
        {
            // The ad opens its app's page only when online and a URL is set; otherwise a
            // connection message is shown, as for the static banner.
            if (HomePageActivity.instance != null && HomePageActivity.instance.IsNetworkConnected() && !string.IsNullOrEmpty(AdsManager.visibleInterAdsApp_url))
            {
                AdsManager.isAdsClick_Inter = true;
                Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(AdsManager.visibleInterAdsApp_url));
                StartActivity(intent);
                Finish();
            }
            else
            {
                Toast.MakeText(this, GetString(Resource.String.internetProblem), ToastLength.Short).Show();
            }
        }

        protected override void OnDestroy()
        {
            AdsManager.isAdsInterstitial_VideoAdsOpen = false;
            base.OnDestroy();
        }
    }
}
