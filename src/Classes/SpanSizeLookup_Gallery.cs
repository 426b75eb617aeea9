using System;
using Android.Support.V7.Widget;

namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Span sizes of the device gallery grid: a date header fills the whole row, every photo or
    /// video takes one cell.
    /// </summary>
    public class SpanSizeLookup_Gallery : GridLayoutManager.SpanSizeLookup
    {
        private readonly GalleryRecyclerViewAdapter adapter;

        public SpanSizeLookup_Gallery(GalleryRecyclerViewAdapter adapter)
        {
            this.adapter = adapter;
        }

        public override int GetSpanSize(int position)
        {
            try
            {
                if (adapter != null && adapter.GetItemViewType(position) == CustomGallery.HeaderView_TYPE)
                {
                    return HomePageActivity.gridColumnCount;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("SpanSizeLookup_Gallery Error : " + ex.Message);
            }
            return 1;
        }
    }
}
