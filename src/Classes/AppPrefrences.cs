/*
 * Holds the app's persisted settings in one Android shared-preferences store and exposes each
 * setting as a static property bound to a single key. The constructor or the lazy SharedPrefs
 * getter opens the store into one shared handle. Typed get and put helpers turn any failure into
 * the caller's default or a logged, dropped write. Reads need no prior call, since the handle
 * opens itself from the application context. For backups, SaveSelectedPreferencesToFile writes the
 * keys in three typed lists as encrypted key=value lines under the vault root.
 * RestoreSelectedPreferencesToFile reads such a file back and stores only those keys, in one
 * commit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.Content;

namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// The app's settings store. Every member is static and reads or writes its own key of the
    /// app's shared preferences at once, so a value set on one screen is seen everywhere and by
    /// the next start. The remote-config members answer the values of remote_config_defaults.xml
    /// until a fetch has stored others. TestKey (the media key) is held in memory only.
    /// </summary>
    public class AppPrefrences
    {
        #region Variables

        /// <summary>
        /// Name of the preferences file that every read and write goes to. Changing it opens a
        /// fresh, empty store, so every property would answer its default and the stored wrapped
        /// key and intruder key would no longer be found.
        /// </summary>
        private const string PreferencesName = "SecretPhotoVault_Preferences";

        /// <summary>
        /// The one opened store that all callers share. The constructor sets it on each run and
        /// SharedPrefs fills it lazily; it stays null while no context is available.
        /// </summary>
        private static ISharedPreferences mSharedPrefs;
        /// <summary>
        /// Guards opening the store and the read-then-create step of IntruderPhotoKey. That getter
        /// takes this lock and then reaches SharedPrefs, which may take it again; this works
        /// because C# locks are re-entrant on the same thread.
        /// </summary>
        private static readonly object mLock = new object();

        /// <summary>
        /// The media key. Set when the lock opens; never written to the preferences.
        /// </summary>
        private static string mTestKey = string.Empty;

        #endregion

        #region Keys

        /// <summary>
        /// Each string here is the name a value is stored under and also the name written at the
        /// start of its line in the backup file. Renaming one orphans the value already stored on
        /// the device and makes restore skip that line in older backups.
        /// </summary>
        private const string KeyAppLaunchCount = "AppLaunchCount";
        private const string KeyAudioPath = "AudioPath";
        private const string KeyClearClipboard = "ClearClipboard";
        private const string KeyDelAfterImport = "DelAfterImport";
        private const string KeyDragSelectHelpShown = "DragSelectHelpShown";
        private const string KeyEncryptedPassword = "EncryptedPassword";
        private const string KeyExhausted_WatchedVideoCount = "Exhausted_WatchedVideoCount";
        private const string KeyIfImageAlbumInList = "IfImageAlbumInList";
        private const string KeyIfNotesAlbumInList = "IfNotesAlbumInList";
        private const string KeyIfSSRepeat = "IfSSRepeat";
        private const string KeyIfSavedInExternalStorage = "IfSavedInExternalStorage";
        private const string KeyIfSoundOn = "IfSoundOn";
        private const string KeyIfVideoAlbumInList = "IfVideoAlbumInList";
        private const string KeyImportDataCount = "ImportDataCount";
        private const string KeyIntruderPhotoKey = "IntruderPhotoKey";
        private const string KeyIsDeleting = "IsDeleting";
        private const string KeyIsDidYouKnowContinueClicked = "IsDidYouKnowContinueClicked";
        private const string KeyIsExporting = "IsExporting";
        private const string KeyIsFirstTimeUser = "IsFirstTimeUser";
        private const string KeyIsGalleryOpened = "IsGalleryOpened";
        private const string KeyIsGetStaretedCameraClicked = "IsGetStaretedCameraClicked";
        private const string KeyIsInAppProductInfoChecked = "IsInAppProductInfoChecked";
        private const string KeyIsInAppProductInfoCheckedInExistingUser = "IsInAppProductInfoCheckedInExistingUser";
        private const string KeyIsInAppProductPurchased = "IsInAppProductPurchased";
        private const string KeyIsInAppProductRestored = "IsInAppProductRestored";
        private const string KeyIsPasswordEmailed = "IsPasswordEmailed";
        private const string KeyIsPermissionAskedAfterRestore = "IsPermissionAskedAfterRestore";
        private const string KeyIsRateusClicked = "IsRateusClicked";
        private const string KeyIsRemoveAds = "IsRemoveAds";
        private const string KeyIsUpgradeNowPopupShown = "IsUpgradeNowPopupShown";
        private const string KeyIsWelcomeOnBoardingClicked = "IsWelcomeOnBoardingClicked";
        private const string KeyNo_of_times_Increased_Storage_By_Watchvideo = "No_of_times_Increased_Storage_By_Watchvideo";
        private const string KeyRemainingRewardsToImport_Notes = "RemainingRewardsToImport_Notes";
        private const string KeyRemainingRewardsToImport_Photos = "RemainingRewardsToImport_Photos";
        private const string KeyRemainingRewardsToImport_Videos = "RemainingRewardsToImport_Videos";
        private const string KeyRootPath = "RootPath";
        private const string KeySSTimeout = "SSTimeout";
        private const string KeySdCardPreferenceURI = "SdCardPreferenceURI";
        private const string KeyTrialVersionImageCount = "TrialVersionImageCount";
        private const string KeyTrialVersionNotesCount = "TrialVersionNotesCount";
        private const string KeyTrialVersionVideoCount = "TrialVersionVideoCount";
        private const string KeyVideoDurationList = "VideoDurationList";
        private const string KeyWatchVideoReward_Images = "WatchVideoReward_Images";
        private const string KeyWatchVideoReward_Notes = "WatchVideoReward_Notes";
        private const string KeyWatchVideoReward_Videos = "WatchVideoReward_Videos";
        private const string KeyWatchVideoUnlocked_ImageCount = "WatchVideoUnlocked_ImageCount";
        private const string KeyWatchVideoUnlocked_NotesCount = "WatchVideoUnlocked_NotesCount";
        private const string KeyWatchVideoUnlocked_VideoCount = "WatchVideoUnlocked_VideoCount";
        private const string Keyads_interstitial_display_count_at_album = "ads_interstitial_display_count_at_album";
        private const string Keyads_is_enable_banner = "ads_is_enable_banner";
        private const string Keyads_is_enable_interstitial = "ads_is_enable_interstitial";
        private const string Keyads_is_enable_native = "ads_is_enable_native";
        private const string Keyads_is_enable_video = "ads_is_enable_video";
        private const string Keyads_no_of_times_allowed_watchvideo = "ads_no_of_times_allowed_watchvideo";
        private const string Keyarr_rate_us_frequency = "arr_rate_us_frequency";
        private const string Keysend_feedback_url = "send_feedback_url";

        #endregion

        #region Remote Config Defaults
        // The same values as Resources/xml/remote_config_defaults.xml, answered until a fetch of
        // clsFirebaseRemoteConfigManager has stored others. Keep both in step.
        public const int DefaultTrialVersionImageCount = 10;
        public const int DefaultTrialVersionVideoCount = 10;
        public const int DefaultTrialVersionNotesCount = 10;
        public const int DefaultWatchVideoReward_Images = 5;
        public const int DefaultWatchVideoReward_Videos = 5;
        public const int DefaultWatchVideoReward_Notes = 5;
        /// <summary>
        /// With nothing stored, the cap on earned rewards reads as 3.
        /// </summary>
        public const int Defaultads_no_of_times_allowed_watchvideo = 3;
        public const bool Defaultads_is_enable_banner = true;
        public const bool Defaultads_is_enable_interstitial = true;
        public const bool Defaultads_is_enable_video = true;
        public const bool Defaultads_is_enable_native = true;
        public const int Defaultads_interstitial_display_count_at_album = 3;
        /// <summary>
        /// Kept as one string. Writing null through arr_rate_us_frequency removes the stored key,
        /// so reads answer this default again.
        /// </summary>
        public const string Defaultarr_rate_us_frequency = "3,10,20";
        public const string Defaultsend_feedback_url = "http://localhost:5080/feedback";
        #endregion

        #region Backup Keys
        // Settings that go into the backup (AppSettings.txt) and come back on a restore: the
        // user's own settings and the key material the restored data
        // needs (the wrapped media key that the restored passcode opens, and the intruder photo
        // key of the restored intruder photos). Purchase flags are not in it: after a restore
        // they come back only from the store (AlbumFragmentImage, existing user). Remote-config
        // values, device paths and running-task flags are not in it either.
        // The reward counters that raise the free limits are left out too: the user could
        // edit them in the backup.
        private static readonly string[] BackupBoolKeys = new string[]
        {
            KeyDelAfterImport, KeyClearClipboard, KeyIfImageAlbumInList, KeyIfVideoAlbumInList,
            KeyIfNotesAlbumInList, KeyIfSSRepeat, KeyIfSoundOn, KeyDragSelectHelpShown,
            KeyIsDidYouKnowContinueClicked, KeyIsGalleryOpened, KeyIsFirstTimeUser,
            KeyIsRateusClicked, KeyIsUpgradeNowPopupShown
        };

        /// <summary>
        /// Restore checks each line's key against the bool, int and string lists in that order and
        /// stores the value with the type of the list it is found in. So each key must sit in the
        /// list that matches how it is stored: reading a key through the wrong typed getter throws
        /// on Android, and during a save that aborts the whole file.
        /// </summary>
        private static readonly string[] BackupIntKeys = new string[]
        {
            KeySSTimeout
        };

        /// <summary>
        /// Read as strings. During a save IntruderPhotoKey is read through its property, so it is
        /// created if missing.
        /// </summary>
        private static readonly string[] BackupStringKeys = new string[]
        {
            KeyAudioPath, KeyVideoDurationList, KeyEncryptedPassword, KeyIntruderPhotoKey
        };
        #endregion

        #region Constructor

        /// <summary>
        /// Opens the app's preferences. Every instance shares the same store, so the members
        /// are static.
        /// </summary>
        public AppPrefrences(Context context)
        {
            // Failures are logged and swallowed, so constructing never throws; the previous
            // handle, or null, stays in place.
            try
            {
                // A null context falls back to the application context. Only when both are null is
                // nothing opened, and later calls then try again through SharedPrefs.
                Context ctx = context ?? Android.App.Application.Context;
                if (ctx != null)
                {
                    lock (mLock)
                    {
                        // Runs on every construction; because the name and mode never change, each
                        // reassignment points at the same store.
                        mSharedPrefs = ctx.GetSharedPreferences(PreferencesName, FileCreationMode.Private);
                    }
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("AppPrefrences =======> " + ex.Message, "SecretPhotoVault");
            }
        }

        #endregion

        #region Read / Write Helpers

        /// <summary>
        /// The opened store; if no instance was made yet, it is opened through the application
        /// context.
        /// </summary>
        private static ISharedPreferences SharedPrefs
        {
            get
            {
                // Double-checked: the unlocked test skips the lock once the store is open, and the
                // second test inside the lock stops two first callers from both opening it.
                if (mSharedPrefs == null)
                {
                    lock (mLock)
                    {
                        if (mSharedPrefs == null && Android.App.Application.Context != null)
                        {
                            // Opened with the same name and mode as in the constructor, so both
                            // paths reach one store.
                            mSharedPrefs = Android.App.Application.Context.GetSharedPreferences(PreferencesName, FileCreationMode.Private);
                        }
                    }
                }
                // Can still be null when no application context exists. The helpers below then hit
                // a NullReferenceException, which they catch.
                return mSharedPrefs;
            }
        }

        /// <summary>
        /// Any failure, such as an unopened store or a value stored under this key with another
        /// type, is logged and answered with defaultValue. A broken read therefore looks the same
        /// as an unset key.
        /// </summary>
        private static bool GetBool(string key, bool defaultValue)
        {
            try
            {
                return SharedPrefs.GetBoolean(key, defaultValue);
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("GetBool " + key + " =======> " + ex.Message, "SecretPhotoVault");
                return defaultValue;
            }
        }

        /// <summary>
        /// Same fallback as GetBool: for example, an unopened store makes SSTimeout read 2 instead
        /// of throwing.
        /// </summary>
        private static int GetInt(string key, int defaultValue)
        {
            try
            {
                return SharedPrefs.GetInt(key, defaultValue);
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("GetInt " + key + " =======> " + ex.Message, "SecretPhotoVault");
                return defaultValue;
            }
        }

        /// <summary>
        /// defaultValue may be null; IntruderPhotoKey and SdCardPreferenceURI pass null so they can
        /// tell an absent key apart from a stored one.
        /// </summary>
        private static string GetString(string key, string defaultValue)
        {
            try
            {
                return SharedPrefs.GetString(key, defaultValue);
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("GetString " + key + " =======> " + ex.Message, "SecretPhotoVault");
                return defaultValue;
            }
        }

        /// <summary>
        /// Each call opens its own editor and commits one key. Commit writes synchronously on the
        /// calling thread, but its boolean result is not checked and any exception is only logged,
        /// so a setter never reports a failed write.
        /// </summary>
        private static void PutBool(string key, bool value)
        {
            try
            {
                ISharedPreferencesEditor editor = SharedPrefs.Edit();
                editor.PutBoolean(key, value);
                editor.Commit();
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("PutBool " + key + " =======> " + ex.Message, "SecretPhotoVault");
            }
        }

        /// <summary>
        /// The same single-key synchronous commit as PutBool.
        /// </summary>
        private static void PutInt(string key, int value)
        {
            try
            {
                ISharedPreferencesEditor editor = SharedPrefs.Edit();
                editor.PutInt(key, value);
                editor.Commit();
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("PutInt " + key + " =======> " + ex.Message, "SecretPhotoVault");
            }
        }

        /// <summary>
        /// A null value removes the key, so the next read answers the default again.
        /// </summary>
        private static void PutString(string key, string value)
        {
            try
            {
                ISharedPreferencesEditor editor = SharedPrefs.Edit();
                if (value == null)
                {
                    editor.Remove(key);
                }
                else
                {
                    editor.PutString(key, value);
                }
                editor.Commit();
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("PutString " + key + " =======> " + ex.Message, "SecretPhotoVault");
            }
        }

        #endregion

        #region Lock And Keys

        /// <summary>
        /// The media key. Held in memory only: set when the lock opens, never stored.
        /// </summary>
        public static string TestKey
        {
            // A plain static field: it is lost when the process ends, shared by all threads
            // without locking, and absent from the backup lists.
            get { return mTestKey; }
            set { mTestKey = value; }
        }

        /// <summary>
        /// The media key wrapped with the passcode (Base64), written by
        /// ClsEncryptionDecryption.EncryptPassword.
        /// </summary>
        public static string EncryptedPassword
        {
            // Answers empty when absent. The setter passes null straight to PutString, which
            // deletes the key, after which this reads empty again.
            get { return GetString(KeyEncryptedPassword, string.Empty); }
            set { PutString(KeyEncryptedPassword, value); }
        }

        /// <summary>
        /// The key of the intruder photos. The lock needs it before the passcode is known, so it
        /// is made once on first read and then kept.
        /// </summary>
        public static string IntruderPhotoKey
        {
            get
            {
                lock (mLock)
                {
                    // The null default marks an absent key, and an empty stored value also counts
                    // as absent and gets replaced.
                    string key = GetString(KeyIntruderPhotoKey, null);
                    if (string.IsNullOrEmpty(key))
                    {
                        // Generated and committed while the lock is held, so two first readers on
                        // different threads get the same key instead of each storing its own.
                        key = clsGeneralOperation.RandomString();
                        PutString(KeyIntruderPhotoKey, key);
                    }
                    return key;
                }
            }
        }

        public static bool IsPasswordEmailed
        {
            get { return GetBool(KeyIsPasswordEmailed, false); }
            set { PutBool(KeyIsPasswordEmailed, value); }
        }

        #endregion

        #region Start And Onboarding

        public static int AppLaunchCount
        {
            // A read followed by a write is two separate operations with no lock around them, so
            // two concurrent increments can lose one.
            get { return GetInt(KeyAppLaunchCount, 0); }
            set { PutInt(KeyAppLaunchCount, value); }
        }

        public static bool IsFirstTimeUser
        {
            // Defaults to true, so an absent key, as on a fresh install, reads as a first-time
            // user. It is in the backup, so a restore can bring back false.
            get { return GetBool(KeyIsFirstTimeUser, true); }
            set { PutBool(KeyIsFirstTimeUser, value); }
        }

        public static bool IsWelcomeOnBoardingClicked
        {
            get { return GetBool(KeyIsWelcomeOnBoardingClicked, false); }
            set { PutBool(KeyIsWelcomeOnBoardingClicked, value); }
        }

        public static bool IsGetStaretedCameraClicked
        {
            get { return GetBool(KeyIsGetStaretedCameraClicked, false); }
            set { PutBool(KeyIsGetStaretedCameraClicked, value); }
        }

        public static bool IsDidYouKnowContinueClicked
        {
            get { return GetBool(KeyIsDidYouKnowContinueClicked, false); }
            set { PutBool(KeyIsDidYouKnowContinueClicked, value); }
        }

        public static bool IsGalleryOpened
        {
            get { return GetBool(KeyIsGalleryOpened, false); }
            set { PutBool(KeyIsGalleryOpened, value); }
        }

        public static bool DragSelectHelpShown
        {
            get { return GetBool(KeyDragSelectHelpShown, false); }
            set { PutBool(KeyDragSelectHelpShown, value); }
        }

        public static bool IsPermissionAskedAfterRestore
        {
            // Not in the backup lists, so a restore leaves this device's value as it is.
            get { return GetBool(KeyIsPermissionAskedAfterRestore, false); }
            set { PutBool(KeyIsPermissionAskedAfterRestore, value); }
        }

        public static bool IsRateusClicked
        {
            get { return GetBool(KeyIsRateusClicked, false); }
            set { PutBool(KeyIsRateusClicked, value); }
        }

        /// <summary>
        /// Number of imports so far; the rate-us prompt looks at it.
        /// </summary>
        public static int ImportDataCount
        {
            // Not in the backup, so a restore leaves this device's count unchanged.
            get { return GetInt(KeyImportDataCount, 0); }
            set { PutInt(KeyImportDataCount, value); }
        }

        #endregion

        #region User Settings

        public static bool DelAfterImport
        {
            get { return GetBool(KeyDelAfterImport, false); }
            set { PutBool(KeyDelAfterImport, value); }
        }

        public static bool ClearClipboard
        {
            get { return GetBool(KeyClearClipboard, false); }
            set { PutBool(KeyClearClipboard, value); }
        }

        public static bool IfImageAlbumInList
        {
            get { return GetBool(KeyIfImageAlbumInList, false); }
            set { PutBool(KeyIfImageAlbumInList, value); }
        }

        public static bool IfVideoAlbumInList
        {
            get { return GetBool(KeyIfVideoAlbumInList, false); }
            set { PutBool(KeyIfVideoAlbumInList, value); }
        }

        public static bool IfNotesAlbumInList
        {
            get { return GetBool(KeyIfNotesAlbumInList, false); }
            set { PutBool(KeyIfNotesAlbumInList, value); }
        }

        /// <summary>
        /// Slideshow delay in seconds (2, 5, 10, 15 or 30).
        /// </summary>
        public static int SSTimeout
        {
            // The default of 2 applies until a value is set. SSTimeout is the only int that
            // travels with a backup.
            get { return GetInt(KeySSTimeout, 2); }
            set { PutInt(KeySSTimeout, value); }
        }

        public static bool IfSSRepeat
        {
            get { return GetBool(KeyIfSSRepeat, false); }
            set { PutBool(KeyIfSSRepeat, value); }
        }

        public static bool IfSoundOn
        {
            // Defaults to true, unlike the other user switches here, which default to false.
            get { return GetBool(KeyIfSoundOn, true); }
            set { PutBool(KeyIfSoundOn, value); }
        }

        /// <summary>
        /// Path of the slideshow music; empty when none was chosen.
        /// </summary>
        public static string AudioPath
        {
            get { return GetString(KeyAudioPath, string.Empty); }
            // Null is turned into an empty string, so clearing stores an empty value instead of
            // deleting the key. Once stored, the key exists and a save writes the line AudioPath=
            // with nothing after it.
            set { PutString(KeyAudioPath, value ?? string.Empty); }
        }

        /// <summary>
        /// Durations of the hidden videos: "name/ms" entries joined by ", ". Empty when none.
        /// </summary>
        public static string VideoDurationList
        {
            get { return GetString(KeyVideoDurationList, string.Empty); }
            set { PutString(KeyVideoDurationList, value ?? string.Empty); }
        }

        #endregion

        #region Storage

        public static bool IfSavedInExternalStorage
        {
            get { return GetBool(KeyIfSavedInExternalStorage, false); }
            set { PutBool(KeyIfSavedInExternalStorage, value); }
        }

        /// <summary>
        /// The vault folder chosen in the storage settings; empty until one is chosen.
        /// </summary>
        public static string RootPath
        {
            // Used by SaveSelectedPreferencesToFile only when HomePageActivity has no root path of
            // its own.
            get { return GetString(KeyRootPath, string.Empty); }
            set { PutString(KeyRootPath, value ?? string.Empty); }
        }

        /// <summary>
        /// The SD-card tree URI the user granted; null when unset.
        /// </summary>
        public static string SdCardPreferenceURI
        {
            get
            {
                // Empty and absent both read as null, and the setter deletes the key for either,
                // so a null check covers both cases.
                string uri = GetString(KeySdCardPreferenceURI, null);
                return string.IsNullOrEmpty(uri) ? null : uri;
            }
            set { PutString(KeySdCardPreferenceURI, string.IsNullOrEmpty(value) ? null : value); }
        }

        public static bool IsDeleting
        {
            // Persisted, so a value left true when the process ends is still true at the next
            // start.
            get { return GetBool(KeyIsDeleting, false); }
            set { PutBool(KeyIsDeleting, value); }
        }

        public static bool IsExporting
        {
            get { return GetBool(KeyIsExporting, false); }
            set { PutBool(KeyIsExporting, value); }
        }

        #endregion

        #region Purchase

        public static bool IsInAppProductPurchased
        {
            // Not in the backup lists, so save and restore never set or clear it.
            get { return GetBool(KeyIsInAppProductPurchased, false); }
            set { PutBool(KeyIsInAppProductPurchased, value); }
        }

        public static bool IsInAppProductRestored
        {
            get { return GetBool(KeyIsInAppProductRestored, false); }
            set { PutBool(KeyIsInAppProductRestored, value); }
        }

        public static bool IsRemoveAds
        {
            get { return GetBool(KeyIsRemoveAds, false); }
            set { PutBool(KeyIsRemoveAds, value); }
        }

        public static bool IsInAppProductInfoChecked
        {
            get { return GetBool(KeyIsInAppProductInfoChecked, false); }
            set { PutBool(KeyIsInAppProductInfoChecked, value); }
        }

        public static bool IsInAppProductInfoCheckedInExistingUser
        {
            get { return GetBool(KeyIsInAppProductInfoCheckedInExistingUser, false); }
            set { PutBool(KeyIsInAppProductInfoCheckedInExistingUser, value); }
        }

        #endregion

        #region Trial And Rewards

        public static int TrialVersionImageCount
        {
            // Answers DefaultTrialVersionImageCount until a value is stored, so with nothing
            // stored a read gives 10. Once any value is stored, even 10, the constant is no longer
            // consulted.
            get { return GetInt(KeyTrialVersionImageCount, DefaultTrialVersionImageCount); }
            set { PutInt(KeyTrialVersionImageCount, value); }
        }

        public static int TrialVersionVideoCount
        {
            get { return GetInt(KeyTrialVersionVideoCount, DefaultTrialVersionVideoCount); }
            set { PutInt(KeyTrialVersionVideoCount, value); }
        }

        public static int TrialVersionNotesCount
        {
            get { return GetInt(KeyTrialVersionNotesCount, DefaultTrialVersionNotesCount); }
            set { PutInt(KeyTrialVersionNotesCount, value); }
        }

        /// <summary>
        /// Items one reward (three watched videos) adds.
        /// </summary>
        public static int WatchVideoReward_Images
        {
            // With nothing stored, a read gives 5.
            get { return GetInt(KeyWatchVideoReward_Images, DefaultWatchVideoReward_Images); }
            set { PutInt(KeyWatchVideoReward_Images, value); }
        }

        public static int WatchVideoReward_Videos
        {
            get { return GetInt(KeyWatchVideoReward_Videos, DefaultWatchVideoReward_Videos); }
            set { PutInt(KeyWatchVideoReward_Videos, value); }
        }

        public static int WatchVideoReward_Notes
        {
            get { return GetInt(KeyWatchVideoReward_Notes, DefaultWatchVideoReward_Notes); }
            set { PutInt(KeyWatchVideoReward_Notes, value); }
        }

        public static int WatchVideoUnlocked_ImageCount
        {
            // Starts at 0. Like the other reward counters here, it is absent from the backup, so a
            // restore leaves this device's count unchanged.
            get { return GetInt(KeyWatchVideoUnlocked_ImageCount, 0); }
            set { PutInt(KeyWatchVideoUnlocked_ImageCount, value); }
        }

        public static int WatchVideoUnlocked_VideoCount
        {
            get { return GetInt(KeyWatchVideoUnlocked_VideoCount, 0); }
            set { PutInt(KeyWatchVideoUnlocked_VideoCount, value); }
        }

        public static int WatchVideoUnlocked_NotesCount
        {
            get { return GetInt(KeyWatchVideoUnlocked_NotesCount, 0); }
            set { PutInt(KeyWatchVideoUnlocked_NotesCount, value); }
        }

        public static int RemainingRewardsToImport_Photos
        {
            get { return GetInt(KeyRemainingRewardsToImport_Photos, 0); }
            set { PutInt(KeyRemainingRewardsToImport_Photos, value); }
        }

        public static int RemainingRewardsToImport_Videos
        {
            get { return GetInt(KeyRemainingRewardsToImport_Videos, 0); }
            set { PutInt(KeyRemainingRewardsToImport_Videos, value); }
        }

        public static int RemainingRewardsToImport_Notes
        {
            get { return GetInt(KeyRemainingRewardsToImport_Notes, 0); }
            set { PutInt(KeyRemainingRewardsToImport_Notes, value); }
        }

        /// <summary>
        /// Set when the upgrade popup was shown; the watch-video offer needs it. Cleared when a
        /// reward is given.
        /// </summary>
        public static bool IsUpgradeNowPopupShown
        {
            get { return GetBool(KeyIsUpgradeNowPopupShown, false); }
            set { PutBool(KeyIsUpgradeNowPopupShown, value); }
        }

        /// <summary>
        /// Videos watched towards the next reward (the reward is given at 3).
        /// </summary>
        public static int Exhausted_WatchedVideoCount
        {
            get { return GetInt(KeyExhausted_WatchedVideoCount, 0); }
            set { PutInt(KeyExhausted_WatchedVideoCount, value); }
        }

        public static int No_of_times_Increased_Storage_By_Watchvideo
        {
            get { return GetInt(KeyNo_of_times_Increased_Storage_By_Watchvideo, 0); }
            set { PutInt(KeyNo_of_times_Increased_Storage_By_Watchvideo, value); }
        }

        #endregion

        #region Remote Settings

        /// <summary>
        /// How many rewards can be earned; -1 is unlimited.
        /// </summary>
        public static int ads_no_of_times_allowed_watchvideo
        {
            // With nothing stored, a read gives 3. The setter stores whatever value arrives.
            get { return GetInt(Keyads_no_of_times_allowed_watchvideo, Defaultads_no_of_times_allowed_watchvideo); }
            set { PutInt(Keyads_no_of_times_allowed_watchvideo, value); }
        }

        public static bool ads_is_enable_banner
        {
            // All four ad switches default to true, so ads are on until a stored false turns them
            // off.
            get { return GetBool(Keyads_is_enable_banner, Defaultads_is_enable_banner); }
            set { PutBool(Keyads_is_enable_banner, value); }
        }

        public static bool ads_is_enable_interstitial
        {
            get { return GetBool(Keyads_is_enable_interstitial, Defaultads_is_enable_interstitial); }
            set { PutBool(Keyads_is_enable_interstitial, value); }
        }

        public static bool ads_is_enable_video
        {
            get { return GetBool(Keyads_is_enable_video, Defaultads_is_enable_video); }
            set { PutBool(Keyads_is_enable_video, value); }
        }

        public static bool ads_is_enable_native
        {
            get { return GetBool(Keyads_is_enable_native, Defaultads_is_enable_native); }
            set { PutBool(Keyads_is_enable_native, value); }
        }

        public static int ads_interstitial_display_count_at_album
        {
            get { return GetInt(Keyads_interstitial_display_count_at_album, Defaultads_interstitial_display_count_at_album); }
            set { PutInt(Keyads_interstitial_display_count_at_album, value); }
        }

        /// <summary>
        /// Comma list of launch counts at which the rate-us prompt shows, such as "3,10,20".
        /// </summary>
        public static string arr_rate_us_frequency
        {
            get { return GetString(Keyarr_rate_us_frequency, Defaultarr_rate_us_frequency); }
            // Null removes the key, so the next read answers "3,10,20" again.
            set { PutString(Keyarr_rate_us_frequency, value); }
        }

        public static string send_feedback_url
        {
            // A null value removes the key here too, so reads fall back to the constant.
            get { return GetString(Keysend_feedback_url, Defaultsend_feedback_url); }
            set { PutString(Keysend_feedback_url, value); }
        }

        #endregion

        #region Backup And Restore

        /// <summary>
        /// Writes the settings worth restoring to RootPath/AppSettings.txt, encrypted with the zip
        /// password, so that a backup made next takes them along. One "key=value" a line; only
        /// keys that were ever stored are written.
        /// </summary>
        public static void SaveSelectedPreferencesToFile()
        {
            try
            {
                // Reads go straight to the store, not through the typed properties, so property
                // defaults never reach the file and only keys that were stored are written.
                ISharedPreferences prefs = SharedPrefs;
                StringBuilder content = new StringBuilder();

                foreach (string key in BackupBoolKeys)
                {
                    // An absent key writes no line, so restoring this file leaves that setting as
                    // the target device has it.
                    if (prefs.Contains(key))
                    {
                        // Booleans are written as lowercase true or false, which bool.TryParse
                        // accepts during restore.
                        content.Append(key).Append('=').Append(prefs.GetBoolean(key, false) ? "true" : "false").Append('\n');
                    }
                }
                foreach (string key in BackupIntKeys)
                {
                    if (prefs.Contains(key))
                    {
                        // For example, an SSTimeout of 5 writes the line SSTimeout=5.
                        content.Append(key).Append('=').Append(prefs.GetInt(key, 0)).Append('\n');
                    }
                }
                foreach (string key in BackupStringKeys)
                {
                    // The intruder key goes through its property, so a missing key is created and
                    // stored now and its line is always written.
                    string value = key == KeyIntruderPhotoKey ? IntruderPhotoKey : prefs.GetString(key, null);
                    if (value != null)
                    {
                        // Line breaks would split the entry, so they are dropped from the value.
                        value = value.Replace("\r", string.Empty).Replace("\n", string.Empty);
                        content.Append(key).Append('=').Append(value).Append('\n');
                    }
                }

                // The root path of the running HomePageActivity wins when it is set; otherwise the
                // stored RootPath is used.
                string rootPath = (HomePageActivity.instance != null && !string.IsNullOrEmpty(HomePageActivity.instance.RootPath))
                    ? HomePageActivity.instance.RootPath : RootPath;
                // If both are empty, Path.Combine returns the bare file name, a path relative to
                // the working directory.
                string settingsFilePath = Path.Combine(rootPath, clsGeneralOperation.appSettingBackupFileName);

                // Any exception from encrypting or writing is logged and swallowed below, so
                // callers cannot tell that no settings file was written.
                new ClsEncryptionDecryption().EncryptSettingsSaveToFile(settingsFilePath, content.ToString());
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("SaveSelectedPreferencesToFile =======> " + ex.Message, "SecretPhotoVault");
            }
        }

        /// <summary>
        /// Reads AppSettings.txt of an extracted backup in dirExtractLocation (decrypted with the
        /// zip password) and stores its settings. Only the keys that a backup holds are taken; any
        /// other line is ignored. A backup without the file leaves the settings as they are.
        /// </summary>
        public static void RestoreSelectedPreferencesToFile(string dirExtractLocation)
        {
            try
            {
                // Empty or null content ends the restore before any write, so every current
                // setting stays.
                string content = new ClsEncryptionDecryption().DecryptSettingsSaveToFile(dirExtractLocation);
                if (string.IsNullOrEmpty(content))
                {
                    clsGeneralOperation.printErrorLog("RestoreSelectedPreferencesToFile =======> no settings in backup", "SecretPhotoVault");
                    return;
                }

                // All writes go into this one editor and are committed together at the end, so an
                // exception part-way through drops every line already parsed.
                ISharedPreferencesEditor editor = SharedPrefs.Edit();
                // Empty lines are dropped, so a trailing newline after the last entry adds no
                // extra entry.
                string[] lines = content.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lines)
                {
                    // Strips a trailing carriage return, so files with CRLF line endings parse the
                    // same as LF files.
                    string entry = line.TrimEnd('\r');
                    int separatorIndex = entry.IndexOf('=');
                    // An index of -1 means there is no '=' and 0 means the key is empty; both
                    // kinds of line are skipped.
                    if (separatorIndex <= 0)
                    {
                        continue;
                    }
                    string key = entry.Substring(0, separatorIndex);
                    // The split is at the first '=', so '=' inside a value survives. For example,
                    // EncryptedPassword=abc== has its separator at index 17 and gives the key
                    // EncryptedPassword and the value abc==.
                    string value = entry.Substring(separatorIndex + 1);

                    // Keys are matched exactly and case-sensitively against the lists. Any other
                    // key, such as a purchase flag, matches none and is ignored.
                    if (BackupBoolKeys.Contains(key))
                    {
                        bool boolValue;
                        // True and false parse in any letter case. A value that does not parse,
                        // such as yes, is skipped and the current setting kept.
                        if (bool.TryParse(value, out boolValue))
                        {
                            editor.PutBoolean(key, boolValue);
                        }
                    }
                    else if (BackupIntKeys.Contains(key))
                    {
                        int intValue;
                        // int.TryParse rejects values outside the int range or with a fraction,
                        // and such a line is then skipped.
                        if (int.TryParse(value, out intValue))
                        {
                            editor.PutInt(key, intValue);
                        }
                    }
                    else if (BackupStringKeys.Contains(key))
                    {
                        // An empty intruder key would leave the restored intruder photos
                        // unreadable, so the key made on this device stays then.
                        if (key == KeyIntruderPhotoKey && string.IsNullOrEmpty(value))
                        {
                            continue;
                        }
                        // Stored as given, including an empty value, which for AudioPath or
                        // VideoDurationList clears the setting. If a key appears twice, the later
                        // line wins, because it overwrites the earlier one in the same editor.
                        editor.PutString(key, value);
                    }
                }
                // One synchronous commit. Only the keys read from the file change, and every other
                // key keeps its value.
                editor.Commit();
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("RestoreSelectedPreferencesToFile =======> " + ex.Message, "SecretPhotoVault");
            }
        }

        #endregion
    }
}
