using System;
using Android.Support.V7.Widget;
using Android.Views;

namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Item touch listener of the device gallery grid. setStartSelectPosition (called on a long
    /// press) opens a range at that item; while the finger moves over the grid, the listener reports
    /// the ranges that enter or leave the selection to its IOnDragSelectListener. Lifting the finger
    /// closes the range.
    /// </summary>
    public class DragSelectTouchListener : Java.Lang.Object, RecyclerView.IOnItemTouchListener
    {
        public interface IOnDragSelectListener
        {
            /// <summary>
            /// Items start..end (inclusive, start &lt;= end) were selected or unselected by the drag.
            /// </summary>
            void onSelectChange(int start, int end, bool isSelected, int lineNo = 0, string callerName = null);
        }

        private IOnDragSelectListener selectListener;
        private bool isActive;
        private int start = RecyclerView.NoPosition;
        private int end = RecyclerView.NoPosition;
        private int lastStart = RecyclerView.NoPosition;
        private int lastEnd = RecyclerView.NoPosition;

        public void setSelectListener(IOnDragSelectListener selectListener)
        {
            this.selectListener = selectListener;
        }

        /// <summary>
        /// Opens a range at position. The item itself is already toggled by the caller, so nothing is
        /// reported until the finger reaches another item.
        /// </summary>
        public void setStartSelectPosition(int position)
        {
            isActive = true;
            start = position;
            end = position;
            lastStart = position;
            lastEnd = position;
        }

        public bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e)
        {
            if (!isActive || rv.GetAdapter() == null || rv.GetAdapter().ItemCount == 0)
            {
                return false;
            }
            if (e.Action == MotionEventActions.Down)
            {
                reset();
                return false;
            }
            return true;
        }

        public void OnTouchEvent(RecyclerView rv, MotionEvent e)
        {
            if (!isActive)
            {
                return;
            }

            try
            {
                switch (e.Action)
                {
                    case MotionEventActions.Move:
                        int position = rv.GetChildAdapterPosition(rv.FindChildViewUnder(e.GetX(), e.GetY()));
                        if (position != RecyclerView.NoPosition && position != end)
                        {
                            end = position;
                            notifySelectRangeChange();
                        }
                        break;
                    case MotionEventActions.Up:
                    case MotionEventActions.Cancel:
                        reset();
                        break;
                }
            }
            catch (Exception ex)
            {
                clsGeneralOperation.printErrorLog("DragSelectTouchListener Error : " + ex.Message);
            }
        }

        public void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        /// <summary>
        /// Compares the new range with the one last reported and reports only the difference. For
        /// example, a range 4..6 that grows to 4..9 reports 7..9 selected, and shrinking it back to
        /// 4..5 then reports 6..9 unselected.
        /// </summary>
        private void notifySelectRangeChange()
        {
            if (selectListener == null || start == RecyclerView.NoPosition || end == RecyclerView.NoPosition)
            {
                return;
            }

            int newStart = Math.Min(start, end);
            int newEnd = Math.Max(start, end);

            if (newStart > lastStart)
            {
                selectListener.onSelectChange(lastStart, newStart - 1, false);
            }
            else if (newStart < lastStart)
            {
                selectListener.onSelectChange(newStart, lastStart - 1, true);
            }

            if (newEnd > lastEnd)
            {
                selectListener.onSelectChange(lastEnd + 1, newEnd, true);
            }
            else if (newEnd < lastEnd)
            {
                selectListener.onSelectChange(newEnd + 1, lastEnd, false);
            }

            lastStart = newStart;
            lastEnd = newEnd;
        }

        private void reset()
        {
            isActive = false;
            start = RecyclerView.NoPosition;
            end = RecyclerView.NoPosition;
            lastStart = RecyclerView.NoPosition;
            lastEnd = RecyclerView.NoPosition;
        }
    }
}
