/*
 * Android screen that offers one in-app product, identified by clsGeneralOperation.productId, and
 * handles its purchase or restore. The OK button connects through InAppOperations, buys the
 * product, and sets AppPrefrences flags. It then either shows a confirmation dialog, asks for
 * camera permission through a PermissionFragment placed in frameContainer, or finishes. If the
 * product is already owned, the restore path sets the same flags without the dialog. The
 * isOnBackPressed flag marks an intended exit, and OnStop reads it: leaving any other way finishes
 * this screen along with HomePageActivity and MainActivity, while a screen turning off starts
 * MainActivity. OnActivityResult hands billing results back to the plugin.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Plugin.CurrentActivity;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;

using SecureCalcAndroid.Classes;
using Android.Content;
using SecureCalcAndroid.Fragments;
using Android.Net;
using Com.Bumptech.Glide.Request;
using Com.Bumptech.Glide.Load.Engine;
using Android.Transitions;
using Android.Support.V4.Content;
using Android.Support.V4.App;

namespace SecureCalcAndroid
{
    /// <summary>
    /// Locked to portrait; the label is only the activity title.
    /// </summary>
    [Activity(Label = "InAppPurchaseActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class InAppPurchaseActivity : AppCompatActivity
    {
        /// <summary>
        /// Static handle to the latest created instance, assigned in OnCreate, so other classes can
        /// reach this screen.
        /// </summary>
        public static InAppPurchaseActivity instance;
        AppPrefrences ap;
        /// <summary>
        /// True while the screen is open or being left on purpose; OnStop sets it false when it
        /// leaves for another reason.
        /// </summary>
        public bool isSettingOpen;

        LinearLayout LnInApp;
        FrameLayout frameContainer;
        /// <summary>
        /// Reset to false once a purchase or restore succeeds; it is not set to true anywhere in
        /// this class.
        /// </summary>
        public bool HasGoneTobackground = false;

        /// <summary>
        /// Guards the OnStop logic so it runs once per instance; only the screen-off branch resets
        /// it.
        /// </summary>
        bool isOnStopCalled;
        /// <summary>
        /// Marks an intended exit (no-thanks, back, buy, or a finished permission flow) so OnStop
        /// does not close the other activities.
        /// </summary>
        bool isOnBackPressed;

        bool ifAlreadyPurchased;
        bool ifPurchasedSuccess;
        public bool isScreenOn = true;
        InAppOperations inApp;
        LayoutInflater _inflater;

        bool IsInAppClicked = false;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                SetContentView(Resource.Layout.inapp_purchase);

                clsGeneralOperation.printErrorLog("=============== Inapp OnCreate", "SecretPhotoVault");



                // Transitions exist from API 21; clearing the enter transition makes this screen
                // appear without animation.
                if ((int)Build.VERSION.SdkInt >= 21) { Window.EnterTransition = null; };
                // Removes any progress dialog left open by the previous screen.
                CustomProgressDialog.RemoveProgressDialog();
                instance = this;
                ap = new AppPrefrences(this);
                Window.AddFlags(WindowManagerFlags.LayoutInScreen);

                var gobackImage = FindViewById<ImageView>(Resource.Id.brandImageHome);
                Glide.With(this).Load(Resource.Drawable.ic_inapp).Apply(new RequestOptions().InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(gobackImage);

                Button btnok = FindViewById<Button>(Resource.Id.btnok);
                TextView txtno = FindViewById<TextView>(Resource.Id.txtnoathftthanks);
                LnInApp = FindViewById<LinearLayout>(Resource.Id.LnInApp);
                frameContainer = FindViewById<FrameLayout>(Resource.Id.frameContainer);
                btnok.Click += Btnok_ClickAsync;
                txtno.Click += Txtno_Click;
                isSettingOpen = true;
                // Registers this activity with the CurrentActivity plugin, which the billing
                // plugin uses to find the activity that launches the purchase flow.
                CrossCurrentActivity.Current.Init(this, savedInstanceState);
                CrossCurrentActivity.Current.Activity = this;
                TextView txt1 = FindViewById<TextView>(Resource.Id.txt1);
                TextView txt2 = FindViewById<TextView>(Resource.Id.txt2);

                Android.Graphics.Typeface typefaceLight = Android.Graphics.Typeface.CreateFromAsset(Assets, "fonts/roboto_light.ttf");
                Android.Graphics.Typeface typeface = Android.Graphics.Typeface.CreateFromAsset(Assets, "fonts/roboto_black.ttf");
                Android.Graphics.Typeface typefaceRegular = Android.Graphics.Typeface.CreateFromAsset(Assets, "fonts/roboto_regular.ttf");
                txtno.SetTypeface(typefaceLight, Android.Graphics.TypefaceStyle.Normal);
                txt1.SetTypeface(typeface, Android.Graphics.TypefaceStyle.Normal);
                txt2.SetTypeface(typefaceRegular, Android.Graphics.TypefaceStyle.Normal);
                btnok.SetTypeface(typeface, Android.Graphics.TypefaceStyle.Normal);

                // Created last, after the current activity is registered, so billing calls made
                // from the button have an activity to work with.
                inApp = new InAppOperations(this);
            }
            catch (Exception ex)
            {
            }
        }
        protected override void OnResume()
        {
            Window.ClearFlags(WindowManagerFlags.Secure);//to enable screenshot and screen recoeding from other app or activity

            base.OnResume();

            // Copies the shared encryption key into AppPrefrences.TestKey each time the screen
            // resumes.
            AppPrefrences.TestKey = clsGeneralOperation.encryptionKey;

            clsGeneralOperation.printErrorLog("=============== Inapp OnResume", "SecretPhotoVault");

        }

        void Txtno_Click(object sender, EventArgs e)
        {

            // Setting this before Finish means the OnStop that follows skips its branch that
            // closes the other activities.
            isOnBackPressed = true;
            isSettingOpen = true;
            Finish();
            OverridePendingTransition(0, 0);//for removing animation while back to preview activity
        }
        protected override void OnStart()
        {
            base.OnStart();

            clsGeneralOperation.printErrorLog("=============== Inapp OnStart", "SecretPhotoVault");
        }

        protected override void OnPause()
        {
            base.OnPause();

            clsGeneralOperation.printErrorLog("=============== Inapp OnPause", "SecretPhotoVault");
        }

        protected override void OnDestroy()
        {
            clsGeneralOperation.printErrorLog("=============== Inapp OnDestroy", "SecretPhotoVault");

            base.OnDestroy();
        }

        protected override void OnStop()
        {
            base.OnStop();


            try
            {
                clsGeneralOperation.printErrorLog("=============== Inapp OnStop", "SecretPhotoVault");


                // A first stop runs this block; later stops do nothing unless the screen-off
                // branch below has reset the guard.
                if (!isOnStopCalled)
                {
                    isOnStopCalled = true;
                    PowerManager powerMgr = (PowerManager)this.GetSystemService("power");



                    // IsInteractive is available from API 20; older devices fall back to
                    // IsScreenOn.
                    if ((int)Build.VERSION.SdkInt >= 20)
                    {
                        isScreenOn = powerMgr.IsInteractive;
                    }
                    else
                    {
                        isScreenOn = powerMgr.IsScreenOn;
                    }

                    clsGeneralOperation.printErrorLog(" ============= isOnBackPressed1", "SecretPhotoVault");
                    // Screen turned off while this screen was showing: start MainActivity and
                    // re-arm the guard so the next stop is handled again.
                    if (!isScreenOn)
                    {
                        clsGeneralOperation.printErrorLog(" ================ isScreenOn = false", "SecretPhotoVault");

                        isSettingOpen = false;
                        Intent intent = new Intent(this, typeof(MainActivity));
                        this.StartActivity(intent);
                        isOnStopCalled = false;
                    }


                    else if (!isOnBackPressed)
                    {
                        clsGeneralOperation.printErrorLog("============= isOnBackPressed2", "SecretPhotoVault");
                        isSettingOpen = false;
                        Finish();

                        if (HomePageActivity.instance != null)
                        {
                            HomePageActivity.instance.Finish();
                        }
                        if (MainActivity.instance != null)
                        {
                            MainActivity.instance.Finish();
                        }
                    }
                }
            }


            catch (Exception ex)
            {

            }

        }


        private async void Disconnect()
        {
            await inApp.DisconnectAsync();
        }



        /// <summary>
        /// The base call finishes the activity; the flags set after it still take effect before
        /// OnStop runs.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            isSettingOpen = true;
            isOnBackPressed = true;
            OverridePendingTransition(0, 0);
        }

        /// <summary>
        /// Runs the whole purchase flow. It checks the network, connects, and tries the purchase,
        /// then either shows success or checks existing purchases. Billing exceptions become a log
        /// message, and the finally block always disconnects.
        /// </summary>
        private async void Btnok_ClickAsync(object sender, System.EventArgs e)
        {
            try
            {
                if (HomePageActivity.instance.IsNetworkConnected() == false)
                {
                    Toast.MakeText(this, Resources.GetString(Resource.String.nocnctn), ToastLength.Short).Show();
                    return;
                }

                // The progress dialog covers only the connect call and is removed before the
                // purchase UI opens.
                CustomProgressDialog.ShowProgressDialog(this, "", "Connecting...", false);
                var connected = await inApp.ConnectAsync();
                CustomProgressDialog.RemoveProgressDialog();
                if (connected)
                {
                    // The Play purchase screen covers this activity and triggers OnStop, so
                    // marking an intended exit here keeps OnStop from finishing everything.
                    isOnBackPressed = true;

                    IsInAppClicked = true;
                    ifPurchasedSuccess = await inApp.PurchaseProductAsync(clsGeneralOperation.productId);
                    if (ifPurchasedSuccess)
                    {
                        // Purchase succeeded: both the purchased and restored flags are set before
                        // the success dialog is built.
                        AppPrefrences.IsInAppProductPurchased = true;
                        AppPrefrences.IsInAppProductRestored = true;

                        _inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);//buyProAlertView
                        View view1 = (View)_inflater.Inflate(Resource.Layout.buyProAlertView, null);
                        var builder1 = new Android.Support.V7.App.AlertDialog.Builder(this, Resource.Style.MyAlertDialogTheme).Create();
                        builder1.SetView(view1);
                        builder1.SetCanceledOnTouchOutside(false);
                        builder1.Window.RequestFeature(WindowFeatures.NoTitle);


                        var gobackImage1 = view1.FindViewById<ImageView>(Resource.Id.brandImageHome);
                        Glide.With(this).Load(Resource.Drawable.ic_donate).Apply(new RequestOptions().InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(gobackImage1);


                        var BottomAdViewLl1 = view1.FindViewById<LinearLayout>(Resource.Id.BottomAdViewLl);

                        // The dialog's ad bar uses the ad state from before this purchase.
                        // Example: with IsRemoveAds false and banner ads enabled, the bar is
                        // visible; only after that is IsRemoveAds set true.
                        if (AppPrefrences.IsRemoveAds)
                        {
                            BottomAdViewLl1.Visibility = ViewStates.Gone;
                        }
                        else if (AppPrefrences.ads_is_enable_banner || AppPrefrences.ads_is_enable_interstitial)
                        {
                            BottomAdViewLl1.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            BottomAdViewLl1.Visibility = ViewStates.Gone;
                        }
                        AppPrefrences.IsRemoveAds = true;

                        Button btnok1 = view1.FindViewById<Button>(Resource.Id.btnok);
                        // Closing the success dialog swaps the offer layout for the fragment
                        // container, then either asks for camera permission or finishes.
                        btnok1.Click += (a, b) =>
                        {
                            builder1.Dismiss();

                            frameContainer.Visibility = ViewStates.Visible;
                            LnInApp.Visibility = ViewStates.Gone;
                            HasGoneTobackground = false;

                            // Runtime permission checks apply from API 23; on older versions, or
                            // if the camera is already granted, the screen just finishes.
                            if (Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted)
                            {
                                PermissionFragment fragment = new PermissionFragment(IsFromActivity.InAppPurchaseActivity);
                                Bundle bundle = new Bundle();
                                bundle.PutStringArray("permissions", new[] { Android.Manifest.Permission.Camera});
                                // 104 is the request code that OnRequestPermissionsResult waits
                                // for.
                                bundle.PutInt("requestcode", 104);
                                bundle.PutBoolean("showRationale", true);
                                fragment.Arguments = bundle;
                                Android.Support.V4.App.FragmentTransaction trans = this.SupportFragmentManager.BeginTransaction();
                                // Added to the back stack, so back first pops the permission
                                // fragment.
                                trans.Replace(Resource.Id.frameContainer, fragment).AddToBackStack(null).Commit();
                            
                            }
                            else
                            {
                                Finish();
                            }


                        };
                        // Touches outside cannot dismiss the dialog, so cancelling it (for example
                        // with back) ends the screen as an intended exit.
                        builder1.CancelEvent += (a, b) =>
                             {
                                 isOnBackPressed = true;
                                 Finish();

                             };
                        builder1.Show();

                        return;
                    }


                    // Reached when the purchase returns false without throwing; both outcomes of
                    // this check end the method, and finally disconnects.
                    var existingPurchases = await inApp.GetPurchaseProductAsync();
                    if (existingPurchases != null && existingPurchases.Any(p => p.ProductId == clsGeneralOperation.productId))
                    {
                        return;
                    }
                }
                else
                {
                    Toast.MakeText(this, "Error in connecting to play store", ToastLength.Short).Show();
                    return;
                }
            }
            catch (Exception ex)
            {
                CustomProgressDialog.RemoveProgressDialog();

                string message = string.Empty;
                var exn = ex as InAppBillingPurchaseException;
                // The switch sees null for any exception that is not an
                // InAppBillingPurchaseException, so those fall to the default message.
                switch (exn?.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        message = "Currently the play store seems to be unavailble. Try again later.";
                        break;
                    case PurchaseError.BillingUnavailable:
                        message = "Billing seems to be unavailable, please try again later.";
                        break;
                    case PurchaseError.PaymentInvalid:
                        message = "Payment seems to be invalid, please try again.";
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        message = "Payment does not seem to be enabled/allowed, please try again.";
                        break;
                    case PurchaseError.InvalidProduct:
                        message = "Invalid product";
                        break;
                    // Already owned: if the purchase list holds the product, treat it as a
                    // restore. The restore sets the flags and runs the same permission-or-finish
                    // step as a purchase, without the success dialog.
                    case PurchaseError.AlreadyOwned:
                        message = "Already Owned";
                        bool ifProductRestored = false;
                        var existingPurchases = await inApp.GetPurchaseProductAsync();
                        if (existingPurchases != null)
                        {
                            if (existingPurchases.Any(p => p.ProductId == clsGeneralOperation.productId))
                                ifProductRestored = true;
                        }

                        if (ifProductRestored)
                        {
                            AppPrefrences.IsInAppProductRestored = true;
                            AppPrefrences.IsRemoveAds = true;
                            Toast.MakeText(this, "Restore Successful!", ToastLength.Short).Show();
                            frameContainer.Visibility = ViewStates.Visible;
                            LnInApp.Visibility = ViewStates.Gone;
                            HasGoneTobackground = false;

                            if (Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted)
                            {
                                PermissionFragment fragment = new PermissionFragment(IsFromActivity.InAppPurchaseActivity);
                                Bundle bundle = new Bundle();
                                bundle.PutStringArray("permissions", new[] { Android.Manifest.Permission.Camera});
                                bundle.PutInt("requestcode", 104);
                                bundle.PutBoolean("showRationale", true);
                                fragment.Arguments = bundle;
                                Android.Support.V4.App.FragmentTransaction trans = this.SupportFragmentManager.BeginTransaction();
                                // Unlike the purchase path, this fragment is not added to the back
                                // stack and is committed with state loss allowed.
                                trans.Replace(Resource.Id.frameContainer, fragment).CommitAllowingStateLoss();
                   
                            }
                            else
                            {
                                // Camera already granted or not needed: leave as an intended exit
                                // so OnStop does not close the other screens.
                                isOnBackPressed = true;
                                Finish();
                            }
                        }
                        break;
                    case PurchaseError.DeveloperError:
                        message = " Developer Error";
                        break;
                    case PurchaseError.GeneralError:
                        message = " GeneralError";
                        break;
                    case PurchaseError.ItemUnavailable:
                        message = "Item Unavailable";
                        break;
                    case PurchaseError.NotOwned:
                        message = "Not Owned";
                        break;
                    case PurchaseError.ProductRequestFailed:
                        message = " Product Request Failed";
                        break;
                    case PurchaseError.RestoreFailed:
                        message = "Restore Failed";
                        break;
                    case PurchaseError.ServiceUnavailable:
                        message = "Service Unavailable";
                        break;
                    case PurchaseError.UserCancelled:
                        message = "User Cancelled";
                        break;
                    default:
                        message = "Error occured. Please try again later.";
                        break;

                }

                if (string.IsNullOrWhiteSpace(message))
                    return;

                // Billing errors are only written to the log; no toast is shown for them.
                clsGeneralOperation.printErrorLog("==================== Inapp Error : " + message, "SecretPhotoVault");

            }
            finally
            {
                // Runs on every exit from the try, including the early returns, so the billing
                // connection is closed after each click.
                await inApp.DisconnectAsync();
            }

        }
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            clsGeneralOperation.printErrorLog("========================= Inside OnActivityResult", "SecretPhotoVault");

            clsGeneralOperation.printErrorLog("=============== Inapp Inside OnActivityResult", "SecretPhotoVault");


            // Passes the purchase flow's result back to the billing plugin so the pending
            // PurchaseProductAsync call can complete.
            Plugin.InAppBilling.InAppBillingImplementation.HandleActivityResult(requestCode, resultCode, data);

            clsGeneralOperation.printErrorLog("=============== Inapp Inside OnActivityResult1", "SecretPhotoVault");

        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                // Matches the request code that PermissionFragment was given; only the camera
                // permission is requested, so the first result is the only one checked.
                if (requestCode == 104)
                {
                    // An empty result array throws here and lands in the catch, leaving the screen
                    // open.
                    if (grantResults[0] == Permission.Granted)
                    {
                        isOnBackPressed = true;
                        Finish();
                    }
                    else
                    {
                        // After a denial, a false rationale result is taken to mean the user will
                        // not be asked again, so the app's system settings page is opened instead.
                        bool shouldShowRational = ShouldShowRequestPermissionRationale(Android.Manifest.Permission.Camera);
                        if (!shouldShowRational)
                        {
                            Intent intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
                            // The "package" URI built from this app's package name points the
                            // settings screen at this app's details page.
                            var uri = Android.Net.Uri.FromParts("package", this.PackageName, null);
                            intent.SetData(uri);
                            StartActivityForResult(intent, 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
