/*
 * Holds the date, log type and photo views of one log row. A tap on the photo is forwarded to the
 * shared IListener with the row's current adapter position.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;

namespace SecureCalcAndroid.Adapters
{
    class SecurityLogViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        public TextView _txtDate;
        public TextView txtLogType { get; set; }
        public ImageView ImgIntruderPhoto { get; set; }

        private IListener callback;
        public SecurityLogViewHolder(View view, IListener callback) : base(view)
        {
            _txtDate = (TextView)view.FindViewById(Resource.Id.txtIntruderLogDate);
            ImgIntruderPhoto = (ImageView)view.FindViewById(Resource.Id.imgIntruderLog);
            txtLogType = (TextView)view.FindViewById(Resource.Id.txtIntruderLogType);

            this.callback = callback;
            // Only the photo listens for clicks, not the whole row, so hiding the photo also
            // disables tapping for that row.
            ImgIntruderPhoto.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            if (callback != null)
            {
                // AdapterPosition is read at tap time, so it matches the row's current place in
                // the data.
                callback.OnClick(AdapterPosition);
            }
        }
    }
}
