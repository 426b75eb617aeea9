/*
 * Creates and restores password-protected zip backups of the app's root folder with DotNetZip, and
 * shows Android dialogs for password entry and progress. A restore starts in PromptForZipPassword:
 * its OK handler opens the progress dialog, runs UnZipBackupTask on a worker thread, waits for it,
 * and turns taskResult into a toast or a restart of HomePageActivity. A backup runs
 * CreateBackupZipTask on the thread held in TestThread. That method filters the entries, checks
 * free space and saves, while Zip_SaveProgress moves the bar. Both directions share the byte
 * counters, taskResult and the static ZipOperationCanceled flag, which is set by the dialog's
 * cancel button. InitZipProgressDialog must run before either task, because the progress handlers
 * read percentageProgressBar.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Ionic.Zip;
using Java.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AndroidApp = Android.App.Application;
using AndroidTask = Android.OS.AsyncTask;
using SeekBar = Android.Widget.SeekBar;

namespace SecureCalcAndroid.Classes
{
    public class clsZipManager
    {
        /// <summary>
        /// The entry's file on disk. The served DotNetZip 1.16 keeps ZipEntry.LocalFileName internal,
        /// so it is read here (see README).
        /// </summary>
        static string LocalFileNameOf(ZipEntry entry)
        {
            // The reflection lookup is repeated on every call, and the entry filter in
            // CreateBackupZipTask calls this several times for each entry.
            return (string)typeof(ZipEntry).GetProperty("LocalFileName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(entry);
        }

        /// <summary>
        /// Read once, when the type is first used.
        /// </summary>
        static string externalStorageRoot = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
        private LayoutInflater _inflater = null;

        private Android.App.Activity mActivity;
        /// <summary>
        /// The outcome of the last task. Callers read it after the worker thread has finished. It
        /// stays None when a run is cancelled or when a backup never starts.
        /// </summary>
        public ZipUnzipTaskResult taskResult = ZipUnzipTaskResult.None;
        /// <summary>
        /// The progress denominator. In a backup it is the summed length of the source files kept
        /// in the archive; in a restore it is the summed uncompressed size of the entries.
        /// </summary>
        long totalSizeOfCompressedZipFile;
        /// <summary>
        /// Running count of bytes processed, built by adding the difference between successive
        /// per-entry BytesTransferred reports.
        /// </summary>
        long dataLengthSaved = 0;
        /// <summary>
        /// The last cumulative BytesTransferred value seen for the current entry. It is cleared
        /// after each entry so the next entry's first report counts in full.
        /// </summary>
        long oldTransfered = 0;
        long oldPercentage = 0;
        /// <summary>
        /// Static, so every instance shares one cancel flag. The cancel button sets it, and each
        /// task clears it when its work starts.
        /// </summary>
        public static bool ZipOperationCanceled = false;
        int progress2Max = 1; // nominal denominator in the ZipProgress pct calculation
        /// <summary>
        /// The number of halvings needed to fit the current entry's total byte count into an int.
        /// Transferred byte counts are shifted right by the same amount.
        /// </summary>
        int _progress2MaxFactor;
        int _totalEntriesToProcess;
        int _nFilesCompleted;
        long _totalBytesBeforeCompress;
        long _totalBytesAfterCompress;

        private AlertDialog builder_zipPassword;
        private Thread _workerThread;
        public AlertDialog builder_progress;

        public ProgressBar percentageProgressBar;
        TextView txtProgress;
        /// <summary>
        /// CreateBackupZipTask does work only while this thread exists and is alive, so the caller
        /// must assign the thread that runs the backup before starting it.
        /// </summary>
        public Thread TestThread { get; set; }

        public clsZipManager(LayoutInflater _inflater1, Android.App.Activity mActivity1)
        {
            _inflater = _inflater1;
            this.mActivity = mActivity1;
        }

        #region CREATE ZIP BACKUP METHODS

        public void CreateBackupZipTask(object zipFileOutputPath)
        {
            // Reset first so that a skipped or cancelled run does not report the previous outcome.
            taskResult = ZipUnzipTaskResult.None;
            try
            {
                // When TestThread is null or not running, the whole body is skipped and taskResult
                // stays None.
                if (TestThread != null && TestThread.IsAlive)
                {
                    AppPrefrences.SaveSelectedPreferencesToFile();
                    using (var zip = new ZipFile())
                    {
                        ZipOperationCanceled = false;
                        zip.CompressionMethod = CompressionMethod.Deflate;
                        zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestSpeed; // reduced amount of time to create big zip
                        zip.Password = clsGeneralOperation.passForZip;
                        zip.StatusMessageTextWriter = System.Console.Out;
                        // zip.RegexForFileName = "[^A-Za-z0-9\\s]"; // not a member of the served DotNetZip 1.16 (see README)
                        zip.AddDirectory(HomePageActivity.instance.RootPath);
                        zip.Comment = clsGeneralOperation.AppName_Short;

                        // Summed only from entries that survive the filter, and then used both for
                        // the free-space check and as the progress denominator.
                        totalSizeOfCompressedZipFile = 0;
                        zip.SaveProgress += Zip_SaveProgress;

                        // Iterates a copy of the entry list, because RemoveEntry changes
                        // zip.Entries while the loop runs.
                        List<ZipEntry> zipFIleList = zip.Entries.ToList();
                        foreach (var zipFileName in zipFIleList)
                        {
                            if (zipFileName != null && LocalFileNameOf(zipFileName) != null)
                            {
                                // Case-insensitive match on the source path. An entry is dropped
                                // when its path contains none of the six vault folder markers, or
                                // when it lies under a /.temp folder. Example:
                                // ".../files/images/a.jpg" is kept and counted, while
                                // ".../files/images/.temp/a.jpg" and ".../cache/x" are removed.
                                if ((!Convert.ToString(LocalFileNameOf(zipFileName)).ToLower().Contains("files/images".ToLower())
                                    && !Convert.ToString(LocalFileNameOf(zipFileName)).ToLower().Contains("files/videos".ToLower())
                                    && !Convert.ToString(LocalFileNameOf(zipFileName)).ToLower().Contains("files/notes".ToLower())
                                    && !Convert.ToString(LocalFileNameOf(zipFileName)).ToLower().Contains("files/IntruderPhotos".ToLower())
                                    && !Convert.ToString(LocalFileNameOf(zipFileName)).ToLower().Contains("files/IntruderLog".ToLower())
                                    && !Convert.ToString(LocalFileNameOf(zipFileName)).ToLower().Contains("files/AppSettings".ToLower()))
                                    || LocalFileNameOf(zipFileName).ToLower().Contains("/.temp".ToLower())
                                    || Convert.ToString(LocalFileNameOf(zipFileName)).ToLower().Contains("/.tempOriginal".ToLower()))
                                {
                                    if ((!string.IsNullOrEmpty(zipFileName.FileName)))
                                    {
                                        zip.RemoveEntry(zipFileName.FileName);
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(LocalFileNameOf(zipFileName)))
                                    {
                                        System.IO.FileInfo photoFile = new System.IO.FileInfo(LocalFileNameOf(zipFileName));
                                        if (photoFile.Exists)
                                        {
                                            totalSizeOfCompressedZipFile = totalSizeOfCompressedZipFile + photoFile.Length;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Entries with no readable source path are removed as well.
                                if ((!string.IsNullOrEmpty(zipFileName.FileName)))
                                {
                                    zip.RemoveEntry(zipFileName.FileName);
                                }
                            }
                        }
                        var filePathTest = new Java.IO.File(Convert.ToString(zipFileOutputPath));
                        // Creates the output folder so that Save can write the file.
                        if (!System.IO.Directory.Exists(filePathTest.Parent)) { System.IO.Directory.CreateDirectory(filePathTest.Parent); }
                        // Compares the free space on the output folder with the raw size of the
                        // kept files, so compression savings are not counted. Example: 300 MB of
                        // photos needs more than 300 MB free.
                        if (clsGeneralOperation.CheckAvailableStorageForGivenPath(filePathTest.Parent) > totalSizeOfCompressedZipFile)
                        {
                            _totalEntriesToProcess = zip.EntryFileNames.Count;
                            // Save runs on the calling thread and raises Zip_SaveProgress as it
                            // goes. That handler can cancel the save.
                            zip.Save(Convert.ToString(zipFileOutputPath));
                            if (!ZipOperationCanceled) { taskResult = ZipUnzipTaskResult.Success; }
                            else
                            {
                                // A cancelled save leaves a partial archive, so it is deleted and
                                // taskResult stays None.
                                if (System.IO.File.Exists(Convert.ToString(zipFileOutputPath))) { System.IO.File.Delete(Convert.ToString(zipFileOutputPath)); }
                            }
                        }
                        else { taskResult = ZipUnzipTaskResult.InsufficientStorage; }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!clsGeneralOperation.IsBuildForPlayStore)
                {
                    // The full exception text is shown in a dialog only when the build is not
                    // flagged for the Play Store. It is always written to the error log.
                    CustomProgressDialog.ShowProgressDialog(mActivity, "Zip Error", ex.Message + " ||| " + ex.StackTrace, false);
                }
                clsGeneralOperation.printErrorLog("ZipCreationFail=" + ex.Message + "\n" + ex.StackTrace, "SecretPhotoVault");
                taskResult = ZipUnzipTaskResult.Fail;
            }
            finally
            {
                // Runs on success, failure and cancel, so the progress dialog never stays open
                // after the task ends.
                if (builder_progress != null) { builder_progress.Dismiss(); }
            }
        }

        /// <summary>
        /// Reports true when any entry in the archive uses encryption.
        /// Throws if the file cannot be read as a zip.
        /// </summary>
        public bool CheckZipFilePasswordProtected(string zipFilePath)
        {
            using (var zip = ZipFile.Read(zipFilePath))
            {
                if (!zip.Entries.Any(entry => entry.UsesEncryption)) { return false; }
                return true;
            }
        }

        /// <summary>
        /// Called by DotNetZip during Save. It turns cumulative per-entry byte counts into one
        /// overall percentage, and it checks for cancellation on every call.
        /// </summary>
        private void Zip_SaveProgress(object sender, SaveProgressEventArgs e)
        {
            if (e != null && e.CurrentEntry != null)
            {
                switch (e.EventType)
                {
                    case ZipProgressEventType.Error_Saving:
                        clsGeneralOperation.printErrorLog("Error_Saving=" + e.CurrentEntry.FileName, "ZipTask");
                        break;
                    case ZipProgressEventType.Saving_AfterWriteEntry:
                        StepArchiveProgress(e);
                        // Clears the per-entry baseline so the next entry's first byte report
                        // counts from zero.
                        oldTransfered = 0;
                        break;

                    case ZipProgressEventType.Saving_Completed:
                        clsGeneralOperation.printErrorLog("Saving_Completed=" + e.CurrentEntry.FileName, "ZipTask");
                        break;
                    case ZipProgressEventType.Saving_EntryBytesRead:
                        // BytesTransferred is cumulative within an entry, so only the increase
                        // since the last report is added. Example: reports of 4096 and then 10240
                        // add 4096 and then 6144.
                        var diff = e.BytesTransferred - oldTransfered;
                        dataLengthSaved = dataLengthSaved + diff;
                        oldTransfered = e.BytesTransferred;

                        if (totalSizeOfCompressedZipFile > 0)
                        {
                            // Multiplied before dividing, in long arithmetic. Example: 50 MB saved
                            // out of 200 MB gives 25.
                            var percentComplete = Convert.ToInt32((100 * (long)dataLengthSaved) / (long)totalSizeOfCompressedZipFile);
                            // The bar only moves forward, so a lower value from rounding never
                            // makes it jump back.
                            if (percentComplete >= percentageProgressBar.Progress)
                            {
                                percentageProgressBar.Progress = percentComplete;
                            }

                            // Logs only when the whole percentage rises, which gives at most one
                            // line per percent.
                            if (percentComplete > oldPercentage)
                            {
                                oldPercentage = percentComplete;
                                clsGeneralOperation.printErrorLog($"T1={totalSizeOfCompressedZipFile} | T2={e.TotalBytesToTransfer} | BT={e.BytesTransferred}  | Saved={dataLengthSaved} | Diff={diff} | Old={oldTransfered} | Per={percentageProgressBar.Progress} | {e.CurrentEntry.FileName}", "ZipTask");
                            }
                            if (percentageProgressBar.Progress >= 99)
                            {
                                clsGeneralOperation.printErrorLog($"ProgressTest T1={totalSizeOfCompressedZipFile} | T2={e.TotalBytesToTransfer} | BT={e.BytesTransferred}  | Saved={dataLengthSaved} | Diff={diff} | Old={oldTransfered} | Per={percentageProgressBar.Progress} | {e.CurrentEntry.FileName}", "ZipTask");
                            }
                        }
                        break;
                }
            }

            // Setting Cancel makes DotNetZip stop the save; CreateBackupZipTask then deletes the
            // partial file.
            if (ZipOperationCanceled) { e.Cancel = true; }
        }

        /// <summary>
        /// Sets the bar from one entry's own progress. progress2Max equal to 1 means the current
        /// entry has not been sized yet, so the first call works out the scale.
        /// </summary>
        private void StepEntryProgress(ZipProgressEventArgs e)
        {
            if (progress2Max == 1)
            {
                var max = e.TotalBytesToTransfer;
                const long LIMIT = Int32.MaxValue;
                _progress2MaxFactor = 0;
                // Halves the total until it fits in an int, counting the halvings. Example:
                // 5,000,000,000 bytes gives 2,500,000,000 and then 1,250,000,000, so the factor is
                // 2.
                while (max > LIMIT)
                {
                    max /= 2;
                    _progress2MaxFactor++;
                }
                // Turns a negative total positive before it becomes the denominator.
                if ((int)max < 0) { max *= -1; }
                progress2Max = (int)max;
                clsGeneralOperation.printErrorLog(String.Format("{0} of {1} files...({2})", _nFilesCompleted + 1, _totalEntriesToProcess, e.CurrentEntry.FileName), "ZipTask");
            }
            // Applies the same scaling to the transferred count, so both values stay in
            // proportion.
            int bytesXferred = (int)(e.BytesTransferred >> _progress2MaxFactor);

            // Clamps the transferred count to the maximum, so the result cannot go above 100.
            // Example: a total of 10,000 with 2,500 transferred gives 25.
            int pct = Convert.ToInt32(CalculateProgressPercentage(bytesXferred >= progress2Max
                ? progress2Max
                : bytesXferred));

            percentageProgressBar.Progress = pct;
        }

        private void StepArchiveProgress(ZipProgressEventArgs e)
        {
            _nFilesCompleted++;
            _totalBytesAfterCompress += (e.CurrentEntry.CompressedSize);
            _totalBytesBeforeCompress += e.CurrentEntry.UncompressedSize;
            // Setting the value back to 1 marks the next entry as not yet sized. The log call that
            // follows therefore computes 1 * 100 / 1 and prints 100%.
            progress2Max = 1; // reset for next entry
            clsGeneralOperation.printErrorLog("StepArchiveProgress=" + CalculateProgressPercentage(progress2Max) + "% | " + e.CurrentEntry.FileName, "ZipTask");
        }

        /// <summary>
        /// Integer percentage of progress2Max. A zero maximum returns 0 instead of dividing by
        /// zero.
        /// </summary>
        private int CalculateProgressPercentage(int progressValue)
        {
            if (progress2Max == 0)
            {
                return 0;
            }

            return (progressValue * 100 / progress2Max);
        }

        /// <summary>
        /// Builds the progress dialog once and reuses it on later calls, choosing the backup or
        /// extraction title from isZiping. It must run before a task starts, because the progress
        /// handlers write to percentageProgressBar.
        /// </summary>
        public void InitZipProgressDialog(bool isZiping)
        {
            TextView txt_title = null;
            Button btnCancelPopUp = null;
            if (builder_progress == null)
            {
                _inflater = (LayoutInflater)mActivity.GetSystemService(Context.LayoutInflaterService);
                var view = _inflater.Inflate(Resource.Layout.zip_progress_dialog, null);
                builder_progress = new AlertDialog.Builder(mActivity).Create();
                builder_progress.SetView(view);
                builder_progress.SetCanceledOnTouchOutside(false);
                // The dialog cannot be closed by back or by touching outside it; the cancel button
                // is the only way out.
                builder_progress.SetCancelable(false);
                builder_progress.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
                txt_title = view.FindViewById<TextView>(Resource.Id.txt_title);
                if (isZiping)
                {
                    txt_title.Text = mActivity.Resources.GetString(Resource.String.intCreatingBackup);
                }
                else
                {
                    txt_title.Text = mActivity.Resources.GetString(Resource.String.intCreatingExtraction);
                }
                txtProgress = view.FindViewById<TextView>(Resource.Id.txtProgress);
                percentageProgressBar = view.FindViewById<ProgressBar>(Resource.Id.zipProgressBar);
                btnCancelPopUp = view.FindViewById<Button>(Resource.Id.btn_cancel);
                builder_progress.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                builder_progress.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            }
            if (builder_progress != null && percentageProgressBar != null)
            {
                if (!builder_progress.IsShowing)
                {
                    builder_progress.Show();
                }

                // btnCancelPopUp is set only on the first build, so the handler is added only once.
                if (btnCancelPopUp != null)
                {
                    btnCancelPopUp.Click += (a, b) =>
                    {
                        // Only raises the shared flag. The running task sees it in its progress
                        // handler or before the next entry, and then stops and cleans up.
                        ZipOperationCanceled = true;
                        builder_progress.Dismiss();
                    };
                }
            }
        }
        #endregion

        #region EXTRACT ZIP BACKUP METHODS
        /// <summary>
        /// args must be a string array of zip path, extraction folder and password. The method
        /// leaves its outcome in taskResult, and PromptForZipPassword reads it after joining this
        /// thread.
        /// </summary>
        public void UnZipBackupTask(object args)
        {
            totalSizeOfCompressedZipFile = 0;
            taskResult = ZipUnzipTaskResult.None;
            try
            {
                string[] arguments = args as string[];
                string fileZipPath = arguments[0];
                string dirExtractLocation = arguments[1];
                string extractPassword = arguments[2];
                var files = new Java.IO.File(fileZipPath);

                // Compares the zip file's size with the free space in the folder that holds the
                // zip. Restoring proceeds only when more space than the archive size is free.
                if (files.Length() < clsGeneralOperation.CheckAvailableStorageForGivenPath(files.Parent))
                {
                    ZipOperationCanceled = false;
                    List<string> extractedFiles = new List<string>();
                    using (var zip = ZipFile.Read(fileZipPath))
                    {
                        ICollection<ZipEntry> zipEntryList = null;

                        // Selects every entry, and the count is kept for the progress log.
                        zipEntryList = zip.SelectEntries("*.*");
                        _totalEntriesToProcess = zipEntryList.Count;
                        zip.ExtractProgress += Zip_ExtractProgress;
                        foreach (var entry in zipEntryList)
                        {
                            // Sums uncompressed sizes, so the progress denominator matches the
                            // bytes written to disk.
                            totalSizeOfCompressedZipFile += entry.UncompressedSize;
                        }
                        bool stopExtraction = false;
                        // Entries are extracted one at a time, so that cancellation, the path
                        // check and retries apply to each entry. taskResult ends up holding the
                        // outcome of the last entry handled.
                        foreach (var entry in zipEntryList)
                        {
                            // A failing entry gets at most three attempts. retryCount goes 0 to 1
                            // and then 1 to 2, and a third failure stops the run with Fail.
                            int retryCount = 0;
                            while (true)
                            {
                                try
                                {
                                    // Checked before each attempt, so a cancel stops the run
                                    // before the next entry starts.
                                    if (ZipOperationCanceled)
                                    {
                                        taskResult = ZipUnzipTaskResult.None;
                                        stopExtraction = true;
                                        break;
                                    }
                                    // Rejects an entry whose name resolves outside the extraction
                                    // folder, such as "../x", and ends the whole restore with
                                    // InvalidFile.
                                    if (!IsEntryInsideDirectory(dirExtractLocation, entry.FileName))
                                    {
                                        taskResult = ZipUnzipTaskResult.InvalidFile;
                                        stopExtraction = true;
                                        break;
                                    }
                                    if (entry.UsesEncryption)
                                    {
                                        // Throw is passed so that an existing file is not silently
                                        // overwritten. The resulting exception goes through the
                                        // retry path. Only files new to the vault are noted for a cancel.
                                        string entryPath = System.IO.Path.Combine(dirExtractLocation, entry.FileName);
                                        if (!System.IO.File.Exists(entryPath))
                                        {
                                            extractedFiles.Add(entryPath);
                                        }
                                        entry.ExtractWithPassword(dirExtractLocation, ExtractExistingFileAction.Throw, extractPassword);
                                        taskResult = ZipUnzipTaskResult.Success;
                                    }
                                    else { taskResult = ZipUnzipTaskResult.InvalidFile; }

                                    break;
                                }
                                catch (Exception ex)
                                {
                                    // A wrong password ends the run at once, with no retry.
                                    if (ex is BadPasswordException)
                                    {
                                        taskResult = ZipUnzipTaskResult.IncorrectPassword;
                                        stopExtraction = true;
                                        break;
                                    }
                                    else
                                    {
                                        if (retryCount <= 1)
                                        {
                                            retryCount++;
                                            continue;
                                        }
                                        else { taskResult = ZipUnzipTaskResult.Fail; stopExtraction = true; break; }
                                    }
                                }
                            }
                            if (stopExtraction) { break; }
                        }
                        if (taskResult == ZipUnzipTaskResult.Success)
                        {
                            // Keeps the first four characters of the password string, which is the
                            // typed text followed by ZipPassPrefix. Example: typed "1234" stores
                            // "1234". Preferences are then restored from the extracted folder.
                            clsGeneralOperation.password = extractPassword.Substring(0, 4);
                            AppPrefrences.RestoreSelectedPreferencesToFile(dirExtractLocation);
                        }

                    }

                    #region Delete whare app is installed Backup File if exist
                    // After a successful restore, the archive is deleted only when its path
                    // contains the app's package name, compared case-insensitively.
                    if (taskResult == ZipUnzipTaskResult.Success && fileZipPath.ToLower().Contains(mActivity.PackageName.ToLower()) && System.IO.File.Exists(Convert.ToString(fileZipPath)))
                    {
                        System.IO.File.Delete(Convert.ToString(fileZipPath));
                    }
                    #endregion
                    // A cancelled restore removes the files it extracted, whole or in part; what the
                    // vault held before stays.
                    if (ZipOperationCanceled)
                    {
                        // extractedFiles holds only paths that did not exist before extraction, so
                        // files the vault already had are not deleted.
                        foreach (string extractedFile in extractedFiles)
                        {
                            if (System.IO.File.Exists(extractedFile))
                            {
                                System.IO.File.Delete(extractedFile);
                            }
                        }
                    }
                }
                else
                {
                    // Nothing is extracted, and the caller shows the storage toast.
                    taskResult = ZipUnzipTaskResult.InsufficientStorage;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The progress dialog is dismissed after every outcome. Any exception reaching the
                // empty catch above leaves taskResult at whatever value it last held.
                if (builder_progress != null) { builder_progress.Dismiss(); }
            }
        }

        /// <summary>
        /// Resolves both paths to full form and checks the prefix. The trailing separator is added
        /// so that "/vault" does not match "/vault2/x". Example: base "/sdcard/v" with entry "../x"
        /// resolves to "/sdcard/x", which is rejected. An empty baseDir means the current
        /// directory.
        /// </summary>
        private static bool IsEntryInsideDirectory(string baseDir, string entryName)
        {
            string basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                basePath += System.IO.Path.DirectorySeparatorChar;
            }
            string targetPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, entryName ?? string.Empty));
            return targetPath.StartsWith(basePath, StringComparison.Ordinal);
        }

        /// <summary>
        /// Removes the images, videos, notes and IntruderPhotos folders recursively, plus the
        /// intruder log and app-settings backup files, from the given folder. Any item that does
        /// not exist is skipped.
        /// </summary>
        private void deleteExistingData(string dirExtractLocation)
        {
            if (System.IO.Directory.Exists(System.IO.Path.Combine(dirExtractLocation, "images")))
            {
                System.IO.Directory.Delete(System.IO.Path.Combine(dirExtractLocation, "images"), true);
            }
            if (System.IO.Directory.Exists(System.IO.Path.Combine(dirExtractLocation, "videos")))
            {
                System.IO.Directory.Delete(System.IO.Path.Combine(dirExtractLocation, "videos"), true);
            }
            if (System.IO.Directory.Exists(System.IO.Path.Combine(dirExtractLocation, "notes")))
            {
                System.IO.Directory.Delete(System.IO.Path.Combine(dirExtractLocation, "notes"), true);
            }
            if (System.IO.Directory.Exists(System.IO.Path.Combine(dirExtractLocation, "IntruderPhotos")))
            {
                System.IO.Directory.Delete(System.IO.Path.Combine(dirExtractLocation, "IntruderPhotos"), true);
            }
            if (System.IO.File.Exists(System.IO.Path.Combine(dirExtractLocation, clsGeneralOperation.intruderLogFileName)))
            {
                System.IO.File.Delete(System.IO.Path.Combine(dirExtractLocation, clsGeneralOperation.intruderLogFileName));
            }
            if (System.IO.File.Exists(System.IO.Path.Combine(dirExtractLocation, clsGeneralOperation.appSettingBackupFileName)))
            {
                System.IO.File.Delete(System.IO.Path.Combine(dirExtractLocation, clsGeneralOperation.appSettingBackupFileName));
            }
        }

        /// <summary>
        /// Gives restore progress using the same difference method as Zip_SaveProgress, measured
        /// against the summed uncompressed sizes.
        /// </summary>
        private void Zip_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            if (e.EventType == ZipProgressEventType.Extracting_AfterExtractEntry)
            {
                oldTransfered = 0;
            }
            else if (e.EventType == ZipProgressEventType.Extracting_EntryBytesWritten && e.CurrentEntry != null && e.BytesTransferred > 0)
            {
                var diff = e.BytesTransferred - oldTransfered;
                dataLengthSaved = dataLengthSaved + diff;
                oldTransfered = e.BytesTransferred;

                if (totalSizeOfCompressedZipFile > 0)
                {
                    var percentComplete = Convert.ToInt32((100 * (long)dataLengthSaved) / (long)totalSizeOfCompressedZipFile);
                    if (percentComplete >= percentageProgressBar.Progress)
                    {
                        percentageProgressBar.Progress = percentComplete;
                    }
                }
                Log.Error("ZipTask", $"At Zip_ExtractProgress : T1={totalSizeOfCompressedZipFile} | T2={e.TotalBytesToTransfer} | BT={e.BytesTransferred}  | Saved={dataLengthSaved} | Diff={diff} | Old={oldTransfered} | Per={percentageProgressBar.Progress} | {e.CurrentEntry.FileName}");
            }
            // A cancel also sets taskResult to None, so the caller shows no result toast.
            if (ZipOperationCanceled) { e.Cancel = true; taskResult = ZipUnzipTaskResult.None; }
        }

        /// <summary>
        /// Shows the password dialog once. Its OK handler runs UnZipBackupTask and then acts on the
        /// result: on success it relaunches HomePageActivity, otherwise it shows a toast.
        /// </summary>
        public void PromptForZipPassword(string zipFilePath, string dirExtractLocation)
        {
            try
            {
                taskResult = ZipUnzipTaskResult.None;
                EditText txt_ZipPassword = null;
                Android.Widget.Button btn_ZipPasswordOk = null;
                Button btn_CancelPopUp = null;
                if (builder_zipPassword == null)
                {
                    _inflater = (LayoutInflater)mActivity.GetSystemService(Context.LayoutInflaterService);
                    var view = _inflater.Inflate(Resource.Layout.zip_password_dialog, null);
                    builder_zipPassword = new AlertDialog.Builder(mActivity).Create();
                    builder_zipPassword.SetView(view);
                    builder_zipPassword.SetCanceledOnTouchOutside(false);
                    builder_zipPassword.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
                    txt_ZipPassword = view.FindViewById<EditText>(Resource.Id.txt_ZipPassword);
                    btn_ZipPasswordOk = view.FindViewById<Button>(Resource.Id.btn_ZipPasswordOk);
                    btn_CancelPopUp = view.FindViewById<Button>(Resource.Id.btn_CancelPopUp);
                    builder_zipPassword.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    builder_zipPassword.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                    // OK stays disabled until the field holds text; the TextChanged handler
                    // toggles it and tints the cancel button.
                    btn_ZipPasswordOk.Enabled = false;

                    txt_ZipPassword.TextChanged += (s, ev) =>
                    {
                        if (!string.IsNullOrEmpty(txt_ZipPassword.Text))
                        {
                            btn_ZipPasswordOk.Enabled = true;
                            btn_ZipPasswordOk.SoundEffectsEnabled = true;
                            btn_CancelPopUp.Background.Mutate().SetColorFilter(Color.ParseColor("#b6b6b6"), PorterDuff.Mode.SrcIn);
                        }
                        else
                        {
                            btn_ZipPasswordOk.Enabled = false;
                            btn_ZipPasswordOk.SoundEffectsEnabled = false;
                            btn_CancelPopUp.Background.Mutate().SetColorFilter(Color.ParseColor("#c1c1c1"), PorterDuff.Mode.SrcIn);
                        }
                    };
                }

                // The locals are assigned only when the dialog is first built. This block, which
                // shows the dialog and attaches the click handlers, therefore runs only on that
                // first call.
                if (builder_zipPassword != null && txt_ZipPassword != null && btn_ZipPasswordOk != null && btn_CancelPopUp != null)
                {
                    if (!builder_zipPassword.IsShowing)
                    {
                        builder_zipPassword.Show();
                    }

                    btn_ZipPasswordOk.Click += async (a, b) =>
                    {
                        if (!string.IsNullOrEmpty(txt_ZipPassword.Text))
                        {
                            InputMethodManager inputManager = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                            inputManager.HideSoftInputFromWindow(txt_ZipPassword.ApplicationWindowToken, HideSoftInputFlags.None);
                            // The progress dialog has to exist before the worker starts, because
                            // Zip_ExtractProgress writes to its bar.
                            InitZipProgressDialog(false);
                            await Task.Delay(100);
                            await Task.Run(() =>
                            {
                                builder_zipPassword.Dismiss();
                                _workerThread = new Thread(UnZipBackupTask);
                                _workerThread.Name = "Extract Zip thread";
                                TestThread = _workerThread;
                                // The password passed on is the typed text with ZipPassPrefix
                                // appended. TestThread is set to the worker before it starts.
                                _workerThread.Start(new string[] { zipFilePath, dirExtractLocation, txt_ZipPassword.Text + clsGeneralOperation.ZipPassPrefix }); // The value passed is the message
                                // Join blocks the thread-pool task until extraction ends, so
                                // taskResult is final when the await returns.
                                _workerThread.Join();
                            });

                            // A cancelled run leaves None, which matches none of these branches,
                            // so no toast is shown.
                            if (taskResult == ZipUnzipTaskResult.Success)
                            {
                                // After a successful restore, onboarding is marked done, the user
                                // is counted as existing, and the home screen opens while this
                                // activity finishes.
                                AppPrefrences.AppLaunchCount += 1;
                                Toast.MakeText(mActivity, mActivity.GetString(Resource.String.IntRestoreSuccessfull), ToastLength.Short).Show();
                                AppPrefrences.IsWelcomeOnBoardingClicked = true;
                                AppPrefrences.IsGetStaretedCameraClicked = true;

                                CustomProgressDialog.ShowProgressDialog(mActivity, "", mActivity.GetString(Resource.String.diaPleaseWait), false);
                                var intent = new Intent(AndroidApp.Context, typeof(HomePageActivity));
                                intent.SetFlags(ActivityFlags.ExcludeFromRecents);
                                HomePageActivity.IsAppStartAsExistingUser = true;
                                mActivity.StartActivity(intent);
                                mActivity.Finish();
                            }
                            else if (taskResult == ZipUnzipTaskResult.IncorrectPassword)
                            {
                                Toast.MakeText(mActivity, mActivity.GetString(Resource.String.IntInvalidPassword), ToastLength.Short).Show();
                            }
                            else if (taskResult == ZipUnzipTaskResult.InsufficientStorage)
                            {
                                Toast.MakeText(mActivity, mActivity.GetString(Resource.String.IntInsufficientStorage), ToastLength.Short).Show();
                            }
                            else if (taskResult == ZipUnzipTaskResult.Fail)
                            {
                                Toast.MakeText(mActivity, mActivity.GetString(Resource.String.IntRestoreFail), ToastLength.Short).Show();
                            }
                            else if (taskResult == ZipUnzipTaskResult.InvalidFile)
                            {
                                Toast.MakeText(mActivity, mActivity.GetString(Resource.String.IntRestoreInvalidFile), ToastLength.Short).Show();
                            }
                        }

                    };

                    // Cancel only hides the keyboard and closes the dialog. No extraction has
                    // started at this point.
                    btn_CancelPopUp.Click += (a, b) =>
                    {
                        InputMethodManager inputManager = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                        inputManager.HideSoftInputFromWindow(txt_ZipPassword.ApplicationWindowToken, HideSoftInputFlags.None);
                        builder_zipPassword.Dismiss();
                    };
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion


    }
}
