// Stand-in of Android.Views (Mono.Android): a real view tree with ids, visibility, tags, click and
// long-click events, layout inflation from the app's Resources/layout, menus, windows.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using StandIn;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags] public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, Center = 17, CenterHorizontal = 1, CenterVertical = 16, Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119 }
    public enum Keycode { Back = 4, Home = 3, Menu = 82, Enter = 66, Power = 26, Search = 84, VolumeDown = 25, VolumeUp = 24, Del = 67 }
    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }
    public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }
    [Flags] public enum WindowManagerFlags { LayoutInScreen = 256, Fullscreen = 1024, KeepScreenOn = 128, Secure = 8192, ForceNotFullscreen = 2048, TranslucentStatus = 67108864, TranslucentNavigation = 134217728, DrawsSystemBarBackgrounds = -2147483648, LayoutNoLimits = 512, DimBehind = 2, NotFocusable = 8, NotTouchable = 16 }
    [Flags] public enum SystemUiFlags { Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LayoutStable = 256, LayoutHideNavigation = 512, LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096, LightStatusBar = 8192 }
    [Flags] public enum StatusBarVisibility { Visible = 0, Hidden = 1 }
    [Flags] public enum SoftInput { AdjustPan = 32, AdjustResize = 16, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, AdjustNothing = 48, StateAlwaysVisible = 5 }
    public enum WindowFeatures { NoTitle = 1, ActionBar = 8, ActionBarOverlay = 9 }
    public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }
    public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }
    public enum ImportantForAccessibility { Auto = 0, Yes = 1, No = 2 }
    public enum LayerType { None = 0, Software = 1, Hardware = 2 }
    public enum DescendantFocusability { BeforeDescendants = 131072, AfterDescendants = 262144, BlockDescendants = 393216 }

    public interface IViewParent { IViewParent Parent { get; } void RequestDisallowInterceptTouchEvent(bool disallow); }

    public partial class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public partial class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; set; }
        public float RawX { get; set; }
        public float RawY { get; set; }
        /// <summary>
        /// In this stub GetX and GetY give the raw screen coordinates, and the index overloads
        /// ignore the pointer; in Android GetX and GetY are relative to the view, and the index
        /// picks one pointer.
        /// </summary>
        public float GetX() => RawX;
        public float GetY() => RawY;
        public float GetX(int i) => RawX;
        public float GetY(int i) => RawY;
        public void Recycle() { }
    }

    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;
        internal bool isFragmentRoot;
        readonly Dictionary<int, Java.Lang.Object> keyedTags = new Dictionary<int, Java.Lang.Object>();
        internal ViewGroup parent;
        internal ViewStates visibility = ViewStates.Visible;
        int measuredWidth, measuredHeight;

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { }
        protected View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public Context Context { get; }
        public int Id { get; set; } = NoId;
        public virtual ViewStates Visibility { get => visibility; set => visibility = value; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Selected { get; set; }
        /// <summary>
        /// Always false in this stub; in Android it is true while the view or one of its
        /// descendants holds focus.
        /// </summary>
        public bool HasFocus => false;
        /// <summary>
        /// Here a visible view with no parent counts as shown; Android's isShown also returns false
        /// when the chain of parents does not reach an attached window.
        /// </summary>
        public bool IsShown { get { for (View v = this; v != null; v = v.parent) if (v.Visibility != ViewStates.Visible) return false; return true; } }
        public Java.Lang.Object Tag { get; set; }
        public IViewParent Parent => parent;
        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.App;
        /// <summary>
        /// Every view here starts with match-parent width and wrap-content height, where Android
        /// leaves the layout params null until they are set or the view is added to a parent.
        /// </summary>
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(-1, -2);
        public float Alpha { get; set; } = 1;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float Rotation { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right => Left + Width;
        public int Bottom => Top + Height;
        /// <summary>
        /// Width and MeasuredWidth share one field that both SetMeasuredDimension and Layout write,
        /// whereas Android keeps the laid-out size apart from the measured one.
        /// </summary>
        public int Width => measuredWidth;
        public int Height => measuredHeight;
        public int MeasuredWidth => measuredWidth;
        public int MeasuredHeight => measuredHeight;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public bool KeepScreenOn { get; set; }
        public bool SoundEffectsEnabled { get; set; }
        public StatusBarVisibility SystemUiVisibility { get; set; }
        public Android.Graphics.Drawables.Drawable Background { get; set; }
        public LayoutDirection LayoutDirection { get; set; }
        public ImportantForAccessibility ImportantForAccessibility { get; set; }
        public Android.Animation.StateListAnimator StateListAnimator { get; set; }
        public IWindowManager WindowManager => null;
        /// <summary>
        /// Here a token exists from construction on, whereas Android returns null while the view is
        /// not attached to a window.
        /// </summary>
        public IBinder WindowToken { get; } = new Binder();
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
        public Android.Views.Animations.Animation Animation { get; private set; }
        public Handler Handler { get; } = new Handler();

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<SystemUiVisibilityChangeEventArgs> SystemUiVisibilityChange;
        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
        IOnTouchListener touchListener;

        public void SetOnClickListener(IOnClickListener l) => clickListener = l;
        public void SetOnLongClickListener(IOnLongClickListener l) => longClickListener = l;
        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        /// <summary>Clicks as a tap does: touch listeners first (down, up), then the click.</summary>
        public virtual bool PerformClick()
        {
            if (!Enabled) return false;
            if (touchListener != null && touchListener.OnTouch(this, new MotionEvent { Action = MotionEventActions.Up })) return true;
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, new MotionEvent { Action = MotionEventActions.Down });
                Touch(this, args);
                var up = new TouchEventArgs(true, new MotionEvent { Action = MotionEventActions.Up });
                Touch(this, up);
                if (Click == null && clickListener == null) return true;
            }
            bool handled = false;
            if (clickListener != null) { clickListener.OnClick(this); handled = true; }
            if (Click != null) { Click(this, EventArgs.Empty); handled = true; }
            return handled || OnClickDefault();
        }
        internal virtual bool OnClickDefault() => false;
        public bool HasOnClickListeners => Click != null || clickListener != null;

        public virtual bool PerformLongClick()
        {
            if (!Enabled) return false;
            if (longClickListener != null && longClickListener.OnLongClick(this)) return true;
            if (LongClick != null) { var a = new LongClickEventArgs(true); LongClick(this, a); return a.Handled; }
            return false;
        }

        public View FindViewById(int id) => FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        protected void SetMeasuredDimension(int w, int h) { measuredWidth = w; measuredHeight = h; }
        public void Measure(int w, int h) => OnMeasure(w, h);
        public void Layout(int l, int t, int r, int b) { Left = l; Top = t; measuredWidth = r - l; measuredHeight = b - t; }
        protected virtual void DispatchDraw(Canvas canvas) { }
        public virtual void Draw(Canvas canvas) { }
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual bool DispatchTouchEvent(MotionEvent e) => OnTouchEvent(e);
        public virtual bool OnInterceptTouchEvent(MotionEvent e) => false;
        protected virtual void OnFinishInflate() { }
        internal void FinishInflate() => OnFinishInflate();

        public void SetPadding(int l, int t, int r, int b) { PaddingLeft = l; PaddingTop = t; PaddingRight = r; PaddingBottom = b; }
        public virtual void SetBackgroundColor(Color color) => Background = new Android.Graphics.Drawables.ColorDrawable(color);
        /// <summary>
        /// The resource id is ignored and the background becomes an empty Drawable; Android loads
        /// the drawable the id names.
        /// </summary>
        public void SetBackgroundResource(int resId) => Background = new Android.Graphics.Drawables.Drawable();
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) => Background = d;
        public void SetX(float x) => X = x;
        public void SetLayerType(LayerType type, Paint paint) { }
        public void Invalidate() { }
        public void RequestLayout() { }
        /// <summary>
        /// Always true here; in Android it returns false when the view cannot take focus.
        /// </summary>
        public bool RequestFocus() => true;
        public bool Post(Action action) { Ui.Post(action); return true; }
        public bool Post(Java.Lang.IRunnable r) { Ui.Post(r.Run); return true; }
        public bool PostDelayed(Action action, long ms) { Ui.Post(action, ms); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long ms) { Ui.Post(r.Run, ms); return true; }

        public static partial class MeasureSpec
        {
            public static int GetSize(int spec) => spec & 0x3fffffff;
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;
        }

        public interface IOnClickListener { void OnClick(View v); }
        public interface IOnLongClickListener { bool OnLongClick(View v); }
        public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }

        public partial class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public partial class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }
        public partial class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }
        public partial class SystemUiVisibilityChangeEventArgs : EventArgs { public StatusBarVisibility Visibility { get; set; } }
    }

    public partial class ViewOutlineProvider : Java.Lang.Object { public static ViewOutlineProvider Background { get; } = new ViewOutlineProvider(); }

    public partial class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        internal ViewPropertyAnimator(View view) { this.view = view; }
        /// <summary>
        /// Each setter applies its value at once and Start does nothing, where Android animates the
        /// property over time once started.
        /// </summary>
        public ViewPropertyAnimator Alpha(float v) { view.Alpha = v; return this; }
        public ViewPropertyAnimator TranslationX(float v) { view.TranslationX = v; return this; }
        public ViewPropertyAnimator TranslationY(float v) { view.TranslationY = v; return this; }
        public ViewPropertyAnimator ScaleX(float v) { view.ScaleX = v; return this; }
        public ViewPropertyAnimator ScaleY(float v) { view.ScaleY = v; return this; }
        public ViewPropertyAnimator Rotation(float v) { view.Rotation = v; return this; }
        public ViewPropertyAnimator X(float v) { view.X = v; return this; }
        public ViewPropertyAnimator Y(float v) { view.Y = v; return this; }
        public void Start() { }
        public void Cancel() { }
    }

    public partial class ViewTreeObserver : Java.Lang.Object
    {
        public bool IsAlive => true;
    }

    public partial class ViewGroup : View, IViewParent
    {
        internal readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public DescendantFocusability DescendantFocusability { get; set; }
        public bool ClipToPadding { get; set; }
        public Android.Animation.LayoutTransition LayoutTransition { get; set; }
        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index)
        {
            if (child.parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.parent = this;
            if (child.LayoutParameters == null || child.LayoutParameters.GetType() == typeof(LayoutParams)) child.LayoutParameters = GenerateLayoutParams(child.LayoutParameters);
            // An index past the end appends here; Android throws IndexOutOfBoundsException for it.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            OnViewAdded(child);
        }
        public void AddView(View child, LayoutParams lp) { child.LayoutParameters = lp; AddView(child); }
        public void AddView(View child, int index, LayoutParams lp) { child.LayoutParameters = lp; AddView(child, index); }
        public void AddView(View child, int width, int height) { child.LayoutParameters = new LayoutParams(width, height); AddView(child); }
        public virtual void RemoveView(View child) { if (children.Remove(child)) { child.parent = null; OnViewRemoved(child); } }
        public virtual void RemoveAllViews() { foreach (var c in children.ToList()) RemoveView(c); }
        public virtual void OnViewAdded(View child) { }
        /// <summary>Children get the layout params of their parent's kind, as inflation gives them.</summary>
        internal virtual LayoutParams GenerateLayoutParams(LayoutParams p) => new MarginLayoutParams(p);
        public virtual void OnViewRemoved(View child) { }
        public void RequestDisallowInterceptTouchEvent(bool disallow) { }
        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (View c in ChildrenForSearch()) { View v = c.FindViewTraversal(id); if (v != null) return v; }
            return null;
        }
        internal virtual IEnumerable<View> ChildrenForSearch() => children.ToList();
        internal virtual IEnumerable<View> ShownChildren => children.ToList();
        IViewParent IViewParent.Parent => parent;

        public partial class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source?.Width ?? -1, source?.Height ?? -2) { }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public partial class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int l, int t, int r, int b) { LeftMargin = l; TopMargin = t; RightMargin = r; BottomMargin = b; }
        }
    }

    public partial class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        public LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public Context Context => context;
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // When root is given but attachToRoot is false, the root is ignored here, whereas
            // Android uses it to build layout params for the inflated view.
            View view = StandIn.Inflater.Inflate(context, resource);
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }
    }

    public partial class MenuInflater : Java.Lang.Object
    {
        readonly Context context;
        public MenuInflater(Context context) { this.context = context; }
        public void Inflate(int menuRes, IMenu menu) => StandIn.Inflater.InflateMenu(context, menuRes, (StandIn.Menu)menu);
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem GetItem(int index);
        int Size();
        void Clear();
        void RemoveItem(int id);
        bool HasVisibleItems { get; }
        void SetGroupVisible(int group, bool visible);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool IsVisible { get; }
        bool IsChecked { get; }
        bool IsEnabled { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetChecked(bool check);
        IMenuItem SetTitle(string title);
        IMenuItem SetTitle(int title);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetIcon(Android.Graphics.Drawables.Drawable icon);
        IMenuItem SetShowAsAction(ShowAsAction action);
        IMenuItem SetActionView(View view);
        View ActionView { get; }
        Android.Graphics.Drawables.Drawable Icon { get; }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
        void AddView(View view, ViewGroup.LayoutParams lp);
        void RemoveView(View view);
    }

    public partial class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
        public void AddView(View view, ViewGroup.LayoutParams lp) { }
        public void RemoveView(View view) { }
    }

    public partial class Display : Java.Lang.Object
    {
        /// <summary>
        /// Size and rotation are fixed at a 1080 by 1920 portrait screen, unlike Android, which
        /// reports the real display.
        /// </summary>
        public void GetSize(Point p) { p.X = 1080; p.Y = 1920; }
        public int Width => 1080;
        public int Height => 1920;
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
    }

    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }

    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(-1, -1) { }
        public WindowManagerFlags Flags { get; set; }
        public float Alpha { get; set; } = 1;
        public GravityFlags Gravity { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    /// <summary>The window facade of an activity or dialog; flags and colours are plain state.</summary>
    public partial class Window : Java.Lang.Object
    {
        internal readonly StandIn.Window impl;
        internal Window(StandIn.Window impl) { this.impl = impl; }
        public View DecorView => impl.Decor;
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
        public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
        /// <summary>
        /// These four do nothing here; in Android they change the window's soft-input mode,
        /// background, size and gravity.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode) { }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) { }
        public void SetLayout(int width, int height) { }
        public void SetGravity(GravityFlags gravity) { }
        public bool RequestFeature(WindowFeatures f) => true;
        public void SetContentView(View view) => impl.SetContent(view);
        public View FindViewById(int id) => impl.Root?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)impl.Root?.FindViewById(id);
        public IWindowManager WindowManager { get; } = new WindowManagerImpl();
        public Android.Transitions.Transition EnterTransition { get; set; }
    }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    [Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
    [Flags] public enum ImeAction { None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, ImeNull = 0 }

    public partial class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// Both report success without doing anything, where Android asks the input method to hide
        /// or show the soft keyboard.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder token, HideSoftInputFlags flags) => true;
        public bool ShowSoftInput(View view, ShowFlags flags) => true;
    }
}

namespace Android.Views.Animations
{
    public partial class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public RepeatMode RepeatMode { get; set; }
        public void Cancel() { }
        public void Reset() { }
        /// <summary>
        /// Start, Cancel and Reset do nothing here, so the animation never runs as it does in
        /// Android.
        /// </summary>
        public void Start() { }
        public partial class AnimationRepeatEventArgs : EventArgs { public AnimationRepeatEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
    }
    public enum RepeatMode { Restart = 1, Reverse = 2 }
    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }
    public interface IInterpolator { }
    public partial class AlphaAnimation : Animation { public AlphaAnimation(float from, float to) { } }
    public partial class TranslateAnimation : Animation
    {
        /// <summary>
        /// The arguments are discarded, so this animation keeps no from and to values.
        /// </summary>
        public TranslateAnimation(float fx, float tx, float fy, float ty) { }
        public TranslateAnimation(Dimension a, float b, Dimension c, float d, Dimension e, float f, Dimension g, float h) { }
    }
    public partial class ScaleAnimation : Animation
    {
        public ScaleAnimation(float a, float b, float c, float d) { }
        public ScaleAnimation(float a, float b, float c, float d, Dimension e, float f, Dimension g, float h) { }
    }
    public partial class RotateAnimation : Animation
    {
        public RotateAnimation(float from, float to) { }
        public RotateAnimation(float from, float to, Dimension a, float b, Dimension c, float d) { }
    }
    public partial class AnimationSet : Animation { public AnimationSet(bool share) { } public void AddAnimation(Animation a) { } }
    public partial class DecelerateInterpolator : Java.Lang.Object, IInterpolator { public DecelerateInterpolator() { } public DecelerateInterpolator(float f) { } }
}

namespace Android.Animation
{
    public partial class StateListAnimator : Java.Lang.Object { }
    public partial class LayoutTransition : Java.Lang.Object { }
}

namespace Android.Transitions
{
    public partial class Transition : Java.Lang.Object { }
}
