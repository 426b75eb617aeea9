// The stand-in device: the host's part that a phone plays for the app. It loads the app, starts
// its MainLauncher activity, then reads one command a line from standard input and prints what it
// did, running the UI queue until it is idle after each command. Not part of the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using StandIn;
using Window = StandIn.Window;

namespace Device
{
    public static class Program
    {
        static int quietMs = int.TryParse(Environment.GetEnvironmentVariable("DEVICE_QUIET_MS"), out int q) ? q : 300;

        public static int Main(string[] args)
        {
            Assembly app = typeof(SecureCalcAndroid.Resource).Assembly;
            Host.AppAssembly = app;
            Host.AppDir = Path.GetDirectoryName(app.Location);
            XNamespace a = "http://schemas.android.com/apk/res/android";
            Host.PackageName = (string)Android.Content.PM.PackageManager.Manifest?.Attribute("package") ?? Host.PackageName;
            Directory.CreateDirectory(Host.FilesDir);
            Directory.CreateDirectory(Host.SdCard);
            // SpecialFolder.Personal is the app's files folder, as on Android (through the XDG documents folder).
            string config = Host.Dir(Path.Combine(Host.DataDir, ".config"));
            File.WriteAllText(Path.Combine(config, "user-dirs.dirs"), "XDG_DOCUMENTS_DIR=\"" + Host.FilesDir + "\"\n");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            Environment.SetEnvironmentVariable("HOME", Host.DataDir);
            Ui.Attach();

            Type launcher = Activities.LauncherType(app);
            Host.Print("START " + launcher.FullName);
            Application.Context.StartActivity(new Intent(Application.Context, launcher));
            Ui.RunUntilIdle(Math.Max(quietMs, 1000), 10000);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Host.Print("> " + line);
                if (line == "quit") break;
                Ui.Run(() => Command(line));
                Ui.RunUntilIdle(quietMs, 30000);
                Ui.Run(Activities.PrepareInvalidatedMenu);
            }
            Host.Print("EXIT");
            return 0;
        }

        static void Command(string line)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string rest(int i) => string.Join(" ", w.Skip(i));
            switch (w[0])
            {
                case "screen":
                    if (Activities.OtherApp != null) Host.Print("OTHER APP " + Activities.OtherApp.Action);
                    else Screen.Print(Windows.Top);
                    break;
                case "tap": Tap(w, false); break;
                case "hold": Tap(w, true); break;
                case "type":
                    {
                        var v = Screen.Find(w[1]) as TextView ?? throw new InvalidOperationException("no text field #" + w[1]);
                        v.Text = rest(2).Replace("\\n", "\n");
                        break;
                    }
                case "check":
                    {
                        var v = Screen.Find(w[1]) as CompoundButton ?? throw new InvalidOperationException("no compound button #" + w[1]);
                        v.PerformClick();
                        break;
                    }
                case "menu":
                    {
                        Activity top = Activities.Top;
                        var item = (top.optionsMenu as Menu)?.Items.FirstOrDefault(i => i.IsVisible && Res.NameOrNull("Id", i.ItemId) == w[1]);
                        if (item == null) throw new InvalidOperationException("no menu item " + w[1]);
                        top.PerformOptionsItemSelected(item);
                        break;
                    }
                case "back" when Activities.OtherApp != null:
                    // Back in the other app closes it: a result it was asked for is a cancel.
                    if (Activities.PendingResult != null) Command("result cancel");
                    else Activities.BackFromOtherApp();
                    break;
                case "back":
                    {
                        Window top = Windows.Top;
                        if (top == null) Host.Print("no window");
                        else if (top.IsDialog) ((Dialog)top.Owner).OnBackPressed();
                        else top.Activity.PerformBack();
                        break;
                    }
                case "up": Activities.Top?.PerformUp(new MenuItem(Android.Resource.Id.Home, "")); break;
                case "wait":
                    {
                        // "wait MS" runs the UI queue for the whole MS (timers and delayed posts come due);
                        // a bare "wait" lets queued and background work finish, at most 2000 ms.
                        int ms = w.Length > 1 ? int.Parse(w[1]) : 2000;
                        Ui.Post(() => { }, 0);
                        Ui.RunUntilIdle(w.Length > 1 ? ms : Math.Min(ms, 500), ms);
                        break;
                    }
                case "result":
                    {
                        var pending = Activities.PendingResult ?? throw new InvalidOperationException("no activity waits for a result");
                        Activities.PendingResult = null;
                        Intent data = null;
                        // Any word other than "ok" counts as a cancel, and a cancel never carries
                        // data.
                        var result = w[1] == "ok" ? Result.Ok : Result.Canceled;
                        if (result == Result.Ok && w.Length > 2)
                        {
                            string path = Path.GetFullPath(rest(2));
                            var output = pending.intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
                            // Given an output location in the request's intent, the file is copied
                            // there and that location is returned as the data; otherwise the
                            // returned data points at the given file itself.
                            if (output != null) File.Copy(path, output.Path, true);
                            data = new Intent();
                            data.Data = output ?? Android.Net.Uri.FromFile(new Java.IO.File(path));
                        }
                        // The other app closes: the app comes back, then gets the result.
                        Activities.BackFromOtherApp();
                        Activities.DeliverResult(pending.activity, pending.fragment, pending.requestCode, result, data);
                        break;
                    }
                case "grant":
                case "deny":
                    {
                        var p = Activities.PendingPermission ?? throw new InvalidOperationException("no permission request is pending");
                        Activities.PendingPermission = null;
                        Activities.AnswerPermissions(p.activity, p.fragment, p.permissions, p.requestCode, w[0] == "grant");
                        break;
                    }
                case "finish-video": StandIn.Media.FinishPlaying(); break;
                case "next-video":
                case "previous-video":
                    {
                        var video = Screen.Video() ?? throw new InvalidOperationException("no video is shown");
                        if (!(w[0] == "next-video" ? video.PressNext() : video.PressPrevious())) Host.Print("the video has no controller");
                        break;
                    }
                case "screen-off": Activities.ScreenOff(); break;
                case "screen-on": Activities.ScreenOnAgain(); break;
                case "leave": Activities.Leave(); break;
                case "return": Activities.Return(); break;
                case "swipe" when w.Length > 2:
                    {
                        var pager = Screen.Find(w[1]) as Android.Support.V4.View.ViewPager ?? throw new InvalidOperationException("no pager #" + w[1]);
                        pager.Swipe(w[2] == "left");
                        break;
                    }
                case "swipe":
                    // Activities get no OnPause, OnStop or OnDestroy before the process exits;
                    // services are told of the removal and get up to 5000 ms of UI queue time
                    // first.
                    Activities.SwipeAway();
                    Ui.RunUntilIdle(quietMs, 5000);
                    Host.Exit(0);
                    break;
                case "files":
                    {
                        string dir = Path.Combine(Host.DeviceRoot, w.Length > 1 ? rest(1) : "");
                        foreach (string f in Directory.GetFileSystemEntries(dir, "*", SearchOption.AllDirectories).OrderBy(x => x, StringComparer.Ordinal))
                            Host.Print(Path.GetRelativePath(Host.DeviceRoot, f) + (Directory.Exists(f) ? "/" : " " + new FileInfo(f).Length));
                        break;
                    }
                default: Host.Print("unknown command: " + w[0]); break;
            }
        }

        static void Tap(string[] w, bool hold)
        {
            if (w.Length >= 3 && int.TryParse(w[2], out int n))
            {
                View list = Screen.Find(w[1]) ?? throw new InvalidOperationException("no list #" + w[1]);
                View item = Screen.Item(list, n) ?? throw new InvalidOperationException("no item " + n + " in #" + w[1]);
                if (w.Length > 3)
                {
                    View inner = Screen.FindIn(item, w[3]) ?? throw new InvalidOperationException("no #" + w[3] + " in item " + n);
                    if (hold) inner.PerformLongClick(); else inner.PerformClick();
                }
                else Screen.ClickItem(list, item, n, hold);
                return;
            }
            View v = Screen.Find(w[1]) ?? throw new InvalidOperationException("no shown view #" + w[1]);
            // A disabled view is neither clicked nor long-clicked; only a line is printed.
            if (!v.Enabled) { Host.Print("disabled #" + w[1]); return; }
            bool done = hold ? v.PerformLongClick() : v.PerformClick();
            if (!done) Screen.ClickInsideItem(v, hold);
        }
    }
}
