using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;

namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// A grid whose items can be selected by a long press and a drag. SetDragSelectActive starts the
    /// range at the pressed item; while the finger moves, every item between that item and the one
    /// under the finger is selected through the adapter's IDragSelectAdapter members, and items the
    /// range has left are unselected again. Lifting the finger ends the range.
    /// </summary>
    public class DragSelectRecyclerView : RecyclerView
    {
        private bool dragSelectActive;
        private int initialSelection = -1;
        private int lastDraggedIndex = -1;
        private int minReached = -1;
        private int maxReached = -1;

        public DragSelectRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        private IDragSelectAdapter DragSelectAdapter
        {
            get { return GetAdapter() as IDragSelectAdapter; }
        }

        /// <summary>
        /// Starts (or ends) a range selection. A new start replaces a range still open, so a second
        /// long press always begins from the item pressed. An item the adapter does not allow to be
        /// selected starts nothing.
        /// </summary>
        public void SetDragSelectActive(bool active, int initialSelection)
        {
            try
            {
                IDragSelectAdapter adapter = DragSelectAdapter;
                lastDraggedIndex = -1;
                minReached = -1;
                maxReached = -1;
                if (!active || adapter == null || initialSelection < 0 || initialSelection >= adapter.getItemCount()
                    || !adapter.isIndexSelectable(initialSelection))
                {
                    dragSelectActive = false;
                    this.initialSelection = -1;
                    return;
                }

                adapter.setSelected(initialSelection, true);
                dragSelectActive = true;
                this.initialSelection = initialSelection;
                lastDraggedIndex = initialSelection;
                minReached = initialSelection;
                maxReached = initialSelection;
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("SetDragSelectActive Error : " + ex.Message);
            }
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (!dragSelectActive)
            {
                return base.DispatchTouchEvent(e);
            }

            try
            {
                if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
                {
                    dragSelectActive = false;
                    return true;
                }

                if (e.Action == MotionEventActions.Move)
                {
                    int index = GetChildAdapterPosition(FindChildViewUnder(e.GetX(), e.GetY()));
                    if (index != NoPosition && index != lastDraggedIndex)
                    {
                        lastDraggedIndex = index;
                        minReached = Math.Min(minReached, index);
                        maxReached = Math.Max(maxReached, index);
                        SelectRange(initialSelection, lastDraggedIndex, minReached, maxReached);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("DragSelectRecyclerView Touch Error : " + ex.Message);
            }
            return base.DispatchTouchEvent(e);
        }

        /// <summary>
        /// Selects from..to (either order) and unselects what the drag reached before
        /// (min..max) outside it. For example, a drag from 5 down to 9 and back to 7 leaves 5..7
        /// selected and 8, 9 unselected.
        /// </summary>
        private void SelectRange(int from, int to, int min, int max)
        {
            IDragSelectAdapter adapter = DragSelectAdapter;
            if (adapter == null)
            {
                return;
            }

            int start = Math.Min(from, to);
            int end = Math.Max(from, to);
            for (int i = min; i <= max; i++)
            {
                if (i < 0 || i >= adapter.getItemCount() || !adapter.isIndexSelectable(i))
                {
                    continue;
                }
                adapter.setSelected(i, i >= start && i <= end);
            }
        }
    }
}
