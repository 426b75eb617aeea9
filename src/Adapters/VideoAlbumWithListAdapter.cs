/*
 * Lists video albums in a RecyclerView. Each row shows the album name, the number of files in the
 * album's thumb folder, the newest thumbnail decrypted into a .temp folder and loaded with Glide,
 * and the album folder's last write time. Binding reads AlbumFragmentVideo.instance.isEditClicked
 * to pick between a selection tick and ListItemImageView, so rows must be rebound when that flag
 * changes. Folder paths are built from HomePageActivity.instance.RootPath,
 * clsGeneralOperation.videosRootDirName and the album name. AddAll replaces the data, and
 * ChangeSelection flips an album's selected flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Media.Session;
using Android.Renderscripts;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using Java.IO;
using Java.Lang;
using Java.Text;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;

namespace SecureCalcAndroid.Adapters
{
    class VideoAlbumWithListAdapter : RecyclerView.Adapter
    {
        private Context context;
        /// <summary>
        /// Public so callers can read albums by position; ChangeSelection and binding index into it
        /// with the adapter position.
        /// </summary>
        public readonly List<AlbumsFromMemory> _data;
        private readonly LayoutInflater _inflater;
        private IListener callback;
        /// <summary>
        /// This constructor leaves callback null. Holders built from it check for null and ignore
        /// taps.
        /// </summary>
        public VideoAlbumWithListAdapter(Context context)
        {
            this.context = context;
            _data = new List<AlbumsFromMemory>();
            _inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
        }
        public VideoAlbumWithListAdapter(Context context, IListener callback, List<AlbumsFromMemory> albumList)
        {
            this.context = context;
            _data = new List<AlbumsFromMemory>();
            _data.AddRange(albumList);
            _inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
            this.callback = callback;
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder1, int position)
        {
            VideoAlbumWithListViewHolder holder = holder1 as VideoAlbumWithListViewHolder;
            try
            {
                holder.txtTitleAlbum.Text = _data[position].BucketDisplayName;
                // Edit mode comes from the fragment's static instance at bind time, not from
                // adapter state.
                if (AlbumFragmentVideo.instance.isEditClicked)
                {
                    // "Main Album" gets Invisible rather than Gone, so the tick keeps its space
                    // but can never be shown or selected.
                    if (_data[position].BucketDisplayName != "Main Album")
                        holder.ImgAlbumSelected.Visibility = ViewStates.Visible;
                    else holder.ImgAlbumSelected.Visibility = ViewStates.Invisible;
                    holder.ListItemImageView.Visibility = ViewStates.Gone;
                }
                else
                {
                    holder.ImgAlbumSelected.Visibility = ViewStates.Gone;
                    holder.ListItemImageView.Visibility = ViewStates.Visible;
                }

                // The tick drawable is only chosen while the tick is visible, from the album's
                // IsImageAlbumSelected flag.
                if (holder.ImgAlbumSelected.Visibility == ViewStates.Visible)
                {
                    if (_data[position].IsImageAlbumSelected == true)
                    {
                        holder.ImgAlbumSelected.SetBackgroundResource(Resource.Drawable.tick);
                    }
                    else
                    {
                        holder.ImgAlbumSelected.SetBackgroundResource(Resource.Drawable.tickPlaceholder);
                    }
                }

                // For example, RootPath "/r", root dir name "V" and album "Trip" give subDir
                // "/r/V/Trip" and thumb "/r/V/Trip/thumb".
                string rootPath = HomePageActivity.instance.RootPath;

                string mainDir = System.IO.Path.Combine(rootPath, clsGeneralOperation.videosRootDirName);

                string subDir = System.IO.Path.Combine(mainDir, _data[position].BucketDisplayName);

                string thumb = System.IO.Path.Combine(subDir, "thumb");


                // This placeholder value is always overwritten from the album folder before it is
                // shown.
                DateTime dateValue = System.DateTime.Now;
                if (System.IO.Directory.Exists(thumb))
                {
                    // Counts every top-level file in thumb, whatever its extension; subfolders are
                    // not searched.
                    List<string> files = System.Linq.Enumerable.ToList(System.IO.Directory.EnumerateFiles(thumb, "*", System.IO.SearchOption.TopDirectoryOnly));

                    string dataThumbPath = string.Empty;
                    if (files != null && files.Count > 0)
                    {
                        int count = files.Count();

                        // A count of 1 gives "1 Video" and 3 gives "3 Videos"; 0 cannot reach here
                        // because of the check above.
                        if (count < 2)
                        {
                            holder.TxtAlbumImageCount.Text = count + " Video";
                        }
                        else
                        {
                            holder.TxtAlbumImageCount.Text = count + " Videos";
                        }
                        // The file with the latest last write time becomes the album's cover.
                        var file = files.OrderByDescending(a => System.IO.File.GetLastWriteTime(a)).FirstOrDefault();
                        File y0 = new Java.IO.File(file);
                        // For "/r/V/Trip/thumb/a.jpg", the file's parent is the thumb folder and
                        // its parent is "/r/V/Trip".
                        var Albumdir = new Java.IO.File(y0.Parent).Parent;
                        // Decryption must finish before the load below. The path passed to Glide
                        // is "/r/V/Trip/.temp/a.jpg", which has the same file name as the
                        // encrypted thumbnail.
                        DecryptThumbnail(file, Albumdir, ".temp");

                        var filepath = System.IO.Path.Combine(Albumdir, ".temp");
                        dataThumbPath = System.IO.Path.Combine(filepath, y0.Name);
                        // Glide resizes the image to 350 by 350, centre-crops it and shows noImage
                        // as the placeholder.
                        Glide.With(context).Load("file://" + dataThumbPath).Apply(new RequestOptions()
                            .Override(350, 350)
                            .CenterCrop().Placeholder(Resource.Drawable.noImage)
                            .InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into((holder.ImgAlbum));
                    }
                    else
                    {
                        holder.TxtAlbumImageCount.Text = "0 Video";
                        Glide.With(context).Load(string.Empty).Apply(new RequestOptions()
                            .Override(350, 350)
                            .CenterCrop().Placeholder(Resource.Drawable.noImage)
                            .InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into((holder.ImgAlbum));
                    }
                }
                else
                {
                    // With no thumb folder at all, the row reports zero videos and the image
                    // request uses a smaller 150 by 150 size.
                    holder.TxtAlbumImageCount.Text = "0 Video";

                    Glide.With(context).Load(string.Empty).Apply(new RequestOptions()
                            .Override(150, 150)
                            .CenterCrop().Placeholder(Resource.Drawable.noImage)
                            .InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into((holder.ImgAlbum));
                }
                // The shown date is the album folder's last write time, not the cover file's.
                dateValue = System.IO.File.GetLastWriteTime(subDir);
                holder.TxtAlbumImageDate.Text = dateValue.ToString("dd MMM, yyyy hh:mm tt");


                // The font is loaded from assets again on every bind and applied to all three text
                // views.
                var robotoTypeFace = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.TxtAlbumImageCount.SetTypeface(robotoTypeFace, TypefaceStyle.Normal);
                holder.txtTitleAlbum.SetTypeface(robotoTypeFace, TypefaceStyle.Normal);
                holder.TxtAlbumImageDate.SetTypeface(robotoTypeFace, TypefaceStyle.Normal);
            }
            catch (System.Exception)
            {

                // Any exception while binding resets the image request. Text already set before
                // the failure stays as it is.
                Glide.With(context).Load(string.Empty).Apply(new RequestOptions()
                            .Override(150, 150)
                            .CenterCrop().Placeholder(Resource.Drawable.noImage)
                            .InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into((holder.ImgAlbum));
            }
            
        }

        /// <summary>
        /// Each holder gets the adapter's callback, which may be null.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.albumListRow, parent, false);
                var vh = new VideoAlbumWithListViewHolder(view, callback);
                return vh;
            }
            catch
            {
                return null;
            }
        }

        public override int ItemCount
        {
            get
            {
                return _data.Count;
            }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Giving each position its own view type means holders are never reused across positions.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }
        /// <summary>
        /// Add Collection To Adapter Data
        /// </summary>
        /// <param name="files"></param>
        public void AddAll(IEnumerable<AlbumsFromMemory> files)
        {
            try
            {
                _data.Clear();
                _data.AddRange(files);
                NotifyDataSetChanged();
            }
            catch
            {

                throw;
            }
        }
        /// <summary>
        /// Change ImageView Tick on Selection
        /// </summary>
        /// <param name="v"></param>
        /// <param name="position"></param>
        public void ChangeSelection(View v, int position)
        {
            // Flips the stored flag so the next bind picks tick or tickPlaceholder. v.Tag must
            // hold a VideoAlbumWithListViewHolder, or the cast throws.
            _data[position].IsImageAlbumSelected = !_data[position].IsImageAlbumSelected;
            ((VideoAlbumWithListViewHolder)v.Tag).ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
        }
        /// <summary>
        /// Decrypt Thumbnail Into Folder
        /// </summary>
        /// <param name="item"></param>
        /// <param name="path"></param>
        /// <param name="folder"></param>
        private void DecryptThumbnail(string item,string path,string folder)
        {
            // Passes the encrypted file, the album folder and the target subfolder name to the
            // shared decryptor on HomePageActivity.instance.
            HomePageActivity.instance.ed.decryptImages(item, path, folder);
        }
    }
}
