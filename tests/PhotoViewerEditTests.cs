/*
 * Drives the app through scripted DeviceRun command lists and checks the resulting screen dumps,
 * toasts, stored prefs and files in the device's folder tree. Each test first calls
 * FirstStartWithPhotos to put two encoded images in the camera folder. Import then builds the taps
 * that bring the first n camera photos into Main Album, and the remaining commands exercise the
 * photo viewer, the slideshow or edit mode. The tests index DeviceRun.Screens by the order of
 * their "screen" commands. Names and Count check that the vault's original and thumb folders
 * agree, either on disk or in a "files" listing printed during the run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SkiaSharp;
using Xunit;

namespace SecureCalcAndroid.Tests
{
    /// <summary>Photos imported through the device gallery, then viewed, played as a slideshow and edited.</summary>
    public class PhotoViewerEditTests
    {
        [Fact]
        public void ViewerPagesExportsTheShownPhotoAndDeletesIt()
        {
            using (var device = new DeviceRun())
            {
                byte[][] sources = FirstStartWithPhotos(device);
                // The duplicate gives the camera album a third photo, so Import(3) has something
                // to pick. Its bytes equal sources[0], so the byte comparisons against sources
                // still hold for it.
                File.Copy(Path.Combine(device.Root, "sdcard", "DCIM", "Camera", "one.jpg"), Path.Combine(device.Root, "sdcard", "DCIM", "Camera", "three.jpg"));
                // Opens the first photo and swipes to the second. The export and both deletes then
                // act on whatever page is shown at that moment.
                string output = device.Open(Import(3).Concat(new[]
                {
                    "tap recyclerview_fragment_images 0", "screen", "swipe view_pager left", "screen",
                    "tap rel_export", "tap rel_delete", "tap btn_ok", "screen", "tap rel_delete", "tap btn_ok", "screen", "back", "screen"
                }).ToArray());

                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TextView #toolbar_title \"1 of 3\"", screens[0]);
                // The pager shows a plain copy of the page's photo; the vault keeps it encrypted.
                string page = screens[0].Split("PhotoView (file://")[1].Split(')')[0];
                Assert.Contains(sources, s => s.SequenceEqual(File.ReadAllBytes(page)));
                // The same name under the vault's original folder must not equal any source, which
                // shows that the stored copy differs from the plain one.
                Assert.DoesNotContain(sources, s => s.SequenceEqual(File.ReadAllBytes(Path.Combine(device.Files, "images", "Main Album", "original", Path.GetFileName(page)))));
                Assert.Contains("TextView #toolbar_title \"2 of 3\"", screens[1]);
                // The photo on page 2 is the one that gets exported and then deleted.
                string shown = ShownPhoto(screens[1]);
                Assert.Contains("TOAST: Successfully exported to gallery", output);
                // Export writes the photo under its vault name straight into sdcard/Pictures.
                byte[] exported = File.ReadAllBytes(Path.Combine(device.Root, "sdcard", "Pictures", shown));
                Assert.Contains(sources, s => s.SequenceEqual(exported));
                // After the first delete the title reads "2 of 2": the pager stays on position 2,
                // which is now the last of two photos.
                Assert.Contains("TextView #toolbar_title \"2 of 2\"", screens[2]);
                Assert.Contains("TextView #toolbar_title \"1 of 1\"", screens[3]);
                // The deleted photo's name must be gone from both the original and the thumb
                // folder.
                Assert.DoesNotContain(shown, Names(device, "Main Album", "original").Concat(Names(device, "Main Album", "thumb")));
                Assert.Single(Names(device, "Main Album", "original"));
                Assert.Single(Names(device, "Main Album", "thumb"));
                // Back from the viewer returns to the album, whose dump must no longer list the
                // deleted photo.
                Assert.Contains("TextView #toolbar_title \"Main Album\"", screens[4]);
                Assert.DoesNotContain(shown, screens[4]);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void SlideshowWithFiveSecondsRepeatAndSoundAdvancesAndBackStopsIt()
        {
            using (var device = new DeviceRun())
            {
                FirstStartWithPhotos(device);
                string song = Path.Combine(device.Root, "sdcard", "Music", "song.wav");
                Directory.CreateDirectory(Path.GetDirectoryName(song));
                File.WriteAllBytes(song, new byte[] { 82, 73, 70, 70, 0, 0, 0, 0 });
                // The commands open settings from the drawer, turn on slideshow repeat and pick
                // seconds entry 1, which screens[0] shows as 5. They then import two photos,
                // choose song.wav through a picked result, and play. Waits of 5600 ms and then
                // 5000 ms cross two 5 s steps, so the show advances once and then wraps to the
                // first photo.
                string output = device.Open(new[]
                {
                    "up", "tap drawerList 1", "tap Rel_Slideshow", "check switchRepeat", "tap lnTimePicker", "tap lstseconds 1",
                    "back", "back", "tap tabPhotos"
                }.Concat(Import(2)).Concat(new[]
                {
                    "tap recyclerview_fragment_images 0",
                    "tap rel_setting", "screen", "tap lnMusic", "tap lnPickMusic", "result ok " + song, "tap lnPlay", "screen",
                    "wait 5600", "screen", "wait 5000", "screen", "back", "screen", "wait 5500", "screen"
                }).ToArray());

                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TextView #txtNoOfSec \"5\"", screens[0]);
                Assert.Contains("<boolean name=\"IfSSRepeat\" value=\"true\" />", device.Prefs);
                // The sound setting is allowed to be missing or true; only a stored false would
                // fail this check.
                Assert.DoesNotContain("IfSoundOn\" value=\"false", device.Prefs);
                Assert.Contains("AUDIO: playing song.wav", output);
                // While the show plays, the viewer's rel_ss bar is absent from the dump.
                Assert.DoesNotContain("#rel_ss", screens[1]);
                string first = ShownPhoto(screens[1]);
                Assert.NotEqual(first, ShownPhoto(screens[2]));
                // With two photos and repeat on, the second step wraps back to the first photo.
                Assert.Equal(first, ShownPhoto(screens[3]));
                // Only the output after the last "> back" echo is searched, so the stop must
                // follow the back press.
                Assert.Contains("AUDIO: stopped song.wav", output.Split("> back").Last());
                // Back returns to the viewer on photo 1 with its bar visible again.
                Assert.Contains("TextView #toolbar_title \"1 of 2\"", screens[4]);
                Assert.Contains("RelativeLayout #rel_ss", screens[4]);
                // 5.5 s later the same photo is still shown, which shows the show did not keep
                // running.
                Assert.Equal(first, ShownPhoto(screens[5]));
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void EditMovesCopiesDeletesAndExportsTwoPhotos()
        {
            using (var device = new DeviceRun())
            {
                byte[][] sources = FirstStartWithPhotos(device);
                string images = "files data/" + DeviceRun.Package + "/files/images";
                // First pass: move two Main Album photos to albumsList 0, which the toast names as
                // Trips. Second pass: copy both from album 1 (Trips) back to Main Album. Third
                // pass: delete both from Main Album. Fourth pass: export both from Trips.
                string output = device.Open(CreateTrips.Concat(Import(2)).Concat(new[]
                {
                    "menu menu_edit", "tap recyclerview_fragment_images 0", "tap recyclerview_fragment_images 1",
                    "tap rel_move", "tap recyclerview_fragment_images_albumsList 0", "wait", images,
                    // Back on the albums, the rating popup that the first import brings up is closed.
                    "back", "back", "tap imageAlbumgal 1", "menu menu_edit", "tap recyclerview_fragment_images 0", "tap recyclerview_fragment_images 1",
                    "tap rel_copy", "tap recyclerview_fragment_images_albumsList 0", "wait", images, "back", "back",
                    "tap imageAlbumgal 0", "menu menu_edit", "tap recyclerview_fragment_images 0", "tap recyclerview_fragment_images 1",
                    "tap rel_delete", "tap save", "wait", images, "back",
                    "tap imageAlbumgal 1", "menu menu_edit", "tap recyclerview_fragment_images 0", "tap recyclerview_fragment_images 1",
                    "tap rel_export", "wait"
                }).ToArray());

                // Skip(1) drops the text before the first listing. That leaves one listing per
                // "files" command: after the move, the copy and the delete.
                string[] listings = output.Split("> " + images).Skip(1).ToArray();
                Assert.Contains("TOAST: 2 Photos Moved To Trips", output);
                // After the move Main Album holds no photos and Trips holds 2, with a thumb for
                // each.
                Assert.Equal(0, Count(listings[0], "Main Album"));
                Assert.Equal(2, Count(listings[0], "Trips"));
                Assert.Contains("TOAST: 2 Photos Copied To Main Album", output);
                // The copy adds two photos to Main Album and leaves the two in Trips in place.
                Assert.Equal(2, Count(listings[1], "Main Album"));
                Assert.Equal(2, Count(listings[1], "Trips"));
                Assert.Contains("TOAST: 2 Photos Deleted.", output);
                // Deleting from Main Album does not touch Trips' copies.
                Assert.Equal(0, Count(listings[2], "Main Album"));
                Assert.Equal(2, Count(listings[2], "Trips"));
                Assert.Contains("TOAST: 2 Photos Exported To Gallery", output);
                string exported = Path.Combine(device.Root, "sdcard", "Pictures", "Secret Photo Vault");
                // The export folder must hold exactly two files, each byte-equal to one of the
                // sources.
                var plain = Directory.GetFiles(exported).Select(File.ReadAllBytes).ToList();
                Assert.Equal(2, plain.Count);
                Assert.All(sources, s => Assert.Contains(plain, p => p.SequenceEqual(s)));
                // Exported files keep the names of Trips' originals.
                Assert.Equal(Names(device, "Trips", "original").OrderBy(n => n), Directory.GetFiles(exported).Select(Path.GetFileName).OrderBy(n => n));
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void WithoutRepeatAndWithSoundOffTheShowIsSilentAndEndsAfterTheLastPhoto()
        {
            using (var device = new DeviceRun())
            {
                FirstStartWithPhotos(device);
                string song = Path.Combine(device.Root, "sdcard", "Music", "song.wav");
                Directory.CreateDirectory(Path.GetDirectoryName(song));
                File.WriteAllBytes(song, new byte[] { 82, 73, 70, 70, 0, 0, 0, 0 });
                // No slideshow setting is changed here, so repeat and the interval keep their
                // defaults. "tap imgSound" turns sound off after song.wav is picked.
                string output = device.Open(Import(2).Concat(new[]
                {
                    "tap recyclerview_fragment_images 0", "tap rel_setting", "tap lnMusic", "tap lnPickMusic", "result ok " + song,
                    "tap imgSound", "tap lnPlay", "screen", "wait 6000", "screen"
                }).ToArray());

                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("<boolean name=\"IfSoundOn\" value=\"false\" />", device.Prefs);
                // With sound off, no AUDIO line appears at all, even though a song was chosen.
                Assert.DoesNotContain("AUDIO:", output);
                Assert.DoesNotContain("#rel_ss", screens[0]);
                // After 2 s the last photo, after 4 s the end: the viewer's bar is back on the last photo.
                Assert.Contains("TextView #toolbar_title \"2 of 2\"", screens[1]);
                Assert.Contains("RelativeLayout #rel_ss", screens[1]);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void DeletingTheOnlyPhotoInTheViewerClosesItAndACopyOntoTheSameNameIsRefused()
        {
            using (var device = new DeviceRun())
            {
                FirstStartWithPhotos(device);
                // The same single photo is copied to Trips twice. The second copy collides with
                // the existing name and is refused.
                string output = device.Open(CreateTrips.Concat(Import(1)).Concat(new[]
                {
                    "menu menu_edit", "tap recyclerview_fragment_images 0", "tap rel_copy", "tap recyclerview_fragment_images_albumsList 0", "wait", "back",
                    "menu menu_edit", "tap recyclerview_fragment_images 0", "tap rel_copy", "tap recyclerview_fragment_images_albumsList 0", "wait", "back",
                    "tap recyclerview_fragment_images 0", "screen", "tap rel_delete", "tap btn_ok", "wait", "screen"
                }).ToArray());

                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TOAST: 1 Photo Copied To Trips", output);
                Assert.Contains("TOAST: 1 File Already Exist", output);
                // After the refusal Trips still has exactly one original.
                Assert.Single(Names(device, "Trips", "original"));
                Assert.Contains("TextView #toolbar_title \"1 of 1\"", screens[0]);
                // Deleting the only photo closes the viewer, leaving Main Album's empty layout.
                Assert.DoesNotContain("view_pager", screens[1]);
                Assert.Contains("LinearLayout #rel_noImage", screens[1]);
                Assert.Empty(Names(device, "Main Album", "original"));
                // The Trips copy survives deleting the Main Album original.
                Assert.Single(Names(device, "Trips", "original"));
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        /// <summary>
        /// Adds an album named Trips from the albums screen. The tests run it before Import so that
        /// Trips exists as a move or copy target.
        /// </summary>
        static readonly string[] CreateTrips = { "tap imageAdd", "type alert_edit_folder_name Trips", "tap alert_Done" };

        /// <summary>First start, then a JPEG and a PNG in the device's camera folder; returns their bytes.</summary>
        static byte[][] FirstStartWithPhotos(DeviceRun device)
        {
            // The same "1234" is passed to FirstStart in every test.
            device.FirstStart("1234");
            string camera = Path.Combine(device.Root, "sdcard", "DCIM", "Camera");
            Directory.CreateDirectory(camera);
            var made = new List<byte[]>();
            // Each image is a 64×48 bitmap filled with one colour and encoded as JPEG or PNG at
            // quality 90. The returned array keeps the file order, so sources[0] is one.jpg and
            // sources[1] is two.png.
            foreach (var (name, format, color) in new[] { ("one.jpg", SKEncodedImageFormat.Jpeg, SKColors.OrangeRed), ("two.png", SKEncodedImageFormat.Png, SKColors.SeaGreen) })
                using (var bitmap = new SKBitmap(64, 48))
                {
                    bitmap.Erase(color);
                    // The exact encoded bytes are both kept and written to disk. This lets later
                    // SequenceEqual checks test byte-for-byte equality with the camera files.
                    using (var data = bitmap.Encode(format, 90)) made.Add(data.ToArray());
                    File.WriteAllBytes(Path.Combine(camera, name), made.Last());
                }
            return made.ToArray();
        }

        /// <summary>From the albums, imports the first n photos of the device's camera album into the Main Album.</summary>
        static string[] Import(int n) => new[]
        {
            "tap imageAlbumgal 0", "tap ok", "tap image_add_photo", "tap textSelectFromLibrary", "tap btngrantpermission", "grant",
            "tap gridGalleryAlbum 0"
        }.Concat(Enumerable.Range(1, n).Select(i => "tap gvGallery " + i)).Concat(new[] { "menu action_done", "wait" }).ToArray();


        /// <summary>The vault name of the photo the pager shows.</summary>
        static string ShownPhoto(string screen) => Path.GetFileName(screen.Split("PhotoView (file://")[1].Split(')')[0]);

        /// <summary>
        /// Missing folders yield an empty array, so Assert.Empty and Assert.Single work even when
        /// an album folder is gone.
        /// </summary>
        static string[] Names(DeviceRun device, string album, string folder)
        {
            string dir = Path.Combine(device.Files, "images", album, folder);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(Path.GetFileName).ToArray() : new string[0];
        }

        /// <summary>Photos an album holds in a `files` listing: each must have its original and its thumbnail.</summary>
        static int Count(string listing, string album)
        {
            // Lines are trimmed so indentation in the listing does not matter. Only names starting
            // with Photo_ count.
            string[] lines = listing.Split('\n').Select(l => l.Trim()).ToArray();
            int originals = lines.Count(l => l.Contains("images/" + album + "/original/Photo_"));
            // Every counted original needs a matching thumb count. For example, after the move
            // Trips shows 2 originals and 2 thumbs, so Count returns 2.
            Assert.Equal(originals, lines.Count(l => l.Contains("images/" + album + "/thumb/Photo_")));
            return originals;
        }
    }
}
