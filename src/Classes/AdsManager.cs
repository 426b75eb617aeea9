/*
 * Decides which ads to show on the home screen and shows them: a bottom banner, a storage-limit
 * layout that offers rewards for watching videos, full-screen interstitials and a static image
 * banner used as a fallback. The single instance created by the constructor holds the views and
 * the ad objects, and static flags share ad state with the listener classes and other screens.
 * ManageBannerAdsVisibility is the entry point for each screen change: it hides both areas, calls
 * RequestBannerAds to build and load the banner, and on album screens calls
 * GetCountOfAvailableFiles to decide whether the storage-limit layout should replace the banner.
 * ShowInterstitialAds shows an interstitial that has finished loading at most once per launch;
 * otherwise it calls InitializeRequestInterstitialAd to start a new load. The static image banner
 * refreshes through a Handler loop that Run drives.
 */
using System;
using Android.Views;
using Android.Widget;
using Java.IO;
using Android.OS;
using Android.Gms.Ads;
using Android.App;
using Android.Content;
using SecureCalcAndroid.Fragments;
using Android.Gms.Ads.Reward;
using Android.Util;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Gms.Ads.Formats;
using Android.Support.V7.App;
using Android.Support.V4.Widget;
using Android.Graphics;

namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Derives from Java.Lang.Object so that it can implement the Java View.IOnClickListener
    /// interface; OnClick below handles taps on the static banner image.
    /// </summary>
    public class AdsManager : Java.Lang.Object, View.IOnClickListener
    {
        /// <summary>
        /// Each constructor call overwrites this field, so the most recently built AdsManager wins.
        /// The nested listener classes and the dismiss handler reach the manager's state through
        /// it, so it must be set before any ad callback fires.
        /// </summary>
        public static AdsManager instance = null;

        /// <summary>
        /// Built once by RequestBannerAds, added to rlAdsView and reused after that; later calls
        /// only reload it.
        /// </summary>
        public AdView mAdView = null;
        /// <summary>
        /// Container that holds the banner at the bottom of the screen. It must be assigned before
        /// RequestBannerAds or ManageBannerAdsVisibility runs; otherwise the first access throws
        /// and the surrounding catch ends the method.
        /// </summary>
        public RelativeLayout rlAdsView = null;
        /// <summary>
        /// Storage-limit layout shown instead of the banner on album screens; tapping it opens the
        /// watch-video dialog.
        /// </summary>
        public View exhaustedLayout = null;
        /// <summary>
        /// Looked up again from exhaustedLayout on every ManageBannerAdsVisibility call.
        /// </summary>
        public RelativeLayout relExhaustedMain = null;
       

        /// <summary>
        /// Static fallback image for the banner. Run keeps rescheduling only while this view is
        /// visible, and OnClick opens visibleAdsApp_url when it is tapped.
        /// </summary>
        public ImageView imgBannerAds = null;

        //Static Ads
        bool IsStaticBannerAdsEnable = false;
        // Define the Handler object and runnable object

        Java.Lang.Runnable runnable;
        /// <summary>
        /// Created in the constructor with no looper argument, so it posts to the looper of the
        /// thread that built the manager; Run uses it to schedule the next refresh.
        /// </summary>
        Handler handler;



        public static bool IsInterstitialAdShown = false;
        /// <summary>
        /// Read by ManageBannerAdsVisibility to pick the album screen that gets the storage-limit
        /// layout; None counts the same as the image screen.
        /// </summary>
        public static ShowAdsLocation UpgradeNowPopupShownLocation = ShowAdsLocation.None;
        /// <summary>
        /// Set to true by the banner listener and by OnClick when the user leaves the app through a
        /// banner.
        /// </summary>
        public static bool isAdsClick_Banner = false;
        /// <summary>
        /// Set to true by the interstitial listener on a click; reset on each new load and on
        /// close.
        /// </summary>
        public static bool isAdsClick_Inter = false;
        /// <summary>
        /// True from the moment an interstitial opens until it closes.
        /// </summary>
        public static bool isAdsInterstitial_VideoAdsOpen = false;
        /// <summary>
        /// Once true, ShowInterstitialAds stops showing ads and only requests new ones, because
        /// this flag is part of its show condition. It is set after a real interstitial is shown or
        /// after the static fallback activity is started.
        /// </summary>
        public static bool IsInterstitialAdsLoadedInCurrentLaunch = false;

        /// <summary>
        /// Acts as a guard: while non-null, RequestBannerAds does not send a new load. The banner
        /// listener clears it on failure so that the next call retries.
        /// </summary>
        AdRequest adRequest_banner;
        /// <summary>
        /// Kept so that a second tap while the dialog is open does not create another dialog.
        /// </summary>
        WatchVideo_Dialog objWatchVideo_Dialog;
        /// <summary>
        /// These three counters are reset and refilled by GetCountOfAvailableFiles. The visibility
        /// logic and the reward logic in the dismiss handler read them.
        /// </summary>
        public static int availableImagesCount = 0;
        public static int availableVideosCount = 0;
        public static int availableNotesCount = 0;

        /// <summary>
        /// OnClick opens this address only when it is non-empty and the device is online.
        /// </summary>
        public static string visibleAdsApp_url = string.Empty;
        public static string visibleInterAdsApp_url = string.Empty;
        /// <summary>
        /// Set to true by Run. RequestBannerAds and the banner failure listener check it so that
        /// they do not start a second refresh chain.
        /// </summary>
        public static bool isTimerRunning = false;
        //Interstitial ads
        public InterstitialAd mInterstitialAd = null;


        //Static InterstitialAdsActivity
        public Android.Support.V7.App.AlertDialog builder_StaticInterstitialAds = null;

        /// <summary>
        /// Holds the time of the previous Run tick, used to log the seconds between refreshes.
        /// </summary>
        private DateTime lastRefreshTime = DateTime.Now;
        #region Banner Ad

        /// <summary>
        /// Registers itself as the shared instance and prepares the handler and the runnable that
        /// drive the static-banner refresh loop; Run is wrapped so that the handler can post it.
        /// </summary>
        public AdsManager()
        {
            instance = this; // singleton
            handler = new Handler();
            runnable = new Java.Lang.Runnable(Run);
        }

        /// <summary>
        /// Shows and loads the banner when ads are enabled and not removed. When the device is
        /// offline, it starts the static image loop if that fallback is enabled and hides the
        /// banner area otherwise.
        /// </summary>
        public void RequestBannerAds()
        {
            try
            {
                if (!AppPrefrences.IsRemoveAds &&
                    AppPrefrences.ads_is_enable_banner)
                {

                    // A missing home activity is handled the same as being offline and takes the
                    // fallback branch.
                    if (HomePageActivity.instance != null && HomePageActivity.instance.IsNetworkConnected())
                    {
                        rlAdsView.Visibility = ViewStates.Visible;

                        // The AdView is built and attached only once; later calls skip straight to
                        // the load guard below.
                        if (mAdView == null)
                        {
                            mAdView = new AdView(HomePageActivity.instance);

                            int barHeight;

                            // Tablets get a smart banner and phones a standard banner; each branch
                            // records the chosen size's height for the container below.
                            if (HomePageActivity.instance.isTablet())
                            {
                                mAdView.AdSize = AdSize.SmartBanner;
                                // Converts the ad height from dp to pixels. For example, a 50 dp
                                // banner on a screen with density 2.0 becomes 100 px.
                                barHeight = (int)(TypedValue.ApplyDimension(ComplexUnitType.Dip,
                    AdSize.SmartBanner.Height, HomePageActivity.instance.Resources.DisplayMetrics));
                            }
                            else
                            {
                                mAdView.AdSize = AdSize.Banner;
                                barHeight = (int)(TypedValue.ApplyDimension(ComplexUnitType.Dip,
                    AdSize.Banner.Height, HomePageActivity.instance.Resources.DisplayMetrics));
                            }

                            mAdView.AdUnitId = clsGeneralOperation.Banner_ad_unit_id;

                            // The container's height is fixed to that pixel height, its width
                            // wraps the ad, and it is pinned to the bottom centre of its parent.
                            RelativeLayout.LayoutParams adsViewParam = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, barHeight);
                            adsViewParam.AddRule(LayoutRules.AlignParentBottom);
                            adsViewParam.AddRule(LayoutRules.CenterHorizontal);
                            rlAdsView.LayoutParameters = adsViewParam;

                            RelativeLayout.LayoutParams mAdViewParam = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                            mAdViewParam.AddRule(LayoutRules.CenterInParent);
                            mAdView.LayoutParameters = mAdViewParam;

                            rlAdsView.AddView(mAdView);
                        }
                        // Sends a request only when no earlier request is outstanding or loaded.
                        // After a successful load the field stays set, so later calls leave the
                        // existing banner as it is.
                        if (mAdView != null && adRequest_banner == null)
                        {
                            mAdView.Visibility = ViewStates.Visible;
                            adRequest_banner = new AdRequest.Builder().Build();
                            mAdView.LoadAd(adRequest_banner);
                            mAdView.AdListener = new MyBanner_AdListener();
                        }
                    }
                    else
                    {
                        // Offline with the static fallback enabled: the live banner is hidden and
                        // the image is shown in its place.
                        if (IsStaticBannerAdsEnable)
                        {

                            if (mAdView != null)
                            {
                                mAdView.Visibility = ViewStates.Gone;
                            }

                            if (instance.imgBannerAds != null)
                            {
                                imgBannerAds.Visibility = ViewStates.Visible;
                            }

                            // Starts the refresh loop only once. Run then reposts itself for as
                            // long as its own condition holds.
                            if (!isTimerRunning)
                            {
                                LoadStaticBannerAds();
                                instance.runnable.Run();
                            }
                        }
                        else
                        {
                            // Offline without the fallback: both the container and the image are
                            // hidden.
                            rlAdsView.Visibility = ViewStates.Gone;

                            if (instance.imgBannerAds != null)
                            {
                                imgBannerAds.Visibility = ViewStates.Gone;
                            }
                        }

                    }
                }
                else
                {
                    // The banner is disabled or ads have been removed, so the container stays
                    // hidden whatever the network state.
                    rlAdsView.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Removes every pending post from the handler so that the Run chain cannot fire after
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            handler.RemoveCallbacksAndMessages(null); // if user click before delay expires

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the visibility of the banner and the storage-limit layout for the screen being
        /// opened. Both start hidden, and each branch below may show one of them; the checks near
        /// the end override the branch results.
        /// </summary>
        public void ManageBannerAdsVisibility(ShowAdsLocation openFragment)
        {
            try
            {
                rlAdsView.Visibility = ViewStates.Gone;
                exhaustedLayout.Visibility = ViewStates.Gone;

                // Only users who have neither bought nor restored the in-app product, and who have
                // opened the gallery, see either area.
                if (!AppPrefrences.IsInAppProductPurchased &&
                    !AppPrefrences.IsInAppProductRestored &&
                    AppPrefrences.IsGalleryOpened)
                {
                    // RequestBannerAds may make rlAdsView visible. Where no branch below changes
                    // it, the banner keeps whatever visibility this call gave it.
                    RequestBannerAds();

                    // Item screens always get the banner when it is enabled and ads are not
                    // removed.
                    if (openFragment == ShowAdsLocation.ImageFragment ||
                        openFragment == ShowAdsLocation.VideoFragment ||
                        openFragment == ShowAdsLocation.NoteFragment)
                    {
                        if (AppPrefrences.ads_is_enable_banner && !AppPrefrences.IsRemoveAds)
                        {
                            rlAdsView.Visibility = ViewStates.Visible;
                            exhaustedLayout.Visibility = ViewStates.Gone;
                        }
                    }
                    else if (openFragment == ShowAdsLocation.ImageAlbumFragment ||
                        openFragment == ShowAdsLocation.VideoAlbumFragment ||
                        openFragment == ShowAdsLocation.NoteAlbumFragment)
                    {
                        // Album screens need fresh counts before the limit checks below.
                        GetCountOfAvailableFiles();

                        // Requires the upgrade popup to have been shown and the watch-video
                        // allowance not to be used up; -1 means unlimited. For example, an
                        // allowance of 3 with 2 increases taken passes, while 3 taken fails and
                        // the else branch shows the banner.
                        if (AppPrefrences.IsUpgradeNowPopupShown &&
                            (AppPrefrences.ads_no_of_times_allowed_watchvideo == -1 || (AppPrefrences.No_of_times_Increased_Storage_By_Watchvideo < AppPrefrences.ads_no_of_times_allowed_watchvideo)))
                        {
                            // Unlimited allowance: reaching the maximum for any one of photos,
                            // videos or notes is enough to consider the layout.
                            if (AppPrefrences.ads_no_of_times_allowed_watchvideo == -1)
                            {
                                if (availableImagesCount >= clsGeneralOperation.maxImageCount ||
                                    availableVideosCount >= clsGeneralOperation.maxVideoCount ||
                                    availableNotesCount >= clsGeneralOperation.maxNotesCount)
                                {
                                    // The layout appears only on the album screen that matches
                                    // where the upgrade popup was shown, and only when video ads
                                    // are enabled; any other combination shows the banner.
                                    if (openFragment == ShowAdsLocation.ImageAlbumFragment && AppPrefrences.ads_is_enable_video &&
                                        (UpgradeNowPopupShownLocation == ShowAdsLocation.ImageFragment ||
                                        UpgradeNowPopupShownLocation == ShowAdsLocation.None))
                                    {
                                        exhaustedLayout.Visibility = ViewStates.Visible;
                                        rlAdsView.Visibility = ViewStates.Gone;
                                    }
                                    else if (openFragment == ShowAdsLocation.VideoAlbumFragment && AppPrefrences.ads_is_enable_video &&
                                        UpgradeNowPopupShownLocation == ShowAdsLocation.VideoFragment)
                                    {
                                        exhaustedLayout.Visibility = ViewStates.Visible;
                                        rlAdsView.Visibility = ViewStates.Gone;
                                    }
                                    else if (openFragment == ShowAdsLocation.NoteAlbumFragment && AppPrefrences.ads_is_enable_video &&
                                        UpgradeNowPopupShownLocation == ShowAdsLocation.NoteFragment)
                                    {
                                        exhaustedLayout.Visibility = ViewStates.Visible;
                                        rlAdsView.Visibility = ViewStates.Gone;
                                    }
                                    else
                                    {
                                        // Falls back to the banner when this album screen does not
                                        // match the popup location.
                                        if (AppPrefrences.ads_is_enable_banner)
                                        {
                                            if (!AppPrefrences.IsRemoveAds)
                                            {
                                                rlAdsView.Visibility = ViewStates.Visible;
                                                exhaustedLayout.Visibility = ViewStates.Gone;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (AppPrefrences.ads_no_of_times_allowed_watchvideo > 0 &&
                                availableImagesCount < clsGeneralOperation.trialVersionSuperLimit_Photos &&
                                availableVideosCount < clsGeneralOperation.trialVersionSuperLimit_Videos &&
                                availableNotesCount < clsGeneralOperation.trialVersionSuperLimit_Notes &&
                                (availableImagesCount >= clsGeneralOperation.maxImageCount ||
                                availableVideosCount >= clsGeneralOperation.maxVideoCount ||
                                availableNotesCount >= clsGeneralOperation.maxNotesCount))
                            {
                                // Limited allowance: every type must still be below its super
                                // limit while at least one type is at or over its maximum. For
                                // example, with an image maximum of 50 and a super limit of 100,
                                // 60 images qualifies but 100 does not; if neither holds, nothing
                                // here changes the views.
                                if (openFragment == ShowAdsLocation.ImageAlbumFragment && AppPrefrences.ads_is_enable_video &&
                                    (UpgradeNowPopupShownLocation == ShowAdsLocation.ImageFragment ||
                                    UpgradeNowPopupShownLocation == ShowAdsLocation.None))
                                {
                                    exhaustedLayout.Visibility = ViewStates.Visible;
                                    rlAdsView.Visibility = ViewStates.Gone;
                                }
                                else if (openFragment == ShowAdsLocation.VideoAlbumFragment && AppPrefrences.ads_is_enable_video &&
                                    UpgradeNowPopupShownLocation == ShowAdsLocation.VideoFragment)
                                {
                                    exhaustedLayout.Visibility = ViewStates.Visible;
                                    rlAdsView.Visibility = ViewStates.Gone;
                                }
                                else if (openFragment == ShowAdsLocation.NoteAlbumFragment && AppPrefrences.ads_is_enable_video &&
                                    UpgradeNowPopupShownLocation == ShowAdsLocation.NoteFragment)
                                {
                                    exhaustedLayout.Visibility = ViewStates.Visible;
                                    rlAdsView.Visibility = ViewStates.Gone;
                                }
                                else
                                {
                                    if (AppPrefrences.ads_is_enable_banner)
                                    {
                                        if (!AppPrefrences.IsRemoveAds)
                                        {
                                            rlAdsView.Visibility = ViewStates.Visible;
                                            exhaustedLayout.Visibility = ViewStates.Gone;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The popup has not been shown, or the allowance is used up, so the
                            // banner is shown instead of the layout.
                            if (AppPrefrences.ads_is_enable_banner)
                            {
                                if (!AppPrefrences.IsRemoveAds)
                                {
                                    rlAdsView.Visibility = ViewStates.Visible;
                                    exhaustedLayout.Visibility = ViewStates.Gone;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Screens other than item or album screens show neither area, which
                        // overrides what RequestBannerAds set.
                        rlAdsView.Visibility = ViewStates.Gone;
                        exhaustedLayout.Visibility = ViewStates.Gone;
                    }
                    // These final checks run after every branch, so removed ads, or being offline
                    // without the static fallback, always hide the banner.
                    if (AppPrefrences.IsRemoveAds)
                    {
                        rlAdsView.Visibility = ViewStates.Gone;
                    }
                    if (HomePageActivity.instance != null && !HomePageActivity.instance.IsNetworkConnected() && !IsStaticBannerAdsEnable)
                    {
                        rlAdsView.Visibility = ViewStates.Gone;
                    }

                    // Looked up on each call from the current exhaustedLayout.
                    relExhaustedMain = exhaustedLayout.FindViewById<RelativeLayout>(Resource.Id.relExhaustedMain);

                    // The click handler is subscribed while the layout is visible and one
                    // subscription is removed when it is hidden.
                    if (exhaustedLayout.Visibility == ViewStates.Visible)
                    {
                        exhaustedLayout.Click += RelExhaustedMain_Click;
                    }
                    else
                    {
                        exhaustedLayout.Click -= RelExhaustedMain_Click;
                    }
                }
                else
                {
                    // Paying users, and users who have not opened the gallery, see neither area.
                    rlAdsView.Visibility = ViewStates.Gone;
                    exhaustedLayout.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens the watch-video dialog unless one is already showing. When the dialog is
        /// dismissed, the handler grants storage rewards if the watched-video count has reached 3.
        /// </summary>
        private void RelExhaustedMain_Click(object sender, EventArgs e)
        {
            clsGeneralOperation.printErrorLog("AdsManager.OnClick1=", "SecretPhotoVault");

            if (objWatchVideo_Dialog == null || !objWatchVideo_Dialog.IsShowing)
            {
                clsGeneralOperation.printErrorLog("AdsManager.OnClick2=", "SecretPhotoVault");

                // A new dialog is built each time the previous one is missing or closed, so each
                // gets its own dismiss handler.
                objWatchVideo_Dialog = new WatchVideo_Dialog(HomePageActivity.instance, Resource.Style.DialogTheme, HomePageActivity.instance);

                // Rewards are granted only when exactly 3 videos have been watched and the album
                // screen exists. The count and the popup flag are reset first, so the popup can
                // appear again after the rewards.
                objWatchVideo_Dialog.DismissEvent += (a, b) =>
                {
                    try
                    {
                        if (AppPrefrences.Exhausted_WatchedVideoCount == 3)
                        {
                            if (AlbumFragmentImage.instance != null)
                            {
                                AppPrefrences.IsUpgradeNowPopupShown = false;

                                AppPrefrences.Exhausted_WatchedVideoCount = 0;

                                //Photos

                                AppPrefrences.WatchVideoUnlocked_ImageCount = AppPrefrences.WatchVideoUnlocked_ImageCount + AppPrefrences.WatchVideoReward_Images;

                                // The amount left to import grows only when this type is already
                                // at its maximum. In unlimited mode the full reward is added. In
                                // limited mode it is capped to the space left below the super
                                // limit: with a super limit of 100, 95 photos and a reward of 10,
                                // it is set to 5, replacing any earlier value.
                                if (availableImagesCount >= clsGeneralOperation.maxImageCount)
                                {
                                    if (AppPrefrences.ads_no_of_times_allowed_watchvideo == -1)
                                    {
                                        AppPrefrences.RemainingRewardsToImport_Photos = AppPrefrences.RemainingRewardsToImport_Photos + AppPrefrences.WatchVideoReward_Images;
                                    }
                                    else
                                    {
                                        if ((clsGeneralOperation.trialVersionSuperLimit_Photos - availableImagesCount) < AppPrefrences.WatchVideoReward_Images)
                                        {
                                            AppPrefrences.RemainingRewardsToImport_Photos = clsGeneralOperation.trialVersionSuperLimit_Photos - availableImagesCount;
                                        }
                                        else
                                        {
                                            AppPrefrences.RemainingRewardsToImport_Photos = AppPrefrences.RemainingRewardsToImport_Photos + AppPrefrences.WatchVideoReward_Images;
                                        }
                                    }
                                }


                                //Videos

                                AppPrefrences.WatchVideoUnlocked_VideoCount = AppPrefrences.WatchVideoUnlocked_VideoCount + AppPrefrences.WatchVideoReward_Videos;

                                // Same rule for videos, using the video maximum, reward and super
                                // limit.
                                if (availableVideosCount >= clsGeneralOperation.maxVideoCount)
                                {
                                    if (AppPrefrences.ads_no_of_times_allowed_watchvideo == -1)
                                    {
                                        AppPrefrences.RemainingRewardsToImport_Videos = AppPrefrences.RemainingRewardsToImport_Videos + AppPrefrences.WatchVideoReward_Videos;
                                    }
                                    else
                                    {
                                        if ((clsGeneralOperation.trialVersionSuperLimit_Videos - availableVideosCount) < AppPrefrences.WatchVideoReward_Videos)
                                        {
                                            AppPrefrences.RemainingRewardsToImport_Videos = clsGeneralOperation.trialVersionSuperLimit_Videos - availableVideosCount;
                                        }
                                        else
                                        {
                                            AppPrefrences.RemainingRewardsToImport_Videos = AppPrefrences.RemainingRewardsToImport_Videos + AppPrefrences.WatchVideoReward_Videos;
                                        }
                                    }
                                }


                                //Notes

                                AppPrefrences.WatchVideoUnlocked_NotesCount = AppPrefrences.WatchVideoUnlocked_NotesCount + AppPrefrences.WatchVideoReward_Notes;

                                // Same rule for notes, using the note maximum, reward and super
                                // limit.
                                if (availableNotesCount >= clsGeneralOperation.maxNotesCount)
                                {
                                    if (AppPrefrences.ads_no_of_times_allowed_watchvideo == -1)
                                    {
                                        AppPrefrences.RemainingRewardsToImport_Notes = AppPrefrences.RemainingRewardsToImport_Notes + AppPrefrences.WatchVideoReward_Notes;
                                    }
                                    else
                                    {
                                        if ((clsGeneralOperation.trialVersionSuperLimit_Notes - availableNotesCount) < AppPrefrences.WatchVideoReward_Notes)
                                        {
                                            AppPrefrences.RemainingRewardsToImport_Notes = clsGeneralOperation.trialVersionSuperLimit_Notes - availableNotesCount;
                                        }
                                        else
                                        {
                                            AppPrefrences.RemainingRewardsToImport_Notes = AppPrefrences.RemainingRewardsToImport_Notes + AppPrefrences.WatchVideoReward_Notes;
                                        }
                                    }
                                }




                                // Runs only after all three counters have been updated, so the
                                // album screen sees the final values.
                                AlbumFragmentImage.instance.ShowCong_WatchVideo_Completed();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                };

                // Shows the dialog that was just built, unless it is already on screen.
                if (!objWatchVideo_Dialog.IsShowing)
                {
                    objWatchVideo_Dialog.Show();
                }
            }
        }
        #endregion

        #region Interstitial Ad

        /// <summary>
        /// Builds a new interstitial on every call, replacing the previous reference, attaches the
        /// flag-tracking listener and starts loading. It does nothing when interstitials are
        /// disabled or ads have been removed.
        /// </summary>
        public void InitializeRequestInterstitialAd()
        {
            try
            {
                if (!AppPrefrences.IsRemoveAds &&
                    AppPrefrences.ads_is_enable_interstitial)
                {
                    mInterstitialAd = new InterstitialAd(HomePageActivity.instance);
                    mInterstitialAd.AdUnitId = clsGeneralOperation.Interstitial_ad_unit_id;
                    mInterstitialAd.AdListener = new MyInterstitial_AdListener();

                    if (mInterstitialAd != null)
                    {
                        AdRequest adRequest = new AdRequest.Builder().Build();
                        mInterstitialAd.LoadAd(adRequest);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Logs the most recently closed screen when interstitials are due on this launch. The
        /// modulo check makes that every Nth launch: with a display count of 3, launches 3, 6 and 9
        /// qualify.
        /// </summary>
        public void ManageInterstitialAdsVisibility()
        {
            try
            {

                if (!SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch && //Closed by User
                   !AppPrefrences.IsRemoveAds &&
                   AppPrefrences.ads_is_enable_interstitial &&
                   AppPrefrences.AppLaunchCount > 0 &&
                   AppPrefrences.AppLaunchCount % AppPrefrences.ads_interstitial_display_count_at_album == 0
                   )
                {
                    clsGeneralOperation.printErrorLog("Show InterstitialAd | Recent Fragment=" + HomePageActivity.recentClosedFragment, "SecretPhotoVault");
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Shows an interstitial only from the second launch on, at most once per launch, and not
        /// when the rate-us prompt appeared this launch. When any of these checks fails, it
        /// requests a fresh ad instead.
        /// </summary>
        public void ShowInterstitialAds()
        {
            try
            {
                if (!SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch &&
                    //Closed by User
                    !IsInterstitialAdsLoadedInCurrentLaunch &&
                    AppPrefrences.AppLaunchCount > 1 &&

                    !AppPrefrences.IsRemoveAds &&
                    AppPrefrences.ads_is_enable_interstitial)
                {
                    clsGeneralOperation.printErrorLog("Show InterstitialAd | Count=" + AppPrefrences.AppLaunchCount +
                        " | IsLoaded=" + (mInterstitialAd != null && mInterstitialAd.IsLoaded) + "   | ", "SecretPhotoVault");


                    // An ad that has finished loading is shown, and the launch is marked. If the
                    // ad has not loaded and the static fallback is off, this call does nothing and
                    // sends no new request.
                    if (mInterstitialAd != null && mInterstitialAd.IsLoaded)
                    {

                        IsInterstitialAdsLoadedInCurrentLaunch = true;

                        mInterstitialAd.Show();

                    }
                    else
                    {
                        //Load Static Rate App Final Ads Call Activity
                        if (IsStaticBannerAdsEnable)
                        {
                            try
                            {
                                // The static fallback activity needs the home activity as its
                                // context, so the method returns early without it.
                                if (HomePageActivity.instance == null) return;

                                Intent calcActivity = new Intent(HomePageActivity.instance,
                                    typeof(StaticInterstitialAdsActivity));
                                calcActivity.SetFlags(ActivityFlags.NoAnimation);
                                HomePageActivity.instance.StartActivity(calcActivity);

                                // The launch is marked only after StartActivity returns, so a
                                // failure to start leaves later calls free to try again.
                                IsInterstitialAdsLoadedInCurrentLaunch = true;
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
                else
                {
                    // When ads are removed or disabled, InitializeRequestInterstitialAd repeats
                    // that check and does nothing.
                    InitializeRequestInterstitialAd();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Releases the Java object behind the interstitial. The field itself keeps its reference.
        /// </summary>
        public void DestroyInterstitialAd()
        {
            if (mInterstitialAd != null)
            {
                mInterstitialAd.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Acts only on taps on the static banner image. The work runs on the home activity's UI
        /// thread, which must exist: it opens the ad's address when online, and shows a toast
        /// otherwise.
        /// </summary>
        public void OnClick(View v)
        {
            clsGeneralOperation.printErrorLog("AdsManager.OnClick=" + v.Id, "SecretPhotoVault");

            if (v.Id == Resource.Id.imgBannerAds)
            {
                HomePageActivity.instance.RunOnUiThread(() =>
                {
                    clsGeneralOperation.printErrorLog("imgBannerAds.Click1", "SecretPhotoVault");

                    if (HomePageActivity.instance.IsNetworkConnected() && !string.IsNullOrEmpty(visibleAdsApp_url))
                    {
                        // The flag is set before the activity starts, so screens that resume
                        // afterwards can tell the user left through a banner.
                        isAdsClick_Banner = true;
                        Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(visibleAdsApp_url));
                        HomePageActivity.instance.StartActivity(intent);
                    }
                    else
                    {
                        clsGeneralOperation.printErrorLog("imgBannerAds.Click2", "SecretPhotoVault");
                        Toast.MakeText(HomePageActivity.instance, HomePageActivity.instance.GetString(Resource.String.internetProblem), ToastLength.Short).Show();
                    }
                    clsGeneralOperation.printErrorLog("imgBannerAds.Click3", "SecretPhotoVault");

                });
            }
        }

        /// <summary>
        /// Nested in AdsManager so that it can reach the manager's private fields through the
        /// shared instance.
        /// </summary>
        public class MyBanner_AdListener : AdListener
        {
            public override void OnAdFailedToLoad(int errorCode)
            {
                // Clearing the request lets the next RequestBannerAds call send a new load.
                instance.adRequest_banner = null;
                Log.Info("photovaultads", "OnAdFailedToLoad Banner errorCode=" + errorCode);

                // On failure, the static image loop takes over when the fallback is enabled;
                // otherwise the whole banner area is hidden.
                if (AdsManager.instance.IsStaticBannerAdsEnable)
                {
                    if (AdsManager.instance.imgBannerAds != null)
                    {
                        AdsManager.instance.imgBannerAds.Visibility = ViewStates.Visible;
                    }

                    if (!isTimerRunning)
                    {
                        AdsManager.instance.runnable.Run();
                    }
                }
                else
                {
                    AdsManager.instance.rlAdsView.Visibility = ViewStates.Gone;

                    if (AdsManager.instance.imgBannerAds != null)
                    {
                        AdsManager.instance.imgBannerAds.Visibility = ViewStates.Gone;
                    }
                }
                base.OnAdFailedToLoad(errorCode);
            }

            /// <summary>
            /// A successful load hides the static image so that the live banner shows alone.
            /// </summary>
            public override void OnAdLoaded()
            {
                if (AdsManager.instance.imgBannerAds != null)
                {
                    AdsManager.instance.imgBannerAds.Visibility = ViewStates.Gone;
                }

                base.OnAdLoaded();
            }

            public override void OnAdClosed()
            {
                base.OnAdClosed();
            }

            /// <summary>
            /// Both a click and leaving the app mark the banner as clicked.
            /// </summary>
            public override void OnAdClicked()
            {
                isAdsClick_Banner = true;

                base.OnAdClicked();
            }

            public override void OnAdLeftApplication()
            {
                isAdsClick_Banner = true;

                base.OnAdLeftApplication();
            }
        }

        /// <summary>
        /// Only tracks flags; showing the ad and building new requests happen in AdsManager.
        /// </summary>
        public class MyInterstitial_AdListener : AdListener
        {
            public override void OnAdFailedToLoad(int errorCode)
            {
                Log.Info("photovaultads", "OnAdFailedToLoad Interstitial errorCode=" + errorCode);

                base.OnAdFailedToLoad(errorCode);
            }

            public override void OnAdLoaded()
            {
                // A new load clears any click left over from the previous ad.
                isAdsClick_Inter = false;

                base.OnAdLoaded();
            }

            /// <summary>
            /// Closing resets both flags so that the next interstitial starts clean.
            /// </summary>
            public override void OnAdClosed()
            {
                isAdsInterstitial_VideoAdsOpen = false;
                isAdsClick_Inter = false;
                base.OnAdClosed();


            }

            public override void OnAdClicked()
            {
                isAdsClick_Inter = true;

                base.OnAdClicked();
            }

            /// <summary>
            /// Marks an interstitial as on screen until OnAdClosed clears the flag.
            /// </summary>
            public override void OnAdOpened()
            {
                isAdsInterstitial_VideoAdsOpen = true;

                base.OnAdOpened();
            }

            public override void OnAdLeftApplication()
            {
                base.OnAdLeftApplication();
            }
        }


        /// <summary>
        /// Counts the entries in the "original" folder of every album under the image, video and
        /// note roots. For example, two image albums holding 12 and 3 files give 15. The counters
        /// are zeroed first, and all three root listings run before any counting, so a missing root
        /// throws and leaves all three counts at zero.
        /// </summary>
        public void GetCountOfAvailableFiles()
        {
            try
            {
                availableImagesCount = 0;
                availableVideosCount = 0;
                availableNotesCount = 0;

                string imagesRootPath = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.imagesRootDirName);
                string videosRootPath = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.videosRootDirName);
                string notesRootPath = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.notesRootDirName);

                string[] imagesAlbumPaths = System.IO.Directory.GetDirectories(imagesRootPath);
                string[] videosAlbumPaths = System.IO.Directory.GetDirectories(videosRootPath);
                string[] notesAlbumPaths = System.IO.Directory.GetDirectories(notesRootPath);


                foreach (var imageAlbumPath in imagesAlbumPaths)
                {
                    // ListFiles returns null when the "original" folder is missing; that album
                    // then adds nothing. Any entries it lists, folders included, are counted.
                    Java.IO.File imageDir = new Java.IO.File(System.IO.Path.Combine(imageAlbumPath, "original"));
                    Java.IO.File[] imageFileAry = imageDir.ListFiles();

                    if (imageFileAry != null)
                    {
                        availableImagesCount = availableImagesCount + imageFileAry.Length;
                    }
                }


                foreach (var videoAlbumPath in videosAlbumPaths)
                {
                    Java.IO.File videoDir = new Java.IO.File(System.IO.Path.Combine(videoAlbumPath, "original"));
                    Java.IO.File[] videoFileAry = videoDir.ListFiles();

                    if (videoFileAry != null)
                    {
                        availableVideosCount = availableVideosCount + videoFileAry.Length;
                    }
                }


                foreach (var noteAlbumPath in notesAlbumPaths)
                {
                    Java.IO.File noteDir = new Java.IO.File(System.IO.Path.Combine(noteAlbumPath, "original"));
                    Java.IO.File[] noteFileAry = noteDir.ListFiles();

                    if (noteFileAry != null)
                    {
                        availableNotesCount = availableNotesCount + noteFileAry.Length;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        #region Static banner ads
        public static void ManageBannerOfNativeAds_Static(View view)
        {

        }
        /// <summary>
        /// One tick of the static-banner refresh loop. While the user is not a paying user and the
        /// image is visible, it loads the static banner and posts the next tick
        /// staticAdsUpdateDelay seconds later; a delay of 30 gives 30000 ms. When the condition
        /// fails, nothing is reposted and the chain ends.
        /// </summary>
        private void Run()
        {
            try
            {
                if (!AppPrefrences.IsInAppProductPurchased
                    && !AppPrefrences.IsInAppProductRestored &&
                    imgBannerAds.Visibility == ViewStates.Visible)
                {
                    // Marks the loop as started so that other callers do not start a second one.
                    isTimerRunning = true;
                    DateTime last = DateTime.Now;
                    // Logs the seconds since the previous tick, then stores the current time for
                    // the next one.
                    clsGeneralOperation.printErrorLog("Time=" + DateTime.Now + " | " + (last - lastRefreshTime).TotalSeconds, "CCCCCC");
                    lastRefreshTime = DateTime.Now;

                    // The delayed post that follows calls runnable.Run, which runs this method
                    // again; Dispose clears any post still waiting.
                    LoadStaticBannerAds();

                    // Post the code to be run after the delay

                    handler.PostDelayed(() => { runnable.Run(); }, clsGeneralOperation.staticAdsUpdateDelay * 1000);
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void LoadStaticBannerAds()
        {
        }

        #endregion
    }
}
