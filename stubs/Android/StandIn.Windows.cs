// Stand-in host: windows (activity and dialog view trees), the activity stack with its lifecycle,
// services, permission requests and results answered by the device. Not part of Android.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    /// <summary>The root of a window's view tree.</summary>
    public class DecorView : FrameLayout
    {
        public DecorView(Context context) : base(context) { Id = 16908290; }
    }

    public class Window
    {
        public readonly Activity Activity;
        public readonly DecorView Decor;
        public readonly Android.Views.Window Facade;
        public bool IsDialog;
        public object Owner;
        public Window(Activity activity)
        {
            Activity = activity;
            Decor = new DecorView(activity ?? Application.Context);
            Facade = new Android.Views.Window(this);
        }
        public View Root => Decor;
        public void SetContent(View view)
        {
            Decor.RemoveAllViews();
            if (view != null) { (view.Parent as ViewGroup)?.RemoveView(view); Decor.AddView(view); }
        }
    }

    public static class Windows
    {
        public static readonly List<Window> Shown = new List<Window>();
        public static void Show(Window w) { Shown.Remove(w); Shown.Add(w); }
        public static void Hide(Window w) => Shown.Remove(w);

        /// <summary>The top window: the last dialog of the top activity, else the activity.</summary>
        public static Window Top
        {
            get
            {
                // While another app's activity is in front, no window of this app counts as the
                // top, so commands that act on the screen find nothing until the device returns.
                if (Activities.OtherApp != null) return null;
                Activity top = Activities.Top;
                Window dialog = Shown.LastOrDefault(w => w.Activity == top || w.Activity == null || !Activities.Stack.Contains(w.Activity));
                return dialog ?? top?.window;
            }
        }
    }

    public static class Activities
    {
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<Service> Services = new List<Service>();
        public static readonly List<(BroadcastReceiver, IntentFilter)> Receivers = new List<(BroadcastReceiver, IntentFilter)>();
        public static Activity Top => Stack.LastOrDefault();
        public static bool ScreenOn = true, InBackground;

        /// <summary>An activity of another app (camera, picker, browser) waiting for the device's result.</summary>
        public static (Activity activity, Android.Support.V4.App.Fragment fragment, int requestCode, Intent intent)? PendingResult;
        /// <summary>Another app's activity (camera, picker, share, browser) in front of the app, until the device's result, back or return.</summary>
        public static Intent OtherApp;
        /// <summary>A permission request waiting for the device's grant or deny.</summary>
        public static (Activity activity, Android.Support.V4.App.Fragment fragment, string[] permissions, int requestCode)? PendingPermission;

        public static Type LauncherType(Assembly app) =>
            app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        public static void Start(Context from, Intent intent, int requestCode, Android.Support.V4.App.Fragment fragment)
        {
            Activity caller = from as Activity ?? fragment?.Activity;
            Type type = intent.Component?.Type;
            if (type == null && intent.Component != null) type = Host.AppAssembly?.GetType(intent.Component.ClassName);
            // An intent whose component type is not found is always taken as one that another app
            // handles, so starting it never throws here, unlike Android, which throws
            // ActivityNotFoundException when no activity resolves the intent.
            if (type == null)
            {
                Host.Print("INTENT: " + intent);
                if (requestCode >= 0) PendingResult = (caller, fragment, requestCode, intent);
                Ui.Post(() => ToOtherApp(intent));
                return;
            }
            Ui.Post(() => Launch(type, intent, caller, fragment, requestCode));
        }

        /// <summary>The other app covers the app: its top activity pauses and stops, as on a phone.</summary>
        static void ToOtherApp(Intent intent)
        {
            OtherApp = intent;
            Activity top = Top;
            if (top == null) return;
            if (top.resumed) top.PerformPause();
            if (top.started) top.PerformStop();
        }

        /// <summary>The other app closes: the app's top activity comes back (OnRestart, OnStart, OnResume).</summary>
        public static void BackFromOtherApp()
        {
            OtherApp = null;
            if (Top != null) Resume(Top);
        }

        static void Launch(Type type, Intent intent, Activity caller, Android.Support.V4.App.Fragment fragment, int requestCode)
        {
            if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                foreach (Activity a in Stack.ToList()) Destroy(a);
            else if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                Activity existing = Stack.LastOrDefault(a => a.GetType() == type);
                if (existing != null)
                {
                    foreach (Activity a in Stack.Skip(Stack.IndexOf(existing) + 1).ToList()) Destroy(a);
                    if ((intent.Flags & ActivityFlags.SingleTop) != 0) { existing.Intent = intent; existing.PerformNewIntent(intent); Resume(existing); return; }
                    Destroy(existing);
                }
            }
            Activity previous = Top;
            if (previous != null && previous.resumed) previous.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.caller = caller;
            activity.callerFragment = fragment;
            activity.requestCode = requestCode;
            Stack.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing) return;
            activity.PerformStart();
            activity.PerformResume();
            PrepareMenu(activity);
            if (previous != null && Stack.Contains(previous) && previous.started) previous.PerformStop();
        }

        static void Resume(Activity a)
        {
            if (!ScreenOn || InBackground || OtherApp != null) return;
            if (!a.started) { a.PerformRestart(); a.PerformStart(); }
            if (!a.resumed) { a.PerformResume(); PrepareMenu(a); }
        }

        static void Destroy(Activity a)
        {
            a.IsFinishing = true;
            if (a.resumed) a.PerformPause();
            if (a.started) a.PerformStop();
            if (!a.destroyed) a.PerformDestroy();
            Stack.Remove(a);
            Windows.Shown.RemoveAll(w => w.Activity == a);
        }

        public static void Finish(Activity a)
        {
            if (a.IsFinishing) return;
            a.IsFinishing = true;
            Ui.Post(() =>
            {
                if (!Stack.Contains(a)) return;
                bool wasTop = Top == a;
                if (a.resumed) a.PerformPause();
                Stack.Remove(a);
                Windows.Shown.RemoveAll(w => w.Activity == a);
                if (a.requestCode >= 0 && a.caller != null && Stack.Contains(a.caller))
                    DeliverResult(a.caller, a.callerFragment, a.requestCode, a.resultCode, a.resultData);
                if (wasTop && Top != null) Resume(Top);
                if (a.started) a.PerformStop();
                if (!a.destroyed) a.PerformDestroy();
            });
        }

        public static void DeliverResult(Activity caller, Android.Support.V4.App.Fragment fragment, int requestCode, Result result, Intent data)
        {
            if (fragment != null) fragment.PerformActivityResult(requestCode, result, data);
            else caller.PerformActivityResult(requestCode, result, data);
        }

        public static ComponentName StartService(Intent intent)
        {
            Type type = intent.Component?.Type;
            Service s = Services.FirstOrDefault(x => x.GetType() == type);
            if (s == null)
            {
                s = (Service)Activator.CreateInstance(type, true);
                Services.Add(s);
                s.OnCreate();
            }
            // The start id passed is the number of running services, so repeated starts of one
            // service pass the same id, unlike Android, where each start request gets a new,
            // higher id.
            s.OnStartCommand(intent, 0, Services.Count);
            return intent.Component;
        }

        public static void RequestPermissions(Activity activity, Android.Support.V4.App.Fragment fragment, string[] permissions, int requestCode)
        {
            var granted = Host.GrantedPermissions;
            if (permissions.All(granted.Contains))
            {
                Ui.Post(() => AnswerPermissions(activity, fragment, permissions, requestCode, true));
                return;
            }
            PendingPermission = (activity, fragment, permissions, requestCode);
            Host.Print("PERMISSION: " + string.Join(" ", permissions));
            // The system's permission dialog covers the activity: it pauses, and resumes after the answer.
            if (activity.resumed) activity.PerformPause();
        }

        public static void AnswerPermissions(Activity activity, Android.Support.V4.App.Fragment fragment, string[] permissions, int requestCode, bool grant)
        {
            foreach (string p in permissions) if (grant) Host.SetPermission(p, true);
            var granted = Host.GrantedPermissions;
            var results = permissions.Select(p => granted.Contains(p) ? Permission.Granted : Permission.Denied).ToArray();
            if (fragment != null) fragment.OnRequestPermissionsResult(requestCode, permissions, results);
            else activity.OnRequestPermissionsResult(requestCode, permissions, results);
            if (!activity.resumed && activity == Top) Resume(activity);
        }

        public static void InvalidateMenu(Activity a)
        {
            if (preparing) { invalidatedWhilePreparing = a; return; }
            Ui.Post(() => PrepareMenu(a));
        }

        static Activity invalidatedWhilePreparing;
        /// <summary>A menu invalidated while it was prepared is prepared again on the next frame, as on a phone
        /// (the device: once after each command).</summary>
        public static void PrepareInvalidatedMenu()
        {
            Activity a = invalidatedWhilePreparing;
            invalidatedWhilePreparing = null;
            if (a != null && a == Top) PrepareMenu(a);
        }

        static bool preparing;
        /// <summary>Builds the options menu of a shown activity; an invalidation raised while preparing is ignored.</summary>
        public static void PrepareMenu(Activity a)
        {
            if (preparing || a.IsFinishing) return;
            preparing = true;
            try
            {
                var menu = new Menu(a);
                a.optionsMenu = a.PerformCreateOptionsMenu(menu) ? menu : null;
            }
            finally { preparing = false; }
        }

        public static void Broadcast(string action)
        {
            foreach (var (receiver, filter) in Receivers.ToList())
                if (filter.Actions.Contains(action)) receiver.OnReceive(Top ?? Application.Context, new Intent(action));
        }

        public static void ScreenOff()
        {
            ScreenOn = false;
            Broadcast(Intent.ActionScreenOff);
            Activity top = Top;
            if (top != null) { if (top.resumed) top.PerformPause(); if (top.started) top.PerformStop(); }
        }

        public static void ScreenOnAgain()
        {
            ScreenOn = true;
            Broadcast(Intent.ActionScreenOn);
            if (Top != null) Resume(Top);
        }

        public static void Leave()
        {
            Activity top = Top;
            InBackground = true;
            if (top == null || OtherApp != null) return;
            top.PerformUserLeaveHint();
            if (top.resumed) top.PerformPause();
            if (top.started) top.PerformStop();
        }

        public static void Return()
        {
            InBackground = false;
            // Back from another app that asked no result; one that asks a result waits for it.
            if (PendingResult == null) OtherApp = null;
            if (Top != null) Resume(Top);
        }

        public static void SwipeAway()
        {
            // Each service gets an empty intent, unlike Android, which passes the intent that
            // started the task's root activity.
            foreach (Service s in Services.ToList()) s.OnTaskRemoved(new Intent());
        }
    }

    public static class Services
    {
        static readonly Dictionary<string, object> services = new Dictionary<string, object>();
        public static object Get(Context context, string name)
        {
            if (name == Context.LayoutInflaterService) return new LayoutInflater(context);
            lock (services)
            {
                if (services.TryGetValue(name, out object s)) return s;
                switch (name)
                {
                    case Context.InputMethodService: s = new Android.Views.InputMethods.InputMethodManager(); break;
                    case Context.PowerService: s = new Android.OS.PowerManager(); break;
                    case Context.ConnectivityService: s = new Android.Net.ConnectivityManager(); break;
                    case Context.ClipboardService: s = new ClipboardManager(); break;
                    case Context.WindowService: s = new WindowManagerImpl(); break;
                    case Context.ActivityService: s = new ActivityManager(); break;
                    default: s = null; break;
                }
                services[name] = s;
                return s;
            }
        }
    }
}

namespace Android.OS
{
    public class PowerManager : Java.Lang.Object
    {
        /// <summary>
        /// Both properties only follow the device's screen flag, so leaving the app or another app
        /// in front does not change them.
        /// </summary>
        public bool IsInteractive => StandIn.Activities.ScreenOn;
        public bool IsScreenOn => StandIn.Activities.ScreenOn;
    }
}
