/*
 * A ViewPager that hands touch handling to the base class. If the base throws, it logs the message
 * and returns false instead of letting the exception escape.
 */
using Android.Content;
using System;

namespace SecureCalcAndroid.Classes
{
    public class CustomViewPager : Android.Support.V4.View.ViewPager
    {
        public CustomViewPager(Context context) : base(context)
        {

        }

        public CustomViewPager(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool OnTouchEvent(Android.Views.MotionEvent e)
        {
            try
            {
                return base.OnTouchEvent(e);
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("CustomViewPager Touch Error : " + ex.Message);
                // False reports the event as not consumed.
                return false;
            }
        }

        public override bool OnInterceptTouchEvent(Android.Views.MotionEvent e)
        {
            try
            {
                return base.OnInterceptTouchEvent(e);
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("CustomViewPager Touch Error : " + ex.Message);
                // False leaves the gesture with the child views rather than the pager.
                return false;
            }
        }
    }
}
