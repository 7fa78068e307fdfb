using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using TelnoNia;

namespace Rotator
{
    /// <summary>
    /// Offers the newer version found by TelnoNiaUpdate.Check. Update downloads and extracts it and
    /// only then closes with OK, so the caller can run the setup and exit. Cancel aborts a running
    /// download; a failed download or extraction closes with Abort after a message.
    /// </summary>
    public partial class OnlineUpdate : Form
    {
        TelnoNiaUpdate updater;
        bool downloading;
        int percent;
        Exception downloadError;
        bool downloadCancelled;

        public OnlineUpdate(TelnoNiaUpdate updater)
        {
            InitializeComponent();
            this.updater = updater;
            lVersion.Text = "Version " + updater.LastVersionInfo.Version.ToString() + " is available (installed: " + updater.CurrentVersionNumber.ToString() + ").";
            tbNotes.Text = updater.LastVersionInfo.Notes;
        }

        private void bUpdate_Click(object sender, EventArgs e)
        {
            bUpdate.Enabled = false;
            lStatus.Text = "Downloading...";
            // The updater hands these delegates to its WebClient when the download starts.
            updater.DownloadProgress += DownloadProgressChanged;
            updater.DownloadFileCompleted += DownloadFileCompleted;
            updater.DownloadDone = false;
            if (!updater.StartDownloadLastVersion())
            {
                Fail("The download could not be started.");
                return;
            }
            downloading = true;
            tDownload.Start();
        }

        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Without a length from the server, the size given in the version info is used.
            long total = e.TotalBytesToReceive > 0 ? e.TotalBytesToReceive : updater.LastVersionInfo.Size;
            if (total > 0)
                percent = (int)Math.Min(100, e.BytesReceived * 100 / total);
        }

        private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            downloadError = e.Error;
            downloadCancelled = e.Cancelled;
        }

        private void tDownload_Tick(object sender, EventArgs e)
        {
            pbDownload.Value = percent;
            if (!updater.DownloadDone) return;

            tDownload.Stop();
            downloading = false;
            if (downloadCancelled)
            {
                Fail("The download was cancelled.");
                return;
            }
            if (downloadError != null)
            {
                Fail("The download failed: " + downloadError.Message);
                return;
            }
            pbDownload.Value = 100;
            lStatus.Text = "Extracting...";
            lStatus.Refresh();
            if (!updater.ExtractDownloadedLastVersion())
            {
                Fail("The downloaded file could not be extracted.");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void Fail(string message)
        {
            lStatus.Text = message;
            MessageBox.Show(message, "Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
            DialogResult = DialogResult.Abort;
        }

        private void OnlineUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            tDownload.Stop();
            if (downloading)
            {
                updater.AbortDownload();
                downloading = false;
            }
        }
    }
}
