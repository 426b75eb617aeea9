// Stand-in of Square.Picasso (Xamarin binding): the app only builds an instance (ImageAlbumWithGridAdapter)
// and loads its images with Glide. Not the real library.
using Android.Content;

namespace Square.Picasso
{
    public partial class Picasso : Java.Lang.Object
    {
        public partial class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            public Picasso Build() => new Picasso();
        }
    }
}
