// Stand-in of Android.Views (Mono.Android), the ViewGroup members that the app calls on its pager.
namespace Android.Views
{
    public partial class ViewGroup
    {
        public void SetClipToPadding(bool clipToPadding) => ClipToPadding = clipToPadding;
    }
}
