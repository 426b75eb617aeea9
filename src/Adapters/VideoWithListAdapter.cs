/*
 * Adapts a list of video entries to RecyclerView rows, each with a thumbnail, a name, a duration
 * and date headers grouped by calendar day. OnBindViewHolder reads the shared
 * FragmentVideos.instance for edit mode and mirrors each row's selection flag into that fragment's
 * LstSelectedVideos at the same position, so both lists must be indexed alike. Selection is held
 * as a list of positions; toggleSelected enforces a maximum count, while the two setSelected
 * overloads and ChangeSelection do not. Each selection change calls NotifyItemChanged, so the row
 * is bound again. Taps go from the view holder to the IListener callback, which chooses between
 * showing the item and selecting it.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using Java.IO;
using Java.Util.Concurrent.Atomic;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using System;
using System.Collections.Generic;
using System.Linq;
using static Android.Views.View;

namespace SecureCalcAndroid.Adapters
{
    class VideoWithListAdapter : RecyclerView.Adapter
    {
        private Context context;
        private readonly LayoutInflater _inflater;
        /// <summary>
        /// The adapter's own copy of the entries; positions here are the positions used by
        /// selectedIndices and by the fragment's LstSelectedVideos.
        /// </summary>
        public readonly List<ImagesFromMemory> _data;
        /// <summary>
        /// Positions of selected rows, kept free of duplicates by the add paths below;
        /// OnBindViewHolder turns this into the per-item IsImageSelected flags.
        /// </summary>
        public List<int> selectedIndices;
        IListener callback;
        /// <summary>
        /// Position of the most recent row bound with a non-empty HeaderDate; it is set during
        /// binding, so how rows without a header are laid out depends on the order in which
        /// positions are bound.
        /// </summary>
        int lastHeaderItemPosition;
        DateTime CurrImageDate = new DateTime(1970, 01, 01);
        /// <summary>
        /// Count of selected rows whose SelectedFile is non-empty; only toggleSelected and
        /// RemoveSelectedIndices maintain it.
        /// </summary>
        private int selectedImageCount;
        private bool ifToastShown;

        //initializing the Constructor
        public VideoWithListAdapter(Context context)
        {
            // This overload leaves callback null, so the holder's OnClick does nothing for rows it
            // creates.
            this.context = context;
            _data = new List<ImagesFromMemory>();
            _inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            selectedIndices = new List<int>();

        }

        //initializing the Constructor
        public VideoWithListAdapter(Context context, IListener callback, List<ImagesFromMemory> dataList)
        {
            this.context = context;
            // A new list is filled from dataList, so later Clear or AddRange calls here do not
            // change the caller's list object.
            _data = new List<ImagesFromMemory>();
            _data.AddRange(dataList);
            _inflater =(LayoutInflater) this.context.GetSystemService(Context.LayoutInflaterService);
            selectedIndices = new List<int>();
            this.callback = callback;
        }

        //binding the data of the item to the view holder
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder1, int position)
        {
            // Any exception is swallowed, so a failure part way leaves the row with only the
            // values set before it.
            try
            {
                VideoWithListViewHolder holder = holder1 as VideoWithListViewHolder;

                // Paddings scale with screen height through calculateHeight rather than using
                // fixed pixels.
                holder.txtCreationDate.SetPadding(calculateHeight(6), calculateHeight(15), 0, calculateHeight(6));

                if (FragmentVideos.instance.isEditClicked)
                {
                    holder.ImgSelected.Visibility = ViewStates.Visible;
                    holder.ImgItemArrow.Visibility = ViewStates.Gone;
                }
                else
                {
                    holder.ImgSelected.Visibility = ViewStates.Gone;
                    holder.ImgItemArrow.Visibility = ViewStates.Visible;
                }
                // Selection state is only synced while the selection marker is shown, which is in
                // edit mode; outside edit mode the IsImageSelected flags keep their last values.
                if (holder.ImgSelected.Visibility == ViewStates.Visible)
                {
                    if (selectedIndices.Contains(position))
                    {
                        _data[position].IsImageSelected = true;
                        FragmentVideos.instance.LstSelectedVideos[position].IsImageSelected = true;
                        holder.ImgSelected.SetBackgroundResource(Resource.Drawable.selected_pic);
                    }
                    else
                    {
                        _data[position].IsImageSelected = false;
                        FragmentVideos.instance.LstSelectedVideos[position].IsImageSelected = false;
                        holder.ImgSelected.SetBackgroundResource(Resource.Drawable.unselected_pic);
                    }
                }
               
                if (_data[position].HeaderDate == string.Empty || _data[position].HeaderDate == null)
                {
                    // A row without a header that lies one to three positions after the last
                    // header row keeps its date space as Invisible, and any other row collapses it
                    // with Gone; with a header at position 8, positions 9, 10 and 11 stay
                    // Invisible and 12 becomes Gone.
                    if ((lastHeaderItemPosition - position == -1) ||
                        (lastHeaderItemPosition - position == -2) ||
                        (lastHeaderItemPosition - position == -3))
                    {
                        holder.txtCreationDate.Visibility = ViewStates.Invisible;
                    }
                    else
                    {
                        holder.txtCreationDate.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    lastHeaderItemPosition = position;
                    holder.txtCreationDate.Visibility = ViewStates.Visible;
                    holder.txtCreationDate.Text = _data[position].HeaderDate;
                }

                // Overwritten on every bind, so the field holds only the date of the row bound
                // most recently.
                CurrImageDate = _data[position].ImageDate;

                // A day group header is shown on the first row and on any row whose calendar date
                // differs from the previous row's date.
                if (position == 0)
                {
                    holder.lnGroup.Visibility = ViewStates.Visible;
                    holder.txtGroupDate.Text = _data[position].ImageDate.ToString("dd MMM, yyyy");
                    // Groups entries by calendar day and takes the size of the group whose first
                    // entry's full timestamp equals this row's; if rows for day D are at positions
                    // 3 to 6 and position 3 is bound, the count is 4, and if no group starts with
                    // this exact timestamp the count is 0.
                    int count = _data.GroupBy(a => a.ImageDate.Date).Where(a => a.FirstOrDefault().ImageDate == CurrImageDate).Select(a => a.Count()).FirstOrDefault();
                    holder.txtGroupCount.Text = count.ToString();
                }
                else
                {
                    DateTime PreImageDate = _data[position - 1].ImageDate;
                    if (CurrImageDate.Date != PreImageDate.Date)
                    {
                        holder.lnGroup.Visibility = ViewStates.Visible;
                        holder.txtGroupDate.Text = _data[position].ImageDate.ToString("dd MMM, yyyy");
                        int count = _data.GroupBy(a => a.ImageDate.Date).Where(a => a.FirstOrDefault().ImageDate == CurrImageDate).Select(a => a.Count()).FirstOrDefault();
                        holder.txtGroupCount.Text = count.ToString();
                    }
                    else
                    {
                        holder.lnGroup.Visibility = ViewStates.Gone;
                    }
                }

                File file = new File(_data[position].SelectedFile);
                // The ".jpeg" suffix is removed from the thumbnail's file name, and the result is
                // passed with the videos folder root to the helper that builds the displayed name.
                string fileName = clsGeneralOperation.getVideoFileNameWithExtensition(HomePageActivity.instance.RootPathVideosFolder, file.Name.Replace(".jpeg", ""));
                holder.txtImageName.Text =  fileName;

                if (!string.IsNullOrEmpty(_data[position].SelectedFile))
                {
                    // The thumbnail is loaded through a file URI, resized to 200 by 200 and
                    // centre-cropped, with a placeholder while it loads.
                    Glide.With(context)
                          .Load("file://" + _data[position].SelectedFile)
                          .Apply(new RequestOptions().Override(200, 200).CenterCrop().Placeholder(Resource.Drawable.video_placeholder)
                                  .InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic))
                          .Into(holder.ImgQueue);
                    holder.ImgVidBackground.Visibility = ViewStates.Visible;
                    holder.VideoDuration.Visibility = ViewStates.Visible;
                    holder.VideoDuration.Text = _data[position].VideoDuration;
                }
                else
                {
                    holder.VideoDuration.Visibility = ViewStates.Gone;
                    holder.ImgVidBackground.Visibility = ViewStates.Gone;
                }

                // Both fonts are created from assets on every bind.
                Typeface type = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.txtImageName.SetTypeface(type, TypefaceStyle.Normal);
                holder.txtGroupDate.SetTypeface(type, TypefaceStyle.Normal);
                holder.txtGroupCount.SetTypeface(type, TypefaceStyle.Normal);
                holder.txtCreationDate.SetTypeface(type, TypefaceStyle.Normal);
                Typeface type1 = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_bold.ttf");
                holder.VideoDuration.SetTypeface(type1, TypefaceStyle.Normal);
            }
            catch (Exception ex)
            {
            }
        }

        //Converting XML layout to the specified view on List View Card
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                // Every view type inflates the same layout, so the type only keeps views from
                // being reused between positions.
                View itemView = LayoutInflater.From(parent.Context).
                                   Inflate(Resource.Layout.list_row_withoutgroup, parent, false);
                return new VideoWithListViewHolder(itemView, callback);
            }
            catch (Exception ex)
            {
                // On failure null is returned to the RecyclerView.
                return null;
            }
        }

        //each position is its own view type
        public override int GetItemViewType(int position)
        {
            // Returning the position gives each row its own view type, so a holder is only reused
            // for the same position.
            return position;
        }

        //method to get Item ID
        public override long GetItemId(int position)
        {
            // Ids are positions, so they do not follow an item when the data is replaced or
            // reordered.
            return position;
        }

        /// <summary>
        /// Toggles the item's flag without touching selectedIndices or the counter; v.Tag must hold
        /// a VideoWithListViewHolder or the cast throws.
        /// </summary>
        public void ChangeSelection(View v, int position)
        {
            _data[position].IsImageSelected = !_data[position].IsImageSelected; // TOGGLE
            ((VideoWithListViewHolder)v.Tag).ImgSelected.Selected = _data[position].IsImageSelected;
        }

        //method to getting the no of videos in the list
        public override int ItemCount
        {
            get
            {
                return _data.Count;
            }
        }
       
        /// <summary>
        /// Holds the row's views, found once by id, and sends taps on the inner linearLayout to the
        /// adapter's callback.
        /// </summary>
        public class VideoWithListViewHolder : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
        {
            public TextView txtCreationDate { get; set; }
            public TextView txtImageName { get; set; }
            public ImageView ImgQueue { get; set; }
            public ImageView ImgSelected { get; set; }
            public TextView txtGroupDate { get; set; }
            public TextView txtGroupCount { get; set; }
            public RelativeLayout lnGroup { get; set; }
            public TextView VideoDuration { get; set; }
            public ImageView ImgVidBackground { get; set; }
            public ImageView ImgItemArrow { get; set; }
            public LinearLayout linearLayout { get; set; }
            private View view;
            private IListener callback;

            public VideoWithListViewHolder(View view, IListener callback) : base(view)
            {
                this.view = view;
                txtImageName = view.FindViewById<TextView>(Resource.Id.txtImageName);
                txtCreationDate = view.FindViewById<TextView>(Resource.Id.txtCreationDate);
                ImgQueue = view.FindViewById<ImageView>(Resource.Id.ImgQueue);
                ImgSelected = view.FindViewById<ImageView>(Resource.Id.ImgSelected);
                txtGroupDate = view.FindViewById<TextView>(Resource.Id.txtGroupDate);
                txtGroupCount = view.FindViewById<TextView>(Resource.Id.txtGroupCount);
                lnGroup = view.FindViewById<RelativeLayout>(Resource.Id.lnGroup);
                this.callback = callback;
                VideoDuration = view.FindViewById<TextView>(Resource.Id.VideoDuration);
                ImgVidBackground = view.FindViewById<ImageView>(Resource.Id.ImgVidBackground);
                ImgItemArrow = view.FindViewById<ImageView>(Resource.Id.ImgItemArrow);
                linearLayout = view.FindViewById<LinearLayout>(Resource.Id.linearLayout);
                // Only linearLayout is given a click listener, so taps elsewhere in the row are
                // not routed to OnClick.
                linearLayout.SetOnClickListener(this);
            }
           
            // Handle a view being clicked.
            public void OnClick(View v)
            {
                // Outside edit mode a tap opens the item; in edit mode it is passed on as a
                // selection click along with the row's root view.
                if (FragmentVideos.instance.isEditClicked == false)
                {
                    if (callback != null) callback.ShowImage(AdapterPosition);
                }
                else
                {
                    if (callback != null) callback.OnRecyclerViewItemClick(AdapterPosition, view);
                }
            }

            //long click listener of the view holder
            public bool OnLongClick(View v)
            {
                // Returning true marks a long press as consumed.
                return true;
            }
        }

        //allow to set specified number of height
        private int calculateHeight(double size)
        {
            double height = 0;
            height = Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels * size / 1136;
            return (int)height;
        }

        public void AddAll(IEnumerable<ImagesFromMemory> files)
        {
            try
            {
                // Replaces all entries but leaves selectedIndices unchanged; NotifyDataSetChanged
                // is only reached if both steps succeed, because the catch rethrows.
                _data.Clear();
                _data.AddRange(files);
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

        public void RemoveSelectedIndices()
        {
            // Clearing also resets the counter and the toast flag so the next toggleSelected
            // starts from zero.
            selectedIndices.RemoveRange(0, selectedIndices.Count);
            selectedImageCount = 0;
            ifToastShown = false;
        }

        /// <summary>
        /// Sets a position's state without a limit: adding a position already present or removing
        /// one that is absent changes nothing, and selectedImageCount is not updated.
        /// </summary>
        public void setSelected(int index, bool selected)
        {
            try
            {
                if (!selected)
                {
                    selectedIndices.Remove(index);
                }
                else if (!selectedIndices.Contains(index))
                {
                    selectedIndices.Add(index);
                }
                NotifyItemChanged(index);
            }
            catch (System.Exception exc)
            {

            }
        }

        /// <summary>
        /// Flips a position's membership with no limit check and no counter update, unlike
        /// toggleSelected.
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
            catch (System.Exception exc)
            {

            }
        }
        /// <summary>
        /// Flips a position's membership with a cap: a new position is added only if fewer than
        /// maxNoofSelection are counted and the entry at that position in the fragment's
        /// LstSelectedVideos has a non-empty SelectedFile.
        /// </summary>
        public void toggleSelected(int index)
        {
            try
            {
                if (selectedIndices.Contains(index))
                {
                    bool success = selectedIndices.Remove(index);
                    if (success)
                    {
                        // The counter goes down only for entries with a file, matching the
                        // condition under which it went up.
                        string file1 = FragmentVideos.instance.LstSelectedVideos.ElementAt(index).SelectedFile;
                        if (!string.IsNullOrEmpty(file1))
                        {
                            selectedImageCount--;
                        }
                        ifToastShown = false;
                    }
                }
                else
                {
                    // With a limit of 10 and 9 counted, the next entry with a file is added and
                    // the count becomes 10; further new positions are then refused.
                    if (selectedImageCount < clsGeneralOperation.maxNoofSelection)
                    {
                        string file = FragmentVideos.instance.LstSelectedVideos.ElementAt(index).SelectedFile;
                        if (!string.IsNullOrEmpty(file))
                        {
                            selectedIndices.Add(index);
                            selectedImageCount++;
                        }
                    }
                    else 
                    {
                        // At the limit a toast with the limit text is shown, provided ifToastShown
                        // is false.
                        if (selectedImageCount == clsGeneralOperation.maxNoofSelection && ifToastShown == false)
                        {
                            ifToastShown = false;
                            Android.Widget.Toast.MakeText(context, clsGeneralOperation.MaximumSelectionLimitText, Android.Widget.ToastLength.Short).Show();
                        }

                    }
                }
                // The row is rebound even when nothing changed, so its marker always reflects
                // selectedIndices.
                NotifyItemChanged(index);
            }
            catch (System.Exception exc)
            {

            }
        }
        
    }
}
