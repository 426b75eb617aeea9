// The stand-in device's view of the screen: prints the top window's shown views and finds them by
// their Resource.Id names. Not part of the app.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using StandIn;
using Window = StandIn.Window;

namespace Device
{
    public static class Screen
    {
        public static void Print(Window w)
        {
            if (w == null) { Host.Print("(no window)"); return; }
            if (w.IsDialog) Host.Print("DIALOG " + w.Owner.GetType().Name);
            else
            {
                Host.Print("ACTIVITY " + w.Activity.GetType().Name);
                var bar = (w.Activity as Android.Support.V7.App.AppCompatActivity)?.SupportActionBar;
                if (bar != null && bar.HomeAsUp) Host.Print("  [up]");
                var menu = w.Activity.optionsMenu as StandIn.Menu;
                var items = menu?.Items.Where(i => i.IsVisible).ToList();
                if (items != null && items.Count > 0) Host.Print("  MENU " + string.Join(" ", items.Select(i => (Res.NameOrNull("Id", i.ItemId) ?? i.ItemId.ToString()) + (string.IsNullOrEmpty(i.Title) ? "" : "(\"" + i.Title + "\")"))));
            }
            foreach (View child in Children(w.Decor)) PrintView(child, 1);
        }

        /// <summary>The children a user sees: in a frame or relative layout, a container holding a shown
        /// fragment covers the siblings before it, as a full-size fragment does on a phone.</summary>
        static IEnumerable<View> Children(View v)
        {
            if (!(v is ViewGroup g)) return Enumerable.Empty<View>();
            var kids = g.ShownChildren.ToList();
            if (v is FrameLayout || v is RelativeLayout)
            {
                // On Android a FrameLayout or RelativeLayout keeps every visible child in the view
                // tree and draws each one. This printer instead drops all siblings before the last
                // visible child holding a visible fragment root, and keeps them all when that
                // child is first (cover 0) or absent (-1).
                int cover = kids.FindLastIndex(c => c.Visibility == ViewStates.Visible && c is ViewGroup cg && cg.children.Any(f => f.isFragmentRoot && f.Visibility == ViewStates.Visible));
                if (cover > 0) kids = kids.Skip(cover).ToList();
            }
            return kids;
        }

        static void PrintView(View v, int depth)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            string line = Describe(v);
            int next = depth;
            if (line != null) { Host.Print(new string(' ', depth * 2) + line); next = depth + 1; }
            if (v is IItemsView list)
            {
                var items = list.ShownItems;
                for (int i = 0; i < items.Count; i++)
                {
                    Host.Print(new string(' ', next * 2) + "[" + i + "]");
                    if (items[i] != null) PrintView(items[i], next + 1);
                }
                return;
            }
            foreach (View c in Children(v)) PrintView(c, next);
        }

        static string Describe(View v)
        {
            string id = v.Id > 0 ? Res.NameOrNull("Id", v.Id) : null;
            var parts = new List<string>();
            if (v is TextView t && !string.IsNullOrEmpty(t.Text)) parts.Add("\"" + t.Text.Replace("\n", "\\n") + "\"");
            if (v is TextView h && string.IsNullOrEmpty(h.Text) && !string.IsNullOrEmpty(h.Hint)) parts.Add("hint \"" + h.Hint + "\"");
            if (v is CompoundButton cb) parts.Add(cb.Checked ? "[checked]" : "[unchecked]");
            if (v is ImageView iv && iv.Shows != null) parts.Add("(" + iv.Shows + ")");
            if (v is VideoView vv && vv.Describe != null) parts.Add("(" + vv.Describe + ")");
            if (!v.Enabled) parts.Add("(disabled)");
            bool plainGroup = v is ViewGroup && !(v is IItemsView);
            if (id == null && parts.Count == 0 && (plainGroup || !(v is TextView || v is ImageView || v is IItemsView))) return null;
            return v.GetType().Name + (id != null ? " #" + id : "") + (parts.Count > 0 ? " " + string.Join(" ", parts) : "");
        }

        static IEnumerable<View> Shown(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            IEnumerable<View> kids = v is IItemsView list ? list.ShownItems.Concat(Children(v)) : Children(v);
            foreach (View c in kids.ToList()) foreach (View d in Shown(c)) yield return d;
        }

        public static View Find(string idName) => FindIn(Windows.Top?.Decor, idName);

        public static View FindIn(View root, string idName)
        {
            if (root == null) return null;
            int id = Res.Id("Id", idName);
            // Android's findViewById also returns views that are invisible or gone, and views
            // inside them. This search walks only visible views and their shown children, so such
            // a view gives null here.
            return Shown(root).FirstOrDefault(v => v.Id == id);
        }

        public static VideoView Video() => Shown(Windows.Top?.Decor).OfType<VideoView>().FirstOrDefault();

        public static View Item(View list, int n)
        {
            var items = (list as IItemsView)?.ShownItems ?? throw new InvalidOperationException("#" + Res.NameOrNull("Id", list.Id) + " is not a list");
            return n >= 0 && n < items.Count ? items[n] : null;
        }

        public static void ClickItem(View list, View item, int n, bool hold) => ((IItemsView)list).ClickItem(n, item, hold);

        /// <summary>A tap on a view without its own click reaches the list item that holds it.</summary>
        public static void ClickInsideItem(View v, bool hold)
        {
            for (View child = v, parent = v.Parent as View; parent != null; child = parent, parent = parent.Parent as View)
            {
                if (parent is IItemsView list)
                {
                    var items = list.ShownItems.ToList();
                    int n = items.IndexOf(child);
                    if (n >= 0) { list.ClickItem(n, child, hold); return; }
                }
            }
        }
    }
}
