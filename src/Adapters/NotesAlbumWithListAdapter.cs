/*
 * Binds a RecyclerView list of note albums, one row per AlbumsFromMemory entry, and passes row
 * taps to an IListener. For an album with notes, binding decrypts the album's first note into a
 * temporary .tempOriginal folder, reads it as UTF-8 text, deletes the copy and splits the text
 * into a preview title and body. An empty album shows a placeholder image instead. Edit mode, read
 * from AlbumFragmentNote.instance.isEditClicked on each bind and each tap, swaps each row's icon
 * for a selection checkbox and decides which callback a tap reaches. Selection lives in each
 * item's IsImageAlbumSelected flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Request;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using Path = System.IO.Path;
using Encoding = System.Text.Encoding;
using SecureCalcAndroid;
using Android.Support.V7.Widget;
using System.IO;
using Console = System.Console;


namespace SecureCalcAndroid.Adapters
{
    class NotesAlbumWithListAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        private Context context;
        /// <summary>
        /// The list reference itself never changes; AddAll swaps its contents, and ItemCount and
        /// every bind read it directly.
        /// </summary>
        public readonly List<AlbumsFromMemory> _data;
        private readonly LayoutInflater _inflater;
        /// <summary>
        /// Stays null when the single-argument constructor is used, and then row taps do nothing.
        /// </summary>
        IListener callback;
        public NotesAlbumWithListAdapter(Context context)
        {
            this.context = context;
            _data = new List<AlbumsFromMemory>();
            _inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
        }
        /// <summary>
        /// Copies albumList into a new list, so items the caller adds or removes later are not seen
        /// until AddAll is called.
        /// </summary>
        public NotesAlbumWithListAdapter(Context context, IListener callback, List<AlbumsFromMemory> albumList)
        {
            this.context = context;
            _data = new List<AlbumsFromMemory>();
            _data.AddRange(albumList);
            _inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
            this.callback = callback;
        }
        public override int ItemCount => _data.Count;
        /// <summary>
        /// Every step runs inside one try block whose catch is empty, so any failure leaves the row
        /// partly bound with whatever it showed before.
        /// </summary>
        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder1, int position)
        {
            try
            {
                NotesAlbumWithListViewHolder holder = holder1 as NotesAlbumWithListViewHolder;
                holder.txtTitleAlbum.Text = _data[position].BucketDisplayName;
                string highLightContent = string.Empty;
                // Defaults to now and is replaced by the album folder's last write time only when
                // the album has notes, so empty albums show the current time.
                DateTime dt = DateTime.Now;

                if (_data[position].lstImagesOfBucket.Count == 0)
                {
                    holder.TxtAlbumImageCount.Text = "0 Note";
                    holder.txtNotesAlbumContent.Visibility = ViewStates.Gone;
                    holder.txtNotesAlbumTitle.Visibility = ViewStates.Gone;
                    holder.viewPurpleDot.Visibility = ViewStates.Gone;
                    holder.ImgAlbum.Visibility = ViewStates.Visible;
                    // Loading an empty string gives Glide no real image, so the row shows the
                    // vault_protect_main placeholder.
                    Glide.With(context)
                        .Load(string.Empty)
                                  .Apply(new RequestOptions().Override(100, 100).CenterInside().Placeholder(Resource.Drawable.vault_protect_main).InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic))
                                  .Into(holder.ImgAlbum);
                }
                else
                {
                    holder.txtNotesAlbumContent.Visibility = ViewStates.Visible;
                    holder.txtNotesAlbumTitle.Visibility = ViewStates.Visible;
                    holder.viewPurpleDot.Visibility = ViewStates.Visible;
                    holder.ImgAlbum.Visibility = ViewStates.Gone;
                    holder.TxtAlbumImageCount.Text = _data[position].lstImagesOfBucket.Count + " Notes";
                    string mediaStorageDir = Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.notesRootDirName);
                    string rootPath = Path.Combine(mediaStorageDir, _data.ElementAt(position).BucketDisplayName);
                    int ImageCnt = _data[position].lstImagesOfBucket.Count;
                    // Overwrites the text set above with a singular or plural label: 1 gives "1
                    // Note", 3 gives "3 Notes".
                    holder.TxtAlbumImageCount.Text = ImageCnt < 2 ? ImageCnt + " Note" : ImageCnt + " Notes";

                    // Any failure while decrypting or reading is swallowed, leaving
                    // highLightContent empty so the preview title and body come out blank.
                    try
                    {
                        // Only the first note of the album is previewed.
                        string notesFilePath = _data[position].lstImagesOfBucket[0].SelectedFile;
                        string notesFileDecryptedDirPath = Path.Combine(Path.Combine(rootPath, ".tempOriginal"), Path.GetFileName(notesFilePath));
                        // A leftover copy at rootPath/.tempOriginal/<note file name> is deleted
                        // first, so the existence check after decryptImages only finds a file
                        // written by this call.
                        if (File.Exists(notesFileDecryptedDirPath))
                        {
                            File.Delete(notesFileDecryptedDirPath);
                        }

                        HomePageActivity.instance.ed.decryptImages(notesFilePath, rootPath, ".tempOriginal");
                        if (!string.IsNullOrEmpty(notesFileDecryptedDirPath) && File.Exists(notesFileDecryptedDirPath))
                        {
                            // FileShare.None keeps other opens of the temporary copy out while it
                            // is read, and the copy is deleted straight afterwards.
                            using (var stream = File.Open(notesFileDecryptedDirPath, FileMode.Open, FileAccess.Read, FileShare.None))
                            {
                                stream.Seek(0, SeekOrigin.Begin);
                                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                                highLightContent = reader.ReadToEnd();
                            }
                            File.Delete(notesFileDecryptedDirPath);
                        }
                    }
                    catch (System.Exception ex)
                    {

                    }

                    // The row's date is the album folder's last write time, not the note's.
                    dt = File.GetLastWriteTime(rootPath);

                    string[] highLightTitle = null;
                    string titleNotes = string.Empty;
                    string contentNotes = string.Empty;
                    if (highLightContent.Contains("\n"))//if contains new line starts with \n
                    {
                        int index = highLightContent.IndexOf("\n");
                        // A newline after the first character splits the text there:
                        // "Groceries\nmilk, eggs" gives title "Groceries" and body "milk, eggs".
                        // Only the first newline splits; later ones stay in the body.
                        if (index > 0)//got index of '\nI am'
                        {
                            titleNotes = highLightContent.Substring(0, index);
                            contentNotes = highLightContent.Substring(index + 1, (highLightContent.Length) - (index + 1)); //will return 'I am'
                        }
                        else
                        {
                            // Reached only when the text starts with a newline. All tabs, newlines
                            // and carriage returns are removed and the text is cut by length.
                            // "\nHello world, this is" leaves 20 characters, giving title "Hello
                            // world, th" and body "s is"; the character at index 15 is in neither
                            // part.
                            highLightContent = Regex.Replace(highLightContent, @"\t|\n|\r", "");
                            if (highLightContent.Length <= 15)
                            {
                                titleNotes = highLightContent;
                            }
                            else
                            {
                                titleNotes = highLightContent.Substring(0, 15);
                                contentNotes = highLightContent.Substring(16, (highLightContent.Length) - (16));
                            }
                        }
                    }
                    else
                    {
                        // Text with no newline is cut after 10 characters and index 10 is skipped:
                        // "Shopping list today" gives title "Shopping l" and body "st today".
                        // Empty text gives an empty title.
                        if (highLightContent.Length <= 10)
                        {
                            titleNotes = highLightContent;
                        }
                        else
                        {
                            titleNotes = highLightContent.Substring(0, 10);
                            contentNotes = highLightContent.Substring(11, (highLightContent.Length) - (11));
                        }
                    }
                    // The first element becomes the visible title and the last the body line.
                    highLightTitle = new[] { titleNotes, contentNotes };
                    if (highLightTitle != null && highLightTitle.Count() > 0)
                    {
                        holder.txtNotesAlbumTitle.Text = highLightTitle.FirstOrDefault();
                        holder.txtNotesAlbumContent.Text = highLightTitle.LastOrDefault();
                    }
                }
                if (AlbumFragmentNote.instance.isEditClicked)
                {
                    // The album named "Main Album" gets an Invisible checkbox, so it keeps its
                    // layout space but never shows a box.
                    if (_data[position].BucketDisplayName != "Main Album")
                    {
                        holder.ImgAlbumSelected.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        holder.ImgAlbumSelected.Visibility = (ViewStates)Android.Views.ViewStates.Invisible;

                    }
                    holder.ListItemImageView.Visibility = ViewStates.Gone;
                }
                else
                {
                    holder.ImgAlbumSelected.Visibility = ViewStates.Gone;
                    holder.ListItemImageView.Visibility = ViewStates.Visible;
                }
                // The checkbox image follows the item's IsImageAlbumSelected flag, which
                // ChangeSelection toggles.
                if (holder.ImgAlbumSelected.Visibility == ViewStates.Visible)
                {
                    if (_data[position].IsImageAlbumSelected)
                    {
                        holder.ImgAlbumSelected.SetBackgroundResource(Resource.Drawable.check_purple);
                    }
                    else
                    {
                        holder.ImgAlbumSelected.SetBackgroundResource(Resource.Drawable.uncheck_gray);
                    }
                }
                // Day, short month name and year, then the time on a 12-hour clock with an AM/PM
                // designator.
                holder.TxtAlbumImageDate.Text = dt.ToString("dd MMM, yyyy hh:mm tt");
                // The font is loaded from assets again on every bind.
                var fontRobotoRegular = Typeface.CreateFromAsset(context.Assets, "fonts/roboto_regular.ttf");
                holder.TxtAlbumImageCount.SetTypeface(fontRobotoRegular, TypefaceStyle.Normal);
                holder.txtTitleAlbum.SetTypeface(fontRobotoRegular, TypefaceStyle.Normal);
                holder.TxtAlbumImageDate.SetTypeface(fontRobotoRegular, TypefaceStyle.Normal);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Replaces the whole list and redraws every row. An exception is rethrown, and if AddRange
        /// fails after Clear the list is left empty with no redraw.
        /// </summary>
        public void AddAll(IEnumerable<AlbumsFromMemory> files)
        {
            try
            {
                _data.Clear();
                _data.AddRange(files);
                NotifyDataSetChanged();
            }
            catch (Exception ex)
            {

                throw;
            }
        }
        /// <summary>
        /// Flips the album's IsImageAlbumSelected flag and copies it to the checkbox's Selected
        /// state. v.Tag must hold a NotesAlbumWithListViewHolder, and the check_purple/uncheck_gray
        /// image only changes on the next bind.
        /// </summary>
        public void ChangeSelection(View v, int position)
        {
            _data[position].IsImageAlbumSelected = !_data[position].IsImageAlbumSelected;
            v.Tag.JavaCast<NotesAlbumWithListViewHolder>().ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
        }
        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                // attachToRoot is false because RecyclerView attaches the row itself.
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CustomAlbumListItemNote, parent, false);
                return new NotesAlbumWithListViewHolder(view, callback);
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Each position reports its own view type, so RecyclerView only reuses a holder for the
        /// position it was created for.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }
        /// <summary>
        /// Returns how many leading characters of toMeasure fit within the text view's measured
        /// width. The view is measured with unspecified bounds, then the end index drops one
        /// character at a time until isTooLarge is false. Empty text returns 0, and so does text
        /// with no prefix that fits.
        /// </summary>
        private int countLineBreaks(TextView textView, string toMeasure)
        {
            int widthMeasureSpec;
            int heightMeasureSpec;

            widthMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            heightMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            textView.Measure(widthMeasureSpec, heightMeasureSpec);

            TextPaint paint = textView.Paint;
            int start = 0;
            int end = toMeasure.Length;

            while (start < end)
            {
                // start stays 0, so Substring(start, end) is the first end characters.
                var tooLarge = isTooLarge(textView, toMeasure.Substring(start, end));
                if (tooLarge)
                {
                    end--;
                }
                else
                {
                    return end;
                }
            }
            return end;
        }
        private bool isTooLarge(TextView text, string newText)
        {
            float smallTextSize = text.Paint.MeasureText(newText);
            // Text exactly as wide as the view counts as too large.
            return smallTextSize >= text.MeasuredWidth;

        }
    }

    /// <summary>
    /// Holds one album row's views and forwards taps anywhere on the row to the adapter's
    /// IListener.
    /// </summary>
    class NotesAlbumWithListViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        private TextView _txtTitleAlbum;
        private View view;
        IListener callback;

        public TextView txtTitleAlbum { get; set; }
        public ImageView ImgAlbumSelected { get; set; }
        public ImageView ImgAlbum { get; set; }
        public TextView TxtAlbumImageCount { get; set; }
        public TextView TxtAlbumImageDate { get; set; }
        public TextView txtNotesAlbumTitle { get; set; }
        public TextView txtNotesAlbumContent { get; set; }
        public View viewPurpleDot { get; set; }
        public RelativeLayout relContainer { get; set; }
        public ImageView ListItemImageView { get; set; }
        public NotesAlbumWithListViewHolder(View view, IListener callback) : base(view)
        {

            this.view = view;
            txtTitleAlbum = (TextView)view.FindViewById(Resource.Id.TxtTitleAlbumNote);
            ImgAlbum = (ImageView)view.FindViewById(Resource.Id.ImgAlbumNote);
            ImgAlbumSelected = (ImageView)view.FindViewById(Resource.Id.ImgAlbumSelectNote);
            TxtAlbumImageCount = (TextView)view.FindViewById(Resource.Id.TxtAlbumImageCountNote);
            TxtAlbumImageDate = (TextView)view.FindViewById(Resource.Id.TxtAlbumImageDateNote);
            viewPurpleDot = (View)view.FindViewById(Resource.Id.viewPurpleDot);
            relContainer = view.FindViewById<RelativeLayout>(Resource.Id.relContainer);
            txtNotesAlbumTitle = (TextView)view.FindViewById(Resource.Id.txtNotesAlbumTitle);
            txtNotesAlbumContent = (TextView)view.FindViewById(Resource.Id.txtNotesAlbumContent);
            ListItemImageView = (ImageView)view.FindViewById(Resource.Id.ListItemImageView);
            this.callback = callback;
            view.SetOnClickListener(this);
        }

        /// <summary>
        /// Edit mode is read at tap time. Outside it, the tap calls ShowImage. Inside it, the tap
        /// calls OnRecyclerViewItemClick with the row view. Both receive the holder's current
        /// AdapterPosition.
        /// </summary>
        public void OnClick(View v)
        {
            if (!AlbumFragmentNote.instance.isEditClicked)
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
