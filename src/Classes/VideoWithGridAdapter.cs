/*
 * Binds a list of ImagesFromMemory items to a RecyclerView grid of video thumbnails with date
 * labels, and tracks drag or tap selection. Each cell in the first or last column of a row shows
 * its HeaderDate. The other cells in a dated row get an invisible label so thumbnails stay
 * aligned. Items with an empty SelectedFile are drawn as blank fillers and can never be selected.
 * Selection is kept in selectedIndices and capped at clsGeneralOperation.maxNoofSelection. The
 * nested view holder sends taps to the IListener, and FragmentVideos.instance.isEditClicked
 * decides whether a tap selects or opens the video.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using System.Timers;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Graphics.Drawables;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request;
using Com.Bumptech.Glide.Load.Engine;
using SecureCalcAndroid.Fragments;

namespace SecureCalcAndroid.Classes
{
    public class VideoWithGridAdapter : RecyclerView.Adapter, IDragSelectAdapter
    {
        Context context;
        readonly LayoutInflater _inflater;
        readonly List<ImagesFromMemory> _data;
        public List<int> selectedIndices;
        IListener callback;
        /// <summary>
        /// Recomputed from the row start on every bind, either the index of that row's first cell
        /// or -noOfColumns when that cell has no date, so its value does not depend on bind order.
        /// </summary>
        int lastHeaderItemPosition;
        /// <summary>
        /// Counts only selected items that have a file, and is compared against
        /// clsGeneralOperation.maxNoofSelection in toggleSelected.
        /// </summary>
        int selectedImageCount;
        /// <summary>
        /// Makes sure the limit toast appears only once until a deselection or
        /// RemoveSelectedIndices clears it.
        /// </summary>
        bool ifToastShown;
        public VideoWithGridAdapter(Context context)
        {
            this.context = context;
            _data = new List<ImagesFromMemory>();
            _inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
        }

        public VideoWithGridAdapter(Context ctx, IListener callback, List<ImagesFromMemory> imageList)
        {
            this.context = ctx;
            this.selectedIndices = new List<int>();
            this.callback = callback;
            _data = new List<ImagesFromMemory>();
            _data.AddRange(imageList);
        }

        public override int ItemCount => _data.Count;

        /// <summary>
        /// Replaces the whole list and redraws every cell. Any exception while copying is
        /// swallowed, but the refresh still runs.
        /// </summary>
        public void AddAll(IEnumerable<ImagesFromMemory> files)
        {
            try
            {
                _data.Clear();
                _data.AddRange(files);
            }
            catch (Exception e) { }

            NotifyDataSetChanged();
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder1, int position)
        {
            try
            {
                VideoWithGridViewHolder holder = holder1 as VideoWithGridViewHolder;

                // The tick overlay appears only in edit mode and only on real videos; whether it
                // shows as checked depends on selectedIndices.
                holder.ImgSelected.Visibility = !string.IsNullOrEmpty(_data[position].SelectedFile) && FragmentVideos.instance.isEditClicked ? ViewStates.Visible : ViewStates.Gone;

                if (selectedIndices.Contains(position))
                {
                    holder.ImgSelected.Selected = true;
                }
                else
                {
                    holder.ImgSelected.Selected = false;
                }

                int noOfColumns, headerValue;
                if (HomePageActivity.isNexus9)
                {
                    noOfColumns = 5;
                    headerValue = 4;
                }
                else
                {
                    noOfColumns = 4;
                    headerValue = 3;
                }
                // Example with 4 columns: position 6 gives rowStart 4. If item 4 has a HeaderDate,
                // lastHeaderItemPosition becomes 4, so 4 - 6 = -2 falls in -1..-3 and cell 6 gets
                // a transparent label. If item 4 has no date, lastHeaderItemPosition becomes -4,
                // and -4 - 6 = -10, so the label is hidden.
                int rowStart = position - position % noOfColumns;
                lastHeaderItemPosition = string.IsNullOrEmpty(_data[rowStart].HeaderDate) ? -noOfColumns : rowStart;
                // Only the first column and the last column (headerValue, which is noOfColumns -
                // 1) may show a visible date; the last column uses right alignment.
                if (position % noOfColumns == 0 || position % noOfColumns == headerValue) // for header
                {
                    // An undated cell in a label column still reserves label space when its row
                    // start is dated (difference -1..-(noOfColumns-1)), keeping it level with the
                    // dated cell; otherwise the label collapses.
                    if (_data[position].HeaderDate == string.Empty || _data[position].HeaderDate == null)
                    {
                        if (HomePageActivity.isNexus9)
                        {
                            if ((lastHeaderItemPosition - position) == -1 || (lastHeaderItemPosition - position) == -2 || (lastHeaderItemPosition - position) == -3 || (lastHeaderItemPosition - position) == -4)
                            {
                                holder.txtCreationDate.Visibility = ViewStates.Visible;
                                holder.txtCreationDate.SetTextColor(Color.Transparent);
                            }
                            else
                            {
                                holder.txtCreationDate.Visibility = ViewStates.Gone;
                            }
                        }
                        else
                        {
                            if ((lastHeaderItemPosition - position) == -1 || (lastHeaderItemPosition - position) == -2 || (lastHeaderItemPosition - position) == -3)
                            {
                                holder.txtCreationDate.Visibility = ViewStates.Visible;
                                holder.txtCreationDate.SetTextColor(Color.Transparent);

                            }
                            else
                            {
                                holder.txtCreationDate.Visibility = ViewStates.Gone;
                            }
                        }
                    }
                    else
                    {
                        if (position % noOfColumns == 0)
                        {
                            // Only a dated first-column cell moves lastHeaderItemPosition. The
                            // field is taken from the row start of each bound cell.
                            lastHeaderItemPosition = position;
                        }
                        holder.txtCreationDate.Visibility = ViewStates.Visible;
                        holder.txtCreationDate.SetTextColor(Color.Black);
                    }


                    if (position % noOfColumns == headerValue) // for right
                    {
                        // Right padding is set to match the top padding so right-aligned text does
                        // not touch the cell edge.
                        holder.txtCreationDate.Gravity = GravityFlags.Right;
                        int padding = holder.txtCreationDate.PaddingTop; // set left padding as same as top padding.
                        holder.txtCreationDate.SetPadding(0, padding, padding, padding);
                    }
                    else
                    {
                        holder.txtCreationDate.Gravity = GravityFlags.Left;
                    }
                }
                else
                {
                    // Middle cells never show text. They get a transparent label when the row
                    // starts with a date, so every thumbnail in that row sits at the same height.
                    if (HomePageActivity.isNexus9)
                    {
                        if ((lastHeaderItemPosition - position) == -1 || (lastHeaderItemPosition - position) == -2 || (lastHeaderItemPosition - position) == -3 || (lastHeaderItemPosition - position) == -4)
                        {
                            holder.txtCreationDate.Visibility = ViewStates.Visible;
                            holder.txtCreationDate.SetTextColor(Color.Transparent);
                        }
                        else
                        {
                            holder.txtCreationDate.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        if ((lastHeaderItemPosition - position) == -1 || (lastHeaderItemPosition - position) == -2 || (lastHeaderItemPosition - position) == -3)
                        {
                            holder.txtCreationDate.Visibility = ViewStates.Visible;
                            holder.txtCreationDate.SetTextColor(Color.Transparent);

                        }
                        else
                        {
                            holder.txtCreationDate.Visibility = ViewStates.Gone;
                        }
                    }
                }


                // Text is set even when the label is transparent or gone; visibility and colour
                // alone decide what the user sees.
                holder.txtCreationDate.Text = _data[position].HeaderDate;

                // During search every date label is hidden, overriding the layout decided above.
                if (FragmentVideos.isSearchOpened)
                {
                    holder.txtCreationDate.Visibility = ViewStates.Gone;
                }
                if (!string.IsNullOrEmpty(_data[position].SelectedFile))
                {
                    // Loads the video file as a 200x200 centre-cropped thumbnail and shows the
                    // duration badge and its background.
                    Glide.With(context).Load("file://" + _data[position].SelectedFile).Apply(new RequestOptions().Override(200, 200).CenterCrop().Placeholder(Resource.Drawable.photobeforerenamethumbnail).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Listener(new ErrorListener())
                        .Into(holder.ImgQueue);
                    holder.ImgVidBackground.Visibility = ViewStates.Visible;

                    holder.VideoDuration.Visibility = ViewStates.Visible;
                    holder.VideoDuration.Text = _data[position].VideoDuration;
                }
                else
                {
                    // Filler cells show the blank drawable and hide the duration and its
                    // background.
                    Glide.With(context).Load(Resource.Drawable.emptyimage).Apply(new RequestOptions().Override(200, 200).CenterCrop().Placeholder(Resource.Drawable.emptyimage).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Listener(new ErrorListener())
                        .Into(holder.ImgQueue);
                    holder.VideoDuration.Visibility = ViewStates.Gone;
                    holder.ImgVidBackground.Visibility = ViewStates.Gone;
                }
                // Both fonts are loaded from assets on every bind: regular for the date and bold
                // for the duration.
                Typeface novaLight = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                Typeface novaLightBold = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_bold.ttf");
                holder.VideoDuration.SetTypeface(novaLightBold, TypefaceStyle.Normal);
                holder.txtCreationDate.SetTypeface(novaLight, TypefaceStyle.Normal);
            }
            catch (Exception ex){}
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.single_view_images, parent, false);
                var holder = new VideoWithGridViewHolder(view, callback);
                return holder;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds without duplicates or removes, then rebinds that cell so its tick state refreshes.
        /// Unlike toggleSelected, it leaves selectedImageCount and the limit untouched.
        /// </summary>
        public void setSelected(int index, bool selected)
        {
            try
            {
                if (selected == false)
                {
                    selectedIndices.Remove(index);
                }
                else
                {
                    if (selectedIndices.Contains(index))
                    {
                    }
                    else
                    {
                        selectedIndices.Add(index);
                    }
                }

                this.NotifyItemChanged(index);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every index is reported as selectable to the drag-select logic; filler cells are
        /// filtered in toggleSelected instead.
        /// </summary>
        public bool isIndexSelectable(int index)
        {
            return true;
        }

        public int getItemCount()
        {
            return _data.Count;
        }

        /// <summary>
        /// The item is looked up in FragmentVideos.instance.LstSelectedVideos by index, so that
        /// list must line up with this adapter's positions.
        /// </summary>
        public void toggleSelected(int index, bool isFromRangeSelection = false)
        {
            try
            {
                if (selectedIndices.Contains(index))
                {
                    if (selectedIndices.Remove(index))
                    {
                        var file = FragmentVideos.instance.LstSelectedVideos.ElementAt(index).SelectedFile;
                        if (!string.IsNullOrEmpty(file))
                        {
                            selectedImageCount--;
                        }

                        ifToastShown = false;
                    }
                }
                else
                {
                    // Example with a limit of 3 and three items selected: the next attempt shows
                    // the toast and sets ifToastShown, later attempts stay silent, and deselecting
                    // any item lowers the count and allows the toast again.
                    if (selectedImageCount < clsGeneralOperation.maxNoofSelection)
                    {

                        var file = FragmentVideos.instance.LstSelectedVideos.ElementAt(index).SelectedFile;
                        if (!string.IsNullOrEmpty(file))
                        {
                            selectedIndices.Add(index);
                            selectedImageCount++;
                        }
                    }
                    else if (selectedImageCount == clsGeneralOperation.maxNoofSelection)
                    {
                        if (!ifToastShown)
                        {
                            ifToastShown = true;
                            Toast.MakeText(context, clsGeneralOperation.MaximumSelectionLimitText, ToastLength.Short).Show();
                        }
                    }

                }

                // The cell is rebound even when nothing changed, for example on a filler item or
                // at the limit.
                this.NotifyItemChanged(index);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns the adapter's own list rather than a copy, so callers changing it change the
        /// selection state directly.
        /// </summary>
        public List<int> getSelectedIndices()
        {
            return selectedIndices;
        }

        /// <summary>
        /// Resets the count and toast flag together with the indices, but does not redraw; callers
        /// must refresh the cells themselves.
        /// </summary>
        public void RemoveSelectedIndices()
        {
            selectedIndices.RemoveRange(0, selectedIndices.Count);
            selectedImageCount = 0;
            ifToastShown = false;
        }

        public void setSelected(int index)
        {
        }

        public class VideoWithGridViewHolder : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
        {
            private IListener callback;

            public TextView txtCreationDate { get; set; }
            public ImageView ImgQueue { get; set; }

            public TextView VideoDuration { get; set; }

            public ImageView ImgVidBackground { get; set; }
            public ImageView ImgSelected { get; set; }
            /// <summary>
            /// The view references are looked up once here and reused by OnBindViewHolder for every
            /// item this holder shows.
            /// </summary>
            public VideoWithGridViewHolder(View view, IListener callback) : base(view)
            {
                // Locate and cache view references:
                txtCreationDate = view.FindViewById<TextView>(Resource.Id.txtCreationDate);
                ImgQueue = view.FindViewById<ImageView>(Resource.Id.imgQue) as ImageView;
                ImgSelected = view.FindViewById(Resource.Id.imgSelected) as ImageView;
                ImgVidBackground = view.FindViewById(Resource.Id.VidBackground) as ImageView;
                VideoDuration = view.FindViewById<TextView>(Resource.Id.VidDuration);

                this.callback = callback;

                // Starts visible; OnBindViewHolder hides it again for filler cells.
                VideoDuration.Visibility = ViewStates.Visible;

                ImgQueue.SetOnClickListener(this);
                ImgQueue.SetOnLongClickListener(this);
            }

            /// <summary>
            /// In edit mode a tap is passed on as a selection via callback.OnClick. Otherwise
            /// callback.ShowImage is called to open the video at this holder's current adapter
            /// position.
            /// </summary>
            public void OnClick(View v)
            {
                if (FragmentVideos.instance.isEditClicked)
                {

                    if (callback != null)
                    {
                        callback.OnClick(AdapterPosition);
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

            /// <summary>
            /// Only edit mode forwards the long press, but true is always returned, which consumes
            /// the event so a normal click does not also fire.
            /// </summary>
            public bool OnLongClick(View v)
            {
                if (FragmentVideos.instance.isEditClicked)
                {
                    if (callback != null)
                        callback.OnLongClick(AdapterPosition);

                }
                return true;
            }
        }

        /// <summary>
        /// Both methods return false, so Glide carries on with its default handling and places the
        /// placeholder or the loaded image into the target itself.
        /// </summary>
        private class ErrorListener :  Java.Lang.Object, IRequestListener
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
