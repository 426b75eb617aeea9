using System;

using Android.Support.V4.View;
using Android.Views;

namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// Page transformer that leaves pages moving left as a plain slide, while the page entering
    /// from the right fades and shrinks in place.
    /// </summary>
    class PageTransformer : Java.Lang.Object, ViewPager.IPageTransformer
    {
        float minScale = 0.75f;
        public void TransformPage(View view, float position)
        {
            int pageWidth = view.Width;

            if (position < -1)   // [-Infinity,-1)
            {
                // This page is way off-screen to the left.
                view.Alpha = 0;
            }
            else if (position <= 0)   // [-1,0]
            {
                // Use the default slide transition when
                // moving to the left page
                view.Alpha = 1;
                // Reset every property, because ViewPager reuses page views and a page may still
                // carry the scaled or shifted values from the right-hand branch.
                view.TranslationX = 0;
                view.ScaleX = 1;
                view.ScaleY = 1;
            }
            else if (position <= 1)   // (0,1]
            {
                // Fade the page out.
                view.Alpha = 1 - position;
                // Counteract the default slide transition
                view.TranslationX = pageWidth * -position;
                // Scale the page down (between MIN_SCALE and 1)
                float scaleFactor = minScale
                        + (1 - minScale) * (1 - Math.Abs(position));
                // At position 0.5 the factor is 0.75 + 0.25 * 0.5 = 0.875, so the page ranges from
                // 75% size at position 1 to full size at 0.
                view.ScaleX = scaleFactor;
                view.ScaleY = scaleFactor;
            }
            else   // (1,+Infinity]
            {
                // This page is way off-screen to the right.
                view.Alpha = 0;
            }
        }
    }
}
