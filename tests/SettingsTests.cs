using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;
using Ionic.Zip;
using SecureCalcAndroid.Classes;
using SkiaSharp;
using Xunit;

namespace SecureCalcAndroid.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Relative to the device root, so the tests join it with device.Root to find the zip on a
        /// given device.
        /// </summary>
        const string BackupPath = "sdcard/Secret_Photo_Vault_Backup/SecretPhotoVault.pvzip";
        /// <summary>
        /// From the home page, "up" and then the drawer item at index 1 lead to the settings page
        /// that the later taps work on.
        /// </summary>
        static readonly string[] OpenSettings = { "up", "tap drawerList 1" };

        [Fact]
        public void ChangePasscodeRefusesEachWrongEntryThenChangesItAndTheVaultOpensOnlyWithTheNewCode()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                Seed(device, "1234");
                // The vault is opened with 1234 before settings. Each Done types a code, taps Done
                // and prints the screen, so the seven entries walk the change-passcode flow. 1111
                // is the wrong current code, 1234 the right one, 1234 again is an unchanged new
                // code, 567 is too short, 5678 is the new code, 5679 is a mismatched confirmation,
                // and 5678 is the matching one.
                string output = device.Run(DeviceRun.Keys("1234=").Concat(OpenSettings)
                    .Concat(new[] { "tap Rel_Security", "tap lnchangepasscode", "screen" })
                    .Concat(Done("1111")).Concat(Done("1234")).Concat(Done("1234")).Concat(Done("567"))
                    .Concat(Done("5678")).Concat(Done("5679")).Concat(Done("5678")).ToArray());
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TextView #toolbar_title \"Change Passcode\"", screens[0]);
                Assert.Contains("TextView #txtResult \"Enter Current Passcode\"", screens[0]);
                // screens[0] comes from the explicit "screen" before the first Done. The next six
                // screens each come from a Done, and only the txtResult line is kept from each
                // one. The seventh Done's screen is not read here, because the toast below shows
                // its result.
                string[] messages = screens.Skip(1).Take(6).Select(s => s.Split('\n').First(l => l.Contains("#txtResult")).Trim()).ToArray();
                // Splitting on the quote character and taking part 1 keeps only the quoted text of
                // the txtResult line.
                Assert.Equal(new[] { "Incorrect Passcode, Try Again!", "Enter New Passcode", "New Passcode Must Be Different",
                    "Please Enter 4 Digits Passcode", "Re-enter Your Passcode", "Passcode Doesn't Match" },
                    messages.Select(m => m.Split('"')[1]).ToArray());
                Assert.Contains("TOAST: Passcode Changed Successfully!", output);
                Assert.Equal(2, device.IntruderLog().Last().LogType);

                // A new process: the old code 1234 must leave the lock on MainActivity
                // (screens[0]). After Clear, 5678 must reach HomePageActivity (screens[1]). Then
                // the first album and its first photo open in the viewer (screens[2]).
                output = device.Run(DeviceRun.Keys("1234=").Concat(new[] { "screen", "tap btnClear" })
                    .Concat(DeviceRun.Keys("5678=")).Concat(new[] { "screen", "tap imageAlbumgal 0", "tap ok", "tap recyclerview_fragment_images 0", "screen" }).ToArray());
                screens = DeviceRun.Screens(output);
                Assert.Contains("ACTIVITY MainActivity", screens[0]);
                Assert.Contains("ACTIVITY HomePageActivity", screens[1]);
                // The media key is unchanged: the album's photos still decrypt and open in the viewer.
                Assert.Contains("TextView #txtAlbumImageCount \"2 Photos\"", screens[1]);
                // Paths under /.temp/ show that the thumbnails were decrypted for display after
                // the change.
                Assert.Contains("/.temp/IMG_", screens[1]);
                Assert.Contains("TextView #toolbar_title \"1 of 2\"", screens[2]);
                Assert.Contains("/.tempOriginal/IMG_", screens[2]);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void AChangedPasscodeKeepsItsLeadingZeroBothAsTheCurrentAndAsTheNewCode()
        {
            using (var device = new DeviceRun())
            {
                // The leading zero is the case under test: a code handled as a number would lose
                // it and become three digits.
                device.FirstStart("0123");
                string output = device.Run(DeviceRun.Keys("0123=").Concat(OpenSettings)
                    .Concat(new[] { "tap Rel_Security", "tap lnchangepasscode" })
                    .Concat(Done("0123")).Concat(Done("0456")).Concat(Done("0456")).ToArray());
                // screens[0] is the screen after the first Done. It asks for the new code only if
                // "0123" was accepted as the current code with its zero intact.
                Assert.Contains("TextView #txtResult \"Enter New Passcode\"", DeviceRun.Screens(output)[0]);
                Assert.Contains("TOAST: Passcode Changed Successfully!", output);
                // A fresh start must open the vault with "0456", which proves the new code was
                // stored with its zero.
                output = device.Run(DeviceRun.Keys("0456=").Concat(new[] { "screen" }).ToArray());
                Assert.Contains("ACTIVITY HomePageActivity", DeviceRun.Screens(output)[0]);
            }
        }

        [Fact]
        public void TheChangePasscodeCalculatorSubtractsBeforeAddingAndKeepsAZeroLastOperand()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // 10-2+3 taken left to right gives 8 and then 11. Grouping the addition first
                // would give 10-5=5, so "11" tells the two apart. 5+0 must give 5, with the zero
                // kept as the last operand.
                string output = device.Run(DeviceRun.Keys("1234=").Concat(OpenSettings)
                    .Concat(new[] { "tap Rel_Security", "tap lnchangepasscode" }).Concat(DeviceRun.Keys("10-2+3="))
                    .Concat(new[] { "screen", "tap btnClear" }).Concat(DeviceRun.Keys("5+0=")).Concat(new[] { "screen" }).ToArray());
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TextView #txtResult \"11\"", screens[0]);
                Assert.Contains("TextView #txtResult \"5\"", screens[1]);
            }
        }

        [Fact]
        public void SecurityLogSendsAFreeUserToUpgrade()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // A free user sees a "PRO" mark on the security page (screens[0]). Tapping the
                // security log leads to the purchase screen (screens[1]).
                string free = device.Run(DeviceRun.Keys("1234=").Concat(OpenSettings)
                    .Concat(new[] { "tap Rel_Security", "screen", "tap lnsecuritylog", "screen" }).ToArray());
                string[] screens = DeviceRun.Screens(free);
                Assert.Contains("TextView \"PRO\"", screens[0]);
                Assert.Contains("ACTIVITY InAppPurchaseActivity", screens[1]);
                Assert.DoesNotContain("EXCEPTION", free);
            }
        }

        [Fact]
        public void BackupOfAnEmptyVaultOnlySaysSoOtherwiseItWritesTheProtectedZipAndShares()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // The first tap on the backup row, with no storage permission, shows the
                // permission prompt. "grant" answers it, and the second tap finds nothing to back
                // up. The app stays on the home page.
                string empty = device.Run(DeviceRun.Keys("1234=").Concat(OpenSettings)
                    .Concat(new[] { "tap Rel_RemovePin", "tap btngrantpermission", "grant", "tap Rel_RemovePin", "screen" }).ToArray());
                Assert.Contains("PERMISSION: android.permission.WRITE_EXTERNAL_STORAGE", empty);
                Assert.Contains("TOAST: There are no files to back up.", empty);
                Assert.StartsWith("ACTIVITY HomePageActivity", DeviceRun.Screens(empty)[0].Trim());
                // An empty vault must leave no zip on the sd card.
                Assert.False(File.Exists(Path.Combine(device.Root, BackupPath)));

                // The storage permission granted above is kept in the device folder's permissions
                // file, so this run gets no prompt.
                Seed(device, "1234");
                string zipPath = Path.Combine(device.Root, BackupPath);
                // The wait gives the backup time to finish before the screen is printed. shareData
                // then sends the zip.
                string output = device.Run(DeviceRun.Keys("1234=").Concat(OpenSettings)
                    .Concat(new[] { "tap Rel_RemovePin", "wait 3000", "screen", "tap shareData" }).ToArray());
                Assert.Contains("TextView \"Backup completed\"", output);
                Assert.Contains("TextView #txt_filepath \"" + zipPath + "\"", output);
                Assert.Contains("INTENT: android.intent.action.CHOOSER android.intent.extra.TITLE=Send backup via [android.intent.action.SEND application/zip android.intent.extra.STREAM=file://" + zipPath + "]", output);
                using (var zip = ZipFile.Read(zipPath))
                {
                    // Only the first file entry is checked for a password. The entries themselves
                    // are read below.
                    Assert.NotEqual(EncryptionAlgorithm.None, zip.Entries.First(e => !e.IsDirectory).Encryption);
                    foreach (string name in new[] { "images/Main Album/original/IMG_1.jpg", "images/Main Album/thumb/IMG_2.jpg", "notes/Main Album/original/Note_1.txt", "IntruderLog.db3", "AppSettings.txt" })
                        Assert.Contains(name, zip.EntryFileNames);
                    Assert.Contains(zip.EntryFileNames, n => n.StartsWith("videos/"));
                    using (var plain = new MemoryStream())
                    {
                        // The zip password is the passcode followed by "com.lannolin". The
                        // extracted note must equal the vault file byte for byte, so the zip holds
                        // the vault files as stored, which is still encrypted with the media key.
                        zip["notes/Main Album/original/Note_1.txt"].ExtractWithPassword(plain, "1234" + "com.lannolin");
                        Assert.Equal(File.ReadAllBytes(Path.Combine(device.Files, "notes/Main Album/original/Note_1.txt")), plain.ToArray());
                    }
                }
                Assert.DoesNotContain("EXCEPTION", empty + output);
            }
        }

        [Fact]
        public void RestoreOnANewPhoneRefusesAWrongPasswordThenBringsBackThePhotosTheNoteAndThePasscodeButNotRaisedRewardCounters()
        {
            using (var old = new DeviceRun())
            using (var device = new DeviceRun())
            {
                // The old device makes the backup with passcode 2468. Its zip is copied onto the
                // new device's sd card before the new device's first start.
                MakeBackup(old, "2468");
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(device.Root, BackupPath)));
                File.Copy(Path.Combine(old.Root, BackupPath), Path.Combine(device.Root, BackupPath));
                // The copy gets raised reward counters, so the restore can be checked for whether
                // it takes them over.
                RaiseRewardCounters(Path.Combine(device.Root, BackupPath), "2468");

                // Command flow: onboarding, existing user, then screens[0]. Granting storage
                // access gives screens[1], the password box. 1357 is refused, 2468 restores, and
                // screens[2] is the lock. The keys 2468= then open the vault (screens[3]), and the
                // notes tab gives screens[4].
                string output = device.Run(new[]
                {
                    "tap btnOnBoardingGetStarted", "tap btnExistingUser", "screen", "tap btngrantpermission", "grant", "screen",
                    "type txt_ZipPassword 1357", "tap btn_ZipPasswordOk", "wait 2000",
                    "tap btnExistingUser", "type txt_ZipPassword 2468", "tap btn_ZipPasswordOk", "wait 2000", "screen"
                }.Concat(DeviceRun.Keys("2468=")).Concat(new[] { "screen", "tap tabNotes", "screen" }).ToArray());
                string[] screens = DeviceRun.Screens(output);
                // Before permission is granted, the existing-user path shows the storage
                // permission fragment.
                Assert.Contains("FrameLayout #fragment_container", screens[0]);
                Assert.Contains("TextView #tvovalStorage \"Storage\"", screens[0]);
                Assert.Contains("PERMISSION: android.permission.READ_EXTERNAL_STORAGE", output);
                Assert.Contains("EditText #txt_ZipPassword", screens[1]);
                Assert.Contains("TOAST: Incorrect password. Please try again.", output);
                Assert.Contains("TOAST: Backup restored successfully.", output);
                Assert.Contains("ACTIVITY MainActivity", screens[2]);
                Assert.Contains("TextView #txtAlbumImageCount \"2 Photos\"", screens[3]);
                Assert.Contains("TextView #txtNotesAlbumTitle \"Shopping\"", screens[4]);
                Assert.Contains("TextView #txtAlbumImageCount \"1 Note\"", screens[4]);
                // A restored photo must be byte-identical to the old device's stored file, which
                // needs the same media key on both devices.
                Assert.Equal(File.ReadAllBytes(Path.Combine(old.Files, "images/Main Album/original/IMG_1.jpg")),
                    File.ReadAllBytes(Path.Combine(device.Files, "images/Main Album/original/IMG_1.jpg")));
                // The free limits stay at the remote-config defaults.
                foreach (string counter in RewardCounters) Assert.DoesNotContain(counter + "\" value=\"500\"", device.Prefs);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void SlideshowRepeatAndDurationAndTheTwoSwitchesAreKeptAfterARestart()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // The first run turns on the two switches and repeat, then picks item 3 of the
                // seconds list. The second run, a new process, must show each choice again.
                device.Run(DeviceRun.Keys("1234=").Concat(OpenSettings).Concat(new[]
                {
                    "check switchDelAfterImport", "check switchClearClipboard", "tap Rel_Slideshow", "check switchRepeat",
                    "tap lnTimePicker", "tap lstseconds 3"
                }).ToArray());
                string output = device.Run(DeviceRun.Keys("1234=").Concat(OpenSettings)
                    .Concat(new[] { "screen", "tap Rel_Slideshow", "screen", "tap lnTimePicker", "screen" }).ToArray());
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("Switch #switchDelAfterImport [checked]", screens[0]);
                Assert.Contains("Switch #switchClearClipboard [checked]", screens[0]);
                Assert.Contains("Switch #switchRepeat [checked]", screens[1]);
                Assert.Contains("TextView #txtseconds \"15 Sec\"", screens[1]);
                // The text between the "[3]" and "[4]" markers of the printed list is item 3's
                // block. The check icon must be in that block and in no earlier item.
                string marked = screens[2].Split("[3]")[1].Split("[4]")[0];
                Assert.Contains("ImageView #imgOptionsIcon", marked);
                Assert.DoesNotContain("#imgOptionsIcon", screens[2].Split("[3]")[0]);
                Assert.Contains("<int name=\"SSTimeout\" value=\"15\" />", device.Prefs);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public async Task ShareMoreAppsRateUsAndFeedbackEachSendWhatTheirCodeBuilds()
        {
            using (var device = new DeviceRun())
            using (var listener = new HttpListener())
            {
                device.FirstStart("1234");
                // The remote-config fetch at every start writes its default over send_feedback_url,
                // so the feedback goes to the default's address on this machine.
                Assert.Contains("<string name=\"send_feedback_url\">" + AppPrefrences.Defaultsend_feedback_url + "</string>", device.Prefs);
                // The listener answers the one feedback request that the device sends to this
                // machine.
                listener.Prefixes.Add("http://localhost:5080/");
                listener.Start();
                string body = null;
                // Only the first request is taken. Its method, path and body are joined into one
                // string so that one assertion can check them.
                var served = listener.GetContextAsync().ContinueWith(t =>
                {
                    using (var reader = new StreamReader(t.Result.Request.InputStream)) body = t.Result.Request.HttpMethod + " " + t.Result.Request.Url.AbsolutePath + " " + reader.ReadToEnd();
                    t.Result.Response.StatusCode = 200;
                    t.Result.Response.Close();
                });
                string output = device.Run(DeviceRun.Keys("1234=").Concat(OpenSettings).Concat(new[]
                {
                    "tap Rel_Share", "back", "tap Rel_PremierApps", "back", "tap Rel_RateUs", "tap btnRateUs", "back", "screen",
                    "tap Rel_RateUs", "tap btnFeedback", "tap btnSubmitFeedback", "type txtFeedbackContent Nice app", "tap btnSubmitFeedback", "wait 2000"
                }).ToArray());
                // Each trip to another app comes back to the vault, not to the lock.
                Assert.StartsWith("ACTIVITY HomePageActivity", DeviceRun.Screens(output)[0].Trim());
                // served must finish within five seconds; otherwise the delay wins and the
                // feedback request never arrived.
                Assert.Same(served, await Task.WhenAny(served, Task.Delay(5000)));
                Assert.Contains("INTENT: android.intent.action.CHOOSER android.intent.extra.TITLE=Share via [android.intent.action.SEND text/plain android.intent.extra.SUBJECT=Secret Photo Vault android.intent.extra.TEXT=Keep your photos, videos and notes private with Secret Photo Vault: " + clsGeneralOperation.photoVaultUri + "]", output);
                Assert.Contains("INTENT: android.intent.action.VIEW " + clsGeneralOperation.moreRVAppsUrl, output);
                Assert.Contains("INTENT: android.intent.action.VIEW " + clsGeneralOperation.photoVaultUri, output);
                Assert.Contains("disabled #btnSubmitFeedback", output);
                // The body is form-encoded. Only its start and end are fixed here, because the
                // part after appname= is not checked.
                Assert.StartsWith("POST /feedback AppVersion=1.0&OS=9&appname=", body);
                // The spaces in the model and the comment show up as '+', as form encoding writes
                // them.
                Assert.EndsWith("&platform=Google&Model=STANDIN+Device&isPaying=0&Comment=Nice+app", body);
                Assert.Contains("TOAST: Feedback sent successfully.", output);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void TheBackupHoldsTheVaultFoldersTheLogAndSettingsButNoTempFoldersOrOtherFiles()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // Camera and storage are granted through the permissions file, so the run shows no
                // permission prompts.
                File.WriteAllText(Path.Combine(device.Root, "data", DeviceRun.Package, "permissions"), "android.permission.CAMERA\nandroid.permission.READ_EXTERNAL_STORAGE\nandroid.permission.WRITE_EXTERNAL_STORAGE\n");
                Seed(device, "1234");
                // Decrypted temp copies, a stray file at the top of files, and a .tempIntruder
                // folder: none of these may reach the zip.
                foreach (string extra in new[] { "images/Main Album/.temp/IMG_1.jpg", "notes/Main Album/.tempOriginal/Note_1.txt", "other.txt", ".tempIntruder/x.jpg" })
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(device.Files, extra)));
                    File.WriteAllText(Path.Combine(device.Files, extra), "plain");
                }
                // The wrong code 1111 comes first and is expected to leave one intruder photo. The
                // wait gives it time, and Clear empties the keypad before the right code.
                string output = device.Run(DeviceRun.Keys("1111=").Concat(new[] { "wait 1000", "tap btnClear" }).Concat(DeviceRun.Keys("1234="))
                    .Concat(OpenSettings).Concat(new[] { "tap Rel_RemovePin", "wait 3000", "screen" }).ToArray());
                Assert.Contains("TextView \"Backup completed\"", output);
                using (var zip = ZipFile.Read(Path.Combine(device.Root, BackupPath)))
                {
                    var files = zip.Entries.Where(e => !e.IsDirectory).Select(e => e.FileName).ToArray();
                    // The exact list is compared in ordinal order. Intruder photos are filtered
                    // out because their names vary; the next line checks them on their own.
                    Assert.Equal(new[] { "AppSettings.txt", "IntruderLog.db3", "images/Main Album/original/IMG_1.jpg", "images/Main Album/original/IMG_2.jpg",
                        "images/Main Album/thumb/IMG_1.jpg", "images/Main Album/thumb/IMG_2.jpg", "notes/Main Album/original/Note_1.txt" },
                        files.Where(n => !n.StartsWith("IntruderPhotos/")).OrderBy(n => n, StringComparer.Ordinal).ToArray());
                    // One wrong entry must give exactly one intruder photo in the backup.
                    Assert.Single(files, n => n.StartsWith("IntruderPhotos/Intruder_"));
                    Assert.DoesNotContain(zip.EntryFileNames, n => n.Contains(".temp") || n.Contains("other.txt") || n.Contains("shared_prefs"));
                }
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        // ---- helpers ----

        static string[] Done(string keys) => DeviceRun.Keys(keys).Concat(new[] { "tap btnDone", "screen" }).ToArray();

        static string StoredPassword(DeviceRun device) =>
            XDocument.Parse(device.Prefs).Root.Elements("string").First(e => (string)e.Attribute("name") == "EncryptedPassword").Value;

        /// <summary>First start with the passcode, two photos and a note, then the export to the sd card.</summary>
        static void MakeBackup(DeviceRun device, string passcode)
        {
            // The permissions file grants storage access, so the backup tap writes the zip without
            // a prompt.
            device.FirstStart(passcode);
            File.WriteAllText(Path.Combine(device.Root, "data", DeviceRun.Package, "permissions"), "android.permission.READ_EXTERNAL_STORAGE\nandroid.permission.WRITE_EXTERNAL_STORAGE\n");
            Seed(device, passcode);
            string output = device.Run(DeviceRun.Keys(passcode + "=").Concat(OpenSettings).Concat(new[] { "tap Rel_RemovePin", "wait 3000", "screen" }).ToArray());
            Assert.Contains("TextView \"Backup completed\"", output);
        }

        /// <summary>
        /// Puts two photos (original and thumb) and a note into the Main Albums the way the app keeps
        /// them: encrypted by the app with the media key that the passcode unwraps.
        /// </summary>
        static void Seed(DeviceRun device, string passcode) => DeviceRun.InProcess(device.Root, ed =>
        {
            // Unlocking first gives clsGeneralOperation the media key, so the encryptImages calls
            // below encrypt the way the app does.
            DeviceRun.Unlock(ed, passcode);
            string plain = Directory.CreateDirectory(Path.Combine(device.Root, "plain")).FullName;
            for (int i = 1; i <= 2; i++)
            {
                // The green channel is 60 for photo 1 and 120 for photo 2, so the two JPEGs differ
                // in their bytes.
                using (var bitmap = new SKBitmap(64, 48))
                {
                    bitmap.Erase(new SKColor(200, (byte)(i * 60), 0));
                    File.WriteAllBytes(Path.Combine(plain, "IMG_" + i + ".jpg"), SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Jpeg, 90).ToArray());
                    // The same plain JPEG is encrypted into both the original and the thumb folder
                    // under the same name.
                    foreach (string folder in new[] { "original", "thumb" })
                        Assert.True(ed.encryptImages(Path.Combine(plain, "IMG_" + i + ".jpg"), Path.Combine(device.Files, "images", "Main Album"), folder, "IMG_" + i + ".jpg"));
                }
            }
            // The first line "Shopping" is what the restore test expects as the notes album title.
            File.WriteAllText(Path.Combine(plain, "Note_1.txt"), "Shopping\nmilk and eggs");
            Assert.True(ed.encryptImages(Path.Combine(plain, "Note_1.txt"), Path.Combine(device.Files, "notes", "Main Album"), "original", "Note_1.txt"));
            // The plain folder lies in the device root, so deleting it leaves only the encrypted
            // copies.
            Directory.Delete(plain, true);
        });

        /// <summary>
        /// Each counter gets "=500" appended to the backup settings. The restore test looks for a
        /// value of 500 to find counters that were taken over.
        /// </summary>
        static readonly string[] RewardCounters = { "WatchVideoUnlocked_ImageCount", "WatchVideoUnlocked_VideoCount", "WatchVideoUnlocked_NotesCount",
            "RemainingRewardsToImport_Photos", "RemainingRewardsToImport_Videos", "RemainingRewardsToImport_Notes",
            "Exhausted_WatchedVideoCount", "No_of_times_Increased_Storage_By_Watchvideo" };

        /// <summary>Raises the reward counters in the backup's AppSettings.txt, as a user who opens the backup with the passcode can.</summary>
        static void RaiseRewardCounters(string zipPath, string passcode) => DeviceRun.InProcess(null, ed =>
        {
            // The passcode goes into clsGeneralOperation.password before passForZip is read below
            // for the zip's password.
            clsGeneralOperation.password = passcode;
            // InProcess(null) works in a new temporary device folder that is deleted afterwards,
            // so the extracted settings touch neither device.
            string dir = StandIn.Host.FilesDir, settings = Path.Combine(dir, "AppSettings.txt");
            using (var zip = ZipFile.Read(zipPath))
            {
                zip["AppSettings.txt"].ExtractWithPassword(dir, clsGeneralOperation.passForZip);
                // DecryptSettingsSaveToFile reads the extracted settings as text. One "name=500"
                // line per counter is appended, and the result is encrypted back over the same
                // file.
                ed.EncryptSettingsSaveToFile(settings, ed.DecryptSettingsSaveToFile(dir) + string.Concat(RewardCounters.Select(c => c + "=500\n")));
                // The password is set before UpdateEntry so that the replaced entry is encrypted
                // like the rest of the backup.
                zip.Password = clsGeneralOperation.passForZip;
                zip.UpdateEntry("AppSettings.txt", File.ReadAllBytes(settings));
                zip.Save();
            }
        });
    }
}
