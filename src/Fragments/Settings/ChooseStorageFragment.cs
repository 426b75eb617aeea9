/*
 * Lets the user move the app's stored data between the device's own storage and a secondary
 * external volume such as an SD card. OnCreateView inflates the screen, marks the current choice
 * from AppPrefrences.IfSavedInExternalStorage, and builds one Yes/No confirmation dialog that both
 * options share. Tapping the option that is not current installs that dialog's confirm handler.
 * The handler checks free space on the target against the size of the current RootPath tree plus a
 * 50 MB margin, then awaits ExportToSdCard and, on success, updates the stored flag and RootPath
 * on both HomePageActivity and AppPrefrences. When space is short, ShowNoStoragePopUp offers a
 * route to the storage settings; unless an exception is thrown, the screen closes after either
 * outcome.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Java.IO;
using SecureCalcAndroid.Classes;
using Environment = Android.OS.Environment;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace SecureCalcAndroid.Fragments.Settings
{
    public class ChooseStorageFragment : BackHandledFragment
    {
        /// <summary>
        /// Preferences wrapper built in OnCreate from the hosting activity.
        /// </summary>
        private AppPrefrences ap;
        /// <summary>
        /// Host set in OnCreate; the dialogs in OnCreateView and ShowNoStoragePopUp are built on
        /// it, so OnCreate must run before them.
        /// </summary>
        private Activity activity;
        private LayoutInflater _inflater;
        /// <summary>
        /// Set in OnAttach; ShowNoStoragePopUp reads its PackageName to build the settings URI.
        /// </summary>
        protected FragmentActivity mActivity;

        public override string TagText => string.Empty;

        public override bool OnBackPressed => false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Context as Activity;
            ap = new AppPrefrences(activity);
        }

        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            // The cast throws InvalidCastException if the host is not a FragmentActivity.
            mActivity = (FragmentActivity)activity;
        }

        public override void OnResume()
        {
            // ShowAdsLocation.None is passed so banner ads are managed as hidden while this screen
            // is in front.
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.None);

            base.OnResume();
            HomePageActivity.instance.SetActionBarTitle("Change Storage");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.ChooseStorageFragment, container, false);
            TextView tvBack = v.FindViewById<TextView>(Resource.Id.tvBack);
            // Pops this fragment off the back stack at once rather than scheduling the pop.
            tvBack.Click += (s, e) =>
            {
                Activity.SupportFragmentManager.PopBackStackImmediate();
            };

            LinearLayout llExternalLayout = v.FindViewById<LinearLayout>(Resource.Id.llExternalLayout);
            LinearLayout llInternalLayout = v.FindViewById<LinearLayout>(Resource.Id.llInternalLayout);
            ImageView imgInternal = v.FindViewById<ImageView>(Resource.Id.imgInternal);
            ImageView imgExternal = v.FindViewById<ImageView>(Resource.Id.imgExternal);

            // Each of the two images gets the opposite drawable of the other, chosen by the stored
            // flag, so exactly one appears checked.
            if (AppPrefrences.IfSavedInExternalStorage)
            {
                imgExternal.SetBackgroundResource(Resource.Drawable.RadioButton);
                imgInternal.SetBackgroundResource(Resource.Drawable.RadioButtonChecked);
            }
            else
            {
                imgInternal.SetBackgroundResource(Resource.Drawable.RadioButton);
                imgExternal.SetBackgroundResource(Resource.Drawable.RadioButtonChecked);
            }

            // The inflater is kept in a field and fetched again in ShowNoStoragePopUp; the layout
            // is inflated with no parent because the dialog becomes its container.
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            var layout = _inflater.Inflate(Resource.Layout.InputPopLayout, null);
            // One dialog is built per view and reused by both storage options; only its label text
            // and confirm handler change between taps.
            AlertDialog builder1 = new AlertDialog.Builder(activity).Create();
            builder1.SetView(layout);
            builder1.SetCanceledOnTouchOutside(false);
            TextView label = layout.FindViewById<TextView>(Resource.Id.lblTitle);
            Button btnConfirm = layout.FindViewById<Button>(Resource.Id.btnConfirm);
            Button btnCancel = layout.FindViewById<Button>(Resource.Id.btnCancel);
            EditText etInputNo = layout.FindViewById<EditText>(Resource.Id.etInputNo);
            ImageView imgSuccess = layout.FindViewById<ImageView>(Resource.Id.imgSuccess);
            builder1.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            // -1 is MATCH_PARENT, so the transparent window fills the screen in both directions
            // and the layout draws its own popup.
            builder1.Window.SetLayout(-1, -1);
            // The input field is not needed for a yes/no question, so it is removed from layout
            // instead of merely hidden.
            etInputNo.Visibility = ViewStates.Gone;
            btnConfirm.Text = "Yes";
            btnCancel.Text = "No";
            imgSuccess.SetBackgroundResource(Resource.Drawable.ic_Info);
            btnCancel.Click += (s, e) =>
            {
                builder1.Dismiss();
            };

            // Shared by both click handlers so each tap can detach the previous confirm action
            // before attaching its own; without the -= the confirm button would run every handler
            // attached so far. Removing a null handler the first time is harmless.
            EventHandler confirmHandler = null;

            // Queried once when the view is created. Index 0 is the primary volume and later
            // entries are secondary volumes; an entry is null when that volume is not currently
            // available.
            Java.IO.File[] files = Android.App.Application.Context.GetExternalFilesDirs(null);
            llExternalLayout.Click += (s, e) =>
            {
                try
                {
                    // Does nothing when data is already external, so tapping the current choice
                    // has no effect.
                    if (!AppPrefrences.IfSavedInExternalStorage)
                    {
                        string state = Environment.ExternalStorageState;
                        // A non-null second entry means a secondary volume is mounted and files[1]
                        // can be used as the new root.
                        if (files.Length > 1 && files[1] != null)
                        {
                            label.Text = "Are you sure you want to move your data?";
                            btnConfirm.Click -= confirmHandler;
                            confirmHandler = async (ss, ee) =>
                            {
                                builder1.Dismiss();
                                try
                                {
                                AlbumFragmentImage.instance.isUIChanged = false;
                                // The returned value is treated as a byte count by the unit
                                // thresholds below and by the space check.
                                long allExternalFiles1 = clsGeneralOperation.CheckAvailableStorageForGivenPath(files[1].AbsolutePath, 112, "OnCreateView");
                                string strallExternalFiles1 = string.Empty;
                                // Chooses the largest unit of at least one: 1610612736 gives 1.5
                                // GB. With the ##.## format a count of 0 prints no digits, leaving
                                // just " B ".
                                if (allExternalFiles1 >= 1073741824)
                                {
                                    strallExternalFiles1 = string.Format("{0:##.##}", allExternalFiles1 / 1073741824.0) + " GB ";
                                }
                                else if (allExternalFiles1 >= 1048576)
                                {
                                    strallExternalFiles1 = string.Format("{0:##.##}", allExternalFiles1 / 1048576.0) + " MB ";
                                }
                                else if (allExternalFiles1 >= 1024)
                                {
                                    strallExternalFiles1 = string.Format("{0:##.##}", allExternalFiles1 / 1024.0) + " KB ";
                                }
                                else
                                {
                                    strallExternalFiles1 = string.Format("{0:##.##}", allExternalFiles1) + " B ";
                                }

                                clsGeneralOperation.printErrorLog("====================== bytesAvailableInExternal " + strallExternalFiles1, clsGeneralOperation.AppName_Short, clsGeneralOperation.SourceFilePath(), clsGeneralOperation.CurrentMethodName(), clsGeneralOperation.CurrentLineNumber());

                                DirectoryInfo directory = new DirectoryInfo(HomePageActivity.instance.RootPath);
                                // Size of everything under the current root, walked recursively;
                                // this is the amount of data the move has to copy.
                                long InternalFile1 = DirectorySize(directory, true);

                                string strInternalFile1 = string.Empty;
                                if (InternalFile1 >= 1073741824)
                                {
                                    strInternalFile1 = string.Format("{0:##.##}", InternalFile1 / 1073741824.0) + " GB ";
                                }
                                else if (InternalFile1 >= 1048576)
                                {
                                    strInternalFile1 = string.Format("{0:##.##}", InternalFile1 / 1048576.0) + " MB ";
                                }
                                else if (InternalFile1 >= 1024)
                                {
                                    strInternalFile1 = string.Format("{0:##.##}", InternalFile1 / 1024.0) + " KB ";
                                }
                                else
                                {
                                    strInternalFile1 = string.Format("{0:##.##}", InternalFile1) + " B ";
                                }

                                clsGeneralOperation.printErrorLog("====================== InternalFile1 using statf " + strInternalFile1, clsGeneralOperation.AppName_Short, clsGeneralOperation.SourceFilePath(), clsGeneralOperation.CurrentMethodName(), clsGeneralOperation.CurrentLineNumber());

                                // Adds a 52428800-byte (50 MB) margin. For a root of 209715200
                                // bytes (200 MB) the target must report more than 262144000 bytes;
                                // an equal value is not enough.
                                long mustBeAvailable = InternalFile1 + 52428800L;

                                if (allExternalFiles1 > mustBeAvailable)
                                {
                                    // The exporting flag is set before the export is awaited.
                                    AppPrefrences.IsExporting = true;
                                    bool result = await HomePageActivity.instance.ed.ExportToSdCard(true);
                                    // The flag and RootPath change only when the export reports
                                    // success, so a failed copy leaves the app pointing at the old
                                    // location.
                                    if (result)
                                    {
                                        AppPrefrences.IfSavedInExternalStorage = true;
                                        // The new root is the app-specific directory on the
                                        // secondary volume, the same path the space check
                                        // measured.
                                        string rootPathBeforeSDCard = files[1].AbsolutePath;
                                        HomePageActivity.instance.RootPath = rootPathBeforeSDCard;
                                        AppPrefrences.RootPath = HomePageActivity.instance.RootPath;
                                    }
                                }
                                else
                                {
                                    ShowNoStoragePopUp();
                                }
                                // Runs after both a completed export attempt and the no-storage
                                // popup; an exception skips it and leaves the screen open.
                                HomePageActivity.instance.OnBackPressed();
                                }
                                catch (Exception ex)
                                {
                                }
                            };
                            btnConfirm.Click += confirmHandler;
                            // The dialog only asks; nothing moves until Yes runs the handler
                            // attached just above.
                            builder1.Show();
                        }
                        else
                        {
                            Toast.MakeText(activity, "External Storage Not Found.", ToastLength.Short).Show();
                            // Without a usable secondary volume, the drawables are reset so the
                            // option just tapped does not appear selected.
                            imgExternal.SetBackgroundResource(Resource.Drawable.RadioButtonChecked);
                            imgInternal.SetBackgroundResource(Resource.Drawable.RadioButton);
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            };

            llInternalLayout.Click += (s, e) =>
            {
                try
                {
                    // Mirrors the external branch and acts only when data currently lives on the
                    // external volume.
                    if (AppPrefrences.IfSavedInExternalStorage)
                    {
                        label.Text = "Are you sure you want to move your data?";
                        btnConfirm.Click -= confirmHandler;
                        confirmHandler = async (ss, ee) =>
                        {
                            builder1.Dismiss();
                            try
                            {
                                AlbumFragmentImage.instance.isUIChanged = false;

                                // Space is checked on the primary shared storage path rather than
                                // on the folder the data will end up in.
                                string phoneFolderPath = Android.OS.Environment.ExternalStorageDirectory.Path;
                                long allExternalFiles1 = clsGeneralOperation.CheckAvailableStorageForGivenPath(phoneFolderPath, 206, "OnCreateView");

                                DirectoryInfo directory = new DirectoryInfo(HomePageActivity.instance.RootPath);
                                long InternalFile1 = DirectorySize(directory, true);

                                string strInternalFile1 = string.Empty;
                                if (InternalFile1 >= 1073741824)
                                {
                                    strInternalFile1 = string.Format("{0:##.##}", InternalFile1 / 1073741824.0) + " GB ";
                                }
                                else if (InternalFile1 >= 1048576)
                                {
                                    strInternalFile1 = string.Format("{0:##.##}", InternalFile1 / 1048576.0) + " MB ";
                                }
                                else if (InternalFile1 >= 1024)
                                {
                                    strInternalFile1 = string.Format("{0:##.##}", InternalFile1 / 1024.0) + " KB ";
                                }
                                else
                                {
                                    strInternalFile1 = string.Format("{0:##.##}", InternalFile1) + " B ";
                                }

                                clsGeneralOperation.printErrorLog("====================== InternalFile1 using statf " + strInternalFile1, clsGeneralOperation.AppName_Short, clsGeneralOperation.SourceFilePath(), clsGeneralOperation.CurrentMethodName(), clsGeneralOperation.CurrentLineNumber());

                                // Same rule as the external move: the target must have more than
                                // the data size plus 52428800 bytes.
                                long mustBeAvailable = InternalFile1 + 52428800L;

                                if (allExternalFiles1 > mustBeAvailable)
                                {
                                    AppPrefrences.IsExporting = true;
                                    // False selects the move back to device storage.
                                    bool result = await HomePageActivity.instance.ed.ExportToSdCard(false);
                                    if (result)
                                    {
                                        AppPrefrences.IfSavedInExternalStorage = false;
                                        // The root returns to the Personal special folder, and the
                                        // preference is written so the same path is used next
                                        // time.
                                        HomePageActivity.instance.RootPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                                        AppPrefrences.RootPath = HomePageActivity.instance.RootPath;
                                    }
                                }
                                else
                                {
                                    ShowNoStoragePopUp();
                                }
                                HomePageActivity.instance.OnBackPressed();
                            }
                            catch (Exception ex)
                            {
                            }
                        };
                        btnConfirm.Click += confirmHandler;
                        builder1.Show();
                    }
                }
                catch (Exception ex)
                {
                }
            };
            return v;
        }
        /// <summary>
        /// Adds up file lengths in this directory and, when includeSubDir is true, recurses into
        /// every subdirectory. An empty tree gives 0; a missing directory makes the enumeration
        /// throw, which the calling handler's catch absorbs.
        /// </summary>
        private long DirectorySize(DirectoryInfo dInfo, bool includeSubDir)
        {
            long totalSize = dInfo.EnumerateFiles().Sum(file => file.Length);
            if (includeSubDir)
            {
                totalSize += dInfo.EnumerateDirectories().Sum(dir => DirectorySize(dir, true));
            }
            return totalSize;
        }

        /// <summary>
        /// Builds a new dialog on every call, separate from the confirmation dialog.
        /// </summary>
        private void ShowNoStoragePopUp()
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            var layout = _inflater.Inflate(Resource.Layout.CustomPopupLayout, null);
            AlertDialog builder1 = new AlertDialog.Builder(activity).Create();
            builder1.SetView(layout);
            builder1.SetCanceledOnTouchOutside(false);
            TextView tvTitle = layout.FindViewById<TextView>(Resource.Id.tvTitle);
            Button btnAllow = layout.FindViewById<Button>(Resource.Id.btnAllow);

            tvTitle.Text = "Your device doesn't have enough storage space to run " +
                clsGeneralOperation.AppName_Short + ". Try deleting large videos or apps you no longer use to free up space.";
            btnAllow.Text = "Ok";
            btnAllow.Click += (s, e) =>
            {
                try
                {
                    builder1.Dismiss();
                    // Opens the system internal-storage settings screen, with a package URI built
                    // from mActivity, under request code 1.
                    Intent intent = new Intent(Android.Provider.Settings.ActionInternalStorageSettings);
                    Android.Net.Uri uri = Android.Net.Uri.FromParts("package", mActivity.PackageName, null);
                    intent.SetData(uri);
                    StartActivityForResult(intent, 1);
                }
                catch (System.Exception ex)
                {
                }
            };

            TextView tvCancel = layout.FindViewById<TextView>(Resource.Id.tvCancel);
            tvCancel.Click += (s, e) =>
            {
                // Cancel only closes the popup; the caller has already decided to close the
                // screen.
                builder1.Dismiss();
            };
            builder1.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            builder1.Show();
        }

        public override void OnStop()
        {
            base.OnStop();
        }
        public override void OnPause()
        {
            base.OnPause();
        }
    }
}
