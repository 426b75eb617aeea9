/*
 * Shows the videos of one vault album and lets the user browse, search, select, copy, move,
 * delete, export, capture and import them. CheckForVideos scans the album's thumb and original
 * folders on a pool thread, decrypts each thumbnail into a .temp folder, and builds the raw list.
 * SelectedAlbumPhotos turns that list into what the adapters show: date-padded grid rows or a
 * date-sorted list. It also fills LstVideoPaths and LstOriginalVideoPaths, which the player is
 * launched with. Copy and move switch the screen into an album picker whose taps arrive in
 * _gridAlbums_ItemClick through the static instance field. Layout changes and many resets rebuild
 * the views by detaching and reattaching the fragment tagged "VideoFragmentTag", which runs
 * OnCreateView and OnViewCreated again, while the fields keep their values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Java.Util;
using SecureCalcAndroid.Adapters;
using SecureCalcAndroid.Classes;

using AlertDialog = Android.Support.V7.App.AlertDialog;
using DrawerLayout = Android.Support.V4.Widget.DrawerLayout;
using File = Java.IO.File;
using FileNotFoundException = Java.IO.FileNotFoundException;
using FileOutputStream = System.IO.FileStream;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentActivity = Android.Support.V4.App.FragmentActivity;
using IOException = Java.IO.IOException;
using Log = Android.Util.Log;
using Math = System.Math;
using Path = Android.Graphics.Path;
using Timer = Java.Util.Timer;

namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// Fragment for a single video album. The host routes back presses to the OnBackPressed
    /// property, which this class answers through HandleBackPress, so edit, picker and search
    /// states are closed one level at a time before the host handles back.
    /// </summary>
    public class FragmentVideos : BackHandledFragment
    {
        /// <summary>
        /// Drag-selectable grid, used only while IfVideosInList is false; in list mode it is never
        /// looked up and stays null.
        /// </summary>
        private DragSelectRecyclerView _RVVideosGridView;

        /// <summary>
        /// Recycler for list mode, looked up only when IfVideosInList is true.
        /// </summary>
        private RecyclerView _RVVideosListView;

        /// <summary>
        /// Album picker shown in place of the list recycler while a copy or move target is being
        /// chosen in list mode.
        /// </summary>
        private RecyclerView _listImageAlbumForMoveForListview;

        /// <summary>
        /// Album picker shown in place of the grid while a copy or move target is being chosen in
        /// grid mode; bound to the same adapter type as the list-mode picker.
        /// </summary>
        private RecyclerView _listImageAlbumForMove;

        /// <summary>
        /// Grid adapter; its selected indices point into LstSelectedVideos, including padding
        /// cells, which GetSelectedImagesPath filters out.
        /// </summary>
        private VideoWithGridAdapter _adapterVideosWithGrid;

        /// <summary>
        /// List adapter; like the grid adapter, its selected indices are positions in
        /// LstSelectedVideos.
        /// </summary>
        private VideoWithListAdapter _adapterVideosWithList;

        /// <summary>
        /// Host activity captured in OnCreate from Context; mActivity holds the same host as a
        /// FragmentActivity from OnAttach.
        /// </summary>
        private Activity activity;

        /// <summary>
        /// Encrypted thumbnail files found by the last CheckForVideos scan; their Java wrappers are
        /// disposed at the end of that scan.
        /// </summary>
        private File[] files;

        /// <summary>
        /// Decrypted thumbnail paths in display order. VideoRecyclerActivityListner.ShowImage finds
        /// a tapped item's position in this list.
        /// </summary>
        private List<string> LstVideoPaths;

        /// <summary>
        /// Paths under the original folder handed to ShowVideoActivity as "paths". The position
        /// found in LstVideoPaths is used as an index here, so both lists must keep the same order.
        /// </summary>
        private List<string> LstOriginalVideoPaths;

        /// <summary>
        /// File-system path of the video returned by the camera, resolved in SaveCapturedImage and
        /// read by PerformOperation.
        /// </summary>
        private string persPath;

        /// <summary>
        /// Static, so it outlives one fragment instance; OnDetach clears it. The nested listener
        /// reads it directly to decide which list a tapped index refers to.
        /// </summary>
        public static bool isSearchOpened = false;

        /// <summary>
        /// Chooses list layout (true) or grid layout (false). It is seeded once in OnCreate from
        /// the album screen and flipped by ChangeImageDisplay; reattaching the fragment keeps the
        /// flipped value.
        /// </summary>
        private bool IfVideosInList;

        private bool isCameraOpen;

        /// <summary>
        /// Set while the new-folder dialog or the storage-full popup is showing; AddFolder_Click
        /// opens nothing while it is true.
        /// </summary>
        private bool isPopupDisplayed;

        /// <summary>
        /// Makes the "No items found." toast appear only once per run of empty search results; a
        /// non-empty result clears it again.
        /// </summary>
        private bool isFilteredDataEmpty;

        private bool isSelectAll;

        /// <summary>
        /// Album name taken from the "albumname" argument; used as the action bar title and matched
        /// against BucketDisplayName in the shared album list.
        /// </summary>
        private string folderName = string.Empty;

        /// <summary>
        /// Guards the add-video chooser against a second copy; every way of closing that dialog
        /// resets it.
        /// </summary>
        private bool isPopUpShown = false;

        /// <summary>
        /// When true, OnPause keeps GalleryFragment's imported list, so a requested deletion of the
        /// gallery originals can still use it.
        /// </summary>
        private bool IsDeleteFromSdCardClicked;

        /// <summary>
        /// Bottom-bar button that switches between grid and list; hidden while the album has no
        /// videos.
        /// </summary>
        private ImageView videoStyle;

        private ImageView imageAlbumStyle;

        /// <summary>
        /// Raw scan result, one entry per thumbnail that has an original with the same base name;
        /// SelectedAlbumPhotos always starts from this list.
        /// </summary>
        private List<ImagesFromMemory> list;

        /// <summary>
        /// Initial data of the list adapter; empty while a rescan is pending, otherwise built from
        /// the cached scan.
        /// </summary>
        private List<ImagesFromMemory> listData;

        /// <summary>
        /// Snapshot of the displayed items taken on the first search keystroke and filtered on
        /// later ones; OnCreateView recreates it empty.
        /// </summary>
        private List<ImagesFromMemory> sampleData;

        /// <summary>
        /// Latest video search result; while search is open, a tapped index refers to this list
        /// instead of LstSelectedVideos.
        /// </summary>
        private List<ImagesFromMemory> filteredDataVideos;

        /// <summary>
        /// Edit-bar Copy button; its icon and label are recolored by ChangeIconColor.
        /// </summary>
        private RelativeLayout rel_Copy;

        private RelativeLayout rel_Delete;

        private RelativeLayout rel_Move;

        private RelativeLayout rel_Export;

        /// <summary>
        /// Normal bottom bar with the add button and the layout toggle; it and bottom_barEdit are
        /// swapped when edit mode starts or ends.
        /// </summary>
        private RelativeLayout bottom_bar;

        /// <summary>
        /// Edit bar holding Copy, Delete, Move and Export.
        /// </summary>
        private RelativeLayout bottom_barEdit;

        /// <summary>
        /// Bar with the add-folder button, shown only while a copy or move target album is being
        /// chosen.
        /// </summary>
        private RelativeLayout bottom_barAddFolder;

        /// <summary>
        /// Container of all bottom bars; hidden while search is open.
        /// </summary>
        private RelativeLayout bottombar_outer;

        private LayoutInflater _inflater;

        private File file;

        /// <summary>
        /// Shared dialog reference overwritten by the new-folder dialog, the storage-full popup and
        /// the capture import dialog; only the latest one can be dismissed through it.
        /// </summary>
        private AlertDialog builder;

        /// <summary>
        /// Text views of the capture import dialog, looked up and given their font in
        /// SaveCapturedImage.
        /// </summary>
        private TextView Import;

        private TextView RunningProcess;

        /// <summary>
        /// Placeholder shown in the picker state when there is no other album to copy or move into;
        /// tapping it opens the new-folder dialog.
        /// </summary>
        private RelativeLayout relNoAlbumFound;

        private VideoAlbumWithGridAdapter _albumadapter;

        /// <summary>
        /// Adapter of the album picker. Taps on its items reach _gridAlbums_ItemClick with the
        /// index of the album as currently shown, either in listCopySource or in filteredDataAlbum.
        /// </summary>
        private VideoAlbumWithListAdapter _listAlbumForMoveAdapter;

        /// <summary>
        /// Empty-album placeholder; tapping it opens the add-video chooser.
        /// </summary>
        private LinearLayout lnNoImages;

        /// <summary>
        /// Search field inside the action bar's custom view; null until search is opened the first
        /// time, and replaced each time search opens.
        /// </summary>
        private EditText edtSeach;

        private IMenuItem mSearchAction;

        /// <summary>
        /// Number of files anywhere under the parent of the videos folder whose path contains
        /// "original". It is compared with clsGeneralOperation.maxVideoCount to enforce the
        /// free-version limit.
        /// </summary>
        public int totalVideoCount = 0;

        /// <summary>
        /// Holds every displayed item, including grid padding entries whose SelectedFile is null,
        /// not only the selected ones. Adapter selection indices are positions in this list.
        /// </summary>
        public List<ImagesFromMemory> LstSelectedVideos;

        /// <summary>
        /// Albums offered as copy or move targets: every entry of
        /// AlbumFragmentVideo.instance.tempList except the current folder, plus albums created from
        /// the picker.
        /// </summary>
        private List<AlbumsFromMemory> listCopySource;

        /// <summary>
        /// Picker albums whose name contains the search text; _gridAlbums_ItemClick indexes into it
        /// while search is open.
        /// </summary>
        private List<AlbumsFromMemory> filteredDataAlbum;

        /// <summary>
        /// Last created fragment. The nested listener classes have no other way to reach the
        /// fragment, so every callback goes through this static.
        /// </summary>
        public static FragmentVideos instance;

        protected FragmentActivity mActivity;

        public static TextView PercentofCompletion;

        public static ProgressBar progressBar;

        /// <summary>
        /// True while the edit bar is shown and items can be selected.
        /// </summary>
        public bool isEditClicked;

        /// <summary>
        /// True while a copy target album is being chosen.
        /// </summary>
        public bool isCopyClicked;

        /// <summary>
        /// True while a move target album is being chosen.
        /// </summary>
        public bool isMoveClicked;

        /// <summary>
        /// Banner shown after a gallery import, offering to delete the imported originals from the
        /// device gallery.
        /// </summary>
        public LinearLayout rel_DelteAfterImport;

        public TextView txtDelAfterImport;

        AppPrefrences ap;

        /// <summary>
        /// Timer that closes the import banner; ShowImportedDialog replaces it with a fresh one
        /// each time.
        /// </summary>
        public Timer timer;

        /// <summary>
        /// Layout parameters of the drawer layout. The top margin is set to the action bar height
        /// whenever the bar is shown and to zero when ShowImportedDialog hides it.
        /// </summary>
        FrameLayout.LayoutParams p;

        /// <summary>
        /// Entry of the shared album list for this folder. Its lstImagesOfBucket is kept in step
        /// with scans, deletes, copies and moves so other screens see current contents.
        /// </summary>
        AlbumsFromMemory currentFolderData;

        /// <summary>
        /// Re-entry guard for GetTotalVideoCount.
        /// </summary>
        bool isCountTaskRunning = false;

        /// <summary>
        /// Created in OnCreate on the UI thread, so delayed posts from the background scan run
        /// ShowImportedDialog on that thread.
        /// </summary>
        Handler handler;

        /// <summary>
        /// Runs before OnCreateView and prepares the state the view callbacks read: the static
        /// instance, empty lists, a forced first scan, the layout mode and the drawer margins.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            activity = Context as Activity;

            // Published first, because adapters and listeners created later call back through
            // FragmentVideos.instance.
            instance = this;

            LstSelectedVideos = new List<ImagesFromMemory>();

            LstVideoPaths = new List<string>();

            LstOriginalVideoPaths = new List<string>();

            list = new List<ImagesFromMemory>();

            HasOptionsMenu = true;

            // Forces OnCreateView to start a disk scan for this new fragment; FetchVideoAsync
            // clears the flag once that scan has finished.
            HomePageActivity.instance.IfVideoListUpdated = true;

            timer = new Timer();

            ap = new AppPrefrences(activity);

            // Inherits list mode from the album screen when that screen shows albums as a list;
            // otherwise the field keeps its default of grid.
            if (AlbumFragmentVideo.instance?.IfVideoAlbumsInList ?? false)
            {
                IfVideosInList = true;
            }

            // The cast requires the drawer layout to sit in a FrameLayout; the same params object
            // is reused for every later margin change.
            p = (FrameLayout.LayoutParams)HomePageActivity.instance.mDrawerLayout.LayoutParameters;

            handler = new Handler();
        }

        /// <summary>
        /// Restores the action bar, which the import banner may have hidden, and pushes the drawer
        /// content down by the bar's height. It also unlocks the drawer, resets the title and asks
        /// the ads manager for an interstitial.
        /// </summary>
        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.VideoFragment);

            base.OnResume();

            HomePageActivity.instance.isVideoPlaying = false;

            HomePageActivity.instance.SupportActionBar.Show();

            // Top margin equal to the action bar height keeps the content from sliding under the
            // bar once it is visible again.
            p.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);

            HomePageActivity.instance.mDrawerLayout.RequestLayout();

            HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);

            HomePageActivity.instance.SetActionBarTitle(folderName);

            HomePageActivity.instance.SetTitleFontSize(false);

            HomePageActivity.instance.objAdsManager.ShowInterstitialAds();
        }

        /// <summary>
        /// Inflates the file/folder menu only when the album has displayed items, so an empty album
        /// shows no Edit or Search actions.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            if (LstSelectedVideos != null && LstSelectedVideos.Count > 0)
            {
                inflater.Inflate(Resource.Menu.menu_file_folder, menu);
            }
        }

        /// <summary>
        /// Runs after every InvalidateOptionsMenu call. It syncs the menu and the bottom bars with
        /// the search and edit flags; any exception, for example from a missing item, is swallowed.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);

            try
            {
                mSearchAction = menu.FindItem(Resource.Id.action_search);

                // Search mode hides Edit, turns the search icon into a close icon and hides the
                // bottom bars so the keyboard and results have the screen.
                if (isSearchOpened)
                {
                    menu.FindItem(Resource.Id.action_edit).SetVisible(false);

                    menu.FindItem(Resource.Id.action_search).SetIcon(Resource.Drawable.ic_close_search_bar);

                    bottombar_outer.Visibility = ViewStates.Gone;
                }
                else
                {
                    menu.FindItem(Resource.Id.action_search).SetIcon(Resource.Drawable.ic_search_top);

                    menu.FindItem(Resource.Id.action_edit).SetVisible(true);

                    bottombar_outer.Visibility = ViewStates.Visible;
                }

                if (LstSelectedVideos != null && LstSelectedVideos.Count > 0)
                {
                    // In edit mode the Edit item reads "Done" and Search is hidden.
                    if (isEditClicked)
                    {
                        menu.FindItem(Resource.Id.action_edit).SetTitle("Done");

                        menu.FindItem(Resource.Id.action_search).SetVisible(false);

                        // While the album picker or the no-album placeholder is visible, "Done" is
                        // hidden too, so the copy or move step ends only by tapping an album or
                        // pressing back.
                        if (IfVideosInList)
                        {
                            if (relNoAlbumFound.Visibility == ViewStates.Visible || _listImageAlbumForMoveForListview.Visibility == ViewStates.Visible)
                            {
                                menu.FindItem(Resource.Id.action_edit).SetVisible(false);
                            }
                            else
                            {
                                menu.FindItem(Resource.Id.action_edit).SetVisible(true);
                            }
                        }
                        else
                        {
                            if (relNoAlbumFound.Visibility == ViewStates.Visible || _listImageAlbumForMove.Visibility == ViewStates.Visible)
                            {
                                menu.FindItem(Resource.Id.action_edit).SetVisible(false);
                            }
                            else
                            {
                                menu.FindItem(Resource.Id.action_edit).SetVisible(true);
                            }
                        }
                    }
                    else
                    {
                        menu.FindItem(Resource.Id.action_edit).SetTitle("Edit");

                        menu.FindItem(Resource.Id.action_search).SetVisible(true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles Edit/Done and Search. Edit turns on selection mode; Done clears it and either
        /// resets selection in place or rebuilds the fragment. An exception makes the method return
        /// false.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                if (item.ItemId == Resource.Id.action_edit)
                {
                    // Entering edit mode: every item is unselected and the edit bar replaces the
                    // normal bar.
                    if (!isEditClicked)
                    {
                        LstSelectedVideos.ForEach(a => a.IsImageSelected = false);

                        rel_Copy.Visibility = ViewStates.Visible;
                        rel_Delete.Visibility = ViewStates.Visible;

                        bottom_barEdit.Visibility = ViewStates.Visible;
                        bottom_bar.Visibility = ViewStates.Gone;

                        isEditClicked = true;

                        // Clears the adapter's own index set as well, because selection is tracked
                        // both in the items' IsImageSelected flags and in the adapter.
                        if (IfVideosInList)
                        {
                            _adapterVideosWithList.selectedIndices.Clear();
                            _adapterVideosWithList.NotifyDataSetChanged();
                        }
                        else
                        {
                            _adapterVideosWithGrid.selectedIndices.Clear();
                            _adapterVideosWithGrid.NotifyDataSetChanged();
                        }

                        // Nothing is selected yet, so the edit buttons get the color used for an
                        // empty selection.
                        ChangeIconColor("#c7c9cb");
                    }
                    else
                    {
                        // Leaving edit mode through "Done".
                        LstSelectedVideos.ForEach(a => a.IsImageSelected = false);

                        bottom_barEdit.Visibility = ViewStates.Gone;
                        bottom_bar.Visibility = ViewStates.Visible;

                        isEditClicked = false;

                        // The fragment is looked up by the tag it was added with; detaching and
                        // reattaching it makes the system run OnCreateView and OnViewCreated
                        // again, which rebuilds the views for the current flags.
                        var currentFragment = mActivity.SupportFragmentManager.FindFragmentByTag("VideoFragmentTag");

                        var fragmentTransaction = mActivity.SupportFragmentManager.BeginTransaction();

                        if (IfVideosInList)
                        {
                            // Done pressed while a copy or move target was being chosen: the
                            // picker is hidden, both flags are cleared and the views are rebuilt.
                            if (isCopyClicked || isMoveClicked)
                            {
                                _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;
                                _RVVideosListView.Visibility = ViewStates.Visible;

                                isCopyClicked = false;
                                isMoveClicked = false;

                                fragmentTransaction.Detach(currentFragment);

                                fragmentTransaction.Attach(currentFragment).Commit();
                            }
                            else
                            {
                                // When other albums exist, only the selection is cleared in place;
                                // when this is the only album, the fragment is rebuilt instead.
                                if ((from a in AlbumFragmentVideo.instance.tempList
                                     where a.BucketDisplayName != folderName
                                     select a).ToList().Count > 0)
                                {
                                    _adapterVideosWithList.RemoveSelectedIndices();

                                    _adapterVideosWithList.NotifyDataSetChanged();
                                }
                                else
                                {
                                    _adapterVideosWithList.RemoveSelectedIndices();

                                    isCopyClicked = false;
                                    isMoveClicked = false;

                                    fragmentTransaction.Detach(currentFragment);

                                    fragmentTransaction.Attach(currentFragment).Commit();
                                }
                            }
                        }
                        else
                        {
                            // Grid mode follows the same three cases as list mode: rebuild after
                            // the picker, clear in place, or rebuild when no other album exists.
                            _adapterVideosWithGrid.RemoveSelectedIndices();

                            if (isCopyClicked || isMoveClicked)
                            {
                                _listImageAlbumForMove.Visibility = ViewStates.Gone;
                                _RVVideosGridView.Visibility = ViewStates.Visible;

                                isCopyClicked = false;
                                isMoveClicked = false;

                                fragmentTransaction.Detach(currentFragment);

                                fragmentTransaction.Attach(currentFragment).Commit();
                            }
                            else
                            {
                                if ((from a in AlbumFragmentVideo.instance.tempList
                                     where a.BucketDisplayName != folderName
                                     select a).ToList().Count > 0)
                                {
                                    _adapterVideosWithGrid.RemoveSelectedIndices();

                                    _adapterVideosWithGrid.NotifyDataSetChanged();
                                }
                                else
                                {
                                    _adapterVideosWithGrid.RemoveSelectedIndices();

                                    isCopyClicked = false;
                                    isMoveClicked = false;

                                    fragmentTransaction.Detach(currentFragment);

                                    fragmentTransaction.Attach(currentFragment).Commit();
                                }
                            }
                        }
                    }
                    // Re-runs OnPrepareOptionsMenu so the item title flips between Edit and Done.
                    mActivity.InvalidateOptionsMenu();

                    return true;
                }
                else if (item.ItemId == Resource.Id.action_search)
                {
                    HandleMenuSearch();

                    return true;
                }

                return base.OnOptionsItemSelected(item);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Raises the same isImportingStopped flag that the capture dialog's Cancel button sets,
        /// closes an open search, and drops GalleryFragment's imported list unless a delete from
        /// the gallery is pending.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            HomePageActivity.instance.isImportingStopped = true;
            
            // Closing search here removes the custom search view from the shared action bar before
            // another screen takes it over.
            if (mSearchAction != null && isSearchOpened)
            {
                HideKeyboard();

                HandleMenuSearch();
            }

            if (GalleryFragment.instance != null && GalleryFragment.instance.actualImportedList != null && !IsDeleteFromSdCardClicked)
            {
                GalleryFragment.instance.actualImportedList.Clear();
            }
        }

        /// <summary>
        /// Inflates the grid or list layout according to IfVideosInList, wires the bottom bars, and
        /// handles a pending gallery deletion. It starts a background scan when IfVideoListUpdated
        /// is set; the scan's results arrive later through RunOnUiThread.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // FetchVideoAsync returns at its first await, so view creation continues while
            // CheckForVideos runs on a pool thread.
            if (HomePageActivity.instance.IfVideoListUpdated)
            {
                FetchVideoAsync();
            }

            if (Arguments != null)
            {
                folderName = Arguments.GetString("albumname");
            }

            HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);

            ((AppCompatActivity)Activity).SupportActionBar.Show();

            ((HomePageActivity)mActivity).SetActionBarTitle(folderName);

            // Null when no album in the shared list has this folder's name.
            currentFolderData = (from a in AlbumFragmentVideo.instance.tempList
                                 where a.BucketDisplayName == folderName
                                 select a).FirstOrDefault();

            View view;

            // The two branches inflate different layouts but look up the same bottom-bar ids; only
            // the toggle icon and, in list mode, the mode icon differ.
            if (!IfVideosInList)
            {
                view = inflater.Inflate(Resource.Layout.fragment_videos, container, false);

                bottom_barEdit = view.FindViewById<RelativeLayout>(Resource.Id.bottom_barEditVideos);
                bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.bottombar);

                bottom_barEdit.Visibility = ViewStates.Gone;

                videoStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.ivPhotoVideoStyle);

                videoStyle.SetBackgroundResource(Resource.Drawable.ic_albumphoto);

                if (!videoStyle.HasOnClickListeners)
                {
                    videoStyle.Click += ChangeImageDisplay;
                }
            }
            else
            {
                view = inflater.Inflate(Resource.Layout.fragment_videols, container, false);

                bottom_barEdit = view.FindViewById<RelativeLayout>(Resource.Id.bottom_barEditVideos);
                bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.bottombar);

                bottom_barEdit.Visibility = ViewStates.Gone;

                videoStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.ivPhotoVideoStyle);

                videoStyle.SetBackgroundResource(Resource.Drawable.ic_folderfromlist);

                if (!videoStyle.HasOnClickListeners)
                {
                    videoStyle.Click += ChangeImageDisplay;
                }

                var ivVideoMode = view.FindViewById<ImageView>(Resource.Id.ivVideoMode);

                ivVideoMode.SetBackgroundResource(Resource.Drawable.ic_photomode);
            }

            bottom_barAddFolder = view.FindViewById<RelativeLayout>(Resource.Id.bottom_barAddFolder);

            bottom_barAddFolder.Visibility = ViewStates.Gone;

            bottombar_outer = view.FindViewById<RelativeLayout>(Resource.Id.bottombar_outer);

            // Both the add-folder button and the no-album placeholder open the new-folder dialog,
            // which is only reachable from the copy/move picker.
            var ivAddFolder = view.FindViewById<ImageView>(Resource.Id.ivAddFolder);

            ivAddFolder.Click += AddFolder_Click;

            relNoAlbumFound = view.FindViewById<RelativeLayout>(Resource.Id.relNoAlbumFound);

            if (!relNoAlbumFound.HasOnClickListeners)
            {
                relNoAlbumFound.Click += AddFolder_Click;
            }

            rel_DelteAfterImport = view.FindViewById<LinearLayout>(
            Resource.Id.import_complete);

            txtDelAfterImport = view.FindViewById<TextView>(Resource.Id.txtDelAfterImport);

            var tfDelAfterImport = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");

            txtDelAfterImport.SetTypeface(tfDelAfterImport, TypefaceStyle.Normal);

            // Shrinks the text by 2 px once when IsTextLarge reports that it does not fit; a text
            // that is still too wide after that is left as is.
            if (IsTextLarge(txtDelAfterImport, txtDelAfterImport.Text))
            {
                txtDelAfterImport.SetTextSize(Android.Util.ComplexUnitType.Px, txtDelAfterImport.TextSize - 2);
            }

            var ivHideDelAfterImport = view.FindViewById<ImageView>(Resource.Id.ivDelAfterImport);

            // Closing the banner undoes ShowImportedDialog: the action bar comes back and the
            // drawer margin is restored to the bar's height.
            ivHideDelAfterImport.Click += (a, b) =>
            {
                HomePageActivity.instance.SupportActionBar.Show();

                p.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);

                HomePageActivity.instance.mDrawerLayout.RequestLayout();

                rel_DelteAfterImport.Visibility = ViewStates.Gone;
            };

            var ivDelAfterImport = view.FindViewById<ImageView>(Resource.Id.ivDelAfterImportDelNow);
            // "Delete now" marks the deletion as requested, so OnPause keeps GalleryFragment's
            // list, then deletes the imported originals.
            ivDelAfterImport.Click += (a, b) =>
            {
                IsDeleteFromSdCardClicked = true;

                DeleteVideoFromGallery();
            };

            // With the delete-after-import preference on and items just imported, the originals
            // are deleted at once and no banner is offered.
            if (GalleryFragment.instance != null && GalleryFragment.instance.actualImportedList != null && AppPrefrences.DelAfterImport && GalleryFragment.instance.actualImportedList.Count > 0)
            {
                IsDeleteFromSdCardClicked = true;

                DeleteVideoFromGallery();
            }

            var ivAddVideo = bottom_bar.FindViewById<ImageView>(Resource.Id.ivAddPhotosVideos);

            ivAddVideo.SetBackgroundResource(Resource.Drawable.ic_add_vault);

            // Opens the add-video chooser; the empty placeholder uses the same handler.
            ivAddVideo.Click += OnAddVideoClicked;

            // Each edit-bar button is subscribed only if it has no click listener yet.
            rel_Copy = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_Copy);

            rel_Copy.Visibility = ViewStates.Visible;

            if (!rel_Copy.HasOnClickListeners)
            {
                rel_Copy.Click += Rel_Copy_Click;
            }

            rel_Delete = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_Delete);

            if (!rel_Delete.HasOnClickListeners)
            {
                rel_Delete.Click += Rel_Delete_Click;
            }

            rel_Move = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_Move);

            if (!rel_Move.HasOnClickListeners)
            {
                rel_Move.Click += Rel_Move_Click;
            }

            rel_Export = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_Export);

            if (!rel_Export.HasOnClickListeners)
            {
                rel_Export.Click += Rel_Export_Click;
            }

            // Recreated per view so a new search snapshot is taken from the items shown after this
            // rebuild.
            sampleData = new List<ImagesFromMemory>();

            // Runs synchronously and walks the whole directory tree, so the free-limit count is
            // current before the add buttons can be used; the argument is only written to the log.
            GetTotalVideoCount(464);

            HomePageActivity.instance.isImportingStopped = false;

            return view;
        }
        
        /// <summary>
        /// Builds the album-picker adapter over the shared album list, sets up the grid or list
        /// recycler, and shows the empty placeholder until the scan reports items.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            lnNoImages = (LinearLayout)view.FindViewById(Resource.Id.lnFoldersNoPhotos);

            lnNoImages.Click += OnAddVideoClicked;

            // One picker adapter serves both layouts. Rel_Copy_Click and Rel_Move_Click later
            // replace its contents with listCopySource.
            var listner = new VideoAlbumRecyclerActivityListner();

            _listAlbumForMoveAdapter = new VideoAlbumWithListAdapter(activity, listner, AlbumFragmentVideo.instance.tempList);

            if (!IfVideosInList)
            {
                _RVVideosGridView = (DragSelectRecyclerView)view.FindViewById(Resource.Id.rlvFolders);

                _listImageAlbumForMove = (RecyclerView)view.FindViewById(Resource.Id.listImageAlbumForMove);

                RecyclerView.LayoutManager _mLayoutManagerListForMove = new LinearLayoutManager(activity);

                _listImageAlbumForMove.SetLayoutManager(_mLayoutManagerListForMove);

                _listImageAlbumForMove.SetAdapter(_listAlbumForMoveAdapter);

                RecyclerView.LayoutManager _mLayoutManager;

                // The column count here must match the row size used in SelectedAlbumPhotos (5 or
                // 4); otherwise padding cells and date headers would not line up with grid rows.
                if (HomePageActivity.isNexus9)
                {
                    _mLayoutManager = new GridLayoutManager(activity, 5);
                }
                else
                {
                    _mLayoutManager = new GridLayoutManager(activity, 4);
                }
                
                _RVVideosGridView.SetLayoutManager(_mLayoutManager);

                // Init fills the grid from the cached scan when no rescan is pending.
                Init();
            }
            else
            {
                _RVVideosListView = (RecyclerView)view.FindViewById(Resource.Id.rlvFoldersList);

                _listImageAlbumForMoveForListview = (RecyclerView)view.FindViewById(Resource.Id.listImageAlbumForMoveForListview);

                // The list layout has its own placeholder with the same id, whose text is replaced
                // with a videos-specific hint.
                lnNoImages = (LinearLayout)view.FindViewById(Resource.Id.lnFoldersNoPhotos);

                var tvNoImages = lnNoImages.FindViewById<TextView>(Resource.Id.tvNoImgesHere);

                tvNoImages.Text = "Tap + to add videos and keep them here safely.";

                var tfNoImages = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");

                txtDelAfterImport.SetTypeface(tfNoImages, TypefaceStyle.Normal);

                RecyclerView.LayoutManager _mLayoutManagerListForMove = new LinearLayoutManager(activity);

                _listImageAlbumForMoveForListview.SetLayoutManager(_mLayoutManagerListForMove);

                _listImageAlbumForMoveForListview.SetAdapter(_listAlbumForMoveAdapter);

                RecyclerView.LayoutManager _mLayoutManagerList = new LinearLayoutManager(activity);

                _RVVideosListView.SetLayoutManager(_mLayoutManagerList);

                // While a rescan is pending the list starts empty and CheckForVideos fills it with
                // AddAll; otherwise the cached scan is reshaped for list mode.
                listData = HomePageActivity.instance.IfVideoListUpdated ? new List<ImagesFromMemory>() : SelectedAlbumPhotos(list);

                var listnerVideo = new VideoRecyclerActivityListner();

                _adapterVideosWithList = new VideoWithListAdapter(activity, listnerVideo, listData);

                _RVVideosListView.SetAdapter(_adapterVideosWithList);
            }

            // On a first open LstSelectedVideos is still empty, so the placeholder shows until
            // CheckForVideos reveals the recycler from the UI thread.
            if (LstSelectedVideos.Count > 0)
            {
                videoStyle.Visibility = ViewStates.Visible;
            }
            else
            {
                lnNoImages.Visibility = ViewStates.Visible;

                if (!IfVideosInList)
                {
                    _RVVideosGridView.Visibility = ViewStates.Gone;
                }
                else
                {
                    _RVVideosListView.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Undoes every change this fragment made to the shared action bar: it shows the bar,
        /// restores the margin, removes the search view and turns the title back on. It also resets
        /// the static search flag and records itself as the most recently closed screen.
        /// </summary>
        public override void OnDetach()
        {
            HomePageActivity.instance.SupportActionBar.Show();

            p.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);

            HomePageActivity.instance.mDrawerLayout.RequestLayout();

            rel_DelteAfterImport.Visibility = ViewStates.Gone;
            
            if (edtSeach != null)
            {
                HideKeyboard();
            }

            var actionbar = HomePageActivity.instance.SupportActionBar;

            actionbar.SetDisplayShowCustomEnabled(false);
            actionbar.SetDisplayShowTitleEnabled(true);

            // Must be reset here because the flag is static and would otherwise make the next
            // instance believe search is open.
            isSearchOpened = false;

            base.OnDetach();

            HomePageActivity.recentClosedFragment = ShowAdsLocation.VideoFragment;
        }

        /// <summary>
        /// mActivity is set here, before OnCreate, so the lifecycle methods that follow can use it.
        /// </summary>
        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);

            mActivity = (FragmentActivity)activity;
        }

        /// <summary>
        /// Only successful results are handled. requestCode 100 is the one CaptureVideoClicked
        /// passes to StartActivityForResult; the resultCode argument given to SaveCapturedImage is
        /// not read there.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == (int)Result.Ok)
            {
                SaveCapturedImage(requestCode, 100, data);
            }
        }

        public override string TagText => string.Empty;

        public override bool OnBackPressed => HandleBackPress();

        /// <summary>
        /// Unwinds one state per press: the copy/move picker returns to the edit bar with the
        /// selection kept; edit mode is left with the selection cleared; search is closed.
        /// Returning false lets the host handle back normally.
        /// </summary>
        bool HandleBackPress()
        {
            if (isEditClicked)
            {
                if (isCopyClicked || isMoveClicked)
                {
                    if (IfVideosInList)
                    {
                        _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;
                        _RVVideosListView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        try
                        {
                            _listImageAlbumForMove.Visibility = ViewStates.Gone;
                            _RVVideosGridView.Visibility = ViewStates.Visible;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Back from the picker shows only the edit bar again, with the no-album
                    // placeholder hidden.
                    bottom_bar.Visibility = ViewStates.Gone;

                    bottom_barAddFolder.Visibility = ViewStates.Gone;

                    bottom_barEdit.Visibility = ViewStates.Visible;

                    relNoAlbumFound.Visibility = ViewStates.Gone;

                    HomePageActivity.instance.SetActionBarTitle(folderName);
                    mActivity.InvalidateOptionsMenu();

                    isCopyClicked = false;
                    isMoveClicked = false;

                    // The selection is still present, so the edit buttons get the color used when
                    // items are selected.
                    ChangeIconColor("#616469");

                    if (IfVideosInList)
                    {
                        _adapterVideosWithList.NotifyDataSetChanged();
                    }
                    else
                    {
                        _adapterVideosWithGrid.NotifyDataSetChanged();
                    }

                    return true;
                }

                // Leaving edit mode by back clears every item flag and the adapter's index set.
                LstSelectedVideos.ForEach(a => a.IsImageSelected = false);

                isEditClicked = false;

                bottom_barEdit.Visibility = ViewStates.Gone;
                bottom_bar.Visibility = ViewStates.Visible;

                relNoAlbumFound.Visibility = ViewStates.Gone;

                if (IfVideosInList)
                {
                    _adapterVideosWithList.RemoveSelectedIndices();

                    _adapterVideosWithList.NotifyDataSetChanged();
                }
                else
                {
                    _adapterVideosWithGrid.RemoveSelectedIndices();

                    _adapterVideosWithGrid.NotifyDataSetChanged();
                }
                mActivity.InvalidateOptionsMenu();

                return true;
            }
            else if (isSearchOpened)
            {
                HandleMenuSearch();

                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Hides the soft keyboard for the search field, if one was ever created; failures are
        /// ignored.
        /// </summary>
        private void HideKeyboard()
        {
            try
            {
                if (edtSeach != null)
                {
                    InputMethodManager imm = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Toggles search. Opening locks the drawer, hides the up button and bottom bars, removes
        /// the recycler's bottom margin and puts an EditText in the action bar. Closing reverses
        /// this and restores the full item list.
        /// </summary>
        private void HandleMenuSearch()
        {
            var _actionBar = HomePageActivity.instance.SupportActionBar;

            RelativeLayout.LayoutParams _lp;

            if (isSearchOpened)
            {
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(true);

                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);

                bottombar_outer.Visibility = ViewStates.Visible;

                // Restores a bottom margin equal to the action bar height on the recycler; opening
                // search set it to zero while the bottom bars were hidden.
                if (IfVideosInList)
                {
                    _lp = (RelativeLayout.LayoutParams)_RVVideosListView.LayoutParameters;
                    _lp.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _RVVideosListView.RequestLayout();
                }
                else
                {
                    _lp = (RelativeLayout.LayoutParams)_RVVideosGridView.LayoutParameters;
                    _lp.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _RVVideosGridView.RequestLayout();
                }

                HideKeyboard();

                _actionBar.SetDisplayShowCustomEnabled(false);
                _actionBar.SetDisplayShowTitleEnabled(true);

                HomePageActivity.instance.SetActionBarTitle(folderName);

                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_search_top));

                isSearchOpened = false;

                isFilteredDataEmpty = false;

                // The full list is put back after filtering; in list mode entries without a file
                // are dropped first.
                if (IfVideosInList)
                {
                    var tempList = new List<ImagesFromMemory>(LstSelectedVideos);

                    tempList.RemoveAll(a => string.IsNullOrEmpty(a.SelectedFile));

                    _adapterVideosWithList.AddAll(tempList);
                }
                else
                {
                    _adapterVideosWithGrid.AddAll(LstSelectedVideos);
                }
            }
            else
            {
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(false);

                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);

                bottombar_outer.Visibility = ViewStates.Gone;

                if (IfVideosInList)
                {
                    _lp = (RelativeLayout.LayoutParams)_RVVideosListView.LayoutParameters;
                    _lp.SetMargins(0, 0, 0, 0);
                    _RVVideosListView.RequestLayout();
                }
                else
                {
                    _lp = (RelativeLayout.LayoutParams)_RVVideosGridView.LayoutParameters;
                    _lp.SetMargins(0, 0, 0, 0);
                    _RVVideosGridView.RequestLayout();
                }

                _actionBar.SetDisplayShowTitleEnabled(false);

                HomePageActivity.instance.SetActionBarTitle(string.Empty);

                _actionBar.SetDisplayShowCustomEnabled(true);
                // A new custom view is inflated on every opening, so the TextChanged and
                // EditorAction handlers are attached to a fresh EditText each time.
                _actionBar.SetCustomView(Resource.Layout.searchview);

                edtSeach = (EditText)_actionBar.CustomView.FindViewById(Resource.Id.edtSearch);

                edtSeach.SetTextColor(Color.White);
                edtSeach.SetHintTextColor(Color.ParseColor("#6894ec"));

                edtSeach.TextChanged += EdtSeach_TextChanged;

                edtSeach.EditorAction += (a, b) =>
                {
                    InputMethodManager imm = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);

                    imm.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
                };

                // Focus and an implicit keyboard request let the user type at once.
                edtSeach.RequestFocus();

                InputMethodManager im = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);

                im.ShowSoftInput(edtSeach, ShowFlags.Implicit);

                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_search_top));

                isSearchOpened = true;
            }
            mActivity.InvalidateOptionsMenu();
        }
        
        /// <summary>
        /// Filters as the user types. While a copy or move target is being chosen it filters picker
        /// albums by name; otherwise it filters the snapshot of displayed videos by file name. Both
        /// matches are case-insensitive substring tests; for example "clip" matches
        /// "MyClip01.jpeg".
        /// </summary>
        private void EdtSeach_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The snapshot is taken on the first keystroke, so later keystrokes, including
            // deleting characters, always filter the full set rather than the previous result.
            if (sampleData.Count == 0)
            {
                sampleData.AddRange(LstSelectedVideos);
            }

            if (isCopyClicked || isMoveClicked)
            {
                // The results become filteredDataAlbum, which _gridAlbums_ItemClick indexes while
                // search is open, so the picker's positions must come from this list.
                filteredDataAlbum = (from a in listCopySource
                                     where a.BucketDisplayName.ToLower().Contains(e.Text.ToString().ToLower())
                                     select a).ToList();

                _listAlbumForMoveAdapter.AddAll(filteredDataAlbum);

                // In album mode the toast appears on every keystroke that finds nothing.
                if (filteredDataAlbum.Count == 0)
                {
                    var toast = Toast.MakeText(activity, "No items found.", ToastLength.Short);

                    toast.SetGravity(GravityFlags.Top | GravityFlags.CenterHorizontal, 0, HomePageActivity.instance.SupportActionBar.Height);

                    toast.Show();
                }
            }
            else
            {
                // Grid padding entries have no file and are excluded, so search results are never
                // padded into date rows.
                filteredDataVideos = (from a in sampleData
                                      where !string.IsNullOrEmpty(a.SelectedFile) && System.IO.Path.GetFileName(a.SelectedFile).ToLower().Contains(e.Text.ToString().ToLower())
                                      select a).ToList();

                if (IfVideosInList)
                {
                    _adapterVideosWithList.AddAll(filteredDataVideos);
                }
                else
                {
                    _adapterVideosWithGrid.AddAll(filteredDataVideos);
                }

                // In video mode the toast appears only for the first empty result in a row; a
                // non-empty result re-arms it.
                if (filteredDataVideos.Count == 0 && !isFilteredDataEmpty)
                {
                    isFilteredDataEmpty = true;

                    var toast = Toast.MakeText(activity, "No items found.", ToastLength.Short);

                    toast.SetGravity(GravityFlags.Top | GravityFlags.CenterHorizontal, 0, HomePageActivity.instance.SupportActionBar.Height);

                    toast.Show();
                }
                else if (filteredDataVideos.Count > 0)
                {
                    isFilteredDataEmpty = false;
                }
            }
        }


        /// <summary>
        /// Deletes the imported originals through GalleryFragment.DeleteImage on a pool thread and
        /// reports the returned count. Before that it restores the action bar the banner may have
        /// hidden; the banner is hidden once the work is done.
        /// </summary>
        private async void DeleteVideoFromGallery()
        {
            if (GalleryFragment.instance != null)
            {
                HomePageActivity.instance.SupportActionBar.Show();

                p.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);

                HomePageActivity.instance.mDrawerLayout.RequestLayout();

                CustomProgressDialog.ShowProgressDialog(activity, "", "Deleteing...");

                int res = 0;

                await Task.Run(() =>
                {
                    res = GalleryFragment.instance.DeleteImage();

                    clsGeneralOperation.printErrorLog("============= no of deleted files " + res, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "DeleteVideoFromGallery", 829);

                    mActivity.RunOnUiThread(() =>
                    {
                        // A count of 1 gets the singular message, a larger count the plural, and 0
                        // or less the failure message.
                        if (res > 0)
                        {
                            if (res == 1)
                            {
                                Toast.MakeText(activity, "1 Video Deleted From Gallery", ToastLength.Short).Show();
                            }
                            else if (res > 1)
                            {
                                Toast.MakeText(activity, res + " Videos Deleted From Gallery", ToastLength.Short).Show();
                            }
                        }
                        else
                        {
                            Toast.MakeText(activity, "Could not delete files", ToastLength.Short).Show();
                        }
                    });

                    // The progress dialog is left up while AppPrefrences.IsDeleting is set.
                    if (!AppPrefrences.IsDeleting)
                    {
                        CustomProgressDialog.RemoveProgressDialog();
                    }
                });
            }

            rel_DelteAfterImport.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Measures the view with unspecified size, then compares the pixel width the text would
        /// need with the measured width. Tablets report "large" only when the text is strictly
        /// wider; phones also when it is equal. For example, 300 px of text in a 300 px view is
        /// large on a phone but not on a tablet.
        /// </summary>
        private bool IsTextLarge(TextView text, string newText)
        {
            text.Measure(0, 0);

            float textWidth = text.Paint.MeasureText(newText);

            if (MainActivity.IsTablet == true)
            {
                return textWidth > text.MeasuredWidth;
            }

            return textWidth >= text.MeasuredWidth;
        }

        /// <summary>
        /// Shows the new-album dialog from the copy/move picker. It creates the folder under the
        /// videos root, adds the album to the picker and the shared album list, and leaves the user
        /// in the picker to choose it.
        /// </summary>
        private void AddFolder_Click(object sender, EventArgs e)
        {
            if (isPopupDisplayed == false)
            {
                // Low device storage blocks the dialog and shows a toast instead.
                if (!clsGeneralOperation.IsLowStorageSpace)
                {
                    _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);

                    View view = _inflater.Inflate(Resource.Layout.addfolder, null);

                    builder = new AlertDialog.Builder(activity).Create();

                    builder.SetView(view);

                    builder.SetCanceledOnTouchOutside(false);

                    // Keeps the keyboard visible for the name field as soon as the dialog appears.
                    builder.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);

                    var btnOK = view.FindViewById<Button>(Resource.Id.btnOK);

                    var btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);

                    var etFolderName = view.FindViewById<EditText>(Resource.Id.etFolderName);

                    isPopupDisplayed = true;

                    var ivcreatealbum = view.FindViewById<ImageView>(Resource.Id.ivcreatealbum);

                    ivcreatealbum.SetBackgroundResource(Resource.Drawable.ic_new_album);

                    builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

                    builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                    btnOK.Background.Mutate().SetColorFilter(Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);

                    btnOK.SoundEffectsEnabled = false;

                    etFolderName.TextChanged += (s, ev) =>
                    {
                        try
                        {
                            // Caps the name at 25 characters. Setting Text raises TextChanged
                            // again, so pasting 27 characters trims one per pass, 27 to 26 to 25,
                            // with the cursor placed at the end.
                            if (etFolderName.Text.Length > 25)
                            {
                                etFolderName.Text = etFolderName.Text.Remove(etFolderName.Text.Length - 1);

                                etFolderName.SetSelection(25);
                            }

                            // A name made only of whitespace is cleared so it cannot pass as
                            // non-empty.
                            if (etFolderName.Text.Length > 0 && string.IsNullOrWhiteSpace(etFolderName.Text) && string.IsNullOrWhiteSpace(ev.Text.ToString()))
                            {
                                etFolderName.Text = string.Empty;
                            }

                            // The OK button's tint and click sound show whether a name has been
                            // entered; a click still reaches its handler either way.
                            if (!string.IsNullOrEmpty(etFolderName.Text))
                            {
                                btnOK.SoundEffectsEnabled = true;

                                btnOK.Background.Mutate().SetColorFilter(Color.ParseColor("#42b72a"), PorterDuff.Mode.SrcIn);
                            }
                            else
                            {
                                btnOK.SoundEffectsEnabled = false;

                                btnOK.Background.Mutate().SetColorFilter(Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };

                    // Cancel also clears every item's selection flag.
                    builder.CancelEvent += (a, b) =>
                    {
                        isPopupDisplayed = false;

                        LstSelectedVideos.ForEach(c => c.IsImageSelected = false);
                    };

                    btnOK.Click += delegate
                    {
                        if (!string.IsNullOrEmpty(etFolderName.Text))
                        {
                            string strRootPath = HomePageActivity.instance.RootPath;

                            string fileName = string.Empty;

                            string _rootDir = System.IO.Path.Combine(strRootPath, clsGeneralOperation.videosRootDirName);

                            DirectoryInfo dir = new DirectoryInfo(_rootDir);

                            // Compares the trimmed, lower-cased name with existing folder names,
                            // so "Trip" and " trip " both count as duplicates of "TRIP".
                            DirectoryInfo _file = dir.EnumerateDirectories().Where(o => o.Name.ToLower() == etFolderName.Text.Trim().ToLower()).FirstOrDefault();

                            if (_file == null)
                            {
                                if (etFolderName.Text.Length > 25)
                                {
                                    Toast.MakeText(activity, "only 25 characters allowed.", ToastLength.Short).Show();

                                    return;
                                }
                                else if (Regex.IsMatch(etFolderName.Text, "[^A-Za-z0-9\\s]"))
                                {
                                    Toast.MakeText(activity, "No special characters allowed.", ToastLength.Short).Show();

                                    return;
                                }
                                else
                                {

                                    Directory.CreateDirectory(System.IO.Path.Combine(_rootDir, etFolderName.Text.Trim()));

                                    var _targetFile = new File(_rootDir);

                                    var _listFiles = _targetFile.ListFiles();

                                    // The new album's name is read back as the most recently
                                    // modified entry of the videos root, taken to be the folder
                                    // just created.
                                    var obj = new AlbumsFromMemory()
                                    {
                                        BucketDisplayName = _listFiles.OrderByDescending(q => q.LastModified()).ToList().Select(r => r.Name).FirstOrDefault(),
                                        IsImageAlbumSelected = false,
                                        lstImagesOfBucket = new List<ImagesFromMemory>(),
                                    };

                                    listCopySource.Add(obj);

                                    // New adapter objects are built around listCopySource, so the
                                    // picker now lists the new album next to the existing targets.
                                    _albumadapter = new VideoAlbumWithGridAdapter(activity);

                                    var listner = new VideoAlbumRecyclerActivityListner();

                                    _listAlbumForMoveAdapter = new VideoAlbumWithListAdapter(activity, listner, listCopySource);

                                    if (IfVideosInList)
                                    {
                                        _RVVideosListView.Visibility = ViewStates.Gone;
                                        relNoAlbumFound.Visibility = ViewStates.Gone;
                                        _listImageAlbumForMoveForListview.Visibility = ViewStates.Visible;

                                        _listImageAlbumForMoveForListview.SetAdapter(_listAlbumForMoveAdapter);
                                    }
                                    else
                                    {
                                        _RVVideosGridView.Visibility = ViewStates.Gone;
                                        relNoAlbumFound.Visibility = ViewStates.Gone;
                                        _listImageAlbumForMove.Visibility = ViewStates.Visible;

                                        _listImageAlbumForMove.SetAdapter(_listAlbumForMoveAdapter);
                                    }

                                    _albumadapter.AddAll(listCopySource);

                                    // Adding it to the shared list lets _gridAlbums_ItemClick find
                                    // the album by name when the user taps it.
                                    AlbumFragmentVideo.instance.tempList.Add(obj);

                                    builder.Dismiss();

                                    // Only the Java wrapper objects are released; the files are
                                    // untouched.
                                    for (var i = 0; i < _listFiles.Count(); i++)
                                    {
                                        _listFiles[i].Dispose();
                                    }
                                }
                            }
                            else
                            {
                                Toast.MakeText(activity, "Folder already exists.", ToastLength.Long).Show();
                            }
                        }

                        // Reached on success, on a duplicate name and on an empty name; the two
                        // validation returns above leave the flag set while the dialog stays open.
                        isPopupDisplayed = false;
                    };

                    btnCancel.Click += (a, b) =>
                    {
                        builder.Dismiss();

                        isPopupDisplayed = false;
                    };

                    builder.Show();
                }
                else
                {
                    Toast.MakeText(mActivity, mActivity.GetString(Resource.String.txt_not_enough_storage), ToastLength.Short).Show();
                }
            }
        }

        /// <summary>
        /// Recounts stored videos for the free-version limit. It counts every file under the parent
        /// of the videos folder whose full path contains "original", case-sensitively.
        /// "&lt;videos&gt;/original/a.mp4" counts, "&lt;videos&gt;/thumb/a.jpeg" does not, and
        /// ".tempOriginal" paths do not either because of the capital O.
        /// </summary>
        private void GetTotalVideoCount(int lineNo)
        {
            // Skipped while the shared album list is null or another count is running.
            if (AlbumFragmentVideo.instance.tempList != null && !isCountTaskRunning)
            {
                isCountTaskRunning = true;

                totalVideoCount = 0;

                Log.Error("PhotoVault111111", "Count======================================================" + lineNo);

                DirectoryInfo dir = new DirectoryInfo(HomePageActivity.instance.RootPathVideosFolder);

                string[] lstImgPaths = Directory.GetFiles(dir.Parent.FullName, "*.*", SearchOption.AllDirectories);

                var lstOriginalPath = lstImgPaths.Where(x => x.Contains("original")).ToList();

                if (lstOriginalPath != null)
                {
                    totalVideoCount = lstOriginalPath.Count;
                }

                var tempCount = totalVideoCount;

                clsGeneralOperation.printErrorLog("GetTotalVideoCount=======>" + totalVideoCount + " | Line No : " + lineNo, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "GetTotalVideoCount", 1068);

                isCountTaskRunning = false;
            }
        }

        /// <summary>
        /// Decrypts the selected videos into the public Movies directory. It first checks that
        /// their combined original sizes fit the free space reported for the vault root. Progress
        /// runs on a pool thread and the outcome is shown through toasts or the storage-full popup.
        /// </summary>
        private async void Rel_Export_Click(object sender, EventArgs e)
        {
            try
            {
                // Paths are the decrypted thumbnails in .temp; originals are matched to them by
                // the part of the name before the first dot.
                List<string> selectedFiles = GetSelectedImagesPath();

                HomePageActivity.instance.isImportingStopped = false;

                // Clears the shared error flag before the export starts.
                ClsEncryptionDecryption.isErrorOccured = false;

                if (selectedFiles.Count > 0)
                {
                    if (!clsGeneralOperation.IsLowStorageSpace)
                    {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Exporting To Movies...");

                        await Task.Run(() =>
                       {
                           string videoRootDir = HomePageActivity.instance.RootPathVideosFolder;

                           var DirPath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryMovies).Path;

                           DirectoryInfo dir = new DirectoryInfo(DirPath);

                           if (!dir.Exists)
                           {
                               Directory.CreateDirectory(DirPath);
                           }

                           // Listing of the encrypted originals; every lookup below searches it by
                           // base name.
                           var srcFile = new File(System.IO.Path.Combine(HomePageActivity.instance.RootPathVideosFolder, "original"));

                           var _listFiles = srcFile.ListFiles();

                           string finalPath = string.Empty;

                           int count = 0;

                           long exportingFileSize = 0;

                           long sdStorageFreeSpace = clsGeneralOperation.CheckAvailableStorageForGivenPath(HomePageActivity.instance.RootPath, 1119, "Rel_Export_Click");

                           int numOfFileExported = 0;

                           for (int k = 0; k < selectedFiles.Count; k++)
                           {
                               var item = System.IO.Path.GetFileName(selectedFiles[k]);

                               // For example, a selected ".temp/Video_X.jpeg" is matched to
                               // "original/Video_X.mp4" through the base name "Video_X".
                               var fileToMove = _listFiles.Where(p => p.Name.Split('.').FirstOrDefault() == item.Split('.').FirstOrDefault()).Select(a => a.Path).FirstOrDefault();

                               File file = new File(fileToMove);

                               exportingFileSize = exportingFileSize + file.Length();
                               
                               file.Dispose();
                           }

                           var fileToCheckSize = exportingFileSize;

                           // The whole batch is refused when the combined size is not below the
                           // free space; nothing is exported in that case.
                           if (fileToCheckSize < sdStorageFreeSpace)
                           {
                               for (var i = 0; i < selectedFiles.Count; i++)
                               {
                                   try
                                   {
                                       var fileName = System.IO.Path.GetFileName(selectedFiles[i]).Split('.').FirstOrDefault();

                                       string filefullPath = string.Empty, fileToMove = string.Empty;

                                       if (_listFiles == null || _listFiles.ToList().Exists(a => a.Name.Split('.').FirstOrDefault() == fileName))
                                       {
                                           filefullPath = _listFiles.Where(p => p.Name.Split('.').FirstOrDefault() == fileName.Split('.').FirstOrDefault()).Select(a => a.Path).FirstOrDefault();

                                           // Blocks the pool thread until this file is decrypted
                                           // into the export directory. A false result is reported
                                           // as an existing file with that name.
                                           var IsExported = HomePageActivity.instance.ed.decryptVideosAsync(filefullPath, DirPath, clsGeneralOperation.exportDirectoryName, System.IO.Path.GetFileName(filefullPath)).Result;

                                           finalPath = System.IO.Path.Combine(System.IO.Path.Combine(DirPath, clsGeneralOperation.exportDirectoryName), System.IO.Path.GetFileName(filefullPath));

                                           if (IsExported)
                                           {
                                               // Asks the media scanner to index the exported file
                                               // so the gallery shows it.
                                               CallBroadCast(finalPath);
                                               // count records the outcome: 1 after any success, 0
                                               // when the last selection had no original, and 2
                                               // when an exception stopped the loop.
                                               count = 1;
                                               numOfFileExported++;
                                           }
                                           else
                                           {
                                               mActivity.RunOnUiThread(() =>
                                               {
                                                   Toast.MakeText(activity, "File With Name " + System.IO.Path.GetFileName(filefullPath) + " Already Exists.", ToastLength.Short).Show();
                                               });
                                           }
                                       }
                                       else
                                       {
                                           count = 0;
                                       }
                                   }
                                   catch (Exception ex)
                                   {
                                       clsGeneralOperation.printErrorLog("================== Export to gallery error : " + ex.Message, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "Rel_Export_Click", 1201);

                                       clsGeneralOperation.printErrorLog("================== Export to gallery stacktrace : " + ex.StackTrace, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "Rel_Export_Click", 1202);

                                       // An exception on one file stops the loop; the partly
                                       // written file is deleted below and the storage popup is
                                       // shown.
                                       CustomProgressDialog.RemoveProgressDialog();

                                       count = 2;

                                       break;
                                   }
                               }
                           }
                           else
                           {
                               mActivity.RunOnUiThread(() =>
                               {
                                   ShowStorageFullPopup();
                               });
                           }

                           // Releases the Java wrappers of the listing.
                           srcFile.Dispose();

                           _listFiles.ToList().ForEach(a => a.Dispose());

                           // Success is reported only if the last processed file ended in state 1
                           // and at least one file was exported.
                           if (count == 1 && numOfFileExported > 0)
                           {
                               if (numOfFileExported == 1)
                               {
                                   mActivity.RunOnUiThread(() =>
                                   {
                                       Toast.MakeText(activity, "1 Video Exported To Gallery", ToastLength.Short).Show();
                                   });
                               }
                               else
                               {
                                   mActivity.RunOnUiThread(() =>
                                   {
                                       Toast.MakeText(activity, numOfFileExported + " Videos Exported To Gallery", ToastLength.Short).Show();
                                   });
                               }
                           }
                           else if (count == 2)
                           {
                               mActivity.RunOnUiThread(() =>
                               {
                                   if (System.IO.File.Exists(finalPath))
                                   {
                                       System.IO.File.Delete(finalPath);
                                   }

                                   ShowStorageFullPopup();
                               });
                           }
                       });

                        // Reached after the background work completes, whatever the outcome.
                        CustomProgressDialog.RemoveProgressDialog();
                    }
                    else
                    {
                        Toast.MakeText(mActivity, mActivity.GetString(Resource.String.txt_not_enough_storage), ToastLength.Short).Show();
                    }
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================== Export to gallery error : " + ex.Message, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "Rel_Export_Click", 1256);

                clsGeneralOperation.printErrorLog("================== Export to gallery stacktrace : " + ex.StackTrace, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "Rel_Export_Click", 1257);

                CustomProgressDialog.RemoveProgressDialog();

                Toast.MakeText(activity, "Could not export to gallery. Please try again later.", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Shows the out-of-storage popup built from the noStorage layout, with the title hidden
        /// and a message naming the app. It stores the dialog in the shared builder field; any
        /// exception is swallowed.
        /// </summary>
        private void ShowStorageFullPopup()
        {
            try
            {
                _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);

                View view = _inflater.Inflate(Resource.Layout.noStorage, null);

                builder = new AlertDialog.Builder(activity).Create();

                builder.SetView(view);

                builder.SetCanceledOnTouchOutside(false);

                builder.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);

                var btnOk = view.FindViewById<Button>(Resource.Id.btnOk);

                var tvTitle = view.FindViewById<TextView>(Resource.Id.tvTitle);

                var tvMessage = view.FindViewById<TextView>(Resource.Id.tv_message);

                tvTitle.Visibility = ViewStates.Gone;

                tvMessage.Text = "Your phone doesn't have enough storage space to run " + clsGeneralOperation.AppName_Short + " properly. Manage your storage by deleting apps you no longer use and deleting large videos from device.";

                // Set here as well, so AddFolder_Click opens nothing until isPopupDisplayed is
                // cleared again.
                isPopupDisplayed = true;

                var ivImportImages = view.FindViewById<ImageView>(Resource.Id.ivImportcomplete);

                ivImportImages.SetBackgroundResource(Resource.Drawable.ic_out_of_disk_space_vector);

                builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

                builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                btnOk.Click += (a, b) =>
                {
                    builder.Dismiss();
                };

                var tf = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");

                tvTitle.SetTypeface(tf, TypefaceStyle.Normal);

                tvMessage.SetTypeface(tf, TypefaceStyle.Normal);

                btnOk.SetTypeface(tf, TypefaceStyle.Normal);

                builder.Show();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enters the move-target picker for the current selection. It closes search first, offers
        /// every other album, or shows the no-album placeholder when there is none.
        /// </summary>
        private void Rel_Move_Click(object sender, EventArgs e)
        {
            // A second tap while the picker is already up does nothing.
            if (isMoveClicked)
            {
                return;
            }

            // Search is closed first so the search field can later filter albums instead of
            // videos.
            if (isSearchOpened)
            {
                HandleMenuSearch();
            }

            List<string> selectedFiles = GetSelectedImagesPath();

            var lstData = AlbumFragmentVideo.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList();

            // The target list is rebuilt from scratch on every entry, so albums filtered or added
            // earlier do not linger.
            if (listCopySource == null)
            {
                listCopySource = new List<AlbumsFromMemory>();
            }
            else
            {
                listCopySource.Clear();
            }

            // With nothing selected the flags and views are left unchanged.
            if (selectedFiles.Count > 0)
            {
                isMoveClicked = true;

                // Applies the empty-selection color to the edit buttons while the picker is shown.
                ChangeIconColor("#c7c9cb");

                bottom_bar.Visibility = ViewStates.Gone;

                bottom_barEdit.Visibility = ViewStates.Gone;

                bottom_barAddFolder.Visibility = ViewStates.Visible;

                Task.Delay(100);

                // The title names the pending operation, singular or plural.
                if (selectedFiles.Count == 1)
                {
                    HomePageActivity.instance.SetActionBarTitle("Move Video");
                }
                else if (selectedFiles.Count > 1)
                {
                    HomePageActivity.instance.SetActionBarTitle("Move Videos");
                }

                // The picker replaces the video recycler of the current layout; the no-album
                // placeholder replaces it when there is no target.
                if (IfVideosInList)
                {
                    if (lstData.Count == 0)
                    {
                        relNoAlbumFound.Visibility = ViewStates.Visible;

                        _RVVideosListView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        listCopySource.AddRange(lstData);

                        _RVVideosListView.Visibility = ViewStates.Gone;

                        _listImageAlbumForMoveForListview.Visibility = ViewStates.Visible;

                        _listAlbumForMoveAdapter.AddAll(listCopySource);
                    }
                }
                else
                {
                    if (lstData.Count == 0)
                    {
                        relNoAlbumFound.Visibility = ViewStates.Visible;

                        _RVVideosGridView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        listCopySource.AddRange(lstData);

                        _RVVideosGridView.Visibility = ViewStates.Gone;

                        _listImageAlbumForMove.Visibility = ViewStates.Visible;

                        _listAlbumForMoveAdapter.AddAll(listCopySource);
                    }
                }
                mActivity.InvalidateOptionsMenu();
            }
        }

        /// <summary>
        /// Enters the copy-target picker, like Rel_Move_Click, with an added low-storage check that
        /// shows a toast and keeps the current view instead.
        /// </summary>
        private void Rel_Copy_Click(object sender, EventArgs e)
        {
            if (isCopyClicked)
            {
                return;
            }

            if (isSearchOpened)
            {
                HandleMenuSearch();
            }

            List<string> selectedFiles = GetSelectedImagesPath();

            // Every other album is a candidate target; the current one is excluded by name.
            var lstData = AlbumFragmentVideo.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList();

            if (listCopySource == null)
            {
                listCopySource = new List<AlbumsFromMemory>();
            }
            else
            {
                listCopySource.Clear();
            }

            if (selectedFiles.Count > 0)
            {
                if (!clsGeneralOperation.IsLowStorageSpace)
                {
                    isCopyClicked = true;

                    ChangeIconColor("#c7c9cb");

                    bottom_bar.Visibility = ViewStates.Gone;

                    bottom_barEdit.Visibility = ViewStates.Gone;

                    bottom_barAddFolder.Visibility = ViewStates.Visible;

                    Task.Delay(100);

                    if (selectedFiles.Count == 1)
                    {
                        HomePageActivity.instance.SetActionBarTitle("Copy Video");
                    }
                    else if (selectedFiles.Count > 1)
                    {
                        HomePageActivity.instance.SetActionBarTitle("Copy Videos");
                    }

                    if (IfVideosInList)
                    {
                        if (lstData.Count == 0)
                        {
                            relNoAlbumFound.Visibility = ViewStates.Visible;

                            _RVVideosListView.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            listCopySource.AddRange(lstData);

                            _RVVideosListView.Visibility = ViewStates.Gone;

                            _listImageAlbumForMoveForListview.Visibility = ViewStates.Visible;

                            _listAlbumForMoveAdapter.AddAll(listCopySource);
                        }

                    }
                    else
                    {
                        if (lstData.Count == 0)
                        {
                            relNoAlbumFound.Visibility = ViewStates.Visible;

                            _RVVideosGridView.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            listCopySource.AddRange(lstData);

                            _RVVideosGridView.Visibility = ViewStates.Gone;

                            _listImageAlbumForMove.Visibility = ViewStates.Visible;

                            _listAlbumForMoveAdapter.AddAll(listCopySource);
                        }
                    }
                }
                else
                {
                    Toast.MakeText(mActivity, mActivity.GetString(Resource.String.txt_not_enough_storage), ToastLength.Short).Show();
                }
                mActivity.InvalidateOptionsMenu();
            }
        }

        /// <summary>
        /// Asks for confirmation before deleting the selected videos. It reuses the new-folder
        /// layout with its name field hidden and a singular or plural question. The selection is
        /// captured when the dialog opens, and the dialog appears only when something is selected.
        /// </summary>
        private void Rel_Delete_Click(object sender, EventArgs e)
        {
            List<string> selectedFiles = GetSelectedImagesPath();

            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);

            View view = _inflater.Inflate(Resource.Layout.addfolder, null);

            var builder = new AlertDialog.Builder(activity).Create();

            builder.SetView(view);

            builder.SetCanceledOnTouchOutside(false);

            var tvHeader = view.FindViewById<TextView>(Resource.Id.tvSearchCriteria);

            var btnOk = view.FindViewById<Button>(Resource.Id.btnOK);

            var btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);

            var etFolderName = view.FindViewById<EditText>(Resource.Id.etFolderName);

            var ivImport = view.FindViewById<ImageView>(Resource.Id.ivcreatealbum);

            builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

            builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            etFolderName.Visibility = ViewStates.Gone;

            if (selectedFiles.Count == 1)
            {
                tvHeader.Text = "Delete This Video?";
            }
            else
            {
                tvHeader.Text = "Delete " + selectedFiles.Count + " Videos?";
            }

            btnOk.Text = "Delete";

            btnCancel.Text = "Cancel";

            ivImport.SetBackgroundResource(Resource.Drawable.ic_delete_vector);

            btnCancel.Click += (a, b) =>
            {
                builder.Dismiss();
            };

            // Confirming deletes the captured paths and recolors the edit buttons, since nothing
            // is selected afterwards.
            btnOk.Click += (a, b) =>
            {
                DeleteFolder(selectedFiles);

                ChangeIconColor("#c7c9cb");

                builder.Dismiss();
            };

            var tf = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");

            btnOk.SetTypeface(tf, TypefaceStyle.Normal);

            btnCancel.SetTypeface(tf, TypefaceStyle.Normal);

            tvHeader.SetTypeface(tf, TypefaceStyle.Normal);

            if (selectedFiles.Count > 0)
            {
                builder.Show();
            }
        }

        /// <summary>
        /// Permanently removes each selected video: the decrypted thumbnail, the encrypted
        /// original, the .tempOriginal copy and the encrypted thumbnail. It also updates the
        /// in-memory lists, prunes stored durations, redisplays the album and saves the duration
        /// list. Any exception ends the method silently.
        /// </summary>
        private void DeleteFolder(List<string> fileNames)
        {
            try
            {
                string path1 = HomePageActivity.instance.RootPathVideosFolder;

                var srcFile = new File(System.IO.Path.Combine(path1, "original"));

                var original_list = srcFile.ListFiles();

                var srcTempFile = new File(System.IO.Path.Combine(path1, ".tempOriginal"));

                var temp_original_list = srcTempFile.ListFiles();

                var srcThumbFile = new File(System.IO.Path.Combine(path1, "thumb"));

                var thumb_list = srcThumbFile.ListFiles();

                var lstGetDurationList = AppPrefrences.VideoDurationList;

                List<string> videoDurationList = null;

                // Stored durations are one string of "name/milliseconds" entries separated by
                // commas.
                if (!string.IsNullOrEmpty(lstGetDurationList))
                {
                    videoDurationList = lstGetDurationList.Split(',').ToList();
                }

                string durationName, tPath;
                for (int i = 0; i < fileNames.Count; i++)
                {
                    // fileNames holds .temp thumbnail paths; their file name is the same as the
                    // encrypted thumbnail's name.
                    var name = System.IO.Path.GetFileName(fileNames[i]);

                    if (System.IO.File.Exists(fileNames[i]))
                    {
                        System.IO.File.Delete(fileNames[i]);
                    }

                    // The original is found by base name, because its extension differs from the
                    // thumbnail's.
                    var filefullPath = original_list.Where(p => p.Name.Split('.').FirstOrDefault() == name.Split('.').FirstOrDefault()).Select(a => a.Path).FirstOrDefault();

                    if (System.IO.File.Exists(filefullPath))
                    {
                        System.IO.File.Delete(filefullPath);
                    }

                    string file1Path;

                    if (temp_original_list != null)
                    {
                        file1Path = temp_original_list.Where(p => p.Name.Split('.').FirstOrDefault() == name.Split('.').FirstOrDefault()).Select(a => a.Path).FirstOrDefault();

                        if (System.IO.File.Exists(file1Path))
                        {
                            System.IO.File.Delete(file1Path);
                        }
                    }

                    // The encrypted thumbnail carries exactly the same name, so an exact match is
                    // used here.
                    tPath = thumb_list.Where(p => p.Name == name).Select(a => a.Path).FirstOrDefault();

                    if (System.IO.File.Exists(tPath))
                    {
                        System.IO.File.Delete(tPath);

                        // The shared album entry stores encrypted thumbnail paths, so it is
                        // matched against the thumbnail path rather than the .temp path.
                        var _images = currentFolderData.lstImagesOfBucket.Where(a => a.SelectedFile == tPath).FirstOrDefault();

                        currentFolderData.lstImagesOfBucket.Remove(_images);
                    }

                    list.Remove(list.Where(a => a.SelectedFile == fileNames[i]).FirstOrDefault());

                    // The duration entry is the first one whose text contains the base name.
                    durationName = videoDurationList != null ? videoDurationList.Where(p => p.Contains(name.Split('.').FirstOrDefault())).FirstOrDefault() : null;

                    var dir = new DirectoryInfo(HomePageActivity.instance.RootPathVideosFolder);

                    var thumbName = System.IO.Path.GetFileNameWithoutExtension(name);

                    // Searches every folder under the videos root's parent for a file with the
                    // same base name, for example a copy in another album.
                    var lstImgFile = Directory.GetFiles(dir.Parent.FullName, thumbName + ".*", SearchOption.AllDirectories);

                    // The duration entry is removed only when no copy remains anywhere, so a video
                    // copied to another album keeps its duration.
                    if (lstImgFile == null || lstImgFile.Length == 0)
                    {
                        videoDurationList?.Remove(durationName);
                    }
                }

                // Deleting the last video ends edit mode.
                if (list.Count == 0)
                {
                    isEditClicked = false;

                    bottom_bar.Visibility = ViewStates.Visible;

                    bottom_barEdit.Visibility = ViewStates.Gone;
                }

                LstSelectedVideos = SelectedAlbumPhotos(list);

                // An empty album is rebuilt from a fresh scan; otherwise the adapter drops its
                // selection and shows the reshaped list.
                if (LstSelectedVideos.Count == 0)
                {
                    HomePageActivity.instance.IfVideoListUpdated = true;

                    var currentFragment = mActivity.SupportFragmentManager.FindFragmentByTag("VideoFragmentTag");

                    var fragmentTransaction = mActivity.SupportFragmentManager.BeginTransaction();

                    fragmentTransaction.Detach(currentFragment);

                    fragmentTransaction.Attach(currentFragment).Commit();
                }
                else if (IfVideosInList)
                {
                    _adapterVideosWithList.RemoveSelectedIndices();

                    _adapterVideosWithList.AddAll(LstSelectedVideos);

                    _adapterVideosWithList.NotifyDataSetChanged();
                }
                else
                {
                    _adapterVideosWithGrid.RemoveSelectedIndices();

                    _adapterVideosWithGrid.AddAll(LstSelectedVideos);

                    _adapterVideosWithGrid.NotifyDataSetChanged();
                }

                srcFile.Dispose();

                srcThumbFile.Dispose();

                original_list.ToList().ForEach(a => a.Dispose());

                thumb_list.ToList().ForEach(a => a.Dispose());

                // The free-version count is refreshed because originals were removed.
                GetTotalVideoCount(1529);
                mActivity.InvalidateOptionsMenu();

                // Entries are rejoined with ", ". For example, "a/1000,b/2000" is written back as
                // "a/1000, b/2000"; the name part of later entries then starts with a space, which
                // the Contains lookups tolerate.
                var durationlist = string.Join(", ", videoDurationList);

                AppPrefrences.VideoDurationList = durationlist;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs CheckForVideos on a pool thread, then removes the progress dialog and refreshes the
        /// menu on the UI thread. Only after that does it clear IfVideoListUpdated, so a view built
        /// during the scan still starts empty. Exceptions are swallowed.
        /// </summary>
        private async void FetchVideoAsync()
        {
            try
            {
                await Task.Run(() =>
                {
                    CheckForVideos();

                }).ContinueWith((Result) =>
                {
                    mActivity.RunOnUiThread(() =>
                    {
                        CustomProgressDialog.RemoveProgressDialog();
                        mActivity.InvalidateOptionsMenu();
                    });
                });

                HomePageActivity.instance.IfVideoListUpdated = false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Rebuilds the album contents from disk and publishes them on the UI thread. Each
        /// encrypted thumbnail gets a decrypted copy in .temp and is matched by base name with an
        /// original for size, date and stored duration. The result is reshaped by
        /// SelectedAlbumPhotos, selection marks are restored in edit mode, and the import banner is
        /// scheduled if an import just finished.
        /// </summary>
        private void CheckForVideos()
        {
            try
            {
                string path1 = HomePageActivity.instance.RootPathVideosFolder;

                string path2 = System.IO.Path.Combine(path1, "thumb");

                var srcFile = new File(System.IO.Path.Combine(path1, "original"));

                var original_list = srcFile.ListFiles();

                var dstFile = new File(path2);

                files = dstFile.ListFiles();

                // The previous scan is discarded; the adapters keep showing old items until the
                // new list is published.
                list.Clear();

                if (files != null)
                {
                    var videosDurationListIn = AppPrefrences.VideoDurationList;

                    String[] parts = null;
                    if (!string.IsNullOrEmpty(videosDurationListIn))
                    {
                        parts = videosDurationListIn.Split(',');
                    }

                    for (var j = 0; j < files.Count(); j++)
                    {
                        try
                        {
                            var tempPath = System.IO.Path.Combine(System.IO.Path.Combine(path1, ".temp"), files[j].Name);

                            // Decryption runs only when no .temp copy exists, so repeated scans
                            // reuse earlier work.
                            if (!System.IO.File.Exists(tempPath))
                            {
                               HomePageActivity.instance.ed.decryptImages(files[j].Path, path1, ".temp");
                            }
                            
                            var thumbname = string.Empty;

                            // With an extension the base name is the text before the first dot,
                            // "Video_X.jpeg" giving "Video_X"; without one the whole name is used.
                            var extension = MimeTypeMap.GetFileExtensionFromUrl(files[j].Path);

                            if (!string.IsNullOrEmpty(extension))
                            {
                                thumbname = files[j].Name.Split('.').FirstOrDefault();
                            }
                            else
                            {
                                thumbname = files[j].Name;
                            }

                            var sampleFile = original_list.Where(p => p.Name.Split('.').FirstOrDefault() == thumbname).FirstOrDefault();

                            var datt = DateTime.Now;

                            string fileSize = string.Empty;
                            string durationString = string.Empty;

                            // A thumbnail without a matching original is left out of the list.
                            if (sampleFile != null)
                            {
                                var durationName = parts != null ? parts.Where(p => p.Contains(sampleFile.Name.Split('.').FirstOrDefault())).FirstOrDefault() : null;

                                // Durations are stored as "name/milliseconds"; the text after the
                                // last slash is converted. Convert.ToInt64 of a null string gives
                                // 0, so a video without a stored entry shows 00:00.
                                var durationToConvert = Convert.ToInt64(durationName != null ? durationName.Split('/').LastOrDefault() : null);

                                TimeSpan t = TimeSpan.FromMilliseconds(durationToConvert);

                                var dd = sampleFile.Length();

                                // Binary units with at most two decimals: 1,572,864 bytes is
                                // 1,572,864 / 1,048,576 = 1.5, shown as "1.5 MB"; 512 bytes is
                                // shown as "512 B".
                                if (dd >= 1073741824d)
                                {
                                    fileSize = string.Format("{0:##.##}", dd / 1073741824d) + " GB ";
                                }
                                else if (dd >= 1048576d)
                                {
                                    fileSize = string.Format("{0:##.##}", dd / 1048576d) + " MB ";
                                }
                                else if (dd >= 1024d)
                                {
                                    fileSize = string.Format("{0:##.##}", dd / 1024d) + " KB ";
                                }
                                else
                                {
                                    fileSize = string.Format("{0:##.##}", dd) + " B ";
                                }

                                datt = System.IO.File.GetLastWriteTime(sampleFile.Path);

                                // Videos longer than one hour (3,600,000 ms) show hours; for
                                // example 3,725,000 ms gives "01:02:05", while 125,000 ms gives
                                // "02:05".
                                if (durationToConvert > 3600000L)
                                {
                                    durationString = t.ToString(@"hh\:mm\:ss");
                                }
                                else
                                {
                                    durationString = t.ToString(@"mm\:ss");
                                }

                                // The displayed item points at the decrypted .temp thumbnail,
                                // which is also what the search filter and the selection paths
                                // use.
                                list.Add(
                                    new ImagesFromMemory()
                                    {
                                        SelectedFile = tempPath,
                                        ImageDate = datt,
                                        FileSize = fileSize,
                                        VideoDuration = durationString
                                    }
                                );

                                currentFolderData.IsImageAlbumSelected = false;

                                var imageList = currentFolderData.lstImagesOfBucket;

                                // The shared album entry records the encrypted thumbnail path, and
                                // only once per path, so repeated scans do not duplicate it.
                                if (System.IO.File.Exists(files[j].Path))
                                {
                                    ImagesFromMemory imgData = (from f in imageList
                                                                where f.SelectedFile == files[j].Path
                                                                select f).FirstOrDefault();

                                    if (imgData == null)
                                    {
                                        imageList.Add(
                                            new ImagesFromMemory()
                                            {
                                                SelectedFile = files[j].Path,
                                                ImageDate = datt,
                                                FileSize = fileSize,
                                                IsImageSelected = false,
                                            }
                                        );
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Releases the Java wrappers of the thumbnail listing.
                    files.ToList().ForEach(c => c.Dispose());
                }

                if (srcFile != null)
                {
                    srcFile.Dispose();
                }

                if (original_list != null)
                {
                    original_list.ToList().ForEach(a => a.Dispose());
                }

                if (dstFile != null)
                {
                    dstFile.Dispose();
                }

                var showList = SelectedAlbumPhotos(list);

                // In edit mode the adapter's selected indices are re-applied to the new list, so a
                // selection survives a rescan as long as the positions still exist.
                if (isEditClicked)
                {
                    List<int> selectedList = new List<int>();

                    if (IfVideosInList)
                    {
                        if (_adapterVideosWithList != null)
                        {
                            selectedList = _adapterVideosWithList.getSelectedIndices();
                        }
                    }
                    else
                    {
                        if (_adapterVideosWithGrid != null)
                        {
                            selectedList = _adapterVideosWithGrid.getSelectedIndices();
                        }
                    }

                    clsGeneralOperation.printErrorLog("================= selectedList count" + selectedList.Count, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "CheckForVideos", 1759);

                    foreach (var i in selectedList)
                    {
                        if (showList.Count > 0)
                        {
                            ImagesFromMemory image = showList.ElementAt(i);

                            image.IsImageSelected = true;
                        }
                    }

                    // The edit buttons are recolored on the UI thread according to whether any
                    // index is still selected.
                    if (selectedList.Count > 0)
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            ChangeIconColor("#616469");
                        });
                    }
                    else
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            ChangeIconColor("#c7c9cb");
                        });
                    }
                }

                LstSelectedVideos = showList;

                // With items, the placeholder is hidden and the current adapter is refilled or
                // created, then attached. All view work is posted to the UI thread because this
                // method runs on a pool thread.
                if (LstSelectedVideos.Count > 0)
                {
                    if (IfVideosInList)
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            try
                            {
                                lnNoImages.Visibility = ViewStates.Gone;

                                _RVVideosListView.Visibility = ViewStates.Visible;

                                if (_adapterVideosWithList == null)
                                {
                                    var listner = new VideoRecyclerActivityListner();

                                    _adapterVideosWithList = new VideoWithListAdapter(activity, listner, LstSelectedVideos);
                                }
                                else
                                {
                                    _adapterVideosWithList.AddAll(LstSelectedVideos);
                                }

                                _RVVideosListView.SetAdapter(_adapterVideosWithList);

                                videoStyle.Visibility = ViewStates.Visible;
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                    else
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            try
                            {
                                lnNoImages.Visibility = ViewStates.Gone;

                                _RVVideosGridView.Visibility = ViewStates.Visible;

                                if (_adapterVideosWithGrid == null)
                                {
                                    var listner = new VideoRecyclerActivityListner();

                                    _adapterVideosWithGrid = new VideoWithGridAdapter(activity, listner, LstSelectedVideos);
                                }
                                else
                                {
                                    _adapterVideosWithGrid.AddAll(LstSelectedVideos);
                                }

                                _RVVideosGridView.SetAdapter(_adapterVideosWithGrid);

                                videoStyle.Visibility = ViewStates.Visible;
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                }
                else if (LstSelectedVideos.Count == 0)
                {
                    if (IfVideosInList)
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            try
                            {
                                _RVVideosListView.Visibility = ViewStates.Gone;

                                lnNoImages.Visibility = ViewStates.Visible;

                                videoStyle.Visibility = ViewStates.Gone;

                                isEditClicked = false;

                                bottom_barEdit.Visibility = ViewStates.Gone;

                                bottom_bar.Visibility = ViewStates.Visible;
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                    else
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            try
                            {
                                _RVVideosGridView.Visibility = ViewStates.Gone;

                                lnNoImages.Visibility = ViewStates.Visible;

                                videoStyle.Visibility = ViewStates.Gone;

                                isEditClicked = false;

                                bottom_barEdit.Visibility = ViewStates.Gone;

                                bottom_bar.Visibility = ViewStates.Visible;
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                }
                else if (isEditClicked && LstSelectedVideos.Count == 0)
                {
                    var currentFragment = mActivity.SupportFragmentManager.FindFragmentByTag("VideoFragmentTag");

                    var fragmentTransaction = mActivity.SupportFragmentManager.BeginTransaction();

                    fragmentTransaction.Detach(currentFragment);

                    fragmentTransaction.Attach(currentFragment).Commit();
                }

                // Recounts stored videos for the free-version limit after the scan.
                GetTotalVideoCount(1798);

                // After a gallery import that did not delete originals automatically, the banner
                // offering deletion is posted through the UI-thread handler after 100 ms.
                if (!AppPrefrences.DelAfterImport && GalleryFragment.instance != null && LstSelectedVideos.Count > 0)
                {
                    if (GalleryFragment.instance.isImportingStarted && GalleryFragment.instance.actualImportedList != null && GalleryFragment.instance.actualImportedList.Count > 0)
                    {
                        handler.PostDelayed(ShowImportedDialog, 100);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Shapes the raw scan into what the current layout shows, and resets LstVideoPaths and
        /// LstOriginalVideoPaths as a side effect. List mode sorts newest day first and writes
        /// "date, size" headers. Grid mode groups by day, pads each group to whole rows and marks
        /// row cells with a date or a count.
        /// </summary>
        List<ImagesFromMemory> SelectedAlbumPhotos(List<ImagesFromMemory> galleryList)
        {
            var path = HomePageActivity.instance.RootPathVideosFolder;

            String path1 = System.IO.Path.Combine(path, "original");

            LstVideoPaths = null;

            LstVideoPaths = new List<string>();

            LstOriginalVideoPaths = null;

            LstOriginalVideoPaths = new List<string>();

            var lstOriginalImageName = new List<string>();

            var lstOriginalExtension = new List<string>();

            string extension = string.Empty;

            if (IfVideosInList)
            {
                // Sorting is by calendar day only; LINQ ordering is stable, so items of the same
                // day keep scan order.
                galleryList = galleryList.OrderByDescending(x => x.ImageDate.Date).ToList();

                for (var i = 0; i < galleryList.Count; i++)
                {
                    galleryList[i].HeaderDate = galleryList[i].ImageDate.ToString("dd MMM, yyyy") + ", " + galleryList[i].FileSize;

                    var selectedItem = System.IO.Path.GetFileName(galleryList[i].SelectedFile);

                    // For an image-typed thumbnail name, the part after the first dot is replaced
                    // with the original's extension. For example "Video_X.jpeg" with original
                    // "Video_X.mp4" gives "Video_X.mp4".
                    var mime = "image/jpeg";

                    File srcFile1 = new File(path1);

                    var lastPath = srcFile1.ListFiles().ToList();

                    extension = lastPath.Where(a => a.Name.Split('.').FirstOrDefault() == selectedItem.Split('.').FirstOrDefault()).Select(a => a.Name.Split('.').LastOrDefault()).FirstOrDefault();

                    var tempExtension = MimeTypeMap.GetFileExtensionFromUrl(path1 + "/" + selectedItem);

                    if (tempExtension != null)
                    {
                        mime = MimeTypeMap.Singleton.GetMimeTypeFromExtension(tempExtension);
                    }

                    if (mime == "image/jpeg")
                    {
                        var result = selectedItem.Split('.');

                        result[1] = extension;

                        selectedItem = string.Join(".", result);
                    }

                    lstOriginalImageName.Add(selectedItem);
                    lstOriginalExtension.Add(extension);
                }

                // Same order as the returned list, so a displayed position finds its path here.
                LstVideoPaths = galleryList.OrderByDescending(x => x.ImageDate.Date).Select(g => g.SelectedFile).ToList();

                try
                {
                    for (var i = 0; i < LstVideoPaths.Count; i++)
                    {
                        // Each original path is rebuilt from the base name and the extension found
                        // at the same index, then kept only if that name was derived above.
                        var res = System.IO.Path.GetFileName(LstVideoPaths[i]).Split('.').FirstOrDefault() + "." + lstOriginalExtension.ElementAt(i);

                        if (lstOriginalImageName.Contains(res))
                        {
                            var final = System.IO.Path.Combine(path1, res);

                            LstOriginalVideoPaths.Add(final);

                            LstOriginalVideoPaths = LstOriginalVideoPaths.Distinct().ToList();
                        }
                    }
                }
                catch (Exception)
                {
                }

                return galleryList;
            }
            else
            {
                List<ImagesFromMemory> galleryList1 = new List<ImagesFromMemory>();
                try
                {
                    // Groups newest day first; each group holds the items of one calendar day.
                    var lstGroupedData = (from g in (from x in galleryList orderby x.ImageDate.Date descending select x).ToList() group g by g.ImageDate.Date into g select new List<ImagesFromMemory>(g)).ToList();

                    // row is the grid's column count, matching the layout manager (5 or 4). col is
                    // the last cell of a row, where a group's item count is written.
                    int row, col;
                    if (HomePageActivity.isNexus9)
                    {
                        row = 5;
                        col = 4;
                    }
                    else
                    {
                        row = 4;
                        col = 3;
                    }

                    for (int a = 0; a < lstGroupedData.Count; a++)
                    {
                        galleryList1.AddRange(lstGroupedData[a]);

                        for (int k = 0; k < lstGroupedData[a].Count; k++)
                        {
                            LstVideoPaths.Add(lstGroupedData[a][k].SelectedFile);

                            var selectedItem = System.IO.Path.GetFileName(lstGroupedData[a][k].SelectedFile);

                            var mime = "image/jpeg";

                            File srcFile1 = new File(path1);
                            var lastPath = srcFile1.ListFiles().ToList();
                            extension = lastPath.Where(f => f.Name.Split('.').FirstOrDefault() == selectedItem.Split('.').FirstOrDefault()).Select(f => f.Name.Split('.').LastOrDefault()).FirstOrDefault();

                            var tempExtension = MimeTypeMap.GetFileExtensionFromUrl(path1 + "/" + selectedItem);

                            if (tempExtension != null)
                            {
                                mime = MimeTypeMap.Singleton.GetMimeTypeFromExtension(tempExtension);
                            }

                            if (mime == "image/jpeg")
                            {
                                var result = selectedItem.Split('.');

                                result[1] = extension;

                                selectedItem = string.Join(".", result);
                            }

                            LstOriginalVideoPaths.Add(System.IO.Path.Combine(path1, selectedItem));

                            LstOriginalVideoPaths = LstOriginalVideoPaths.Distinct().ToList();
                        }

                        // A single placeholder object pads every short group. Its null
                        // SelectedFile makes selection, search and playback skip it.
                        var array = new ImagesFromMemory()
                        {
                            HeaderDate = string.Empty,
                            ImageDate = DateTime.Now,
                            SelectedFile = null,
                            IsImageSelected = false
                        };

                        // Pads each day to whole rows: with row 4, a group of 6 gets 4 - (6 % 4) =
                        // 2 placeholders, filling 8 cells; a group of 8 gets none.
                        if (lstGroupedData[a].Count % row != 0)
                        {
                            for (int k = row - (lstGroupedData[a].Count % row); k > 0; k--)
                            {
                                galleryList1.Add(array);
                            }
                        }
                    }

                    // Overwrites the per-item additions with the unpadded items in date order, the
                    // order the player positions are looked up in.
                    LstVideoPaths = galleryList.OrderByDescending(x => x.ImageDate.Date).Select(g => g.SelectedFile).ToList();

                    var GroupCounter = 0;
                    string lastAddedDate = string.Empty, snapAddedDate = string.Empty;
                    for (int k = 0; k < galleryList1.Count; k++)
                    {
                        galleryList1[k].HeaderDate = string.Empty;

                        // The first cell of a row shows the day only when it differs from the
                        // previous row's day, so only a group's first row carries a date header.
                        if (GroupCounter % row == 0)
                        {
                            var currentDate = galleryList1[k].ImageDate.ToString("dd MMM yyyy");

                            if (lastAddedDate != currentDate)
                            {
                                galleryList1[k].HeaderDate = currentDate;
                            }

                            lastAddedDate = currentDate;
                        }
                        else if (GroupCounter % row == col)
                        {
                            if (snapAddedDate != lastAddedDate)
                            {
                                lstGroupedData.ForEach((a) =>
                                {
                                    var lastDate = Convert.ToDateTime(lastAddedDate);
                                    if (a.Any(b => b.ImageDate.Date == lastDate.Date))
                                    {
                                        galleryList1[k].HeaderDate = a.Count.ToString();
                                    }
                                });
                            }

                            snapAddedDate = lastAddedDate;
                        }
                        else
                        {
                            galleryList1[k].HeaderDate = string.Empty;
                        }

                        GroupCounter = GroupCounter + 1;
                    }
                }
                catch (Exception)
                {
                }

                return galleryList1;
            }
        }

        /// <summary>
        /// Grid-mode setup from the cached scan: when no rescan is pending, the display list is
        /// rebuilt and attached to the grid adapter, created on first use. Errors are swallowed.
        /// </summary>
        private void Init()
        {
            try
            {
                if (!HomePageActivity.instance.IfVideoListUpdated)
                {
                    LstSelectedVideos = SelectedAlbumPhotos(list);

                    if (_adapterVideosWithGrid == null)
                    {
                        var listener = new VideoRecyclerActivityListner();

                        _adapterVideosWithGrid = new VideoWithGridAdapter(activity, listener, LstSelectedVideos);
                    }

                    _adapterVideosWithGrid.AddAll(LstSelectedVideos);

                    _RVVideosGridView.SetAdapter(_adapterVideosWithGrid);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finishes a copy or move after a target album is tapped in the picker. On a pool thread
        /// it trims the selection to the free-version limit, checks the size against free space,
        /// and runs EditFunctions.Move. It then updates the in-memory album lists, reward credits
        /// and bars on the UI thread, and rescans after 500 ms.
        /// </summary>
        private async void _gridAlbums_ItemClick(int index)
        {
            if (isCopyClicked || isMoveClicked)
            {
                try
                {
                    if (isCopyClicked)
                    {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Copying...");
                    }
                    else if (isMoveClicked)
                    {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Moving...");
                    }

                    bool success = false;

                    await Task.Run(async () =>
                    {
                        List<string> filesToCopy = GetSelectedImagesPath();

                        // Copies are limited only when the app is not unlocked and the copy would
                        // exceed the maximum. Unused reward credits cap the copy at that many
                        // files; otherwise the excess is cut from the end.
                        if (!AppPrefrences.IsInAppProductRestored && isCopyClicked && totalVideoCount + filesToCopy.Count > clsGeneralOperation.maxVideoCount)
                        {
                            if (AppPrefrences.RemainingRewardsToImport_Videos > 0)
                            {
                                if (filesToCopy.Count > AppPrefrences.RemainingRewardsToImport_Videos)
                                {
                                    // For example, with 2 credits and 5 files selected, the last 3
                                    // are dropped and 2 are copied.
                                    int removeCount = filesToCopy.Count - AppPrefrences.RemainingRewardsToImport_Videos;

                                    filesToCopy.RemoveRange(filesToCopy.Count - removeCount, removeCount);
                                }
                            }
                            else
                            {
                                // For example, with a limit of 50, 48 stored and 5 selected, 3 are
                                // dropped. With 52 already stored the excess (7) exceeds the
                                // selection, so nothing is copied.
                                int removeCount = totalVideoCount + filesToCopy.Count - clsGeneralOperation.maxVideoCount;

                                if (removeCount > 0 && filesToCopy.Count >= removeCount)
                                {
                                    filesToCopy.RemoveRange(filesToCopy.Count - removeCount, removeCount);
                                }
                                else
                                {
                                    filesToCopy.Clear();
                                }
                            }
                        }

                        // The size check sums the encrypted originals, matched by base name,
                        // against the free space of the vault root.
                        long filesTocopyTotalSize = 0;
                        long sdStorageFreeSpace = clsGeneralOperation.CheckAvailableStorageForGivenPath(HomePageActivity.instance.RootPath, 2173, "_gridAlbums_ItemClick");

                        var srcFile = new File(System.IO.Path.Combine(HomePageActivity.instance.RootPathVideosFolder, "original"));

                        var _listFiles = srcFile.ListFiles();

                        for (int k = 0; k < filesToCopy.Count; k++)
                        {
                            var item = System.IO.Path.GetFileName(filesToCopy[k]);

                            var fileToMove = _listFiles.Where(p => p.Name.Split('.').FirstOrDefault() == item.Split('.').FirstOrDefault()).Select(a => a.Path).FirstOrDefault();

                            File file = new File(fileToMove);

                            filesTocopyTotalSize = filesTocopyTotalSize + file.Length();
                            
                            file.Dispose();
                        }

                        // An empty list after trimming shows the upgrade offer and returns to the
                        // album view without touching any file.
                        if (filesToCopy.Count == 0)
                        {
                            mActivity.RunOnUiThread(() =>
                            {
                                ShowUpgradeToProPopUp();

                                if (IfVideosInList)
                                {
                                    if (isMoveClicked)
                                    {
                                        _adapterVideosWithList.RemoveSelectedIndices();
                                    }

                                    _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;

                                    _RVVideosListView.Visibility = ViewStates.Visible;
                                }
                                else
                                {
                                    if (isMoveClicked)
                                    {
                                        _adapterVideosWithGrid.RemoveSelectedIndices();
                                    }

                                    _listImageAlbumForMove.Visibility = ViewStates.Gone;

                                    _RVVideosGridView.Visibility = ViewStates.Visible;
                                }

                                if (isCopyClicked)
                                {
                                    bottom_barEdit.Visibility = ViewStates.Visible;
                                    bottom_bar.Visibility = ViewStates.Gone;
                                }

                                isCopyClicked = false;
                                isMoveClicked = false;

                                bottom_barAddFolder.Visibility = ViewStates.Gone;

                                HomePageActivity.instance.SetActionBarTitle(folderName);
                                mActivity.InvalidateOptionsMenu();
                            });
                        }
                        else if (filesTocopyTotalSize > sdStorageFreeSpace)
                        {
                            mActivity.RunOnUiThread(() =>
                            {
                                if (IfVideosInList)
                                {
                                    if (isMoveClicked)
                                    {
                                        _adapterVideosWithList.RemoveSelectedIndices();
                                    }

                                    _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;

                                    _RVVideosListView.Visibility = ViewStates.Visible;
                                }
                                else
                                {
                                    if (isMoveClicked)
                                    {
                                        _adapterVideosWithGrid.RemoveSelectedIndices();
                                    }

                                    _listImageAlbumForMove.Visibility = ViewStates.Gone;

                                    _RVVideosGridView.Visibility = ViewStates.Visible;
                                }

                                if (isCopyClicked)
                                {
                                    bottom_barEdit.Visibility = ViewStates.Visible;
                                    bottom_bar.Visibility = ViewStates.Gone;
                                }

                                isCopyClicked = false;
                                isMoveClicked = false;

                                bottom_barAddFolder.Visibility = ViewStates.Gone;

                                HomePageActivity.instance.SetActionBarTitle(folderName);
                                mActivity.InvalidateOptionsMenu();

                                ShowStorageFullPopup();
                            });
                        }
                        else
                        {
                            string path1 = HomePageActivity.instance.RootPathVideosFolder;

                            String root_Name = System.IO.Path.GetFileName(path1);

                            string destFolder = string.Empty;

                            // The tapped index refers to the list the picker currently shows,
                            // either the search result or the full target list.
                            if (isSearchOpened)
                            {
                                destFolder = (filteredDataAlbum.ElementAt(index)).BucketDisplayName;
                            }
                            else
                            {
                                destFolder = (listCopySource.ElementAt(index)).BucketDisplayName;
                            }

                            var rootDir_Name = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.videosRootDirName);

                            var move_destdir = System.IO.Path.Combine(rootDir_Name, destFolder);

                            EditFunctions eFunc = new EditFunctions(activity);

                            List<string> notProcessedFiles = new List<string>();

                            // Copies the originals to the destination album, or moves them when
                            // isMoveClicked is true; success reports whether the operation as a
                            // whole succeeded.
                            success = eFunc.Move(filesToCopy, isMoveClicked, move_destdir, path1, out notProcessedFiles);

                            clsGeneralOperation.printErrorLog("=============== is operation success : " + success, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "_gridAlbums_ItemClick", 2253);

                            mActivity.RunOnUiThread(() =>
                            {
                                clsGeneralOperation.printErrorLog("=============== RunOnUiThread : ", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "_gridAlbums_ItemClick", 2257);

                                if (IfVideosInList)
                                {
                                    clsGeneralOperation.printErrorLog("=============== in List view : ", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "_gridAlbums_ItemClick", 2261);

                                    if (isMoveClicked)
                                    {
                                        clsGeneralOperation.printErrorLog("=============== selectedIndicesCount : " + _adapterVideosWithList.getSelectedIndices().Count, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "_gridAlbums_ItemClick", 2265);

                                        _adapterVideosWithList.RemoveSelectedIndices();

                                        clsGeneralOperation.printErrorLog("=============== selectedIndicesCount after clear : " + _adapterVideosWithList.getSelectedIndices().Count, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "_gridAlbums_ItemClick", 2268);
                                    }

                                    _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;

                                    _RVVideosListView.Visibility = ViewStates.Visible;
                                }
                                else
                                {
                                    if (isMoveClicked)
                                    {
                                        _adapterVideosWithGrid.RemoveSelectedIndices();
                                    }

                                    _listImageAlbumForMove.Visibility = ViewStates.Gone;

                                    _RVVideosGridView.Visibility = ViewStates.Visible;
                                }

                                // Bucket entries (encrypted thumbnail paths) and selected paths
                                // (.temp thumbnails) share file names, so entries are matched by
                                // file name. Copies are added to the destination album; moves are
                                // also removed from this one.
                                if (success)
                                {
                                    List<AlbumsFromMemory> container1 = AlbumFragmentVideo.instance.tempList;

                                    var data1 = container1.Where(a => a.BucketDisplayName == destFolder).FirstOrDefault();

                                    if (isCopyClicked)
                                    {
                                        for (var i = 0; i < filesToCopy.Count; i++)
                                        {
                                            var getData = currentFolderData.lstImagesOfBucket.Where(a => System.IO.Path.GetFileName(a.SelectedFile) == System.IO.Path.GetFileName(filesToCopy[i])).FirstOrDefault();

                                            data1.lstImagesOfBucket.Add(getData);
                                        }

                                        // A copy spends reward credits: one for a single file,
                                        // otherwise the file count. For example, 3 credits and a
                                        // 2-file copy leave 1.
                                        if (filesToCopy.Count == 1)
                                        {
                                            if (AppPrefrences.RemainingRewardsToImport_Videos > 0)
                                            {
                                                AppPrefrences.RemainingRewardsToImport_Videos--;
                                            }

                                            Toast.MakeText(activity, "1 Video Copied To " + destFolder, ToastLength.Short).Show();
                                        }
                                        else
                                        {
                                            if (AppPrefrences.RemainingRewardsToImport_Videos > 0)
                                            {
                                                AppPrefrences.RemainingRewardsToImport_Videos -= filesToCopy.Count;
                                            }

                                            Toast.MakeText(activity, filesToCopy.Count + " Videos Copied To " + destFolder, ToastLength.Short).Show();
                                        }
                                    }
                                    else if (isMoveClicked)
                                    {
                                        for (var i = 0; i < filesToCopy.Count; i++)
                                        {
                                            var getData = currentFolderData.lstImagesOfBucket.Where(a => System.IO.Path.GetFileName(a.SelectedFile) == System.IO.Path.GetFileName(filesToCopy[i])).FirstOrDefault();

                                            data1.lstImagesOfBucket.Add(getData);

                                            currentFolderData.lstImagesOfBucket.Remove(getData);
                                        }

                                        if (filesToCopy.Count == 1)
                                        {
                                            Toast.MakeText(activity, "1 Video Moved To " + destFolder, ToastLength.Short).Show();
                                        }
                                        else
                                        {
                                            Toast.MakeText(activity, filesToCopy.Count + " Videos Moved To " + destFolder, ToastLength.Short).Show();
                                        }
                                    }
                                }
                                else
                                {
                                    List<AlbumsFromMemory> container1 = AlbumFragmentVideo.instance.tempList;

                                    var data1 = container1.Where(a => a.BucketDisplayName == destFolder).FirstOrDefault();

                                    if (isCopyClicked)
                                    {
                                        for (var i = 0; i < filesToCopy.Count; i++)
                                        {
                                            var getData = currentFolderData.lstImagesOfBucket.Where(a => System.IO.Path.GetFileName(a.SelectedFile) == System.IO.Path.GetFileName(filesToCopy[i])).FirstOrDefault();

                                            data1.lstImagesOfBucket.Add(getData);
                                        }
                                    }
                                    else if (isMoveClicked)
                                    {
                                        for (var i = 0; i < filesToCopy.Count; i++)
                                        {
                                            var getData = currentFolderData.lstImagesOfBucket.Where(a => System.IO.Path.GetFileName(a.SelectedFile) == System.IO.Path.GetFileName(filesToCopy[i])).FirstOrDefault();

                                            data1.lstImagesOfBucket.Add(getData);

                                            currentFolderData.lstImagesOfBucket.Remove(getData);
                                        }
                                    }

                                    CustomProgressDialog.RemoveProgressDialog();
                                }

                                // If only part of the album was selected the edit bar stays. If
                                // the whole album was moved successfully the normal bar returns,
                                // since nothing is left to select.
                                if (LstVideoPaths.Count != filesToCopy.Count)
                                {
                                    bottom_barEdit.Visibility = ViewStates.Visible;
                                    bottom_bar.Visibility = ViewStates.Gone;
                                }
                                else
                                {
                                    if (isMoveClicked)
                                    {
                                        if (success)
                                        {
                                            bottom_barEdit.Visibility = ViewStates.Gone;
                                        }
                                        else
                                        {
                                            bottom_barEdit.Visibility = ViewStates.Visible;
                                        }

                                        bottom_bar.Visibility = ViewStates.Visible;
                                    }
                                    else if (isCopyClicked)
                                    {
                                        bottom_barEdit.Visibility = ViewStates.Visible;
                                        bottom_bar.Visibility = ViewStates.Gone;
                                    }
                                }

                                isCopyClicked = false;

                                isMoveClicked = false;

                                bottom_barAddFolder.Visibility = ViewStates.Gone;

                                HomePageActivity.instance.SetActionBarTitle(folderName);
                                mActivity.InvalidateOptionsMenu();
                            });
                        }

                        // After a short pause the album is rescanned from disk, which rebuilds
                        // every list shown here.
                        await Task.Delay(500);

                        FetchVideoAsync();
                    });

                    // An open search is closed once the operation has finished.
                    if (isSearchOpened)
                    {
                        HandleMenuSearch();
                    }
                }
                catch (Exception ex)
                {
                    clsGeneralOperation.printErrorLog("Exception At 2278======> " + ex.Message + " | " + ex.StackTrace, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "_gridAlbums_ItemClick", 2398);
                }
            }

            // Also runs for taps that arrive outside the copy/move state, removing any progress
            // dialog.
            CustomProgressDialog.RemoveProgressDialog();
        }

        /// <summary>
        /// Opens the tapped video in the player unless edit mode is on. In list mode positions
        /// refer to listData, in grid mode to LstSelectedVideos, and padding cells without a file
        /// are ignored.
        /// </summary>
        private async void OnVideoClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                if (!isEditClicked)
                {
                    ImagesFromMemory result;

                    if (IfVideosInList)
                    {
                        result = listData.ElementAt(e.Position);
                    }
                    else
                    {
                        result = LstSelectedVideos.ElementAt(e.Position);
                    }

                    if (!string.IsNullOrEmpty(result.SelectedFile))
                    {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...");

                        await Task.Run(() =>
                        {
                            ShowVideoOperation(e.Position);
                        });
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts ShowVideoActivity with every original path of the album, the start position and
        /// the folder name. Position must index LstOriginalVideoPaths.
        /// </summary>
        private void ShowVideoOperation(int Position)
        {
            try
            {
                HomePageActivity.instance.isMusicLibraryOpen = true;

                Intent intent = new Intent(activity, typeof(ShowVideoActivity));

                intent.SetFlags(ActivityFlags.NoAnimation);

                intent.PutStringArrayListExtra("paths", LstOriginalVideoPaths);

                intent.PutExtra("position", Position);


                intent.PutExtra("folderName", folderName);

                StartActivity(intent);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the add-video chooser with camera capture and gallery import, unless it is already
        /// open or device storage is low. Both choices first check the free-version limit and show
        /// the upgrade offer when no videos may be added.
        /// </summary>
        private void OnAddVideoClicked(object sender, EventArgs e)
        {
            try
            {
                if (!isPopUpShown)
                {
                    if (!clsGeneralOperation.IsLowStorageSpace)
                    {
                        isPopUpShown = true;

                        _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);

                        View view1 = _inflater.Inflate(Resource.Layout.newImportEye, null);

                        AlertDialog builder1 = new AlertDialog.Builder(activity, Resource.Style.MyAlertDialogBackground).Create();

                        builder1.SetView(view1);

                        builder1.SetCanceledOnTouchOutside(true);

                        builder1.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                        builder1.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

                        builder1.Window.RequestFeature(WindowFeatures.NoTitle);

                        var btnClose = view1.FindViewById<RelativeLayout>(Resource.Id.btnClose);

                        btnClose.Click += (a, b) =>
                        {
                            isPopUpShown = false;

                            builder1.Dismiss();
                        };

                        var llImportPhoto = view1.FindViewById<RelativeLayout>(Resource.Id.llImportPhoto);

                        llImportPhoto.Click += (a, b) =>
                        {
                            isPopUpShown = false;

                            builder1.Dismiss();
                        };

                        var tvCaptureFromCamera = view1.FindViewById<TextView>(Resource.Id.tvCaptureFromCamera);

                        tvCaptureFromCamera.Click += (a, b) =>
                        {
                            try
                            {
                                isPopUpShown = false;

                                builder1.Dismiss();

                                // Blocked only when the app is not unlocked, the stored count has
                                // reached the maximum and no reward credits remain.
                                if (!AppPrefrences.IsInAppProductRestored && totalVideoCount >= clsGeneralOperation.maxVideoCount && AppPrefrences.RemainingRewardsToImport_Videos == 0)
                                {
                                    ShowUpgradeToProPopUp();
                                }
                                else
                                {
                                    CaptureVideoClicked();

                                    // The advice toast is shown after the capture request has been
                                    // made.
                                    Toast.MakeText(activity, "It is preferable to use the default camera.", ToastLength.Long).Show();
                                }
                            }
                            catch (Exception)
                            {
                                builder1.Dismiss();
                            }
                        };

                        var tvPhotoGallery = view1.FindViewById<TextView>(Resource.Id.tvPhotoGallery);

                        tvPhotoGallery.Click += (a, b) =>
                        {
                            try
                            {
                                isPopUpShown = false;

                                builder1.Dismiss();

                                if (!AppPrefrences.IsInAppProductRestored && totalVideoCount >= clsGeneralOperation.maxVideoCount && AppPrefrences.RemainingRewardsToImport_Videos == 0)
                                {
                                    ShowUpgradeToProPopUp();
                                }
                                else
                                {
                                    AddVideoFromGalleryAsync();
                                }
                            }
                            catch (Exception)
                            {
                                builder1.Dismiss();
                            }
                        };

                        var tvCancel = view1.FindViewById<TextView>(Resource.Id.tvCancel);

                        tvCancel.Click += (a, b) =>
                        {
                            isPopUpShown = false;

                            builder1.Dismiss();
                        };

                        builder1.CancelEvent += (a, b) =>
                        {
                            isPopUpShown = false;
                        };

                        var tf = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");

                        tvCaptureFromCamera.SetTypeface(tf, TypefaceStyle.Bold);

                        tvPhotoGallery.SetTypeface(tf, TypefaceStyle.Bold);

                        tvCancel.SetTypeface(tf, TypefaceStyle.Bold);

                        builder1.Show();
                    }
                    else
                    {
                        Toast.MakeText(mActivity, mActivity.GetString(Resource.String.txt_not_enough_storage), ToastLength.Short).Show();
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Shows the upgrade offer. The message depends on the ad preferences: one text when ads
        /// are removed or disabled, another when banner or interstitial ads are on. It records that
        /// the popup was shown and where.
        /// </summary>
        private void ShowUpgradeToProPopUp()
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);

            View view1 = _inflater.Inflate(Resource.Layout.upgradetoproui, null);

            AlertDialog builder1 = new AlertDialog.Builder(activity, Resource.Style.MyAlertDialogBackground).Create();

            builder1.SetView(view1);

            builder1.SetCanceledOnTouchOutside(true);

            builder1.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

            builder1.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            builder1.Window.RequestFeature(WindowFeatures.NoTitle);

            var btnUpgradeNow = view1.FindViewById<Button>(Resource.Id.btnUpgradeNow);

            btnUpgradeNow.Click += (a, b) =>
            {
                builder1.Dismiss();

                HomePageActivity.instance.ShowUpgradeProScreen();
            };

            var tvMaybeLater = view1.FindViewById<TextView>(Resource.Id.tvMaybeLater);

            tvMaybeLater.Click += (a, b) =>
            {
                builder1.Dismiss();
            };

            var tvMessage = view1.FindViewById<TextView>(Resource.Id.tvMessage);

            if (AppPrefrences.IsRemoveAds)
            {
                tvMessage.Text = Resources.GetString(Resource.String.txt_upgrade_to_pro_message);
            }
            else if (AppPrefrences.ads_is_enable_banner || AppPrefrences.ads_is_enable_interstitial)
            {
                tvMessage.Text = Resources.GetString(Resource.String.txt_upgrade_to_pro_message_2);
            }
            else
            {
                tvMessage.Text = Resources.GetString(Resource.String.txt_upgrade_to_pro_message);
            }

            var tf = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");

            btnUpgradeNow.SetTypeface(tf, TypefaceStyle.Normal);

            tvMaybeLater.SetTypeface(tf, TypefaceStyle.Normal);

            builder1.Show();

            AppPrefrences.IsUpgradeNowPopupShown = true;

            AdsManager.UpgradeNowPopupShownLocation = ShowAdsLocation.VideoFragment;
        }

        /// <summary>
        /// Opens the gallery picker screen to import videos. On Android 6.0 (API 23) and later it
        /// first requests storage permission, through HomePageActivity on tablets or a
        /// PermissionFragment on phones, with request code 101, and returns.
        /// </summary>
        public async void AddVideoFromGalleryAsync()
        {
            try
            {
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    if (ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.ReadExternalStorage) != (int)Permission.Granted)
                    {
                        if (MainActivity.IsTablet == true)
                        {
                            HomePageActivity.instance.bthUpgradeNowClick((new string[] { Android.Manifest.Permission.ReadExternalStorage }), 101, true);
                        }
                        else
                        {
                            var frag = new PermissionFragment();
                            Bundle args = new Bundle();
                            args.PutStringArray("permissions", new string[] { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage });
                            args.PutInt("requestcode", 101);
                            args.PutBoolean("showRationale", true);// required true to show rationale dialog before request permission
                            frag.Arguments = args;
                            var fragTransaction = mActivity.SupportFragmentManager.BeginTransaction();
                            fragTransaction.Replace(Resource.Id.homecontainer, frag).AddToBackStack(null).Commit();
                        }

                        return;
                    }
                }

                CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...");

                // The up button is switched on from the UI thread, then GalleryAlbumFragment
                // replaces the home container and joins the back stack.
                await Task.Run(() =>
                {
                    mActivity.RunOnUiThread(() =>
                    {
                        HomePageActivity.instance.ShowUpButton(true, 2664, "AddVideoFromGalleryAsync");
                    });

                    var fragment = new GalleryAlbumFragment();

                    var transaction = mActivity.SupportFragmentManager.BeginTransaction();

                    transaction.Replace(Resource.Id.homecontainer, fragment);

                    transaction.AddToBackStack(null);

                    transaction.Commit();
                });
            }
            catch (Exception)
            {
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Launches the system video camera with a 2 GB size limit after checking the free-version
        /// limit and, on API 23 and later, camera and storage permissions. The result returns to
        /// OnActivityResult with request code 100.
        /// </summary>
        public void CaptureVideoClicked()
        {
            try
            {
                HomePageActivity.instance.isImportingStopped = false;

                // Capture is allowed when the app is unlocked, the stored count is below the
                // maximum, or reward credits remain.
                if (AppPrefrences.IsInAppProductRestored || totalVideoCount < clsGeneralOperation.maxVideoCount || AppPrefrences.RemainingRewardsToImport_Videos > 0)
                {
                    if ((int)Build.VERSION.SdkInt >= 23)
                    {
                        if ((ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.Camera) != (int)Permission.Granted) ||
                            (ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.WriteExternalStorage) != (int)Permission.Granted))
                        {
                            if (MainActivity.IsTablet == true)
                            {
                                HomePageActivity.instance.bthUpgradeNowClick(new String[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage }, 100, true);
                            }
                            else
                            {
                                var frag = new PermissionFragment();
                                Bundle args = new Bundle();
                                args.PutStringArray("permissions", new string[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage });
                                args.PutInt("requestcode", 100);
                                args.PutBoolean("showRationale", true);// required true to show rationale dialog before request permission
                                frag.Arguments = args;
                                var fragTransaction = mActivity.SupportFragmentManager.BeginTransaction();
                                fragTransaction.Replace(Resource.Id.homecontainer, frag).AddToBackStack(null).Commit();
                            }

                            return;
                        }
                    }

                    double maxCapacitySizeOfCapturedVideoIn_GB = 2;

                    // 1,073,741,824 bytes per gigabyte times 2 gives 2,147,483,648 bytes, passed
                    // as MediaStore.ExtraSizeLimit.
                    long maxCapacityInBytes = (long)(1073741824d * maxCapacitySizeOfCapturedVideoIn_GB);

                    HomePageActivity.instance.isCameraOpen = true;

                    Intent videoIntent = new Intent(MediaStore.ActionVideoCapture);

                    videoIntent.PutExtra(MediaStore.ExtraSizeLimit, maxCapacityInBytes);

                    ComponentName check = videoIntent.ResolveActivity(activity.PackageManager);

                    // The camera intent is started only when some installed app can handle it;
                    // otherwise nothing happens.
                    if (videoIntent.ResolveActivity(activity.PackageManager) != null)
                    {
                        StartActivityForResult(videoIntent, 100);
                    }
                }
                else
                {
                    Toast.MakeText(activity, "You are not allowed to save more than " + clsGeneralOperation.maxVideoCount + " videos in free version.", ToastLength.Short).Show();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the camera result for request code 100. It shows an import dialog, resolves the
        /// captured file's path and encrypts it through PerformOperation on a pool thread.
        /// Afterwards it rescans the album and dismisses the dialog.
        /// </summary>
        public async void SaveCapturedImage(int requestCode, int resultCode, Intent data)
        {
            switch (requestCode)
            {
                case 100:
                    try
                    {
                        ((HomePageActivity)Activity).isImportingFromGallery = false;

                        HomePageActivity.instance.isCameraOpen = false;

                        _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);

                        View view1 = _inflater.Inflate(Resource.Layout.import, null);
                        builder = new AlertDialog.Builder(activity).Create();
                        builder.SetView(view1);
                        builder.SetCanceledOnTouchOutside(false);


                        RunningProcess = view1.FindViewById<TextView>(Resource.Id.RunningProcess);
                        Import = view1.FindViewById<TextView>(Resource.Id.txtrunning);
                        builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

                        var btnCancel = view1.FindViewById<Button>(Resource.Id.btnCancel);
                        // Cancel only raises the shared stop flag; the dialog itself closes in the
                        // finally block below.
                        btnCancel.Click += (a, b) =>
                        {
                            HomePageActivity.instance.isImportingStopped = true;
                        };

                        // Dismissing the dialog spends one reward credit unless the import was
                        // cancelled.
                        builder.DismissEvent += (a, b) =>
                        {
                            if (AppPrefrences.RemainingRewardsToImport_Videos > 0 && !HomePageActivity.instance.isImportingStopped)
                            {
                                AppPrefrences.RemainingRewardsToImport_Videos--;
                            }
                        };

                        var tf = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");

                        RunningProcess.SetTypeface(tf, TypefaceStyle.Normal);

                        Import.SetTypeface(tf, TypefaceStyle.Normal);

                        builder.Show();

                        if (data != null)
                        {
                            Android.Net.Uri selectedImageUri = data.Data;

                            // persPath is the plain file path that PerformOperation reads and
                            // later deletes.
                            persPath = clsFileUtils.getPath(activity, selectedImageUri);
                        }
                        await Task.Run(() =>
                        {
                            return PerformOperation();
                        });
                    }
                    catch (Exception)
                    {

                    }
                    finally
                    {
                        try
                        {
                            // Cleared so the player never gets stale paths; FetchVideoAsync
                            // rebuilds it.
                            LstOriginalVideoPaths.Clear();

                            FetchVideoAsync();

                            if (builder != null && HomePageActivity.instance != null && !HomePageActivity.instance.IsDestroyed)
                            {
                                builder.Dismiss();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores a captured video in the vault. It encrypts the video into original under a new
        /// "Video_&lt;yyyyMMdd_HHmmssFFF&gt;.&lt;ext&gt;" name, makes a PNG thumbnail in .temp and
        /// encrypts it into thumb under the same name, and records the duration. The camera's file
        /// is deleted only when both encryptions succeeded. It returns true in every case.
        /// </summary>
        private async Task<bool> PerformOperation()
        {
            try
            {
                HomePageActivity.instance.isImportingStopped = false;

                long sdStorageFreeSpace = clsGeneralOperation.CheckAvailableStorageForGivenPath(HomePageActivity.instance.RootPath, 2841, "PerformOperation");

                var fileToMove = new File(persPath);

                var fileLength = fileToMove.Length();

                // A file larger than the vault root's free space is not imported; only a toast is
                // shown.
                if (fileLength > sdStorageFreeSpace)
                {
                    mActivity.RunOnUiThread(() =>
                    {
                        Toast.MakeText(activity, "Please free up some memroy.", ToastLength.Short).Show();
                    });

                    return true;
                }

                var path1 = HomePageActivity.instance.RootPathVideosFolder;

                var newFileName = DateTime.Now.ToString("yyyyMMdd_HHmmssFFF");

                var fileName = System.IO.Path.GetFileName(persPath);

                // The new name keeps only the source's last extension; for example "clip.mp4"
                // becomes "Video_<timestamp>.mp4".
                var newName = "Video_" + newFileName + "." + fileName.Split('.').LastOrDefault();

                bool isCapturedImageEncrypted = false, isCapturedImageThumbEncrypted = false;

                // Encrypts the video into the original folder; the flag is set when the encryptor
                // reports success.
                await Task.Run(() =>
                {
                    return HomePageActivity.instance.ed.encryptVideosAsync(persPath, path1, "original", newName);
                })
                .ContinueWith(async (r) =>
                {
                    if (r.Result)
                    {
                        isCapturedImageEncrypted = true;
                    }
                });

                var thumbnail = ThumbnailUtils.CreateVideoThumbnail(persPath, ThumbnailKind.MiniKind);

                var mimeType = "image/jpeg";

                var extension = MimeTypeMap.GetFileExtensionFromUrl(persPath);

                if (extension != null)
                {
                    mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
                }

                // For a valid video file, the temporary thumbnail name's second dot-segment is
                // replaced with "jpeg", so "clip.mp4" becomes "clip.jpeg".
                if (clsGeneralOperation.IsValidVideoFile(mimeType, extension))
                {
                    var result = fileName.Split('.');

                    result[1] = "jpeg";

                    fileName = string.Join(".", result);
                }

                string temporaryPath = System.IO.Path.Combine(path1, ".temp");

                DirectoryInfo dir4 = new DirectoryInfo(System.IO.Path.Combine(path1, ".temp"));

                if (!dir4.Exists)
                {
                    Directory.CreateDirectory(System.IO.Path.Combine(path1, ".temp"));
                }

                // FileMode.CreateNew fails if a file of that name already exists in .temp; the
                // catch below then ends the method.
                var fos1 = new FileOutputStream(System.IO.Path.Combine(temporaryPath, fileName), FileMode.CreateNew);

                if (thumbnail != null)
                {
                    thumbnail.Compress(Bitmap.CompressFormat.Png, 100, fos1);

                    thumbnail.Dispose();
                }
                else
                {
                    var fileThumbPath = System.IO.Path.Combine(System.IO.Path.Combine(path1, "thumb"), fileName);

                    if (!System.IO.File.Exists(fileThumbPath))
                    {
                        var fileToDelete = new File(System.IO.Path.Combine(System.IO.Path.Combine(path1, "original"), fileName));

                        fileToDelete.Delete();
                    }
                }

                fos1.Flush();
                fos1.Close();

                // Encrypts the temporary thumbnail into thumb under the video's new name, so scans
                // pair it with the original by base name.
                await Task.Run(() =>
                {
                    return HomePageActivity.instance.ed.encryptImages(System.IO.Path.Combine(temporaryPath, fileName), path1, "thumb", newName, 2922, "PerformOperation");

                })
               .ContinueWith(async (r) =>
               {
                   if (r.Result)
                   {
                       isCapturedImageThumbEncrypted = true;
                   }
               });

                if (isCapturedImageThumbEncrypted && isCapturedImageEncrypted)
                {
                    // The stored duration list is parsed into name/duration pairs, the new video's
                    // duration is read from the source file and appended, and the list is written
                    // back. For example "Video_A.mp4/125000, Video_B.mp4/3000".
                    var lstGetDurationList = AppPrefrences.VideoDurationList;

                    var listDuration = new List<VideoDuration>();

                    List<string> videoDurationList;

                    if (!string.IsNullOrEmpty(lstGetDurationList))
                    {
                        videoDurationList = lstGetDurationList.Split(',').ToList();
                    }
                    else
                    {
                        videoDurationList = null;
                    }

                    if (videoDurationList != null)
                    {
                        for (int i = 0; i < videoDurationList.Count; i++)
                        {
                            listDuration.Add(new VideoDuration()
                            {
                                FileName = videoDurationList[i].Split('/').FirstOrDefault(),
                                Duration = Java.Lang.Long.ParseLong(videoDurationList[i].Split('/').LastOrDefault()),
                            });
                        }
                    }

                    var file1 = new File(persPath);

                    MediaMetadataRetriever mmr = new MediaMetadataRetriever();

                    mmr.SetDataSource(activity, Android.Net.Uri.FromFile(file1));

                    var hasVideo = mmr.ExtractMetadata(MetadataKey.Duration);

                    // The duration metadata is a text number of milliseconds.
                    var duration = Java.Lang.Long.ParseLong(hasVideo);

                    mmr.Release();

                    file1.Dispose();

                    listDuration.Add(new VideoDuration()
                    {
                        Duration = duration,
                        FileName = newName
                    });

                    var GetDuration = string.Join(", ", listDuration.Select(a => a.FileName + "/" + a.Duration));

                    AppPrefrences.VideoDurationList = GetDuration;
                }
                else
                {
                    // When either encryption failed, any partial original or thumbnail under the
                    // new name is removed.
                    var orignalvideoToMove = System.IO.Path.Combine(System.IO.Path.Combine(path1, "original"), newName);

                    var movedFileThumb = System.IO.Path.Combine(System.IO.Path.Combine(path1, "thumb"), newName);

                    if (System.IO.File.Exists(orignalvideoToMove))
                    {
                        System.IO.File.Delete(orignalvideoToMove);
                    }

                    if (System.IO.File.Exists(movedFileThumb))
                    {
                        System.IO.File.Delete(movedFileThumb);
                    }

                    clsGeneralOperation.printErrorLog("=====Captured uncomplete File Deleted" + newName, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\FragmentVideos.cs", "PerformOperation", 2981);
                }

                // The camera's copy is deleted only when encryption succeeded, and the media
                // scanner is told so the gallery drops it.
                var imgDir = new File(persPath);

                // On success the camera's file is deleted and the media scanner is told, so it no
                // longer appears in the gallery; failure to delete shows a toast.
                if (isCapturedImageThumbEncrypted && isCapturedImageEncrypted && imgDir.Exists())
                {
                    if (imgDir.Delete())
                    {
                        CallBroadCast(persPath);
                    }
                    else
                    {
                        Toast.MakeText(activity, "Could not delete files", ToastLength.Long).Show();
                    }
                }

                // Counts the import and lets the rate-us prompt decide whether to appear; reached
                // even when encryption failed, as long as nothing threw.
                AppPrefrences.ImportDataCount++;

                clsGeneralOperation.IsDisplayRateUs_ByImportDataFrequency();

            }
            catch (Exception)
            {

            }

            return true;
        }

        /// <summary>
        /// Tells the media store about a changed file: API 19 and later scan the single path, while
        /// older versions broadcast ActionMediaMounted.
        /// </summary>
        public void CallBroadCast(string path)
        {
            if ((int)Build.VERSION.SdkInt >= 19)
            {
                MediaScannerConnection.ScanFile(activity, new String[] { path }, null, null);
            }
            else
            {
                activity.SendBroadcast(new Intent(Android.Content.Intent.ActionMediaMounted), null);
            }
        }

        /// <summary>
        /// Switches between grid and list. It flips the mode, reshapes the cached scan for the new
        /// layout, hides the import banner and rebuilds the views by reattaching the fragment.
        /// OnCreate does not run again, so the flipped mode is kept.
        /// </summary>
        private void ChangeImageDisplay(object sender, EventArgs e)
        {
            try
            {
                CustomProgressDialog.ShowProgressDialog(activity, "", "Loading");

                Fragment currentFragment = null;

                IfVideosInList = !IfVideosInList;

                // Reshaping before the rebuild lets OnViewCreated find a list whose padding and
                // headers match the new layout.
                LstSelectedVideos = SelectedAlbumPhotos(list);

                if (rel_DelteAfterImport.Visibility == ViewStates.Visible)
                {
                    HomePageActivity.instance.SupportActionBar.Show();

                    p.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);

                    HomePageActivity.instance.mDrawerLayout.RequestLayout();

                    rel_DelteAfterImport.Visibility = ViewStates.Gone;
                }

                currentFragment = mActivity.SupportFragmentManager.FindFragmentByTag("VideoFragmentTag");

                var fragmentTransaction = mActivity.SupportFragmentManager.BeginTransaction();
                fragmentTransaction.Detach(currentFragment);
                fragmentTransaction.Attach(currentFragment).Commit();
            }
            catch (Exception)
            {

            }
            finally
            {
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Tints the icons and labels of the four edit-bar buttons with one color. Callers pass
        /// "#616469" when something is selected and "#c7c9cb" otherwise. Mutate gives each icon its
        /// own drawable state so the tint does not spread to other views sharing that drawable.
        /// </summary>
        public void ChangeIconColor(string color)
        {
            var ivCopy = rel_Copy.FindViewById<ImageView>(Resource.Id.ivCopy);
            ivCopy.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            // Dispose releases only the managed wrapper of the view, not the view on screen.
            ivCopy.Dispose();

            var ivDelete = rel_Delete.FindViewById<ImageView>(Resource.Id.ivDelete);
            ivDelete.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            ivDelete.Dispose();

            var ivMoveCategories = rel_Move.FindViewById<ImageView>(Resource.Id.ivMoveCategories);
            ivMoveCategories.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            ivMoveCategories.Dispose();

            var ivExport = rel_Export.FindViewById<ImageView>(Resource.Id.ivExport);
            ivExport.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
            ivExport.Dispose();

            var tvExport = rel_Export.FindViewById<TextView>(Resource.Id.txtExport);
            tvExport.SetTextColor(Color.ParseColor(color));

            var tvMove = rel_Move.FindViewById<TextView>(Resource.Id.txtMoveCategories);
            tvMove.SetTextColor(Color.ParseColor(color));

            var tvCopy = rel_Copy.FindViewById<TextView>(Resource.Id.txtCopy);
            tvCopy.SetTextColor(Color.ParseColor(color));

            var tvDelete = rel_Delete.FindViewById<TextView>(Resource.Id.txtDelete);
            tvDelete.SetTextColor(Color.ParseColor(color));

            var tf = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");

            tvExport.SetTypeface(tf, TypefaceStyle.Normal);

            tvMove.SetTypeface(tf, TypefaceStyle.Normal);

            tvCopy.SetTypeface(tf, TypefaceStyle.Normal);

            tvDelete.SetTypeface(tf, TypefaceStyle.Normal);

            tvExport.Dispose();

            tvMove.Dispose();

            tvCopy.Dispose();

            tvDelete.Dispose();
        }

        /// <summary>
        /// Maps the active adapter's selected indices to file paths in LstSelectedVideos, skipping
        /// grid padding entries. If anything throws, the paths collected so far are returned.
        /// </summary>
        List<string> GetSelectedImagesPath()
        {
            List<string> files = new List<string>();

            try
            {
                files.Clear();

                List<int> selectedList = null;

                if (IfVideosInList)
                {
                    selectedList = _adapterVideosWithList.getSelectedIndices();
                }
                else
                {
                    selectedList = _adapterVideosWithGrid.getSelectedIndices();
                }

                foreach (int index in selectedList)
                {
                    String selectedPath = LstSelectedVideos.ElementAt(index).SelectedFile;

                    if (!string.IsNullOrEmpty(selectedPath))
                    {
                        files.Add(selectedPath);
                    }
                }
            }
            catch (Exception)
            {
            }
            return files;
        }

        /// <summary>
        /// Offers deletion of the imported originals: it clears GalleryFragment's import-started
        /// flag so the offer appears once, hides the action bar and zeroes the drawer margin for
        /// the banner. A new timer runs VideoDeleteTask after 5000 ms.
        /// </summary>
        private void ShowImportedDialog()
        {
            try
            {
                GalleryFragment.instance.isImportingStarted = false;

                HomePageActivity.instance.SupportActionBar.Hide();

                p.SetMargins(0, 0, 0, 0);

                HomePageActivity.instance.mDrawerLayout.RequestLayout();

                rel_DelteAfterImport.Visibility = ViewStates.Visible;

                timer = new Timer();

                timer.Schedule(new VideoDeleteTask(timer), 5000);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Receives item events from the video adapters and forwards them to the fragment through
        /// the static instance.
        /// </summary>
        public class VideoRecyclerActivityListner : IListener
        {
            /// <summary>
            /// Grid tap: toggles selection of the cell, then recolors the edit buttons by whether
            /// any real file is selected.
            /// </summary>
            public void OnClick(int index)
            {
                if (instance != null)
                {
                    instance._adapterVideosWithGrid.toggleSelected(index, false);

                    if (instance.GetSelectedImagesPath().Count > 0)
                    {
                        instance.ChangeIconColor("#616469");
                    }
                    else
                    {
                        instance.ChangeIconColor("#c7c9cb");
                    }
                }
            }

            /// <summary>
            /// Grid long press: starts drag selection at the pressed cell, then recolors the edit
            /// buttons.
            /// </summary>
            public void OnLongClick(int index)
            {
                if (instance != null)
                {
                    instance._RVVideosGridView.SetDragSelectActive(true, index);

                    if (instance.GetSelectedImagesPath().Count > 0)
                    {
                        instance.ChangeIconColor("#616469");
                    }
                    else
                    {
                        instance.ChangeIconColor("#c7c9cb");
                    }
                }
            }

            /// <summary>
            /// List tap: toggles selection of the row and recolors the edit buttons; unlike the
            /// grid callbacks it does not check instance for null.
            /// </summary>
            public void OnRecyclerViewItemClick(int index, View view)
            {
                instance._adapterVideosWithList.toggleSelected(index);

                if (instance.GetSelectedImagesPath().Count > 0)
                {
                    instance.ChangeIconColor("#616469");
                }
                else
                {
                    instance.ChangeIconColor("#c7c9cb");
                }
            }

            /// <summary>
            /// Plays a tapped video. The index refers to the search result while search is open and
            /// has results, otherwise to the displayed list. The position is found in LstVideoPaths
            /// and then used as an index into LstOriginalVideoPaths, which SelectedAlbumPhotos
            /// builds in the same order.
            /// </summary>
            public async void ShowImage(int index)
            {
                try
                {
                    ImagesFromMemory result;

                    if (isSearchOpened)
                    {
                        if (instance.filteredDataVideos != null && instance.filteredDataVideos.Count > 0)
                        {
                            result = instance.filteredDataVideos.ElementAt(index);
                        }
                        else
                        {
                            result = instance.LstSelectedVideos.ElementAt(index);
                        }
                    }
                    else
                    {
                        result = instance.LstSelectedVideos.ElementAt(index);
                    }

                    // Padding cells have no file and start nothing.
                    if (!string.IsNullOrEmpty(result.SelectedFile))
                    {
                        CustomProgressDialog.ShowProgressDialog(instance.activity, "", "Loading...");

                        int _pos = instance.LstVideoPaths.FindIndex(a => a == result.SelectedFile);

                        // Search is closed before the player starts, which also restores the full
                        // list.
                        if (isSearchOpened)
                        {
                            instance.HandleMenuSearch();
                        }

                        await Task.Run(() =>
                        {
                            instance.ShowVideoOperation(_pos);
                        });
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Receives events from the album picker; only ShowImage acts, passing the tapped album's
        /// index to the fragment's copy/move handler.
        /// </summary>
        public class VideoAlbumRecyclerActivityListner : IListener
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
                instance._gridAlbums_ItemClick(index);
            }
        }
    }
}
