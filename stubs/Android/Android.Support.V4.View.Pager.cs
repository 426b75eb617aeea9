// Stand-in of the support ViewPager and PagerAdapter (Xamarin.Android.Support.Core.UI): the pager
// asks its adapter for the current page and its neighbours within OffscreenPageLimit (on the UI
// queue), adds them as children through InstantiateItem, destroys pages that leave that range, and
// raises the page events when the current item changes. There is no swiping: the app's own buttons
// or SetCurrentItem turn pages. The device sees the current page as the pager's one item.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using StandIn;

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public partial class ViewPager : ViewGroup, IItemsView
    {
        public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;

        class Page { public int Position; public Java.Lang.Object Key; }
        readonly List<Page> pages = new List<Page>();
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        PagerAdapter adapter;
        IPageTransformer transformer;
        int current, offscreenPageLimit = 1;
        bool dirty;

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public event EventHandler<PageScrolledEventArgs> PageScrolled;
        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.Changed -= DataSetChanged;
                    adapter.StartUpdate(this);
                    foreach (Page p in pages.ToList()) adapter.DestroyItem(this, p.Position, p.Key);
                    adapter.FinishUpdate(this);
                }
                pages.Clear();
                adapter = value;
                current = 0;
                if (adapter != null) adapter.Changed += DataSetChanged;
                Invalidated();
            }
        }

        public int CurrentItem { get => current; set => SetCurrentItem(value, true); }
        public void SetCurrentItem(int item) => SetCurrentItem(item, true);
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0) return;
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            bool changed = item != current;
            current = item;
            Invalidated();
            if (!changed) return;
            if (smoothScroll) RaiseState(ScrollStateSettling);
            foreach (IOnPageChangeListener l in listeners.ToList()) l.OnPageSelected(item);
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            Ui.Post(() =>
            {
                // Page scrolling is reported once, with offset 0, after the page has already
                // changed; on a phone the listeners get a stream of fractional offsets while the
                // page moves.
                foreach (IOnPageChangeListener l in listeners.ToList()) l.OnPageScrolled(item, 0, 0);
                PageScrolled?.Invoke(this, new PageScrolledEventArgs(item, 0, 0));
                if (smoothScroll) RaiseState(ScrollStateIdle);
            });
        }
        void RaiseState(int state)
        {
            foreach (IOnPageChangeListener l in listeners.ToList()) l.OnPageScrollStateChanged(state);
            PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(state));
        }

        public int OffscreenPageLimit { get => offscreenPageLimit; set { offscreenPageLimit = Math.Max(1, value); Invalidated(); } }
        /// <summary>
        /// The margin is only stored; with no geometry in this stub it puts no gap between pages.
        /// </summary>
        public int PageMargin { get; set; }
        public void AddOnPageChangeListener(IOnPageChangeListener l) => listeners.Add(l);

        /// <summary>The adapter's NotifyDataSetChanged: pages are kept, moved or dropped by GetItemPosition.</summary>
        void DataSetChanged()
        {
            int count = adapter.Count;
            adapter.StartUpdate(this);
            foreach (Page p in pages.ToList())
            {
                int pos = adapter.GetItemPosition(p.Key);
                if (pos == PagerAdapter.PositionUnchanged) continue;
                if (pos == PagerAdapter.PositionNone) { pages.Remove(p); adapter.DestroyItem(this, p.Position, p.Key); }
                else p.Position = pos;
            }
            adapter.FinishUpdate(this);
            // The current index is only clamped to the new count; the real pager lets the current
            // item follow its page when GetItemPosition moves it.
            current = Math.Max(0, Math.Min(current, count - 1));
            Invalidated();
        }

        void Invalidated()
        {
            if (dirty) return;
            dirty = true;
            Ui.Post(() => { if (dirty) Populate(); });
        }

        /// <summary>Asks the adapter for the current page and its neighbours, and lets go of the others.</summary>
        void Populate()
        {
            dirty = false;
            if (adapter == null) return;
            int count = adapter.Count;
            current = Math.Max(0, Math.Min(current, count - 1));
            int first = Math.Max(0, current - offscreenPageLimit), last = Math.Min(count - 1, current + offscreenPageLimit);
            adapter.StartUpdate(this);
            foreach (Page p in pages.Where(p => p.Position < first || p.Position > last).ToList())
            {
                pages.Remove(p);
                adapter.DestroyItem(this, p.Position, p.Key);
            }
            for (int i = first; i <= last; i++)
                if (!pages.Any(p => p.Position == i))
                    pages.Add(new Page { Position = i, Key = adapter.InstantiateItem(this, i) });
            pages.Sort((a, b) => a.Position.CompareTo(b.Position));
            Page primary = pages.FirstOrDefault(p => p.Position == current);
            if (primary != null) adapter.SetPrimaryItem(this, current, primary.Key);
            adapter.FinishUpdate(this);
            if (transformer != null)
                foreach (Page p in pages) { View v = PageView(p); if (v != null) transformer.TransformPage(v, p.Position - current); }
        }

        View PageView(Page p) => p == null ? null : children.FirstOrDefault(c => adapter.IsViewFromObject(c, p.Key));
        IEnumerable<View> PageViews { get { if (dirty) Populate(); return pages.Select(PageView).Where(v => v != null); } }
        View CurrentPageView { get { if (dirty) Populate(); return PageView(pages.FirstOrDefault(p => p.Position == current)); } }

        /// <summary>Only the current page is on the screen; the neighbours wait beside it.</summary>
        internal override IEnumerable<View> ShownChildren
        {
            get
            {
                var offscreen = PageViews.ToList();
                View shown = CurrentPageView;
                return children.Where(c => c == shown || !offscreen.Contains(c)).ToList();
            }
        }
        IReadOnlyList<View> IItemsView.ShownItems { get { View v = CurrentPageView; return v == null ? new View[0] : new[] { v }; } }
        void IItemsView.ClickItem(int position, View item, bool hold)
        {
            if (item == null) return;
            if (hold) item.PerformLongClick(); else item.PerformClick();
        }

        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }
        public interface IPageTransformer { void TransformPage(View page, float position); }

        public partial class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
        public partial class PageScrolledEventArgs : EventArgs
        {
            public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels) { Position = position; PositionOffset = positionOffset; PositionOffsetPixels = positionOffsetPixels; }
            public int Position { get; }
            public float PositionOffset { get; }
            public int PositionOffsetPixels { get; }
        }
        public partial class PageScrollStateChangedEventArgs : EventArgs
        {
            public PageScrollStateChangedEventArgs(int state) { State = state; }
            public int State { get; }
        }
    }

    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1, PositionNone = -2;
        internal event Action Changed;
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);
        /// <summary>
        /// This stub throws IllegalStateException for an unoverridden method, unlike the support
        /// library, which throws UnsupportedOperationException.
        /// </summary>
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new Java.Lang.IllegalStateException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => DestroyItem((View)container, position, @object);
        public virtual void DestroyItem(View container, int position, Java.Lang.Object @object) => throw new Java.Lang.IllegalStateException("Required method destroyItem was not overridden");
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual void StartUpdate(ViewGroup container) { }
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        /// <summary>
        /// Only the attached pager hears this here; the real adapter also notifies its registered
        /// data set observers.
        /// </summary>
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
    }
}
