/*
 * Once the timer fires, shows the home action bar again, moves the drawer layout below it and
 * hides the videos fragment's delete-after-import panel.
 */
using System;
using Android.Widget;
using Java.Util;

namespace SecureCalcAndroid.Fragments
{
    class VideoDeleteTask : TimerTask
    {
        Timer mTimer;
        FrameLayout.LayoutParams p;
        /// <summary>
        /// Reads the drawer's layout params without a null check, so HomePageActivity.instance must
        /// already exist.
        /// </summary>
        public VideoDeleteTask(Java.Util.Timer timer)
        {
            mTimer = timer;


            p = (FrameLayout.LayoutParams)HomePageActivity.instance.mDrawerLayout.LayoutParameters;
        }

        /// <summary>
        /// Called on the timer thread, so view changes are posted to the UI thread; any exception
        /// is ignored.
        /// </summary>
        public override void Run()
        {
            try
            {
                if (FragmentVideos.instance != null)
                {
                    FragmentVideos.instance.Activity.RunOnUiThread(() =>
                    {
                        HomePageActivity.instance.SupportActionBar.Show();
                        // The top margin equals the bar height so content starts below it;
                        // RequestLayout then applies the change.
                        p.SetMargins(0, HomePageActivity.instance.SupportActionBar.Height, 0, 0);
                        HomePageActivity.instance.mDrawerLayout.RequestLayout();
                        FragmentVideos.instance.rel_DelteAfterImport.Visibility = Android.Views.ViewStates.Gone;
                    });
                }
            }catch(Exception){ }
        }
    }
}
