using System;
using Android.Content;
using Android.Database;

namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Turns a URI that a picker returned into a file path.
    /// </summary>
    public class clsFileUtils
    {
        private const string DataColumn = "_data";

        /// <summary>
        /// The file path of a file:// URI, or the _data column of a media-store content:// URI.
        /// Null for any other URI, or when the provider has no path for it.
        /// </summary>
        public static string getPath(Context context, Android.Net.Uri uri)
        {
            try
            {
                if (context == null || uri == null)
                {
                    return null;
                }

                string scheme = uri.Scheme;
                if (string.Equals(scheme, "file", StringComparison.OrdinalIgnoreCase))
                {
                    return uri.Path;
                }
                else if (string.Equals(scheme, "content", StringComparison.OrdinalIgnoreCase))
                {
                    return getDataColumn(context, uri);
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("getPath =======> " + ex.Message, "SecretPhotoVault");
            }
            return null;
        }

        /// <summary>
        /// Reads the _data column of the first row the provider answers for the URI; null when
        /// there is no row or no such column.
        /// </summary>
        private static string getDataColumn(Context context, Android.Net.Uri uri)
        {
            ICursor cursor = null;
            try
            {
                cursor = context.ContentResolver.Query(uri, new string[] { DataColumn }, null, null, null);
                if (cursor != null && cursor.MoveToFirst())
                {
                    int columnIndex = cursor.GetColumnIndexOrThrow(DataColumn);
                    return cursor.GetString(columnIndex);
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("getDataColumn =======> " + ex.Message, "SecretPhotoVault");
            }
            finally
            {
                if (cursor != null)
                {
                    cursor.Close();
                }
            }
            return null;
        }
    }
}
