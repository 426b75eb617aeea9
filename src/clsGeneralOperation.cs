/*
 * Shared static helpers and settings for the app. It holds constants and key strings, derives item
 * limits from AppPrefrences, and builds random strings from a cryptographic generator. It reads
 * version and device data and shows three popups that share one static dialog field, so none opens
 * while that field's dialog is showing. Error logging and ad unit ids switch on
 * IsBuildForPlayStore, and the storage checks compare free space with a fixed reserve. Many
 * members read HomePageActivity.instance, so they depend on that activity having been created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using System.Security.Cryptography;
using System.IO;
using System.Net;
using Android.Net;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Graphics;
using System.Net.Http;
using Android.Views.InputMethods;
using Android.Provider;
using System.Runtime.CompilerServices;
using Android.Util;
using SecureCalcAndroid.Classes;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace SecureCalcAndroid
{
    public class clsGeneralOperation
    {
        #region Properties
        /// <summary>
        /// Holds the most recent dialog created by the three Show...Popup methods. Each checks
        /// IsShowing first, so a request made while one is visible is ignored rather than stacked.
        /// </summary>
        public static AlertDialog alertBuilder;
        public static string AppName_Short = "Secret Photo Vault";
        public static string AppName_Full = "Secret Photo Vault - Calculator Hide Photos, Video";
        public static bool IsBuildForPlayStore = true;

		public static bool IsAllAdsEnable = true;

        public static string encryptionKey = string.Empty;
        public static string productId = "com.lannolin.photovault.upgradetopro";
        public static string productId_RemoveAds = "com.lannolin.photovault.removeads";
        /// <summary>
        /// One generator shared by NextRandomIndex. It yields cryptographically strong bytes,
        /// unlike System.Random.
        /// </summary>
        private static RandomNumberGenerator random = RandomNumberGenerator.Create();
        /// <summary>
        /// Returns 16 characters, each drawn independently from the 70-character alphabet.
        /// Enumerable.Repeat yields the alphabet string 16 times, and Select picks one character
        /// from each copy.
        /// </summary>
        public static string RandomString()
        {
            return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_?#$%^&@", 16)
            .Select(s => s[NextRandomIndex(s.Length)]).ToArray());
        }

        /// <summary>
        /// Uses rejection sampling to remove modulo bias, with limit set to the largest multiple of
        /// length that fits in a uint. For length 70, uint.MaxValue % 70 = 45, so limit =
        /// 4294967250. Draws at or above it are discarded and redrawn, leaving every index 0..69
        /// equally likely. length must be positive, since 0 would divide by zero.
        /// </summary>
        private static int NextRandomIndex(int length)
        {
            byte[] buffer = new byte[4];
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)length);
            uint value;
            do
            {
                random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(value % (uint)length);
        }

        public static string strToAddForEncryptedVideo = "##Encrypted Video##";

        /// <summary>
        /// This works because static field initializers run in textual order and AppName_Short is
        /// declared above it. Moving this line above that field would leave it null.
        /// </summary>
        public static string exportDirectoryName = AppName_Short;


        #region URL
        public static string moreRVAppsUrl = "https://play.google.com/store/apps/developer?id=RV+AppStudios";
        public static string photoVaultUri = "https://play.google.com/store/apps/details?id=com.lannolin.photo.vault.hide.photo.safe";
        public static string photoFlashAlertUri = "https://play.google.com/store/apps/details?id=com.lannolin.Flash.Alerts.LED.Call.SMS.Flashlight";
        public static string photoMagnifyingUri = "https://play.google.com/store/apps/details?id=com.lannolin.magnifyingglass";
        public static string photoFlashlightUri = "https://play.google.com/store/apps/details?id=com.lannolin.flashlight";
        public static string photoMirrorUri = "https://play.google.com/store/apps/details?id=com.lannolin.mirror";
        #endregion
        //Directory name
        public static string appTag = "SecretPhotoVault";
        public static string imagesRootDirName = "images";
        public static string videosRootDirName = "videos";
        public static string notesRootDirName = "notes";
        public static string intruderPhotosRootDirName = "IntruderPhotos";
        public static string intruderLogFileName = "IntruderLog.db3";
        public static string appSettingBackupFileName = "AppSettings.txt";
        public static string zipBackupFileName = "SecretPhotoVault.pvzip";
        public static string zipBackupParentDir = "Secret_Photo_Vault_Backup";

        public static int staticAdsUpdateDelay = 10;
        /// <summary>
        /// Combined with ZipPassPrefix in passForZip; it is an empty string until something assigns
        /// it.
        /// </summary>
        public static string password = "";

        #region Import Data
        /// <summary>
        /// MaximumSelectionLimitText is built from this value once during type initialization.
        /// Changing maxNoofSelection at runtime does not update that message.
        /// </summary>
        public static int maxNoofSelection = 25; //25

        //Max no of selction reached
        public static string MaximumSelectionLimitText = "Can't select more than " + maxNoofSelection + " media items!";


        /// <summary>
        /// The current photo allowance is the trial base count plus the photos already unlocked by
        /// watching videos. The video and notes getters below follow the same rule and read
        /// AppPrefrences on every access.
        /// </summary>
        public static int maxImageCount
        {
            get { return AppPrefrences.TrialVersionImageCount + AppPrefrences.WatchVideoUnlocked_ImageCount; }
        }

        public static int maxVideoCount
        {
            get { return AppPrefrences.TrialVersionVideoCount + AppPrefrences.WatchVideoUnlocked_VideoCount; }
        }

        public static int maxNotesCount
        {
            get { return AppPrefrences.TrialVersionNotesCount + AppPrefrences.WatchVideoUnlocked_NotesCount; }
        }
        #endregion

        #region Remote Settings

        #region Property Name Const
        /// <summary>
        /// Each string's value equals its own field name, which keeps the key text and the
        /// identifier identical.
        /// </summary>
        public static string int_trial_version_allowed_photos = "int_trial_version_allowed_photos";
        public static string int_trial_version_allowed_videos = "int_trial_version_allowed_videos";
        public static string int_trial_version_allowed_notes = "int_trial_version_allowed_notes";



        public static string ads_watch_video_reward_photos = "ads_watch_video_reward_photos";
        public static string ads_watch_video_reward_videos = "ads_watch_video_reward_videos";
        public static string ads_watch_video_reward_notes = "ads_watch_video_reward_notes";
        public static string ads_no_of_times_allowed_watchvideo = "ads_no_of_times_allowed_watchvideo";


        public static string ads_is_enable_banner = "ads_is_enable_banner";
        public static string ads_is_enable_interstitial = "ads_is_enable_interstitial";
        public static string ads_is_enable_video = "ads_is_enable_video";
        public static string ads_is_enable_native = "ads_is_enable_native";
        
        public static string ads_interstitial_display_count_at_album = "ads_interstitial_display_count_at_album";


        public static string arr_rate_us_frequency = "arr_rate_us_frequency";

        public static string send_feedback_url = "send_feedback_url";
        public static string max_items_allowed_for_import = "max_items_allowed_for_import";

        #endregion


        #region TrialVersion
     
        /// <summary>
        /// The highest photo allowance the trial can reach is the base count plus the allowed
        /// number of video watches times the reward per watch, e.g. 10 + 3 * 5 = 25. The video and
        /// notes limits below use the same formula with their own counts.
        /// </summary>
        public static int trialVersionSuperLimit_Photos
        {
            get
            {
                return AppPrefrences.TrialVersionImageCount + (AppPrefrences.ads_no_of_times_allowed_watchvideo * AppPrefrences.WatchVideoReward_Images);
            }
        }

        public static int trialVersionSuperLimit_Videos
        {
            get
            {
                return AppPrefrences.TrialVersionVideoCount + (AppPrefrences.ads_no_of_times_allowed_watchvideo * AppPrefrences.WatchVideoReward_Videos);
            }
        }
        public static int trialVersionSuperLimit_Notes
        {
            get
            {
                return AppPrefrences.TrialVersionNotesCount + (AppPrefrences.ads_no_of_times_allowed_watchvideo * AppPrefrences.WatchVideoReward_Notes);
            }
        }

        #endregion
      
        #endregion
        #endregion
        /// <summary>
        /// The zip password is the user's password followed by the 12-character prefix, so a
        /// 4-character password gives a 16-character zip password. Because the prefix comes from
        /// the running package name, a different package name produces a different zip password.
        /// </summary>
        public static string passForZip
        {
            get { return password + ZipPassPrefix; }
        }
        //should contain exactly 12 chars-> current length= 12
        public static string ZipPassPrefix
        {
            get
            {
                // Takes the first 12 characters of the package name from whichever activity
                // instance exists, trying HomePageActivity first. The final fallback literal is
                // also 12 characters, so the prefix length is the same in all three branches.
                // Substring throws if a package name is shorter than 12 characters.
                if (HomePageActivity.instance!=null)//Sometime it is found null when clicking on backup
                    return HomePageActivity.instance.PackageName.Substring(0, 12);
                else if (WelcomeOnBoardingActivity.instance != null)
                    return WelcomeOnBoardingActivity.instance.PackageName.Substring(0, 12);
                else
                    return "com.example."; 
            }
        }

        /// <summary>
        /// Returns the versionName from the package info, or "0.0" when the package manager cannot
        /// find this package.
        /// </summary>
        public static string GetVersion(Context context)
        {
            try
            {
                PackageInfo packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, PackageInfoFlags.MetaData);
                return packageInfo.VersionName;
            }
            catch (PackageManager.NameNotFoundException e)
            {
                return "0.0";
            }
        }
        /// <summary>
        /// Same lookup as GetVersion, but returns the integer VersionCode, or 0 when the package is
        /// not found.
        /// </summary>
        public static int getVersionCode(Context context)
        {
            try
            {
                PackageInfo packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, PackageInfoFlags.MetaData);
                return packageInfo.VersionCode;
            }
            catch (PackageManager.NameNotFoundException e)
            {
                return 0;
            }
        }


        /// <summary>
        /// This method is to retrieve device name
        /// </summary>
        /// <returns></returns>
        public static string getDeviceName()
        {
            string manufacturer = Build.Manufacturer;
            string model = Build.Model;
            // Avoids repeating the maker name when the model already starts with it. Manufacturer
            // "Maker" with model "Maker z1" gives "MAKER Z1". Model "z1" gives "MAKER z1", because
            // only the manufacturer part is uppercased in that branch. StartsWith here is
            // case-sensitive.
            if (model.StartsWith(manufacturer))
            {
                return model.ToUpper();
            }
            else
            {
                return manufacturer.ToUpper() + " " + model;
            }
        }

        /// <summary>
        /// Method to display alert 
        /// </summary>
        public static void ShowWatchVideoPopup(LayoutInflater _inflater, Activity activity, Android.Support.V4.App.Fragment fragment)
        {
            try
            {

                // The _inflater argument is replaced by the activity's own inflater service, so
                // the value passed in has no effect.
                if (alertBuilder == null || !alertBuilder.IsShowing)
                {
                    _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                    var view = _inflater.Inflate(Resource.Layout.popup, null);
                    alertBuilder = new AlertDialog.Builder(activity).Create();

                    alertBuilder.SetView(view);

                    // Tapping outside the dialog does not dismiss it, so the layout's own controls
                    // must close it.
                    alertBuilder.SetCanceledOnTouchOutside(false);
                    // A transparent window background and a match-parent layout let the inflated
                    // layout draw its own frame across the screen. These window settings are
                    // applied after Create and before Show.
                    alertBuilder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    alertBuilder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    alertBuilder.Show();
                }
            }
            catch (Exception exp)
            {
                // Failures are only passed to WriteErrorLog_ExternalStorage, which writes nothing
                // when IsBuildForPlayStore is true. In that case the popup just does not appear.
                WriteErrorLog_ExternalStorage(exp);
            }



        }



        public static void ShowRateUsPopup(LayoutInflater _inflater, Activity activity, Android.Support.V4.App.Fragment fragment)
        {
            try
            {

                if (alertBuilder == null || !alertBuilder.IsShowing)
                {
                    _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                    var view = _inflater.Inflate(Resource.Layout.ratingpopup, null);
                    alertBuilder = new AlertDialog.Builder(activity).Create();

                    alertBuilder.SetView(view);

                    alertBuilder.SetCanceledOnTouchOutside(false);

                    ImageView closepopup = view.FindViewById<ImageView>(Resource.Id.rate_us_popup_close);
                    Button btnRateUs = view.FindViewById<Button>(Resource.Id.btnRateUs);
                    Button btnFeedback = view.FindViewById<Button>(Resource.Id.btnFeedback);


                    // The close image is loaded through Glide, with the request bound to the
                    // fragment passed in.
                    Glide.With(fragment).Load(Resource.Drawable.ic_rateus_icon).Apply(new RequestOptions().
                                                                                            InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(closepopup);


                    btnRateUs.Click += delegate
                    {
                        // The flag is set before the network check, so even an offline tap stops
                        // the popup from being offered again in this launch.
                        SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch = true;
                        if (HomePageActivity.instance.IsNetworkConnected())
                        {
                            alertBuilder.Dismiss();
                            // Set before the external store page opens, just as the share button
                            // in ShowDataTransferCompletedPopup sets it before starting its
                            // chooser.
                            HomePageActivity.instance.isMusicLibraryOpen = true;
                            var uri = Android.Net.Uri.Parse(photoVaultUri);
                            var intent = new Intent(Intent.ActionView, uri);
                            fragment.StartActivity(intent);
                            // Recording the click makes both rate-us checks below return false
                            // from now on, since each requires IsRateusClicked to be false.
                            AppPrefrences.IsRateusClicked = true;
                        }
                        else
                        {
                            Toast.MakeText(activity, activity.GetString(Resource.String.no_internet_connection), ToastLength.Short).Show();
                        }
                    };

                    //Feedback
                    btnFeedback.Click += delegate
                        {
                            SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch = true;
                            // The rate-us popup closes first and a separate feedback dialog is
                            // built. That dialog lives only in builder_feedback, so the
                            // alertBuilder guard does not see it.
                            alertBuilder.Dismiss();
                            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                            var feedbackView = _inflater.Inflate(Resource.Layout.feedbackpopup, null);
                            var builder_feedback = new AlertDialog.Builder(activity).Create();
                            builder_feedback.SetView(feedbackView);
                            builder_feedback.SetCanceledOnTouchOutside(false);



                            ImageView closepopup_feedback = feedbackView.FindViewById<ImageView>(Resource.Id.feedback_popup_close);
                            Button btnSubmitFeedback = feedbackView.FindViewById<Button>(Resource.Id.btnSubmitFeedback);
                            EditText txtFeedbackContent = feedbackView.FindViewById<EditText>(Resource.Id.txtFeedbackContent);


                            txtFeedbackContent.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
                            {
                                // Submit is re-evaluated on each text change: it is disabled first
                                // and enabled again only when some text is present.
                                btnSubmitFeedback.Enabled = false;
                                if (!string.IsNullOrEmpty(txtFeedbackContent.Text) && txtFeedbackContent.Text.Length > 0)
                                {
                                    btnSubmitFeedback.Enabled = true;
                                }
                            };

                            closepopup_feedback.Click += (object sender, EventArgs e) =>
                            {
                                builder_feedback.Dismiss();
                            };

                            btnSubmitFeedback.Click += async (sender, e) =>
                            {
                                // Connectivity is checked again at submit time rather than only
                                // when the dialog opened.
                                if (HomePageActivity.instance.IsNetworkConnected())
                                {
                                    try
                                    {
                                        CustomProgressDialog.ShowProgressDialog(activity, "", "Sending...",false);

                                        string AppVersion = clsGeneralOperation.GetVersion(activity);
                                        string OS = Build.VERSION.Release;
                                        string platform = "Google"; //Android Market (GooglePlay)
                                        string Model = getDeviceName();

                                        // A restored pro purchase takes precedence, so a user with
                                        // both the pro and remove-ads purchases reports 1, not 2.
                                        string isPaying = "0"; //if user is free version or in-app free,  send 0
                                        if (AppPrefrences.IsInAppProductRestored)
                                            isPaying = "1"; //if user is paid version or in-app paid,  send 1
                                        else if (AppPrefrences.IsRemoveAds)
                                            isPaying = "2"; //if user is paid version or no ads,  send 2

                                        string appname = clsGeneralOperation.AppName_Full;
                                        string Comment = txtFeedbackContent.Text;
                                        var values = new Dictionary<string, string>
                                        {
                                            { "AppVersion", AppVersion },
                                            { "OS", OS },
                                            { "appname", appname }, //an identifier for the app (do not translate)
                                            { "platform", platform },
                                            { "Model", Model },
                                            { "isPaying", isPaying },
                                            { "Comment", Comment}
                                        };

                                        var content = new FormUrlEncodedContent(values);

                                        var client = new HttpClient();
                                        // The fields are sent as a URL-encoded form POST to the
                                        // address held in AppPrefrences.send_feedback_url. Only
                                        // HTTP 200 counts as success and closes the dialog. Any
                                        // other status keeps it open for another try.
                                        var responseMessage = await client.PostAsync(AppPrefrences.send_feedback_url, content);

                                        if (responseMessage != null && responseMessage.StatusCode == HttpStatusCode.OK)
                                        {
                                            Toast.MakeText(activity, "Feedback sent successfully.", ToastLength.Short).Show();
                                            builder_feedback.Dismiss();
                                        }
                                        else
                                        {
                                            Toast.MakeText(activity, "Error occured. Please try again later.", ToastLength.Short).Show();
                                        }

                                        CustomProgressDialog.RemoveProgressDialog();
                                    }
                                    catch (Exception exp)
                                    {
                                        // The progress dialog is removed on the exception path
                                        // too. No message is shown, and the feedback dialog stays
                                        // open.
                                        CustomProgressDialog.RemoveProgressDialog();
                                    }
                                }
                                else
                                {
                                    Toast.MakeText(activity, activity.GetString(Resource.String.no_internet_connection), ToastLength.Short).Show();
                                }
                            };
                            builder_feedback.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                            builder_feedback.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                            builder_feedback.Show();


                        };

                    alertBuilder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    alertBuilder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    alertBuilder.Show();

                }




            }
            catch (Exception exp)
            {
                WriteErrorLog_ExternalStorage(exp);
            }



        }

        public static void ShowDataTransferCompletedPopup(LayoutInflater _inflater, Activity activity, Android.Support.V4.App.Fragment fragment, string zipFilePath)
        {
            try
            {

                if (alertBuilder == null || !alertBuilder.IsShowing)
                {
                    _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                    var view = _inflater.Inflate(Resource.Layout.dataTransferCompletedPopup, null);
                    alertBuilder = new AlertDialog.Builder(activity).Create();

                    alertBuilder.SetView(view);


                    alertBuilder.SetCanceledOnTouchOutside(false);

                    RelativeLayout btnShare = view.FindViewById<RelativeLayout>(Resource.Id.shareData);
                    RelativeLayout btnClosePopup = view.FindViewById<RelativeLayout>(Resource.Id.transfercompletedpopup_close);
                    TextView FileName = view.FindViewById<TextView>(Resource.Id.txt_filename);

                    TextView txt_filepath = view.FindViewById<TextView>(Resource.Id.txt_filepath);

                    txt_filepath.Text = zipFilePath;

                    btnClosePopup.Click += delegate
                    {
                        alertBuilder.Dismiss();
                    };

                    btnShare.Click += delegate
                    {
                        if (HomePageActivity.instance.IsNetworkConnected())
                        {
                            HomePageActivity.instance.isMusicLibraryOpen = true;
                            // The zip is attached through a file Uri built from zipFilePath with
                            // the application/zip type, and the system chooser lets the user pick
                            // the receiving app. Sharing is refused when HomePageActivity reports
                            // no network connection.
                            Android.Content.Intent emailIntent = new Android.Content.Intent(Intent.ActionSend);
                            emailIntent.SetType("application/zip");

                            // cinfiguring by uri
                            emailIntent.PutExtra(Android.Content.Intent.ExtraStream, Android.Net.Uri.FromFile(new Java.IO.File(zipFilePath)));
                            activity.StartActivity(Intent.CreateChooser(emailIntent, activity.GetString(Resource.String.send_mail)));

                            alertBuilder.Dismiss();
                        }
                        else
                        {
                            Toast.MakeText(activity, activity.GetString(Resource.String.no_internet_connection), ToastLength.Short).Show();
                        }
                    };


                    alertBuilder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    alertBuilder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    alertBuilder.Show();

                }




            }
            catch (Exception exp)
            {
                WriteErrorLog_ExternalStorage(exp);
            }



        }

        

        /// <summary>
        /// Appends a report to Log_File.txt in the public Downloads folder, but only when
        /// IsBuildForPlayStore is false and an exception is given. The caller-info attributes fill
        /// in the calling file, member and line, so callers pass just the exception. Any failure
        /// while logging, including a null HomePageActivity.instance, is caught and ignored.
        /// </summary>
        public static void WriteErrorLog_ExternalStorage(Exception objException, [CallerFilePath] string callFilepath = null, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNo = 0)
        {

            try
            {
                if (!IsBuildForPlayStore)
                {
                    if (objException != null)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("============================= " + DateTime.Now.ToString() + " =========================================");
                        sb.AppendLine("App Name : - " + AppName_Short);

                        sb.AppendLine("App Version : - " + clsGeneralOperation.GetVersion(HomePageActivity.instance.ApplicationContext));
                        sb.AppendLine("Error_Msg  : " + Convert.ToString(objException.Message).Trim() + System.Environment.NewLine);

                        sb.AppendLine("Stack Trace  : " + Convert.ToString(objException.StackTrace).Trim() + System.Environment.NewLine);

                        sb.AppendLine("Call File : " + callFilepath + " | Caller Name : -" + callerName + " | Line No : " + lineNo + System.Environment.NewLine);


                        String sdCardDirectory = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).Path;

                        DirectoryInfo di = new DirectoryInfo(sdCardDirectory);
                        if (!di.Exists)
                        {
                            di.Create();
                        }
                        if (di.Exists)
                        {
                            String fullFilePath = System.IO.Path.Combine(sdCardDirectory, "Log_File.txt");

                            // The true argument opens the file in append mode, so each report is
                            // added after the earlier ones.
                            using (StreamWriter writer = new StreamWriter(fullFilePath, true))
                            {
                                writer.Write(sb.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception exp1)
            {

            }
        }


        /// <summary>
        /// Writes to the Android error log under defaultTag, only when IsBuildForPlayStore is
        /// false, appending the caller's file name and line number.
        /// </summary>
        public static void printErrorLog(string msg, string defaultTag = "SecretPhotoVault", [CallerFilePath] string callFilepath = null, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNo = 0)
        {
            if (!IsBuildForPlayStore)
            {
                // The CallerFilePath value may contain backslashes. Turning them into forward
                // slashes lets Path.GetFileName, which splits on '/' on Android, return only the
                // name, so "C:\src\Home.cs" becomes "Home.cs".
                string FileName = System.IO.Path.GetFileName(callFilepath.Replace("\\", "/"));
                Log.Error(defaultTag, "SecretPhotoVault | " + msg + " | "+FileName+ "(" + lineNo + ")");
            }
        }

        /// <summary>
        /// Caller information for printErrorLog: the calling file, member and line, as the compiler fills them in.
        /// </summary>
        public static string SourceFilePath([CallerFilePath] string callFilepath = null)
        {
            return callFilepath;
        }

        /// <summary>
        /// Called with no argument, it returns the name of the member that made the call, not
        /// CurrentMethodName itself. CurrentLineNumber below works the same way for the line.
        /// </summary>
        public static string CurrentMethodName([CallerMemberName] string callerName = null)
        {
            return callerName;
        }

        public static int CurrentLineNumber([CallerLineNumber] int lineNo = 0)
        {
            return lineNo;
        }

        #region Banner ad
        public static string Banner_ad_unit_id
        {
            get 
            {
                // Picks the production or the test banner unit id from string resources based on
                // IsBuildForPlayStore. Both branches read through HomePageActivity.instance, so
                // that instance must exist. The interstitial, video and app id properties below
                // follow the same pattern.
                if(IsBuildForPlayStore)
                {
                    return HomePageActivity.instance.GetString(Resource.String.banner_ad_unit_id);
                }
                else
                {
                    return HomePageActivity.instance.GetString(Resource.String.test_banner_ad_unit_id);
                }
             
            }
        }
        #endregion

        #region Interstitial ad
        public static string Interstitial_ad_unit_id
        {
            get
            {
                if (IsBuildForPlayStore)
                {
                    return HomePageActivity.instance.GetString(Resource.String.interstitial_ad_unit_id);
                }
                else
                {
                    return HomePageActivity.instance.GetString(Resource.String.test_interstitial_ad_unit_id);
                }
             
            }
        }

        #endregion

        #region Video ad
        public static string Video_ad_unit_id
        {
            get
            {
                if (IsBuildForPlayStore)
                {
                    return HomePageActivity.instance.GetString(Resource.String.video_ad_unit_id);
                }
                else
                {
                    return HomePageActivity.instance.GetString(Resource.String.test_video_ad_unit_id);
                }
                
            }
        }
        #endregion

        #region Admob Application id
        public static string Google_AppID
        {
            get
            {
                if (IsBuildForPlayStore)
                {
                    return HomePageActivity.instance.GetString(Resource.String.app_id);
                }
                else
                {
                    return HomePageActivity.instance.GetString(Resource.String.app_id_test);
                }

            }
        }
        #endregion

        /// <summary>
        /// Returns the free bytes at path minus the reserve in minRequiredStoageLimit, so the
        /// result can be negative. If path does not exist, its parent is used instead, one level
        /// only. Example: 20 MB free gives 20971520 - 5242880 = 15728640.
        /// </summary>
        public static long CheckAvailableStorageForGivenPath(string path, [CallerLineNumber] int lineNo = 0, [CallerMemberName] string callerName = "default")
        {
            DirectoryInfo di = new DirectoryInfo(path);
        
            if (!di.Exists)
                path = di.Parent.FullName;

            StatFs statFs = new StatFs(path);
            long bytesAvailable;
            // API 18 added the long-valued StatFs members, and older versions use the int members.
            // Both factors are widened to long before multiplying, so the product cannot overflow
            // int.
            if ((int)Build.VERSION.SdkInt >= 18)
            {
                bytesAvailable = (long)statFs.BlockSizeLong * (long)statFs.AvailableBlocksLong;
            }
            else
            {
                bytesAvailable = (long)statFs.BlockSize * (long)statFs.AvailableBlocks;
            }


            // This only logs when IsBuildForPlayStore is false, because printErrorLog checks that
            // flag. The MB figure is integer division by 1048576.
            printErrorLog("bytesAvailable=" + bytesAvailable + " | MB Available=" + bytesAvailable / (1024 * 1024) + " | lineNo=" + lineNo + " | callerName" + callerName);

            return (bytesAvailable - minRequiredStoageLimit);//when data import started in first child class this limit was used
        }

        //use this method for sotrage issue, as it will be used at multiple place
        public static bool IsLowStorageSpace
        {
            get
            {
                // Same free-space calculation as CheckAvailableStorageForGivenPath, applied to
                // HomePageActivity.instance.RootPath.
                string path = HomePageActivity.instance.RootPath;
                DirectoryInfo di = new DirectoryInfo(path);

                if (!di.Exists)
                    path = di.Parent.FullName;

                StatFs statFs = new StatFs(path);
                long bytesAvailable;
                if ((int)Build.VERSION.SdkInt >= 18)
                {
                    bytesAvailable = (long)statFs.BlockSizeLong * (long)statFs.AvailableBlocksLong;
                }
                else
                {
                    bytesAvailable = (long)statFs.BlockSize * (long)statFs.AvailableBlocks;
                }

                // Free space exactly equal to the reserve counts as enough, because the test is
                // strictly less than.
                if (bytesAvailable < minRequiredStoageLimit)
                {
                    return true;
                   
                }
                else
                {
                    return false;
                }
            }
        }
        static long minRequiredStoageLimit = 5242880;//5242880=5MB

        #region Display RateUs

        public static bool IsDisplayRateUs_BySessionFrequency()
        {
            bool IsDisplayRateUsPopup = false;
            var appLaunchCount = AppPrefrences.AppLaunchCount;
            // The popup is offered only if it has not been shown this launch, the user has not
            // clicked rate, and at least one launch has been counted.
            // IsRateUsDisplayWhenBackToAlbum, set by the import check below, then wins outright.
            // Otherwise the launch count must equal a listed value or be a multiple of the last
            // one. With "3,10,50", launches 3, 10, 50, 100 and 150 qualify, but 20 does not.
            if (!SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch
                && (!AppPrefrences.IsRateusClicked && appLaunchCount > 0))
            {
                try
                {
                    if(SplashScreenActivity.IsRateUsDisplayWhenBackToAlbum)
                    {
                        return true;
                    }

                    string[] strFrequency = AppPrefrences.arr_rate_us_frequency.Split(new char[] { ',' });



                    foreach (var item in strFrequency)
                    {
                        int sessionCount = 0;

                        if (!string.IsNullOrEmpty(item) && int.TryParse(item, out sessionCount))
                        {
                            // The modulo test runs for each valid entry but always divides by the
                            // last entry. If that entry is not a number or is 0, Convert.ToInt32
                            // or % throws. The catch then swallows it, and false is returned
                            // unless the equality test matched first.
                            if (appLaunchCount == sessionCount || (appLaunchCount % Convert.ToInt32(strFrequency[strFrequency.Length - 1]) == 0))
                            {
                                IsDisplayRateUsPopup = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception exp)
                {

                }
            }


            return IsDisplayRateUsPopup;
        }



        /// <summary>
        /// Returns nothing. When the total import count is exactly 1 or 15, it sets
        /// IsRateUsDisplayWhenBackToAlbum, which makes the next session check return true.
        /// </summary>
        public static void IsDisplayRateUs_ByImportDataFrequency()
        {

            //DataImported
            var totalimportcount = AppPrefrences.ImportDataCount;

            if (!SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch
                && (!AppPrefrences.IsRateusClicked && totalimportcount > 0))
            {
                try
                {
                    // The thresholds are fixed here and matched only by equality, so only the
                    // first and the fifteenth import trigger it and later counts never do.
                    string strFrequency = "1,15";

                    string[] arrFrequency = strFrequency.Split(new char[] { ',' });



                    foreach (var item in arrFrequency)
                    {
                        int sessionCount = 0;

                        if (!string.IsNullOrEmpty(item) && int.TryParse(item, out sessionCount))
                        {
                            if (totalimportcount == sessionCount)
                            {
                                SplashScreenActivity.IsRateUsDisplayWhenBackToAlbum = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception exp)
                {

                }
            }


        }
        #endregion
        //--------------------------------

        public static bool IsValidVideoFile(string mime, string extension)
        {
            // Both inputs are lowercased, so "MP4" and "video/MP4" match. The extension must be
            // given without a leading dot.
            mime = Convert.ToString(mime).ToLower();  extension = Convert.ToString(extension).ToLower();
            // A listed MIME type is enough on its own; otherwise the extension decides. Only the
            // extension list accepts mov and mpg.
            if (mime == "video/mp4" || mime == "video/3gpp" || mime == "video/avi" || mime == "video/mp2p" || mime == "video/x-matroska")
                return true;
            
            if (extension == "mp4" || extension == "avi" || extension == "mov" || extension == "mpg" || extension == "mkv" || extension == "3gp")
                return true;

            return false;

        }




        /// <summary>
        /// Looks under dirPath/original, including subfolders, for a file named fileNameToSearch
        /// with any extension and returns the first match's name with its extension. When nothing
        /// matches it assumes ".mp4", so "clip1" becomes "clip1.mp4". Directory.GetFiles throws if
        /// the original folder does not exist.
        /// </summary>
        public static string getVideoFileNameWithExtensition(string dirPath, string fileNameToSearch)
        {

            string[] files = Directory.GetFiles(System.IO.Path.Combine(dirPath, "original"), fileNameToSearch + ".*", SearchOption.AllDirectories);

            if (files != null && files.Length > 0)
            {
                FileInfo fi = new FileInfo(files[0]);
                return fi.Name;
            }
            else
            {
                return fileNameToSearch + ".mp4";
            }
        }
    }
}
