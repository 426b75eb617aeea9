using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;

namespace SecureCalcAndroid
{
    /// <summary>
    /// The vault's main screen: a drawer with the navigation list, a tab bar Photos / Videos / Notes
    /// whose album screens are shown in content_frame, and the action bar. The calculator lock is
    /// started over it when the vault opens.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class HomePageActivity : AppCompatActivity
    {
        #region Properties
        public static HomePageActivity instance;
        public static bool IsAppStartAsExistingUser = false;
        public static int gridColumnCount = 3;
        public static bool isNexus9 = false;
        public static ShowAdsLocation recentClosedFragment = ShowAdsLocation.None;

        public DrawerLayout mDrawerLayout;
        public LinearLayout mLeftDrawer;
        public FrameLayout frame;
        private ListView mDrawerList;
        private TextView toolbarTitle;
        private List<NavigationItem> navigationItems;
        private AppPrefrences ap;

        public ClsEncryptionDecryption ed;
        public AdsManager objAdsManager;
        private MyActionBarDrawerToggle mDrawerToggle;
        public string RootPath;
        public string RootPathImagesFolder;
        public string RootPathVideosFolder;
        public string RootPathNotesFolder;

        /// <summary>0 photos, 1 videos, 2 notes.</summary>
        public int currentFragment = 0;

        public bool IfImageListUpdated, IfVideoListUpdated, IfNotesListUpdated;
        public bool isImportingStopped, isImportingFromGallery, isMusicLibraryOpen, isSearchOpened;
        public bool isVideoPlaying, isVideoInLandscapeMode, isCameraOpen, isAutoRestoreDone;
        public bool isExportToSdCard, shouldGoBack, isAppStartingFromBiginning;
        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            instance = this;
            ap = new AppPrefrences(this);
            ed = new ClsEncryptionDecryption(this);
            SetContentView(Resource.Layout.HomePage);

            // Data lives in the app's private folder unless it was moved to the sd card.
            RootPath = !string.IsNullOrEmpty(AppPrefrences.RootPath) ? AppPrefrences.RootPath : System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            RootPathImagesFolder = Path.Combine(RootPath, clsGeneralOperation.imagesRootDirName);
            RootPathVideosFolder = Path.Combine(RootPath, clsGeneralOperation.videosRootDirName);
            RootPathNotesFolder = Path.Combine(RootPath, clsGeneralOperation.notesRootDirName);
            isNexus9 = isTablet();
            gridColumnCount = isTablet() ? 5 : 3;

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            toolbarTitle = FindViewById<TextView>(Resource.Id.toolbar_title);

            mDrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            mLeftDrawer = FindViewById<LinearLayout>(Resource.Id.left_drawer);
            frame = FindViewById<FrameLayout>(Resource.Id.content_frame);
            mDrawerList = FindViewById<ListView>(Resource.Id.drawerList);
            navigationItems = new List<NavigationItem>
            {
                new NavigationItem { Image = Resource.Drawable.ic_inapp, Name = "Upgrade to Pro" },
                new NavigationItem { Image = Resource.Drawable.vault_protect_main, Name = "Settings" },
            };
            mDrawerList.Adapter = new NavigationListAdapter(this, navigationItems);
            mDrawerList.ItemClick += MDrawerList_ItemClick;
            mDrawerToggle = new MyActionBarDrawerToggle(this, mDrawerLayout, Resource.String.OpenDrawer, Resource.String.CloseDrawer);
            mDrawerLayout.AddDrawerListener(mDrawerToggle);

            objAdsManager = new AdsManager();
            objAdsManager.rlAdsView = FindViewById<RelativeLayout>(Resource.Id.rlAdsView);
            objAdsManager.exhaustedLayout = FindViewById(Resource.Id.exhaustedLayout);
            objAdsManager.imgBannerAds = FindViewById<ImageView>(Resource.Id.imgBannerAds);
            new clsFirebaseRemoteConfigManager().FetchDataFromFirebase();
            // The launch's interstitial is loaded up front, so that it is ready when one is due.
            objAdsManager.InitializeRequestInterstitialAd();

            FindViewById<TextView>(Resource.Id.tabPhotos).Click += delegate { ShowTab(0); };
            FindViewById<TextView>(Resource.Id.tabVideos).Click += delegate { ShowTab(1); };
            FindViewById<TextView>(Resource.Id.tabNotes).Click += delegate { ShowTab(2); };

            CreateDefaultAlbums();
            SupportFragmentManager.BackStackChanged += OnBackStackChanged;

            // The vault opens behind the calculator lock; its albums are shown once it is unlocked.
            StartActivity(new Intent(this, typeof(MainActivity)));
        }

        /// <summary>
        /// Shows the album screen of a tab: 0 photos, 1 videos, 2 notes.
        /// </summary>
        private void ShowTab(int index)
        {
            currentFragment = index;
            SupportFragmentManager.PopBackStackImmediate(null, Android.Support.V4.App.FragmentManager.PopBackStackInclusive);
            if (index == 0)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new AlbumFragmentImage(), "ImageAlbumTag").Commit();
            }
            else if (index == 1)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new AlbumFragmentVideo(), "VideoAlbumTag").Commit();
            }
            else
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new AlbumFragmentNote(), "NotesAlbumTag").Commit();
            }
            SetActionBarTitle(index == 0 ? "Photos" : index == 1 ? "Videos" : "Notes");
            ShowUpButton(false);
            UpdateMenu();
        }

        private void MDrawerList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            mDrawerLayout.CloseDrawers();
            if (e.Position == 0)
            {
                ShowUpgradeProScreen();
            }
            else if (e.Position == 1)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new SettingsFragment()).AddToBackStack(null).Commit();
            }
        }

        /// <summary>
        /// Opens the upgrade screen (the in-app purchase).
        /// </summary>
        public void ShowUpgradeProScreen()
        {
            StartActivity(new Intent(this, typeof(InAppPurchaseActivity)));
        }

        /// <summary>
        /// "Main Album" under images, videos and notes, each with its original and thumb folders.
        /// </summary>
        public void CreateDefaultAlbums()
        {
            try
            {
                foreach (string root in new[] { clsGeneralOperation.imagesRootDirName, clsGeneralOperation.videosRootDirName, clsGeneralOperation.notesRootDirName })
                {
                    string album = Path.Combine(RootPath, root, "Main Album");
                    Directory.CreateDirectory(Path.Combine(album, "original"));
                    Directory.CreateDirectory(Path.Combine(album, "thumb"));
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================" + ex.Message);
            }
        }

        public override void OnBackPressed()
        {
            if (mDrawerLayout != null && mDrawerLayout.IsDrawerOpen((int)GravityFlags.Start))
            {
                mDrawerLayout.CloseDrawers();
                return;
            }
            // The screen on top handles Back first (closing a search, leaving edit mode...): a screen
            // shown over the album (the photo viewer) before it. One that does not handle Back (the
            // permission screen) is popped without asking the one under it.
            var top = SupportFragmentManager.Fragments.LastOrDefault(f => f.IsVisible);
            var shown = top as BackHandledFragment
                ?? (top == null ? SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) as BackHandledFragment : null);
            if (shown != null && shown.OnBackPressed)
            {
                return;
            }
            var below = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            closingByBack = true;
            try { base.OnBackPressed(); } finally { closingByBack = false; }
            // When the screen over the album has closed, the album is shown again: its list is
            // read anew (a photo may have been deleted) and its title comes back.
            if (shown != null && below != null && shown != below && !shown.IsAdded && below.IsAdded)
            {
                SupportFragmentManager.BeginTransaction().Detach(below).Attach(below).Commit();
            }
        }

        private bool closingByBack;
        private int lastBackStackCount;
        private Android.Support.V4.App.Fragment lastShownInContent;

        /// <summary>
        /// Screens shown over an album (the device gallery of an import) that close by popping the
        /// back stack, not by Back, leave the album as it was: it is shown again and reads its list
        /// anew, as after Back.
        /// </summary>
        private void OnBackStackChanged(object sender, EventArgs e)
        {
            var content = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            int count = SupportFragmentManager.BackStackEntryCount;
            // Only when no screen is left over the album (a popped slideshow settings page leaves the
            // photo viewer over it, which stays).
            bool uncovered = !SupportFragmentManager.Fragments.Any(f => f != content && f.IsAdded && !f.IsDetached);
            if (!closingByBack && count < lastBackStackCount && content != null && content == lastShownInContent && content.IsAdded && uncovered)
            {
                // The album forgets the files just imported when it pauses; they are given back
                // before its view is made again, which deletes them when "delete after import" is on.
                var imported = GalleryFragment.instance?.actualImportedList.ToList();
                SupportFragmentManager.BeginTransaction().Detach(content).Commit();
                new Handler(Looper.MainLooper).Post(() =>
                {
                    if (imported != null && GalleryFragment.instance.actualImportedList.Count == 0)
                    {
                        GalleryFragment.instance.actualImportedList.AddRange(imported);
                    }
                    SupportFragmentManager.BeginTransaction().Attach(content).Commit();
                });
            }
            if (count == 0)
            {
                // Back at a tab's album screen: the drawer's button again.
                ShowUpButton(false);
            }
            lastBackStackCount = count;
            lastShownInContent = content;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                if (SupportFragmentManager.BackStackEntryCount > 0)
                {
                    OnBackPressed();
                }
                else if (mDrawerLayout.IsDrawerOpen((int)GravityFlags.Start))
                {
                    mDrawerLayout.CloseDrawers();
                }
                else
                {
                    mDrawerLayout.OpenDrawer((int)GravityFlags.Start);
                }
                return true;
            }
            // A notes folder's Edit and Search act on that folder, not on the album screen under it.
            var inner = SupportFragmentManager.FindFragmentById(Resource.Id.containerLayout);
            if (inner != null && inner.OnOptionsItemSelected(item))
            {
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // 3: the sd card's document tree chosen for export.
            if (requestCode == 3 && resultCode == Result.Ok && data != null && data.Data != null)
            {
                AppPrefrences.SdCardPreferenceURI = data.Data.ToString();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // The fragment that asked (the permission screen) carries on.
            var shown = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            if (shown != null)
            {
                shown.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        /// <summary>
        /// Asks for the given permissions; the answer reaches the fragment that is shown.
        /// </summary>
        public void bthUpgradeNowClick(string[] permissions, int requestCode, bool showRationale)
        {
            ActivityCompat.RequestPermissions(this, permissions, requestCode);
        }

        public void SetActionBarTitle(string title)
        {
            if (toolbarTitle != null)
            {
                toolbarTitle.Text = title;
            }
        }

        public void SetTitleFontSize(bool isLarge)
        {
            if (toolbarTitle != null)
            {
                toolbarTitle.TextSize = isLarge ? 22 : 18;
            }
        }

        public void ShowUpButton(bool show, int lineNo = 0, string methodName = "")
        {
            SupportActionBar.SetDisplayHomeAsUpEnabled(show);
        }

        public void UpdateMenu()
        {
            InvalidateOptionsMenu();
        }

        public bool IsNetworkConnected()
        {
            var connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
            var networkInfo = connectivityManager.ActiveNetworkInfo;
            return networkInfo != null && networkInfo.IsConnected;
        }

        public bool isTablet()
        {
            return Resources.Configuration.SmallestScreenWidthDp >= 600;
        }

        public View GetActionBarView()
        {
            return FindViewById(Resource.Id.toolbar);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // The "Loading..." shown when a video was tapped stays over the vault while the player
            // covers it; the vault is shown again now.
            CustomProgressDialog.RemoveProgressDialog();
            // The lock has let the user in: the albums are read now.
            if (SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) == null && !string.IsNullOrEmpty(AppPrefrences.TestKey))
            {
                ShowTab(0);
            }
        }

        /// <summary>
        /// The vault is left: when the screen goes off the lock is started over it, and the right
        /// code brings the user back; when the user leaves with Home it closes. The app's own screens
        /// over it (the lock, the upgrade screen, an ad) leave it as it is, and so does a deliberate
        /// trip to another app (a picker, the camera, share, the browser, the player, the editor).
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            try
            {
                bool isTrip = isMusicLibraryOpen || isCameraOpen || isImportingFromGallery || isVideoPlaying || AdsManager.isAdsClick_Banner || AdsManager.isAdsClick_Inter;
                isMusicLibraryOpen = isCameraOpen = isImportingFromGallery = AdsManager.isAdsClick_Banner = AdsManager.isAdsClick_Inter = false;
                if (IsFinishing || MainActivity.instance != null || AdsManager.isAdsInterstitial_VideoAdsOpen
                    || (InAppPurchaseActivity.instance != null && !InAppPurchaseActivity.instance.IsFinishing))
                {
                    return;
                }
                PowerManager powerManager = (PowerManager)GetSystemService(Context.PowerService);
                if (!powerManager.IsInteractive)
                {
                    StartActivity(new Intent(this, typeof(MainActivity)));
                }
                else if (!isTrip)
                {
                    Finish();
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================" + ex.Message);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (instance == this)
            {
                instance = null;
            }
        }
    }
}
