/*
 * Holds the title, thumbnail, selection mark and count views of an album cell. As a
 * Java.Lang.Object it can be handed to Android APIs that take Java objects.
 */
using System;
using Android.Support.V7.Widget;
using Android.Widget;

namespace SecureCalcAndroid.Adapters
{
    class VideoAlbumWithGridViewHolder : Java.Lang.Object
    {
        private TextView _txtTitleAlbum;
        public TextView txtTitleAlbum
        {
            get { return _txtTitleAlbum; }
            set { _txtTitleAlbum = value; }
        }
        public ImageView ImgAlbum { get; set; }
        public ImageView ImgAlbumSelected { get; set; }
        public TextView TxtAlbumImageCount { get; set; }
    }
}
