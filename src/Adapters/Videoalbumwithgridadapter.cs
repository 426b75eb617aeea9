/*
 * Binds a list of album records to grid cells for the video album screen, showing each album's
 * name, a count of the files in its thumb folder and a preview of the newest of those files.
 * GetView builds each album's folder path from the home activity's root path, the videos root
 * directory name and the album's display name. It has the newest thumbnail decrypted into a .temp
 * folder and then loads the preview from there. Selection lives in each record's
 * IsImageAlbumSelected flag: ChangeSelection flips it and, in copy or move mode, records the
 * album's name on the album fragment, while GetView mirrors the flag into that fragment's
 * tempList. Both methods depend on the static instances of the home activity and the album
 * fragment being set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using SecureCalcAndroid.Fragments.Settings;

namespace SecureCalcAndroid.Adapters
{
    /// <summary>
    /// Items are held in an internal list that only AddAll fills; AddAll copies the given elements
    /// in and does not keep the sequence it was passed.
    /// </summary>
    class VideoAlbumWithGridAdapter : BaseAdapter<AlbumsFromMemory>
    {
        private Context context;
        private readonly List<AlbumsFromMemory> _data;
        private readonly LayoutInflater _inflater;

        public VideoAlbumWithGridAdapter(Context context)
        {
            this.context = context;
            _data = new List<AlbumsFromMemory>();
            // To cache LayoutInflater in adapter use this
            _inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
        }

        public override int Count => _data.Count;

        public override AlbumsFromMemory this[int index]
        {
            get { return _data[index]; }
        }

        /// <summary>
        /// The position doubles as the id, so ids follow list order and change when AddAll replaces
        /// the contents.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Replaces the whole list and notifies the grid so every visible cell rebinds; an empty
        /// sequence leaves the grid empty.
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
        /// v must be a cell returned by GetView, because its Tag is cast to the view holder so the
        /// selection marker can be updated in place without a rebind. A position outside the list
        /// throws from the list indexer.
        /// </summary>
        public void ChangeSelection(View v, int position)
        {
            _data[position].IsImageAlbumSelected = !_data[position].IsImageAlbumSelected;
            var vh = (VideoAlbumWithGridViewHolder)v.Tag;
            vh.ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
            // In copy or move mode the album selected last becomes the target name, and
            // deselecting any album clears that name.
            if (_data[position].IsImageAlbumSelected)
            {
                if (FragmentVideos.instance != null)
                {
                    if (FragmentVideos.instance.isCopyClicked || FragmentVideos.instance.isMoveClicked)
                    {
                        AlbumFragmentVideo.instance.copyFolderName = _data[position].BucketDisplayName;
                    }
                }
            }
            else
            {
                if (FragmentVideos.instance != null)
                {
                    if (FragmentVideos.instance.isCopyClicked || FragmentVideos.instance.isMoveClicked)
                    {
                        AlbumFragmentVideo.instance.copyFolderName = string.Empty;
                    }
                }
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Cells are recycled: a new cell is inflated only when convertView is null, and its
            // holder is stored in Tag so later binds skip the FindViewById lookups.
            VideoAlbumWithGridViewHolder holder;
            if (convertView == null)
            {
                convertView = _inflater.Inflate(Resource.Layout.view_album_grid_items, parent, false);
                holder = new VideoAlbumWithGridViewHolder
                {
                    txtTitleAlbum = convertView.FindViewById<TextView>(Resource.Id.txtTitle),
                    TxtAlbumImageCount = convertView.FindViewById<TextView>(Resource.Id.txtAlbumImageCount),
                    ImgAlbum = convertView.FindViewById<ImageView>(Resource.Id.albumImage),
                    ImgAlbumSelected = convertView.FindViewById<ImageView>(Resource.Id.imgAlbumSelected),
                };
                holder.ImgAlbumSelected.Visibility = AlbumFragmentVideo.instance.isEditClicked ? ViewStates.Visible : ViewStates.Gone;
                holder.ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;

                convertView.Tag = holder;
            }
            else
            {
                holder = (VideoAlbumWithGridViewHolder)convertView.Tag;
            }
            // Any exception while binding, such as a null static instance or a filesystem error,
            // falls through to the placeholder image in the catch block.
            try
            {
                holder.txtTitleAlbum.Text = _data[position].BucketDisplayName;
                var rootPath = HomePageActivity.instance.RootPath;
                // Example: root path R, videos root name V and album "Trips" give R/V/Trips, with
                // thumbnails expected in R/V/Trips/thumb.
                var dirPath = System.IO.Path.Combine(rootPath, clsGeneralOperation.videosRootDirName);

                var path = System.IO.Path.Combine(dirPath, _data[position].BucketDisplayName);
                var folderThumb = System.IO.Path.Combine(path, "thumb");
                if (System.IO.Directory.Exists(folderThumb))
                {
                    // Only files directly inside thumb are counted; subfolders are ignored.
                    var cache = System.IO.Directory.EnumerateFiles(folderThumb, "*", System.IO.SearchOption.TopDirectoryOnly).ToList();
                    if (cache != null)
                    {
                        var count = cache.Count();
                        // A count of zero or one gives the singular label, while two gives "2
                        // Videos".
                        holder.TxtAlbumImageCount.Text = count < 2 ? count + " Video" : count + " Videos";

                        // The newest thumbnail by last write time becomes the cover.
                        var latestItem = cache.OrderByDescending(a => System.IO.File.GetLastWriteTime(a)).FirstOrDefault();
                        Java.IO.File file = null;
                        var tempImageWithoutExtension = string.Empty;
                        if (cache.Count() > 0)
                        {
                            file = new Java.IO.File(latestItem);
                            var ddd = new Java.IO.File(file.Parent).Parent;
                            decrypt(latestItem, ddd, ".temp");

                            tempImageWithoutExtension = System.IO.Path.Combine(System.IO.Path.Combine(ddd, ".temp"), file.Name);
                            // Paths containing "Main Album" are set directly as an image URI.
                            // Other paths go through Glide, sized to the ImageView's current width
                            // and height, with a placeholder shown while loading and on error.
                            if (tempImageWithoutExtension.Contains("Main Album"))
                            {
                                var imageUri = Android.Net.Uri.Parse(tempImageWithoutExtension);
                                holder.ImgAlbum.SetImageURI(imageUri);
                            }
                            else
                            {
                                Glide.With(context)
                                   .Load("file://" + tempImageWithoutExtension)
                                   .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Override(holder.ImgAlbum.Width, holder.ImgAlbum.Height)
                                       .FitCenter()
                                       .Error(Resource.Drawable.image_placeholder_viewer)
                                       .Placeholder(Resource.Drawable.image_placeholder_viewer)
                                       .InvokeDiskCacheStrategy(Com.Bumptech.Glide.Load.Engine.DiskCacheStrategy.Automatic))
                                   .Listener(new ErrorListener())
                                   .Into(holder.ImgAlbum);
                            }
                        }
                        else
                        {
                            // An existing but empty thumb folder gives "0 Video" and a 350 by 350
                            // pixel placeholder.
                            holder.TxtAlbumImageCount.Text = "0 Video";
                            Glide.With(context)
                                 .Load(Resource.Drawable.image_placeholder_viewer)
                                  .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Override(350, 350)
                                    .Placeholder(Resource.Drawable.image_placeholder_viewer))
                                 .Listener(new ErrorListener())
                                 .Into(holder.ImgAlbum);
                        }
                    }
                }
                else
                {
                    // When the album has no thumb folder, the count reads "0 Video" and a 250 by
                    // 250 pixel placeholder is shown.
                    holder.TxtAlbumImageCount.Text = "0 Video";
                    Glide.With(context)
                         .Load(Resource.Drawable.image_placeholder_viewer)
                         .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Override(250, 250)
                                    .Placeholder(Resource.Drawable.image_placeholder_viewer)
                                    .InvokeDiskCacheStrategy(Com.Bumptech.Glide.Load.Engine.DiskCacheStrategy.Automatic))
                         .Listener(new ErrorListener())
                         .Into(holder.ImgAlbum);
                }
                // Visibility and selection are re-applied on every bind because a recycled cell
                // may still carry the state of another album.
                holder.ImgAlbumSelected.Visibility = AlbumFragmentVideo.instance.isEditClicked ? ViewStates.Visible : ViewStates.Gone;
                holder.ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
                // Copies the flag into the fragment's tempList at the same position, so that list
                // has to be at least as long as this adapter's data and in the same order.
                AlbumFragmentVideo.instance.tempList[position].IsImageAlbumSelected = _data[position].IsImageAlbumSelected;
                // The font is loaded from the app's assets on each bind and applied to both text
                // views.
                var tf = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.TxtAlbumImageCount.SetTypeface(tf, TypefaceStyle.Normal);
                holder.txtTitleAlbum.SetTypeface(tf, TypefaceStyle.Normal);
            }
            catch (Exception)
            {
                // The fallback uses CenterInside at 250 pixels, and any title or count text set
                // before the failure stays as it was.
                Glide.With(context)
                   .Load(Resource.Drawable.image_placeholder_viewer)
                   .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Override(250, 250).CenterInside().Placeholder(Resource.Drawable.image_placeholder_viewer)
                    .InvokeDiskCacheStrategy(Com.Bumptech.Glide.Load.Engine.DiskCacheStrategy.Automatic))
                .Into(holder.ImgAlbum);
            }
            return convertView;
        }

        void decrypt(string item, string path, string folder)
        {
            HomePageActivity.instance.ed.decryptImages(item, path, folder);
        }
    }
}
