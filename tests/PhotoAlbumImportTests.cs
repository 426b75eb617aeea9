/*
 * Tests photo albums and imports: album create, rename, search, list style and delete; gallery and
 * camera imports; the free-user allowance; and, in this process, the media-key encryption. Each
 * test on the device starts a fresh vault with passcode 1234, drives a later run by commands, then
 * checks the printed screens and the files under files/images. Stored photos are checked through
 * the app's own decryption against MakeImage's bytes, so a pass means the disk holds no plain
 * image yet the image comes back exactly.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using SecureCalcAndroid.Classes;
using SkiaSharp;
using Xunit;

namespace SecureCalcAndroid.Tests
{
    /// <summary>Photos: albums, the import from the device gallery and the camera.</summary>
    public class PhotoAlbumImportTests
    {
        /// <summary>
        /// Shared steps: open album 0, confirm with ok, add a photo from the library and grant
        /// storage access on the permission screen.
        /// </summary>
        static readonly string[] OpenMainAlbumAndGallery =
        {
            "tap imageAlbumgal 0", "tap ok", "tap image_add_photo", "tap textSelectFromLibrary", "tap btngrantpermission", "grant",
        };

        [Fact]
        public void AnAlbumIsCreatedRenamedFoundShownAsAListAfterARestartAndDeleted()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                string output = device.Open(
                    "tap imageAdd", "type alert_edit_folder_name Trips", "tap alert_Done", "screen",
                    "menu action_edit", "tap imageAlbumgal 0", "tap rel_Rename", "tap rel_Delete", "screen",
                    "tap imageAlbumgal 1", "tap rel_Rename", "type alert_edit_folder_name Beach Days", "tap alert_Done", "menu action_edit",
                    "menu action_search", "type edit_search bea", "screen", "menu action_search",
                    "menu action_search", "tap imageAlbumgal 1", "tap ok", "screen", "back", "tap imageAlbumStyle");
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TextView #txtTitleAlbum \"Trips\"", screens[0]);
                // Album 0 is Main Album; with it selected, rename and delete open no dialog.
                Assert.DoesNotContain("DIALOG", screens[1]);
                // The search for bea keeps only the renamed album; Beach Days, with its space, is
                // an accepted name.
                Assert.Contains("EditText #edit_search \"bea\"", screens[2]);
                Assert.Contains("TextView #txtTitleAlbum \"Beach Days\"", screens[2]);
                Assert.DoesNotContain("Main Album", screens[2]);
                Assert.True(Directory.Exists(Path.Combine(Images(device), "Beach Days")));
                // A search opened again shows the whole list, and a tap opens the album at that place in it.
                Assert.Contains("TextView #toolbar_title \"Gallery\"", screens[3]);
                Assert.DoesNotContain("DIALOG", screens[3]);

                // A new run, so screens start from 0 again; the first run ended by switching to
                // list style, and the RecyclerView here shows that the style survives a restart.
                output = device.Open("screen", "menu action_edit", "tap RVImageAlbums 1", "tap rel_Delete", "tap alert_Done", "screen");
                screens = DeviceRun.Screens(output);
                Assert.Contains("RecyclerView #RVImageAlbums", screens[0]);
                Assert.Contains("TextView #txtTitleAlbum \"Beach Days\"", screens[0]);
                Assert.DoesNotContain("Beach Days", screens[1]);
                Assert.Contains("TextView #txtTitleAlbum \"Main Album\"", screens[1]);
                Assert.Equal(new[] { "Main Album" }, Directory.GetDirectories(Images(device)).Select(Path.GetFileName).ToArray());
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void TwoGalleryPhotosAreImportedEncryptedWithThumbnailsAndDeletedFromTheDevice()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                string holiday = Path.Combine(device.Root, "sdcard", "Pictures", "Holiday");
                byte[] png = MakeImage(Path.Combine(holiday, "beach.png"), SKEncodedImageFormat.Png);
                byte[] jpg = MakeImage(Path.Combine(holiday, "sea.jpg"), SKEncodedImageFormat.Jpeg);
                // Holiday holds the two photos to import; the camera file, backdated three days,
                // sits in another gallery folder and must survive the import.
                string camera = Path.Combine(device.Root, "sdcard", "DCIM", "Camera", "IMG_001.jpg");
                MakeImage(camera, SKEncodedImageFormat.Jpeg);
                File.SetLastWriteTime(camera, DateTime.Now.AddDays(-3));

                // switchDelAfterImport is checked in settings first, so imported files are deleted
                // from the gallery, as the toast and the empty Holiday folder show.
                string output = device.Open(new[] { "up", "tap drawerList 1", "check switchDelAfterImport", "back" }
                    .Concat(OpenMainAlbumAndGallery)
                    .Concat(new[] { "screen", "tap gridGalleryAlbum 0", "tap gvGallery 1", "tap gvGallery 2", "menu action_done", "wait 1000", "screen" }).ToArray());
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TextView #txtAlbum \"Holiday\"", screens[0]);
                // Each imported photo shows as an ImgThread image read from a Photo_ file in the
                // album's .temp folder, two in all.
                Assert.Equal(2, Regex.Matches(screens[1], @"ImageView #ImgThread \(file://.*/Main Album/\.temp/Photo_").Count);
                Assert.Contains("TOAST: 2 Photos Deleted From Gallery", output);

                string album = Path.Combine(Images(device), "Main Album");
                string[] originals = Directory.GetFiles(Path.Combine(album, "original"));
                Assert.Equal(2, originals.Length);
                Assert.Equal(originals.Select(Path.GetFileName), Directory.GetFiles(Path.Combine(album, "thumb")).Select(Path.GetFileName));
                // Stored files keep the source's extension; the PNG is not stored as its bytes but
                // decrypts back to them exactly with passcode 1234, as does the JPEG.
                string stored = originals.Single(f => f.EndsWith(".png"));
                Assert.NotEqual(png, File.ReadAllBytes(stored));
                Assert.Equal(png, device.Decrypt(stored));
                Assert.Equal(jpg, device.Decrypt(originals.Single(f => f.EndsWith(".jpg"))));
                Assert.Empty(Directory.GetFiles(holiday));
                Assert.True(File.Exists(camera));
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void ACameraPhotoIsStoredEncryptedAndTheCamerasPlainFileIsRemoved()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                string shot = Path.Combine(device.Root, "shot.jpg");
                byte[] jpg = MakeImage(shot, SKEncodedImageFormat.Jpeg);

                // Back leaves the permission screen for the album; after it, the first capture is cancelled and the second kept.
                string output = device.Open("tap imageAlbumgal 0", "tap ok", "tap image_add_photo", "tap textTakeAPhoto", "back", "screen",
                    "tap image_add_photo", "tap textTakeAPhoto", "tap btngrantpermission", "grant", "result cancel",
                    "tap image_add_photo", "tap textTakeAPhoto", "result ok " + shot, "wait 1000", "screen");
                // The capture is requested with an output file in sdcard/Pictures named Photo_,
                // then two digit groups and .jpg.
                Assert.Matches(@"INTENT: android.media.action.IMAGE_CAPTURE output=file://.*/sdcard/Pictures/Photo_\d+_\d+\.jpg", output);
                Assert.StartsWith("ACTIVITY HomePageActivity", DeviceRun.Screens(output)[0].Trim());
                // The cancelled capture adds nothing: after the kept one the album shows a single
                // thumbnail, and one original and one thumb are stored.
                Assert.Single(Regex.Matches(DeviceRun.Screens(output)[1], @"ImageView #ImgThread \(file://"));

                string album = Path.Combine(Images(device), "Main Album");
                string original = Directory.GetFiles(Path.Combine(album, "original")).Single();
                Assert.Single(Directory.GetFiles(Path.Combine(album, "thumb")));
                Assert.Equal(jpg, device.Decrypt(original));
                // No Photo_ file is left in Pictures, so the camera's plain copy is gone once the
                // photo is in the vault.
                Assert.Empty(Directory.GetFiles(Path.Combine(device.Root, "sdcard", "Pictures"), "Photo_*"));
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void AfterARestartNothingOfTheVaultChangesBeforeThePasscodeAndTheAlbumCoverShowsItsPhoto()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                string holiday = Path.Combine(device.Root, "sdcard", "Pictures", "Holiday");
                MakeImage(Path.Combine(holiday, "beach.png"), SKEncodedImageFormat.Png);
                MakeImage(Path.Combine(holiday, "sea.jpg"), SKEncodedImageFormat.Jpeg);
                device.Open(OpenMainAlbumAndGallery.Concat(new[] { "tap gridGalleryAlbum 0", "tap gvGallery 1", "tap gvGallery 2", "menu action_done", "wait 1000" }).ToArray());
                // vault() lists every file under images with the SHA-256 of its bytes, sorted by
                // path, so any added, removed or changed file alters the string.
                string vault() => string.Join("\n", Directory.GetFiles(Images(device), "*", SearchOption.AllDirectories).OrderBy(f => f)
                    .Select(f => f + " " + Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(f)))));
                string before = vault();

                // A run with no passcode stays on MainActivity, and the snapshot must match byte
                // for byte.
                Assert.Contains("ACTIVITY MainActivity", device.Run("wait 1000", "screen"));
                Assert.Equal(before, vault());
                // The rate-us prompt comes up after the import; the album list is under it.
                string output = device.Open("back", "screen");
                string cover = Regex.Match(output, @"ImageView #imgAlbum \((.*)\)").Groups[1].Value;
                // SKBitmap.Decode gives null when the file is missing or not a readable image, so
                // a bitmap here means the cover is a plain image file.
                using (var bitmap = SKBitmap.Decode(cover)) Assert.NotNull(bitmap);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void AnAlbumNameMustBeGivenPlainAndNotTakenWhenCreatedOrRenamed()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                string output = device.Open(
                    "tap imageAdd", "tap alert_Done", "screen", "type alert_edit_folder_name Trips!", "tap alert_Done",
                    "type alert_edit_folder_name Trips", "tap alert_Done",
                    "tap imageAdd", "type alert_edit_folder_name tRIPS", "tap alert_Done", "tap alert_Cancel",
                    "menu action_edit", "tap imageAlbumgal 1", "tap rel_Rename", "type alert_edit_folder_name main album", "tap alert_Done",
                    "type alert_edit_folder_name Trips 2!", "tap alert_Done", "screen");
                string[] screens = DeviceRun.Screens(output);
                // An empty name leaves the Create Album dialog open and is not counted in the
                // special-characters toasts.
                Assert.Contains("DIALOG", screens[0]);
                Assert.Contains("\"Create Album\"", screens[0]);
                // Two refusals each: Trips! and Trips 2! for their '!', and tRIPS and main album
                // for matching an existing name apart from case, in create and in rename alike.
                Assert.Equal(2, Regex.Matches(output, "TOAST: No special characters allowed.").Count);
                Assert.Equal(2, Regex.Matches(output, "TOAST: This Name Already Exist").Count);
                Assert.Contains("\"Rename Album\"", screens[1]);
                Assert.Equal(new[] { "Main Album", "Trips" }, Directory.GetDirectories(Images(device)).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void AFreeUsersImportIsTrimmedToTheTrialAllowanceAndAtItTheUpgradeOfferShows()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // Nine photos are in the vault already; the allowance is the remote-config default, 10.
                string old = Path.Combine(Images(device), "Old");
                // The loop makes Photo_1 to Photo_9 in both original and thumb of an Old album; no
                // assertion reads their bytes.
                for (int i = 1; i <= 9; i++)
                    foreach (string folder in new[] { "original", "thumb" })
                    {
                        Directory.CreateDirectory(Path.Combine(old, folder));
                        File.WriteAllBytes(Path.Combine(old, folder, "Photo_" + i + ".jpg"), new byte[32]);
                    }
                string holiday = Path.Combine(device.Root, "sdcard", "Pictures", "Holiday");
                MakeImage(Path.Combine(holiday, "beach.png"), SKEncodedImageFormat.Png);
                MakeImage(Path.Combine(holiday, "sea.jpg"), SKEncodedImageFormat.Jpeg);

                string output = device.Open(OpenMainAlbumAndGallery
                    .Concat(new[] { "tap gridGalleryAlbum 0", "tap gvGallery 1", "tap gvGallery 2", "menu action_done", "wait 1000",
                        "tap image_add_photo", "tap textSelectFromLibrary", "screen" }).ToArray());
                // 9 already stored plus 2 picked would be 11, one over 10, so only one is
                // imported; the Old album's photos count toward the same allowance.
                Assert.Single(Directory.GetFiles(Path.Combine(Images(device), "Main Album", "original")));
                Assert.Contains("TextView \"Upgrade to Pro\"", DeviceRun.Screens(output)[0]);
                Assert.Contains("Button #buttonUpgradeNow", DeviceRun.Screens(output)[0]);
                // Both Holiday files stay; this test never checks switchDelAfterImport.
                Assert.Equal(2, Directory.GetFiles(holiday).Length);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void APhotoEncryptedWithTheMediaKeyDecryptsToItsBytesWithThatKeyOnly()
        {
            // Runs in this process on a new device folder that is deleted afterwards; the key set
            // below is put back when InProcess ends.
            DeviceRun.InProcess(null, ed =>
            {
                string album = Path.Combine(StandIn.Host.DeviceRoot, "Main Album");
                byte[] png = MakeImage(Path.Combine(album, "source", "beach.png"), SKEncodedImageFormat.Png);
                AppPrefrences.TestKey = "Qw3#rTy7Ui9oP_a$";
                // encryptImages writes album/original/Photo_1.png and returns true; the file must
                // differ from the source bytes.
                Assert.True(ed.encryptImages(Path.Combine(album, "source", "beach.png"), album, "original", "Photo_1.png"));
                string encrypted = Path.Combine(album, "original", "Photo_1.png");
                Assert.NotEqual(png, File.ReadAllBytes(encrypted));

                Assert.True(ed.decryptImages(encrypted, album, ".temp"));
                Assert.Equal(png, File.ReadAllBytes(Path.Combine(album, ".temp", "Photo_1.png")));
                // Decrypting under another key must not give the photo back: either no file is
                // written or its bytes differ, with an absent file compared as an empty array.
                AppPrefrences.TestKey = "Zx1@cVb5Nm8kL-q%";
                ed.decryptImages(encrypted, album, "other");
                string other = Path.Combine(album, "other", "Photo_1.png");
                Assert.NotEqual(png, File.Exists(other) ? File.ReadAllBytes(other) : new byte[0]);
            });
        }

        /// <summary>
        /// The app's photo albums folder; each album is a subfolder with original and thumb
        /// folders.
        /// </summary>
        static string Images(DeviceRun device) => Path.Combine(device.Files, "images");

        /// <summary>
        /// Writes a 320 by 240 image at path, creating its folder, and returns the bytes as saved,
        /// which the tests compare with decrypted vault files.
        /// </summary>
        static byte[] MakeImage(string path, SKEncodedImageFormat format)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bitmap = new SKBitmap(320, 240))
            {
                using (var canvas = new SKCanvas(bitmap))
                {
                    // The blue channel is the path length times 7 cast to a byte, wrapping in the
                    // default unchecked context: a 40-character path gives 280, stored as 24.
                    canvas.Clear(new SKColor(30, 90, (byte)(path.Length * 7)));
                    canvas.DrawCircle(160, 120, 60, new SKPaint { Color = SKColors.White });
                }
                using (var data = bitmap.Encode(format, 90)) File.WriteAllBytes(path, data.ToArray());
            }
            return File.ReadAllBytes(path);
        }
    }
}
