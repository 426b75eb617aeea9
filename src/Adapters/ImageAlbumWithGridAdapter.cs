/*
 * Binds a list of albums to grid cells that show each album's name, its number of stored
 * thumbnails and a preview of the most recently written one. Callers replace the whole list with
 * AddAll, and the grid then asks GetView for each cell. For the preview, GetView looks up the
 * album's "thumb" folder under HomePageActivity.instance.RootPath, hands the newest file to
 * HomePageActivity.instance.ed.decryptImages and loads the result from the album's ".temp" folder.
 * ChangeSelection toggles an album's selection flag and, while a copy or move is active, records
 * or clears the target folder name on AlbumFragmentImage.instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using Square.Picasso;

namespace SecureCalcAndroid.Adapters
{
    public class ImageAlbumWithGridAdapter : BaseAdapter<SecureCalcAndroid.Classes.AlbumsFromMemory>
    {
        private Context context;
        /// <summary>
        /// Backing list for Count, the indexer and GetView; AddAll replaces its contents.
        /// </summary>
        private readonly List<AlbumsFromMemory> _data;

        private readonly LayoutInflater _inflater;
        Picasso mPicasso;
        public ImageAlbumWithGridAdapter(Context context)
        {
            this.context = context;
            _data = new List<AlbumsFromMemory>();
            _inflater = (LayoutInflater)this.context.GetSystemService(
                   Context.LayoutInflaterService);

            Picasso.Builder builder = new Picasso.Builder(context);
            mPicasso = builder.Build();
        }

        public override int Count => _data.Count;

        public override SecureCalcAndroid.Classes.AlbumsFromMemory this[int index] => _data[index];

        /// <summary>
        /// The id is the row position, so it changes whenever AddAll reorders or replaces the data.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public void AddAll(IEnumerable<AlbumsFromMemory> files)
        {
            try
            {

                // Clear runs before AddRange, so a null or failing sequence leaves the list empty,
                // and the exception then propagates unchanged through the rethrow.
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
        /// v must be a cell built by GetView, because its Tag is cast to the view holder; position
        /// indexes _data directly.
        /// </summary>
        public void ChangeSelection(View v, int position)
        {

            _data[position].IsImageAlbumSelected = !_data[position].IsImageAlbumSelected;

            ((ImageAlbumWithGridViewHolder)v.Tag).ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;


            // Only the copy or move mode on FragmentImages.instance triggers a write to
            // copyFolderName, and a deselect clears the name whichever album it held.
            if (_data[position].IsImageAlbumSelected)
            {
                if (SecureCalcAndroid.Fragments.FragmentImages.instance != null)
                {
                    if (SecureCalcAndroid.Fragments.FragmentImages.instance.isCopyClicked == true
                    || FragmentImages.instance.isMoveClicked == true)
                    {

                        // selecting single folder only
                        AlbumFragmentImage.instance.copyFolderName = _data[position].BucketDisplayName;
                    }
                }
            }
            else
            {
                if (SecureCalcAndroid.Fragments.FragmentImages.instance != null)
                {
                    if (SecureCalcAndroid.Fragments.FragmentImages.instance.isCopyClicked == true
                    || FragmentImages.instance.isMoveClicked == true)
                    {
                        AlbumFragmentImage.instance.copyFolderName = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Reuses recycled cells through the holder kept in Tag, inflating and wiring a new cell
        /// only when convertView is null.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            ImageAlbumWithGridViewHolder holder;


            if (convertView == null)
            {
                convertView = _inflater.Inflate(Resource.Layout.gallery_image_album_item, parent, false);

                holder = new ImageAlbumWithGridViewHolder
                {
                    txtTitleAlbum = convertView.FindViewById<TextView>(Resource.Id.txtTitleAlbum),
                    ImgAlbum = convertView.FindViewById<ImageView>(Resource.Id.imgAlbum),
                    ImgAlbumSelected = convertView.FindViewById<ImageView>(Resource.Id.imgAlbumSelected),
                    TxtAlbumImageCount = convertView.FindViewById<TextView>(Resource.Id.txtAlbumImageCount)
                };

                // This runs outside the try, so AlbumFragmentImage.instance must be set before the
                // first cell is inflated.
                holder.ImgAlbumSelected.Visibility = AlbumFragmentImage.instance.isEditClicked ? ViewStates.Visible : ViewStates.Gone;
                holder.ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
                convertView.Tag = holder;
            }
            else
            {
                holder = (ImageAlbumWithGridViewHolder)convertView.Tag;
            }
            try
            {
                holder.txtTitleAlbum.Text = _data[position].BucketDisplayName;
                var rootPath = HomePageActivity.instance.RootPath;

                // For an album named Holiday this gives RootPath/imagesRootDirName/Holiday/thumb.
                var mediaFolderRootPath = System.IO.Path.Combine(rootPath, clsGeneralOperation.imagesRootDirName);
                var mediaFolderPath = System.IO.Path.Combine(mediaFolderRootPath, _data[position].BucketDisplayName);
                var srcPath = System.IO.Path.Combine(mediaFolderPath, "thumb");

                if (Directory.Exists(srcPath) == true)
                {
                    List<string> mediaFiles = Directory.EnumerateFiles(srcPath, "*", SearchOption.TopDirectoryOnly).ToList();

                    if (mediaFiles != null)
                    {
                        var totalFiles = mediaFiles.Count();
                        // One file reads "1 Photo", two or more read "N Photos", and zero reads "0
                        // Photo".
                        holder.TxtAlbumImageCount.Text = totalFiles < 2 ? totalFiles + " Photo" : totalFiles + " Photos";

                        // The newest file is chosen by last write time; with no files this is null
                        // and the branch below is skipped.
                        var latestScreenRecordingVideoFile = mediaFiles.OrderByDescending(file => File.GetLastWriteTime(file)).FirstOrDefault();

                        Java.IO.File lastModifiedScreenRecordingVideoFile = null;

                        var result = string.Empty;
                        if (mediaFiles.Count() > 0)
                        {
                            lastModifiedScreenRecordingVideoFile = new Java.IO.File(latestScreenRecordingVideoFile);

                            // The file's Parent is the thumb folder, and that folder's Parent is
                            // the album folder, e.g. .../Holiday/thumb/a.jpg gives .../Holiday.
                            var parentName = new Java.IO.File(lastModifiedScreenRecordingVideoFile.Parent).Parent;

                            DecryptThumbImgs(latestScreenRecordingVideoFile, parentName, ".temp");

                            // Expected output path, e.g. .../Holiday/.temp/a.jpg, built from the
                            // album folder, ".temp" and the original file name.
                            result = System.IO.Path.Combine(System.IO.Path.Combine(parentName, ".temp"), lastModifiedScreenRecordingVideoFile.Name);


                            var customFileExist = System.IO.File.Exists(result);

                            // Any path containing "Main Album" is set directly as a URI on the
                            // image view; every other path goes through Glide at 250 by 250 with
                            // full disk caching.
                            if (result.Contains("Main Album"))
                            {
                                Android.Net.Uri uri = Android.Net.Uri.Parse(result);
                                holder.ImgAlbum.SetImageURI(uri);
                            }
                            else
                            {
                                Glide.With(context)
                                .Load("file://" + result)
                                .Apply(new RequestOptions().Override(250, 250).FitCenter().Error(Resource.Mipmap.placeholder).Placeholder(Resource.Mipmap.placeholder).InvokeDiskCacheStrategy(DiskCacheStrategy.All))
                                .Into(holder.ImgAlbum);
                            }
                        }
                        else
                        {
                            // Reached when the thumb folder exists but holds no files, so the
                            // placeholder is shown.
                            holder.TxtAlbumImageCount.Text = "0" + " Photo";

                            Glide.With(context)
                           .Load(Resource.Mipmap.placeholder)
                            .Apply(new RequestOptions().Override(holder.ImgAlbum.Width, holder.ImgAlbum.Height).Error(Resource.Mipmap.placeholder).Placeholder(Resource.Mipmap.placeholder).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic))
                           .Into(holder.ImgAlbum);
                        }



                    }
                }
                else
                {
                    // No thumb folder at all also counts as zero photos and shows the placeholder.
                    holder.TxtAlbumImageCount.Text = "0 Photo";

                    Glide.With(context)
                               .Load(Resource.Mipmap.placeholder)
                                .Apply(new RequestOptions().Override(holder.ImgAlbum.Width, holder.ImgAlbum.Height).Placeholder(Resource.Mipmap.placeholder).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic))
                               .Into(holder.ImgAlbum);

                }
                // These are applied again on every bind because a recycled cell may still carry
                // another album's selection state and edit visibility.
                holder.ImgAlbumSelected.Visibility = AlbumFragmentImage.instance.isEditClicked ? ViewStates.Visible : ViewStates.Gone;
                holder.ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
                // Copies the flag into AlbumFragmentImage.instance.tempList at the same index, so
                // that list must have at least as many entries as _data.
                AlbumFragmentImage.instance.tempList[position].IsImageAlbumSelected = _data[position].IsImageAlbumSelected;

                // The typeface is loaded from assets on every bind, not cached.
                var typeFace = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.TxtAlbumImageCount.SetTypeface(typeFace, TypefaceStyle.Normal);
                holder.txtTitleAlbum.SetTypeface(typeFace, TypefaceStyle.Normal);
            }
            catch (Exception)
            {
                // Any failure in the binding above leaves the text already set and shows the
                // placeholder image instead of the preview.
                Glide.With(context)
                            .Load(Resource.Mipmap.placeholder)
                            .Apply(new RequestOptions().Override(250, 250)
                            .CenterInside()
                            .Placeholder(Resource.Mipmap.placeholder)
                            .InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic))
                            .Into(holder.ImgAlbum);
            }
            return convertView;
        }

        /// <summary>
        /// Passes the thumbnail path, the album folder and the target folder name through to
        /// HomePageActivity.instance.ed.
        /// </summary>
        void DecryptThumbImgs(string item, string path, string folder)
        {
            HomePageActivity.instance.ed.decryptImages(item, path, folder);
        }

    }
}
