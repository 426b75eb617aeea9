/*
 * Shows media albums as cards in an Android adapter view. AddAll replaces the whole backing list
 * and asks the view to redraw. GetView then fills each card: it inflates a new card or reuses a
 * recycled one, keeping its child views in a holder stored on the view's Tag. It sets the album
 * name and a count label, and loads the album's first file as a thumbnail.
 * HomePageActivity.instance.currentFragment picks the wording: 0 gives photo wording and 1 gives
 * video wording.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using SecureCalcAndroid;

namespace SecureCalcAndroid.Classes
{
    internal class GalleryAlbumAdapter : BaseAdapter<CustomGalleryAlbums>
    {
        /// <summary>
        /// Used for the inflater lookup, for Glide requests and for loading the font asset on every
        /// bind.
        /// </summary>
        private Context context;
        /// <summary>
        /// Only AddAll changes this list; Count, the indexer and GetView all read from it.
        /// </summary>
        readonly List<CustomGalleryAlbums> _data;
        readonly LayoutInflater _inflater;

        public GalleryAlbumAdapter(Context context)
        {
            this.context = context;
            _data = new List<CustomGalleryAlbums>();
            _inflater = (LayoutInflater)this.context.GetSystemService("layout_inflater");
        }

        public override int Count
        {
            get
            {
                return _data.Count;
            }
        }

        public override CustomGalleryAlbums this[int index]
        {
            get
            {
                return _data[index];
            }
        }

        /// <summary>
        /// The id is just the position, so ids do not stay tied to an album once AddAll reorders or
        /// replaces the list.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Replaces rather than appends. If files is null, AddRange throws after Clear has run; the
        /// exception is swallowed, the list is left empty and NotifyDataSetChanged is skipped.
        /// </summary>
        public void AddAll(IEnumerable<CustomGalleryAlbums> files)
        {
            try
            {
                _data.Clear();
                _data.AddRange(files);
                NotifyDataSetChanged();
            }
            catch (Exception error)
            {
            }
        }

        /// <summary>
        /// Scales size against a 640-pixel reference height, truncating toward zero; for example,
        /// on a 1280-pixel-tall screen a size of 100 gives 1280*100/640 = 200.
        /// </summary>
        private int calculateHeight(double size)
        {
            double _size = 0.0;
            _size = Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels * size / 640;
            return (int)_size;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {

            GalleryAlbumAdapterViewHolder holder;
            // A null convertView means there is no recycled row, so a card is inflated without
            // attaching it, because the adapter view adds it itself.
            if (convertView == null)
            {
                convertView = _inflater.Inflate(Resource.Layout.GalleyViewItemCard, parent, false);
                holder = new GalleryAlbumAdapterViewHolder
                {
                    txtTitleAlbum = (TextView)convertView.FindViewById(Resource.Id.txtAlbum),
                    ImgAlbum = (ImageView)convertView.FindViewById(Resource.Id.imgAlbum),
                    TxtAlbumImageCount = convertView.FindViewById<TextView>(Resource.Id.txtImageCount)
                };

                // Integer arithmetic sets the pixel size to width*26/640, truncated; a
                // 1080-pixel-wide screen gives 28080/640 = 43. The size is set only when the card
                // is created, and recycled cards keep it.
                holder.txtTitleAlbum.SetTextSize(ComplexUnitType.Px, Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels * 26 / 640);
                holder.TxtAlbumImageCount.SetTextSize(ComplexUnitType.Px, Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels * 26 / 640);
                convertView.Tag = holder;
            }
            else
            {
                holder = (GalleryAlbumAdapterViewHolder)convertView.Tag;
            }
            try
            {
                holder.txtTitleAlbum.Text = _data[position].BucketDisplayName;

                // The same count feeds both the singular/plural choice and the thumbnail check
                // below.
                int cnt = _data[position].lstImagesOfBucket.Count;

                // For currentFragment values other than 0 or 1, neither branch runs, so a recycled
                // card keeps whatever count text it last showed.
                if (HomePageActivity.instance.currentFragment == 0)
                {
                    if (cnt == 1)
                    {
                        holder.TxtAlbumImageCount.Text = cnt + " Photo";
                    }
                    else
                    {
                        holder.TxtAlbumImageCount.Text = cnt + " Photos";
                    }
                }
               if(HomePageActivity.instance.currentFragment == 1)
                {
                    if (cnt == 1)
                    {
                        holder.TxtAlbumImageCount.Text = cnt + " Video";
                    }
                    else
                    {
                        holder.TxtAlbumImageCount.Text = cnt + " Videos";
                    }
                }
               // Value 0 loads a 350x350 thumbnail with the ImageLoader placeholder; every other
               // value loads 250x250 with VideoLoader. An empty album starts no load, so a
               // recycled card keeps its previous image.
               if(HomePageActivity.instance.currentFragment == 0)
               {
                    if (_data[position].lstImagesOfBucket.Count>0)
                        Glide.With(context).Load("file://" + _data[position].lstImagesOfBucket[0].SdCardPath).Apply(new RequestOptions().Override(350, 350).CenterCrop().Placeholder(Resource.Drawable.ImageLoader).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgAlbum);
               }
               else
               {
                    if (_data[position].lstImagesOfBucket.Count > 0)
                        Glide.With(context).Load("file://" + _data[position].lstImagesOfBucket[0].SdCardPath).Apply(new RequestOptions().Override(250, 250).CenterCrop().Placeholder(Resource.Drawable.VideoLoader).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgAlbum);
                    int height = holder.ImgAlbum.MeasuredHeight;
               }

                // The typeface is recreated from the asset on every bind and applied to both
                // labels.
                Typeface tf = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.TxtAlbumImageCount.SetTypeface(tf, TypefaceStyle.Normal);
                holder.txtTitleAlbum.SetTypeface(tf, TypefaceStyle.Normal);
             

            }
            catch (Exception error)
            {

            }
            // The view is returned even when the try block failed part-way, so a card can come
            // back partly filled.
            return convertView;
        }
    }
}
