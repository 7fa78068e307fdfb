/*
 * Drives the Rotator main form through an online update from start to finish. A local python HTTP
 * server hosts a build that TelnoNiaUpdate publishes, and that build's update program is a freshly
 * compiled Setup.exe that only writes a trace file. The test backdates the last check by eight
 * days so the form checks again on start. It presses Update in the offered dialog and pumps
 * messages until the trace appears. Dispose closes the forms, stops the server, restores
 * XDG_CONFIG_HOME and removes the temporary root.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Rotator;
using TelnoNia;
using Xunit;
using static RotatorTests.FormDriver;

namespace RotatorTests
{
    public class UpdateTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
        readonly string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Process http;

        public void Dispose()
        {
            CloseAll();
            http.Kill();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            Directory.Delete(root, true);
        }

        // A newer build on a local server named in TelnoNiaUpdate.xml (under Mono in XDG_CONFIG_HOME);
        // its update program leaves a trace.
        [Fact]
        public void StartOffersANewerBuild_UpdateUnpacksRunsItAndExits_NoCheckAgainWithinAWeek()
        {
            string www = Path.Combine(root, "www", "VelvirexUpdater"), setup = Path.Combine(root, "setup"), trace = Path.Combine(root, "trace");
            Directory.CreateDirectory(www);
            Directory.CreateDirectory(setup);
            http = Process.Start(new ProcessStartInfo("python3", "-u -m http.server -b 127.0.0.1 0") { WorkingDirectory = Path.GetDirectoryName(www), UseShellExecute = false, RedirectStandardOutput = true });
            // With -u python prints unbuffered, and binding port 0 lets the system pick a free
            // port. The first stdout line names that port, and the regex lifts it into the host
            // URL.
            string host = "http://127.0.0.1:" + Regex.Match(http.StandardOutput.ReadLine(), @"port (\d+)").Groups[1].Value + "/";
            Assert.False(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(setup, "Setup.exe") },
                "class Setup { static void Main() { System.IO.File.WriteAllText(@\"" + trace + "\", \"\"); } }").Errors.HasErrors);
            // Set before the publisher saves, so its configuration is written under the temporary
            // root instead of the user's own settings.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
            var publisher = new TelnoNiaUpdate("Rotator") { host = new Uri(host) };
            Assert.True(publisher.SaveConfiguration());
            Version v = typeof(RotatorAccMission).Assembly.GetName().Version;
            Assert.True(publisher.Build(new TelnoNiaUpdate.VersionNumber(v.Major, v.Minor + 1, 0, 0), new TelnoNiaUpdate.VersionNumber(v.Major, 0, 0, 0), setup, false, www, "Faster download", host + "VelvirexUpdater"));
            // Eight days back is more than a week, so the next start checks for updates.
            ViewerTests.Settings["LastUpdateCheck"] = DateTime.Now.AddDays(-8);

            string offered = null;
            OnDialog<OnlineUpdate>(d => { offered = Text(d, "lVersion") + " " + Text(d, "tbNotes"); Get<Button>(d, "bUpdate").PerformClick(); });
            // Rotator_Load updates and calls Application.Exit; Open's DoEvents then takes the quit
            // message, which would otherwise end the next modal dialog in this process at once.
            var f = Open();
            // The package is unpacked in the temp folder under the app name and the four version
            // parts joined by underscores, e.g. Rotator_1_5_0_0.
            string unpacked = Path.Combine(Path.GetTempPath(), "Rotator_" + v.Major + "_" + (v.Minor + 1) + "_0_0");
            PumpUntil(() => File.Exists(trace));
            Assert.True(File.Exists(Path.Combine(unpacked, "Setup.exe")));
            Directory.Delete(unpacked, true);
            Assert.True(f.IsDisposed);
            Assert.Equal("Version " + v.Major + "." + (v.Minor + 1) + ".0.0 is available (installed: " + v + "). Faster download", offered);
            // The check stamped LastUpdateCheck with the current time, so the next Open, within
            // the week, creates no OnlineUpdater.
            Assert.InRange((DateTime)ViewerTests.Settings["LastUpdateCheck"], DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Null(Get<TelnoNiaUpdate>(Open(), "OnlineUpdater"));
        }
    }
}
