/*
 * Shows a list of image file paths as swipeable pages, one zoomable PhotoView per page. Each page
 * first has HomePageActivity.instance.ed decrypt its file into a .tempOriginal folder under
 * RootPathImagesFolder. It then loads that copy with Glide, sized to the screen. Taps on any page
 * go to ShowImagesFragment.instance.ViewPager_Click. While ShowImagesFragment.isFullScreen is
 * false, the pager keeps a bottom padding equal to the BannerAdSize dimension.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Support.V4.View;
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

namespace SecureCalcAndroid.Adapters
{
    class ImageViewPagerAdapter : PagerAdapter
    {
        Context context;
        /// <summary>
        /// This is the same list object the caller passed in, not a copy, so AddAll also clears and
        /// refills the caller's list.
        /// </summary>
        List<String> ViewPagerSource;
        ViewPager viewPager;
        bool isFullScreen;
        public ImageViewPagerAdapter(Context context, List<String> list)
        {
            this.context = context;
            ViewPagerSource = list;
        }

        public override int Count { get { return ViewPagerSource.Select(t => t).Count(); } }

        /// <summary>
        /// Does not call NotifyDataSetChanged, so the pager shows the new list only after that is
        /// called.
        /// </summary>
        public void AddAll(List<string> list1)
        {
            try
            {
                ViewPagerSource.Clear();
                ViewPagerSource.AddRange(list1);
            }
            catch (Exception)
            {
            }
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            try
            {
                ImageViews.Photo.PhotoView imageView = new ImageViews.Photo.PhotoView(context);
                int width = Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels;
                int height = Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels;
                // Path.GetFileName keeps the extension: for a path ending in img_1.jpg this is
                // img_1.jpg, and the decrypted copy is looked for at
                // RootPathImagesFolder/.tempOriginal/img_1.jpg.
                var fileNameWithoutExt = Path.GetFileName(ViewPagerSource[position]);

                DecryptImage(ViewPagerSource[position]);

                var rootPath = HomePageActivity.instance.RootPathImagesFolder;
                var decImgPatth = Path.Combine(Path.Combine(rootPath, ".tempOriginal"), fileNameWithoutExt);
                CustomProgressDialog.RemoveProgressDialog();

                if (string.IsNullOrEmpty(decImgPatth))
                {
                    Glide.With(context).Load("file://" + decImgPatth).Apply(new RequestOptions().Override(width, height).CenterInside().Placeholder(Resource.Drawable.img_photo_empty).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(imageView);
                }
                else
                {
                    // The image is loaded only when the decrypted copy exists, with img_preview on
                    // a load error and zoom capped at 5x with a 3x medium step; otherwise the page
                    // stays empty.
                    if (File.Exists(decImgPatth))
                    {
                        Glide.With(context).Load("file://" + decImgPatth).Apply(new RequestOptions().Error(Resource.Drawable.img_preview).Override(width, height).CenterInside().Placeholder(Resource.Drawable.img_photo_empty).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(imageView);
                        imageView.MaximumScale = 5f;
                        imageView.MediumScale = 3f;
                    }
                }
                // The page is added to the pager directly, and the same PhotoView is returned as
                // the page key that IsViewFromObject and DestroyItem match against.
                viewPager = container.JavaCast<ViewPager>();
                viewPager.AddView(imageView);
                imageView.Click += ImageView_Click;
                if (!ShowImagesFragment.isFullScreen)
                {
                    // The padding is reapplied each time a page is created, so it follows the
                    // fullscreen flag as it stands at that moment.
                    viewPager.SetPadding(0, 0, 0, (int)ShowImagesFragment.instance.Resources.GetDimension(Resource.Dimension.BannerAdSize));

                }

                return imageView;
            }
            catch (Exception)
            {
                // On failure null is returned as the page key.
                return null;
            }
        }

        void ImageView_Click(object sender, EventArgs e)
        {
            ShowImagesFragment.instance.ViewPager_Click(sender, e);

        }

        /// <summary>
        /// Returns the decryptor's result, or false if it throws; InstantiateItem checks that the
        /// decrypted file exists rather than using this result.
        /// </summary>
        bool DecryptImage(string path)
        {
            try
            {
                var rootPath = HomePageActivity.instance.RootPathImagesFolder;
                var status = HomePageActivity.instance.ed.decryptImages(path, rootPath, ".tempOriginal");
                CustomProgressDialog.RemoveProgressDialog();
                return status;

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Removes the page view that InstantiateItem added, relying on the page key being that
        /// same view.
        /// </summary>
        public override void DestroyItem(Android.Views.View container, int position, Java.Lang.Object view)
        {
            viewPager = container.JavaCast<ViewPager>();
            viewPager.RemoveView(view as View);

        }

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object obj)
        {
            return view == obj;
        }
    }


}
