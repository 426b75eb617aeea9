/*
 * Loads remote configuration values from Firebase and copies them into app preferences and shared
 * limits. Constructing the manager stores it in the static instance field, then initializes
 * Firebase with its settings and the XML defaults. FetchDataFromFirebase must run after that,
 * because it does nothing while the config object is null. The fetch registers this object as both
 * its completion and success listener. OnComplete then activates the fetched values and writes
 * each non-empty one into AppPrefrences or clsGeneralOperation, converting it to an int, bool or
 * string as the target needs.
 */
using System;

using Android.Gms.Extensions;
using Android.Gms.Tasks;
using Android.OS;
using Android.Util;
using Firebase;
using Firebase.RemoteConfig;

namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Derives from Java.Lang.Object so that it can be passed as a Java listener to the Firebase
    /// task callbacks.
    /// </summary>
    public class clsFirebaseRemoteConfigManager : Java.Lang.Object, IOnCompleteListener, IOnSuccessListener
    {
        /// <summary>
        /// Null until InitializeFirebaseRemoteConfig gets past its second statement;
        /// FetchDataFromFirebase and OnComplete both check it before use.
        /// </summary>
        FirebaseRemoteConfig objFirebaseRemoteConfig;

        /// <summary>
        /// Reassigned by each constructor call, so it points to the most recently created manager.
        /// </summary>
        public static clsFirebaseRemoteConfigManager instance;

        public clsFirebaseRemoteConfigManager()
        {
            // Assigned before initialization, so the instance is reachable even when
            // InitializeFirebaseRemoteConfig fails and only logs.
            instance = this;

            InitializeFirebaseRemoteConfig();
        }

        /// <summary>
        /// Passed to Fetch as the cache expiration in seconds, so a fetch within 10 seconds of the
        /// last one can be served from the cache.
        /// </summary>
        long cacheExpiration = 10;

        public void InitializeFirebaseRemoteConfig()
        {
            try
            {
                // Firebase is initialized with HomePageActivity.instance, so that activity must
                // have been set before this manager is constructed.
                FirebaseApp.InitializeApp(HomePageActivity.instance);
                objFirebaseRemoteConfig = FirebaseRemoteConfig.Instance;
                
               // Play Store builds keep the default settings, and all other builds enable
               // developer mode.
               if (clsGeneralOperation.IsBuildForPlayStore)
                {
                    FirebaseRemoteConfigSettings configSettings = new FirebaseRemoteConfigSettings.Builder()
                                                          .Build();


                    objFirebaseRemoteConfig.SetConfigSettings(configSettings);
                }
                else
                {
                    FirebaseRemoteConfigSettings configSettings = new FirebaseRemoteConfigSettings.Builder()
                                                          .SetDeveloperModeEnabled(true)
                                                          .Build();

                    objFirebaseRemoteConfig.SetConfigSettings(configSettings);
                }
                   
                  // The XML resource defaults give GetString a value for each key before any
                  // fetched values are activated.
                  objFirebaseRemoteConfig.SetDefaults(Resource.Xml.remote_config_defaults);
            }
            catch (Exception ex)
            {
                // If InitializeApp throws, the config object stays null, and later calls to
                // FetchDataFromFirebase do nothing.
                Log.Verbose("SecretPhotoVault", "Exception At InitializeFirebaseRemoteConfig=" + ex.Message);
            }
        }

        public void FetchDataFromFirebase()
        {
            if (objFirebaseRemoteConfig != null)
            {
                // This object is registered for both callbacks, but only OnComplete does any work
                // with the result.
                objFirebaseRemoteConfig.Fetch(cacheExpiration).AddOnCompleteListener(this).AddOnSuccessListener(this);
            }
        }
        
        public void OnComplete(Task task)
        {
            try
            {
                // When the fetch fails, nothing is activated and every preference keeps its
                // current value.
                if (task.IsSuccessful && objFirebaseRemoteConfig != null)
                {
                    // Activating here makes the GetString calls below return the fetched values
                    // instead of only the defaults.
                    objFirebaseRemoteConfig.ActivateFetched();
                    // Each key is copied only when its value is non-empty, so an empty value
                    // leaves that preference unchanged. A value that cannot be converted throws
                    // into the empty catch below and skips every key after it; for example, "abc"
                    // for photos leaves videos, notes and all the later keys unchanged.
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.int_trial_version_allowed_photos)))
                    {
                        AppPrefrences.TrialVersionImageCount = Convert.ToInt32(objFirebaseRemoteConfig.GetString(clsGeneralOperation.int_trial_version_allowed_photos));
                    }
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.int_trial_version_allowed_videos)))
                    {
                        AppPrefrences.TrialVersionVideoCount = Convert.ToInt32(objFirebaseRemoteConfig.GetString(clsGeneralOperation.int_trial_version_allowed_videos));
                    }
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.int_trial_version_allowed_notes)))
                    {
                        AppPrefrences.TrialVersionNotesCount = Convert.ToInt32(objFirebaseRemoteConfig.GetString(clsGeneralOperation.int_trial_version_allowed_notes));
                    }

                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_watch_video_reward_photos)))
                    {
                        AppPrefrences.WatchVideoReward_Images = Convert.ToInt32(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_watch_video_reward_photos));
                    }
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_watch_video_reward_videos)))
                    {
                        AppPrefrences.WatchVideoReward_Videos = Convert.ToInt32(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_watch_video_reward_videos));
                    }
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_watch_video_reward_notes)))
                    {
                        AppPrefrences.WatchVideoReward_Notes = Convert.ToInt32(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_watch_video_reward_notes));
                    }
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_no_of_times_allowed_watchvideo)))
                    {
                        AppPrefrences.ads_no_of_times_allowed_watchvideo = Convert.ToInt32(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_no_of_times_allowed_watchvideo));
                    }

                    // Convert.ToBoolean accepts "true" or "false" in any letter case; any other
                    // text throws and ends the update.
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_is_enable_banner)))
                    {
                        AppPrefrences.ads_is_enable_banner = Convert.ToBoolean(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_is_enable_banner));
                    }
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_is_enable_interstitial)))
                    {
                        AppPrefrences.ads_is_enable_interstitial = Convert.ToBoolean(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_is_enable_interstitial));
                    }
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_is_enable_video)))
                    {
                        AppPrefrences.ads_is_enable_video = Convert.ToBoolean(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_is_enable_video));
                    }
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_is_enable_native)))
                    {
                        AppPrefrences.ads_is_enable_native = Convert.ToBoolean(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_is_enable_native));
                    }
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_interstitial_display_count_at_album)))
                    {
                        AppPrefrences.ads_interstitial_display_count_at_album = Convert.ToInt32(objFirebaseRemoteConfig.GetString(clsGeneralOperation.ads_interstitial_display_count_at_album));
                    }

                    // The string values are stored as fetched, without any conversion.
                    if (!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.arr_rate_us_frequency)))
                    {
                        AppPrefrences.arr_rate_us_frequency = Convert.ToString(objFirebaseRemoteConfig.GetString(clsGeneralOperation.arr_rate_us_frequency));
                    }

                    if(!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.send_feedback_url)))
                    {
                        AppPrefrences.send_feedback_url = Convert.ToString(objFirebaseRemoteConfig.GetString(clsGeneralOperation.send_feedback_url));
                    }

                    if(!string.IsNullOrEmpty(objFirebaseRemoteConfig.GetString(clsGeneralOperation.max_items_allowed_for_import)))
                    {
                        // The import limit goes to clsGeneralOperation instead of the preferences,
                        // and the message is rebuilt from it; a value of 50 gives "Can't select
                        // more than 50 media items!".
                        clsGeneralOperation.maxNoofSelection = Convert.ToInt32(objFirebaseRemoteConfig.GetString(clsGeneralOperation.max_items_allowed_for_import));
                        clsGeneralOperation.MaximumSelectionLimitText = "Can't select more than " + clsGeneralOperation.maxNoofSelection + " media items!";
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Registered as the success listener but left empty; all result handling happens in
        /// OnComplete.
        /// </summary>
        public void OnSuccess(Java.Lang.Object result)
        {
        }
    }
}
