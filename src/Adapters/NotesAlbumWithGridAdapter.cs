/*
 * Binds a list of note albums to grid cells. Each cell shows the album name and its note count.
 * For a non-empty album it also previews the first note, which is decrypted to a temporary file,
 * read as UTF-8 and then deleted. The adapter starts empty and shows nothing until AddAll supplies
 * albums. Each album's selection flag is toggled by ChangeSelection and copied into
 * AlbumFragmentNote.instance.tempList during binding, and that fragment's isEditClicked flag
 * decides whether the selection marker is visible.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using SecureCalcAndroid.Classes;
using SecureCalcAndroid.Fragments;
using System;
using System.Collections.Generic;
using System.IO;
using Path = System.IO.Path;
using System.Linq;
using System.Text.RegularExpressions;

using Com.Bumptech.Glide.Request;
namespace SecureCalcAndroid.Adapters
{
    public class NotesAlbumWithGridAdapter : 
    BaseAdapter<AlbumsFromMemory>
    {


        /// <summary>
        /// Used both to inflate cells and as the Glide and asset context.
        /// </summary>
        Context context;
        readonly List<AlbumsFromMemory> _data;
        readonly LayoutInflater _inflater;
        /// <summary>
        /// Overwritten on every GetView call, so it holds the title view of whichever cell was
        /// bound most recently.
        /// </summary>
        TextView txtAlbumTitle;

        public NotesAlbumWithGridAdapter(Context ctx)
        {
            context = ctx;
            _data = new List<AlbumsFromMemory>();
            _inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
        }
        public override int Count
        {
            get { return _data.Count; }
        }

        public override AlbumsFromMemory this[int index]
        {
            get { return _data[index]; }
        }

        /// <summary>
        /// The position doubles as the id, so ids are not stable once AddAll replaces the list.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Replaces the whole list rather than appending to it, then asks the grid to rebind every
        /// visible cell; exceptions are rethrown unchanged.
        /// </summary>
        public void AddAll(IEnumerable<AlbumsFromMemory> files)
        {
            try
            {
                _data.Clear();
                _data.AddRange(files);
                NotifyDataSetChanged();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The view passed in must be a cell created by GetView, because its Tag is cast to the
        /// holder; the flag and the marker's Selected state are flipped together so they stay in
        /// step.
        /// </summary>
        public void ChangeSelection(View v, int position)
        {
            _data[position].IsImageAlbumSelected = !_data[position].IsImageAlbumSelected;
            ((NotesAlbumWithGridViewHolder)v.Tag).ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            NotesAlbumWithGridViewHolder holder = null;
            // A new cell is inflated and its subviews are looked up once and cached in the Tag;
            // recycled cells reuse that holder instead of calling FindViewById again.
            if (convertView == null)
            {
                convertView = _inflater.Inflate(Resource.Layout.customGridLayoutAlbum, parent, false);
                holder = new NotesAlbumWithGridViewHolder
                {
                    txtTitleAlbum = convertView.FindViewById<TextView>(Resource.Id.txtTitleAlbum),
                    txtNotesAlbumTitle = convertView.FindViewById<TextView>(Resource.Id.txtNotesAlbumTitle),
                    txtNotesAlbumContent = convertView.FindViewById<TextView>(Resource.Id.txtNotesAlbumContent),
                    TxtAlbumImageCount = convertView.FindViewById<TextView>(Resource.Id.txtAlbumImageCount),
                    ImgAlbum = convertView.FindViewById<ImageView>(Resource.Id.imgAlbum),
                    ImgAlbumSelected = convertView.FindViewById<ImageView>(Resource.Id.imgAlbumSelected),
                    viewPurpleDot = convertView.FindViewById<View>(Resource.Id.viewPurpleDot),
                    relContainer = convertView.FindViewById<RelativeLayout>(Resource.Id.relContainer)
                };

                if (AlbumFragmentNote.instance.isEditClicked == true)
                {
                    holder.ImgAlbumSelected.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.ImgAlbumSelected.Visibility = ViewStates.Gone;
                }
                holder.ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
                convertView.Tag = holder;
            }
            else
            {
                holder = (NotesAlbumWithGridViewHolder)convertView.Tag;
            }
            try
            {
                holder.txtTitleAlbum.Text = _data[position].BucketDisplayName;
                holder.txtTitleAlbum.TextAlignment = TextAlignment.Gravity;
                // This is set again on every bind, not only when the cell is inflated, because a
                // recycled cell may still show the edit-mode state it had when it was last bound.
                if (AlbumFragmentNote.instance.isEditClicked == true)
                {
                    holder.ImgAlbumSelected.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.ImgAlbumSelected.Visibility = ViewStates.Gone;
                }
                holder.ImgAlbumSelected.Selected = _data[position].IsImageAlbumSelected;
                txtAlbumTitle = holder.txtNotesAlbumTitle;
                string fileContent = string.Empty;

                // An empty album shows only the notes icon. The text preview views are hidden
                // because there is no file to decrypt.
                if (_data[position].lstImagesOfBucket.Count == 0)
                {
                    holder.TxtAlbumImageCount.Text= "0 Note";
                    holder.txtNotesAlbumContent.Visibility = ViewStates.Gone;
                    holder.txtNotesAlbumTitle.Visibility = ViewStates.Gone;
                    holder.viewPurpleDot.Visibility = ViewStates.Gone;
                    holder.ImgAlbum.Visibility = ViewStates.Visible;

                    // An empty string is the only model requested, so the visible image comes from
                    // the notes placeholder, sized to 100 by 100 and centered inside.
                    Glide.With(context).Load(string.Empty).Apply(new RequestOptions()
                                                  .Override(100, 100)
                                                 .CenterInside()
                                                 .Placeholder(Resource.Drawable.notes)
                                                 .InvokeDiskCacheStrategy(DiskCacheStrategy.Automatic)).Into(holder.ImgAlbum);
                }
                else {
                    holder.txtNotesAlbumContent.Visibility = ViewStates.Visible;
                    holder.txtNotesAlbumTitle.Visibility = ViewStates.Visible;
                    holder.viewPurpleDot.Visibility = ViewStates.Visible;
                    holder.ImgAlbum.Visibility = ViewStates.Gone;


                    string rootPath = Path.Combine(HomePageActivity.instance.RootPath, clsGeneralOperation.notesRootDirName);
                    string fileDirectoryPath = Path.Combine(rootPath, _data.ElementAt(position).BucketDisplayName);
                    int count = _data[position].lstImagesOfBucket.Count;
                    // The count is at least 1 in this branch: 1 gives "1 Note" and 3 gives "3
                    // Notes".
                    holder.TxtAlbumImageCount.Text = count < 2 ? count + " Note" : count + " Notes";

                    try
                    {
                        // Only the first note in the album is used for the preview.
                        string selectedFile = _data[position].lstImagesOfBucket[0].SelectedFile;

                        string destinationPath = Path.Combine(Path.Combine(fileDirectoryPath, ".tempOriginal"), System.IO.Path.GetFileName(selectedFile));

                        // Any stale decrypted copy is removed first, so that the File.Exists check
                        // after decryptImages succeeds only when this call has written the file.
                        if (System.IO.File.Exists(destinationPath))
                        {
                            System.IO.File.Delete(destinationPath);
                        }
                        HomePageActivity.instance.ed.decryptImages(selectedFile, fileDirectoryPath, ".tempOriginal");

                        if (!string.IsNullOrEmpty(destinationPath) && System.IO.File.Exists(destinationPath))
                        {
                            // FileShare.None stops other opens of the decrypted file while it is
                            // read, and the file is deleted straight after so the plaintext does
                            // not stay on disk.
                            using (Stream stream =
                          System.IO.File.Open(destinationPath, FileMode.Open, FileAccess.Read, FileShare.None))
                            {
                                stream.Seek(0, SeekOrigin.Begin);
                                StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
                                fileContent = reader.ReadToEnd();
                            }
                            System.IO.File.Delete(destinationPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        clsGeneralOperation.printErrorLog("=========== exception notes album : " + ex.Message, "SecretPhotoVault");

                    }

                    string[] parts = null;
                    string title = string.Empty;
                    string content = string.Empty;
                    // When the note has a newline after its first character, the text is split at
                    // the first newline into a title line and the rest as content. For example,
                    // "Shopping\nmilk" gives the title "Shopping" and the content "milk".
                    if (fileContent.Contains("\n"))
                    {
                        var index = fileContent.IndexOf("\n");
                        if (index > 0)
                        {
                            title = fileContent.Substring(0, index);
                            content = fileContent.Substring(index + 1, fileContent.Length - (index + 1));
                        }
                        else
                        {
                            // A newline at index 0 means there is no usable first line. Tabs,
                            // newlines and carriage returns are stripped out, and the 15-character
                            // rule is applied instead.
                            fileContent = Regex.Replace(fileContent, @"\t|\n|\r", string.Empty);

                            if (fileContent.Length < 15)
                            {
                                title = fileContent;
                            }
                            else
                            {
                                title = fileContent.Substring(0, 15);
                                // The title is the first 15 characters and the content starts at
                                // index 16. A 20-character note gives a 15-character title and 4
                                // characters of content; exactly 15 characters gives empty
                                // content.
                                content = fileContent.Length > 15 ? fileContent.Substring(16, fileContent.Length - 16) : string.Empty;
                            }

                        }

                    }
                    else
                    {


                        // Text without any newline uses the same 15-character split: text shorter
                        // than 15 characters becomes the whole title with no content.
                        if (fileContent.Length < 15)
                        {
                            title = fileContent;
                        }
                        else
                        {
                            title = fileContent.Substring(0, 15);
                            content = fileContent.Length > 15 ? fileContent.Substring(16, fileContent.Length - 16) : string.Empty;
                        }
                    }
                    parts = new string[] { title, content };
                    if (parts != null && parts.Count() > 0)
                    {
                        // The first element is the title and the last is the content.
                        holder.txtNotesAlbumTitle.Text = parts.FirstOrDefault();
                        holder.txtNotesAlbumContent.Text = parts.LastOrDefault();
                    }

                }

                // The selection flag is copied to the same index in the fragment's tempList, so
                // that list must have at least as many entries as this adapter.
                AlbumFragmentNote.instance.tempList[position].IsImageAlbumSelected = _data[position].IsImageAlbumSelected;


               float FontSize=holder.txtTitleAlbum.TextSize;
               // The font is loaded from assets on every bind and applied to the count and the
               // album name only.
               Typeface face = Typeface.CreateFromAsset(context.Assets , "fonts/roboto_regular.ttf");
                holder.TxtAlbumImageCount.SetTypeface(face, Android.Graphics.TypefaceStyle.Normal);
                holder.txtTitleAlbum.SetTypeface(face, Android.Graphics.TypefaceStyle.Normal);

            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("=========== exception notes album : " + ex.Message, "SecretPhotoVault");
            }

            return convertView;
        }

        /// <summary>
        /// Each pass measures the whole, unchanged toMeasure string. The result is therefore the
        /// full length if the text fits the view's measured width, and otherwise end counts down to
        /// 0.
        /// </summary>
        int countLineBreaks(TextView textView, String toMeasure)
        {
            var paint = textView.Paint;
            var start = 0;
            var end = toMeasure.Length;

            while (start < end)
            {
                var tooBig = isTooLarge(textView, toMeasure);
                if (tooBig)
                {
                    end--;
                }
                else
                {
                    break;
                }
            }
            return end;
        }

        bool isTooLarge(TextView text, String newText)
        {

            // The text's pixel width is measured with the view's own Paint. A width equal to
            // MeasuredWidth counts as too large, and before layout MeasuredWidth is 0, so any text
            // counts as too large.
            var newSize = text.Paint.MeasureText(newText);
            return (newSize >= text.MeasuredWidth);
        }

    }
}
