// Stand-in of Android Support v7 appcompat: the action bar's custom view (a search box, for
// example) is shown inside the toolbar while "show custom" is on, as on a phone.
namespace Android.Support.V7.App
{
    public partial class ActionBar
    {
        bool showCustom;
        Android.Views.View placedCustomView;

        void PlaceCustomView()
        {
            if (toolbar == null) return;
            var wanted = showCustom ? CustomView : null;
            if (placedCustomView == wanted) return;
            if (placedCustomView != null) toolbar.RemoveView(placedCustomView);
            placedCustomView = wanted;
            if (wanted != null) { (wanted.Parent as Android.Views.ViewGroup)?.RemoveView(wanted); toolbar.AddView(wanted); }
        }
    }
}
