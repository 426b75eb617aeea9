/*
 * Shows the notes of one folder, named by the "albumname" argument, as a date-grouped grid or as a
 * date-sorted list; IfNotesInList picks the layout, and ChangeImageDisplay flips it. CheckForNotes
 * reads the folder's "original" subfolder, passes each file to
 * HomePageActivity.instance.ed.decryptImages with a ".tempOriginal" target, and builds
 * ImagesFromMemory items; SelectedAlbumPhotos orders them, pads grid rows and fills the parallel
 * path lists used to open a note in EditNotesActivity. Edit mode turns the adapters' selected
 * indices into paths for copy, move, delete and export. Copy and move swap the notes view for a
 * list of the other folders, and picking one runs _gridAlbums_ItemClick, which calls NotesMoveCopy
 * and reloads. The static instance lets the nested listener classes reach this fragment, and much
 * state is shared with HomePageActivity.instance and AlbumFragmentNote.instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Path = System.IO.Path;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Plugin.CurrentActivity;
using SecureCalcAndroid.Adapters;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using Android;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace SecureCalcAndroid.Fragments
{
    class FragmentNotes : BackHandledFragment
    {
        /// <summary>
        /// Grid view of the notes with drag-select, used only when IfNotesInList is false. It is
        /// bound in Init or CheckForNotes.
        /// </summary>
        private DragSelectRecyclerView _RVNotesGridView;
        /// <summary>
        /// List view of the notes, used only when IfNotesInList is true. It is found and bound in
        /// OnViewCreated.
        /// </summary>
        private Android.Support.V7.Widget.RecyclerView _RVNotesListView;
        /// <summary>
        /// Folder picker shown in place of the list view while a copy or move waits for a target
        /// folder.
        /// </summary>
        private Android.Support.V7.Widget.RecyclerView _listImageAlbumForMoveForListview;
        /// <summary>
        /// Folder picker shown in place of the grid view while a copy or move waits for a target
        /// folder.
        /// </summary>
        private Android.Support.V7.Widget.RecyclerView _listImageAlbumForMove;

        private NotesWithGridAdapter _adapterNotesWithGrid;
        private NotesWithListAdapter _adapterNotesWithList;
        /// <summary>
        /// Created only in AddFolder_Click, where it is filled with listCopySource after a new
        /// folder is made.
        /// </summary>
        private NotesAlbumWithGridAdapter _albumadapter;
        /// <summary>
        /// Adapter of the target-folder pickers. OnViewCreated first builds it over
        /// AlbumFragmentNote's tempList, and Rel_Copy_Click, Rel_Move_Click and the search filter
        /// later refill it.
        /// </summary>
        private NotesAlbumWithListAdapter _listAlbumForMoveAdapter;

        private string persPath = string.Empty;
        /// <summary>
        /// Unsorted notes loaded from disk by CheckForNotes. DeleteFolder removes entries from it,
        /// and SelectedAlbumPhotos derives every display order from it.
        /// </summary>
        private List<ImagesFromMemory> list;
        /// <summary>
        /// Date-sorted notes bound to the list adapter in OnViewCreated. OnNoteClicked indexes into
        /// it in list mode.
        /// </summary>
        private List<ImagesFromMemory> listData;
        /// <summary>
        /// Snapshot of LstSelectedNotes taken at the first keystroke of a search, so every later
        /// keystroke filters the full set and not the previous result. It is cleared each time
        /// search opens.
        /// </summary>
        private List<ImagesFromMemory> sampleData;
        /// <summary>
        /// Result of the last note filter. NotesRecyclerActivityListner.ShowImage indexes into it
        /// while search is open, because the adapter then shows this list.
        /// </summary>
        private List<ImagesFromMemory> filteredDataNotes;

        /// <summary>
        /// Edit-bar buttons and the three bottom bars; only one of bottom_bar, bottom_barEdit and
        /// bottom_barAddFolder is meant to be visible at a time.
        /// </summary>
        private RelativeLayout rel_Copy, rel_Delete, rel_Move, rel_Export, bottom_bar, bottom_barEdit, bottom_barAddFolder, bottombar_outer;
        private ImageView notesStyle;

        private LayoutInflater _inflater;
        private Android.App.Activity activity;

        /// <summary>
        /// Decrypted-copy paths of the real notes in display order, with padding cells left out.
        /// The index of a note here is also its index in LstOriginalNotesPaths.
        /// </summary>
        List<string> LstNotesPaths;
        /// <summary>
        /// Paths in the "original" subfolder that run parallel to LstNotesPaths. ShowImageOperation
        /// passes one of them to the editor.
        /// </summary>
        List<string> LstOriginalNotesPaths;
        /// <summary>
        /// Full text of each existing note, read with UTF-8 when search opens.
        /// </summary>
        List<string> LstNotesContentForSearch;

        private string folderName;

        private LinearLayout lnNoImages;

        /// <summary>
        /// Static, so the nested listener classes can read it, and OnDetach must reset it for the
        /// next instance of the fragment.
        /// </summary>
        public static bool isSearchOpened = false;
        /// <summary>
        /// Stops AddFolder_Click from stacking a second new-folder dialog on top of an open one.
        /// </summary>
        private bool isPopupDisplayed = false;
        /// <summary>
        /// Read from the "isNewFolder" argument. When set, OnCreateView opens the editor for a new
        /// note at once.
        /// </summary>
        private bool isNewFolder = false;
        private bool isSelectAll = false;
        /// <summary>
        /// True for the list layout and false for the grid layout. OnCreate copies it from
        /// AlbumFragmentNote, and ChangeImageDisplay toggles it before the view is rebuilt.
        /// </summary>
        private bool IfNotesInList = false;
        /// <summary>
        /// Folders offered as copy or move targets: every folder of AlbumFragmentNote.tempList
        /// except the current one, plus folders created from the picker.
        /// </summary>
        private List<AlbumsFromMemory> listCopySource;
        /// <summary>
        /// Target folders that matched the last search. _gridAlbums_ItemClick indexes into it
        /// instead of listCopySource while search is open.
        /// </summary>
        private List<AlbumsFromMemory> filteredDataAlbum;

        private EditText edtSeach;

        private AppPrefrences ap;

        private IMenuItem mSearchAction;

        AlertDialog builder;

        private RelativeLayout relNoAlbumFound;

        /// <summary>
        /// This folder's entry in AlbumFragmentNote.tempList. After a copy or move, its
        /// lstImagesOfBucket entries are added to the target folder and, on a move, removed from
        /// here.
        /// </summary>
        private AlbumsFromMemory currentFolderData;

        protected Android.Support.V4.App.FragmentActivity mActivity;

        /// <summary>
        /// Edit mode turns note taps into selection and shows bottom_barEdit.
        /// </summary>
        public bool isEditClicked;
        /// <summary>
        /// isCopyClicked and isMoveClicked mark a pending copy or move, during which the folder
        /// picker replaces the notes view.
        /// </summary>
        public bool isCopyClicked;
        public bool isMoveClicked;
        /// <summary>
        /// Set from outside this class. When true, OnStart reloads the notes, and OnCreateView does
        /// not open the editor for a new folder.
        /// </summary>
        public bool isFromEditNotes;

        /// <summary>
        /// Last created instance. The nested listener classes reach the fragment through this
        /// field.
        /// </summary>
        public static FragmentNotes instance;

        /// <summary>
        /// Notes in the order the current adapter shows them. In grid mode this includes padding
        /// items whose SelectedFile is null, so adapter positions index straight into it.
        /// </summary>
        public List<ImagesFromMemory> LstSelectedNotes;
        /// <summary>
        /// Count of note files found by GetTotalNotesCount. It is compared with
        /// clsGeneralOperation.maxNotesCount for free users.
        /// </summary>
        public int totalNotesCount;

        /// <summary>
        /// Set after the "No items found." toast so the toast shows once per run of empty results,
        /// not on every keystroke.
        /// </summary>
        private bool isFilteredDataEmpty;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            activity = Context as Android.App.Activity;
            // Flags the note list as stale so the first OnCreateView calls FetchNotesAsync.
            // CheckForNotes clears the flag when loading ends.
            HomePageActivity.instance.IfNotesListUpdated = true;
            instance = this;
            LstSelectedNotes = new List<ImagesFromMemory>();
            LstNotesPaths = new List<string>();
            LstOriginalNotesPaths = new List<string>();
            this.list = new List<ImagesFromMemory>();
            HasOptionsMenu = true;

            ap = new AppPrefrences(activity);
            // The layout starts in the mode chosen on the folder screen.
            if(AlbumFragmentNote.instance?.IfNotesAlbumsInList == true) {
                IfNotesInList = true;
            }
        }

        public override void OnResume()
        {
            // Banner visibility is set for this screen before the base call, and an interstitial
            // is requested after it.
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.NoteFragment);

            base.OnResume();

            ((HomePageActivity)mActivity).SetActionBarTitle(folderName);
            HomePageActivity.instance.objAdsManager.ShowInterstitialAds();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // The menu is rebuilt from scratch each time and inflated only when the folder has
            // notes, so an empty folder shows no edit or search items.
            menu.Clear();
            if(LstSelectedNotes != null && LstSelectedNotes.Count > 0) {
                inflater.Inflate(Resource.Menu.opacity_menu, menu);
            }
            base.OnCreateOptionsMenu(menu, inflater);
        }

        /// <summary>
        /// Sets the search icon, the edit item's title and visibility, and the bottom bar from the
        /// current state. Nothing changes when there are no notes, because then the menu holds no
        /// items.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            try {
                base.OnPrepareOptionsMenu(menu);
                mSearchAction = menu.FindItem(Resource.Id.action_search);
                if(LstSelectedNotes != null && LstSelectedNotes.Count > 0) {
                    // While search is open, the edit item and the whole bottom bar are hidden, so
                    // the filtered view cannot enter edit mode.
                    if(isSearchOpened) {
                        menu.FindItem(Resource.Id.action_edit).SetVisible(false);
                        if(mSearchAction != null) {
                            mSearchAction.SetIcon(Resource.Drawable.ic_cross);
                        }
                        bottombar_outer.Visibility = ViewStates.Gone;
                    } else {
                        if(mSearchAction != null) {
                            mSearchAction.SetIcon(Resource.Drawable.ic_search);
                        }
                        menu.FindItem(Resource.Id.action_edit).SetVisible(true);
                        bottombar_outer.Visibility = ViewStates.Visible;
                    }
                    // In edit mode the edit item reads "Done" and search is hidden. The item is
                    // also hidden while a folder picker or the no-folder panel is showing, so a
                    // pending copy or move is left through a folder tap or the back key.
                    if(isEditClicked) {
                        menu.FindItem(Resource.Id.action_edit).SetTitle("Done");
                        if(mSearchAction != null) {
                            mSearchAction.SetVisible(false);
                        }
                        if(IfNotesInList) {
                            if(relNoAlbumFound.Visibility == ViewStates.Visible || _listImageAlbumForMoveForListview.Visibility == ViewStates.Visible) {
                                menu.FindItem(Resource.Id.action_edit).SetVisible(false);
                            } else {
                                menu.FindItem(Resource.Id.action_edit).SetVisible(true);
                            }

                        } else {
                            if(relNoAlbumFound.Visibility == ViewStates.Visible || _listImageAlbumForMove.Visibility == ViewStates.Visible) {
                                menu.FindItem(Resource.Id.action_edit).SetVisible(false);
                            } else {
                                menu.FindItem(Resource.Id.action_edit).SetVisible(true);
                            }
                        }
                    } else {
                        menu.FindItem(Resource.Id.action_edit).SetTitle("Edit");
                        if(mSearchAction != null) {
                            mSearchAction.SetVisible(true);
                        }
                    }
                }
            } catch(Exception) { }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try {
                if(item.ItemId == Resource.Id.action_edit) {
                    // Entering edit mode clears the selection flags on the items and the adapter's
                    // selected indices. The edit-bar icons are greyed with #c7c9cb, the colour
                    // used when nothing is selected.
                    if(!isEditClicked) {
                        LstSelectedNotes.ForEach(a => a.IsImageSelected = false);
                        rel_Copy.Visibility = ViewStates.Visible;
                        rel_Delete.Visibility = ViewStates.Visible;
                        bottom_barEdit.Visibility = ViewStates.Visible;
                        bottom_bar.Visibility = ViewStates.Gone;
                        clsGeneralOperation.printErrorLog($"184 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnOptionsItemSelected), 192);
                        clsGeneralOperation.printErrorLog($"185 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnOptionsItemSelected), 193);
                        isEditClicked = true;
                        if(IfNotesInList) {
                            _adapterNotesWithList.selectedIndices.Clear();
                            _adapterNotesWithList.NotifyDataSetChanged();
                        } else {
                            _adapterNotesWithGrid.selectedIndices.Clear();
                            _adapterNotesWithGrid.NotifyDataSetChanged();
                        }
                        ChangeIconColor("#c7c9cb");
                    } else {
                        // Leaving edit mode through "Done" clears selection and brings back the
                        // normal bottom bar.
                        LstSelectedNotes.ForEach(a => a.IsImageSelected = false);
                        bottom_barEdit.Visibility = ViewStates.Gone;
                        bottom_bar.Visibility = ViewStates.Visible;
                        isEditClicked = false;
                        clsGeneralOperation.printErrorLog($"209 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnOptionsItemSelected), 218);
                        clsGeneralOperation.printErrorLog($"211 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnOptionsItemSelected), 219);
                        // Detaching and re-attaching the fragment tagged "NotesFragmentTag" reruns
                        // OnCreateView and OnViewCreated, which hides any folder picker and
                        // rebuilds the views.
                        var fragmentTag = mActivity.SupportFragmentManager.FindFragmentByTag("NotesFragmentTag");
                        var ft = mActivity.SupportFragmentManager.BeginTransaction();

                        if(IfNotesInList) {
                            if(isCopyClicked || isMoveClicked) {
                                _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;
                                _RVNotesListView.Visibility = ViewStates.Visible;
                                isCopyClicked = false;
                                isMoveClicked = false;
                                ft.Detach(fragmentTag);
                                ft.Attach(fragmentTag).Commit();
                            } else if(AlbumFragmentNote.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList().Count > 0) {
                                _adapterNotesWithList.RemoveSelectedIndices();
                                _adapterNotesWithList.NotifyDataSetChanged();
                            } else {
                                _adapterNotesWithList.RemoveSelectedIndices();
                                isCopyClicked = false;
                                isMoveClicked = false;
                                ft.Detach(fragmentTag);
                                ft.Attach(fragmentTag).Commit();
                            }

                        } else {
                            // In grid mode the selection is cleared before the branch, so every
                            // path below starts with no selected indices.
                            _adapterNotesWithGrid.RemoveSelectedIndices();
                            if(isCopyClicked || isMoveClicked) {
                                _listImageAlbumForMove.Visibility = ViewStates.Gone;
                                _RVNotesGridView.Visibility = ViewStates.Visible;
                                isCopyClicked = false;
                                isMoveClicked = false;
                                ft.Detach(fragmentTag);
                                ft.Attach(fragmentTag).Commit();
                            } else if(AlbumFragmentNote.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList().Count > 0) {
                                _adapterNotesWithGrid.RemoveSelectedIndices();
                                _adapterNotesWithGrid.NotifyDataSetChanged();
                            } else {
                                _adapterNotesWithGrid.RemoveSelectedIndices();
                                isCopyClicked = false;
                                isMoveClicked = false;
                                ft.Detach(fragmentTag);
                                ft.Attach(fragmentTag).Commit();
                            }
                        }
                    }
                    // Makes OnPrepareOptionsMenu run again so the item shows "Edit" or "Done" to
                    // match the new state.
                    mActivity.InvalidateOptionsMenu();
                    return true;
                } else if(item.ItemId == Resource.Id.action_search) {
                    HandleMenuSearch();
                    return true;
                } else {
                    return base.OnOptionsItemSelected(item);
                }
            } catch(Exception) {
                // A failure reports the item as not handled.
                return false;
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            // Closes an open search before the fragment leaves the screen, so the custom search
            // bar, the locked drawer and the hidden bottom bar do not carry over.
            if(mSearchAction != null && isSearchOpened) {
                HideKeyboard();
                HandleMenuSearch();
            }
        }

        private void HideKeyboard()
        {
            try {
                if(edtSeach != null) {
                    // Does nothing until a search has been opened once, since edtSeach is set only
                    // then.
                    var imm = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
                }

            } catch(Exception) { }
        }

        /// <summary>
        /// Toggles search. Opening it puts an EditText in the action bar, locks the drawer and
        /// hides the bottom bar. Closing it reverses each step and rebinds the full note list.
        /// </summary>
        private void HandleMenuSearch()
        {
            ActionBar actionBar = HomePageActivity.instance.SupportActionBar;
            // Closing search turns the home button and the drawer back on and shows the bottom
            // bar. The recycler gets a bottom margin equal to the action bar height so the bar
            // does not cover the last row.
            if(isSearchOpened) {
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(true);
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeUnlocked);
                bottombar_outer.Visibility = ViewStates.Visible;
                if(IfNotesInList) {
                    RelativeLayout.LayoutParams    rl = (RelativeLayout.LayoutParams)_RVNotesListView.LayoutParameters;
                    rl.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _RVNotesListView.RequestLayout();
                } else {
                    RelativeLayout.LayoutParams rl = (RelativeLayout.LayoutParams)_RVNotesGridView.LayoutParameters;
                    rl.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _RVNotesGridView.RequestLayout();
                }

                HideKeyboard();
                actionBar.SetDisplayShowCustomEnabled(false);
                actionBar.SetDisplayShowTitleEnabled(true);
                HomePageActivity.instance.SetActionBarTitle(folderName);
                HomePageActivity.instance.SetTitleFontSize(false);
                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_search));
                isSearchOpened = false;
                isFilteredDataEmpty = false;
                // The full list goes back into the adapter. In list mode, entries with no file
                // path are dropped first; the grid gets LstSelectedNotes as it is, padding
                // included.
                if(IfNotesInList) {
                    List<ImagesFromMemory> tempSource = new List<ImagesFromMemory>(LstSelectedNotes);
                    tempSource.RemoveAll(a => string.IsNullOrEmpty(a.SelectedFile));
                    _adapterNotesWithList.AddAll(tempSource);
                } else {
                    _adapterNotesWithGrid.AddAll(LstSelectedNotes);
                }
            } else {

                // Opening search hides the home button, locks the drawer closed and removes the
                // bottom margin, since the bottom bar is hidden.
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(false);
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
                bottombar_outer.Visibility = ViewStates.Gone;
                if(IfNotesInList) {
                    RelativeLayout.LayoutParams rl = (RelativeLayout.LayoutParams)_RVNotesListView.LayoutParameters;
                    rl.SetMargins(0, 0, 0, 0);
                    _RVNotesListView.RequestLayout();
                } else {
                    RelativeLayout.LayoutParams rl = (RelativeLayout.LayoutParams)_RVNotesGridView.LayoutParameters;
                    rl.SetMargins(0, 0, 0, 0);
                    _RVNotesGridView.RequestLayout();
                }
                actionBar.SetDisplayShowTitleEnabled(false);
                HomePageActivity.instance.SetActionBarTitle(string.Empty);
                actionBar.SetDisplayShowCustomEnabled(true);
                // The title is swapped for the searchbar layout, and edtSeach is taken from that
                // custom view.
                actionBar.SetCustomView(Resource.Layout.searchbar);
                edtSeach = (EditText)actionBar.CustomView.FindViewById(Resource.Id.txtSearch);
                edtSeach.SetTextColor(Android.Graphics.Color.White);
                edtSeach.SetHintTextColor(Android.Graphics.Color.ParseColor("#6894ec"));

                LstNotesContentForSearch = new List<string>();
                // Emptying sampleData makes the first keystroke take a fresh snapshot of
                // LstSelectedNotes.
                sampleData.Clear();
                // Only entries with a path and an existing file are read, which skips grid padding
                // and notes removed from disk.
                for(int i = 0; i < LstSelectedNotes.Count; i++) {
                    if(!string.IsNullOrEmpty(LstSelectedNotes[i].SelectedFile) && File.Exists(LstSelectedNotes[i].SelectedFile)) {
                        StreamReader sr = new StreamReader(LstSelectedNotes[i].SelectedFile, Encoding.UTF8);
                        string text = sr.ReadToEnd();
                        LstNotesContentForSearch.Add(text);
                    }
                }
                // The handlers are attached to the EditText of the custom view set just above. The
                // editor-action handler only hides the keyboard; filtering happens as the text
                // changes.
                edtSeach.TextChanged += EdtSeach_TextChanged;
                edtSeach.EditorAction += (object a, TextView.EditorActionEventArgs b) => {
                    var imm = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
                };
                edtSeach.RequestFocus();
                var InputMethodManager = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                InputMethodManager.ShowSoftInput(edtSeach, ShowFlags.Implicit);
                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_search));
                // The flag is set last, after the bar is built, and OnPrepareOptionsMenu then
                // shows the cross icon.
                isSearchOpened = true;
            }
            mActivity.InvalidateOptionsMenu();
        }

        private void EdtSeach_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Takes the snapshot once per search session, on the first change of text.
            if(sampleData.Count == 0) {
                sampleData.AddRange(LstSelectedNotes);
            }
            // During a copy or move the search filters target folders, case-insensitive, by a
            // substring of the name. The toast appears on every keystroke with no match.
            if(isCopyClicked || isMoveClicked) {
                filteredDataAlbum = listCopySource.Where(a => a.BucketDisplayName.ToLower().Contains(e.Text.ToString().ToLower())).ToList();
                _listAlbumForMoveAdapter.AddAll(filteredDataAlbum);
                if(filteredDataAlbum.Count == 0) {
                    var toast = Toast.MakeText(activity, "No items found.", ToastLength.Short);
                    toast.SetGravity(GravityFlags.Top | GravityFlags.CenterHorizontal, 0, HomePageActivity.instance.SupportActionBar.Height);
                    toast.Show();
                }
            } else {
                // Notes match by a case-insensitive substring of the decrypted copy's file name;
                // for example, "tr" matches "My_Trip.txt". Padding items have no path, so grid
                // results have no padding.
                filteredDataNotes = sampleData.Where(a => !string.IsNullOrEmpty(a.SelectedFile) && Path.GetFileName(a.SelectedFile).ToLower().Contains(e.Text.ToString().ToLower())).ToList();
                // The toast shows on the first empty result and again only after a non-empty
                // result has reset the flag.
                if(filteredDataNotes.Count == 0 && !isFilteredDataEmpty) {
                    isFilteredDataEmpty = true;
                    var toast = Toast.MakeText(activity, "No items found.", ToastLength.Short);
                    toast.SetGravity(GravityFlags.Top | GravityFlags.CenterHorizontal, 0, HomePageActivity.instance.SupportActionBar.Height);
                    toast.Show();
                } else if(filteredDataNotes.Count > 0) {
                    isFilteredDataEmpty = false;
                }
                if(IfNotesInList) {
                    _adapterNotesWithList.AddAll(filteredDataNotes);
                } else {
                    _adapterNotesWithGrid.AddAll(filteredDataNotes);
                }
            }
        }

        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            // mActivity gives access to the support fragment manager, the menu and the UI thread
            // throughout the class.
            mActivity = (Android.Support.V4.App.FragmentActivity)activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Clears any progress dialog left from the action that led to rebuilding this view.
            CustomProgressDialog.RemoveProgressDialog();
            // Arguments are read on every OnCreateView, so isNewFolder comes back from the bundle
            // each time the view is rebuilt; isFromEditNotes is what keeps the editor from opening
            // again.
            if(this.Arguments != null) {
                folderName = Arguments.GetString("albumname");
                isNewFolder = Arguments.GetBoolean("isNewFolder");
            }
            ((Android.Support.V7.App.AppCompatActivity)Activity).SupportActionBar.Show();

            // For a new folder the editor opens at once with an empty path, unless the free limit
            // is reached and no reward imports remain.
            if(isNewFolder && !isFromEditNotes) {
                GetTotalNotesCount();
                if(totalNotesCount >= clsGeneralOperation.maxNotesCount && AppPrefrences.RemainingRewardsToImport_Notes == 0) {
                    if(!isNewFolder) {
                        ShowUpgradeToProPopUp();
                    }
                } else {
                    HomePageActivity.instance.isMusicLibraryOpen = true;
                    Intent detailIntent = new Intent(activity, typeof(EditNotesActivity));
                    detailIntent.SetFlags(ActivityFlags.NoAnimation);
                    detailIntent.PutExtra("path", "");
                    this.StartActivity(detailIntent);
                }
                isNewFolder = false;
            }
            // Notes are loaded again only when another step has flagged the list as stale.
            // Otherwise Init binds the list already in memory.
            if(HomePageActivity.instance.IfNotesListUpdated) {
                FetchNotesAsync();
            }
            // Finds this folder in the folder screen's list. If it is missing, the counts are
            // refreshed and the lookup runs once more; currentFolderData can still end up null.
            this.currentFolderData = AlbumFragmentNote.instance.tempList.Where(a => a.BucketDisplayName == folderName).FirstOrDefault();
            if(this.currentFolderData == null) {
                AlbumFragmentNote.instance.RefreshAlbumListCount();
                this.currentFolderData = AlbumFragmentNote.instance.tempList.Where(a => a.BucketDisplayName == folderName).FirstOrDefault();
            }

            View v;
            // Grid and list use different layouts. Each has its own bottom bars, and the
            // notesStyle icon shows the current mode.
            if(!IfNotesInList) {
                v = inflater.Inflate(Resource.Layout.fragment_notes, container, false);
                bottom_barEdit = v.FindViewById<RelativeLayout>(Resource.Id.bottom_barEdit);
                bottom_bar = v.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);
                bottom_barEdit.Visibility = ViewStates.Gone;
                clsGeneralOperation.printErrorLog($"541 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnCreateView), 554);
                notesStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.notesStyle);
                notesStyle.SetBackgroundResource(Resource.Drawable.grid_image);
                // Checking HasOnClickListeners keeps a second handler off a view that already has
                // one.
                if(!notesStyle.HasOnClickListeners) {
                    notesStyle.Click += new EventHandler(ChangeImageDisplay);
                }
            } else {
                v = inflater.Inflate(Resource.Layout.fragment_notes_list, container, false);
                bottom_barEdit = v.FindViewById<RelativeLayout>(Resource.Id.bottom_barEdit);
                bottom_bar = v.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);
                bottom_barEdit.Visibility = ViewStates.Gone;
                clsGeneralOperation.printErrorLog($"554 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnCreateView), 567);
                notesStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.notesStyle);
                notesStyle.SetBackgroundResource(Resource.Drawable.list_image);
                if(!notesStyle.HasOnClickListeners) {
                    notesStyle.Click += new EventHandler(ChangeImageDisplay);
                }
                ImageView back = v.FindViewById<ImageView>(Resource.Id.imgBackNote);
                back.SetBackgroundResource(Resource.Drawable.back_ico);
            }

            // The add-folder bar stays hidden until a copy or move shows the folder picker.
            bottom_barAddFolder = v.FindViewById<RelativeLayout>(Resource.Id.bottom_barAddFolder);
            bottom_barAddFolder.Visibility = ViewStates.Gone;
            bottombar_outer = v.FindViewById<RelativeLayout>(Resource.Id.bottombar_outer);
            ImageView addFolder = v.FindViewById<ImageView>(Resource.Id.imgBackAddFolder);
            addFolder.Click += AddFolder_Click;

            //noAlbum
            this.relNoAlbumFound = v.FindViewById<RelativeLayout>(Resource.Id.relNoAlbumFound);
            // When there is no other folder to copy or move to, tapping this panel opens the
            // new-folder dialog.
            if(!relNoAlbumFound.HasOnClickListeners) {
                relNoAlbumFound.Click += AddFolder_Click;
            }

            // The add button in the normal bottom bar starts a new note through the permission
            // check in OnAddNotesClicked.
            ImageView addImages = bottom_bar.FindViewById<ImageView>(Resource.Id.shareBack);
            addImages.SetBackgroundResource(Resource.Drawable.add_album_notes_button);
            if(!addImages.HasOnClickListeners) {
                addImages.Click += new EventHandler(OnAddNotesClicked);
            }
            // Edit-bar buttons for copy, delete, move and export, each acting on
            // GetSelectedImagesPath.
            rel_Copy = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.copyOpt);
            if(!rel_Copy.HasOnClickListeners) {
                rel_Copy.Click += new EventHandler(Rel_Copy_Click);
            }
            rel_Delete = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.deleteOpts);
            if(!rel_Delete.HasOnClickListeners) {
                rel_Delete.Click += new EventHandler(Rel_Delete_Click);
            }
            rel_Move = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.moveOpts);
            if(!rel_Move.HasOnClickListeners) {
                rel_Move.Click += new EventHandler(Rel_Move_Click);
            }
            rel_Export = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.exportOpt);
            if(!rel_Export.HasOnClickListeners) {
                rel_Export.Click += new EventHandler(Rel_Export_Click);
            }

            // A fresh search snapshot comes with each new view.
            sampleData = new List<ImagesFromMemory>();
            return v;
        }

        /// <summary>
        /// Opens a dialog that creates a folder under the notes root and adds it to the copy or
        /// move target list. The dialog shows only when none is open and storage is not low.
        /// </summary>
        private void AddFolder_Click(object sender, EventArgs e)
        {
            if(!isPopupDisplayed) {
                if(!clsGeneralOperation.IsLowStorageSpace) {
                    _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                    View alertDialogView = _inflater.Inflate(Resource.Layout.addfolder_popup, null);
                    builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
                    builder.SetView(alertDialogView);
                    builder.SetCanceledOnTouchOutside(false);
                    // The dialog keeps the keyboard up, ignores taps outside it and fills the
                    // screen on a transparent background.
                    builder.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);

                    Button btnOK = alertDialogView.FindViewById<Button>(Resource.Id.btnOK);
                    Button btnCancel = alertDialogView.FindViewById<Button>(Resource.Id.btnCancel);
                    EditText txtFldNm = alertDialogView.FindViewById<EditText>(Resource.Id.txtfldName);
                    isPopupDisplayed = true;
                    ImageView delete = alertDialogView.FindViewById<ImageView>(Resource.Id.imgBack);
                    delete.SetBackgroundResource(Resource.Drawable.create_button_ico);
                    builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    // Cancelling the dialog frees the guard and clears the selection flags on the
                    // notes.
                    builder.CancelEvent += (a, b) => {
                        isPopupDisplayed = false;
                        LstSelectedNotes.ForEach(c => c.IsImageSelected = false);
                    };
                    // OK starts pale and silent and turns bright with click sound only once the
                    // name has text.
                    btnOK.Background.Mutate().SetColorFilter(Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                    btnOK.SoundEffectsEnabled = false;
                    // The name is capped at 25 characters by dropping the last one; a 26th
                    // character typed is removed and the cursor moves to 25. Input made only of
                    // whitespace is cleared.
                    txtFldNm.TextChanged += (object s, Android.Text.TextChangedEventArgs ev) => {
                        try {
                            if(txtFldNm.Text.Length > 25) {
                                txtFldNm.Text = txtFldNm.Text.Remove(txtFldNm.Text.Length - 1);
                                txtFldNm.SetSelection(25);
                            }

                            if(txtFldNm.Text.Length > 0 && string.IsNullOrWhiteSpace(txtFldNm.Text) && string.IsNullOrWhiteSpace(ev.Text.ToString())) {
                                txtFldNm.Text = string.Empty;
                            }

                            if(!string.IsNullOrEmpty(txtFldNm.Text)) {
                                btnOK.SoundEffectsEnabled = true;
                                btnOK.Background.Mutate().SetColorFilter(Color.ParseColor("#42b72a"), PorterDuff.Mode.SrcIn);
                            } else {
                                btnOK.SoundEffectsEnabled = false;
                                btnOK.Background.Mutate().SetColorFilter(Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                            }
                        } catch(Exception) { }
                    };

                    // OK does nothing with an empty name. Otherwise the name is checked against
                    // existing folders, trimmed and compared case-insensitively, so "Work" is
                    // refused when "work" exists.
                    btnOK.Click += (a, b) => {
                        if(!string.IsNullOrEmpty(txtFldNm.Text)) {
                            string destpath = HomePageActivity.instance.RootPath;
                            string sourcePath = string.Empty;
                            string NotesDir = Path.Combine(destpath, clsGeneralOperation.notesRootDirName);//root dir of notes
                            DirectoryInfo dirNotes = new DirectoryInfo(NotesDir);
                            DirectoryInfo dir = dirNotes.EnumerateDirectories().Where(n => n.Name.ToLower() == txtFldNm.Text.Trim().ToLower()).FirstOrDefault();
                            if(dir == null) {
                                if(txtFldNm.Text.Length > 25) {
                                    Toast.MakeText(activity, "only 25 characters allowed.", ToastLength.Short).Show();
                                    return;
                                } else if(System.Text.RegularExpressions.Regex.IsMatch(txtFldNm.Text, @"[^A-Za-z0-9\s]")) {
                                    Toast.MakeText(activity, "No special characters allowed.", ToastLength.Short).Show();
                                    return;
                                } else {
                                    // The folder is created with the trimmed name.
                                    Directory.CreateDirectory(Path.Combine(NotesDir, txtFldNm.Text.Trim()));
                                    // The new entry's name is taken from the most recently
                                    // modified entry in the notes root, which is expected to be
                                    // the folder just created.
                                    Java.IO.File f = new Java.IO.File(NotesDir);
                                    Java.IO.File[] files = f.ListFiles();

                                    AlbumsFromMemory album = new AlbumsFromMemory() {
                                        BucketDisplayName = files.ToList().OrderByDescending(o => o.LastModified()).Select(p => p.Name).FirstOrDefault(),
                                        IsImageAlbumSelected = false,
                                        lstImagesOfBucket = new List<ImagesFromMemory>()
                                    };
                                    // The new folder joins the target list, the picker adapter is
                                    // rebuilt over that list, and the picker replaces the notes
                                    // view and the no-folder panel.
                                    listCopySource.Add(album);
                                    _albumadapter = new NotesAlbumWithGridAdapter(activity);
                                    IListener albumlistener = new NotesAlbumRecyclerActivityListner();
                                    _listAlbumForMoveAdapter = new NotesAlbumWithListAdapter(activity, albumlistener, listCopySource);
                                    if(IfNotesInList) {
                                        _RVNotesListView.Visibility = ViewStates.Gone;
                                        relNoAlbumFound.Visibility = ViewStates.Gone;
                                        _listImageAlbumForMoveForListview.Visibility = ViewStates.Visible;
                                        _listImageAlbumForMoveForListview.SetAdapter(_listAlbumForMoveAdapter);
                                    } else {
                                        _RVNotesGridView.Visibility = ViewStates.Gone;
                                        relNoAlbumFound.Visibility = ViewStates.Gone;
                                        _listImageAlbumForMove.Visibility = ViewStates.Visible;
                                        _listImageAlbumForMove.SetAdapter(_listAlbumForMoveAdapter);
                                    }
                                    _albumadapter.AddAll(listCopySource);
                                    // The folder is also added to the folder screen's list, so
                                    // later lookups by name find it.
                                    AlbumFragmentNote.instance.tempList.Add(album);
                                    builder.Dismiss();
                                }
                            } else {
                                Toast.MakeText(activity, "Folder already exists.", ToastLength.Long).Show();
                            }
                        }
                        isPopupDisplayed = false;
                    };
                    btnCancel.Click += (a, b) => {
                        builder.Dismiss();
                        isPopupDisplayed = false;
                    };
                    builder.Show();
                } else {
                    // With low storage, only a toast is shown.
                    Toast.MakeText(mActivity, GetString(Resource.String.noSpaceToPerform), ToastLength.Short).Show();
                }
            }
        }

        public override void OnDetach()
        {
            // The keyboard is hidden and the action bar goes back to its plain title. The static
            // isSearchOpened is reset so the next instance starts with search closed.
            if(edtSeach != null) {
                HideKeyboard();
            }
            ActionBar actionBar = HomePageActivity.instance.SupportActionBar;
            actionBar.SetDisplayShowCustomEnabled(false);
            actionBar.SetDisplayShowTitleEnabled(true);
            isSearchOpened = false;
            base.OnDetach();
            HomePageActivity.recentClosedFragment = ShowAdsLocation.NoteFragment;
        }

        /// <summary>
        /// Exports the selected notes into a folder under the public Documents directory, creating
        /// it when needed. Nothing happens when nothing is selected.
        /// </summary>
        private async void Rel_Export_Click(object sender, EventArgs e)
        {
            try {
                List<string> selectedFiles = GetSelectedImagesPath();
                if(selectedFiles.Count > 0) {
                    if(!clsGeneralOperation.IsLowStorageSpace) {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Exporting...", false);
                        string destPath = Android.OS.Environment
                                            .GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).Path;
                        string sourcePath = HomePageActivity.instance.RootPathNotesFolder;
                        destPath = Path.Combine(destPath, clsGeneralOperation.exportDirectoryName);

                        DirectoryInfo dest = new DirectoryInfo(destPath);

                        if(!dest.Exists) {
                            Directory.CreateDirectory(destPath); // THIS CREATES A FOLDER
                        }

                        // The export runs on a pool thread while the progress dialog stays up. The
                        // toast counts selected files, not files that succeeded.
                        await Task.Run(() => {
                            EditFunctions ef = new EditFunctions(activity);
                            ef.ExportToGallery(selectedFiles, sourcePath, destPath);
                        });
                        CustomProgressDialog.RemoveProgressDialog();
                        if(selectedFiles.Count == 1) {
                            Toast.MakeText(activity, "1 Note Exported To Documents", ToastLength.Short).Show();
                        } else {
                            Toast.MakeText(activity, selectedFiles.Count + " Notes Exported To Documents", ToastLength.Short).Show();
                        }
                    } else {
                        Toast.MakeText(mActivity, GetString(Resource.String.noSpaceToPerform), ToastLength.Short).Show();
                    }
                }
            } catch(Exception) {
                CustomProgressDialog.RemoveProgressDialog();
                Toast.MakeText(activity, "Could not perform operation. Please try again later.", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Starts a move: shows the other folders in place of the notes and waits for a folder tap,
        /// handled in _gridAlbums_ItemClick. A second tap while a move is pending does nothing.
        /// </summary>
        private void Rel_Move_Click(object sender, EventArgs e)
        {
            if(isMoveClicked) {
                return;
            }
            // Search is closed first so the adapter shows the full list again and the selected
            // indices map to the right notes.
            if(isSearchOpened) {
                HandleMenuSearch();
            }
            List<string> selectedFiles = GetSelectedImagesPath();
            // Targets are every folder except the current one, and listCopySource is refilled from
            // scratch each time.
            List<AlbumsFromMemory> tmpList = AlbumFragmentNote.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList();
            if(listCopySource == null) {
                listCopySource = new List<AlbumsFromMemory>();
            } else {
                listCopySource.Clear();
            }

            // With nothing selected the screen stays as it is.
            if(selectedFiles.Count > 0) {
                isMoveClicked = true;
                ChangeIconColor("#c7c9cb");
                bottom_bar.Visibility = ViewStates.Gone;
                bottom_barEdit.Visibility = ViewStates.Gone;
                bottom_barAddFolder.Visibility = ViewStates.Visible;
                Task.Delay(100);
                clsGeneralOperation.printErrorLog($"851 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(Rel_Move_Click), 898);
                clsGeneralOperation.printErrorLog($"854 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(Rel_Move_Click), 899);
                // The title names the pending action in the singular or plural.
                if(selectedFiles.Count == 1) {
                    HomePageActivity.instance.SetActionBarTitle("Move Note");
                } else if(selectedFiles.Count > 1) {
                    HomePageActivity.instance.SetActionBarTitle("Move Notes");
                }
                // With no other folder the no-folder panel replaces the notes view, and tapping it
                // creates one.
                if(IfNotesInList) {
                    if(tmpList.Count == 0) {
                        relNoAlbumFound.Visibility = ViewStates.Visible;
                        _RVNotesListView.Visibility = ViewStates.Gone;
                    } else {
                        listCopySource.AddRange(tmpList);
                        _RVNotesListView.Visibility = ViewStates.Gone;
                        _listImageAlbumForMoveForListview.Visibility = ViewStates.Visible;
                        _listAlbumForMoveAdapter.AddAll(listCopySource);
                    }
                } else {
                    if(tmpList.Count == 0) {
                        relNoAlbumFound.Visibility = ViewStates.Visible;
                        _RVNotesGridView.Visibility = ViewStates.Gone;
                    } else {
                        listCopySource.AddRange(tmpList);
                        _RVNotesGridView.Visibility = ViewStates.Gone;
                        _listImageAlbumForMove.Visibility = ViewStates.Visible;
                        _listAlbumForMoveAdapter.AddAll(listCopySource);
                    }
                }
                mActivity.InvalidateOptionsMenu();
            }
        }

        /// <summary>
        /// Same flow as Rel_Move_Click for a copy, with one more check: copying is refused when
        /// storage is low.
        /// </summary>
        private void Rel_Copy_Click(object sender, EventArgs e)
        {
            if(isCopyClicked) {
                return;
            }
            if(isSearchOpened) {
                HandleMenuSearch();
            }
            List<string> selectedFiles = GetSelectedImagesPath();
            List<AlbumsFromMemory> tmpList = AlbumFragmentNote.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList();
            if(listCopySource == null) {
                listCopySource = new List<AlbumsFromMemory>();
            } else {
                listCopySource.Clear();
            }

            if(selectedFiles.Count > 0) {
                if(!clsGeneralOperation.IsLowStorageSpace) {
                    isCopyClicked = true;
                    ChangeIconColor("#c7c9cb");
                    bottom_bar.Visibility = ViewStates.Gone;
                    bottom_barEdit.Visibility = ViewStates.Gone;
                    bottom_barAddFolder.Visibility = ViewStates.Visible;
                    Task.Delay(100);
                    clsGeneralOperation.printErrorLog($"917 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(Rel_Copy_Click), 970);
                    clsGeneralOperation.printErrorLog($"921 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(Rel_Copy_Click), 971);
                    if(selectedFiles.Count == 1) {
                        HomePageActivity.instance.SetActionBarTitle("Copy Note");
                    } else if(selectedFiles.Count > 1) {
                        HomePageActivity.instance.SetActionBarTitle("Copy Notes");
                    }
                    if(IfNotesInList) {
                        if(tmpList.Count == 0) {
                            relNoAlbumFound.Visibility = ViewStates.Visible;
                            _RVNotesListView.Visibility = ViewStates.Gone;
                        } else {
                            listCopySource.AddRange(tmpList);
                            _RVNotesListView.Visibility = ViewStates.Gone;
                            _listImageAlbumForMoveForListview.Visibility = ViewStates.Visible;
                            _listAlbumForMoveAdapter.AddAll(listCopySource);
                        }
                    } else {
                        if(tmpList.Count == 0) {
                            relNoAlbumFound.Visibility = ViewStates.Visible;
                            _RVNotesGridView.Visibility = ViewStates.Gone;
                        } else {
                            listCopySource.AddRange(tmpList);
                            _RVNotesGridView.Visibility = ViewStates.Gone;
                            _listImageAlbumForMove.Visibility = ViewStates.Visible;
                            _listAlbumForMoveAdapter.AddAll(listCopySource);
                        }
                    }
                    mActivity.InvalidateOptionsMenu();
                } else {
                    Toast.MakeText(mActivity, GetString(Resource.String.noSpaceToPerform), ToastLength.Short).Show();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation and then deletes the selected notes. The add-folder popup layout
        /// is reused, with its text field hidden.
        /// </summary>
        private void Rel_Delete_Click(object sender, EventArgs e)
        {
            List<string> selectedFiles = GetSelectedImagesPath();
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            View alertDialogView = _inflater.Inflate(Resource.Layout.addfolder_popup, null);

            var builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
            builder.SetView(alertDialogView);
            builder.SetCanceledOnTouchOutside(false);
            TextView yesnoText = alertDialogView.FindViewById<TextView>(Resource.Id.yesnoText);
            Button btnOK = alertDialogView.FindViewById<Button>(Resource.Id.btnOK);
            Button btnCancel = alertDialogView.FindViewById<Button>(Resource.Id.btnCancel);
            EditText txtFldNm = alertDialogView.FindViewById<EditText>(Resource.Id.txtfldName);
            ImageView delete = alertDialogView.FindViewById<ImageView>(Resource.Id.imgBack);
            builder.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            txtFldNm.Visibility = ViewStates.Gone;
            // The prompt is singular for one note and gives the count otherwise, for example
            // "Delete 3 Notes?".
            if(selectedFiles.Count == 1) {
                yesnoText.Text = "Delete This Note?";
            } else {
                yesnoText.Text = "Delete " + selectedFiles.Count + " Notes?";
            }
            btnOK.Text = "Delete";
            btnCancel.Text = "Cancel";
            delete.SetBackgroundResource(Resource.Drawable.action_delete_ico);
            btnCancel.Click += (a, b) => {
                builder.Dismiss();
            };
            // After deleting, the edit-bar icons are greyed because the selection is gone.
            btnOK.Click += (a, b) => {
                DeleteFolder(selectedFiles);
                ChangeIconColor("#c7c9cb");
                builder.Dismiss();
            };
            // The dialog is built either way but shown only when something is selected.
            if(selectedFiles.Count > 0) {
                builder.Show();
            }
        }

        /// <summary>
        /// For each path, deletes the decrypted copy and the file of the same name in "original",
        /// then removes the note from list and rebinds the view. Any exception ends the loop with
        /// no message.
        /// </summary>
        private void DeleteFolder(List<string> fileNames)
        {
            try {
                string destpath = HomePageActivity.instance.RootPathNotesFolder;
                Java.IO.File f1 = new Java.IO.File(Path.Combine(destpath, "original"));//original folder files
                // The "original" folder is listed once before the loop, and each deletion finds
                // its original by exact file name in that listing.
                Java.IO.File[] files1 = f1.ListFiles();

                foreach(var file in fileNames) {
                    string fileName = Path.GetFileName(file);
                    if(File.Exists(file)) {
                        File.Delete(file);
                    }
                    var fileOriginalPath = files1.Where(p => p.Name == fileName).Select(a => a.Path).FirstOrDefault();
                    if(File.Exists(fileOriginalPath)) {
                        File.Delete(fileOriginalPath);
                    }

                    // The in-memory note is matched by exact path, the same path
                    // GetSelectedImagesPath returned.
                    var tmpItem = list.Where(a => a.SelectedFile == file).FirstOrDefault();
                    list.Remove(tmpItem);
                    // When the last note goes, the list is flagged stale and edit mode ends, so
                    // the rebuild reloads from disk and shows the empty placeholder.
                    if(list.Count == 0) {
                        HomePageActivity.instance.IfNotesListUpdated = true;
                        isEditClicked = false;
                        bottom_bar.Visibility = ViewStates.Visible;
                        bottom_barEdit.Visibility = ViewStates.Gone;
                        clsGeneralOperation.printErrorLog($"1031 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(DeleteFolder), 1089);
                        clsGeneralOperation.printErrorLog($"1035 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(DeleteFolder), 1090);
                    }
                    // The display order is rebuilt after every single deletion; deleting three
                    // notes re-sorts and rebinds three times.
                    LstSelectedNotes = SelectedAlbumPhotos(list);
                    // An empty result rebuilds the fragment by detach and attach. Otherwise the
                    // current adapter drops its selection and gets the new order.
                    if(LstSelectedNotes.Count == 0) {
                        var fragmentTag = mActivity.SupportFragmentManager.FindFragmentByTag("NotesFragmentTag");
                        var ft = mActivity.SupportFragmentManager.BeginTransaction();
                        ft.Detach(fragmentTag);
                        ft.Attach(fragmentTag).Commit();
                    } else if(IfNotesInList) {
                        _adapterNotesWithList.RemoveSelectedIndices();
                        _adapterNotesWithList.AddAll(LstSelectedNotes);
                        _adapterNotesWithList.NotifyDataSetChanged();
                    } else {
                        _adapterNotesWithGrid.RemoveSelectedIndices();
                        _adapterNotesWithGrid.AddAll(LstSelectedNotes);
                        _adapterNotesWithGrid.NotifyDataSetChanged();
                    }
                }
                f1.Dispose();
                files1.ToList().ForEach(p => p.Dispose());
                // The total is counted again after deletion, and the folder screen's
                // NeedToUpdateNotesList flag is set.
                GetTotalNotesCount();
                AlbumFragmentNote.instance.NeedToUpdateNotesList = true;
            } catch(Exception) { }
        }
        private void OnAddNotesClicked(object sender, EventArgs e)
        {
            try {
                // Get the already ganted permission to write external storage 
                Permission writeExternalStoragePermissionResult =
                    ContextCompat.CheckSelfPermission(activity, Manifest.Permission.WriteExternalStorage);
                // With write access granted and storage not low, the editor opens for a new note,
                // subject to the limit check in OpenEditNotesActivity.
                if(writeExternalStoragePermissionResult == Permission.Granted) {
                    if(!clsGeneralOperation.IsLowStorageSpace) {
                        OpenEditNotesActivity();
                    } else {
                        Toast.MakeText(mActivity, GetString(Resource.String.noSpaceToPerform), ToastLength.Short).Show();
                    }
                } else {

                    // Without permission, tablets ask through HomePageActivity. Phones show a
                    // PermissionFragment in fragmentTwo on the back stack, asking for read and
                    // write access. Both paths use request code 106.
                    if(MainActivity.IsTablet) {
                        string[] permissions = { Manifest.Permission.WriteExternalStorage };
                        int requestCode = 106;
                        bool showRationale = true;
                        HomePageActivity.instance.bthUpgradeNowClick(permissions, requestCode, showRationale);
                    } else {
                        PermissionFragment permissionFragment = new PermissionFragment();
                        Bundle arguments = new Bundle();

                        arguments.PutStringArray("permissions",
                            new[] { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage });
                        // You can get all the requested permissions at a time and wait for user response for all
                        arguments.PutInt("requestcode", 106); // Custom user value
                        arguments.PutBoolean("showRationale", true);
                        permissionFragment.Arguments = arguments;
                        FragmentTransaction fragmentTransaction = mActivity.SupportFragmentManager.BeginTransaction();
                        fragmentTransaction.Replace(Resource.Id.fragmentTwo, permissionFragment)
                            .AddToBackStack(null)
                            .Commit();
                    }
                }
            } catch(Exception) { }
        }

        /// <summary>
        /// Opens the editor for a new note, an empty "path" extra. Users without a restored
        /// purchase are first checked against the free limit.
        /// </summary>
        public void OpenEditNotesActivity()
        {
            try {
                if(!AppPrefrences.IsInAppProductRestored) {
                    // Counts the files in the "original" subfolder of every folder under the notes
                    // root; folders without one give null and add nothing.
                    string path = Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.notesRootDirName);
                    Java.IO.File f = new Java.IO.File(path);
                    Java.IO.File[] files = f.ListFiles();
                    var totalCount = 0;
                    for(int i = 0; i < files.Count(); i++) {
                        string notesFilelevel = Path.Combine(path, files[i].Name);
                        string originalDir = Path.Combine(notesFilelevel, "original");//original folder files
                        Java.IO.File f1 = new Java.IO.File(originalDir);
                        Java.IO.File[] files1 = f1.ListFiles();
                        if(files1 != null) {
                            totalCount += files1.Count();
                        }
                    }
                    f.Dispose();
                    // Opening is allowed below the limit or while reward imports remain. If
                    // maxNotesCount were 20 and 20 originals existed with no rewards, the upgrade
                    // popup would show instead.
                    if(totalCount < clsGeneralOperation.maxNotesCount || AppPrefrences.RemainingRewardsToImport_Notes > 0) {
                        // The local function does the same as the branch for restored purchases
                        // below.
                        void ABC()
                        {
                            HomePageActivity.instance.isMusicLibraryOpen = true;
                            Intent detailIntent = new Intent(activity, typeof(EditNotesActivity));
                            detailIntent.SetFlags(ActivityFlags.NoAnimation);
                            detailIntent.PutExtra("path", "");
                            this.StartActivity(detailIntent);
                        }

                        ABC();
                    } else {
                        ShowUpgradeToProPopUp();
                    }
                } else {
                    HomePageActivity.instance.isMusicLibraryOpen = true;
                    Intent detailIntent = new Intent(activity, typeof(EditNotesActivity));
                    detailIntent.SetFlags(ActivityFlags.NoAnimation);
                    detailIntent.PutExtra("path", "");
                    this.StartActivity(detailIntent);
                }
            } catch(Exception) { }
        }

        public override void OnStart()
        {
            base.OnStart();
            // After returning from the editor, the notes are reloaded on the UI thread and the
            // menu is refreshed for the new count.
            if(isFromEditNotes) {
                CheckForNotes();
                mActivity.InvalidateOptionsMenu();
            }
        }

        /// <summary>
        /// Shows the upgrade dialog. Its text depends on whether ads are removed or enabled, and
        /// the dialog records that it was shown and from where.
        /// </summary>
        private void ShowUpgradeToProPopUp()
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            View alertDialogView = _inflater.Inflate(Resource.Layout.popup_upgradeimagescount, null);
            var builder1 = new Android.Support.V7.App.AlertDialog.Builder(activity, Resource.Style.Dialog4).Create();
            builder1.SetView(alertDialogView);
            builder1.SetCanceledOnTouchOutside(true);
            builder1.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            builder1.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            builder1.Window.RequestFeature(WindowFeatures.NoTitle);
            Button upgrade = alertDialogView.FindViewById<Button>(Resource.Id.btnUpgradePro);
            // Upgrade closes the dialog and opens the upgrade screen; "maybe later" only closes
            // it.
            upgrade.Click += delegate {
                builder1.Dismiss();
                HomePageActivity.instance.ShowUpgradeProScreen();
            };
            TextView btnMaybeLater = alertDialogView.FindViewById<TextView>(Resource.Id.txtMaybeLater);
            btnMaybeLater.Click += delegate {
                builder1.Dismiss();
            };
            TextView tvFreeUpgradeText = alertDialogView.FindViewById<TextView>(Resource.Id.txtUpgradeText);
            // Removed ads and no enabled ads both show field_text; field_text2 appears only when
            // banner or interstitial ads are enabled.
            if(AppPrefrences.IsRemoveAds) {
                tvFreeUpgradeText.Text = Resources.GetString(Resource.String.field_text);
            } else if(AppPrefrences.ads_is_enable_banner || AppPrefrences.ads_is_enable_interstitial) {
                tvFreeUpgradeText.Text = Resources.GetString(Resource.String.field_text2);
            } else {
                tvFreeUpgradeText.Text = Resources.GetString(Resource.String.field_text);
            }
            builder1.Show();
            AppPrefrences.IsUpgradeNowPopupShown = true;
            AdsManager.UpgradeNowPopupShownLocation = ShowAdsLocation.NoteFragment;
        }

        /// <summary>
        /// Runs CheckForNotes on a pool thread, since it reads files and writes disk. CheckForNotes
        /// marshals its own view updates; the continuation then removes the progress dialog and
        /// refreshes the menu on the UI thread.
        /// </summary>
        private async void FetchNotesAsync()
        {
            await Task.Run(() => {
                CheckForNotes();
            }).ContinueWith((Task Result) => {
                Activity.RunOnUiThread(() => {
                    CustomProgressDialog.RemoveProgressDialog();
                    mActivity.InvalidateOptionsMenu();
                });
            });
        }

        /// <summary>
        /// Reloads this folder's notes from disk, rebuilds the display order and binds it, keeping
        /// selected indices when in edit mode. It can run on a pool thread, so every view change
        /// goes through RunOnUiThread.
        /// </summary>
        private void CheckForNotes()
        {
            var destPath = HomePageActivity.instance.RootPathNotesFolder;
            Java.IO.File f = new Java.IO.File(Path.Combine(destPath, "original"));//original folder files
            Java.IO.File[] LstOriginalFiles = f.ListFiles();

            // .tempOriginal is deleted and recreated on each load, so it holds only copies made by
            // this run.
            DirectoryInfo dir1 = new DirectoryInfo(Path.Combine(destPath, ".tempOriginal"));
            if(dir1.Exists) {
                Directory.Delete(Path.Combine(destPath, ".tempOriginal"), true);
            }
            Directory.CreateDirectory(Path.Combine(destPath, ".tempOriginal"));

            // The list is rebuilt from scratch; a folder with no "original" subfolder leaves it
            // empty.
            list.Clear();
            if(LstOriginalFiles != null) {
                for(var i = 0; i < LstOriginalFiles.Length; i++) {
                    try {
                        // Each file in "original" is passed to ed.decryptImages with the
                        // ".tempOriginal" target, and the note's path points to the file of the
                        // same name there.
                        HomePageActivity.instance.ed.decryptImages(LstOriginalFiles[i].Path, destPath, ".tempOriginal");
                        var name_ = LstOriginalFiles[i].Name.Split('_').LastOrDefault();
                        string selectedFileThumbPath = Path.Combine((Path.Combine(destPath, ".tempOriginal")), LstOriginalFiles[i].Name);
                        var getFileSize = LstOriginalFiles.Where(p => p.Name == LstOriginalFiles[i].Name).FirstOrDefault();
                        string finalSize = string.Empty;
                        if(getFileSize != null) {
                            // Length() is in bytes and scaled by powers of 1024 with "##.##",
                            // which drops trailing and leading zeros: 1536 bytes give "1.5 KB ",
                            // 2048 give "2 KB ", and an empty file gives " B ".
                            long filesizeInKb = getFileSize.Length();
                            if(filesizeInKb >= 1073741824) {
                                finalSize = string.Format("{0:##.##}", ((double)filesizeInKb / 1073741824)) + " GB ";
                            } else if(filesizeInKb >= 1048576) {
                                finalSize = string.Format("{0:##.##}", ((double)filesizeInKb / 1048576)) + " MB ";
                            } else if(filesizeInKb >= 1024) {
                                finalSize = string.Format("{0:##.##}", ((double)filesizeInKb / 1024)) + " KB ";
                            } else {
                                finalSize = string.Format("{0:##.##}", ((double)filesizeInKb)) + " B ";
                            }
                        }
                        // LastModified is milliseconds since the Unix epoch and is added to the
                        // 1970 start date.
                        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(Convert.ToDouble(LstOriginalFiles[i].LastModified()));
                        list.Add(new ImagesFromMemory
                        {
                            SelectedFile = selectedFileThumbPath,
                            ImageDate = dt,
                            FileSize = finalSize
                        });
                    } catch(Exception) { }
                }
                LstOriginalFiles.ToList().ForEach(p => p.Dispose());
            }
            if(f != null) {
                f.Dispose();
            }

            // Builds the order for the current layout and fills LstNotesPaths and
            // LstOriginalNotesPaths.
            List<ImagesFromMemory> sortedList = SelectedAlbumPhotos(list);
            clsGeneralOperation.printErrorLog("================ Notes sortedList count : " + sortedList.Count, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(CheckForNotes), 1357);
            #region for selecting images when moving to albums
            // In edit mode the indices the adapter still holds are marked selected again in the
            // new order, and the icons turn dark when any exist. Without notes the indices are
            // ignored.
            if(isEditClicked) {
                List<int> selectedList = new List<int>();
                if(IfNotesInList) {
                    if(_adapterNotesWithList != null) {
                        selectedList = _adapterNotesWithList.getSelectedIndices();
                    }
                } else {
                    if(_adapterNotesWithGrid != null) {
                        selectedList = _adapterNotesWithGrid.getSelectedIndices();
                    }
                }
                clsGeneralOperation.printErrorLog("================ Notes selectedList count : " + selectedList.Count, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(CheckForNotes), 1371);
                foreach(var item in selectedList) {
                    if(sortedList.Count > 0) {
                        var tmpItem = sortedList.ElementAt(item);
                        tmpItem.IsImageSelected = true;
                    }
                }
                if(selectedList.Count > 0) {
                    mActivity.RunOnUiThread(() => {
                        ChangeIconColor("#616469");
                    });
                }
            }
            #endregion
            clsGeneralOperation.printErrorLog("================ Before Notes LstSelectedNotes count : " + sortedList.Count, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(CheckForNotes), 1386);
            // The new order replaces LstSelectedNotes before binding, so adapter positions and
            // later index lookups use the same list.
            LstSelectedNotes = sortedList;
            clsGeneralOperation.printErrorLog("================ Notes LstSelectedNotes count : " + sortedList.Count, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(CheckForNotes), 1388);
            // The adapter is created on first use and otherwise refilled, then set on the
            // recycler, and the layout-switch icon is shown.
            if(LstSelectedNotes.Count > 0) {
                if(IfNotesInList) {
                    mActivity.RunOnUiThread(() => {
                        try {
                            lnNoImages.Visibility = ViewStates.Gone;
                            _RVNotesListView.Visibility = ViewStates.Visible;
                            if(_adapterNotesWithList == null) {
                                IListener listner = new NotesRecyclerActivityListner();
                                _adapterNotesWithList = new NotesWithListAdapter(activity, listner, LstSelectedNotes);
                            } else {
                                _adapterNotesWithList.AddAll(LstSelectedNotes);
                            }
                            _RVNotesListView.SetAdapter(_adapterNotesWithList);
                            notesStyle.Visibility = ViewStates.Visible;
                        } catch(Exception) { }
                    });
                } else {
                    mActivity.RunOnUiThread(() => {
                        try {
                            clsGeneralOperation.printErrorLog("================ Notes LstSelectedNotes > 0 : ", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(CheckForNotes), 1422);
                            lnNoImages.Visibility = ViewStates.Gone;
                            _RVNotesGridView.Visibility = ViewStates.Visible;
                            if(_adapterNotesWithGrid == null) {
                                IListener listner = new NotesRecyclerActivityListner();
                                _adapterNotesWithGrid = new NotesWithGridAdapter(activity, listner, LstSelectedNotes);
                            } else {
                                _adapterNotesWithGrid.AddAll(LstSelectedNotes);
                            }
                            _RVNotesGridView.SetAdapter(_adapterNotesWithGrid);
                            notesStyle.Visibility = ViewStates.Visible;
                        } catch(Exception) { }
                    });
                }
            } else if(LstSelectedNotes.Count == 0) {
                if(IfNotesInList) {
                    mActivity.RunOnUiThread(() => {
                        try {
                            _RVNotesListView.Visibility = ViewStates.Gone;
                            lnNoImages.Visibility = ViewStates.Visible;
                            notesStyle.Visibility = ViewStates.Gone;
                            isEditClicked = false;
                            bottom_barEdit.Visibility = ViewStates.Gone;
                            bottom_bar.Visibility = ViewStates.Visible;
                            clsGeneralOperation.printErrorLog($"1368 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(CheckForNotes), 1461);
                            clsGeneralOperation.printErrorLog($"1373 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(CheckForNotes), 1462);
                        } catch(Exception) { }
                    });
                } else {
                    mActivity.RunOnUiThread(() => {
                        try {
                            _RVNotesGridView.Visibility = ViewStates.Gone;
                            lnNoImages.Visibility = ViewStates.Visible;
                            notesStyle.Visibility = ViewStates.Gone;
                            isEditClicked = false;
                            bottom_barEdit.Visibility = ViewStates.Gone;
                            bottom_bar.Visibility = ViewStates.Visible;
                            clsGeneralOperation.printErrorLog($"1387 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(CheckForNotes), 1481);
                            clsGeneralOperation.printErrorLog($"1393 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(CheckForNotes), 1482);
                        } catch(Exception) { }
                    });
                }
            } else if(isEditClicked && LstSelectedNotes.Count == 0) {
                var fragmentTag = mActivity.SupportFragmentManager.FindFragmentByTag("NotesFragmentTag");
                var ft = mActivity.SupportFragmentManager.BeginTransaction();
                ft.Detach(fragmentTag);
                ft.Attach(fragmentTag).Commit();
            }
            // The stale flag is cleared once loading ends, and the total is counted again.
            HomePageActivity.instance.IfNotesListUpdated = false;
            GetTotalNotesCount();
        }

        /// <summary>
        /// Returns the notes in display order and rebuilds both path lists. The list layout sorts
        /// by day, newest first. The grid groups by day, pads each group to whole rows and sets
        /// each cell's header text and HeaderItemPosition.
        /// </summary>
        private List<ImagesFromMemory> SelectedAlbumPhotos(List<ImagesFromMemory> List)
        {
            List<ImagesFromMemory> sortedList = new List<ImagesFromMemory>(List);

            string destpath = HomePageActivity.instance.RootPathNotesFolder;
            string originalDir = Path.Combine(destpath, "original");//original folder files
            LstNotesPaths.Clear();
            LstOriginalNotesPaths.Clear();
            if(IfNotesInList) {
                // OrderByDescending keeps notes of the same day in load order. Each header reads
                // "dd MMM, yyyy, " followed by the size text.
                foreach(var item in List.OrderByDescending(a => a.ImageDate.Date)) {
                    item.HeaderDate = item.ImageDate.ToString("dd MMM, yyyy") + ", " + item.FileSize;
                    LstNotesPaths.Add(item.SelectedFile);
                    string name = Path.GetFileName(item.SelectedFile);
                    LstOriginalNotesPaths.Add(Path.Combine(originalDir, name));
                }
                return List.OrderByDescending(a => a.ImageDate.Date).ToList();
            } else {
                var tempList = new List<ImagesFromMemory>();
                try {
                    // Notes are grouped by calendar day, newest day first.
                    List<List<ImagesFromMemory>> DateWiseList = List
                                       .OrderByDescending(a => a.ImageDate.Date)
                                       .ToList()
                                       .GroupBy(x => x.ImageDate.Date)
                                       .Select(g => g.ToList())
                                       .ToList();
                    int perRow;
                    int perRowMenus;
                    // Columns per row: 5 when isNexus9 and 4 otherwise, matching the
                    // GridLayoutManager in OnViewCreated. perRowMenus is the index of the last
                    // column.
                    if(HomePageActivity.isNexus9) {
                        perRow = 5;
                        perRowMenus = 4;
                    } else {
                        perRow = 4;
                        perRowMenus = 3;
                    }

                    foreach(var item in DateWiseList) {

                        tempList.AddRange(item);
                        foreach(var subItem in item) {
                            LstNotesPaths.Add(subItem.SelectedFile);
                            string name = Path.GetFileName(subItem.SelectedFile);
                            LstOriginalNotesPaths.Add(Path.Combine(originalDir, name));
                        }

                        // One padding object is made per day and added as often as needed. Its
                        // null path lets clicks, selection and search skip it.
                        ImagesFromMemory tmpitem = new ImagesFromMemory() {
                            HeaderDate = string.Empty,
                            ImageDate = DateTime.Now,
                            SelectedFile = null,
                            IsImageSelected = false
                        };
                        // A day with 6 notes in 4 columns gets 4 - 6 % 4 = 2 padding cells,
                        // filling two whole rows of 8 cells; a day with 4 notes gets none.
                        if(item.Count % perRow != 0) {
                            int lastrowAddCount = perRow - item.Count % perRow;
                            for(int k = lastrowAddCount; k > 0; k--) {
                                tempList.Add(tmpitem);
                            }
                        }
                    }

                    // LstNotesPaths is rebuilt without padding, in the same day order as
                    // LstOriginalNotesPaths.
                    LstNotesPaths = List.OrderByDescending(x => x.ImageDate.Date).ToList().Select(g => g.SelectedFile).ToList();
                    int pos = 0;
                    string lastAddedDate = string.Empty;
                    string imgCount = string.Empty;
                    int headerPosition = -1;
                    // At the first cell of a row, the day's date is written when it differs from
                    // the previous row's date. At the last cell, the day's note count is written
                    // once per date. With 4 columns and 6 notes, cell 0 gets the date, cell 3 gets
                    // "6", and cells 4 and 7 get nothing.
                    foreach(var item in tempList) {
                        item.HeaderDate = string.Empty;
                        if(pos % perRow == 0) {
                            string date = item.ImageDate.ToString("dd MMM, yyyy");
                            if(lastAddedDate != date) {
                                item.HeaderDate = date;
                                headerPosition = pos;
                            }
                            lastAddedDate = date;
                        } else if(pos % perRow == perRowMenus) {
                            if(imgCount != lastAddedDate) {
                                DateWiseList.ForEach(a => {
                                    // The date text is parsed back to find its day group, and that
                                    // group's count is written.
                                    DateTime date1 = Convert.ToDateTime(lastAddedDate);
                                    if(a.Any(b => b.ImageDate.Date == date1.Date)) {
                                        item.HeaderDate = a.Count.ToString();
                                    }
                                });
                            }
                            imgCount = lastAddedDate;
                        } else {
                            item.HeaderDate = string.Empty;
                        }
                        pos++;
                        // Each cell records the position of its day's first cell.
                        item.HeaderItemPosition = headerPosition;
                    }
                } catch(Exception) { }
                return tempList;
            }
        }

        /// <summary>
        /// Finds the recyclers and binds the target-folder picker. The grid gets a
        /// GridLayoutManager and its notes through Init; the list gets a LinearLayoutManager and an
        /// adapter built from list.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try {
                base.OnViewCreated(view, savedInstanceState);
                lnNoImages = (LinearLayout)view.FindViewById(Resource.Id.lnNoImages);
                if(!lnNoImages.HasOnClickListeners) {
                    lnNoImages.Click += new EventHandler(OnAddNotesClicked);
                }

                IListener albumlistener = new NotesAlbumRecyclerActivityListner();
                // The picker starts out listing every folder, the current one included, until
                // Rel_Copy_Click or Rel_Move_Click refills it with the other folders.
                _listAlbumForMoveAdapter = new NotesAlbumWithListAdapter(activity, albumlistener, AlbumFragmentNote.instance.tempList);

                if(!IfNotesInList) {
                    _RVNotesGridView = (DragSelectRecyclerView)view.FindViewById(Resource.Id.rvNotes);
                    _listImageAlbumForMove = (Android.Support.V7.Widget.RecyclerView)view.FindViewById(Resource.Id.listImagesAlbumForMoveForListView);
                    RecyclerView.LayoutManager layoutManagerForAlbumList = new LinearLayoutManager(activity);
                    _listImageAlbumForMove.SetLayoutManager(layoutManagerForAlbumList);
                    _listImageAlbumForMove.SetAdapter(_listAlbumForMoveAdapter);
                    RecyclerView.LayoutManager layoutManager1;
                    if(HomePageActivity.isNexus9) {
                        // The column count must match perRow in SelectedAlbumPhotos, or day
                        // headers and padding fall out of line.
                        layoutManager1 = new GridLayoutManager(activity, 5);//GridLayoutManager is a child of LinearLayoutManager
                    } else {
                        layoutManager1 = new GridLayoutManager(activity, 4);//GridLayoutManager is a child of LinearLayoutManager
                    }
                    _RVNotesGridView.SetLayoutManager(layoutManager1);
                    Init();
                } else {
                    _RVNotesListView = (Android.Support.V7.Widget.RecyclerView)view.FindViewById(Resource.Id.rvNotesWithList);
                    _listImageAlbumForMoveForListview = (Android.Support.V7.Widget.RecyclerView)view.FindViewById(Resource.Id.listImagesAlbumForMoveForListview_list);
                    lnNoImages = (LinearLayout)view.FindViewById(Resource.Id.lnNoImages);
                    TextView noImageText = lnNoImages.FindViewById<TextView>(Resource.Id.noImagesText);
                    // In list mode the empty placeholder shows its own prompt.
                    noImageText.Text = "Tap + to add a note and store it here privately.";
                    RecyclerView.LayoutManager layoutManagerForAlbumList = new LinearLayoutManager(activity);
                    _listImageAlbumForMoveForListview.SetLayoutManager(layoutManagerForAlbumList);
                    _listImageAlbumForMoveForListview.SetAdapter(_listAlbumForMoveAdapter);
                    RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(activity);
                    _RVNotesListView.SetLayoutManager(layoutManager);

                    // list may still be empty here when a fetch is running; CheckForNotes later
                    // binds the loaded notes.
                    listData = SelectedAlbumPhotos(list);
                    IListener listner = new NotesRecyclerActivityListner();
                    _adapterNotesWithList = new NotesWithListAdapter(activity, listner, listData);
                    _RVNotesListView.SetAdapter(_adapterNotesWithList);
                }

                // With no notes yet the placeholder replaces the recycler. A fetch in progress
                // swaps it back once notes are found.
                if(LstSelectedNotes.Count > 0) {
                    notesStyle.Visibility = ViewStates.Visible;
                } else {
                    lnNoImages.Visibility = ViewStates.Visible;
                    if(!IfNotesInList) {
                        _RVNotesGridView.Visibility = ViewStates.Gone;
                    } else {
                        _RVNotesListView.Visibility = ViewStates.Gone;
                    }
                }

            } catch(Exception) { }
        }

        /// <summary>
        /// Binds the grid from notes already in memory, and only when no refetch is pending;
        /// otherwise CheckForNotes binds the grid when loading ends.
        /// </summary>
        private void Init()
        {
            if(!HomePageActivity.instance.IfNotesListUpdated) {
                LstSelectedNotes = SelectedAlbumPhotos(list);
                if(_adapterNotesWithGrid == null) {
                    _adapterNotesWithGrid = new NotesWithGridAdapter(activity, new NotesRecyclerActivityListner(), LstSelectedNotes);
                }
                _adapterNotesWithGrid.AddAll(LstSelectedNotes);
                _RVNotesGridView.SetAdapter(_adapterNotesWithGrid);
            }
        }

        /// <summary>
        /// Counts every .txt file under the parent of this folder's path, that is across all note
        /// folders, leaving out paths that contain ".tempOriginal". It is skipped for restored
        /// purchases, and totalNotesCount then keeps its old value.
        /// </summary>
        private void GetTotalNotesCount()
        {
            if(!AppPrefrences.IsInAppProductRestored && AlbumFragmentNote.instance.tempList != null) {
                string destpath = HomePageActivity.instance.RootPathNotesFolder;
                DirectoryInfo dir = new DirectoryInfo(HomePageActivity.instance.RootPathNotesFolder);
                string[] notesFolderPaths = Directory.GetFiles(dir.Parent.FullName, "*.txt", SearchOption.AllDirectories);
                totalNotesCount = 0;
                foreach(var item in notesFolderPaths) {
                    if(!item.Contains(".tempOriginal")) {
                        totalNotesCount++;
                    }
                }

                clsGeneralOperation.printErrorLog($"GetTotalNotesCount =======>{totalNotesCount}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(GetTotalNotesCount), 1738);
            }
        }

        /// <summary>
        /// Runs when a target folder is tapped during a copy or move: applies the free limit to
        /// copies, copies or moves the originals, updates the in-memory folder lists and the bottom
        /// bars, and reloads. Without a pending copy or move it only removes the progress dialog.
        /// </summary>
        private async void _gridAlbums_ItemClick(int index)
        {
            if(isCopyClicked || isMoveClicked) {
                try {
                    if(isCopyClicked) {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Copying...", false);
                    } else if(isMoveClicked) {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Moving...", false);
                    }
                    await Task.Run(async () => {
                        List<string> filesToCopy = GetSelectedImagesPath();
                        clsGeneralOperation.printErrorLog("============= totalNotesCount : " + totalNotesCount, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(_gridAlbums_ItemClick), 1763);
                        // Only copies by users without a restored purchase are capped. With reward
                        // imports left, the selection is cut to that number; copying 5 with 2
                        // rewards keeps the first 2.
                        if(!AppPrefrences.IsInAppProductRestored && isCopyClicked && (totalNotesCount + filesToCopy.Count) > clsGeneralOperation.maxNotesCount) {
                            if(AppPrefrences.RemainingRewardsToImport_Notes > 0) {
                                if(filesToCopy.Count > AppPrefrences.RemainingRewardsToImport_Notes) {
                                    var count = filesToCopy.Count - AppPrefrences.RemainingRewardsToImport_Notes;
                                    filesToCopy.RemoveRange(filesToCopy.Count - count, count);
                                }
                            } else {
                                // Otherwise the overflow is cut from the end: with a limit of 20,
                                // 18 notes and 5 selected, 3 are dropped and 2 copied. If the
                                // overflow is larger than the selection, nothing is copied.
                                var tmpTotalAudioCount = (totalNotesCount + filesToCopy.Count) - clsGeneralOperation.maxNotesCount;
                                if(tmpTotalAudioCount > 0 && filesToCopy.Count >= tmpTotalAudioCount) {
                                    filesToCopy.RemoveRange(filesToCopy.Count - tmpTotalAudioCount, tmpTotalAudioCount);
                                } else {
                                    filesToCopy.Clear();
                                }

                            }
                        }
                        // An empty list after the cap shows the upgrade popup instead of copying.
                        if(filesToCopy.Count == 0) {
                            mActivity.RunOnUiThread(ShowUpgradeToProPopUp);
                        } else {
                            string sourcePath = HomePageActivity.instance.RootPathNotesFolder;
                            string activeDirName = Path.GetFileName(sourcePath);
                            string destFolder = string.Empty;
                            // While search is open the tapped index refers to the filtered folder
                            // list.
                            if(isSearchOpened) {
                                destFolder = filteredDataAlbum.ElementAt(index).BucketDisplayName;
                            } else {
                                destFolder = listCopySource.ElementAt(index).BucketDisplayName;
                            }
                            string toCheckFolder = Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.notesRootDirName);
                            string destpath = Path.Combine(toCheckFolder, destFolder);
                            // NotesMoveCopy works on the originals and returns true only when no
                            // target file already existed.
                            bool success = NotesMoveCopy(filesToCopy, isMoveClicked, destpath, sourcePath);
                            // View updates go to the UI thread while the pool thread continues to
                            // the reload below.
                            mActivity.RunOnUiThread(() => {
                                if(IfNotesInList) {
                                    if(isMoveClicked) {
                                        _adapterNotesWithList.RemoveSelectedIndices();
                                    }
                                    _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;
                                    _RVNotesListView.Visibility = ViewStates.Visible;
                                } else {
                                    if(isMoveClicked) {
                                        _adapterNotesWithGrid.RemoveSelectedIndices();
                                    }
                                    mActivity.RunOnUiThread(() => {
                                        _listImageAlbumForMove.Visibility = ViewStates.Gone;
                                        _RVNotesGridView.Visibility = ViewStates.Visible;
                                    });
                                }

                                // On success the in-memory lists change: a copy adds this folder's
                                // matching entries to the target, and a move also removes them
                                // from here. Reward imports drop by the number copied, so 2
                                // rewards and 2 copies leave 0.
                                if(success) {
                                    try {
                                        var albumToUpdate = AlbumFragmentNote.instance.tempList.Where(a => a.BucketDisplayName == destFolder).FirstOrDefault();
                                        if(isCopyClicked) {
                                            if(filesToCopy.Count == 1) {
                                                Toast.MakeText(activity, "1 Note Copied To " + destFolder, ToastLength.Short).Show();
                                                if(AppPrefrences.RemainingRewardsToImport_Notes > 0) {
                                                    AppPrefrences.RemainingRewardsToImport_Notes--;
                                                }
                                            } else {
                                                if(AppPrefrences.RemainingRewardsToImport_Notes > 0) {
                                                    AppPrefrences.RemainingRewardsToImport_Notes -= filesToCopy.Count;
                                                }
                                                Toast.MakeText(activity, filesToCopy.Count + " Notes Copied To " + destFolder, ToastLength.Short).Show();
                                            }
                                            for(int i = 0; i < filesToCopy.Count; i++) {
                                                var imageToAdd1 = currentFolderData.lstImagesOfBucket.Where(a => Path.GetFileName(a.SelectedFile) == Path.GetFileName(filesToCopy[i])).FirstOrDefault();
                                                albumToUpdate.lstImagesOfBucket.Add(imageToAdd1);
                                            }
                                        } else if(isMoveClicked) {
                                            if(filesToCopy.Count == 1) {
                                                Toast.MakeText(activity, "1 Note Moved To " + destFolder, ToastLength.Short).Show();
                                            } else {
                                                Toast.MakeText(activity, filesToCopy.Count + " Notes Moved To " + destFolder, ToastLength.Short).Show();
                                            }
                                            for(int i = 0; i < filesToCopy.Count; i++) {
                                                var imageToAdd1 = currentFolderData.lstImagesOfBucket.Where(a => Path.GetFileName(a.SelectedFile) == Path.GetFileName(filesToCopy[i])).FirstOrDefault();
                                                albumToUpdate.lstImagesOfBucket.Add(imageToAdd1);
                                                currentFolderData.lstImagesOfBucket.Remove(imageToAdd1);
                                            }
                                            AlbumFragmentNote.instance.NeedToUpdateNotesList = true;
                                        }
                                    } catch(Exception) { }
                                }

                                // Edit mode stays when only part of the notes was selected. When
                                // every note was selected, a move goes back to the normal bar,
                                // since none remain here, and a copy keeps the edit bar.
                                List<string> LstItems = GetSelectedImagesPath();
                                if(LstNotesPaths.Count != LstItems.Count) {
                                    bottom_barEdit.Visibility = ViewStates.Visible;
                                    bottom_bar.Visibility = ViewStates.Gone;
                                    clsGeneralOperation.printErrorLog($"1775 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(_gridAlbums_ItemClick), 1928);
                                    clsGeneralOperation.printErrorLog($"1783 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(_gridAlbums_ItemClick), 1929);
                                } else {
                                    if(isMoveClicked) {
                                        bottom_barEdit.Visibility = ViewStates.Gone;
                                        bottom_bar.Visibility = ViewStates.Visible;
                                        clsGeneralOperation.printErrorLog($"1783 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(_gridAlbums_ItemClick), 1937);
                                        clsGeneralOperation.printErrorLog($"1792 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(_gridAlbums_ItemClick), 1938);
                                    } else if(isCopyClicked) {
                                        bottom_barEdit.Visibility = ViewStates.Visible;
                                        bottom_bar.Visibility = ViewStates.Gone;
                                        clsGeneralOperation.printErrorLog($"1789 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(_gridAlbums_ItemClick), 1944);
                                        clsGeneralOperation.printErrorLog($"1799 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(_gridAlbums_ItemClick), 1945);
                                    }
                                }

                                // The pending action ends, the add-folder bar hides and the title
                                // returns to the folder name.
                                isCopyClicked = false;
                                isMoveClicked = false;
                                bottom_barAddFolder.Visibility = ViewStates.Gone;
                                HomePageActivity.instance.SetActionBarTitle(folderName);
                                clsGeneralOperation.printErrorLog($"1809 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(_gridAlbums_ItemClick), 1955);
                                mActivity.InvalidateOptionsMenu();
                            });
                        }

                        // After a short pause the notes are reloaded from disk, which also
                        // reapplies the selection in edit mode.
                        await Task.Delay(100);
                        FetchNotesAsync();
                    });
                    // A search opened during the picker is closed once the work has finished.
                    if(isSearchOpened) {
                        HandleMenuSearch();
                    }
                } catch(Exception ex) {
                    Toast.MakeText(activity, "Error occurred. Please try again.", ToastLength.Short).Show();
                    clsGeneralOperation.printErrorLog("=======>" + ex.Message + " | " + ex.StackTrace, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(_gridAlbums_ItemClick), 1970);
                }
            }
            // Runs for every tap, including taps with no copy or move pending and after errors.
            CustomProgressDialog.RemoveProgressDialog();
        }

        /// <summary>
        /// Copies or moves each selected note's file from the source "original" folder to the
        /// target's "original" folder, creating that folder when needed. A file already present at
        /// the target is counted and left alone. Any exception gives false.
        /// </summary>
        private bool NotesMoveCopy(List<string> filesToCopy, bool isMoveClicked, string destpath, string sourcePath)
        {
            try {
                string destFolderName = Path.GetFileName(destpath);
                string destOriginalDir = Path.Combine(destpath, "original");//original folder files to move in dest
                DirectoryInfo dir1 = new DirectoryInfo(destOriginalDir);
                if(!dir1.Exists) {
                    Directory.CreateDirectory(destOriginalDir);
                }

                Java.IO.File fsourceOriginal = new Java.IO.File(Path.Combine(sourcePath, "original"));//original folder files to copy
                Java.IO.File[] sourceOriginalFiles = fsourceOriginal.ListFiles();

                bool alreadyExist = false;
                int existingFileCount = 0;
                foreach(var file in filesToCopy) {
                    string fileName = Path.GetFileName(file);
                    // The source file is found by exact name in the source "original" listing.
                    var sourceImagePath = sourceOriginalFiles.Where(p => p.Name == fileName).Select(a => a.Path).FirstOrDefault();
                    string destImagePath = Path.Combine(destOriginalDir, fileName);
                    // isMoveClicked here is the parameter, which hides the field of the same name;
                    // isCopyClicked is read from the field.
                    if(isCopyClicked) {
                        if(!File.Exists(destImagePath)) {
                            File.Copy(sourceImagePath, destImagePath, true);
                        } else {
                            alreadyExist = true;
                            existingFileCount++;
                        }
                    } else if(isMoveClicked) {
                        if(!File.Exists(destImagePath)) {
                            File.Move(sourceImagePath, destImagePath);
                        } else {
                            alreadyExist = true;
                            existingFileCount++;
                        }
                    }
                }
                fsourceOriginal.Dispose();
                sourceOriginalFiles.ToList().ForEach(a => a.Dispose());
                // When some files existed, this method shows the toasts itself. For 5 files with 2
                // present, "2 Files Already Exist" shows, and one second later "3 Files Copied To"
                // the folder. The parameter is captured, so the later toast still knows the action
                // after the fields are reset.
                if(alreadyExist) {
                    mActivity.RunOnUiThread(async () => {

                        if(existingFileCount == 1) {
                            Toast.MakeText(activity, 1 + " File Already Exist", ToastLength.Short).Show();
                        } else {
                            Toast.MakeText(activity, existingFileCount + " Files Already Exist", ToastLength.Short).Show();
                        }

                        if((filesToCopy.Count - existingFileCount) > 0) {
                            await Task.Delay(1000);

                            if(isMoveClicked) {
                                if((filesToCopy.Count - existingFileCount) == 1) {
                                    Toast.MakeText(mActivity, (filesToCopy.Count - existingFileCount) + " File Moved To " + destFolderName, ToastLength.Short).Show();
                                } else {
                                    Toast.MakeText(mActivity, (filesToCopy.Count - existingFileCount) + " Files Moved To " + destFolderName, ToastLength.Short).Show();
                                }
                            } else {
                                if((filesToCopy.Count - existingFileCount) == 1) {
                                    Toast.MakeText(mActivity, (filesToCopy.Count - existingFileCount) + " File Copied To " + destFolderName, ToastLength.Short).Show();
                                } else {
                                    Toast.MakeText(mActivity, (filesToCopy.Count - existingFileCount) + " Files Copied To " + destFolderName, ToastLength.Short).Show();
                                }
                            }
                        }
                    });
                }
                // True only when no file was skipped; the caller then shows its own success toast
                // and updates the in-memory lists.
                return alreadyExist == false;
            } catch(Exception) {
                return false;
            }
        }

        /// <summary>
        /// Opens a tapped note in the editor when not in edit mode. Padding cells have no path and
        /// are ignored. The note's index in LstNotesPaths picks its path in LstOriginalNotesPaths.
        /// </summary>
        private async void OnNoteClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            if(!isEditClicked) {
                ImagesFromMemory item;
                if(IfNotesInList) {
                    item = listData.ElementAt(e.Position);
                } else {
                    item = LstSelectedNotes.ElementAt(e.Position);
                }
                if(!string.IsNullOrEmpty(item.SelectedFile)) {
                    CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
                    int index = LstNotesPaths.FindIndex(a => a == item.SelectedFile);
                    await Task.Run(() => {
                        ShowImageOperation(index);
                    });
                }
            }
        }

        /// <summary>
        /// The editor gets the path in "original", not the decrypted copy. The folder screen's note
        /// data is flagged for refresh first.
        /// </summary>
        private void ShowImageOperation(int position)
        {
            AlbumFragmentNote.instance.NeedToUpdateNotesList = true;
            HomePageActivity.instance.isMusicLibraryOpen = true;
            Intent detailIntent = new Intent(activity, typeof(EditNotesActivity));
            detailIntent.SetFlags(ActivityFlags.NoAnimation);
            detailIntent.PutExtra("path", LstOriginalNotesPaths[position]);
            this.StartActivity(detailIntent);
        }

        /// <summary>
        /// Switches between grid and list when HomePageActivity reports currentFragment 2: flips
        /// IfNotesInList, rebuilds the order for the new layout, since only the grid has padding,
        /// and rebuilds this fragment by detach and attach.
        /// </summary>
        private void ChangeImageDisplay(object sender, EventArgs e)
        {
            try {
                CustomProgressDialog.ShowProgressDialog(activity, "", "Loading", false);
                Android.Support.V4.App.Fragment fragmentTag = null;
                if(HomePageActivity.instance.currentFragment == 2) {
                    IfNotesInList = !IfNotesInList;

                    LstSelectedNotes = SelectedAlbumPhotos(list);
                    fragmentTag = mActivity.SupportFragmentManager.FindFragmentByTag("NotesFragmentTag");
                    var ft = mActivity.SupportFragmentManager.BeginTransaction();
                    ft.Detach(this);
                    ft.Attach(this).Commit();
                }
            } catch(Exception) {
                return;
            } finally {
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Changes the icon color.
        /// </summary>
        /// <param name="color">Color.</param>
        public void ChangeIconColor(string color)
        {
            // Callers pass #616469 when a selection exists and #c7c9cb when none does. Disposing
            // each looked-up view releases only its managed wrapper; the view stays in the layout.
            ImageView image1 = rel_Copy.FindViewById<ImageView>(Resource.Id.copyicon);
            image1.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            image1.Dispose();
            ImageView image2 = rel_Delete.FindViewById<ImageView>(Resource.Id.deleteicon);
            image2.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            image2.Dispose();
            ImageView image3 = rel_Move.FindViewById<ImageView>(Resource.Id.moveicon);
            image3.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            image3.Dispose();
            ImageView image4 = rel_Export.FindViewById<ImageView>(Resource.Id.exporticon);
            image4.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            image4.Dispose();

            TextView text1 = rel_Export.FindViewById<TextView>(Resource.Id.exportText);
            text1.SetTextColor(Color.ParseColor(color));
            text1.Dispose();
            TextView text2 = rel_Move.FindViewById<TextView>(Resource.Id.moveText);
            text2.SetTextColor(Color.ParseColor(color));
            text2.Dispose();
            TextView text3 = rel_Copy.FindViewById<TextView>(Resource.Id.copyText);
            text3.SetTextColor(Color.ParseColor(color));
            text3.Dispose();
            TextView text4 = rel_Delete.FindViewById<TextView>(Resource.Id.deleteText);
            text4.SetTextColor(Color.ParseColor(color));
            text4.Dispose();
        }

        /// <summary>
        /// Turns the current adapter's selected indices into paths through LstSelectedNotes. In a
        /// 4-column grid where a day has 2 notes, selecting cells 1 and 2 gives one path, because
        /// cell 2 is padding. Returns an empty list on any error, for example when the adapter is
        /// not built.
        /// </summary>
        private List<string> GetSelectedImagesPath()
        {
            List<string> selectedFiles = new List<string>();
            try {
                selectedFiles.Clear();
                List<int> LstSelectedIndices = null;
                if(IfNotesInList) {
                    LstSelectedIndices = _adapterNotesWithList.getSelectedIndices();
                } else {
                    LstSelectedIndices = _adapterNotesWithGrid.getSelectedIndices();
                }

                foreach(var item in LstSelectedIndices) {
                    string tmpItem;
                    if(IfNotesInList) {
                        // List mode indices are positions in the date-sorted list shown. Grid indices include
                        // placeholder cells, which have a null path and are skipped below.
                        tmpItem = LstSelectedNotes.ElementAt(item).SelectedFile;
                    } else {
                        tmpItem = LstSelectedNotes.ElementAt(item).SelectedFile;
                    }
                    if(!string.IsNullOrEmpty(tmpItem)) {
                        selectedFiles.Add(tmpItem);
                    }
                }
            } catch(Exception) { }
            return selectedFiles;
        }

        /// <summary>
        /// This fragment gives no tag text.
        /// </summary>
        public override string TagText {
            get {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true when the back key was handled here. A pending copy or move goes back to
        /// edit mode with its selection kept, edit mode ends with the selection cleared, and an
        /// open search is closed. Any other state returns false to the host.
        /// </summary>
        public override bool OnBackPressed {
            get {
                if(isEditClicked) {
                    if(isCopyClicked || isMoveClicked) {
                        if(IfNotesInList) {
                            _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;
                            _RVNotesListView.Visibility = ViewStates.Visible;
                        } else {
                            _listImageAlbumForMove.Visibility = ViewStates.Gone;
                            _RVNotesGridView.Visibility = ViewStates.Visible;
                        }
                        // The picker and the add-folder bar hide, and the edit bar returns. The
                        // icons turn dark because the selection is still held.
                        bottom_bar.Visibility = ViewStates.Gone;
                        bottom_barAddFolder.Visibility = ViewStates.Gone;
                        bottom_barEdit.Visibility = ViewStates.Visible;
                        relNoAlbumFound.Visibility = ViewStates.Gone;
                        HomePageActivity.instance.SetActionBarTitle(folderName);
                        clsGeneralOperation.printErrorLog($"2266 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnBackPressed), 2450);
                        clsGeneralOperation.printErrorLog($"2278 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnBackPressed), 2451);
                        isCopyClicked = false;
                        isMoveClicked = false;
                        ChangeIconColor("#616469");
                        if(IfNotesInList) {
                            _adapterNotesWithList.NotifyDataSetChanged();
                        } else {
                            _adapterNotesWithGrid.NotifyDataSetChanged();
                        }
                        mActivity.InvalidateOptionsMenu();
                        return true;
                    } else {
                        // Leaving edit mode through back works like "Done": the selection is
                        // cleared and the normal bar returns.
                        LstSelectedNotes.ForEach(a => a.IsImageSelected = false);
                        isEditClicked = false;
                        bottom_barEdit.Visibility = ViewStates.Gone;
                        bottom_bar.Visibility = ViewStates.Visible;
                        clsGeneralOperation.printErrorLog($"2286 =====>{bottom_barEdit.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnBackPressed), 2471);
                        clsGeneralOperation.printErrorLog($"2299 =====>>{bottom_bar.Visibility}", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentNotes.cs", nameof(OnBackPressed), 2472);
                        if(IfNotesInList) {
                            _adapterNotesWithList.RemoveSelectedIndices();
                            _adapterNotesWithList.NotifyDataSetChanged();
                        } else {
                            _adapterNotesWithGrid.RemoveSelectedIndices();
                            _adapterNotesWithGrid.NotifyDataSetChanged();
                        }
                        mActivity.InvalidateOptionsMenu();
                        return true;
                    }
                } else if(isSearchOpened) {
                    HandleMenuSearch();
                    return true;
                } else {
                    return false;
                }

            }
        }

        /// <summary>
        /// Receives taps from the note adapters and forwards them to the static instance; the grid
        /// uses OnClick and OnLongClick, and the list uses OnRecyclerViewItemClick.
        /// </summary>
        public class NotesRecyclerActivityListner : IListener
        {
            public void OnClick(int index)
            {
                if(FragmentNotes.instance != null) {
                    // A grid tap toggles that cell's selection, and the edit-bar icons turn dark
                    // or grey depending on whether any real note is selected.
                    FragmentNotes.instance._adapterNotesWithGrid.toggleSelected(index, false);
                    if(FragmentNotes.instance.GetSelectedImagesPath().Count > 0) {
                        FragmentNotes.instance.ChangeIconColor("#616469");
                    } else {
                        FragmentNotes.instance.ChangeIconColor("#c7c9cb");
                    }
                }
            }

            public void OnLongClick(int index)
            {
                if(FragmentNotes.instance != null) {
                    // A long press starts drag-selection at that cell.
                    FragmentNotes.instance._RVNotesGridView.SetDragSelectActive(true, index);
                    if(FragmentNotes.instance.GetSelectedImagesPath().Count > 0) {
                        FragmentNotes.instance.ChangeIconColor("#616469");
                    } else {
                        FragmentNotes.instance.ChangeIconColor("#c7c9cb");
                    }
                }
            }

            public void OnRecyclerViewItemClick(int index, View view)
            {
                // A list tap toggles that row's selection.
                FragmentNotes.instance._adapterNotesWithList.toggleSelected(index);
                if(FragmentNotes.instance.GetSelectedImagesPath().Count > 0) {
                    FragmentNotes.instance.ChangeIconColor("#616469");
                } else {
                    FragmentNotes.instance.ChangeIconColor("#c7c9cb");
                }
            }

            /// <summary>
            /// Opens a tapped note. While search is open and has results, the index refers to the
            /// filtered list. Search is closed before the editor starts so the action bar is
            /// restored.
            /// </summary>
            public async void ShowImage(int index)
            {
                try {
                    ImagesFromMemory item;

                    if(isSearchOpened) {
                        if(FragmentNotes.instance.filteredDataNotes != null && FragmentNotes.instance.filteredDataNotes.Count > 0) {
                            item = FragmentNotes.instance.filteredDataNotes.ElementAt(index);
                        } else {
                            item = FragmentNotes.instance.LstSelectedNotes.ElementAt(index);
                        }
                    } else {
                        item = FragmentNotes.instance.LstSelectedNotes.ElementAt(index);
                    }
                    if(!string.IsNullOrEmpty(item.SelectedFile)) {
                        CustomProgressDialog.ShowProgressDialog(FragmentNotes.instance.activity, "", "Loading...", false);
                        int pos = FragmentNotes.instance.LstNotesPaths.FindIndex(a => a == item.SelectedFile);
                        if(isSearchOpened) {
                            FragmentNotes.instance.HandleMenuSearch();
                        }
                        await Task.Run(() => {
                            FragmentNotes.instance.ShowImageOperation(pos);
                        });
                    }
                } catch(Exception) { }
            }
        }

        /// <summary>
        /// Target-folder picker callbacks. Only ShowImage acts, passing the tapped folder's index
        /// to _gridAlbums_ItemClick.
        /// </summary>
        public class NotesAlbumRecyclerActivityListner : IListener
        {
            public void OnClick(int index)
            {
            }

            public void OnLongClick(int index)
            {
            }

            public void OnRecyclerViewItemClick(int index, View view)
            {
            }

            public async void ShowImage(int index)
            {
                FragmentNotes.instance._gridAlbums_ItemClick(index);
            }
        }
    }
}
