/*
 * Holds the views of one album row, looked up once by id, and routes taps on the row to the
 * listener the adapter passes in. Which listener method runs depends on
 * AlbumFragmentImage.instance.isEditClicked, the same flag the adapter reads to choose between the
 * checkmark and the list icon.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;

namespace SecureCalcAndroid.Adapters
{
    class ImageAlbumWithListViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        private TextView _txtTitleAlbum;
        private View view;
        private IListener callback;
        public TextView txtTitleAlbum { get; set; }
        public ImageView ImgAlbumSelected { get; set; }
        public ImageView ListItemImageView { get; set; }
        public ImageView ImgAlbum { get; set; }
        public TextView TxtAlbumImageCount { get; set; }
        public RelativeLayout RelImageAlbumContainer { get; set; }
        public TextView TxtAlbumImageDate { get; set; }

        public ImageAlbumWithListViewHolder(View view, IListener callback) : base(view)
        {
            this.view = view;
            txtTitleAlbum = view.FindViewById<TextView>(Resource.Id.txtTitleAlbum);
            ImgAlbum = view.FindViewById<ImageView>(Resource.Id.itemImageView);
            ImgAlbumSelected = view.FindViewById<ImageView>(Resource.Id.imgAlbumSelected);
            ListItemImageView = view.FindViewById<ImageView>(Resource.Id.listItemImageView);
            TxtAlbumImageCount = view.FindViewById<TextView>(Resource.Id.txtAlbumImageCount);
            TxtAlbumImageDate = view.FindViewById<TextView>(Resource.Id.txtAlbumImageDate);
            RelImageAlbumContainer = view.FindViewById<RelativeLayout>(Resource.Id.relImageAlbumContainer);
            this.callback = callback;
            view.SetOnClickListener(this);
        }

        /// <summary>
        /// Outside edit mode a tap goes to ShowImage; in edit mode it goes to
        /// OnRecyclerViewItemClick together with the row view. AdapterPosition is read at tap time,
        /// so it follows later moves and can be -1 for a row already removed. With no callback the
        /// tap does nothing.
        /// </summary>
        public void OnClick(View v)
        {
            if (!AlbumFragmentImage.instance.isEditClicked)
            {
                if (callback != null)
                    callback.ShowImage(this.AdapterPosition);
            }
            else
            {
                if (callback != null)
                    callback.OnRecyclerViewItemClick(this.AdapterPosition, view);
            }
        }
    }
}
