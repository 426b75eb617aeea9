/*
 * Copies, moves and deletes media files kept in an 'original' folder with a matching 'thumb'
 * folder, and removes the newest picture from the device gallery. ExportToGallery decrypts each
 * requested original into '.tempOriginal' through HomePageActivity.instance.ed unless a decrypted
 * copy is already listed there. It then copies the file to an outside folder and has the images or
 * videos fragment broadcast the new path. Move copies or moves original-and-thumbnail pairs into
 * another folder's own 'original' and 'thumb' subfolders and reports skipped duplicates by toast.
 * Both read HomePageActivity.instance.currentFragment: for 1 (videos) files are matched on the
 * name part before the first dot, otherwise on the full name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Android.Widget;
using Java.IO;
using SecureCalcAndroid.Fragments;
using File = Java.IO.File;

namespace SecureCalcAndroid.Classes
{
    class EditFunctions
    {
        /// <summary>
        /// Held as an Activity for RunOnUiThread and toasts; the 'as' cast leaves it null when the
        /// Context passed in is not an Activity.
        /// </summary>
        Activity context;
        public EditFunctions(Context c)
        {
               context = c as Activity;
        }

        #region Copy And Paste

        /// <summary>
        /// Returns how many files were actually copied to destPath. A name already present there is
        /// skipped with a toast and not counted, though the broadcast at the end of the loop still
        /// runs for it.
        /// </summary>
        public int ExportToGallery(List<string> fileNames, string rootSourcePath, string destPath)
        {
            File originalFolder = new File(System.IO.Path.Combine(rootSourcePath, "original"));
            File[] originalCount = originalFolder.ListFiles();
            File[] tempOriginalCount = null;
            File tempOriginalDir = null;
            string tempOriginalDirStr = System.IO.Path.Combine(rootSourcePath, ".tempOriginal");
            if (System.IO.File.Exists(tempOriginalDirStr))
            {
                tempOriginalDir = new File(tempOriginalDirStr);
                tempOriginalCount = tempOriginalDir.ListFiles();
            }
            int CopiedCount = 0;
            for (int i = 0; i < fileNames.Count; i++)
            {
                string name = Path.GetFileName(fileNames[i]);
                string finalPath = string.Empty;
                string fileSrcPath = string.Empty;
                string sourcePathForIntruder = string.Empty;
                // A decrypted copy is reused when '.tempOriginal' was listed and holds an entry of
                // the same name. Otherwise the stored original is decrypted first, and the copy
                // source points into '.tempOriginal'.
                if (tempOriginalCount == null || !tempOriginalCount.ToList().Exists(a => a.Name == name))
                {
                    if (HomePageActivity.instance.currentFragment == 1)
                    {
                        // Matching on the stem lets a listed name and its stored original pair up
                        // even when their extensions differ, e.g. 'a.x' and 'a.y' both give 'a'.
                        // The destination then takes the stored file's own name.
                        fileSrcPath = originalCount.Where(p => p.Name.Split('.').FirstOrDefault() == name.Split('.').FirstOrDefault()).Select(a => a.Path).FirstOrDefault();
                        HomePageActivity.instance.ed.decryptImages(fileSrcPath, HomePageActivity.instance.RootPathVideosFolder, ".tempOriginal");
                        string str = Path.GetFileName(fileSrcPath);
                        sourcePathForIntruder = System.IO.Path.Combine(tempOriginalDirStr, str);
                        finalPath = System.IO.Path.Combine(destPath, str);
                    }
                    else
                    {
                        finalPath = System.IO.Path.Combine(destPath, name);
                        fileSrcPath = originalCount.Where(p => p.Name == name).Select(a => a.Path).FirstOrDefault();
                        HomePageActivity.instance.ed.decryptImages(fileSrcPath, rootSourcePath, ".tempOriginal");
                        sourcePathForIntruder = System.IO.Path.Combine(tempOriginalDirStr, name);
                    }
                }
                else
                {
                    if (HomePageActivity.instance.currentFragment == 1)
                    {
                        sourcePathForIntruder = tempOriginalCount.Where(p => p.Name.Split('.').FirstOrDefault() == name.Split('.').FirstOrDefault()).Select(a => a.Path).FirstOrDefault();
                        finalPath = System.IO.Path.Combine(destPath, Path.GetFileName(sourcePathForIntruder));
                    }
                    else
                    {
                        finalPath = System.IO.Path.Combine(destPath, name);
                        sourcePathForIntruder = tempOriginalCount.Where(p => p.Name == name).Select(a => a.Path).FirstOrDefault();
                    }
                }
                // File.Copy is called without overwrite, so an existing destination is reported
                // instead of replaced.
                if (!System.IO.File.Exists(finalPath))
                {
                    CopiedCount++;
                    System.IO.File.Copy(sourcePathForIntruder, finalPath);
                }
                else 
                {
                    // RunOnUiThread lets the toast be shown even when this method runs on a
                    // background thread.
                    context.RunOnUiThread(() =>
                    {
                        Toast.MakeText(context, "File With Name " + Path.GetFileName(finalPath) + " Already Exists.", ToastLength.Short).Show();

                    });
                }
                // 0 is the images fragment and 1 the videos fragment; any other value broadcasts
                // nothing.
                if (HomePageActivity.instance.currentFragment == 0)
                    FragmentImages.instance.CallBroadCast(finalPath);
                else if (HomePageActivity.instance.currentFragment == 1)
                    FragmentVideos.instance.CallBroadCast(finalPath);
            }
            // Releases the Java File wrappers created for the listings.
            originalFolder.Dispose();
            originalCount.ToList().ForEach(a => a.Dispose());
            if (tempOriginalDir != null)
                tempOriginalDir.Dispose();
            if (tempOriginalCount != null)
                tempOriginalCount.ToList().ForEach(a => a.Dispose());
            return CopiedCount;
        }

        /// <summary>
        /// Returns true only when no destination original already existed and nothing threw.
        /// lstSuccessCopyMoveItems receives each input whose original was sent to the destination.
        /// isMoveClicked picks move over copy, and path is the destination folder root.
        /// </summary>
        public bool Move(List<string> filesToCopy, bool isMoveClicked, string path, string sourcePath, out List<string> lstSuccessCopyMoveItems)
        {
            lstSuccessCopyMoveItems = new List<string>();
            File originalFolder = new File(System.IO.Path.Combine(sourcePath, "original"));
            File[] originalCount = originalFolder.ListFiles();

            File thumbnailFolder = new File(System.IO.Path.Combine(sourcePath, "thumb"));
            File[] thumbCount = thumbnailFolder.ListFiles();
            try
            {
                // The destination folder's own name, used only in the summary toasts.
                string destFolderName = System.IO.Path.GetFileName(path);
                string destFolderPathOriginal = System.IO.Path.Combine(path, "original");
                string destFolderPathThumb = System.IO.Path.Combine(path, "thumb");

                // Both destination subfolders are created up front so the per-file moves and
                // copies below have a target directory.
                DirectoryInfo originalFile = new DirectoryInfo(destFolderPathOriginal);
                if (!originalFile.Exists)
                {
                    Directory.CreateDirectory(destFolderPathOriginal);
                }

                DirectoryInfo thumbFile = new DirectoryInfo(destFolderPathThumb);
                if (!thumbFile.Exists)
                {
                    Directory.CreateDirectory(destFolderPathThumb);
                }

                bool isAlreadyExist = false;
                int existingFileCount = 0;
                for (int i = 0; i < filesToCopy.Count; i++)
                {
                    string name = string.Empty;
                    string orignalFile, thumbFileNew, newPathForOriginal, newPathforThumb;
                    
                    // For videos the destination keeps the real names of the stored files found by
                    // stem. For images the listed name is used for both original and thumbnail.
                    if (HomePageActivity.instance.currentFragment == 1)
                    {
                        name = Path.GetFileName(filesToCopy[i]).Split('.').FirstOrDefault();
                        orignalFile = originalCount.Where(q => q.Name.Split('.').FirstOrDefault() == name).Select(a => a.Path).FirstOrDefault();
                        thumbFileNew = thumbCount.Where(q => q.Name.Split('.').FirstOrDefault() == name).Select(a => a.Path).FirstOrDefault();
                        newPathForOriginal = System.IO.Path.Combine(destFolderPathOriginal, Path.GetFileName(orignalFile));
                        newPathforThumb = System.IO.Path.Combine(destFolderPathThumb, Path.GetFileName(thumbFileNew));
                    }
                    else
                    {
                        name = Path.GetFileName(filesToCopy[i]);
                        orignalFile = originalCount.Where(q => q.Name == name).Select(a => a.Path).FirstOrDefault();
                        thumbFileNew = thumbCount.Where(q => q.Name == name).Select(a => a.Path).FirstOrDefault();
                        newPathForOriginal = System.IO.Path.Combine(destFolderPathOriginal, name);
                        newPathforThumb = System.IO.Path.Combine(destFolderPathThumb, name);
                    }
                    
                    // A duplicate is judged by the original alone. The thumbnail is moved only
                    // when its original was, and it is left in place if the destination already
                    // has one.
                    if (isMoveClicked)
                    {
                        if (!System.IO.File.Exists(newPathForOriginal))
                        {
                            lstSuccessCopyMoveItems.Add(filesToCopy[i]);
                            System.IO.File.Move(orignalFile, newPathForOriginal);
                            if (!System.IO.File.Exists(newPathforThumb))
                            {
                                System.IO.File.Move(thumbFileNew, newPathforThumb);
                            }
                        }
                        else
                        {
                            isAlreadyExist = true;
                            existingFileCount++;
                        }

                        // The list-updated flag for the current media type is set for every item
                        // in move mode, duplicates included.
                        if (HomePageActivity.instance.currentFragment == 1)
                            HomePageActivity.instance.IfVideoListUpdated = true;
                        else
                            HomePageActivity.instance.IfImageListUpdated = true;
                    }
                    else
                    {
                        if (!System.IO.File.Exists(newPathForOriginal))
                        {
                            lstSuccessCopyMoveItems.Add(filesToCopy[i]);
                            // Overwrite is passed as true, but this branch is only reached when
                            // the destination original is absent.
                            System.IO.File.Copy(orignalFile, newPathForOriginal, true);
                            if (!System.IO.File.Exists(newPathforThumb))
                            {
                                System.IO.File.Copy(thumbFileNew, newPathforThumb, true);
                            }
                        }
                        else
                        {
                            isAlreadyExist = true;
                            existingFileCount++;
                        }
                    }

                }
                if (isAlreadyExist)
                {
                    
                    // Shows the duplicate count, then after one second the number handled. With 5
                    // files of which 2 exist, '2 Files Already Exist' is followed by '3 Photos
                    // Moved To' and the folder name. When there are no duplicates, no toast is
                    // shown here. The async lambda awaits the delay without blocking the UI
                    // thread.
                    context.RunOnUiThread(async () =>
                   {
                       if (existingFileCount == 1)
                           Toast.MakeText(context, "1 File Already Exist", ToastLength.Short).Show();
                       else
                           Toast.MakeText(context, existingFileCount + " Files Already Exist", ToastLength.Short).Show();
                       if (filesToCopy.Count - existingFileCount > 0)
                       {
                           await System.Threading.Tasks.Task.Delay(1000);
                           int remaining = filesToCopy.Count - existingFileCount;
                           if (isMoveClicked)
                           {
                               if (HomePageActivity.instance.currentFragment == 0)
                                   Toast.MakeText(context, remaining + " Photo" + ((remaining == 1) ? "" : "s") + " Moved To " + destFolderName, ToastLength.Short).Show();
                               else if (HomePageActivity.instance.currentFragment == 1)
                                   Toast.MakeText(context, remaining + " Video" + ((remaining == 1) ? "" : "s") + " Moved To " + destFolderName, ToastLength.Short).Show();
                           }
                           else
                           {
                               if (HomePageActivity.instance.currentFragment == 0)
                                   Toast.MakeText(context, remaining + " Photo" + ((remaining == 1) ? "" : "s") + " Copied To " + destFolderName, ToastLength.Short).Show();
                               else if (HomePageActivity.instance.currentFragment == 1)
                                   Toast.MakeText(context, remaining + " Video" + ((remaining == 1) ? "" : "s") + " Copied To " + destFolderName, ToastLength.Short).Show();
                           }
                       }
                   });
                }
                if (!isAlreadyExist)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // Any exception yields false; the finally block still disposes the listings.
                return false;
            }
            finally
            {
                originalFolder.Dispose();
                thumbnailFolder.Dispose();
                originalCount.ToList().ForEach(a => a.Dispose());
                thumbCount.ToList().ForEach(a => a.Dispose());
            }
        }

        #endregion

        #region Delete Not Empty Dir

        /// <summary>
        /// Deletes files and folders depth-first, taking children before their folder, since a
        /// folder must be empty to be deleted. The first child that cannot be deleted stops the
        /// walk and returns false, leaving the rest in place. A plain file is deleted directly.
        /// </summary>
        public bool DeleteNoEmptyData(File dir)
        {
            if (dir.IsDirectory)
            {
                string[] children = dir.List();
                for (int i = 0; i < children.Length; i++)
                {
                    bool success = DeleteNoEmptyData(new File(dir, children[i]));
                    if (!success)
                    {
                        return false;
                    }
                }
            }
            return dir.Delete();

        }
        #endregion

        #region RemovePhotoGalleryImage
        /// <summary>
        /// Deletes the most recently modified image in the MediaStore if its file was last written
        /// at or after savedPhotoDate. The work runs on a thread-pool task, and every exception,
        /// such as an empty query result, is swallowed, so the caller never sees a failure.
        /// </summary>
        public async System.Threading.Tasks.Task RemovePhotoGalleryImageAsync(DateTime savedPhotoDate, Activity activity)
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    // Sorting by date modified, newest first, puts the newest image in the first
                    // row, the only one read.
                    string orderBy = MediaStore.Images.Media.InterfaceConsts.DateModified + " DESC";
                    ICursor cursor = activity.ContentResolver.Query(MediaStore.Images.Media.ExternalContentUri, new string[] { MediaStore.Images.ImageColumns.Data, MediaStore.Images.Media.InterfaceConsts.Id, MediaStore.Images.Media.InterfaceConsts.DateModified }, null, null, orderBy);
                    cursor.MoveToFirst();
                    int lastPhoneCaptureIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Id);
                    string id = cursor.GetString(lastPhoneCaptureIndex);
                    long Id = long.Parse(id);
                    string imgPath = (cursor.GetString(cursor.GetColumnIndex(MediaStore.Images.ImageColumns.Data)));
                    DateTime lastModifiedDate = System.IO.File.GetLastWriteTime(imgPath);

                    // E.g. with savedPhotoDate at time T, a newest file written 5 seconds after T
                    // is deleted, while one written before T is left alone.
                    if (lastModifiedDate >= savedPhotoDate)
                    {
                        Android.Net.Uri packImagesUri = MediaStore.Images.Media.ExternalContentUri;
                        // The row is deleted through a content URI built from the images
                        // collection and the row id; the count of deleted rows is not checked.
                        Android.Net.Uri selectedImageUri = ContentUris.WithAppendedId(packImagesUri, Id);
                        int i = activity.ContentResolver.Delete(selectedImageUri, null, null);
                    }
                }
                catch (Exception)
                {
                }
            }).ConfigureAwait(false);
        }
        #endregion
    }
}
