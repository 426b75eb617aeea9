using System;
using System.IO;
using System.Linq;
using System.Text;
using SecureCalcAndroid.Classes;
using Xunit;

namespace SecureCalcAndroid.Tests
{
    public class NotesTests
    {
        [Fact]
        public void NoteFoldersAreCreatedRenamedSearchedShownAsListAndDeletedButMainAlbumStays()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                string output = device.Open("tap tabNotes", "tap ImgAddFolder",
                    "type edtFileName Wo#rk", "tap Button_Confirm", "type edtFileName main album", "tap Button_Confirm",
                    "type edtFileName Work", "tap Button_Confirm", "screen", "type txtEditNotes todo", "back",
                    "menu action_edit", "tap rvNotes 0", "tap deleteOpts", "tap btnOK", "screen", "back", "screen",
                    "menu action_edit", "tap gridNotesAlbum 1", "tap rel_rename", "type edtFileName Job", "tap Button_Confirm", "menu action_edit",
                    "menu action_search", "type edtSearch jo", "screen", "menu action_search",
                    "tap noteStyle", "screen", "menu action_edit", "tap notesAlbumRecyclerView 0", "tap notesAlbumRecyclerView 1",
                    "tap rel_delete", "tap Button_Confirm", "screen");

                string[] screens = DeviceRun.Screens(output);
                // Wo#rk is refused for its '#', and main album for matching Main Album in all but
                // case.
                Assert.Contains("TOAST: No special characters allowed.", output);
                Assert.Contains("TOAST: This Name Already Exist", output);
                // The test expects the note editor to be open right after Work is confirmed; the
                // note typed there is saved by back.
                Assert.Contains("ACTIVITY EditNotesActivity", screens[0]);
                // The new folder's notes screen finds itself again: deleting its only note shows it empty.
                Assert.Contains("LinearLayout #lnNoImages", screens[1]);
                Assert.DoesNotContain("todo.txt", screens[1]);
                Assert.Contains("TextView #txtTitleAlbum \"Work\"", screens[2]);
                Assert.Contains("TextView #txtTitleAlbum \"Job\"", screens[3]);
                Assert.DoesNotContain("Main Album", screens[3]);
                Assert.Contains("RecyclerView #notesAlbumRecyclerView", screens[4]);
                Assert.Contains("TextView #TxtTitleAlbumNote \"Job\"", screens[4]);
                // Both rows were selected, Main Album at 0 and Job at 1, yet only Job goes, on
                // screen and on disk.
                Assert.Contains("TextView #TxtTitleAlbumNote \"Main Album\"", screens[5]);
                Assert.DoesNotContain("Job", screens[5]);
                Assert.Equal(new[] { "Main Album" }, Directory.GetDirectories(Path.Combine(device.Files, "notes")).Select(Path.GetFileName));
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void ANoteIsWrittenEncryptedShownUnderItsFirstLineAndEditedInTheSameFile()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // The first shareBack shows the permission screen; after the grant a second one
                // opens a new note, which back saves.
                string output = device.Open("tap tabNotes", "tap gridNotesAlbum 0", "tap shareBack", "tap btngrantpermission", "grant",
                    "tap shareBack", "screen", "type txtEditNotes first line\\nsecond line", "back", "screen",
                    "tap shareBack", "back", "back", "screen");
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("TextView #toolbar_title \"New Note\"", screens[0]);
                Assert.Contains("TextView #txtQueueName \"first line.txt\"", screens[1]);
                Assert.Contains("TextView #txtNotesAlbumTitle \"first line\"", screens[2]);
                Assert.Contains("TextView #txtNotesAlbumContent \"second line\"", screens[2]);
                Assert.Contains("TextView #txtAlbumImageCount \"1 Note\"", screens[2]);

                string original = Path.Combine(device.Files, "notes", "Main Album", "original");
                string note = Path.Combine(original, "first line.txt");
                Assert.Equal(new[] { note }, Directory.GetFiles(original));
                byte[] first = File.ReadAllBytes(note);
                // The raw bytes must not hold the second line as UTF-8 text, which shows the file
                // is not stored plain.
                Assert.DoesNotContain("second line", Encoding.UTF8.GetString(first));
                // The album list's preview reads a decrypted copy and leaves none behind.
                Assert.Empty(Directory.GetFiles(Path.Combine(device.Files, "notes", "Main Album", ".tempOriginal")));

                output += device.Open("tap tabNotes", "tap gridNotesAlbum 0", "tap rvNotes 0", "screen",
                    "type txtEditNotes first line\\nnew words", "back", "tap rvNotes 0", "screen");
                // output is appended to, so screens 3 and 4 come from this second run and the
                // indices go on from 2.
                screens = DeviceRun.Screens(output);
                // Describe in the screen printer writes a line break as backslash-n, so this
                // matches the two-line note reopened from its file.
                Assert.Contains("EditText #txtEditNotes \"first line\\nsecond line\"", screens[3]);
                Assert.Contains("EditText #txtEditNotes \"first line\\nnew words\"", screens[4]);
                // Editing rewrites the same file: one file, same name, new bytes, and the new text
                // is not readable in it.
                Assert.Equal(new[] { note }, Directory.GetFiles(original));
                Assert.NotEqual(first, File.ReadAllBytes(note));
                Assert.DoesNotContain("new words", File.ReadAllText(note));
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void SelectedNotesAreCopiedExportedAndMovedInGridAndListModeAndFoundByName()
        {
            using (var device = new DeviceRun())
            {
                WithTwoNotesAndWork(device);
                // Grid row 0 is copied to Work and then exported; after a search for alp, list
                // style is turned on and list row 1 is moved to Work.
                string output = device.Open("tap tabNotes", "tap gridNotesAlbum 0",
                    "menu action_edit", "tap rvNotes 0", "tap copyOpt", "tap listImagesAlbumForMoveForListView 0", "wait",
                    "tap exportOpt", "wait", "menu action_edit",
                    "menu action_search", "type txtSearch alp", "screen", "menu action_search",
                    "tap notesStyle", "menu action_edit", "tap rvNotesWithList 1", "tap moveOpts",
                    "tap listImagesAlbumForMoveForListview_list 0", "wait", "screen");

                Assert.Contains("TOAST: 1 Note Copied To Work", output);
                Assert.Contains("TOAST: 1 Note Exported To Documents", output);
                Assert.Contains("TOAST: 1 Note Moved To Work", output);
                string[] screens = DeviceRun.Screens(output);
                // The search for alp keeps alpha and hides beta; screens[1] is the list after the
                // move, with only beta left.
                Assert.Contains("TextView #txtQueueName \"alpha.txt\"", screens[0]);
                Assert.DoesNotContain("beta.txt", screens[0]);
                Assert.Contains("TextView #txtNotesInitials \"beta.txt\"", screens[1]);
                Assert.DoesNotContain("alpha.txt", screens[1]);

                string notes = Path.Combine(device.Files, "notes");
                // Work holds a copy of beta and the moved alpha while Main Album keeps beta, so
                // grid row 0, also exported, was beta and list row 1 was alpha.
                Assert.Equal(new[] { "beta.txt" }, Directory.GetFiles(Path.Combine(notes, "Main Album", "original")).Select(Path.GetFileName));
                Assert.Equal(new[] { "alpha.txt", "beta.txt" }, Directory.GetFiles(Path.Combine(notes, "Work", "original")).Select(Path.GetFileName).OrderBy(n => n));
                // The export in Documents/Secret Photo Vault is the note's plain text, unlike the
                // copies in the vault.
                Assert.Equal("beta\nsecond note", File.ReadAllText(Path.Combine(device.Root, "sdcard", "Documents", "Secret Photo Vault", "beta.txt")));
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void InListModeTheSelectedNoteIsTheOneShownAtThatRow()
        {
            using (var device = new DeviceRun())
            {
                WithTwoNotesAndWork(device);
                // The list is newest first: beta, then alpha (two days older), unlike the folder's name order.
                string output = device.Open("tap tabNotes", "tap gridNotesAlbum 0", "tap notesStyle", "screen",
                    "menu action_edit", "tap rvNotesWithList 1", "tap deleteOpts", "tap btnOK", "screen");

                string[] screens = DeviceRun.Screens(output);
                Assert.True(screens[0].IndexOf("\"beta.txt\"") < screens[0].IndexOf("\"alpha.txt\""));
                // Row 1 is alpha, so alpha is deleted and beta stays, on screen and in the folder;
                // taking row 1 in the folder's name order would have deleted beta.
                Assert.Contains("TextView #txtNotesInitials \"beta.txt\"", screens[1]);
                Assert.DoesNotContain("alpha.txt", screens[1]);
                Assert.Equal(new[] { "beta.txt" }, Directory.GetFiles(Path.Combine(device.Files, "notes", "Main Album", "original")).Select(Path.GetFileName));
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        /// <summary>A vault (storage allowed) whose Main Album holds "alpha" (two days old) and "beta", with an empty folder "Work".</summary>
        private static void WithTwoNotesAndWork(DeviceRun device)
        {
            device.FirstStart("1234");
            // Both storage permissions are listed as granted in the device folder before the next
            // run, which then opens the note editor on the first shareBack with no grant steps.
            File.WriteAllLines(Path.Combine(device.Root, "data", DeviceRun.Package, "permissions"),
                new[] { "android.permission.READ_EXTERNAL_STORAGE", "android.permission.WRITE_EXTERNAL_STORAGE" });
            device.Open("tap tabNotes", "tap gridNotesAlbum 0", "tap shareBack", "type txtEditNotes alpha\\nfirst note", "back",
                "tap shareBack", "type txtEditNotes beta\\nsecond note", "back", "back",
                "tap ImgAddFolder", "type edtFileName Work", "tap Button_Confirm", "back", "back");
            // Backdating comes after the run, once both notes are saved, and puts alpha two days
            // behind beta in newest-first order.
            File.SetLastWriteTime(Path.Combine(device.Files, "notes", "Main Album", "original", "alpha.txt"), DateTime.Now.AddDays(-2));
        }
    }
}
