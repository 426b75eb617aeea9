/*
 * Glide request listener that lets every image load fall through to Glide's default handling. Both
 * callbacks return false, so a failed load still goes to the target's failure path and a ready
 * resource is still delivered to the target, with the success path only writing a marker line to
 * the error log.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;
using Android.App;
using Android.Content;
using Android.Runtime;
using Com.Bumptech.Glide;
using System.Net.Http;
using Java.Lang;
using Java.Util;
using Java.Text;
using Android.Support.V4.Content;
using Android.Graphics;
using Android.Provider;
using Android.Net;
using static Android.Support.V7.Widget.RecyclerView;
using Android.Support.V7.Widget;
using Android.Graphics.Drawables;
using Bumptech.Glide.Integration.RecyclerView;
using Com.Bumptech.Glide.Request;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request.Target;
using Com.Bumptech.Glide.Load;
using Com.Bumptech.Glide.Load.Resource.Bitmap;
using Android.Media;
using Android.Hardware.Camera2;
using Android.Hardware.Camera2.Params;

namespace SecureCalcAndroid.Fragments.Settings
{
    public class ErrorListener : Java.Lang.Object, IRequestListener
    {
        public bool OnLoadFailed(Com.Bumptech.Glide.Load.Engine.GlideException p0, Java.Lang.Object p1, ITarget p2, bool p3)
        {
            // Returning false leaves failure handling, such as showing an error placeholder, to
            // Glide and the target.
            return false;
        }

        public bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, ITarget p2, DataSource p3, bool p4)
        {
            clsGeneralOperation.printErrorLog("____________ OnResourceReady : ");
            return false;
        }
    }
}
