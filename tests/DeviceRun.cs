using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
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
