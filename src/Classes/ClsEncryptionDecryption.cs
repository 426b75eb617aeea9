/*
 * Encrypts and decrypts the vault's images, intruder photos and settings files, disguises and
 * restores videos, and moves the vault's files between internal storage and a removable card.
 * Images, intruder photos and settings go through AES in CBC mode with PKCS5 padding. Each key
 * comes from a stored preference or shared value, and every cipher uses the same IV built from
 * ivParameter. Videos are not run through a cipher. Their first block is byte-reversed and a
 * marker string is appended, and the decrypt paths detect that marker and undo both steps. Copy
 * loops poll HomePageActivity.instance.isImportingStopped between chunks and record an early stop
 * in the static isErrorOccured flag, which the methods read afterwards to choose their result; a
 * missing source triggers DeleteUnnecessaryFiles to remove related files by name.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Widget;
using Java.IO;
using Java.Security.Spec;
using Javax.Crypto;
using Javax.Crypto.Spec;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using File = Java.IO.File;
using Path = System.IO.Path;

namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Holds no per-file state between calls except the static stop flag and token source and the
    /// running transfer total, so one instance can serve many files in turn.
    /// </summary>
    public class ClsEncryptionDecryption
    {
        public static Stream destStream;
        /// <summary>
        /// Set by casting the constructor's Context with as, so it is null when that Context is not
        /// an Activity; ExportToSdCard uses it for the package lookup, permission checks, progress
        /// dialog and toasts.
        /// </summary>
        private Activity context;
        public static string SKey = "<SKEY_PLACEHOLDER>";
        public static string SaltKey = "<SALT_KEY_PLACEHOLDER>";
        /// <summary>
        /// Static, so every instance shares it: copy loops set it to true when they see
        /// isImportingStopped, and encryptImages, encryptVideosAsync, decryptVideosAsync and
        /// encryptIntruderImages read it after their loops and return false when it is set.
        /// </summary>
        public static bool isErrorOccured = false;
        private AppPrefrences ap;
        /// <summary>
        /// Turned into bytes with Encoding.Default and used as the IV for every AES cipher in this
        /// class; AES in CBC mode needs exactly 16 IV bytes, otherwise Cipher.Init throws and the
        /// calling method takes its failure path.
        /// </summary>
        private string ivParameter = "<IV_PLACEHOLDER>";
        public ClsEncryptionDecryption instance;
        private long sourceFolderSize;
        /// <summary>
        /// Running byte total that ExportToSdCard1 adds to for every source file it visits,
        /// including files it then skips because the destination already has them.
        /// </summary>
        private long transferedDataSize;
        /// <summary>
        /// Replaced with a new source on each transfer in ExportToSdCard; Task.Run only checks the
        /// token before the delegate starts, so cancelling it can keep a queued transfer from
        /// starting but does not interrupt a copy already running.
        /// </summary>
        public static CancellationTokenSource tokenSource;

        /// <summary>
        /// Leaves context and ap null, so ExportToSdCard, the only method here that reads context,
        /// needs the other constructor.
        /// </summary>
        public ClsEncryptionDecryption()
        {
            instance = this;
        }

        /// <summary>
        /// Also creates the preferences helper from the cast Activity, so both fields depend on ctx
        /// being an Activity.
        /// </summary>
        public ClsEncryptionDecryption(Context ctx)
        {
            instance = this;
            context = ctx as Activity;
            ap = new AppPrefrences(context);
        }

        /// <summary>
        /// Encrypts the shared clsGeneralOperation.encryptionKey under a key built from the
        /// passcode and stores the Base64 result in AppPrefrences.EncryptedPassword;
        /// DecryptPassword is the inverse and recovers the same key from the same passcode.
        /// </summary>
        public bool EncryptPassword(string passcode)
        {
            try
            {
                // Repeating the passcode four times makes the key length four times the passcode's
                // byte length, e.g. "1234" becomes "1234123412341234", 16 bytes, a valid AES-128
                // key; passcodes whose bytes do not reach 16, 24 or 32 make cipher.Init throw.
                string keyGen = passcode + passcode + passcode + passcode;

                Cipher cipher = Cipher.GetInstance("AES/CBC/PKCS5Padding");
                byte[] key = Encoding.Default.GetBytes(keyGen);
                SecretKeySpec secretKey = new SecretKeySpec(key, "AES");
                IvParameterSpec iv = new IvParameterSpec(Encoding.Default.GetBytes(ivParameter));
                cipher.Init(CipherMode.EncryptMode, secretKey, iv);
                // The plaintext is the current master key, not the passcode, so the passcode only
                // wraps the key used for the vault's files.
                byte[] encVal = cipher.DoFinal(Encoding.Default.GetBytes(clsGeneralOperation.encryptionKey));
                // NoWrap keeps the Base64 text on one line, which DecryptPassword must match by
                // decoding with the same flag.
                string s = Base64.EncodeToString(encVal, Base64Flags.NoWrap);
                AppPrefrences.EncryptedPassword = s;
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including an invalid key length from the passcode, reports false
                // and leaves the stored value unchanged.
                return false;
            }
        }

        /// <summary>
        /// Unwraps the stored master key with the passcode-derived key; success means the passcode
        /// produced a key under which the stored ciphertext decrypted with valid padding.
        /// </summary>
        public bool DecryptPassword(string passcode)
        {
            try
            {
                string keyGen = passcode + passcode + passcode + passcode;
                string encryptedPassword = AppPrefrences.EncryptedPassword;

                // Nothing has been stored yet, so no passcode can be checked; the cipher is never
                // built.
                if (string.IsNullOrEmpty(encryptedPassword))
                {
                    return false;
                }

                Cipher cipher = Cipher.GetInstance("AES/CBC/PKCS5Padding");
                byte[] key = Encoding.Default.GetBytes(keyGen);
                SecretKeySpec secretKey = new SecretKeySpec(key, "AES");
                IvParameterSpec iv = new IvParameterSpec(Encoding.Default.GetBytes(ivParameter));
                cipher.Init(CipherMode.DecryptMode, secretKey, iv);
                byte[] encVal = Base64.Decode(encryptedPassword, Base64Flags.NoWrap);
                // With a wrong passcode the PKCS5 padding check normally fails here and throws,
                // which the catch turns into false.
                byte[] decryptedData = cipher.DoFinal(encVal);
                string decryptedPassword = Encoding.UTF8.GetString(decryptedData);

                // The recovered key is only published when the home activity exists; the method
                // still returns true when it does not.
                if (HomePageActivity.instance != null)
                {
                    clsGeneralOperation.encryptionKey = decryptedPassword;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Encrypts one image into destPath/folder/newName with the TestKey preference, streaming
        /// it through a cipher in 1 MiB chunks and then copying the source's write time onto the
        /// output. The two trailing parameters are filled in automatically with the caller's line
        /// and member name and only feed the log lines.
        /// </summary>
        public bool encryptImages(string sourcePath, string destPath, string folder, string newName, [System.Runtime.CompilerServices.CallerLineNumber]int lineNo = 0,
            [System.Runtime.CompilerServices.CallerMemberName]string callerName = "default")
        {
            try
            {
                // The preference string's bytes become the AES key, so it must encode to 16, 24 or
                // 32 bytes or cipher.Init throws into the catch.
                string strKey = AppPrefrences.TestKey;
                // The destination folder is created on demand so the first file written into a new
                // folder does not fail.
                string destinationFolder = System.IO.Path.Combine(destPath, folder);
                DirectoryInfo f = new DirectoryInfo(destinationFolder);
                if (!f.Exists)
                    System.IO.Directory.CreateDirectory(destinationFolder);

                string destinationPath = System.IO.Path.Combine(destinationFolder, newName);
                bool isExists = System.IO.File.Exists(destinationPath);
                if (System.IO.File.Exists(sourcePath))
                {
                    FileInputStream fsInput = new FileInputStream(sourcePath);
                    FileStream fsOutput = System.IO.File.OpenWrite(destinationPath);

                    Cipher cipher = Cipher.GetInstance("AES/CBC/PKCS5Padding");
                    byte[] key = Encoding.Default.GetBytes(strKey);
                    SecretKeySpec secretKeySpec = new SecretKeySpec(key, "AES");
                    IvParameterSpec iv = new IvParameterSpec(Encoding.Default.GetBytes(ivParameter));
                    cipher.Init(CipherMode.EncryptMode, secretKeySpec, iv);
                    // Bytes are encrypted as they are written; the last, padded block is only
                    // produced when the stream is closed.
                    CipherOutputStream cipherOutputStream = new CipherOutputStream(fsOutput, cipher);
                    int data;
                    // A 1 MiB buffer bounds memory per read regardless of image size.
                    byte[] buffer = new byte[1048576];
                    while ((data = fsInput.Read(buffer)) != -1)
                    {
                        // Checked before each chunk; a stop leaves the chunks already written in
                        // the destination and makes the method return false through the shared
                        // flag.
                        if (HomePageActivity.instance.isImportingStopped)
                        {
                            clsGeneralOperation.printErrorLog("============= Importing stopped for " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptImages", 158);
                            isErrorOccured = true;
                            break;
                        }
                        cipherOutputStream.Write(buffer, 0, data);
                    }

                    fsInput.Close();
                    // Closing the cipher stream flushes the final padded block and also closes
                    // fsOutput, so no separate close of the file stream is needed.
                    cipherOutputStream.Close();

                    if (System.IO.File.Exists(destinationPath))
                    {
                        File fileOutput = new File(destinationPath);
                        // new DateTime().AddYears(1969) is 1 January 1970 (year 1 plus 1969
                        // years), so the next line turns the source's write time into milliseconds
                        // since that date, the unit setLastModified takes; e.g. 2 January 1970
                        // 00:00 gives 86,400,000.
                        DateTime sourceLastEditTime = System.IO.File.GetLastWriteTime(sourcePath);

                        //assign the last edit date and time of the input file to the output file
                        fileOutput.SetLastModified((long)sourceLastEditTime.Subtract(new DateTime().AddYears(1969)).TotalMilliseconds);


                        DateTime dt1970 = new DateTime(1970, 1, 1);
                        DateTime dt = dt1970.AddMilliseconds(double.Parse(fileOutput.LastModified().ToString()));
                        fileOutput.Dispose();
                    }
                }
                else
                {
                    // DeleteUnnecessaryFiles contains no await, so its cleanup runs to completion
                    // before this call returns even though its task is not awaited; the method
                    // then returns true unless the shared flag is already set.
                    DeleteUnnecessaryFiles(newName, destPath);
                }
                // Read after the work, so a stop recorded by this call turns an otherwise finished
                // run into false.
                if (isErrorOccured)
                {
                    clsGeneralOperation.printErrorLog("############ isErrorOccured " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptImages", 197);
                    return false;
                }
                else
                {
                    clsGeneralOperation.printErrorLog($"############ Return True for {sourcePath} | Line No={lineNo} | Caller Name={callerName}", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptImages", 201);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and falls through to the shared false return below.
                clsGeneralOperation.printErrorLog("================" + ex.Message, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptImages", 206);
                clsGeneralOperation.printErrorLog("================" + ex.StackTrace, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptImages", 207);
            }
            clsGeneralOperation.printErrorLog($"############ Return False for {sourcePath} | Line No={lineNo} | Caller Name={callerName}", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptImages", 210);
            return false;
        }

        /// <summary>
        /// Copies a video unchanged unless importing has been stopped, in which case any file
        /// already at dest is removed and false is returned; a missing source also gives false.
        /// </summary>
        public bool CopyVideos(string source, string dest)
        {
            if (System.IO.File.Exists(source))
            {
                if (!HomePageActivity.instance.isImportingStopped)
                {
                    clsGeneralOperation.printErrorLog("#################### copy start", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "CopyVideos", 220);
                    // File.Copy without the overwrite flag throws when dest already exists, and
                    // nothing here catches it, so the exception reaches the caller.
                    System.IO.File.Copy(source, dest);
                    return true;
                }
                else
                {
                    if (System.IO.File.Exists(dest))
                        System.IO.File.Delete(dest);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Disguises a video by writing a copy whose first block is byte-reversed and whose end
        /// carries the marker string; decryptVideosAsync undoes it. The method has no await, so it
        /// runs on the caller's thread and returns an already completed task.
        /// </summary>
        public async Task<bool> encryptVideosAsync(string sourcePath, string destPath, string folder, string newName)
        {
            try
            {
                string strKey = AppPrefrences.TestKey;
                string destinationFolder = System.IO.Path.Combine(destPath, folder);
                DirectoryInfo f = new DirectoryInfo(destinationFolder);
                if (!f.Exists)
                    System.IO.Directory.CreateDirectory(destinationFolder);

                string destinationPath = System.IO.Path.Combine(destinationFolder, newName);
                bool isExists = System.IO.File.Exists(destinationPath);
                // An existing destination is never overwritten; the call returns false before
                // anything is written.
                if (isExists)
                {
                    clsGeneralOperation.printErrorLog("========================== destinaltion File Exists", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 256);

                    return false;
                }

                clsGeneralOperation.printErrorLog("=============== " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 259);

                if (System.IO.File.Exists(sourcePath))
                {
                    File file = new File(sourcePath);
                    long length = file.Length();
                    file.Dispose();
                    int data;
                    byte[] buffer = null;
                    long s = length;
                    // The block size decides which bytes get reversed: files over 1 MiB use a
                    // 1,048,576-byte block, smaller ones half their length, e.g. a 1,000-byte
                    // video reverses its first 500 bytes.
                    if (s > 1048576)
                        buffer = new byte[1048576];
                    else
                        buffer = new byte[Convert.ToInt64(s / 2)];

                    using (FileStream fsOutput = System.IO.File.OpenWrite(destinationPath))
                    {
                        using (FileInputStream fsInput = new FileInputStream(sourcePath))
                        {

                            bool isFirst = false;
                            while ((data = fsInput.Read(buffer)) != -1)
                            {
                                if (HomePageActivity.instance.isImportingStopped)
                                {
                                    clsGeneralOperation.printErrorLog("============= Importing stopped for " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 292);
                                    isErrorOccured = true;
                                    break;
                                }
                                // Only the first chunk is transformed; every later chunk is copied
                                // as read.
                                if (!isFirst)
                                {
                                    isFirst = true;
                                    
                                    string str = string.Empty;
                                    // Logs the first 20 byte values of the unmodified chunk for
                                    // tracing.
                                    for (int i = 0; i < 20; i++)
                                    {
                                        str = str + buffer[i].ToString() + "|";
                                    }
                                    clsGeneralOperation.printErrorLog("======> Importing File First 20 bytes " + str, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 307);
                                    
                                    // Reverse works on the whole buffer, and the first data bytes
                                    // of the result are written; when the read filled the buffer,
                                    // as a first read normally does, that is the chunk in reverse
                                    // order.
                                    var buff = buffer.Reverse();
                                    fsOutput.Position = 0;
                                    fsOutput.Write(buff.ToArray(), 0, data);
                                }
                                else
                                {
                                    fsOutput.Write(buffer, 0, data);
                                }
                            }
                            fsInput.Close();
                        }
                        // The marker is encoded with Encoding.Default here and compared after
                        // decoding as UTF-8 on the read side, so detection depends on both giving
                        // the same bytes for it.
                        var stringBytes = System.Text.Encoding.Default.GetBytes(clsGeneralOperation.strToAddForEncryptedVideo);

                        // Seeking to the current length appends the marker after the copied
                        // content rather than overwriting any of it.
                        fsOutput.Position = fsOutput.Length;
                        fsOutput.Write(stringBytes, 0, stringBytes.Length);

                        fsOutput.Flush();
                        fsOutput.Close();
                    }
                    if (System.IO.File.Exists(destinationPath))
                    {
                        File fileOutput = new File(destinationPath);
                        // Uses the same 1970-based millisecond conversion as encryptImages to give
                        // the copy the source's write time.
                        DateTime sourceLastEditTime = System.IO.File.GetLastWriteTime(sourcePath);

                        //assign the last edit date and time for input and output video
                        fileOutput.SetLastModified((long)sourceLastEditTime.Subtract(new DateTime().AddYears(1969)).TotalMilliseconds);


                        DateTime dt1970 = new DateTime(1970, 1, 1);
                        DateTime dt = dt1970.AddMilliseconds(double.Parse(fileOutput.LastModified().ToString()));
                        fileOutput.Dispose();
                    }
                }
                else
                {
                    clsGeneralOperation.printErrorLog("=============== " + sourcePath + " not found", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 348);
                    // A missing source is treated like an interrupted import: leftover files with
                    // the new name are removed from destPath's subfolders.
                    DeleteUnnecessaryFiles(newName, destPath);
                }
                if (isErrorOccured)
                {
                    clsGeneralOperation.printErrorLog("############ isErrorOccured " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 355);
                    return false;
                }
                else
                {
                    clsGeneralOperation.printErrorLog("############ Return True for " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 359);
                    return true;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================" + ex.Message, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 364);
                clsGeneralOperation.printErrorLog("================" + ex.StackTrace, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 365);
            }
            clsGeneralOperation.printErrorLog("############ Return False for " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideosAsync", 368);
            return false;

        }

        /// <summary>
        /// Restores a video written by encryptVideosAsync into destPath/folder/newName: it checks
        /// the tail for the marker, reverses the first block back and cuts the marker off. A source
        /// without the marker is copied unchanged and still counts as success.
        /// </summary>
        public async Task<bool> decryptVideosAsync(string sourcePath, string destPath, string folder, string newName)
        {
            try
            {
                bool IsFirstEncrypted = false;

                string strKey = AppPrefrences.TestKey;
                string destinationFolder = System.IO.Path.Combine(destPath, folder);
                DirectoryInfo f = new DirectoryInfo(destinationFolder);
                if (!f.Exists)
                    System.IO.Directory.CreateDirectory(destinationFolder);

                string destinationPath = System.IO.Path.Combine(destinationFolder, newName);
                bool isExists = System.IO.File.Exists(destinationPath);
                if (isExists)
                {
                    clsGeneralOperation.printErrorLog("========================== destinaltion File Exists", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideosAsync", 390);
                    return false;
                }


                if (System.IO.File.Exists(sourcePath))
                {

                    int data;

                    // The marker's byte length, here called m, sizes the tail peek, the block size
                    // and the final truncation.
                    var stringBytes = System.Text.Encoding.Default.GetBytes(clsGeneralOperation.strToAddForEncryptedVideo);
                    var storedStringBytes = new byte[stringBytes.Length];

                    byte[] buffer = null;
                    File file = new File(sourcePath);
                    long length = file.Length();
                    file.Dispose();
                    long s = length;
                    // The block size is computed from the length without the marker, which equals
                    // the original video's length, so the same block is chosen as during
                    // encryption; e.g. a 1,000-byte original stored as 1,000 + m bytes gives
                    // (1,000 + m − m) / 2 = 500 again.
                    if (s - stringBytes.Length > 1048576)
                        buffer = new byte[1048576];
                    else
                        buffer = new byte[Convert.ToInt64((s - stringBytes.Length) / 2)];


                    // Opened only to peek at the tail and closed before the copy stream opens the
                    // same file; the exclusive share mode would otherwise block that second open.
                    FileStream fsInput = new FileStream(sourcePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    // Reads the last m bytes; a source shorter than the marker gives a negative
                    // position, which throws and ends in the false path.
                    fsInput.Position = Convert.ToInt64(fsInput.Length - stringBytes.Length);

                    fsInput.Read(storedStringBytes, 0, stringBytes.Length);
                    string strResult = System.Text.Encoding.UTF8.GetString(storedStringBytes);
                    // Only an exact match marks the file as disguised; anything else leaves the
                    // first block as it is.
                    if (strResult == clsGeneralOperation.strToAddForEncryptedVideo)
                    {
                        IsFirstEncrypted = true;
                        clsGeneralOperation.printErrorLog("============= Result is " + strResult, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideosAsync", 424);
                    }

                    fsInput.Flush();
                    fsInput.Close();

                    using (FileStream fsOutput = System.IO.File.OpenWrite(destinationPath))
                    {
                        using (FileInputStream fsInput1 = new FileInputStream(sourcePath))
                        {
                            bool isFirst = false;
                            while ((data = fsInput1.Read(buffer)) != -1)
                            {
                                if (HomePageActivity.instance.isImportingStopped)
                                {
                                    clsGeneralOperation.printErrorLog("============= Exporting stopped for " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideosAsync", 435);
                                    isErrorOccured = true;
                                    break;
                                }


                                // The reversal is applied only to the first chunk and only when
                                // the marker was found, mirroring the single reversed block
                                // written by encryption.
                                if (!isFirst && IsFirstEncrypted != false)
                                {
                                    isFirst = true;
                                    var buff = buffer.Reverse();
                                    fsOutput.Position = 0;
                                    fsOutput.Write(buff.ToArray(), 0, data);
                                }
                                else
                                {
                                    fsOutput.Write(buffer, 0, data);
                                }
                            }
                            fsInput1.Close();
                        }
                        // The loop copied the marker too, so cutting the output back to the source
                        // length minus m removes exactly the appended bytes, e.g. 1,000 + m bytes
                        // become 1,000.
                        if (IsFirstEncrypted == true)
                        {
                            fsOutput.SetLength(length - stringBytes.Length);
                        }
                        fsOutput.Flush();
                        fsOutput.Close();

                    }
                    if (System.IO.File.Exists(destinationPath))
                    {
                        File fileOutput = new File(destinationPath);
                        DateTime sourceLastEditTime = System.IO.File.GetLastWriteTime(sourcePath);
                        fileOutput.SetLastModified((long)sourceLastEditTime.Subtract(new DateTime().AddYears(1969)).TotalMilliseconds);
                        DateTime dt1970 = new DateTime(1970, 1, 1);
                        DateTime dt = dt1970.AddMilliseconds(double.Parse(fileOutput.LastModified().ToString()));
                        fileOutput.Dispose();
                    }
                }
                else
                {
                    clsGeneralOperation.printErrorLog("=============== " + sourcePath + " not found", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideosAsync", 481);
                    DeleteUnnecessaryFiles(newName, destPath);
                }
                if (isErrorOccured)
                {
                    clsGeneralOperation.printErrorLog("############ isErrorOccured " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideosAsync", 488);
                    return false;
                }
                else
                {
                    clsGeneralOperation.printErrorLog("############ Return True for " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideosAsync", 492);
                    return true;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================" + ex.Message, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideosAsync", 497);
                clsGeneralOperation.printErrorLog("================" + ex.StackTrace, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideosAsync", 498);
            }
            clsGeneralOperation.printErrorLog("############ Return False for " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideosAsync", 501);
            return false;
        }

        /// <summary>
        /// Disguises a video in place: if its tail does not already hold the marker, its first
        /// block is byte-reversed and the marker is appended. Running it twice changes nothing the
        /// second time, and it returns true whether or not the file was changed.
        /// </summary>
        public bool encryptVideos(string sourcePath)
        {
            try
            {
                if (System.IO.File.Exists(sourcePath))
                {
                    int readBytes;
                    var stringBytes = System.Text.Encoding.Default.GetBytes(clsGeneralOperation.strToAddForEncryptedVideo);
                    var storedStringBytes = new byte[stringBytes.Length];
                    byte[] firstBuffer = null;

                    using (FileStream fsInput = new FileStream(sourcePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    {
                        // Sized from the full length, because the file has no marker yet;
                        // decryptVideos sizes from the length minus the marker and so picks the
                        // same block.
                        if (fsInput.Length > 1048576)
                            firstBuffer = new byte[1048576];
                        else
                            firstBuffer = new byte[Convert.ToInt64(fsInput.Length / 2)];

                        // Peeks at the last m bytes before changing anything; a file shorter than
                        // the marker makes this position negative and throws into the catch.
                        fsInput.Position = Convert.ToInt64(fsInput.Length - stringBytes.Length);
                        fsInput.Read(storedStringBytes, 0, stringBytes.Length);
                        string strResult = System.Text.Encoding.UTF8.GetString(storedStringBytes);
                        if (strResult != clsGeneralOperation.strToAddForEncryptedVideo)
                        {
                            fsInput.Position = 0;
                            // Read returns how many bytes were actually read, and only that many
                            // reversed bytes are written back below.
                            readBytes = fsInput.Read(firstBuffer, 0, firstBuffer.Length);
                            var buffer = firstBuffer.Reverse();
                            fsInput.Position = 0;
                            // Writing at position 0 overwrites the original first block in place;
                            // the rest of the file is untouched.
                            fsInput.Write(buffer.ToArray(), 0, readBytes);
                            fsInput.Position = fsInput.Length;
                            // Appended after the content so the next call, or decryptVideos, can
                            // recognise the file by its tail.
                            fsInput.Write(stringBytes, 0, stringBytes.Length);
                        }

                        fsInput.Flush();
                        fsInput.Close();
                    }
                    clsGeneralOperation.printErrorLog("========================== After Decryption :" + DateTime.Now.ToString("yyyyMMdd_HHmmssFFF"), "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideos", 547);
                    return true;
                }
                else
                {
                    clsGeneralOperation.printErrorLog("=============== " + sourcePath + " not found", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideos", 552);
                    return false;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================" + ex.Message, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideos", 558);
                clsGeneralOperation.printErrorLog("================" + ex.StackTrace, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptVideos", 559);
                return false;
            }
        }

        /// <summary>
        /// Undoes encryptVideos in place: when the tail holds the marker, the first block is
        /// reversed back and the file is cut short by the marker's length. An unmarked file is left
        /// alone and still reports true.
        /// </summary>
        public bool decryptVideos(string sourcePath)
        {
            try
            {
                if (System.IO.File.Exists(sourcePath))
                {
                    int data;
                    var stringBytes = System.Text.Encoding.Default.GetBytes(clsGeneralOperation.strToAddForEncryptedVideo);
                    var storedStringBytes = new byte[stringBytes.Length];
                    byte[] firstBuffer = null;
                    using (FileStream fsInput = new FileStream(sourcePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    {
                        // Sized from the length without the marker, which is the original length,
                        // so the same block as during encryption is reversed; e.g. 3,000,000 + m
                        // bytes still gives a 1,048,576-byte block.
                        if (fsInput.Length - stringBytes.Length > 1048576)
                            firstBuffer = new byte[1048576];
                        else
                            firstBuffer = new byte[Convert.ToInt64((fsInput.Length - stringBytes.Length) / 2)];

                        fsInput.Position = Convert.ToInt64(fsInput.Length - stringBytes.Length);
                        fsInput.Read(storedStringBytes, 0, stringBytes.Length);
                        string strResult = System.Text.Encoding.UTF8.GetString(storedStringBytes);
                        if (strResult == clsGeneralOperation.strToAddForEncryptedVideo)
                        {
                            fsInput.Position = 0;
                            data = fsInput.Read(firstBuffer, 0, firstBuffer.Length);
                            var buffer = firstBuffer.Reverse();
                            fsInput.Position = 0;
                            fsInput.Write(buffer.ToArray(), 0, data);
                            var length = fsInput.Length - stringBytes.Length;
                            // Truncation drops the marker, so a later call finds no marker and
                            // leaves the file unchanged.
                            fsInput.SetLength(length);
                        }
                        fsInput.Flush();
                        fsInput.Close();
                    }
                    clsGeneralOperation.printErrorLog("========================== After Decryption :" + DateTime.Now.ToString("yyyyMMdd_HHmmssFFF"), "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideos", 604);
                    return true;
                }
                else
                {
                    clsGeneralOperation.printErrorLog("=============== " + sourcePath + " not found", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideos", 609);
                    return false;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================" + ex.Message, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideos", 615);
                clsGeneralOperation.printErrorLog("================" + ex.StackTrace, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptVideos", 616);
                return false;
            }
        }

        /// <summary>
        /// Decrypts an image encrypted with the TestKey preference into destPath/folder under the
        /// source's own file name, streaming 1 MiB chunks through a decrypting cipher stream.
        /// </summary>
        public bool decryptImages(string sourcePath, string destPath, string folder)
        {
            try
            {
                string strKey = AppPrefrences.TestKey;

                string destinationFolder = System.IO.Path.Combine(destPath, folder);
                DirectoryInfo f = new DirectoryInfo(destinationFolder);
                if (!f.Exists)
                    System.IO.Directory.CreateDirectory(destinationFolder);

                string fileName = System.IO.Path.GetFileName(sourcePath);

                FileInputStream fsInput = new FileInputStream(sourcePath);

                string destinationPath = System.IO.Path.Combine(destinationFolder, fileName);
                File file = new File(destinationPath);
                file.Exists();

                FileStream fsOutput;
                // File.Create empties an existing destination, so no bytes from an older, longer
                // file remain; a new file is opened with OpenWrite.
                if (System.IO.File.Exists(destinationPath))
                    fsOutput = System.IO.File.Create(destinationPath);
                else
                    fsOutput = System.IO.File.OpenWrite(destinationPath);

                Cipher cipher = Cipher.GetInstance("AES/CBC/PKCS5Padding");
                byte[] key = Encoding.Default.GetBytes(strKey);
                SecretKeySpec secretKeySpec = new SecretKeySpec(key, "AES");
                IvParameterSpec iv = new IvParameterSpec(Encoding.Default.GetBytes(ivParameter));
                cipher.Init(CipherMode.DecryptMode, secretKeySpec, iv);
                CipherOutputStream cipherOutputStream = new CipherOutputStream(fsOutput, cipher);

                int data;
                byte[] buffer = new byte[1048576];

                // Unlike the import paths, this loop has no stop check and always runs to the end
                // of the source.
                while ((data = fsInput.Read(buffer)) != -1)
                {
                    cipherOutputStream.Write(buffer, 0, data);
                }

                cipherOutputStream.Flush();
                // Closing emits the last decrypted block and removes the padding, then closes the
                // destination stream.
                cipherOutputStream.Close();
                fsInput.Close();

                return true;
            }
            catch (Exception ex)
            {
                string finalDestination = System.IO.Path.Combine(destPath, folder);
                File f = new File(finalDestination);
                File[] files = f.ListFiles();
                clsGeneralOperation.printErrorLog("================" + ex.Message, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptImages", 743);
                clsGeneralOperation.printErrorLog("================" + ex.StackTrace, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptImages", 744);
                return false;
            }
        }

        /// <summary>
        /// Decrypts a file with the TestKey preference into destPath/folder under the source's own
        /// name, wrapping every stream in using blocks so each is disposed even when a write
        /// throws.
        /// </summary>
        public bool DecryptVideoTaskNew(string sourcePath, string destPath, string folder)
        {
            try
            {
                if (System.IO.File.Exists(sourcePath))
                {
                    string strKey = AppPrefrences.TestKey;

                    string destinationFolder = System.IO.Path.Combine(destPath, folder);
                    DirectoryInfo f = new DirectoryInfo(destinationFolder);
                    if (!f.Exists)
                        System.IO.Directory.CreateDirectory(destinationFolder);

                    string fileName = System.IO.Path.GetFileName(sourcePath);

                    clsGeneralOperation.printErrorLog("========================== Before Decryption :" + DateTime.Now.ToString("yyyyMMdd_HHmmssFFF"), "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "DecryptVideoTaskNew", 764);

                    string destinationPath = System.IO.Path.Combine(destinationFolder, fileName);
                    Cipher cipher = Cipher.GetInstance("AES/CBC/PKCS5Padding");
                    byte[] key = Encoding.Default.GetBytes(strKey);
                    SecretKeySpec secretKeySpec = new SecretKeySpec(key, "AES");
                    IvParameterSpec iv = new IvParameterSpec(Encoding.Default.GetBytes(ivParameter));
                    cipher.Init(CipherMode.DecryptMode, secretKeySpec, iv);
                    try
                    {
                        // Here fsInput is the destination being written and fsOutput is the source
                        // being read.
                        using (System.IO.Stream fsInput = new FileStream(destinationPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                        {
                            using (CipherOutputStream cipherOutputStream = new CipherOutputStream(fsInput, cipher))
                            {
                                using (FileInputStream fsOutput = new FileInputStream(sourcePath))
                                {
                                    int data;
                                    byte[] buffer = new byte[1048576];

                                    while ((data = fsOutput.Read(buffer)) != -1)
                                    {
                                        cipherOutputStream.Write(buffer, 0, data);
                                    }
                                    fsOutput.Close();
                                }
                                cipherOutputStream.Close();
                            }
                            fsInput.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure inside the streaming block returns false directly, without the
                        // outer catch.
                        return false;
                    }
                }
                // Also reached when the source does not exist, so a missing source skips all work
                // and still returns true.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Encrypts an intruder photo into destPath/folder/newName with the IntruderPhotoKey
        /// preference instead of TestKey, otherwise following the same chunked cipher path as
        /// encryptImages.
        /// </summary>
        public bool encryptIntruderImages(string sourcePath, string destPath, string folder, string newName)
        {
            try
            {
                string strKey = AppPrefrences.IntruderPhotoKey;
                string destinationFolder = System.IO.Path.Combine(destPath, folder);
                DirectoryInfo f = new DirectoryInfo(destinationFolder);
                if (!f.Exists)
                    System.IO.Directory.CreateDirectory(destinationFolder);

                string destinationPath = System.IO.Path.Combine(destinationFolder, newName);
                // An existing destination is only logged; OpenWrite then writes over it from the
                // start.
                if (System.IO.File.Exists(destinationPath))
                {
                    clsGeneralOperation.printErrorLog("==========================File Exists", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptIntruderImages", 831);
                }

                clsGeneralOperation.printErrorLog("=============== " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptIntruderImages", 833);
                if (System.IO.File.Exists(sourcePath))
                {
                    clsGeneralOperation.printErrorLog("========================== Before Encryption :" + DateTime.Now.ToString("yyyyMMdd_HHmmssFFF"), "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptIntruderImages", 837);

                    FileInputStream fsInput = new FileInputStream(sourcePath);
                    FileStream fsOutput = System.IO.File.OpenWrite(destinationPath);

                    Cipher cipher = Cipher.GetInstance("AES/CBC/PKCS5Padding");
                    byte[] key = Encoding.Default.GetBytes(strKey);
                    SecretKeySpec secretKeySpec = new SecretKeySpec(key, "AES");
                    IvParameterSpec iv = new IvParameterSpec(Encoding.Default.GetBytes(ivParameter));
                    cipher.Init(CipherMode.EncryptMode, secretKeySpec, iv);
                    CipherOutputStream cipherOutputStream = new CipherOutputStream(fsOutput, cipher);
                    int data;
                    byte[] buffer = new byte[1048576];
                    while ((data = fsInput.Read(buffer)) != -1)
                    {
                        if (HomePageActivity.instance.isImportingStopped)
                        {
                            clsGeneralOperation.printErrorLog("============= Importing stopped for " + sourcePath, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptIntruderImages", 862);
                            isErrorOccured = true;
                            break;
                        }
                        cipherOutputStream.Write(buffer, 0, data);
                    }

                    fsInput.Close();
                    cipherOutputStream.Close();

                    if (System.IO.File.Exists(destinationPath))
                    {
                        File fileOutput = new File(destinationPath);
                        DateTime sourceLastEditTime = System.IO.File.GetLastWriteTime(sourcePath);

                        //assign the last edit date and time of the input file to the output file
                        fileOutput.SetLastModified((long)sourceLastEditTime.Subtract(new DateTime().AddYears(1969)).TotalMilliseconds);


                        DateTime dt1970 = new DateTime(1970, 1, 1);
                        DateTime dt = dt1970.AddMilliseconds(double.Parse(fileOutput.LastModified().ToString()));
                        fileOutput.Dispose();
                    }
                    clsGeneralOperation.printErrorLog("========================== After Encryption :" + DateTime.Now.ToString("yyyyMMdd_HHmmssFFF"), "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptIntruderImages", 890);
                }
                else
                {
                    clsGeneralOperation.printErrorLog("=============== " + sourcePath + " not found", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptIntruderImages", 894);
                    DeleteUnnecessaryFiles(newName, destPath);
                }
                if (isErrorOccured)
                {
                    // On a stop the partial output is removed through DeleteUnnecessaryFiles
                    // before reporting failure.
                    DeleteUnnecessaryFiles(newName, destPath);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================" + ex.Message, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptIntruderImages", 907);
                clsGeneralOperation.printErrorLog("================" + ex.StackTrace, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "encryptIntruderImages", 908);
            }
            return false;
        }

        /// <summary>
        /// Decrypts an intruder photo with the IntruderPhotoKey preference into destPath/folder
        /// under the source's name; it has no stop check.
        /// </summary>
        public bool decryptIntruderImages(string sourcePath, string destPath, string folder)
        {
            try
            {
                string strKey = AppPrefrences.IntruderPhotoKey;
                string destinationFolder = System.IO.Path.Combine(destPath, folder);
                DirectoryInfo f = new DirectoryInfo(destinationFolder);
                if (!f.Exists)
                    System.IO.Directory.CreateDirectory(destinationFolder);

                string fileName = System.IO.Path.GetFileName(sourcePath);

                clsGeneralOperation.printErrorLog("========================== Before Decryption :" + DateTime.Now.ToString("yyyyMMdd_HHmmssFFF"), "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptIntruderImages", 927);

                FileInputStream fsInput = new FileInputStream(sourcePath);
                string destinationPath = System.IO.Path.Combine(destinationFolder, fileName);
                FileStream fsOutput = System.IO.File.OpenWrite(destinationPath);

                Cipher cipher = Cipher.GetInstance("AES/CBC/PKCS5Padding");
                byte[] key = Encoding.Default.GetBytes(strKey);
                SecretKeySpec secretKeySpec = new SecretKeySpec(key, "AES");
                IvParameterSpec iv = new IvParameterSpec(Encoding.Default.GetBytes(ivParameter));
                cipher.Init(CipherMode.DecryptMode, secretKeySpec, iv);
                CipherOutputStream cipherOutputStream = new CipherOutputStream(fsOutput, cipher);

                int data;
                byte[] buffer = new byte[1048576];

                while ((data = fsInput.Read(buffer)) != -1)
                {
                    cipherOutputStream.Write(buffer, 0, data);
                }

                cipherOutputStream.Flush();
                cipherOutputStream.Close();
                fsInput.Close();
                clsGeneralOperation.printErrorLog("========================== After Decryption :" + DateTime.Now.ToString("yyyyMMdd_HHmmssFFF"), "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptIntruderImages", 956);
                return true;
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================" + ex.Message, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptIntruderImages", 961);
                clsGeneralOperation.printErrorLog("================" + ex.StackTrace, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "decryptIntruderImages", 962);
                return false;
            }
        }

        /// <summary>
        /// Writes content to a temporary text file under the home activity's root path, encrypts
        /// that file into fileDestPath with clsGeneralOperation.passForZip as the AES key, and then
        /// deletes the temporary file. DecryptSettingsSaveToFile reads the result back.
        /// </summary>
        public bool EncryptSettingsSaveToFile(string fileDestPath, string content, [System.Runtime.CompilerServices.CallerLineNumber]int lineNo = 0,
            [System.Runtime.CompilerServices.CallerMemberName]string callerName = "default")
        {
            try
            {
                // The temporary file is deleted first so File.Create below starts from an empty
                // file.
                string sourcePath = Path.Combine(HomePageActivity.instance.RootPath, "tempSetting.txt");
                string destPath = fileDestPath;
                if (System.IO.File.Exists(sourcePath))
                {
                    System.IO.File.Delete(sourcePath);
                }
                FileStream stream = System.IO.File.Create(sourcePath);
                // OutputStreamWriter encodes the text with Java's default charset, and the reader
                // in DecryptSettingsSaveToFile decodes it with StreamReader's default, so both
                // must agree on the bytes.
                OutputStreamWriter writer = new OutputStreamWriter(stream);
                writer.Append(content);
                writer.Close();
                stream.Close();
                // Removing the old encrypted file keeps OpenWrite from leaving stale trailing
                // bytes behind the new ciphertext.
                if (System.IO.File.Exists(destPath))
                {
                    System.IO.File.Delete(destPath);
                }
                string key = clsGeneralOperation.passForZip;
                if (System.IO.File.Exists(sourcePath))
                {
                    FileInputStream fsInput = new FileInputStream(sourcePath);
                    FileStream fsOutput = System.IO.File.OpenWrite(destPath);
                    Cipher cipher = Cipher.GetInstance("AES/CBC/PKCS5Padding");
                    byte[] keyDecrypt = Encoding.Default.GetBytes(key);
                    SecretKeySpec secretKeySpec = new SecretKeySpec(keyDecrypt, "AES");
                    IvParameterSpec iv = new IvParameterSpec(Encoding.Default.GetBytes(ivParameter));
                    cipher.Init(CipherMode.EncryptMode, secretKeySpec, iv);
                    CipherOutputStream cipherOutputStream = new CipherOutputStream(fsOutput, cipher);
                    int data;
                    // Settings files are small, so 256-byte chunks are enough; the cipher stream
                    // handles block alignment itself.
                    byte[] buffer = new byte[256];
                    while ((data = fsInput.Read(buffer)) != -1)
                    {
                        // Shares the import stop flag, so a stop during an import also cuts a
                        // settings save short.
                        if (HomePageActivity.instance.isImportingStopped)
                        {
                            isErrorOccured = true;
                            break;
                        }
                        cipherOutputStream.Write(buffer, 0, data);
                    }
                    fsInput.Close();
                    cipherOutputStream.Close();
                    // The plaintext copy is removed once the encrypted file has been closed.
                    if (System.IO.File.Exists(sourcePath))
                    {
                        System.IO.File.Delete(sourcePath);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Decrypts the settings backup found in dirExtractLocation with the passForZip key into a
        /// temporary text file, reads it all into a string and deletes the temporary file. The
        /// result is null when a failure happens before the text is read.
        /// </summary>
        public string DecryptSettingsSaveToFile(string dirExtractLocation)
        {
            string backupContent = null;
            try
            {
                string sourcePath = Path.Combine(dirExtractLocation, clsGeneralOperation.appSettingBackupFileName);
                string destPath = Path.Combine(dirExtractLocation, "tempSetting.txt");
                string key = clsGeneralOperation.passForZip;
                // DecryptSetting
                FileInputStream fsInput = new FileInputStream(sourcePath);
                FileStream fsOutput;
                // An existing temporary file is replaced so stale text cannot follow the new
                // plaintext.
                if (System.IO.File.Exists(destPath))
                {
                    System.IO.File.Delete(destPath);
                    fsOutput = System.IO.File.Create(destPath);
                }
                else
                {
                    fsOutput = System.IO.File.OpenWrite(destPath);
                }
                Cipher cipher = Cipher.GetInstance("AES/CBC/PKCS5Padding");
                byte[] keyDecrypt = Encoding.Default.GetBytes(key);
                SecretKeySpec secretKeySpec = new SecretKeySpec(keyDecrypt, "AES");
                IvParameterSpec iv = new IvParameterSpec(Encoding.Default.GetBytes(ivParameter));
                cipher.Init(CipherMode.DecryptMode, secretKeySpec, iv);
                // The decrypting stream writes plaintext straight into the temporary file as
                // ciphertext is fed in.
                CipherOutputStream cipherOutputStream = new CipherOutputStream(fsOutput, cipher);
                int data;
                byte[] buffer = new byte[256];
                while ((data = fsInput.Read(buffer)) != -1)
                {
                    cipherOutputStream.Write(buffer, 0, data);
                }
                cipherOutputStream.Flush();
                // Closing produces the final block and strips padding; only after this is the
                // temporary file complete and readable.
                cipherOutputStream.Close();
                fsInput.Close();
                if (System.IO.File.Exists(destPath))
                {
                    using (StreamReader reader = new StreamReader(destPath))
                    {
                        backupContent = reader.ReadToEnd();
                    }
                }
                if (System.IO.File.Exists(destPath))
                {
                    // The decrypted text is held only in memory once this delete has run.
                    System.IO.File.Delete(destPath);
                }
            }
            catch (Exception ex)
            {
            }
            return backupContent;
        }

        /// <summary>
        /// Removes files left for one item from destPath's original, thumb, .tempOriginal and .temp
        /// folders, matching by the part of the name before the first dot, and drops the item's
        /// entry from the stored video duration list when fragment 1 is showing. The method has no
        /// await, so it finishes before returning to callers that do not await it.
        /// </summary>
        public async Task<bool> DeleteUnnecessaryFiles(string fileName, string destPath, [System.Runtime.CompilerServices.CallerLineNumber]int lineNo = 0,
            [System.Runtime.CompilerServices.CallerMemberName]string callerName = "default")
        {
            clsGeneralOperation.printErrorLog($"DeleteUnnecessaryFiles ======>{fileName} | Line No={lineNo} | Caller Name={callerName}", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "DeleteUnnecessaryFiles", 1091);
            try
            {
                clsGeneralOperation.printErrorLog("################ Start Delete files for " + fileName, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "DeleteUnnecessaryFiles", 1094);
                string destPathWithTempOriginalFolderName = System.IO.Path.Combine(destPath, ".tempOriginal");
                string destPathWithTempVideoFolderName = System.IO.Path.Combine(destPath, ".temp");
                string destPathWithOriginalFolderName = System.IO.Path.Combine(destPath, "original");
                string destPathWithThumbFolderName = System.IO.Path.Combine(destPath, "thumb");
                string destPathTempOrgFilePath = null, destPathTempVdoFilePath = null, destinationPath = null, destinationThumbPath = null;

                // Directory.EnumerateFiles throws DirectoryNotFoundException when the folder is
                // missing, which ends in the false path; it never returns null, so the null check
                // passes whenever this line succeeds.
                var FileNamesOfDestPathOriginalFolder = Directory.EnumerateFiles(destPathWithOriginalFolderName);
                // Keeps everything before the first dot, e.g. "IMG_01.enc.jpg" gives "IMG_01", so
                // any file in these folders whose name starts with that stem and a dot counts as a
                // match.
                string nameWithoutExt = fileName.Split('.').FirstOrDefault();
                // Only the first match is deleted, so a second file with the same stem stays.
                if (FileNamesOfDestPathOriginalFolder != null)
                    destinationPath = FileNamesOfDestPathOriginalFolder.Where(a => Path.GetFileName(a).Split('.').FirstOrDefault() == nameWithoutExt).FirstOrDefault();

                //Delete original file from the path where it was encrypted
                if (destinationPath != null)
                    System.IO.File.Delete(destinationPath);

                var FileNamesOfDestPathThumbFolder = Directory.EnumerateFiles(destPathWithThumbFolderName);
                if (FileNamesOfDestPathThumbFolder != null)
                    destinationThumbPath = FileNamesOfDestPathThumbFolder.Where(a => Path.GetFileName(a).Split('.').FirstOrDefault() == nameWithoutExt).FirstOrDefault();
                //Delete original thumb of the file from the path where it was encrypted
                if (destinationThumbPath != null)
                    System.IO.File.Delete(destinationThumbPath);

                // The two temporary folders may not exist, so they are checked first and do not
                // cause the method to fail.
                if (System.IO.Directory.Exists(destPathWithTempOriginalFolderName))
                {
                    var FileNamesOfDestPathTempOriginalFolder = Directory.EnumerateFiles(destPathWithTempOriginalFolderName);
                    if (FileNamesOfDestPathTempOriginalFolder != null)
                        destPathTempOrgFilePath = FileNamesOfDestPathTempOriginalFolder.Where(a => Path.GetFileName(a).Split('.').FirstOrDefault() == nameWithoutExt).FirstOrDefault();
                    //Delete temp file from the path where it was encrypted
                    if (destPathTempOrgFilePath != null)
                        System.IO.File.Delete(destPathTempOrgFilePath);
                }
                if (System.IO.Directory.Exists(destPathWithTempVideoFolderName))
                {
                    var FileNamesOfDestPathTempVideoFolder = Directory.EnumerateFiles(destPathWithTempVideoFolderName);
                    if (FileNamesOfDestPathTempVideoFolder != null)
                        destPathTempVdoFilePath = FileNamesOfDestPathTempVideoFolder.Where(a => Path.GetFileName(a).Split('.').FirstOrDefault() == nameWithoutExt).FirstOrDefault();
                    //Delete temp file from the path where it was encrypted
                    if (destPathTempVdoFilePath != null)
                        System.IO.File.Delete(destPathTempVdoFilePath);
                }
                // The video duration list is only touched while fragment 1 is current.
                if (HomePageActivity.instance.currentFragment == 1)
                {
                    string videoDurationList = AppPrefrences.VideoDurationList;
                    List<VideoDuration> videoDurationLst = new List<VideoDuration>();
                    // When the stored list is empty the list becomes null, and the Contains call
                    // on the next line throws, which the catch turns into false after the files
                    // above were already removed.
                    List<string> videoDurationListString = !string.IsNullOrEmpty(videoDurationList) ? videoDurationList.Split(',').ToList() : null;
                    var name = nameWithoutExt;
                    // Contains tests for an exact entry, then the first entry containing the name
                    // is removed; e.g. "a,b,c" with name "b" becomes "a, c" when saved.
                    if (videoDurationListString.Contains(name))
                    {
                        var val = videoDurationListString.Where(a => a.Contains(name)).FirstOrDefault();
                        videoDurationListString.Remove(val);
                    }
                    // Entries are joined with a comma and a space, so later splits on ',' give
                    // entries with a leading space.
                    var videoDurationWithDataString = string.Join(", ", videoDurationListString);
                    AppPrefrences.VideoDurationList = videoDurationWithDataString;
                }
                clsGeneralOperation.printErrorLog("################ End Delete files for " + fileName, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "DeleteUnnecessaryFiles", 1161);
                return true;
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("=============== DeleteUnnecessaryData" + ex.Message, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "DeleteUnnecessaryFiles", 1166);
                return false;
            }
        }

        /// <summary>
        /// Builds a thumbnail whose shorter side is 250 pixels: it decodes the full image, rotates
        /// it by the EXIF orientation, then scales it keeping the aspect ratio. It returns null
        /// when decoding fails or any step throws.
        /// </summary>
        public static Bitmap CreateThumbnail(string imagePath)
        {
            Bitmap scaledBitmap = null;
            try
            {
                // Decodes the whole image at full size in 32-bit ARGB, so memory use grows with
                // the source resolution.
                BitmapFactory.Options options = new BitmapFactory.Options
                {
                    InJustDecodeBounds = false,
                    InPreferredConfig = Bitmap.Config.Argb8888,
                    InDither = true
                };

                bool isExists = System.IO.File.Exists(imagePath);
                Bitmap bitmap = BitmapFactory.DecodeFile(imagePath, options);
                Bitmap changedBitmap;

                // A 90 or 270 degree rotation swaps width and height, so the rotation is done
                // before measuring for the scale.
                int imageOrientationDegree = CheckOrientationOfImage(imagePath);
                if (imageOrientationDegree > 0)
                {
                    var matrix = new Android.Graphics.Matrix();
                    matrix.PostRotate(imageOrientationDegree);
                    changedBitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
                }
                else
                    changedBitmap = bitmap;


                // Target length for the shorter side of the thumbnail.
                int height = 250;
                if (changedBitmap != null)
                {
                    var width = changedBitmap.Width;
                    var heightt = changedBitmap.Height;

                    var bitmapRatio = (float)width / (float)heightt;

                    float width1;
                    float heightt1;

                    // Portrait images fix the width: 3000×4000 has ratio 0.75, giving 250×333;
                    // landscape fixes the height: 4000×3000 has ratio 1.333, giving 333×250.
                    if (width < heightt)
                    {
                        width1 = height;
                        heightt1 = height / bitmapRatio;
                    }
                    else
                    {
                        heightt1 = height;
                        width1 = height * bitmapRatio;
                    }
                    scaledBitmap = Bitmap.CreateScaledBitmap(changedBitmap, (int)width1, (int)heightt1, true);
                }

                // Frees the full-size bitmaps once the scaled copy exists; only scaledBitmap is
                // handed back.
                changedBitmap?.Dispose();
                bitmap?.Dispose();
            }
            catch (Exception ex)
            {

            }
            return scaledBitmap;
        }

        /// <summary>
        /// Turns the EXIF orientation tag into a clockwise rotation in degrees, returning 0 for
        /// anything it does not map or cannot read.
        /// </summary>
        public static int CheckOrientationOfImage(string filePath)
        {
            int returnOrientation;
            try
            {
                ExifInterface exif = new ExifInterface(filePath);
                string orientation = exif.GetAttribute(ExifInterface.TagOrientation);
                // A missing tag gives a null string, and Convert.ToInt32 of a null string is 0,
                // which falls to the default case.
                returnOrientation = Convert.ToInt32(orientation);

                // EXIF orientation 6 needs a 90 degree turn, 3 a 180 degree turn and 8 a 270
                // degree turn; mirrored values such as 2, 4, 5 and 7 fall to 0, so mirrored images
                // are not corrected.
                switch (returnOrientation)
                {
                    case 6:
                        returnOrientation = 90;
                        break;
                    case 3:
                        returnOrientation = 180;
                        break;
                    case 8:
                        returnOrientation = 270;
                        break;

                    default:
                        returnOrientation = 0;
                        break;
                }

            }
            catch (Exception ex)
            {
                // An unreadable file or a non-numeric tag also means no rotation.
                returnOrientation = 0;
            }
            return returnOrientation;
        }

        /// <summary>
        /// Sums file lengths in dInfo and, when includeSubDir is true, recursively in every
        /// subdirectory below it.
        /// </summary>
        private long DirectorySize(DirectoryInfo dInfo, bool includeSubDir)
        {
            // Enumerate all the files
            var totalSize = dInfo.EnumerateFiles().Sum(file => file.Length);

            if (includeSubDir)
            {
                // Enumerate all sub-directories and add to size
                totalSize += dInfo.EnumerateDirectories().Sum(dir => DirectorySize(dir, true));
            }

            return totalSize;
        }

        /// <summary>
        /// Moves the app's files folder to the app-specific folder on the secondary external
        /// storage, or back when isExportToSdcard is false. The method copies on a background task,
        /// deletes the source contents and then reports through a toast. It returns false only when
        /// there is no files folder or an exception occurs.
        /// </summary>
        public async Task<bool> ExportToSdCard(bool isExportToSdcard)
        {
            try
            {
                // DataDir is the app's private data root; its files subfolder is the tree that
                // gets moved.
                PackageInfo packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
                string appPath = packageInfo.ApplicationInfo.DataDir;
                File rootDir = new File(appPath);
                var fileRootDir = rootDir.ListFiles().ToList();
                // Without a files folder there is nothing to move, so the method returns false
                // before touching external storage.
                File packageFilesDir = rootDir.ListFiles().Where(a => a.Name == "files").FirstOrDefault();
                if (packageFilesDir != null)
                {
                    string appFilesDir = packageFilesDir.Path;
                    packageFilesDir.Dispose();
                    string extStoragePath = string.Empty;

                    // Entry 0 is the primary shared storage and any later entry is a secondary
                    // volume such as a removable card, so fewer than two entries means no card.
                    File[] dirs = Application.Context.GetExternalFilesDirs(null);
                    if (dirs.Length > 1)
                    {
                        string sdCardPath = dirs[1].AbsolutePath;
                        FileInfo info = new FileInfo(sdCardPath);
                        DirectoryInfo dirInfo = info.Directory;
                        while (dirInfo.Name.ToLower() != "Android".ToLower())
                        {
                            if (dirInfo.Parent == null)
                            {
                                break;
                            }
                            else
                            {
                                dirInfo = dirInfo.Parent;
                            }
                        }
                        // The transfer target is the app-specific folder on the card itself, as
                        // returned by the platform.
                        extStoragePath = sdCardPath;


                        // When either permission is missing, it is requested with request code 100
                        // and the method returns true without moving anything; the move happens
                        // only on a later call after the user grants access.
                        if (ContextCompat.CheckSelfPermission(context, Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted
                            || ContextCompat.CheckSelfPermission(context, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
                        {
                            ActivityCompat.RequestPermissions(context, new String[] { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage }, 100);
                        }
                        else
                        {
                            if (isExportToSdcard)
                            {
                                DirectoryInfo destination = new DirectoryInfo(extStoragePath);
                                CustomProgressDialog.ShowProgressDialog(context, "", "Moving to sd card...", false);
                                DirectoryInfo dir = new DirectoryInfo(appFilesDir);
                                tokenSource = new CancellationTokenSource();
                                // Awaiting the background copy means the deletion below only runs
                                // after the copy finished without throwing; a throw skips it.
                                await Task.Run(() => ExportToSdCard1(appFilesDir, extStoragePath), tokenSource.Token);

                                // Clears the internal files folder, including dot-named folders
                                // that ExportToSdCard1 does not copy.
                                FileInfo[] files = dir.GetFiles();
                                foreach (FileInfo file in files)
                                {
                                    file.Delete();
                                }
                                DirectoryInfo[] dirss = dir.GetDirectories();
                                foreach (DirectoryInfo dirs1 in dirss)
                                {
                                    dirs1.Delete(true);
                                }
                                clsGeneralOperation.printErrorLog("===================== delete dta from internal ", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "ExportToSdCard", 1344);
                                // Cleared only on success; the catch below leaves the flag as it
                                // was.
                                AppPrefrences.IsExporting = false;
                                CustomProgressDialog.RemoveProgressDialog();
                                Toast.MakeText(context, "Success! Data has been transferred.", ToastLength.Short).Show();
                            }
                            else
                            {
                                CustomProgressDialog.ShowProgressDialog(context, "", "Moving to internal storage...", false);

                                DirectoryInfo dir = new DirectoryInfo(extStoragePath);
                                tokenSource = new CancellationTokenSource();
                                // Same sequence in the other direction: the card folder is copied
                                // into the internal files folder and then emptied.
                                await Task.Run(() => ExportToSdCard1(extStoragePath, appFilesDir), tokenSource.Token);
                                FileInfo[] files = dir.GetFiles();
                                foreach (FileInfo file in files)
                                {
                                    file.Delete();
                                }
                                DirectoryInfo[] dirs1 = dir.GetDirectories();
                                foreach (DirectoryInfo dirss in dirs1)
                                {
                                    dirss.Delete(true);
                                }
                                clsGeneralOperation.printErrorLog("===================== delete dta from sd", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Classes\\ClsEncryptionDecryption.cs", "ExportToSdCard", 1370);
                                AppPrefrences.IsExporting = false;
                                CustomProgressDialog.RemoveProgressDialog();
                                Toast.MakeText(context, "Success! Data has been transferred.", ToastLength.Short).Show();
                            }
                        }
                    }
                    else
                    {
                        Toast.MakeText(context, "External Storage Not Found", ToastLength.Short).Show();
                    }

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any failure in either direction lands here, so the dialog is closed and the
                // source left as it stood when the error occurred.
                CustomProgressDialog.RemoveProgressDialog();
                Toast.MakeText(context, "Error occured. Please try again later.", ToastLength.Short).Show();
                return false;
            }
        }

        /// <summary>
        /// Recursively copies souce into dest, creating subfolders as needed and skipping dot-named
        /// folders; files already present at the destination are kept rather than overwritten.
        /// </summary>
        private void ExportToSdCard1(string souce, string dest)
        {
            try
            {
                foreach (string dirPath in Directory.GetDirectories(souce))
                {
                    DirectoryInfo source = new DirectoryInfo(dirPath);
                    string folderName = Path.GetFileName(dirPath);
                    // Folders whose names start with a dot are neither created nor descended into.
                    if (!folderName.StartsWith("."))
                    {
                        if (!Directory.Exists(Path.Combine(dest, folderName)))
                            Directory.CreateDirectory(Path.Combine(dest, folderName));

                        // Subfolders are handled before this folder's files, so the deepest files
                        // are copied first.
                        ExportToSdCard1(dirPath, Path.Combine(dest, folderName));
                    }
                }

                int count = 0;
                foreach (string sourcePath in Directory.GetFiles(souce))
                {
                    count = count + 1;
                    string filePath = Path.Combine(dest, Path.GetFileName(sourcePath));
                    FileInfo fileInfo = new FileInfo(sourcePath);
                    // Added before the existence check, so the total also counts files that are
                    // not copied.
                    transferedDataSize += fileInfo.Length;

                    // An existing destination file is kept as it is, so a repeated transfer only
                    // copies what is still missing.
                    if (!System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Copy(sourcePath, filePath);
                    }
                }
                // Set at the end of every call, including nested ones, so the flag is already true
                // once any folder has been copied.
                HomePageActivity.instance.isExportToSdCard = true;
            }
            catch (Exception ex)
            {
                CustomProgressDialog.RemoveProgressDialog();
                // A copy that stops partway fails the export, so its source is not deleted.
                throw;
            }
        }
        /// <summary>
        /// Deletes a file or a whole directory tree depth-first, returning false as soon as any
        /// entry cannot be deleted.
        /// </summary>
        private bool DeleteNoEmptyData(File dir)
        {
            if (dir.IsDirectory)
            {
                string[] children = dir.List();
                for (int i = 0; i < children.Length; i++)
                {
                    // Stops at the first failure, so entries after it and the directory itself are
                    // left in place.
                    bool success = DeleteNoEmptyData(new File(dir, children[i]));
                    if (!success)
                    {
                        return false;
                    }
                }
            }
            // Java's File.delete only removes a directory once it is empty, which is why the
            // children are deleted first.
            return dir.Delete();
        }
    }
}
