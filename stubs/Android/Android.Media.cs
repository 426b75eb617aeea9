// Stand-in of Android.Media (Mono.Android) for what the app calls besides EXIF: a video's duration
// read from the file with MetadataExtractor. There is no video decoder here.
using System;
using System.Linq;

namespace Android.Media
{
    public partial class MediaMetadataRetriever : Java.Lang.Object
    {
        public static long DurationOf(string path)
        {
            try
            {
                var header = MetadataExtractor.ImageMetadataReader.ReadMetadata(path)
                    .OfType<MetadataExtractor.Formats.QuickTime.QuickTimeMovieHeaderDirectory>().FirstOrDefault();
                object value = header?.GetObject(MetadataExtractor.Formats.QuickTime.QuickTimeMovieHeaderDirectory.TagDuration);
                if (value is TimeSpan span) return (long)span.TotalMilliseconds;
                if (value != null) return Convert.ToInt64(value);
            }
            catch (Exception) { }
            return 0;
        }
    }
}

namespace StandIn
{
    /// <summary>What plays now (a video or a rewarded ad): the device's finish-video ends it.</summary>
    public static partial class Media
    {
        public static Action Playing;
        public static void FinishPlaying()
        {
            Action end = Playing;
            Playing = null;
            if (end == null) Host.Print("nothing is playing");
            else end();
        }
    }

    /// <summary>A view that shows items of an adapter (list, grid, recycler, pager), for the device.</summary>
    public interface IItemsView
    {
        System.Collections.Generic.IReadOnlyList<Android.Views.View> ShownItems { get; }
        void ClickItem(int position, Android.Views.View item, bool hold);
    }
}
