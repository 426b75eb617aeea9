/*
 * Binds a list of ImagesFromMemory entries to a RecyclerView grid of note tiles, showing a date
 * header text above the tiles of each group and supporting drag multi-selection. The data list is
 * filled by the second constructor or by AddAll. OnCreateViewHolder inflates a tile and hands it
 * the shared IListener. OnBindViewHolder then sets the tile's selection marker, header text, file
 * name and Glide-loaded tile image. Taps on a tile go to the listener, and
 * FragmentNotes.instance.isEditClicked decides which listener call is made. toggleSelected and
 * setSelected keep selectedIndices and a capped count of selected file-bearing entries, and each
 * change rebinds the touched tile through NotifyItemChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Support.V7.Widget;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using SQLite;
using static Android.Views.View;
using static Com.Bumptech.Glide.Request.Target.ViewTarget;

namespace SecureCalcAndroid.Adapters
{
    /// <summary>
    /// Implements IDragSelectAdapter, so a drag-select helper can drive selection through
    /// isIndexSelectable, getItemCount and setSelected.
    /// </summary>
    class NotesWithGridAdapter : RecyclerView.Adapter, IDragSelectAdapter
    {
        Context context;
        private readonly LayoutInflater _inflater;
        private readonly List<ImagesFromMemory> _data;
        /// <summary>
        /// Caches the tile's child views once per inflated layout. It wires tap and long-press only
        /// on ImgBackground, so taps elsewhere on the tile reach no listener.
        /// </summary>
        public class NotesWithGridViewHolder : RecyclerView.ViewHolder, IOnClickListener, IOnLongClickListener
        {
            IListener callback;
            public TextView txtCreationDate { get; set; }
            public ImageView ImgSelected { get; set; }
            public ImageView ImgBackground { get; set; }
            public TextView TxtQueue { get; set; }
            public NotesWithGridViewHolder(View view, IListener callback) : base(view)
            {
                txtCreationDate = view.FindViewById<TextView>(Resource.Id.txtCreationDate);
                ImgBackground = view.FindViewById(Resource.Id.ImgBackground) as ImageView;
                TxtQueue = view.FindViewById(Resource.Id.txtQueueName) as TextView;
                ImgSelected = view.FindViewById(Resource.Id.ImgSelected) as ImageView;
                this.callback = callback;
                ImgBackground.SetOnClickListener(this);
                ImgBackground.SetOnLongClickListener(this);
            }

            /// <summary>
            /// In edit mode a tap becomes a selection callback; otherwise it asks the listener to
            /// show the item. Both pass AdapterPosition, the holder's current position in the
            /// adapter.
            /// </summary>
            public void OnClick(View v)
            {
                if (FragmentNotes.instance.isEditClicked)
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
            /// Returns true in every case, so the long press counts as handled even outside edit
            /// mode, where nothing is forwarded.
            /// </summary>
            public bool OnLongClick(View v)
            {
                if (FragmentNotes.instance.isEditClicked)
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
        /// Only sets up the inflater and an empty list; selectedIndices and callback are assigned
        /// only by the other constructor.
        /// </summary>
        public NotesWithGridAdapter(Context context)
        {
            this.context = context;
            _data = new List<ImagesFromMemory>();
            _inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
        }
        /// <summary>
        /// Overwritten from the bound item at the start of each OnBindViewHolder call, so within
        /// one bind it holds the position of that item's header tile.
        /// </summary>
        int lastHeaderItemPosition;
        public List<int> selectedIndices;
        IListener callback;
        /// <summary>
        /// Copies imageList into a new list, so later changes to the caller's list don't reach the
        /// grid until AddAll is called.
        /// </summary>
        public NotesWithGridAdapter(Context ctx, IListener callback, List<ImagesFromMemory> imageList)
        {
            context = ctx;
            selectedIndices = new List<int>();
            this.callback = callback;
            _data = new List<ImagesFromMemory>();
            _data.AddRange(imageList);
        }
        public override int ItemCount
        {
            get { return _data.Count; }
        }
        /// <summary>
        /// Replaces the whole data set and redraws every tile. An exception while copying is
        /// swallowed and the refresh still runs, so the grid shows whatever the list holds at that
        /// point.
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
        /// addFor is the column count (4, or 5 when isNexus9) and checkFor is the last column
        /// index. With 4 columns, positions 0, 3, 4, 7 and 8 are edge columns. An edge item with a
        /// HeaderDate shows it in black, left-aligned in column 0 and right-aligned in the last
        /// column.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder1, int position)
        {
            try
            {
                var holder = holder1 as NotesWithGridViewHolder;
                // The tick marker appears only for entries with a file while edit mode is on; its
                // Selected flag mirrors membership in selectedIndices.
                holder.ImgSelected.Visibility = !string.IsNullOrEmpty(_data[position].SelectedFile) && FragmentNotes.instance.isEditClicked ? ViewStates.Visible : ViewStates.Gone;
                if (selectedIndices.Contains(position))
                {
                    holder.ImgSelected.Selected = true;
                }
                else
                {
                    holder.ImgSelected.Selected = false;
                }
                lastHeaderItemPosition = _data[position].HeaderItemPosition;
                int addFor=4, checkFor=3;
                if (HomePageActivity.isNexus9)
                {
                    addFor = 5;
                    checkFor = 4;
                }
                if (position % addFor == 0 || position % addFor == checkFor)
                {
                    // For tiles without their own header, the text view is kept visible but
                    // transparent when the tile lies 1 to 3 places (1 to 4 on Nexus 9) after its
                    // header tile, so the row keeps the header's height. With the header at 4,
                    // tile 6 gives 4 - 6 = -2 and keeps the blank space; tile 8 gives -4 and
                    // collapses on phones.
                    if (_data[position].HeaderDate == string.Empty || _data[position].HeaderDate == null)
                    {
                        if (HomePageActivity.isNexus9)
                        {
                            if (lastHeaderItemPosition - position == -1 || lastHeaderItemPosition - position == -2 || lastHeaderItemPosition - position == -3 || lastHeaderItemPosition - position == -4)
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
                            /*
                             * Item Position 0 | 1 |  2 | 3 | 4
                             * Header Position | 0 |  0 | 0 | 4
                             * 
                             * 0 - [0 - 0] 
                             * 1 - [1 - 0]
                             * 2 - [2 - 0]
                             * 3 - [3 - 0]
                             * */
                            if (lastHeaderItemPosition - position == -1 || lastHeaderItemPosition - position == -2 || lastHeaderItemPosition - position == -3)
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
                        if (position % addFor == 0)
                        {
                            // The next assignment overwrites this value with the item's own
                            // HeaderItemPosition.
                            lastHeaderItemPosition = position;
                        }
                        lastHeaderItemPosition = _data[position].HeaderItemPosition;
                        holder.txtCreationDate.Visibility = ViewStates.Visible;
                        holder.txtCreationDate.Text = _data[position].HeaderDate;
                        holder.txtCreationDate.SetTextColor(Color.Black);
                    }
                    
                    if (position % addFor == checkFor)
                    {
                        // Right-aligned headers take the top padding as right padding and set left
                        // padding to zero.
                        holder.txtCreationDate.Gravity = GravityFlags.Right;
                        int pad = holder.txtCreationDate.PaddingTop;
                        holder.txtCreationDate.SetPadding(0, pad, pad, pad);
                    }
                    else
                    {
                        holder.txtCreationDate.Gravity = GravityFlags.Left;
                    }
                }
                else
                {
                    // Middle-column tiles follow the same rule as header-less edge tiles: blank
                    // space when within the header's range, otherwise collapsed.
                    if (HomePageActivity.isNexus9)
                    {
                        if (lastHeaderItemPosition - position == -1 || lastHeaderItemPosition - position == -2 || lastHeaderItemPosition - position == -3 || lastHeaderItemPosition - position == -4)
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
                        /*
                         * Item Position 0 | 1 |  2 | 3 | 4
                         * Header Position | 0 |  0 | 0 | 4
                         * 
                         * 0 - [0 - 0] 
                         * 1 - [1 - 0]
                         * 2 - [2 - 0]
                         * 3 - [3 - 0]
                         * */
                        if (lastHeaderItemPosition - position == -1 || lastHeaderItemPosition - position == -2 || lastHeaderItemPosition - position == -3)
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

                // While search is open, all header space is removed, whatever the steps above
                // decided.
                if (FragmentNotes.isSearchOpened)
                {
                    holder.txtCreationDate.Visibility = ViewStates.Gone;
                }
                if (!string.IsNullOrEmpty(_data[position].SelectedFile))
                {
                    string processedFileName = System.IO.Path.GetFileName(_data[position].SelectedFile);
                    // Each tab, newline or carriage return becomes one space, so "a\r\nb" becomes
                    // "a  b" with two spaces.
                    holder.TxtQueue.Text = Regex.Replace(processedFileName, @"\t|\n|\r"," ");
                
                    // Entries with a file get the note tile drawable, resized to 150x150 and
                    // center-cropped; entries without a file get the empty tile and no file name.
                    Glide.With(context)
                      .Load(Resource.Drawable.grd_new_note)
                        .Apply(new RequestOptions().Override(150, 150).
                        CenterCrop().Placeholder(Resource.Drawable.grd_new_note).
                        InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic))
                         .Into(holder.ImgBackground);
                }
                else
                {
                    holder.TxtQueue.Text=string.Empty;
                    Glide.With(context)
                    .Load(Resource.Drawable.grd_new_note_empty)
                    .Apply(new RequestOptions().Override(150, 150).
                        Placeholder(Resource.Drawable.grd_new_note_empty).
                        InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic))
                         .Into(holder.ImgBackground);
                }
                            
                // The font is read from assets on every bind. Any exception in this method is
                // swallowed, and the tile then stays only partly bound.
                Typeface vFont = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.txtCreationDate.SetTypeface(vFont, TypefaceStyle.Normal);
                holder.TxtQueue.SetTypeface(vFont, TypefaceStyle.Normal);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// On inflation failure this returns null instead of a holder.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.NotesWithGridLayout, parent, false);
                return new NotesWithGridViewHolder(view, callback);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Adds index without making a duplicate, or removes it. List&lt;int&gt;.Remove removes the
        /// value index, not the element at that position. selectedImageCount is not touched here,
        /// so the selection cap in toggleSelected does not see these changes.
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
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Every position may be selected by dragging.
        /// </summary>
        public bool isIndexSelectable(int index)
        {
            return true;
        }
        /// <summary>
        /// Same value as ItemCount, exposed under the name IDragSelectAdapter uses.
        /// </summary>
        public int getItemCount()
        {
            return _data.Count;
        }
        /// <summary>
        /// selectedImageCount counts selected entries that have a file. ifToastShown keeps the
        /// limit message to one showing until a deselect or RemoveSelectedIndices clears it.
        /// </summary>
        int selectedImageCount;
        bool ifToastShown;
        /// <summary>
        /// Reads file names from FragmentNotes.instance.LstSelectedNotes at the same index, so that
        /// list must be in the same order as _data. An entry with an empty file name is never
        /// added. If maxNoofSelection is 10, the tenth pick brings the count to 10; the eleventh
        /// shows the toast, and further picks do nothing until a deselect.
        /// </summary>
        public void toggleSelected(int index, bool isFromRangeSelection = false)
        {
            try
            {
                if (selectedIndices.Contains(index))
                {
                    if (selectedIndices.Remove(index))
                    {
                        var file = FragmentNotes.instance.LstSelectedNotes.ElementAt(index).SelectedFile;
                        if (!string.IsNullOrEmpty(file))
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
                        var file = FragmentNotes.instance.LstSelectedNotes.ElementAt(index).SelectedFile;
                        if (!string.IsNullOrEmpty(file))
                        {
                            selectedIndices.Add(index);
                            selectedImageCount++;
                        }
                    }
                    else
                    {
                        // Past the cap with the toast already shown, the tap is ignored silently.
                        if (selectedImageCount == clsGeneralOperation.maxNoofSelection && !ifToastShown)
                        {
                            ifToastShown = true;
                            Toast.MakeText(context, clsGeneralOperation.MaximumSelectionLimitText, ToastLength.Short).Show();
                        }
                    }
                }
                // If ElementAt throws, for example because the index is past the end of
                // LstSelectedNotes, this refresh is skipped by the catch.
                NotifyItemChanged(index);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Returns the adapter's own list, not a copy, so a caller that changes it changes the
        /// adapter's selection.
        /// </summary>
        public List<int> getSelectedIndices()
        {
            return selectedIndices;
        }

        private DateTime dummyDate = new DateTime(1970, 1, 1);
        DateTime lastItemDate;

        /// <summary>
        /// Resets the selection state but does not notify the adapter, so tiles keep their selected
        /// look until they are next rebound.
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
    }
    /// <summary>
    /// Holds references to an album tile's views; nothing shown here fills these properties.
    /// </summary>
    class NotesAlbumWithGridViewHolder : Java.Lang.Object
    {
        public TextView txtTitleAlbum { get; set; }
        public ImageView ImgAlbumSelected { get; set; }
        public ImageView ImgAlbum { get; set; }
        public TextView TxtAlbumImageCount { get; set; }

        public TextView txtNotesAlbumTitle { get; set; }
        public TextView txtNotesAlbumContent { get; set; }
        public View viewPurpleDot { get; set; }
        public RelativeLayout relContainer { get; set; }
    }
}
