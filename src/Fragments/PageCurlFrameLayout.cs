/*
 * Clips a frame layout's children to one side of a diagonal fold so a page looks partly turned,
 * and for a backward turn paints the folded flap on top. SetCurlFactor turns a factor in [-1, 1]
 * into fold and tip points, rebuilds the clip and flap paths from them and invalidates the view.
 * DispatchDraw then reads those paths and the stored raw factor. Init, which every constructor
 * calls, creates the paths and paints once, so SetCurlFactor only resets and refills them.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Math = System.Math;

namespace SecureCalcAndroid.Fragments
{
    public class PageCurlFrameLayout : FrameLayout, IPageCurl
    {
        private static string TAG = "PageCurlFrameLayout";

        /// <summary>
        /// Raw factor with its sign kept; DispatchDraw uses it to decide whether to clip and
        /// whether to draw the flap.
        /// </summary>
        private float mCurl;
        private PointF mBottomFold = new PointF();
        private PointF mTopFold = new PointF();
        private PointF mBottomFoldTip = new PointF();
        private PointF mTopFoldTip = new PointF();

        private Path mClipPath;
        private Path mCurlPath;

        private Paint mCurlStrokePaint;
        private Paint mCurlFillPaint;

        public PageCurlFrameLayout(Context context) : base(context)
        {
            Init();
        }

        public PageCurlFrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public PageCurlFrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        public PageCurlFrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        private void Init()
        {
            // Only the software renderer supports clipping on older versions, so we force it there.
            if (Build.VERSION.SdkInt < BuildVersionCodes.JellyBeanMr2)
            {
                // On API levels below JellyBeanMr2, DispatchDraw's ClipPath call needs a software
                // layer.
                SetLayerType(LayerType.Software, null);
            }


            // Create paints
            mCurlStrokePaint = new Paint();
            mCurlStrokePaint.SetStyle(Paint.Style.Stroke);
            mCurlStrokePaint.StrokeWidth = 3f;
            mCurlStrokePaint.Color = Color.Black;

            mCurlFillPaint = new Paint();
            mCurlFillPaint.SetStyle(Paint.Style.Fill);
            mCurlFillPaint.Color = Color.White;

            // Create paths
            mCurlPath = new Path();
            mClipPath = new Path();
        }

        /// <summary>
        /// Calculates the fold and tip points of a paper being turned.
        /// </summary>
        /// <param name="curl">A float between -1 and 1. If positive, the right page is turning. If
        /// negative, the left page is turning.</param>
        public void SetCurlFactor(float curl)
        {
            mCurl = curl;
            bool isPreviousPage = curl < 0; // If less than 0, this is the previous page turning
            if (curl < 0)
            {
                // Negative factors are shifted into [0, 1), so both directions share the geometry
                // below; -0.3 becomes 0.7.
                curl++;
            }

            int width = 1 * Width;
            int height = 1 * Height;

            // The fold meets the bottom edge at curl times width; width 400 and curl 0.25 give x
            // 100.
            mBottomFold.X = width * curl;
            mBottomFold.Y = 1 * height;

            // Past the middle (integer half width), the fold reaches the right edge instead of the
            // top; width 400, height 800 and bottom x 300 give a top fold of (400, 800 -
            // 100*800/300 ≈ 533.3).
            if (mBottomFold.X > width / 2)
            {
                mTopFold.X = width;
                mTopFold.Y = height - ((width - mBottomFold.X) * height / mBottomFold.X);
            }
            else
            {
                // Otherwise the fold meets the top edge at twice the bottom x, so bottom x 100
                // gives (200, 0).
                mTopFold.X = 2 * mBottomFold.X;
                mTopFold.Y = 0;
            }
            // theta is the fold line's angle, and reflecting across it uses cos and sin of
            // 2*theta; for the fold from (100, 800) to (200, 0), tan theta is 8, cos 2theta is
            // -63/65 and sin 2theta is 16/65.
            double theta = Math.Atan((height - mTopFold.Y) / (mTopFold.X - mBottomFold.X));
            double t = Math.Cos(2 * theta);
            double th = Math.Sin(2 * theta);

            // The bottom-right corner lies foldLength along the bottom edge from the fold, so in
            // that example its reflection is (100 - 300*63/65, 800 - 300*16/65) ≈ (-190.8, 726.2).
            float foldLength = width - mBottomFold.X;
            mBottomFoldTip.X = (float)(mBottomFold.X + foldLength * t);
            mBottomFoldTip.Y = (float)(height - foldLength * th);

            // A fold that ends on the right edge leaves that end in place, so the top tip is the
            // fold point; otherwise the top-right corner is reflected the same way.
            if (mBottomFold.X > width / 2)
            {
                mTopFoldTip.X = mTopFold.X;
                mTopFoldTip.Y = mTopFold.Y;
            }
            else
            {
                mTopFoldTip.X = (float)(mTopFold.X + (width - mTopFold.X) * t);
                mTopFoldTip.Y = (float)(-(th * (width - mTopFold.X)));
            }

            mClipPath.Reset();
            // A backward turn keeps the area left of the fold, starting at the top-left and adding
            // the top-right corner only when the fold ends on the right edge; a forward turn keeps
            // the area right of the fold, adding the top-right corner only when the fold ends on
            // the top edge.
            if (isPreviousPage)
            {
                mClipPath.MoveTo(0, 0);
                if (mTopFold.Y != 0)
                {
                    mClipPath.LineTo(width, 0);
                }
                mClipPath.LineTo(mTopFold.X, mTopFold.Y);
                mClipPath.LineTo(mBottomFold.X, mBottomFold.Y);
                mClipPath.LineTo(0, height);
            }
            else
            {
                mClipPath.MoveTo(width, height);
                if (mTopFold.Y == 0)
                {
                    mClipPath.LineTo(width, 0);
                }
                mClipPath.LineTo(mTopFold.X, mTopFold.Y);
                mClipPath.LineTo(mBottomFold.X, mBottomFold.Y);
            }
            mClipPath.Close();

            // The flap runs from the fold through both reflected corners and back; it is built for
            // both directions, but DispatchDraw paints it only for backward turns.
            mCurlPath.Reset();
            mCurlPath.MoveTo(mBottomFold.X, mBottomFold.Y);
            mCurlPath.LineTo(mBottomFoldTip.X, mBottomFoldTip.Y);
            mCurlPath.LineTo(mTopFoldTip.X, mTopFoldTip.Y);
            mCurlPath.LineTo(mTopFold.X, mTopFold.Y);
            mCurlPath.Close();

            Invalidate();
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // Save and Restore bracket only the children, so the flap drawn afterwards is not
            // clipped.
            canvas.Save();

            // At 0, 1 and -1 the fold sits on a view edge, so the children draw unclipped.
            if (mCurl != 0f && mCurl != 1f && mCurl != -1f)
            {
                canvas.ClipPath(mClipPath);
            }

            base.DispatchDraw(canvas);

            canvas.Restore();

            if (mCurl < 0)
            {
                // White fill first, then the black stroke, so the outline stays visible over the
                // fill.
                canvas.DrawPath(mCurlPath, mCurlFillPaint);
                canvas.DrawPath(mCurlPath, mCurlStrokePaint);
            }
        }
    }
}
