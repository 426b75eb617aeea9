/*
 * Drives one vault through its three home tabs and the drawer's settings entry, checking each
 * printed screen for the views that mark it and that no exception is printed.
 */
using System.Linq;
using Xunit;

namespace SecureCalcAndroid.Tests
{
    public class HomeScreensTests
    {
        [Fact]
        public void EachTabShowsItsMainAlbumAndSettingsOpensFromTheDrawerAndBackReturns()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                string output = device.Open(new[]
                {
                    "screen", "tap tabVideos", "screen", "tap tabNotes", "screen",
                    "up", "tap drawerList 1", "screen", "back", "screen"
                });

                // Entry n is what the n-th "screen" command of the second run printed: 0 photos, 1
                // videos, 2 notes, 3 settings from drawer entry 1, and 4 after back.
                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("GridView #imageAlbumgal", screens[0]);
                Assert.Contains("TextView #txtTitleAlbum \"Main Album\"", screens[0]);
                Assert.Contains("GridView #grid_VideoAlbum", screens[1]);
                Assert.Contains("TextView #txtTitle \"Main Album\"", screens[1]);
                Assert.Contains("GridView #gridNotesAlbum", screens[2]);
                Assert.Contains("TextView #txtTitleAlbum \"Main Album\"", screens[2]);
                Assert.Contains("TextView #toolbar_title \"Settings\"", screens[3]);
                Assert.Contains("Switch #switchDelAfterImport", screens[3]);
                Assert.Contains("RelativeLayout #Rel_Security", screens[3]);
                // Back from settings returns to the notes tab that was open before, not to the
                // photos tab shown first.
                Assert.Contains("TextView #toolbar_title \"Notes\"", screens[4]);
                Assert.Contains("GridView #gridNotesAlbum", screens[4]);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }
    }
}
