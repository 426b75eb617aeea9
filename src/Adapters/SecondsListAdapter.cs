/*
 * Supplies rows for a list of strings in which only the row at selectedIndex shows its icon.
 * GetView inflates a row once, keeps its views in a SecondsListViewHolder stored in the view's
 * Tag, and reuses it when the list passes the view back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Plugin.InAppBilling;
using Plugin.CurrentActivity;
using SecureCalcAndroid.Classes;
using Android.Content.Res;

namespace SecureCalcAndroid.Adapters
{
    class SecondsListAdapter : BaseAdapter<string>
    {
        readonly LayoutInflater _inflater;
        /// <summary>
        /// This is the caller's list itself, not a copy, so changes to it appear once the list
        /// redraws.
        /// </summary>
        private List<string> _data;
        private Activity context;
        AppPrefrences ap;
        public SecondsListAdapter(Activity context, List<string> items) : base()
        {
            this.context = context;
            _data = items;
            _inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
            ap = new AppPrefrences(this.context);
        }

        /// <summary>
        /// Defaults to 0, so the first row shows its icon until SetSelectedIndex is called.
        /// </summary>
        int selectedIndex;

        public override string this[int position] => _data.ElementAt(position);

        public override int Count => _data.Count;

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Any exception is swallowed and convertView is returned as it stands.
            try
            {
                SecondsListViewHolder holder;
                if (convertView == null)
                {
                    convertView = _inflater.Inflate(Resource.Layout.CustomSpinnerSeondsMenuItem, parent, false);
                    holder = new SecondsListViewHolder
                    {
                        txtMenuTitle = convertView.FindViewById<TextView>(Resource.Id.txtOptionsMenu),
                        imgMenuIcon = convertView.FindViewById<ImageView>(Resource.Id.imgOptionsIcon)
                    };
                    convertView.Tag = holder;
                }
                else
                {
                    holder = (SecondsListViewHolder)convertView.Tag;
                }

                holder.txtMenuTitle.Text = _data[position];
                // Invisible rather than Gone keeps the icon's space in every row.
                if (position == selectedIndex)
                {
                    holder.imgMenuIcon.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.imgMenuIcon.Visibility = ViewStates.Invisible;
                }
            }
            catch (Exception ex)
            {

            }
            return convertView;
        }
        /// <summary>
        /// Does not notify the list, so the icon moves only when rows are redrawn.
        /// </summary>
        public void SetSelectedIndex(int index)
        {
            selectedIndex = index;
        }



    }
    /// <summary>
    /// Derives from Java.Lang.Object so it can be stored in View.Tag.
    /// </summary>
    class SecondsListViewHolder : Java.Lang.Object
    {
        public ImageView imgMenuIcon { get; set; }
        public TextView txtMenuTitle { get; set; }
    }
}
