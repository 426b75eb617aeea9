/*
 * Shows the photos of one encrypted album, either as a grid with per-day date headers or as a
 * list, and lets the user select photos to copy, move, delete or export, search them by file name,
 * or add new ones from the camera or the device gallery. CheckForImages reads the album's "thumb"
 * and "original" folders on a worker thread, decrypts each thumbnail into ".temp" once, and fills
 * list. SelectedAlbumPhotos turns list into the displayed LstSelectedImages and the parallel path
 * lists used by the full-screen viewer. The static instance lets the nested listener classes route
 * adapter clicks back into this fragment, and switching between grid and list recreates the views
 * by detaching and reattaching the fragment. A free-version photo cap, tracked through
 * totalImageCount and a reward counter, is checked before photos are added or copied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Util;
using SecureCalcAndroid.Adapters;
using SecureCalcAndroid.Classes;
using File = Java.IO.File;
using LinearLayout = Android.Widget.LinearLayout;
using TimerTask = Java.Util.TimerTask;
using RectangleF = System.Drawing.RectangleF;
using Environment = Android.OS.Environment;
using Android.Gms.Ads;
using Android.Support.V7.Graphics.Drawable;
using Plugin.InAppBilling.Abstractions;
using Android.Gms.Ads.Reward;
using Plugin.InAppBilling;

namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// Almost every method branches on IfImagesInList. Grid mode works through _RVImageGridView,
    /// _AdapterImageWithGrid and _listImageAlbumForMove; list mode works through _RVImagListView,
    /// _adapterImageWithList and _listImageAlbumForMoveForListview. OnViewCreated binds only the
    /// set for the current mode, so a change in one branch usually needs the same change in the
    /// other.
    /// </summary>
    public class FragmentImages : BackHandledFragment
    {
        #region Private Variables
        /// <summary>
        /// Album name taken from the "albumname" argument in OnCreateView. It sets the action bar
        /// title and selects currentFolderData. Copy and move leave it out of their list of
        /// destination albums, and GetTotalImageCount leaves it out when counting the other albums.
        /// </summary>
        private string folderName = string.Empty;
        private DragSelectRecyclerView _RVImageGridView;
        private RecyclerView _RVImagListView, _listImageAlbumForMove, _listImageAlbumForMoveForListview;
        private ImageWithGridAdapter _AdapterImageWithGrid;
        private ImageWithListAdapter _adapterImageWithList;
        private ImageAlbumWithGridAdapter _AdapterImageAlbumWithGrid;
        private ImageAlbumWithListAdapter _listAlbumForMoveAdapter;
        private Activity activity;
        /// <summary>
        /// Display paths of the album's photos, newest day first, rebuilt by every
        /// SelectedAlbumPhotos call. GetTotalImageCount takes its Count as this album's own photo
        /// count. ShowImage finds a tapped item's position here, and that position must match the
        /// same position in LstOriginalImagePaths.
        /// </summary>
        private List<string> LstImagePaths;
        /// <summary>
        /// Paths under the "original" folder, in the same order as LstImagePaths. The whole list is
        /// handed to ShowImagesFragment together with the tapped position.
        /// </summary>
        private List<string> LstOriginalImagePaths;
        /// <summary>
        /// Static, so every instance shares it and the nested listener classes can read it.
        /// OnDetach resets it so a new fragment does not start in search mode.
        /// </summary>
        public static bool isSearchOpened;
        /// <summary>
        /// IfImagesInList chooses the list layout over the grid. isFilteredDataEmpty keeps the "No
        /// items found." toast from repeating while results stay empty. IsDeleteFromSdCardClicked
        /// stops OnPause from clearing GalleryFragment's imported list. isPopupDisplayed and
        /// isPopUpShown keep the new-folder and add-photo dialogs from opening twice.
        /// </summary>
        private bool IfImagesInList, isPopupDisplayed, IsDeleteFromSdCardClicked, isSelectAll, isFilteredDataEmpty, isPopUpShown;
        private AppPrefrences ap;
        private string persPath = string.Empty;
        private File file;
        private TextView Import;
        private TextView RunningProcess;
        private Android.Views.LayoutInflater _inflater;
        private ImageView imageStyle;
        private Android.Support.V7.App.AlertDialog builder;
        /// <summary>
        /// Raw items built by CheckForImages, one per thumbnail file, whose SelectedFile points at
        /// the decrypted copy in ".temp". Every rebuild of the displayed items starts from this
        /// list, and DeleteFolder removes entries from it directly.
        /// </summary>
        private List<ImagesFromMemory> list;
        /// <summary>
        /// sampleData holds copies of the displayed items, made on each search keystroke.
        /// filteredDataImages is the subset the adapter shows while searching, and ShowImage
        /// indexes into it instead of LstSelectedImages while search is open. listData is filled
        /// only when the list view is bound.
        /// </summary>
        private List<ImagesFromMemory> listData, sampleData, filteredDataImages;
        /// <summary>
        /// bottom_bar, bottom_barEdit and bottom_barAddFolder are the three bottom bars, and
        /// manageBottomBarVisibility shows one of them at a time. bottombar_outer wraps them and is
        /// hidden while search is open.
        /// </summary>
        private RelativeLayout rel_welcomeLayout, rel_Copy, rel_Delete, rel_Move, rel_Export, bottom_bar, bottom_barEdit, bottom_barAddFolder, bottombar_outer, relNoAlbumFound;
        private LinearLayout lnNoImages;
        private EditText edtSeach;
        private IMenuItem mSearchAction;
        /// <summary>
        /// listCopySource holds every other album offered as a copy or move destination;
        /// filteredDataAlbum is its subset that matches the search text. _gridAlbums_ItemClick
        /// reads the destination by index from whichever of the two the picker is showing.
        /// </summary>
        private List<AlbumsFromMemory> listCopySource, filteredDataAlbum;
        private FrameLayout.LayoutParams frameLayoutParam;
        /// <summary>
        /// Entry of AlbumFragmentImage.instance.tempList for this album. Its lstImagesOfBucket,
        /// keyed by thumbnail path, is kept in step with the files: CheckForImages adds new
        /// thumbnails, DeleteFolder removes deleted ones, and copy and move add to it or take from
        /// it.
        /// </summary>
        private AlbumsFromMemory currentFolderData;
        private Android.OS.Handler handler;
        /// <summary>
        /// Set just before the camera starts. It names the capture file and bounds which gallery
        /// entry is removed afterwards.
        /// </summary>
        private DateTime currCaptureDate;
        /// <summary>
        /// Photo count across all albums, compared with clsGeneralOperation.maxImageCount while the
        /// in-app product is not restored. GetTotalImageCount recomputes it and leaves it unchanged
        /// once the product is restored.
        /// </summary>
        public int totalImageCount;
        #endregion

        #region Public Variables
        /// <summary>
        /// Items bound to the visible adapter, not only the selected ones. In grid mode it also
        /// holds placeholder items with a null SelectedFile that pad each day to full rows, so code
        /// that reads paths from it skips empty SelectedFile values.
        /// </summary>
        public List<ImagesFromMemory> LstSelectedImages;
        /// <summary>
        /// Set in OnCreate to the newest instance. The nested listener classes reach this fragment
        /// through it.
        /// </summary>
        public static FragmentImages instance;
        public static TextView PercentofCompletion;
        public static ProgressBar progressBar;
        /// <summary>
        /// isEditClicked marks selection mode. isCopyClicked and isMoveClicked mark that the album
        /// picker is showing for a copy or a move. Back, Done and the picker callback reset the
        /// last two together.
        /// </summary>
        public bool isEditClicked, isCopyClicked, isMoveClicked, isDeleteClicked;
        /// <summary>
        /// Replaced with a new timer each time CheckForImages shows the delete-after-import banner.
        /// </summary>
        public Java.Util.Timer timer;
        public LinearLayout rel_DelteAfterImport;
        public TextView txtDelAfterImport;
        /// <summary>
        /// Set by the import dialog's stop button and by OnPause, and cleared when a capture
        /// starts.
        /// </summary>
        public bool stopImportingClicked;
        #endregion

        /// <summary>
        /// Set in OnAttach and used for the fragment manager, menu invalidation and every
        /// RunOnUiThread call, so methods that touch it need the fragment to be attached.
        /// </summary>
        protected FragmentActivity mActivity;
        /// <summary>
        /// Stops a second "did you know" dialog from opening while one is on screen; OnViewCreated
        /// and CheckForImages can both ask for it.
        /// </summary>
        private bool isDidYouKnowPopupPresent;

        #region Overridden Methods
        /// <summary>
        /// Runs once per instance, before the view is made. It resets the item lists, marks the
        /// image list as stale so OnCreateView starts a reload, and takes grid or list mode from
        /// the album screen.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Context as Activity;
            instance = this;
            ap = new AppPrefrences(activity);
            // With IfImageListUpdated true, OnCreateView calls FetchImagesAsync. FetchImagesAsync
            // sets it back to false after loading, so later detach/attach cycles rebuild from the
            // cached list instead of reading the disk again.
            HomePageActivity.instance.IfImageListUpdated = true;
            LstSelectedImages = new List<ImagesFromMemory>();
            LstImagePaths = new List<string>();
            LstOriginalImagePaths = new List<string>();
            list = new List<ImagesFromMemory>();
            HasOptionsMenu = true;
            timer = new Java.Util.Timer();            
            // Opens in list mode when the album screen is in list mode; ChangeImageDisplay can
            // flip this later.
            if (AlbumFragmentImage.instance?.IfImageAlbumsInList ?? false)
            {
                IfImagesInList = true;
            }
            // Cached layout params of the drawer layout. The top margin is set to the action bar
            // height while the bar shows and to zero while the delete-after-import banner hides
            // the bar.
            frameLayoutParam = (FrameLayout.LayoutParams)HomePageActivity.instance.mDrawerLayout.LayoutParameters;
            handler = new Android.OS.Handler();
        }

        /// <summary>
        /// Until the user first goes through the add-photo flow (IsGalleryOpened false), the action
        /// bar has no home or up button and shows the gallery title. Afterwards
        /// EnableActionBarAndDrawerLayout shows the album title and unlocks the drawer.
        /// </summary>
        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.ImageFragment);
            base.OnResume();
            float adSizeHeight = Resources.GetDimension(Resource.Dimension.admob_banner_height);
            // CheckInAppInfo runs only on this first-use path, and its IsInAppProductInfoChecked
            // flag stops repeat checks.
            if (!AppPrefrences.IsGalleryOpened)
            {
                CheckInAppInfo();
                HomePageActivity.instance.shouldGoBack = false;                
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(false);
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                HomePageActivity.instance.SetActionBarTitle(Resources.GetString(Resource.String.photo_vault_gallery));
                HomePageActivity.instance.SetTitleFontSize(false);
            }
            else
            {
                EnableActionBarAndDrawerLayout();
            }
            HomePageActivity.instance.objAdsManager.ShowInterstitialAds();
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// The menu is inflated only when the album has items, so edit and search appear only once
        /// photos exist. FetchImagesAsync invalidates the menu after loading, so this runs again
        /// with the new count.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            if (LstSelectedImages != null && LstSelectedImages.Count > 0)
            {
                inflater.Inflate(Resource.Menu.album_photo_tab_menu, menu);
            }
        }

        /// <summary>
        /// Runs after every InvalidateOptionsMenu call. It swaps the search icon and hides the
        /// bottom bars while search is open, titles the edit item "Done" or "Edit" according to
        /// isEditClicked, and hides search during edit. A failed lookup ends the method in the
        /// empty catch.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            try
            {
                base.OnPrepareOptionsMenu(menu);
                mSearchAction = menu.FindItem(Resource.Id.action_search);
                // While searching, the edit item and the bottom bars are hidden, so only the
                // search field is active.
                if (isSearchOpened)
                {
                    IMenuItem mSearchAction = menu.FindItem(Resource.Id.action_search);
                    mSearchAction.SetIcon(Resource.Drawable.ic_search);
                    bottombar_outer.Visibility = ViewStates.Gone;
                    IMenuItem menu_edit = menu.FindItem(Resource.Id.menu_edit);
                    menu_edit.SetVisible(false);
                }
                else
                {
                    menu.FindItem(Resource.Id.action_search).SetIcon(Resource.Drawable.ic_action_search);
                    menu.FindItem(Resource.Id.menu_edit).SetVisible(true);
                    bottombar_outer.Visibility = ViewStates.Visible;
                }

                // During edit, the edit item is hidden whenever the album picker or the no-album
                // panel is on screen. A copy or move is then left with Back or by picking an
                // album.
                if (LstSelectedImages != null && LstSelectedImages.Count > 0)
                {

                    if (isEditClicked)
                    {
                        menu.FindItem(Resource.Id.menu_edit).SetTitle("Done");
                        menu.FindItem(Resource.Id.action_search).SetVisible(false);
                        if (IfImagesInList)
                        {
                            if (relNoAlbumFound.Visibility == ViewStates.Visible || _listImageAlbumForMoveForListview.Visibility == ViewStates.Visible)
                            {
                                menu.FindItem(Resource.Id.menu_edit).SetVisible(false);
                            }
                            else
                            {
                                menu.FindItem(Resource.Id.menu_edit).SetVisible(true);
                            }
                        }
                        else
                        {
                            if (relNoAlbumFound.Visibility == ViewStates.Visible || _listImageAlbumForMove.Visibility == ViewStates.Visible)
                            {
                                menu.FindItem(Resource.Id.menu_edit).SetVisible(false);
                            }
                            else
                            {
                                menu.FindItem(Resource.Id.menu_edit).SetVisible(true);
                            }
                        }

                    }
                    else
                    {
                        menu.FindItem(Resource.Id.menu_edit).SetTitle("Edit");
                        menu.FindItem(Resource.Id.action_search).SetVisible(true);
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Handles the edit and search items. Edit toggles selection mode: entering it clears the
        /// selection and shows the edit bar. Leaving it returns to the main bar, and rebuilds the
        /// fragment views when the picker was open or no other album exists. Returns true when the
        /// item was handled and false if anything throws.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                if (item.ItemId == Resource.Id.menu_edit)
                {
                    // Entering edit mode: nothing is selected yet, so the action icons get the
                    // tint used for an empty selection.
                    if (!isEditClicked)
                    {
                        // Clears the items' selection flags before the adapter's selected indices
                        // are cleared, so both agree that nothing is selected.
                        LstSelectedImages.ForEach(a => a.IsImageSelected = false);
                        rel_Copy.Visibility = rel_Delete.Visibility = ViewStates.Visible;
                        // The int argument is only written to the log; the bar passed in decides
                        // which bar is shown.
                        manageBottomBarVisibility(bottom_barEdit, 228);

                        isEditClicked = true;
                        if (IfImagesInList)
                        {
                            _adapterImageWithList.selectedIndices.Clear();
                            _adapterImageWithList.NotifyDataSetChanged();
                        }
                        else
                        {
                            _AdapterImageWithGrid.selectedIndices.Clear();
                            _AdapterImageWithGrid.NotifyDataSetChanged();
                        }
                        ChangeIconColor("#c7c9cb");
                    }
                    else
                    {
                        // Leaving edit mode through "Done".
                        LstSelectedImages.ForEach(a => a.IsImageSelected = false);
                        manageBottomBarVisibility(bottom_bar, 254);
                        isEditClicked = false;
                        if (IfImagesInList)
                        {
                            _adapterImageWithList.RemoveSelectedIndices();

                            // Detaching and attaching the same fragment recreates its views
                            // through OnCreateView and OnViewCreated. Fields such as
                            // IfImagesInList and list are kept, while the picker and bars are
                            // reset.
                            Android.Support.V4.App.Fragment currentFragment = mActivity.SupportFragmentManager.FindFragmentByTag("ImageFragmentTag");
                            Android.Support.V4.App.FragmentTransaction fragTransaction1 = mActivity.SupportFragmentManager.BeginTransaction();
                            if (isCopyClicked || isMoveClicked)
                            {
                                _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;
                                _RVImagListView.Visibility = ViewStates.Visible;
                                isCopyClicked = false;
                                isMoveClicked = false;

                                fragTransaction1.Detach(currentFragment);
                                fragTransaction1.Attach(currentFragment).Commit();
                            }
                            else
                            {
                                // When other albums exist and no picker is open, refreshing the
                                // adapter is enough; otherwise the fragment views are rebuilt.
                                if (AlbumFragmentImage.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList().Count > 0)
                                {
                                    _adapterImageWithList.NotifyDataSetChanged();
                                }
                                else
                                {
                                    isCopyClicked = false;
                                    isMoveClicked = false;

                                    fragTransaction1.Detach(currentFragment);
                                    fragTransaction1.Attach(currentFragment).Commit();
                                }
                            }
                        }
                        else
                        {
                            _AdapterImageWithGrid.RemoveSelectedIndices();
                            Android.Support.V4.App.Fragment currentFragment = mActivity.SupportFragmentManager.FindFragmentByTag("ImageFragmentTag");
                            Android.Support.V4.App.FragmentTransaction fragTransaction1 = mActivity.SupportFragmentManager.BeginTransaction();
                            if (isCopyClicked || isMoveClicked)
                            {
                                _listImageAlbumForMove.Visibility = ViewStates.Gone;
                                _RVImageGridView.Visibility = ViewStates.Visible;
                                isCopyClicked = false;
                                isMoveClicked = false;
                                fragTransaction1.Detach(currentFragment);
                                fragTransaction1.Attach(currentFragment).Commit();
                            }
                            else
                            {
                                if (AlbumFragmentImage.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList().Count > 0)
                                {
                                    _AdapterImageWithGrid.NotifyDataSetChanged();
                                }
                                else
                                {
                                    isCopyClicked = false;
                                    isMoveClicked = false;

                                    fragTransaction1.Detach(currentFragment);
                                    fragTransaction1.Attach(currentFragment).Commit();
                                }
                            }
                        }
                    }
                    // Makes OnPrepareOptionsMenu run again so the edit title and search visibility
                    // match the new mode.
                    mActivity.InvalidateOptionsMenu();
                    return true;
                }
                if (item.ItemId == Resource.Id.action_search)
                {
                    HandleMenuSearch();
                    return true;
                }
                return base.OnOptionsItemSelected(item);
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Leaving the screen asks any running capture or import to stop and closes an open search,
        /// which undoes its action bar changes. It also drops GalleryFragment's list of imported
        /// items, unless a delete from the device gallery was requested and still needs that list.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            stopImportingClicked = true;
            HomePageActivity.instance.isImportingStopped = true;
            HomePageActivity.instance.shouldGoBack = true;
            if (mSearchAction != null && isSearchOpened)
            {
                HideKeyboard();
                HandleMenuSearch();
            }

            if (GalleryFragment.instance != null && GalleryFragment.instance.actualImportedList != null)
            {
               if (!IsDeleteFromSdCardClicked)
                    GalleryFragment.instance.actualImportedList.Clear();
            }

        }

        /// <summary>
        /// Restores the action bar and top margin the delete-after-import banner may have hidden,
        /// and removes the custom search view from the action bar.
        /// </summary>
        public override void OnDetach()
        {
            HomePageActivity.instance.SupportActionBar.Show();
            // The margin equals the action bar height, so content sits below the bar again.
            frameLayoutParam.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);
            HomePageActivity.instance.mDrawerLayout.RequestLayout();
            rel_DelteAfterImport.Visibility = ViewStates.Gone;
            if (edtSeach != null)
            {
                HideKeyboard();
            }
            Android.Support.V7.App.ActionBar mActionBar = HomePageActivity.instance.SupportActionBar;
            mActionBar.SetDisplayShowCustomEnabled(false);
            mActionBar.SetDisplayShowTitleEnabled(true);
            // A static flag, so it is cleared here rather than left for the next instance.
            isSearchOpened = false;
            base.OnDetach();
            HomePageActivity.recentClosedFragment = ShowAdsLocation.ImageFragment;

        }

        /// <summary>
        /// Builds the grid or list layout according to IfImagesInList, wires the bottom bars and
        /// the delete-after-import banner, and may start a reload or a gallery delete. Detaching
        /// and attaching the fragment runs it again on the same instance.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The reload runs on a worker thread, and this method returns without waiting for it.
            if (HomePageActivity.instance.IfImageListUpdated)
                FetchImagesAsync();
            if (Arguments != null)
            {
                folderName = Arguments.GetString("albumname");
            }
            ((AppCompatActivity)Activity).SupportActionBar.Show();            
            ((HomePageActivity)mActivity).SetActionBarTitle(folderName);
            // Null when the album is missing from the album screen's list; CheckForImages and
            // DeleteFolder use its lstImagesOfBucket.
            currentFolderData = AlbumFragmentImage.instance.tempList.Where(a => a.BucketDisplayName == folderName).FirstOrDefault();

            View v;

            // Grid and list use different layouts, and only the grid layout's edit bar gets the
            // SystemUiVisibilityChange handler.
            if (!IfImagesInList)
            {
                v = inflater.Inflate(Resource.Layout.fragment_images, container, false);
                bottom_barEdit = v.FindViewById<RelativeLayout>(Resource.Id.bottom_barEdit);
                bottom_bar = v.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);
                bottombar_outer = v.FindViewById<RelativeLayout>(Resource.Id.bottombar_outer);
                bottom_barEdit.Visibility = ViewStates.Gone;
                bottom_barEdit.SystemUiVisibilityChange += Bottom_barEdit_SystemUiVisibilityChange;

                imageStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.image_style);
                imageStyle.SetBackgroundResource(Resource.Drawable.grid_icon);
                if (!imageStyle.HasOnClickListeners)
                {
                    imageStyle.Click += ChangeImageDisplay;
                }

            }
            else
            {
                v = inflater.Inflate(Resource.Layout.fragment_images_list, container, false);
                bottom_barEdit = v.FindViewById<RelativeLayout>(Resource.Id.bottom_barEdit);
                bottom_bar = v.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);
                bottom_barEdit.Visibility = ViewStates.Gone;
                bottombar_outer = v.FindViewById<RelativeLayout>(Resource.Id.bottombar_outer);
                imageStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.image_style);
                imageStyle.SetBackgroundResource(Resource.Drawable.list_icon);
                if (!imageStyle.HasOnClickListeners)
                {
                    imageStyle.Click += ChangeImageDisplay;
                }
                ImageView grid_icon = v.FindViewById<ImageView>(Resource.Id.list_icon);
                grid_icon.SetBackgroundResource(Resource.Drawable.list_icon_blue);
            }

            bottom_barAddFolder = v.FindViewById<RelativeLayout>(Resource.Id.bottom_barAddFolder);
            bottom_barAddFolder.Visibility = ViewStates.Gone;
            ImageView imageAddFolder = v.FindViewById<ImageView>(Resource.Id.image_add_folder);
            imageAddFolder.Click += AddFolder_Click;
            relNoAlbumFound = v.FindViewById<RelativeLayout>(Resource.Id.rel_noAlbumFound);

            if (!relNoAlbumFound.HasOnClickListeners)
            {
                relNoAlbumFound.Click += AddFolder_Click;
            }

            rel_DelteAfterImport = v.FindViewById<LinearLayout>(Resource.Id.rel_DelteAfterImport);
            txtDelAfterImport = v.FindViewById<TextView>(Resource.Id.txt_del_after_import);
            Typeface roboto_regular = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            txtDelAfterImport.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
            // When IsTextLarge reports that the text does not fit, the font is made 2 px smaller,
            // once.
            if (IsTextLarge(txtDelAfterImport, txtDelAfterImport.Text))
            {
                txtDelAfterImport.SetTextSize(Android.Util.ComplexUnitType.Px, txtDelAfterImport.TextSize - 2);
            }
            #region Delete After Import Click Conditions
            ImageView imgCloseDel = v.FindViewById<ImageView>(Resource.Id.img_closeDel);
            // Closing the banner restores the action bar and top margin that were removed when it
            // appeared.
            imgCloseDel.Click += delegate
            {
                HomePageActivity.instance.SupportActionBar.Show();
                frameLayoutParam.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);
                HomePageActivity.instance.mDrawerLayout.RequestLayout();
                rel_DelteAfterImport.Visibility = ViewStates.Gone;
            };
            ImageView imgDel = v.FindViewById<ImageView>(Resource.Id.img_del);
            // Marks that a gallery delete is under way, so OnPause keeps GalleryFragment's
            // imported list.
            imgDel.Click += delegate
            {
                IsDeleteFromSdCardClicked = true;
                DelImageFromGallery();
            };
            // With the DelAfterImport preference on, imported originals are deleted from the
            // gallery right away instead of asking through the banner.
            if (GalleryFragment.instance != null && GalleryFragment.instance.actualImportedList != null)
            {
                if (AppPrefrences.DelAfterImport && GalleryFragment.instance.actualImportedList.Count > 0)
                {
                    IsDeleteFromSdCardClicked = true;
                    DelImageFromGallery();
                }
            }
            #endregion

            ImageView addImageButton = bottom_bar.FindViewById<ImageView>(Resource.Id.image_add_photo);
            addImageButton.SetBackgroundResource(Resource.Drawable.add_image_btn);
            if (!addImageButton.HasOnClickListeners)
            {
                addImageButton.Click += OnAddImagesClicked;
            }

            rel_Copy = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_copy);
            if (!rel_Copy.HasOnClickListeners)
            {
                rel_Copy.Click += Rel_Copy_Click;
            }
            rel_Delete = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_delete);
            if (!rel_Delete.HasOnClickListeners)
            {
                rel_Delete.Click += Rel_Delete_Click;
            }
            rel_Move = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_move);
            if (!rel_Move.HasOnClickListeners)
            {
                rel_Move.Click += Rel_Move_Click;
            }
            rel_Export = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_export);
            if (!rel_Export.HasOnClickListeners)
            {
                rel_Export.Click += Rel_Export_Click;
            }
            HomePageActivity.instance.isImportingStopped = false;
            return v;

        }

        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            mActivity = (FragmentActivity)activity;

        }

        /// <summary>
        /// Binds the recycler views for the current mode and the album picker. When there is
        /// nothing to show, it shows the welcome panel or the no-images panel instead. An exception
        /// is caught and leaves the views partly set up.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try
            {
                base.OnViewCreated(view, savedInstanceState);
                lnNoImages = view.FindViewById<LinearLayout>(Resource.Id.rel_noImage);
                rel_welcomeLayout = view.FindViewById<RelativeLayout>(Resource.Id.rel_welcomeLayout);

                if (!lnNoImages.HasOnClickListeners)
                {
                    lnNoImages.Click += OnAddImagesClicked;
                }

                // The picker's listener ignores every callback except ShowImage, which forwards
                // the tapped album to _gridAlbums_ItemClick.
                IListener imageAlbumRecyclerActivityListner = new ImageAlbumRecyclerActivityListner();

                _listAlbumForMoveAdapter = new ImageAlbumWithListAdapter(activity, imageAlbumRecyclerActivityListner, AlbumFragmentImage.instance.tempList);
                if (!IfImagesInList)
                {
                    _RVImageGridView = view.FindViewById<DragSelectRecyclerView>(Resource.Id.recyclerview_fragment_images);
                    _listImageAlbumForMove = view.FindViewById<RecyclerView>(Resource.Id.recyclerview_fragment_images_albumsList);
                    RecyclerView.LayoutManager listLayoutManager = new LinearLayoutManager(activity);
                    _listImageAlbumForMove.SetLayoutManager(listLayoutManager);
                    _listImageAlbumForMove.SetAdapter(_listAlbumForMoveAdapter);
                    RecyclerView.LayoutManager mLayoutManager;
                    // The column count must match spanCount in SelectedAlbumPhotos, which pads
                    // each day to a multiple of the same count. It is 5 when
                    // HomePageActivity.isNexus9 is set and 4 otherwise.
                    if (HomePageActivity.isNexus9)
                    {
                        mLayoutManager = new GridLayoutManager(activity, 5);
                    }
                    else
                    {
                        mLayoutManager = new GridLayoutManager(activity, 4);
                    }
                    _RVImageGridView.SetLayoutManager(mLayoutManager);
                    // The grid is built here only when no reload is pending, which is the case
                    // after a detach/attach. On first creation, CheckForImages binds the grid once
                    // loading ends with photos.
                    if (!HomePageActivity.instance.IfImageListUpdated)
                    {
                        LstSelectedImages = SelectedAlbumPhotos(list);

                        if (_AdapterImageWithGrid == null)
                            _AdapterImageWithGrid = new ImageWithGridAdapter(activity, new ImageRecyclerActivityListner(), LstSelectedImages);

                        _AdapterImageWithGrid.AddAll(LstSelectedImages);
                        _RVImageGridView.SetAdapter(_AdapterImageWithGrid);
                    }
                }
                else
                {
                    // List mode is always bound here from the cached list; CheckForImages replaces
                    // the items when loading ends.
                    _RVImagListView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview_list_fragment_images);
                    _listImageAlbumForMoveForListview = view.FindViewById<RecyclerView>(Resource.Id.recyclerview_listview_fragment_images_albumsList);
                    lnNoImages = view.FindViewById<LinearLayout>(Resource.Id.rel_noImage);
                    RecyclerView.LayoutManager listLayoutManager = new LinearLayoutManager(activity);
                    _listImageAlbumForMoveForListview.SetLayoutManager(listLayoutManager);
                    _listImageAlbumForMoveForListview.SetAdapter(_listAlbumForMoveAdapter);
                    RecyclerView.LayoutManager mLayoutMnager = new LinearLayoutManager(activity);
                    _RVImagListView.SetLayoutManager(mLayoutMnager);
                    listData = SelectedAlbumPhotos(list);
                    IListener imageRecyclerActivityListner = new ImageRecyclerActivityListner();
                    _adapterImageWithList = new ImageWithListAdapter(activity, imageRecyclerActivityListner, listData);
                    _RVImagListView.SetAdapter(_adapterImageWithList);
                }

                // LstSelectedImages may still be empty here while the first load runs, so the
                // empty panels may show until CheckForImages updates them.
                if (LstSelectedImages.Count > 0)
                {
                    imageStyle.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Once the add-photo dialog has been opened (IsGetStaretedCameraClicked), an
                    // empty album shows the plain no-images panel. Before that, the grid shows the
                    // welcome panel and the hint dialog.
                    if (AppPrefrences.IsGetStaretedCameraClicked)
                    {
                        lnNoImages.Visibility = ViewStates.Visible;
                        if (!IfImagesInList)
                        {
                            rel_welcomeLayout.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        lnNoImages.Visibility = ViewStates.Gone;
                        if (!IfImagesInList)
                        {
                            showDidYouKnowPopup();
                            rel_welcomeLayout.Visibility = ViewStates.Visible;
                        }
                    }
                    if (!IfImagesInList)
                    {
                        _RVImageGridView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        _RVImagListView.Visibility = ViewStates.Gone;
                    }
                }
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Shows the full-screen "did you know" dialog until its button is pressed once; that
        /// stores IsDidYouKnowContinueClicked so the dialog does not show again. Errors while
        /// building it are ignored.
        /// </summary>
        private void showDidYouKnowPopup()
        {
            try
            {
                // Touching outside does not close it, so the button is the only path that resets
                // isDidYouKnowPopupPresent.
                if(!isDidYouKnowPopupPresent && !AppPrefrences.IsDidYouKnowContinueClicked)
                { 
                    _inflater = (Android.Views.LayoutInflater)activity.GetSystemService(Android.Content.Context.LayoutInflaterService);
                    View promptsView = _inflater.Inflate(Resource.Layout.dialog_did_you_know, null);
                    Android.Support.V7.App.AlertDialog builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
                    builder.SetView(promptsView);
                    builder.SetCanceledOnTouchOutside(false);

                    Button button = promptsView.FindViewById<Button>(Resource.Id.ok);
                    button.Click += delegate
                    {
                        isDidYouKnowPopupPresent = false;
                        AppPrefrences.IsDidYouKnowContinueClicked = true;
                        builder.Dismiss();
                    };
                    builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    builder.Window.SetLayout(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);
                    builder.Show();
                    isDidYouKnowPopupPresent = true;
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Only successful results are handled. SaveCapturedImage acts only on request code 100,
        /// the code CapturePhotoClicked uses for the camera intent, and it receives 100 as the
        /// result code, which it does not read.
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

        /// <summary>
        /// Handles Back in steps: an open album picker returns to edit mode, edit mode returns to
        /// normal, and an open search closes; each of these returns true. Otherwise a "Loading..."
        /// dialog is shown and false is returned, so this fragment leaves the press unhandled.
        /// </summary>
        public override bool OnBackPressed
        {
            get
            {
                if (isEditClicked)
                {
                    // Leaving the picker keeps the selection and the edit bar, and restores the
                    // album title that copy or move had replaced.
                    if (isCopyClicked || isMoveClicked)
                    {
                        if (IfImagesInList)
                        {
                            _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;
                            _RVImagListView.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            try
                            {
                                _listImageAlbumForMove.Visibility = ViewStates.Gone;
                                _RVImageGridView.Visibility = ViewStates.Visible;
                            }
                            catch (System.Exception) { }
                        }
                        manageBottomBarVisibility(bottom_barEdit, 652);
                        relNoAlbumFound.Visibility = ViewStates.Gone;

                        HomePageActivity.instance.SetActionBarTitle(folderName);

                        isCopyClicked = isMoveClicked = false;
                        ChangeIconColor("#616469");

                        if (IfImagesInList)
                        {
                            _adapterImageWithList.NotifyDataSetChanged();
                        }
                        else
                        {
                            _AdapterImageWithGrid.NotifyDataSetChanged();
                        }
                        mActivity.InvalidateOptionsMenu();
                        return true;

                    }
                    // Leaving edit mode clears the item flags and the adapter indices together, so
                    // no photo stays marked.
                    LstSelectedImages.ForEach(a => a.IsImageSelected = false);
                    isEditClicked = false;
                    manageBottomBarVisibility(bottom_bar, 675);
                    if (IfImagesInList)
                    {
                        _adapterImageWithList.RemoveSelectedIndices();
                        _adapterImageWithList.NotifyDataSetChanged();
                    }
                    else
                    {
                        _AdapterImageWithGrid.RemoveSelectedIndices();
                        _AdapterImageWithGrid.NotifyDataSetChanged();
                    }
                    mActivity.InvalidateOptionsMenu();
                    return true;
                }
                // Search is checked after edit, so in edit mode with search open, Back leaves edit
                // mode first.
                if (isSearchOpened)
                {
                    HandleMenuSearch();
                    return true;
                }

                // Shown before false is returned for the host to handle.
                CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
                return false;
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Hides the keyboard attached to the search field; it does nothing until search has been
        /// opened once.
        /// </summary>
        private void HideKeyboard()
        {
            try
            {

                if (edtSeach != null)
                {
                    InputMethodManager inputMethodManager = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
                }
            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// Toggles search according to isSearchOpened. Closing restores the home and up buttons,
        /// unlocks the drawer, shows the bottom bars, gives the recycler a bottom margin equal to
        /// the action bar height, and rebinds all items. Opening does the opposite: it puts a
        /// custom search field in the action bar and shows the keyboard. Both paths end by
        /// invalidating the menu.
        /// </summary>
        private void HandleMenuSearch()
        {
            Android.Support.V7.App.ActionBar mActionBar = HomePageActivity.instance.SupportActionBar;
            // Closing: the search text is dropped and the full item set is shown again.
            if (isSearchOpened)
            {
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(true);
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeUnlocked);
                bottombar_outer.Visibility = ViewStates.Visible;
                if (IfImagesInList)
                {
                    // Restores the bottom margin, equal to the action bar height, that opening
                    // search set to zero.
                    RelativeLayout.LayoutParams setMargins = (RelativeLayout.LayoutParams)_RVImagListView.LayoutParameters;
                    setMargins.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _RVImagListView.RequestLayout();
                }
                else
                {
                    RelativeLayout.LayoutParams setMargins = (RelativeLayout.LayoutParams)_RVImageGridView.LayoutParameters;
                    setMargins.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _RVImageGridView.RequestLayout();
                }
                HideKeyboard();

                mActionBar.SetDisplayShowCustomEnabled(false);
                mActionBar.SetDisplayShowTitleEnabled(true);
                HomePageActivity.instance.SetActionBarTitle(folderName);
                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_action_search));
                isSearchOpened = false;
                isFilteredDataEmpty = false;
                // In list mode, items with an empty SelectedFile are removed before rebinding. In
                // grid mode the placeholders stay, so the day rows stay aligned.
                if (IfImagesInList)
                {
                    List<ImagesFromMemory> tempList = new List<ImagesFromMemory>(LstSelectedImages);
                    tempList.RemoveAll(a => string.IsNullOrEmpty(a.SelectedFile));
                    _adapterImageWithList.AddAll(tempList);
                }
                else
                {
                    _AdapterImageWithGrid.AddAll(LstSelectedImages);
                }
            }
            else
            {
                // Opening: the drawer is locked closed and the bottom bars are hidden while
                // typing.
                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(false);
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
                bottombar_outer.Visibility = ViewStates.Gone;

                if (IfImagesInList)
                {
                    RelativeLayout.LayoutParams setMargins = (RelativeLayout.LayoutParams)_RVImagListView.LayoutParameters;
                    setMargins.SetMargins(0, 0, 0, 0);
                    _RVImagListView.RequestLayout();
                }
                else
                {
                    RelativeLayout.LayoutParams setMargins = (RelativeLayout.LayoutParams)_RVImageGridView.LayoutParameters;
                    setMargins.SetMargins(0, 0, 0, 0);
                    _RVImageGridView.RequestLayout();
                }

                // The title is hidden and the album_second_search_layout view takes its place in
                // the action bar.
                mActionBar.SetDisplayShowTitleEnabled(false);
                HomePageActivity.instance.SetActionBarTitle(string.Empty);
                mActionBar.SetDisplayShowCustomEnabled(true);
                mActionBar.SetCustomView(Resource.Layout.album_second_search_layout);
                edtSeach = (EditText)mActionBar.CustomView.FindViewById(Resource.Id.edtSeach);
                edtSeach.SetTextColor(Color.White);
                edtSeach.SetHintTextColor(Android.Graphics.Color.ParseColor("#6894ec"));
                // The field is looked up again on each open, and TextChanged is subscribed on the
                // view the action bar returns.
                edtSeach.TextChanged += EdtSeach_TextChanged;
                edtSeach.EditorAction += (object sender, TextView.EditorActionEventArgs e) =>
                {
                    InputMethodManager inputMethodManager = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
                };

                edtSeach.RequestFocus();
                InputMethodManager inputMethodManager1 = (InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                inputMethodManager1.ShowSoftInput(edtSeach, ShowFlags.Implicit);
                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_action_search));
                isSearchOpened = true;
            }
            mActivity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// Filters on every keystroke. With the album picker open it filters destination albums by
        /// name; otherwise it filters photos by file name. Both ignore case and match substrings,
        /// so "ab" matches an album named "Tab" and a file "abc.jpg".
        /// </summary>
        private void EdtSeach_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Works on copies of the displayed items, so the filtered list shown by the adapter is
            // separate from LstSelectedImages.
            sampleData = new List<ImagesFromMemory>();
            sampleData.AddRange(LstSelectedImages.Select(t => t.Copy()));
            if (isCopyClicked || isMoveClicked)
            {
                // The result is kept in filteredDataAlbum, which _gridAlbums_ItemClick uses to
                // find the destination while search is open.
                filteredDataAlbum = listCopySource.Where(a => a.BucketDisplayName.ToLower().Contains(e.Text.ToString().ToLower())).ToList();
                _listAlbumForMoveAdapter.AddAll(filteredDataAlbum);
            }
            else
            {
                // Placeholders have no file and are skipped, so grid results have no day padding.
                filteredDataImages = sampleData.Where(d => !string.IsNullOrEmpty(d.SelectedFile) && System.IO.Path.GetFileName(d.SelectedFile).ToLower().Contains(e.Text.ToString().ToLower())).ToList();
                // The toast shows once per run of empty results. If "x" has no match it shows,
                // "xy" adds nothing more, and the flag clears as soon as a later text matches
                // again.
                if (filteredDataImages.Count == 0 && !isFilteredDataEmpty)
                {
                    isFilteredDataEmpty = true;
                    Toast toast_noItemFound = Toast.MakeText(activity, "No items found.", ToastLength.Short);
                    toast_noItemFound.SetGravity(GravityFlags.Top | GravityFlags.CenterHorizontal, 0, HomePageActivity.instance.SupportActionBar.Height);
                    toast_noItemFound.Show();
                }
                else if (filteredDataImages.Count > 0)
                {
                    isFilteredDataEmpty = false;
                }
                if (IfImagesInList)
                {
                    _adapterImageWithList.AddAll(filteredDataImages);
                }
                else
                {
                    _AdapterImageWithGrid.AddAll(filteredDataImages);
                }
            }
        }

        /// <summary>
        /// Reports whether newText is wider than the view's natural measured width. On tablets the
        /// text must be strictly wider; on phones equal width also counts.
        /// </summary>
        private bool IsTextLarge(TextView text, string newText)
        {
            // A measure spec of 0 means unspecified, so MeasuredWidth becomes the width the view
            // wants with no parent limit.
            text.Measure(0, 0);
            float textWidth = text.Paint.MeasureText(newText);
            if (MainActivity.IsTablet)
                return textWidth > text.MeasuredWidth;
            else
                return textWidth >= text.MeasuredWidth;
        }

        /// <summary>
        /// Deletes the just-imported photos from the device gallery through
        /// GalleryFragment.DeleteImage on a worker thread, shows how many were deleted, and hides
        /// the banner. The method is async void, so callers continue before the delete ends.
        /// </summary>
        private async void DelImageFromGallery()
        {
            if (GalleryFragment.instance != null)
            {
                HomePageActivity.instance.SupportActionBar.Show();
                frameLayoutParam.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);
                HomePageActivity.instance.mDrawerLayout.RequestLayout();
                CustomProgressDialog.ShowProgressDialog(activity, "", "Deleteing...", false);
                int res = 0;
                // The banner is hidden only after this await, once the delete has finished.
                await Task.Run(() =>
                {
                    res = GalleryFragment.instance.DeleteImage();
                    clsGeneralOperation.printErrorLog("============= no of deleted files " + res, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "DelImageFromGallery", 931);

                    if (res > 0)
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            // res is the count from DeleteImage: 1 gives "1 Photo Deleted From
                            // Gallery" and 4 gives "4 Photos Deleted From Gallery". With 0, no
                            // toast shows.
                            if (res == 1)
                            {
                                Toast toast_delteAfterImport = Toast.MakeText(activity, "1 Photo Deleted From Gallery", ToastLength.Short);
                                toast_delteAfterImport.Show();
                            }
                            else if (res > 1)
                            {
                                Toast toast_delteAfterImport = Toast.MakeText(activity, res + " Photos Deleted From Gallery", ToastLength.Short);
                                toast_delteAfterImport.Show();
                            }
                            else
                            {
                                Toast toast_delteAfterImport = Toast.MakeText(activity, "Could not delete files", ToastLength.Short);
                                toast_delteAfterImport.Show();
                            }
                        });
                    }

                    if (!AppPrefrences.IsDeleting)
                    {
                        CustomProgressDialog.RemoveProgressDialog();
                    }
                });
            }
            // Runs on the UI thread after the await, and also runs when GalleryFragment.instance
            // is null.
            rel_DelteAfterImport.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Counts every photo in the vault while the product is not restored: this album's count
        /// from LstImagePaths plus the number of entries in each other album's "thumb" folder. With
        /// 12 photos here and two other albums of 5 and 3 thumbnails, totalImageCount becomes 20.
        /// </summary>
        public void GetTotalImageCount()
        {

            if (!AppPrefrences.IsInAppProductRestored && AlbumFragmentImage.instance.tempList != null)
            {
                // Uses LstImagePaths, so this must run after SelectedAlbumPhotos has rebuilt it.
                totalImageCount = LstImagePaths.Count;
                string rootDir = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.imagesRootDirName);
                // The albums come from the album screen's list, not from the disk, so a folder
                // with no entry there is not counted.
                var dirs = AlbumFragmentImage.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList();
                foreach (var dir in dirs)
                {
                    string path = System.IO.Path.Combine(rootDir, dir.BucketDisplayName);
                    string pathThumb = System.IO.Path.Combine(path, "thumb");
                    Java.IO.File folder = new File(pathThumb);
                    if (folder != null)
                    {
                        // ListFiles returns null when the folder does not exist, so a missing
                        // album adds nothing.
                        File[] list = folder.ListFiles();
                        if (list != null)
                        {
                            var items = Directory.EnumerateFiles(pathThumb, "*", System.IO.SearchOption.TopDirectoryOnly).ToList();
                            totalImageCount = totalImageCount + items.Count;
                        }
                    }
                }
            }
        }
        #endregion

        #region Event Callbacks
        /// <summary>
        /// Opens the new-album dialog from the add-folder image and the no-album panel. The name is
        /// cut to 25 characters while typing. Save creates the folder under the images root only
        /// when no existing folder has the same name ignoring case and the name holds only letters,
        /// digits and spaces. The new album then shows in the destination picker and is added to
        /// the album screen's list.
        /// </summary>
        private void AddFolder_Click(object sender, EventArgs e)
        {
            if (!clsGeneralOperation.IsLowStorageSpace)
            {
                // isPopupDisplayed stops a second dialog. Cancel, a cancel by Back, and any Save
                // that reaches its end reset it.
                if (!isPopupDisplayed)
                {
                    _inflater = (Android.Views.LayoutInflater)activity.GetSystemService(Android.Content.Context.LayoutInflaterService);
                    View promptsView = _inflater.Inflate(Resource.Layout.dialog_add_new_folder, null);
                    builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
                    builder.SetView(promptsView);
                    builder.SetCanceledOnTouchOutside(false);
                    builder.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
                    Button btnSave = (Button)promptsView.FindViewById(Resource.Id.save);
                    Button btnCancel = (Button)promptsView.FindViewById(Resource.Id.cancel);
                    EditText editText = (EditText)promptsView.FindViewById(Resource.Id.output);
                    isPopupDisplayed = true;
                    ImageView imgclose = promptsView.FindViewById<ImageView>(Resource.Id.imgclose);
                    imgclose.SetBackgroundResource(Resource.Drawable.yellow_folder_create);
                    builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    builder.Window.SetLayout(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);
                    // Cancelling with Back also clears the items' selection flags.
                    builder.CancelEvent += (object s, EventArgs ev) =>
                    {
                        isPopupDisplayed = false;
                        LstSelectedImages.ForEach(a => a.IsImageSelected = false);
                    };
                    btnSave.Background.Mutate().SetColorFilter(Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                    btnSave.SoundEffectsEnabled = false;
                    #region Edit Text Change Conditions

                    // Only the save button's tint and click sound follow the text; Save checks the
                    // name again.
                    editText.TextChanged += delegate (object s, TextChangedEventArgs ev)
                    {
                        try
                        {
                            // Assigning Text raises TextChanged again, so a longer paste is
                            // trimmed one character per call until 25 remain.
                            if (editText.Text.Length > 25)
                            {
                                editText.Text = editText.Text.Remove(editText.Text.Length - 1);
                                editText.SetSelection(25);
                            }
                            // A field holding only spaces is emptied, so a name cannot begin with
                            // whitespace.
                            if (editText.Text.Length > 0 && string.IsNullOrWhiteSpace(editText.Text) && string.IsNullOrWhiteSpace(ev.Text.ToString()))
                            {
                                editText.Text = string.Empty;
                            }
                            if (!string.IsNullOrWhiteSpace(editText.Text))
                            {
                                btnSave.SoundEffectsEnabled = true;
                                btnSave.Background.Mutate().SetColorFilter(Color.ParseColor("#42b72a"), PorterDuff.Mode.SrcIn);
                            }
                            else
                            {
                                btnSave.SoundEffectsEnabled = false;
                                btnSave.Background.Mutate().SetColorFilter(Color.ParseColor("#a1db94"), PorterDuff.Mode.SrcIn);
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }

                    };

                    #endregion


                    // An empty field only resets isPopupDisplayed, and the dialog stays open.
                    btnSave.Click += delegate
                    {
                        if (!string.IsNullOrEmpty(editText.Text))
                        {
                            var dataDir = HomePageActivity.instance.RootPath;
                            string albumpath = string.Empty;
                            string imagespath = System.IO.Path.Combine(dataDir, clsGeneralOperation.imagesRootDirName);
                            DirectoryInfo online = new DirectoryInfo(imagespath);
                            // Existing folder names are lowercased and compared with the trimmed,
                            // lowercased input, so "Trip" and " trip " both clash with a folder
                            // named "TRIP".
                            DirectoryInfo matchingDirOnline = online.EnumerateDirectories()
                                .Where(n => n.Name.ToLower() == editText.Text.Trim().ToLower())
                                .FirstOrDefault();
                            if (matchingDirOnline == null)
                            {
                                if (editText.Text.Length > 25)
                                {
                                    Toast.MakeText(activity, "only 25 characters allowed.", ToastLength.Short).Show();
                                    return;
                                }
                                // Any character other than an ASCII letter, digit or whitespace
                                // fails the check: "Trip 2" passes, "Trip-2" is rejected.
                                if (System.Text.RegularExpressions.Regex.IsMatch(editText.Text, "[^A-Za-z0-9\\s]"))
                                {
                                    Toast.MakeText(activity, "No special characters allowed.", ToastLength.Short).Show();
                                    return;
                                }
                                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(imagespath, editText.Text.Trim()));
                                Java.IO.File imageDir = new Java.IO.File(imagespath);
                                Java.IO.File[] files = imageDir.ListFiles();
                                // The new album's name is taken from the most recently modified
                                // entry in the images root, not from the typed text.
                                AlbumsFromMemory obj1 = new AlbumsFromMemory()
                                {
                                    BucketDisplayName = files.ToList().OrderByDescending(o => o.LastModified()).Select(p => p.Name).FirstOrDefault(),
                                    IsImageAlbumSelected = false,
                                    lstImagesOfBucket = new List<ImagesFromMemory>()
                                };
                                // listCopySource gains the new album and the picker adapter is
                                // rebuilt over it, so the new album can be picked right away as
                                // the copy or move target.
                                listCopySource.Add(obj1);
                                _AdapterImageAlbumWithGrid = new ImageAlbumWithGridAdapter(activity);
                                IListener imageAlbumRecyclerActivityListner = new ImageAlbumRecyclerActivityListner();
                                _listAlbumForMoveAdapter = new ImageAlbumWithListAdapter(activity, imageAlbumRecyclerActivityListner, listCopySource);

                                if (IfImagesInList)
                                {
                                    _RVImagListView.Visibility = ViewStates.Gone;
                                    relNoAlbumFound.Visibility = ViewStates.Gone;
                                    _listImageAlbumForMoveForListview.Visibility = ViewStates.Visible;
                                    _listImageAlbumForMoveForListview.SetAdapter(_listAlbumForMoveAdapter);
                                }
                                else
                                {
                                    _RVImageGridView.Visibility = ViewStates.Gone;
                                    relNoAlbumFound.Visibility = ViewStates.Gone;
                                    _listImageAlbumForMove.Visibility = ViewStates.Visible;
                                    _listImageAlbumForMove.SetAdapter(_listAlbumForMoveAdapter);
                                }

                                _AdapterImageAlbumWithGrid.AddAll(listCopySource);
                                // Added to the album screen's shared list, so later copies and
                                // moves also offer it.
                                AlbumFragmentImage.instance.tempList.Add(obj1);
                                builder.Dismiss();
                            }
                            else
                            {
                                Toast.MakeText(activity, "Folder already exists.", ToastLength.Long).Show();
                            }
                        }
                        // The early returns for a too-long or invalid name skip this, leaving the
                        // dialog open with isPopupDisplayed still set.
                        isPopupDisplayed = false;
                    };
                    btnCancel.Click += (a, b) =>
                    {
                        builder.Dismiss();
                        isPopupDisplayed = false;
                    };
                    builder.Show();
                }
                return;
            }
            else
            {
                Toast.MakeText(mActivity, mActivity.GetString(Resource.String.lowstorage), ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Copies the selected photos to the public Pictures folder under
        /// clsGeneralOperation.exportDirectoryName, using EditFunctions.ExportToGallery on a worker
        /// thread, and reports how many were exported. An empty selection does nothing, and any
        /// error only removes the progress dialog.
        /// </summary>
        private async void Rel_Export_Click(object sender, EventArgs e)
        {
            try
            {
                var selectedFiles = GetSelectedImagesPath();
                if (selectedFiles.Count > 0)
                {
                    if (!clsGeneralOperation.IsLowStorageSpace)
                    {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Exporting...", false);
                        // The export folder is created, if missing, before the worker starts.
                        string destPath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).Path;
                        string sourcePath = HomePageActivity.instance.RootPathImagesFolder;
                        destPath = System.IO.Path.Combine(destPath, clsGeneralOperation.exportDirectoryName);
                        DirectoryInfo directory = new DirectoryInfo(destPath);
                        if (!(directory.Exists))
                        {
                            System.IO.Directory.CreateDirectory(destPath);
                        }
                        int numOfFileExported = 0;
                        // Runs off the UI thread; the count comes back through the captured local
                        // after the await.
                        await Task.Run(() =>
                        {
                            EditFunctions editFunctions = new EditFunctions(activity);
                            numOfFileExported = editFunctions.ExportToGallery(selectedFiles, sourcePath, destPath);
                        });
                        CustomProgressDialog.RemoveProgressDialog();
                        if (numOfFileExported > 0)
                        {
                            if (numOfFileExported == 1)
                            {
                                Toast toast_export = Toast.MakeText(activity, "1 Photo Exported To Gallery", ToastLength.Short);
                                toast_export.Show();

                            }
                            else
                            {
                                Toast toast_export = Toast.MakeText(activity, numOfFileExported + " Photos Exported To Gallery", ToastLength.Short);
                                toast_export.Show();
                            }
                        }
                    }
                    else
                    {
                        Toast.MakeText(mActivity, mActivity.GetString(Resource.String.lowstorage), ToastLength.Short).Show();
                    }
                }
            }
            catch (System.Exception)
            {
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Switches edit mode to the album picker for a move. It sets the title by photo count,
        /// shows the add-folder bar, and lists every other album, or shows the no-album panel when
        /// there is none. The move itself runs in _gridAlbums_ItemClick once an album is tapped.
        /// </summary>
        private async void Rel_Move_Click(object sender, EventArgs e)
        {
            // A second tap while the picker is already open for a move is ignored.
            if (isMoveClicked) return;
            // Search is closed first, so the picker starts from the full album list and
            // filteredDataAlbum is not left in use.
            if (isSearchOpened)
            {
                HandleMenuSearch();
            }

            List<string> listSelectedFileToCopy = GetSelectedImagesPath();
            // The destinations are every album in the shared list except this one.
            List<AlbumsFromMemory> filteredListForMove = AlbumFragmentImage.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList();
            if (listCopySource == null)
            {
                listCopySource = new List<AlbumsFromMemory>();
            }
            else
            {
                listCopySource.Clear();
            }
            if (listSelectedFileToCopy.Count > 0)
            {
                if (listSelectedFileToCopy.Count == 1)
                {
                    HomePageActivity.instance.SetActionBarTitle("Move Photo");
                }
                else if (listSelectedFileToCopy.Count > 1)
                {
                    HomePageActivity.instance.SetActionBarTitle("Move Photos");
                }

                manageBottomBarVisibility(bottom_barAddFolder, 1189);

                isMoveClicked = true;
                ChangeIconColor("#c7c9cb");
                if (IfImagesInList)
                {
                    // With no other album, only the no-album panel shows; tapping it opens
                    // AddFolder_Click.
                    if (filteredListForMove.Count == 0)
                    {
                        relNoAlbumFound.Visibility = ViewStates.Visible;
                        _RVImagListView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        listCopySource.AddRange(filteredListForMove);
                        _RVImagListView.Visibility = ViewStates.Gone;
                        _listImageAlbumForMoveForListview.Visibility = ViewStates.Visible;
                        _listAlbumForMoveAdapter.AddAll(listCopySource);
                    }
                }
                else
                {
                    if (filteredListForMove.Count == 0)
                    {
                        relNoAlbumFound.Visibility = ViewStates.Visible;
                        _RVImageGridView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        listCopySource.AddRange(filteredListForMove);
                        _RVImageGridView.Visibility = ViewStates.Gone;
                        _listImageAlbumForMove.Visibility = ViewStates.Visible;
                        _listAlbumForMoveAdapter.AddAll(listCopySource);
                    }
                }
                mActivity.InvalidateOptionsMenu();
            }
        }

        /// <summary>
        /// Same flow as Rel_Move_Click but for a copy, and refused with a toast when storage is
        /// low. The photo limit is checked later, when the destination album is tapped.
        /// </summary>
        private void Rel_Copy_Click(object sender, EventArgs e)
        {
            if (isCopyClicked) return;
            if (isSearchOpened)
            {
                HandleMenuSearch();
            }

            var selectedFiles = GetSelectedImagesPath();
            if (selectedFiles.Count > 0)
            {
                // isCopyClicked is set only once storage is known to be enough, so a refused copy
                // leaves edit mode as it was.
                if (!clsGeneralOperation.IsLowStorageSpace)
                {
                    isCopyClicked = true;
                    ChangeIconColor("#c7c9cb");
                    List<AlbumsFromMemory> filteredListForCopy = AlbumFragmentImage.instance.tempList.Where(a => a.BucketDisplayName != folderName).ToList();
                    if (selectedFiles.Count == 1)
                    {
                        HomePageActivity.instance.SetActionBarTitle("Copy Photo");
                    }
                    else if (selectedFiles.Count > 1)
                    {
                        HomePageActivity.instance.SetActionBarTitle("Copy Photos");
                    }

                    manageBottomBarVisibility(bottom_barAddFolder, 1266);
                    if (listCopySource == null)
                    {
                        listCopySource = new List<AlbumsFromMemory>();
                    }
                    else
                    {
                        listCopySource.Clear();
                    }

                    if (IfImagesInList)
                    {
                        if (filteredListForCopy.Count == 0)
                        {
                            relNoAlbumFound.Visibility = ViewStates.Visible;
                            _RVImagListView.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            listCopySource.AddRange(filteredListForCopy);

                            _RVImagListView.Visibility = ViewStates.Gone;
                            _listImageAlbumForMoveForListview.Visibility = ViewStates.Visible;
                            _listAlbumForMoveAdapter.AddAll(listCopySource);
                        }
                    }
                    else
                    {
                        if (filteredListForCopy.Count == 0)
                        {
                            relNoAlbumFound.Visibility = ViewStates.Visible;
                            _RVImageGridView.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            listCopySource.AddRange(filteredListForCopy);
                            _RVImageGridView.Visibility = ViewStates.Gone;
                            _listImageAlbumForMove.Visibility = ViewStates.Visible;
                            _listAlbumForMoveAdapter.AddAll(listCopySource);
                        }
                    }
                    mActivity.InvalidateOptionsMenu();
                }
                else
                {
                    Toast.MakeText(mActivity, mActivity.GetString(Resource.String.lowstorage), ToastLength.Short).Show();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before DeleteFolder removes the selection. It reuses the
        /// new-folder dialog layout with the text field hidden and the buttons relabelled. With
        /// nothing selected, the dialog is built but not shown.
        /// </summary>
        private void Rel_Delete_Click(object sender, EventArgs e)
        {
            var selectedFiles = GetSelectedImagesPath();
            _inflater = (Android.Views.LayoutInflater)activity.GetSystemService(Android.Content.Context.LayoutInflaterService);
            View promptsView = _inflater.Inflate(Resource.Layout.dialog_add_new_folder, null);
            Android.Support.V7.App.AlertDialog builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
            builder.SetView(promptsView);
            builder.SetCanceledOnTouchOutside(false);
            TextView textView = promptsView.FindViewById<TextView>(Resource.Id.text);
            Button button = promptsView.FindViewById<Button>(Resource.Id.save);
            Button button1 = promptsView.FindViewById<Button>(Resource.Id.cancel);
            EditText editText = promptsView.FindViewById<EditText>(Resource.Id.output);
            ImageView imgclose = promptsView.FindViewById<ImageView>(Resource.Id.imgclose);
            builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            builder.Window.SetLayout(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);
            // The prompt reads "Delete This Photo?" for one photo and "Delete 3 Photos?" for
            // three.
            editText.Visibility = ViewStates.Gone;

            if (selectedFiles.Count == 1)
            {
                textView.Text = "Delete This Photo?";
            }
            else
            {
                textView.Text = "Delete " + selectedFiles.Count + " Photos?";
            }
            button.Text = "Delete";
            button1.Text = "Cancel";
            imgclose.SetBackgroundResource(Resource.Drawable.delete_box_icon);
            button1.Click += (a, b) =>
            {
                builder.Dismiss();
            };

            button.Click += (a, b) =>
            {
                DeleteFolder(selectedFiles);
                ChangeIconColor("#c7c9cb");
                builder.Dismiss();
            };
            Typeface roboto_regular = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            textView.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
            button.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
            button1.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
            // Built on every tap, but shown only when something is selected.
            if (selectedFiles.Count > 0)
            {
                builder.Show();
            }
        }

        /// <summary>
        /// Deletes each selected photo: first the decrypted copy at the given path, then the files
        /// of the same name in "original" and "thumb". It removes the photo from currentFolderData
        /// and list, rebuilds the view and recomputes totalImageCount. When the album ends up
        /// empty, the fragment views are rebuilt with a reload.
        /// </summary>
        private void DeleteFolder(List<string> fileNames)
        {
            string path = HomePageActivity.instance.RootPathImagesFolder;
            Java.IO.File ordir = new Java.IO.File(System.IO.Path.Combine(path, "original"));
            Java.IO.File[] orfiles = ordir.ListFiles();
            Java.IO.File thumbdir = new Java.IO.File(System.IO.Path.Combine(path, "thumb"));
            Java.IO.File[] files = thumbdir.ListFiles();
            for (int i = 0; i < fileNames.Count; i++)
            {
                // The files in ".temp", "original" and "thumb" share one file name, and that name
                // ties a displayed item to its stored files.
                string name = System.IO.Path.GetFileName(fileNames[i]);
                if (System.IO.File.Exists(fileNames[i]))
                {
                    System.IO.File.Delete(fileNames[i]);
                }

                // FirstOrDefault returns null when no original has that name, and
                // File.Exists(null) is false, so nothing is deleted then.
                string orPath = orfiles.Where(p => p.Name == name).Select(p => p.Path).FirstOrDefault();
                if (System.IO.File.Exists(orPath))
                {
                    System.IO.File.Delete(orPath);
                }

                string tPath = files.Where(p => p.Name == name).Select(p => p.Path).FirstOrDefault();
                if (System.IO.File.Exists(tPath))
                {
                    System.IO.File.Delete(tPath);
                    // Bucket entries hold thumbnail paths, so the match is on the thumb path just
                    // deleted.
                    var currentDeletedFile = currentFolderData.lstImagesOfBucket.Where(a => a.SelectedFile == tPath).FirstOrDefault();
                    currentFolderData.lstImagesOfBucket.Remove(currentDeletedFile);
                }

                // list stores the ".temp" paths, the same paths passed in, so the item is matched
                // on its full path.
                list.Remove(list.Where(a => a.SelectedFile == fileNames[i]).FirstOrDefault());
            }

            Toast toast_delete = Toast.MakeText(activity, fileNames.Count + " Photos Deleted.", ToastLength.Short);
            toast_delete.Show();
            if (list.Count == 0)
            {
                manageBottomBarVisibility(bottom_barEdit, 1415);
            }
            // Rebuilds the displayed items and the path lists from what remains in list.
            LstSelectedImages = SelectedAlbumPhotos(list);
            // An empty album sets IfImageListUpdated, so the recreated view reloads from disk and
            // shows the empty panels.
            if (LstSelectedImages.Count == 0)
            {
                HomePageActivity.instance.IfImageListUpdated = true;
                Android.Support.V4.App.Fragment currentFragment = mActivity.SupportFragmentManager.FindFragmentByTag("ImageFragmentTag");
                Android.Support.V4.App.FragmentTransaction fragTransaction1 = mActivity.SupportFragmentManager.BeginTransaction();
                fragTransaction1.Detach(currentFragment);
                fragTransaction1.Attach(currentFragment).Commit();
            }
            else if (IfImagesInList)
            {
                _adapterImageWithList.RemoveSelectedIndices();
                _adapterImageWithList.AddAll(LstSelectedImages);

                _adapterImageWithList.NotifyDataSetChanged();
            }
            else
            {
                _AdapterImageWithGrid.RemoveSelectedIndices();
                _AdapterImageWithGrid.selectedImageCount =
                0;
                _AdapterImageWithGrid.AddAll(LstSelectedImages);
                _AdapterImageWithGrid.NotifyDataSetChanged();
            }
            // Releases the Java file wrappers listed at the start.
            ordir.Dispose();
            thumbdir.Dispose();
            orfiles.ToList().ForEach(a => a.Dispose());
            files.ToList().ForEach(a => a.Dispose());
            // Runs after SelectedAlbumPhotos, so LstImagePaths already holds the reduced count.
            GetTotalImageCount();
        }

        private void Bottom_barEdit_SystemUiVisibilityChange(object sender, View.SystemUiVisibilityChangeEventArgs e)
        {

        }

        /// <summary>
        /// Runs CheckForImages on a worker thread, then invalidates the menu on the UI thread
        /// because OnCreateOptionsMenu depends on the new item count. The method is async void, so
        /// callers continue at once.
        /// </summary>
        private async void FetchImagesAsync()
        {
            await Task.Run(() =>
            {
                CheckForImages();
            }).ContinueWith((Result) =>
            {
                mActivity.RunOnUiThread(() =>
                {
                    mActivity.InvalidateOptionsMenu();
                });
            });

            // Cleared only after loading, so views built in the meantime still see a reload as
            // pending.
            HomePageActivity.instance.IfImageListUpdated = false;
        }

        /// <summary>
        /// Loads the album from disk on a worker thread. For each thumbnail it makes sure a
        /// decrypted copy exists in ".temp" and reads size and date from the original of the same
        /// name. It adds an item to list and, if the thumbnail is new, to currentFolderData. It
        /// then rebuilds the displayed items, keeps the edit selection, binds the adapter or the
        /// empty panels on the UI thread, recomputes totalImageCount and may show the
        /// delete-after-import banner.
        /// </summary>
        private void CheckForImages()
        {
            try
            {
                string Root = HomePageActivity.instance.RootPathImagesFolder;
                string picturesPath = System.IO.Path.Combine(Root, "thumb");
                Java.IO.File oridir = new Java.IO.File(System.IO.Path.Combine(Root, "original"));
                Java.IO.File[] orfiles = oridir.ListFiles();
                Java.IO.File defaultfolder = new Java.IO.File(picturesPath);
                Java.IO.File[] files = defaultfolder.ListFiles();
                list.Clear();
                if (files != null)
                {
                    Java.IO.File tokeep = null;
                    for (int i = 0; i < files.Count(); i++)
                    {
                        try
                        {
                            // Decryption runs only when ".temp" has no file of that name, so each
                            // thumbnail is decrypted once and reused afterwards.
                            string tempFile = System.IO.Path.Combine(System.IO.Path.Combine(Root, ".temp"), files[i].Name);
                            if (!System.IO.File.Exists(tempFile))
                                HomePageActivity.instance.ed.decryptImages(files[i].Path, Root, ".temp");
                            // Originals and thumbnails are paired by file name.
                            tokeep = orfiles.Where(p => p.Name == files[i].Name).FirstOrDefault();
                            string sizeToDisplay = string.Empty;
                            if (tokeep != null)
                            {
                                // The size uses 1024-based steps and "{0:##.##}". 1,572,864 bytes
                                // is 1.5 MB and gives "1.5 MB ", 2,048 gives "2 KB ", and 500
                                // gives "500 B ".
                                double len = tokeep.Length();
                                if (len >= (1024 * 1024 * 1024))
                                {
                                    sizeToDisplay = string.Format("{0:##.##}", (len / (1024.0 * 1024.0 * 1024.0))) + " GB ";
                                }
                                else if (len >= (1024 * 1024))
                                {
                                    sizeToDisplay = string.Format("{0:##.##}", (len / (1024.0 * 1024))) + " MB ";
                                }
                                else if (len >= 1024)
                                {
                                    sizeToDisplay = string.Format("{0:##.##}", (len / (1024.0))) + " KB ";
                                }
                                else
                                {
                                    sizeToDisplay = string.Format("{0:##.##}", len) + " B ";
                                }
                            }

                            // Without a matching original tokeep is null, so this line throws and
                            // the inner catch skips the thumbnail without adding an item.
                            var dt = System.IO.File.GetLastWriteTime(tokeep.Path);
                            list.Add(new ImagesFromMemory() { SelectedFile = tempFile, ImageDate = dt, FileSize = sizeToDisplay });

                            // The bucket list stores thumbnail paths, not ".temp" paths, and
                            // DeleteFolder and the copy/move code match on those.
                            var lstImagesOfBucket = currentFolderData.lstImagesOfBucket;
                            if (System.IO.File.Exists(files[i].Path))
                            {
                                if (lstImagesOfBucket.Where(c => c.SelectedFile == files[i].Path).FirstOrDefault() == null)
                                {
                                    lstImagesOfBucket.Add(new ImagesFromMemory() { SelectedFile = files[i].Path, ImageDate = dt, FileSize = sizeToDisplay, IsImageSelected = false });
                                }
                            }
                        }
                        catch (System.Exception)
                        {

                        }
                    }
                    if (tokeep != null)
                    {
                        tokeep.Dispose();
                    }
                    files.ToList().ForEach(c => c.Dispose());
                }
                if (oridir != null)
                {
                    oridir.Dispose();
                }
                if (orfiles != null)
                {
                    orfiles.ToList().ForEach(c => c.Dispose());
                }
                if (defaultfolder != null)
                {
                    defaultfolder.Dispose();
                }
                // Built into a local first, so the selection can be restored before the adapters
                // see the new list.
                var test = SelectedAlbumPhotos(list);
                // The adapter's selected indices are kept and set again on the new items at the
                // same positions, so the selection survives a reload as long as item positions do
                // not change.
                if (isEditClicked)
                {
                    List<int> temp = new List<int>(GetSelectedListForBothViews());
                    foreach (int item in temp)
                    {
                        if (test.Count > 0)
                        {
                            ImagesFromMemory img = test.ElementAt(item);
                            img.IsImageSelected = true;
                        }
                    }

                    temp = GetSelectedListForBothViews();
                    if (temp.Count > 0)
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            ChangeIconColor("#616469");
                        });
                    }
                }
                LstSelectedImages = test;

                // The adapter is created on the first load and refilled afterwards; both steps run
                // on the UI thread because they touch views.
                if (LstSelectedImages.Count > 0)
                {

                    if (IfImagesInList)
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            try
                            {

                                lnNoImages.Visibility = ViewStates.Gone;
                                _RVImagListView.Visibility = ViewStates.Visible;
                                imageStyle.Visibility = ViewStates.Visible;
                                if (_adapterImageWithList == null)
                                {
                                    IListener imageRecyclerActivityListner = new ImageRecyclerActivityListner();
                                    _adapterImageWithList = new ImageWithListAdapter(activity, imageRecyclerActivityListner, LstSelectedImages);
                                }
                                else
                                {
                                    _adapterImageWithList.AddAll(LstSelectedImages);
                                }
                                _RVImagListView.SetAdapter(_adapterImageWithList);
                                imageStyle.Visibility = ViewStates.Visible;

                            }
                            catch (System.Exception ex)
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
                                _RVImageGridView.Visibility = ViewStates.Visible;
                                rel_welcomeLayout.Visibility = ViewStates.Gone;
                                imageStyle.Visibility = ViewStates.Visible;
                                if (_AdapterImageWithGrid == null)
                                {
                                    IListener imageRecyclerActivityListner = new ImageRecyclerActivityListner();
                                    _AdapterImageWithGrid = new ImageWithGridAdapter(activity, imageRecyclerActivityListner, LstSelectedImages);
                                }
                                else
                                {
                                    _AdapterImageWithGrid.AddAll(LstSelectedImages);
                                }
                                _RVImageGridView.SetAdapter(_AdapterImageWithGrid);
                                imageStyle.Visibility = ViewStates.Visible;
                            }
                            catch (System.Exception ex)
                            {

                            }
                        });
                    }
                }
                else if (LstSelectedImages.Count == 0)
                {
                    // An empty album also leaves edit mode and returns to the main bottom bar.
                    if (IfImagesInList)
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            try
                            {
                                _RVImagListView.Visibility = ViewStates.Gone;
                                lnNoImages.Visibility = ViewStates.Visible;
                                imageStyle.Visibility = ViewStates.Gone;
                                isEditClicked = false;
                                manageBottomBarVisibility(bottom_bar, 1667);
                            }
                            catch (System.Exception ex)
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
                                _RVImageGridView.Visibility = ViewStates.Gone;
                                // Once the add-photo flow has been used, an empty grid shows the
                                // no-images panel. Before that, it shows the welcome panel and the
                                // hint dialog.
                                if (AppPrefrences.IsGalleryOpened)
                                {
                                    lnNoImages.Visibility = ViewStates.Visible;
                                    rel_welcomeLayout.Visibility = ViewStates.Gone;
                                }
                                else
                                {
                                    lnNoImages.Visibility = ViewStates.Gone;
                                    rel_welcomeLayout.Visibility = ViewStates.Visible;
                                    showDidYouKnowPopup();
                                }
                                imageStyle.Visibility = ViewStates.Gone;
                                isEditClicked = false;
                                manageBottomBarVisibility(bottom_bar, 1695);
                                clsGeneralOperation.printErrorLog("1704 =====>" + bottom_barEdit.Visibility, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "CheckForImages", 1725);
                            }
                            catch (System.Exception ex)
                            {

                            }
                        });
                    }
                }
                else if (isEditClicked && LstSelectedImages.Count == 0)
                {
                    Android.Support.V4.App.Fragment currentFragment = mActivity.SupportFragmentManager.FindFragmentByTag("ImageFragmentTag");
                    Android.Support.V4.App.FragmentTransaction fragTransaction1 = mActivity.SupportFragmentManager.BeginTransaction();
                    fragTransaction1.Detach(currentFragment);
                    fragTransaction1.Attach(currentFragment).Commit();
                }
                GetTotalImageCount();

                // Runs after a gallery import that imported items, when DelAfterImport is off.
                // After 100 ms the action bar is hidden and the delete-after-import banner shown,
                // and an ImageDeleteTask is scheduled on a new timer for 5000 ms later. With
                // DelAfterImport on, OnCreateView deletes the imported photos straight away
                // instead.
                if (!AppPrefrences.DelAfterImport && GalleryFragment.instance != null)
                {

                    if (LstSelectedImages.Count > 0 && GalleryFragment.instance.isImportingStarted)
                    {
                        if (GalleryFragment.instance.actualImportedList != null && GalleryFragment.instance.actualImportedList.Count > 0)
                        {
                            // isImportingStarted is cleared inside the posted action, so the
                            // banner shows once per import.
                            handler.PostDelayed(() =>
                                    {
                                        try
                                        {
                                            GalleryFragment.instance.isImportingStarted = false;
                                            HomePageActivity.instance.SupportActionBar.Hide();
                                            frameLayoutParam.SetMargins(0, 0, 0, 0);
                                            HomePageActivity.instance.mDrawerLayout.RequestLayout();
                                            rel_DelteAfterImport.Visibility = ViewStates.Visible;
                                            timer = new Java.Util.Timer();
                                            timer.Schedule(new ImageDeleteTask(timer), 5000); //time in millisecond
                                        }
                                        catch (System.Exception ex)
                                        {

                                        }
                                    }, 100);
                        }
                    }
                }
                if (!AppPrefrences.IsDeleting)
                    CustomProgressDialog.RemoveProgressDialog();

            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                // The progress dialog is removed here in every case, including after an exception.
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Returns the selected positions from the current mode's adapter, or an empty list when
        /// that adapter does not exist yet.
        /// </summary>
        private List<int> GetSelectedListForBothViews()
        {
            if (IfImagesInList)
            {
                if (_adapterImageWithList != null)
                {
                    return _adapterImageWithList.getSelectedIndices();
                }
            }
            else
            {
                if (_AdapterImageWithGrid != null)
                {
                    return _AdapterImageWithGrid.getSelectedIndices();
                }
            }
            return new List<int>();
        }

        /// <summary>
        /// Turns raw items into the sequence the adapter shows and rebuilds LstImagePaths and
        /// LstOriginalImagePaths. List mode sorts newest day first and fills each item's HeaderDate
        /// with its date and size. Grid mode groups items by day and pads each day with
        /// placeholders to whole rows. It puts the date on the first cell of a day's first row and
        /// the day's photo count on that row's last cell. After an exception, the items built so
        /// far are returned.
        /// </summary>
        private List<ImagesFromMemory> SelectedAlbumPhotos(List<ImagesFromMemory> galleryList)
        {
            string rootDir = HomePageActivity.instance.RootPathImagesFolder;
            string OriginalImageDir = System.IO.Path.Combine(rootDir, "original");
            LstImagePaths.Clear();
            LstOriginalImagePaths.Clear();
            List<string> tempImagesFileName = new List<string>();
            // List mode returns the same item objects sorted, with no placeholders.
            if (IfImagesInList)
            {
                for (int i = 0; i < galleryList.Count; i++)
                {
                    // Each list row carries its date in "dd MMM, yyyy" format followed by FileSize
                    // in HeaderDate.
                    galleryList[i].HeaderDate = galleryList[i].ImageDate.Date.ToString("dd MMM, yyyy") + ", " + galleryList[i].FileSize;
                    LstImagePaths.Add(galleryList[i].SelectedFile);
                    string fileNameLocal = System.IO.Path.GetFileName(galleryList[i].SelectedFile);
                    tempImagesFileName.Add(fileNameLocal);
                }
                // OrderByDescending is stable, so photos from the same day keep their order from
                // list.
                LstImagePaths = galleryList.OrderByDescending(x => x.ImageDate.Date).ToList().Select(g => g.SelectedFile).ToList();
                // Every file name in LstImagePaths is in tempImagesFileName, so one original path
                // is inserted per image, in the same order.
                for (int i = 0; i < LstImagePaths.Count; i++)
                {
                    string fileNameOrg = System.IO.Path.GetFileName(LstImagePaths[i]);
                    if (tempImagesFileName.Contains(fileNameOrg))
                    {
                        string imagePathOrig = System.IO.Path.Combine(OriginalImageDir, fileNameOrg);
                        LstOriginalImagePaths.Insert(i, imagePathOrig);
                    }
                }
                return galleryList.OrderByDescending(a => a.ImageDate.Date).ToList();
            }
            List<ImagesFromMemory> temp = new List<ImagesFromMemory>();
            try
            {
                // Sorted newest first, then grouped by calendar day. GroupBy keeps first-seen
                // order, so the days stay newest first.
                List<List<ImagesFromMemory>> listOfDaywiseLists = galleryList.OrderByDescending(x => x.ImageDate.Date).ToList().GroupBy(x => x.ImageDate.Date).Select(g => g.ToList()).ToList();

                int spanCount = 0, headingPosition = 0;
                // spanCount must equal the grid column count set in OnViewCreated. headingPosition
                // is the last column, where the day's count goes.
                if (HomePageActivity.isNexus9)
                {
                    spanCount = 5;
                    headingPosition = 4;
                }
                else
                {
                    spanCount = 4;
                    headingPosition = 3;
                }

                foreach (List<ImagesFromMemory> l in listOfDaywiseLists)
                {
                    temp.AddRange(l);
                    for (int i = 0; i < l.Count; i++)
                    {
                        LstImagePaths.Add(l[i].SelectedFile);
                        string fileNameLocal = System.IO.Path.GetFileName(l[i].SelectedFile);
                        LstOriginalImagePaths.Add(System.IO.Path.Combine(OriginalImageDir, fileNameLocal));
                    }

                    // One placeholder object is made per day and appended once for each padding
                    // cell, so all padding cells of a day are the same instance. Its fixed
                    // ImageDate is never used for a header, because placeholders only fill the end
                    // of a row.
                    ImagesFromMemory headingObject = new ImagesFromMemory { HeaderDate = string.Empty, ImageDate = new DateTime(1970, 1, 1), SelectedFile = null, IsImageSelected = false };
                    // Pads each day to a multiple of spanCount. With 4 columns, a day of 6 photos
                    // gets 2 placeholders (6 % 4 = 2, 4 − 2 = 2) and fills two rows; a day of 8
                    // photos gets none.
                    if (l.Count % spanCount != 0)
                    {
                        for (int k = spanCount - l.Count % spanCount; k > 0; k--)
                        {
                            temp.Add(headingObject);
                        }
                    }

                }
                // Rebuilt from the sorted list. It matches the order the loop above appended, so
                // it stays aligned index for index with LstOriginalImagePaths.
                LstImagePaths = galleryList.OrderByDescending(x => x.ImageDate.Date).ToList().Select(g => g.SelectedFile).ToList();
                int headerCounter = 0; string lastAddedDate = string.Empty;
                string lastAddedDateForCnt = string.Empty;
                // headerCounter % spanCount is each cell's column. With 4 columns, a day A of 6
                // photos and a day B of 1: A1 gets A's date and A4 gets "6". A5, A6 and their
                // placeholders get nothing. B1 gets B's date, and the last placeholder in B's row
                // gets "1".
                foreach (var a in temp)
                {
                    a.HeaderDate = string.Empty;
                    // After padding, every day starts a new row. So a first-column cell whose date
                    // differs from the previous row's date begins a day.
                    if (headerCounter % spanCount == 0)
                    {
                        string dateString = a.ImageDate.ToString("dd MMM yyyy");
                        if (lastAddedDate != dateString)
                        {
                            a.HeaderDate = dateString;
                        }
                        lastAddedDate = dateString;
                    }
                    else if (headerCounter % spanCount == headingPosition)
                    {

                        // The count is set only on the first row of each day; later rows of the
                        // same day leave their last cell blank.
                        if (lastAddedDateForCnt != lastAddedDate)
                        {
                            listOfDaywiseLists.ForEach(h =>
                            {
                                // The stored "dd MMM yyyy" text is parsed back with the current
                                // culture to find the day's group. That group's Count is the day's
                                // photo count, with placeholders excluded because they are added
                                // to temp, not to the groups.
                                DateTime currAddedDate = Convert.ToDateTime(lastAddedDate);
                                if (h.Any(b => b.ImageDate.Date == currAddedDate.Date))
                                {
                                    a.HeaderDate = h.Count.ToString();
                                }
                            });
                        }
                        lastAddedDateForCnt = lastAddedDate;
                    }
                    else
                    {
                        a.HeaderDate = string.Empty;

                    }
                    headerCounter++;
                }
            }
            catch (System.Exception ex)
            {

            }
            return temp;
        }
        #endregion

        #region Interface Operations
        /// <summary>
        /// Adapter callbacks for the photo grid and list, routed through the static instance. After
        /// each selection change, the action icons are tinted "#616469" when any photo is selected
        /// and "#c7c9cb" when none is.
        /// </summary>
        public class ImageRecyclerActivityListner : IListener
        {
            /// <summary>
            /// A grid tap toggles that cell's selection in the grid adapter.
            /// </summary>
            public void OnClick(int index)
            {
                if (instance != null)
                {
                    instance._AdapterImageWithGrid.toggleSelected(index, false);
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
            /// A grid long press starts drag selection from that cell.
            /// </summary>
            public void OnLongClick(int index)
            {
                if (instance != null)
                {
                    instance._RVImageGridView.SetDragSelectActive(true, index);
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
            /// A list tap toggles that row's selection in the list adapter.
            /// </summary>
            public void OnRecyclerViewItemClick(int index, View view)
            {
                instance._adapterImageWithList.toggleSelected(index);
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
            /// Opens the full-screen viewer for a tapped photo. While searching, the index refers
            /// to filteredDataImages, and placeholders do nothing. The position passed on is the
            /// photo's index in LstImagePaths, which lines up with LstOriginalImagePaths, or −1
            /// when the path is not found.
            /// </summary>
            public async void ShowImage(int index)
            {

                try
                {
                    ImagesFromMemory item;
                    // Falls back to the full list when search is open but filteredDataImages is
                    // null or empty.
                    if (isSearchOpened)
                    {
                        if (instance.filteredDataImages != null && instance.filteredDataImages.Count > 0)
                        {
                            item = instance.filteredDataImages.ElementAt(index);
                        }
                        else
                        {
                            item = instance.LstSelectedImages.ElementAt(index);
                        }

                    }
                    else
                    {
                        item = instance.LstSelectedImages.ElementAt(index);
                    }
                    // Placeholder cells in the grid have no file and are ignored.
                    if (!string.IsNullOrEmpty(item.SelectedFile))
                    {
                        CustomProgressDialog.ShowProgressDialog(instance.activity, "", "Loading...", false);
                        // The index is looked up before search closes, because closing search
                        // rebinds the adapter.
                        int tempIndex = instance.LstImagePaths.FindIndex(a => a == item.SelectedFile);
                        if (isSearchOpened)
                        {
                            instance.HandleMenuSearch();
                        }

                        await Task.Run(() =>
                        {
                            instance.ShowImageOperation(tempIndex);
                        });
                    }
                }
                catch (System.Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Callbacks for the album picker; only ShowImage, called for a tapped album, does
        /// anything.
        /// </summary>
        public class ImageAlbumRecyclerActivityListner : IListener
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

            /// <summary>
            /// Forwards the tapped album's position to the pending copy or move.
            /// </summary>
            public async void ShowImage(int index)
            {
                instance._gridAlbums_ItemClick(index);
            }
        }
        #endregion

        /// <summary>
        /// Carries out a pending copy or move of the selected photos into the tapped album. A copy
        /// first passes through the free-version limit, which may trim the selection, or empty it
        /// and show the upgrade dialog. The files go through EditFunctions.Move on a worker thread.
        /// On success, the in-memory album lists and the reward counter are updated and a toast
        /// shows. The method then waits 100 ms, reloads through FetchImagesAsync and picks the
        /// bottom bar from the remaining selection.
        /// </summary>
        private async void _gridAlbums_ItemClick(int index)
        {
            clsGeneralOperation.printErrorLog("==================", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "_gridAlbums_ItemClick", 1930);
            // With no copy or move pending, only the reload and bar update at the end run.
            if (isCopyClicked || isMoveClicked)
            {
                try
                {
                    if (isCopyClicked)
                    {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Copying...", false);
                    }
                    else if (isMoveClicked)
                    {
                        CustomProgressDialog.ShowProgressDialog(activity, "", "Moving...", false);
                    }

                    bool success = false;
                    await Task.Run(async () =>
                    {
                        List<string> filesToCopy = GetSelectedImagesPath();

                        #region CheckForLimitImages

                        // Applies only to copies, and only when the total after copying would
                        // exceed the limit.
                        if (!AppPrefrences.IsInAppProductRestored && isCopyClicked && (totalImageCount + filesToCopy.Count) > clsGeneralOperation.maxImageCount)
                        {
                            // With rewards left, the selection is cut to the reward count: with 5
                            // selected and 2 rewards, the first 2 are kept.
                            if (AppPrefrences.RemainingRewardsToImport_Photos > 0)
                            {
                                if (filesToCopy.Count > AppPrefrences.RemainingRewardsToImport_Photos)
                                {
                                    int extrasFiles = filesToCopy.Count - AppPrefrences.RemainingRewardsToImport_Photos;
                                    filesToCopy.RemoveRange(filesToCopy.Count - extrasFiles, extrasFiles);
                                }
                            }
                            else
                            {
                                // Without rewards, the overflow is cut from the end. For example,
                                // with a limit of 50, 48 photos stored and 5 selected, extrasFiles
                                // is 3 and the first 2 stay. If the overflow is larger than the
                                // selection, nothing is copied.
                                int extrasFiles = (totalImageCount + filesToCopy.Count) - clsGeneralOperation.maxImageCount;
                                if (extrasFiles > 0 && filesToCopy.Count >= extrasFiles)
                                {
                                    filesToCopy.RemoveRange(filesToCopy.Count - extrasFiles, extrasFiles);
                                }
                                else
                                {
                                    filesToCopy.Clear();
                                }
                            }
                        }   

                        #endregion
                        // With nothing left to copy, the picker closes, edit mode stays, and the
                        // upgrade dialog shows.
                        if (filesToCopy.Count == 0)
                        {
                            mActivity.RunOnUiThread(() =>
                            {
                                clsGeneralOperation.printErrorLog("======>  mActivity.RunOnUiThread Start", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "_gridAlbums_ItemClick", 1974);

                                if (IfImagesInList)
                                {

                                    if (isMoveClicked)
                                    {
                                        _adapterImageWithList.RemoveSelectedIndices();
                                        refreshList();
                                    }
                                    _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;
                                    _RVImagListView.Visibility = ViewStates.Visible;
                                }
                                else
                                {
                                    if (isMoveClicked)
                                    {
                                        _AdapterImageWithGrid.RemoveSelectedIndices();
                                        refreshList();
                                    }
                                    try
                                    {
                                        _listImageAlbumForMove.Visibility = ViewStates.Gone;
                                        _RVImageGridView.Visibility = ViewStates.Visible;
                                    }
                                    catch (System.Exception) { }
                                }

                                isCopyClicked = false;
                                isMoveClicked = false;
                                manageBottomBarVisibility(bottom_barEdit, 1955);

                                HomePageActivity.instance.SetActionBarTitle(folderName);

                                ShowUpgradeToProPopUp();
                            });

                        }
                        else
                        {
                            string destFolder = string.Empty;
                            string destPath = HomePageActivity.instance.RootPathImagesFolder;
                            string thumbFolderName = System.IO.Path.GetFileName(destPath);
                            // The position refers to the list the picker is showing: the filtered
                            // albums while search is open, otherwise listCopySource.
                            if (isSearchOpened)
                            {
                                destFolder = filteredDataAlbum.ElementAt(index).BucketDisplayName;
                            }
                            else
                            {
                                destFolder = listCopySource.ElementAt(index).BucketDisplayName;
                            }
                            string rootDir = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.imagesRootDirName);
                            string destDir = System.IO.Path.Combine(rootDir, destFolder);
                            EditFunctions obj = new EditFunctions(activity);
                            // isMoveClicked chooses a move over a copy. The out argument replaces
                            // filesToCopy, so the counts and list updates below use the list Move
                            // returns.
                            success = obj.Move(filesToCopy, isMoveClicked, destDir, destPath, out filesToCopy);
                            mActivity.RunOnUiThread(() =>
                            {
                                if (IfImagesInList)
                                {

                                    if (isMoveClicked)
                                    {
                                        _adapterImageWithList.RemoveSelectedIndices();
                                        ChangeIconColor("#c7c9cb");
                                        refreshList();
                                    }

                                    _listImageAlbumForMoveForListview.Visibility = ViewStates.Gone;
                                    _RVImagListView.Visibility = ViewStates.Visible;
                                }
                                else
                                {

                                    if (isMoveClicked)
                                    {
                                        _AdapterImageWithGrid.RemoveSelectedIndices();
                                        ChangeIconColor("#c7c9cb");
                                        refreshList();
                                    }
                                    try
                                    {
                                        _listImageAlbumForMove.Visibility = ViewStates.Gone;
                                        _RVImageGridView.Visibility = ViewStates.Visible;
                                    }
                                    catch (System.Exception) { }
                                }

                                // The shared album lists change only on success, but the views are
                                // reset either way.
                                if (success)
                                {
                                    var selectedToFolder = AlbumFragmentImage.instance.tempList
                                        .Where(a => a.BucketDisplayName == destFolder)
                                        .FirstOrDefault();
                                    // A copy adds this album's matching entries to the destination
                                    // album, matched by file name; the move branch below also
                                    // removes them from this album.
                                    if (isCopyClicked)
                                    {
                                        for (int y = 0; y < filesToCopy.Count; y++)
                                        {
                                            var itemToAdd = currentFolderData.lstImagesOfBucket
                                            .Where(a => System.IO.Path.GetFileName(a.SelectedFile) == System.IO.Path.GetFileName(filesToCopy[y]))
                                            .FirstOrDefault();
                                            selectedToFolder.lstImagesOfBucket.Add(itemToAdd);
                                        }

                                        if (filesToCopy.Count == 1)
                                        {
                                            Toast toast_move = Toast.MakeText(activity, "1 Photo Copied To " + destFolder, ToastLength.Long);
                                            toast_move.Show();
                                            // A single copy uses one reward, and a larger copy
                                            // subtracts its count; either happens only while
                                            // rewards remain.
                                            if (AppPrefrences.RemainingRewardsToImport_Photos > 0)
                                            {
                                                AppPrefrences.RemainingRewardsToImport_Photos--;
                                            }
                                        }
                                        else
                                        {
                                            if (AppPrefrences.RemainingRewardsToImport_Photos > 0)
                                            {
                                                AppPrefrences.RemainingRewardsToImport_Photos = AppPrefrences.RemainingRewardsToImport_Photos - filesToCopy.Count;
                                            }
                                            Toast toast_move = Toast.MakeText(activity, filesToCopy.Count + " Photos Copied To " + destFolder, ToastLength.Long);
                                            toast_move.Show();
                                        }
                                    }

                                    else if (isMoveClicked)
                                    {
                                        // Uses the same matching as the copy branch, plus removal
                                        // from this album's list.
                                        for (int y = 0; y < filesToCopy.Count; y++)
                                        {
                                            var itemToAdd = currentFolderData.lstImagesOfBucket
                                            .Where(a => System.IO.Path.GetFileName(a.SelectedFile) == System.IO.Path.GetFileName(filesToCopy[y]))
                                            .FirstOrDefault();
                                            selectedToFolder.lstImagesOfBucket.Add(itemToAdd);
                                            currentFolderData.lstImagesOfBucket.Remove(itemToAdd);
                                        }

                                        if (filesToCopy.Count == 1)
                                        {
                                            Toast toast_move = Toast.MakeText(activity, "1 Photo Moved To " + destFolder, ToastLength.Long);
                                            toast_move.Show();
                                        }
                                        else
                                        {
                                            Toast toast_move = Toast.MakeText(activity, filesToCopy.Count + " Photos Moved To " + destFolder, ToastLength.Long);
                                            toast_move.Show();
                                        }
                                    }


                                }
                                // Ends copy or move mode and returns to the main bar and the album
                                // title.
                                CustomProgressDialog.RemoveProgressDialog();
                                isCopyClicked = false;
                                isMoveClicked = false;
                                manageBottomBarVisibility(bottom_bar, 2052);

                                HomePageActivity.instance.SetActionBarTitle(folderName);
                            });
                        }
                    });

                    // Runs after the worker finishes, so search closes once the copy or move is
                    // done.
                    if (isSearchOpened)
                    {
                        HandleMenuSearch();
                    }
                }
                catch (System.Exception ex)
                {

                }
            }
            // A short pause before the album is reloaded from disk.
            await Task.Delay(100);

            FetchImagesAsync();
            clsGeneralOperation.printErrorLog("=========== Main Task Completed", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "_gridAlbums_ItemClick", 2147);
            List<string> selected = GetSelectedImagesPath();
            // When the selection count differs from the photo count, the edit bar is shown with
            // the tint for the selection. When they are equal, the main bar is shown only if both
            // are zero and no copy or move is pending.
            if (LstImagePaths.Count != selected.Count)
            {
                if (selected.Count > 0)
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
                manageBottomBarVisibility(bottom_barEdit, 2080);
            }
            else
            {
                clsGeneralOperation.printErrorLog("======= _gridAlbums_ItemClick isMoveClicked=" + isMoveClicked, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "_gridAlbums_ItemClick", 2168);
                clsGeneralOperation.printErrorLog("======= _gridAlbums_ItemClick isCopyClicked=" + isCopyClicked, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "_gridAlbums_ItemClick", 2169);
                if (selected.Count > 0)
                {
                    manageBottomBarVisibility(bottom_barEdit, 2106);
                }
                else if (isMoveClicked == false && isCopyClicked == false)
                {
                    manageBottomBarVisibility(bottom_bar, 2110);
                }
                else
                {
                    manageBottomBarVisibility(bottom_barEdit, 2114);
                }
            }
        }

        /// <summary>
        /// Opens ShowImagesFragment with every original path and the start position. It replaces
        /// fragment_place and pushes "ShowImageBackStack", so Back returns here.
        /// </summary>
        private void ShowImageOperation(int position)
        {
            var showImageFragment = new ShowImagesFragment();
            Bundle bundle = new Bundle();
            // The viewer gets paths under "original", not the ".temp" thumbnails shown here.
            bundle.PutStringArrayList("paths", LstOriginalImagePaths);
            bundle.PutInt("position", position);
            bundle.PutString("folderName", folderName);
            showImageFragment.Arguments = bundle;
            mActivity.RunOnUiThread(() =>
            {
                HomePageActivity.instance.ShowUpButton(true);
            });
            Android.Support.V4.App.FragmentTransaction fragmentTransaction = mActivity.SupportFragmentManager.BeginTransaction();
            fragmentTransaction.Replace(Resource.Id.fragment_place, showImageFragment, "ShowImageFragmentTag").AddToBackStack("ShowImageBackStack");
            fragmentTransaction.Commit();
        }



        /// <summary>
        /// Tints the four edit-bar icons and their labels with the given color and sets the labels'
        /// font, all on the UI thread. Callers pass "#616469" when photos are selected and
        /// "#c7c9cb" when none are.
        /// </summary>
        public void ChangeIconColor(string color)
        {
            mActivity.RunOnUiThread(async () =>
            {
                ImageView imageCopy = rel_Copy.FindViewById<ImageView>(Resource.Id.image_copy);
                // Android drawables loaded from the same resource share state; Mutate gives this
                // one its own, so the filter does not tint other views that use it.
                imageCopy.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
                imageCopy.Dispose();

                ImageView imageDelete = rel_Delete.FindViewById<ImageView>(Resource.Id.image_delete);
                imageDelete.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
                imageDelete.Dispose();

                ImageView imageMove = rel_Move.FindViewById<ImageView>(Resource.Id.image_move);
                imageMove.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
                imageMove.Dispose();

                ImageView imageExport = rel_Export.FindViewById<ImageView>(Resource.Id.image_export);
                imageExport.Drawable.Mutate().SetColorFilter(Color.ParseColor(color), PorterDuff.Mode.SrcIn);
                imageExport.Dispose();

                TextView exportText = rel_Export.FindViewById<TextView>(Resource.Id.exporttext);
                exportText.SetTextColor(Color.ParseColor(color));

                TextView textMove = rel_Move.FindViewById<TextView>(Resource.Id.movetext);
                textMove.SetTextColor(Color.ParseColor(color));

                TextView textCopy = rel_Copy.FindViewById<TextView>(Resource.Id.copytext);
                textCopy.SetTextColor(Color.ParseColor(color));

                TextView textDelete = rel_Delete.FindViewById<TextView>(Resource.Id.deletetext);
                textDelete.SetTextColor(Color.ParseColor(color));

                Typeface roboto_regular = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");

                exportText.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
                textMove.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
                textCopy.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
                textDelete.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);

                exportText.Dispose();
                textMove.Dispose();
                textCopy.Dispose();
                textDelete.Dispose();

                await Task.Delay(50);
            });
        }

        /// <summary>
        /// Puts the action bar into album mode: up button shown, Back navigates, drawer unlocked,
        /// album title set.
        /// </summary>
        private void EnableActionBarAndDrawerLayout()
        {
            HomePageActivity.instance.ShowUpButton(true);
            HomePageActivity.instance.shouldGoBack = true;
            HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeUnlocked);            
            HomePageActivity.instance.SetTitleFontSize(false);
            HomePageActivity.instance.SetActionBarTitle(folderName);
        }

        /// <summary>
        /// Opens the add-photo sheet with "take a photo" and "select from library". Either choice
        /// first marks the gallery as opened, which changes the action bar mode in OnResume. It
        /// then shows the upgrade dialog when the limit is reached, or starts the camera or the
        /// gallery picker. isPopUpShown stops a second sheet, and low storage blocks the sheet with
        /// a toast.
        /// </summary>
        private void OnAddImagesClicked(object sender, EventArgs e)
        {
            try
            {
                clsGeneralOperation.printErrorLog("bottom_bar =======>" + bottom_bar.Visibility, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "OnAddImagesClicked", 2272);
                clsGeneralOperation.printErrorLog("bottom_barAddFolder =======>" + bottom_barAddFolder.Visibility, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "OnAddImagesClicked", 2273);
                clsGeneralOperation.printErrorLog("bottom_barEdit =======>" + bottom_barEdit.Visibility, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "OnAddImagesClicked", 2274);
                // Every way out of the sheet resets isPopUpShown: the buttons, the cancel rows,
                // and a cancel by touching outside.
                if (!isPopUpShown)
                {
                    if (!clsGeneralOperation.IsLowStorageSpace)
                    {
                        isPopUpShown = true;
                        _inflater = (Android.Views.LayoutInflater)activity.GetSystemService(Android.Content.Context.LayoutInflaterService);
                        View promptsView = _inflater.Inflate(Resource.Layout.dialog_patten, null);
                        var builder1 = new Android.Support.V7.App.AlertDialog.Builder(activity, Resource.Style.DialogSlideAnim).Create();
                        builder1.SetView(promptsView);
                        builder1.SetCanceledOnTouchOutside(true);
                        builder1.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                        builder1.Window.SetLayout(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);
                        builder1.Window.RequestFeature(WindowFeatures.NoTitle);

                        RelativeLayout cancelrel = promptsView.FindViewById<RelativeLayout>(Resource.Id.relCancel);
                        cancelrel.Click += delegate
                        {
                            isPopUpShown = false;
                            builder1.Dismiss();
                        };
                        RelativeLayout rel_close = promptsView.FindViewById<RelativeLayout>(Resource.Id.rel_close);
                        rel_close.Click += delegate
                        {
                            isPopUpShown = false;
                            builder1.Dismiss();
                        };

                        TextView textTakeAPhoto = promptsView.FindViewById<TextView>(Resource.Id.textTakeAPhoto);
                        textTakeAPhoto.Click += delegate
                        {
                            try
                            {
                                isPopUpShown = false;
                                builder1.Dismiss();
                                // First use only: AppLaunchCount goes from 0 to 1 and the action
                                // bar switches to album mode.
                                if (!AppPrefrences.IsGalleryOpened)
                                {
                                    AppPrefrences.IsGalleryOpened = true;
                                    if (AppPrefrences.AppLaunchCount == 0)
                                    {
                                        AppPrefrences.AppLaunchCount++;
                                    }
                                    EnableActionBarAndDrawerLayout();
                                }

                                // The limit blocks only when the product is not restored, the
                                // vault is at or over the limit, and no rewards are left.
                                if (!AppPrefrences.IsInAppProductRestored && totalImageCount >= clsGeneralOperation.maxImageCount && AppPrefrences.RemainingRewardsToImport_Photos == 0)
                                {
                                    ShowUpgradeToProPopUp();
                                }
                                else
                                {
                                    CapturePhotoClicked();
                                    Toast.MakeText(activity, "It is preferable to use the default camera.", ToastLength.Long).Show();
                                }
                            }
                            catch (System.Exception ex)
                            {
                                builder1.Dismiss();
                                CustomProgressDialog.RemoveProgressDialog();
                            }
                        };
                        TextView textSelectFromLibrary = promptsView.FindViewById<TextView>(Resource.Id.textSelectFromLibrary);
                        textSelectFromLibrary.Click += delegate
                        {
                            try
                            {
                                isPopUpShown = false;
                                builder1.Dismiss();
                                if (!AppPrefrences.IsGalleryOpened)
                                {
                                    AppPrefrences.IsGalleryOpened = true;

                                    if (AppPrefrences.AppLaunchCount == 0)
                                    {
                                        AppPrefrences.AppLaunchCount++;
                                    }
                                    EnableActionBarAndDrawerLayout();
                                }
                                if (!AppPrefrences.IsInAppProductRestored && totalImageCount >= clsGeneralOperation.maxImageCount && AppPrefrences.RemainingRewardsToImport_Photos == 0)
                                {
                                    ShowUpgradeToProPopUp();
                                }
                                else
                                {
                                    AddPhotoFromGalleryAsync();
                                }
                            }
                            catch (System.Exception ex)
                            {
                                builder1.Dismiss();
                                CustomProgressDialog.RemoveProgressDialog();
                            }
                        };
                        TextView textCancel = promptsView.FindViewById<TextView>(Resource.Id.textCancel);
                        textCancel.Click += delegate
                        {
                            isPopUpShown = false;
                            builder1.Dismiss();
                        };

                        builder1.CancelEvent += (object s, EventArgs ev) =>
                        {
                            isPopUpShown = false;
                        };

                        Typeface roboto_regular = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
                        textTakeAPhoto.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Bold);
                        textCancel.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Bold);
                        textSelectFromLibrary.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Bold);
                        builder1.Show();
                        // Stored so that, from now on, an empty album shows the no-images panel
                        // instead of the welcome panel.
                        AppPrefrences.IsGetStaretedCameraClicked = true;
                    }
                    else
                    {
                        Toast.MakeText(mActivity, mActivity.GetString(Resource.String.lowstorage), ToastLength.Short).Show();
                    }
                }
            }
            catch (System.Exception ex)
            {
                clsGeneralOperation.printErrorLog("==================== Gallery open exception", "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "OnAddImagesClicked", 2404);
            }
        }

        /// <summary>
        /// Shows the upgrade dialog. Its text mentions ads only when ads have not been removed and
        /// banner or interstitial ads are enabled. "Upgrade now" hands over to
        /// HomePageActivity.ShowUpgradeProScreen.
        /// </summary>
        private void ShowUpgradeToProPopUp()
        {
            _inflater = (Android.Views.LayoutInflater)activity.GetSystemService(Android.Content.Context.LayoutInflaterService);
            View promptsView = _inflater.Inflate(Resource.Layout.dialog_free_upgrade, null);
            var builder1 = new Android.Support.V7.App.AlertDialog.Builder(activity, Resource.Style.DialogSlideAnim).Create();
            builder1.SetView(promptsView);
            builder1.SetCanceledOnTouchOutside(true);
            builder1.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            builder1.Window.SetLayout(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);
            builder1.Window.RequestFeature(WindowFeatures.NoTitle);

            Button buttonUpgradeNow = promptsView.FindViewById<Button>(Resource.Id.buttonUpgradeNow);
            buttonUpgradeNow.Click += delegate
            {
                builder1.Dismiss();
                HomePageActivity.instance.ShowUpgradeProScreen();
            };

            TextView textCancel = promptsView.FindViewById<TextView>(Resource.Id.textCancel);
            TextView textMessage = promptsView.FindViewById<TextView>(Resource.Id.textMessage);
            // IsRemoveAds takes priority: once ads are removed, the plain upgrade message is used.
            if (AppPrefrences.IsRemoveAds)
            {
                textMessage.Text = Resources.GetString(Resource.String.upgrade_pro_pop_up_content_message_upgrade);
            }
            else
            {
                if (AppPrefrences.ads_is_enable_banner || AppPrefrences.ads_is_enable_interstitial)
                {
                    textMessage.Text = Resources.GetString(Resource.String.upgrade_pro_pop_up_content_message_upgrade_ads_alert);
                }
                else
                {
                    textMessage.Text = Resources.GetString(Resource.String.upgrade_pro_pop_up_content_message_upgrade);
                }

            }
            textCancel.Click += delegate
            {
                builder1.Dismiss();
            };
            Typeface roboto_regular = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            textCancel.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
            buttonUpgradeNow.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
            builder1.Show();
            // Records that the dialog was shown and from which screen, for AdsManager.
            AppPrefrences.IsUpgradeNowPopupShown = true;
            AdsManager.UpgradeNowPopupShownLocation = ShowAdsLocation.ImageFragment;
        }

        /// <summary>
        /// Starts the camera for a new photo. It checks the limit again and, on API level 23 and
        /// later, asks for camera and storage permission first. It creates the public Pictures
        /// folder if needed and has the camera write Photo_yyyyMMdd_HHmmssFFF.jpg there. The result
        /// comes back through OnActivityResult with request code 100, and errors are ignored.
        /// </summary>
        public void CapturePhotoClicked()
        {
            try
            {
                HomePageActivity.instance.isImportingStopped = false;
                stopImportingClicked = false;
                // Any one of a restored product, room under the limit, or rewards left allows the
                // capture.
                if (AppPrefrences.IsInAppProductRestored || totalImageCount < clsGeneralOperation.maxImageCount || AppPrefrences.RemainingRewardsToImport_Photos > 0)
                {
                    // Runtime permission checks apply from SdkInt 23 on. Tablets go through
                    // HomePageActivity.bthUpgradeNowClick; phones get a PermissionFragment that
                    // also asks for read storage.
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
                    {
                        if (ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted ||
                            ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
                        {
                            if (MainActivity.IsTablet)
                            {
                                HomePageActivity.instance.bthUpgradeNowClick(new string[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.WriteExternalStorage }, 100, true);
                                return;
                            }
                            PermissionFragment permissionFragment = new PermissionFragment();

                            Bundle args = new Bundle();
                            args.PutStringArray("permissions", new string[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage });
                            args.PutInt("requestcode", 100);
                            args.PutBoolean("showRationale", true);
                            permissionFragment.Arguments = args;

                            var transaction = mActivity.SupportFragmentManager.BeginTransaction();
                            transaction.Replace(Resource.Id.fragment_place, permissionFragment).AddToBackStack(null).Commit();
                            return;
                        }
                    }

                    // The camera writes into the public Pictures folder, and PerformOperationAsync
                    // later encrypts the file and deletes it there.
                    string dir = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).ToString();

                    if (!System.IO.Directory.Exists(dir))
                    {
                        System.IO.Directory.CreateDirectory(dir);
                    }

                    // The same timestamp names the file and later bounds which gallery entry is
                    // removed.
                    currCaptureDate = System.DateTime.Now;
                    string fileName = string.Format("Photo_{0}.jpg", currCaptureDate.ToString("yyyyMMdd_HHmmssFFF"));
                    persPath = System.IO.Path.Combine(dir, fileName);
                    file = new File(persPath);
                    HomePageActivity.instance.isCameraOpen = true;
                    Intent cameraIntent = new Intent(MediaStore.ActionImageCapture);

                    // EXTRA_OUTPUT makes the camera save the full image to persPath rather than
                    // return a small bitmap.
                    cameraIntent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(file));
                    StartActivityForResult(cameraIntent, 100);
                }
                else
                {
                    Toast.MakeText(activity, "You are not allowed to save more than " + clsGeneralOperation.maxImageCount + " images in free version.", ToastLength.Short).Show();
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Opens the in-app gallery picker, GalleryAlbumFragment, after a permission check on API
        /// level 23 and later. Tablets use HomePageActivity.bthUpgradeNowClick with request code
        /// 101; phones get a PermissionFragment. Any error removes the progress dialog.
        /// </summary>
        public async void AddPhotoFromGalleryAsync()
        {
            try
            {
                // Permission is requested only when neither read nor write storage permission is
                // granted.
                if ((int)Android.OS.Build.VERSION.SdkInt >= 23 &&
                     ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted &&
                     ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted
                   )
                {
                    if (MainActivity.IsTablet)
                    {
                        HomePageActivity.instance.bthUpgradeNowClick(new string[] { Android.Manifest.Permission.ReadExternalStorage }, 101, true);
                        return;

                    }
                    PermissionFragment permissionFragment = new PermissionFragment();
                    Bundle args = new Bundle();
                    args.PutStringArray("permissions", new string[] { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage });
                    args.PutInt("requestcode", 101);
                    args.PutBoolean("showRationale", true);
                    permissionFragment.Arguments = args;

                    var transaction = mActivity.SupportFragmentManager.BeginTransaction();
                    transaction.Replace(Resource.Id.fragment_place, permissionFragment).AddToBackStack(null).Commit();
                    return;
                }

                // Shown before the picker fragment replaces this one.
                CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
                await Task.Run(() =>
                {
                    mActivity.RunOnUiThread(() =>
                    {
                        HomePageActivity.instance.ShowUpButton(true);
                    });
                    GalleryAlbumFragment galleryFragment = new GalleryAlbumFragment();
                    Android.Support.V4.App.FragmentTransaction fragmentTransaction = mActivity.SupportFragmentManager.BeginTransaction();
                    fragmentTransaction.Replace(Resource.Id.fragment_place, galleryFragment).AddToBackStack(null);
                    fragmentTransaction.Commit();
                });
            }
            catch (System.Exception ex)
            {
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Encrypts the photo the camera just took into this album. It shows an import dialog with
        /// a stop button and runs PerformOperationAsync on a worker thread. Its finally block
        /// clears the original paths, reloads the album, and dismisses the dialog if the activity
        /// is still alive. Only request code 100 is handled.
        /// </summary>
        public async void SaveCapturedImage(int requestCode, int resultCode, Intent data)
        {
            switch (requestCode)
            {
                case 100:
                    try
                    {
                        ClsEncryptionDecryption.isErrorOccured = false;
                        stopImportingClicked = false;
                        HomePageActivity.instance.isImportingStopped = false;
                        HomePageActivity.instance.isCameraOpen = false;
                        MainActivity.isFirstTimeUser = false;
                        ((HomePageActivity)mActivity).isImportingFromGallery = false;

                        _inflater = (Android.Views.LayoutInflater)activity.GetSystemService(Android.Content.Context.LayoutInflaterService);
                        View promptsView = _inflater.Inflate(Resource.Layout.dialog_import, null);
                        builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
                        builder.SetView(promptsView);
                        builder.SetCanceledOnTouchOutside(false);
                        RunningProcess = promptsView.FindViewById<TextView>(Resource.Id.textProcess);
                        Import = promptsView.FindViewById<TextView>(Resource.Id.textimport);
                        Button btnstopImporting = promptsView.FindViewById<Button>(Resource.Id.btnstopImporting);
                        btnstopImporting.Click += delegate
                        {
                            stopImportingClicked = true;
                            HomePageActivity.instance.isImportingStopped = true;
                        };
                        // Dismissing the dialog uses one reward unless the import was stopped, so
                        // the Dismiss in the finally block pays for the capture.
                        builder.DismissEvent += (object sender, EventArgs e) =>
                        {
                            if (AppPrefrences.RemainingRewardsToImport_Photos > 0 && !HomePageActivity.instance.isImportingStopped)
                            {
                                AppPrefrences.RemainingRewardsToImport_Photos--;
                            }
                        };
                        Typeface roboto_regular = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
                        RunningProcess.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
                        Import.SetTypeface(roboto_regular, Android.Graphics.TypefaceStyle.Normal);
                        builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                        builder.Show();
                        mActivity.RunOnUiThread(() =>
                        {
                            HomePageActivity.instance.ShowUpButton(true);
                        });
                        AppPrefrences.IsFirstTimeUser = false;
                        // Task.Run unwraps the returned task, so this waits until
                        // PerformOperationAsync finishes. An exception from it lands in the empty
                        // catch and still reaches finally.
                        await Task.Run(() =>
                        {
                            return PerformOperationAsync();
                        });

                    }
                    catch (System.Exception ex)
                    {

                    }
                    finally
                    {
                        // Clears the original paths so SelectedAlbumPhotos rebuilds them,
                        // including the new photo, during the reload.
                        try
                        {
                            LstOriginalImagePaths.Clear();
                            FetchImagesAsync();
                            if (builder != null && HomePageActivity.instance != null && !HomePageActivity.instance.IsDestroyed)
                            {
                                builder.Dismiss();
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Stores one captured photo in the album. It encrypts the camera file into "original"
        /// under a fresh Photo_ timestamp name. It writes a PNG thumbnail into ".temp" under the
        /// camera's file name and encrypts it into "thumb" under the fresh name; if either
        /// encryption fails, both outputs are deleted. It then lets EditFunctions handle the
        /// gallery entry, deletes and rescans the camera file, and counts the import. It returns
        /// true in every case.
        /// </summary>
        private async Task<bool> PerformOperationAsync()
        {
            string path1 = HomePageActivity.instance.RootPathImagesFolder;
            // When the images folder is unknown, the album folder is built from the root, the
            // images directory name and folderName.
            if (string.IsNullOrEmpty(path1))
            {
                string tempImageFolderPath = System.IO.Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.imagesRootDirName);
                path1 = System.IO.Path.Combine(tempImageFolderPath, folderName);
            }

            // Keeps the camera file's extension, so a camera file ending in ".jpg" gives
            // "Photo_<timestamp>.jpg".
            string newName = "Photo_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmssFFF");
            string strImageName = System.IO.Path.GetFileName(persPath);
            newName = newName + "." + strImageName.Split('.').LastOrDefault();

            bool isCapturedImageEncrypted = false, isCapturedImageThumbEncrypted = false;
            // The flag is set in the continuation, which runs to its end before this await
            // returns.
            await Task.Run(() =>
            {
                return HomePageActivity.instance.ed.encryptImages(persPath, path1, "original", newName);
            }).ContinueWith(async r =>
            {
                if (r.Result)
                {
                    isCapturedImageEncrypted = true;
                }
            });

            // CreateThumbnail reads the unencrypted camera file, which still exists at this point.
            Bitmap t = ClsEncryptionDecryption.CreateThumbnail(persPath);
            string temporaryPath = System.IO.Path.Combine(path1, ".temp");
            DirectoryInfo temporaryDir = new DirectoryInfo(System.IO.Path.Combine(path1, ".temp"));
            if (!(temporaryDir.Exists))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path1, ".temp"));
            }
            // CreateNew throws if a ".temp" file of that name already exists, and
            // SaveCapturedImage's catch then ends the import.
            System.IO.FileStream fStream = new System.IO.FileStream(System.IO.Path.Combine(temporaryPath, strImageName), System.IO.FileMode.CreateNew);
            // Without a thumbnail the stream stays empty, and an original named after the camera
            // file is deleted when no thumb of that name exists.
            if (t != null)
            {
                t.Compress(Bitmap.CompressFormat.Png, 100, fStream);
                t.Dispose();
            }
            else
            {
                string thumbPath = System.IO.Path.Combine(path1, "thumb");
                string fileNameTThumb = System.IO.Path.Combine(thumbPath, strImageName);
                string fileNameORG = System.IO.Path.Combine(path1, "original");
                if (!System.IO.File.Exists(fileNameTThumb))
                {
                    Java.IO.File fd = new Java.IO.File(System.IO.Path.Combine(fileNameORG, strImageName));
                    fd.Delete(); fd.Dispose();
                }
            }
            fStream.Flush();
            fStream.Close();
            await Task.Run(() =>
            {
                return
                HomePageActivity.instance.ed.encryptImages(System.IO.Path.Combine(temporaryPath, strImageName), path1, "thumb", newName);
            }).ContinueWith(async r =>
            {
                if (r.Result)
                {
                    isCapturedImageThumbEncrypted = true;
                }
            });

            // Both encryptions must succeed; otherwise both encrypted files are deleted, so no
            // half-stored photo appears in the album.
            if (!isCapturedImageThumbEncrypted || !isCapturedImageEncrypted)
            {
                string OriginalImageName = System.IO.Path.Combine(System.IO.Path.Combine(path1, "original"), newName);
                string ThumbImageName = System.IO.Path.Combine(System.IO.Path.Combine(path1, "thumb"), newName);
                if (System.IO.File.Exists(OriginalImageName)) System.IO.File.Delete(OriginalImageName);
                if (System.IO.File.Exists(ThumbImageName)) System.IO.File.Delete(ThumbImageName);
                clsGeneralOperation.printErrorLog("=====Captured uncomplete File Deleted" + newName, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "PerformOperationAsync", 2719);
            }
            EditFunctions editFunctions = new EditFunctions(activity);
            await editFunctions.RemovePhotoGalleryImageAsync(currCaptureDate, activity);

            //Delete the temp file that was persisted
            // This step, requires permissions that are already given - at the time when the photo was taken
            File temporaryImageFile = new File(persPath);
            // Deleting the camera file and rescanning its path lets the gallery drop the file.
            if (temporaryImageFile.Exists())
            {
                if (temporaryImageFile.Delete())
                {
                    CallBroadCast(persPath);
                }
            }
            temporaryImageFile.Dispose();

            // Counts the import and lets clsGeneralOperation decide whether to show the rate-us
            // prompt.
            AppPrefrences.ImportDataCount++;
            clsGeneralOperation.IsDisplayRateUs_ByImportDataFrequency();
            return true;

        }

        /// <summary>
        /// Deletes the most recently modified image in the MediaStore when its file was written at
        /// or after savedPhotoDate. Only the newest row is checked. An empty result or a missing
        /// column throws, and the exception is swallowed.
        /// </summary>
        public async Task RemovePhotoGalleryImageAsync(DateTime savedPhotoDate)
        {
            await Task.Run(() =>
            {
                try
                {
                    // Order the results in descending order, by modified date
                    string order = MediaStore.Images.ImageColumns.DateModified + " DESC";
                    // Get the cursor from the query
                    ICursor cursor = activity.ContentResolver.Query(MediaStore.Images.Media.ExternalContentUri,
                                                      new string[] { MediaStore.Images.ImageColumns.Data,
                                                                     MediaStore.Images.ImageColumns.Id,
                                                                     MediaStore.Images.ImageColumns.DateModified}, null, null, order);
                    // Get the first result
                    cursor.MoveToFirst();
                    // Get the image's id (for content resolver query)
                    int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.ImageColumns.Id);
                    // The id is read as text and parsed, because the content URI is built from a
                    // long.
                    string imageId = cursor.GetString(columnIndex);
                    // Convert the mediaId to a long for the Resolver's Delete() method(below);
                    long longImageID = long.Parse(imageId);
                    // Get the full path and file name of the item
                    string originalMediaPath = cursor.GetString(cursor.GetColumnIndex(MediaStore.Images.ImageColumns.Data));
                    DateTime lastWriteTime = System.IO.File.GetLastWriteTime(originalMediaPath);
                    // A newest file written three seconds after the capture time is deleted; one
                    // written before it is left alone.
                    if (lastWriteTime >= savedPhotoDate)
                    {
                        var imageUri = MediaStore.Images.Media.ExternalContentUri;
                        var uri = ContentUris.WithAppendedId(imageUri, longImageID);
                        int deleted = activity.ContentResolver.Delete(uri, null, null);
                    }
                }
                catch (System.Exception ex)
                {
                }
            }).ConfigureAwait(false);
        }
        /// <summary>
        /// Reads the file path of a MediaStore URI from its data column. Returns "" when the query
        /// gives no row or a null path, and null only when an exception happens before that
        /// fallback.
        /// </summary>
        public static string GetImagePath(Android.Content.Context context, Android.Net.Uri uri)
        {
            string path = null;
            try
            {
                string[] projection = new[] { MediaStore.Images.ImageColumns.Data };
                ICursor cursor = context.ContentResolver.Query(uri, projection, null, null, null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        int columnIndex = cursor.GetColumnIndex(projection[0]);
                        path = cursor.GetString(columnIndex);
                    }
                    cursor.Close();
                }
                // Callers get "" instead of null when no path is found.
                if (path == null)
                {
                    path = "";
                }
            }
            catch (System.Exception ex)
            {

            }
            return path;
        }


        /// <summary>
        /// Asks the system to rescan the path so the gallery picks up the change. On API 19 and
        /// later only that file is scanned; older versions broadcast media mounted.
        /// </summary>
        public void CallBroadCast(string path)
        {
            if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
            {
                Android.Media.MediaScannerConnection.ScanFile(activity, new string[] { path }, null, null);
            }
            else
            {
                activity.SendBroadcast(new Intent(Intent.ActionMediaMounted), null);
            }
        }

        /// <summary>
        /// Toggles between grid and list. The items are rebuilt for the new mode before the views
        /// are recreated, since the grid needs placeholders and headers the list does not. The
        /// delete-after-import banner is closed first.
        /// </summary>
        private void ChangeImageDisplay(object sender, EventArgs e)
        {
            try
            {
                CustomProgressDialog.ShowProgressDialog(activity, "", "Loading", false);
                Android.Support.V4.App.Fragment currentFragment = null;
                IfImagesInList = !IfImagesInList;
                // Must run after the flip, because SelectedAlbumPhotos branches on IfImagesInList.
                LstSelectedImages = SelectedAlbumPhotos(list);
                if (rel_DelteAfterImport.Visibility == ViewStates.Visible)
                {
                    HomePageActivity.instance.SupportActionBar.Show();
                    frameLayoutParam.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);
                    HomePageActivity.instance.mDrawerLayout.RequestLayout();
                    rel_DelteAfterImport.Visibility = ViewStates.Gone;
                }
                currentFragment = mActivity.SupportFragmentManager.FindFragmentByTag("ImageFragmentTag");
                Android.Support.V4.App.FragmentTransaction fragTransaction = mActivity.SupportFragmentManager.BeginTransaction();
                // Recreates the views, so OnCreateView inflates the other layout and OnViewCreated
                // binds the other adapter.
                fragTransaction.Detach(currentFragment);
                fragTransaction.Attach(currentFragment).Commit();

            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                CustomProgressDialog.RemoveProgressDialog();
            }

        }

        /// <summary>
        /// Rebuilds the displayed items from list after a move and pushes them to the adapters. The
        /// grid adapter is refreshed whenever it exists, the list adapter only in list mode.
        /// </summary>
        private void refreshList()
        {
            LstSelectedImages = SelectedAlbumPhotos(list);
            if (_AdapterImageWithGrid != null)
            {
                _AdapterImageWithGrid.AddAll(LstSelectedImages);
                _AdapterImageWithGrid.NotifyDataSetChanged();
            }
            if (IfImagesInList)
            {
                if (_adapterImageWithList != null)
                {
                    _adapterImageWithList.AddAll(LstSelectedImages);
                    _adapterImageWithList.NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// Maps the current adapter's selected positions to file paths in LstSelectedImages,
        /// skipping placeholders; in grid mode these are the ".temp" paths. After an exception it
        /// returns whatever was gathered so far.
        /// </summary>
        private List<string> GetSelectedImagesPath()
        {
            List<string> filesToCopy = new List<string>();
            try
            {
                filesToCopy.Clear();
                List<int> arrayListFolder = null;
                if (IfImagesInList)
                {
                    arrayListFolder = _adapterImageWithList.getSelectedIndices();
                }
                else
                {
                    arrayListFolder = _AdapterImageWithGrid.getSelectedIndices();
                }
                foreach (int index in arrayListFolder)
                {
                    string file = LstSelectedImages.ElementAt(index).SelectedFile;
                    // Placeholders have no file, so a selected placeholder adds nothing.
                    if (!string.IsNullOrEmpty(file))
                        filesToCopy.Add(file);
                }
            }
            catch (System.Exception ex)
            {

            }
            return filesToCopy;
        }

        /// <summary>
        /// Hides all three bottom bars and shows the one whose view Id matches controlTobeVisible;
        /// any other view leaves all three hidden. The int argument only goes into the log.
        /// </summary>
        private void manageBottomBarVisibility(RelativeLayout controlTobeVisible, int lineNo)
        {
            bottom_barEdit.Visibility = ViewStates.Gone;
            bottom_barAddFolder.Visibility = ViewStates.Gone;
            bottom_bar.Visibility = ViewStates.Gone;
            if (controlTobeVisible.Id == bottom_bar.Id)
            {
                bottom_bar.Visibility = ViewStates.Visible;
                clsGeneralOperation.printErrorLog("======> bottom_bar=" + lineNo, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "manageBottomBarVisibility", 2922);
            }
            else if (controlTobeVisible.Id == bottom_barAddFolder.Id)
            {
                bottom_barAddFolder.Visibility = ViewStates.Visible;
                clsGeneralOperation.printErrorLog("======> bottom_barAddFolder=" + lineNo, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "manageBottomBarVisibility", 2927);
            }
            else if (controlTobeVisible.Id == bottom_barEdit.Id)
            {
                bottom_barEdit.Visibility = ViewStates.Visible;
                clsGeneralOperation.printErrorLog("======> bottom_barEdit=" + lineNo, "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "manageBottomBarVisibility", 2932);
            }
        }

        /// <summary>
        /// Checks the store once for earlier purchases, when online, not yet restored, and
        /// IsPasswordEmailed is set. The full product marks the app restored with ads removed and
        /// updates the menu; the remove-ads product alone only removes ads. An AlreadyOwned
        /// purchase error marks the product as purchased.
        /// </summary>
        private async void CheckInAppInfo()
        {
            clsGeneralOperation.printErrorLog(" ================== IsNetworkConnected : " + HomePageActivity.instance.IsNetworkConnected(), "SecretPhotoVault", "C:\\Work\\test\\PhotoVaultAndroid\\PhotoVaultAndroid\\Fragments\\FragmentImages.cs", "CheckInAppInfo", 2938);
            if (HomePageActivity.instance.IsNetworkConnected() && !AppPrefrences.IsInAppProductRestored && !AppPrefrences.IsInAppProductInfoChecked && AppPrefrences.IsPasswordEmailed)
            {
                InAppOperations inApp = new InAppOperations();

                try
                {
                    // Set before connecting, so a failed connection is not retried on the next
                    // resume.
                    AppPrefrences.IsInAppProductInfoChecked = true;
                    CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
                    bool connected = await inApp.ConnectAsync();
                    CustomProgressDialog.RemoveProgressDialog();
                    if (connected)
                    {
                        IEnumerable<InAppBillingPurchase> purchases = await inApp.GetPurchaseProductAsync();
                        if (purchases != null)
                        {
                            // The full product is checked first and returns early, so the
                            // remove-ads check runs only when the full product is absent.
                            if (purchases.Any(p => p.ProductId == clsGeneralOperation.productId))
                            {
                                HomePageActivity.instance.isAutoRestoreDone = true;
                                AppPrefrences.IsInAppProductRestored = true;
                                AppPrefrences.IsRemoveAds = true;
                                Toast.MakeText(activity, "Restore Successful!", ToastLength.Short).Show();
                                HomePageActivity.instance.UpdateMenu();
                                return;
                            }
                        }

                        if (purchases != null)
                        {
                            if (purchases.Any(p => p.ProductId == clsGeneralOperation.productId_RemoveAds))
                            {
                                AppPrefrences.IsRemoveAds = true;
                                Toast.MakeText(activity, "Restore Successful!", ToastLength.Short).Show();
                            }
                        }

                    }
                }
                catch (Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException purchaseEx)
                {
                    if (purchaseEx.PurchaseError == Plugin.InAppBilling.Abstractions.PurchaseError.AlreadyOwned)
                    {
                        AppPrefrences.IsInAppProductPurchased = true;
                    }
                }
            }
        }
    }
}
