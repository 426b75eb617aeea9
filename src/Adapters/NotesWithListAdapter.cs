/*
 * Binds a RecyclerView list of notes, one row per ImagesFromMemory item, with optional date
 * headers, per-day group headers and a multi-selection mode. Edit mode is read from
 * FragmentNotes.instance.isEditClicked on each bind and each tap. Selection is kept as row indices
 * in selectedIndices and changed through setSelected or toggleSelected, each of which redraws its
 * row. On bind, the selection is copied into the IsImageSelected flag of both _data and
 * FragmentNotes.instance.LstSelectedNotes at the same index. toggleSelected also enforces
 * clsGeneralOperation.maxNoofSelection with a counter and a one-time toast.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using Encoding = System.Text.Encoding;
using Path = System.IO.Path;
using SecureCalcAndroid;
using Android.Support.V7.Widget;
using File = Java.IO.File;

namespace SecureCalcAndroid.Adapters
{
    class NotesWithListAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        Context context;
        private readonly LayoutInflater _inflater;
        public readonly List<ImagesFromMemory> _data;
        /// <summary>
        /// Selected row positions, without duplicates. They are positions, not items, and AddAll
        /// leaves them as they are.
        /// </summary>
        public List<int> selectedIndices;
        /// <summary>
        /// Holds the date of the row being bound; it is always set before it is read, so the
        /// starting value is never used.
        /// </summary>
        DateTime CurrImageDate = new DateTime(1970, 01, 01);
        IListener callback;
        /// <summary>
        /// Position of the most recently bound row that had a HeaderDate, so it depends on the
        /// order rows were bound in, such as scroll direction, not on list order.
        /// </summary>
        int lastHeaderItemPosition;

        /// <summary>
        /// Number of selected items that have a file path. toggleSelected keeps it and
        /// RemoveSelectedIndices resets it; setSelected does not change it.
        /// </summary>
        private int selectedImageCount;
        /// <summary>
        /// Set once the limit toast has appeared, so further taps at the limit stay silent until a
        /// deselection or RemoveSelectedIndices.
        /// </summary>
        private bool ifToastShown;
        public NotesWithListAdapter(Context context)
        {
            this.context = context;
            _data = new List<ImagesFromMemory>();
            _inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            selectedIndices = new List<int>();
        }

        /// <summary>
        /// Copies notesList into a new list, so items the caller adds or removes later are not seen
        /// until AddAll is called.
        /// </summary>
        public NotesWithListAdapter(Context context, IListener callback, List<ImagesFromMemory> notesList)
        {
            this.context = context;
            _data = new List<ImagesFromMemory>();
            _data.AddRange(notesList);
            _inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            selectedIndices = new List<int>();
            this.callback = callback;
        }

        /// <summary>
        /// Ids are row positions, so an item's id changes when rows are inserted or removed before
        /// it.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Flips the note's IsImageSelected flag and copies it to the checkbox's Selected state;
        /// v.Tag must hold a NotesWithListViewHolder.
        /// </summary>
        public void ChangeSelection(View v, int position)
        {
            _data[position].IsImageSelected = !_data[position].IsImageSelected;
            v.Tag.JavaCast<NotesWithListViewHolder>().ImgSelected.Selected = _data[position].IsImageSelected;
        }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder1, int position)
        {
            NotesWithListViewHolder holder = holder1 as NotesWithListViewHolder;

            // Padding scales with screen height: on a 1920 px tall screen, calculateHeight(15) is
            // 1920*15/1136 ≈ 25.35, truncated to 25.
            holder.txtCreationDate.SetPadding(calculateHeight(6), calculateHeight(15), 0, calculateHeight(6));
            if (FragmentNotes.instance.isEditClicked)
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
                // Copies selectedIndices into the flags on both lists.
                // FragmentNotes.instance.LstSelectedNotes must have an entry at this position
                // because it is indexed the same way as _data.
                if (selectedIndices.Contains(position))
                {
                    _data[position].IsImageSelected = true;
                    FragmentNotes.instance.LstSelectedNotes[position].IsImageSelected = true;
                    holder.ImgSelected.SetBackgroundResource(Resource.Drawable.check_purple);
                }
                else
                {
                    _data[position].IsImageSelected = false;
                    FragmentNotes.instance.LstSelectedNotes[position].IsImageSelected = false;
                    holder.ImgSelected.SetBackgroundResource(Resource.Drawable.uncheck_gray);
                }
            }
            // A row without a HeaderDate is made Invisible if it lies one to three positions after
            // the last header row, keeping its space, and Gone otherwise. With a header at 4, rows
            // 5, 6 and 7 are Invisible and row 8 is Gone.
            if (_data[position].HeaderDate == string.Empty || _data[position].HeaderDate == null)
            {
                // To hide the date header
                if (lastHeaderItemPosition - position == -1 || lastHeaderItemPosition - position == -2 || lastHeaderItemPosition - position == -3)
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
                // To show the date header
                lastHeaderItemPosition = position;
                holder.txtCreationDate.Visibility = ViewStates.Visible;
                holder.txtCreationDate.Text = _data[position].HeaderDate;
            }

            CurrImageDate = _data[position].ImageDate;
            // A group header with date and count opens each run of rows whose calendar date
            // differs from the previous row's; row 0 always opens one.
            if (position == 0)
            {
                holder.lnGroup.Visibility = ViewStates.Visible;
                holder.txtGroupDate.Text = _data[position].ImageDate.ToString("dd MMM, yyyy");
                // The count is the size of the calendar-day group whose first item in _data has
                // exactly this row's ImageDate, time included. If another item of that day comes
                // first in _data with a different time, no group matches and FirstOrDefault gives
                // 0.
                int count = _data.GroupBy(a => a.ImageDate.Date).Where(a => a.FirstOrDefault().ImageDate == CurrImageDate).Select(a => a.Count()).FirstOrDefault();
                holder.txtGroupCount.Text = count.ToString();
            }
            else
            {
                DateTime prevImageDate = _data[position - 1].ImageDate;
                if (CurrImageDate.Date != prevImageDate.Date)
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
            // Icon and font failures are swallowed; the rest of the row is already bound by then.
            try
            {
                // A row with a file shows its name, with tabs and line breaks turned into spaces,
                // under the notes_vault icon. A row without one shows the create_note icon and
                // leaves txtNotesInitials unchanged.
                if (!string.IsNullOrEmpty(_data[position].SelectedFile))
                {
                    string fileName = Path.GetFileName(_data[position].SelectedFile);
                    holder.txtNotesInitials.Text = Regex.Replace(fileName, @"\t|\n|\r", " ");
                    Glide.With(context)
                       .Load(Resource.Drawable.notes_vault)
                       .Apply(new RequestOptions().Override(150, 150).CenterInside().Placeholder(Resource.Drawable.notes_vault).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgQueue);
                }
                else
                {
                    Glide.With(context)
                                          .Load(Resource.Drawable.create_note)
                                          .Apply(new RequestOptions().Override(150, 150).Placeholder(Resource.Drawable.create_note).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic))
                                          .Into(holder.ImgQueue);
                }
                var fontRobotoRegular = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.txtNotesInitials.SetTypeface(fontRobotoRegular, TypefaceStyle.Normal);
                holder.txtGroupDate.SetTypeface(fontRobotoRegular, TypefaceStyle.Normal);
                holder.txtGroupCount.SetTypeface(fontRobotoRegular, TypefaceStyle.Normal);
                holder.txtCreationDate.SetTypeface(fontRobotoRegular, TypefaceStyle.Normal);
            }
            catch (Exception ex)
            {

            }
        }

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                var view = Android.Views.LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CustomNoteListItem, parent, false);
                return new NotesWithListViewHolder(view, callback);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds or removes index explicitly, without duplicates, and redraws the row. It ignores
        /// selectedImageCount and the selection limit.
        /// </summary>
        public void setSelected(int index, bool selected)
        {
            try
            {
                if (selected == false)
                {
                    selectedIndices.Remove(index);
                }
                else if (selectedIndices.Contains(index) == false)
                {
                    selectedIndices.Add(index);
                }
                NotifyItemChanged(index);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Toggles index in selectedIndices with no limit check and no counter update, then redraws
        /// the row.
        /// </summary>
        public void setSelected(int index)
        {
            try
            {
                if (selectedIndices.Contains(index) == false)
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
        /// Selection path that enforces clsGeneralOperation.maxNoofSelection. Removing a present
        /// index lowers the counter only if the note at that index in
        /// FragmentNotes.instance.LstSelectedNotes has a file path. Adding needs the counter below
        /// the limit and a non-empty path, so entries without a file are never added here. With a
        /// limit of 3 and 3 selected, tapping a fourth row shows the toast once and later taps do
        /// nothing; deselecting one allows both adding and the toast again.
        /// </summary>
        public void toggleSelected(int index)
        {
            try
            {
                if (selectedIndices.Contains(index))
                {
                    if (selectedIndices.Remove(index))
                    {
                        string _imagePath = FragmentNotes.instance.LstSelectedNotes.ElementAt(index).SelectedFile;
                        if (!string.IsNullOrEmpty(_imagePath))
                        {
                            selectedImageCount--;
                        }
                        ifToastShown = false;
                    }
                }
                else
                {
                    if (selectedImageCount < clsGeneralOperation.maxNoofSelection)
                    {
                        string _imagePath = FragmentNotes.instance.LstSelectedNotes.ElementAt(index).SelectedFile;
                        if (!string.IsNullOrEmpty(_imagePath))
                        {
                            selectedIndices.Add(index);
                            selectedImageCount++;
                        }
                    }
                    else
                    {
                        // The toast appears only when the counter equals the limit, and only once
                        // until ifToastShown is cleared.
                        if (selectedImageCount == clsGeneralOperation.maxNoofSelection)
                        {
                            if (ifToastShown == false)
                            {
                                ifToastShown = true;
                                Toast.MakeText(context, clsGeneralOperation.MaximumSelectionLimitText, ToastLength.Short).Show();
                            }
                        }
                    }
                }

                // The row is redrawn even when the tap changed nothing.
                NotifyItemChanged(index);
            }
            catch (Exception ex)
            {

            }
        }



        /// <summary>
        /// Scales a size given for a 1136-pixel-tall reference screen to the device's pixel height,
        /// truncating toward zero.
        /// </summary>
        private Int32 calculateHeight(Double size)
        {
            Double height = 0;
            height = (Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels * size) / 1136;
            return (Int32)height;
        }

        public override int ItemCount => _data.Count;

        /// <summary>
        /// Each position reports its own view type, so a holder is only reused at the position it
        /// was created for.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }
        /// <summary>
        /// Replaces all items. A failure while copying is swallowed, and the list is redrawn either
        /// way.
        /// </summary>
        public void AddAll(IEnumerable<ImagesFromMemory> files)
        {
            try
            {
                _data.Clear();
                _data.AddRange(files);
            }
            catch (Exception ex)
            {

            }
            NotifyDataSetChanged();
        }
        /// <summary>
        /// Returns the adapter's own list, not a copy, so caller changes alter the selection
        /// directly.
        /// </summary>
        public List<int> getSelectedIndices()
        {
            return selectedIndices;
        }

        /// <summary>
        /// Clears all selection bookkeeping without a change notification, so on-screen checkboxes
        /// update only when rows are rebound.
        /// </summary>
        public void RemoveSelectedIndices()
        {
            selectedIndices.RemoveRange(0, selectedIndices.Count);
            selectedImageCount = 0;
            ifToastShown = false;
        }

        /// <summary>
        /// Holds one note row's views. Only the lnMainLayout area reacts to taps, which go to the
        /// IListener.
        /// </summary>
        public class NotesWithListViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            View view;
            IListener callback;
            public TextView txtCreationDate { get; set; }
            public ImageView ImgSelected { get; set; }
            public TextView txtNotesName { get; set; }
            public TextView txtNotesInitials { get; set; }
            public ImageView ImgQueue { get; set; }

            public TextView txtGroupDate { get; set; }

            public TextView txtGroupCount { get; set; }

            public RelativeLayout lnGroup { get; set; }

            public ImageView ImgItemArrow { get; set; }

            public LinearLayout linearLayout { get; set; }

            public NotesWithListViewHolder(View view, IListener callback) : base(view)
            {
                this.view = view;
                txtNotesInitials = (TextView)view.FindViewById(Resource.Id.txtNotesInitials);
                txtCreationDate = (TextView)view.FindViewById(Resource.Id.txtCreationDate);
                ImgQueue = (ImageView)view.FindViewById(Resource.Id.ListItemImageView);
                ImgSelected = (ImageView)view.FindViewById(Resource.Id.ImgAlbumSelectNote);
                txtGroupDate = (TextView)view.FindViewById(Resource.Id.TxtGroupName);
                txtGroupCount = (TextView)view.FindViewById(Resource.Id.TxtGroupCount);
                lnGroup = (RelativeLayout)view.FindViewById(Resource.Id.LnGroup);
                ImgItemArrow = (ImageView)view.FindViewById(Resource.Id.ImgItemArrow);
                linearLayout = (LinearLayout)view.FindViewById(Resource.Id.lnMainLayout);
                this.callback = callback;
                linearLayout.SetOnClickListener(this);
            }

            /// <summary>
            /// Edit mode is read at tap time: outside it the tap calls ShowImage, inside it
            /// OnRecyclerViewItemClick with the row view, each with the holder's current
            /// AdapterPosition.
            /// </summary>
            public void OnClick(View v)
            {
                if (!FragmentNotes.instance.isEditClicked)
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
}
