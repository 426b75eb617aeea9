// Stand-in of Glide (Xamarin binding of com.bumptech.glide): loads a file, URI or resource into an
// ImageView (the view keeps what it shows) and calls the request listener. Not the real library.
using System;
using Android.Widget;

namespace Com.Bumptech.Glide
{
    public partial class Glide : Java.Lang.Object
    {
        public static RequestManager With(Android.Content.Context context) => new RequestManager();
        public static RequestManager With(Android.App.Activity activity) => new RequestManager();
        public static RequestManager With(Android.Support.V4.App.Fragment fragment) => new RequestManager();
        public static RequestManager With(Android.Support.V4.App.FragmentActivity activity) => new RequestManager();
        public static RequestManager With(Android.Views.View view) => new RequestManager();
        public static Glide Get(Android.Content.Context context) => new Glide();
    }

    public partial class RequestManager : Java.Lang.Object
    {
        public RequestBuilder Load(string path) => new RequestBuilder(path, path != null && System.IO.File.Exists(LocalPath(path)));
        internal static string LocalPath(string path) => path.StartsWith("file://") ? path.Substring(7) : path;
        public RequestBuilder Load(Java.IO.File file) => new RequestBuilder(file?.AbsolutePath, file != null && file.Exists());
        public RequestBuilder Load(Android.Net.Uri uri) => new RequestBuilder(uri?.ToString(), uri != null);
        public RequestBuilder Load(int resId) => new RequestBuilder("@" + (StandIn.Res.NameOrNull("Drawable", resId) ?? StandIn.Res.NameOrNull("Mipmap", resId) ?? resId.ToString()), true);
        public RequestBuilder Load(byte[] bytes) => new RequestBuilder("bytes " + bytes?.Length, bytes != null);
        public RequestBuilder Load(Android.Graphics.Bitmap bitmap) => new RequestBuilder(bitmap == null ? null : "bitmap " + bitmap.Width + "x" + bitmap.Height, bitmap != null);
        public void Clear(Android.Views.View view) { if (view is ImageView iv) iv.Shows = null; }
    }

    public partial class RequestBuilder : Java.Lang.Object
    {
        string source;
        bool exists;
        Request.IRequestListener listener;
        internal RequestBuilder(string source, bool exists) { this.source = source; this.exists = exists; }
        public RequestBuilder Load(string path) { source = path; exists = path != null && System.IO.File.Exists(RequestManager.LocalPath(path)); return this; }
        /// <summary>
        /// Options are ignored in this stub, so no placeholder, error image, crop or size is
        /// applied, unlike Glide.
        /// </summary>
        public RequestBuilder Apply(Request.RequestOptions options) => this;
        public RequestBuilder Listener(Request.IRequestListener l) { listener = l; return this; }
        public RequestBuilder Thumbnail(float f) => this;
        public RequestBuilder Transition(Java.Lang.Object t) => this;
        public RequestBuilder Override(int w, int h) => this;
        /// <summary>
        /// Unlike Glide, which loads on a background thread and reports later, this stub sets the
        /// view's Shows and calls the listener before Into returns, and OnResourceReady gets null
        /// in place of the loaded drawable.
        /// </summary>
        public Request.Target.ITarget Into(ImageView view)
        {
            var target = new Request.Target.ImageViewTarget(view);
            if (exists)
            {
                view.Shows = source;
                listener?.OnResourceReady(null, new Java.Lang.String(source ?? ""), target, Com.Bumptech.Glide.Load.DataSource.Local, true);
            }
            else
            {
                view.Shows = null;
                listener?.OnLoadFailed(new Com.Bumptech.Glide.Load.Engine.GlideException("Failed to load " + source), new Java.Lang.String(source ?? ""), target, true);
            }
            return target;
        }
    }
}

namespace Com.Bumptech.Glide.Request
{
    public interface IRequestListener
    {
        bool OnLoadFailed(Load.Engine.GlideException p0, Java.Lang.Object p1, Target.ITarget p2, bool p3);
        bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, Target.ITarget p2, Load.DataSource p3, bool p4);
    }

    public partial class RequestOptions : Java.Lang.Object
    {
        public RequestOptions InvokeDiskCacheStrategy(Load.Engine.DiskCacheStrategy s) => this;
        public RequestOptions Override(int w, int h) => this;
        public RequestOptions Override(int size) => this;
        public RequestOptions CenterCrop() => this;
        public RequestOptions FitCenter() => this;
        public RequestOptions CenterInside() => this;
        public RequestOptions Placeholder(int resId) => this;
        public RequestOptions Error(int resId) => this;
        public RequestOptions SkipMemoryCache(bool skip) => this;
    }
}

namespace Com.Bumptech.Glide.Request.Target
{
    public interface ITarget { }
    public partial class ViewTarget : Java.Lang.Object, ITarget { }
    public partial class ImageViewTarget : ViewTarget { public ImageViewTarget(ImageView view) { View = view; } public ImageView View { get; } }
}

namespace Com.Bumptech.Glide.Load
{
    public enum DataSource { Local, Remote, DataDiskCache, ResourceDiskCache, MemoryCache }
}

namespace Com.Bumptech.Glide.Load.Engine
{
    public partial class DiskCacheStrategy : Java.Lang.Object
    {
        public static DiskCacheStrategy All { get; } = new DiskCacheStrategy();
        public static DiskCacheStrategy None { get; } = new DiskCacheStrategy();
        public static DiskCacheStrategy Automatic { get; } = new DiskCacheStrategy();
        public static DiskCacheStrategy Data { get; } = new DiskCacheStrategy();
        public static DiskCacheStrategy Resource { get; } = new DiskCacheStrategy();
    }
    public partial class GlideException : Java.Lang.Exception { public GlideException(string message) : base(message) { } }
}

namespace Com.Bumptech.Glide.Load.Resource.Bitmap
{
    public partial class CenterCrop : Java.Lang.Object { }
}
