using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SecureCalcAndroid.Classes;
using SQLite;

namespace SecureCalcAndroid.Tests
{
    /// <summary>Runs the program on the stand-in device, as a user does, in a device folder of its own.</summary>
    public sealed class DeviceRun : IDisposable
    {
        public const string Package = "com.lannolin.securecalc";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "securecalc-" + Guid.NewGuid().ToString("N"));

        public string Files => Path.Combine(Root, "data", Package, "files");
        public string Prefs => File.ReadAllText(Path.Combine(Root, "data", Package, "shared_prefs", "SecretPhotoVault_Preferences.xml"));

        /// <summary>Starts the program, types the commands, and returns all it printed.</summary>
        public string Run(params string[] commands)
        {
            string device = Path.Combine(AppContext.BaseDirectory, "Device.dll");
            var info = new ProcessStartInfo("dotnet", "exec \"" + device + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = AppContext.BaseDirectory,
            };
            info.Environment["DEVICE_ROOT"] = Root;
            using (var process = Process.Start(info))
            {
                var output = new StringBuilder();
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                string errors = null;
                var errorTask = process.StandardError.ReadToEndAsync();
                foreach (string c in commands) process.StandardInput.WriteLine(c);
                process.StandardInput.WriteLine("quit");
                process.StandardInput.Close();
                if (!process.WaitForExit(120000)) { process.Kill(); throw new TimeoutException(output.ToString()); }
                process.WaitForExit();
                errors = errorTask.Result;
                lock (output) return output + errors;
            }
        }

        /// <summary>Taps a number on the calculator's keypad, digit by digit.</summary>
        public static string[] Keys(string keys) => keys.Select(k =>
            k == '+' ? "tap btnPlus" : k == '-' ? "tap btnMinus" : k == '*' ? "tap btnMultiply" : k == '/' ? "tap btnDivide" :
            k == '=' ? "tap btnEquals" : k == '.' ? "tap btnDot" : "tap btn" + k).ToArray();

        /// <summary>First start: onboarding, new user, the passcode chosen and confirmed.</summary>
        public string FirstStart(string passcode) => Run(new[] { "tap btnOnBoardingGetStarted", "tap btnNewUser" }
            .Concat(Keys(passcode + "=")).Concat(Keys(passcode + "=")).Concat(new[] { "screen" }).ToArray());

        /// <summary>A later start: the passcode 1234 opens the vault, then the commands.</summary>
        public string Open(params string[] commands) => Run(Keys("1234=").Concat(commands).ToArray());

        /// <summary>What each "screen" command printed, in order.</summary>
        public static string[] Screens(string output) => Regex.Split(output, "> screen\r?\n").Skip(1).ToArray();

        /// <summary>
        /// Runs the app's own code in this process on a device folder (null: a new one, deleted after), under the one
        /// lock the in-process tests share; the statics it sets (device folder, app, home, settings store, keys) are put back.
        /// </summary>
        public static T InProcess<T>(string root, Func<ClsEncryptionDecryption, T> body)
        {
            lock (typeof(StandIn.Host))
            {
                string oldRoot = StandIn.Host.DeviceRoot, oldPackage = StandIn.Host.PackageName, oldTestKey = AppPrefrences.TestKey;
                string oldKey = clsGeneralOperation.encryptionKey, oldPassword = clsGeneralOperation.password;
                HomePageActivity oldHome = HomePageActivity.instance;
                var oldApp = StandIn.Host.AppAssembly;
                StandIn.Host.AppAssembly = typeof(HomePageActivity).Assembly;
                StandIn.Host.DeviceRoot = root ?? Path.Combine(Path.GetTempPath(), "securecalc-" + Guid.NewGuid().ToString("N"));
                StandIn.Host.PackageName = Package;
                HomePageActivity.instance = new HomePageActivity { RootPath = StandIn.Host.FilesDir };
                try
                {
                    new AppPrefrences(null);
                    return body(new ClsEncryptionDecryption());
                }
                finally
                {
                    if (root == null) Directory.Delete(StandIn.Host.DeviceRoot, true);
                    StandIn.Host.DeviceRoot = oldRoot;
                    StandIn.Host.AppAssembly = oldApp;
                    StandIn.Host.PackageName = oldPackage;
                    HomePageActivity.instance = oldHome;
                    AppPrefrences.TestKey = oldTestKey;
                    clsGeneralOperation.encryptionKey = oldKey;
                    clsGeneralOperation.password = oldPassword;
                    new AppPrefrences(null);
                }
            }
        }

        public static void InProcess(string root, Action<ClsEncryptionDecryption> body) => InProcess(root, ed => { body(ed); return 0; });

        /// <summary>Opens this device's vault in this process as the lock does: the passcode unwraps the media key.</summary>
        public static void Unlock(ClsEncryptionDecryption ed, string passcode)
        {
            ed.DecryptPassword(passcode);
            AppPrefrences.TestKey = clsGeneralOperation.encryptionKey;
            clsGeneralOperation.password = passcode;
        }

        /// <summary>A vault file as the app's own decryption gives it back, with the passcode 1234.</summary>
        public byte[] Decrypt(string stored) => InProcess(Root, ed =>
        {
            Unlock(ed, "1234");
            string plain = Path.Combine(Root, "plain");
            ed.decryptImages(stored, plain, ".");
            byte[] data = File.ReadAllBytes(Path.Combine(plain, Path.GetFileName(stored)));
            Directory.Delete(plain, true);
            return data;
        });

        public IntruderLogTable[] IntruderLog()
        {
            using (var db = new SQLiteConnection(Path.Combine(Files, "IntruderLog.db3"), true))
                return db.Table<IntruderLogTable>().OrderBy(x => x.Id).ToArray();
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
