using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace TelnoNia.Tests
{
    // A local HTTP server (python3 -m http.server) and FTP server (pyftpdlib, login user/secret) on
    // 127.0.0.1, ephemeral ports, each serving a folder under a fresh temporary root. The user's
    // application data (ConfigurationPath's parent) is pointed into that root: under Mono it follows XDG_CONFIG_HOME.
    public class Servers : IDisposable
    {
        public readonly string Root, Www, Ftp, Http, FtpHost, ConfigurationPath;
        readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly Process http, ftp;

        public Servers()
        {
            Root = Path.Combine(Path.GetTempPath(), "telnonia-" + Guid.NewGuid().ToString("N"));
            Www = Path.Combine(Root, "www");
            Ftp = Path.Combine(Root, "ftp");
            Directory.CreateDirectory(Path.Combine(Ftp, "calibrations"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            ConfigurationPath = new TelnoNiaHTTP().ConfigurationPath;
            Http = "http://127.0.0.1:" + Start("-u -m http.server -b 127.0.0.1 0", Www, @"port (\d+)", out http) + "/";
            FtpHost = "ftp://127.0.0.1:" + Start("-m pyftpdlib -i 127.0.0.1 -p 0 -w -u user -P secret -d \"" + Ftp + "\"", Ftp, @"127\.0\.0\.1:(\d+)", out ftp) + "/";
        }

        // Debian's python3 holds pyftpdlib (python3-pyftpdlib); another python3 may come first on PATH.
        static string Start(string arguments, string folder, string portPattern, out Process process)
        {
            Directory.CreateDirectory(folder);
            string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
            process = new Process { StartInfo = new ProcessStartInfo(python, arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            string port = null;
            var started = new ManualResetEvent(false);
            DataReceivedEventHandler read = (s, e) => { Match m = Regex.Match(e.Data ?? "", portPattern); if (port == null && m.Success) { port = m.Groups[1].Value; started.Set(); } };
            process.OutputDataReceived += read;
            process.ErrorDataReceived += read;
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            if (!started.WaitOne(20000))
                throw new Exception(python + " " + arguments + " did not start");
            return port;
        }

        // Laid out one element a line, as SaveConfiguration writes it (the loaders expect that).
        public void Configure(string type, string host, string directory)
        {
            File.WriteAllText(Path.Combine(ConfigurationPath, type + ".xml"), "<" + type + ">\n<host>" + host + "</host>\n<directory>" + directory + "</directory>\n</" + type + ">");
        }

        public void Dispose()
        {
            http.Kill();
            ftp.Kill();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            Directory.Delete(Root, true);
        }
    }
}
