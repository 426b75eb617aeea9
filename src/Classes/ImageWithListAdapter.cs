/*
 * Feeds a RecyclerView with image rows grouped by day, giving the first row of each calendar day a
 * header with the date and how many items fall on it. Row appearance depends on the shared
 * FragmentImages.instance: its isEditClicked flag switches rows between a selection circle and an
 * arrow. Each row's IsImageSelected is copied into both this adapter's list and the fragment's
 * LstSelectedImages at the same position. Selection lives in selectedIndices, which the
 * setSelected and toggleSelected methods change before rebinding the affected row. The nested view
 * holder turns taps into IListener calls, and thumbnails load through Glide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using SecureCalcAndroid.Adapters;
using static SecureCalcAndroid.clsGeneralOperation;


namespace SecureCalcAndroid.Classes
{
    public class ImageWithListAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// Used for Glide requests, loading typefaces from assets and showing the selection-limit
        /// toast.
        /// </summary>
        Context context;
        private readonly LayoutInflater _inflater;
        private readonly List<ImagesFromMemory> _data;
        /// <summary>
        /// Positions currently selected; OnBindViewHolder reads it to decide each row's circle
        /// colour and IsImageSelected value.
        /// </summary>
        public List<int> selectedIndices;
        /// <summary>
        /// Overwritten with the bound item's date on every bind and read by the per-day count query
        /// in the same bind, so its start value only matters before the first bind.
        /// </summary>
        DateTime CurrImageDate = new DateTime(1970, 01, 01);
        IListener callback;
        /// <summary>
        /// Position of the most recently bound row whose HeaderDate is non-empty.
        /// </summary>
        int lastHeaderItemPosition;
        /// <summary>
        /// Counts only selections made through toggleSelected; the setSelected overloads and
        /// ChangeSelection leave it unchanged.
        /// </summary>
        int selectedImageCount;
        /// <summary>
        /// Makes the limit toast appear once per stretch of taps at the limit; cleared when a
        /// selection is removed or all are cleared.
        /// </summary>
        bool ifToastShown;

        /// <summary>
        /// Leaves callback null, and the holder checks for null before each call, so taps on rows
        /// do nothing.
        /// </summary>
        public ImageWithListAdapter(Context context)
        {
            this.context = context;
            this._data = new List<ImagesFromMemory>();
            this._inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.selectedIndices = new List<int>();
        }

        /// <summary>
        /// Copies the items into a new list, so later adds or removes on dataList do not change
        /// what the adapter shows; the item objects themselves are shared.
        /// </summary>
        public ImageWithListAdapter(Context context, IListener callback, List<ImagesFromMemory> dataList)
        {
            this.context = context;
            this._data = new List<ImagesFromMemory>();
            this._data.AddRange(dataList);
            this._inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
            this.selectedIndices = new List<int>();
            this.callback = callback;
        }

        /// <summary>
        /// Sets up the adapter the same way as the three-argument constructor.
        /// </summary>
        public ImageWithListAdapter(Context context, IListener callback, List<ImagesFromMemory> dataList, bool IfList)
        {
            this.context = context;
            this._data = new List<ImagesFromMemory>();
            this._data.AddRange(dataList);
            this._inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
            this.selectedIndices = new List<int>();
            this.callback = callback;
        }

        /// <summary>
        /// The id is the position, so an item's id changes whenever items before it are added or
        /// removed.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Expects v.Tag to hold this row's ImageWithListViewHolder; flips the item's flag and
        /// mirrors it onto the circle's Selected state.
        /// </summary>
        public void ChangeSelection(View v, int position)
        {
            _data[position].IsImageSelected = !_data[position].IsImageSelected;
            (v.Tag as ImageWithListViewHolder).ImgSelected.Selected = _data[position].IsImageSelected;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder1, int position)
        {
            try
            {
                var holder = holder1 as ImageWithListViewHolder;

                // Edit mode shows the selection circle in place of the arrow.
                if (Fragments.FragmentImages.instance.isEditClicked)
                {
                    holder.ImgSelected.Visibility = ViewStates.Visible;
                    holder.ImgItemArrow.Visibility = ViewStates.Gone;
                }
                else
                {
                    holder.ImgSelected.Visibility = ViewStates.Gone;
                    holder.ImgItemArrow.Visibility = ViewStates.Visible;
                }

                if (holder.ImgSelected.Visibility == ViewStates.Visible)
                {
                    // Assumes LstSelectedImages is aligned with _data by position; a shorter list
                    // throws, and the catch below skips the rest of this row's binding.
                    if (selectedIndices.Contains(position))
                    {
                        _data[position].IsImageSelected = true;
                        Fragments.FragmentImages.instance.LstSelectedImages[position].IsImageSelected = true;
                        holder.ImgSelected.SetBackgroundResource(Resource.Drawable.green_cirle);
                    }
                    else
                    {
                        _data[position].IsImageSelected = false;
                        Fragments.FragmentImages.instance.LstSelectedImages[position].IsImageSelected = false;
                        holder.ImgSelected.SetBackgroundResource(Resource.Drawable.gray_circle);
                    }
                }

                // When HeaderDate is empty, txtCreationDate is left as it was.
                if (!string.IsNullOrEmpty(_data[position].HeaderDate))
                {
                    lastHeaderItemPosition = position;
                    holder.txtCreationDate.Text = _data[position].HeaderDate;
                }

                CurrImageDate = _data[position].ImageDate;

                // The first row always starts a group.
                if (position == 0)
                {
                    holder.lnGroup.Visibility = ViewStates.Visible;
                    holder.txtGroupDate.Text = _data[position].ImageDate.ToString("dd MMM, yyyy");
                    // Groups all items by calendar day and counts the group whose first item has
                    // exactly CurrImageDate, which holds when this row is the first of its day.
                    // Example: items at 09:00 and 17:30 on one day give a header count of 2. If no
                    // group matches, the result is 0.
                    var CountPerDay = _data.GroupBy(a => a.ImageDate.Date).Where(a => a.FirstOrDefault().ImageDate == CurrImageDate).Select(a => a.Count()).FirstOrDefault();
                    holder.txtGroupCount.Text = CountPerDay.ToString();
                }
                else
                {
                    DateTime lastImageDate = _data[position - 1].ImageDate;
                    // Only the date part is compared, so rows on the same day at different times
                    // share one header.
                    if (CurrImageDate.Date != lastImageDate.Date)
                    {
                        holder.lnGroup.Visibility = ViewStates.Visible;
                        holder.txtGroupDate.Text = _data[position].ImageDate.ToString("dd MMM, yyyy");
                        var CountPerDay = _data.GroupBy(a => a.ImageDate.Date).Where(a => a.FirstOrDefault().ImageDate == CurrImageDate).Select(a => a.Count()).FirstOrDefault();
                        holder.txtGroupCount.Text = CountPerDay.ToString();
                    }
                    else
                    {
                        holder.lnGroup.Visibility = ViewStates.Gone;
                    }
                }

                if (!string.IsNullOrEmpty(_data[position].SelectedFile))
                {
                    holder.txtImageName.Text = System.IO.Path.GetFileName(_data[position].SelectedFile);

                    Glide.With(context).Load("file://" + _data[position].SelectedFile)
                         .Apply(new Com.Bumptech.Glide.Request.RequestOptions().Override(150, 150).CenterCrop().Error(Resource.Drawable.placeholder).Placeholder(Resource.Drawable.placeholder).SkipMemoryCache(true).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic))
                         .Listener(new ErrorListener())
                         .Into(holder.ImgQueue);

                }

                // The font is read from assets on every bind.
                Typeface typeface = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.txtImageName.SetTypeface(typeface, TypefaceStyle.Normal);
                holder.txtGroupDate.SetTypeface(typeface, TypefaceStyle.Normal);
                holder.txtGroupCount.SetTypeface(typeface, TypefaceStyle.Normal);
                holder.txtCreationDate.SetTypeface(typeface, TypefaceStyle.Normal);
            }
            catch (Exception ex)
            {
                // Failures are only logged; the row stays as far as it was bound.
                printErrorLog("================== OnBindViewHolder Error : " + ex.Message);
                printErrorLog("================== OnBindViewHolder Error : " + ex.StackTrace);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                // Inflates with attachToRoot false, since RecyclerView attaches the row itself.
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ActivityImagesGridCellWithList, parent, false);
                return new ImageWithListViewHolder(itemView, callback);
            }
            catch (Exception ex)
            {
                printErrorLog("================== OnCreateViewHolder Error : " + ex.Message);
                printErrorLog("================== OnCreateViewHolder Error : " + ex.StackTrace);
                // Returns null when inflation or holder setup fails.
                return null;
            }
        }

        public override int ItemCount => _data.Count;

        /// <summary>
        /// Every position gets its own view type, so a holder is only reused for the same position.
        /// </summary>
        public override int GetItemViewType(int position) => position;

        /// <summary>
        /// Scales size by the screen height over 1136 and truncates. Example: HeightPixels 2272 and
        /// size 50 give 2272 * 50 / 1136 = 100.
        /// </summary>
        private int calculateHeight(double size)
        {
            double val = 0.0;
            val = ((double)Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels * size / 1136);
            return ((int)val);
        }

        /// <summary>
        /// Replaces every item and redraws the list; selectedIndices and selectedImageCount are
        /// kept as they were.
        /// </summary>
        public void AddAll(IEnumerable<ImagesFromMemory> files)
        {
            try
            {
                this._data.Clear();
                this._data.AddRange(files);
            }
            catch (Exception)
            {

                throw;
            }
            NotifyDataSetChanged();
        }

        public List<int> getSelectedIndices()
        {
            return selectedIndices;
        }

        /// <summary>
        /// Clears all selections and resets the counter and toast flag, so toggleSelected starts
        /// again from zero.
        /// </summary>
        public void RemoveSelectedIndices()
        {
            selectedIndices.RemoveRange(0, selectedIndices.Count);
            selectedImageCount = 0;
            ifToastShown = false;
        }

        /// <summary>
        /// Adds the index only if it is absent, so it is never duplicated. Exceptions are
        /// swallowed, and then the row is not rebound.
        /// </summary>
        public void setSelected(int index, bool selected)
        {
            try
            {
                if (!selected)
                {
                    this.selectedIndices.Remove(index);
                }
                else if (!this.selectedIndices.Contains(index))
                {
                    this.selectedIndices.Add(index);
                }
                NotifyItemChanged(index);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Flips the index in or out of selectedIndices with no limit check.
        /// </summary>
        public void setSelected(int index)
        {
            try
            {
                if (!selectedIndices.Contains(index))
                {
                    selectedIndices.Add(index);
                }
                else
                {
                    selectedIndices.Remove(index);
                }
                NotifyItemChanged(index);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Selection under the maxNoofSelection limit, counting only entries whose
        /// LstSelectedImages item has a non-empty SelectedFile. Example with a limit of N and N
        /// selected: tapping an unselected row shows the toast once, further taps do nothing, and
        /// deselecting any row clears the flag.
        /// </summary>
        public void toggleSelected(int index)
        {
            try
            {
                if (selectedIndices.Contains(index))
                {
                    if (selectedIndices.Remove(index))
                    {
                        // Only items with a file were counted when added, so only those are
                        // subtracted.
                        string SelectedFile = Fragments.FragmentImages.instance.LstSelectedImages.ElementAt(index).SelectedFile;
                        if (!string.IsNullOrEmpty(SelectedFile))
                        {
                            selectedImageCount--;
                        }
                        ifToastShown = false;
                    }
                }
                else
                {
                    if (selectedImageCount < maxNoofSelection)
                    {
                        string SelectedFile = Fragments.FragmentImages.instance.LstSelectedImages.ElementAt(index).SelectedFile;
                        // Items without a SelectedFile cannot be selected this way.
                        if (!string.IsNullOrEmpty(SelectedFile))
                        {
                            selectedIndices.Add(index);
                            selectedImageCount++;
                        }
                    }
                    else
                    {
                        // The count can pass the limit through RemoveSelectedIndices-free paths
                        // only if already above it, in which case no toast is shown.
                        if (selectedImageCount == maxNoofSelection && !ifToastShown)
                        {
                            ifToastShown = true;
                            Android.Widget.Toast.MakeText(context, clsGeneralOperation.MaximumSelectionLimitText, Android.Widget.ToastLength.Short).Show();
                        }
                    }
                }
                // Rebinds the row so its circle colour follows selectedIndices.
                NotifyItemChanged(index);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Looks up the row's views once and routes taps on the llImage area to the callback
        /// supplied by the adapter.
        /// </summary>
        public class ImageWithListViewHolder : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
        {

            View view;
            public TextView txtCreationDate { get; set; }
            public ImageView ImgSelected { get; set; }
            public ImageView ImgItemArrow { get; set; }
            public LinearLayout linearLayout { get; set; }
            public TextView txtImageName { get; set; }
            public TextView txtGroupDate { get; set; }
            public TextView txtGroupCount { get; set; }
            public RelativeLayout lnGroup { get; set; }
            public ImageView ImgQueue { get; set; }
            IListener callback;
            /// <summary>
            /// Chooses between the two click behaviours in OnClick.
            /// </summary>
            bool IfImagesInList;

            public ImageWithListViewHolder(View view, IListener callback) : base(view)
            {
                this.view = view;
                txtImageName = (TextView)view.FindViewById(Resource.Id.txtImageName);
                txtCreationDate = (TextView)view.FindViewById(Resource.Id.txtCreationDate);
                txtGroupDate = (TextView)view.FindViewById(Resource.Id.txtGroupDate);
                txtGroupCount = (TextView)view.FindViewById(Resource.Id.txtGroupCount);
                lnGroup = (RelativeLayout)view.FindViewById(Resource.Id.lnGroup);
                ImgQueue = (ImageView)view.FindViewById(Resource.Id.CellImage);
                ImgSelected = (ImageView)view.FindViewById(Resource.Id.ImgSelected);
                ImgItemArrow = (ImageView)view.FindViewById(Resource.Id.ImgItemArrow);
                linearLayout = (LinearLayout)view.FindViewById(Resource.Id.llImage);
                this.callback = callback;
                // Only the llImage layout receives click events; other parts of the row do not.
                linearLayout.SetOnClickListener(this);
            }

            /// <summary>
            /// With IfImagesInList false, a tap in edit mode reports the row to
            /// OnRecyclerViewItemClick, and outside edit mode it opens the image. With it true, a
            /// tap only opens the image outside edit mode. AdapterPosition is read at tap time, so
            /// it reflects the row's current position.
            /// </summary>
            public void OnClick(View v)
            {
                if (!IfImagesInList)
                {
                    if (Fragments.FragmentImages.instance.isEditClicked)
                    {
                        if (callback != null)
                        {
                            callback.OnRecyclerViewItemClick(AdapterPosition, view);
                        }
                    }
                    else
                    {
                        if (callback != null)
                        {
                            callback.ShowImage(AdapterPosition);
                        }
                    }
                }
                else
                {
                    if (!Fragments.FragmentImages.instance.isEditClicked)
                    {
                        if (callback != null)
                        {
                            callback.ShowImage(AdapterPosition);
                        }
                    }
                }

            }

            /// <summary>
            /// Forwards long presses to the callback only in edit mode; returning true marks the
            /// event as handled in either case.
            /// </summary>
            public bool OnLongClick(View v)
            {
                if (Fragments.FragmentImages.instance.isEditClicked)
                {
                    if (callback != null)
                    {
                        callback.OnLongClick(AdapterPosition);
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Returning false from both methods lets Glide do its default handling: it shows the error
        /// drawable on failure and sets the image on success.
        /// </summary>
        class ErrorListener : Java.Lang.Object, Com.Bumptech.Glide.Request.IRequestListener
        {
            public bool OnLoadFailed(GlideException p0, Java.Lang.Object p1, Com.Bumptech.Glide.Request.Target.ITarget p2, bool p3)
            {
                return false;
            }

            public bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, Com.Bumptech.Glide.Request.Target.ITarget p2, Com.Bumptech.Glide.Load.DataSource p3, bool p4)
            {
                return false;
            }
        }
    }
}
