using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using SecureCalcAndroid.Fragments;

namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Grid of one device album in GalleryFragment: a date header row (CustomGallery.IsHeader) before
    /// each group, then the group's photos or videos as cells with a selection mark. Selection is kept
    /// as adapter positions in selectedIndices, in the order the items were selected, so the positions
    /// also index the fragment's galleryListPortrait (the same list). Headers and items without a
    /// file cannot be selected, and at most clsGeneralOperation.maxNoofSelection items can.
    /// Every change updates the fragment's selected-count text and its Done menu item.
    /// </summary>
    public class GalleryRecyclerViewAdapter : RecyclerView.Adapter, IDragSelectAdapter
    {
        private Activity activity;
        private IListener callback;
        private readonly List<CustomGallery> _data;
        private readonly List<int> selectedIndices = new List<int>();

        /// <summary>
        /// Keeps the limit toast to one showing until a deselection resets it.
        /// </summary>
        private bool ifToastShown = false;

        /*CONSTRUCTOR*/
        public GalleryRecyclerViewAdapter(Activity activity, IListener callback, List<CustomGallery> galleryList)
        {
            this.activity = activity;
            this.callback = callback;
            _data = galleryList ?? new List<CustomGallery>();
            for (int i = 0; i < _data.Count; i++)
            {
                if (_data[i].IsSelected && isIndexSelectable(i))
                {
                    selectedIndices.Add(i);
                }
            }
            UpdateSelectionViews();
        }

        public override int ItemCount
        {
            get
            {
                return _data.Count;
            }
        }

        public override int GetItemViewType(int position)
        {
            return _data[position].IsHeader ? CustomGallery.HeaderView_TYPE : CustomGallery.DetailView_TYPE;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                if (viewType == CustomGallery.HeaderView_TYPE)
                {
                    var headerView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.GroupHeaderItem, parent, false);
                    return new GalleryHeaderViewHolder(headerView);
                }
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.GalleryItemNew, parent, false);
                return new GalleryItemViewHolder(view, callback);
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================== OnCreateViewHolder Error : " + ex.Message);
                return null;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder1, int position)
        {
            try
            {
                CustomGallery data = _data[position];
                if (data.IsHeader)
                {
                    var header = holder1 as GalleryHeaderViewHolder;
                    header.TxtGroupDate.Text = data.ImageDate.ToString("dd MMM, yyyy");
                    header.TxtGroupCount.Text = data.CurrentGroupFileCount.ToString();
                    return;
                }

                var holder = holder1 as GalleryItemViewHolder;
                bool isSelected = selectedIndices.Contains(position);
                data.IsSelected = isSelected;
                holder.ImgSelected.Visibility = isSelected ? ViewStates.Visible : ViewStates.Gone;
                holder.ImgSelected.Selected = isSelected;

                if (!string.IsNullOrEmpty(data.SdCardPath))
                {
                    int placeholder = HomePageActivity.instance.currentFragment == 0 ? Resource.Drawable.ImageLoader : Resource.Drawable.video_placeholder;
                    Glide.With(activity).Load("file://" + data.SdCardPath).Apply(new RequestOptions().Override(250, 250).CenterCrop().Error(Resource.Drawable.Picture_Error).Placeholder(placeholder).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgQueue);
                }
                else
                {
                    // Items without a file always show the Picture_Error drawable.
                    Glide.With(activity).Load(Resource.Drawable.Picture_Error).Apply(new RequestOptions().Override(150, 150).CenterCrop().InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgQueue);
                }

                // Videos show their length over the thumbnail; photos have no duration.
                if (!string.IsNullOrEmpty(data.VideoDuration))
                {
                    holder.ImgVidBackground.Visibility = ViewStates.Visible;
                    holder.TxtVideoDuration.Visibility = ViewStates.Visible;
                    holder.TxtVideoDuration.Text = data.VideoDuration;
                }
                else
                {
                    holder.ImgVidBackground.Visibility = ViewStates.Gone;
                    holder.TxtVideoDuration.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("================== OnBindViewHolder Error : " + ex.Message);
            }
        }

        #region Selection
        /// <summary>
        /// Only items with a file can be selected; header rows never.
        /// </summary>
        public bool isIndexSelectable(int index)
        {
            return index >= 0 && index < _data.Count && !_data[index].IsHeader && !string.IsNullOrEmpty(_data[index].SdCardPath);
        }

        public int getItemCount()
        {
            return _data.Count;
        }

        /// <summary>
        /// Selects or unselects one item (drag selection). Selecting respects the limit.
        /// </summary>
        public void setSelected(int index, bool selected)
        {
            try
            {
                if (ChangeSelection(index, selected, false))
                {
                    NotifyItemChanged(index);
                    UpdateSelectionViews();
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("setSelected Error : " + ex.Message);
            }
        }

        /// <summary>
        /// A tap: selects an unselected item while under the limit, unselects a selected one. The
        /// limit toast shows on the first blocked tap only, not for range selections.
        /// </summary>
        public void toggleSelected(int index, bool isFromRangeSelection = false)
        {
            try
            {
                if (ChangeSelection(index, !selectedIndices.Contains(index), !isFromRangeSelection))
                {
                    NotifyItemChanged(index);
                    UpdateSelectionViews();
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("toggleSelected Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Items start..end (inclusive) entered or left the drag range. Headers inside the range are
        /// skipped, and selecting stops at the limit.
        /// </summary>
        public void selectRangeChange(int start, int end, bool isSelected)
        {
            try
            {
                if (start > end)
                {
                    int t = start;
                    start = end;
                    end = t;
                }
                bool changed = false;
                for (int i = Math.Max(0, start); i <= end && i < _data.Count; i++)
                {
                    changed |= ChangeSelection(i, isSelected, false);
                }
                if (changed)
                {
                    NotifyItemRangeChanged(start, end - start + 1);
                    UpdateSelectionViews();
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("selectRangeChange Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Unselects one item, used for items that were imported before an import was stopped.
        /// </summary>
        public void RemoveSelection(int index)
        {
            setSelected(index, false);
        }

        /// <summary>
        /// A copy of the selected positions in the order they were selected.
        /// </summary>
        public List<int> getSelectedIndices()
        {
            return selectedIndices.ToList();
        }

        /// <summary>
        /// True when the selection changed.
        /// </summary>
        private bool ChangeSelection(int index, bool selected, bool showLimitToast)
        {
            if (!selected)
            {
                if (selectedIndices.Remove(index))
                {
                    _data[index].IsSelected = false;
                    ifToastShown = false;
                    return true;
                }
                return false;
            }

            if (selectedIndices.Contains(index) || !isIndexSelectable(index))
            {
                return false;
            }
            if (selectedIndices.Count >= clsGeneralOperation.maxNoofSelection)
            {
                if (showLimitToast && !ifToastShown)
                {
                    ifToastShown = true;
                    Toast.MakeText(activity, clsGeneralOperation.MaximumSelectionLimitText, ToastLength.Short).Show();
                }
                return false;
            }
            selectedIndices.Add(index);
            _data[index].IsSelected = true;
            return true;
        }

        /// <summary>
        /// Shows the count in the fragment's bottom bar and lets the fragment enable Done again
        /// (OnPrepareOptionsMenu enables it while something is selected).
        /// </summary>
        private void UpdateSelectionViews()
        {
            try
            {
                int count = selectedIndices.Count;
                string noun = HomePageActivity.instance != null && HomePageActivity.instance.currentFragment == 1 ? "Video" : "Photo";
                GalleryFragment fragment = GalleryFragment.instance;
                if (fragment != null && fragment.textNoOfSelectedImages != null)
                {
                    fragment.textNoOfSelectedImages.Text = count + " " + noun + (count == 1 ? "" : "s") + " Selected";
                }
                if (activity != null)
                {
                    activity.InvalidateOptionsMenu();
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("UpdateSelectionViews Error : " + ex.Message);
            }
        }
        #endregion

        #region ViewHolders
        public class GalleryHeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView TxtGroupDate { get; set; }
            public TextView TxtGroupCount { get; set; }

            public GalleryHeaderViewHolder(View view) : base(view)
            {
                TxtGroupDate = view.FindViewById<TextView>(Resource.Id.txtGroupDate);
                TxtGroupCount = view.FindViewById<TextView>(Resource.Id.txtGroupCount);
            }
        }

        /// <summary>
        /// A tap goes to IListener.OnClick and a long press to IListener.OnLongClick, with the
        /// cell's adapter position. The first long press also dismisses the drag-select help.
        /// </summary>
        public class GalleryItemViewHolder : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
        {
            private IListener callback;
            public ImageView ImgQueue { get; set; }
            public ImageView ImgSelected { get; set; }
            public ImageView ImgVidBackground { get; set; }
            public TextView TxtVideoDuration { get; set; }

            public GalleryItemViewHolder(View view, IListener callback) : base(view)
            {
                ImgQueue = view.FindViewById<ImageView>(Resource.Id.imgQueue);
                ImgSelected = view.FindViewById<ImageView>(Resource.Id.imgQueueMultiSelected);
                ImgVidBackground = view.FindViewById<ImageView>(Resource.Id.imgVidBackground);
                TxtVideoDuration = view.FindViewById<TextView>(Resource.Id.textVideoDuration);
                this.callback = callback;
                view.SetOnClickListener(this);
                view.SetOnLongClickListener(this);
            }

            public void OnClick(View v)
            {
                if (callback != null && AdapterPosition != RecyclerView.NoPosition)
                {
                    callback.OnClick(AdapterPosition);
                }
            }

            public bool OnLongClick(View v)
            {
                if (!AppPrefrences.DragSelectHelpShown)
                {
                    AppPrefrences.DragSelectHelpShown = true;
                    if (GalleryFragment.rlHelpRoot != null)
                    {
                        GalleryFragment.rlHelpRoot.Visibility = ViewStates.Gone;
                    }
                }
                if (callback != null && AdapterPosition != RecyclerView.NoPosition)
                {
                    callback.OnLongClick(AdapterPosition);
                }
                return true;
            }
        }
        #endregion
    }
}
