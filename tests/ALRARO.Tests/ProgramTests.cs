/*
 * Runs the built ALR.exe under mono in a new temporary working folder, then reads the DI.txt it
 * leaves there. The file must hold the dpinst command for this machine's bitness twice (cmd's
 * echo, then the line itself), followed by the executable's path and the OS major.minor version.
 * RepoRoot finds the repository by walking up from the test's base folder until Rotator.slnx
 * appears.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ALRARO.Tests
{
    public class ProgramTests
    {
        static string RepoRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            // TrimEnd('/') matters: GetDirectoryName on a path ending in '/' only drops the slash,
            // so without it the loop would not move up.
            while (!File.Exists(Path.Combine(d, "Rotator.slnx")))
                d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }

        [Fact]
        public void WritesTheDpinstCommandForThisMachine()
        {
            string root = RepoRoot();
            string exe = Path.Combine(root, "004_ALRARO", "bin", "Debug", "net48", "ALR.exe");
            string work = Path.Combine(Path.GetTempPath(), "alraro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = work, UseShellExecute = false };
            // The stubs/cmd folder goes first on PATH, joined with the Unix ':' separator, so a
            // cmd there is found before any other.
            psi.EnvironmentVariables["PATH"] = Path.Combine(root, "stubs", "cmd") + ":" + Environment.GetEnvironmentVariable("PATH");
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
                Assert.True(p.WaitForExit(60000));

            // Entries end with a space before CRLF, so that is the separator; the first entry
            // keeps a leading '\n', which is trimmed below.
            string[] log = File.ReadAllText(Path.Combine(work, "DI.txt")).Split(new[] { " \r\n" }, StringSplitOptions.None);
            string dpinst = Environment.Is64BitOperatingSystem ? "dpinst64.exe" : "dpinst.exe";
            // The folder comes from Path and uses '/', while "Drivers\" keeps the backslash in the
            // form it is written.
            string command = "\"" + Path.GetDirectoryName(exe) + "/Drivers\\" + dpinst + "\" /PATH ";
            Assert.StartsWith(command, log[0].Trim('\n')); // cmd's echo of the command
            Assert.StartsWith(command, log[1]);
            Assert.Equal(exe, log[2]);
            Version v = Environment.OSVersion.Version;
            Assert.Equal(v.Major + "." + v.Minor, log[3]);
        }
    }
}
