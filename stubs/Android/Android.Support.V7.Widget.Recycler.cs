// Stand-in of the support RecyclerView (Xamarin.Android.Support.v7.RecyclerView): the list asks its
// adapter for every item (count, view type, create, bind) on the UI queue after SetAdapter and each
// Notify..., keeps the holders, and gives the device its item views. Layout managers keep their
// settings only; there is no geometry, scrolling or animation. Also the Glide RecyclerView
// integration namespace the app names.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using StandIn;

namespace Android.Support.V7.Widget
{
    public partial class RecyclerView : ViewGroup, IItemsView
    {
        public const int NoPosition = -1;
        public const long NoId = -1;

        Adapter adapter;
        LayoutManager layout;
        List<ViewHolder> holders = new List<ViewHolder>();
        readonly List<IOnItemTouchListener> itemTouchListeners = new List<IOnItemTouchListener>();
        bool dirty;

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Adapter GetAdapter() => adapter;
        public virtual void SetAdapter(Adapter value)
        {
            if (adapter != null) adapter.Changed -= Invalidated;
            adapter = value;
            if (adapter != null) adapter.Changed += Invalidated;
            foreach (ViewHolder h in holders) if (h?.ItemView != null) h.ItemView.parent = null;
            holders = new List<ViewHolder>();
            Invalidated();
        }
        public virtual void SetLayoutManager(LayoutManager value) { layout = value; if (value != null) value.recyclerView = this; Invalidated(); }
        public void AddOnItemTouchListener(IOnItemTouchListener l) => itemTouchListeners.Add(l);

        public ViewHolder GetChildViewHolder(View child) => Holders.FirstOrDefault(h => h != null && h.ItemView == child);
        public int GetChildAdapterPosition(View child) => child == null ? NoPosition : GetChildViewHolder(child)?.AdapterPosition ?? NoPosition;
        /// <summary>The item view under a point of the list (views keep the bounds they were laid out with).</summary>
        public View FindChildViewUnder(float x, float y)
        {
            foreach (ViewHolder h in Holders)
            {
                View v = h?.ItemView;
                if (v != null && v.Width > 0 && x >= v.Left && x < v.Right && y >= v.Top && y < v.Bottom) return v;
            }
            return null;
        }

        /// <summary>Touches reach the item touch listeners first, as on a phone.</summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            foreach (IOnItemTouchListener l in itemTouchListeners.ToList())
                if (l.OnInterceptTouchEvent(this, e)) { l.OnTouchEvent(this, e); return true; }
            return base.DispatchTouchEvent(e);
        }

        internal void Invalidated()
        {
            if (dirty) return;
            dirty = true;
            Ui.Post(() => { if (dirty) Populate(); });
        }

        /// <summary>Asks the adapter for every item, as a list on a tall screen does. A holder is kept
        /// for its position while the view type stays the same and is bound again. Without a layout
        /// manager nothing is laid out, as on a phone.</summary>
        void Populate()
        {
            dirty = false;
            List<ViewHolder> old = holders;
            holders = new List<ViewHolder>();
            foreach (ViewHolder h in old) if (h?.ItemView != null) h.ItemView.parent = null;
            if (adapter == null || layout == null) return;
            int count = adapter.ItemCount;
            for (int i = 0; i < count; i++)
            {
                int type = adapter.GetItemViewType(i);
                ViewHolder h = i < old.Count && old[i] != null && old[i].ItemViewType == type ? old[i] : null;
                if (h != null) old[i] = null;
                else
                {
                    h = adapter.OnCreateViewHolder(this, type);
                    if (h == null) { holders.Add(null); continue; }
                    h.ItemViewType = type;
                }
                h.AdapterPosition = i;
                h.ItemId = adapter.HasStableIds ? adapter.GetItemId(i) : NoId;
                View v = h.ItemView;
                if (v != null) { (v.parent as ViewGroup)?.RemoveView(v); v.parent = this; }
                holders.Add(h);
                adapter.OnBindViewHolder(h, i);
            }
            foreach (ViewHolder h in old) if (h != null) h.AdapterPosition = NoPosition;
        }

        List<ViewHolder> Holders { get { if (dirty) Populate(); return holders; } }
        internal override IEnumerable<View> ChildrenForSearch() => base.ChildrenForSearch().Concat(holders.Where(h => h?.ItemView != null).Select(h => h.ItemView));

        IReadOnlyList<View> IItemsView.ShownItems => Holders.Select(h => h?.ItemView).ToList();
        /// <summary>A tap on an item clicks its view; when the item view has no click of its own, the tap
        /// lands on the first shown view inside it that has one.</summary>
        void IItemsView.ClickItem(int position, View item, bool hold)
        {
            if (item == null) return;
            if (hold ? item.PerformLongClick() : item.PerformClick()) return;
            TapInside(item as ViewGroup, hold);
        }
        static bool TapInside(ViewGroup group, bool hold)
        {
            if (group == null) return false;
            foreach (View c in group.ShownChildren)
            {
                if (c.Visibility != ViewStates.Visible || !c.Enabled) continue;
                if (hold ? c.PerformLongClick() : c.PerformClick()) return true;
                if (TapInside(c as ViewGroup, hold)) return true;
            }
            return false;
        }

        public abstract partial class Adapter : Java.Lang.Object
        {
            internal event Action Changed;
            public abstract int ItemCount { get; }
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => NoId;
            public bool HasStableIds { get; set; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public void NotifyDataSetChanged() => Changed?.Invoke();
            public void NotifyItemChanged(int position) => Changed?.Invoke();
            public void NotifyItemChanged(int position, Java.Lang.Object payload) => Changed?.Invoke();
            public void NotifyItemRangeChanged(int start, int count) => Changed?.Invoke();
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null"); }
            public View ItemView { get; }
            public int AdapterPosition { get; internal set; } = NoPosition;
            public int ItemViewType { get; internal set; }
            public long ItemId { get; internal set; } = NoId;
        }

        public abstract partial class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView recyclerView;
            public int ItemCount => recyclerView?.GetAdapter()?.ItemCount ?? 0;
        }

        public interface IOnItemTouchListener
        {
            bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e);
            void OnTouchEvent(RecyclerView rv, MotionEvent e);
            void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept);
        }
    }

    public partial class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }
        public int Orientation { get; set; }
        public bool ReverseLayout { get; set; }
    }

    public partial class GridLayoutManager : LinearLayoutManager
    {
        SpanSizeLookup spanSizeLookup = new DefaultSpanSizeLookup();
        public GridLayoutManager(Context context, int spanCount) : base(context) { SpanCount = spanCount; }
        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { SpanCount = spanCount; }
        public int SpanCount { get; set; }
        public void SetSpanSizeLookup(SpanSizeLookup lookup) => spanSizeLookup = lookup ?? new DefaultSpanSizeLookup();

        public abstract partial class SpanSizeLookup : Java.Lang.Object
        {
            public abstract int GetSpanSize(int position);
        }
        public partial class DefaultSpanSizeLookup : SpanSizeLookup
        {
            public override int GetSpanSize(int position) => 1;
        }
    }
}

namespace Bumptech.Glide.Integration.RecyclerView
{
    /// <summary>Glide's RecyclerView preloader; the app only names its namespace, nothing preloads here.</summary>
    public partial class RecyclerViewPreloader : Java.Lang.Object { }
}

namespace Android.Support.V7.Widget.Helper
{
    /// <summary>Swipe and drag of list items; the app only names its namespace, nothing is swiped here.</summary>
    public partial class ItemTouchHelper : Java.Lang.Object { }
}
