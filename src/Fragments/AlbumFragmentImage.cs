/*
 * Shows the photo albums kept under the app's image root folder and lets the user create, rename,
 * delete, search and open them. When the view is built, the fragment scans the folder tree into
 * the shared tempList unless isUIChanged says the list is already current. It then binds that list
 * to a grid adapter or a list adapter, chosen by a saved preference. Edit mode, search mode and
 * the action bar menu work together through isEditClicked, isSearchOpened and
 * InvalidateOptionsMenu, which makes OnPrepareOptionsMenu pick the icons and titles. Opening an
 * album replaces the content frame with FragmentImages.
 */
namespace SecureCalcAndroid.Fragments
{
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Support.V4.Content;
    using Android.Support.V4.Widget;
    using Android.Support.V7.Widget;
    using Android.Text;
    using Android.Views;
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

    /// <summary>
    /// Album screen fragment; the static instance field lets the nested RecyclerView listener and
    /// other screens reach the live fragment.
    /// </summary>
    public class AlbumFragmentImage : BackHandledFragment
    {
        #region Variables

        /// <summary>
        /// Set only when the grid layout is inflated; it stays null in list mode, and that null is
        /// what OnViewCreated tests to choose the grid path.
        /// </summary>
        private GridView _gvImageAlbum;
        private RecyclerView _RVImageAlbums;
        private Activity activity;
        private Android.Support.V7.App.AlertDialog builder;
        /// <summary>
        /// Set in OnCreateView as RootPath combined with the images root folder name; every album
        /// directory lives directly under it.
        /// </summary>
        private string ImageFolderPath = string.Empty;
        private ImageView imgAddFolder, imageAlbumStyle;
        private AppPrefrences ap;
        /// <summary>
        /// isPopupDisplayed blocks a second add-album dialog. isFilteredDataEmpty makes sure the
        /// "No items found" toast appears only once for each run of searches that match nothing.
        /// </summary>
        private bool isPopupDisplayed, isSearchOpened, isFilteredDataEmpty;
        protected FragmentActivity mActivity;

        private ImageAlbumWithListAdapter _AdapterImageAlbumWithList;
        public ImageAlbumWithGridAdapter _AdapterImageAlbumWithGrid;
        /// <summary>
        /// Assigned nowhere in the methods of this class; other screens may use it.
        /// </summary>
        public int lastOpenedAlbumIndex;
        public int albumToDelete;
        /// <summary>
        /// Set to the latest created fragment in OnCreate; the nested listener reads tempList,
        /// adapters and search state through it.
        /// </summary>
        public static AlbumFragmentImage instance;
        /// <summary>
        /// The album list behind both adapters. Main Album is kept at index 0 and the rest are
        /// ordered by newest folder write time.
        /// </summary>
        public List<AlbumsFromMemory> tempList;
        public LinearLayout LinearImport;
        public static ProgressBar progressBar;
        /// <summary>
        /// Name of the album last ticked in the list view while FragmentImages has copy or move
        /// active. It is cleared again when that album is unticked.
        /// </summary>
        public string copyFolderName = string.Empty;

        private LayoutInflater _inflater;
        private RelativeLayout rel_Rename, rel_Delete, bottom_bar, bottom_barEdit;
        private RelativeLayout bottombar_outer;
        private EditText edtSeach;
        private IMenuItem mSearchAction, mEditAction;
        /// <summary>
        /// Result of the last search filter. Item clicks use it instead of tempList while search is
        /// open and it is non-empty.
        /// </summary>
        private List<AlbumsFromMemory> filteredData;
        #endregion

        #region To manage ui orientation chanage



        /// <summary>
        /// Rebuilt from disk each time GalleryImageAlbums is read; RefreshAlbumListCount copies it
        /// into tempList.
        /// </summary>
        public List<AlbumsFromMemory> lstImageAlbums;
        public bool IfImageAlbumsInList;
        public bool isEditClicked;
        /// <summary>
        /// When true, OnCreateView skips the disk rescan because tempList was already updated in
        /// memory (layout toggle, album added or opened).
        /// </summary>
        public bool isUIChanged = false;
        public TextView txthelp;

        /// <summary>
        /// Set when this fragment shows the permission screen; ShowRateUsPopup_ImageAlbm checks it
        /// so the rate popup does not appear on top of it.
        /// </summary>
        public static bool isPermissionFragmentOpen = false;
        #endregion
        public override void OnCreate(Bundle savedInstanceState)
        {
            // Records itself as the shared instance and reads the saved list/grid choice before
            // any view exists, so OnCreateView can pick the layout.
            base.OnCreate(savedInstanceState);
            instance = this;
            activity =                        Context as Activity;
            ap = new AppPrefrences(activity);
            // Needed so that OnCreateOptionsMenu and OnPrepareOptionsMenu are called for this
            // fragment.
            HasOptionsMenu = true;
            IfImageAlbumsInList = AppPrefrences.IfImageAlbumInList;

        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // This dialog is removed later in OnViewCreated or InitAlbum, unless an export or
            // delete still has it in use.
            CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);

            string Rootpath = HomePageActivity.instance.RootPath;
            ImageFolderPath = System.IO.Path.Combine(Rootpath, clsGeneralOperation.imagesRootDirName);

            if (tempList == null)
            {
                tempList = new List<AlbumsFromMemory>();
            }
            // After a layout toggle or an in-memory change, tempList already holds the albums and
            // the folder scan is skipped.
            if (!isUIChanged)
            {
                RefreshAlbumListCount();
            }
            View rootView;
            // Picks one of three layouts: the blank layout when there are no albums, the grid
            // layout when the preference is off, and the list layout otherwise. The style button
            // shows the icon of the other mode.
            if (tempList == null || tempList.Count == 0)
            {
                rootView = inflater.Inflate(Resource.Layout.activity_albums_blank, container, false);
                ImageView imgHut = rootView.FindViewById<ImageView>(Resource.Id.imageAlbum);
                imgHut.SetBackgroundResource(Resource.Drawable.folder_big);
                ImageView imgHouse = rootView.FindViewById<ImageView>(Resource.Id.imgHouse);
                // In the blank layout bottom_barEdit is never assigned, so the rename/delete
                // wiring below is skipped.
                bottom_bar = rootView.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);
            }
            else if (!IfImageAlbumsInList)
            {
                rootView = inflater.Inflate(Resource.Layout.activity_albums, container, false);
                bottom_barEdit = rootView.FindViewById<RelativeLayout>(Resource.Id.bottom_barEdit);
                bottombar_outer = rootView.FindViewById<RelativeLayout>(Resource.Id.bottombar_outer);
                bottom_bar = rootView.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);
                bottom_barEdit.Visibility = ViewStates.Gone;
                imageAlbumStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.imageAlbumStyle);
                imageAlbumStyle.Visibility = ViewStates.Visible;
                imageAlbumStyle.SetBackgroundResource(Resource.Drawable.list);
                // The check stops a second subscription, which would make one tap toggle the
                // layout twice.
                if (!imageAlbumStyle.HasOnClickListeners)
                {
                    imageAlbumStyle.Click += ChangeImageDisplay;
                }

            }
            else
            {
                rootView = inflater.Inflate(Resource.Layout.activity_albums_list, container, false);

                bottom_barEdit = rootView.FindViewById<RelativeLayout>(Resource.Id.bottom_barEdit);
                bottom_bar = rootView.FindViewById<RelativeLayout>(Resource.Id.bottom_bar);
                bottom_barEdit.Visibility = ViewStates.Gone;
                bottombar_outer = rootView.FindViewById<RelativeLayout>(Resource.Id.bottombar_outer);
                imageAlbumStyle = bottom_bar.FindViewById<ImageView>(Resource.Id.imageAlbumStyle);
                imageAlbumStyle.Visibility = ViewStates.Visible;
                imageAlbumStyle.SetBackgroundResource(Resource.Drawable.grid);
                if (!imageAlbumStyle.HasOnClickListeners)
                {
                    imageAlbumStyle.Click += ChangeImageDisplay;
                }
            }

            imgAddFolder = bottom_bar.FindViewById<ImageView>(Resource.Id.imageAdd);
            imgAddFolder.SetBackgroundResource(Resource.Drawable.add_folder);
            imgAddFolder.Click += ImgAddFolder_Click;


            // Only the grid and list layouts have the edit bar with Rename and Delete.
            if (bottom_barEdit != null)
            {
                rel_Rename = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_Rename);
                if (!rel_Rename.HasOnClickListeners)
                {
                    rel_Rename.Click += Rel_Rename_Click;
                }

                rel_Delete = bottom_barEdit.FindViewById<RelativeLayout>(Resource.Id.rel_Delete);
                if (!rel_Delete.HasOnClickListeners)
                {
                    rel_Delete.Click += Rel_Delete_Click;
                }
            }

            return rootView;
        }
        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            // Keeps a FragmentActivity reference for fragment transactions, RunOnUiThread and
            // options-menu invalidation.
            mActivity = (FragmentActivity)activity;
        }
        public override void OnStart()
        {
            base.OnStart();
            AdsManager.instance?.ManageInterstitialAdsVisibility();
        }
        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.ImageAlbumFragment);

            base.OnResume();

            // When an import was stopped on the gallery screen, the action bar and drawer are put
            // back into their normal state on return.
            if (GalleryFragment.instance != null)
            {
                clsGeneralOperation.printErrorLog("====================== isgone to background : " + GalleryFragment.instance.stopImportingClicked.ToString());
                if (GalleryFragment.instance.stopImportingClicked)
                {
                    HomePageActivity.instance.ShowUpButton(false);
                    HomePageActivity.instance.SupportActionBar.Show();
                    HomePageActivity.instance.mDrawerLayout.RequestLayout();

                }
            }

            HomePageActivity.instance.SetActionBarTitle("Photos");
            HomePageActivity.instance.SetTitleFontSize(false);

            // Runs the purchase check only while the fragment is visible, only for an existing
            // user, and only once, because CheckInAppInfo sets the flag before it connects.
            if (IsVisible && !AppPrefrences.IsInAppProductInfoCheckedInExistingUser && HomePageActivity.IsAppStartAsExistingUser)
            {
                CheckInAppInfo();
            }
            AskPermissionAfterRestoreInApp();

            ShowRateUsPopup_ImageAlbm();

        }

        /// <summary>
        /// Runs at most once after a restored purchase, and only on the album screen
        /// (currentFragment 0). The flag is saved before anything is shown, so a failure does not
        /// ask again. On API 23 and above, if the camera or storage permission is missing, it asks
        /// for the camera permission with request code 104. Tablets do this through the home
        /// activity; phones push a PermissionFragment onto the back stack.
        /// </summary>
        private void AskPermissionAfterRestoreInApp()
        {
            try
            {
                if (!AppPrefrences.IsPermissionAskedAfterRestore
                    && AppPrefrences.IsInAppProductRestored && HomePageActivity.instance.isAutoRestoreDone &&
                    HomePageActivity.instance.currentFragment == 0)
                {
                    AppPrefrences.IsPermissionAskedAfterRestore = true;
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                    {
                        if (ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted
                            || ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
                        {
                            if (MainActivity.IsTablet)
                            {
                                isPermissionFragmentOpen = true;
                                HomePageActivity.instance.bthUpgradeNowClick(new String[] { Android.Manifest.Permission.Camera }, 104, true);

                            }
                            else
                            {
                                // The arguments carry the permission list, request code 104 and
                                // the rationale flag for the permission screen to read.
                                PermissionFragment fragment = new PermissionFragment();
                                Bundle bundle = new Bundle();
                                bundle.PutStringArray("permissions", new String[] { Android.Manifest.Permission.Camera });
                                bundle.PutInt("requestcode", 104);
                                bundle.PutBoolean("showRationale", true);
                                fragment.Arguments = bundle;

                                isPermissionFragmentOpen = true;
                                mActivity.RunOnUiThread(() =>
                                {
                                    HomePageActivity.instance.ShowUpButton(true);
                                });

                                var manager = mActivity.SupportFragmentManager;
                                var transaction = manager.BeginTransaction();
                                transaction.Replace(Resource.Id.content_frame, fragment).AddToBackStack(null).Commit();

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Asks the billing service for past purchases while the network is up. The full product
        /// marks the purchase as restored, removes ads, refreshes the menu and moves on to the
        /// permission request. The remove-ads product only removes ads. The checked flag is set
        /// before connecting, so an error or a failed connection does not retry on the next resume.
        /// </summary>
        private async void CheckInAppInfo()
        {
            clsGeneralOperation.printErrorLog(" ================== IsNetworkConnected : " + HomePageActivity.instance.IsNetworkConnected().ToString());
            if (HomePageActivity.instance.IsNetworkConnected() && !AppPrefrences.IsInAppProductRestored && !AppPrefrences.IsInAppProductInfoCheckedInExistingUser)
            {
                InAppOperations inApp = new InAppOperations();
                try
                {
                    AppPrefrences.IsInAppProductInfoCheckedInExistingUser = true;
                    CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);

                    bool connected = await inApp.ConnectAsync();
                    {
                        // The progress dialog is dismissed right after the connect attempt,
                        // whether or not it succeeded.
                        CustomProgressDialog.RemoveProgressDialog();

                        if (connected)
                        {
                            var productPurchase = await inApp.GetPurchaseProductAsync();
                            if (productPurchase != null)
                            {
                                // Returns early so that a user owning the full product is not
                                // handled again by the remove-ads check below.
                                if (productPurchase.Any(p => p.ProductId == clsGeneralOperation.productId))
                                {
                                    HomePageActivity.instance.isAutoRestoreDone = true;
                                    AppPrefrences.IsInAppProductRestored = true;
                                    AppPrefrences.IsRemoveAds = true;
                                    Toast.MakeText(activity, "Restore Successful!", ToastLength.Short).Show();
                                    HomePageActivity.instance.UpdateMenu();
                                    AskPermissionAfterRestoreInApp();
                                    return;
                                }
                            }

                            if (productPurchase != null)
                            {
                                if (productPurchase.Any(p => p.ProductId == clsGeneralOperation.productId_RemoveAds))
                                {
                                    AppPrefrences.IsRemoveAds = true;
                                    Toast.MakeText(activity, "Restore Successful!", ToastLength.Short).Show();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An AlreadyOwned purchase error is taken as proof of ownership and sets the
                    // purchased flag. Any other error is dropped.
                    Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException iabEx = ex as Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException;
                    if (iabEx != null)
                    {
                        var errorType = iabEx.PurchaseError;
                        if (errorType == Plugin.InAppBilling.Abstractions.PurchaseError.AlreadyOwned)
                        {
                            AppPrefrences.IsInAppProductPurchased = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the rate-us popup on the album screen when the session-frequency rule allows it
        /// and no permission screen is open. It records that the popup was shown in this launch.
        /// </summary>
        public void ShowRateUsPopup_ImageAlbm()
        {
            if (HomePageActivity.instance.currentFragment == 0
                && clsGeneralOperation.IsDisplayRateUs_BySessionFrequency() && !isPermissionFragmentOpen)
            {
                clsGeneralOperation.ShowRateUsPopup(_inflater, activity, this);
                SplashScreenActivity.IsRateUsDisplayedInCurrentLaunch = true;
            }

        }


        public override void OnPause()
        {
            base.OnPause();

            // Closes an open search on pause, so the custom action bar view and the drawer lock do
            // not stay when the user comes back.
            if (mSearchAction != null && isSearchOpened)
            {
                HideKeyboard();
                HandleMenuSearch();
            }


        }

        public override void OnStop()
        {
            base.OnStop();
        }

        #region Action bar menu

        /// <summary>
        /// The Search/Edit menu is inflated only when at least one album exists, so the blank
        /// layout has no menu.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (tempList != null && tempList.Count > 0)
            {
                inflater.Inflate(Resource.Menu.my_action_bar_imageAlbum, menu);
            }
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
            try
            {
                mSearchAction = menu.FindItem(Resource.Id.action_search);
                mEditAction = menu.FindItem(Resource.Id.action_edit);

                // At least two albums are needed because Main Album can't be renamed or deleted.
                // With only that album, Search and Edit are both hidden.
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
                    // While search is open, Edit is hidden and the search item shows a close icon,
                    // so the same item closes the search.
                    if (isSearchOpened)
                    {
                        mEditAction.SetVisible(false);
                        mSearchAction.SetIcon(Resource.Drawable.round_close_button);
                    }
                    else
                    {
                        mEditAction.SetVisible(true);
                        mSearchAction.SetIcon(Resource.Drawable.ic_search_blue);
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
        /// The Edit item toggles edit mode. Entering it shows the rename/delete bar, redraws items
        /// with checkboxes and greys out both actions until something is ticked. Leaving it goes
        /// through RefreshAlbums, which clears every selection and rebuilds the menu.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                if (item.ItemId == Resource.Id.action_edit)
                {
                    if (!isEditClicked)
                    {
                        rel_Rename.Visibility = ViewStates.Visible;
                        rel_Delete.Visibility = ViewStates.Visible;

                        bottom_barEdit.Visibility = ViewStates.Visible;
                        bottom_bar.Visibility = ViewStates.Gone;
                        isEditClicked = true;
                        if (IfImageAlbumsInList)
                        {
                            _AdapterImageAlbumWithList.NotifyDataSetChanged();
                        }
                        else
                        {
                            _AdapterImageAlbumWithGrid.NotifyDataSetChanged();
                        }
                        ChangeIconColor("#c7c9cb", 0);
                        mActivity.InvalidateOptionsMenu();
                    }
                    else
                    {
                        RefreshAlbums();
                        bottom_barEdit.Visibility = ViewStates.Gone;
                        bottom_bar.Visibility = ViewStates.Visible;
                        isEditClicked = false;
                    }
                    return true;
                }
                else if (item.ItemId == Resource.Id.action_search)
                {

                    HandleMenuSearch();

                    return true;

                }
                else
                {
                    return base.OnOptionsItemSelected(item);
                }

            }
            catch (Exception ex)
            {
                // Any exception in handling reports the item as unhandled.
                return false;

            }
        }

        /// <summary>
        /// Puts the shared action bar back to showing its title, clears both search flags and every
        /// album selection, and leaves edit mode. A later reattach, such as the layout toggle, then
        /// starts from a clean state.
        /// </summary>
        public override void OnDetach()
        {
            try
            {
                base.OnDetach();
                if (edtSeach != null)
                {
                    HideKeyboard();
                }
                var actionbar = HomePageActivity.instance.SupportActionBar;
                actionbar.SetDisplayShowCustomEnabled(false);
                actionbar.SetDisplayShowTitleEnabled(true);
                isSearchOpened = false;
                HomePageActivity.instance.isSearchOpened = false;
                if (tempList != null)
                {
                    tempList.ForEach(a => a.IsImageAlbumSelected = false);
                }
                isEditClicked = false;
            }
            catch (Exception ex)
            {

            }

        }

        #endregion

        /// <summary>
        /// Binds tempList to the grid when the grid layout is in use and the preference is grid;
        /// otherwise it builds a linear RecyclerView with the list adapter. Both paths remove the
        /// progress dialog unless an export or delete still needs it.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try
            {
                base.OnViewCreated(view, savedInstanceState);

                _gvImageAlbum = (GridView)view.FindViewById(Resource.Id.imageAlbumgal);

                if (_gvImageAlbum != null && !IfImageAlbumsInList)
                {
                    InitAlbum();
                }
                else
                {
                    _RVImageAlbums = (RecyclerView)view.FindViewById(Resource.Id.RVImageAlbums);
                    RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(activity);
                    _RVImageAlbums.SetLayoutManager(layoutManager);

                    // The list adapter sends taps to this listener. The listener has no reference
                    // of its own and reaches the fragment through the static instance.
                    IListener albumlistener = new ImageAlbumRecyclerActivityListner();
                    _AdapterImageAlbumWithList = new ImageAlbumWithListAdapter(activity, albumlistener, tempList);
                    _RVImageAlbums.SetAdapter(_AdapterImageAlbumWithList);

                    if (!AppPrefrences.IsExporting && !AppPrefrences.IsDeleting)
                    {
                        CustomProgressDialog.RemoveProgressDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                CustomProgressDialog.RemoveProgressDialog();
            }


        }

        /// <summary>
        /// Returns an empty tag.
        /// </summary>
        public override string TagText
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returning true consumes Back. In edit mode Back clears all selections and leaves edit
        /// mode; with search open it closes the search. Otherwise the host handles Back as usual.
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
                    if (IfImageAlbumsInList)
                    {
                        _AdapterImageAlbumWithList.NotifyDataSetChanged();
                    }
                    else
                    {
                        _AdapterImageAlbumWithGrid.NotifyDataSetChanged();
                    }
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

        #region Folder Functions

        /// <summary>
        /// Tap handler for the list layout. All state is read from AlbumFragmentImage.instance, so
        /// it acts on the most recently created fragment.
        /// </summary>
        public class ImageAlbumRecyclerActivityListner : IListener
        {
            public void OnClick(int index)
            {
            }

            public void OnLongClick(int index)
            {
            }

            /// <summary>
            /// Flips the tapped album's selection in the adapter data and copies the new value into
            /// tempList at the same index, so both sources agree. Main Album can't be selected. The
            /// count of selected albums then sets the edit-bar colours; for example, two ticked
            /// albums enable Delete but grey out Rename.
            /// </summary>
            public void OnRecyclerViewItemClick(int index, View view)
            {
                try
                {
                    ImageView imageView = view.FindViewById<ImageView>(Resource.Id.imgSelectImageAlbum);

                    if (AlbumFragmentImage.instance.tempList[index].BucketDisplayName != "Main Album")
                    {
                        AlbumFragmentImage.instance._AdapterImageAlbumWithList._data[index].IsImageAlbumSelected = !AlbumFragmentImage.instance._AdapterImageAlbumWithList._data[index].IsImageAlbumSelected;
                        AlbumFragmentImage.instance.tempList[index].IsImageAlbumSelected = AlbumFragmentImage.instance._AdapterImageAlbumWithList._data[index].IsImageAlbumSelected;
                        if (AlbumFragmentImage.instance.tempList[index].IsImageAlbumSelected)
                        {
                            imageView.SetBackgroundResource(Resource.Drawable.checkbox_checked);
                            if (FragmentImages.instance != null)
                            {
                                if (FragmentImages.instance.isCopyClicked || FragmentImages.instance.isMoveClicked)
                                {
                                    AlbumFragmentImage.instance.copyFolderName = AlbumFragmentImage.instance.tempList[index].BucketDisplayName;
                                }
                            }
                        }
                        else
                        {
                            imageView.SetBackgroundResource(Resource.Drawable.checkbox_unchecked);
                            if (FragmentImages.instance != null)
                            {
                                if (FragmentImages.instance.isCopyClicked || FragmentImages.instance.isMoveClicked)
                                {
                                    AlbumFragmentImage.instance.copyFolderName = string.Empty;
                                }
                            }

                        }
                        int countt = AlbumFragmentImage.instance.tempList.Count(a => a.IsImageAlbumSelected);
                        if (countt > 0)
                        {
                            AlbumFragmentImage.instance.ChangeIconColor("#616469", countt);
                        }
                        else
                        {
                            AlbumFragmentImage.instance.ChangeIconColor("#c7c9cb", countt);
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }

            /// <summary>
            /// Picks the tapped album by index from filteredData while a non-empty search is open,
            /// and from tempList otherwise. It closes search and then navigates off the UI thread.
            /// For example, with search "tr" matching only "Trip", index 0 means "Trip", not Main
            /// Album.
            /// </summary>
            public async void ShowImage(int index)
            {
                try
                {
                    string albumm;
                    CustomProgressDialog.ShowProgressDialog(AlbumFragmentImage.instance.activity, "", "Loading...", false);

                    if (AlbumFragmentImage.instance.isSearchOpened)
                    {

                        if (AlbumFragmentImage.instance.filteredData != null
                                && AlbumFragmentImage.instance.filteredData.Count > 0)
                        {
                            albumm = AlbumFragmentImage.instance.filteredData.ElementAt(index).BucketDisplayName;
                        }
                        else
                        {
                            albumm = AlbumFragmentImage.instance.tempList.ElementAt(index).BucketDisplayName;
                        }
                        AlbumFragmentImage.instance.HandleMenuSearch();

                    }
                    else
                    {
                        albumm = AlbumFragmentImage.instance.tempList.ElementAt(index).BucketDisplayName;
                    }

                    await Task.Run(() =>
                    {
                        AlbumFragmentImage.instance.PerformOperations(albumm);

                    });
                }
                catch (Exception ex)
                {
                }
            }
        }
        /// <summary>
        /// Opens the rename dialog for the single selected album. The dialog is shown only when
        /// exactly one album is ticked.
        /// </summary>
        private void Rel_Rename_Click(object sender, EventArgs e)
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            View view = _inflater.Inflate(Resource.Layout.create_album_dialogue, null);
            Android.Support.V7.App.AlertDialog builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
            builder.SetView(view);
            builder.SetCanceledOnTouchOutside(false);
            builder.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);

            TextView txtView = view.FindViewById<TextView>(Resource.Id.alert_createFolder);
            Button button = view.FindViewById<Button>(Resource.Id.alert_Done);
            Button buttonCancel = view.FindViewById<Button>(Resource.Id.alert_Cancel);
            EditText editText = view.FindViewById<EditText>(Resource.Id.alert_edit_folder_name);

            // The first selected album's name fills the text box and is kept as the old name when
            // the Done button renames the folder.
            string folderName = tempList.Where(a => a.IsImageAlbumSelected).Select(a => a.BucketDisplayName).FirstOrDefault();
            editText.Text = folderName;
            editText.SetSelection(editText.Text.Length);
            ImageView imageView = view.FindViewById<ImageView>(Resource.Id.alert_pen);
            imageView.SetBackgroundResource(Resource.Drawable.pencil);
            builder.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
            builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            txtView.Text = "Rename Album";
            button.SoundEffectsEnabled = false;

            editText.TextChanged += (object s, Android.Text.TextChangedEventArgs ev) =>
            {
                try
                {
                    // Caps the name at 25 characters. Setting Text raises TextChanged again, so a
                    // longer paste loses one character per nested call until 25 remain.
                    if (editText.Text.Length > 25)
                    {
                        editText.Text = editText.Text.Remove(editText.Text.Length - 1);
                        editText.SetSelection(25);
                    }
                    // Clears a field that holds only whitespace, so a name can't start with
                    // spaces.
                    if ((editText.Text.Length > 0 && string.IsNullOrWhiteSpace(editText.Text))
                        && string.IsNullOrWhiteSpace(ev.Text.ToString()))
                    {
                        editText.Text = string.Empty;
                    }
                    // Colours the Done and Cancel buttons and turns Done's click sound on or off,
                    // depending on whether any text is present.
                    if (!string.IsNullOrEmpty(editText.Text))
                    {
                        button.SoundEffectsEnabled = true;
                        buttonCancel.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#b6b6b6"), Android.Graphics.PorterDuff.Mode.SrcIn);
                        button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#42b72a"), Android.Graphics.PorterDuff.Mode.SrcIn);
                    }
                    else
                    {
                        button.SoundEffectsEnabled = false;
                        buttonCancel.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#c1c1c1"), Android.Graphics.PorterDuff.Mode.SrcIn);
                        button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#a1db94"), Android.Graphics.PorterDuff.Mode.SrcIn);
                    }
                }
                catch (Exception exx)
                {
                }

            };

            buttonCancel.Click += delegate {
                builder.Dismiss();
            };

            button.Click += delegate
            {
                // Main Album is never renamed; the dialog just closes.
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

                    // Rejects any character that is not an ASCII letter, a digit or whitespace.
                    if (Regex.IsMatch(editText.Text, "[^A-Za-z0-9\\s]"))
                    {
                        Toast.MakeText(activity, "No special characters allowed.", ToastLength.Short).Show();
                        return;
                    }
                    DirectoryInfo dir1 = new DirectoryInfo(ImageFolderPath);
                    // Looks for a clash without regard to case: renaming to "trip" fails if "Trip"
                    // already exists.
                    DirectoryInfo dir1_SubFolder = dir1.EnumerateDirectories().Where(o => o.Name.ToLower() == editText.Text.Trim().ToLower()).FirstOrDefault();

                    if (dir1_SubFolder == null)
                    {
                        // Renames the directory on disk, then updates the in-memory albums with
                        // the old name and clears their selection.
                        Java.IO.File sdOlde = new Java.IO.File(System.IO.Path.Combine(ImageFolderPath, folderName));
                        Java.IO.File sdNew = new Java.IO.File(System.IO.Path.Combine(ImageFolderPath, editText.Text.Trim()));
                        bool res = sdOlde.RenameTo(sdNew);
                        sdOlde.Dispose();
                        sdNew.Dispose();
                        List<AlbumsFromMemory> lst = tempList.Where(p => p.BucketDisplayName == folderName).ToList();
                        foreach (AlbumsFromMemory album in lst)
                        {
                            album.BucketDisplayName = editText.Text.Trim();
                            album.IsImageAlbumSelected = false;
                            foreach (ImagesFromMemory item in album.lstImagesOfBucket)
                            {
                                // Rewrites each image path, replacing every whole-word match of
                                // the old name with the new one. For example,
                                // ".../Trip/original/a.jpg" renamed to "Holiday" becomes
                                // ".../Holiday/original/a.jpg".
                                item.SelectedFile = Regex.Replace(
                                  item.SelectedFile, @"\b" + Regex.Escape(folderName) + @"\b", editText.Text.Trim());
                            }
                        }
                        ChangeIconColor("#c7c9cb", 0);
                        builder.Dismiss();

                    }
                    else
                    {
                        Toast.MakeText(activity, "This Name Already Exist", ToastLength.Long).Show();

                    }


                    // The adapter is reloaded from tempList whether the rename succeeded or hit
                    // the duplicate-name toast.
                    if (IfImageAlbumsInList)
                    {
                        _AdapterImageAlbumWithList.AddAll(tempList);
                    }
                    else
                    {
                        _AdapterImageAlbumWithGrid.AddAll(tempList);
                    }

                }
            };

            Android.Graphics.Typeface tf = Android.Graphics.Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            txtView.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            button.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            buttonCancel.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            editText.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);

            if (tempList.Where(a => a.IsImageAlbumSelected).ToList().Count == 1 && !string.IsNullOrEmpty(folderName))
            {
                builder.Show();
            }
        }
        /// <summary>
        /// Builds a confirm dialog that reuses the album layout with the text box hidden. The
        /// selected names are captured when the dialog opens. The dialog is shown only when at
        /// least one album is selected.
        /// </summary>
        private void Rel_Delete_Click(object sender, EventArgs e)
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            View view = _inflater.Inflate(Resource.Layout.create_album_dialogue, null);
            Android.Support.V7.App.AlertDialog builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
            builder.SetView(view);
            builder.SetCanceledOnTouchOutside(false);

            TextView txtView = view.FindViewById<TextView>(Resource.Id.alert_createFolder);
            Button button = view.FindViewById<Button>(Resource.Id.alert_Done);
            Button buttonCancel = view.FindViewById<Button>(Resource.Id.alert_Cancel);
            EditText editText = view.FindViewById<EditText>(Resource.Id.alert_edit_folder_name);
            ImageView imageAlert = view.FindViewById<ImageView>(Resource.Id.alert_pen);
            builder.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
            builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            editText.Visibility = ViewStates.Gone;
            button.Text = ("Delete");
            buttonCancel.Text = ("Cancel");
            imageAlert.SetBackgroundResource(Resource.Drawable.trash);

            buttonCancel.Click += (a, b) => builder.Dismiss();

            List<string> folderIndices = tempList.FindAll(a => a.IsImageAlbumSelected).Select(a => a.BucketDisplayName).ToList();
            if (folderIndices.Count == 1)
            {
                txtView.Text = "Delete This Album?";
            }
            else
            {
                // Builds the title from the count; for example, three selected albums give "Delete
                // 3 Albums?".
                txtView.Text = "Delete " + folderIndices.Count + " Albums?";
            }
            button.Click += async (a, b) =>
            {
                builder.Dismiss();

                CustomProgressDialog.ShowProgressDialog(activity, "", "Deleting...", false);
                // Deletion runs on a worker thread behind a "Deleting..." progress dialog. The
                // grey colours are put back once it finishes.
                var result = await Task.Run(() => DeleteFolder(folderIndices));
                ChangeIconColor("#c7c9cb", 0);
                CustomProgressDialog.RemoveProgressDialog();
            };
            Android.Graphics.Typeface tf = Android.Graphics.Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            txtView.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            button.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            buttonCancel.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);

            if (folderIndices.Count > 0)
            {
                builder.Show();
            }

        }
        
        /// <summary>
        /// Deletes each named album directory with all of its contents and removes the matching
        /// entry from tempList. The list is then reloaded on the UI thread. The returned flag
        /// reflects only the last folder deleted.
        /// </summary>
        private async Task<bool> DeleteFolder(List<string> foldersToDelete)
        {
            EditFunctions editFun = new EditFunctions(activity);
            bool isDeleted = false;
            foreach (string fodlerName in foldersToDelete)
            {
                Java.IO.File sd = new Java.IO.File(System.IO.Path.Combine(ImageFolderPath, fodlerName));
                isDeleted = editFun.DeleteNoEmptyData(sd);
                AlbumsFromMemory alb = tempList.Where(a => a.BucketDisplayName == fodlerName).FirstOrDefault();
                tempList.Remove(alb);

            }

            mActivity.RunOnUiThread(() => { RefreshAlbums(); });
            return isDeleted;
        }

        /// <summary>
        /// Clears every selection and reloads the active adapter from tempList. It also rebuilds
        /// the menu so the Edit/Done title and item visibility match the new state.
        /// </summary>
        private void RefreshAlbums()
        {
            tempList.ForEach(a => a.IsImageAlbumSelected = false);

            if (tempList.Count == 1)
            {
                //Hide ediit bar and show main bottom bar
                //Because in edit mode only "Main album" folder is left
                //And "Main album" folder can't be delete or rename
                isEditClicked = false;

                bottom_bar.Visibility = ViewStates.Visible;
                bottom_barEdit.Visibility = ViewStates.Gone;
            }

            // Only one adapter exists at a time, so the preference decides which one is reloaded.
            if (IfImageAlbumsInList)
            {
                _AdapterImageAlbumWithList.AddAll(tempList);
                _AdapterImageAlbumWithList.NotifyDataSetChanged();
            }
            else
            {
                _AdapterImageAlbumWithGrid.AddAll(tempList);
                _AdapterImageAlbumWithGrid.NotifyDataSetChanged();
            }
            mActivity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// Hides the soft keyboard using the search box's window token; edtSeach must already be
        /// set by HandleMenuSearch.
        /// </summary>
        private void HideKeyboard()
        {
            Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)
                                            mActivity.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(edtSeach.ApplicationWindowToken, 0);
        }

        /// <summary>
        /// Toggles search mode. Opening it swaps the action bar title for a search box, locks the
        /// drawer shut, hides the bottom bar and drops the album view's bottom margin to 0. Closing
        /// it puts these back, sets the bottom margin to the action bar height, clears the filter
        /// and reloads the full tempList.
        /// </summary>
        private void HandleMenuSearch()
        {
            var actionbar = HomePageActivity.instance.SupportActionBar;
            if (isSearchOpened)
            {
                //search was opened so close it and refresh data

                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(true);
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);

                bottombar_outer.Visibility = ViewStates.Visible;
                if (IfImageAlbumsInList)
                {
                    RelativeLayout.LayoutParams layoutParams = (RelativeLayout.LayoutParams)_RVImageAlbums.LayoutParameters;
                    layoutParams.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _RVImageAlbums.RequestLayout();
                }
                else
                {
                    RelativeLayout.LayoutParams layoutParamsGrid = (RelativeLayout.LayoutParams)_gvImageAlbum.LayoutParameters;
                    layoutParamsGrid.SetMargins(0, 0, 0, HomePageActivity.instance.SupportActionBar.Height);
                    _gvImageAlbum.RequestLayout();
                }

                HideKeyboard();
                actionbar.SetDisplayShowCustomEnabled(false);
                actionbar.SetDisplayShowTitleEnabled(true);
                HomePageActivity.instance.SetActionBarTitle("Photos");
                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_search_blue));
                isSearchOpened = false;
                HomePageActivity.instance.isSearchOpened = false;
                isFilteredDataEmpty = false;
                // Dropping the filter makes later item clicks index into tempList again.
                filteredData = null;
                if (IfImageAlbumsInList)
                {
                    _AdapterImageAlbumWithList.AddAll(tempList);
                }
                else
                {
                    _AdapterImageAlbumWithGrid.AddAll(tempList);
                }
            }
            else
            {

                HomePageActivity.instance.SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                HomePageActivity.instance.SupportActionBar.SetDisplayShowHomeEnabled(false);
                HomePageActivity.instance.mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed);

                bottombar_outer.Visibility = ViewStates.Gone;

                if (IfImageAlbumsInList)
                {
                    RelativeLayout.LayoutParams layoutParams = (RelativeLayout.LayoutParams)_RVImageAlbums.LayoutParameters;
                    layoutParams.SetMargins(0, 0, 0, 0);
                    _RVImageAlbums.RequestLayout();
                }
                else
                {
                    RelativeLayout.LayoutParams layoutParamsGrid = (RelativeLayout.LayoutParams)_gvImageAlbum.LayoutParameters;
                    layoutParamsGrid.SetMargins(0, 0, 0, 0);
                    _gvImageAlbum.RequestLayout();
                }
                actionbar.SetDisplayShowTitleEnabled(false);
                HomePageActivity.instance.SetActionBarTitle(string.Empty);
                actionbar.SetDisplayShowCustomEnabled(true);
                // Each opening inflates a new custom view, so the search box and its handlers are
                // attached to the new EditText each time.
                actionbar.SetCustomView(Resource.Layout.layout_search_custom);

                edtSeach = (EditText)actionbar.CustomView.FindViewById(Resource.Id.edit_search);
                edtSeach.SetTextColor(Android.Graphics.Color.White);
                edtSeach.SetHintTextColor(Android.Graphics.Color.ParseColor("#6894ec"));
                edtSeach.TextChanged += EdtSeach_TextChanged;
                edtSeach.EditorAction += (a, b) =>
                {
                    Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)
                                                    mActivity.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(edtSeach.WindowToken, 0);
                };

                edtSeach.RequestFocus();
                Android.Views.InputMethods.InputMethodManager imm1 = (Android.Views.InputMethods.InputMethodManager)
                                                mActivity.GetSystemService(Context.InputMethodService);
                // Focuses the box and forces the keyboard open so the user can type at once.
                imm1.ShowSoftInput(edtSeach, Android.Views.InputMethods.ShowFlags.Forced);
                mSearchAction.SetIcon(ContextCompat.GetDrawable(activity, Resource.Drawable.ic_search_blue));
                isSearchOpened = true;
                HomePageActivity.instance.isSearchOpened = true;
            }
            mActivity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// Filters tempList by a case-insensitive substring match on the album name and shows the
        /// result in the active adapter. "No items found" is shown once when matches first drop to
        /// zero and not again until a match resets the flag. For example, "tr" keeps "Trip", and
        /// "xyz" shows the toast once.
        /// </summary>
        private void EdtSeach_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            string x = e.Text.ToString();
            filteredData = tempList.Where(a => a.BucketDisplayName.ToLower().Contains(e.Text.ToString().ToLower())).ToList();
            if (filteredData.Count == 0 && !isFilteredDataEmpty)
            {
                isFilteredDataEmpty = true;
                Toast tata = Toast.MakeText(activity, "No items found.", ToastLength.Short);
                tata.SetGravity(GravityFlags.Top | GravityFlags.CenterHorizontal, 0, HomePageActivity.instance.SupportActionBar.Height);
                tata.Show();
            }
            else if (filteredData.Count > 0)
            {
                isFilteredDataEmpty = false;
            }
            if (IfImageAlbumsInList)
            {
                _AdapterImageAlbumWithList.AddAll(filteredData);
            }
            else
            {
                _AdapterImageAlbumWithGrid.AddAll(filteredData);
            }
        }

        #endregion

        #region AddFolder
        /// <summary>
        /// Opens the create-album dialog only on the album screen, only when no such dialog is
        /// already open, and only when storage is not low.
        /// </summary>
        private void ImgAddFolder_Click(object sender, EventArgs e)
        {
            if (HomePageActivity.instance.currentFragment == 0 && !isPopupDisplayed)
            {
                if (!clsGeneralOperation.IsLowStorageSpace)
                {
                    _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                    View view = _inflater.Inflate(Resource.Layout.create_album_dialogue, null);
                    builder = new Android.Support.V7.App.AlertDialog.Builder(activity).Create();
                    builder.SetView(view);
                    builder.SetCanceledOnTouchOutside(false);
                    builder.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
                    TextView txtView = view.FindViewById<TextView>(Resource.Id.alert_createFolder);
                    Button button = view.FindViewById<Button>(Resource.Id.alert_Done);
                    Button buttonCancel = view.FindViewById<Button>(Resource.Id.alert_Cancel);
                    EditText editText = view.FindViewById<EditText>(Resource.Id.alert_edit_folder_name);

                    isPopupDisplayed = true;
                    ImageView imageView = view.FindViewById<ImageView>(Resource.Id.alert_pen);
                    imageView.SetBackgroundResource(Resource.Drawable.pencil);
                    builder.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
                    builder.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#a1db94"), Android.Graphics.PorterDuff.Mode.SrcIn);
                    button.SoundEffectsEnabled = false;
                    editText.TextChanged += (object s, Android.Text.TextChangedEventArgs ev) =>
                    {
                        try
                        {
                            // Same 25-character cap and whitespace clearing as the rename dialog.
                            // Here Done turns green only when the text has a non-whitespace
                            // character.
                            if (editText.Text.Length > 25)
                            {
                                editText.Text = editText.Text.Remove(editText.Text.Length - 1);
                                editText.SetSelection(25);
                            }
                            if ((editText.Text.Length > 0 && string.IsNullOrWhiteSpace(editText.Text))
                                && string.IsNullOrWhiteSpace(ev.Text.ToString()))
                            {
                                editText.Text = string.Empty;
                            }
                            if (!string.IsNullOrWhiteSpace(editText.Text))
                            {
                                button.SoundEffectsEnabled = true;
                                button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#42b72a"), Android.Graphics.PorterDuff.Mode.SrcIn);
                            }
                            else
                            {
                                button.SoundEffectsEnabled = false;
                                button.Background.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#a1db94"), Android.Graphics.PorterDuff.Mode.SrcIn);
                            }
                        }
                        catch (Exception exx)
                        {

                        }
                    };

                    // On Done with valid text and no clash (ignoring case), it creates the
                    // directory and adds an album with an empty image list and the folder's write
                    // time. The list is re-sorted and shown, then an interstitial ad is requested.
                    // Blank text leaves the dialog open.
                    button.Click += delegate
                    {

                        if (!string.IsNullOrWhiteSpace(editText.Text))
                        {
                            if (Regex.IsMatch(editText.Text, "[^A-Za-z0-9\\s]"))
                            {
                                Toast.MakeText(activity, "No special characters allowed.", ToastLength.Short).Show();
                                return;
                            }
                            string rootPath = HomePageActivity.instance.RootPath;
                            string filepath = string.Empty;
                            DirectoryInfo dir1 = new DirectoryInfo(ImageFolderPath);
                            DirectoryInfo dir1_SubFolder = dir1.EnumerateDirectories().Where(o => o.Name.ToLower() == editText.Text.Trim().ToLower()).FirstOrDefault();
                            if (dir1_SubFolder == null)
                            {
                                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(ImageFolderPath, editText.Text.Trim()));
                                builder.Dismiss();
                                // Marks tempList as already current, so a rebuilt view does not
                                // rescan the disk.
                                isUIChanged = true;
                                AlbumsFromMemory album = new AlbumsFromMemory()
                                {
                                    BucketDisplayName = editText.Text.Trim(),
                                    IsImageAlbumSelected = false,
                                    lstImagesOfBucket = new List<ImagesFromMemory>(),
                                    LastAccessDate = System.IO.File.GetLastWriteTime(System.IO.Path.Combine(ImageFolderPath,  editText.Text.Trim())),
                                };
                                tempList.Add(album);

                                // Takes Main Album out, sorts the rest newest first and puts it
                                // back at index 0; a new album therefore appears second. The sort
                                // makes a new list object, so tempList now refers to a different
                                // list.
                                AlbumsFromMemory lst = tempList.Where(l => l.BucketDisplayName == "Main Album").FirstOrDefault();
                                tempList.Remove(lst);
                                tempList = tempList.OrderByDescending(m => m.LastAccessDate).ToList();
                                tempList.Insert(0, lst);

                                RefreshAlbums();

                                HomePageActivity.instance.objAdsManager.ShowInterstitialAds();

                            }
                            else
                            {
                                Toast.MakeText(activity, "This Name Already Exist", ToastLength.Long).Show();
                            }
                        }
                        // Cleared after every Done press, including rejected names, so the add
                        // button works again even if the dialog stays open.
                        isPopupDisplayed = false;


                    };
                    buttonCancel.Click += (a, b) =>
                    {
                        builder.Dismiss();
                        isPopupDisplayed = false;
                    };

                    // Also clears the flag if the dialog is cancelled by other means, such as the
                    // Back key.
                    builder.CancelEvent += (a, b) =>
                    {
                        isPopupDisplayed = false;
                    };

                    Android.Graphics.Typeface tf = Android.Graphics.Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
                    txtView.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
                    button.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
                    buttonCancel.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
                    editText.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);

                    builder.Show();
                }
                else
                {
                    Toast.MakeText(mActivity, mActivity.GetString(Resource.String.lowstoragemessage), ToastLength.Short).Show();
                }
            }
        }
        #endregion

        #region InitializeAlbumList
        /// <summary>
        /// Creates the grid adapter, fills it from tempList and attaches it with the click handler.
        /// It then removes the loading dialog unless an export or delete is running.
        /// </summary>
        private void InitAlbum()
        {
            try
            {
                _gvImageAlbum.FastScrollEnabled = false;
                _AdapterImageAlbumWithGrid = new ImageAlbumWithGridAdapter(activity);
                _gvImageAlbum.ItemClick += OnItemClickedAlbum;
                _AdapterImageAlbumWithGrid.AddAll(tempList);
                _gvImageAlbum.Adapter = _AdapterImageAlbumWithGrid;

                if (!AppPrefrences.IsExporting && !AppPrefrences.IsDeleting)
                {
                    CustomProgressDialog.RemoveProgressDialog();
                }
            }
            catch (Exception exe)
            {
            }

        }

        /// <summary>
        /// Outside edit mode, a tap opens the album, picked from filteredData during a non-empty
        /// search and from tempList otherwise. In edit mode on the grid, it toggles selection for
        /// any album but Main Album and updates the edit-bar colours from the count of selected
        /// albums.
        /// </summary>
        private async void OnItemClickedAlbum(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                if (!isEditClicked)
                {
                    CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);

                    string albumm = string.Empty;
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
                    {
                        albumm = tempList.ElementAt(e.Position).BucketDisplayName;
                    }
                    // Set before leaving, so coming back to this fragment reuses tempList instead
                    // of rescanning.
                    isUIChanged = true;

                    await Task.Run(() =>
                    {
                        PerformOperations(albumm);

                    });

                }
                else
                {
                    if (!IfImageAlbumsInList)
                    {
                        if (tempList.ElementAt(e.Position).BucketDisplayName != "Main Album")
                        {
                            _AdapterImageAlbumWithGrid.ChangeSelection(e.View, e.Position);
                        }
                        int countt = tempList.Count(a => a.IsImageAlbumSelected);
                        if (countt > 0)
                        {
                            ChangeIconColor("#616469", countt);
                        }
                        else
                        {
                            ChangeIconColor("#C7C9CB", countt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Stores the album's full path as the images folder for the home activity. It then
        /// replaces the content frame with FragmentImages, passing the name under "albumname" and
        /// adding it to the back stack. It is called from a Task.Run worker, so only the up-button
        /// change is posted to the UI thread.
        /// </summary>
        private void PerformOperations(string album)
        {
            FragmentImages fragment = new FragmentImages();
            Bundle bundle = new Bundle();
            bundle.PutString("albumname", album);
            fragment.Arguments = bundle;
            string Rootpath = HomePageActivity.instance.RootPath;
            if (HomePageActivity.instance != null)
            {
                HomePageActivity.instance.RootPathImagesFolder = System.IO.Path.Combine(ImageFolderPath, album);
            }

            mActivity.RunOnUiThread(() =>
            {
                HomePageActivity.instance.ShowUpButton(true);
            });

            var manager = mActivity.SupportFragmentManager;
            var transaction = manager.BeginTransaction();
            transaction.Replace(Resource.Id.content_frame, fragment, "ImageFragmentTag").AddToBackStack("ImageBackStack").Commit();
        }
        #endregion

        #region Check for images empty or not

        /// <summary>
        /// Scans ImageFolderPath and makes one album for each non-hidden entry, named after that
        /// entry and dated by its last write time. Each album gets an empty image list here. Main
        /// Album goes first and the rest are sorted newest first. Any exception returns whatever
        /// was collected so far.
        /// </summary>
        private System.Collections.Generic.IEnumerable<AlbumsFromMemory> GalleryImageAlbums
        {
            get
            {

                try
                {
                    lstImageAlbums = new List<AlbumsFromMemory>();

                    Java.IO.File mDirectory = new Java.IO.File(ImageFolderPath);

                    Java.IO.File[] LstAlbum = mDirectory.ListFiles();
                    if (LstAlbum != null)
                    {
                        foreach (Java.IO.File itemAlbum in LstAlbum)
                        {
                            if (!itemAlbum.IsHidden)
                            {
                                AlbumsFromMemory objAlbumsFromMemory = new AlbumsFromMemory()
                                {
                                    BucketDisplayName = itemAlbum.Name,
                                    IsImageAlbumSelected = false
                                };

                                string Foldername = System.IO.Path.Combine(ImageFolderPath, itemAlbum.Name);

                                // Each album keeps matching files in "thumb" and "original"
                                // subfolders.
                                string Thumbfolder = System.IO.Path.Combine(Foldername, "thumb");
                                string Originalpath = System.IO.Path.Combine(Foldername, "original");

                                Java.IO.File mDirectoryThumb = new Java.IO.File(Thumbfolder);
                                Java.IO.File[] LstFiles = mDirectoryThumb.ListFiles();
                                Java.IO.File mDirectoryOriginal = new Java.IO.File(Originalpath);
                                Java.IO.File[] LstOriginalFiles = mDirectoryOriginal.ListFiles();

                                try
                                {
                                    // When the two folder counts differ, it deletes files in the
                                    // larger folder whose base name (the text before the first
                                    // dot) has no match in the other. For example, original
                                    // {a.jpg, b.jpg} and thumb {a.png} lead to b.jpg being
                                    // deleted. A missing subfolder gives a null array, and the
                                    // inner catch skips this step.
                                    if (LstOriginalFiles.Count() != LstFiles.Count())
                                    {
                                        if (LstOriginalFiles.Count() > LstFiles.Count())
                                        {
                                            List<Java.IO.File> lstFilesToRemove = LstOriginalFiles.Where(p =>
                                                                                   LstFiles.All(q => p.Name.Split('.').FirstOrDefault() != q.Name.Split('.').FirstOrDefault()))
                                                                                   .ToList();
                                            for (int i = 0; i < lstFilesToRemove.Count(); i++)
                                            {
                                                System.IO.File.Delete(lstFilesToRemove[i].Path);
                                                LstOriginalFiles.ToList().Remove(lstFilesToRemove[i]);
                                            }
                                        }
                                        else if (LstOriginalFiles.Count() < LstFiles.Count())
                                        {
                                            List<Java.IO.File> lstFilesToRemove = LstFiles.Where(p =>
                                                                                   LstOriginalFiles.All(q => p.Name.Split('.').FirstOrDefault() != q.Name.Split('.').FirstOrDefault()))
                                                                                   .ToList();
                                            for (int i = 0; i < lstFilesToRemove.Count(); i++)
                                            {
                                                System.IO.File.Delete(lstFilesToRemove[i].Path);
                                                LstFiles.ToList().Remove(lstFilesToRemove[i]);
                                            }
                                        }

                                    }
                                }
                                catch (Exception exx)
                                {
                                }

                                List<ImagesFromMemory> lstImagesOfBucket = new List<ImagesFromMemory>();

                                objAlbumsFromMemory.LastAccessDate = System.IO.File.GetLastWriteTime(Foldername);
                                objAlbumsFromMemory.lstImagesOfBucket = lstImagesOfBucket;
                                lstImageAlbums.Add(objAlbumsFromMemory);

                                // Disposes the Java file wrappers once they are no longer needed,
                                // so their Java peers are released.
                                if (LstFiles != null)
                                {
                                    for (int j = 0; j < LstFiles.Length; j++)
                                    {
                                        LstFiles[j].Dispose();
                                    }
                                }

                                if (LstOriginalFiles != null)
                                {
                                    for (int k = 0; k < LstOriginalFiles.Length; k++)
                                    {
                                        LstOriginalFiles[k].Dispose();
                                    }
                                }
                            }

                        }
                    }
                    AlbumsFromMemory mainAlbumItem = lstImageAlbums.Where(a => a.BucketDisplayName == "Main Album").FirstOrDefault();
                    lstImageAlbums.Remove(mainAlbumItem);
                    lstImageAlbums = lstImageAlbums.OrderByDescending(e => e.LastAccessDate).ToList();
                    lstImageAlbums.Insert(0, mainAlbumItem);

                    if (LstAlbum != null)
                    {
                        for (int l = 0; l < LstAlbum.Length; l++)
                        {
                            LstAlbum[l].Dispose();
                        }
                    }

                }
                catch (Exception ex)
                {
                }

                return lstImageAlbums;
            }
        }
        /// <summary>
        /// When we export all photos to gallery and away from app
        /// Then need to refresh album list
        /// Otherwise it will get crash due to reference of images
        /// </summary>
        public void RefreshAlbumListCount()
        {
            // Reloads tempList when it is empty, when the album count differs, when any album's
            // image count differs, or when an SD-card export is flagged. The || order runs the
            // per-album check only when the counts match. Clear and AddRange keep the same list
            // object, which the list adapter also holds.
            List<AlbumsFromMemory> lst = new List<AlbumsFromMemory>(GalleryImageAlbums);

            //Need to compare with Individual value of count because empty folds
            //will be now deleted just on app launch

            if (tempList.Count == 0 || tempList.Count != lst.Count() || !CheckEachAlbumImageCount(lst) || HomePageActivity.instance.isExportToSdCard)
            {
                tempList.Clear();
                tempList.AddRange(lst);
            }
        }

        /// <summary>
        /// Compares image-list sizes by index. The caller has already made sure both lists have the
        /// same length, so ElementAt(i) stays in range. Returns false at the first difference.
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

        #endregion

        #region Change UI

        /// <summary>
        /// Flips between grid and list and saves the choice. It then detaches and re-attaches the
        /// fragment tagged "ImageAlbumTag", which runs OnCreateView again with the other layout.
        /// isUIChanged stops that pass from rescanning the disk.
        /// </summary>
        private void ChangeImageDisplay(object sender, EventArgs e)
        {
            try
            {
                Android.Support.V4.App.Fragment fragmentToDetach = null;
                if (HomePageActivity.instance.currentFragment == 0)
                {
                    IfImageAlbumsInList = !IfImageAlbumsInList;
                    AppPrefrences.IfImageAlbumInList = IfImageAlbumsInList;

                    //UI may change after orientation change (List <=> Grid)
                    isUIChanged = true;
                    fragmentToDetach = mActivity.SupportFragmentManager.FindFragmentByTag("ImageAlbumTag");
                    var transaction = mActivity.SupportFragmentManager.BeginTransaction();
                    transaction.Detach(fragmentToDetach);
                    transaction.Attach(fragmentToDetach);
                    transaction.Commit();
                }

            }
            catch (Exception ex)
            {

            }
        }


        //Changes in Gallery options (Delete/Rename)
        public void ChangeIconColor(string color, int selectedImgCount)
        {
            // Rename is enabled only when exactly one album is selected. Delete takes the colour
            // passed in, which callers set to "#616469" when at least one album is ticked. For
            // example, a count of 2 greys out Rename but enables Delete.
            ImageView imgRenameFolder = rel_Rename.FindViewById<ImageView>(Resource.Id.imgre);
            TextView txtRename = rel_Rename.FindViewById<TextView>(Resource.Id.imgretext);
            if (selectedImgCount == 1)
            {
                imgRenameFolder.Drawable.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#616469"), Android.Graphics.PorterDuff.Mode.SrcIn);
                txtRename.SetTextColor(Android.Graphics.Color.ParseColor("#616469"));
            }
            else
            {
                imgRenameFolder.Drawable.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor("#c7c9cb"), Android.Graphics.PorterDuff.Mode.SrcIn);
                txtRename.SetTextColor(Android.Graphics.Color.ParseColor("#c7c9cb"));
            }
            // The Java view wrappers are disposed once recoloured; the views stay in the layout.
            imgRenameFolder.Dispose();
            ImageView imgDeleteFolder = rel_Delete.FindViewById<ImageView>(Resource.Id.imgde);
            imgDeleteFolder.Drawable.Mutate().SetColorFilter(Android.Graphics.Color.ParseColor(color), Android.Graphics.PorterDuff.Mode.SrcIn);
            imgDeleteFolder.Dispose();
            TextView txtDelete = rel_Delete.FindViewById<TextView>(Resource.Id.imgdetext);
            txtDelete.SetTextColor(Android.Graphics.Color.ParseColor(color));

            Android.Graphics.Typeface tf = Android.Graphics.Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            txtRename.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            txtDelete.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            txtRename.Dispose();
            txtDelete.Dispose();

        }

        /// <summary>
        /// Shows the dialog that reports the image, video and note import allowance added by
        /// watching a video. It also increases the stored count of such storage increases.
        /// </summary>
        public void ShowCong_WatchVideo_Completed()
        {
            try
            {
                _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                View view = _inflater.Inflate(Resource.Layout.dialog_import_completed, null);
                Android.Support.V7.App.AlertDialog builder1 = new Android.Support.V7.App.AlertDialog.Builder(activity, Resource.Style.RoundCornerDialog).Create();
                builder1.SetView(view);
                builder1.SetCanceledOnTouchOutside(false);
                builder1.Window.RequestFeature(WindowFeatures.NoTitle);

                Button btnOk = view.FindViewById<Button>(Resource.Id.button1);
                btnOk.Click += (a, b) => builder1.Dismiss();

                TextView txtImages = view.FindViewById<TextView>(Resource.Id.txtImages);
                TextView txtVideos = view.FindViewById<TextView>(Resource.Id.txtVideos);
                TextView txtNotes = view.FindViewById<TextView>(Resource.Id.txtNotes);

                // Uses the "Add up to N" wording when any remaining import count is above zero but
                // below its reward size. For example, a reward of 5 images with 3 left gives "Add
                // up to 5" plus the lower-cased plural image string. Each line uses the plural
                // string only when its count is above 1.
                if ((AppPrefrences.RemainingRewardsToImport_Photos > 0 && AppPrefrences.RemainingRewardsToImport_Photos < AppPrefrences.WatchVideoReward_Images)
                    || (AppPrefrences.RemainingRewardsToImport_Videos > 0 && AppPrefrences.RemainingRewardsToImport_Videos < AppPrefrences.WatchVideoReward_Videos)
                     || (AppPrefrences.RemainingRewardsToImport_Notes > 0 && AppPrefrences.RemainingRewardsToImport_Notes < AppPrefrences.WatchVideoReward_Notes))
                {

                    //When empty space available is less than reward count
                    if (AppPrefrences.WatchVideoReward_Images > 1)
                    {
                        txtImages.Text = "Add up to " + AppPrefrences.WatchVideoReward_Images + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtImages).ToLower();
                    }
                    else
                    {
                        txtImages.Text = "Add up to " + AppPrefrences.WatchVideoReward_Images + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtImage).ToLower();
                    }
                    if (AppPrefrences.WatchVideoReward_Videos > 1)
                    {
                        txtVideos.Text = "Add up to " + AppPrefrences.WatchVideoReward_Videos + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtVideos).ToLower();
                    }
                    else
                    {
                        txtVideos.Text = "Add up to " + AppPrefrences.WatchVideoReward_Videos + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtVideo).ToLower();

                    }
                    if (AppPrefrences.WatchVideoReward_Notes > 1)
                    {
                        txtNotes.Text = "Add up to " + AppPrefrences.WatchVideoReward_Notes + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtNotes).ToLower();
                    }
                    else
                    {
                        txtNotes.Text = "Add up to " + AppPrefrences.WatchVideoReward_Notes + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtNote).ToLower();

                    }
                }
                else
                {
                    //When empty space available is more or equal to reward count
                    if (AppPrefrences.WatchVideoReward_Images > 1)
                    {
                        txtImages.Text = AppPrefrences.WatchVideoReward_Images + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtImages);
                    }
                    else
                    {
                        txtImages.Text = AppPrefrences.WatchVideoReward_Images + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtImage);
                    }
                    if (AppPrefrences.WatchVideoReward_Videos > 1)
                    {
                        txtVideos.Text = AppPrefrences.WatchVideoReward_Videos + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtVideos);
                    }
                    else
                    {
                        txtVideos.Text = AppPrefrences.WatchVideoReward_Videos + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtVideo);

                    }
                    if (AppPrefrences.WatchVideoReward_Notes > 1)
                    {
                        txtNotes.Text = AppPrefrences.WatchVideoReward_Notes + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtNotes);
                    }
                    else
                    {
                        txtNotes.Text = AppPrefrences.WatchVideoReward_Notes + " " + HomePageActivity.instance.Resources.GetString(Resource.String.txtNote);

                    }

                }
                AppPrefrences.No_of_times_Increased_Storage_By_Watchvideo++;

                builder1.Show();
            }
            catch (Exception ex)
            {
            }
        }

        #endregion
    }
}
