// Stand-in of Android's layout and menu inflation: reads Resources/layout/*.xml and
// Resources/menu/*.xml of the app, makes stand-in views (or the app's own view classes) and menu
// items, with ids matched through the app's Resource class. Not part of Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    public static class Inflater
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        static readonly XNamespace App = "http://schemas.android.com/apk/res-auto";

        public static View Inflate(Context context, int layoutId)
        {
            string name = Res.Name("Layout", layoutId);
            string file = Res.ResourcePath("layout", name + ".xml");
            if (!File.Exists(file)) throw new Android.Content.Res.Resources.NotFoundException("Layout resource " + name + " is missing: " + file);
            XElement root = XDocument.Load(file).Root;
            // A merge root is wrapped in a new FrameLayout here. Android's LayoutInflater only
            // inflates merge into a given parent and throws otherwise.
            if (root.Name.LocalName == "merge")
            {
                var frame = new FrameLayout(context);
                foreach (XElement child in root.Elements()) Add(context, frame, child);
                return frame;
            }
            return Make(context, root);
        }

        static void Add(Context context, ViewGroup parent, XElement e)
        {
            if (e.Name.LocalName == "include")
            {
                // Of the include tag's own attributes, only id and visibility are applied; Android
                // also applies its layout_ attributes.
                string layout = ((string)e.Attribute("layout")).Substring("@layout/".Length);
                View included = Inflate(context, Res.Id("Layout", layout));
                string id = (string)e.Attribute(A + "id");
                if (id != null) included.Id = ViewId(id);
                ApplyVisibility(included, e);
                parent.AddView(included);
                return;
            }
            // requestFocus is dropped here; Android gives focus to the enclosing view.
            if (e.Name.LocalName == "requestFocus") return;
            parent.AddView(Make(context, e));
        }

        static View Make(Context context, XElement e)
        {
            string tag = e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName;
            Type type = ViewType(tag);
            var attrs = new XmlAttributes(e.Attributes().ToDictionary(a => (a.Name.Namespace == A ? "android:" : a.Name.Namespace == App ? "app:" : "") + a.Name.LocalName, a => a.Value));
            ConstructorInfo ctor = type.GetConstructor(new[] { typeof(Context), typeof(Android.Util.IAttributeSet) });
            // This falls back to a constructor taking only Context. Android requires the (Context,
            // AttributeSet) constructor and throws InflateException without it.
            View view = ctor != null ? (View)ctor.Invoke(new object[] { context, attrs }) : (View)Activator.CreateInstance(type, context);
            string id = (string)e.Attribute(A + "id");
            if (id != null) view.Id = ViewId(id);
            if (view is TextView tv)
            {
                string text = (string)e.Attribute(A + "text");
                if (text != null) tv.Text = Res.Text(text);
                string hint = (string)e.Attribute(A + "hint");
                if (hint != null) tv.Hint = Res.Text(hint);
            }
            if (view is CompoundButton cb && (string)e.Attribute(A + "checked") == "true") cb.Checked = true;
            if (view is LinearLayout ll && (string)e.Attribute(A + "orientation") == "vertical") ll.Orientation = Orientation.Vertical;
            if ((string)e.Attribute(A + "enabled") == "false") view.Enabled = false;
            string background = (string)e.Attribute(A + "background");
            // No drawable or color is loaded: any @drawable gives an empty GradientDrawable, and
            // anything else a transparent ColorDrawable.
            if (background != null)
                view.Background = background.StartsWith("@drawable/") ? new Android.Graphics.Drawables.GradientDrawable() : (Android.Graphics.Drawables.Drawable)new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent);
            string src = (string)e.Attribute(A + "src");
            if (src != null && view is ImageView image)
            {
                string kind = src.StartsWith("@mipmap/") ? "Mipmap" : "Drawable";
                image.SetImageResource(Res.Id(kind, src.Substring(src.IndexOf('/') + 1)));
            }
            ApplyVisibility(view, e);
            if (view is ViewGroup group)
                foreach (XElement child in e.Elements()) Add(context, group, child);
            view.FinishInflate();
            return view;
        }

        static void ApplyVisibility(View view, XElement e)
        {
            switch ((string)e.Attribute(A + "visibility"))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
            }
        }

        public static int ViewId(string id)
        {
            int slash = id.IndexOf('/');
            string name = id.Substring(slash + 1);
            if (id.StartsWith("@android:id/") || id.StartsWith("@+android:id/"))
                return (int)typeof(Android.Resource.Id).GetField(char.ToUpper(name[0]) + name.Substring(1)).GetValue(null);
            return Res.Id("Id", name);
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly string[] plainNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

        public static Type ViewType(string tag)
        {
            lock (types)
            {
                if (types.TryGetValue(tag, out Type t)) return t;
                Assembly stand = typeof(View).Assembly;
                if (!tag.Contains('.'))
                    t = plainNamespaces.Select(ns => stand.GetType(ns + tag)).FirstOrDefault(x => x != null);
                else
                {
                    t = Host.AppAssembly?.GetType(tag);
                    if (t == null)
                    {
                        string name = string.Join(".", tag.Split('.').Select(p => char.ToUpper(p[0]) + p.Substring(1)));
                        t = stand.GetType(name) ?? Host.AppAssembly?.GetTypes().FirstOrDefault(x => string.Equals(x.FullName, tag, StringComparison.OrdinalIgnoreCase));
                    }
                }
                // Android reports an unknown class with InflateException, not
                // InvalidOperationException.
                if (t == null || !typeof(View).IsAssignableFrom(t)) throw new InvalidOperationException("The layout names a view class that does not exist: " + tag);
                types[tag] = t;
                return t;
            }
        }

        public static void InflateMenu(Context context, int menuId, Menu menu)
        {
            string name = Res.Name("Menu", menuId);
            string file = Res.ResourcePath("menu", name + ".xml");
            if (!File.Exists(file)) throw new Android.Content.Res.Resources.NotFoundException("Menu resource " + name + " is missing: " + file);
            // Items from any depth go into one flat list, so groups and submenus are not built as
            // Android would. Icon and showAsAction are not read.
            foreach (XElement item in XDocument.Load(file).Root.Descendants().Where(x => x.Name.LocalName == "item"))
            {
                var mi = new MenuItem(Res.Id("Id", ((string)item.Attribute(A + "id")).Substring(((string)item.Attribute(A + "id")).IndexOf('/') + 1)), Res.Text((string)item.Attribute(A + "title") ?? ""));
                if ((string)item.Attribute(A + "visible") == "false") mi.SetVisible(false);
                if ((string)item.Attribute(A + "enabled") == "false") mi.SetEnabled(false);
                if ((string)item.Attribute(A + "checked") == "true") mi.SetChecked(true);
                menu.Items.Add(mi);
            }
        }
    }

    public class Menu : Java.Lang.Object, IMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();
        public Menu(Context context) { }
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
        public IMenuItem Add(string title) { var i = new MenuItem(0, title); Items.Add(i); return i; }
        /// <summary>
        /// groupId and order are ignored here, so items keep insertion order.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new MenuItem(itemId, title); Items.Add(i); return i; }
        public IMenuItem GetItem(int index) => Items[index];
        public int Size() => Items.Count;
        public void Clear() => Items.Clear();
        public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);
        public bool HasVisibleItems => Items.Any(i => i.IsVisible);
        /// <summary>
        /// This does nothing here; Android shows or hides the group's items.
        /// </summary>
        public void SetGroupVisible(int group, bool visible) { }
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int id, string title) { ItemId = id; Title = title; }
        public int ItemId { get; }
        public string Title { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);
        public bool IsVisible { get; private set; } = true;
        public bool IsChecked { get; private set; }
        public bool IsEnabled { get; private set; } = true;
        public View ActionView { get; private set; }
        public Android.Graphics.Drawables.Drawable Icon { get; private set; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetChecked(bool check) { IsChecked = check; return this; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public IMenuItem SetTitle(int title) { Title = Android.App.Application.Context.GetString(title); return this; }
        public IMenuItem SetIcon(int iconRes) => this;
        public IMenuItem SetIcon(Android.Graphics.Drawables.Drawable icon) { Icon = icon; return this; }
        public IMenuItem SetShowAsAction(ShowAsAction action) => this;
        public IMenuItem SetActionView(View view) { ActionView = view; return this; }
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Id
        {
            public const int Home = 16908332, Content = 16908290, Message = 16908299, Title = 16908310, List = 16908298, Button1 = 16908313, Button2 = 16908314, Button3 = 16908315, Text1 = 16908308;
        }
        public static class Layout { public const int SimpleListItem1 = 17367043, SimpleSpinnerItem = 17367048, SimpleSpinnerDropDownItem = 17367049; }
        public static class Style { public const int ThemeBlackNoTitleBarFullscreen = 16973833, ThemeTranslucentNoTitleBar = 16973840, ThemeDeviceDefaultLightDialog = 16974131; }
        public static class Drawable { public const int IcMenuShare = 17301586; }
        public static class Color { public const int Transparent = 17170445, White = 17170443, Black = 17170444; }
        public static class Attribute { public const int SelectableItemBackground = 16843534; }
    }

    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
