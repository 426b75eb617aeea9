/*
 * Drives a RecyclerView grid of images that contains date-header cells, with multi-selection
 * tracked by position. Data comes from the list constructor or from AddAll. OnCreateViewHolder
 * builds holders that forward taps to an IListener, and OnBindViewHolder decides each cell's
 * header visibility from its column and then loads its thumbnail. The grid has 5 columns when
 * HomePageActivity.isNexus9 is set and 4 otherwise. setSelected and toggleSelected update
 * selectedIndices and selectedImageCount, capped at clsGeneralOperation.maxNoofSelection, by
 * checking FragmentImages.instance.LstSelectedImages at the same index. Each then redraws that one
 * cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using SecureCalcAndroid.Fragments;
using Java.IO;
using System.IO;

namespace SecureCalcAndroid.Classes
{
    internal class ImageWithGridAdapter :
        RecyclerView.Adapter, IDragSelectAdapter, INotifyPropertyChanged
    {
        /// <summary>
        /// Used for Glide loads, the font asset and the limit toast.
        /// </summary>
        private Context context;
        private readonly LayoutInflater _inflater;
        private readonly List<ImagesFromMemory> _data;
        /// <summary>
        /// Null when the single-argument constructor is used; the holder checks for null before
        /// each call.
        /// </summary>
        private IListener callback;
        /// <summary>
        /// Raised only when selectedIndices is assigned as a whole, for example in the list
        /// constructor, not when indices are added to or removed from the existing list.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public List<int> selectedIndices
        {
            get { return _selectedIndices; }
            set { _selectedIndices = value; OnPropertyChanged("selectedIndices"); }
        }

        List<int> _selectedIndices = new List<int>();
        private int lastHeaderItemPosition;
        private float headerTextSize = 0;
        /// <summary>
        /// Counts selected entries whose file path is non-empty. The selection methods keep it
        /// below or at the cap, but the field is public, so outside writes skip that check.
        /// </summary>
        public int selectedImageCount;

        /// <summary>
        /// Limits the limit-reached toast to once, until a deselection in toggleSelected or a call
        /// to RemoveSelectedIndices clears it.
        /// </summary>
        private bool ifToastShown = false;

        /*CONSTRUCTOR*/
        public ImageWithGridAdapter(Context context)
        {
            this.context = context;
            _data = new List<ImagesFromMemory>();
            _inflater = (LayoutInflater)context.GetSystemService("layout_inflater");
        }

        /// <summary>
        /// Copies the items into a new list, so later changes to imageList do not appear until
        /// AddAll is called. A null imageList throws here, outside any try.
        /// </summary>
        public ImageWithGridAdapter(Context ctx, IListener callback, List<ImagesFromMemory> imageList)
        {
            this.context = ctx;
            selectedIndices = new List<int>();
            this.callback = callback;
            _data = new List<ImagesFromMemory>();
            this._data.AddRange(imageList);
        }

        public override int ItemCount
        {
            get
            {
                return _data.Count;
            }
        }
        /// <summary>
        /// NotifyDataSetChanged sits outside the try, so it still runs when AddRange throws,
        /// leaving an empty list. Selection state is not cleared.
        /// </summary>
        public void AddAll(IEnumerable<ImagesFromMemory> files)
        {
            try
            {
                _data.Clear();
                _data.AddRange(files);
            }
            catch (Exception error)
            {

            }
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Scales size against a 1136-pixel reference height; for example, 2272 pixels tall with
        /// size 50 gives 100.
        /// </summary>
        private int CalculateHeight(double size)
        {
            double _size = 0.0;
            _size = Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels * size / 1136;
            return (int)_size;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder1, int position)
        {
            try
            {
                ImageWithGridViewHolder holder = holder1 as ImageWithGridViewHolder;

                // The check mark shows only for cells that have a file and only while edit mode is
                // on; Selected below picks its drawable state.
                if (!string.IsNullOrEmpty(_data[position].SelectedFile) && FragmentImages.instance.isEditClicked)
                {

                    holder.ImgSelected.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.ImgSelected.Visibility = ViewStates.Gone;
                }

                if (selectedIndices.Contains(position))
                {
                    holder.ImgSelected.Selected = true;
                }
                else
                {
                    holder.ImgSelected.Selected = false;
                }

                int divideValue;
                int decrimentor;

                // divideValue is the column count and decrimentor is the index of the last column.
                if (HomePageActivity.isNexus9)
                {
                    divideValue = 5;
                    decrimentor = 4;
                }
                else
                {
                    divideValue = 4;
                    decrimentor = 3;
                }
                // For example, in a 4-column grid position 6 gives rowStart 4. If cell 4 has a
                // date, lastHeaderItemPosition becomes 4; if not, it becomes -4. With -4, every
                // offset lastHeaderItemPosition - position is -4 or lower, so no cell in that row
                // matches the -1..-3 tests and their date views are hidden.
                int rowStart = position - position % divideValue;
                lastHeaderItemPosition = string.IsNullOrEmpty(_data[rowStart].HeaderDate) ? -divideValue : rowStart;

                // Only the first and last columns can hold a visible date. The middle columns go
                // straight to the offset test in the else branch.
                if (position % divideValue == 0 || position % divideValue == decrimentor)
                {

                    if(_data[position].HeaderDate == string.Empty || _data[position].HeaderDate == null)
                    {                        

                        if (HomePageActivity.isNexus9)
                        {
                            // Cells in a header row that have no date of their own are kept
                            // Visible but with transparent text. They take up the header's space
                            // so that images line up across the row. For example, position 7 with
                            // a header at 4 gives an offset of -3.
                            if ((lastHeaderItemPosition - position == -1) || (lastHeaderItemPosition - position == -2) || (lastHeaderItemPosition - position == -3) || (lastHeaderItemPosition - position == -4))
                            {
                                holder.TxtCreationDate.Visibility = ViewStates.Visible;
                                holder.TxtCreationDate.SetTextColor(Android.Graphics.Color.Transparent);
                            }
                            else
                            {
                                holder.TxtCreationDate.Visibility = ViewStates.Gone;
                            }
                        }
                        else
                        {
                            if ((lastHeaderItemPosition - position == -1) || (lastHeaderItemPosition - position == -2) || (lastHeaderItemPosition - position == -3))
                            {
                                holder.TxtCreationDate.Visibility = ViewStates.Visible;
                                holder.TxtCreationDate.SetTextColor(Android.Graphics.Color.Transparent);
                            }
                            else
                            {
                                holder.TxtCreationDate.Visibility = ViewStates.Gone;
                            }
                        }

                    }
                    else
                    {
                        if (position % divideValue == 0)
                        {
                            // Only first-column headers move lastHeaderItemPosition. This value
                            // is taken from the row start of each bound cell.
                            lastHeaderItemPosition = position;
                        }
                        holder.TxtCreationDate.Visibility = ViewStates.Visible;
                        holder.TxtCreationDate.SetTextColor(Android.Graphics.Color.Black);
                    }     
                    

                    // The last column's date is right-aligned, and its right padding is set equal
                    // to its top padding. Gravity is set on every bind, so recycled views do not
                    // keep the alignment of a previous position.
                    if (position % divideValue == decrimentor)
                    {
                        holder.TxtCreationDate.Gravity = GravityFlags.Right;
                        int padding = (int)holder.TxtCreationDate.PaddingTop;
                        holder.TxtCreationDate.SetPadding(0, padding, padding, padding);
                    }
                    else
                    {
                        holder.TxtCreationDate.Gravity = GravityFlags.Left;
                    }
                }
                else
                {
                    if (HomePageActivity.isNexus9)
                    {
                        if ((lastHeaderItemPosition - position == -1) || (lastHeaderItemPosition - position == -2) || (lastHeaderItemPosition - position == -3) || (lastHeaderItemPosition - position == -4))
                        {
                            holder.TxtCreationDate.Visibility = ViewStates.Visible;
                            holder.TxtCreationDate.SetTextColor(Android.Graphics.Color.Transparent);
                        }
                        else
                        {
                            holder.TxtCreationDate.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        if ((lastHeaderItemPosition - position == -1) || (lastHeaderItemPosition - position == -2) || (lastHeaderItemPosition - position == -3))
                        {
                            holder.TxtCreationDate.Visibility = ViewStates.Visible;
                            holder.TxtCreationDate.SetTextColor(Android.Graphics.Color.Transparent);
                        }
                        else
                        {
                            holder.TxtCreationDate.Visibility = ViewStates.Gone;
                        }
                    }
                }

                // Applied after the column logic, so while search is open this overrides every
                // branch above.
                if (FragmentImages.isSearchOpened)
                {
                    holder.TxtCreationDate.Visibility = ViewStates.Gone;
                }

                // The text is set in every case; for dateless cells it is empty, which is why the
                // transparent cells draw nothing.
                holder.TxtCreationDate.Text = _data[position].HeaderDate;

                // Entries with a file path load that file, using ImageLoader as both placeholder
                // and error image. Entries without one show the Picture_Error drawable.
                // ErrorListener returns false from both callbacks, so Glide keeps its default
                // handling of the error image and the result.
                if (!string.IsNullOrEmpty(_data[position].SelectedFile))
                {
                    bool isExit = new Java.IO.File(_data[position].SelectedFile).Exists();
                    bool isExists = System.IO.File.Exists(_data[position].SelectedFile);

                    Glide.With(context).Load("file://" + _data[position].SelectedFile).Apply(new RequestOptions().Override(250, 250).CenterCrop().Error(Resource.Drawable.ImageLoader).Placeholder(Resource.Drawable.ImageLoader).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Listener(new ErrorListener()).Into(holder.ImgQueue);
                }
                else
                {
                    Glide.With(context).Load(Resource.Drawable.Picture_Error).Apply(new RequestOptions().Override(150, 150).CenterCrop().Error(Resource.Drawable.Picture_Error).Placeholder(Resource.Drawable.Picture_Error).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Listener(new ErrorListener()).Into(holder.ImgQueue);
                }

           

                // Height comes from the last layout pass, so a date view that has not yet been
                // laid out gives a padding of 0.
                holder.ImgSelected.SetPadding(0,holder.TxtCreationDate.Height,0,0);
                Typeface tf = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.TxtCreationDate.SetTypeface(tf, TypefaceStyle.Normal);
            }

            catch (Exception error)
            {

            }
        }

        /// <summary>
        /// Inflates from the parent's context. Any exception is swallowed and null is returned
        /// instead of a holder.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.quetimefirstgridselect, parent, false);
                return new ImageWithGridViewHolder(view, callback);
            }
            catch (Exception error)
            {
                return null;
            }
        }

        /// <summary>
        /// On deselect, the count drops only if the index was selected and its LstSelectedImages
        /// entry has a file. On select, the index is added only if it is not already selected, the
        /// count is under the cap and the entry has a file. For example, with a cap of 10 and a
        /// count of 9, one more is added, reaching 10, and the next is refused.
        /// </summary>
        public void setSelected(int index, bool selected)
        {
            try
            {
                if (!selected)
                {
                    if (selectedIndices.Remove(index))
                    {
                        var data = FragmentImages.instance.LstSelectedImages.ElementAt(index);
                        if (!String.IsNullOrEmpty(data.SelectedFile))
                        {
                            selectedImageCount--;
                        }
                    }
                }
                else if (!selectedIndices.Contains(index) && selectedImageCount < clsGeneralOperation.maxNoofSelection)
                {
                    var data = FragmentImages.instance.LstSelectedImages.ElementAt(index);
                    if (!String.IsNullOrEmpty(data.SelectedFile))
                    {
                        selectedIndices.Add(index);
                        selectedImageCount++;
                    }
                }
                NotifyItemChanged(index);
            }
            catch (Exception error)
            {
            }
        }
        /// <summary>
        /// Toggles the selection. When the cap is reached and the index is not selected, control
        /// falls to the else branch, where Remove returns false and nothing changes. The cell is
        /// redrawn either way.
        /// </summary>
        public void setSelected(int index)
        {
            try
            {
                if (!selectedIndices.Contains(index) && selectedImageCount < clsGeneralOperation.maxNoofSelection)
                {
                    var data = FragmentImages.instance.LstSelectedImages.ElementAt(index);
                    if (!String.IsNullOrEmpty(data.SelectedFile))
                    {
                        selectedIndices.Add(index);
                        selectedImageCount++;
                    }
                }
                else
                {
                    if (selectedIndices.Remove(index))
                    {
                        var data = FragmentImages.instance.LstSelectedImages.ElementAt(index);
                        if (!String.IsNullOrEmpty(data.SelectedFile))
                        {
                            selectedImageCount--;
                        }
                    }
                }

                NotifyItemChanged(index);
            }
            catch (Exception error)
            {

            }
        }

        /// <summary>
        /// Every position can be selected, including header and fileless cells; fileless ones are
        /// still filtered out by the file check in the selection methods.
        /// </summary>
        public bool isIndexSelectable(int index)
        {
            return true;
        }

        /// <summary>
        /// Returns the same value as ItemCount.
        /// </summary>
        public int getItemCount()
        {
            return _data.Count;
        }

        /// <summary>
        /// Deselection always succeeds and re-arms the toast. Selection needs a count below the cap
        /// and an entry with a file. When the count equals the cap exactly, the toast shows once.
        /// </summary>
        public void toggleSelected(int index, bool isFromRangeSelection = false)
        {
            try
            {
                if (selectedIndices.Contains(index))
                {
                    if (selectedIndices.Remove(index))
                    {
                        var data = FragmentImages.instance.LstSelectedImages.ElementAt(index);
                        if (!String.IsNullOrEmpty(data.SelectedFile))
                        {
                            selectedImageCount--;
                        }
                        ifToastShown = false;
                    }


                }
                else if (selectedImageCount < clsGeneralOperation.maxNoofSelection)
                {
                    var data = FragmentImages.instance.LstSelectedImages.ElementAt(index);
                    if (!String.IsNullOrEmpty(data.SelectedFile))
                    {
                        selectedIndices.Add(index);
                        selectedImageCount++;
                    }

                }
                else if (selectedImageCount == clsGeneralOperation.maxNoofSelection
                    && ifToastShown == false)
                {
                    ifToastShown = true;
                    Android.Widget.Toast.MakeText(context, clsGeneralOperation.MaximumSelectionLimitText, ToastLength.Short).Show();
                }

                NotifyItemChanged(index);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy. Changes made through it do not update
        /// selectedImageCount.
        /// </summary>
        public List<int> getSelectedIndices()
        {
            return selectedIndices;
        }

        /// <summary>
        /// Empties the existing list in place, so the same instance is kept and PropertyChanged is
        /// not raised. It does not redraw any cells, so visible check marks keep their Selected
        /// state until those cells are bound again.
        /// </summary>
        public async void RemoveSelectedIndices()
        {
            selectedIndices.RemoveRange(0, selectedIndices.Count);
            selectedImageCount = 0;
            ifToastShown = false;
        }

        #region ImageWithGridViewHolder
        /// <summary>
        /// Holds one cell's date label, check mark and image. It sends taps on the image to the
        /// IListener: OnClick in edit mode and ShowImage otherwise.
        /// </summary>
        public class ImageWithGridViewHolder : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
        {
            private IListener callback;
            public TextView TxtCreationDate { get; set; }
            public ImageView ImgSelected { get; set; }
            public ImageView ImgQueue { get; set; }

            public ImageWithGridViewHolder(View view, IListener callback) : base(view)
            {
                TxtCreationDate = view.FindViewById<TextView>(Resource.Id.ImageDate);
                ImgQueue = (ImageView)view.FindViewById(Resource.Id.ImgThread);
                ImgSelected = (ImageView)view.FindViewById(Resource.Id.imgSelected);
                this.callback = callback;
                ImgQueue.SetOnClickListener(this);
                ImgQueue.SetOnLongClickListener(this);
            }

            /// <summary>
            /// The adapter position is read at tap time, so it reflects inserts or removals made
            /// since the cell was bound.
            /// </summary>
            public void OnClick(View v)
            {
                if (FragmentImages.instance.isEditClicked)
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
            /// Returns true even outside edit mode, so the long press is consumed and no click
            /// follows it.
            /// </summary>
            public bool OnLongClick(View v)
            {
                if (FragmentImages.instance.isEditClicked)
                {
                    if (callback != null)
                    {
                        callback.OnLongClick(AdapterPosition);
                    }
                }
                return true;
            }

        }
        #endregion

        /// <summary>
        /// Returning false from both callbacks lets Glide go on to set the error drawable or the
        /// loaded image on the target itself.
        /// </summary>
        private class ErrorListener : Java.Lang.Object, IRequestListener
        {
            public bool OnLoadFailed(Com.Bumptech.Glide.Load.Engine.GlideException p0, Java.Lang.Object p1, Com.Bumptech.Glide.Request.Target.ITarget p2, bool p3)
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
