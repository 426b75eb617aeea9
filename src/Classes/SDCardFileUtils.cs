using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Android.OS;
using Java.IO;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.V4.Provider;

namespace SecureCalcAndroid.Classes
{
	/// <summary>
	/// Static helpers to find removable SD-card roots, test writability and delete files there. On
	/// Lollipop and later they fall back to DocumentFile, and on KitKat to MediaStore.
	/// </summary>
	public abstract class SDCardFileUtils
	{

        // To delete from ExtSdCard
        private static String getExtSdCardFolder(File file, Context context)
        {
            // Returns the card root that the file's canonical path starts with. Returns null if no
            // root matches or the path cannot be resolved.
            String[] extSdPaths = getExtSdCardPaths(context);

            try
            {
                for (int i = 0; i < extSdPaths.Length; i++)
                {
                    if (file.CanonicalPath.StartsWith(extSdPaths[i]))
                    {
                        return extSdPaths[i];
                    }
                }
            }
            catch (IOException e)
            { // Ignored
                return null;
            }

            return null;
        }

        // To delete from ExtSdCard
        private static String[] getExtSdCardPaths(Context context)
        {
            // Skips the primary external dir and cuts each other path at "/Android/data" to get
            // the volume root. For example, "/storage/1234-5678/Android/data/<pkg>/files/external"
            // gives "/storage/1234-5678". If canonicalising fails, the uncanonical path is kept.
            List<String> paths = new List<String>();

            foreach (File file in context.GetExternalFilesDirs("external"))
            {
                if (file != null && !file.Equals(context.GetExternalFilesDir("external")))
                {
                    int index = file.AbsolutePath.LastIndexOf("/Android/data");

                    if (index >= 0)
                    {
                        String path = file.AbsolutePath.Substring(0, index);

                        try
                        {
                            path = new File(path).CanonicalPath;
                        }
                        catch (IOException e)
                        { // Ignored
                        }

                        paths.Add(path);
                    }
                }
            }
            if (paths.Count == 0)
            {
                // The result is never empty: with no secondary volume, a fixed default root is
                // returned.
                paths.Add("/storage/sdcard1");
            }

            return paths.ToArray();
        }

        // To delete from ExtSdCard
        public static bool isOnExtSdCard(File file, Context c)
        {
            return getExtSdCardFolder(file, c) != null;
        }

        /// <summary>
        /// A null file counts as deleted. The steps are: recursive delete, plain delete, then a
        /// version-specific fallback.
        /// </summary>
        private static bool deleteFile(File file, Context context)
        { // context for getContentResolver

            if (file == null)
            { return true; }

            // rmdir also handles plain files, because ListFiles is null for a non-directory.
            bool deleted = rmdir(file, context);

            if (file.Delete() || deleted)
            { return true; }


            // On Lollipop and later for card paths, the result is whatever the DocumentFile delete
            // returns.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop && isOnExtSdCard(file, context))
            {
                // Storage Access Framework
                DocumentFile document = getDocumentFile(file, false, context);

                return document.Delete();
            }
            else
            { // Build.VERSION.SdkInt KitKit only

                // Below Lollipop, only KitKat gets the MediaStore attempt. Other versions just
                // report whether the file is gone.
                if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
                {
                    try
                    {
                        // Issue: https://stackoverflow.com/q/20067508
                        // Solution: https://stackoverflow.com/a/53859364
                        // https://stackoverflow.com/a/24244143
                        var resolver = context.ContentResolver;

                        try
                        {
                            Android.Net.Uri uri = getUriFromFile(file.AbsolutePath, context);
                            resolver.Delete(uri, null, null);

                            // Success is judged by the file actually being gone, not by the
                            // resolver's row count.
                            return !file.Exists();
                        }
                        catch (Exception ex)
                        {
                            return false;
                        }

                    }
                    catch (Exception ex)
                    {
                        // better safe than sorry
                        return false;
                    }


                }

                return !file.Exists();
            }
        }

        public static Android.Net.Uri getUriFromFile(String path, Context context)
        {
            var resolver = context.ContentResolver;

            ICursor filecursor = resolver.Query(
                  MediaStore.Files.GetContentUri("external"), new String[] { BaseColumns.Id },
                  MediaStore.Files.FileColumns.Data + " = ?", new String[] { path },
                  MediaStore.Files.FileColumns.DateAdded + " desc");

            filecursor.MoveToFirst();

            // An empty cursor leaves MoveToFirst false and IsAfterLast true.
            if (filecursor.IsAfterLast)
            {
                filecursor.Close();

                ContentValues values = new ContentValues();

                values.Put(MediaStore.MediaColumns.Data, path);

                return resolver.Insert(MediaStore.Files.GetContentUri("external"), values);
            }
            else
            {
                int imageId = filecursor.GetInt(filecursor.GetColumnIndex(BaseColumns.Id));

                Android.Net.Uri uri = MediaStore.Files.GetContentUri("external").BuildUpon().AppendPath(imageId + "").Build();

                filecursor.Close();

                return uri;
            }
        }

        /// <summary>
        /// Children are removed before their parent, and their individual results are ignored.
        /// Overall success means the file no longer exists.
        /// </summary>
        private static bool rmdir(File file, Context context)
        {
            if (!file.Exists())
            {
                return true;
            }
            File[] files = file.ListFiles();
            if (files != null && files.Length > 0)
            {
                foreach (File child in files)
                {
                    rmdir(child, context);
                }
            }
            if (file.Delete())
            {
                return true;
            }

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                DocumentFile document = getDocumentFile(file, true, context);

                if (document != null)
                {
                    if (document.Delete())
                    {
                        return true;
                    }
                }
            }

            // KitKat: register the path as an image row, then delete the matching Files rows so
            // the media provider removes the file.
            if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
            {

                var resolver = context.ContentResolver;

                // Method: https://stackoverflow.com/a/24244143
                ContentValues values = new ContentValues();

                values.Put(MediaStore.MediaColumns.Data, file.AbsolutePath);

                resolver.Insert(MediaStore.Images.Media.ExternalContentUri, values);

                resolver.Delete(MediaStore.Files.GetContentUri("external"), MediaStore.MediaColumns.Data + "=?", new string[] { file.AbsolutePath });

            }
            return !file.Exists();
        }

        // To DELETE file.
        public static bool isWritable(File file)
        {
            if (file == null)
            { return false; }

            var isExisting = file.Exists();

            try
            {
                // Opening in append mode leaves existing content untouched. If the file did not
                // exist, this creates it.
                FileOutputStream output = new FileOutputStream(file, true);
                try
                {
                    output.Close();
                }
                catch (IOException)
                { // do nothing.
                }
            }
            catch (FileNotFoundException)
            { return false; }

            bool result = file.CanWrite();

            // Removes only the probe file created above. A file that already existed is kept.
            if (!isExisting)
            {
                file.Delete();
            }

            return result;
        }

        // To DELETE folder.
        public static bool isWritableNormalOrSaf(File folder, Context c)
        {
            if (folder == null)
            { return false; }

            if (!folder.Exists() || !folder.IsDirectory)
            { return false; }

            // On Android 5, trying to check writing in an existing folder throws an
            // Exception
            // The file will be File object representing just the path for the directory on the physical storage where we want to create a file
            int i = 0;
            File file;
            // Picks the first dummy name not yet present, counting from 1:
            // "AugendiagnoseDummyFile1", then "…2", and so on.
            do
            {
                //The name of the file to be created
                string fileName = "AugendiagnoseDummyFile" + (++i);
                file = new File(folder, fileName);
            } while (file.Exists());
            //Unable to access files on secondary external storage after Android 4.4
            // http://stackoverflow.com/questions/18885408/unable-to-access-files-on-secondary-external-storage-after-android-4-4
            //Side note:
            // For Android >= 4.4(Kitkat) and when the app needs to access and make changes on more than the specific directories (e.g. Pictures or Music), you can only use the Storage Access Framework

            if (isWritable(file))
            {
                return true;
            }

            // Act on SAF paths.
            DocumentFile document = getDocumentFile(file, false, c);

            // With no DocumentFile there is no SAF route, so the folder counts as not writable.
            if (document == null)
            {
                return false;
            }

            // The result is taken before the dummy file is deleted.
            bool result = document.CanWrite() && file.Exists();
            // this should also DELETE the "AugendiagnoseDummyFile..."
            deleteFile(file, c);
            return result;
        }

        // The better way to get DocumentFile instance from filesystem File object.
        /// <summary>
        /// Get the {@link DocumentFile} can be used on secondary external storage SDCard (16G+) after Android 4.4
        /// where it is read-only and no API like getExternalSdCardPath(). For isDirectory = false, this does not
        /// always create the file.
        /// </summary>
        /// <param name="file"> The file or folder to convert to DocumentFile. </param>
        /// <param name="isDirectory"> Is the @file provided a directory? </param>
        /// <param name="context"> The context. </param>
        /// <returns> The DocumentFile instance. </returns>
        public static DocumentFile getDocumentFile(File file, bool isDirectory, Android.Content.Context context)
        {
            // On older versions use fromFile instead.
            if ((int)Android.OS.Build.VERSION.SdkInt <= (int)BuildVersionCodes.Kitkat)
            {
                // On KitKat and below, the File is wrapped directly with no tree URI.
                return DocumentFile.FromFile(file);
            }

            String extSdCard = getExtSdCardFolder(file, context);

            bool isGetFolder = false;

            if (extSdCard == null)
            {
                return null;
            }


            String relativePath = null;
            try
            {
                String canonicalPath = file.CanonicalPath;

                if (!extSdCard.Equals(canonicalPath))
                {
                    // The +1 skips the separator. For example, root "/storage/1234-5678" and path
                    // "/storage/1234-5678/DCIM/a.jpg" give "DCIM/a.jpg".
                    relativePath = canonicalPath.Substring(extSdCard.Length + 1);
                }
                else
                {
                    // The path is the card root itself, so the tree root document is returned.
                    isGetFolder = true;
                }
            }
            catch (IOException e)
            {
                return null;
            }
            catch (System.Exception e)
            {
                isGetFolder = true;
            }

            string treeUriStr = null;
            Android.Net.Uri treeUri = null;

            if (treeUriStr != null)
            {
                treeUri = Android.Net.Uri.Parse(treeUriStr);
            }

            if (treeUri == null)
            {
                return null;
            }

            // End of initial part


            // start with root of SD card and then parse through document tree.
            DocumentFile document = DocumentFile.FromTreeUri(context, treeUri);

            if (isGetFolder)
            {
                return document;
            }

            string[] parts = relativePath.Split(new string[] { "/" }, System.StringSplitOptions.None);

            for (int i = 0; i < parts.Length; i++)
            {
                DocumentFile nextDocument = document.FindFile(parts[i]);

                if (nextDocument == null)
                {
                    // Missing intermediate parts are always created as directories. The last part
                    // becomes a directory only if isDirectory is set.
                    if ((i < parts.Length - 1) | isDirectory)
                    {
                        nextDocument = document.CreateDirectory(parts[i]);
                    }
                    else
                    {
                        // New files are created with the MIME type "image", whatever their name.
                        nextDocument = document.CreateFile("image", parts[i]);
                    }
                }
                document = nextDocument;
            }

            return document;
        }

        /// <summary>
        /// Attempts to delete existing fileName.
        /// </summary>
        /// <param name="context"> Context of the Android app. For getContentResolver(). </param>
        /// <param name="file"> File path to be deleted from MediaStore. </param>
        public static void delete(Context context, string file)
        {
            // Removes the MediaStore Files rows whose data column equals the path. The deleted-row
            // count is not used.
            string where = MediaStore.Images.Media.InterfaceConsts.Data + "=?";
            string[] selectionArgs = new string[] { file };
            ContentResolver contentResolver = context.ContentResolver;
            Android.Net.Uri filesUri = MediaStore.Files.GetContentUri("external");

            int numRowsDeleted = contentResolver.Delete(filesUri, where, selectionArgs);
        }
    
    }
}
