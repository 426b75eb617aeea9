/*
 * Checks purchases, banner, interstitial and rewarded ads, the remote-config defaults, the lock on
 * screen-off and the rate-us schedule. Most tests run the app through DeviceRun scripts and read
 * the screen dumps, the BILLING, AD and TOAST lines in the output, and the stored prefs. The last
 * two call app classes directly inside DeviceRun.InProcess. The helpers fill Main Album with
 * placeholder files to reach the free photo limit, list camera and storage permissions in the
 * package's permissions file, and write one PNG to import.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SecureCalcAndroid.Classes;
using Xunit;

namespace SecureCalcAndroid.Tests
{
    public class PurchasesTests
    {
        /// <summary>
        /// Product identifiers matched against the BILLING lines and written into the
        /// owned-purchases file.
        /// </summary>
        const string Pro = "com.lannolin.photovault.upgradetopro";
        const string RemoveAds = "com.lannolin.photovault.removeads";

        [Fact]
        public void UpgradeAndRemoveAdsAnswerUnpaidAndAHandWrittenOwnedFileRestoresNothing()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // Ten photos put Main Album at the free limit, so choosing the library leads to
                // the upgrade prompt seen in screens[3].
                AddPhotos(device, 10);
                // Both products are listed as owned in a file written by hand. The test expects
                // restore to report nothing found and no unlock to follow.
                File.WriteAllText(Path.Combine(device.Root, "data", DeviceRun.Package, "billing-owned"), Pro + "\n" + RemoveAds + "\n");

                // Opens the upgrade screen from the drawer, tries the upgrade, declines, and hits
                // the limit from the album. It then taps upgrade there, and finally restores and
                // tries remove-ads from settings.
                string output = device.Open("up", "tap drawerList 0", "screen", "tap btnok", "screen", "tap txtnoathftthanks", "screen",
                    "tap imageAlbumgal 0", "tap ok", "tap image_add_photo", "tap textSelectFromLibrary", "screen", "tap buttonUpgradeNow", "back", "screen",
                    "back", "up", "tap drawerList 1", "tap Rel_RestoreInApp", "tap Rel_RemoveAds", "screen");
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("ACTIVITY InAppPurchaseActivity", screens[0]);
                Assert.Contains("Button #btnok \"Upgrade Now\"", screens[0]);
                Assert.Contains("BILLING: purchase " + Pro + " cancelled", screens[0]);
                Assert.Contains("ACTIVITY InAppPurchaseActivity", screens[1]);
                Assert.Contains("ACTIVITY HomePageActivity", screens[2]);
                Assert.Contains("Button #buttonUpgradeNow", screens[3]);
                Assert.Contains("TextView #toolbar_title \"Main Album\"", screens[4]);
                Assert.Contains("TOAST: No purchases were found for this account.", screens[4]);
                Assert.Contains("BILLING: purchase " + RemoveAds + " cancelled", screens[4]);
                Assert.Contains("RelativeLayout #Rel_RemoveAds", screens[5]);
                Assert.DoesNotContain("EXCEPTION", output);
                // None of the purchase, restore or remove-ads flags is written, so neither
                // cancelled purchase nor the restore unlocked anything.
                Assert.DoesNotContain("IsInAppProductPurchased", device.Prefs);
                Assert.DoesNotContain("IsInAppProductRestored", device.Prefs);
                Assert.DoesNotContain("IsRemoveAds", device.Prefs);
            }
        }

        [Fact]
        public void AFreeUsersAlbumScreensHoldTheBanner()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // The permissions file lets the camera and gallery paths run in this test.
                AllowCameraAndStorage(device);

                // Adding the first photo (here: a cancelled camera) opens the gallery; the album screens then hold the banner.
                string output = device.Open("tap imageAlbumgal 0", "tap ok", "tap image_add_photo", "tap textTakeAPhoto", "result cancel", "back",
                    "screen", "tap tabVideos", "screen", "tap tabNotes", "screen");
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("AD: banner loaded", output);
                // Screens 0, 1 and 2 are the photo, video and notes tabs, and each must hold the
                // banner layout.
                for (int i = 0; i < 3; i++) Assert.Contains("RelativeLayout #rlAdsView", screens[i]);
                // No interstitial shows during the first launch.
                Assert.DoesNotContain("AD: interstitial", output);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void AtThePhotoLimitThreeWatchedVideosRaiseTheLimitAndOneMorePhotoGoesIn()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                AddPhotos(device, 10);
                AllowCameraAndStorage(device);
                Directory.CreateDirectory(Path.Combine(device.Root, "sdcard", "DCIM", "Camera"));
                WritePng(Path.Combine(device.Root, "sdcard", "DCIM", "Camera", "beach.png"));

                // After the limit message and a cancel, the exhausted layout opens the watch-video
                // dialog. Three videos are finished in turn, and then one photo is imported from
                // the camera album.
                string output = device.Open("tap imageAlbumgal 0", "tap ok", "tap image_add_photo", "tap textSelectFromLibrary", "screen",
                    "tap textCancel", "back", "screen", "tap exhaustedLayout", "screen",
                    "tap rl_main_video1", "finish-video", "screen", "tap rl_main_video2", "finish-video", "tap rl_main_video3", "finish-video", "screen",
                    "tap button1", "tap imageAlbumgal 0", "tap image_add_photo", "tap textSelectFromLibrary", "wait", "tap gridGalleryAlbum 0", "wait",
                    "tap gvGallery 1", "menu action_done", "wait 3000");
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TextView #textMessage \"You have reached the free limit.", screens[0]);
                Assert.Contains("RelativeLayout #exhaustedLayout", screens[1]);
                // The exhausted layout replaces the banner on this screen.
                Assert.DoesNotContain("rlAdsView", screens[1]);
                Assert.Contains("DIALOG WatchVideo_Dialog", screens[2]);
                Assert.Contains("TextView #video1_txt \"Video 1\"", screens[2]);
                // Before any video is watched, the second video's row is disabled.
                Assert.Contains("RelativeLayout #rl_main_video2 (disabled)", screens[2]);
                Assert.Contains("TextView #video1_txt \"Video 1 - Watched\"", screens[3]);
                Assert.Equal(3, Regex.Matches(output, "AD: rewarded rewarded").Count);
                // The three rewards together raise the count shown to "5 Images", matching the
                // reward read from prefs.
                Assert.Contains("TextView #txtImages \"5 Images\"", screens[4]);
                Assert.DoesNotContain("EXCEPTION", output);

                string reward = Regex.Match(device.Prefs, "name=\"WatchVideoReward_Images\" value=\"(\\d+)\"").Groups[1].Value;
                Assert.Equal("5", reward);
                Assert.Contains("<int name=\"WatchVideoUnlocked_ImageCount\" value=\"" + reward + "\" />", device.Prefs);
                Assert.Contains("<int name=\"No_of_times_Increased_Storage_By_Watchvideo\" value=\"1\" />", device.Prefs);
                // 10 seeded photos plus the one imported past the old limit make 11 originals.
                Assert.Equal(11, Directory.GetFiles(Path.Combine(device.Files, "images", "Main Album", "original")).Length);
            }
        }

        [Fact]
        public void TheFetchAtStartPutsEveryRemoteDefaultIntoTheSettings()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                string prefs = device.Prefs;
                // The defaults file is read from the test output directory. Its entries are
                // matched to prefNames by position.
                XDocument defaults = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "xml", "remote_config_defaults.xml"));
                string[] prefNames =
                {
                    "TrialVersionImageCount", "TrialVersionVideoCount", "TrialVersionNotesCount", "WatchVideoReward_Images",
                    "WatchVideoReward_Videos", "WatchVideoReward_Notes", "ads_no_of_times_allowed_watchvideo", "ads_is_enable_banner",
                    "ads_is_enable_interstitial", "ads_is_enable_video", "ads_is_enable_native", "ads_interstitial_display_count_at_album",
                    "arr_rate_us_frequency", "send_feedback_url"
                };
                var entries = defaults.Root.Elements("entry").ToArray();
                Assert.Equal(prefNames.Length + 1, entries.Length);
                for (int i = 0; i < prefNames.Length; i++)
                {
                    string value = (string)entries[i].Element("value");
                    // An integer value is expected as an int pref, exactly "true" as a boolean
                    // pref, and anything else as a string pref.
                    string expected = int.TryParse(value, out _) ? "<int name=\"" + prefNames[i] + "\" value=\"" + value + "\" />"
                        : value == "true" ? "<boolean name=\"" + prefNames[i] + "\" value=\"true\" />"
                        : "<string name=\"" + prefNames[i] + "\">" + value + "</string>";
                    Assert.Contains(expected, prefs);
                }
                Assert.Equal("max_items_allowed_for_import", (string)entries.Last().Element("key"));
            }
        }

        [Fact]
        public void TheScreenGoingOffOnTheUpgradeScreenLocksAndHomeFromItClosesTheVault()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // Turns the screen off on the upgrade screen, types the "1234" code followed by
                // "=" on the calculator, then leaves the app and returns.
                string output = device.Open(new[] { "up", "tap drawerList 0", "screen-off", "screen", "screen-on" }
                    .Concat(DeviceRun.Keys("1234=")).Concat(new[] { "screen", "leave", "screen", "return", "screen" }).ToArray());
                string[] screens = DeviceRun.Screens(output);
                // The screen going off brings back the calculator face even though the upgrade
                // screen was open.
                Assert.Contains("ACTIVITY MainActivity", screens[0]);
                Assert.Contains("Button #btnEquals", screens[0]);
                Assert.Contains("ACTIVITY InAppPurchaseActivity", screens[1]);
                // Leaving from the upgrade screen closes the app's window. Returning does not
                // bring it back, as screens[3] shows.
                Assert.StartsWith("(no window)", screens[2].Trim());
                Assert.StartsWith("(no window)", screens[3].Trim());
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void TheInterstitialShowsOnceALaunchAndNotInTheFirst()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                AllowCameraAndStorage(device);
                // Album visits on the photos and videos tabs, reused unchanged in both launches.
                string[] albums = { "tap imageAlbumgal 0", "back", "tap imageAlbumgal 0", "back", "tap tabVideos", "tap grid_VideoAlbum 0", "back" };

                // The first Open is launch 1, so its album visits must show no interstitial.
                string first = device.Open(new[] { "tap imageAlbumgal 0", "tap ok", "tap image_add_photo", "tap textTakeAPhoto", "result cancel", "back" }
                    .Concat(albums).ToArray());
                Assert.Contains("<int name=\"AppLaunchCount\" value=\"1\" />", device.Prefs);
                Assert.DoesNotContain("AD: interstitial", first);

                string second = device.Open(albums);
                // In the second launch the same visits open the interstitial exactly once, and it
                // is closed.
                Assert.Single(Regex.Matches(second, "AD: interstitial opened"));
                Assert.Contains("AD: interstitial closed", second);
                Assert.DoesNotContain("EXCEPTION", first + second);
            }
        }

        [Fact]
        public void RateUsShowsAtTheListedLaunchesAndEveryMultipleOfTheLast()
        {
            DeviceRun.InProcess(null, ed =>
            {
                // The three display flags are reset first so state from elsewhere does not change
                // the outcome.
                AppPrefrences.arr_rate_us_frequency = "3,10,20";
                SplashScreenActivity.IsRateUsDisplayWhenBackToAlbum = false;
                SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch = false;
                // Sets the launch count and asks whether rate-us should show at that launch.
                bool At(int launch) { AppPrefrences.AppLaunchCount = launch; return clsGeneralOperation.IsDisplayRateUs_BySessionFrequency(); }

                // Over launches 0 to 60 with "3,10,20", the listed launches 3, 10 and 20 match,
                // then only multiples of the last value, 40 and 60.
                Assert.Equal(new[] { 3, 10, 20, 40, 60 }, Enumerable.Range(0, 61).Where(At).ToArray());
                SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch = true;
                // Once shown in the current launch, it does not show again even at a listed
                // launch.
                Assert.False(At(10));
                SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch = false;
                AppPrefrences.IsRateusClicked = true;
                // After the user has clicked rate-us, a listed launch no longer shows it.
                Assert.False(At(20));
            });
        }

        [Fact]
        public void TheFetchedImportMaximumBecomesTheSelectionLimit()
        {
            DeviceRun.InProcess(null, ed =>
            {
                // Zeroing the limit means the 25 checked below can only come from the fetch.
                clsGeneralOperation.maxNoofSelection = 0;
                new clsFirebaseRemoteConfigManager().FetchDataFromFirebase();
                // Runs the queued UI work so the fetch's completion is applied before the asserts.
                StandIn.Ui.RunUntilIdle(0, 1000);
                Assert.Equal(25, clsGeneralOperation.maxNoofSelection);
                Assert.Equal("Can't select more than 25 media items!", clsGeneralOperation.MaximumSelectionLimitText);
            });
        }

        /// <summary>Photos in the Main Album as the vault keeps them: an original and a thumb of the same name (contents are not read for the count).</summary>
        static void AddPhotos(DeviceRun device, int count)
        {
            // File.WriteAllBytes creates no directories, so the original and thumb folders must
            // already exist after FirstStart. The "00" format names files IMG_01 to IMG_10 for a
            // count of 10.
            string album = Path.Combine(device.Files, "images", "Main Album");
            for (int i = 1; i <= count; i++)
                foreach (string folder in new[] { "original", "thumb" })
                    File.WriteAllBytes(Path.Combine(album, folder, "IMG_" + i.ToString("00") + ".jpg"), new byte[32]);
        }

        static void AllowCameraAndStorage(DeviceRun device) => File.WriteAllLines(Path.Combine(device.Root, "data", DeviceRun.Package, "permissions"),
            new[] { "android.permission.CAMERA", "android.permission.READ_EXTERNAL_STORAGE", "android.permission.WRITE_EXTERNAL_STORAGE" });

        /// <summary>
        /// Writes a 64×48 PNG that the video test imports as its one photo past the limit.
        /// </summary>
        static void WritePng(string path)
        {
            using (var bitmap = new SkiaSharp.SKBitmap(64, 48))
            {
                bitmap.Erase(SkiaSharp.SKColors.OrangeRed);
                using (var data = bitmap.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100))
                    File.WriteAllBytes(path, data.ToArray());
            }
        }
    }
}
