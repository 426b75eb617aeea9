/*
 * Runs when its timer fires, posting to the UI thread the work of showing the home activity's
 * action bar, shifting the drawer layout below it and hiding the images fragment's
 * delete-after-import panel.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Java.Util;

namespace SecureCalcAndroid.Fragments
{
 

    class ImageDeleteTask : TimerTask
    {

        Timer mTimer;
        FrameLayout.LayoutParams p ;
        public ImageDeleteTask(Timer timer)
        {                         
            mTimer = timer;
            // The layout params are read once here, and the cast throws unless the drawer layout's
            // params are FrameLayout params.
            p = (FrameLayout.LayoutParams)HomePageActivity.instance.mDrawerLayout.LayoutParameters;
        }
        public override void Run()
        {
            try
            {
                // With no live images fragment nothing happens.
                if (FragmentImages.instance != null)

                    FragmentImages.instance.Activity.RunOnUiThread(() =>
                    {
                        HomePageActivity.instance.SupportActionBar.Show();
                        // A top margin equal to the bar's height keeps the drawer content below
                        // the shown bar.
                        p.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);
                        HomePageActivity.instance.mDrawerLayout.RequestLayout();

                        FragmentImages.instance.rel_DelteAfterImport.Visibility = Android.Views.ViewStates.Gone;
                    });
            }
            catch (System.Exception)
            {

            }
        }
    }
}
