/*
 * Exercises the Rotator acquisition viewer on mission files built in code. Saved fills a
 * RotatorDevice's EEPROM and flash with 25 samples of a turning disc and saves them to a per-test
 * folder. Tests open the viewer through the main form or directly, then check the header labels,
 * the data table, chart series toggles, the 3D attitude of a selected row, and Excel export with
 * its Save As and message boxes. Modal dialogs are answered by 50 ms WinForms timers that look for
 * visible forms by title or type.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NPOI.HSSF.UserModel;
using Rotator;
using RotatorMissionControl;
using Xunit;
using static RotatorTests.FormDriver;

namespace RotatorTests
{
    public class ViewerTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));
        readonly DateTime epoch = new DateTime(2024, 3, 4, 5, 6, 7);
        public void Dispose() { CloseAll(); Directory.Delete(dir, true); }

        /// <summary>
        /// Reaches the application's Settings.Default by name through reflection on the
        /// RotatorAccMission assembly; GetValue(null) reads the static property. Other tests use it
        /// too, to seed and read LastExportPath and LastUpdateCheck.
        /// </summary>
        internal static ApplicationSettingsBase Settings => (ApplicationSettingsBase)typeof(RotatorAccMission).Assembly.GetType("Rotator.Properties.Settings").GetProperty("Default").GetValue(null);
        /// <summary>
        /// Searches the whole control tree below root; an absent name throws on the empty array and
        /// so fails the test.
        /// </summary>
        static Control C(Control root, string name) => root.Controls.Find(name, true)[0];

        // 25 samples a minute apart, one hour long; the disc on its edge turns 30 degrees a sample
        // (flash records laid out as in STANDIN.md; 200 counts at 0.1 degree a count).
        string Saved(double turn = Math.PI / 6)
        {
            // Flash is filled with 0xFF, and only its first 100 bytes, four per sample, are then
            // overwritten.
            var pdd = new RotatorDevice(0x0109) { serial = 4100012345, e2romSize = 1024, E2ROM = new byte[1024], flashSize = 4096, FLASH = Enumerable.Repeat((byte)0xFF, 4096).ToArray() };
            BitConverter.GetBytes(0.1f).CopyTo(pdd.E2ROM, 8);
            pdd.Mission.epoch = epoch;
            pdd.Mission.period = 60;
            pdd.Mission.stop = 3600;
            // t stays 200 and z stays 2 for every sample; only x and y follow the angle k·turn.
            for (int k = 0, t = 200, z = 2; k < 25; k++)
            {
                // Rounding 31·cos and 31·sin gives −31 to 31. Masking with 63 keeps six-bit two's
                // complement, so −31 becomes 33 and 31 stays 31.
                int x = (int)Math.Round(31 * Math.Cos(k * turn)) & 63, y = (int)Math.Round(31 * Math.Sin(k * turn)) & 63;
                // Packs a sample into four bytes at 4k. Byte 0 holds t's low five bits above x's,
                // y's and z's lowest bits, and byte 1 holds the rest of t. Byte 2 holds y's bits
                // 1–3 above z without its low bit, and byte 3 holds x without its low bit above
                // y's top two bits. For k=0 (x=31, y=0) this gives 68, 6, 1, 60.
                new[] { (byte)((t & 31) << 3 | (x & 1) << 2 | (y & 1) << 1 | z & 1), (byte)(t >> 5), (byte)((y >> 1 & 7) << 5 | z >> 1), (byte)(x >> 1 << 2 | y >> 4) }.CopyTo(pdd.FLASH, 4 * k);
            }
            // Save returns the path of the file it wrote, which tests then open or copy.
            return pdd.Save(dir);
        }

        [Fact]
        public void AcquisitionDataShowsHeaderTableChartAndAttitude_OpeningAnotherFileReopensTheViewer()
        {
            var f = Open();
            Set(f, "MissionDataPath", dir);
            string file = Saved(), other = Path.Combine(dir, "other.XYZ");
            File.Copy(file, other);
            File.SetLastWriteTime(other, DateTime.Now.AddDays(-1));
            var opened = new List<string>();
            Exception failed = null;
            var timer = new Timer { Interval = 50 };
            // Polls for a visible viewer. The first one is checked, pointed at other and closed,
            // which makes a viewer open on other; that second one is closed unchanged.
            timer.Tick += (s, e) =>
            {
                var v = Application.OpenForms.OfType<RotatorAccMission>().FirstOrDefault(x => x.Visible);
                if (v == null) return;
                opened.Add(v.FileName);
                if (opened.Count == 1)
                {
                    // The exception is kept and rethrown after Click returns, because thrown
                    // inside Tick it would surface in the message loop rather than as this test's
                    // failure.
                    try { Check(v); } catch (Exception x) { failed = x; }
                    v.FileName = other;
                }
                v.Close();
            };
            timer.Start();
            Click(f, "bData_Click");   // returns once a viewer closes on the file it was opened on
            timer.Dispose();
            if (failed != null) throw failed;
            Assert.Equal(new[] { file, other }, opened);
        }

        void Check(RotatorAccMission v)
        {
            // Step and length come from period 60 and stop 3600 in Saved, shown as "0-0:1.0" and
            // "0-1:0.0"; the total is the 25 samples.
            Assert.Equal(new[] { "4100012345", new DateTime(2000, 1, 1).ToString(), epoch.ToString(), "0-0:1.0", "0-1:0.0", "25" },
                new[] { "lSerialV", "lCalibrationV", "lMissionStartV", "lMissionStepV", "lMissionLengthV", "lTotalAcqV" }.Select(n => C(v, n).Text));
            var m = (RotMission)C(v, "rotMission");
            var rows = ((ListView)C(m, "lvData")).Items;
            Assert.Equal(25, rows.Count);
            for (int i = 0; i < 25; i++)
            {
                Assert.Equal(epoch.AddMinutes(i).ToString(), rows[i].Text);
                // At 30 degrees a sample the disc adds a twelfth of a turn each row, so row 12
                // should read 1.00 within 0.01.
                Assert.InRange(double.Parse(rows[i].SubItems[1].Text) - i / 12.0, -0.01, 0.01);
                // Compared through ToString, so the expected 20.00 uses the current culture's
                // decimal separator.
                Assert.Equal(20.0.ToString("0.00"), rows[i].SubItems[5].Text);
            }
            var chart = (Chart)C(m, "chart1");
            Assert.Equal(25, chart.Series[0].Points.Count);
            ((CheckBox)C(m, "chkRot")).Checked = false;
            ((CheckBox)C(m, "chkTemp")).Checked = false;
            // Unchecking both boxes must hide both series and disable both Y axes.
            Assert.False(chart.Series[0].Enabled || chart.Series[1].Enabled);
            Assert.Equal(new[] { AxisEnabled.False, AxisEnabled.False }, new[] { chart.ChartAreas[0].AxisY.Enabled, chart.ChartAreas[0].AxisY2.Enabled });
            ((CheckBox)C(m, "chkTemp")).Checked = true;
            Assert.True(chart.Series[1].Enabled && chart.ChartAreas[0].AxisY2.Enabled == AxisEnabled.True);

            rows[4].Focused = true;      // sample 4: 120 degrees round, the disc upright
            rows[4].Selected = true;
            var view = C(v, "view3d");
            // Selecting row 4 sets the view to pitch −90 and to the roll the mission computed for
            // that row.
            Assert.Equal(new[] { -90, m.rollList[4] }, new[] { Get<double>(view, "pitch"), Get<double>(view, "roll") });
            Assert.InRange(m.rollList[4], -32, -28);
        }

        [Fact]
        public void ASecondLoadMovesTheAttitudeToItsOwnRows()
        {
            var v = new RotatorAccMission(Saved());
            v.Show();
            var m = (RotMission)C(v, "rotMission");
            var view = (_3dView)C(v, "view3d");
            // The second file turns 60 degrees a sample, so its row 4 differs from the first
            // file's.
            var other = new RotatorDevice(Saved(Math.PI / 3));
            // Loads other into the existing RotMission tied to the same 3D view.
            m.Set(other, view);
            var row = ((ListView)C(m, "lvData")).Items[4];
            row.Focused = true;
            row.Selected = true;
            // A RotMission built fresh on other gives the expected lists, so the view must follow
            // the new rows rather than the first load's.
            var fresh = new RotMission(other);
            Assert.Equal(new[] { fresh.pitchList[4], fresh.rollList[4] }, new[] { Get<double>(view, "pitch"), Get<double>(view, "roll") });
            v.Close();
        }

        [Fact]
        public void ExportToALockedFileDoesNotSaySaved()
        {
            var v = new RotatorAccMission(Saved());
            string xls = Path.Combine(dir, "out.xls");
            Settings["LastExportPath"] = dir;
            var said = new List<string>();
            bool named = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot because pressing buttons closes forms and would change
                // OpenForms during the loop.
                foreach (var d in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList())
                    if (d.GetType().Name == "MessageBoxForm")
                    {
                        said.Add(Get<string>(d, "msgbox_text"));
                        d.Controls.OfType<Button>().First().PerformClick();   // OK: overwrite, then any notice
                    }
                    else if (d.Text == "Save As" && !named)
                    {
                        named = true;
                        d.Controls.OfType<ComboBox>().First(c => c.Text.StartsWith("4100012345-")).Text = xls;
                        // BeginInvoke posts the Save click to the dialog's own message queue
                        // instead of running it inside this Tick.
                        d.BeginInvoke((Action)d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick);
                    }
            };
            timer.Start();
            // Holding out.xls open with FileShare.None makes the export's write fail, and the test
            // expects the failure to leave bExport_Click as an exception.
            using (File.Open(xls, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                Assert.ThrowsAny<Exception>(() => Click(C(v, "rotMission"), "bExport_Click"));
            timer.Dispose();
            Assert.DoesNotContain(said, t => t.StartsWith("Saved To:"));
        }

        [Fact]
        public void ExportStartsInTheLastFolder_WritesHeaderAndSamplesFrozen_RemembersTheNewFolder()
        {
            string file = Saved(), sub = Path.Combine(dir, "sub");
            Directory.CreateDirectory(sub);
            Settings["LastExportPath"] = dir;
            var v = new RotatorAccMission(file);
            string startedIn = null, said = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var d in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList())
                    if (d.Text == "Save As")
                    {
                        // The dialog's DirComboBox shows only the folder name, hence the
                        // comparison with Path.GetFileName(dir).
                        startedIn = d.Controls.OfType<Control>().First(c => c.GetType().Name == "DirComboBox").Text;
                        d.Controls.OfType<ComboBox>().First(c => c.Text.StartsWith("4100012345-")).Text = Path.Combine(sub, "out.xls");
                        d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    }
                    else if (d.Text == "Information")
                    {
                        said = Get<string>(d, "msgbox_text");
                        d.Controls.OfType<Button>().First().PerformClick();
                    }
            };
            // Export runs from Shown so the viewer is up while the timer answers the dialogs;
            // closing it then lets ShowDialog return.
            v.Shown += (s, e) => { timer.Start(); ((Button)C(v, "bExport")).PerformClick(); v.Close(); };
            v.ShowDialog();
            timer.Dispose();

            string xls = Path.Combine(sub, "out.xls");
            // The dialog opened in LastExportPath, and the folder of the chosen file then became
            // the new LastExportPath.
            Assert.Equal(Path.GetFileName(dir), startedIn);
            Assert.Equal("Saved To:" + xls, said);
            Assert.Equal(sub, Settings["LastExportPath"]);
            var sheet = new HSSFWorkbook(File.OpenRead(xls)).GetSheetAt(0);
            Assert.Equal("Date Time|Rotations|Acc X|Acc Y|Acc Z|Temp [°C]", string.Join("|", sheet.GetRow(0).Cells.Select(c => c.StringCellValue)));
            // LastRowNum is zero-based, so 25 means the header row plus 25 sample rows.
            Assert.Equal(25, sheet.LastRowNum);
            // A freeze pane with split position 1 keeps the header row fixed above the samples.
            Assert.True(sheet.PaneInformation.IsFreezePane() && sheet.PaneInformation.HorizontalSplitPosition == 1);
            var data = ((RotMission)C(v, "rotMission")).Data;
            for (int i = 0; i < 25; i++)
            {
                var row = sheet.GetRow(i + 1);
                Assert.Equal(data[i].When, row.GetCell(0).DateCellValue);
                // Date cells use the current culture's short date pattern followed by its long
                // time pattern.
                Assert.Equal(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern, row.GetCell(0).CellStyle.GetDataFormatString());
                Assert.Equal(new[] { data[i].Rotations, data[i].temp }, new[] { row.GetCell(1).NumericCellValue, row.GetCell(5).NumericCellValue });
                Assert.Equal("#0.00", row.GetCell(3).CellStyle.GetDataFormatString());
            }
        }
    }
}
