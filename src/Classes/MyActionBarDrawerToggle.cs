/*
 * Drawer toggle that pushes the home screen sideways as the left drawer opens. The content frame,
 * the AdsManager ad views and the action bar view all shift with the drawer. The toggle icon is
 * held at its closed state by passing offset 0 to the base class.
 */
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using ActionBarDrawerToggle = Android.Support.V7.App.ActionBarDrawerToggle;

namespace SecureCalcAndroid.Classes
{
    //'homeActivity' is the custom main activity class within the application

    public class MyActionBarDrawerToggle : ActionBarDrawerToggle
    {
        private HomePageActivity mHomeActivity;
        private Activity mSettingsActivity;
        private int mOpenedResource;
        private int mClosedResource;
        private DrawerLayout mDrawerLayout;

        public MyActionBarDrawerToggle
            (Activity host, DrawerLayout drawerLayout, int openedResource, int closedResource)
            : base(host, drawerLayout, openedResource, closedResource)
        {
            // The cast throws unless the host is a HomePageActivity, whose drawer and views the
            // slide handler reads.
            mHomeActivity = (HomePageActivity)host;
            mDrawerLayout = drawerLayout;
            mOpenedResource = openedResource;
            mClosedResource = closedResource;
        }

        private float lastTranslate = 0.0f;

        public override void OnDrawerOpened(View drawerView)
        {
            base.OnDrawerOpened(drawerView);
            base.OnDrawerSlide(drawerView, 0);

        }
        public override void OnDrawerClosed(View drawerView)
        {
            base.OnDrawerClosed(drawerView);
        }
        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            base.OnDrawerSlide(drawerView, 0);

            // The shift equals drawer width times slide offset: a 300 px drawer half open moves
            // everything 150 px.
            float moveFactor = (mHomeActivity.mLeftDrawer.Width * slideOffset);
            mHomeActivity.frame.TranslationX = moveFactor;
            AdsManager.instance.exhaustedLayout.TranslationX = moveFactor;
            AdsManager.instance.rlAdsView.TranslationX = moveFactor;

            // Keeps the drawer drawn above the shifted content.
            mHomeActivity.mDrawerLayout.BringChildToFront(mHomeActivity.mLeftDrawer);
            mHomeActivity.mDrawerLayout.RequestLayout();
            View view = mHomeActivity.GetActionBarView();
            if (view != null)
            {
                view.SetX((float)moveFactor);
            }
        }
    }
}
