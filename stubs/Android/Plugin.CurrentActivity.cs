// Stand-in of Plugin.CurrentActivity (CrossCurrentActivity): the current activity is the top of the
// stand-in's activity stack. Not the real plugin.
using System;

namespace Plugin.CurrentActivity
{
    public static partial class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();
    }

    public interface ICurrentActivity
    {
        Android.App.Activity Activity { get; set; }
        void Init(Android.App.Activity activity, Android.OS.Bundle bundle);
    }

    public partial class CurrentActivityImplementation : ICurrentActivity
    {
        /// <summary>The top activity; setting it changes nothing, as the stack already knows it.</summary>
        public Android.App.Activity Activity { get => StandIn.Activities.Top; set { } }
        public void Init(Android.App.Activity activity, Android.OS.Bundle bundle) { }
    }
}
