// Stand-in of Android.App (Mono.Android): activities with their lifecycle run by the stand-in's
// activity stack, the application, services, attributes, dialogs and alert dialogs as windows.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using StandIn;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }
    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public bool Immersive { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed partial class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute(string name) { }
    }

    public partial class Application : ContextWrapper
    {
        public static Context Context { get; } = new Application();
        public override Context ApplicationContext => this;
        public virtual void OnCreate() { }
    }

    public partial class Activity : ContextThemeWrapper
    {
        internal readonly StandIn.Window window;
        internal Activity caller;
        internal Android.Support.V4.App.Fragment callerFragment;
        internal int requestCode = -1;
        internal Result resultCode = Result.Canceled;
        internal Intent resultData;
        internal bool started, resumed, destroyed;
        internal IMenu optionsMenu;

        public Activity() { window = new StandIn.Window(this); }

        public Intent Intent { get; set; }
        public Views.Window Window => window.Facade;
        public override Views.LayoutInflater LayoutInflater => new Views.LayoutInflater(this);
        public MenuInflater MenuInflater => new MenuInflater(this);
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed => destroyed;
        public Activity Parent => null;
        /// <summary>
        /// The orientation is fixed at Portrait and ignores the Activity attribute, whereas Android
        /// reports the orientation declared in the manifest, or Unspecified when none is declared.
        /// </summary>
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Portrait;
        public Android.Views.IWindowManager WindowManager { get; } = new Android.Views.WindowManagerImpl();
        public override Context ApplicationContext => Application.Context;
        public virtual Java.Lang.ICharSequence TitleFormatted { get; set; }
        public string Title { get; set; }
        public ComponentName ComponentName => new ComponentName(this, GetType());
        public Android.App.FragmentManager FragmentManager { get; } = new Android.App.FragmentManager();

        public virtual void SetContentView(int layoutResID) => window.SetContent(LayoutInflater.Inflate(layoutResID, null));
        public virtual void SetContentView(View view) => window.SetContent(view);
        public View FindViewById(int id) => window.Root?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)window.Root?.FindViewById(id);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnUserLeaveHint() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        public virtual void Finish() => Activities.Finish(this);
        public void FinishAffinity() { foreach (var a in Activities.Stack.ToList()) a.Finish(); }
        public void RunOnUiThread(Action action) { if (Ui.IsUiThread) action(); else Ui.Post(action); }
        public void RunOnUiThread(Java.Lang.IRunnable r) => RunOnUiThread(r.Run);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Activities.Start(this, intent, requestCode, null);
        public void StartActivityForResult(Type type, int requestCode) => StartActivityForResult(new Intent(this, type), requestCode);
        public virtual void InvalidateOptionsMenu() => Activities.InvalidateMenu(this);
        public void RequestPermissions(string[] permissions, int requestCode) => Activities.RequestPermissions(this, null, permissions, requestCode);
        public bool ShouldShowRequestPermissionRationale(string permission) => false;
        public void OverridePendingTransition(int enter, int exit) { }
        public void SetTitle(int resId) => Title = GetString(resId);
        /// <summary>
        /// The feature is not applied and the call always reports true, unlike Android, which can
        /// report false for a feature it does not support.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures feature) => true;

        internal virtual void PerformCreate(Bundle b) { OnCreate(b); OnPostCreate(b); }
        internal virtual void PerformStart() { started = true; OnStart(); }
        internal void PerformRestart() => OnRestart();
        internal virtual void PerformResume() { resumed = true; OnResume(); OnPostResume(); }
        internal virtual void PerformPause() { resumed = false; OnPause(); }
        internal virtual void PerformStop() { started = false; OnStop(); }
        internal virtual void PerformDestroy() { destroyed = true; OnDestroy(); }
        internal void PerformUserLeaveHint() => OnUserLeaveHint();
        internal void PerformNewIntent(Intent i) => OnNewIntent(i);
        internal virtual void PerformActivityResult(int rc, Result result, Intent data) => OnActivityResult(rc, result, data);
        internal virtual void PerformBack() => OnBackPressed();
        internal virtual bool PerformCreateOptionsMenu(IMenu menu) => OnCreateOptionsMenu(menu) && OnPrepareOptionsMenu(menu);
        internal virtual bool PerformOptionsItemSelected(IMenuItem item) => OnOptionsItemSelected(item);
        internal virtual bool PerformUp(IMenuItem home) => OnOptionsItemSelected(home);
    }

    public partial class FragmentManager : Java.Lang.Object { }

    public abstract partial class Service : ContextWrapper
    {
        public virtual void OnCreate() { }
        public abstract IBinder OnBind(Intent intent);
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
        public virtual void OnTaskRemoved(Intent rootIntent) { }
    }

    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal readonly StandIn.Window window;
        protected readonly Context ContextField;
        public Dialog(Context context) { ContextField = context; window = new StandIn.Window(context as Activity) { IsDialog = true, Owner = this }; }
        public Dialog(Context context, int themeResId) : this(context) { }
        public Context Context => ContextField;
        public Views.Window Window => window.Facade;
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;
        IDialogInterfaceOnDismissListener dismissListener;
        IDialogInterfaceOnCancelListener cancelListener;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }
        bool created;

        public virtual void SetContentView(int layoutResID) => window.SetContent(new LayoutInflater(Context).Inflate(layoutResID, null));
        public virtual void SetContentView(View view) => window.SetContent(view);
        public View FindViewById(int id) => window.Root?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)window.Root?.FindViewById(id);
        public void SetCancelable(bool flag) => Cancelable = flag;
        /// <summary>
        /// The flag is ignored here, so touching outside never cancels the dialog; Android cancels
        /// on an outside touch when this is set to true.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }
        public void SetTitle(string title) => Title = title;
        public string Title { get; set; }
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener l) => dismissListener = l;
        /// <summary>
        /// The feature is never applied and true is always returned.
        /// </summary>
        public bool RequestWindowFeature(int feature) => true;

        public virtual void Show()
        {
            if (!created) { created = true; OnCreate(null); BeforeShow(); }
            if (IsShowing) return;
            IsShowing = true;
            Windows.Show(window);
            OnStart();
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }
        internal virtual void BeforeShow() { }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Windows.Hide(window);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            dismissListener?.OnDismiss(this);
        }
        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            cancelListener?.OnCancel(this);
            Dismiss();
        }
        public void Hide() { if (IsShowing) { IsShowing = false; Windows.Hide(window); } }
    }

    /// <summary>The framework's AlertDialog: title, message, an optional view and up to three buttons
    /// (ids android:id/button1..3 as Android gives them).</summary>
    public partial class AlertDialog : Dialog
    {
        public const int ButtonPositiveId = 16908313, ButtonNegativeId = 16908314, ButtonNeutralId = 16908315;
        internal string message;
        internal View customView;
        internal readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        internal string[] items; internal EventHandler<DialogClickEventArgs> itemHandler;

        public AlertDialog(Context context) : base(context) { }
        /// <summary>
        /// Only the field is stored. The text view is built once, in BeforeShow on the first Show,
        /// so a message set later does not change a dialog already on screen. On Android,
        /// setMessage updates the shown message.
        /// </summary>
        public void SetMessage(string message) { this.message = message; }
        public void SetView(View view) { customView = view; }

        internal override void BeforeShow()
        {
            var root = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            if (Title != null) root.AddView(new TextView(Context) { Text = Title, Id = 16908310 });
            if (message != null) root.AddView(new TextView(Context) { Text = message, Id = 16908299 });
            if (customView != null) { (customView.Parent as ViewGroup)?.RemoveView(customView); root.AddView(customView); }
            if (items != null)
            {
                var list = new ListView(Context) { Id = 16908298 };
                list.Adapter = new ArrayAdapter<string>(Context, 0, items);
                list.ItemClick += (s, e) => { itemHandler?.Invoke(this, new DialogClickEventArgs(e.Position)); Dismiss(); };
                root.AddView(list);
            }
            foreach (var kv in buttons.OrderBy(k => -k.Key))
            {
                int which = kv.Key;
                var b = new Button(Context) { Text = kv.Value.text, Id = which == -1 ? ButtonPositiveId : which == -2 ? ButtonNegativeId : ButtonNeutralId };
                var handler = kv.Value.handler;
                b.Click += (s, e) => { handler?.Invoke(this, new DialogClickEventArgs(which)); Dismiss(); };
                root.AddView(b);
            }
            window.SetContent(root);
        }

        public partial class Builder : BuilderOf<AlertDialog, Builder>
        {
            public Builder(Context context) : base(new AlertDialog(context)) { }
            public Builder(Context context, int theme) : this(context) { }
        }

        /// <summary>The builder's steps, shared by the framework's and the support library's dialogs.</summary>
        public abstract partial class BuilderOf<TDialog, TBuilder> : Java.Lang.Object where TDialog : AlertDialog where TBuilder : BuilderOf<TDialog, TBuilder>
        {
            readonly TDialog dialog;
            protected BuilderOf(TDialog dialog) { this.dialog = dialog; }
            TBuilder Me => (TBuilder)this;
            public TBuilder SetTitle(string title) { dialog.Title = title; return Me; }
            public TBuilder SetTitle(int resId) { dialog.Title = dialog.Context.GetString(resId); return Me; }
            public TBuilder SetMessage(string message) { dialog.message = message; return Me; }
            public TBuilder SetMessage(int resId) { dialog.message = dialog.Context.GetString(resId); return Me; }
            public TBuilder SetView(View view) { dialog.customView = view; return Me; }
            public TBuilder SetView(int layoutResId) { dialog.customView = new LayoutInflater(dialog.Context).Inflate(layoutResId, null); return Me; }
            public TBuilder SetCancelable(bool c) { dialog.SetCancelable(c); return Me; }
            public TBuilder SetIcon(int resId) => Me;
            public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> h) { dialog.buttons[-1] = (text, h); return Me; }
            public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> h) { dialog.buttons[-2] = (text, h); return Me; }
            public TBuilder SetPositiveButton(int resId, EventHandler<DialogClickEventArgs> h) => SetPositiveButton(dialog.Context.GetString(resId), h);
            public TBuilder SetNegativeButton(int resId, EventHandler<DialogClickEventArgs> h) => SetNegativeButton(dialog.Context.GetString(resId), h);
            public TBuilder SetOnDismissListener(IDialogInterfaceOnDismissListener l) { dialog.SetOnDismissListener(l); return Me; }
            /// <summary>
            /// Every call gives back the one dialog made by the constructor, so a second Create or
            /// Show reuses it. On Android each create builds a new AlertDialog.
            /// </summary>
            public TDialog Create() => dialog;
            public TDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public partial class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public bool Indeterminate { get; set; }
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public new void SetMessage(string message)
        {
            base.SetMessage(message);
            var text = FindViewById<TextView>(16908299);
            if (text != null) text.Text = message;
        }
        /// <summary>
        /// The style is ignored, and Progress and Max are never drawn; Android shows a spinner or a
        /// horizontal bar.
        /// </summary>
        public void SetProgressStyle(ProgressDialogStyle style) { }
        public static ProgressDialog Show(Context context, string title, string message) { var d = new ProgressDialog(context) { Title = title }; d.SetMessage(message); d.Show(); return d; }
    }

    public partial class ActivityManager : Java.Lang.Object { }
}
