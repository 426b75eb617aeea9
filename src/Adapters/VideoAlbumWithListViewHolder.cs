/*
 * Finds one album row's views by id. A tap anywhere on the row becomes either ShowImage or
 * OnRecyclerViewItemClick on the IListener, depending on AlbumFragmentVideo.instance.isEditClicked
 * at tap time.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Fragments;

namespace SecureCalcAndroid.Adapters
{
    class VideoAlbumWithListViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        private TextView _txtTitleAlbum;
        /// <summary>
        /// The row's root view, passed to OnRecyclerViewItemClick in edit mode.
        /// </summary>
        private View view;
        public TextView txtTitleAlbum { get; set; }
        public ImageView ImgAlbumSelected { get; set; }
        public ImageView ImgAlbum { get; set; }
        public TextView TxtAlbumImageCount { get; set; }
        public TextView TxtAlbumImageDate { get; set; }
        public ImageView ListItemImageView { get; set; }

        private IListener callback;
        public VideoAlbumWithListViewHolder(View view, IListener callback) : base(view)
        {
            this.view = view;
            txtTitleAlbum = (TextView)view.FindViewById(Resource.Id.txtTitleAlbum);
            ImgAlbum = (ImageView)view.FindViewById(Resource.Id.imgAlbum);
            TxtAlbumImageCount = (TextView)view.FindViewById(Resource.Id.txtAlbumImagesCount);
            TxtAlbumImageDate = (TextView)view.FindViewById(Resource.Id.txtAlbumImageDate);
            ImgAlbumSelected = (ImageView)view.FindViewById(Resource.Id.imgAlbumSelect);
            ListItemImageView = (ImageView)view.FindViewById(Resource.Id.imgListViewItemImage);

            this.callback = callback;
            // The whole row listens for clicks, unlike the log row where only the photo does.
            view.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            // Edit mode is read on each tap, so switching modes takes effect without recreating
            // holders. A null callback makes the tap do nothing in either mode.
            if (AlbumFragmentVideo.instance.isEditClicked == false)
            {
                if (callback != null)
                {
                    callback.ShowImage(AdapterPosition);
                }
            }
            else
            {
                if (callback != null)
                {
                    callback.OnRecyclerViewItemClick(AdapterPosition, view);
                }
            }
        }
    }
}
