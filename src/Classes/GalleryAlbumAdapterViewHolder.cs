/*
 * Holds the title, image and count views of one album item; deriving from Java.Lang.Object lets it
 * be passed where Android expects a Java object.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;

namespace SecureCalcAndroid.Classes
{
    internal class GalleryAlbumAdapterViewHolder : Java.Lang.Object
    {
        public TextView txtTitleAlbum { get; set; }
        public ImageView ImgAlbum { get; set; }
        public TextView TxtAlbumImageCount { get; set; }
    }
}
