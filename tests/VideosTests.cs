/*
 * Checks how the app keeps videos: album management, importing from the gallery and the camera,
 * playback, export, copy, delete and move, and the stored form of each file. Most tests start with
 * Prepare, which runs the first start and places two small generated MP4 clips in the device's
 * camera folder. The test then scripts the UI through device.Open, and Record adds one camera
 * result per clip. Afterwards the tests check the toasts and screen dumps, and also check the
 * files under videos/<album>/original and thumb. Revealed undoes the stored form through the app's
 * own decryption. DurationList reads the VideoDurationList preference, whose entries pair a stored
 * file name with a duration in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using SecureCalcAndroid.Classes;
using Xunit;

namespace SecureCalcAndroid.Tests
{
    public class VideosTests
    {

        [Fact]
        public void VideoAlbumsAreCreatedRenamedSearchedListedAndDeletedAndMainAlbumStays()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // The script adds Trips, then tries "trips" (a case-only duplicate) and "Trip!" (a
                // special character), both of which are refused. It then renames a selection to
                // Holiday and searches for "hol". It switches to the list layout and finally
                // deletes the second album.
                string output = device.Open(new[]
                {
                    "tap tabVideos", "tap imgAddFolder", "type edtFolderName Trips", "tap btnOkChild",
                    "tap imgAddFolder", "type edtFolderName trips", "tap btnOkChild",
                    "type edtFolderName Trip!", "tap btnOkChild", "tap btnCancelChild",
                    "menu menu_edit", "tap grid_VideoAlbum 0", "tap grid_VideoAlbum 1", "tap rlRename",
                    "type edtFolderName Holiday", "tap btnOkChild", "menu menu_edit",
                    "menu menu_search", "type edtSearch hol", "screen", "back",
                    "tap imgChangeStyle", "screen",
                    "menu menu_edit", "tap rv_VideoAlbum 1", "tap rlDelete", "tap btnOkChild", "screen"
                }.ToArray());

                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TOAST: This Name Already Exist", output);
                Assert.Contains("TOAST: No special characters allowed.", output);
                Assert.Contains("TextView #txtTitle \"Holiday\"", screens[0]);
                Assert.DoesNotContain("Main Album", screens[0]);
                Assert.Contains("RecyclerView #rv_VideoAlbum", screens[1]);
                Assert.Contains("TextView #txtTitleAlbum \"Main Album\"", screens[1]);
                Assert.Contains("TextView #txtTitleAlbum \"Holiday\"", screens[1]);
                Assert.Contains("TextView #txtTitleAlbum \"Main Album\"", screens[2]);
                Assert.DoesNotContain("Holiday", screens[2]);
                Assert.DoesNotContain("EXCEPTION", output);
                // Only the Main Album directory remains under videos, so the delete removed the
                // Holiday folder from disk, not just from the list.
                Assert.Equal(new[] { "Main Album" }, Directory.GetDirectories(Path.Combine(device.Files, "videos")).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void ImportFromTheGalleryStoresBothVideosWithThumbnailsAndDurations()
        {
            using (var device = new DeviceRun())
            {
                // The camera is not pre-allowed here, so the script itself taps btngrantpermission
                // and sends grant before the gallery opens.
                var clips = Prepare(device, false);
                string output = device.Open(new[]
                {
                    "tap tabVideos", "tap grid_VideoAlbum 0", "tap ivAddPhotosVideos", "tap tvPhotoGallery", "tap btngrantpermission", "grant",
                    "wait 1000", "tap gridGalleryAlbum 0", "wait 1000", "tap gvGallery 1", "tap gvGallery 2", "screen",
                    "menu action_done", "wait 3000", "screen"
                }.ToArray());

                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TextView #txtNofImagesSelected \"2 Videos Selected\"", screens[0]);
                // The shown durations come from each clip's mvhd box: 5000 ms becomes 00:05 and
                // 12000 ms becomes 00:12.
                Assert.Contains("TextView #VidDuration \"00:05\"", screens[1]);
                Assert.Contains("TextView #VidDuration \"00:12\"", screens[1]);
                Assert.DoesNotContain("EXCEPTION", output);
                string[] stored = AssertStored(device, "Main Album", clips.Values);
                Assert.Equal(2, Directory.GetFiles(Path.Combine(device.Files, "videos", "Main Album", "thumb")).Length);
                foreach (string thumb in Directory.GetFiles(Path.Combine(device.Files, "videos", "Main Album", "thumb")))
                    Assert.NotEqual("\u0089PNG", Encoding.Latin1.GetString(File.ReadAllBytes(thumb), 0, 4)); // not the plain thumbnail
                string durations = DurationList(device);
                foreach (string name in stored)
                    Assert.Matches(Path.GetFileName(name) + "/(5000|12000)", durations);
            }
        }

        [Fact]
        public void RecordingAVideoAfterTheCameraIsAllowedStoresOneMoreVideo()
        {
            using (var device = new DeviceRun())
            {
                var clips = Prepare(device, false);
                // Only clip1 (5 s) is recorded, so exactly one stored video and one thumbnail are
                // expected.
                string recording = clips.Keys.First();
                string output = device.Open(new[]
                {
                    "tap tabVideos", "tap grid_VideoAlbum 0", "tap ivAddPhotosVideos", "tap tvCaptureFromCamera",
                    "tap btngrantpermission", "grant", "result ok " + recording, "screen"
                }.ToArray());

                Assert.Contains("INTENT: android.media.action.VIDEO_CAPTURE", output);
                Assert.Contains("TextView #VidDuration \"00:05\"", DeviceRun.Screens(output).Last());
                Assert.DoesNotContain("EXCEPTION", output);
                AssertStored(device, "Main Album", new[] { clips[recording] });
                Assert.Single(Directory.GetFiles(Path.Combine(device.Files, "videos", "Main Album", "thumb")));
                // The recorded file in the camera folder must be gone once the app has stored it.
                Assert.False(File.Exists(recording), "the camera's own copy is removed");
            }
        }

        [Fact]
        public void ThePlayerRestoresTheVideoItPlaysMovesThroughTheAlbumHidesItAgainAndLocksWithTheScreen()
        {
            using (var device = new DeviceRun())
            {
                var clips = Prepare(device, true);
                // Records both clips into Main Album in one run. The stored files are then sorted
                // by name, so index i in Playing(i) matches the player's order.
                device.Open(new[] { "tap tabVideos", "tap grid_VideoAlbum 0" }.Concat(Record(clips.Keys)).ToArray());
                string[] stored = Directory.GetFiles(Path.Combine(device.Files, "videos", "Main Album", "original")).OrderBy(x => x).ToArray();
                byte[][] plain = clips.Values.ToArray();
                // Builds the expected VideoView line of a screen dump for the stored file at index
                // i.
                string Playing(int i) => "VideoView #videoView1 (playing " + Path.GetFileName(stored[i]) + ")";

                // Opens video 0, then next, previous and finish, which must advance to video 1. It
                // goes back to home, reopens video 0 and turns the screen off, which must show the
                // calculator. Entering 1234 must return to the player.
                string output = device.Open(new[]
                {
                    "tap tabVideos", "tap grid_VideoAlbum 0", "tap rlvFolders 0", "screen", "next-video", "screen", "previous-video", "screen",
                    "finish-video", "screen", "wait", "back", "screen", "tap rlvFolders 0", "screen-off", "screen", "screen-on"
                }.Concat(DeviceRun.Keys("1234=")).Concat(new[] { "screen", "back", "wait 2000" }).ToArray());
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains(Playing(0), screens[0]);
                Assert.Contains(Playing(1), screens[1]);
                Assert.Contains(Playing(0), screens[2]);
                Assert.Contains(Playing(1), screens[3]);
                Assert.Contains("ACTIVITY HomePageActivity", screens[4]);
                Assert.Contains("ACTIVITY MainActivity", screens[5]);
                Assert.Contains("ACTIVITY ShowVideoActivity", screens[6]);
                Assert.DoesNotContain("EXCEPTION", output);
                // Once the player has been left, each stored file must again differ from its clip
                // and still reveal to exactly that clip.
                for (int i = 0; i < 2; i++)
                {
                    Assert.NotEqual(plain[i], File.ReadAllBytes(stored[i]));
                    Assert.Equal(plain[i], Revealed(stored[i]));
                }

                // A fresh run opens video 1 and does not leave the player, so the file on disk is
                // checked while it plays.
                device.Open(new[] { "tap tabVideos", "tap grid_VideoAlbum 0", "tap rlvFolders 1" }.ToArray());
                Assert.Equal(plain[1], File.ReadAllBytes(stored[1])); // restored while it plays
            }
        }

        [Fact]
        public void SelectedVideosAreExportedCopiedDeletedAndMoved()
        {
            using (var device = new DeviceRun())
            {
                var clips = Prepare(device, true);
                // Trips is created first, so listImageAlbumForMove 0 means Trips when copying from
                // Main Album and Main Album when moving from Trips, as the two toasts confirm.
                string output = device.Open(new[] { "tap tabVideos", "tap imgAddFolder", "type edtFolderName Trips", "tap btnOkChild", "tap grid_VideoAlbum 0" }
                    .Concat(Record(clips.Keys)).Concat(new[]
                {
                    "menu action_edit", "tap rlvFolders 0", "tap rlvFolders 1",
                    "tap rel_Export", "tap rel_Copy", "tap listImageAlbumForMove 0", "wait 1000",
                    "tap rel_Delete", "tap btnOK", "wait 1000", "screen", "back",
                    "tap grid_VideoAlbum 1", "menu action_edit", "tap rlvFolders 0", "tap rlvFolders 1",
                    "tap rel_Move", "tap listImageAlbumForMove 0", "wait 1000"
                }).ToArray());

                Assert.Contains("TOAST: 2 Videos Exported To Gallery", output);
                Assert.Contains("TOAST: 2 Videos Copied To Trips", output);
                Assert.Contains("TextView #tvNoImgesHere", DeviceRun.Screens(output).Last());
                Assert.Contains("TOAST: 2 Videos Moved To Main Album", output);
                Assert.DoesNotContain("EXCEPTION", output);
                string exported = Path.Combine(device.Root, "sdcard", "Movies", "Secret Photo Vault");
                // Byte arrays have no value ordering, so clips and exported files are compared as
                // sorted Base64 strings; the exports must be the plain clips.
                Assert.Equal(clips.Values.Select(Convert.ToBase64String).OrderBy(x => x),
                    Directory.GetFiles(exported).Select(f => Convert.ToBase64String(File.ReadAllBytes(f))).OrderBy(x => x));
                AssertStored(device, "Main Album", clips.Values);
                // Trips' original folder ends empty: the move took both videos back to Main Album.
                Assert.Empty(Directory.GetFiles(Path.Combine(device.Files, "videos", "Trips", "original")));
            }
        }

        [Fact]
        public void TheStoredFormHidesTheVideoAndEachInverseGivesItBack()
        {
            // Runs the app's encryption object directly, with no UI, over three clip sizes. Their
            // total file lengths are 3152, 1500152 and 1048570 bytes: 152 bytes of boxes plus the
            // payload.
            DeviceRun.InProcess(null, ed =>
            {
                string dir = Directory.CreateDirectory(StandIn.Host.DeviceRoot).FullName;
                foreach (byte[] video in new[] { Mp4(5000, 3000), Mp4(9000, 1500000), Mp4(7000, 1048418) })
                {
                    string source = Path.Combine(dir, "source.mp4"), stored = Path.Combine(dir, "original", "v.mp4");
                    File.WriteAllBytes(source, video);
                    // encryptVideosAsync writes the stored form to dir/original/v.mp4. The checks
                    // below compare that path with the source bytes.
                    Assert.True(ed.encryptVideosAsync(source, dir, "original", "v.mp4").Result);
                    byte[] hidden = File.ReadAllBytes(stored);
                    Assert.NotEqual(video, hidden);

                    // decryptVideosAsync leaves the stored file as it is and writes a plain copy
                    // under export.
                    Assert.True(ed.decryptVideosAsync(stored, dir, "export", "v.mp4").Result);
                    Assert.Equal(video, File.ReadAllBytes(Path.Combine(dir, "export", "v.mp4")));

                    // The one-argument methods work on the file in place. The checks below show
                    // that both are idempotent and that encrypting again gives exactly the first
                    // hidden bytes.
                    Assert.True(ed.decryptVideos(stored));
                    Assert.Equal(video, File.ReadAllBytes(stored));
                    Assert.True(ed.decryptVideos(stored)); // a plain file stays as it is
                    Assert.Equal(video, File.ReadAllBytes(stored));
                    Assert.True(ed.encryptVideos(stored));
                    Assert.Equal(hidden, File.ReadAllBytes(stored));
                    Assert.True(ed.encryptVideos(stored)); // a stored file is not hidden twice
                    Assert.Equal(hidden, File.ReadAllBytes(stored));
                    // Both folders are removed so each size starts from an empty directory.
                    Directory.Delete(Path.Combine(dir, "original"), true);
                    Directory.Delete(Path.Combine(dir, "export"), true);
                }
            });
        }

        [Fact]
        public void ADeletedVideosDurationLeavesTheListUnlessACopyRemains()
        {
            // Clip1 (5 s) is copied to Trips, then both Main Album videos are deleted. Only the 12
            // s clip's duration entry should disappear.
            using (var device = new DeviceRun())
            {
                var clips = Prepare(device, true);
                string output = device.Open(new[] { "tap tabVideos", "tap imgAddFolder", "type edtFolderName Trips", "tap btnOkChild", "tap grid_VideoAlbum 0" }
                    .Concat(Record(clips.Keys)).Concat(new[]
                {
                    "menu action_edit", "tap rlvFolders 0", "tap rel_Copy", "tap listImageAlbumForMove 0", "wait 1000",
                    "tap rlvFolders 1", "tap rel_Delete", "tap btnOK", "wait 1000"
                }).ToArray());

                Assert.DoesNotContain("EXCEPTION", output);
                string[] names = Directory.GetFiles(Path.Combine(device.Files, "videos", "Trips", "original")).Select(Path.GetFileName).ToArray();
                Assert.Single(names);
                Assert.Empty(Directory.GetFiles(Path.Combine(device.Files, "videos", "Main Album", "original")));
                // The one remaining entry is keyed by the Trips copy's file name, for example
                // "<name>/5000".
                Assert.Equal(names[0] + "/5000", DurationList(device).Trim());
            }
        }


        // The camera's answers: each file recorded, in the open album.
        static IEnumerable<string> Record(IEnumerable<string> recordings) =>
            recordings.SelectMany(r => new[] { "tap ivAddPhotosVideos", "tap tvCaptureFromCamera", "result ok " + r });

        /// <summary>First start, and two recordings in the phone's camera folder (5 s and 12 s), by path.</summary>
        static Dictionary<string, byte[]> Prepare(DeviceRun device, bool cameraAllowed)
        {
            // Every caller gets the passcode 1234.
            device.FirstStart("1234");
            // With cameraAllowed set, the camera and storage permissions are written up front, so
            // scripts that use Record need no grant step.
            if (cameraAllowed)
                File.WriteAllText(Path.Combine(device.Root, "data", DeviceRun.Package, "permissions"),
                    "android.permission.CAMERA\nandroid.permission.READ_EXTERNAL_STORAGE\nandroid.permission.WRITE_EXTERNAL_STORAGE\n");
            string camera = Directory.CreateDirectory(Path.Combine(device.Root, "sdcard", "DCIM", "Camera")).FullName;
            var clips = new Dictionary<string, byte[]>
            {
                [Path.Combine(camera, "clip1.mp4")] = Mp4(5000, 3000),
                [Path.Combine(camera, "clip2.mp4")] = Mp4(12000, 5000),
            };
            // Writes each clip to its path, and the dictionary maps that path to the plain bytes
            // for later comparison.
            foreach (var c in clips) File.WriteAllBytes(c.Key, c.Value);
            return clips;
        }

        /// <summary>The album's stored videos are exactly the given ones in their stored form; their paths.</summary>
        static string[] AssertStored(DeviceRun device, string album, IEnumerable<byte[]> videos)
        {
            string[] stored = Directory.GetFiles(Path.Combine(device.Files, "videos", album, "original"));
            // No stored file may equal any plain video byte for byte.
            Assert.DoesNotContain(stored, f => videos.Any(v => v.SequenceEqual(File.ReadAllBytes(f))));
            // The revealed contents must equal the given videos as a multiset, ignoring order and
            // file names.
            Assert.Equal(videos.Select(Convert.ToBase64String).OrderBy(x => x), stored.Select(f => Convert.ToBase64String(Revealed(f))).OrderBy(x => x));
            return stored;
        }

        static string DurationList(DeviceRun device)
        {
            string prefs = device.Prefs;
            int at = prefs.IndexOf("name=\"VideoDurationList\"", StringComparison.Ordinal);
            // Returns empty when the entry is missing or written as an empty self-closing element.
            if (at < 0 || prefs.Substring(at).StartsWith("name=\"VideoDurationList\" />")) return string.Empty;
            int start = prefs.IndexOf('>', at) + 1;
            // Takes the text between the element's '>' and the next '<' and decodes XML entities.
            // For <string name="VideoDurationList">a.mp4/5000</string> this gives "a.mp4/5000".
            return WebUtility.HtmlDecode(prefs.Substring(start, prefs.IndexOf('<', start) - start));
        }

        /// <summary>A stored video as the app's own decryption gives it back, from a copy.</summary>
        static byte[] Revealed(string stored)
        {
            // The stored file is read once and only a copy is decrypted, so the stored file itself
            // is never changed.
            byte[] hidden = File.ReadAllBytes(stored);
            return DeviceRun.InProcess(null, ed =>
            {
                string copy = Path.Combine(Directory.CreateDirectory(StandIn.Host.DeviceRoot).FullName, "v.mp4");
                File.WriteAllBytes(copy, hidden);
                Assert.True(ed.decryptVideos(copy));
                return File.ReadAllBytes(copy);
            });
        }

        /// <summary>A small MP4: ftyp, moov with an mvhd of the given duration (ms), and an mdat of payload bytes.</summary>
        static byte[] Mp4(int durationMs, int payload)
        {
            // An ISO base media box is a 4-byte big-endian size that includes its own 8-byte
            // header, a 4-byte ASCII type and the body. An empty body gives size 8.
            byte[] Box(string type, byte[] body) => BigEndian(8 + body.Length).Concat(Encoding.ASCII.GetBytes(type)).Concat(body).ToArray();
            byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
            var mvhd = new List<byte>(new byte[4]);                       // version 0, flags
            mvhd.AddRange(new byte[8]);                                    // creation, modification
            // The timescale is 1000 units per second, so the duration field is in milliseconds:
            // 5000 reads as 5 s.
            mvhd.AddRange(BigEndian(1000)); mvhd.AddRange(BigEndian(durationMs));
            // A rate of 0x10000 is 1.0 in 16.16 fixed point, the bytes 1,0 set the volume to 1.0
            // in 8.8, and 10 reserved bytes follow.
            mvhd.AddRange(BigEndian(0x10000)); mvhd.AddRange(new byte[] { 1, 0 }); mvhd.AddRange(new byte[10]);
            // The nine values form the identity transformation matrix.
            foreach (int m in new[] { 0x10000, 0, 0, 0, 0x10000, 0, 0, 0, 0x40000000 }) mvhd.AddRange(BigEndian(m));
            // 24 pre-defined zero bytes and the next track ID of 2 bring the mvhd body to 100
            // bytes.
            mvhd.AddRange(new byte[24]); mvhd.AddRange(BigEndian(2));
            var data = new byte[payload];
            // Seeding with the duration makes the payload repeatable, so two clips with equal
            // durations would have equal payloads.
            new Random(durationMs).NextBytes(data);
            return Box("ftyp", Encoding.ASCII.GetBytes("isom").Concat(BigEndian(512)).Concat(Encoding.ASCII.GetBytes("isomiso2mp41")).ToArray())
                .Concat(Box("moov", Box("mvhd", mvhd.ToArray()))).Concat(Box("mdat", data)).ToArray();
        }
    }
}
