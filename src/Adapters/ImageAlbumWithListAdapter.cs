/*
 * Binds album rows in a RecyclerView: each row shows the album name, a photo count and a folder
 * date read from disk, plus a cover thumbnail. The adapter keeps its own copy of the album list,
 * which AddAll replaces. It reads the shared edit flag on AlbumFragmentImage.instance to choose
 * between a selection checkmark and the list icon. For the cover it takes the newest file in the
 * album's thumb folder, has HomePageActivity.instance.ed decrypt it into a .temp folder beside
 * thumb, and loads that copy with Glide.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Android.Graphics.Typeface;

namespace SecureCalcAndroid.Adapters
{
    class ImageAlbumWithGridViewHolder : Java.Lang.Object
    {
        public TextView txtTitleAlbum { get; set; }
        public ImageView ImgAlbumSelected { get; set; }
        public ImageView ImgAlbum { get; set; }
        public TextView TxtAlbumImageCount { get; set; }
    }

    internal class ImageAlbumWithListAdapter : RecyclerView.Adapter
    {
        Context context;
        /// <summary>
        /// Filled by copying the constructor argument, so later changes to the caller's list do not
        /// reach the adapter; only AddAll replaces its contents.
        /// </summary>
        public readonly System.Collections.Generic.List<AlbumsFromMemory> _data;
        private readonly LayoutInflater _inflater;
        private IListener callback;

        public override int ItemCount
        {
            get { return _data.Count; }
        }

        public ImageAlbumWithListAdapter(Context context, IListener callback, System.Collections.Generic.List<AlbumsFromMemory> albumList)
        {
            this.context = context;
            this._data = new System.Collections.Generic.List<AlbumsFromMemory>();
            this._data.AddRange(albumList);
            _inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.callback = callback;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder1, int position)
        {
            // Rows are always created as ImageAlbumWithListViewHolder in OnCreateViewHolder, which
            // this cast relies on.
            var holder = holder1 as ImageAlbumWithListViewHolder;
            try
            {

                holder.txtTitleAlbum.Text = _data[position].BucketDisplayName;

                // In edit mode the Main Album row gets Invisible rather than Gone, so it keeps the
                // checkmark's space and lines up with the selectable rows but never shows a check.
                if (AlbumFragmentImage.instance.isEditClicked)
                {
                    if (_data[position].BucketDisplayName != "Main Album")
                    {
                        holder.ImgAlbumSelected.Visibility = ViewStates.Visible;
                    }
                    else
                        holder.ImgAlbumSelected.Visibility = ViewStates.Invisible;
                    holder.ListItemImageView.Visibility = ViewStates.Gone;
                }
                else
                {
                    holder.ImgAlbumSelected.Visibility = ViewStates.Gone;
                    holder.ListItemImageView.Visibility = ViewStates.Visible;
                }

                // Only a shown checkmark gets its selected or normal background; the Invisible
                // Main Album row and rows outside edit mode are skipped.
                if (holder.ImgAlbumSelected.Visibility == ViewStates.Visible)
                {
                    if (_data[position].IsImageAlbumSelected)
                        holder.ImgAlbumSelected.SetBackgroundResource(Resource.Drawable.photo_check_selected);
                    else
                        holder.ImgAlbumSelected.SetBackgroundResource(Resource.Drawable.photo_check_normal);
                }

                // The album folder is RootPath/imagesRootDirName/BucketDisplayName, and its
                // thumbnails sit in a thumb subfolder inside it.
                var rootPath = HomePageActivity.instance.RootPath;
                var ImageRootPathLocation = Path.Combine(rootPath, clsGeneralOperation.imagesRootDirName);
                var albumPath = Path.Combine(ImageRootPathLocation, _data[position].BucketDisplayName);
                var galleryThumbPath = Path.Combine(albumPath, "thumb");

                DateTime dt = DateTime.Now;
                if (Directory.Exists(galleryThumbPath))
                {

                    var listFiles = Directory.EnumerateFiles(galleryThumbPath).ToList();
                    string decryptThumbPath = string.Empty;
                    if (listFiles != null && listFiles.Count > 0)
                    {
                        // The number of thumbnail files stands for the photo count: 1 gives 1
                        // Photo, 3 gives 3 Photos.
                        int countn = listFiles.Select(t => t).Count();
                        holder.TxtAlbumImageCount.Text = countn < 2 ? countn + " Photo" : countn + " Photos";
                        // The newest thumbnail by last write time becomes the album cover.
                        var thumbFiles = listFiles.Select(t => t)
                                   .OrderByDescending(a => File.GetLastWriteTime(a)).FirstOrDefault();
                        Java.IO.File file = new Java.IO.File(thumbFiles);

                        // Two Parent steps climb from the thumbnail to the album folder: for
                        // album/thumb/x.jpg this gives album, so the decrypted copy is read from
                        // album/.temp/x.jpg, the path built below.
                        var decryptFolderPath = new Java.IO.File(file.Parent).Parent;

                        Decrypt(thumbFiles, decryptFolderPath, ".temp");
                        var thumbImageFileName = file.Name.Split('_').LastOrDefault();
                        decryptThumbPath = Path.Combine(Path.Combine(decryptFolderPath, ".temp"), file.Name);

                        // The cover is loaded from the decrypted file as a 250 by 250 center crop,
                        // with img_photo_empty shown until it loads.
                        Glide.With(context).Load("file://" + decryptThumbPath).Apply(new RequestOptions().Override(250, 250).CenterCrop().Placeholder(Resource.Drawable.img_photo_empty).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgAlbum);
                    }
                    else
                    {
                        holder.TxtAlbumImageCount.Text = "0 Photo";
                        // For an empty album an empty source is loaded, so the img_photo_empty
                        // placeholder stays, sized to the image view's current width and height.
                        Glide.With(context).Load(string.Empty).Apply(new RequestOptions().Override(holder.ImgAlbum.Width, holder.ImgAlbum.Height).FitCenter().Placeholder(Resource.Drawable.img_photo_empty).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgAlbum);
                    }

                }
                else
                {
                    holder.TxtAlbumImageCount.Text = "0 Photo";
                    Glide.With(context).Load(string.Empty).Apply(new RequestOptions().Override(holder.ImgAlbum.Width, holder.ImgAlbum.Height).FitCenter().Placeholder(Resource.Drawable.img_photo_empty).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgAlbum);
                }
                // The date line shows the album folder's last write time as day, short month, year
                // and 12-hour clock; the earlier DateTime.Now value is always overwritten.
                dt = File.GetLastWriteTime(albumPath);
                holder.TxtAlbumImageDate.Text = dt.ToString("dd MMM, yyyy hh:mm tt");


                // The font is loaded from assets on each bind and applied to all three text views.
                var type = CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.TxtAlbumImageCount.SetTypeface(type, Android.Graphics.TypefaceStyle.Normal);
                holder.txtTitleAlbum.SetTypeface(type, Android.Graphics.TypefaceStyle.Normal);
                holder.TxtAlbumImageDate.SetTypeface(type, Android.Graphics.TypefaceStyle.Normal);
            }
            catch (Exception)
            {
                // Any failure while binding falls back to the placeholder at 150 by 150, leaving
                // the other row fields as they were.
                Glide.With(context).Load(string.Empty).Apply(new RequestOptions().Override(150, 150).CenterCrop().Placeholder(Resource.Drawable.img_photo_empty).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgAlbum);
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.imagealbum_grid_item, parent, false);
                var vh = new ImageAlbumWithListViewHolder(itemView, callback);
                return vh;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returning the position gives every row its own view type, so RecyclerView reuses a
        /// holder only for the same position.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        /// <summary>
        /// Ids are plain positions, so an album's id changes whenever the list is reordered or
        /// replaced.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Replaces all albums and redraws every row, which also rereads each album's thumb folder
        /// on bind.
        /// </summary>
        public void AddAll(IEnumerable<AlbumsFromMemory> files)
        {
            try
            {
                _data.Clear();
                _data.AddRange(files);
                NotifyDataSetChanged();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Flips the album's selected flag and mirrors it onto the checkmark's Selected state;
        /// v.Tag must hold the row's ImageAlbumWithListViewHolder. The checkmark background set in
        /// OnBindViewHolder changes only when the row is bound again.
        /// </summary>
        public void ChangeSelection(View v, int position)
        {
            _data[position].IsImageAlbumSelected = !_data[position].IsImageAlbumSelected;
            ((ImageAlbumWithListViewHolder)v.Tag).ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
        }

        /// <summary>
        /// Passes the encrypted thumbnail, the album folder and the .temp folder name to the shared
        /// decryptor on HomePageActivity.instance.
        /// </summary>
        void Decrypt(string item, string path, string folder)
        {
            HomePageActivity.instance.ed.decryptImages(item, path, folder);
        }
    }

}
