/*
 * Feeds a RecyclerView with security log entries. The adapter keeps its own list, inflates listRow
 * into a SecurityLogViewHolder for each row and gives every holder the same callback. On binding,
 * it formats the entry's date and maps LogType 0, 1 or 2 to a label, a text colour and whether the
 * photo view shows. AddAll swaps in a whole new list and redraws. Item ids and view types both
 * equal the row position.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid;
using SecureCalcAndroid.Classes;

namespace SecureCalcAndroid.Adapters
{
    class SecurityLogAdapter : RecyclerView.Adapter
    {
        private Context context;
        /// <summary>
        /// The constructor copies albumList into this list, so adding to or removing from the
        /// caller's list afterwards has no effect until AddAll is called.
        /// </summary>
        private readonly List<IntruderLogTable> _data;
        private readonly LayoutInflater _inflater;
        /// <summary>
        /// Shared by every holder this adapter creates, so taps on any row's photo reach the same
        /// listener.
        /// </summary>
        private IListener callback;
        public SecurityLogAdapter(Context context, IListener callback, List<IntruderLogTable> albumList)
        {
            this.context = context;
            _data = new List<IntruderLogTable>();
            _data.AddRange(albumList);
            _inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
            this.callback = callback;
        }

        public override int ItemCount => _data.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.listRow, parent, false);
                var vh = new SecurityLogViewHolder(view, callback);
                return vh;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returning the position gives each row its own view type, so RecyclerView only reuses a
        /// holder for the same position.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Replaces the data instead of appending to it. NotifyDataSetChanged then rebinds every
        /// visible row.
        /// </summary>
        public void AddAll(IEnumerable<IntruderLogTable> files)
        {
            try
            {
                _data.Clear();
                _data.AddRange(files);
                NotifyDataSetChanged();
            }
            catch
            {

                throw;
            }
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder1, int position)
        {
            try
            {
                var holder = holder1 as SecurityLogViewHolder;
                // Prints a three-letter month, day, year, and a 12-hour time with seconds and an
                // AM/PM marker.
                holder._txtDate.Text = _data[position].Date.ToString("MMM dd, yyyy hh:mm:ss tt");
                // Only the values 0, 1 and 2 are handled. Any other LogType leaves the type text,
                // colour and photo visibility as inflated or as last bound.
                if (_data[position].LogType == 0)
                {
                    holder.txtLogType.Text = "Successful Login";
                    holder.txtLogType.SetTextColor(Color.ParseColor("#11b634"));
                    holder.ImgIntruderPhoto.Visibility = ViewStates.Gone;
                }
                else if (_data[position].LogType == 1)
                {
                    // Failed logins are the only case that shows the photo, and the photo is the
                    // only view whose taps reach the callback.
                    holder.ImgIntruderPhoto.Visibility = ViewStates.Visible;
                    holder.txtLogType.Text = "Unsuccessful Login";
                    holder.txtLogType.SetTextColor(Color.Red);
                }
                else if (_data[position].LogType == 2)
                {
                    holder.txtLogType.Text = "Passcode Change";
                    holder.txtLogType.SetTextColor(Color.Blue);
                    holder.ImgIntruderPhoto.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
