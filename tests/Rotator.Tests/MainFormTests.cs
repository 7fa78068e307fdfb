/*
 * Drives the main form through its states: waiting for the interface, ready to connect, connected,
 * recording, stopped and unlinked. Each test checks the panel text and which toolbar items are
 * enabled. Environment variables set before Open control whether the interface is present and what
 * the barometer reads. PanelStatusFollowsTheMissionFlags sets the device and status fields by
 * reflection and calls UpdateStatus, with no link in between. PulledOut is an interface whose
 * calls throw IOException, to test how the form recovers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Rotator;
using Xunit;
using static RotatorTests.FormDriver;

namespace RotatorTests
{
    public class MainFormTests : IDisposable
    {
        public void Dispose() => CloseAll();

        static bool On(object o, string item) => Get<ToolStripItem>(o, item).Enabled;

        [Fact]
        public void StartsWaitingForTheInterfaceThenOffersConnect_ToolbarShowsThePressure()
        {
            // The stand-in leaves the logger interface out while this file exists.
            string unplugged = Path.GetTempFileName();
            // The file's existence keeps the interface absent; deleting it before the tick lets
            // the form find the interface.
            Environment.SetEnvironmentVariable("STUB_LOGGER_ABSENT", unplugged);
            Environment.SetEnvironmentVariable("STUB_BAROMETER_HPA", "987.6");
            var f = Open();
            // Cleared right after Open, so only this form's reading uses 987.6 hPa, which the tick
            // shows as 0.988 bar (987.6 / 1000, rounded to three places).
            Environment.SetEnvironmentVariable("STUB_BAROMETER_HPA", null);
            // Read before the file is deleted, while the form is still waiting.
            string waiting = Text(f, "gbRotator");
            bool canConnect = On(f, "tsbConnection");
            File.Delete(unplugged);
            Tick(f);
            Assert.Equal("0.988 bar", Text(f, "tsbBarometer"));
            Assert.StartsWith("Rotator - ", f.Text);
            Assert.Equal("[ Waiting For Interface ]", waiting);
            Assert.False(canConnect);
            Assert.Equal("[ Interface Ready: Press Connect ]", Text(f, "gbRotator"));
            Assert.True(On(f, "tsbConnection"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ConnectFillsThePanel_RafFileShowsDiagnostics(bool raf)
        {
            string rafFile = Path.Combine(Directory.GetCurrentDirectory(), "raf.raf");
            // raf.raf in the working folder makes the diagnostics group visible; the finally block
            // removes it so later tests start without it.
            if (raf) File.WriteAllText(rafFile, "");
            Rotator.Rotator f;
            try { f = Connected(); }
            finally { File.Delete(rafFile); }
            var pdd = Get<RotatorDevice>(f, "PDD");

            // The serial is shown padded to ten digits.
            Assert.Equal(pdd.serial.ToString("0000000000"), Text(f, "lSerialV"));
            Assert.Equal("Firmware 3.01", Text(f, "gbDiagnostics"));
            Assert.Equal(raf, Get<Control>(f, "gbDiagnostics").Visible);
            Assert.Equal(pdd.Mission.epoch.ToString(), Text(f, "lMissionStartV"));
            Assert.Equal(pdd.totalAcq.ToString(), Text(f, "lTotalAcqV"));
            Assert.EndsWith("% Memory Free", Get<Chart>(f, "cMemory").Titles[0].Text);
            Assert.Equal("3.0 Volt", Text(f, "lBattery"));
        }

        [Fact]
        public void LiveReadingsComeEveryFiveSeconds()
        {
            var f = Connected();
            Tick(f);
            Assert.InRange(double.Parse(Text(f, "lTValue")), 0, 50);
            foreach (var axis in new[] { "lXValue", "lYValue", "lZValue" })
                Assert.InRange(double.Parse(Text(f, axis)), -1, 1);

            // A marker checks for refreshes: the tick right after a read leaves it in place, and
            // moving LastRead 5 s back lets the next tick read again.
            Get<Label>(f, "lTValue").Text = "old";
            Tick(f);
            Assert.Equal("old", Text(f, "lTValue"));
            Set(f, "LastRead", DateTime.Now.AddSeconds(-5));
            Tick(f);
            Assert.NotEqual("old", Text(f, "lTValue"));
        }

        [Fact]
        public void StartDialogRefusesABadPeriod_StartRecordsAndStopStops()
        {
            var f = Connected();
            bool keptOpen = false;
            OnDialog<Start>(d =>
            {
                // "5x" is not a number, so OK must leave the dialog open; the inner OnDialog only
                // fires if a Start dialog is still visible.
                Get<TextBox>(d, "tbPSec").Text = "5x";
                Get<Button>(d, "bOk").PerformClick();
                OnDialog<Start>(_ =>
                {
                    keptOpen = true;
                    // Sets the outer dialog d, the same still-open form, to a 1 s period; the step
                    // then shows as "0-0:0.1".
                    Get<TextBox>(d, "tbPMinutes").Text = "0";
                    Get<TextBox>(d, "tbPSec").Text = "1";
                    Get<Button>(d, "bOk").PerformClick();
                });
            });
            Click(f, "tsbStart_Click");
            Assert.True(keptOpen);
            Tick(f);
            Assert.Matches("^(Recording|Waiting Until)", Text(f, "lMissionStatusV"));
            Assert.Equal("0-0:0.1", Text(f, "lMissionStepV"));
            Assert.True(On(f, "tsbStop"));

            Click(f, "tsbStop_Click");
            Tick(f);
            Assert.Equal("Stopped", Text(f, "lMissionStatusV"));
            Assert.True(On(f, "tsbStart"));
        }

        // Mission flags as the panel reads them (stopped and recording come in the test above).
        [Theory]
        [InlineData(0x0000, 0u, 0u, "No Mission", true, false)]
        [InlineData(0xA000, 9u, 0u, "Memory Full", true, true)]
        [InlineData(0x8000, 5u, 9u, "Waiting Until", false, true)]
        public void PanelStatusFollowsTheMissionFlags(int flags, uint time, uint start, string status, bool canStart, bool canStop)
        {
            var f = Open();
            // A device object with no link, filled with the case's mission flags and times.
            var pdd = new RotatorDevice { serial = 4100010001 };
            pdd.Mission.flags = (ushort)flags;
            pdd.Mission.time = time;
            pdd.Mission.start = start;
            Set(f, "PDD", pdd);
            var state = Get<object>(f, "Status").GetType();
            // CONNECTED with OldStatus NONE, as after a fresh connection, before UpdateStatus
            // refreshes the panel.
            Set(f, "Status", Enum.Parse(state, "CONNECTED"));
            Set(f, "OldStatus", Enum.Parse(state, "NONE"));
            Call(f, "UpdateStatus");

            Assert.StartsWith(status, Text(f, "lMissionStatusV"));
            Assert.Equal(canStart, On(f, "tsbStart"));
            Assert.Equal(canStop, On(f, "tsbStop"));
        }

        // An interface pulled out while in use: its calls throw, as a serial port's do.
        class PulledOut : SolnoRel.device
        {
            /// <summary>
            /// Returns bool, so every bool member can use it as its body; it always throws.
            /// </summary>
            static bool Gone() => throw new IOException("The device is not connected.");
            public string[] listDevices() => new string[0];
            public bool open(int device, uint baud) => Gone();
            public bool open(string Serial, uint baud) => Gone();
            /// <summary>
            /// close, listDevices and getSerialNumber do not throw, so the form and CloseAll can
            /// still release this device.
            /// </summary>
            public bool close() => true;
            public bool putByte(byte b) => Gone();
            public bool getByte(ref byte b) => Gone();
            public bool flush() => Gone();
            public bool synchronize() => Gone();
            public bool signal(bool on) => Gone();
            public bool getLine() => Gone();
            public bool setLine(bool status) => Gone();
            public string getSerialNumber() => "";
            public void Dispose() { }
        }

        [Fact]
        public void AnInterfacePulledOutDuringTheCheckIsSoughtAgain()
        {
            var f = Open();
            Click(f, "tsbConnection_Click");
            // The real interface is closed before it is swapped out, because CloseAll only closes
            // the device left in the field.
            Get<SolnoRel.device>(f, "CommunicationDevice").close();
            Set(f, "CommunicationDevice", new PulledOut());
            // The first tick hits the IOException; the form goes back to waiting with its timer
            // still running, and the next tick finds the interface ready.
            Tick(f);
            Assert.Equal("[ Waiting For Interface ]", Text(f, "gbRotator"));
            Assert.True(Get<Timer>(f, "tTimer").Enabled);
            Tick(f);
            Assert.Equal("[ Interface Ready: Press Connect ]", Text(f, "gbRotator"));
        }

        [Fact]
        public void UnlinkReturnsToTheConnectState()
        {
            var f = Connected();
            // Pressing the connection button while connected unlinks the logger.
            Click(f, "tsbConnection_Click");
            Tick(f);
            Assert.Equal("[ Interface Ready: Press Connect ]", Text(f, "gbRotator"));
            Assert.Equal("Connect", Text(f, "tsbConnection"));
            Assert.False(Get<Control>(f, "pMain").Visible);
        }

        [Fact]
        public void CreditsNeedShift_AClickClosesThem()
        {
            // Without Shift held, the double-click opens no credits window.
            Click(Open(), "lTUnit_DoubleClick");
            Assert.Empty(Application.OpenForms.OfType<FENTANOR.fentanor>());

            var credits = new FENTANOR.fentanor();
            credits.Show();
            // A left click at (5, 5) on the credits window hides it.
            Call(credits, "fentanor_MouseClick", credits, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.False(credits.Visible);
        }
    }
}
