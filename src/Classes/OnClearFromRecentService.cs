/*
 * Runs a background service whose main work happens when the user swipes the app's task away from
 * the recent-apps list, which makes Android call OnTaskRemoved. If an export was in progress
 * (AppPrefrences.IsExporting), the shared ClsEncryptionDecryption.tokenSource is cancelled and one
 * output folder is emptied. If a delete was pending (IsDeleting), that flag is only cleared.
 * OnCreate builds an AppPrefrences instance, but the removal logic reads only its static flags.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Database;
using Android.Provider;
using Android.Net;
using Android.Content.Res;
using SecureCalcAndroid.Fragments;
using System.IO;

namespace SecureCalcAndroid.Classes
{
    [Android.App.Service]
    class OnClearFromRecentService : Service
    {
        AppPrefrences ap;
        public override void OnCreate()
        {
            base.OnCreate();
            ap = new AppPrefrences(ApplicationContext);
        }

        /// <summary>
        /// Returning null means no client can bind, so the service runs only in started mode.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }
        [return: Android.Runtime.GeneratedEnum]
        public override StartCommandResult OnStartCommand(Intent intent, [Android.Runtime.GeneratedEnum] StartCommandFlags flags, int startId)
        {
            clsGeneralOperation.printErrorLog("=================== ClearFromRecent StartCommandResult");
            // Sticky asks Android to recreate the service after killing it, so it stays alive to
            // receive OnTaskRemoved; on such a restart the intent may be null, which this method
            // never reads.
            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            clsGeneralOperation.printErrorLog("=================== ClearFromRecent OnDestroy");
            base.OnDestroy();
        }


        public override void OnTaskRemoved(Intent rootIntent)
        {
            clsGeneralOperation.printErrorLog("=================== ClearFromRecent OnTaskRemoved");
            base.OnTaskRemoved(rootIntent);
            // The flags are checked in this order, so if both are set only IsDeleting is cleared,
            // and no cancellation or cleanup runs.
            if (AppPrefrences.IsDeleting)
            {
                AppPrefrences.IsDeleting = false;
            }
            else if (AppPrefrences.IsExporting)
            {
                AppPrefrences.IsExporting = false;
                // The token is cancelled before any deletion so running encryption or decryption
                // work is told to stop before its files are removed.
                ClsEncryptionDecryption.tokenSource.Cancel();
                try
                {
                    // When this flag is set, the folder emptied is the app's Personal folder.
                    // Otherwise it is the second entry of GetExternalFilesDirs, and nothing is
                    // deleted if that entry does not exist.
                    if (AppPrefrences.IfSavedInExternalStorage)
                    {
                        String folder1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                        DirectoryInfo dirInfo = new DirectoryInfo(folder1);
                        // Files go first, then each subdirectory recursively; any exception here
                        // skips the rest and is only logged by the outer catch.
                        foreach (System.IO.FileInfo file in dirInfo.GetFiles()) file.Delete();
                        foreach (System.IO.DirectoryInfo subDirectory in dirInfo.GetDirectories()) subDirectory.Delete(true);

                    }
                    else
                    {
                        var externalLocations = Android.App.Application.Context.GetExternalFilesDirs(null);

                        // first external location is internal storage, the second one is the removeable sdcard
                        var sdCard = externalLocations.Length > 1 ? externalLocations[1] : null;

                        if (sdCard != null)
                        {

                            String folder1 = sdCard.AbsolutePath;

                            DirectoryInfo dirInfo = new DirectoryInfo(folder1);
                            foreach (System.IO.FileInfo file in dirInfo.GetFiles()) file.Delete();
                            // Each subdirectory is deleted inside its own try, so one failure is
                            // logged and the loop still moves on to the next one.
                            foreach (System.IO.DirectoryInfo subDirectory in dirInfo.GetDirectories())
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(1);
                                    subDirectory.Delete(true);

                                }
                                catch (Exception ex)
                                {
                                    clsGeneralOperation.printErrorLog("================= " + ex.Message);
                                    clsGeneralOperation.printErrorLog("================= " + ex.StackTrace);
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    clsGeneralOperation.printErrorLog("================= " + ex.Message);
                    clsGeneralOperation.printErrorLog("================= " + ex.StackTrace);
                }
            }
        }

    }
}
