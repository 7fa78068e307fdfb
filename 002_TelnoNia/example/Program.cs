using System;
using System.Threading;
using System.Windows.Forms;
using TelnoNia;

namespace TelnoNiaExample
{
    // Runs the TelnoNia jobs against the servers named in the configuration files
    // (<ApplicationData>/TelnoNia/<TypeName>.xml, written by "configure" and "ftp").
    class Program
    {
        const string usage =
            "usage: TelnoNiaExample.exe <command>\n" +
            "  configure [http|calibration|update]   edit host and directory in a window\n" +
            "  download <remote> <local>               HTTP download from host/directory\n" +
            "  calibration <serial>                    get calibrations/<serial>.zip\n" +
            "  ftp <host> <directory> <login> <password>  save the FTP configuration\n" +
            "  upload <local> <remote>                 FTP upload to host/directory\n" +
            "  build <app> <version> <minimum> <sourceFolder> <destinationFolder> <sourceUrl> [notes]\n" +
            "  check <app> <version>                   is a newer version published?\n" +
            "  update <app> <version>                  download, unpack and start the update";

        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                switch (args.Length > 0 ? args[0] : "")
                {
                    case "configure":
                        return Configure(args.Length > 1 ? args[1] : "http");
                    case "download":
                        return Result(new TelnoNiaHTTP().Download(args[1], args[2]), args[2]);
                    case "calibration":
                        string file = new TelnoNiaCalibration().get(args[1]);
                        return Result(file != string.Empty, file);
                    case "ftp":
                        TelnoNiaFTP ftp = new TelnoNiaFTP();
                        ftp.host = new Uri(args[1]);
                        ftp.directory = args[2];
                        ftp.login = args[3];
                        ftp.password = args[4];
                        return Result(ftp.SaveConfiguration(), ftp.ConfigurationPath);
                    case "upload":
                        Uri uri = new TelnoNiaFTP().Upload(args[1], args[2]);
                        return Result(uri != null, Convert.ToString(uri));
                    case "build":
                        bool built = new TelnoNiaUpdate(args[1]).Build(Number(args[2]), Number(args[3]), args[4], true, args[5], args.Length > 7 ? args[7] : "", args[6]);
                        return Result(built, args[5]);
                    case "check":
                        return Check(args[1], args[2], false);
                    case "update":
                        return Check(args[1], args[2], true);
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            Console.WriteLine(usage);
            return 2;
        }
        static int Result(bool done, string what)
        {
            Console.WriteLine(done ? "done: " + what : "failed");
            return done ? 0 : 1;
        }
        static TelnoNiaUpdate.VersionNumber Number(string text)
        {
            Version v = new Version(text);
            return new TelnoNiaUpdate.VersionNumber(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
        }
        static int Check(string application, string version, bool update)
        {
            TelnoNiaUpdate updater = new TelnoNiaUpdate(application, Number(version));
            bool newer = updater.Check();
            if (updater.LastVersionInfo == null)
                return Result(false, "");
            Console.WriteLine("published " + updater.LastVersionInfo.Version + " (minimum " + updater.LastVersionInfo.MinimumVersionRequired + "), current " + version);
            Console.WriteLine(newer ? "update available: " + updater.LastVersionInfo.Notes : "no update");
            if (!newer || !update)
                return 0;
            if (!updater.StartDownloadLastVersion())
                return Result(false, "");
            while (!updater.DownloadDone)
                Thread.Sleep(100);
            return Result(updater.ExtractDownloadedLastVersion() && updater.Update(), updater.LastVersionInfo.UpdateApplication + " started");
        }
        static int Configure(string which)
        {
            TelnoNiaHTTP telnoNia = which == "calibration" ? new TelnoNiaCalibration() : which == "update" ? new TelnoNiaUpdate() : new TelnoNiaHTTP();
            TelnoNiaHTTPConfiguration configuration = new TelnoNiaHTTPConfiguration();
            configuration.set(telnoNia);
            Form form = new Form();
            form.Text = telnoNia.GetType().Name + " - " + telnoNia.ConfigurationPath;
            form.ClientSize = new System.Drawing.Size(configuration.Width, configuration.Height + 40);
            Button close = new Button();
            close.Text = "Close";
            close.Location = new System.Drawing.Point(configuration.Width - 90, configuration.Height + 8);
            // Leaving the control for the button saves a changed configuration; an invalid host keeps the window open.
            close.Click += delegate { if (configuration.check()) form.Close(); };
            form.Controls.Add(configuration);
            form.Controls.Add(close);
            Application.Run(form);
            return 0;
        }
    }
}
