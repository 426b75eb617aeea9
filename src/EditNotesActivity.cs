using System;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using Path = System.IO.Path;

namespace SecureCalcAndroid
{
    /// <summary>
    /// The note editor. The extra "path" is "" for a new note in the open album
    /// (RootPathNotesFolder), else the encrypted note "album/original/file", which is decrypted
    /// into the album's ".tempOriginal" to edit. A note is kept encrypted in "original" under its
    /// title (the first line) as "title.txt", the name the notes list shows and searches. Back and
    /// Up save; an emptied note is not saved.
    /// </summary>
    [Activity(Label = "EditNotesActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EditNotesActivity : AppCompatActivity
    {
        private EditText txtEditNotes;
        private TextView toolbarTitle;
        private string albumPath;
        // The encrypted file of this note: empty until a new note is first saved.
        private string notePath;
        // The text as it is on disk, so a note is only written again when it changed.
        private string savedText = string.Empty;
        private bool isLeaving;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.EditNotesActivity);
            // FragmentNotes shows "Loading..." when a note is tapped; the editor is open now.
            CustomProgressDialog.RemoveProgressDialog();

            Android.Support.V7.Widget.Toolbar toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowTitleEnabled(false);
            }
            toolbarTitle = FindViewById<TextView>(Resource.Id.toolbar_title);
            txtEditNotes = FindViewById<EditText>(Resource.Id.txtEditNotes);

            notePath = Intent.GetStringExtra("path") ?? string.Empty;
            if (string.IsNullOrEmpty(notePath))
            {
                albumPath = HomePageActivity.instance.RootPathNotesFolder;
                toolbarTitle.Text = "New Note";
            }
            else
            {
                // "album/original/file": the album is two levels up. Full paths, so the stored
                // file is known again when it is saved under the same name.
                notePath = Path.GetFullPath(notePath);
                albumPath = Path.GetDirectoryName(Path.GetDirectoryName(notePath));
                toolbarTitle.Text = Path.GetFileNameWithoutExtension(notePath);
                savedText = ReadNote(notePath);
                txtEditNotes.Text = savedText;
                txtEditNotes.SetSelection(savedText.Length);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            AppPrefrences.TestKey = clsGeneralOperation.encryptionKey;
            HomePageActivity.instance.isMusicLibraryOpen = true;
        }

        protected override void OnPause()
        {
            // Leaving by Home or a switched-off screen keeps what was typed as well.
            SaveNote();
            base.OnPause();
        }

        public override void OnBackPressed()
        {
            SaveAndLeave();
            base.OnBackPressed();
            OverridePendingTransition(0, 0);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                SaveAndLeave();
                Finish();
                OverridePendingTransition(0, 0);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Saves, then tells the notes screens to read the folder again when they come back.
        /// </summary>
        private void SaveAndLeave()
        {
            SaveNote();
            if (isLeaving)
            {
                return;
            }
            isLeaving = true;
            if (FragmentNotes.instance != null)
            {
                FragmentNotes.instance.isFromEditNotes = true;
            }
            if (AlbumFragmentNote.instance != null)
            {
                AlbumFragmentNote.instance.NeedToUpdateNotesList = true;
            }
            HomePageActivity.instance.IfNotesListUpdated = true;
            HomePageActivity.instance.isMusicLibraryOpen = false;
        }

        /// <summary>
        /// The plain text of an encrypted note, decrypted into the album's ".tempOriginal" as the
        /// notes list does; "" when it cannot be read.
        /// </summary>
        private string ReadNote(string encryptedPath)
        {
            try
            {
                HomePageActivity.instance.ed.decryptImages(encryptedPath, albumPath, ".tempOriginal");
                string plainPath = Path.Combine(albumPath, ".tempOriginal", Path.GetFileName(encryptedPath));
                if (File.Exists(plainPath))
                {
                    return File.ReadAllText(plainPath, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("EditNotesActivity ReadNote " + ex.Message, "SecretPhotoVault");
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes the note when its text changed. The plain text goes to ".tempOriginal", is
        /// encrypted there under a temporary name and then takes the place of the stored file, so
        /// a failed encryption never costs the old note. A new title renames the note.
        /// </summary>
        private void SaveNote()
        {
            try
            {
                string text = txtEditNotes?.Text ?? string.Empty;
                // An emptied note is not saved, and an unchanged one needs no writing.
                if (string.IsNullOrWhiteSpace(text) || text == savedText)
                {
                    return;
                }

                string originalDir = Path.Combine(albumPath, "original");
                string tempDir = Path.Combine(albumPath, ".tempOriginal");
                Directory.CreateDirectory(originalDir);
                Directory.CreateDirectory(tempDir);

                string newName = UniqueNoteName(originalDir, NoteTitle(text));
                string plainPath = Path.Combine(tempDir, newName);
                File.WriteAllText(plainPath, text, new UTF8Encoding(false));

                string encryptedName = newName + ".enc";
                string encryptedPath = Path.Combine(tempDir, encryptedName);
                if (File.Exists(encryptedPath))
                {
                    File.Delete(encryptedPath);
                }
                ClsEncryptionDecryption.isErrorOccured = false;
                HomePageActivity.instance.isImportingStopped = false;
                if (!HomePageActivity.instance.ed.encryptImages(plainPath, albumPath, ".tempOriginal", encryptedName) || !File.Exists(encryptedPath))
                {
                    Toast.MakeText(this, "The note could not be saved", ToastLength.Short).Show();
                    return;
                }

                string destPath = Path.GetFullPath(Path.Combine(originalDir, newName));
                File.Copy(encryptedPath, destPath, true);
                File.Delete(encryptedPath);
                File.SetLastWriteTime(destPath, DateTime.Now);

                bool isNewNote = string.IsNullOrEmpty(notePath);
                if (!isNewNote && notePath != destPath && File.Exists(notePath))
                {
                    // The title changed: the note now lives under its new name.
                    File.Delete(notePath);
                }
                if (isNewNote && AppPrefrences.RemainingRewardsToImport_Notes > 0)
                {
                    AppPrefrences.RemainingRewardsToImport_Notes--;
                }
                notePath = destPath;
                savedText = text;
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("EditNotesActivity SaveNote " + ex.Message, "SecretPhotoVault");
            }
        }

        /// <summary>
        /// The first line that holds text, without the characters a file name cannot hold, at
        /// most 50 characters long; "Note" when nothing is left.
        /// </summary>
        private static string NoteTitle(string text)
        {
            string firstLine = text.Replace("\r", string.Empty).Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? string.Empty;
            StringBuilder title = new StringBuilder();
            foreach (char c in firstLine)
            {
                if (!char.IsControl(c) && "\\/:*?\"<>|".IndexOf(c) < 0)
                {
                    title.Append(c);
                }
            }
            string result = title.ToString().Trim().TrimEnd('.').Trim();
            if (result.Length > 50)
            {
                result = result.Substring(0, 50).Trim();
            }
            return result.Length == 0 ? "Note" : result;
        }

        /// <summary>
        /// "title.txt", or "title (2).txt" and up when another note of the album has that name.
        /// The note being edited keeps its own name.
        /// </summary>
        private string UniqueNoteName(string originalDir, string title)
        {
            string name = title + ".txt";
            int number = 2;
            while (File.Exists(Path.Combine(originalDir, name)) && Path.GetFullPath(Path.Combine(originalDir, name)) != notePath)
            {
                name = title + " (" + number + ").txt";
                number++;
            }
            return name;
        }
    }
}
