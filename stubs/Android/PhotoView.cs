// Stand-in of PhotoView (Xamarin binding, namespace ImageViews.Photo): a zoomable ImageView; here an
// ImageView that keeps its zoom limits. Usable in layouts as <ImageViews.Photo.PhotoView>. Not the real library.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace ImageViews.Photo
{
    public partial class PhotoView : ImageView
    {
        public PhotoView(Context context) : base(context) { }
        public PhotoView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public PhotoView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public float MediumScale { get; set; } = 1.75f;
        public float MaximumScale { get; set; } = 3f;
    }
}
