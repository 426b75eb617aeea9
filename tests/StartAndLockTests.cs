/*
 * Drives the app through scripted device runs to check its first start, the calculator's
 * arithmetic and the locks on the vault. Each test builds a DeviceRun inside a using block and
 * sends it command strings: taps, key presses and screen and task events. It then checks the text
 * output, the screen dumps that DeviceRun.Screens splits out of it, and the files and preferences
 * left on the device. Tests after the first call FirstStart("1234") first, so a passcode is
 * already set.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SecureCalcAndroid.Tests
{
    public class StartAndLockTests
    {
        [Fact]
        public void FirstStartSetsThePasscodeAfterAMismatchAndOpensTheHome()
        {
            using (var device = new DeviceRun())
            {
                // The first pair of entries (1234, then 1235) differs and should give the mismatch
                // message. The second pair repeats 1234 and should set the passcode.
                string output = device.Run(new[] { "screen", "tap btnOnBoardingGetStarted", "tap btnNewUser" }
                    .Concat(DeviceRun.Keys("1234=")).Concat(DeviceRun.Keys("1235=")).Concat(new[] { "screen" })
                    .Concat(DeviceRun.Keys("1234=")).Concat(DeviceRun.Keys("1234=")).Concat(new[] { "screen" }).ToArray());

                Assert.Contains("ACTIVITY WelcomeOnBoardingActivity", output);
                Assert.Contains("TextView #txtCalcMessage \"Passcode Doesn't Match\"", output);
                Assert.Contains("TOAST: Passcode Set Successfully!", output);
                // Only the first line of the last screen dump is checked, so the run has to end on
                // the home activity, not just pass through it.
                Assert.EndsWith("ACTIVITY HomePageActivity", DeviceRun.Screens(output).Last().Split('\n')[0].Trim());
                Assert.DoesNotContain("EXCEPTION", output);
                foreach (string kind in new[] { "images", "videos", "notes" })
                    Assert.True(Directory.Exists(Path.Combine(device.Files, kind, "Main Album")), kind);
                // Setup has to leave an EncryptedPassword entry in the preferences text and no
                // TestKey entry.
                Assert.Contains("EncryptedPassword", device.Prefs);
                Assert.DoesNotContain("TestKey", device.Prefs);
            }
        }

        [Fact]
        public void SecondStartCalculatesLogsAWrongPasscodeWithAPhotoAndOpensWithTheRightOne()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // The phone already allows the camera, as after the security log's request.
                File.WriteAllText(Path.Combine(device.Root, "data", DeviceRun.Package, "permissions"), "android.permission.CAMERA\n");

                // 5+3= should show 8. btnClear empties the display before each passcode, and the
                // one-second wait follows the wrong passcode before its screen dump.
                string output = device.Run(DeviceRun.Keys("5+3=").Concat(new[] { "screen", "tap btnClear" })
                    .Concat(DeviceRun.Keys("9876=")).Concat(new[] { "wait 1000", "screen", "tap btnClear" })
                    .Concat(DeviceRun.Keys("1234=")).Concat(new[] { "screen" }).ToArray());

                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("ACTIVITY MainActivity", screens[0]);
                Assert.Contains("TextView #txtResult \"8\"", screens[0]);
                Assert.Contains("ACTIVITY MainActivity", screens[1]);
                Assert.Contains("ACTIVITY HomePageActivity", screens[2]);
                Assert.DoesNotContain("EXCEPTION", output);

                var log = device.IntruderLog();
                // The intruder log must hold exactly two entries, of types 1 and then 0, and entry
                // 0 carries the photo path.
                Assert.Equal(new[] { 1, 0 }, log.Select(x => x.LogType).ToArray());
                byte[] photo = File.ReadAllBytes(log[0].ImagePath);
                Assert.True(photo.Length > 0);
                // 0xFF 0xD8 is the JPEG start-of-image marker, so a stored photo that begins with
                // it would be readable as it is.
                Assert.False(photo[0] == 0xFF && photo[1] == 0xD8, "the intruder photo is stored encrypted, not as a plain JPEG");
            }
        }

        [Fact]
        public void CalculatorDividesAndMultipliesBeforeAddingAndSubtracting()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // With the usual precedence, 2+3*4-6/4 is 2 + 12 - 1.5 = 12.5. Working strictly
                // left to right would give ((2+3)*4-6)/4 = 3.5.
                string output = device.Run(DeviceRun.Keys("2+3*4-6/4=").Concat(new[] { "screen" }).ToArray());
                Assert.Contains("TextView #txtResult \"12.5\"", output);
                // No IntruderLog.db3 file may exist afterwards.
                Assert.False(File.Exists(Path.Combine(device.Files, "IntruderLog.db3")), "a calculation is no login try");
            }
        }

        [Fact]
        public void ScreenOffLocksTheOpenAlbumUntilThePasscodeAndHomeClosesTheVault()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                // After unlocking and opening album 0, screen-off then screen-on must bring back
                // the calculator. A wrong passcode keeps the calculator, the right one returns to
                // the home page, and leave then return must end with no window.
                string output = device.Run(DeviceRun.Keys("1234=").Concat(new[] { "tap imageAlbumgal 0", "tap ok", "screen-off", "screen-on", "screen" })
                    .Concat(DeviceRun.Keys("9999=")).Concat(new[] { "screen", "tap btnClear" }).Concat(DeviceRun.Keys("1234="))
                    .Concat(new[] { "screen", "leave", "return", "screen" }).ToArray());

                string[] screens = DeviceRun.Screens(output);
                Assert.Contains("ACTIVITY MainActivity", screens[0]);
                Assert.Contains("ACTIVITY MainActivity", screens[1]);
                Assert.Contains("ACTIVITY HomePageActivity", screens[2]);
                Assert.Contains("FrameLayout #fragment_place", screens[2]);
                Assert.Contains("(no window)", screens[3]);
                Assert.DoesNotContain("EXCEPTION", output);
            }
        }

        [Fact]
        public void SwipeEndsTheProgramThroughOnTaskRemoved()
        {
            using (var device = new DeviceRun())
            {
                device.FirstStart("1234");
                string prefs = Path.Combine(device.Root, "data", DeviceRun.Package, "shared_prefs", "SecretPhotoVault_Preferences.xml");
                // Adds IsDeleting=true just before the closing map tag, so the swipe has a set
                // flag to clear.
                File.WriteAllText(prefs, device.Prefs.Replace("</map>", "<boolean name=\"IsDeleting\" value=\"true\" /></map>"));

                string output = device.Run("swipe", "screen");

                // The run must stop at the swipe: the swipe command is echoed, but the screen
                // command after it never is.
                Assert.Contains("> swipe", output);
                Assert.DoesNotContain("> screen", output);
                Assert.Contains("name=\"IsDeleting\" value=\"false\"", device.Prefs);
            }
        }
    }
}
