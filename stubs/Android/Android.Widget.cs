// Stand-in of Android.Widget (Mono.Android): text views that keep text and raise text events,
// compound buttons, images that keep what they show, layouts, adapter views that ask their adapter
// for every item, toasts printed by the device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using StandIn;

namespace Android.Widget
{
    /// <summary>
    /// Stands in for Android widgets that keep their state in fields. Setting Text raises the
    /// before, changed and after events and calls the watchers in between. A compound button raises
    /// its change only when the value differs. When an adapter's data changes, its AdapterView
    /// posts one Populate, and reading Items runs it early; Populate asks the adapter for a view at
    /// each position and reparents each view. A device click on an item goes to the item handlers
    /// first and falls back to the item view's own click.
    /// </summary>
    public enum ToastLength { Short = 0, Long = 1 }
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }
    public enum StretchMode { NoStretch = 0, StretchSpacing = 1, StretchColumnWidth = 2 }

    public partial class Toast : Java.Lang.Object
    {
        public string Text { get; private set; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { Text = text, Duration = duration };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast { Text = context.GetString(resId), Duration = duration };
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => new Toast { Text = text?.ToString(), Duration = duration };
        public void SetGravity(GravityFlags g, int x, int y) { }
        /// <summary>
        /// Show prints the text through Host.Print instead of drawing it, and SetGravity and Cancel
        /// do nothing.
        /// </summary>
        public void Show() => Host.Print("TOAST: " + Text);
        public void Cancel() { }
    }

    public partial class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public virtual string Text
        {
            get => text;
            set
            {
                string old = text;
                value = value ?? "";
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(new Java.Lang.String(old), 0, old.Length, value.Length));
                text = value;
                foreach (var w in watchers.ToList()) w.OnTextChanged(new Java.Lang.String(value), 0, old.Length, value.Length);
                TextChanged?.Invoke(this, new TextChangedEventArgs(new Java.Lang.String(value), 0, old.Length, value.Length));
                var editable = new Editable(value);
                foreach (var w in watchers.ToList()) w.AfterTextChanged(editable);
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            }
        }
        public void Append(string t) => Text = Text + t;
        public string Hint { get; set; }
        public void SetHint(int resId) => Hint = Context.GetString(resId);
        public float TextSize { get; set; } = 14;
        /// <summary>
        /// The unit is ignored and TextSize keeps the number as given, unlike Android, where
        /// TextSize reports pixels converted by the unit.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
        public GravityFlags Gravity { get; set; }
        public Typeface Typeface { get; set; }
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;
        public void SetTypeface(Typeface tf) => Typeface = tf;
        /// <summary>
        /// The colour setters ignore their argument, while Android stores the colour and draws the
        /// text with it.
        /// </summary>
        public void SetTextColor(Color color) { }
        public void SetTextColor(Android.Content.Res.ColorStateList colors) { }
        public void SetHintTextColor(Color color) { }
        public TextPaint Paint { get; } = new TextPaint();
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public partial class EditorActionEventArgs : EventArgs
        {
            public bool Handled { get; set; }
            public KeyEvent Event => null;
        }
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        /// <summary>
        /// No range check is made, unlike Android, which throws IndexOutOfBoundsException for an
        /// index outside the text.
        /// </summary>
        public void SetSelection(int index) { SelectionStart = index; }
        public int SelectionStart { get; private set; }
    }

    public partial class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }

    public partial class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                checkedListener?.OnCheckedChanged(this, value);
            }
        }
        public void Toggle() => Checked = !Checked;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        IOnCheckedChangeListener checkedListener;
        public void SetOnCheckedChangeListener(IOnCheckedChangeListener l) => checkedListener = l;
        public override bool PerformClick() { if (!Enabled) return false; Toggle(); base.PerformClick(); return true; }
        public partial class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
        public interface IOnCheckedChangeListener { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }
    }

    public partial class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public partial class RadioButton : CompoundButton
    {
        /// <summary>
        /// Toggle is inherited, so a click unchecks a checked radio button here, while on Android a
        /// click leaves a checked radio button checked.
        /// </summary>
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public partial class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public partial class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        /// <summary>What the image shows, as the device prints it: a drawable name, a file or a bitmap size.</summary>
        public string Shows { get; set; }
        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }
        public void SetImageResource(int resId) { Shows = "@" + (Res.NameOrNull("Drawable", resId) ?? Res.NameOrNull("Mipmap", resId) ?? resId.ToString()); Drawable = new Android.Graphics.Drawables.Drawable(); }
        public void SetImageBitmap(Bitmap bitmap) { Shows = bitmap == null ? null : "bitmap " + bitmap.Width + "x" + bitmap.Height; Drawable = bitmap == null ? null : new Android.Graphics.Drawables.BitmapDrawable(bitmap); }
        public void SetImageURI(Android.Net.Uri uri) { Shows = uri?.ToString(); }
        public void SetColorFilter(Color c) { }
        public void SetColorFilter(Color c, PorterDuff.Mode m) { }
    }

    public partial class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected FrameLayout(IntPtr r, Android.Runtime.JniHandleOwnership t) : base(r, t) { }
        /// <summary>
        /// With null params a child gets width -1 and height -2 here, unlike Android's FrameLayout
        /// default, which matches the parent both ways.
        /// </summary>
        internal override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p?.Width ?? -1, p?.Height ?? -2);
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(int w, int h, GravityFlags g) : base(w, h) { Gravity = g; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public partial class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public Orientation Orientation { get; set; }
        internal override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p?.Width ?? -1, p?.Height ?? -2);
        public void SetGravity(GravityFlags g) { }
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(int w, int h, float weight) : base(w, h) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public void SetGravity(GravityFlags g) { }
        internal override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p?.Width ?? -1, p?.Height ?? -2);
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public void AddRule(LayoutRules verb) { }
            public void AddRule(LayoutRules verb, int anchor) { }
        }
    }

    public enum LayoutRules { AlignParentBottom = 12, AlignParentTop = 10, AlignParentLeft = 9, AlignParentRight = 11, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, Below = 3, Above = 2, RightOf = 1, LeftOf = 0, AlignParentEnd = 21, AlignParentStart = 20 }

    public partial class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public partial class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public partial class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public partial class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public partial class RadioGroup : LinearLayout
    {
        /// <summary>
        /// Checking one child does not uncheck the others here, unlike Android, where a RadioGroup
        /// keeps at most one button checked.
        /// </summary>
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        /// <summary>
        /// Progress is stored as set, without Android's clamping to the range 0 to Max.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public bool Indeterminate { get; set; }
    }

    public partial class AbsSeekBar : ProgressBar
    {
        public AbsSeekBar(Context context) : base(context) { }
        public AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class SeekBar : AbsSeekBar
    {
        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class Space : View
    {
        public Space(Context context) : base(context) { }
        public Space(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action Changed;
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual bool HasStableIds => false;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool IsEmpty => Count == 0;
        public virtual bool IsEnabled(int position) => true;
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public partial class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly List<T> items;
        readonly Context context;
        readonly int resource;
        /// <summary>
        /// The items are copied, so later changes to the passed list do not show in the adapter.
        /// Android keeps the given list itself and wraps an array in a fixed-size list whose Add
        /// throws, while here Add works after either constructor.
        /// </summary>
        public ArrayAdapter(Context context, int resource, IList<T> items) { this.context = context; this.resource = resource; this.items = items.ToList(); }
        public ArrayAdapter(Context context, int resource, T[] items) : this(context, resource, (IList<T>)items) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> items) : this(context, resource, items) { }
        public override T this[int position] => items[position];
        public override int Count => items.Count;
        public override long GetItemId(int position) => position;
        /// <summary>
        /// The layout resource and convertView are ignored, and each call returns a new TextView,
        /// unlike Android, which inflates the resource.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) => new TextView(context) { Text = items[position]?.ToString() };
        public void Clear() { items.Clear(); NotifyDataSetChanged(); }
        public void Add(T item) { items.Add(item); NotifyDataSetChanged(); }
        public void AddAll(ICollection<T> c) { items.AddRange(c); NotifyDataSetChanged(); }
    }

    public abstract partial class AdapterView : ViewGroup, IItemsView
    {
        IReadOnlyList<View> IItemsView.ShownItems => Items;
        void IItemsView.ClickItem(int position, View item, bool hold)
        {
            if (hold) { if (!PerformItemLongClick(item, position, position)) item?.PerformLongClick(); }
            else if (!PerformItemClick(item, position, position)) item?.PerformClick();
        }
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        IOnItemClickListener itemClickListener;
        public virtual IAdapter RawAdapter { get; set; }
        internal readonly List<View> items = new List<View>();
        public int SelectedItemPosition { get; set; } = -1;
        public int Count => RawAdapter?.Count ?? 0;
        public void SetSelection(int position) { SelectedItemPosition = position; ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, position)); }

        bool dirty;
        internal void Invalidated()
        {
            if (dirty) return;
            dirty = true;
            Ui.Post(Populate);
        }
        /// <summary>Asks the adapter for every item, as a list on a tall screen does.</summary>
        internal void Populate()
        {
            dirty = false;
            var old = items.ToList();
            foreach (View v in old) v.parent = null;
            items.Clear();
            if (RawAdapter == null) return;
            int count = RawAdapter.Count;
            for (int i = 0; i < count; i++)
            {
                // convertView is always null here, so an adapter never gets a view to reuse,
                // unlike Android's lists, which pass back recycled views.
                View convert = i < old.Count ? null : null;
                View v = RawAdapter.GetView(i, convert, this);
                if (v != null) { (v.parent as ViewGroup)?.RemoveView(v); v.parent = this; }
                items.Add(v);
            }
        }
        internal override IEnumerable<View> ChildrenForSearch() => base.ChildrenForSearch().Concat(items.Where(v => v != null));
        internal IReadOnlyList<View> Items { get { if (dirty) Populate(); return items; } }

        public bool PerformItemClick(View view, int position, long id)
        {
            if (itemClickListener != null) itemClickListener.OnItemClick(this, view, position, id);
            if (ItemClick == null && itemClickListener == null) return false;
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }
        internal bool PerformItemLongClick(View view, int position, long id)
        {
            if (ItemLongClick == null) return false;
            var args = new ItemLongClickEventArgs(true, this, view, position, id);
            ItemLongClick(this, args);
            return args.Handled;
        }

        public interface IOnItemClickListener { void OnItemClick(AdapterView parent, View view, int position, long id); }
        public partial class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public partial class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public partial class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
    }

    public abstract partial class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual T Adapter
        {
            get => RawAdapter as T;
            set
            {
                if (RawAdapter is BaseAdapter oldAdapter) oldAdapter.Changed -= Invalidated;
                RawAdapter = value;
                if (value is BaseAdapter b) b.Changed += Invalidated;
                Invalidated();
            }
        }
    }

    public partial class AbsListView : AdapterView<IListAdapter>
    {
        public AbsListView(Context context) : base(context) { }
        public AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ChoiceMode ChoiceMode { get; set; }
        public bool FastScrollEnabled { get; set; }
    }

    public partial class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public StretchMode StretchMode { get; set; }
    }

    public partial class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
