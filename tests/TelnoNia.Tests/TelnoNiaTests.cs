/*
 * Tests the TelnoNia transfer classes against the local HTTP and FTP servers of the Servers
 * fixture, which xUnit creates once for this class. Most tests first write the XML configuration
 * the class under test loads, then check configuration editing, HTTP download, calibration lookup
 * by serial, FTP upload with a saved login, and the update path from Build through Check, download
 * and unpacking to starting Setup.exe. Files written into the fixture's www and ftp folders stay
 * there for later tests until the fixture is disposed.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelnoNia.Tests
{
    public class TelnoNiaTests : IClassFixture<Servers>
    {
        /// <summary>
        /// Shared by every test in the class, so the servers and configuration folder are common to
        /// all of them.
        /// </summary>
        readonly Servers servers;

        public TelnoNiaTests(Servers servers)
        {
            this.servers = servers;
        }

        [Theory]
        [InlineData(null, false, false)]                    // left without a change: not saved
        [InlineData("no host", false, true)]                // invalid host: error shown, not saved
        [InlineData("http://127.0.0.1:8123/", true, false)] // real change: saved on leaving
        public void ConfigurationControlShowsTheFileAndSavesARealChangeOnLeave(string host, bool saved, bool error)
        {
            // Rewrites the file so each case starts from the same host and directory.
            servers.Configure("TelnoNiaHTTP", servers.Http, "files");
            string file = Path.Combine(servers.ConfigurationPath, "TelnoNiaHTTP.xml");
            string before = File.ReadAllText(file);
            Exception failure = null;
            // The form runs on its own STA thread, as WinForms requires. Any failure is caught
            // there and rethrown after Join, because an exception left on that thread would not be
            // reported as this test's failure.
            Thread ui = new Thread(() =>
            {
                try
                {
                    using (Form form = new Form())
                    {
                        TelnoNiaHTTPConfiguration control = new TelnoNiaHTTPConfiguration();
                        // Placing a second box under the control gives focus somewhere to go, so
                        // tbHost is left and the control's leave handling runs.
                        TextBox other = new TextBox { Top = control.Bottom };
                        form.Controls.Add(control);
                        form.Controls.Add(other);
                        form.Show();
                        TextBox tbHost = (TextBox)control.Controls.Find("tbTelnoNiaHTTPHost", true)[0];
                        Assert.Equal(servers.Http, tbHost.Text);
                        Assert.Equal("files", control.Controls.Find("tbTelnoNiaHTTPDirectory", true)[0].Text);
                        tbHost.Focus();
                        if (host != null)
                            tbHost.Text = host;
                        other.Focus();
                        // DoEvents processes the focus change so validation and any save happen
                        // before the checks.
                        Application.DoEvents();
                        // epError is private to the control and is read by reflection; GetError
                        // returns an empty string when no error is set.
                        ErrorProvider epError = (ErrorProvider)typeof(TelnoNiaHTTPConfiguration).GetField("epError", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                        Assert.Equal(error, epError.GetError(tbHost) != "");
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (failure != null)
                throw failure;
            // Comparing the file before and after tells whether leaving the box saved anything;
            // the unchanged and invalid cases must leave it as it was.
            Assert.Equal(saved, File.ReadAllText(file) != before);
            if (saved)
                Assert.Contains("<host>" + host + "</host>", File.ReadAllText(file));
        }

        [Theory]
        [InlineData("hello.txt", true)]
        [InlineData("missing.txt", false)]
        public void HttpDownloadsFromHostAndDirectory(string remote, bool found)
        {
            // files/hello.txt under www is served at Http plus "files/hello.txt".
            Directory.CreateDirectory(Path.Combine(servers.Www, "files"));
            File.WriteAllText(Path.Combine(servers.Www, "files", "hello.txt"), "hello");
            servers.Configure("TelnoNiaHTTP", servers.Http, "files");
            string local = Path.Combine(servers.Root, "downloaded.txt");
            // Download reports false when the server has no such file.
            Assert.Equal(found, new TelnoNiaHTTP().Download(remote, local));
            if (found)
                Assert.Equal("hello", File.ReadAllText(local));
        }

        [Theory]
        [InlineData("4100010001", 4100010001u, true)]
        [InlineData("4100010002", 4100010003u, false)] // the file holds another serial
        [InlineData("4100010009", 0u, false)]          // no such file
        public void CalibrationIsReturnedOnlyWhenItHoldsTheSerial(string serial, uint serialInFile, bool returned)
        {
            Directory.CreateDirectory(Path.Combine(servers.Www, "calibrations"));
            // The file content is the serial as four bytes. The mismatch case stores another
            // serial, and the last case writes no file.
            byte[] content = BitConverter.GetBytes(serialInFile);
            if (serialInFile != 0)
                File.WriteAllBytes(Path.Combine(servers.Www, "calibrations", serial + ".zip"), content);
            servers.Configure("TelnoNiaCalibration", servers.Http, "");
            string local = new TelnoNiaCalibration("Rotator").get(serial);
            // get returns an empty string when the file is missing or holds another serial.
            Assert.Equal(returned, local != string.Empty);
            if (returned)
                Assert.Equal(content, File.ReadAllBytes(local));
        }

        [Theory]
        [InlineData("secret", true)]
        [InlineData("wrong", false)] // the server refuses the login
        public void FtpUploadReplacesTheFileWithTheSavedLogin(string password, bool uploaded)
        {
            TelnoNiaFTP saved = new TelnoNiaFTP();
            saved.host = new Uri(servers.FtpHost);
            saved.login = "user";
            saved.password = password;
            Assert.True(saved.SaveConfiguration());
            // A fresh instance must load the login and password that SaveConfiguration wrote.
            TelnoNiaFTP ftp = new TelnoNiaFTP();
            Assert.Equal("user", ftp.login);
            Assert.Equal(password, ftp.password);
            string local = Path.Combine(servers.Root, "upload.txt");
            // The fixture's ftp/calibrations folder is where the upload lands, which is why the
            // returned URI has the calibrations/ path.
            string remote = Path.Combine(servers.Ftp, "calibrations", "note.txt");
            File.WriteAllText(remote, "old content");
            File.WriteAllText(local, "new");
            Uri uri = ftp.Upload(local, "note.txt");
            Assert.Equal(uploaded ? new Uri(servers.FtpHost + "calibrations/note.txt") : null, uri);
            // When the login is refused, Upload returns null and the old content stays.
            Assert.Equal(uploaded ? "new" : "old content", File.ReadAllText(remote));
        }

        [Theory]
        [InlineData("1.1.0.0", true, false)]
        [InlineData("1.1.0.0", true, true)]   // the version info names a program outside the package: not started
        [InlineData("1.2.0.0", false, false)] // already the published version
        [InlineData("0.9.0.0", false, false)] // below the minimum required
        public void UpdateBuiltAndPublishedIsCheckedDownloadedUnpackedAndStarted(string current, bool newer, bool outside)
        {
            // A random name keeps each case's zip, version info and unpacked folder apart from the
            // others.
            string app = "TelnoNiaTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string source = Path.Combine(servers.Root, app);
            string published = Path.Combine(servers.Www, "VelvirexUpdater");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(published);
            // The update program: writes "started" beside itself.
            CompilerResults setup = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(source, "Setup.exe") },
                "class Setup { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started\"), \"\"); } }");
            Assert.False(setup.Errors.HasErrors);
            servers.Configure("TelnoNiaUpdate", servers.Http, "");
            TelnoNiaUpdate.VersionNumber minimum = new TelnoNiaUpdate.VersionNumber(1, 0, 0, 0);
            Assert.True(new TelnoNiaUpdate(app).Build(new TelnoNiaUpdate.VersionNumber(1, 2, 0, 0), minimum, source, true, published, "notes", servers.Http + "VelvirexUpdater"));
            Assert.True(File.Exists(Path.Combine(published, app + ".zip")));
            string info = Path.Combine(published, app + ".xml");
            if (outside)
                File.WriteAllText(info, File.ReadAllText(info).Replace(">Setup.exe<", ">" + Path.Combine(source, "Setup.exe") + "<"));

            Version v = new Version(current);
            TelnoNiaUpdate updater = new TelnoNiaUpdate(app, new TelnoNiaUpdate.VersionNumber(v.Major, v.Minor, v.Build, v.Revision));
            // Check is true only between the minimum and the published version. So 1.1 gives true,
            // 1.2 equals the published version and gives false, and 0.9 is below 1.0 and gives
            // false.
            Assert.Equal(newer, updater.Check());
            // LastVersionInfo is filled even when Check finds nothing to take.
            Assert.Equal("1.2.0.0 1.0.0.0 notes", updater.LastVersionInfo.Version + " " + updater.LastVersionInfo.MinimumVersionRequired + " " + updater.LastVersionInfo.Notes);
            if (!newer)
                return;
            Assert.True(updater.StartDownloadLastVersion());
            // The download runs in the background; this polls DownloadDone for up to 20 seconds.
            for (int i = 0; i < 200 && !updater.DownloadDone; i++)
                Thread.Sleep(100);
            Assert.True(updater.ExtractDownloadedLastVersion());
            string unpacked = Path.Combine(Path.GetTempPath(), app + "_1_2_0_0");
            try
            {
                // With the program outside the package, Update returns false and starts nothing.
                Assert.Equal(!outside, updater.Update());
                if (outside)
                    return;
                for (int i = 0; i < 200 && !File.Exists(Path.Combine(unpacked, "started")); i++)
                    Thread.Sleep(100);
                Assert.True(File.Exists(Path.Combine(unpacked, "started")));
            }
            finally
            {
                // The finally block removes the unpacked folder even when an assertion fails, and
                // in the outside case as well.
                Directory.Delete(unpacked, true);
            }
        }
    }
}
