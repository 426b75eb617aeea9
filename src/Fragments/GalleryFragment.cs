/*
 * Lets the user pick photos or videos from one device album and imports them into the app's
 * encrypted storage. The album is shown as a drag-selectable grid grouped under date headers. When
 * Done is tapped, OnOkClicked checks permission, the free-tier count limit, file size and free
 * space, shows a progress dialog, and runs PerformOperationsAsync. That method queues encryption
 * of each original and builds and encrypts a thumbnail for it. Both kinds of continuation report
 * to OnEncryptTaskCompletedUpdateProgressText, which counts an item as done only once both halves
 * have succeeded; OnResume uses that record to deselect finished items after an interrupted run,
 * and DeleteImage uses it to remove the imported source files. Photo or video mode is read from
 * HomePageActivity.instance.currentFragment, where 0 means images and 1 means videos.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Graphics;
using Android.Widget;
using SecureCalcAndroid.Adapters;
using SecureCalcAndroid.Classes;
using Android.Provider;
using Android.Graphics.Drawables;
using Android.Content;
using Java.IO;
using System.IO;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Provider;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request;
using Android.Media;
using Android.Webkit;
using Path = System.IO.Path;
using System.Linq;
using Com.Bumptech.Glide.Load.Engine;
using File = Java.IO.File;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using SQLite;
using Android.Content.Res;

namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// Implements the drag-select callback, so range drags detected by DragSelectTouchListener
    /// reach the adapter through onSelectChange.
    /// </summary>
    public class GalleryFragment : Android.Support.V4.App.Fragment, DragSelectTouchListener.IOnDragSelectListener
    {
        Activity activity;
        Handler _handler;
        Java.Lang.Runtime rt;
        /// <summary>
        /// Heap ceiling in bytes, read once in OnCreate from the Java runtime.
        /// </summary>
        long maxMemory;

        //Import DailogIds
        private LayoutInflater _inflater;
        /// <summary>
        /// Views of the import progress dialog. RunningProcess is written from pool threads only
        /// through Post, and it is reassigned whenever a storage popup is built.
        /// </summary>
        TextView txtImport, RunningProcess;
        /// <summary>
        /// The import progress dialog built in OnOkClicked; it is dismissed in that method's
        /// finally block, and again in OnDestroy if it is still set.
        /// </summary>
        AlertDialog builder;
        Button stopImporting;
        private bool ifAppPaused = false;
        /// <summary>
        /// Result of the most recently finished thumbnail encryption, written from a task
        /// continuation in GenerateThumbnails.
        /// </summary>
        private bool ifEncryptionSucceed { get; set; }
        /// <summary>
        /// Starts true and is ANDed with ifEncryptionSucceed after each thumbnail, so a single
        /// false keeps it false for the life of the fragment.
        /// </summary>
        public bool ifAllEncryptionSucceed { get; set; } = true;
        private bool isStorageFull = false;
        RelativeLayout bottom_bar, bottombar_outer;
        public static RelativeLayout rlHelpRoot;

        //dashboard
        public static int totalFileCount = 0;
        public static double completedPercentage = 0;

        /// <summary>
        /// Preferences wrapper; most settings in this file are read through AppPrefrences' static
        /// members instead.
        /// </summary>
        private AppPrefrences ap;
        private Handler handler;
        FrameLayout.LayoutParams p;

        private ClsEncryptionDecryption ed;
        protected FragmentActivity mActivity;

        //Gallery
        public DragSelectRecyclerView _gridGallery;
        public GalleryRecyclerViewAdapter _adapter;
        /// <summary>
        /// The album's items in grid order, with a header entry before each date group; adapter
        /// positions and clsSelectedItemInfo.indexOfItemInView index into this list.
        /// </summary>
        public List<CustomGallery> galleryListPortrait;
        /// <summary>
        /// Created empty; nothing in this file fills it.
        /// </summary>
        List<CustomGallery> galleryListLandscap = new List<CustomGallery>();
        public string subfolderName;
        /// <summary>
        /// Index into GalleryAlbumFragment.instance.lstAlbums, taken from the
        /// "lastOpenedAlbumIndex" argument; Init and OnResume both look up the album with it.
        /// </summary>
        public int lastOpenedIndex;
        /// <summary>
        /// Counts target names that already existed under original during PerformOperationsAsync;
        /// OnOkClicked turns it into the "Already Exists" toast.
        /// </summary>
        public int alreadyExistingFileCount;

        string persPath = string.Empty;
        string createFilepath = string.Empty;
        List<string> filesToBeDeleted = new List<string>();
        /// <summary>
        /// Device paths of items whose encrypted original and thumbnail both succeeded; DeleteImage
        /// deletes these source files and then clears the list.
        /// </summary>
        public List<string> actualImportedList = new List<string>();
        /// <summary>
        /// Items selected for the current import run, possibly trimmed by the free-tier limit in
        /// OnOkClicked.
        /// </summary>
        public List<clsSelectedItemInfo> list = new List<clsSelectedItemInfo>();
        /// <summary>
        /// One entry per imported item, holding separate success flags for the original and the
        /// thumbnail; shared by pool-thread continuations, so it is also used as the lock object.
        /// </summary>
        public List<clsSelectedItemInfo> lstImportCompletedItems = new List<clsSelectedItemInfo>();
        /// <summary>
        /// Thumbnail encryption tasks queued by GenerateThumbnails; PerformOperationsAsync waits on
        /// all of them before returning.
        /// </summary>
        private List<System.Threading.Tasks.Task> thumbTasks = new List<System.Threading.Tasks.Task>();

        public LinearLayout LinearImport;
        public static ProgressBar progressBar;

        public TextView textNoOfSelectedImages;

        public TextView txtHelpLongpress;

        /// <summary>
        /// Last created fragment, reached by the nested RecyclerActivityListner and by OnResume to
        /// deselect items.
        /// </summary>
        public static GalleryFragment instance;
        /// <summary>
        /// Applied as the last-modified time of each temporary thumbnail file in
        /// GenerateThumbnails.
        /// </summary>
        public static long currFileDate;

        public bool isSelectAll;
        /// <summary>
        /// Set by the Stop button and by OnPause; the import loop polls it before each item, and
        /// OnResume uses it to tell that a run was interrupted.
        /// </summary>
        public bool stopImportingClicked;
        public bool isImportingStarted = false;

        /// <summary>
        /// Result codes of CheckFolder; DeleteImage compares against CAN_CREATE_FILES.
        /// </summary>
        public static int DOESNT_EXIST = 0;
        public static int WRITABLE_OR_ON_SDCARD = 1;
        public static int CAN_CREATE_FILES = 2;
        DragSelectTouchListener touchListener;
        bool isScreenLockWhileImporting;
        bool isNativeBannerInstallClicked;
        /// <summary>
        /// Guards the Done action against a second tap while an import runs; cleared in
        /// OnOkClicked's finally block and when an oversized file stops the run.
        /// </summary>
        bool isDoneCliked;

        /// <summary>
        /// Number of items with both the original and the thumbnail encrypted, recomputed under the
        /// lock after each completion; it drives the progress text and the reward deduction on
        /// dialog dismissal.
        /// </summary>
        int fullyCompletedItemCount;
        /// <summary>
        /// Publishes this fragment through the static instance before anything else can read it,
        /// and builds the encryption helper that every import task in this file uses.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Context as Activity;
            instance = this;
            HasOptionsMenu = true;

            // The runtime is kept so that PerformOperationsAsync can sample heap use against
            // maxMemory.
            rt = Java.Lang.Runtime.GetRuntime();
            maxMemory = rt.MaxMemory();

            ap = new AppPrefrences(activity);
            handler = new Handler();
            p = (FrameLayout.LayoutParams)HomePageActivity.instance.mDrawerLayout.LayoutParameters;
            // Clears any stop request left from an earlier import, so the activity-wide flag
            // starts out false for this screen.
            HomePageActivity.instance.isImportingStopped = false;

            ed = new ClsEncryptionDecryption(activity);
        }

        /// <summary>
        /// Inflates the grid layout and prepares the bottom bar and help overlay. The grid itself
        /// is bound later in OnViewCreated, once the view exists.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Both flags are reset every time the view is rebuilt, so a returning user starts
            // without a pending pause or a running import.
            ifAppPaused = false;
            isImportingStarted = false;
            if (Arguments != null)
            {
                lastOpenedIndex = Arguments.GetInt("lastOpenedAlbumIndex");
            }

            View view = inflater.Inflate(Resource.Layout.activityDragSelectGrid, container, false);

            bottom_bar = view.FindViewById<RelativeLayout>(Resource.Id.bottombar);
            bottombar_outer = view.FindViewById<RelativeLayout>(Resource.Id.bottombar_outer);
            rlHelpRoot = view.FindViewById<RelativeLayout>(Resource.Id.rlHelpRoot);
            txtHelpLongpress = view.FindViewById<TextView>(Resource.Id.txtHelpLongpress);
            // The long-press help overlay stays visible until the DragSelectHelpShown preference
            // is set.
            if (!AppPrefrences.DragSelectHelpShown)
            {
                rlHelpRoot.Visibility = ViewStates.Visible;
            }
            else
            {
                rlHelpRoot.Visibility = ViewStates.Gone;
            }
            // Mode 0 is the photo import, so the help text says photos; any other mode gets the
            // video wording.
            if (HomePageActivity.instance.currentFragment == 0)
            {
                txtHelpLongpress.Text = Resources.GetString(Resource.String.txtHelpLongpress);
            }
            else
            {
                txtHelpLongpress.Text = Resources.GetString(Resource.String.txtHelpLongpress_video);
            }
            textNoOfSelectedImages = bottom_bar.FindViewById<TextView>(Resource.Id.txtNofImagesSelected);
            Typeface external_font = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            textNoOfSelectedImages.SetTypeface(external_font, TypefaceStyle.Normal);

            return view;
        }

        /// <summary>
        /// Binds the grid, its adapter and the drag-select listener, then sizes the grid's bottom
        /// margin to make room for the bottom bar when the in-app product has not been restored.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Setup runs only while _gridGallery is still null, so the adapter, layout manager and
            // touch listener are created once per fragment instance.
            if (_gridGallery == null)
            {
                _gridGallery = view.FindViewById(Resource.Id.gvGallery) as DragSelectRecyclerView;
                Init();
                GridLayoutManager layoutManager = new GridLayoutManager(activity, HomePageActivity.gridColumnCount);
                // The span lookup is given the adapter, which Init has just created, so it can
                // decide the span for each position, including the date header entries.
                layoutManager.SetSpanSizeLookup(new SpanSizeLookup_Gallery(_adapter));
                _gridGallery.SetLayoutManager(layoutManager);
                _gridGallery.SetLayoutManager(layoutManager);
                // Registering this fragment as the select listener is what routes drag ranges into
                // onSelectChange.
                touchListener = new DragSelectTouchListener();
                _gridGallery.AddOnItemTouchListener(touchListener);
                touchListener.setSelectListener(this);
            }
            RelativeLayout.LayoutParams RecylerViewParam = (RelativeLayout.LayoutParams)_gridGallery.LayoutParameters;
            // With the product restored, the bottom bar is hidden and the grid fills the screen;
            // otherwise a bottom margin of dim_bottom_bar_height keeps the last row above the bar.
            if (AppPrefrences.IsInAppProductRestored)
            {
                bottombar_outer.Visibility = ViewStates.Gone;
                RecylerViewParam.SetMargins(0, 0, 0, 0);
            }
            else
            {
                bottombar_outer.Visibility = ViewStates.Visible;
                RecylerViewParam.SetMargins(0, 0, 0, (int)Resources.GetDimension(Resource.Dimension.dim_bottom_bar_height));
            }

            _gridGallery.LayoutParameters = (RecylerViewParam);
        }

        /// <summary>
        /// Adds the Done action; an exception during inflation is swallowed and leaves the menu
        /// without it.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            try
            {
                base.OnCreateOptionsMenu(menu, inflater);
                inflater.Inflate(Resource.Menu.SecondActivity, menu);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Sets the action-bar title to the album's bucket name. After an interrupted import, it
        /// also recounts the stored files and clears the selection of every item that was fully
        /// imported, so a second Done does not import it again.
        /// </summary>
        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.GalleryFragment);

            base.OnResume();
            string bucketName = GalleryAlbumFragment.instance.lstAlbums[lastOpenedIndex].BucketDisplayName;
            HomePageActivity.instance.SetActionBarTitle(bucketName);
            HomePageActivity.instance.SetTitleFontSize(false);       
            // True after the Stop button or OnPause, so this block runs on the resume that follows
            // an interrupted import.
            if (stopImportingClicked)
            {
                ClsEncryptionDecryption.isErrorOccured = false;
                if (HomePageActivity.instance.currentFragment == 0)
                {                    
                    // Recomputes totalFileCount and the image or video total that the selection
                    // limits read.
                    GetTotalFileCount(Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.imagesRootDirName));
                }
                else
                {                    
                    GetTotalFileCount(Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.videosRootDirName));
                }

                // An item is deselected only when both success flags are set and both encrypted
                // files are found on disk.
                foreach (var item in lstImportCompletedItems)
                {                    
                    bool isOriginalCreated = false;
                    bool isThumbCreated = false;
                    if (HomePageActivity.instance.currentFragment == 0)
                    {
                        // Photo thumbnails keep the stored name, so both paths are built from
                        // newItemPath under the thumb and original folders.
                        var thumbPath = System.IO.Path.Combine(HomePageActivity.instance.RootPathImagesFolder, "thumb/" + item.newItemPath);
                        var originalPath = System.IO.Path.Combine(HomePageActivity.instance.RootPathImagesFolder, "original/" + item.newItemPath);

                        if (System.IO.File.Exists(thumbPath))
                        {
                            isThumbCreated = true;
                        }
                        if (System.IO.File.Exists(originalPath))
                        {
                            isOriginalCreated = true;
                        }
                    }
                    else
                    {                       
                        // Video thumbnails are stored under the name with a .jpeg extension,
                        // matching the renaming in GenerateThumbnails, e.g. Video_X.mp4 has its
                        // thumbnail at thumb/Video_X.jpeg.
                        if (System.IO.File.Exists(System.IO.Path.Combine(HomePageActivity.instance.RootPathVideosFolder, "thumb/" + System.IO.Path.GetFileNameWithoutExtension(item.newItemPath) + ".jpeg")))
                        {
                            isThumbCreated = true;
                        }
                        if (System.IO.File.Exists(System.IO.Path.Combine(HomePageActivity.instance.RootPathVideosFolder, "original/" + item.newItemPath)))
                        {
                            isOriginalCreated = true;
                        }
                    }
                    if (item.IsEncryptSuccess && item.IsThumbSuccess && isOriginalCreated
                        && isThumbCreated)
                    {                                             
                        clsGeneralOperation.printErrorLog("Remove Selection =======>" + item.deviceItemPath + " | " + item.newItemPath, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "OnResume", 272);
                        // indexOfItemInView is the grid position recorded in
                        // GetSelectedImagesPath, so the adapter unselects the same cell the user
                        // picked.
                        instance._adapter.RemoveSelection(item.indexOfItemInView);
                    }
                }
            }
        }

        /// <summary>
        /// Leaving the screen counts as a stop request: the import loop stops starting new items,
        /// and OnResume later deselects whatever finished.
        /// </summary>
        public override void OnPause()
        {
            ifAppPaused = true;
            stopImportingClicked = true;
            HomePageActivity.instance.isImportingStopped = true;
            base.OnPause();
        }

        /// <summary>
        /// Dismisses the progress dialog if it was ever created, so it does not outlive the
        /// fragment.
        /// </summary>
        public override void OnDestroy()
        {
            if (builder != null)
                builder.Dismiss();
            base.OnDestroy();
        }

        /// <summary>
        /// Keeps the host as a FragmentActivity, used for UI-thread posts, fragment transactions
        /// and the content resolver.
        /// </summary>
        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            mActivity = (FragmentActivity)activity;
        }

        //For requested permission
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
            // Request code 123 is the one DeleteImage uses for the storage write permission; the
            // result is read, but no further step is taken here.
            if (requestCode == 123)
            {
                if (grantResults.Length > 0)
                {
                    var permission = grantResults[0];
                }
                return;
            }
        }

        /// <summary>
        /// The isDoneCliked flag lets only one OnOkClicked run at a time; later taps are consumed
        /// but ignored until that run clears the flag.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_done)
            {
                if (!isDoneCliked)
                {
                    isDoneCliked = true;
                    OnOkClicked();
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Done is enabled only while at least one cell is selected, so OnOkClicked is not started
        /// with an empty selection.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);

            if (_adapter.getSelectedIndices().ToList().Count > 0)
            {
                menu.FindItem(Resource.Id.action_done).SetEnabled(true);
            }
            else
            {
                menu.FindItem(Resource.Id.action_done).SetEnabled(false);
            }
        }
        /// <summary>
        /// Builds the header-grouped list for the opened album and binds a new adapter to the grid.
        /// Any exception is swallowed, so _adapter can be left unset.
        /// </summary>
        void Init()
        {
            try
            {
                _handler = new Handler();
                galleryListPortrait = new List<CustomGallery>();
                galleryListPortrait = SelectedAlbumPhotos(GalleryAlbumFragment.instance.lstAlbums[lastOpenedIndex].lstImagesOfBucket);

                // Removes the app-wide progress dialog, which may be showing while this screen
                // loads.
                CustomProgressDialog.RemoveProgressDialog();
                IListener recyclerActivityListner = new RecyclerActivityListner();
                _adapter = new GalleryRecyclerViewAdapter(activity, recyclerActivityListner, galleryListPortrait);
                _gridGallery.SetAdapter(_adapter);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles Done. It checks the write permission, shows the progress dialog, collects the
        /// selection, trims it to the free-tier limit, and rejects files over 2 GiB. It then
        /// compares the total size with free space, runs PerformOperationsAsync, and pops back to
        /// the image or video list. The finally block always dismisses the dialog and re-enables
        /// Done.
        /// </summary>
        private async void OnOkClicked()
        {
            try
            {
                HomePageActivity.instance.isImportingStopped = false;
                stopImportingClicked = false;

                // Both lists describe one run, so they are emptied before new completions are
                // recorded.
                actualImportedList.Clear();
                lstImportCompletedItems.Clear();
                var writeStorage = ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.WriteExternalStorage);
                var readStorage = ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.ReadExternalStorage);

                // Without the write permission the import does not start; PermissionFragment
                // replaces this screen and goes on the back stack, so Back returns here.
                if (ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
                {
                    mActivity.RunOnUiThread(() =>
                    {
                        HomePageActivity.instance.ShowUpButton(show: true, lineNo: 389, methodName: "OnOkClicked");
                    });
                    var transaction = mActivity.SupportFragmentManager.BeginTransaction();
                    transaction.Replace(Resource.Id.fragment_container, new PermissionFragment())
                    .AddToBackStack(null)
                    .Commit();
                    return;
                }

                ((HomePageActivity)Activity).isImportingFromGallery = true;
                // Builds the import progress dialog. It is not cancelable and ignores outside
                // touches, so only the Stop button interrupts a run.
                _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                View viewAlert = _inflater.Inflate(Resource.Layout.popup_importing_exporting_deleting, null);
                builder = new AlertDialog.Builder(activity).Create();
                builder.SetView(viewAlert);
                builder.SetCancelable(false);
                builder.SetCanceledOnTouchOutside(false);
                builder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

                txtImport = viewAlert.FindViewById<TextView>(Resource.Id.txt_imData);
                RunningProcess = viewAlert.FindViewById<TextView>(Resource.Id.txt_imRunningProcess);
                stopImporting = viewAlert.FindViewById<Button>(Resource.Id.btn_imCancelImporting);
                // Stop only raises flags; items already queued keep running, and the loop in
                // PerformOperationsAsync stops before its next item.
                stopImporting.Click += delegate
                {
                    stopImportingClicked = true;
                    HomePageActivity.instance.isImportingStopped = true;
                };

                // On dismissal, a positive reward balance is reduced by the number of fully
                // imported items, and the result can drop below zero, e.g. 2 - 5 = -3, which the
                // <= 0 checks below then treat as no rewards left.
                builder.DismissEvent += delegate
                {
                    if (HomePageActivity.instance.currentFragment == 0) // for image
                    {
                        if (AppPrefrences.RemainingRewardsToImport_Photos > 0)
                        {
                            AppPrefrences.RemainingRewardsToImport_Photos -= fullyCompletedItemCount;
                        }
                    }
                    else //for videos
                    {
                        if (AppPrefrences.RemainingRewardsToImport_Videos > 0)
                        {
                            AppPrefrences.RemainingRewardsToImport_Videos -= fullyCompletedItemCount;
                        }
                    }
                };

                Typeface external_font = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
                txtImport.SetTypeface(external_font, TypefaceStyle.Normal);
                stopImporting.SetTypeface(external_font, TypefaceStyle.Normal);
                RunningProcess.SetTypeface(external_font, TypefaceStyle.Normal);

                builder.Show();
                clsGeneralOperation.printErrorLog("=========== before PerformOperations" + DateTime.Now.ToString("hh.mm.ss.ffffff"), "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "OnOkClicked", 456);

                // Built from the adapter's selected indices, with header entries left out.
                list = GetSelectedImagesPath();

                int galleryMaxImageCount = 0;
                string folderPath = string.Empty;
                // Mode selects the destination folder, the free-tier cap and the folder whose
                // stored files are counted.
                if (HomePageActivity.instance.currentFragment == 0)
                {
                    createFilepath = HomePageActivity.instance.RootPathImagesFolder;
                    galleryMaxImageCount = clsGeneralOperation.maxImageCount;
                    folderPath = Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.imagesRootDirName);
                }
                else
                {
                    createFilepath = HomePageActivity.instance.RootPathVideosFolder;
                    galleryMaxImageCount = clsGeneralOperation.maxVideoCount;
                    folderPath = Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.videosRootDirName);
                }

                // Sets totalFileCount, the number of files already stored across all folders of
                // this kind.
                GetTotalFileCount(folderPath);
                // The cap applies only without the restored product and only when no import
                // rewards remain. Otherwise the whole selection is imported even past the cap.
                if (!AppPrefrences.IsInAppProductRestored && totalFileCount + list.Count > galleryMaxImageCount)
                {
                    if (HomePageActivity.instance.currentFragment == 0) // for image
                    {
                        if (AppPrefrences.RemainingRewardsToImport_Photos <= 0)
                        {
                            // The overflow is cut from the end of the selection, e.g. cap 50 with
                            // 45 stored and 10 selected gives 5 over, so 5 items stay; with 55
                            // stored and 3 selected, 8 over exceeds the selection and the list is
                            // cleared.
                            var exceededCount = (totalFileCount + list.Count) - galleryMaxImageCount;
                            if (exceededCount > 0)
                            {
                                if (list.Count >= exceededCount)
                                {
                                    list.RemoveRange(list.Count - exceededCount, exceededCount);
                                }
                                else
                                {
                                    list.Clear();
                                }
                            }
                        }
                    }
                    else
                    {
                        if (AppPrefrences.RemainingRewardsToImport_Videos <= 0)
                        {
                            var exceededCount = (totalFileCount + list.Count) - galleryMaxImageCount;
                            if (exceededCount > 0)
                            {
                                if (list.Count >= exceededCount)
                                {
                                    list.RemoveRange(list.Count - exceededCount, exceededCount);
                                }
                                else
                                {
                                    list.Clear();
                                }
                            }
                        }
                    }
                }

                long totalSelectedFileSize = 0;
                // 1,000,000,000 × 1.073741824 equals 1,073,741,824 bytes, which is 1 GiB, so
                // VideoSizeLimit is 2,147,483,648 bytes, the 2 GB named in the toast.
                double bigFileMaxSize = 1 * 1000 * 1000 * 1000 * 1.073741824;
                long VideoSizeLimit = (long)(bigFileMaxSize * 2);
                bool isMaxLimitExceeded = false;
                // The first file above the limit ends the check, closes the dialog and re-enables
                // Done; isMaxLimitExceeded then skips both the import and the navigation below.
                for (int i = 0; i < list.Count; i++)
                {
                    File selectedFile = new File(list[i].deviceItemPath);
                    long fileSize = selectedFile.Length();

                    if (fileSize > VideoSizeLimit)
                    {
                        isMaxLimitExceeded = true;
                        isDoneCliked = false;
                        Toast.MakeText(mActivity, "Video size must be less than 2 GB.", ToastLength.Short).Show();
                        builder.Dismiss();
                        selectedFile.Dispose();
                        break;
                    }

                    // Sizes are summed for the free-space test; a file that does not exist has
                    // length 0.
                    totalSelectedFileSize += fileSize;
                    selectedFile.Dispose();
                }

                long availableSpace = clsGeneralOperation.CheckAvailableStorageForGivenPath(HomePageActivity.instance.RootPath, lineNo: 568, callerName: "OnOkClicked");

                // When the selection needs more bytes than are free at the root path, a
                // storage-full popup replaces the progress dialog, and isStorageFull keeps the
                // import below from running.
                if (totalSelectedFileSize > availableSpace)
                {
                    isStorageFull = true;
                    ifAppPaused = true;
                    builder.Dismiss();

                    _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
                    View viewAlert_StorageFull = _inflater.Inflate(Resource.Layout.popup_nostorage, null);
                    AlertDialog builder1 = new AlertDialog.Builder(activity).Create();
                    builder1.SetView(viewAlert_StorageFull);
                    builder1.SetCanceledOnTouchOutside(false);
                    RunningProcess = viewAlert_StorageFull.FindViewById<TextView>(Resource.Id.txt_imRunningProcess);
                    TextView txt_StorageMsg = viewAlert_StorageFull.FindViewById<TextView>(Resource.Id.txt_stAlertMessage);
                    Button btn_OpenFileManager = viewAlert_StorageFull.FindViewById<Button>(Resource.Id.btn_saYesDelete);
                    btn_OpenFileManager.Click += delegate
                    {
                        builder1.Dismiss();
                    };
                    TextView btn_Cancel1 = viewAlert_StorageFull.FindViewById<TextView>(Resource.Id.btn_saCancel);
                    btn_Cancel1.Visibility = ViewStates.Gone;
                    builder1.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                    btn_Cancel1.SetTypeface(external_font, TypefaceStyle.Normal);
                    txt_StorageMsg.SetTypeface(external_font, TypefaceStyle.Normal);
                    btn_OpenFileManager.SetTypeface(external_font, TypefaceStyle.Normal);
                    builder1.Show();
                }

                // An empty list here means the cap removed every selected item, so the upgrade
                // popup is shown instead of importing.
                if (list.Count == 0)
                {
                    mActivity.RunOnUiThread(() =>
                    {
                        ShowUpgradeToProPopUp();
                    });
                }
                else if (isStorageFull == false && !isMaxLimitExceeded)
                {
                    // PerformOperationsAsync contains no await of its own and blocks on
                    // Task.WaitAll, so this await resumes on the UI thread only after the import
                    // loop and all the tasks it waited on are done.
                    await Task.Run(() => { PerformOperationsAsync(); });
                    // The "Loading..." dialog stays up after this method returns; this method
                    // removes it only in its catch block.
                    CustomProgressDialog.ShowProgressDialog(activity, "", "Loading...", false);
                    clsGeneralOperation.printErrorLog("=========== after PerformOperations" + DateTime.Now.ToString("hh.mm.ss.ffffff"), "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "OnOkClicked", 670);

                    // Reports name collisions found during the run, with singular and plural
                    // wording per mode.
                    if (HomePageActivity.instance.currentFragment == 0)
                    {
                        if (alreadyExistingFileCount == 1)
                        {
                            Toast.MakeText(activity, "1 Photo Already Exists", ToastLength.Short).Show();
                        }
                        else if (alreadyExistingFileCount > 1)
                        {
                            Toast.MakeText(activity, alreadyExistingFileCount + " Photos Already Exists", ToastLength.Short).Show();
                        }
                    }
                    else if (HomePageActivity.instance.currentFragment == 1)
                    {
                        if (alreadyExistingFileCount == 1)
                        {
                            Toast.MakeText(activity, "1 Video Already Exists", ToastLength.Short).Show();
                        }
                        else if (alreadyExistingFileCount > 1)
                        {
                            Toast.MakeText(activity, alreadyExistingFileCount + " Videos Already Exists", ToastLength.Short).Show();
                        }
                    }
                }
                // Unless a file was too large, the list screen is flagged to reload, and the back
                // stack is popped to its named entry; flag 0 keeps that entry itself on the stack.
                if (!isMaxLimitExceeded)
                {
                    AppPrefrences.IsFirstTimeUser = false;
                    mActivity.RunOnUiThread(() =>
                    {
                        HomePageActivity.instance.ShowUpButton(show: true, lineNo: 692, methodName: "OnOkClicked");
                    });

                    if (HomePageActivity.instance.currentFragment == 0)
                    {
                        HomePageActivity.instance.IfImageListUpdated = true;
                        Activity.SupportFragmentManager.PopBackStack("ImageBackStack", 0);
                    }
                    else
                    {
                        HomePageActivity.instance.IfVideoListUpdated = true;
                        Activity.SupportFragmentManager.PopBackStack("VideoBackStack", 0);
                    }
                }
            }
            catch (System.Exception e)
            {
                CustomProgressDialog.RemoveProgressDialog();
                clsGeneralOperation.printErrorLog("Gallery fragment OnOkClicked" + e.StackTrace, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "OnOkClicked", 709);
            }
            finally
            {
                // Runs on every path, including the early permission return, where builder may
                // still hold a dialog from an earlier run.
                if (builder != null)
                {
                    builder.Dismiss();
                    // When the native banner's install button was tapped during the import, the
                    // ad's link is opened only once the dialog is gone and a network is available.
                    if (isNativeBannerInstallClicked)
                    {
                        if (HomePageActivity.instance.IsNetworkConnected() && !string.IsNullOrEmpty(AdsManager.visibleAdsApp_url))
                        {
                            AdsManager.isAdsClick_Banner = true;
                            var uri = Android.Net.Uri.Parse(AdsManager.visibleAdsApp_url);
                            Intent intent = new Intent(Intent.ActionView, uri);
                            StartActivity(intent);
                        }
                        else
                        {
                            Toast.MakeText(mActivity, mActivity.GetString(Resource.String.txt_checkInternetConnection), ToastLength.Short).Show();
                        }
                    }
                }
                // Re-enables Done regardless of how the run ended.
                isDoneCliked = false;
            }
        }

        /// <summary>
        /// Runs one import pass over list on a pool thread. For each item it picks a timestamped
        /// name, queues encryption of the original with a continuation that records success or
        /// cleans up, and synchronously builds the thumbnail. At the end it waits for all queued
        /// tasks, so the caller resumes only after they finish. Exceptions for single items and for
        /// the whole pass are swallowed.
        /// </summary>
        private async void PerformOperationsAsync()
        {
            isImportingStarted = true;
            // Clears the shared error flag and the completion count, so progress text and reward
            // deduction reflect this run only.
            ClsEncryptionDecryption.isErrorOccured = false;
            fullyCompletedItemCount = 0;
            try
            {
                int fileCount = 1;

                long usedMemSize = (rt.TotalMemory() - rt.FreeMemory()) / 1048576L;
                long availHeapSizeInMB = (maxMemory - usedMemSize) / 1048576L;
                List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task>();
                clsGeneralOperation.printErrorLog("=========== before for loop" + DateTime.Now.ToString("hh.mm.ss.ffffff"), "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 752);
                string originalFileName = string.Empty;
                string videoDurationList = AppPrefrences.VideoDurationList;

                List<VideoDuration> listVideoDuration = new List<VideoDuration>();
                // VideoDurationList stores entries as name/duration separated by commas, e.g.
                // "Video_X.mp4/12345"; each entry is split on '/' into the file name and the
                // duration value.
                var videoDurationPath = !string.IsNullOrEmpty(videoDurationList) ? videoDurationList.Split(',').ToList() : null;
                if (videoDurationPath != null)
                {
                    for (int i = 0; i < videoDurationPath.Count; i++)
                    {
                        listVideoDuration.Add(new VideoDuration()
                        {
                            FileName = videoDurationPath[i].Split('/').FirstOrDefault(),
                            Duration = Java.Lang.Long.ParseLong(videoDurationPath[i].Split('/').LastOrDefault())
                        });
                    }
                }

                // Both posts run on the UI thread in order, so the second, which picks singular or
                // plural, overwrites the first; the text starts as "0 / n".
                RunningProcess.Post(async () =>
                {
                    if (HomePageActivity.instance.currentFragment == 0)
                    {
                        RunningProcess.Text = "0 / " + list.Count + " Photo";
                    }
                    else if (HomePageActivity.instance.currentFragment == 1)
                    {
                        RunningProcess.Text = "0 / " + list.Count + " Video";
                    }
                    await Task.Delay(1);
                });


                if (HomePageActivity.instance.currentFragment == 0)
                {
                    RunningProcess.Post(() =>
                    {
                        RunningProcess.Text = list.Count == 1 ? "0 / " + list.Count + " Photo" : (0 + " / " + list.Count + " Photos");
                    });
                }
                else if (HomePageActivity.instance.currentFragment == 1)
                {
                    RunningProcess.Post(() =>
                    {
                        RunningProcess.Text = list.Count == 1 ? "0 / " + list.Count + " Video" : (0 + " / " + list.Count + " Videos");
                    });
                }
                int completedTaskCount = 0;
                // Items are processed in selection order; each iteration queues work and returns
                // to the loop without waiting for it.
                foreach (clsSelectedItemInfo item in list)
                {
                    try
                    {
                        // Checked only at the top of an iteration, so work already queued for
                        // earlier items still completes after Stop.
                        if (stopImportingClicked)
                        {
                            break;
                        }

                        string fileName = Path.GetFileName(item.deviceItemPath);
                        // The name comes from the current time to the millisecond plus the source
                        // extension, e.g. IMG_1.jpg becomes Photo_<timestamp>.jpg; any dots
                        // earlier in the source name are dropped.
                        string date = DateTime.Now.ToString("yyyyMMdd_HHmmssFFF");
                        string newName = date;
                        if (HomePageActivity.instance.currentFragment == 0)
                        {
                            newName = "Photo_" + date + "." + fileName.Split('.').LastOrDefault();
                        }
                        else if (HomePageActivity.instance.currentFragment == 1)
                        {
                            newName = "Video_" + date + "." + fileName.Split('.').LastOrDefault();
                        }
                        clsGeneralOperation.printErrorLog(createFilepath, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 853);
                        var tempPath = Path.Combine(createFilepath, "original");
                        var fullPath = Path.Combine(tempPath, newName);
                        // An existing file with the generated name is counted and skipped, so no
                        // encryption or thumbnail is started for that item.
                        if (System.IO.File.Exists(fullPath))
                        {
                            alreadyExistingFileCount++;
                            if (!actualImportedList.Contains(item.deviceItemPath))
                            {
                                actualImportedList.Remove(item.deviceItemPath);
                            }

                            HomePageActivity.instance.isImportingStopped = false;
                        }
                        else
                        {
                            clsGeneralOperation.printErrorLog("################ Importing Start" + item.deviceItemPath, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 870);
                            if (HomePageActivity.instance.currentFragment == 1)
                            {
                                //encrypt video
                                var finalPath = Path.Combine(createFilepath, "original");
                                // Encrypts the original into createFilepath/original on a pool
                                // thread; the continuation runs when it finishes and reads
                                // r.Result, which is the encryption outcome.
                                tasks.Add(Task.Run(() => ed.encryptVideosAsync(item.deviceItemPath, createFilepath, "original", newName)).ContinueWith(async r =>
                                {
                                    if (r.Result)
                                    {
                                        // A successful original marks its half of the item
                                        // complete, and the same call refreshes the progress text.
                                        completedTaskCount++;
                                        OnEncryptTaskCompletedUpdateProgressText(item.indexOfItemInView, item.deviceItemPath, newName, true);

                                        // The video's duration in milliseconds is read from the
                                        // source file's metadata before it can be deleted.
                                        File selectedPath = new File(item.deviceItemPath);
                                        MediaMetadataRetriever retriever = new MediaMetadataRetriever();
                                        retriever.SetDataSource(activity, Android.Net.Uri.FromFile(selectedPath));
                                        string time = retriever.ExtractMetadata(MetadataKey.Duration);
                                        long duration = Java.Lang.Long.ParseLong(time);
                                        retriever.Release();

                                        string durationList = AppPrefrences.VideoDurationList;
                                        // A new entry is added only when the stored list is empty
                                        // or does not yet mention this name, which keeps one
                                        // duration per file name.
                                        if (string.IsNullOrEmpty(durationList))
                                        {
                                            listVideoDuration.Add(new VideoDuration() { Duration = duration, FileName = newName });
                                        }
                                        else if (!durationList.Contains(newName))
                                        {
                                            listVideoDuration.Add(new VideoDuration() { Duration = duration, FileName = newName });
                                        }
                                        selectedPath.Dispose();

                                        // The stored list is rewritten in full after each video,
                                        // so durations of earlier videos in this run are kept.
                                        string result = string.Join(", ", listVideoDuration.Select(a => a.FileName + "/" + a.Duration));
                                        AppPrefrences.VideoDurationList = result;

                                        clsGeneralOperation.printErrorLog("################ Importing Complete" + item.deviceItemPath, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 938);
                                    }
                                    else
                                    {
                                        clsGeneralOperation.printErrorLog("################ Send For Delete Start " + newName,
                                            "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 943);
                                        // A failed encryption hands the generated name to
                                        // DeleteUnnecessaryFiles, so partial output of this item
                                        // is removed.
                                        await ed.DeleteUnnecessaryFiles(newName, createFilepath, lineNo: 945, callerName: "PerformOperationsAsync");
                                        clsGeneralOperation.printErrorLog("################ Send For Delete Complete " + newName,
                                             "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 947);
                                    }
                                }));
                            }
                            else
                            {
                                //encrypt image
                                tasks.Add(Task.Run(() => ed.encryptImages(item.deviceItemPath, createFilepath, "original", newName, lineNo: 953, callerName: "PerformOperationsAsync")).ContinueWith(async r =>
                                {
                                    // Same flow as the video branch, without duration tracking.
                                    if (r.Result)
                                    {
                                        completedTaskCount++;
                                        clsGeneralOperation.printErrorLog("================== r.Result = true | " + item.deviceItemPath + " | " + newName, "SecretPhotoVault",
                                            @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 962);

                                        OnEncryptTaskCompletedUpdateProgressText(item.indexOfItemInView, item.deviceItemPath, newName, true);

                                        clsGeneralOperation.printErrorLog("################ Importing Complete" + item.deviceItemPath, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 972);
                                    }
                                    else
                                    {
                                        clsGeneralOperation.printErrorLog("################ Send For Delete Start " + newName, "SecretPhotoVault",
                                            @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 978);
                                        clsGeneralOperation.printErrorLog("================== r.Result = false | " + item.deviceItemPath + " | " + newName, "SecretPhotoVault",
                                                  @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 979);
                                        await ed.DeleteUnnecessaryFiles(newName, createFilepath, lineNo: 980, callerName: "PerformOperationsAsync");
                                        clsGeneralOperation.printErrorLog("################ Send For Delete Complete " + newName, "SecretPhotoVault",
                                            @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 984);
                                    }
                                }));
                            }

                            // The thumbnail is built on this thread right after the original's
                            // task is queued, so thumbnail creation overlaps the original's
                            // encryption.
                            GenerateThumbnails(item.deviceItemPath, newName);
                        }


                        fileCount++;
                    }
                    catch (System.Exception)
                    {
                    }
                }

                // One import batch with at least one item raises ImportDataCount once, whatever
                // the number of files, and the rate-us check then looks at that count.
                if (list.Count > 0)
                {
                    AppPrefrences.ImportDataCount++;
                    clsGeneralOperation.IsDisplayRateUs_ByImportDataFrequency();
                }
                clsGeneralOperation.printErrorLog("==================== filesToBeDeleted.Count : " + filesToBeDeleted.Count, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "PerformOperationsAsync", 1002);
                MainActivity.isFirstTimeUser = false;

                // Waits for both original and thumbnail encryption.
                Task.WaitAll(tasks.ToArray());
                // thumbTasks is a field and keeps tasks from earlier runs; those already completed
                // return at once.
                Task.WaitAll(thumbTasks.ToArray());

                usedMemSize = (rt.TotalMemory() - rt.FreeMemory()) / 1048576L;
                availHeapSizeInMB = (maxMemory - usedMemSize) / 1048576L;
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Records that one half of an item, the encrypted original or the thumbnail, has finished,
        /// and refreshes the "done / total" text. Each item gets one entry, whichever half arrives
        /// first. The item counts as fully imported, and its source path joins actualImportedList,
        /// only when the second half arrives.
        /// </summary>
        private void OnEncryptTaskCompletedUpdateProgressText(int indexOfView, string devicePath, string newItemName, bool isFromEncrypt)
        {
            // The original's and the thumbnail's continuations run on pool threads, so the
            // look-up, add and update of an item are made under one lock.
            lock (lstImportCompletedItems)
            {
                // Matching uses the name without its extension, so a video's original,
                // Video_X.mp4, and its thumbnail, Video_X.jpeg, find the same entry.
                clsSelectedItemInfo lstImportCompletedItem = lstImportCompletedItems.Where(x => x.newItemPath.Contains(Path.GetFileNameWithoutExtension(newItemName)))
                      .FirstOrDefault();
                // The first half to arrive creates the entry. A thumbnail arriving first passes
                // index -1 and a null device path, and the later original fills these in.
                if (lstImportCompletedItem == null)
                {
                    clsSelectedItemInfo selectedItemInfo = new clsSelectedItemInfo();
                    if (isFromEncrypt)
                    {
                        selectedItemInfo.indexOfItemInView = indexOfView;
                        selectedItemInfo.deviceItemPath = devicePath;
                        selectedItemInfo.newItemPath = newItemName;
                        selectedItemInfo.IsEncryptSuccess = true;
                        selectedItemInfo.IsThumbSuccess = false;
                    }
                    else
                    {
                        selectedItemInfo.indexOfItemInView = indexOfView;
                        selectedItemInfo.deviceItemPath = devicePath;
                        selectedItemInfo.newItemPath = newItemName;
                        selectedItemInfo.IsEncryptSuccess = false;
                        selectedItemInfo.IsThumbSuccess = true;
                    }


                    lstImportCompletedItems.Add(selectedItemInfo);
                }
                else
                {
                    // The original's call supplies the grid index and device path; the thumbnail's
                    // call only sets its own flag.
                    if (isFromEncrypt)
                    {
                        lstImportCompletedItem.indexOfItemInView = indexOfView;
                        lstImportCompletedItem.deviceItemPath = devicePath;
                        lstImportCompletedItem.IsEncryptSuccess = true;
                    }
                    else
                    {
                        lstImportCompletedItem.IsThumbSuccess = true;
                    }

                    // Both flags set means the item is complete, so its source path becomes
                    // eligible for deletion by DeleteImage.
                    if (lstImportCompletedItem.IsEncryptSuccess & lstImportCompletedItem.IsThumbSuccess == true)
                    {
                        actualImportedList.Add(lstImportCompletedItem.deviceItemPath);
                    }
                }

                // Recounted from the whole list rather than incremented, e.g. with 3 entries, of
                // which 2 have both flags, it becomes 2.
                fullyCompletedItemCount = lstImportCompletedItems.Where(x => x.IsThumbSuccess == true && x.IsEncryptSuccess == true).ToList().Count;
            }

            // The text is posted to the UI thread because this method runs in pool-thread
            // continuations, e.g. "2 / 3 Photos", or "1 / 1 Video" for a single item.
            if (HomePageActivity.instance.currentFragment == 0)
            {
                RunningProcess.Post(() =>
                {
                    RunningProcess.Text = list.Count == 1 ?
                        (fullyCompletedItemCount + " / " + list.Count + " Photo") :
                        (fullyCompletedItemCount + " / " + list.Count + " Photos");
                });
            }
            else if (HomePageActivity.instance.currentFragment == 1)
            {
                RunningProcess.Post(() =>
                {
                    RunningProcess.Text = list.Count == 1 ?
                       (fullyCompletedItemCount + " / " + list.Count + " Video") :
                       (fullyCompletedItemCount + " / " + list.Count + " Videos");
                });
            }
        }

        /// <summary>
        /// Counts stored items of one kind by listing every subfolder of path1 and adding the
        /// number of entries in its original folder, e.g. A/original with 3 files and B/original
        /// with 2 give 5. It writes the result to the static totalFileCount and to the image or
        /// video screen's total.
        /// </summary>
        private void GetTotalFileCount(string path1)
        {
            totalFileCount = 0;
            File folderPath = new File(path1);
            File[] subFolder = folderPath.ListFiles();
            for (int j = 0; j < subFolder.Count(); j++)
            {
                var path = Path.Combine(path1, subFolder[j].Name);
                var tempPath = Path.Combine(path, "original");
                File folderPath1 = new File(tempPath);
                File[] orignalSubFolder = folderPath1.ListFiles();
                // A subfolder without an original folder lists as null and adds nothing.
                if (orignalSubFolder != null)
                {
                    totalFileCount += orignalSubFolder.Count();
                }
            }
            if (HomePageActivity.instance.currentFragment == 0)
            {
                FragmentImages.instance.totalImageCount = totalFileCount;
            }
            else if (HomePageActivity.instance.currentFragment == 1)
            {
                FragmentVideos.instance.totalVideoCount = totalFileCount;
            }
            folderPath.Dispose();
        }

        /// <summary>
        /// Makes a thumbnail for one source file. It writes the bitmap into createFilepath/.temp,
        /// then queues its encryption into createFilepath/thumb. The continuation either reports
        /// the thumbnail half complete or deletes the item's files. item is the device path and
        /// newName the generated stored name.
        /// </summary>
        private void GenerateThumbnails(string item, string newName)
        {
            try
            {
                // The temporary folder is created on first use.
                string tempPath = Path.Combine(createFilepath, ".temp");

                DirectoryInfo tempDirectory = new DirectoryInfo(tempPath);
                if (!tempDirectory.Exists)
                {
                    Directory.CreateDirectory(tempPath);
                }

                string name = newName;
                string mimeType = "image/jpeg";
                // The extension is taken from the generated name; for photos it also decides below
                // between JPEG and PNG output.
                string extension1 = MimeTypeMap.GetFileExtensionFromUrl(tempPath + "/" + name);

                if (HomePageActivity.instance.currentFragment == 1)
                {
                    if (extension1 != null)
                    {
                        mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension1);
                    }

                    // Video thumbnails are saved as JPEG, so the part after the first dot is
                    // replaced, e.g. Video_X.mp4 becomes Video_X.jpeg; the generated names contain
                    // no other dot.
                    if ((clsGeneralOperation.IsValidVideoFile(mimeType, extension1)))
                    {
                        var getExtNameAsFileName = name.Split('.');
                        getExtNameAsFileName[1] = "jpeg";
                        name = string.Join(".", getExtNameAsFileName);
                    }
                }

                // FileMode.Create truncates an existing temp file of the same name.
                var fos = new FileStream(Path.Combine(tempPath, name), FileMode.Create);
                Bitmap bitmap = null;
                clsGeneralOperation.printErrorLog("==================thumbtest1 | " + item + " | " + newName, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "GenerateThumbnails", 1153);

                if (HomePageActivity.instance.currentFragment == 0)
                {
                    // Photos are scaled by the shared helper; videos get a mini-kind frame from
                    // the platform, with the box_image drawable as a fallback when no frame can be
                    // extracted.
                    bitmap = ClsEncryptionDecryption.CreateThumbnail(item);
                }
                else if (HomePageActivity.instance.currentFragment == 1)
                {
                    bitmap = ThumbnailUtils.CreateVideoThumbnail(item, ThumbnailKind.MiniKind);
                    if (bitmap == null)
                    {
                        bitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.box_image);
                    }
                }
                if (bitmap != null)
                {
                    // JPEG sources keep JPEG thumbnails and everything else is written as PNG, for
                    // which the quality value 98 has no effect.
                    if (extension1.Contains("jpeg") || extension1.Contains("jpg"))
                    {
                        bitmap.Compress(Bitmap.CompressFormat.Jpeg, 98, fos);
                    }
                    else
                    {
                        bitmap.Compress(Bitmap.CompressFormat.Png, 98, fos);
                    }

                    bitmap.Dispose();
                    // Encrypts the temp thumbnail into the thumb folder under the same name; the
                    // task is kept in thumbTasks so that PerformOperationsAsync can wait for it.
                    thumbTasks.Add(System.Threading.Tasks.Task.Run(() => ed.encryptImages(Path.Combine(tempPath, name), createFilepath, "thumb", name, lineNo: 1188, callerName: "GenerateThumbnails")).ContinueWith(async s =>
                    {
                        ifEncryptionSucceed = s.Result;
                        if (!ifEncryptionSucceed)
                        {
                            // A failed thumbnail removes this item's stored files using the
                            // original's generated name.
                            await HomePageActivity.instance.ed.DeleteUnnecessaryFiles(newName, createFilepath, lineNo: 1193, callerName: "GenerateThumbnails");
                            clsGeneralOperation.printErrorLog("==================ifEncryptionSucceed = false | " + item + " | " + newName, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "GenerateThumbnails", 1194);
                        }
                        else
                        {
                            // Passes newName, not the .jpeg name, and index -1; the
                            // name-without-extension match in
                            // OnEncryptTaskCompletedUpdateProgressText still finds the item's
                            // entry.
                            OnEncryptTaskCompletedUpdateProgressText(-1, null, newName, false);
                            clsGeneralOperation.printErrorLog("==================thumbtest2 | " + item + " | " + newName, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "GenerateThumbnails", 1199);
                        }
                    }));
                }
                else
                {
                    // With no bitmap there is no thumbnail, so an original already stored under
                    // this name is deleted unless a thumbnail file exists.
                    string thumbFilePath = Path.Combine(createFilepath, "thumb");
                    string thumbFileFullPath = Path.Combine(thumbFilePath, name);
                    string orignalPath = Path.Combine(createFilepath, "original");
                    if (!System.IO.File.Exists(thumbFileFullPath))
                    {
                        File origFile = new File(Path.Combine(orignalPath, name));
                        bool ifOutOrMemDelete = origFile.Delete();
                    }
                }

                fos.Flush();
                fos.Close();
                File file = new File(Path.Combine(tempPath, name));
                // Gives the temp thumbnail the last-modified time held in currFileDate.
                file.SetLastModified(currFileDate);
                file.Dispose();
                ifAllEncryptionSucceed = ifAllEncryptionSucceed && ifEncryptionSucceed;
            }
            catch (System.Exception e)
            {
                clsGeneralOperation.printErrorLog("======== after original success " + e.Message, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "GenerateThumbnails", 1234);
            }
        }

        /// <summary>
        /// Shows the storage-full popup with a fixed message; its OK button opens the internal
        /// storage settings with request code 1, and Cancel only closes it.
        /// </summary>
        private void ShowNoStoragePopUp()
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            View viewAlert_StorageFull = _inflater.Inflate(Resource.Layout.popup_nostorage, null);

            AlertDialog builder1 = new AlertDialog.Builder(activity).Create();
            builder1.SetView(viewAlert_StorageFull);
            builder1.SetCanceledOnTouchOutside(false);

            RunningProcess = viewAlert_StorageFull.FindViewById<TextView>(Resource.Id.txt_imRunningProcess);

            TextView txt_StorageMsg = viewAlert_StorageFull.FindViewById<TextView>(Resource.Id.txt_stAlertMessage);

            Button btn_OpenFileManager = viewAlert_StorageFull.FindViewById<Button>(Resource.Id.btn_saYesDelete);

            txt_StorageMsg.Text = "Your device doesn't have enough storage space to run " + clsGeneralOperation.AppName_Short + ". Try deleting large videos or apps you no longer use to free up  space.";
            btn_OpenFileManager.Text = "Ok";
            btn_OpenFileManager.Click += delegate
            {
                try
                {
                    builder1.Dismiss();
                    Intent intent = new Intent(Android.Provider.Settings.ActionInternalStorageSettings);
                    Android.Net.Uri uri = Android.Net.Uri.FromParts("package", mActivity.PackageName, null);
                    intent.SetData(uri);
                    StartActivityForResult(intent, 1);
                }
                catch (System.Exception) { }
            };


            TextView btn_Cancel1 = viewAlert_StorageFull.FindViewById<TextView>(Resource.Id.btn_saCancel);
            btn_Cancel1.Click += delegate
            {
                builder1.Dismiss();

            };
            builder1.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

            Typeface external_font = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            btn_Cancel1.SetTypeface(external_font, TypefaceStyle.Normal);
            btn_OpenFileManager.SetTypeface(external_font, TypefaceStyle.Normal);
            txt_StorageMsg.SetTypeface(external_font, TypefaceStyle.Normal);
            RunningProcess.SetTypeface(external_font, TypefaceStyle.Normal);
            builder1.Show();
        }

        /// <summary>
        /// Turns the adapter's selected positions into import items, keeping each grid position so
        /// the cell can be deselected later; header entries have no SdCardPath and are skipped.
        /// </summary>
        List<clsSelectedItemInfo> GetSelectedImagesPath()
        {
            List<clsSelectedItemInfo> selectedPathList = new List<clsSelectedItemInfo>();
            selectedPathList.Clear();
            List<int> arr = _adapter.getSelectedIndices();
            for (int i = 0; i < arr.Count; i++)
            {
                string imgPath = galleryListPortrait.ElementAt(arr[i]).SdCardPath;
                if (!string.IsNullOrEmpty(imgPath))
                {
                    selectedPathList.Add(new clsSelectedItemInfo { indexOfItemInView = arr[i], deviceItemPath = imgPath });
                }
            }
            return selectedPathList;
        }

        /// <summary>
        /// Shows the full-screen upgrade popup, with wording chosen by the ad and remove-ads
        /// settings, and records that it was shown here for the ads manager.
        /// </summary>
        private void ShowUpgradeToProPopUp()
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            View viewAlert_InAppPopup = _inflater.Inflate(Resource.Layout.dailog_upgrade_to_pro, null);

            AlertDialog builder1 = new AlertDialog.Builder(activity, Resource.Style.MyAlertDialogTheme).Create();
            builder1.SetView(viewAlert_InAppPopup);
            builder1.SetCanceledOnTouchOutside(true);

            builder1.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            builder1.Window.SetLayout(WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.MatchParent);
            builder1.Window.RequestFeature(WindowFeatures.NoTitle);

            Button btn_upgradeNow = viewAlert_InAppPopup.FindViewById<Button>(Resource.Id.btn_saBuyNow);
            btn_upgradeNow.Click += delegate
            {
                builder1.Dismiss();
                HomePageActivity.instance.ShowUpgradeProScreen();
            };

            TextView txt_cancel = viewAlert_InAppPopup.FindViewById<TextView>(Resource.Id.txt_saCancel);
            txt_cancel.Click += delegate
            {
                builder1.Dismiss();
            };

            TextView txt_message = viewAlert_InAppPopup.FindViewById<TextView>(Resource.Id.txt_stAlertMessage);
            // Users with ads removed get the same text as users with no ads enabled; the alternate
            // text is used only while banner or interstitial ads are on.
            if (AppPrefrences.IsRemoveAds)
            {
                txt_message.Text = Resources.GetString(Resource.String.txt_fileSizeLimitalretMessage);
            }
            else if (AppPrefrences.ads_is_enable_banner || AppPrefrences.ads_is_enable_interstitial)
            {
                txt_message.Text = Resources.GetString(Resource.String.txt_fileSizeLimitalretMessage1);
            }
            else
            {
                txt_message.Text = Resources.GetString(Resource.String.txt_fileSizeLimitalretMessage);
            }

            builder1.Show();
            AppPrefrences.IsUpgradeNowPopupShown = true;
            AdsManager.UpgradeNowPopupShownLocation = ShowAdsLocation.GalleryFragment;
        }

        /// <summary>
        /// Deletes the source files listed in actualImportedList and returns how many were removed.
        /// Files on an SD card are deleted through the Storage Access Framework tree URI saved in
        /// preferences; other files are deleted directly, with their media-store rows removed.
        /// Errors are logged and the count so far is returned.
        /// </summary>
        public int DeleteImage()
        {

            int result = 0;
            try
            {
                string externalSdCardPath = string.Empty;
                // A second external files directory is taken to be the SD card; its path has the
                // form /storage/<volume>/Android/data/<package>/files.
                var externalLocations = Android.App.Application.Context.GetExternalFilesDirs(null);
                if (externalLocations.Length > 1)
                {

                    var sdCard = externalLocations[1];
                    if (sdCard != null)
                    {
                        FileInfo fileInfo = new FileInfo(sdCard.Path);
                        DirectoryInfo directoryInfo = fileInfo.Directory;
                        // Walks up to the "Android" folder so that its parent's name, the volume
                        // folder, can be matched against source paths.
                        while (directoryInfo.Name.ToLower() != "Android".ToLower() && directoryInfo != null)
                        {
                            directoryInfo = directoryInfo.Parent;
                        }
                        externalSdCardPath = directoryInfo.Parent.Name;
                    }
                }

                int deleteSuccessiveFile = DOESNT_EXIST;
                bool isDeleteFromSD = false;
                bool isPickedDirectory = false;

                // The first imported path alone decides whether the whole batch is treated as on
                // the SD card.
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop && !string.IsNullOrEmpty(externalSdCardPath) && actualImportedList.FirstOrDefault().Contains(externalSdCardPath))
                {
                    isDeleteFromSD = true;
                    File mediaFile = new File(actualImportedList.FirstOrDefault());
                    // Only a CAN_CREATE_FILES result is compared against; no saved tree URI shows
                    // the guide dialog, and a saved one enables SAF deletion.
                    deleteSuccessiveFile = CheckFolder(mediaFile.ParentFile, activity);
                    if (deleteSuccessiveFile != CAN_CREATE_FILES)
                    {
                        isPickedDirectory = false;
                    }
                    // Without a granted tree URI the user is walked through picking the SD card
                    // root, and nothing is deleted in this call.
                    if (AppPrefrences.SdCardPreferenceURI == null)
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            GuideDialogForSdCard(mediaFile.ParentFile.Path);
                        });
                    }
                    else
                    {
                        isPickedDirectory = true;
                        AppPrefrences.IsDeleting = true;
                    }
                }
                // Without the write permission, nothing is deleted and the permission is requested
                // with code 123.
                if (CheckPermission(activity, Android.Manifest.Permission.WriteExternalStorage))
                {
                    if (isDeleteFromSD)
                    {
                        if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                        {
                            string uriStr = AppPrefrences.SdCardPreferenceURI;
                            if (uriStr != null)
                            {
                                //init path
                                Android.Net.Uri uri = Android.Net.Uri.Parse(AppPrefrences.SdCardPreferenceURI);

                                DocumentFile pickedDir = DocumentFile.FromTreeUri(activity, uri);
                                clsGeneralOperation.printErrorLog("================= isPickedDirectory" + pickedDir.IsDirectory, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "DeleteImage", 1438);
                                DocumentFile[] list = pickedDir.ListFiles();
                                clsGeneralOperation.printErrorLog("================= list count" + list.Length, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "DeleteImage", 1442);
                                if (isPickedDirectory)
                                {
                                    // The first item's path locates the folder in the picked tree;
                                    // all items are then looked up in that same folder.
                                    File fileMoved = new File(actualImportedList.FirstOrDefault());
                                    List<string> splitPath = fileMoved.Path.Split(new string[] { File.Separator }, StringSplitOptions.None).ToList();
                                    // Dropping three segments removes the empty root segment,
                                    // "storage" and the volume name, e.g.
                                    // /storage/<volume>/DCIM/Camera/x.jpg leaves DCIM, Camera,
                                    // x.jpg.
                                    splitPath.RemoveRange(0, 3);
                                    DocumentFile matchingItem = null;
                                    // Steps into each folder segment, excluding the file name, by
                                    // matching it among the current directory's children;
                                    // matchingItem ends as the deepest folder that was found.
                                    for (int i = 0; i < splitPath.Count - 1; i++)
                                    {
                                        clsGeneralOperation.printErrorLog("==================== i" + i, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "DeleteImage", 1453);
                                        matchingItem = list.Where(a => a.Name == splitPath[i]).FirstOrDefault();

                                        // A segment that is not found is skipped, and the search
                                        // goes on in the same directory listing.
                                        if (matchingItem == null)
                                        {
                                            clsGeneralOperation.printErrorLog("==================== matchingItem == null", "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "DeleteImage", 1458);
                                            continue;
                                        }

                                        else if (matchingItem.IsDirectory)
                                        {
                                            list = matchingItem.ListFiles();
                                            clsGeneralOperation.printErrorLog("=================updated list count" + list.Length, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "DeleteImage", 1463);
                                        }

                                    }
                                    foreach (var item in actualImportedList)
                                    {
                                        if (matchingItem != null)
                                        {
                                            // Each item is found by file name inside the reached
                                            // folder and deleted through DocumentsContract; only
                                            // confirmed deletions increase result.
                                            DocumentFile fileToDelete = matchingItem.FindFile(Path.GetFileName(item));
                                            var isFileDeleted = Android.Provider.DocumentsContract.DeleteDocument(mActivity.ContentResolver, fileToDelete.Uri);
                                            clsGeneralOperation.printErrorLog("==================== isFileDeleted" + isFileDeleted, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "DeleteImage", 1473);
                                            if (isFileDeleted)
                                            {
                                                result++;
                                            }
                                        }
                                    }
                                    // The list is cleared even if some deletions failed, so the
                                    // same paths are not tried again.
                                    actualImportedList.Clear();
                                    AppPrefrences.IsDeleting = false;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Off the SD card, each existing file is deleted directly, and successful
                        // deletions also remove the file's media-store row.
                        foreach (var item in actualImportedList)
                        {
                            File file1 = new File(item);
                            if (file1.Exists())
                            {
                                if (file1.Delete())
                                {
                                    result++;
                                    CallBroadCast(file1);
                                }
                            }
                        }
                        actualImportedList.Clear();
                        AppPrefrences.IsDeleting = false;
                    }
                }
                else
                {
                    RequestPermission(activity, Android.Manifest.Permission.WriteExternalStorage, 123);
                }
            }
            catch (System.Exception e)
            {
                CustomProgressDialog.RemoveProgressDialog();
                clsGeneralOperation.printErrorLog("==================== " + e.Message, "SecretPhotoVault", @"C:\Work\test\PhotoVaultAndroid\PhotoVaultAndroid\Fragments\GalleryFragment.cs", "DeleteImage", 1514);
            }
            return result;
        }
        /// <summary>
        /// Classifies how a folder can be written on this Android version, returning one of the
        /// three code fields. DOESNT_EXIST is also returned when a folder off the SD card fails the
        /// dummy-file write test.
        /// </summary>
        public int CheckFolder(Java.IO.File folder, Context context)
        {
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                // On Lollipop and later, an SD card folder that exists is tested with the normal
                // and SAF write check.
                if (SDCardFileUtils.isOnExtSdCard(folder, context))
                {
                    if (!folder.Exists() || !folder.IsDirectory)
                    {
                        return DOESNT_EXIST;
                    }

                    // On Android 5 and 6, we must test for Write-Permissions
                    // with Storage-API, we only can create folder through
                    // docfile.
                    if (!SDCardFileUtils.isWritableNormalOrSaf(folder, context))
                    {
                        return CAN_CREATE_FILES;
                    }

                    return WRITABLE_OR_ON_SDCARD;
                }


                // Off the SD card, a test file named DummyFile inside the folder decides
                // writability.
                File dummyFile = new File(folder, "DummyFile");
                if (SDCardFileUtils.isWritable(dummyFile))
                {
                    return WRITABLE_OR_ON_SDCARD;
                }

                return DOESNT_EXIST;
            }
            else if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
            {
                // On KitKat, an SD card folder is reported writable without further testing.
                if (SDCardFileUtils.isOnExtSdCard(folder, context))
                {
                    return WRITABLE_OR_ON_SDCARD;
                }

                File dummyFile = new File(folder, "DummyFile");
                if (SDCardFileUtils.isWritable(dummyFile))
                {
                    return WRITABLE_OR_ON_SDCARD;
                }

                return DOESNT_EXIST;
            }

            // Before Kitkat
            File dummyFileBeforeKitkat = new File(folder, "DummyFile");
            // Versions before KitKat use the dummy-file test alone.
            if (SDCardFileUtils.isWritable(dummyFileBeforeKitkat))
            {
                return WRITABLE_OR_ON_SDCARD;
            }

            return DOESNT_EXIST;
        }
        /// <summary>
        /// Shows a full-screen guide with three help images; Proceed opens the system folder picker
        /// so that the user can grant access to the SD card.
        /// </summary>
        private void GuideDialogForSdCard(string path)
        {
            _inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            View viewAlert = _inflater.Inflate(Resource.Layout.PopupDialogGuideSdCard, null);
            AlertDialog alertBuilder = new AlertDialog.Builder(activity).Create();
            alertBuilder.SetView(viewAlert);

            Button btnProceed = viewAlert.FindViewById<Button>(Resource.Id.btnProceed);

            btnProceed.Click += delegate
            {
                triggerStorageAccessFramework();
                alertBuilder.Dismiss();
            };

            ImageView image1 = (ImageView)viewAlert.FindViewById(Resource.Id.image1);
            ImageView image2 = (ImageView)viewAlert.FindViewById(Resource.Id.image2);
            ImageView image3 = (ImageView)viewAlert.FindViewById(Resource.Id.image3);

            // Each help image is loaded with Glide using its automatic disk cache strategy.
            Glide.With(activity).Load(Resource.Drawable.help_page_one).Apply(new RequestOptions().InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(image1);
            Glide.With(activity).Load(Resource.Drawable.help_page_two).Apply(new RequestOptions().InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(image2);
            Glide.With(activity).Load(Resource.Drawable.help_page_three).Apply(new RequestOptions().InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(image3);

            alertBuilder.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            alertBuilder.Window.SetLayout(WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.MatchParent);
            alertBuilder.Show();
        }
        /// <summary>
        /// Opens the system tree picker with extras that ask it to show advanced storage and file
        /// sizes. The result goes to HomePageActivity under request code 3, and isMusicLibraryOpen
        /// is set on it beforehand.
        /// </summary>
        private void triggerStorageAccessFramework()
        {
            HomePageActivity.instance.isMusicLibraryOpen = true;
            Intent intent = new Intent(Intent.ActionOpenDocumentTree);
            intent.PutExtra("android.content.extra.SHOW_ADVANCED", true);
            intent.PutExtra("android.content.extra.FANCY", true);
            intent.PutExtra("android.content.extra.SHOW_FILESIZE", true);
            HomePageActivity.instance.StartActivityForResult(intent, 3);
        }
        /// <summary>
        /// Removes a deleted file's row from the external media store, matching the _data column
        /// first by canonical path and then, if no row matched, by absolute path when that differs.
        /// </summary>
        private void CallBroadCast(File file)
        {
            string canonicalPath;
            try
            {
                // Resolving the canonical path can throw an IOException; the absolute path is used
                // in that case.
                canonicalPath = file.CanonicalPath;
            }
            catch (System.IO.IOException)
            {
                canonicalPath = file.AbsolutePath;
            }
            var uri = Android.Provider.MediaStore.Files.GetContentUri("external");
            var number = activity.ContentResolver.Delete(uri, "_data=?", new string[] { canonicalPath });
            if (number == 0)
            {
                string absolutePath = file.AbsolutePath;
                if (!absolutePath.Equals(canonicalPath))
                {
                    activity.ContentResolver.Delete(uri, "_data=?", new string[] { absolutePath });
                }
            }
        }

        /// <summary>
        /// Asks the media scanner to rescan one path on KitKat and later; earlier versions send a
        /// media-mounted broadcast.
        /// </summary>
        public void CallBroadCast(string path)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
            {
                MediaScannerConnection.ScanFile(activity, new string[] { path }, null, null);
            }
            else
            {
                Intent intent = new Intent(Intent.ActionMediaMounted);
                activity.SendBroadcast(intent, null);
            }
        }

        //Runtime Permission Check
        public bool CheckPermission(Activity context, string Permission)
        {
            // True only when the permission is granted to the given activity.
            if (ContextCompat.CheckSelfPermission(context, Permission) == Android.Content.PM.Permission.Granted)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Request Runtime Permission
        public void RequestPermission(Activity thisActivity, string Permission, int Code)
        {
            // A request is made only when the permission is missing and the system says no
            // rationale should be shown; when a rationale is due, nothing is requested.
            if (ContextCompat.CheckSelfPermission(thisActivity, Permission) != Android.Content.PM.Permission.Granted)
            {
                if (!ActivityCompat.ShouldShowRequestPermissionRationale(thisActivity, Permission))
                {
                    ActivityCompat.RequestPermissions(thisActivity, new string[] { Permission }, Code);
                }
            }
        }

        /// <summary>
        /// Called by DragSelectTouchListener while a drag runs; the range from start to end is set
        /// to isSelected in the adapter in one step.
        /// </summary>
        public void onSelectChange(int start, int end, bool isSelected, [CallerLineNumber] int lineNo = 0, [CallerMemberName] string callerName = null)
        {
            _adapter.selectRangeChange(start, end, isSelected);
        }

        /// <summary>
        /// Returns the album's items newest date first, with a header entry before each date group
        /// that holds the date and group size, e.g. dates D1 with 2 items and D2 with 1 give H(D1,
        /// 2), a, b, H(D2, 1), c. Items with equal ImageDate values form one group. On an
        /// exception, an empty list is returned.
        /// </summary>
        public List<CustomGallery> SelectedAlbumPhotos(List<CustomGallery> galleryList)
        {
            List<CustomGallery> selectedgalleryList = new List<CustomGallery>();
            try
            {

                List<List<CustomGallery>> groupByDate = galleryList.OrderByDescending(x => x.ImageDate).ToList()
                    .GroupBy(x => x.ImageDate).Select(g => g.ToList()).ToList();
                List<CustomGallery> orderedListWithHeaders = new List<CustomGallery>();
                foreach (var imageByDate in groupByDate)
                {
                    orderedListWithHeaders.Add(new CustomGallery { IsHeader = true, ImageDate = imageByDate.First().ImageDate,CurrentGroupFileCount=imageByDate.Count });
                    orderedListWithHeaders.AddRange(imageByDate);
                }
                return orderedListWithHeaders;
            }
            catch (System.Exception)
            {
            }
            return selectedgalleryList;
        }

        /// <summary>
        /// Receives grid taps from the adapter and forwards them to the current fragment through
        /// the static instance, so it does nothing while no instance exists.
        /// </summary>
        public class RecyclerActivityListner : IListener
        {
            /// <summary>
            /// Toggles the tapped cell, then works out the free-tier numbers. Header entries are
            /// excluded from totalItemCount, and remainingCount is the cap minus the stored and
            /// selected counts, e.g. cap 50, 40 stored and 5 selected give 5. With the product
            /// restored, maxCount is set to 25 instead.
            /// </summary>
            public void OnClick(int index)
            {
                if (GalleryFragment.instance != null)
                {
                    GalleryFragment.instance._adapter.toggleSelected(index, false);
                    int totalItemCount = GalleryFragment.instance.galleryListPortrait.Count(x => !string.IsNullOrEmpty(x.SdCardPath));
                    int selectedCount = GalleryFragment.instance._adapter.getSelectedIndices().Count();
                    int remainingCount = 0;
                    int maxCount = 0;
                    if (!AppPrefrences.IsInAppProductRestored)
                    {
                        if (HomePageActivity.instance.currentFragment == 0)
                        {
                            maxCount = clsGeneralOperation.maxImageCount;
                            int importedCount = FragmentImages.instance.totalImageCount + selectedCount;
                            remainingCount = clsGeneralOperation.maxImageCount - importedCount;
                        }
                        else if (HomePageActivity.instance.currentFragment == 1)
                        {
                            maxCount = clsGeneralOperation.maxVideoCount;
                            int importedCount = FragmentVideos.instance.totalVideoCount + selectedCount;
                            remainingCount = clsGeneralOperation.maxVideoCount - importedCount;
                        }
                    }
                    else
                    {
                        maxCount = 25;
                    }
                }
            }

            /// <summary>
            /// A long press toggles the cell and marks it as the drag anchor, so the drag that
            /// follows selects the range starting from this position.
            /// </summary>
            public void OnLongClick(int index)
            {
                if (GalleryFragment.instance != null)
                {
                    GalleryFragment.instance._adapter.toggleSelected(index, false);
                    GalleryFragment.instance.touchListener.setStartSelectPosition(index);
                }
            }

            public void OnRecyclerViewItemClick(int index, View view)
            {
            }

            public void ShowImage(int index)
            {
            }
        }
    }
}
