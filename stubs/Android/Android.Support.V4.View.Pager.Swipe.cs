// Stand-in of a finger swipe over a ViewPager (for the device's `swipe LIST left|right`): the pager's
// touch handlers see down, move and up, the scroll state goes dragging, settling, idle, and the
// neighbouring page becomes the current one (at either end the page stays). Not part of Android.
using System;
using Android.Views;

namespace Android.Views
{
    public partial class View
    {
        /// <summary>A touch event as a finger gives it: the touch listener, else the Touch handlers, else OnTouchEvent.</summary>
        internal bool RaiseTouch(MotionEventActions action)
        {
            var e = new MotionEvent { Action = action };
            if (touchListener != null && touchListener.OnTouch(this, e)) return true;
            if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); return args.Handled; }
            return OnTouchEvent(e);
        }
    }
}

namespace Android.Support.V4.View
{
    public partial class ViewPager
    {
        /// <summary>Left shows the next page, right the previous one.</summary>
        public void Swipe(bool left)
        {
            if (adapter == null || adapter.Count == 0) return;
            RaiseTouch(MotionEventActions.Down);
            RaiseState(ScrollStateDragging);
            RaiseTouch(MotionEventActions.Move);
            RaiseTouch(MotionEventActions.Up);
            int target = Math.Max(0, Math.Min(adapter.Count - 1, current + (left ? 1 : -1)));
            if (target == current) RaiseState(ScrollStateIdle);
            else SetCurrentItem(target, true);
        }
    }
}
