// Stand-in of the Android Support libraries v4/v7 app parts (Xamarin.Android.Support bindings):
// fragments with their manager, transactions and back stack, FragmentActivity, AppCompatActivity
// with its action bar, the v7 AlertDialog, ContextCompat/ActivityCompat.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.Support.V4.App
{
    using View = Android.Views.View; // the namespace Android.Support.V4.View would hide the type
    public partial class Fragment : Java.Lang.Object
    {
        internal FragmentManager manager;
        internal FragmentManager childManager;
        internal int containerId;
        internal bool created, viewCreated, started, resumed;
        public Fragment() { }

        public FragmentActivity Activity => manager?.Activity;
        public Context Context => Activity;
        public View View { get; internal set; }
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public int Id => containerId;
        public bool IsAdded { get; internal set; }
        public bool IsDetached { get; internal set; }
        public bool IsHidden { get; internal set; }
        public bool IsRemoving { get; internal set; }
        public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsShown;
        bool hasOptionsMenu;
        public bool HasOptionsMenu { get => hasOptionsMenu; set => SetHasOptionsMenu(value); }
        public bool IsMenuVisible { get; private set; } = true;
        public FragmentManager FragmentManager => manager;
        public Fragment ParentFragment => manager?.ParentFragment;
        /// <summary>
        /// Without an activity, this stub falls back to the app-wide resources (and GetString with
        /// it), whereas the support library throws IllegalStateException when the fragment is not
        /// attached.
        /// </summary>
        public Android.Content.Res.Resources Resources => Activity?.Resources ?? Android.Content.Res.Resources.App;
        public LayoutInflater LayoutInflater => new LayoutInflater(Activity);
        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] args) => Resources.GetString(resId, args);
        public void SetHasOptionsMenu(bool has) { hasOptionsMenu = has; if (Activity != null) Activities.InvalidateMenu(Activity); }

        public virtual void OnAttach(Context context) { }
        public virtual void OnAttach(Android.App.Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        public void StartActivity(Intent intent) => Activities.Start(Activity, intent, -1, null);
        public void StartActivityForResult(Intent intent, int requestCode) => Activities.Start(Activity, intent, requestCode, this);
        public void RequestPermissions(string[] permissions, int requestCode) => Activities.RequestPermissions(Activity, this, permissions, requestCode);
        /// <summary>
        /// Fixed false in this stub; the support library returns true when the user has denied the
        /// permission before without choosing not to be asked again.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;
        internal void PerformActivityResult(int requestCode, Android.App.Result result, Intent data) => OnActivityResult(requestCode, (int)result, data);
    }

    public partial class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
        public void Show(FragmentManager manager, string tag) { manager.BeginTransaction().Add(this, tag).Commit(); }
        public virtual void Dismiss() { Dialog?.Dismiss(); manager?.BeginTransaction().Remove(this).Commit(); }
        /// <summary>
        /// Empty body: style and theme are ignored here, while the support library stores them and
        /// applies them to the dialog that OnCreateDialog builds.
        /// </summary>
        public void SetStyle(int style, int theme) { }
        internal void ShowDialog()
        {
            Dialog = OnCreateDialog(null);
            if (View != null) Dialog.SetContentView(View);
            Dialog.SetCancelable(Cancelable);
            Dialog.Show();
        }
    }

    public partial class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;
        internal readonly FragmentActivity Activity;
        internal readonly Fragment ParentFragment;
        internal readonly List<Fragment> added = new List<Fragment>();
        readonly List<BackStackRecord> backStack = new List<BackStackRecord>();
        readonly List<IOnBackStackChangedListener> listeners = new List<IOnBackStackChangedListener>();
        public event EventHandler BackStackChanged;

        internal FragmentManager(FragmentActivity activity, Fragment parent) { Activity = activity; ParentFragment = parent; }

        public FragmentTransaction BeginTransaction() => new BackStackRecord(this);
        public Fragment FindFragmentByTag(string tag) => added.LastOrDefault(f => f.Tag == tag) ?? backStack.SelectMany(r => r.ops).Select(o => o.fragment).LastOrDefault(f => f.Tag == tag && f.IsAdded);
        public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.containerId == id && !f.IsDetached);
        public IList<Fragment> Fragments => added.ToList();
        public int BackStackEntryCount => backStack.Count;
        public bool IsDestroyed => Activity?.IsDestroyed ?? false;

        internal readonly List<BackStackRecord> pending = new List<BackStackRecord>();
        internal void Enqueue(BackStackRecord r)
        {
            pending.Add(r);
            Ui.Post(RunPending);
        }
        internal void RunPending()
        {
            while (pending.Count > 0)
            {
                var r = pending[0];
                pending.RemoveAt(0);
                r.Run();
            }
        }

        internal void PushBackStack(BackStackRecord r) { backStack.Add(r); Changed(); }
        void Changed()
        {
            foreach (var l in listeners.ToList()) l.OnBackStackChanged();
            BackStackChanged?.Invoke(this, EventArgs.Empty);
            if (Activity != null) Activities.InvalidateMenu(Activity);
        }

        public void PopBackStack() => Ui.Post(() => PopBackStackImmediate());
        public void PopBackStack(string name, int flags) => Ui.Post(() => PopBackStackImmediate(name, flags));
        /// <summary>
        /// Ignores id and flags and pops only the top entry, whereas the support library pops back
        /// to the entry with that id, and also pops that entry when PopBackStackInclusive is set.
        /// </summary>
        public void PopBackStack(int id, int flags) => Ui.Post(() => PopBackStackImmediate());
        public bool PopBackStackImmediate()
        {
            RunPending();
            if (backStack.Count == 0) return false;
            var r = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            r.Reverse();
            Changed();
            return true;
        }
        public bool PopBackStackImmediate(string name, int flags)
        {
            RunPending();
            // Differs from the support library in two cases. A null name without
            // PopBackStackInclusive gives index Count, so nothing is popped and false is returned,
            // where the library pops the top entry. With the flag and a name, only the last entry
            // of that name goes, where the library also pops the adjacent earlier entries sharing
            // that name.
            int index = name == null ? backStack.Count - 1 : backStack.FindLastIndex(r => r.Name == name);
            if (index < 0) return false;
            if ((flags & PopBackStackInclusive) == 0) index++;
            if (name == null && (flags & PopBackStackInclusive) != 0) index = 0;
            if (index >= backStack.Count) return false;
            while (backStack.Count > index)
            {
                var r = backStack[backStack.Count - 1];
                backStack.RemoveAt(backStack.Count - 1);
                r.Reverse();
            }
            Changed();
            return true;
        }

        internal ViewGroup Container(int id)
        {
            View found = ParentFragment?.View?.FindViewById(id) ?? Activity.window.Root.FindViewById(id);
            if (found == null) throw new Java.Lang.IllegalArgumentException($"No view found for id 0x{id:x} ({Res.NameOrNull("Id", id)}) for fragment");
            return (ViewGroup)found;
        }

        // Lifecycle, following the host (activity or parent fragment).
        internal bool HostStarted => ParentFragment != null ? ParentFragment.started : Activity.started;
        internal bool HostResumed => ParentFragment != null ? ParentFragment.resumed : Activity.resumed;

        internal void MoveUp(Fragment f)
        {
            if (!f.created)
            {
                f.manager = this;
                // Both overloads are called here. In the support library the manager calls only
                // OnAttach(Context), whose base implementation forwards to OnAttach(Activity), so
                // an override that skips base never reaches the activity overload there.
                f.OnAttach((Context)Activity);
                f.OnAttach((Android.App.Activity)Activity);
                f.OnCreate(null);
                f.created = true;
            }
            if (!f.viewCreated && !f.IsDetached)
            {
                ViewGroup container = f.containerId != 0 ? Container(f.containerId) : null;
                View v = f.OnCreateView(new LayoutInflater(Activity), container, null);
                f.View = v;
                f.viewCreated = true;
                if (v != null) v.isFragmentRoot = true;
                if (v != null)
                {
                    if (f.IsHidden) v.Visibility = ViewStates.Gone;
                    if (container != null) { (v.Parent as ViewGroup)?.RemoveView(v); container.AddView(v); }
                    f.OnViewCreated(v, null);
                }
                f.OnActivityCreated(null);
                if (f is DialogFragment df && df.ShowsDialog) df.ShowDialog();
            }
            if (f.viewCreated && HostStarted && !f.started) { f.started = true; f.OnStart(); f.childManager?.DispatchStart(); }
            if (f.started && HostResumed && !f.resumed) { f.resumed = true; f.OnResume(); f.childManager?.DispatchResume(); }
        }

        internal void MoveDown(Fragment f, bool destroy)
        {
            if (f.resumed) { f.childManager?.DispatchPause(); f.resumed = false; f.OnPause(); }
            if (f.started) { f.childManager?.DispatchStop(); f.started = false; f.OnStop(); }
            if (f.viewCreated)
            {
                f.childManager?.DispatchDestroy();
                f.OnDestroyView();
                (f.View?.Parent as ViewGroup)?.RemoveView(f.View);
                if (f is DialogFragment df) df.Dialog?.Dismiss();
                f.View = null;
                f.viewCreated = false;
            }
            if (destroy && f.created)
            {
                f.OnDestroy();
                f.OnDetach();
                f.created = false;
            }
        }

        internal void DispatchStart() { foreach (var f in added.ToList()) if (!f.IsDetached) MoveUp(f); }
        internal void DispatchResume() { foreach (var f in added.ToList()) if (!f.IsDetached) MoveUp(f); }
        internal void DispatchPause() { foreach (var f in added.ToList()) if (f.resumed) { f.childManager?.DispatchPause(); f.resumed = false; f.OnPause(); } }
        internal void DispatchStop() { foreach (var f in added.ToList()) if (f.started) { f.childManager?.DispatchStop(); f.started = false; f.OnStop(); } }
        internal void DispatchDestroy() { foreach (var f in added.ToList()) { MoveDown(f, true); } added.Clear(); }

        internal IEnumerable<Fragment> MenuFragments()
        {
            foreach (var f in added.ToList())
            {
                if (f.IsDetached || f.IsHidden || !f.viewCreated) continue;
                if (f.HasOptionsMenu && f.IsMenuVisible) yield return f;
                if (f.childManager != null) foreach (var c in f.childManager.MenuFragments()) yield return c;
            }
        }

        public interface IOnBackStackChangedListener { void OnBackStackChanged(); }
        public interface IBackStackEntry { string Name { get; } int Id { get; } }
    }

    public abstract partial class FragmentTransaction : Java.Lang.Object
    {
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Add(Fragment fragment, string tag);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Remove(Fragment fragment);
        public abstract FragmentTransaction Detach(Fragment fragment);
        public abstract FragmentTransaction Attach(Fragment fragment);
        public abstract FragmentTransaction Show(Fragment fragment);
        public abstract FragmentTransaction Hide(Fragment fragment);
        public abstract FragmentTransaction AddToBackStack(string name);
        public abstract int Commit();
        public abstract int CommitAllowingStateLoss();
        public abstract void CommitNow();
        /// <summary>
        /// Fixed false in this stub; the support library returns true while the transaction holds
        /// no operations.
        /// </summary>
        public bool IsEmpty => false;
    }

    internal sealed partial class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
    {
        internal enum Cmd { Add, Replace, Remove, Detach, Attach, Show, Hide }
        internal sealed partial class Op { public Cmd cmd; public Fragment fragment; public int container; public string tag; public List<Fragment> removed = new List<Fragment>(); }
        readonly FragmentManager fm;
        internal readonly List<Op> ops = new List<Op>();
        bool addToBackStack, committed;
        static int ids;
        readonly int id = ++ids;
        public string Name { get; private set; }
        public int Id => id;
        public BackStackRecord(FragmentManager fm) { this.fm = fm; }

        FragmentTransaction Do(Cmd cmd, Fragment f, int container = 0, string tag = null) { ops.Add(new Op { cmd = cmd, fragment = f, container = container, tag = tag }); return this; }
        public override FragmentTransaction Add(int c, Fragment f) => Do(Cmd.Add, f, c);
        public override FragmentTransaction Add(int c, Fragment f, string tag) => Do(Cmd.Add, f, c, tag);
        public override FragmentTransaction Add(Fragment f, string tag) => Do(Cmd.Add, f, 0, tag);
        public override FragmentTransaction Replace(int c, Fragment f) => Do(Cmd.Replace, f, c);
        public override FragmentTransaction Replace(int c, Fragment f, string tag) => Do(Cmd.Replace, f, c, tag);
        public override FragmentTransaction Remove(Fragment f) => Do(Cmd.Remove, f);
        public override FragmentTransaction Detach(Fragment f) => Do(Cmd.Detach, f);
        public override FragmentTransaction Attach(Fragment f) => Do(Cmd.Attach, f);
        public override FragmentTransaction Show(Fragment f) => Do(Cmd.Show, f);
        public override FragmentTransaction Hide(Fragment f) => Do(Cmd.Hide, f);
        public override FragmentTransaction AddToBackStack(string name) { addToBackStack = true; Name = name; return this; }
        /// <summary>
        /// Unlike the support library, this stub does not throw when called after the activity has
        /// saved its state, so CommitAllowingStateLoss behaves exactly the same.
        /// </summary>
        public override int Commit()
        {
            if (committed) throw new Java.Lang.IllegalStateException("commit already called");
            committed = true;
            fm.Enqueue(this);
            return addToBackStack ? id : -1;
        }
        public override int CommitAllowingStateLoss() => Commit();
        /// <summary>
        /// Runs synchronously without the support library's check: the library throws
        /// IllegalStateException if AddToBackStack was called, while here such a transaction is
        /// simply pushed onto the back stack.
        /// </summary>
        public override void CommitNow() { committed = true; Run(); }

        void AddFragment(Fragment f, int container, string tag)
        {
            if (f.IsAdded && fm.added.Contains(f)) throw new Java.Lang.IllegalStateException("Fragment already added: " + f.GetType().Name);
            if (container != 0) f.containerId = container;
            if (tag != null) f.Tag = tag;
            f.IsAdded = true; f.IsRemoving = false; f.IsDetached = false;
            fm.added.Add(f);
            fm.MoveUp(f);
        }
        void RemoveFragment(Fragment f)
        {
            if (!fm.added.Remove(f)) return;
            f.IsRemoving = true;
            fm.MoveDown(f, !addToBackStack);
            f.IsAdded = false;
        }

        internal void Run()
        {
            foreach (var op in ops)
            {
                var f = op.fragment;
                switch (op.cmd)
                {
                    case Cmd.Add: AddFragment(f, op.container, op.tag); break;
                    case Cmd.Replace:
                        op.removed = fm.added.Where(x => x.containerId == op.container && x != f).ToList();
                        foreach (var old in op.removed) RemoveFragment(old);
                        AddFragment(f, op.container, op.tag);
                        break;
                    case Cmd.Remove: RemoveFragment(f); break;
                    case Cmd.Detach: if (!f.IsDetached) { f.IsDetached = true; fm.MoveDown(f, false); } break;
                    case Cmd.Attach: if (f.IsDetached) { f.IsDetached = false; fm.MoveUp(f); } break;
                    case Cmd.Hide: if (!f.IsHidden) { f.IsHidden = true; if (f.View != null) f.View.Visibility = ViewStates.Gone; f.OnHiddenChanged(true); } break;
                    case Cmd.Show: if (f.IsHidden) { f.IsHidden = false; if (f.View != null) f.View.Visibility = ViewStates.Visible; f.OnHiddenChanged(false); } break;
                }
            }
            if (addToBackStack) fm.PushBackStack(this);
            else if (fm.Activity != null) Activities.InvalidateMenu(fm.Activity);
        }

        internal void Reverse()
        {
            for (int i = ops.Count - 1; i >= 0; i--)
            {
                var op = ops[i];
                var f = op.fragment;
                switch (op.cmd)
                {
                    case Cmd.Add: fm.added.Remove(f); f.IsRemoving = true; fm.MoveDown(f, true); f.IsAdded = false; break;
                    case Cmd.Replace:
                        fm.added.Remove(f); f.IsRemoving = true; fm.MoveDown(f, true); f.IsAdded = false;
                        foreach (var old in op.removed) { old.IsAdded = true; old.IsRemoving = false; fm.added.Add(old); fm.MoveUp(old); }
                        break;
                    case Cmd.Remove: f.IsAdded = true; f.IsRemoving = false; fm.added.Add(f); fm.MoveUp(f); break;
                    case Cmd.Detach: f.IsDetached = false; fm.MoveUp(f); break;
                    case Cmd.Attach: f.IsDetached = true; fm.MoveDown(f, false); break;
                    case Cmd.Hide: f.IsHidden = false; if (f.View != null) f.View.Visibility = ViewStates.Visible; f.OnHiddenChanged(false); break;
                    case Cmd.Show: f.IsHidden = true; if (f.View != null) f.View.Visibility = ViewStates.Gone; f.OnHiddenChanged(true); break;
                }
            }
        }
    }

    public partial class FragmentActivity : Android.App.Activity
    {
        readonly FragmentManager fragments;
        public FragmentActivity() { fragments = new FragmentManager(this, null); }
        public FragmentManager SupportFragmentManager => fragments;
        public override void OnBackPressed()
        {
            if (!fragments.PopBackStackImmediate()) base.OnBackPressed();
        }

        internal override void PerformStart() { base.PerformStart(); fragments.RunPending(); fragments.DispatchStart(); }
        internal override void PerformResume() { base.PerformResume(); fragments.RunPending(); fragments.DispatchResume(); }
        internal override void PerformPause() { fragments.DispatchPause(); base.PerformPause(); }
        internal override void PerformStop() { fragments.DispatchStop(); base.PerformStop(); }
        internal override void PerformDestroy() { fragments.DispatchDestroy(); base.PerformDestroy(); }
        internal override bool PerformCreateOptionsMenu(IMenu menu)
        {
            bool show = OnCreateOptionsMenu(menu);
            var inflater = MenuInflater;
            foreach (var f in fragments.MenuFragments().ToList()) { f.OnCreateOptionsMenu(menu, inflater); show = true; }
            show &= OnPrepareOptionsMenu(menu);
            foreach (var f in fragments.MenuFragments().ToList()) f.OnPrepareOptionsMenu(menu);
            return show;
        }
        internal override bool PerformOptionsItemSelected(IMenuItem item)
        {
            if (OnOptionsItemSelected(item)) return true;
            foreach (var f in fragments.MenuFragments().ToList()) if (f.OnOptionsItemSelected(item)) return true;
            return false;
        }
    }
}

namespace Android.Support.V4.Content
{
    using View = Android.Views.View;
    public partial class ContextCompat : Java.Lang.Object
    {
        public static Permission CheckSelfPermission(Context context, string permission) => Host.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        /// <summary>
        /// Ignores id and returns an empty Drawable, whereas the support library loads the drawable
        /// resource and throws Resources.NotFoundException for an unknown id.
        /// </summary>
        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => new Android.Graphics.Drawables.Drawable();
        public static Android.Graphics.Color GetColor(Context context, int id) => new Android.Graphics.Color(context.Resources.GetColor(id));
        public static Java.IO.File[] GetExternalFilesDirs(Context context, string type) => context.GetExternalFilesDirs(type);
    }

}

namespace Android.Support.V4.App
{
    using View = Android.Views.View;
    public partial class ActivityCompat : Android.Support.V4.Content.ContextCompat
    {
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => Activities.RequestPermissions(activity, null, permissions, requestCode);
        /// <summary>
        /// Fixed false, unlike the support library, which asks the activity whether a rationale
        /// should be shown for the permission.
        /// </summary>
        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => false;
        public static void FinishAffinity(Android.App.Activity activity) => activity.FinishAffinity();
    }
}
