/*
 * Custom views that override the size Android measures for them. Each ImageView subclass runs the
 * base measure pass and then replaces its result. SquareImageView scales a constant against the
 * full-screen width and height. The two album views make square tiles whose side is the screen
 * width divided by a column count. CircleViewForSecond skips the base pass and makes a square
 * whose side is the height it was offered.
 */
using Android.Content;
using Android.App;
using System.Runtime;
using Android.Util;
using Android.Graphics;

using Android.Widget;

namespace SecureCalcAndroid
{
    /// <summary>
    /// Sizes itself from the whole display, not from the space its parent offers, so it gets the
    /// same size in any layout.
    /// </summary>
    public class SquareImageView : ImageView
    {
        public SquareImageView(Context context) : base(context)
        {

        }

        public SquareImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public SquareImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {

        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The base pass still runs, but the next call overwrites the size it records.
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // Example on a 1080x1920 display: width is 1080*158/640 = 266.6, truncated to 266, and
            // height is 1920*158/1136 = 267.04, truncated to 267. The view is exactly square only
            // when the display's proportions match those of the two divisors.
            SetMeasuredDimension(calculateWidth(158), calculateHeight(158));

        }


        /// <summary>
        /// Reads the system display metrics on every call, and the cast to int drops the fraction
        /// rather than rounding it.
        /// </summary>
        private int calculateWidth(double size)
        {

            double result = 0;
            result = (Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels * size / 640);
            return (int)result;

        }

        /// <summary>
        /// Same scaling as calculateWidth, but against the display height and its own divisor.
        /// </summary>
        private int calculateHeight(double size)
        {
            double result = 0;
            result = (Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels * size / 1136);

            return (int)result;
        }

    }

    public class SquareImageViewAlbum : ImageView
    {
        public SquareImageViewAlbum(Context context) : base(context)
        {

        }

        public SquareImageViewAlbum(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public SquareImageViewAlbum(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {

        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // The column count comes from an integer resource, so it can differ per resource
            // qualifier. Integer division, e.g. 1080 / 3 = 360, gives equal width and height. A
            // value of 0 would throw on the division.
            int columns = Resources.GetInteger(Resource.Integer.photo_grid_records);
            var size = Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels/ columns;
             SetMeasuredDimension(size, size);

        }


        private int calculateWidth(double size)
        {

            double result = 0;
            result = (Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels * size / 640);
            return (int)result;

        }

        private int calculateHeight(double size)
        {
            double result = 0;
            result = (Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels * size / 1136);

            return (int)result;
        }

    }

    public class SquareGalleryImageViewAlbum : ImageView
    {
        public SquareGalleryImageViewAlbum(Context context) : base(context)
        {

        }

        public SquareGalleryImageViewAlbum(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public SquareGalleryImageViewAlbum(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {

        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // Fixed at two columns, so on a 1080-pixel-wide display each tile is 540x540.
            int columns =2;
            var size = Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels / columns;
            SetMeasuredDimension(size, size);

        }


        private int calculateWidth(double size)
        {

            double result = 0;
            result = (Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels * size / 640);
            return (int)result;

        }

        private int calculateHeight(double size)
        {
            double result = 0;
            result = (Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels * size / 1136);

            return (int)result;
        }

    }

    public class CircleViewForSecond : TextView
    {
        public CircleViewForSecond(Context context) : base(context)
        {

        }

        public CircleViewForSecond(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public CircleViewForSecond(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {

        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Only the height spec is used and the width spec is ignored, so a 120-pixel height
            // yields a 120x120 view even when less width is offered.
            int size = MeasureSpec.GetSize(heightMeasureSpec);
            SetMeasuredDimension(size, size);
        }

    }

}
