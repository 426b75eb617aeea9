/*
 * List adapter for the navigation drawer: each row shows a NavigationItem's icon resource and name
 * in Roboto Regular. Rows are recycled through a view holder kept in the view's Tag, and AddAll
 * swaps in a new item set and redraws the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace SecureCalcAndroid.Classes
{
    internal class NavigationListAdapter : BaseAdapter<NavigationItem>
    {
        private List<NavigationItem> MenuItems;
        private readonly LayoutInflater _inflater;
        Activity context;

        public NavigationListAdapter(Activity context, List<NavigationItem> items)
        {
            this.context = context;
            // Copies the given items, so later changes to the caller's list do not reach the
            // adapter until AddAll.
            MenuItems = new List<NavigationItem>();
            MenuItems.AddRange(items);
            _inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);

        }

        public override NavigationItem this[int position] { get { return MenuItems.ElementAt(position); } }
        public override int Count { get { return MenuItems.Count; } }

        /// <summary>
        /// The position doubles as the row id.
        /// </summary>
        public override long GetItemId(int position) { return position; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            try
            {
                NavigationViewHolder holder;
                // A new row is inflated and its child views looked up once; recycled rows reuse
                // the holder stored in Tag.
                if (convertView == null)
                {
                    convertView = _inflater.Inflate(Resource.Layout.navigation_list_item, parent, false);
                    holder = new NavigationViewHolder { txtMenuTitle = convertView.FindViewById<TextView>(Resource.Id.txtMenuTitle), imgMenuIcon = convertView.FindViewById<ImageView>(Resource.Id.imgMenuIcon) };
                    convertView.Tag = holder;
                }
                else
                {
                    holder = (NavigationViewHolder)convertView.Tag;
                }
                // The typeface is loaded from assets on every call. Any exception while binding is
                // swallowed, and the view is returned as is.
                Android.Graphics.Typeface typeFace=Android.Graphics.Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.txtMenuTitle.SetTypeface(typeFace, Android.Graphics.TypefaceStyle.Normal);
                holder.imgMenuIcon.SetImageResource(MenuItems[position].Image);
                holder.txtMenuTitle.Text=MenuItems[position].Name;
            }
            catch (System.Exception)
            {
            }

            return convertView;
        }

        public void AddAll(IEnumerable<NavigationItem> files)
        {
            try
            {
                MenuItems.Clear();
                MenuItems.AddRange(files);
                NotifyDataSetChanged();
            }
            catch (System.Exception)
            {

                throw;
            }
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so it can be stored in View.Tag.
    /// </summary>
    class NavigationViewHolder : Java.Lang.Object
    {
        public ImageView imgMenuIcon { get; set; }

        public TextView txtMenuTitle { get; set; }
    }
}
