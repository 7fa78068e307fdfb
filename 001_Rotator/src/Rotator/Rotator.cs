/*
 * Runs the main window that finds a logger interface, links to the logger, and shows its mission,
 * live temperature and acceleration readings, memory and battery. A one-second timer calls
 * tTimer_Tick, which advances a state machine held in Status and then calls UpdateStatus.
 * UpdateStatus redraws the controls only when Status differs from OldStatus. Button handlers
 * mostly change Status, sometimes also resetting OldStatus to NONE, and leave the device step and
 * the redraw to the next tick. A USB HID barometer, probed once in the constructor, is polled from
 * the same tick at most every 30 seconds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using USB_Barometer;
using USBHID;
using ZalnoTec;
using TelnoNia;

namespace Rotator
{
    public partial class Rotator : Form
    {
        #region Member Variable
        /// <summary>
        /// States walked by tTimer_Tick. The usual path is WAITING_INTERFACE, NOT_CONNECTED,
        /// TRY_TO_CONNECT, CONNECTING, then CONNECTED, with DOWNLOADING entered from CONNECTED and
        /// left back to it. NONE is used only in OldStatus, to force a redraw.
        /// </summary>
        private enum STATUS { NONE, WAITING_INTERFACE, NOT_CONNECTED, TRY_TO_CONNECT, CONNECTING, CONNECTED, DOWNLOADING };

        /// <summary>
        /// Guard against re-entering tTimer_Tick. It is true while a tick runs, and
        /// bCalibration_Click waits on it before taking over the device.
        /// </summary>
        bool Serving;

        /// <summary>
        /// The open interface, or null while none is found. The WAITING_INTERFACE step closes and
        /// replaces it.
        /// </summary>
        SolnoRel.device CommunicationDevice;
        /// <summary>
        /// Created once in the constructor. Each newly opened interface is attached to it with
        /// setReaderPort, and every RotatorDevice is built on it.
        /// </summary>
        SolnoRel.communication Communication;

        /// <summary>
        /// The linked logger. It is created by tsbConnection_Click and set to null on disconnect.
        /// UpdateStatus in CONNECTED and the start, stop and download handlers dereference it, so
        /// they depend on being reached only after a connect click.
        /// </summary>
        RotatorDevice PDD;

        /// <summary>
        /// After the Retry counter passes this value, TRY_TO_CONNECT gives up. Retry starts at 0
        /// and is incremented after each failed Check, so with 5 the sixth failure returns to
        /// NOT_CONNECTED.
        /// </summary>
        private const int MAX_RETRY = 5;
        /// <summary>
        /// Failed Check count for the current connection attempt; reset to 0 by each connect click.
        /// </summary>
        private int Retry;
        /// <summary>
        /// UpdateStatus compares these and does nothing when they match. Setting OldStatus to NONE
        /// makes the next call redraw even if Status has come back to the same value.
        /// </summary>
        private STATUS Status, OldStatus;

        /// <summary>
        /// Looks up the localized UI strings by key, such as sLink or sStatusRecording, from the
        /// Rotator.LocalResources resources of this assembly.
        /// </summary>
        ResourceManager locRM;

        /// <summary>
        /// Time of the last live reading in CONNECTED. CONNECTING sets it READ_INTERVAL seconds in
        /// the past, so the first reading after a link happens on the next tick.
        /// </summary>
        DateTime LastRead;
        const int READ_INTERVAL = 5; // update every READ_INTERVAL seconds

        /// <summary>
        /// Folder under common application data, named after the product. Downloads are saved
        /// there, and GetLastMission scans it.
        /// </summary>
        string MissionDataPath;

        #endregion

        string[] args;

        /// <summary>
        /// Stays non-null only when an HID device with the matching IDs answered the ID probe in
        /// the constructor. When it is null, UpdateBarometer hides the barometer button.
        /// </summary>
        Barometer barometer=null;
        /// <summary>
        /// NaN until the first successful barometer reading.
        /// </summary>
        float LastPressureValue=float.NaN;
        /// <summary>
        /// Set a day in the past before the first poll, so UpdateBarometer reads at once instead of
        /// waiting 30 seconds.
        /// </summary>
        DateTime LastBarometerRequestTime;

        /// <summary>
        /// Non-null only when the update check found a newer version. Rotator_Load then offers to
        /// install it.
        /// </summary>
        TelnoNia.TelnoNiaUpdate OnlineUpdater;

        /// <summary>
        /// True when raf.raf exists in the current directory at load. UpdateStatus then shows the
        /// temperature labels even for MODEL_Rotator05.
        /// </summary>
        bool raf;

        /// <summary>
        /// Inistance
        /// </summary>
        /// <param name="args"></param>
        public Rotator(string[] args)
        {
            // Built with DirectorySeparatorChar rather than Path.Combine. The same path expression
            // is repeated as the initial folder of the certificate file dialog.
            MissionDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + Application.ProductName;
            raf = false;

            this.args = args;
            OnlineUpdater = null;
            // Must exist before the direct tTimer_Tick call below, because UpdateStatus reads
            // strings from it.
            locRM = new ResourceManager("Rotator.LocalResources", System.Reflection.Assembly.GetExecutingAssembly());

            // Has to run before any control is touched; the lines that follow set tooltips and the
            // visibility of gbDiagnostics.
            InitializeComponent();

            // A failure to create the folder is swallowed, so construction goes on without it.
            try
            {
                if (!Directory.Exists(MissionDataPath)) Directory.CreateDirectory(MissionDataPath);
            }
            catch (Exception exc) { }

            // CallUpgrade is cleared and saved right after Upgrade, so the settings upgrade runs
            // only on the first start that sees it true. An exception from Upgrade is ignored and
            // the flag is still cleared.
            if (Properties.Settings.Default.CallUpgrade)
            {
                try
                {
                    Properties.Settings.Default.Upgrade();
                }
                catch (Exception exc) { }
                Properties.Settings.Default.CallUpgrade = false;
                Properties.Settings.Default.Save();
            }

            // An empty LastExportPath is replaced with the user's Personal (Documents) folder and
            // saved, so later code does not have to handle an empty path.
            if (Properties.Settings.Default.LastExportPath == "")
            {
                Properties.Settings.Default.LastExportPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Properties.Settings.Default.Save();
            }

            tsbConnection.ToolTipText = locRM.GetString("sHintLink");

            // Starting state: no tick running, no interface, no logger, and the search for an
            // interface about to begin.
            Serving = false;

            CommunicationDevice = null;
            // Created once here and shared by every RotatorDevice made on a connect click.
            Communication = new SolnoRel.communication();

            PDD = null;

            Retry = 0;
            // NONE differs from every real state, so the first UpdateStatus call always draws the
            // WAITING_INTERFACE layout.
            OldStatus = STATUS.NONE;
            Status = STATUS.WAITING_INTERFACE;

            // Update Interface
            LastRead = DateTime.Now;
            // Runs one state step and the first redraw before the form is shown. The designer
            // never enables tTimer, so the Enabled = true at the end of this call is what starts
            // the one-second ticking.
            tTimer_Tick(null, null);
            // The diagnostics group, holding the Calibration button, is shown and enabled when
            // Shift is held during start-up or raf.raf exists in the current directory.
            // gbDiagnostics.Enabled also lets UpdateStatus enable Download when there are no
            // acquisitions.
            if ((ModifierKeys == Keys.Shift) || File.Exists(Path.Combine(Directory.GetCurrentDirectory(), "raf.raf")))
            {
                gbDiagnostics.Visible = true;
                gbDiagnostics.Enabled = true;
            }
            else
            {
                gbDiagnostics.Visible = false;
                gbDiagnostics.Enabled = false;
            }


            ////// Try to connect to Barometer
            LastPressureValue = float.NaN;
            // Backdated by a day so the 30-second wait in UpdateBarometer is already over on the
            // first call below.
            LastBarometerRequestTime = DateTime.Now.AddDays(-1);
            barometer = new Barometer();
            // Scans every HID device path, looking for the first one with the matching vendor and
            // product IDs that also answers an ID request.
            string[] devs = USBHID.USB_HID.getHidDevices();

            int d;
            // d is declared outside the loop so the test after it can tell whether the loop ended
            // by break (found) or by running out (d == devs.Length).
            for (d = 0; d< devs.Length; d++)
            {
                USB_HID file = null;
                try
                {
                    // A device that cannot be opened is skipped.
                    file = USB_HID.getDeviceFile(devs[d]);
                }
                catch (Exception exc)
                {
                    continue;
                }
                HIDD_ATTRIBUTES attr = null;
                try
                {
                    // If reading the attributes throws or returns null, the handle is closed and
                    // the device skipped.
                    attr = file.getHidAttributes();
                }
                catch (Exception exc)
                {
                    file.close();
                    continue;
                }
                if (attr == null)
                {
                    file.close();
                    continue;
                }

                // The handle used only for reading attributes is closed. On a match, connect gets
                // a freshly opened handle from getDeviceFile.
                file.close();
                file = null;

                if ((attr.VendorID == 0x04D8) && (attr.ProductID == 0x003F))
                {
                    barometer.connect(USB_HID.getDeviceFile(devs[d]));

                    // A non-null reply to the ID request means the barometer is present. The break
                    // leaves d below devs.Length, which keeps barometer set.
                    BAROMETER_MESSAGE_ID test = new BAROMETER_MESSAGE_ID();
                    BAROMETER_MESSAGE resp = barometer.usbSendAndWait(test);

                    if (resp != null)
                        break; // The barometer is connected
                    // A matching device that does not answer is disconnected, and the scan goes on
                    // with the next path.
                    barometer.disconnect();
                }
            }

            // Also reached when devs is empty, since d is then 0.
            if (d == devs.Length) // The barometer is not connected
                barometer = null;

            // Because of the backdated request time, this takes the first reading at once when a
            // barometer was found, or hides its button when none was.
            UpdateBarometer();

            Text = ProductName + " - " + Application.ProductVersion;

            // The check runs when more than 7 days have passed since the last one, or whenever
            // Ctrl is held at start. LastUpdateCheck is saved before Check runs, so the next
            // automatic check waits another 7 days whatever the outcome.
            if ((DateTime.Now - Properties.Settings.Default.LastUpdateCheck).TotalDays > 7||((ModifierKeys & Keys.Control)==Keys.Control))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    System.Reflection.AssemblyName vers = System.Reflection.Assembly.GetExecutingAssembly().GetName();
                    // The current version is passed to the updater as the four parts of the
                    // executing assembly's version.
                    OnlineUpdater = new TelnoNia.TelnoNiaUpdate("Rotator", new TelnoNiaUpdate.VersionNumber(vers.Version.Major, vers.Version.Minor, vers.Version.Build, vers.Version.Revision));
                    Properties.Settings.Default.LastUpdateCheck = DateTime.Now;
                    Properties.Settings.Default.Save();

                    // Only a true result keeps OnlineUpdater, which Rotator_Load uses to decide
                    // whether to offer the update.
                    if (!OnlineUpdater.Check())
                        OnlineUpdater = null;// Nessuna nuova versione disponibile
                }
                finally
                {
                    // Restored in finally, so the wait cursor does not stay if the update check
                    // throws.
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Runs once when the form loads, after the constructor: first the scripted calibration,
        /// then the update offer, then the raf flag.
        /// </summary>
        private void Rotator_Load(object sender, EventArgs e)
        {
            // "/C <existing file>" runs a calibration without user input. The connect click starts
            // a connection only if the constructor's tick already found an interface, so that
            // Status is NOT_CONNECTED.
            if (args!=null)
                if (args.Length > 1)
                    if (args[0].ToUpper().Equals("/C")&&File.Exists(args[1]))
                    {
                        // ACTION CALIBRATION FROM SCRIPT
                        tsbConnection_Click(null, null);
                        // Messages are pumped for up to 30 seconds. The timer ticks that fire
                        // during DoEvents drive TRY_TO_CONNECT, CONNECTING and CONNECTED.
                        DateTime t0 = DateTime.Now;
                        while ((DateTime.Now - t0).TotalSeconds < 30)
                        {
                            Application.DoEvents();
                            if (Status == STATUS.CONNECTED)
                                break;
                        }

                        // With no link after 30 seconds, Load returns, which also skips the update
                        // offer and setting raf.
                        if (Status != STATUS.CONNECTED)
                            return;

                        // A null sender lets bCalibration_Click skip its Shift or raf.raf gate.
                        bCalibration_Click(null, null);
                        Close();
                    }

            if (OnlineUpdater != null)
            {
                // The update dialog is shown only when the constructor's check found a newer
                // version. OK runs the update and exits the application.
                OnlineUpdate upd = new OnlineUpdate(OnlineUpdater);
                if (upd.ShowDialog() == DialogResult.OK)
                {
                    OnlineUpdater.Update();
                    Application.Exit();
                }
            }

            // Read again here, so the raf flag reflects the current directory at load time.
            raf = File.Exists(Path.Combine(Directory.GetCurrentDirectory(), "raf.raf"));
       }

        /// <summary>
        /// Polls the barometer at most once every 30 seconds, with up to five requests per poll. A
        /// successful reply updates LastPressureValue, the button text and
        /// LastBarometerRequestTime. If all five requests fail, the timestamp is unchanged, so the
        /// next tick, a second later, tries again.
        /// </summary>
        private void UpdateBarometer()
        {
            if (barometer != null)
            {
                if ((DateTime.Now - LastBarometerRequestTime).TotalSeconds > 30)
                {
                    if (!tsbBarometer.Visible) tsbBarometer.Visible = true;

                    for (int i = 0; i < 5; i++)
                    {
                        BAROMETER_MESSAGE_VALUES values = new BAROMETER_MESSAGE_VALUES();
                        BAROMETER_MESSAGE resp = barometer.usbSendAndWait(values);
                        if (resp == null)
                            continue;

                        // A reply that is not a values message counts as a failed try.
                        BAROMETER_MESSAGE_VALUES vals = resp as BAROMETER_MESSAGE_VALUES;
                        if (vals == null)
                            continue;

                        LastPressureValue = vals.pressure;
                        // The reading is divided by 1000 and shown with three decimals and the
                        // suffix " bar"; for example, 101325 is shown as "101.325 bar".
                        tsbBarometer.Text = (LastPressureValue / 1000.0).ToString("####0.000 bar");

                        LastBarometerRequestTime = DateTime.Now;
                        break;
                    }
                }
            }
            else
            {
                // With no barometer, the button is hidden and its text reset to the placeholder.
                if (tsbBarometer.Visible) tsbBarometer.Visible = false;
                tsbBarometer.Text = "----.-- mBar";
            }
        }

        /// <summary>
        /// Sets text, enabled state and visibility for the whole panel from Status, doing nothing
        /// when Status equals OldStatus. Each case sets the toolbar fully, so the layout does not
        /// depend on the previous state. The CONNECTED case reads PDD and needs a linked device.
        /// </summary>
        private void UpdateStatus()
        {
            if (Status == OldStatus) return;

            switch (Status)
            {
                case STATUS.WAITING_INTERFACE:
                    gbRotator.Text = "[ " + locRM.GetString("sInfoInterface") + " ]";
                    gbRotator.Enabled = false;
                    tsbConnection.Text = locRM.GetString("sLink");
                    tsbConnection.ToolTipText = locRM.GetString("sHintLink");
                    tsbConnection.Enabled = false;
                    tsbDownload.Text = locRM.GetString("sDownload");
                    tsbDownload.ToolTipText = locRM.GetString("sHintDownload");
                    tsbDownload.Enabled = false;
                    tsbStart.Enabled = false;
                    tsbStop.Enabled = false;
                    pMain.Visible = false;
                    pMission.Visible = false;
                    pMeasures.Visible = false;
                    tsProgressBar.Value = 0;
                    tsProgressBar.Visible = false;
                    break;
                case STATUS.NOT_CONNECTED:
                    // For an RS232 interface, its serial number is added to the group caption.
                    string txt = "[ " + locRM.GetString("sInfoConnect") + " ]";
                    if (CommunicationDevice is SolnoRel.deviceRS232HD)
                        txt += " " + ((SolnoRel.deviceRS232HD)CommunicationDevice).getSerialNumber();
                    gbRotator.Text = txt;
                    gbRotator.Enabled = true;
                    tsbConnection.Text = locRM.GetString("sLink");
                    tsbConnection.ToolTipText = locRM.GetString("sHintLink");
                    tsbConnection.Enabled = true;
                    tsbDownload.Text = locRM.GetString("sDownload");
                    tsbDownload.ToolTipText = locRM.GetString("sHintDownload");
                    tsbDownload.Enabled = false;
                    tsbStart.Enabled = false;
                    tsbStop.Enabled = false;
                    pMain.Visible = false;
                    pMission.Visible = false;
                    pMeasures.Visible = false;
                    tsProgressBar.Value = 0;
                    tsProgressBar.Visible = false;
                    break;
                case STATUS.TRY_TO_CONNECT:
                    gbRotator.Text = "[ " + locRM.GetString("sInfoSeeking") + " ]";
                    gbRotator.Enabled = true;
                    tsbConnection.Text = locRM.GetString("sLink");
                    tsbConnection.ToolTipText = locRM.GetString("sHintLink");
                    tsbConnection.Enabled = false;
                    tsbDownload.Text = locRM.GetString("sDownload");
                    tsbDownload.ToolTipText = locRM.GetString("sHintDownload");
                    tsbDownload.Enabled = false;
                    tsbStart.Enabled = false;
                    tsbStop.Enabled = false;
                    pMain.Visible = false;
                    pMission.Visible = false;
                    pMeasures.Visible = false;
                    // Shows progress of the connection retries, e.g. Retry 2 of MAX_RETRY 5 gives
                    // (100*2)/5 = 40. The value is clamped to the bar's range because Retry can
                    // reach 6, which gives 120.
                    int retryPerc = (100 * Retry) / MAX_RETRY;
                    if (retryPerc < tsProgressBar.Minimum) retryPerc = tsProgressBar.Minimum;
                    if (retryPerc > tsProgressBar.Maximum) retryPerc = tsProgressBar.Maximum;
                    tsProgressBar.Value = retryPerc;
                    tsProgressBar.Visible = true;
                    break;
                case STATUS.CONNECTING:
                    gbRotator.Text = "[ " + locRM.GetString("sInfoLinking") + " ]";
                    gbRotator.Enabled = true;
                    tsbConnection.Text = locRM.GetString("sLink");
                    tsbConnection.ToolTipText = locRM.GetString("sHintLink");
                    tsbConnection.Enabled = false;
                    tsbDownload.Text = locRM.GetString("sDownload");
                    tsbDownload.ToolTipText = locRM.GetString("sHintDownload");
                    tsbDownload.Enabled = false;
                    tsbStart.Enabled = false;
                    tsbStop.Enabled = false;
                    pMain.Visible = false;
                    pMission.Visible = false;
                    pMeasures.Visible = false;
                    // The value is left as it is; the PDProgress object set in the CONNECTING tick
                    // drives the bar during Link.
                    tsProgressBar.Visible = true;
                    break;
                case STATUS.CONNECTED:
                    gbRotator.Text = "";
                    gbRotator.Enabled = true;
                    tsbConnection.Text = locRM.GetString("sUnlik");
                    tsbConnection.ToolTipText = locRM.GetString("sHintUnlink");
                    tsbConnection.Enabled = true;
                    tsbDownload.Text = locRM.GetString("sDownload");
                    tsbDownload.ToolTipText = locRM.GetString("sHintDownload");
                    
                    // With diagnostics enabled and mission flags of 0x0000 or 0x0400, Download is
                    // offered even with no acquisitions (tsbDownload_Click then asks for epoch and
                    // period). Otherwise it needs a non-zero totalAcq.
                    if ((gbDiagnostics.Enabled) && ((PDD.Mission.flags == 0x0000) || (PDD.Mission.flags == 0x0400)))
                    {
                        tsbDownload.Enabled = true;
                    }
                    else
                    {
                        tsbDownload.Enabled = (PDD.totalAcq != 0);
                    }

                    tsbStart.Enabled = false;
                    tsbStop.Enabled = false;

                    // bData is re-enabled here after DOWNLOADING disabled it.
                    bData.Enabled = true;
                    // The serial is shown padded to ten digits with leading zeros.
                    lSerialV.Text = PDD.serial.ToString("0000000000");
                    // Serials outside 4100010000 to 4100019999 get a warning but the link is kept.
                    // The warning repeats on every entry to CONNECTED, including the re-link after
                    // a start or a stop.
                    if (PDD.serial < 4100010000 || PDD.serial > 4100019999)
                        MessageBox.Show("The connected logger is not compatible with this software. Please make sure to connect a Rotator logger.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    gbDiagnostics.Text = "Firmware " + PDD.Version;
                    // Flags of 0x0000 or 0x0400 show sFlagsFailure and allow Start. Otherwise bit
                    // 0x4000 shows sStatusStopped and allows Start. Failing that, bit 0x2000 shows
                    // sStatusMemoryFull and allows Start, and any other value shows recording or
                    // waiting. Every branch past bit 0x4000 enables Stop.
                    if ((PDD.Mission.flags == 0x0000) || (PDD.Mission.flags == 0x0400))
                    {
                        lMissionStartV.Text = "";
                        lMissionStatusV.Text = locRM.GetString("sFlagsFailure");
                        tsbStart.Enabled = true;
                    }
                    else
                    {
                        if ((PDD.Mission.flags & 0x4000) != 0x0000)
                        {
                            lMissionStartV.Text = PDD.Mission.epoch.ToString();
                            lMissionStatusV.Text = locRM.GetString("sStatusStopped");
                            tsbStart.Enabled = true;
                        }
                        else
                        {
                            lMissionStartV.Text = PDD.Mission.epoch.ToString();
                            if ((PDD.Mission.flags & 0x2000) != 0x0000)
                            {
                                lMissionStatusV.Text = locRM.GetString("sStatusMemoryFull");
                                tsbStart.Enabled = true;
                            }
                            else
                            {
                                // Recording once the mission time is past start. Otherwise the
                                // planned start time is shown as epoch plus start seconds.
                                if (PDD.Mission.time > PDD.Mission.start)
                                    lMissionStatusV.Text = locRM.GetString("sStatusRecording");
                                else
                                    lMissionStatusV.Text = locRM.GetString("sStatusWaiting") + " " + PDD.Mission.epoch.AddSeconds(PDD.Mission.start).ToString();
                            }
                            tsbStop.Enabled = true;
                        }
                    }

                    // Splits the sampling period in seconds into days, hours, minutes and seconds
                    // without zero padding; for example, 90061 s is shown as "1-1:1.1".
                    uint day, hour, min;
                    day = PDD.Mission.period / 86400;
                    hour = (PDD.Mission.period - (day * 86400)) / 3600;
                    min = (PDD.Mission.period - (day * 86400) - (hour * 3600)) / 60;
                    uint sec = PDD.Mission.period % 60;
                    lMissionStepV.Text = day + "-" + hour + ":" + min + "." + sec;

                    // When stop holds 0xFFFFFFFF, the length row and its format hint are hidden.
                    if (PDD.Mission.stop != 0xFFFFFFFF)
                    {
                        uint len;
                        // A start of 1 adds one second to the length, e.g. start 1 and stop 3600
                        // give 3600 s, as do start 10 and stop 3610.
                        if (PDD.Mission.start == 1)
                            len = PDD.Mission.stop - PDD.Mission.start +1;
                        else
                            len = PDD.Mission.stop - PDD.Mission.start;
                        day = len / 86400;
                        hour = (len - (day * 86400)) / 3600;
                        min = (len - (day * 86400) - (hour * 3600)) / 60;
                        sec = len % 60;
                        lMissionLengthV.Text = day + "-" + hour + ":" + min + "." + sec;
                        lMissionLengthL.Visible = true;
                        lMissionLengthV.Visible = true;
                        lLengthD.Visible = true;
                    }
                    else
                    {
                        lMissionLengthV.Text = "";
                        lMissionLengthL.Visible = false;
                        lMissionLengthV.Visible = false;
                        lLengthD.Visible = false;
                    }
                    lTotalAcqV.Text = PDD.totalAcq.ToString();

                    if (PDD.flashSize != 0)
                    {
                        // Capacity is counted as flashSize/4 acquisitions, and integer division
                        // truncates; e.g. totalAcq 1000 with flashSize 40000 gives Used 10 and
                        // Free 90. A flashSize of 0 hides the chart rather than dividing by zero.
                        uint Used = (PDD.totalAcq * 100) / (PDD.flashSize / 4);
                        uint Free = (100 - Used);

                        cMemory.Series[0].Points[0].SetValueY(Used);
                        cMemory.Series[0].Points[1].SetValueY(Free);
                        cMemory.Titles[0].Text = Free.ToString() + "% " + locRM.GetString("sMemoryFree");
                        cMemory.Visible = true;
                    }
                    else
                    {
                         cMemory.Visible = false;
                    }

                    if (!double.IsNaN(PDD.BatteryLevel))
                    {
                        lBattery.Text = PDD.BatteryLevel.ToString("0.0")+" Volt";

                        // The battery level is clamped to 0..3 V and turned into a percentage of 3
                        // V; e.g. 2.4 V gives Used 80 and Free 20. Any level below 3 V turns the
                        // title red.
                        double bl = PDD.BatteryLevel;
                        if (bl > 3) bl = 3;
                        if (bl <= 0) bl = 0;
                        uint Used = (uint)((bl * 100) / 3.0);
                        uint Free = (100 - Used);

                        cBattery.Titles[0].Text = PDD.BatteryLevel.ToString("0.0") + " Volt";
                        if (bl < 3)
                            cBattery.Titles[0].ForeColor = Color.Red;
                        else
                            cBattery.Titles[0].ForeColor = Color.Black;
                        cBattery.Series[0].Points[0].SetValueY(Used);
                        cBattery.Series[1].Points[0].SetValueY(Free);
                    }
                    else
                    {
                        cBattery.Visible = false;
                    }

                    // Temperature is hidden when the low four bits of model equal MODEL_Rotator05,
                    // unless raf is set.
                    lTValue.Visible = (PDD.model & 0x0F) != RotatorDevice.MODEL_Rotator05 || raf;
                    lTUnit.Visible = (PDD.model & 0x0F) != RotatorDevice.MODEL_Rotator05 || raf;

                    pMain.Visible = true;
                    pMission.Visible = true;
                    pMeasures.Visible = true;
                    tsProgressBar.Visible = false;
                    break;
                case STATUS.DOWNLOADING:
                    gbRotator.Text = "[ " + locRM.GetString("sInfoDownloading") + " ]";
                    gbRotator.Enabled = true;
                    tsbConnection.Text = locRM.GetString("sUnlik");
                    tsbConnection.ToolTipText = locRM.GetString("sHintUnlink");
                    tsbConnection.Enabled = false;
                    // While downloading, the Download button becomes Abort, which
                    // tsbDownload_Click recognises by DownloadStatus being DNL_RUNNING.
                    tsbDownload.Text = locRM.GetString("sAbort");
                    tsbDownload.ToolTipText = locRM.GetString("sHintAbort");
                    tsbDownload.Enabled = true;
                    tsbStart.Enabled = false;
                    tsbStop.Enabled = false;
                    bData.Enabled = false;
                    pMain.Visible = true;
                    pMission.Visible = true;
                    pMeasures.Visible = true;
                    tsProgressBar.Visible = true;
                    break;
            }

            // Recorded so repeated ticks in the same state skip the redraw.
            OldStatus = Status;
        }

        /// <summary>
        /// Runs one step of the state machine per tick, then redraws and polls the barometer. Any
        /// exception in the step sends the machine back to WAITING_INTERFACE. The timer is stopped
        /// for the duration and restarted at the end, so modal dialogs opened inside a step do not
        /// start another tick.
        /// </summary>
        private void tTimer_Tick(object sender, System.EventArgs e)
        {
            // A call that arrives while a tick is running, such as the direct call from the
            // constructor or one from DoEvents, returns without doing anything.
            if (Serving) return;
            Serving = true;

            tTimer.Enabled = false;

            try
            {
            switch (Status)
            {
                // Closes any previous interface (ignoring errors), then tries RS232 and, if that
                // fails, USB. On success it moves to NOT_CONNECTED; otherwise it stays here and
                // retries on the next tick.
                case STATUS.WAITING_INTERFACE:
                    // Try to connect according last CommunicationDevice
                    if (CommunicationDevice != null)
                    {
                        try
                        {
                            CommunicationDevice.close();
                        }
                        catch (Exception exc)
                        {
                        }
                        CommunicationDevice = null;
                    }

                    // TRY RS232
                    try
                    {
                        // The first listed RS232 interface, index 0, is opened at 9600. An empty
                        // list, a failed open or an exception leaves CommunicationDevice null,
                        // which triggers the USB attempt.
                        CommunicationDevice = new SolnoRel.deviceRS232HD();
                        // List the connected ports.
                        string[] devList = CommunicationDevice.listDevices();
                        if (devList.Length > 0)
                        {
                            // Open the first USB-RS232 connected
                            if (!this.CommunicationDevice.open(0, 9600))
                            {
                                // If the open did not work make the Port null
                                CommunicationDevice = null;
                            }
                        }
                        else
                        {
                            // If there were no devices attached, make the Port null
                            CommunicationDevice = null;
                        }
                    }
                    catch (Exception exc)
                    {
                        CommunicationDevice = null;
                    }

                    // TRY USB
                    if (CommunicationDevice == null)
                    {
                        try
                        {
                            // A separate instance is used only to list the USB devices; a fresh
                            // instance is created for each open attempt.
                            SolnoRel.device deviceTest = new SolnoRel.deviceUSB();
                            string[] devList = deviceTest.listDevices();
                            for (int d = 0; d < devList.Length; ++d)
                            {
                                // The first USB device whose name starts with "SDI" or "RCI" and
                                // opens is used.
                                if (devList[d].StartsWith("SDI")||devList[d].StartsWith("RCI"))
                                {
                                    CommunicationDevice = new SolnoRel.deviceUSB();
                                    if (CommunicationDevice.open(d, 9600))
                                        break;
                                    CommunicationDevice = null;
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            CommunicationDevice = null;
                        }
                    }

                    // The line is set false and the interface attached to the shared Communication
                    // before the machine waits for a connect click.
                    if (CommunicationDevice != null)
                    {
                        if (CommunicationDevice.getLine()) CommunicationDevice.setLine(false);
                        Communication.setReaderPort(CommunicationDevice);
                        Status = STATUS.NOT_CONNECTED;
                    }
                    break;

                // Waits for the user to press the connect button, keeping the line false. A lost
                // interface returns the machine to WAITING_INTERFACE.
                case STATUS.NOT_CONNECTED:
                    if (CommunicationDevice == null)
                    {
                        Status = STATUS.WAITING_INTERFACE;
                    }
                    else
                    {
                        if (CommunicationDevice.getLine()) CommunicationDevice.setLine(false);
                    }
                    break;

                // Sets the line true and calls PDD.Check once per tick. The first success moves to
                // CONNECTING, while repeated failures count up Retry until the limit returns to
                // NOT_CONNECTED.
                case STATUS.TRY_TO_CONNECT:
                    if (!CommunicationDevice.getLine()) CommunicationDevice.setLine(true);
                    if (PDD == null)
                    {
                        Status = STATUS.NOT_CONNECTED;
                    }
                    else
                    {
                        if (PDD.Check())
                        {
                            Status = STATUS.CONNECTING;
                        }
                        else
                        {
                            int retryPerc = (100 * Retry) / MAX_RETRY;
                            if (retryPerc < tsProgressBar.Minimum) retryPerc = tsProgressBar.Minimum;
                            if (retryPerc > tsProgressBar.Maximum) retryPerc = tsProgressBar.Maximum;
                            // Same percentage as in UpdateStatus. It is set here because
                            // UpdateStatus does not redraw while Status stays TRY_TO_CONNECT.
                            tsProgressBar.Value = retryPerc;
                            Retry++;
                            if (Retry > MAX_RETRY) Status = STATUS.NOT_CONNECTED;
                        }
                    }
                    break;

                case STATUS.CONNECTING:
                    tsProgressBar.Value = 0;
                    // Link reports its progress on the toolbar bar through this object.
                    PDD.progress = new PDProgress(this.tsProgressBar);
                    try
                    {
                        // Link returning false or throwing both end in NOT_CONNECTED; only a true
                        // result reaches CONNECTED and its full redraw.
                        if (!PDD.Link())
                        {
                            Status = STATUS.NOT_CONNECTED;
                        }
                        else
                        {
                            Status = STATUS.CONNECTED;
                        }
                    }
                    catch (Exception exc)
                    {
                        Status = STATUS.NOT_CONNECTED;
                    }
                    // Backdated so the first live reading in CONNECTED happens on the next tick.
                    LastRead = DateTime.Now.AddSeconds(-READ_INTERVAL);
                    break;

                case STATUS.CONNECTED:
                    // Reads the device every READ_INTERVAL seconds, not every tick.
                    if ((DateTime.Now - LastRead).TotalSeconds >= READ_INTERVAL)
                    {
                        RotatorAccRead current = PDD.getCurrentAccRead();
                        if (current != null)
                        {
                            // done == 1 marks a completed reading; any other value shows "Error"
                            // in all four labels. A null reading shows dashes instead.
                            if (current.done == 1)
                            {
                                lTValue.Text = current.temp.ToString();
                                // The two Rotation calls receive this array, and the labels then
                                // show what the same array holds after those calls, with two
                                // decimals.
                                double[] values = new double[] { current.accX, current.accY, current.accZ };
                                RotatorDevice.Rotation.NormalizeAcceleration(values);
                                RotatorDevice.Rotation.CorrectAcceleration(values);
                                lXValue.Text = values[0].ToString("#0.00");
                                lYValue.Text = values[1].ToString("#0.00");
                                lZValue.Text = values[2].ToString("#0.00");
                            }
                            else
                            {
                                lTValue.Text = "Error";
                                lXValue.Text = "Error";
                                lYValue.Text = "Error";
                                lZValue.Text = "Error";
                            }
                        }
                        else
                        {
                            lTValue.Text = "---.--";
                            lXValue.Text = "---.--";
                            lYValue.Text = "---.--";
                            lZValue.Text = "---.--";
                        }
                        LastRead = DateTime.Now;
                    }
                    break;

                case STATUS.DOWNLOADING:
                    // While the download runs, the tick leaves Status unchanged, so the machine
                    // stays in DOWNLOADING.
                    if (PDD.DownloadStatus == RotatorDevice.DOWNLOAD_STATUS.DNL_RUNNING)
                        break;

                    switch (PDD.DownloadStatus)
                    {
                        case RotatorDevice.DOWNLOAD_STATUS.DNL_DONE:
                            string fName;
                            // For this device kind, the data is saved and, if a file name comes
                            // back, the mission viewer opens. If the user switches the viewer to
                            // another file, it is reopened on that file. The loop ends when the
                            // viewer closes on the file it was opened with, comparing names
                            // without regard to case.
                            if (PDD.isIncliDisk)
                            {
                                fName = PDD.Save(MissionDataPath);

                                if (fName != "")
                                {
                                    RotatorAccMission mission = new RotatorAccMission(fName);
                                    mission.ShowDialog();
                                    while (!fName.ToUpper().Equals(mission.FileName.ToUpper()))
                                    {
                                        fName = mission.FileName;
                                        mission = new RotatorAccMission(fName);
                                        mission.ShowDialog();
                                    }

                                }
                            }
                            else if (PDD.isHumyDisk)
                            {
                                // When the checkbox is ticked, ntcA and parallelResistor are set
                                // to 1 before coeffsToE2ROM and Save run.
                                if (cNoCalibration.Checked)
                                {
                                    PDD.ntcA = 1f;
                                    PDD.parallelResistor = 1f;
                                }
                                PDD.coeffsToE2ROM();

                                fName = PDD.Save(MissionDataPath);
                            }
                            else
                            {
                                fName = PDD.Save(MissionDataPath);
                            }
                            break;
                        // Aborted, failed and idle downloads save nothing; like a completed one,
                        // they all return to CONNECTED.
                        case RotatorDevice.DOWNLOAD_STATUS.DNL_ABORTED:
                            break;
                        case RotatorDevice.DOWNLOAD_STATUS.DNL_ERROR:
                            break;
                        case RotatorDevice.DOWNLOAD_STATUS.DNL_NONE:
                            break;
                    }

                    // The change from DOWNLOADING redraws the CONNECTED layout, which enables
                    // bData again and restores the Download caption.
                    Status = STATUS.CONNECTED;
                    break;
            }
            }
            catch (Exception exc)
            {
                // A device call that throws (e.g. the interface unplugged during a check) sends the
                // state machine back to the interface search, which closes the old interface.
                Status = STATUS.WAITING_INTERFACE;
            }

            UpdateStatus();
            UpdateBarometer();

            tTimer.Enabled = true;
            Serving = false;
        }

        /// <summary>
        /// Acts as a toggle. In NOT_CONNECTED it creates a new RotatorDevice on the shared
        /// Communication and starts the retries. In any other state it unlinks, drops PDD and
        /// returns to NOT_CONNECTED.
        /// </summary>
        private void tsbConnection_Click(object sender, EventArgs e)
        {
            if (Status == STATUS.NOT_CONNECTED)
            {
                tsProgressBar.Value = 0;
                Retry = 0;
                // A fresh device object for each connection attempt, so nothing from the previous
                // link is reused.
                PDD = new RotatorDevice(Communication);
                Status = STATUS.TRY_TO_CONNECT;
            }
            else
            {
                // Reset State
                try
                {
                    // Errors from Unlink are ignored, so the form always leaves the link state.
                    if (PDD != null)
                        PDD.Unlink();
                }
                catch (Exception exc)
                {
                }
                PDD = null;
                // If the interface is gone, the next NOT_CONNECTED tick finds CommunicationDevice
                // null and returns to WAITING_INTERFACE.
                Status = STATUS.NOT_CONNECTED;
                lTValue.Text = "---.--";
                lXValue.Text = "---.--";
            }
        }

        private void tsbStop_Click(object sender, EventArgs e)
        {
            // Does nothing unless a linked device is present.
            if (Status != STATUS.CONNECTED || PDD == null) return;
            PDD.stopMission();
            // Re-links through CONNECTING so the panel reloads the mission. OldStatus NONE makes
            // sure the CONNECTED layout is redrawn afterwards.
            Status = STATUS.CONNECTING;
            OldStatus = STATUS.NONE;
        }

        private void tsbStart_Click(object sender, EventArgs e)
        {
            // The trigger option is offered only when the mission allows triggering and the low
            // four bits of model are not 7. The diagnostics visibility is passed on as well.
            Start scheduleStart = new Start(Properties.Settings.Default.LastRate, gbDiagnostics.Visible, PDD.Mission.can_stop, (PDD.Mission.can_trigger && ((PDD.model&0x0F)!=7)), PDD.Mission.can_start_manually);
            // The dialog is placed over the top-left corner of the mission panel.
            scheduleStart.Location = pMission.PointToScreen(new System.Drawing.Point(1, 1));
            // Cancel leaves the device and the settings untouched.
            if (scheduleStart.ShowDialog() != DialogResult.OK) return;

            if (scheduleStart.Period != Properties.Settings.Default.LastRate)
            {
                Properties.Settings.Default.LastRate = scheduleStart.Period;
                Properties.Settings.Default.Save();
            }

            // start counts whole seconds from now to the chosen start, plus one; e.g. 90.7 s ahead
            // gives 1 + 90 = 91. A time that is not in the future gives 0.
            if (scheduleStart.Starting > DateTime.Now)
                PDD.Mission.start = 1 + (uint)(scheduleStart.Starting - DateTime.Now).TotalSeconds;
            else
                PDD.Mission.start = 0;
            PDD.Mission.flags = 0x00;
            PDD.Mission.epoch = scheduleStart.Starting;
            PDD.Mission.period = scheduleStart.Period;
            PDD.Mission.time = 0;
            PDD.Mission.next = 0;
            PDD.Mission.averages = (ushort)scheduleStart.nudAT.Value;
            PDD.Mission.averages2 = (ushort)scheduleStart.nudAP.Value;
            // stop is relative to the start computed above; e.g. 91 + 3600 = 3691. It keeps that
            // value even when the manual or temperature start below replaces start.
            PDD.Mission.stop = PDD.Mission.start + scheduleStart.Stop;

            if (scheduleStart.ManualStart)
            {
                // Manual start sets flag bit 0x0800, a 60 s check period, and start to 0xFFFFFFFF.
                PDD.Mission.flags |= 0x0800;
                PDD.Mission.checkPeriod = 60;
                PDD.Mission.start = 0xFFFFFFFF;
            }

            // A temperature start picks its flags by device kind: HUM and CELSIUS for the humidity
            // device, otherwise CELSIUS or THRES_TRIGGER depending on parallelResistor. The
            // threshold is stored in device counts.
            if (!double.IsNaN(scheduleStart.TemperatureStart))
            {
                if (PDD.isHumyDisk)
                    PDD.Mission.flags |= (ushort)(RotatorDevice.MISSION_FLAGS.HUM | RotatorDevice.MISSION_FLAGS.CELSIUS);
                else
                {
                    if (PDD.parallelResistor == 0)
                        PDD.Mission.flags |= (ushort)(RotatorDevice.MISSION_FLAGS.CELSIUS);
                    else
                        PDD.Mission.flags |= (ushort)(RotatorDevice.MISSION_FLAGS.THRES_TRIGGER);
                }
                // When model bit 0x0400 is set, the threshold is stored as a TinyPositiveFloat
                // value; otherwise the counts are cast to ushort.
                if ((PDD.model & 0x0400) == 0x0400)
                    PDD.Mission.checkTrigger = new TinyPositiveFloat(PDD.celsiusToCounts(scheduleStart.TemperatureStart)).value;
                else
                    PDD.Mission.checkTrigger = (ushort)PDD.celsiusToCounts(scheduleStart.TemperatureStart);
                PDD.Mission.checkPeriod = 60;
                PDD.Mission.start = 0xFFFFFFFF;
            }

            // A SolnoRel.error from startMission is ignored. Either way the logger is re-linked
            // through CONNECTING, so the panel shows the mission as it now stands.
            try
            {
                PDD.startMission(PDD.Mission);

                // Two device types, judged from E2serial, get a pressure warning after a
                // successful start.
                if ((PDD.TypeFromSerial(PDD.E2serial) == RotatorDevice.VelvirexDeviceType.RotatorV) || (PDD.TypeFromSerial(PDD.E2serial) == RotatorDevice.VelvirexDeviceType.RotatorV05))
                {
                    MessageBox.Show("Pressure disk V started. Do not over pressure it (Max 1 Bar)", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (SolnoRel.error err)
            {
            }
            // Re-links whether or not startMission succeeded, so the panel shows the mission the
            // device now holds.
            Status = STATUS.CONNECTING;
            OldStatus = STATUS.NONE;
        }

        /// <summary>
        /// Returns the path of the .XYZ file with the newest last-write time in MissionDataPath,
        /// matching the extension without regard to case, or "" when there is none.
        /// </summary>
        string GetLastMission()
        {
            DateTime latest = DateTime.MinValue;
            string fName = "";
            foreach (string file in Directory.GetFiles(MissionDataPath))
            {
                string ext = Path.GetExtension(file).ToUpper();
                if ((ext.Equals(".XYZ") && (File.GetLastWriteTime(file) > latest)))
                {
                    latest = File.GetLastWriteTime(file);
                    fName = file;
                }
            }
            return fName;
        }

        private void tsbDownload_Click(object sender, EventArgs e)
        {
            // While a download runs, this button aborts it and returns to CONNECTED; the
            // DOWNLOADING step that would handle the result is then skipped.
            if (PDD.DownloadStatus == RotatorDevice.DOWNLOAD_STATUS.DNL_RUNNING)
            {
                PDD.AbortDownload();
                Status = STATUS.CONNECTED;
            }
            else
            {
                // Zero acquisitions can reach here only through the diagnostics path. The user
                // then supplies epoch and period, and the download covers the whole flash.
                if (PDD.totalAcq == 0)
                {
                    // Unlike tsbStart_Click, the trigger option here does not check the model.
                    Start scheduleStart = new Start(Properties.Settings.Default.LastRate, gbDiagnostics.Visible, PDD.Mission.can_stop, PDD.Mission.can_trigger, PDD.Mission.can_start_manually);
                    scheduleStart.Location = pMission.PointToScreen(new System.Drawing.Point(1, 1));
                    if (scheduleStart.ShowDialog() != DialogResult.OK) return;
                    PDD.Mission.epoch = scheduleStart.Starting;
                    PDD.Mission.period = scheduleStart.Period;
                    // Treats the whole flash as acquisitions at 4 bytes each, matching the memory
                    // chart's capacity in UpdateStatus.
                    PDD.totalAcq = PDD.flashSize / 4;
                }
                PDD.StartDownload();
                // The DOWNLOADING step of the tick polls DownloadStatus until the download leaves
                // DNL_RUNNING.
                Status = STATUS.DOWNLOADING;
            }
        }

        private void lTUnit_DoubleClick(object sender, EventArgs e)
        {
            // The dialog opens only on a double-click with Shift held alone.
            if (ModifierKeys == Keys.Shift)
                new FENTANOR.fentanor().ShowDialog();
        }

        /// <summary>
        /// Runs when raf.raf exists, when called with a null sender as in the scripted "/C" path,
        /// or when Shift alone is held. Errors are shown in a message box, and the timer is turned
        /// back on afterwards in every case.
        /// </summary>
        private void bCalibration_Click(object sender, EventArgs e)
        {
            if (!File.Exists(Path.Combine(Directory.GetCurrentDirectory(), "raf.raf")))
                if (sender != null)
                    if ((ModifierKeys != Keys.Shift))
                        return;

            try
            {
                // Waits for any running tick to finish, then stops the timer so no tick talks to
                // the device while the calibration dialog is open.
                while (Serving)
                    Thread.Sleep(100);
                tTimer.Enabled = false;
                TempCalib Calibration = new TempCalib(PDD);
                Calibration.ShowDialog();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Calibration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            tTimer.Enabled = true;
        }

        /// <summary>
        /// Opens the newest mission file in the viewer and reopens it on whatever file the viewer
        /// switched to. The cursor is reset on every return path.
        /// </summary>
        private void bData_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string fName = GetLastMission();
            if ((fName == "") || (!File.Exists(fName)))
            {
                Cursor = Cursors.Default;
                return;
            }

            RotatorAccMission mission = new RotatorAccMission(fName);
            mission.ShowDialog();
            while (!fName.ToUpper().Equals(mission.FileName.ToUpper()))
            {
                fName = mission.FileName;
                mission = new RotatorAccMission(fName);
                mission.ShowDialog();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The drop is accepted, as a copy, only when every dropped path ends in ".cal.xml" without
        /// regard to case. Any other data or file rejects the whole drop.
        /// </summary>
        private void bCalibration_DragEnter(object sender, DragEventArgs e)
        {
            // All of your drag/drop controls need this event method 
            if (!e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                // Data is not a file, so disable dropping.
                e.Effect = DragDropEffects.None;
            }
            else
            {
                // Data is a file, so continue with the drop.
                string[] f = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string s in f)
                    if (!s.ToLower().EndsWith(".cal.xml"))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }

                e.Effect = DragDropEffects.Copy;
            }
        }

        private void bCalibration_DragDrop(object sender, DragEventArgs e)
        {
            // Handle FileDrop data.
            string[] f = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Processing stops at the first file that does not end in ".cal.xml".
            if (f == null) return;

            foreach (string s in f)
            {
                if (!s.ToLower().EndsWith(".cal.xml"))
                    return;

                // Each certificate that loads gets a template path from the settings. Model 0x0303
                // uses the humidity template.
                RotatorCertificate cert = RotatorCertificate.Load(s);

                if (cert != null)
                {
                    string certFile = Properties.Settings.Default.CertificateTemplate;
                    if (cert.Model == 0x0303)
                        certFile = Properties.Settings.Default.CertificateHumidityTemplate;

                    // An empty or missing template path makes the user pick an .ods file, starting
                    // in the application's data folder. Cancel ends the drop handling.
                    if (certFile.Equals(string.Empty) || !File.Exists(certFile))
                    {
                        OpenFileDialog fileDialog = new OpenFileDialog();
                        fileDialog.CheckFileExists = true;
                        fileDialog.CheckPathExists = true;
                        fileDialog.DefaultExt = "ods";
                        fileDialog.FileName = "Certificate.ods";
                        fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + Application.ProductName;
                        fileDialog.Multiselect = false;
                        fileDialog.RestoreDirectory = true;

                        if (fileDialog.ShowDialog() != DialogResult.OK)
                            return;
                        certFile = fileDialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Releases the barometer handle when the window closes, if one was found.
        /// </summary>
        private void Rotator_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (barometer!=null)
                barometer.disconnect();
        }
    }
}
