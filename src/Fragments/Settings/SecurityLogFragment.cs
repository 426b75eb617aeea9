/*
 * Shows the lock's login log newest first in a RecyclerView and, on a tap, shows the row's
 * intruder photo in a dialog. LoadLog reads IntruderLogTable into lstLogs and hands that same list
 * to SecurityLogAdapter, so adapter positions are lstLogs indexes. Taps reach the fragment through
 * the nested listener, which holds no reference and calls the static instance. ShowIntruderPhoto
 * decrypts the photo, decodes it into memory and deletes the plain copy before the dialog opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Adapters;
using SecureCalcAndroid.Classes;
using Path = System.IO.Path;

namespace SecureCalcAndroid.Fragments.Settings
{
    /// <summary>
    /// The log of logins kept by the lock: the IntruderLogTable rows, newest first. A tap on a
    /// failed login's photo shows the picture the front camera took.
    /// </summary>
    public class SecurityLogFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Set in OnCreate. RecyclerActivityListner reaches the fragment only through this field.
        /// </summary>
        public static SecurityLogFragment instance;
        /// <summary>
        /// The same list is given to the adapter, so a row's position is its index here.
        /// </summary>
        public List<IntruderLogTable> lstLogs = new List<IntruderLogTable>();

        private Activity activity;
        private RecyclerView listSecurityLog;
        private LinearLayout LnNoLog;
        private SecurityLogAdapter _adapter;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Context as Activity;
            instance = this;
        }

        public override void OnResume()
        {
            // No banner location is named for this screen.
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.None);
            base.OnResume();

            HomePageActivity.instance.SetActionBarTitle("Security Log");
            HomePageActivity.instance.SetTitleFontSize(false);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.SecurityLog, container, false);
            listSecurityLog = view.FindViewById<RecyclerView>(Resource.Id.listSecurityLog);
            LnNoLog = view.FindViewById<LinearLayout>(Resource.Id.LnNoLog);

            // The layout manager is set before LoadLog attaches the adapter.
            listSecurityLog.SetLayoutManager(new LinearLayoutManager(activity));
            LoadLog();
            return view;
        }

        /// <summary>
        /// Reads the log table (made here when no login has been logged yet) and shows it newest
        /// first; an empty log shows LnNoLog instead of the list.
        /// </summary>
        private void LoadLog()
        {
            try
            {
                var db = DBConnection.CreateDB();
                // Makes the table when it is missing, so a first run reads an empty log instead of
                // failing.
                db.CreateTable<IntruderLogTable>();
                // Sorted in memory, newest Date first. A tie on Date puts the higher Id first:
                // rows with Id 4 and Id 7 on the same Date show 7, then 4.
                lstLogs = db.Table<IntruderLogTable>().ToList().OrderByDescending(a => a.Date).ThenByDescending(a => a.Id).ToList();
                db.Close();
            }
            catch (Exception ex)
            {
                // On failure the list is emptied, so the adapter and the empty message are still
                // set up below.
                lstLogs = new List<IntruderLogTable>();
                clsGeneralOperation.printErrorLog("SecurityLogFragment LoadLog " + ex.Message, "SecretPhotoVault");
            }

            _adapter = new SecurityLogAdapter(activity, new RecyclerActivityListner(), lstLogs);
            listSecurityLog.SetAdapter(_adapter);

            if (lstLogs.Count == 0)
            {
                LnNoLog.Visibility = ViewStates.Visible;
                listSecurityLog.Visibility = ViewStates.Gone;
            }
            else
            {
                LnNoLog.Visibility = ViewStates.Gone;
                listSecurityLog.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Decrypts the row's intruder photo into a temp folder, shows it in a dialog and removes
        /// the plain copy once the picture is read, so no open copy stays on the disk.
        /// </summary>
        public void ShowIntruderPhoto(int index)
        {
            try
            {
                if (index < 0 || index >= lstLogs.Count)
                {
                    return;
                }
                string imagePath = lstLogs[index].ImagePath;
                if (string.IsNullOrEmpty(imagePath) || !System.IO.File.Exists(imagePath))
                {
                    Toast.MakeText(activity, "No photo for this entry", ToastLength.Short).Show();
                    return;
                }

                string rootPath = HomePageActivity.instance.RootPath;
                string tempFolder = ".tempIntruder";
                // Where the code expects the decrypted copy: an encrypted "abc.jpg" is looked for
                // as RootPath/.tempIntruder/abc.jpg.
                string decryptedPath = Path.Combine(rootPath, tempFolder, Path.GetFileName(imagePath));
                Bitmap bitmap = null;
                if (HomePageActivity.instance.ed.decryptIntruderImages(imagePath, rootPath, tempFolder))
                {
                    // DecodeFile loads the whole picture into memory, so the file can be deleted
                    // right after.
                    bitmap = BitmapFactory.DecodeFile(decryptedPath);
                }
                // The copy is deleted even when decryption reported failure, in case it left a
                // file behind.
                if (System.IO.File.Exists(decryptedPath))
                {
                    System.IO.File.Delete(decryptedPath);
                }
                // The bitmap is null when decryption failed or the file would not decode as an
                // image.
                if (bitmap == null)
                {
                    Toast.MakeText(activity, "The photo could not be opened", ToastLength.Short).Show();
                    return;
                }

                Dialog dialog = new Dialog(activity);
                dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
                ImageView imgShowIntruderPhoto = new ImageView(activity);
                imgShowIntruderPhoto.Id = Resource.Id.imgShowIntruderPhoto;
                imgShowIntruderPhoto.SetImageBitmap(bitmap);
                // A tap on the picture closes the dialog, as does a touch outside it.
                imgShowIntruderPhoto.Click += delegate
                {
                    dialog.Dismiss();
                };
                dialog.SetContentView(imgShowIntruderPhoto);
                dialog.SetCanceledOnTouchOutside(true);
                dialog.Show();
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("SecurityLogFragment ShowIntruderPhoto " + ex.Message, "SecretPhotoVault");
            }
        }

        public class RecyclerActivityListner : IListener
        {
            /// <summary>
            /// The tapped position is forwarded as an index into lstLogs.
            /// </summary>
            public void OnClick(int index)
            {
                if (SecurityLogFragment.instance != null)
                {
                    SecurityLogFragment.instance.ShowIntruderPhoto(index);
                }
            }

            /// <summary>
            /// Long clicks and the other callbacks do nothing on this screen.
            /// </summary>
            public void OnLongClick(int index)
            {
            }

            public void OnRecyclerViewItemClick(int index, View view)
            {
            }

            public void ShowImage(int index)
            {
            }
        }
    }
}
