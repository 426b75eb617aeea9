/*
 * Shows slideshow settings: a repeat switch and a duration picker, both stored in AppPrefrences
 * static properties. The main panel and the duration list share one layout and are swapped by
 * visibility. isDurationScreenOpen records which panel is showing, so OnBackPressed can step back
 * from the list to the main panel instead of leaving the fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Adapters;
using SecureCalcAndroid.Classes;

namespace SecureCalcAndroid.Fragments.Settings
{
    public class SlideshowFragment : BackHandledFragment, CompoundButton.IOnCheckedChangeListener
    {
        AppPrefrences ap;
        Activity activity;
        ListView lstseconds;
        LinearLayout lnSSsettings;
        List<string> secondList;
        TextView txtseconds, txtback;
        SecondsListAdapter mLeftAdapter;
        LinearLayout lnlstseconds;
        /// <summary>
        /// True while the duration list is showing; set by Seconds_Click and cleared by the back
        /// label or OnBackPressed.
        /// </summary>
        bool isDurationScreenOpen = false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Context as Activity;
            ap = new AppPrefrences(activity);
        }
        public override void OnResume()
        {
            // Hides banner ads while this screen is visible.
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.None);
            base.OnResume();
            HomePageActivity.instance.SetActionBarTitle("Slideshow Settings");
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.SlideshowSetting, container, false);
            Switch switchRepeat = view.FindViewById<Switch>(Resource.Id.switchRepeat);
            LinearLayout lnSecond = view.FindViewById<LinearLayout>(Resource.Id.lnTimePicker);
            lnlstseconds = view.FindViewById<LinearLayout>(Resource.Id.lnlstseconds);
            txtseconds = view.FindViewById<TextView>(Resource.Id.txtseconds);
            lstseconds = view.FindViewById<ListView>(Resource.Id.lstseconds);
            lnSSsettings = view.FindViewById<LinearLayout>(Resource.Id.lnSSsettings);
            txtback = view.FindViewById<TextView>(Resource.Id.txtback);
            // Returns to the main panel and clears isDurationScreenOpen, so the next back
            // press is handled normally by the host.
            txtback.Click += (a, b) =>
            {
                HomePageActivity.instance.SetActionBarTitle("Slideshow Settings");
                isDurationScreenOpen = false;
                lnlstseconds.Visibility = ViewStates.Gone;
                lnSSsettings.Visibility = ViewStates.Visible;
            };
            ImageView imageview2 = view.FindViewById<ImageView>(Resource.Id.lefticonssettings);
            // The switch starts from the stored value, and its listener writes each change
            // straight back.
            switchRepeat.Checked = AppPrefrences.IfSSRepeat;
            switchRepeat.SetOnCheckedChangeListener(this);
            lnSecond.Click += Seconds_Click;
            int seconds = AppPrefrences.SSTimeout;
            txtseconds.Text = seconds + " Sec";
            // Each entry begins with the number of seconds, which Lstseconds_ItemClick parses back
            // out.
            secondList = new List<string>() { "2 Sec", "5 Sec", "10 Sec", "15 Sec", "30 Sec" };

            return view;
        }

        /// <summary>
        /// Opens the duration list with a fresh adapter and highlights the stored value.
        /// </summary>
        private void Seconds_Click(object sender, EventArgs e)
        {
            lnlstseconds.Visibility = ViewStates.Visible;
            lnSSsettings.Visibility = ViewStates.Gone;
            isDurationScreenOpen = true;
            HomePageActivity.instance.SetActionBarTitle("Select Duration");
            mLeftAdapter = new SecondsListAdapter(activity, secondList);
            lstseconds.Adapter = mLeftAdapter;
            lstseconds.ItemClick += Lstseconds_ItemClick;
            int savedSeconds = AppPrefrences.SSTimeout;
            // Picks the first entry whose text contains the stored number. Example: 15 matches "15
            // Sec" at index 3, while 5 matches "5 Sec" at index 1 before "15 Sec". A value not in
            // the list gives -1.
            int index = secondList.FindIndex(a => a.Contains(savedSeconds.ToString()));
            mLeftAdapter.SetSelectedIndex(index);
            mLeftAdapter.NotifyDataSetChanged();
        }

        private void Lstseconds_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Splits the entry on whitespace and parses the first token. Example: "30 Sec" gives
            // 30.
            int seconds = Convert.ToInt32(secondList.ElementAt(e.Position).Split().FirstOrDefault().ToString());
            AppPrefrences.SSTimeout = seconds;
            txtseconds.Text = seconds + " Sec";
            mLeftAdapter.SetSelectedIndex(e.Position);
            mLeftAdapter.NotifyDataSetChanged();
            // The list stays open after a choice; leaving it takes the back label or the back
            // button.
            HomePageActivity.instance.SetActionBarTitle("Select Duration");
        }
        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            AppPrefrences.IfSSRepeat = isChecked;
        }

        public override string TagText => string.Empty;

        /// <summary>
        /// Returns true to consume the back press when it only closes the duration list, and false
        /// to let the host handle it otherwise.
        /// </summary>
        public override bool OnBackPressed
        {
            get
            {
                if (isDurationScreenOpen)
                {
                    HomePageActivity.instance.SetActionBarTitle("Slideshow Settings");
                    isDurationScreenOpen = false;
                    lnlstseconds.Visibility = ViewStates.Gone;
                    lnSSsettings.Visibility = ViewStates.Visible;
                    return true;
                }
                return false;
            }
        }
    }
}
