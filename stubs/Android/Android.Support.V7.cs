// Stand-in of Android Support v7 appcompat and v4 widget parts (Xamarin.Android.Support bindings):
// AppCompatActivity with a support action bar, Toolbar, the v7 AlertDialog, DrawerLayout and
// ActionBarDrawerToggle. Colours and animations are plain state.
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using StandIn;

namespace Android.Support.V7.App
{
    using View = Android.Views.View;
    public partial class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        ActionBar actionBar;
        public ActionBar SupportActionBar => actionBar;
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) { actionBar = new ActionBar(toolbar); }
        /// <summary>
        /// Always false here, so up never goes to a parent activity, as the real method does when
        /// one is declared.
        /// </summary>
        public virtual bool OnSupportNavigateUp() => false;
        internal override bool PerformUp(IMenuItem home) => PerformOptionsItemSelected(home) || OnSupportNavigateUp();
    }

    public partial class ActionBar : Java.Lang.Object
    {
        internal readonly Android.Support.V7.Widget.Toolbar toolbar;
        internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar) { this.toolbar = toolbar; }
        public string Title { get => toolbar?.Title; set { if (toolbar != null) toolbar.Title = value; } }
        public bool IsShowing { get; private set; } = true;
        public bool HomeAsUp { get; private set; }
        public View CustomView { get; private set; }
        /// <summary>
        /// A fixed height in this stub; the real bar's height comes from the theme and screen
        /// density.
        /// </summary>
        public int Height => 168;
        public void SetDisplayHomeAsUpEnabled(bool up) => HomeAsUp = up;
        /// <summary>
        /// This setter and the title, background and icon setters below are accepted and ignored,
        /// so the bar looks the same whatever they are given.
        /// </summary>
        public void SetDisplayShowHomeEnabled(bool show) { }
        public void SetDisplayShowTitleEnabled(bool show) { }
        public void SetDisplayShowCustomEnabled(bool show) { showCustom = show; PlaceCustomView(); }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) { }
        public void SetIcon(int resId) { }
        public void SetCustomView(View view) { CustomView = view; PlaceCustomView(); }
        public void SetCustomView(int layout) { CustomView = new LayoutInflater(toolbar?.Context).Inflate(layout, null); PlaceCustomView(); }
        public void SetTitle(int resId) => Title = toolbar?.Context.GetString(resId);
        public void Hide() { IsShowing = false; if (toolbar != null) toolbar.Visibility = ViewStates.Gone; }
        public void Show() { IsShowing = true; if (toolbar != null) toolbar.Visibility = ViewStates.Visible; }
    }

    public partial class AlertDialog : Android.App.AlertDialog
    {
        public AlertDialog(Context context) : base(context) { }
        public new class Builder : BuilderOf<AlertDialog, Builder>
        {
            public Builder(Context context) : base(new AlertDialog(context)) { }
            /// <summary>
            /// The theme is ignored here.
            /// </summary>
            public Builder(Context context, int theme) : this(context) { }
        }
    }

    /// <summary>Opens and closes the drawer from the action bar's home button.</summary>
    public partial class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
    {
        readonly Android.Support.V4.Widget.DrawerLayout drawer;
        public ActionBarDrawerToggle(Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawer, int open, int close) { this.drawer = drawer; }
        public ActionBarDrawerToggle(Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawer, Android.Support.V7.Widget.Toolbar toolbar, int open, int close) { this.drawer = drawer; }
        public bool DrawerIndicatorEnabled { get; set; } = true;
        public Android.Support.V7.Graphics.Drawable.DrawerArrowDrawable DrawerArrowDrawable { get; } = new Android.Support.V7.Graphics.Drawable.DrawerArrowDrawable(null);
        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item != null && item.ItemId == Android.Resource.Id.Home && DrawerIndicatorEnabled)
            {
                if (drawer.IsDrawerOpen((int)GravityFlags.Start)) drawer.CloseDrawers(); else drawer.OpenDrawer((int)GravityFlags.Start);
                return true;
            }
            return false;
        }
        public void OnConfigurationChanged(Android.Content.Res.Configuration c) { }
        public virtual void OnDrawerOpened(View drawerView) { }
        public virtual void OnDrawerClosed(View drawerView) { }
        public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged(int newState) { }
    }
}

namespace Android.Support.V7.Graphics.Drawable
{
    using View = Android.Views.View;
    public partial class DrawerArrowDrawable : Android.Graphics.Drawables.Drawable
    {
        public DrawerArrowDrawable(Context c) { }
        public Android.Graphics.Color Color { get; set; }
    }
}

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;
    public partial class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Title { get; set; }
    }
}

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View; // the namespace Android.Support.V4.View would hide the type
    /// <summary>A drawer layout: its first child is the content, the others drawers that open and close.</summary>
    public partial class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0, LockModeLockedClosed = 1, LockModeLockedOpen = 2;
        bool open;
        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        readonly System.Collections.Generic.List<IDrawerListener> listeners = new System.Collections.Generic.List<IDrawerListener>();
        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;
        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;
        View Drawer => ChildCount > 1 ? GetChildAt(1) : null;
        internal override System.Collections.Generic.IEnumerable<View> ShownChildren { get { var all = children.ToArray(); return open ? all : System.Linq.Enumerable.Take(all, 1); } }

        public void AddDrawerListener(IDrawerListener l) => listeners.Add(l);
        /// <summary>
        /// Lock modes are ignored in this stub; the drawer opens and closes whatever mode is set.
        /// </summary>
        public void SetDrawerLockMode(int mode) { }
        /// <summary>
        /// One flag stands for every drawer, so the gravity or view asked about makes no difference
        /// here.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => open;
        public bool IsDrawerOpen(View drawer) => open;
        public void OpenDrawer(int gravity) => SetOpen(true);
        public void OpenDrawer(View drawer) => SetOpen(true);
        public void CloseDrawer(int gravity) => SetOpen(false);
        public void CloseDrawer(View drawer) => SetOpen(false);
        public void CloseDrawers() => SetOpen(false);
        void SetOpen(bool value)
        {
            if (open == value) return;
            open = value;
            View d = Drawer;
            // Only opened and closed reach the listeners; slide offsets and drag state changes are
            // never raised, unlike on a phone.
            foreach (var l in listeners.ToArray()) { if (value) l.OnDrawerOpened(d); else l.OnDrawerClosed(d); }
            if (value) DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(d)); else DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(d));
        }

        public interface IDrawerListener { void OnDrawerClosed(View drawerView); void OnDrawerOpened(View drawerView); void OnDrawerSlide(View drawerView, float slideOffset); void OnDrawerStateChanged(int newState); }
        public partial class DrawerOpenedEventArgs : EventArgs { public DrawerOpenedEventArgs(View v) { DrawerView = v; } public View DrawerView { get; } }
        public partial class DrawerClosedEventArgs : EventArgs { public DrawerClosedEventArgs(View v) { DrawerView = v; } public View DrawerView { get; } }
        public new class LayoutParams : ViewGroup.MarginLayoutParams { public LayoutParams(int w, int h) : base(w, h) { } }
    }
}
