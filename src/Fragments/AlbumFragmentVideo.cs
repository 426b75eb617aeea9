/*
 * Shows the folders under the video root directory as albums, in either a grid or a list, and lets
 * the user open, create, rename, delete and search them. GalleryVideoAlbums scans the disk and
 * RefreshAlbumListCount copies that scan into tempList, the working list that both adapters
 * display and that every edit, search and dialog handler reads. After changing tempList, handlers
 * push it back through AddAll or NotifyDataSetChanged and then invalidate the options menu, so
 * menu visibility follows the album count. The static instance lets the nested recycler listener
 * reach this fragment's fields. OnCreateView must set VideoFolderPath and fill tempList before
 * OnViewCreated builds the adapter for the chosen layout.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.IO;
using SecureCalcAndroid.Adapters;
using SecureCalcAndroid.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ActionBar = Android.Support.V7.App.ActionBar;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Path = System.IO.Path;


namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// Fragment for the video album screen. Edit mode, search mode and the add-folder popup each
    /// have their own flag, and the back button, the menu and the bottom bars are all driven by
    /// these flags.
    /// </summary>
    internal class AlbumFragmentVideo : BackHandledFragment
    {
        #region Variables
        /// <summary>
        /// Present only in the grid layout. OnViewCreated treats a null result from FindViewById as
        /// the signal to build the list layout instead.
        /// </summary>
        private GridView _gridVideoAlbum;
        private AdapterView.ItemClickEventArgs lastOpenedAlbum;

        ImageButton _btnAddFolder;
        ImageView imgAddFolder;
        ImageView imageStyle;
        ImageView imageAlbumStyle;

        /// <summary>
        /// Holds the name of the album last ticked in the list layout while the videos fragment is
        /// in copy or move mode. The value is cleared again when that album is unticked.
        /// </summary>
        public string copyFolderName = string.Empty;
        /// <summary>
        /// The video root path, combined from the activity's RootPath. It is set on every
        /// OnCreateView, and all folder reads, creates, renames and deletes are built on it.
        /// </summary>
        private string VideoFolderPath = string.Empty;

        AppPrefrences ap;
        AlertDialog builder;
        Activity activity;

        private Handler _handlerAlbum;
        /// <summary>
        /// Set while the create-folder dialog is open so that repeated taps on the add icon do not
        /// stack dialogs. The dialog's buttons and its cancel event clear it.
        /// </summary>
        private bool isPopupDisplayed;
        /// <summary>
        /// Makes sure the "No items found." toast appears once per run of empty search results
        /// instead of on every keystroke.
        /// </summary>
        private bool isFilteredDataEmpty;
        private bool isSearchOpened;
        private LayoutInflater _inflater;

        // RecyclerView Variables
        private RecyclerView _RVVideoAlbums;
        /// <summary>
        /// Only one of the two adapters is built for a given view: the list adapter when
        /// IfVideoAlbumsInList is true, the grid adapter otherwise. Each branch calls only the
        /// adapter that matches that flag.
        /// </summary>
        private VideoAlbumWithListAdapter _AdapterVideoAlbumWithList;

        RelativeLayout rel_Rename, rel_Delete, bottom_bar, bottom_barEdit, bottombar_outer;
        EditText edtSeach;
        IMenuItem mSearchAction;
        IMenuItem mEditAction;
        List<AlbumsFromMemory> filteredData;
        public VideoAlbumWithGridAdapter _AdapterVideoAlbumWithGrid;

        /// <summary>
        /// Last created instance, set in OnCreate. The nested recycler listener reaches tempList,
        /// the adapters and the dialogs through it.
        /// </summary>
        public static AlbumFragmentVideo instance;
        /// <summary>
        /// True while edit mode is on. In edit mode, taps select albums instead of opening them,
        /// and the rename and delete bar replaces the normal bottom bar.
        /// </summary>
        public bool isEditClicked;
        /// <summary>
        /// Layout mode, read from AppPrefrences in OnCreate. ChangeImageDisplay flips it and writes
        /// it back, so the choice persists.
        /// </summary>
        public bool IfVideoAlbumsInList;
        /// <summary>
        /// When true, OnCreateView keeps the in-memory tempList and skips the disk rescan. It is
        /// set after creating a folder, after opening an album and after switching the layout, so
        /// the list the user just saw comes back unchanged.
        /// </summary>
        public bool isUIChanged;

        /// <summary>
        /// Rebuilt from scratch on every read of GalleryVideoAlbums and then copied into tempList.
        /// Changes made to tempList later are not reflected here.
        /// </summary>
        public List<AlbumsFromMemory> lstImageAlbums;
        /// <summary>
        /// Working list shown by the adapters. When "Main Album" exists it is kept at index 0 and
        /// the other albums follow, newest write time first. Selection flags live on its items.
        /// </summary>
        public List<AlbumsFromMemory> tempList;
        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Published before any view exists so that static callers see this fragment as soon as
            // it is created.
            instance = this;
            activity = Context as Activity;
            ap = new AppPrefrences(activity);
            HasOptionsMenu = true;
            IfVideoAlbumsInList = AppPrefrences.IfVideoAlbumInList;
        }

        /// <summary>
        /// Loads the albums and then picks one of three layouts: an empty-state layout when there
        /// are no albums, the grid layout, or the list layout. It also wires the add, rename and
        /// delete bar handlers. The progress dialog shown here is removed later by InitAlbum or by
        /// the list branch of OnViewCreated.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
            // The path has to be ready before RefreshAlbumListCount, because the
            // GalleryVideoAlbums scan reads it.
            VideoFolderPath = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.videosRootDirName);

            if (tempList == null)
                tempList = new List<AlbumsFromMemory>();

            // Skipped after an in-app change such as a folder creation, a layout switch or an
            // album open, so that the current tempList is shown without rescanning the disk.
            if (!isUIChanged)
                RefreshAlbumListCount();

            View view;
            // The empty-state layout does not look up the edit bar, so in that branch
            // bottom_barEdit keeps whatever it held from an earlier view, or null.
            if (tempList == null || tempList.Count == 0)
            {
                // if no albums found
                view = inflater.Inflate(Resource.Layout.videoalbum_folder_layout, container, false);
                TextView _txtdesp = view.FindViewById<TextView>(Resource.Id.textView_VideoAlbum);
                _txtdesp.Text = "Keep videos of someone special for";

                TextView _txtThird = view.FindViewById<TextView>(Resource.Id.textView_VideoAlbum_three);
                _txtThird.Text = "Let's start by adding few videos.";

                ImageView imgNotfound = view.FindViewById<ImageView>(Resource.Id.imgView_VideoAlbum);
                imgNotfound.SetBackgroundResource(Resource.Drawable.emptyvideo);

                ImageView imgVideoEmpty = view.FindViewById<ImageView>(Resource.Id.imgAddVideosInEmpty);
                bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.rlEditMain);
            }
            else
            {
                // The grid layout shows the grid icon and the list layout shows the list icon.
                // Both branches hook ChangeImageDisplay to that icon.
                if (!IfVideoAlbumsInList)
                {
                    view = inflater.Inflate(Resource.Layout.grid_video_album, container, false);
                    bottom_barEdit = view.FindViewById<RelativeLayout>(Resource.Id.rlEdit);
                    bottombar_outer = view.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);
                    bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.rlEditMain);

                    bottom_barEdit.Visibility = ViewStates.Gone;

                    imageAlbumStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.imgChangeStyle);
                    imageAlbumStyle.Visibility = ViewStates.Visible;
                    imageAlbumStyle.SetBackgroundResource(Resource.Drawable.gridicon);

                    // The check stops a second subscription in case the same view already has a
                    // listener attached.
                    if (!imageAlbumStyle.HasOnClickListeners)
                    {
                        imageAlbumStyle.Click += ChangeImageDisplay;
                    }
                }
                else
                {
                    view = inflater.Inflate(Resource.Layout.video_album, container, false);
                    bottom_barEdit = view.FindViewById<RelativeLayout>(Resource.Id.rlEdit);
                    bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.rlEditMain);
                    bottom_barEdit.Visibility = ViewStates.Gone;

                    bottombar_outer = view.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);

                    imageAlbumStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.imgChangeStyle);
                    imageAlbumStyle.Visibility = ViewStates.Visible;
                    imageAlbumStyle.SetBackgroundResource(Resource.Drawable.listicon);

                    if (!imageAlbumStyle.HasOnClickListeners)
                    {
                        imageAlbumStyle.Click += ChangeImageDisplay;
                    }

                }
                CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
            }

            // bottom_bar is assigned in all three layout branches, so the add-folder icon is found
            // on every path.
            imgAddFolder = bottom_bar.FindViewById<ImageView>(Resource.Id.imgAddFolder);
            imgAddFolder.SetBackgroundResource(Resource.Drawable.addnewfolder);
            imgAddFolder.Click += VidAddFolder_Click;

            // Guards the case where the edit bar has never been found, such as the first creation
            // with the empty layout.
            if (bottom_barEdit != null)
            {
                rel_Rename = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rlRename);
                if (!rel_Rename.HasOnClickListeners)
                    rel_Rename.Click += Rel_Rename_Click;


                rel_Delete = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rlDelete);
                if (!rel_Delete.HasOnClickListeners)
                    rel_Delete.Click += Rel_Delete_Click;
            }

            ((HomePageActivity)Activity).SetActionBarTitle("Videos");

            return view;
        }

        /// <summary>
        /// Stores the host as a support FragmentActivity. HideKeyboard, DeleteFolder and
        /// PerformOperations use it to reach system services and the UI thread.
        /// </summary>
        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            mActivity = (Android.Support.V4.App.FragmentActivity)activity;
        }

        public override void OnStart()
        {
            base.OnStart();
            AdsManager.instance?.ManageInterstitialAdsVisibility();
        }

        /// <summary>
        /// Refreshes banner ads for this screen and the title, then may offer the rate-us popup.
        /// </summary>
        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.VideoAlbumFragment);
            base.OnResume();
            HomePageActivity.instance.SetActionBarTitle("Videos");

            //Show Rate us popup
            ShowRateUsPopup_VideoAlbm();
        }

        /// <summary>
        /// Shows the rate-us popup only when the home activity reports fragment 1, the session
        /// frequency check allows it, the image album fragment exists and its permission screen is
        /// not open. It then records that the popup was shown in this launch.
        /// </summary>
        public void ShowRateUsPopup_VideoAlbm()
        {
            if (HomePageActivity.instance.currentFragment == 1)
            {
                if (clsGeneralOperation.IsDisplayRateUs_BySessionFrequency() && AlbumFragmentImage.instance != null && !AlbumFragmentImage.isPermissionFragmentOpen)
                {
                    clsGeneralOperation.ShowRateUsPopup(_inflater, activity, this);
                    SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch = true;
                }
            }
        }

        /// <summary>
        /// Closes an open search when the fragment pauses, so the custom search bar and the
        /// keyboard do not outlive the screen.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            if (mSearchAction != null && isSearchOpened)
            {
                HideKeyboard();
                HandleMenuSearch();
            }
        }

        /// <summary>
        /// The album menu is inflated only when at least one album exists. With an empty list, no
        /// search or edit items are added.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (tempList != null && tempList.Count > 0)
                inflater.Inflate(Resource.Menu.album_menu, menu);
        }

        /// <summary>
        /// Sets the edit title and the search and edit visibility from the two mode flags. Edit
        /// mode hides search, and search mode hides edit. Any failure while adjusting the items is
        /// swallowed by the catch.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
            try
            {
                mSearchAction = menu.FindItem(Resource.Id.menu_search);
                mEditAction = menu.FindItem(Resource.Id.menu_edit);

                // With one album or fewer, which is at most "Main Album" alone, there is nothing
                // to search or edit, so both items are hidden.
                if (tempList != null && tempList.Count > 1)
                {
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

                    // When search is closed, the outer bottom bar is shown again; HandleMenuSearch
                    // hides it while search is open.
                    if (isSearchOpened)
                    {
                        mEditAction.SetVisible(false);
                        mSearchAction.SetIcon(Resource.Drawable.closesearch);
                    }
                    else
                    {
                        mEditAction.SetVisible(true);
                        mSearchAction.SetIcon(Resource.Drawable.actionsearch);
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

        /// <summary>
        /// The edit item toggles edit mode and the search item toggles search. Every other item
        /// goes to the base class. An exception makes the method return false.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                if (item.ItemId == Resource.Id.menu_edit)
                {
                    // Entering edit mode clears old selections, swaps the normal bottom bar for
                    // the rename and delete bar, and greys the action icons, because nothing is
                    // selected yet.
                    if (!isEditClicked)
                    {
                        tempList.ForEach(a => { a.IsImageAlbumSelected = false; });
                        rel_Rename.Visibility = ViewStates.Visible;
                        rel_Delete.Visibility = ViewStates.Visible;
                        bottom_barEdit.Visibility = ViewStates.Visible;
                        bottom_bar.Visibility = ViewStates.Gone;
                        isEditClicked = true;
                        if (IfVideoAlbumsInList)
                            _AdapterVideoAlbumWithList.NotifyDataSetChanged();
                        else
                            _AdapterVideoAlbumWithGrid.NotifyDataSetChanged();


                        ChangeIconColor("#c7c9cb", 0);

                    }
                    else
                    {
                        tempList.ForEach(a => { a.IsImageAlbumSelected = false; });
                        bottom_barEdit.Visibility = ViewStates.Gone;
                        bottom_bar.Visibility = ViewStates.Visible;
                        isEditClicked = false;

                        Java.IO.File _currentRootFolder = new Java.IO.File(VideoFolderPath);
                        Java.IO.File[] _listFiles = _currentRootFolder.ListFiles();
                        if (IfVideoAlbumsInList)
                            _AdapterVideoAlbumWithList.NotifyDataSetChanged();
                        else
                            _AdapterVideoAlbumWithGrid.NotifyDataSetChanged();
                    }
                    // Re-runs OnPrepareOptionsMenu, so the edit item's title changes between
                    // "Edit" and "Done" and the search item's visibility follows.
                    Activity.InvalidateOptionsMenu();
                    return true;
                }

                if (item.ItemId == Resource.Id.menu_search)
                {
                    HandleMenuSearch();
                    return true;
                }

                return base.OnOptionsItemSelected(item);
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Resets search and edit state and restores the default action bar title display. This way
        /// no custom search view or selection carries over to the next time the fragment is
        /// attached.
        /// </summary>
        public override void OnDetach()
        {
            if (edtSeach != null)
                HideKeyboard();

            ActionBar actionBar = HomePageActivity.instance.SupportActionBar;

            actionBar.SetDisplayShowCustomEnabled(false);
            actionBar.SetDisplayShowTitleEnabled(true);

            isSearchOpened = false;
            HomePageActivity.instance.isSearchOpened = false;

            // tempList is created in OnCreateView. This call relies on that having run at least
            // once before the fragment detaches.
            tempList.ForEach(a => { a.IsImageAlbumSelected = false; });
            isEditClicked = false;

            base.OnDetach();

        }

        /// <summary>
        /// Builds the adapter for the layout that OnCreateView inflated, then removes the loading
        /// dialog. The dialog is also removed on failure so it cannot stay on screen.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            //Set Grid View
            try
            {
                base.OnViewCreated(view, savedInstanceState);
                _gridVideoAlbum = (GridView)view.FindViewById(Resource.Id.grid_VideoAlbum);

                // Both the empty-state layout and the list layout fall into the else branch. This
                // branch looks for the recycler view.
                if (_gridVideoAlbum != null && !IfVideoAlbumsInList)
                {
                    InitAlbum();
                }
                else
                {
                    _RVVideoAlbums = (RecyclerView)view.FindViewById(Resource.Id.rv_VideoAlbum);
                    RecyclerView.LayoutManager _layout = new LinearLayoutManager(activity);
                    _RVVideoAlbums.SetLayoutManager(_layout);

                    // The listener instance holds no state of its own. It reaches this fragment
                    // through the static instance.
                    IListener listener = new VideoAlbumRecyclerActivityListner();
                    _AdapterVideoAlbumWithList = new VideoAlbumWithListAdapter(activity, listener, tempList);
                    _RVVideoAlbums.SetAdapter(_AdapterVideoAlbumWithList);

                    CustomProgressDialog.RemoveProgressDialog();
                }
            }
            catch (Exception ex)
            {
                CustomProgressDialog.RemoveProgressDialog();
            }

        }

        public override string TagText
        {
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns true after leaving edit mode or after closing search, and false when neither
        /// mode is active. Edit mode is checked first, so one press leaves only one mode.
        /// </summary>
        public override bool OnBackPressed
        {
            get
            {
                if (isEditClicked)
                {
                    tempList.ForEach(a => { a.IsImageAlbumSelected = false; });
                    bottom_barEdit.Visibility = ViewStates.Gone;
                    bottom_bar.Visibility = ViewStates.Visible;
                    isEditClicked = false;
                    if (IfVideoAlbumsInList)
                        _AdapterVideoAlbumWithList.NotifyDataSetChanged();
                    else
                        _AdapterVideoAlbumWithGrid.NotifyDataSetChanged();
                    Activity.InvalidateOptionsMenu();
                    return true;
                }

                if (isSearchOpened)
                {
                    HandleMenuSearch();
                    return true;
                }

                return false;
            }
        }

        #region Album Private Methods

        /// <summary>
        /// Replaces tempList with a fresh disk scan when the list is empty, when the album count
        /// differs, when any album's item count differs by index, or when the home activity reports
        /// an SD card export. Otherwise the existing items and their selection flags are kept.
        /// </summary>
        public void RefreshAlbumListCount()
        {
            List<AlbumsFromMemory> galAlbums = new List<AlbumsFromMemory>(GalleryVideoAlbums);

            // The count comparison comes before CheckEachAlbumImageCount. Because of short-circuit
            // evaluation, that method only runs when both lists have the same length, which keeps
            // its indexing in range.
            if (tempList.Count == 0 || tempList.Count != galAlbums.Count() || !CheckEachAlbumImageCount(galAlbums) || HomePageActivity.instance.isExportToSdCard)
            {
                tempList.Clear();
                tempList.AddRange(galAlbums);
            }
        }

        /// <summary>
        /// Compares item counts position by position. For example, tempList [Main Album: 3, Trip:
        /// 2] against a scan of [Main Album: 3, Trip: 4] returns false at index 1.
        /// </summary>
        private bool CheckEachAlbumImageCount(List<AlbumsFromMemory> l)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i].lstImagesOfBucket.Count != l.ElementAt(i).lstImagesOfBucket.Count)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds and shows a rename dialog for the single selected album. On confirm it renames
        /// the folder on disk, then updates the album's name and its items' paths in tempList.
        /// </summary>
        private void Rel_Rename_Click(object sender, EventArgs e)
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            View mView = _inflater.Inflate(Resource.Layout.custom_dialog, null);
            AlertDialog builder = new AlertDialog.Builder(activity).Create();
            builder.SetView(mView);
            builder.SetCanceledOnTouchOutside(false);
            builder.Window.SetSoftInputMode(SoftInput.AdjustResize);

            TextView _textView = mView.FindViewById<TextView>(Resource.Id.tvMessage);
            Button _buttonRename = mView.FindViewById<Button>(Resource.Id.btnOkChild);
            Button _buttonCancel = mView.FindViewById<Button>(Resource.Id.btnCancelChild);
            EditText _txtFolderName = mView.FindViewById<EditText>(Resource.Id.edtFolderName);
            // The first selected album's name, or null when nothing is selected. The dialog is
            // only shown later when exactly one album is selected and this name is not empty.
            string folderName = tempList.Where(a => a.IsImageAlbumSelected).Select(a => a.BucketDisplayName).FirstOrDefault();
            _txtFolderName.Text = folderName;
            _txtFolderName.SetSelection(_txtFolderName.Text.Length);

            ImageView Img_Card = mView.FindViewById<ImageView>(Resource.Id.imgDlgMessage);
            Img_Card.SetBackgroundResource(Resource.Drawable.newfolderpopup);

            builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            _textView.Text = "Rename Album";
            _buttonRename.SoundEffectsEnabled = false;
            // Live input rules: text past 25 characters is cut back, input that is only whitespace
            // is cleared, and the button colors switch between an enabled and a disabled look
            // depending on whether the field is empty.
            _txtFolderName.TextChanged += (object s, TextChangedEventArgs ev) =>
            {

                // Removes only the last character. Typing a 26th character into
                // "abcdefghijklmnopqrstuvwxy" drops that character and puts the cursor at position
                // 25.
                if (_txtFolderName.Text.Length > 25)
                {
                    _txtFolderName.Text = _txtFolderName.Text.Remove(_txtFolderName.Text.Length - 1);
                    _txtFolderName.SetSelection(25);
                }

                // Clears the field when it holds only whitespace and the text just entered is also
                // whitespace. This stops a name that starts with spaces.
                if (_txtFolderName.Text.Length > 0 && string.IsNullOrWhiteSpace(_txtFolderName.Text) &&
                        string.IsNullOrWhiteSpace(ev.Text.ToString()))
                {
                    _txtFolderName.Text = string.Empty;
                }

                if (!string.IsNullOrEmpty(_txtFolderName.Text))
                {
                    _buttonRename.SoundEffectsEnabled = true;
                    _buttonCancel.Background.Mutate().SetColorFilter(Color.ParseColor("#b6b6b6"), PorterDuff.Mode.SrcIn);
                    _buttonRename.Background.Mutate().SetColorFilter(Color.ParseColor("#42b72a"), PorterDuff.Mode.SrcIn);
                }
                else
                {
                    _buttonRename.SoundEffectsEnabled = false;
                    _buttonCancel.Background.Mutate().SetColorFilter(Color.ParseColor("#c1c1c1"), PorterDuff.Mode.SrcIn);
                    _buttonRename.Background.Mutate().SetColorFilter(Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                }
            };
            _buttonCancel.Click += (object o, EventArgs eventArgs) =>
            {
                builder.Dismiss();
            };

            _buttonRename.Click += (object btnSender, EventArgs btnArgs) =>
            {

                // "Main Album" is never renamed. Confirming only closes the dialog.
                if (folderName == "Main Album")
                {
                    builder.Dismiss();
                }
                else
                {
                    if (!string.IsNullOrEmpty(_txtFolderName.Text))
                    {
                        if (_txtFolderName.Text.Length > 25)
                        {
                            Toast.MakeText(activity, "only 25 characters allowed.", ToastLength.Short).Show();
                        }
                        else if (Regex.IsMatch(_txtFolderName.Text, @"[^A-Za-z0-9\s]"))
                        {
                            Toast.MakeText(activity, "No special characters allowed.", ToastLength.Short).Show();
                        }
                        else
                        {
                            DirectoryInfo dir = new DirectoryInfo(VideoFolderPath);
                            // The duplicate check ignores case and trims the new name. Renaming to
                            // "trip" fails when a folder named "Trip" already exists.
                            DirectoryInfo subdir = dir.EnumerateDirectories().Where(o => o.Name.ToLower() == _txtFolderName.Text.Trim().ToLower()).FirstOrDefault();
                            if (subdir == null)
                            {
                                // RenameTo returns a success flag, but the in-memory update below
                                // runs whether the rename succeeded or not.
                                Java.IO.File _selectedOldNameFolder = new Java.IO.File(Path.Combine(VideoFolderPath, folderName));
                                Java.IO.File files = new Java.IO.File(Path.Combine(VideoFolderPath, _txtFolderName.Text.Trim()));
                                bool blds = _selectedOldNameFolder.RenameTo(files);
                                _selectedOldNameFolder.Dispose();
                                files.Dispose();
                                // Every tempList entry with the old name gets the new name and
                                // loses its selection, so the rename and delete bar turns back to
                                // its idle colors.
                                var q = tempList.Where(p => p.BucketDisplayName == folderName).ToList();
                                foreach (AlbumsFromMemory albumFromMemory in q)
                                {
                                    albumFromMemory.BucketDisplayName = _txtFolderName.Text.Trim();
                                    albumFromMemory.IsImageAlbumSelected = false;
                                    foreach (ImagesFromMemory imagesFromMemory in albumFromMemory.lstImagesOfBucket)
                                    {
                                        // The \b anchors replace the old name only as a whole
                                        // word. Renaming "Trip" changes a path segment "Trip" but
                                        // not "Trips". Regex.Escape treats any symbols in the old
                                        // name as literal text.
                                        imagesFromMemory.SelectedFile = Regex.Replace(imagesFromMemory.SelectedFile, @"\b" + Regex.Escape(folderName) + @"\b", _txtFolderName.Text.Trim());
                                    }
                                }
                                ChangeIconColor("#c7c9cb", 0);
                                builder.Dismiss();
                            }
                            else
                            {
                                Toast.MakeText(activity, "This Name Already Exist", ToastLength.Long).Show();
                            }

                            // Pushes tempList to the adapter after both a successful rename and a
                            // duplicate-name rejection.
                            if (IfVideoAlbumsInList)
                                _AdapterVideoAlbumWithList.AddAll(tempList);
                            else
                                _AdapterVideoAlbumWithGrid.AddAll(tempList);
                        }
                    }
                }
            };

            Typeface _typeface = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            _textView.SetTypeface(_typeface, TypefaceStyle.Normal);
            _buttonRename.SetTypeface(_typeface, TypefaceStyle.Normal);
            _buttonCancel.SetTypeface(_typeface, TypefaceStyle.Normal);
            _txtFolderName.SetTypeface(_typeface, TypefaceStyle.Normal);
            // The dialog appears only when exactly one album is selected, even though the rename
            // option is visible whenever edit mode is on.
            var folders = tempList.Where(a => a.IsImageAlbumSelected).ToList();
            if (folders.Count == 1 && !string.IsNullOrEmpty(folderName))
                builder.Show();
        }

        /// <summary>
        /// Asks for confirmation, then deletes every selected album folder on a background task
        /// while a progress dialog is shown. The title shows the number of albums selected.
        /// </summary>
        private void Rel_Delete_Click(object sender, EventArgs e)
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            View mview = _inflater.Inflate(Resource.Layout.custom_dialog, null);
            AlertDialog builder = new AlertDialog.Builder(activity).Create();
            builder.SetView(mview);
            builder.SetCanceledOnTouchOutside(false);
            TextView _txtview = mview.FindViewById<TextView>(Resource.Id.tvMessage);
            Button _btnDelete = mview.FindViewById<Button>(Resource.Id.btnOkChild);
            Button _btnCancel = mview.FindViewById<Button>(Resource.Id.btnCancelChild);
            EditText _edtFolder = mview.FindViewById<EditText>(Resource.Id.edtFolderName);
            ImageView imgDlgMessage = mview.FindViewById<ImageView>(Resource.Id.imgDlgMessage);
            builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            _edtFolder.Visibility = ViewStates.Gone;
            _btnDelete.Text = "Delete";
            _btnCancel.Text = "Cancel";

            imgDlgMessage.SetBackgroundResource(Resource.Drawable.ic_delete_img);

            _btnCancel.Click += (object s, EventArgs args) =>
            {
                builder.Dismiss();
            };

            // The selected names are captured when the dialog is built. Selections changed while
            // the dialog is open are not used.
            List<string> folderIndices = tempList.FindAll(a => a.IsImageAlbumSelected).Select(a => a.BucketDisplayName).ToList();

            // For example, one selection gives "Delete This Album?" and three give "Delete 3
            // Albums?".
            if (folderIndices.Count == 1)
                _txtview.Text = "Delete This Album?";
            else
                _txtview.Text = "Delete " + folderIndices.Count + " Albums?";


            // The dialog is dismissed before the work starts. The progress dialog is removed on
            // success and on failure alike.
            _btnDelete.Click += async (object s, EventArgs args) =>
            {
                try
                {
                    builder.Dismiss();

                    CustomProgressDialog.ShowProgressDialog(activity, "", "Deleting...", false);

                    // DeleteFolder runs on a thread-pool thread. It hands the UI refresh back to
                    // the UI thread itself.
                    var b = await Task.Run(() => { return (DeleteFolder(folderIndices)); });

                    ChangeIconColor("#c7c9cb", 0);

                    CustomProgressDialog.RemoveProgressDialog();
                }
                catch (Exception exx)
                {
                    CustomProgressDialog.RemoveProgressDialog();
                }

            };

            Typeface _typeface = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            _txtview.SetTypeface(_typeface, TypefaceStyle.Normal);
            _btnDelete.SetTypeface(_typeface, TypefaceStyle.Normal);
            _btnCancel.SetTypeface(_typeface, TypefaceStyle.Normal);
            _edtFolder.SetTypeface(_typeface, TypefaceStyle.Normal);

            // Nothing happens when no album is selected.
            if (folderIndices.Count > 0)
                builder.Show();
        }

        /// <summary>
        /// Deletes each named folder except "Main Album" and removes the matching entry from
        /// tempList. It then refreshes the adapters on the UI thread. The returned flag reflects
        /// only the last folder attempted.
        /// </summary>
        private async Task<bool> DeleteFolder(List<string> foldersToDelete)
        {
            var yy = new EditFunctions(activity);
            var isDeleted = false;

            // remove each folder from temp list here
            foreach (string fodlerName in foldersToDelete)
            {
                // "Main Album" is skipped, so it stays on disk and in tempList even when it was in
                // the list passed in.
                if (fodlerName != "Main Album")
                {
                    Java.IO.File result1 = new Java.IO.File(Path.Combine(VideoFolderPath, fodlerName));
                    // The folder is deleted together with its contents by the EditFunctions
                    // helper. The tempList entry is removed whatever the deletion reports.
                    isDeleted = yy.DeleteNoEmptyData(result1);

                    AlbumsFromMemory _albumsMem = tempList.Where(a => a.BucketDisplayName == fodlerName).FirstOrDefault();
                    tempList.Remove(_albumsMem);
                }
            }

            // Runs on a background thread, so the adapter and menu updates in RefreshAlbums are
            // marshalled to the UI thread.
            mActivity.RunOnUiThread(() =>
            {
                RefreshAlbums();

            });

            return isDeleted;
        }

        private void HideKeyboard()
        {
            InputMethodManager imm = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
        }

        /// <summary>
        /// Toggles search mode. Opening replaces the action bar title with an EditText, locks the
        /// drawer closed, hides the bottom bar and shows the keyboard. Closing reverses each step
        /// and restores the full tempList in the adapter.
        /// </summary>
        private void HandleMenuSearch()
        {
            ActionBar action = HomePageActivity.instance.SupportActionBar;
            // Closing path. It restores the up button, unlocks the drawer and puts back the bottom
            // margin that kept the albums clear of the bottom bar.
            if (isSearchOpened)
            {
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(true);
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
                // The bottom margin is set to the action bar height, which appears to be used as
                // the height of the bottom bar.
                bottombar_outer.Visibility = ViewStates.Visible;


                RelativeLayout.LayoutParams _layout;
                if (IfVideoAlbumsInList)
                {
                    _layout = (RelativeLayout.LayoutParams)_RVVideoAlbums.LayoutParameters;
                    _layout.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _RVVideoAlbums.RequestLayout();
                }
                else
                {
                    _layout = (RelativeLayout.LayoutParams)_gridVideoAlbum.LayoutParameters;
                    _layout.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _gridVideoAlbum.RequestLayout();
                }

                HideKeyboard();
                action.SetDisplayShowCustomEnabled(false);
                action.SetDisplayShowTitleEnabled(true);

                HomePageActivity.instance.SetActionBarTitle(clsGeneralOperation.videosRootDirName);
                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.actionsearch));
                isSearchOpened = false;
                HomePageActivity.instance.isSearchOpened = false;
                isFilteredDataEmpty = false;

                if (IfVideoAlbumsInList)
                    _AdapterVideoAlbumWithList.AddAll(tempList);
                else
                    _AdapterVideoAlbumWithGrid.AddAll(tempList);
            }
            else
            {
                // Opening path. The drawer is locked so a swipe cannot open it over the search
                // field.
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(false);
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);

                bottombar_outer.Visibility = ViewStates.Gone;

                RelativeLayout.LayoutParams _layout;
                if (IfVideoAlbumsInList)
                {
                    _layout = (RelativeLayout.LayoutParams)_RVVideoAlbums.LayoutParameters;
                    // The bottom bar is hidden while searching, so the albums take the full
                    // height.
                    _layout.SetMargins(0, 0, 0, 0);
                    _RVVideoAlbums.RequestLayout();
                }
                else
                {
                    _layout = (RelativeLayout.LayoutParams)_gridVideoAlbum.LayoutParameters;
                    _layout.SetMargins(0, 0, 0, 0);
                    _gridVideoAlbum.RequestLayout();
                }

                action.SetDisplayShowTitleEnabled(false);
                HomePageActivity.instance.SetActionBarTitle(string.Empty);
                action.SetDisplayShowCustomEnabled(true);


                // A fresh custom view is inflated on every opening, so edtSeach and its handlers
                // belong to that new view.
                action.SetCustomView(Resource.Layout.custom_actionbar_search_layout);
                edtSeach = (EditText)action.CustomView.FindViewById(Resource.Id.edtSearch);
                edtSeach.SetTextColor(Color.White);
                edtSeach.SetHintTextColor(Color.ParseColor("#6894ec"));
                edtSeach.TextChanged += EdtSeach_TextChanged;
                edtSeach.EditorAction += (object sender, TextView.EditorActionEventArgs e) =>
                {
                    InputMethodManager imm = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
                };

                edtSeach.RequestFocus();
                InputMethodManager _manager = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                _manager.ShowSoftInput(edtSeach, ShowFlags.Implicit);
                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.actionsearch));
                isSearchOpened = true;
                HomePageActivity.instance.isSearchOpened = true;
            }
            Activity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// Filters tempList by a case-insensitive substring match on the album name and shows the
        /// matches. The filtered list is kept so taps can be mapped back to albums by position.
        /// </summary>
        private void EdtSeach_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = e.Text.ToString();

            // The same text is lowercased on both sides of the match. For example, "tr" matches
            // "Trip" and "Sister".
            filteredData = (from dt in tempList
                            where dt.BucketDisplayName.ToLower().Contains(e.Text.ToString().ToLower())
                            select dt).ToList();

            // Typing "zz" and then "zzz" shows the toast only once. A later non-empty result
            // re-arms it.
            if (filteredData.Count == 0 && !isFilteredDataEmpty)
            {
                isFilteredDataEmpty = true;
                Toast toast = Toast.MakeText(activity, "No items found.", ToastLength.Short);
                toast.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.Top, 0, HomePageActivity.instance.SupportActionBar.Height);
                toast.Show();

            }
            else if (filteredData.Count > 0)
            {
                isFilteredDataEmpty = false;
            }

            if (IfVideoAlbumsInList)
                _AdapterVideoAlbumWithList.AddAll(filteredData);
            else
                _AdapterVideoAlbumWithGrid.AddAll(filteredData);
        }

        /// <summary>
        /// Host activity set in OnAttach. It is used for system services, string resources,
        /// UI-thread calls and the fragment manager.
        /// </summary>
        protected Android.Support.V4.App.FragmentActivity mActivity;
        /// <summary>
        /// Opens the create-folder dialog unless one is already open or storage is low. A valid,
        /// unique name creates the folder, adds it to tempList in sorted order and shows an
        /// interstitial ad.
        /// </summary>
        private void VidAddFolder_Click(object sender, EventArgs e)
        {
            if (!isPopupDisplayed)
            {
                if (!clsGeneralOperation.IsLowStorageSpace)
                {
                    _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                    View mView = _inflater.Inflate(Resource.Layout.custom_dialog, null);
                    builder = new AlertDialog.Builder(activity).Create();
                    builder.SetView(mView);
                    builder.SetCanceledOnTouchOutside(false);
                    builder.Window.SetSoftInputMode(SoftInput.AdjustResize);

                    TextView _textView = mView.FindViewById<TextView>(Resource.Id.tvMessage);
                    Button _buttonCreate = mView.FindViewById<Button>(Resource.Id.btnOkChild);
                    Button _buttonCancel = mView.FindViewById<Button>(Resource.Id.btnCancelChild);
                    EditText _txtFolderName = mView.FindViewById<EditText>(Resource.Id.edtFolderName);
                    ImageView Img_Card = mView.FindViewById<ImageView>(Resource.Id.imgDlgMessage);
                    Img_Card.SetBackgroundResource(Resource.Drawable.newfolderpopup);
                    builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                    // Set before the handlers are attached. Every exit path of the dialog clears
                    // it again.
                    isPopupDisplayed = true;

                    _buttonCreate.Background.Mutate().SetColorFilter(Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                    _buttonCreate.SoundEffectsEnabled = false;
                    _txtFolderName.TextChanged += (object s, TextChangedEventArgs ev) =>
                    {
                        try
                        {
                            // Same live rules as the rename dialog: a 25-character cap, clearing
                            // of whitespace-only input, and button colors that depend on whether
                            // the field has text.
                            if (_txtFolderName.Text.Length > 25)
                            {
                                _txtFolderName.Text = _txtFolderName.Text.Remove(_txtFolderName.Text.Length - 1);
                                _txtFolderName.SetSelection(25);
                            }

                            if (_txtFolderName.Text.Length > 0 && string.IsNullOrWhiteSpace(_txtFolderName.Text) &&
                                string.IsNullOrWhiteSpace(ev.Text.ToString()))
                            {
                                _txtFolderName.Text = string.Empty;
                            }

                            if (!string.IsNullOrWhiteSpace(_txtFolderName.Text))
                            {
                                _buttonCreate.SoundEffectsEnabled = true;
                                _buttonCreate.Background.Mutate().SetColorFilter(Color.ParseColor("#42b72a"), PorterDuff.Mode.SrcIn);
                            }
                            else
                            {
                                _buttonCreate.SoundEffectsEnabled = false;
                                _buttonCreate.Background.Mutate().SetColorFilter(Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    };

                    _buttonCreate.Click += (object btnSender, EventArgs btnArgs) =>
                    {
                        // An empty or whitespace-only name does not create anything. It only swaps
                        // the field's hint for an error message.
                        if (!string.IsNullOrWhiteSpace(_txtFolderName.Text))
                        {
                            if (_txtFolderName.Text.Length > 25)
                            {
                                Toast.MakeText(activity, "only 25 characters allowed.", ToastLength.Short).Show();
                            }
                            else if (Regex.IsMatch(_txtFolderName.Text, @"[^A-Za-z0-9\s]"))
                            {
                                Toast.MakeText(activity, "No special characters allowed.", ToastLength.Short).Show();
                            }
                            else
                            {
                                string rt = HomePageActivity.instance.RootPath;
                                string create = string.Empty;

                                // Names are compared trimmed and without case against existing
                                // folders, so "Trip" and " trip " count as the same.
                                DirectoryInfo dir = new DirectoryInfo(VideoFolderPath);
                                DirectoryInfo subdir = dir.EnumerateDirectories().Where(o => o.Name.ToLower() == _txtFolderName.Text.Trim().ToLower()).FirstOrDefault();
                                if (subdir is null)
                                {
                                    System.IO.Directory.CreateDirectory(Path.Combine(VideoFolderPath, _txtFolderName.Text.Trim()));

                                    builder.Dismiss();
                                    // Keeps the new in-memory list when the view is next created,
                                    // instead of rescanning the disk.
                                    isUIChanged = true;

                                    AlbumsFromMemory _albumsFromMemory = new AlbumsFromMemory()
                                    {
                                        BucketDisplayName = _txtFolderName.Text.Trim(),
                                        IsImageAlbumSelected = false,
                                        lstImagesOfBucket = new List<ImagesFromMemory>(),
                                        LastAccessDate = System.IO.File.GetLastWriteTime(System.IO.Path.Combine(VideoFolderPath, _txtFolderName.Text.Trim()))
                                    };

                                    tempList.Add(_albumsFromMemory);

                                    // Takes "Main Album" out, sorts the rest by last write time
                                    // with newest first, then puts "Main Album" back at index 0.
                                    // For example, a new folder, an older "Trip" and "Main Album"
                                    // become [Main Album, new folder, Trip].
                                    AlbumsFromMemory _albumsMem = tempList.Where(l => l.BucketDisplayName == "Main Album").FirstOrDefault();
                                    tempList.Remove(_albumsMem);

                                    // OrderByDescending builds a new list, so tempList now points
                                    // to a new object. RefreshAlbums then hands that new list to
                                    // the adapter.
                                    tempList = tempList.OrderByDescending(m => m.LastAccessDate).ToList();
                                    tempList.Insert(0, _albumsMem);

                                    RefreshAlbums();
                                    HomePageActivity.instance.objAdsManager.ShowInterstitialAds();
                                }
                                else
                                {
                                    Toast.MakeText(activity, "This Name Already Exist", ToastLength.Long).Show();
                                }
                            }
                        }
                        else
                        {
                            _txtFolderName.SetHint(Resource.String.foldererrormessageonnull);
                        }
                        // Cleared after every tap on the create button, including taps whose
                        // validation leaves the dialog open.
                        isPopupDisplayed = false;
                    };

                    _buttonCancel.Click += (object s, EventArgs args) =>
                    {
                        builder.Dismiss();
                        isPopupDisplayed = false;
                    };

                    // Covers closing the dialog with the back button. Touches outside the dialog
                    // are disabled.
                    builder.CancelEvent += (object s, EventArgs args) =>
                    {
                        isPopupDisplayed = false;
                    };

                    Typeface _typeface = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
                    _textView.SetTypeface(_typeface, TypefaceStyle.Normal);
                    _buttonCreate.SetTypeface(_typeface, TypefaceStyle.Normal);
                    _buttonCancel.SetTypeface(_typeface, TypefaceStyle.Normal);
                    _txtFolderName.SetTypeface(_typeface, TypefaceStyle.Normal);
                    builder.Show();
                }
                else
                {
                    Toast.MakeText(mActivity, mActivity.GetString(Resource.String.lowstoragespacetoast), ToastLength.Short).Show();
                }
            }
        }

        /// <summary>
        /// Clears all selections and pushes tempList to the active adapter. When only one album
        /// remains, it leaves edit mode, because a lone "Main Album" has nothing to edit.
        /// </summary>
        private void RefreshAlbums()
        {
            tempList.ForEach(a => { a.IsImageAlbumSelected = false; });
            if (tempList.Count == 1)
            {
                isEditClicked = false;
                bottom_bar.Visibility = ViewStates.Visible;
                bottom_barEdit.Visibility = ViewStates.Gone;
            }

            if (IfVideoAlbumsInList)
            {
                _AdapterVideoAlbumWithList.AddAll(tempList);
                _AdapterVideoAlbumWithList.NotifyDataSetChanged();
            }
            else
            {
                _AdapterVideoAlbumWithGrid.AddAll(tempList);
                _AdapterVideoAlbumWithGrid.NotifyDataSetChanged();
            }
            Activity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// Builds the grid adapter from tempList and wires item taps. On success it removes the
        /// loading dialog shown by OnCreateView.
        /// </summary>
        private void InitAlbum()
        {
            try
            {
                _handlerAlbum = new Handler();
                _gridVideoAlbum.FastScrollEnabled = false;
                _AdapterVideoAlbumWithGrid = new VideoAlbumWithGridAdapter(activity);

                _gridVideoAlbum.ItemClick += OnItemClickedAlbum;

                _AdapterVideoAlbumWithGrid.AddAll(tempList);
                _gridVideoAlbum.Adapter = _AdapterVideoAlbumWithGrid;

                CustomProgressDialog.RemoveProgressDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Outside edit mode, opens the tapped album. In the grid layout it then toggles the tapped
        /// album's selection and recolors the rename and delete icons; this selection step runs
        /// whether or not the album was opened.
        /// </summary>
        private async void OnItemClickedAlbum(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                if (!isEditClicked)
                {
                    CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
                    string albumm = string.Empty;
                    // While searching, the grid shows filteredData, so the position must be read
                    // from that list. The search is closed before navigating.
                    if (isSearchOpened)
                    {
                        if (filteredData != null && filteredData.Count > 0)
                        {
                            albumm = filteredData.ElementAt(e.Position).BucketDisplayName;
                        }
                        else
                        {
                            albumm = tempList.ElementAt(e.Position).BucketDisplayName;
                        }
                        HandleMenuSearch();
                    }
                    else
                        albumm = tempList.ElementAt(e.Position).BucketDisplayName;

                    isUIChanged = true;
                    // PerformOperations runs on a background thread and marshals only the
                    // up-button call to the UI thread.
                    await Task.Run(() => { this.PerformOperations(albumm); });
                }

                // Only the grid adapter is changed here. In the list layout, selection is handled
                // by the recycler listener.
                if (!IfVideoAlbumsInList)
                {
                    if (tempList.ElementAt(e.Position).BucketDisplayName != "Main Album")
                        _AdapterVideoAlbumWithGrid.ChangeSelection(e.View, e.Position);

                    // The count decides the colors. Exactly one selected album enables the rename
                    // look, and one or more enables the delete color.
                    var c = tempList.Count(a => a.IsImageAlbumSelected);
                    if (c > 0)
                        ChangeIconColor("#616469", c);
                    else
                        ChangeIconColor("#c7c9cb", c);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Replaces the content frame with a videos fragment for the given album. The album name is
        /// passed in under the "albumname" key, and the transaction is added to the back stack so
        /// back returns here.
        /// </summary>
        private void PerformOperations(string album)
        {
            try
            {
                FragmentVideos Imagesfragment = new FragmentVideos();
                Bundle args = new Bundle();
                args.PutString("albumname", album);
                Imagesfragment.Arguments = args;
                string rt = HomePageActivity.instance.RootPath;
                if (HomePageActivity.instance != null)
                    HomePageActivity.instance.RootPathVideosFolder = Path.Combine(VideoFolderPath, album);

                mActivity.RunOnUiThread(() => HomePageActivity.instance.ShowUpButton(true,1073,"PerformOperations"));

                // The transaction is built and committed on the thread that calls
                // PerformOperations.
                Android.Support.V4.App.FragmentTransaction FragmentTransaction = Activity.SupportFragmentManager.BeginTransaction();
                FragmentTransaction.Replace(Resource.Id.content_frame, Imagesfragment, "VideoFragmentTag")
                    .AddToBackStack("VideoBackStack").Commit();
            }
            catch (Exception ec)
            {

            }
        }

        /// <summary>
        /// Scans the video root on each read. Each visible entry becomes an album, named after the
        /// entry and stamped with its last write time. The albums are returned with "Main Album"
        /// first and the rest newest first.
        /// </summary>
        private IEnumerable<AlbumsFromMemory> GalleryVideoAlbums
        {
            get
            {
                try
                {
                    lstImageAlbums = new List<AlbumsFromMemory>();
                    string rt = HomePageActivity.instance.RootPath;
                    Java.IO.File currentRootFolder = new Java.IO.File(VideoFolderPath);
                    Java.IO.File[] listFiles = currentRootFolder.ListFiles();
                    AlbumsFromMemory _albumsFromMemory;

                    // When the root cannot be listed, ListFiles yields null and the loop runs over
                    // an empty sequence.
                    foreach (var folder in listFiles ?? Enumerable.Empty<Java.IO.File>())
                    {
                        if (!folder.IsHidden)
                        {
                            _albumsFromMemory = new AlbumsFromMemory()
                            {
                                BucketDisplayName = folder.Name,
                                IsImageAlbumSelected = false
                            };

                            string path = Path.Combine(VideoFolderPath, folder.Name);
                            // Each album keeps matching files in a "thumb" and an "original"
                            // subfolder. Files are paired by the part of their name before the
                            // first dot.
                            string thumbpath = Path.Combine(path, "thumb");
                            string originalpath = Path.Combine(path, "original");

                            Java.IO.File thumbFolder = new Java.IO.File(thumbpath);
                            Java.IO.File[] LstFiles = thumbFolder.ListFiles();

                            Java.IO.File originalFolder = new Java.IO.File(originalpath);
                            Java.IO.File[] LstOriginalFiles = originalFolder.ListFiles();
                            try
                            {
                                // When the two folders hold different numbers of files, the side
                                // with more files loses any file that has no partner on the other
                                // side. If either folder cannot be listed, the exception is caught
                                // and no cleanup is done.
                                if (LstOriginalFiles.Count() != LstFiles.Count())
                                {
                                    if (LstOriginalFiles.Count() > LstFiles.Count())
                                    {
                                        // Example: original holds v1.mp4 and v2.mp4 and thumb
                                        // holds v1.jpg. Base name v2 has no partner in thumb, so
                                        // v2.mp4 is deleted.
                                        var _filelist = LstOriginalFiles.Where(p => LstFiles.All(q => p.Name.Split('.').FirstOrDefault() != q.Name.Split('.').FirstOrDefault())).ToList();
                                        for (int i = 0; i < _filelist.Count(); i++)
                                        {
                                            System.IO.File.Delete(_filelist[i].Path);
                                            LstOriginalFiles.ToList().Remove(_filelist[i]);
                                        }
                                    }
                                    else if (LstOriginalFiles.Count() < LstFiles.Count())
                                    {
                                        var _filelist = LstFiles.Where(p => LstOriginalFiles.All(q => p.Name.Split('.').FirstOrDefault() != q.Name.Split('.').FirstOrDefault())).ToList();
                                        for (int i = 0; i < _filelist.Count(); i++)
                                        {
                                            System.IO.File.Delete(_filelist[i].Path);
                                            LstFiles.ToList().Remove(_filelist[i]);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                            // The comma-separated preference value is split into an array only
                            // when it is not empty.
                            string dsfsdf = AppPrefrences.VideoDurationList;

                            string[] dgfds = null;

                            if (!string.IsNullOrEmpty(dsfsdf))
                            {
                                dgfds = dsfsdf.Split(',');
                            }

                            List<ImagesFromMemory> lstImagesOfBucket = new List<ImagesFromMemory>();

                            // The write time is used for sorting here and by the create handler,
                            // which sorts new folders the same way.
                            _albumsFromMemory.LastAccessDate = System.IO.File.GetLastWriteTime(path);

                            _albumsFromMemory.lstImagesOfBucket = lstImagesOfBucket;
                            lstImageAlbums.Add(_albumsFromMemory);
                        }
                    }

                    // Removing the entry and inserting it again at index 0 pins "Main Album" to
                    // the top after sorting.
                    var _mainFolder = lstImageAlbums.Where(a => a.BucketDisplayName == "Main Album").FirstOrDefault();

                    lstImageAlbums.Remove(_mainFolder);

                    lstImageAlbums = lstImageAlbums.OrderByDescending(e => e.LastAccessDate).ToList();

                    lstImageAlbums.Insert(0, _mainFolder);
                }
                catch (Exception ex)
                {

                }
                return lstImageAlbums;
            }
        }

        /// <summary>
        /// Switches between the grid and list layouts when the home activity reports fragment 1.
        /// The choice is saved, and the fragment is detached and re-attached so its view is rebuilt
        /// in the new layout.
        /// </summary>
        private void ChangeImageDisplay(object sender, EventArgs e)
        {
            try
            {
                Android.Support.V4.App.Fragment _fragment = null;

                if (HomePageActivity.instance.currentFragment == 1)
                {
                    IfVideoAlbumsInList = !IfVideoAlbumsInList;
                    AppPrefrences.IfVideoAlbumInList = IfVideoAlbumsInList;
                    // Keeps tempList across the rebuild, so the current albums reappear without a
                    // rescan.
                    isUIChanged = true;
                    _fragment = mActivity.SupportFragmentManager.FindFragmentByTag("VideoAlbumTag");
                    Android.Support.V4.App.FragmentTransaction _fragmentTransaction = mActivity.SupportFragmentManager.BeginTransaction();
                    // Detaching and re-attaching in one transaction tears down the view and
                    // recreates it, which runs OnCreateView and OnViewCreated again.
                    _fragmentTransaction.Detach(_fragment);
                    _fragmentTransaction.Attach(_fragment).Commit();
                }
            }catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Colors the rename and delete bar. Rename uses #616469 only when exactly one album is
        /// selected and #c7c9cb otherwise. Delete takes the color passed in, so callers send
        /// #616469 when something is selected and #c7c9cb when nothing is.
        /// </summary>
        public void ChangeIconColor(string color, int selectedImgCount)
        {
            ImageView _iv3 = rel_Rename.FindViewById<ImageView>(Resource.Id.imgRename);
            TextView _txtRename = rel_Rename.FindViewById<TextView>(Resource.Id.textViewRename);
            if (selectedImgCount == 1)
            {
                _iv3.Drawable.Mutate().SetColorFilter(Color.ParseColor("#616469"), PorterDuff.Mode.SrcIn);
                _txtRename.SetTextColor(Color.ParseColor("#616469"));
            }
            else
            {
                _iv3.Drawable.Mutate().SetColorFilter(Color.ParseColor("#c7c9cb"), PorterDuff.Mode.SrcIn);
                _txtRename.SetTextColor(Color.ParseColor("#c7c9cb"));
            }
            // Disposes only the managed wrappers that FindViewById returned. The views stay in the
            // layout.
            _iv3.Dispose();
            ImageView _iv4 = rel_Delete.FindViewById<ImageView>(Resource.Id.imgDelete);
            _iv4.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            _iv4.Dispose();
            TextView _txtDelete = rel_Delete.FindViewById<TextView>(Resource.Id.textViewDelete);
            _txtDelete.SetTextColor(Color.ParseColor(color));
            Typeface _typeface = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            _txtRename.SetTypeface(_typeface, TypefaceStyle.Normal);
            _txtDelete.SetTypeface(_typeface, TypefaceStyle.Normal);
            _txtRename.Dispose();
            _txtDelete.Dispose();
        }

        #endregion

        /// <summary>
        /// Receives taps from the list adapter. It acts on the fragment through the static
        /// instance, because it has no reference of its own.
        /// </summary>
        public class VideoAlbumRecyclerActivityListner : IListener
        {
            public void OnClick(int index) { }
            public void OnLongClick(int index) { }
            /// <summary>
            /// Toggles selection of the tapped album unless it is "Main Album". It sets the
            /// checkbox image, tracks the copy or move target folder and recolors the action bar.
            /// </summary>
            public void OnRecyclerViewItemClick(int index, View view)
            {
                try
                {
                    ImageView selectionImage = view.FindViewById<ImageView>(Resource.Id.imgEdit);
                    // The index is applied to both tempList and the adapter's _data. This assumes
                    // both lists are in the same order, as they are after AddAll(tempList).
                    if (AlbumFragmentVideo.instance.tempList[index].BucketDisplayName != "Main Album")
                    {

                        // The adapter's flag is toggled first and then copied to tempList, so both
                        // lists agree. Rename and delete read the selection from tempList.
                        AlbumFragmentVideo.instance._AdapterVideoAlbumWithList._data[index].IsImageAlbumSelected =
                            !AlbumFragmentVideo.instance._AdapterVideoAlbumWithList._data[index].IsImageAlbumSelected;

                        AlbumFragmentVideo.instance.tempList[index].IsImageAlbumSelected =
                            AlbumFragmentVideo.instance._AdapterVideoAlbumWithList._data[index].IsImageAlbumSelected;

                        if (AlbumFragmentVideo.instance.tempList[index].IsImageAlbumSelected)
                        {
                            // selected
                            selectionImage.SetBackgroundResource(Resource.Drawable.rounded_checkbox_checked);
                            // In copy or move mode, the last ticked album becomes the destination
                            // name that the videos fragment can read.
                            if (FragmentVideos.instance != null && (FragmentVideos.instance.isCopyClicked || FragmentVideos.instance.isMoveClicked))
                            {
                                AlbumFragmentVideo.instance.copyFolderName = AlbumFragmentVideo.instance.tempList[index].BucketDisplayName;
                            }
                        }
                        else
                        {
                            selectionImage.SetBackgroundResource(Resource.Drawable.rounded_checkbox);
                            if (FragmentVideos.instance != null)
                            {
                                if (FragmentVideos.instance.isCopyClicked || FragmentVideos.instance.isMoveClicked)
                                {
                                    AlbumFragmentVideo.instance.copyFolderName = string.Empty;
                                }
                            }
                        }

                        // The recount covers the whole list, so the colors reflect every selection
                        // and not just the tap that was handled.
                        var count = AlbumFragmentVideo.instance.tempList.Count(a => a.IsImageAlbumSelected);

                        if (count > 0)
                            AlbumFragmentVideo.instance.ChangeIconColor("#616469", count);
                        else
                            AlbumFragmentVideo.instance.ChangeIconColor("#c7c9cb", count);
                    }
                }
                catch (Exception ex)
                {
                }
            }

            /// <summary>
            /// Opens the tapped album, but only outside edit mode. It follows the same position
            /// mapping as the grid's item click.
            /// </summary>
            public async void ShowImage(int index)
            {
                try
                {
                    if (!AlbumFragmentVideo.instance.isEditClicked)
                    {
                        CustomProgressDialog.ShowProgressDialog(AlbumFragmentVideo.instance.activity, "", "Loading...", false);
                        string albumm = string.Empty;
                        // While searching, the index refers to filteredData. Search is closed
                        // before navigating, so the full list is restored behind the new fragment.
                        if (AlbumFragmentVideo.instance.isSearchOpened)
                        {
                            if (AlbumFragmentVideo.instance.filteredData != null && AlbumFragmentVideo.instance.filteredData.Count > 0)
                            {
                                albumm = AlbumFragmentVideo.instance.filteredData.ElementAt(index).BucketDisplayName;
                            }
                            else
                            {
                                albumm = AlbumFragmentVideo.instance.tempList.ElementAt(index).BucketDisplayName;
                            }
                            AlbumFragmentVideo.instance.HandleMenuSearch();
                        }else
                            albumm = AlbumFragmentVideo.instance.tempList.ElementAt(index).BucketDisplayName;

                        // Runs the fragment transaction on a background thread, like the grid
                        // path. No selection toggling follows here.
                        await Task.Run(() => { AlbumFragmentVideo.instance.PerformOperations(albumm); });
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }
    }
}
