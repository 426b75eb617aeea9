/*
 * Runs the app's settings screen: it inflates the layout, colours the row icons, attaches click
 * handlers that open sub-screens or external activities, and writes the two switches back to
 * AppPrefrences. The host must be a FragmentActivity, because OnAttach casts it;
 * Activity.SupportFragmentManager is used for every sub-screen, which replaces container_frame and
 * goes on the back stack. The backup row checks storage permission, counts exportable files, then
 * builds a zip on a dedicated thread and reports the clsZipManager result. The remove-ads and
 * restore rows talk to the billing plugin and update AppPrefrences flags.
 * manageRemoveAdsSectionVisibility then turns those flags into row visibility and label text.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Plugin.CurrentActivity;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using SecureCalcAndroid.Classes;
using SQLite;
using System;
using System.IO;
using Path = System.IO.Path;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SecureCalcAndroid.Fragments
{
	/// <summary>
	/// Registers itself as the checked-change listener for both switches, so OnCheckedChanged must
	/// tell them apart by view id.
	/// </summary>
	public class SettingsFragment : Android.Support.V4.App.Fragment,CompoundButton.IOnCheckedChangeListener
	{

        /// <summary>
        /// A static initializer reads this once, when the class is first used, so the value is not
        /// refreshed later.
        /// </summary>
        static string externalStorageRoot = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;


		/// <summary>
		/// Set by the constructor, so it points to the most recently constructed SettingsFragment;
		/// the remove-ads handler refreshes the rows through it with a null-conditional call.
		/// </summary>
		public static SettingsFragment instance;
		/// <summary>
		/// Same host as mActivity, but set in OnCreate from Context, while mActivity is set earlier
		/// in OnAttach.
		/// </summary>
		Android.App.Activity activity;
		TextView txtback;
		TextView txtUpgradeToPro;
		AppPrefrences ap;
		GradientDrawable bgShape;
		Switch switchDelAfterImport;
        Switch switchClearClipboard;
		protected FragmentActivity mActivity;

        /// <summary>
        /// Set to true only when a restore finds the pro product; nothing in this class resets it.
        /// </summary>
        public static bool IsManuallyRestoreInApp = false;

		LayoutInflater _inflater;
        RelativeLayout relinappbackground, RelRemoveAds, RelRestoreInApp;
        View viewSpaceAfterInapp, line_top_changeStorage, line_bot_changeStorage, line_bot_restoreInapp, space_top_changeStorage;
        AlertDialog alertDialogBuilder;
        clsZipManager objclsZipManager;
        /// <summary>
        /// Holds the zip thread started by the backup row; the same thread is handed to
        /// clsZipManager.TestThread.
        /// </summary>
        Thread _workerThread;
        /// <summary>
        /// Refilled by GetCountOfAvailableFiles, which zeroes all three first, so stale totals
        /// never carry over between backups.
        /// </summary>
        int availableImagesCount=0, availableVideosCount=0, availableNotesCount=0;
        bool isPopupDisplayed;

		public SettingsFragment()
		{
			instance = this;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// OnAttach has already run by this point in the fragment lifecycle, so Context is set;
			// the cast gives null if the context is not an Activity.
			activity = this.Context as Android.App.Activity;

			ap = new AppPrefrences(activity);
		}

		public override void OnAttach(Context activity)
		{
			base.OnAttach(activity);
			// Throws InvalidCastException if the host is not a FragmentActivity; every navigation
			// and toast in the phone paths depends on this field.
			mActivity = (FragmentActivity)activity;
		}



		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}

		public override void OnResume()
		{
            // Passing ShowAdsLocation.None hides banners on this screen; the null-conditional
            // skips the call if no AdsManager exists yet.
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.None);
			base.OnResume();
			HomePageActivity.instance.SetActionBarTitle(activity.GetString(Resource.String.strSettings));
            // Runs on every resume, so rows reflect purchase flags changed on another screen, such
            // as the upgrade screen opened from this one.
            manageRemoveAdsSectionVisibility();
		}

		public override void OnPause()
		{
			// Raises the static cancel flag whenever the screen pauses; the flag is static, so it
			// is shared with every clsZipManager, and this class never sets it back to false.
			clsZipManager.ZipOperationCanceled = true;

			base.OnPause();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			_inflater = inflater;
			// attachToRoot is false because the fragment manager adds the returned view to the
			// container itself.
			View view = inflater.Inflate(Resource.Layout.Settings, container, false);

			Android.Graphics.Drawables.Drawable unwrappedDrawable = Android.Support.V4.Content.ContextCompat.GetDrawable(activity, Resource.Drawable.progress);
			// The filter multiplies the loaded progress drawable by red; without a mutate call,
			// drawables loaded from one resource share constant state.
			unwrappedDrawable.SetColorFilter(new PorterDuffColorFilter(Android.Graphics.Color.Red, Android.Graphics.PorterDuff.Mode.Multiply));

			//Pickup_Up Counter
			var buildPickUpCount = view.FindViewById<ImageView>(Resource.Id.Build_PickUpCount);
			var buildInvalidPin = view.FindViewById<ImageView>(Resource.Id.Build_InvalidPin);
			var buildHiddenFile = view.FindViewById<ImageView>(Resource.Id.Build_HiddenFile);
			var buildTimingPermission = view.FindViewById<ImageView>(Resource.Id.Build_TimingPermission);
			var buildMicAccess = view.FindViewById<ImageView>(Resource.Id.Build_MicAccess);
			var buildFaceVerification = view.FindViewById<ImageView>(Resource.Id.Build_FaceVerification);
			var buildClipBoard = view.FindViewById<ImageView>(Resource.Id.Build_ClipBoard);
			var buildDuressPin = view.FindViewById<ImageView>(Resource.Id.Build_DuressPin);
			var buildBackUp_Restore = view.FindViewById<ImageView>(Resource.Id.Build_BackUp_Restore);
			var buildPremierApps = view.FindViewById<ImageView>(Resource.Id.Build_PremierApps);
			var buildRateUs = view.FindViewById<ImageView>(Resource.Id.Build_RateUs);
			
			//Relative Layout
			var RelRemovePassCode = view.FindViewById<RelativeLayout>(Resource.Id.Rel_RemovePin);
			var RelSlideshow = view.FindViewById<RelativeLayout>(Resource.Id.Rel_Slideshow);
            var RelPremierApps = view.FindViewById<RelativeLayout>(Resource.Id.Rel_PremierApps);
			var RelSecurity = view.FindViewById<RelativeLayout>(Resource.Id.Rel_Security);
            var RelChangeStorage = view.FindViewById<RelativeLayout>(Resource.Id.Rel_ChangeStorage);
			RelRestoreInApp = view.FindViewById<RelativeLayout>(Resource.Id.Rel_RestoreInApp);
            var RelShare = view.FindViewById<RelativeLayout>(Resource.Id.Rel_Share);		

			relinappbackground = view.FindViewById<RelativeLayout>(Resource.Id.Rel_InAppBackground);
			var LnSettings = view.FindViewById<LinearLayout>(Resource.Id.LnSettings);
			viewSpaceAfterInapp = view.FindViewById<View>(Resource.Id.viewSpace1);

			txtUpgradeToPro = view.FindViewById<TextView>(Resource.Id.txtUpgradeinApp);
			RelRemoveAds = view.FindViewById<RelativeLayout>(Resource.Id.Rel_RemoveAds);
			line_bot_restoreInapp = view.FindViewById<View>(Resource.Id.line_bot_restoreInapp);

			var RelRateUs = view.FindViewById<RelativeLayout>(Resource.Id.Rel_RateUs);
			var txtVersion = view.FindViewById<TextView>(Resource.Id.txtVersion);
            line_top_changeStorage = view.FindViewById(Resource.Id.line_top_changestorage);
            line_bot_changeStorage = view.FindViewById(Resource.Id.line_bot_changestorage);
            space_top_changeStorage = view.FindViewById(Resource.Id.changestorage_space_top);

            // The change-storage row, its two divider lines and its spacer are all hidden, so the
            // click handler attached below cannot be reached through this layout.
            RelChangeStorage.Visibility = ViewStates.Gone;
            line_top_changeStorage.Visibility = ViewStates.Gone;
            line_bot_changeStorage.Visibility = ViewStates.Gone;
            space_top_changeStorage.Visibility = ViewStates.Gone;

            RelSecurity.Click += Relsecurity_Click;
            RelChangeStorage.Click += RelChangeStorage_Click;


			relinappbackground.Click += Relinappbackground_Click;
			RelRestoreInApp.Click += Relrestoreinapp_Click; ;
			RelRemoveAds.Click += RelRemoveAds_Click;
			RelShare.Click += Relshare_Click;


            switchDelAfterImport = view.FindViewById<Switch>(Resource.Id.switchDelAfterImport);
			// The listener is attached before Checked is set, so if the stored value differs from
			// the layout default, OnCheckedChanged fires and writes that same value back.
			switchDelAfterImport.SetOnCheckedChangeListener(this);
			switchDelAfterImport.Checked = AppPrefrences.DelAfterImport;

            switchClearClipboard = view.FindViewById<Switch>(Resource.Id.switchClearClipboard);
            switchClearClipboard.SetOnCheckedChangeListener(this);
            switchClearClipboard.Checked = AppPrefrences.ClearClipboard;

			txtback = view.FindViewById<TextView>(Resource.Id.txtBack);

			txtback.Click += (object sender, EventArgs e) =>
			{
                // Finishes the whole host activity, not just this fragment.
                Activity.Finish();
			};



			//P/u NUbmer
			bgShape = (GradientDrawable)buildPickUpCount.Background;
			// ParseColor returns a Color; the int cast picks the SetColor(int) overload.
			bgShape.SetColor((int)Android.Graphics.Color.ParseColor("#ff4c4c"));
			bgShape.SetStroke(1, Android.Graphics.Color.ParseColor("#ff4c4c"));
			buildPickUpCount.Background = bgShape;
			buildDuressPin.Background = bgShape;


			//icon_change_pin
			bgShape = (GradientDrawable)buildInvalidPin.Background;
			bgShape.SetColor((int)Android.Graphics.Color.ParseColor("#007aff"));
			bgShape.SetStroke(1, Android.Graphics.Color.ParseColor("#007aff"));
			buildInvalidPin.Background = bgShape;


			bgShape = (GradientDrawable)buildHiddenFile.Background;
			bgShape.SetColor((int)Android.Graphics.Color.ParseColor("#29b9f7"));
			bgShape.SetStroke(1, Android.Graphics.Color.ParseColor("#29b9f7"));
			buildHiddenFile.Background = bgShape;

            //Borders
			//Face
			bgShape = (GradientDrawable)buildTimingPermission.Background;
			bgShape.SetColor((int)Android.Graphics.Color.ParseColor("#8e8e93"));
			bgShape.SetStroke(1, Android.Graphics.Color.ParseColor("#8e8e93"));
            buildTimingPermission.Background = bgShape;
			buildFaceVerification.Background = bgShape;
			buildBackUp_Restore.Background = bgShape;
			buildClipBoard.Background = bgShape;



			//icon_premier
			bgShape = (GradientDrawable)buildPremierApps.Background;
			bgShape.SetColor((int)Android.Graphics.Color.ParseColor("#ff9500"));
			bgShape.SetStroke(1, Android.Graphics.Color.ParseColor("#ff9500"));
			buildPremierApps.Background = bgShape;

			//Rate Us
			bgShape = (GradientDrawable)buildRateUs.Background;
			bgShape.SetColor((int)Android.Graphics.Color.ParseColor("#11b634"));
			bgShape.SetStroke(1, Android.Graphics.Color.ParseColor("#11b634"));
			buildRateUs.Background = bgShape;

			// Hides the settings list before swapping in the slideshow screen; the back stack
			// entry lets Back return to this fragment.
			RelSlideshow.Click += (object sender, EventArgs e) =>
			{
				LnSettings.Visibility = ViewStates.Gone;						
                RelSlideshow.Visibility = ViewStates.Visible;

                mActivity.RunOnUiThread(() => { HomePageActivity.instance.ShowUpButton(true, 207, "OnCreateView"); });
				Android.Support.V4.App.FragmentTransaction transaction = Activity.SupportFragmentManager.BeginTransaction();
				transaction.Replace(Resource.Id.container_frame, new Settings.SlideshowFragment())
					.AddToBackStack(null);
				transaction.Commit();
			};

			RelRateUs.Click += (object sender, EventArgs e) =>
			{
                // The static alertBuilder is cleared before each popup request; the data-transfer
                // popup after a backup does the same.
                clsGeneralOperation.alertBuilder = null;
                clsGeneralOperation.ShowRateUsPopup(_inflater, activity, this);
			};


		    // The Build_MicAccess badge is driven by the Camera permission and only when a product
		    // was restored; otherwise it keeps the visibility set in the layout.
		    if(AppPrefrences.IsInAppProductRestored)
		    {
		        if (ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.Camera) != (int)Android.Content.PM.Permission.Granted)
		        {
		            buildMicAccess.Visibility = ViewStates.Visible;
		        }
		        else
		        {
		            buildMicAccess.Visibility = ViewStates.Gone;
		        }
		    }

            RelPremierApps.Click += (object sender, EventArgs e) =>
			{
				// Without a network a toast is shown and no activity starts; with one,
				// isMusicLibraryOpen is set before leaving the app, as the share row also does.
				if (HomePageActivity.instance.IsNetworkConnected())
				{
					HomePageActivity.instance.isMusicLibraryOpen = true;
                    Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(clsGeneralOperation.moreRVAppsUrl));
					StartActivity(intent);
				}
				else
					Toast.MakeText(mActivity, mActivity.GetString(Resource.String.strNoInternet), ToastLength.Short).Show();
			};
			
			// Backup flow: permission check, file count, zip on a worker thread, then a result
			// message. Each step that stops early returns without a message, except the empty
			// case.
			RelRemovePassCode.Click += async (sender, e) =>
			{
				// Runtime permissions exist only from API 23; on older versions the storage
				// permissions are granted at install and the check is skipped.
				if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
				{
					if (ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.WriteExternalStorage) != (int)Android.Content.PM.Permission.Granted ||
						ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.ReadExternalStorage) != (int)Android.Content.PM.Permission.Granted)
					{
                        // Tablets ask through HomePageActivity, phones through a
                        // PermissionFragment; both use request code 106 and request both storage
                        // permissions at once.
                        if(MainActivity.IsTablet)
                        {
                            HomePageActivity.instance.bthUpgradeNowClick(new string[] { Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage}, 106, true);
                        }
                        else
                        {
                            var f1 = new PermissionFragment();
                            Bundle arguments = new Bundle();
                            arguments.PutStringArray("permissions", new string[] { Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage }); // Put string array of permissions
                            arguments.PutInt("requestcode", 106); // Put your identified request code
                            arguments.PutBoolean("showRationale", true); // Put true ->show rationale, if you want to show a rationale for a permission
                            f1.Arguments = arguments;
                            mActivity.RunOnUiThread(() => { HomePageActivity.instance.ShowUpButton(true, 266, "OnCreateView"); });
                            var transaction = mActivity.SupportFragmentManager.BeginTransaction();
                            transaction.Replace(Resource.Id.container_frame, f1)
                                .AddToBackStack(null)
                                .Commit();
                        }
						// No backup runs on this tap, even if permission is granted later; the
						// user has to tap the row again.
						return;
					}
				}

				string appDir;

				try
				{
					appDir = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
					// Nested Path.Combine gives root/parentDir/fileName; for example root
					// "/storage/emulated/0", parent "A" and name "b.zip" give
					// "/storage/emulated/0/A/b.zip".
					string zipFilePath = Path.Combine(appDir, Path.Combine(clsGeneralOperation.zipBackupParentDir, clsGeneralOperation.zipBackupFileName));
                    GetCountOfAvailableFiles();
                    // GetCountOfAvailableFiles swallows its own errors, so a missing images root
                    // leaves all three counts at zero and lands here with the no-files toast.
                    if(availableImagesCount==0 && availableVideosCount==0 && availableNotesCount==0)
                    {
                        Toast.MakeText(mActivity, mActivity.Resources.GetString(Resource.String.strNoFileForExport), ToastLength.Short).Show();
                        return;
                    }

					objclsZipManager = new clsZipManager(_inflater, activity);
					// The progress dialog is created on the UI thread before the work starts.
					objclsZipManager.InitZipProgressDialog(true);

					// The await hands control back to the UI loop for 100 ms before the zip work
					// begins.
					await Task.Delay(100);
					// Task.Run blocks a pool thread on Join, not the UI thread, while the UI
					// thread awaits it; control comes back here only once the named zip thread has
					// ended.
					await Task.Run(() =>
					{
						_workerThread = new Thread(objclsZipManager.CreateBackupZipTask);
						_workerThread.Name = "Zip Saver thread";
						objclsZipManager.TestThread = _workerThread;
						_workerThread.Start(zipFilePath);
                        _workerThread.Join();
					});

                    // taskResult is read only after Join, so it holds the final value; a result
                    // other than these three shows nothing.
                    if (objclsZipManager.taskResult == ZipUnzipTaskResult.Success)
                    {
                        clsGeneralOperation.alertBuilder = null;
                        clsGeneralOperation.ShowDataTransferCompletedPopup(_inflater, activity, this, zipFilePath);
                    }
                    else if (objclsZipManager.taskResult == ZipUnzipTaskResult.Fail)
                    {
                        Toast.MakeText(mActivity, mActivity.Resources.GetString(Resource.String.BackupFailed), ToastLength.Short).Show();
                    }
                    else if (objclsZipManager.taskResult == ZipUnzipTaskResult.InsufficientStorage)
                    {
                        Toast.MakeText(mActivity, mActivity.Resources.GetString(Resource.String.msgFreeUpSpace), ToastLength.Short).Show();
                    }
				}
				catch (Exception  ex)
				{
                    
				}
			};




			// The version label is the localised strVersion word, a space, then the value from
			// GetVersion.
			var version = clsGeneralOperation.GetVersion(activity);

			txtVersion.Text = activity.Resources.GetString(Resource.String.strVersion) + " " +version;

			// Runs after the purchase-related views are found, so the null checks in
			// manageRemoveAdsSectionVisibility pass on first display.
			manageRemoveAdsSectionVisibility();
            return view;
		}

        /// <summary>
        /// Counts entries under each album's "original" folder for images, videos and notes below
        /// HomePageActivity.instance.RootPath. For example, two image albums whose originals hold 3
        /// and 0 entries give availableImagesCount 3. Every entry ListFiles returns is counted,
        /// whatever its type.
        /// </summary>
        public void GetCountOfAvailableFiles()
        {
            try
            {
                availableImagesCount = 0; availableVideosCount = 0; availableNotesCount = 0;

                string imagesParentPath = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.imagesRootDirName);
                string videoParentPath = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.videosRootDirName);
                string notesParentPath = Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.notesRootDirName);


                // GetDirectories throws if a root folder is missing; the catch below then leaves
                // that count and any not yet summed at zero.
                var imgDirs = System.IO.Directory.GetDirectories(imagesParentPath);
                var videoDirs = System.IO.Directory.GetDirectories(videoParentPath);
                var noteDirs = System.IO.Directory.GetDirectories(notesParentPath);

                foreach (var dir in imgDirs)
                {
                    var childFile = new Java.IO.File(System.IO.Path.Combine(dir, "original"));
                    var childFilesArray = childFile.ListFiles();
                    // Java's ListFiles returns null when the path is not a directory or cannot be
                    // read, so albums without an "original" folder add nothing.
                    if (childFilesArray != null)
                    {
                        availableImagesCount = availableImagesCount + childFilesArray.Length;
                    }
                }
                foreach (var dir in videoDirs)
                {
                    var childFile = new Java.IO.File(System.IO.Path.Combine(dir, "original"));
                    var childFilesArray = childFile.ListFiles();
                    if (childFilesArray != null)
                    {
                        availableVideosCount = availableVideosCount + childFilesArray.Length;
                    }
                }
                foreach (var dir in noteDirs)
                {
                    var childFile = new Java.IO.File(System.IO.Path.Combine(dir, "original"));
                    var childFilesArray = childFile.ListFiles();
                    if (childFilesArray != null)
                    {
                        availableNotesCount = availableNotesCount + childFilesArray.Length;
                    }
                }
            }
            catch(System.Exception ex)
            {
                
            }
        }

		/// <summary>
		/// Buys the remove-ads product. It shows a wait dialog, connects, then purchases; on
		/// success it refreshes the rows, sets IsRemoveAds and shows a toast. A failed connection
		/// shows the invalid-payment toast. inApp is created outside the try so that the finally
		/// block can always disconnect.
		/// </summary>
		private async void RelRemoveAds_Click(object sender, EventArgs e)
		{
			InAppOperations inApp = new InAppOperations();
			try
			{
			
				if (!HomePageActivity.instance.IsNetworkConnected())
				{
					Toast.MakeText(activity, Resources.GetString(Resource.String.strNoInternet), ToastLength.Short).Show();
				}
				else
				{
					// RunOnUiThread queues the dialog onto the UI thread; when the handler already
					// runs there, the dialog is shown at once.
					activity.RunOnUiThread(() => { CustomProgressDialog.ShowProgressDialog(activity, "", activity.GetString(Resource.String.strWaitPlaceInQueue), false); });
					var connected = await inApp.ConnectAsync();
					// The dialog is removed before the result is checked, so neither branch leaves
					// it on screen; the catch removes it again for the failure path.
					CustomProgressDialog.RemoveProgressDialog();
					if (connected)
					{
						var Restored = await inApp.PurchaseProductAsync(clsGeneralOperation.productId_RemoveAds);
						if (Restored)
						{
							instance?.manageRemoveAdsSectionVisibility();
							AppPrefrences.IsRemoveAds = true;
							Toast.MakeText(activity, GetString(Resource.String.RemoveAdsProductPurchased), ToastLength.Short).Show();
						}
					}
					else
					{
						Toast.MakeText(activity, GetString(Resource.String.InvalidPaymentMethod), ToastLength.Short).Show();
					}
				}
			}
			catch (System.Exception ex)
			{
				CustomProgressDialog.RemoveProgressDialog();
				string message = string.Empty;
				var purchaseException = ex as InAppBillingPurchaseException;
				// When the exception is not an InAppBillingPurchaseException the switch value is
				// null, no case matches, message stays empty and no toast appears.
				switch (purchaseException?.PurchaseError)
				{
					case PurchaseError.AppStoreUnavailable:
						message = Resources.GetString(Resource.String.AlreadyOwned);
						break;
					case PurchaseError.BillingUnavailable:
						message = Resources.GetString(Resource.String.AppStoreUnavailable);
						break;
					case PurchaseError.PaymentInvalid:
						message = Resources.GetString(Resource.String.BillingUnavailable);
						break;
					case PurchaseError.PaymentNotAllowed:
						message = Resources.GetString(Resource.String.GeneralError);
						break;
					case PurchaseError.InvalidProduct:
						message = Resources.GetString(Resource.String.InvalidProduct);
						break;
					// For AlreadyOwned it asks the store for existing purchases. If remove-ads is
					// among them, the preset message is dropped and a restore-success toast is
					// shown instead; if it is not, the preset message is shown.
					case PurchaseError.AlreadyOwned:
						message = Resources.GetString(Resource.String.ItemUnavailable);
						var purchasesitemUn = await inApp.GetPurchaseProductAsync();
						if (purchasesitemUn != null)
						{
							var itemfound = purchasesitemUn.Any(p => p.ProductId == clsGeneralOperation.productId_RemoveAds);
							if (itemfound)
							{
								message = string.Empty;
								AppPrefrences.IsRemoveAds = true;
								Toast.MakeText(activity, Resources.GetString(Resource.String.RestoreSuceessfulMsg), ToastLength.Short).Show();
								instance?.manageRemoveAdsSectionVisibility();
							}
						}
						break;
					// These errors leave message empty, so the user sees no toast.
					case PurchaseError.DeveloperError:
						break;
					case PurchaseError.ItemUnavailable:
						break;
					case PurchaseError.GeneralError:
						break;
					case PurchaseError.UserCancelled:
						break;
				}
				if (!String.IsNullOrWhiteSpace(message))
				{
					Toast.MakeText(activity, message, ToastLength.Short).Show();
				}
			}
			finally
			{
				// Runs after success, failure and the offline path alike, so DisconnectAsync is
				// also called when ConnectAsync never ran.
				await inApp.DisconnectAsync();
			}
		}


		/// <summary>
		/// Marked async but awaits nothing, so it runs synchronously; it sends a text/plain share
		/// with the app name as subject and the message plus photoVaultUri as body, through a
		/// chooser.
		/// </summary>
		private async void Relshare_Click(object sender, EventArgs e)
		{
			if (HomePageActivity.instance.IsNetworkConnected())
			{
                HomePageActivity.instance.isMusicLibraryOpen = true;
				Intent sharingIntent = new Intent(Intent.ActionSend);
				sharingIntent.SetType("text/plain");
				string shareBody = mActivity.GetString(Resource.String.ShareMsgContent) + " " + clsGeneralOperation.photoVaultUri;
				sharingIntent.PutExtra(Intent.ExtraSubject, mActivity.GetString(Resource.String.strAppName));
				sharingIntent.PutExtra(Intent.ExtraText, shareBody);
				StartActivity(Intent.CreateChooser(sharingIntent, mActivity.GetString(Resource.String.strShareVia)));
			}
			else
				Toast.MakeText(mActivity, mActivity.GetString(Resource.String.strNoInternet), ToastLength.Short).Show();
		}

		/// <summary>
		/// Restores earlier purchases. Offline gives a toast; an already-restored account gives a
		/// toast and returns early, which skips the final refresh. Otherwise it connects and
		/// queries the purchases.
		/// </summary>
		private async void Relrestoreinapp_Click(object sender, EventArgs e)
		{
			try
			{
				
				InAppOperations inApp = new InAppOperations();
				if (!HomePageActivity.instance.IsNetworkConnected())
				{
					Toast.MakeText(activity, activity.GetString(Resource.String.strNoInternet), ToastLength.Short).Show();
				}
				else if (AppPrefrences.IsInAppProductRestored)
				{
					Toast.MakeText(activity, Resource.String.RestoreAlertAlreadyRestored, ToastLength.Short).Show();
					return;
				}
				else
				{
					CustomProgressDialog.ShowProgressDialog(activity, "", activity.GetString(Resource.String.strWaitPlaceInQueue), false);
					var connected = await inApp.ConnectAsync();
					CustomProgressDialog.RemoveProgressDialog();
					if (connected)
					{
						bool ifRestored_Pro = false;
						bool ifRestored_RemoveAds = false;
						var purchases = await inApp.GetPurchaseProductAsync();
						if (purchases != null)
						{
							// The pro product is checked first, so an account owning both products
							// takes the pro branch, which also sets IsRemoveAds. A null purchase
							// list sets neither flag and shows no toast.
							if (purchases.Where(p => p.ProductId == clsGeneralOperation.productId).FirstOrDefault() != null)
							{
								ifRestored_Pro = true;
							}
							else if (purchases.Where(p => p.ProductId == clsGeneralOperation.productId_RemoveAds).FirstOrDefault() != null)
							{
								ifRestored_RemoveAds = true;
							}
							else
							{
								//No products found for this account
								Toast.MakeText(activity, Resource.String.RestoreAlertNotRestored, ToastLength.Short).Show();
							}
						}

						if (ifRestored_Pro)
						{
							// The rows are refreshed before the flags change, and the refresh at
							// the end of the method runs again once they are set.
							manageRemoveAdsSectionVisibility();
							IsManuallyRestoreInApp = true;
							AppPrefrences.IsInAppProductRestored = true;
							AppPrefrences.IsRemoveAds = true;
							Toast.MakeText(activity, Resource.String.RestoreSuceessfulMsg, ToastLength.Short).Show();
                           

                            // After a pro restore, Camera permission is requested with code 104:
                            // always through HomePageActivity on tablets, but on phones only from
                            // API 23 and when it is not yet granted.
                            if(MainActivity.IsTablet)
                            {
                                HomePageActivity.instance.bthUpgradeNowClick(new string[] { Android.Manifest.Permission.Camera }, 104, true);
                            }
                            else
                            {
                                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M && ContextCompat.CheckSelfPermission(mActivity, Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted)
                                {
                                    var f1 = new PermissionFragment();
                                    Bundle arguments = new Bundle();
                                    arguments.PutStringArray("permissions", new string[] { Android.Manifest.Permission.Camera }); // Put string array of permissions
                                    arguments.PutInt("requestcode", 104); // Put your identified request code
                                    arguments.PutBoolean("showRationale", true); // Put true ->show rationale, if you want to show a rationale for a permission
                                    f1.Arguments = arguments;
                                    mActivity.RunOnUiThread(() => { HomePageActivity.instance.ShowUpButton(true, 591, "Relrestoreinapp_Click"); });
                                    var transaction = mActivity.SupportFragmentManager.BeginTransaction();
                                    transaction.Replace(Resource.Id.container_frame, f1)
                                        .AddToBackStack(null)
                                        .Commit();
                                }
                            }
						}
						else if (ifRestored_RemoveAds)
						{
							manageRemoveAdsSectionVisibility();
							AppPrefrences.IsRemoveAds = true;
							Toast.MakeText(activity, Resource.String.RestoreSuceessfulMsg, ToastLength.Short).Show();
						}
					}
				}
			}
			catch (System.Exception ex)
			{


			}

			// Reached after the offline path, after every connected path and after a swallowed
			// exception, but not after the already-restored return.
			manageRemoveAdsSectionVisibility();
		}

		private void Relinappbackground_Click(object sender, EventArgs e)
		{
			// Opens the upgrade screen through the host activity, which handles the purchase
			// itself.
			HomePageActivity.instance.ShowUpgradeProScreen();
		}

        private void RelChangeStorage_Click(object sender, EventArgs e)
        {
            mActivity.RunOnUiThread(() => { HomePageActivity.instance.ShowUpButton(true, 622, "RelChangeStorage_Click"); });
            Android.Support.V4.App.FragmentTransaction transaction = Activity.SupportFragmentManager.BeginTransaction();
            // Opens the storage chooser in the shared container with a back stack entry; the row
            // that calls this is hidden in OnCreateView.
            transaction.Replace(Resource.Id.container_frame, new Settings.ChooseStorageFragment())
                .AddToBackStack(null);
            transaction.Commit();
        }

		/// <summary>
		/// base.OnDestroy runs first; then the last shape bgShape points to, the rate-us one, gets
		/// a white fill and grey stroke and its managed wrapper is disposed.
		/// </summary>
		public override void OnDestroy()
		{
			base.OnDestroy();

			bgShape?.SetColor(Android.Graphics.Color.White);
			bgShape?.SetStroke(1, Android.Graphics.Color.ParseColor("#c7c9cb"));
			bgShape?.Dispose();
		}

		private void Relsecurity_Click(object sender, EventArgs e)
		{
			mActivity.RunOnUiThread(() => { HomePageActivity.instance.ShowUpButton(true, 640, "Relsecurity_Click"); });
			Android.Support.V4.App.FragmentTransaction transaction = Activity.SupportFragmentManager.BeginTransaction();
			// The tag lets other code find this screen with
			// FindFragmentByTag("SettingsSecurityFragment").
			transaction.Replace(Resource.Id.container_frame, new Settings.SettingsSecurityFragment(), "SettingsSecurityFragment")
				.AddToBackStack(null);
			transaction.Commit();
		}


		/// <summary>
		/// Dispatches by view id; any other compound button that reaches this listener is ignored.
		/// </summary>
		public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            if (Resource.Id.switchDelAfterImport == buttonView.Id)
            {
                AppPrefrences.DelAfterImport = isChecked;
            }
            else if (Resource.Id.switchClearClipboard == buttonView.Id)
            {
                AppPrefrences.ClearClipboard = isChecked;
            }
		}

		/// <summary>
		/// Turns the purchase and ad flags into UI. With pro restored or purchased, the upgrade row
		/// and remove-ads row are hidden and a spacer is shown. Remove-ads shows only when it is
		/// not owned and banner or interstitial ads are enabled. Each view is null-checked because
		/// this can run from billing handlers before the views exist.
		/// </summary>
		public void manageRemoveAdsSectionVisibility()
		{
			try
			{
				if (line_bot_restoreInapp != null && RelRemoveAds != null)
				{
					if (AppPrefrences.IsInAppProductRestored || AppPrefrences.IsInAppProductPurchased)
					{
						if (relinappbackground != null && viewSpaceAfterInapp != null)
						{
							relinappbackground.Visibility = ViewStates.Gone;
							viewSpaceAfterInapp.Visibility = ViewStates.Visible;
						}
						line_bot_restoreInapp.Visibility = ViewStates.Gone;
						RelRemoveAds.Visibility = ViewStates.Gone;

					}
					else if (!AppPrefrences.IsRemoveAds && (AppPrefrences.ads_is_enable_banner || AppPrefrences.ads_is_enable_interstitial))
					{
						line_bot_restoreInapp.Visibility = ViewStates.Visible;
						RelRemoveAds.Visibility = ViewStates.Visible;
					}
					else
					{
						line_bot_restoreInapp.Visibility = ViewStates.Gone;
						RelRemoveAds.Visibility = ViewStates.Gone;
					}
				}

				if (txtUpgradeToPro != null)
				{
					// The label reads strProductPurchased both when remove-ads is owned and when
					// no ad type is enabled; only an enabled ad type without the purchase gives
					// strRemoveAds.
					if (AppPrefrences.IsRemoveAds)
					{
						txtUpgradeToPro.Text = Resources.GetString(Resource.String.strProductPurchased);
					}
					else if (AppPrefrences.ads_is_enable_banner || AppPrefrences.ads_is_enable_interstitial)
					{
						txtUpgradeToPro.Text = Resources.GetString(Resource.String.strRemoveAds);
					}
					else
					{
						txtUpgradeToPro.Text = Resources.GetString(Resource.String.strProductPurchased);
					}
				}
			}
			catch (Exception ex)
			{

			}
		}
	}
}
