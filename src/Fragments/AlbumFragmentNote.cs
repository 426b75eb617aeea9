/*
 * Shows the notes albums, which are the folders under the notes root directory, as a grid or a
 * list, and lets the user create, open, rename, delete and search them. The NotesAlbums property
 * reads the albums from disk into tempList. Both adapters and the nested list listener index that
 * shared list by position, so selection and navigation read from it. OnCreateView picks one of
 * three layouts from the album count and the stored list/grid preference, and OnViewCreated then
 * binds the matching adapter. Edit mode and search mode are flags that drive the options menu
 * through InvalidateOptionsMenu and OnPrepareOptionsMenu, and back presses and detaching reset
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Util;
using Java.IO;
using System.IO;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Adapters;
using static Android.Widget.TextView;
using static Android.Widget.AdapterView;
using Android.Support.V7.App;
using static Android.Support.V7.Widget.Toolbar;
using Android.Support.V7.Widget;
using Android.Support.V4.App;
using Android.Views.Animations;
using Android.Provider;
using Android.Net;
using Android.Support.V4.Content;

namespace SecureCalcAndroid.Fragments
{
    public class AlbumFragmentNote : BackHandledFragment
    {
        GridView _gridNotesAlbum;
        /// <summary>
        /// Grid adapter, used while IfNotesAlbumsInList is false. The list adapter below is used
        /// otherwise, and every refresh branches on IfNotesAlbumsInList to pick the live one.
        /// </summary>
        public NotesAlbumWithGridAdapter _AdapterNoteAlbumWithGrid;
        public int lastOpenedAlbumIndex;
        public int albumToDelete;
        private Activity activity;
        /// <summary>
        /// Set in OnCreate to the newest instance. The nested listener and other fragments reach
        /// this fragment's list, adapters and flags through it.
        /// </summary>
        public static AlbumFragmentNote instance;
        /// <summary>
        /// Albums currently shown, in display order with "Main Album" first when present. Adapter
        /// positions and the list listener's indices are positions in this list, so it is changed
        /// together with an adapter refresh.
        /// </summary>
        public List<AlbumsFromMemory> tempList;
        AppPrefrences ap;
        LayoutInflater _inflater;
        /// <summary>
        /// Name of the album picked as copy or move destination while FragmentNotes is in copy or
        /// move mode. It is cleared again when that album is unselected.
        /// </summary>
        public string copyFolderName = string.Empty;
        RelativeLayout rel_Rename, rel_Delete, bottom_bar, bottom_barEdit, relContainer, bottombar_outer;
        protected FragmentActivity mActivity;
        ImageView ImgImaport, ImgAddFolder, noteStyle, noteAlbumStyle;
        /// <summary>
        /// Stops ImgAddFolder_Click from opening a second new-album dialog. The confirm, cancel and
        /// dialog-cancel handlers reset it.
        /// </summary>
        private bool isPopupDisplayed = false;
        /// <summary>
        /// Folder holding one subfolder per notes album. It is set in OnCreateView from
        /// HomePageActivity.RootPath plus the notes root directory name.
        /// </summary>
        string NotesFolderPath = string.Empty;
        Android.Support.V7.App.AlertDialog builder;
        public List<AlbumsFromMemory> lstNotesAlbums;
        /// <summary>
        /// True shows albums in the RecyclerView list layout, false in the GridView layout. It is
        /// loaded from AppPrefrences in OnCreate and flipped by ChangeImageDisplay.
        /// </summary>
        public bool IfNotesAlbumsInList = false;
        /// <summary>
        /// True while edit mode is on. In edit mode, taps select albums instead of opening them.
        /// </summary>
        public bool isEditClicked = false;
        /// <summary>
        /// When true, RefreshAlbumListCount reloads from disk even if all counts still match.
        /// </summary>
        public bool NeedToUpdateNotesList = false;
        NotesAlbumWithListAdapter _AdapterNoteAlbumWithList;
        RecyclerView _RVNotesAlbums;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
			instance = this;
			activity = Context as Activity;
            ap = new AppPrefrences(activity);
            HasOptionsMenu = true;
            // Reading the preference here, before OnCreateView runs, makes the first layout match
            // the mode last chosen.
            IfNotesAlbumsInList = AppPrefrences.IfNotesAlbumInList;
        }

        public override void OnResume()
        {
			AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.NoteAlbumFragment);
            base.OnResume();
            HomePageActivity.instance.SetActionBarTitle("Notes");
            HomePageActivity.instance.SetTitleFontSize(false);

            // Checked on every resume; ShowRateUsPopup_NoteAlbm decides whether the popup actually
            // appears.
            ShowRateUsPopup_NoteAlbm();
        }

        public void ShowRateUsPopup_NoteAlbm()
        {
            // All four conditions must hold: HomePageActivity reports this notes folder screen as
            // current, the session-frequency rule allows the popup, the image album fragment
            // exists, and its permission screen is not open.
            if (HomePageActivity.instance.currentFragment == (int)FragmentNames.NotesFolderFragment
                     && clsGeneralOperation.IsDisplayRateUs_BySessionFrequency()
                         && AlbumFragmentImage.instance != null
                             && !AlbumFragmentImage.isPermissionFragmentOpen)
            {
                clsGeneralOperation.ShowRateUsPopup(_inflater, activity, this);
                // Records on the splash activity's static flag that the popup has been shown
                // during this launch.
                SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch = true;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = null;
            try
            {
                string path = HomePageActivity.instance.RootPath;
                NotesFolderPath = System.IO.Path.Combine(path, clsGeneralOperation.notesRootDirName);

                // tempList survives view recreation through detach and attach, so it is created
                // once and then refilled in place. The list adapter, which is handed this same
                // object, keeps seeing its contents.
                if (tempList == null)
                {
                    tempList = new List<AlbumsFromMemory>();
                }
                // Reloads from disk only when something changed; see RefreshAlbumListCount.
                RefreshAlbumListCount();
                // No albums: the empty-state layout gets its own texts and image. Only the add
                // button of its bottom bar is wired below.
                if (tempList == null || tempList.Count == 0)
                {
                    view = inflater.Inflate(Resource.Layout.activity_app_empty, container, false);

                    TextView txtEmptyMainText = view.FindViewById<TextView>(Resource.Id.txtAppGuideText1);
                    txtEmptyMainText.Text = "Keep notes of someone special for";

                    TextView txtEmptySubnote = view.FindViewById<TextView>(Resource.Id.txtEmptyNoteType);
                    txtEmptySubnote.Text = "Let's start by adding few notes.";

                    ImageView imgEmptyImages = view.FindViewById<ImageView>(Resource.Id.imgEmpty);
                    imgEmptyImages.SetBackgroundResource(Resource.Drawable.note_empty);

                    ImageView imgEmptyImagesIndicator = view.FindViewById<ImageView>(Resource.Id.empty_indicatorIcon);

                    bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.include_main_note_bottom_bar);
                   
                }
                else if(IfNotesAlbumsInList == false)
                {
                    view = inflater.Inflate(Resource.Layout.fragment_notes_album, container, false);
                  
                    bottom_barEdit = view.FindViewById<RelativeLayout>(Resource.Id.include_note_bottom_bar_edit);
                    bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.include_main_note_bottom_bar);

                    bottom_barEdit.Visibility = ViewStates.Gone;
                    noteAlbumStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.noteStyle);
                    noteAlbumStyle.Visibility = ViewStates.Visible;
                    noteAlbumStyle.SetBackgroundResource(Resource.Drawable.ic_list_24dp_dim);


                    // Prevents a second subscription if the same view object already has a
                    // listener. A freshly inflated toggle has none.
                    if (!noteAlbumStyle.HasOnClickListeners)
                    {
                        noteAlbumStyle.Click += ChangeImageDisplay;
                    }
                }
                else
                {
                    view = inflater.Inflate(Resource.Layout.activity_bottombar, container, false);
					
                    bottom_barEdit = view.FindViewById<RelativeLayout>(Resource.Id.include_note_bottom_bar_edit);
                    bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.include_main_note_bottom_bar);

                    bottom_barEdit.Visibility = ViewStates.Gone;
					
                    noteAlbumStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.noteStyle);

                    noteAlbumStyle.Visibility = ViewStates.Visible;
                    noteAlbumStyle.SetBackgroundResource(Resource.Drawable.gridlines);

					
                    if (!noteAlbumStyle.HasOnClickListeners)
                    {
                        noteAlbumStyle.Click += ChangeImageDisplay;
                    }
                }
                // These lookups run for all three layouts, so each layout must contain the bottom
                // bar with the add button.
                bottombar_outer = view.FindViewById<RelativeLayout>(Resource.Id.include_bottom_bar_Outer);
                ImgAddFolder = bottom_bar.FindViewById<ImageView>(Resource.Id.ImgAddFolder);
                ImgAddFolder.SetBackgroundResource(Resource.Drawable.ic_add_note);
                ImgAddFolder.Click += ImgAddFolder_Click;

				// Rename and delete are wired only when an edit bar has been found.
				if (bottom_barEdit != null)
				{
					rel_Rename = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_rename);
					if(!rel_Rename.HasOnClickListeners)
					{
						rel_Rename.Click += Rel_Rename_Click;
					}

					rel_Delete = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_delete);
					if(!rel_Delete.HasOnClickListeners)
					{
						rel_Delete.Click += Rel_Delete_Click;
					}
				}
                ((HomePageActivity)base.Activity).SetActionBarTitle("Notes");

            }
            catch (Exception ex)
            {
                throw;
            }

            return view;
        }

		public void RefreshAlbumListCount()
		{
            // NotesAlbums rescans the notes folder on every read, so temp is a fresh snapshot of
            // the disk.
            List<AlbumsFromMemory> temp = new List<AlbumsFromMemory>(NotesAlbums);
            // The conditions short-circuit in order. The count comparison runs before
            // CheckEachAlbumImageCount, which indexes the new list by tempList's positions and so
            // needs both lists the same length. Example: tempList holds 3 albums with 2, 0 and 5
            // notes, and the disk shows 3 albums with 2, 1 and 5. The counts match but the second
            // album differs, so the list is rebuilt.
            if(tempList.Count == 0 || tempList.Count != temp.Count() || !CheckEachAlbumImageCount(temp) || NeedToUpdateNotesList)
            {
				// Clearing and refilling, rather than assigning a new list, keeps the same object
				// that the list adapter and the listener already hold.
				tempList.Clear();
				tempList.AddRange(temp);
            }
		}

		void Rel_Delete_Click(object sender, EventArgs e)
		{
			// The inflater is kept in _inflater, which ShowRateUsPopup_NoteAlbm also passes on.
			_inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
			// The delete confirmation reuses the shared edit-text dialog layout, with its text
			// field hidden below.
			View view = _inflater.Inflate(Resource.Layout.customlayout_containing_edittext, null);
			Android.Support.V7.App.AlertDialog builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
			builder.SetView(view);
			builder.SetCanceledOnTouchOutside(false);
			TextView txtHeader = view.FindViewById<TextView>(Resource.Id.txtheader);
			Button button = view.FindViewById<Button>(Resource.Id.Button_Confirm);
			Button buttonCancel = view.FindViewById<Button>(Resource.Id.Button_Cancel);
			EditText editText = view.FindViewById<EditText>(Resource.Id.edtFileName);
			ImageView imgIcon = view.FindViewById<ImageView>(Resource.Id.imgDialog);
			builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			editText.Visibility = ViewStates.Gone;
			button.Text = "Delete";
			buttonCancel.Text = "Cancel";
			imgIcon.SetBackgroundResource(Resource.Drawable.ic_folder_overlay_for_delete);
			buttonCancel.Click += delegate
			  {
				  builder.Dismiss();
			  };

			// Collects the folder names of every selected album. DeleteFolder joins these names
			// onto NotesFolderPath.
			var folderIndices = tempList.FindAll(a => a.IsImageAlbumSelected).Select(a => a.BucketDisplayName).ToList();

			// One selected album gives "Delete This Album?"; three give "Delete 3 Albums?".
			if (folderIndices.Count() == 1)
			{
				txtHeader.Text = $"Delete This Album?";
			}
			else
			{
				txtHeader.Text = $"Delete {folderIndices.Count()} Albums?";
			}

			button.Click += delegate
			{
				// After deleting, the edit-bar icons return to the no-selection colours, because
				// the selection is cleared.
				DeleteFolder(folderIndices);
				ChangeIconColor("#c7c9cb", 0);
				builder.Dismiss();
			};
			Typeface font = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
			txtHeader.SetTypeface(font, TypefaceStyle.Normal);
			button.SetTypeface(font, TypefaceStyle.Normal);
			buttonCancel.SetTypeface(font, TypefaceStyle.Normal);
			editText.SetTypeface(font, TypefaceStyle.Normal);
			// With nothing selected, the dialog is built but never shown.
			if (folderIndices.Count > 0)
				builder.Show();
		}

		/// <summary>
		/// Deletes the named album folders and reloads the list from disk, then sets edit mode
		/// according to how many albums remain.
		/// </summary>
		private void DeleteFolder(List<string> foldersToDelete)
		{
			var edittask = new EditFunctions(activity);
			foreach (var item in foldersToDelete)
			{
				// "Main Album" is never deleted here. The click handlers also refuse to select it.
				if (item != "Main Album")
				{
					Java.IO.File dir = new Java.IO.File(System.IO.Path.Combine(NotesFolderPath, item));
					// The list below is rebuilt from disk, so it reflects whatever folders remain
					// after this call.
					var res = edittask.DeleteNoEmptyData(dir);
				}
			}
			tempList.Clear();
			tempList.AddRange(NotesAlbums);
			tempList.ForEach(a => a.IsImageAlbumSelected = false);

			// With no album left, detaching and reattaching the fragment tagged "NotesAlbumTag"
			// reruns OnCreateView, which then inflates the empty-state layout.
			if(tempList.Count == 0)
			{
				isEditClicked = false;
				bottom_bar.Visibility = ViewStates.Visible;
				bottom_barEdit.Visibility = ViewStates.Gone;
                var fragmentById = mActivity.SupportFragmentManager.FindFragmentByTag("NotesAlbumTag");
                var fragmentTransaction = (mActivity).SupportFragmentManager.BeginTransaction();
                fragmentTransaction.Detach(fragmentById);
                fragmentTransaction.Attach(fragmentById).Commit();
			}
            else if (tempList.Count == 1)
            {
				isEditClicked = false;
                bottom_bar.Visibility = ViewStates.Visible;
                bottom_barEdit.Visibility = ViewStates.Gone;
            }
			if(IfNotesAlbumsInList)
			{
				_AdapterNoteAlbumWithList.AddAll(tempList);
				_AdapterNoteAlbumWithList.NotifyDataSetChanged();
			}
			else
			{
				_AdapterNoteAlbumWithGrid.AddAll(tempList);
				_AdapterNoteAlbumWithGrid.NotifyDataSetChanged();
			}
			// Rebuilds the menu so Edit/Done and search match the new count and mode.
			Activity.InvalidateOptionsMenu();
		}

		/// <summary>
		/// Rename dialog, prefilled with the single selected album name and the caret at the end.
		/// </summary>
		void Rel_Rename_Click(object sender, EventArgs e)
		{
			_inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
			View view = _inflater.Inflate(Resource.Layout.customlayout_containing_edittext, null);
			Android.Support.V7.App.AlertDialog builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
			builder.SetView(view);
			builder.SetCanceledOnTouchOutside(false);
			builder.Window.SetSoftInputMode(SoftInput.AdjustResize);
			TextView txtHeader = view.FindViewById<TextView>(Resource.Id.txtheader);
			Button button = view.FindViewById<Button>(Resource.Id.Button_Confirm);
			Button buttonCancel = view.FindViewById<Button>(Resource.Id.Button_Cancel);
			EditText editText = view.FindViewById<EditText>(Resource.Id.edtFileName);
			// Takes the first selected album. The dialog only opens when exactly one is selected,
			// as checked at the end of this method.
			string folderName = (from a in tempList
								 where a.IsImageAlbumSelected == true
								 select a.BucketDisplayName).FirstOrDefault();
			editText.Text = folderName;
			editText.SetSelection(editText.Text.Length);
			ImageView imgIcon = view.FindViewById<ImageView>(Resource.Id.imgDialog);
			imgIcon.SetBackgroundResource(Resource.Drawable.edit_box_selected);
			builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			button.SoundEffectsEnabled = false;
			// Keeps the name within 25 characters. Setting Text re-enters this handler, so a
			// longer paste loses one character per pass until 25 remain. SetSelection(25) keeps
			// the caret at the end.
			editText.TextChanged += (s, ev) =>
			{
				if (editText.Text.Length > 25)
				{
					editText.Text = editText.Text.Remove(editText.Text.Length - 1);
					editText.SetSelection(25);
				}
				// A field holding only whitespace is cleared, so a name cannot start with blanks.
				if (editText.Text.Length > 0 && string.IsNullOrWhiteSpace(editText.Text) && string.IsNullOrWhiteSpace(ev.Text.ToString()))
				{
					editText.Text = string.Empty;
				}
				// The button tints show whether confirming is possible: stronger green and grey
				// with text, paler tints when the field is empty.
				if (!string.IsNullOrEmpty(editText.Text))
				{
					button.SoundEffectsEnabled = true;
					buttonCancel.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#b6b6b6"), PorterDuff.Mode.SrcIn);
					button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#42b72a"), PorterDuff.Mode.SrcIn);
				}
				else
				{
					button.SoundEffectsEnabled = false;
					buttonCancel.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#c1c1c1"), PorterDuff.Mode.SrcIn);
					button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
				}
			};
			txtHeader.Text = "Rename Album";
			buttonCancel.Click += delegate
			  {
				  builder.Dismiss();
			  };

			button.Click += delegate
			{
				// "Main Album" cannot be renamed; confirming only closes the dialog.
				if (folderName == "Main Album")
				{
					builder.Dismiss();
					return;
				}
				if (!string.IsNullOrEmpty(editText.Text))
				{


					if (editText.Text.Length > 25)
					{
						Toast.MakeText(activity, "only 25 characters allowed.", ToastLength.Short).Show();
						return;
					}
					// Any character other than an ASCII letter, a digit or whitespace is rejected.
					// For example, "Trip 2" passes and "Trip-2" does not.
					if (Regex.IsMatch(editText.Text, "[^A-Za-z0-9\\s]"))
					{
						Toast.MakeText(activity, "No special characters allowed.", ToastLength.Short).Show();
						return;
					}
					DirectoryInfo di = new DirectoryInfo(NotesFolderPath);
					// Compares trimmed, lower-cased names with the existing folders, so "work "
					// clashes with an existing "Work". Keeping the current name also counts as a
					// clash.
					var duplicateName = di.EnumerateDirectories().Where(o => o.Name.ToLower() == editText.Text.Trim().ToLower()).FirstOrDefault();
					if (duplicateName == null)
					{
						Java.IO.File oldName = new Java.IO.File(System.IO.Path.Combine(NotesFolderPath, folderName));

						Java.IO.File newName = new Java.IO.File(System.IO.Path.Combine(NotesFolderPath, editText.Text.Trim()));
						var result = oldName.RenameTo(newName);
						oldName.Dispose();
						newName.Dispose();
						// The in-memory album is updated in place instead of rescanning the disk,
						// so the list keeps its order.
						var item = tempList.Where(p => p.BucketDisplayName == folderName).ToList();
						foreach (var album in item)
						{
							album.BucketDisplayName = editText.Text.Trim();
							album.IsImageAlbumSelected = false;
							foreach (ImagesFromMemory file in album.lstImagesOfBucket)
							{
								// Note paths are rewritten by replacing whole-word occurrences of
								// the old name. For example, renaming "Trip" to "Trip 2" turns
								// ".../Trip/original/a.txt" into ".../Trip 2/original/a.txt".
								// Regex.Escape makes the old name match literally.
								file.SelectedFile = Regex.Replace(file.SelectedFile, @"\b" + Regex.Escape(folderName) + @"\b", editText.Text.Trim());
							}
						}
						ChangeIconColor("#c7c9cb", 0);
						builder.Dismiss();
					}
					else
					{
						Toast.MakeText(activity, "This Name Already Exist", ToastLength.Long).Show();
					}
					// The adapter is refilled whether or not the rename happened, so the current
					// list is redrawn either way.
					if (IfNotesAlbumsInList)
					{
						_AdapterNoteAlbumWithList.AddAll(tempList);
					}
					else
					{
						_AdapterNoteAlbumWithGrid.AddAll(tempList);
					}
				}
			};

			Typeface font = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
			txtHeader.SetTypeface(font, TypefaceStyle.Normal);
			button.SetTypeface(font, TypefaceStyle.Normal);
			buttonCancel.SetTypeface(font, TypefaceStyle.Normal);
			editText.SetTypeface(font, TypefaceStyle.Normal);
			// The dialog appears only when exactly one album with a non-empty name is selected;
			// otherwise the tap does nothing.
			if (tempList.Where(a => a.IsImageAlbumSelected == true).ToList().Count == 1 && !string.IsNullOrEmpty(folderName))
				builder.Show();
		}
        /// <summary>
        /// Compares note counts album by album, by position; names are not compared. l must have at
        /// least as many entries as tempList, which RefreshAlbumListCount guarantees by comparing
        /// the counts first.
        /// </summary>
        private bool CheckEachAlbumImageCount(List<AlbumsFromMemory> l)
        {
			for (int i = 0; i < tempList.Count; i++)
            {
				if(tempList[i].lstImagesOfBucket.Count != l.ElementAt(i).lstImagesOfBucket.Count)
                {
					return false;
                }
            }
			return true;
        }
       
        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
			// mActivity serves fragment transactions, UI-thread posts and system-service lookups
			// elsewhere in this class.
			mActivity = (FragmentActivity)activity;

        }

        public override void OnPause()
        {
            base.OnPause();
            // An open search is closed on pause, so the keyboard is hidden and the action bar
            // title and home button come back.
            if (mSearchAction != null && isSearchOpened)
            {
                HideKeyboard();
                HandleMenuSearch();
            }
        }

        /// <summary>
        /// Opens the new-album dialog. On confirm, it creates the folder and navigates straight
        /// into the new album.
        /// </summary>
        void ImgAddFolder_Click(object sender, EventArgs e)
        {
            if (isPopupDisplayed == false)
            {
                // With low storage, no dialog appears and a toast explains why.
                if (clsGeneralOperation.IsLowStorageSpace == false)
                {
                    _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                    View view = _inflater.Inflate(Resource.Layout.customlayout_containing_edittext, null);
                    builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
                    builder.SetView(view);
                    builder.SetCanceledOnTouchOutside(false);
                    builder.Window.SetSoftInputMode(SoftInput.AdjustResize);
                    TextView txtHeader = view.FindViewById<TextView>(Resource.Id.txtheader);
                    Button button = view.FindViewById<Button>(Resource.Id.Button_Confirm);
                    Button buttonCancel = view.FindViewById<Button>(Resource.Id.Button_Cancel);
                    EditText editText = view.FindViewById<EditText>(Resource.Id.edtFileName);
                    isPopupDisplayed = true;
                    ImageView imgIcon = view.FindViewById<ImageView>(Resource.Id.imgDialog);
                    imgIcon.SetBackgroundResource(Resource.Drawable.edit_box_selected);
                    builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    // The confirm button starts with the pale tint, because the field is empty.
                    button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                    button.SoundEffectsEnabled = false;
                    editText.TextChanged += (s, ev) =>
                    {
                        try
                        {
                            if (editText.Text.Length > 25)
                            {
                                editText.Text = editText.Text.Remove(editText.Text.Length - 1);
                                editText.SetSelection(25);
                            }
                            if (editText.Text.Length > 0 && string.IsNullOrWhiteSpace(editText.Text) && string.IsNullOrWhiteSpace(ev.Text.ToString()))
                            {
                                editText.Text = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(editText.Text))
                            {
                                button.SoundEffectsEnabled = true;

                                button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#42b72a"), PorterDuff.Mode.SrcIn);


                            }
                            else
                            {
                                button.SoundEffectsEnabled = false;
                                button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };

                    button.Click += delegate
                    {
						// Whitespace-only input creates nothing; the field shows a hint instead
						// and the dialog stays open.
						if (!string.IsNullOrWhiteSpace(editText.Text))
						{
							if (editText.Text.Length > 25)
							{
								Toast.MakeText(activity, "only 25 characters allowed.", ToastLength.Short).Show();
								return;
							}
							if (Regex.IsMatch(editText.Text, "[^A-Za-z0-9\\s]"))
							{
								Toast.MakeText(activity, "No special characters allowed.", ToastLength.Short).Show();
								return;
							}
							var path = HomePageActivity.instance.RootPath;
							string name = string.Empty;
							DirectoryInfo di = new DirectoryInfo(NotesFolderPath);
							// Same trimmed, case-insensitive duplicate check as renaming: "Work"
							// blocks "work".
							var duplicateName = di.EnumerateDirectories().Where(o => o.Name.ToLower() == editText.Text.Trim().ToLower()).FirstOrDefault();
							if (duplicateName == null)
							{
								Directory.CreateDirectory(System.IO.Path.Combine(NotesFolderPath, editText.Text.Trim()));

								builder.Dismiss();
								// The new folder's path is stored on HomePageActivity, and the
								// album name is also passed in the bundle below.
								HomePageActivity.instance.RootPathNotesFolder = System.IO.Path.Combine(NotesFolderPath, editText.Text.Trim());
								var albumNotesFragment = new FragmentNotes();

								Bundle data = new Bundle();
								data.PutString("albumname", editText.Text.Trim());
								// isNewFolder tells FragmentNotes that this album has just been
								// created.
								data.PutBoolean("isNewFolder", true);
								albumNotesFragment.Arguments = data;
								mActivity.RunOnUiThread(() =>
								{
									HomePageActivity.instance.ShowUpButton(true, 520, "ImgAddFolder_Click");
								});
								Android.Support.V4.App.FragmentTransaction transaction = this.Activity.SupportFragmentManager.BeginTransaction();
								// Replacing the container and adding the transaction to the back
								// stack lets Back return to this album screen.
								transaction.Replace(Resource.Id.containerLayout, albumNotesFragment, "NotesFragmentTag").AddToBackStack(null).Commit();
							}
							else
							{
								Toast.MakeText(activity, "This Name Already Exist", ToastLength.Long).Show();
							}
						}
						else
						{
							editText.SetHint(Resource.String.albumname);
						}
						
						// The flag is cleared after every confirm press, whether or not an album
						// was made.
						isPopupDisplayed = false;
                    };

                    buttonCancel.Click += delegate
                    {
                        builder.Dismiss();
                        isPopupDisplayed = false;
                    };

                    // Cancelling the dialog by other means, such as the back key, also clears the
                    // flag so the dialog can open again.
                    builder.CancelEvent += delegate
                    {
                        isPopupDisplayed = false;
                    };

                    Typeface font = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
                    txtHeader.SetTypeface(font, TypefaceStyle.Normal);
                    button.SetTypeface(font, TypefaceStyle.Normal);
                    buttonCancel.SetTypeface(font, TypefaceStyle.Normal);
                    editText.SetTypeface(font, TypefaceStyle.Normal);

                    builder.Show();
                }
                else
                Toast.MakeText(mActivity, mActivity.GetString(Resource.String.notspacetocreatefolder), ToastLength.Short).Show();

}
        }

        /// <summary>
        /// Binds the album view for whichever layout OnCreateView inflated. Any exception still
        /// removes the progress dialog.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try
            {
                base.OnViewCreated(view, savedInstanceState);
                _gridNotesAlbum = (GridView)view.FindViewById(Resource.Id.gridNotesAlbum);
                // The grid view exists only in the grid layout. Otherwise the RecyclerView is
                // used, with a vertical LinearLayoutManager.
                if (_gridNotesAlbum != null && IfNotesAlbumsInList == false)
                {
                    InitAlbum();
                }
                else
                {
                    _RVNotesAlbums = (RecyclerView)view.FindViewById(Resource.Id.notesAlbumRecyclerView);
                    RecyclerView.LayoutManager layoutManager1 = new LinearLayoutManager(activity);
                    _RVNotesAlbums.SetLayoutManager(layoutManager1);
				
                    // The list adapter receives tempList itself and a listener that calls back
                    // into this fragment through the static instance.
                    IListener Auctionlistener = new NotesAlbumRecyclerActivityListner();
                    _AdapterNoteAlbumWithList = new NotesAlbumWithListAdapter(activity, Auctionlistener, tempList);
                    _RVNotesAlbums.SetAdapter(_AdapterNoteAlbumWithList);

                    // Any progress dialog still showing is removed once the album view is bound.
                    CustomProgressDialog.RemoveProgressDialog();
                }
            }
            catch (Exception ex)
            {
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Sets up the grid with its adapter and item-click handler, and fills the adapter from
        /// tempList.
        /// </summary>
        private void InitAlbum()
        {
            try
            {
                _gridNotesAlbum.FastScrollEnabled = false;
                _AdapterNoteAlbumWithGrid = new NotesAlbumWithGridAdapter(activity);
                // Grid taps go to OnItemClickedAlbum; list taps go through
                // NotesAlbumRecyclerActivityListner instead.
                _gridNotesAlbum.ItemClick += OnItemClickedAlbum;
                _AdapterNoteAlbumWithGrid.AddAll(tempList);
                _gridNotesAlbum.Adapter = _AdapterNoteAlbumWithGrid;
                CustomProgressDialog.RemoveProgressDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Grid tap handler: outside edit mode it opens the tapped album; in edit mode it toggles
        /// the album's selection.
        /// </summary>
        async void OnItemClickedAlbum(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (!isEditClicked)
                {
                    CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
                    string album = string.Empty;
                    // While searching, the grid shows filteredData, so the position refers to that
                    // list when it has entries. Search is closed before navigating.
                    if (isSearchOpened)
                    {
                        if (filteredData != null && filteredData.Count > 0)
                            album = filteredData.ElementAt(e.Position).BucketDisplayName;
                        else
                            album = tempList.ElementAt(e.Position).BucketDisplayName;

                        HandleMenuSearch();
                    }
                    else
                    {
                        album = tempList.ElementAt(e.Position).BucketDisplayName;
                    }
                    // PerformOperations runs on a worker thread after the progress dialog appears.
                    // It posts its action-bar update back to the UI thread.
                    await Task.Run(() => { PerformOperations(album); });
                }
                else
                {
                    if (!IfNotesAlbumsInList)
                    {
                        // "Main Album" cannot be selected, so it can never be renamed or deleted
                        // from here.
                        if (tempList.ElementAt(e.Position).BucketDisplayName != "Main Album")
                        {
                            _AdapterNoteAlbumWithGrid.ChangeSelection(e.View, e.Position);
                        }

                        // The bar colours follow the selection count. None selected greys both
                        // actions, and one makes rename and delete active. Two or more leave
                        // rename grey and delete active; see ChangeIconColor.
                        int selectedImgCount = tempList.Count(a => a.IsImageAlbumSelected == true);
                        if (selectedImgCount > 0)
                        {
                            ChangeIconColor("#616469", selectedImgCount);
                        }
                        else
                        {
                            ChangeIconColor("#c7c9cb", selectedImgCount);
                        }
                    }
				}
               
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Opens the named album in a new FragmentNotes. It replaces this fragment in
        /// containerLayout and adds the transaction to the "NotesBackStack" back stack.
        /// </summary>
        private void PerformOperations(string album)
        {
            var albumNotesFragment = new FragmentNotes();
            Bundle data = new Bundle();
            data.PutString("albumname", album);
            albumNotesFragment.Arguments = data;
            var path = HomePageActivity.instance.RootPath;
            if (HomePageActivity.instance != null)
            {
                // The album's folder path is stored on HomePageActivity for the notes screen to
                // use.
                HomePageActivity.instance.RootPathNotesFolder = System.IO.Path.Combine(NotesFolderPath, album);
            }
            mActivity.RunOnUiThread(() =>
            {
                HomePageActivity.instance.ShowUpButton(true, 665, "PerformOperations");
            });
            Android.Support.V4.App.FragmentTransaction transaction = this.Activity.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.containerLayout, albumNotesFragment, "NotesFragmentTag").AddToBackStack("NotesBackStack").Commit();
        }

        /// <summary>
        /// Reads every album from disk on each access and also stores the result in lstNotesAlbums.
        /// </summary>
        private IEnumerable<AlbumsFromMemory> NotesAlbums
        {
            get
            {
                try
                {
                    lstNotesAlbums = new List<AlbumsFromMemory>();

                    Java.IO.File Album = new Java.IO.File(NotesFolderPath);

                    Java.IO.File[] lstAllDir = Album.ListFiles();

                    // Java's ListFiles returns null when the folder is missing or unreadable. The
                    // null-coalescing turns that into an empty album list instead of an exception.
                    foreach (Java.IO.File filee in lstAllDir ?? Enumerable.Empty<Java.IO.File>())
                    {
                        // Hidden entries are skipped; every other entry becomes an album named
                        // after it.
                        if (!filee.IsHidden)
                        {
                            AlbumsFromMemory albumData = new AlbumsFromMemory();
                            albumData.BucketDisplayName = filee.Name;
                            albumData.IsImageAlbumSelected = false;

                            string albumPath = System.IO.Path.Combine(NotesFolderPath, filee.Name);
                            // An album's notes are the files in its "original" subfolder. When
                            // that folder is absent, ListFiles gives null and the album gets an
                            // empty note list.
                            string originalPath = System.IO.Path.Combine(albumPath, "original");
                            Java.IO.File photoPath = new Java.IO.File(originalPath);

                            Java.IO.File[] lstAllData = photoPath.ListFiles();

                            List<ImagesFromMemory> lstImages = new List<ImagesFromMemory>();
                            foreach (Java.IO.File temp in lstAllData ?? Enumerable.Empty<Java.IO.File>())
                            {
                                // Java's LastModified gives milliseconds since the Unix epoch, so
                                // adding them to the epoch start yields the note's time.
                                System.DateTime time = new System.DateTime(1970, 1, 1).AddMilliseconds(Convert.ToDouble(temp.LastModified()));
                                string sizeFile = string.Empty;

                                if (temp != null)
                                {
                                    long i = temp.Length();
                                    // Size is shown in the largest 1024-based unit it reaches. For
                                    // example, 1,572,864 bytes is at least 1<<20, which gives 1.5
                                    // and "1.5 MB", and 512 bytes gives "512 Bytes". The "##.##"
                                    // format prints nothing for zero, so an empty file shows "
                                    // Bytes".
                                    if (i >= (1 << 30))
                                    {
                                        sizeFile = string.Format("{0:##.##}", (i / (double)(1 << 30))) + " GB";
                                    }
                                    else if (i >= (1 << 20))
                                    {
                                        sizeFile = string.Format("{0:##.##}", (i / (double)(1 << 20))) + " MB";
                                    }
                                    else if (i >= (1 << 10))
                                    {
                                        sizeFile = string.Format("{0:##.##}", (i / (double)(1 << 10))) + " KB";
                                    }
                                    else
                                    {
                                        sizeFile = string.Format("{0:##.##}", i) + " Bytes";
                                    }
                                }
                                lstImages.Add(new ImagesFromMemory { ImageDate = time, SelectedFile = temp.Path, FileSize = sizeFile, IsImageSelected = false });
                            }

                            // Album recency is the folder's last write time, used for sorting
                            // below.
                            albumData.LastAccessDate = System.IO.File.GetLastWriteTime(albumPath);
                            albumData.lstImagesOfBucket = lstImages;

                            lstNotesAlbums.Add(albumData);
                        }
                    }

                    // "Main Album" is taken out, the rest are sorted newest first by
                    // LastAccessDate, and Main Album is put back at index 0. Example: A written
                    // Monday and B written Wednesday, plus Main Album, give [Main Album, B, A].
                    // Removing null when there is no Main Album changes nothing.
                    var mainAlbum = lstNotesAlbums.Where(a => a.BucketDisplayName == "Main Album").FirstOrDefault();
                    lstNotesAlbums.Remove(mainAlbum);

                    lstNotesAlbums = lstNotesAlbums.OrderByDescending(e => e.LastAccessDate).ToList();
                    if (mainAlbum != null)
                        lstNotesAlbums.Insert(0, mainAlbum);

                }
                catch (Exception)
                {

                }
                // If scanning throws, the albums gathered up to that point are returned.
                return lstNotesAlbums;
            }
        }

        /// <summary>
        /// Tints the edit bar. Delete takes the given colour; rename is dark only when exactly one
        /// album is selected, because rename works on a single album.
        /// </summary>
        public void ChangeIconColor(string color, int selectedImgCount)
        {
            ImageView imgRename = rel_Rename.FindViewById<ImageView>(Resource.Id.rename_imap);
            TextView textRename = rel_Rename.FindViewById<TextView>(Resource.Id.rename_txt);

            if (selectedImgCount == 1)
            {
                imgRename.Drawable.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#616469"), PorterDuff.Mode.SrcIn);
                textRename.SetTextColor(Android.Graphics.Color.ParseColor("#616469"));
            }
            else
            {
                imgRename.Drawable.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#c7c9cb"), PorterDuff.Mode.SrcIn);
                textRename.SetTextColor(Android.Graphics.Color.ParseColor("#c7c9cb"));
            }
            imgRename.Dispose();

            ImageView imgdlt = rel_Delete.FindViewById<ImageView>(Resource.Id.delete_img);
            imgdlt.Drawable.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            imgdlt.Dispose();
            TextView textdlt = rel_Delete.FindViewById<TextView>(Resource.Id.delete_txt);
            textdlt.SetTextColor(Android.Graphics.Color.ParseColor(color));

            Typeface font = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            textRename.SetTypeface(font, TypefaceStyle.Normal);
            textdlt.SetTypeface(font, TypefaceStyle.Normal);

            textRename.Dispose();
            textdlt.Dispose();
        }

        /// <summary>
        /// Menu items are cached by OnPrepareOptionsMenu; OnPause checks mSearchAction before
        /// closing a search.
        /// </summary>
        IMenuItem mSearchAction, mEditAction;
        /// <summary>
        /// Search mode flag, mirrored to HomePageActivity.isSearchOpened wherever it changes.
        /// </summary>
        bool isSearchOpened = false;
        EditText edtSeach;

        public override void OnCreateOptionsMenu(Android.Views.IMenu menu, MenuInflater inflater)
        {
            // The search/edit menu is inflated only when albums exist.
            if (tempList != null && tempList.Count > 0)
            {
                inflater.Inflate(Resource.Menu.menu_search, menu);
            }
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
            try
            {
                mSearchAction = menu.FindItem(Resource.Id.action_search);
                mEditAction = menu.FindItem(Resource.Id.action_edit);

                // Search and Edit are offered only with at least two albums; a single album gets
                // neither.
                if (tempList != null && tempList.Count > 1)
                {
                    // In edit mode, the item reads "Done" and search is hidden.
                    if (isEditClicked)
                    {
                        mEditAction.SetTitle("Done");
                        mSearchAction.SetVisible(false);
                    }
                    else
                    {
                        mEditAction.SetTitle("Edit");
                        mSearchAction.SetVisible(true);
                    }

                    // While searching, Edit is hidden and the search item shows a close icon. This
                    // runs after HandleMenuSearch's InvalidateOptionsMenu, so it decides the icon
                    // finally shown.
                    if (isSearchOpened)
                    {
                        mEditAction.SetVisible(false);
                        mSearchAction.SetIcon(Resource.Drawable.ic_close_gray);
                    }
                    else
                    {
                        mEditAction.SetVisible(true);
                        mSearchAction.SetIcon(Resource.Drawable.ic_search_24dp_dim);
                        bottombar_outer.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    mSearchAction.SetVisible(false);
                    mEditAction.SetVisible(false);
                }
            }
            catch (Exception ex)
            {

            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                // Edit toggles edit mode and Search toggles the search bar; returning true marks
                // the item as handled.
                if (item.ItemId == Resource.Id.action_edit)
                {
                    // Entering edit mode swaps the bottom bar for the edit bar and redraws, so the
                    // adapters can show selection marks.
                    if (isEditClicked == false)
                    {
                        rel_Rename.Visibility = ViewStates.Visible;
                        rel_Delete.Visibility = ViewStates.Visible;
                        bottom_barEdit.Visibility = ViewStates.Visible;
                        bottom_bar.Visibility = ViewStates.Gone;
                        isEditClicked = true;
						if (IfNotesAlbumsInList)
                        {
                            _AdapterNoteAlbumWithList.NotifyDataSetChanged();
                        }
                        else
                        {
                            _AdapterNoteAlbumWithGrid.NotifyDataSetChanged();
                        }
                        // Edit mode starts with no selection, so rename and delete are greyed.
                        ChangeIconColor("#c7c9cb", 0);
                    }
                    else
                    {
                        // Leaving edit mode clears every selection before redrawing.
                        tempList.ForEach(a => a.IsImageAlbumSelected = false);
                        bottom_barEdit.Visibility = ViewStates.Gone;
                        bottom_bar.Visibility = ViewStates.Visible;
                        isEditClicked = false;
						if (IfNotesAlbumsInList)
                        {
                            _AdapterNoteAlbumWithList.NotifyDataSetChanged();
                        }
                        else
                        {
                            _AdapterNoteAlbumWithGrid.NotifyDataSetChanged();
                        }
                    }
                    Activity.InvalidateOptionsMenu();
                    return true;
                }
                else if (item.ItemId == Resource.Id.action_search)
                {
                    HandleMenuSearch();
                    return true;
                }
                else
                    return base.OnOptionsItemSelected(item);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Needs edtSeach, which exists only after search has been opened. Callers check edtSeach
        /// or isSearchOpened first.
        /// </summary>
        private void HideKeyboard()
        {
            InputMethodManager imm = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
        }

        /// <summary>
        /// Toggles search mode. Closing restores the action bar, drawer, bottom bar and full list;
        /// opening puts a search field in the action bar and hides the bottom bar.
        /// </summary>
        private void HandleMenuSearch()
        {
            var action = HomePageActivity.instance.SupportActionBar; //get the actionbar

            if (isSearchOpened)
            { //test if the search is open
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(true);
                // The drawer is unlocked again; it stays locked closed while searching.
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeUnlocked);
                RelativeLayout.LayoutParams param;
				
				// The bottom bar returns, and the album view gets back a bottom margin of the
				// action bar's height. Opening search set that margin to zero.
				bottombar_outer.Visibility = ViewStates.Visible;
				if (IfNotesAlbumsInList)
				{
					param = (RelativeLayout.LayoutParams)_RVNotesAlbums.LayoutParameters;
					param.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
					_RVNotesAlbums.RequestLayout();
				}
				else
				{
					param = (RelativeLayout.LayoutParams)_gridNotesAlbum.LayoutParameters;
					param.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
					_gridNotesAlbum.RequestLayout();
				}
                HideKeyboard();
                action.SetDisplayShowCustomEnabled(false); //disable a custom view inside the actionbar
                action.SetDisplayShowTitleEnabled(true); //show the title in the action bar
                HomePageActivity.instance.SetActionBarTitle("Notes");
                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_search_24dp_dim));// add the search icon in the action bar
                isSearchOpened = false;
                HomePageActivity.instance.isSearchOpened = false;
                // Reset so the "No items found." toast can show again in the next search.
                isFilteredDataEmpty = false;
                // The adapter is refilled with the full tempList, replacing any filtered result.
                if (IfNotesAlbumsInList)
                {
                    _AdapterNoteAlbumWithList.AddAll(tempList);
                }
                else
                {
                    _AdapterNoteAlbumWithGrid.AddAll(tempList);
                }
            }
            else { //open the search entry
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(false);
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
                bottombar_outer.Visibility = ViewStates.Gone;
                RelativeLayout.LayoutParams param;
                if (IfNotesAlbumsInList)
                {
                    param = (RelativeLayout.LayoutParams)_RVNotesAlbums.LayoutParameters;
                    param.SetMargins(0, 0, 0, 0);
                    _RVNotesAlbums.RequestLayout();
                }
                else
                {
                    param = (RelativeLayout.LayoutParams)_gridNotesAlbum.LayoutParameters;
                    param.SetMargins(0, 0, 0, 0);
                    _gridNotesAlbum.RequestLayout();
                }

                action.SetDisplayShowTitleEnabled(false); //hide the title


                HomePageActivity.instance.SetActionBarTitle(string.Empty);
                action.SetDisplayShowCustomEnabled(true); //enable it to display a
                // custom view in the action bar.
				
				action.SetCustomView(Resource.Layout.searchactionbar);

                // Each SetCustomView call brings a fresh search field, so TextChanged and
                // EditorAction are attached to the new field every time search opens.
                edtSeach = (EditText)action.CustomView.FindViewById(Resource.Id.edtSearch);
                edtSeach.SetTextColor(Android.Graphics.Color.White);
                edtSeach.SetHintTextColor(Android.Graphics.Color.ParseColor("#6894ec"));
                edtSeach.TextChanged += EdtSeach_TextChanged;
                // The keyboard action key only hides the keyboard; filtering already happens as
                // the text changes.
                edtSeach.EditorAction += (a, b) =>
                {
                    InputMethodManager imm = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
                };

                edtSeach.RequestFocus();
                InputMethodManager keyboard = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                keyboard.ShowSoftInput(edtSeach, ShowFlags.Implicit);

                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_search_24dp_dim));
                isSearchOpened = true;
                HomePageActivity.instance.isSearchOpened = true;
            }
            // Rebuilding the menu makes OnPrepareOptionsMenu apply the icon and Edit visibility
            // for the new state.
            Activity.InvalidateOptionsMenu();


        }

        /// <summary>
        /// Last search result. The click handlers read it by position while search is open.
        /// </summary>
        List<AlbumsFromMemory> filteredData;
        /// <summary>
        /// True once the empty-result toast has been shown, until a search has matches again.
        /// </summary>
        bool isFilteredDataEmpty = false;
        private void EdtSeach_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            string s = e.Text.ToString();
            // Case-insensitive substring match on album names: "tr" matches both "Trip" and
            // "Patron".
            filteredData = tempList.Where(a => a.BucketDisplayName.ToLower().Contains(e.Text.ToString().ToLower())).ToList();
            // The toast shows once per run of empty results. Typing "trx" shows it, "trxy" does
            // not, and a later match re-arms it.
            if (filteredData.Count == 0 && !isFilteredDataEmpty)
            {
                isFilteredDataEmpty = true;
                Toast toast = Toast.MakeText(activity, "No items found.", ToastLength.Short);
                // Places the toast at the top, offset down by the action bar's height.
                toast.SetGravity(GravityFlags.Center | GravityFlags.Top, 0, HomePageActivity.instance.SupportActionBar.Height);
                toast.Show();
            }
            else if (filteredData.Count > 0)
                isFilteredDataEmpty = false;
            if (IfNotesAlbumsInList)
            {
                _AdapterNoteAlbumWithList.AddAll(filteredData);
            }
            else
            {
                _AdapterNoteAlbumWithGrid.AddAll(filteredData);
            }
        }

        /// <summary>
        /// Restores the action bar and clears search, selection and edit state, so the next attach
        /// starts in normal mode.
        /// </summary>
        public override void OnDetach()
        {
            if (edtSeach != null)
            {
                // HideKeyboard needs the search field, which exists only after search has been
                // opened once.
                HideKeyboard();
            }
            var action = HomePageActivity.instance.SupportActionBar;
            action.SetDisplayShowCustomEnabled(false);
            action.SetDisplayShowTitleEnabled(true); //show the title in the action bar
            isSearchOpened = false;
            HomePageActivity.instance.isSearchOpened = false;
            tempList.ForEach(a =>
            {
                a.IsImageAlbumSelected = false;
            });
            isEditClicked = false;
            base.OnDetach();
        }


        /// <summary>
        /// Switches between grid and list. It flips and saves the preference, then detaches and
        /// reattaches this fragment so OnCreateView and OnViewCreated rebuild with the other
        /// layout.
        /// </summary>
        private void ChangeImageDisplay(object sender, EventArgs e)
        {
            try
            {
                Android.Support.V4.App.Fragment currentFragment = null;
                // Acts only while HomePageActivity reports this notes folder screen as current.
                if (HomePageActivity.instance.currentFragment == (int)FragmentNames.NotesFolderFragment)
                {
					IfNotesAlbumsInList = !IfNotesAlbumsInList;
					AppPrefrences.IfNotesAlbumInList = IfNotesAlbumsInList;
					// The fragment is found by the tag "NotesAlbumTag", so it must have been added
					// with that tag.
					currentFragment = Activity.SupportFragmentManager.FindFragmentByTag("NotesAlbumTag");
					var fragmentTransaction = (Activity).SupportFragmentManager.BeginTransaction();
					fragmentTransaction.Detach(currentFragment);
					fragmentTransaction.Attach(currentFragment).Commit();
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Always returns an empty string.
		/// </summary>
		public override string TagText
		{
			get
			{
				string fragName = string.Empty;
				return fragName;
			}
		}

		/// <summary>
		/// Back first leaves edit mode and otherwise closes search, consuming the press in both
		/// cases. With neither active, it returns false and does not consume the press.
		/// </summary>
		public override bool OnBackPressed
		{
			get
			{
				if (isEditClicked)
				{
					tempList.ForEach(a => a.IsImageAlbumSelected = false);
					bottom_barEdit.Visibility = ViewStates.Gone;
					bottom_bar.Visibility = ViewStates.Visible;
					isEditClicked = false;
					if (IfNotesAlbumsInList)
					{
						_AdapterNoteAlbumWithList.NotifyDataSetChanged();
					}
					else
					{
						_AdapterNoteAlbumWithGrid.NotifyDataSetChanged();
					}
					Activity.InvalidateOptionsMenu();
					return true;
				}
				else if (isSearchOpened)
				{
					HandleMenuSearch();
					return true;
				}
				return false;
			}
		}



		public override void OnStart()
		{
			base.OnStart();
			AdsManager.instance?.ManageInterstitialAdsVisibility();
		}

        /// <summary>
        /// Click callbacks for the list layout. It reaches the fragment through
        /// AlbumFragmentNote.instance, so it acts on whichever fragment was created last.
        /// </summary>
        public class NotesAlbumRecyclerActivityListner : IListener
        {
            /// <summary>
            /// Plain clicks and long clicks do nothing; taps arrive through OnRecyclerViewItemClick
            /// and ShowImage.
            /// </summary>
            public void OnClick(int index)
            {
            }

            public void OnLongClick(int index)
            {
            }

            /// <summary>
            /// Toggles the tapped album's selection. The adapter's data and tempList at the same
            /// index are kept in step.
            /// </summary>
            public void OnRecyclerViewItemClick(int index, View view)
            {
                try
                {

                    // The tick image in the tapped row is switched directly to show the new
                    // selection state.
                    ImageView img = view.FindViewById<ImageView>(Resource.Id.colorSelected);

                    // "Main Album" cannot be selected in the list either.
                    if (AlbumFragmentNote.instance.tempList[index].BucketDisplayName != "Main Album")
                    {
                        AlbumFragmentNote.instance._AdapterNoteAlbumWithList._data[index].IsImageAlbumSelected = !AlbumFragmentNote.instance._AdapterNoteAlbumWithList._data[index].IsImageAlbumSelected;
                        AlbumFragmentNote.instance.tempList[index].IsImageAlbumSelected = AlbumFragmentNote.instance._AdapterNoteAlbumWithList._data[index].IsImageAlbumSelected;
                        if (AlbumFragmentNote.instance.tempList[index].IsImageAlbumSelected)
                        {
                            img.SetBackgroundResource(Resource.Drawable.preview_tick_select);
                            // While FragmentNotes is in copy or move mode, selecting an album
                            // records it as the destination; unselecting clears it.
                            if (FragmentNotes.instance != null && (FragmentNotes.instance.isCopyClicked || FragmentNotes.instance.isMoveClicked))
                            {
                                AlbumFragmentNote.instance.copyFolderName = AlbumFragmentNote.instance.tempList[index].BucketDisplayName;
                            }
                        }
                        else
                        {
                            img.SetBackgroundResource(Resource.Drawable.preview_tickmark_unselect);
                            if (FragmentNotes.instance != null)
                            {
                                if (FragmentNotes.instance.isCopyClicked || FragmentNotes.instance.isMoveClicked)
                                {
                                    AlbumFragmentNote.instance.copyFolderName = string.Empty;
                                }
                            }
                        }
                        // Same colour rule as the grid: rename is active only with exactly one
                        // selection, and delete with one or more.
                        int selectedImgCount = AlbumFragmentNote.instance.tempList.Count(a => a.IsImageAlbumSelected == true);
                        if (selectedImgCount > 0)
                        {
                            AlbumFragmentNote.instance.ChangeIconColor("#616469", selectedImgCount);
                        }
                        else
                        {
                            AlbumFragmentNote.instance.ChangeIconColor("#c7c9cb", selectedImgCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }

            /// <summary>
            /// Opens the tapped album in list mode, mirroring OnItemClickedAlbum. In edit mode it
            /// does nothing, because OnRecyclerViewItemClick handles selection.
            /// </summary>
            public async void ShowImage(int index)
            {
                try
                {
                    if (!AlbumFragmentNote.instance.isEditClicked)
                    {
                        CustomProgressDialog.ShowProgressDialog(AlbumFragmentNote.instance.activity, "", "Loading...", false);
                        string albumm = string.Empty;
                        if (AlbumFragmentNote.instance.isSearchOpened)
                        {
                            // While searching, the index refers to filteredData when it has
                            // entries, and search is closed before navigating.
                            if (AlbumFragmentNote.instance.filteredData != null && AlbumFragmentNote.instance.filteredData.Count > 0)
                                albumm = AlbumFragmentNote.instance.filteredData.ElementAt(index).BucketDisplayName;
                            else
                                albumm = AlbumFragmentNote.instance.tempList.ElementAt(index).BucketDisplayName;

                            AlbumFragmentNote.instance.HandleMenuSearch();
                        }
                        else
                        {
                            albumm = AlbumFragmentNote.instance.tempList.ElementAt(index).BucketDisplayName;
                        }
                        await Task.Run(() => { AlbumFragmentNote.instance.PerformOperations(albumm); });
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }
    }
}
