/*
 * Reads the device's media store into albums grouped by bucket, shows them in a grid and opens
 * GalleryFragment on a tapped album. Whether photos or videos are read is decided by
 * HomePageActivity's currentFragment each time the view is made. Album order and grid positions
 * both come from lstAlbums, and GalleryFragment reads the same list back through the static
 * instance, so a tapped position must still index that list. OnAttach and OnCreate keep the two
 * activity references that the adapter, the ContentResolver query and the fragment transaction
 * need later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;
using Path = System.IO.Path;

namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// The device's own albums to import from: the media-store buckets of photos (currentFragment
    /// 0) or videos (currentFragment 1), newest album first. A tap opens GalleryFragment on that
    /// album; it reads the album back from lstAlbums by "lastOpenedAlbumIndex".
    /// </summary>
    public class GalleryAlbumFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Set in OnCreate to the newest instance, so other screens can reach lstAlbums.
        /// </summary>
        public static GalleryAlbumFragment instance;
        /// <summary>
        /// Replaced as a whole by each LoadAlbums. Its order is the grid's order, and a grid
        /// position indexes this list.
        /// </summary>
        public List<CustomGalleryAlbums> lstAlbums = new List<CustomGalleryAlbums>();

        /// <summary>
        /// Taken from Context in OnCreate; used for the adapter and the ContentResolver query, so
        /// OnCreate must have run before OnCreateView.
        /// </summary>
        private Activity activity;
        /// <summary>
        /// Kept from OnAttach for the fragment manager. The cast throws if the host is not a
        /// FragmentActivity.
        /// </summary>
        protected FragmentActivity mActivity;
        private GridView _gridGalleryAlbum;
        private LinearLayout LnNoImagesInGallery;
        private TextView txtNoFiles;
        private GalleryAlbumAdapter _adapter;

        public GalleryAlbumFragment()
        {
        }

        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            mActivity = (FragmentActivity)activity;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Context as Activity;
            instance = this;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.GalleryAlbum, container, false);
            _gridGalleryAlbum = view.FindViewById<GridView>(Resource.Id.gridGalleryAlbum);
            LnNoImagesInGallery = view.FindViewById<LinearLayout>(Resource.Id.LnNoImagesInGallery);
            txtNoFiles = view.FindViewById<TextView>(Resource.Id.txtNoFiles);

            _adapter = new GalleryAlbumAdapter(activity);
            _gridGalleryAlbum.Adapter = _adapter;
            _gridGalleryAlbum.ItemClick += GridGalleryAlbum_ItemClick;

            // The albums are read again each time the view is made, so coming back from an import
            // shows the counts as they are now.
            LoadAlbums();
            return view;
        }

        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.GalleryFragment);
            base.OnResume();
            HomePageActivity.instance.SetActionBarTitle(GetString(Resource.String.photo_vault_gallery));
            HomePageActivity.instance.SetTitleFontSize(false);
        }

        /// <summary>
        /// Groups the media store's rows by bucket. Each album keeps its items newest first, with
        /// the day of the item as ImageDate, so GalleryFragment can put one date header a day.
        /// </summary>
        private void LoadAlbums()
        {
            try
            {
                // Any value other than 1 reads photos.
                bool isVideo = HomePageActivity.instance.currentFragment == 1;
                Android.Net.Uri uri = isVideo ? MediaStore.Video.Media.ExternalContentUri : MediaStore.Images.Media.ExternalContentUri;
                // The Images column names are used for the video table as well; only the duration
                // column is added for videos.
                List<string> projection = new List<string>
                {
                    MediaStore.Images.ImageColumns.Data,
                    MediaStore.Images.ImageColumns.BucketId,
                    MediaStore.Images.ImageColumns.BucketDisplayName,
                    MediaStore.Images.ImageColumns.DateModified
                };
                if (isVideo)
                {
                    projection.Add(MediaStore.Video.VideoColumns.Duration);
                }
                // Because rows come newest first, the first row of each bucket is its newest item.
                // Albums are therefore added in the order of their newest item, and items inside
                // an album stay newest first.
                string order = MediaStore.Images.ImageColumns.DateModified + " DESC";

                List<CustomGalleryAlbums> albums = new List<CustomGalleryAlbums>();
                ICursor cursor = activity.ContentResolver.Query(uri, projection.ToArray(), null, null, order);
                if (cursor != null)
                {
                    int dataIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.ImageColumns.Data);
                    int bucketIdIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.ImageColumns.BucketId);
                    int bucketNameIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.ImageColumns.BucketDisplayName);
                    int dateIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.ImageColumns.DateModified);
                    // GetColumnIndex answers -1 for an absent column, so a missing duration only
                    // skips the label. The other columns use GetColumnIndexOrThrow: an absent one
                    // goes to the catch, leaving lstAlbums and the grid as they were.
                    int durationIndex = isVideo ? cursor.GetColumnIndex(MediaStore.Video.VideoColumns.Duration) : -1;

                    if (cursor.MoveToFirst())
                    {
                        do
                        {
                            string path = cursor.GetString(dataIndex);
                            // Rows whose file is gone are left out, so a tapped item can be read.
                            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                            {
                                // Inside do/while, continue jumps to the loop condition, so
                                // MoveToNext still runs and the next row is read.
                                continue;
                            }
                            string bucketId = cursor.GetString(bucketIdIndex);
                            string bucketName = cursor.GetString(bucketNameIndex);
                            if (string.IsNullOrEmpty(bucketName))
                            {
                                // With no bucket name, the album takes its folder's name:
                                // "/storage/emulated/0/DCIM/Camera/a.jpg" gives "Camera".
                                bucketName = Path.GetFileName(Path.GetDirectoryName(path));
                            }

                            // date_modified is in seconds since the Unix epoch.
                            DateTime itemDate = DateTimeOffset.FromUnixTimeSeconds(cursor.GetLong(dateIndex)).LocalDateTime.Date;
                            CustomGallery item = new CustomGallery
                            {
                                SdCardPath = path,
                                ImageDate = itemDate,
                                HeaderDate = itemDate.ToString("dd MMM, yyyy"),
                                IsHeader = false,
                                IsSelected = false
                            };
                            if (isVideo && durationIndex >= 0 && !cursor.IsNull(durationIndex))
                            {
                                // Over one hour (3600000 ms) shows hours as well, as the vault's
                                // video list does.
                                long duration = cursor.GetLong(durationIndex);
                                TimeSpan t = TimeSpan.FromMilliseconds(duration);
                                // For example, 3725000 ms gives "01:02:05" and 125000 ms gives
                                // "02:05".
                                item.VideoDuration = duration > 3600000L ? t.ToString(@"hh\:mm\:ss") : t.ToString(@"mm\:ss");
                            }

                            // Albums are matched by the bucket id string with a linear search over
                            // the albums found so far.
                            CustomGalleryAlbums album = albums.FirstOrDefault(a => a.BucketId == bucketId);
                            if (album == null)
                            {
                                album = new CustomGalleryAlbums
                                {
                                    BucketId = bucketId,
                                    BucketDisplayName = bucketName,
                                    lstImagesOfBucket = new List<CustomGallery>()
                                };
                                albums.Add(album);
                            }
                            album.lstImagesOfBucket.Add(item);
                            // Updated on every row, so the count is right once the last row of the
                            // bucket is read.
                            album.ItemCountOfThisAlbum = album.lstImagesOfBucket.Count;
                        }
                        while (cursor.MoveToNext());
                    }
                    cursor.Close();
                }

                // lstAlbums is swapped in only after the whole cursor is read, so it is never seen
                // half filled.
                lstAlbums = albums;
                _adapter.AddAll(lstAlbums);

                // With no album, the empty message names the media kind that was queried, and the
                // grid is hidden.
                if (lstAlbums.Count == 0)
                {
                    txtNoFiles.Text = isVideo ? "No Videos" : "No Photos";
                    LnNoImagesInGallery.Visibility = ViewStates.Visible;
                    _gridGalleryAlbum.Visibility = ViewStates.Gone;
                }
                else
                {
                    LnNoImagesInGallery.Visibility = ViewStates.Gone;
                    _gridGalleryAlbum.Visibility = ViewStates.Visible;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("GalleryAlbumFragment LoadAlbums " + ex.Message, "SecretPhotoVault");
            }
            finally
            {
                // FragmentImages and FragmentVideos show "Loading..." before they open this screen.
                CustomProgressDialog.RemoveProgressDialog();
            }
        }

        /// <summary>
        /// Opens the tapped album in the same container this screen is shown in (fragment_place
        /// for photos, homecontainer for videos), so Back comes back to the album list.
        /// </summary>
        private void GridGalleryAlbum_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                // Guards against a position that lstAlbums no longer holds.
                if (e.Position < 0 || e.Position >= lstAlbums.Count)
                {
                    return;
                }
                GalleryFragment galleryFragment = new GalleryFragment();
                Bundle args = new Bundle();
                // The grid position is the index into lstAlbums that GalleryFragment reads back.
                args.PutInt("lastOpenedAlbumIndex", e.Position);
                galleryFragment.Arguments = args;

                Android.Support.V4.App.FragmentTransaction fragmentTransaction = mActivity.SupportFragmentManager.BeginTransaction();
                // Id is the container this fragment was placed in. Because of AddToBackStack, Back
                // pops to this list, whose view is made again, so LoadAlbums reruns.
                fragmentTransaction.Replace(Id, galleryFragment).AddToBackStack(null);
                fragmentTransaction.Commit();
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("GalleryAlbumFragment ItemClick " + ex.Message, "SecretPhotoVault");
            }
        }
    }
}
