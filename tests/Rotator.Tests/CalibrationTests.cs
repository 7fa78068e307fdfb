using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Rotator;
using Xunit;
using static RotatorTests.FormDriver;

namespace RotatorTests
{
    public class CalibrationTests : IDisposable
    {
        public void Dispose() => CloseAll();

        const float It = 229.64f, Sl = -0.11049724f;
        static readonly Color Green = Color.FromKnownColor(KnownColor.LightGreen), Salmon = Color.FromKnownColor(KnownColor.LightSalmon);

        static string Box(Form d, string box) => Get<TextBox>(d, box).Text;

        static string TxtFile(params string[] lines)
        {
            string file = Path.Combine(Path.GetTempPath(), "ref-" + Guid.NewGuid().ToString("N") + ".TXT");
            File.WriteAllLines(file, lines);
            return file;
        }

        // Answers the handler's file dialogs in turn as a person would: a name in the name box, then Open.
        static void Pick(params string[] files)
        {
            var left = new Queue<string>(files);
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                var d = Application.OpenForms.OfType<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
                if (d == null) return;
                if (left.Count == 1) t.Dispose();
                d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = left.Dequeue();
                ((Button)d.AcceptButton).PerformClick();
            };
            t.Start();
        }

        // The form's calibration button (raf.raf in the working folder); act runs on the dialog, then it closes.
        static TempCalib OnCalibration(Rotator.Rotator f, Action<TempCalib> act)
        {
            TempCalib dialog = null;
            OnDialog<TempCalib>(d => { dialog = d; act(d); d.Close(); });
            string raf = Path.Combine(Directory.GetCurrentDirectory(), "raf.raf");
            File.WriteAllText(raf, "");
            try { Call(f, "bCalibration_Click", Get<Button>(f, "bCalibration"), EventArgs.Empty); }
            finally { File.Delete(raf); }
            Assert.NotNull(dialog);
            return dialog;
        }

        // The logger's samples, downloaded as the dialog does it, and a reference file: the first sample's
        // time less 3 s and the last one's plus 3 s, each 0.3 warmer than logged.
        static List<RotatorAcc> Download(Rotator.Rotator f, out string reference)
        {
            var pdd = Get<RotatorDevice>(f, "PDD");
            Assert.NotEqual(0u, pdd.totalAcq);
            Get<Timer>(f, "tTimer").Enabled = false;   // no live reads meanwhile, as in the dialog
            pdd.StartDownload();
            PumpUntil(() => pdd.DownloadStatus != RotatorDevice.DOWNLOAD_STATUS.DNL_RUNNING);
            var data = new RotatorMissionControl.RotMission(pdd).Data;
            Func<RotatorAcc, int, string> line = (r, dt) => r.When.AddSeconds(dt).ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                + ";" + (r.temp + 0.3).ToString("0.000", CultureInfo.InvariantCulture);
            reference = TxtFile(line(data[0], -3), line(data.Last(), 3));
            return data;
        }

        // Each row: the reference time and value, the matched count (the stored line turns it back into
        // the logged temperature) and the logged temperature.
        static void AssertMatched(TempCalib d, RotatorDevice line, List<RotatorAcc> data)
        {
            var rows = new[] { data[0], data.Last() };
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(rows[i].When.AddSeconds(i == 0 ? -3 : 3), Get<DateTimePicker>(d, "dtpT" + i).Value);
                Assert.Equal((rows[i].temp + 0.3).ToString("##0.000"), Box(d, "tbTR" + i));
                Assert.Equal(rows[i].temp.ToString(), Box(d, "tbTM" + i));
                Assert.Equal(rows[i].temp, double.Parse(Box(d, "tbCC" + i)) * line.slope + line.intercept, 3);
            }
        }

        [Fact]
        public void DeviceDownloadsTheLoggerAndMatchesTheReferenceFile()
        {
            var f = Connected();
            var pdd = Get<RotatorDevice>(f, "PDD");
            var data = Download(f, out string reference);
            var d = OnCalibration(f, x => { Pick(reference); Click(x, "bCDevice_Click"); });
            AssertMatched(d, pdd, data);
            // The next pick starts in the reference file's folder.
            var settings = (SettingsBase)typeof(TempCalib).Assembly.GetType("Rotator.Properties.Settings").GetProperty("Default").GetValue(null);
            Assert.Equal(Path.GetDirectoryName(reference), settings["Folder_TXT_CDevice"]);
        }

        [Fact]
        public void FileMatchesTheReferenceFileWithASavedMission()
        {
            var f = Connected();
            var pdd = Get<RotatorDevice>(f, "PDD");
            var data = Download(f, out string reference);
            string dir = Path.Combine(Path.GetTempPath(), "xyz-" + Guid.NewGuid().ToString("N"));
            string xyz = pdd.Save(dir);
            Assert.EndsWith(".XYZ", xyz);
            var d = OnCalibration(f, x => { Pick(reference, xyz); Click(x, "bCFile_Click"); });
            AssertMatched(d, pdd, data);
            Directory.Delete(dir, true);
        }

        // Three rows on a line 0.006 a count steeper than the default one: the fit finds it exactly;
        // the default line is then 0.3 off at both ends, past the 0.2 tolerance, and so is the spread.
        [Fact]
        public void CalibrateFitsTheLineAndColoursTheDifferences_DefaultRestoresTheDefaultLine()
        {
            var d = new TempCalib(new RotatorDevice((ushort)0x0109));
            int[] counts = { 1800, 1850, 1900 };
            for (int i = 0; i < 3; i++)
            {
                Get<TextBox>(d, "tbCC" + i).Text = counts[i].ToString();
                Get<TextBox>(d, "tbTR" + i).Text = (229.64 - 0.11049723756906077 * counts[i] + 0.006 * (counts[i] - 1850)).ToString("R");
            }

            Click(d, "bCCalibrate_Click");
            Assert.Equal(218.54, double.Parse(Box(d, "tbIntercept")), 6);
            Assert.Equal(-0.10449723756906077, double.Parse(Box(d, "tbSlope")), 9);
            Assert.Equal(1800 * -0.10449723756906077 + 218.54, double.Parse(Box(d, "tbTC0")), 6);
            for (int i = 1; i <= 3; i++)
            {
                Assert.Equal(0, double.Parse(Box(d, "tbTRC" + i)), 2);
                Assert.Equal(Green, Get<TextBox>(d, "tbTRC" + i).BackColor);
            }
            Assert.Equal("", Box(d, "tbTRC4"));
            Assert.Equal(Green, Get<TextBox>(d, "tbTRCM_m").BackColor);

            Click(d, "bRestoreDefault_Click");
            Assert.Equal(229.64.ToString(), Box(d, "tbIntercept"));
            Assert.Equal((-0.11049723756906077).ToString(), Box(d, "tbSlope"));
            Assert.Equal(new[] { "0.30", "-0.30", "0.60" }, new[] { Box(d, "tbTRC1"), Box(d, "tbTRC3"), Box(d, "tbTRCM_m") });
            Assert.Equal(new[] { Salmon, Green, Salmon, Salmon },
                new[] { "tbTRC1", "tbTRC2", "tbTRC3", "tbTRCM_m" }.Select(b => Get<TextBox>(d, b).BackColor));
        }

        // Without a device the dialog still shows the differences; the writes have nothing to write to.
        [Fact]
        public void WithoutADeviceDefaultShowsTheDifferencesAndTheWritesDoNothing()
        {
            var d = new TempCalib();
            Get<TextBox>(d, "tbCC0").Text = "1800";
            Get<TextBox>(d, "tbTR0").Text = "30.5";
            Get<TextBox>(d, "tbSerial").Text = "4100010042";
            Click(d, "bRestoreDefault_Click");
            Assert.Equal((1800 * -0.11049723756906077 + 229.64 - 30.5).ToString("##0.00"), Box(d, "tbTRC1"));
            Click(d, "bWriteCalibration_Click");
            Click(d, "bWriteSerial_Click");
        }

        static RotatorDevice Relink(Rotator.Rotator f)
        {
            var r = new RotatorDevice(Get<SolnoRel.communication>(f, "Communication"));
            return r.Link() ? r : null;
        }

        // Write calibration stores the boxes' line, write serial the serial box (empty text writes
        // nothing); a new link reads them back. The logger is put back as it was.
        [Theory]
        [InlineData("bWriteCalibration_Click", "4100010042", -1L)]
        [InlineData("bWriteSerial_Click", "4100010042", 4100010042L)]
        [InlineData("bWriteSerial_Click", "", 0L)]
        public void WritesGoToTheLoggersE2romAndARelinkReadsThemBack(string handler, string serial, long serialBack)
        {
            var f = Connected();
            var pdd = Get<RotatorDevice>(f, "PDD");
            float i0 = pdd.intercept, s0 = pdd.slope;
            uint serial0 = pdd.E2serial;
            RotatorDevice back = null;
            OnCalibration(f, d =>
            {
                Get<TextBox>(d, "tbIntercept").Text = "230.5";
                Get<TextBox>(d, "tbSlope").Text = "-0.1115";
                Get<TextBox>(d, "tbSerial").Text = serial;
                try { Click(d, handler); back = Relink(f); }
                finally { pdd.intercept = i0; pdd.slope = s0; pdd.E2serial = serial0; pdd.writeE2ROM(); }
            });
            bool calibration = serialBack < 0;
            Assert.Equal(calibration ? 230.5f : i0, back.intercept);
            Assert.Equal(calibration ? -0.1115f : s0, back.slope);
            Assert.Equal(serialBack > 0 ? serialBack : serial0, back.serial);
            Assert.Equal(serial0, Relink(f).serial);
        }

        // "/C file" (any case) connects, opens the calibration dialog for the linked logger without
        // raf.raf, and ends the program when the dialog closes.
        [Fact]
        public void SlashCConnectsOpensCalibrationAndEndsTheProgram()
        {
            string script = TxtFile("");
            var f = new Rotator.Rotator(new[] { "/c", script });
            RotatorDevice linked = null;
            OnDialog<TempCalib>(d => { linked = Get<RotatorDevice>(d, "PDD"); d.Close(); });
            var guard = new Timer { Interval = 60000 };
            guard.Tick += (s, e) => f.Close();
            guard.Start();
            Application.Run(f);
            guard.Dispose();
            Get<SolnoRel.device>(f, "CommunicationDevice")?.close();
            Assert.Same(Get<RotatorDevice>(f, "PDD"), linked);
            Assert.True(f.IsDisposed);
        }

        // Save without a device, references or operator writes the record and, with a real first
        // pressure point, the certificate in the PD (pressure) or HD (humidity) folder.
        [Theory]
        [InlineData((ushort)2, "PD")]
        [InlineData((ushort)3, "HD")]
        public void CertificateSaveWithoutDeviceReferencesOrOperatorWritesRecordAndCertificate(ushort model, string kind)
        {
            string dir = Path.Combine(Path.GetTempPath(), "cert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, kind));
            var c = new RotatorCertificate(4100010001) { Model = model, CalibrationDate = new DateTime(2026, 12, 13, 9, 0, 0) };
            c.PressurePoints.Add(new RotatorCertificate.PressurePoint(30, 50, 1234));
            c.Save(dir, dir, "TS13PRD", "Disk");
            Assert.Single(Directory.GetFiles(dir, "4100010001-*.CAL.xml"));
            Assert.Single(Directory.GetFiles(Path.Combine(dir, kind), kind + "_4100010001_*.xml"));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CertificateSaveIntoAMissingFolderThrows()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cert-" + Guid.NewGuid().ToString("N"));
            Assert.Throws<DirectoryNotFoundException>(() => new RotatorCertificate(4100010001).Save(dir, dir, "TS13PRD", "Disk"));
        }

        [Theory]
        [InlineData("13/12/2026 11:04:04;21.010;x", true)]
        [InlineData("13/12/2026 11.04.04;21.010", true)]
        [InlineData("12/13/2026 11:04:04;21.010", false)]
        public void ReferenceLinesAreDayFirstWithColonOrDotTimesAndDotDecimals(string line, bool loads)
        {
            var c = new TempCalib.CalibrationData();
            Assert.Equal(loads, c.LoadPhisicalData(TxtFile("skipped", line, "", "13/12/2026 12:00:00;1")));
            if (!loads) return;
            Assert.Equal(new DateTime(2026, 12, 13, 11, 4, 4), c.Points.Single().When);
            Assert.Equal(21.01, c.Points[0].Value);
        }

        // Samples at t0, t0+100 s and t0+1000 s logged counts 1884, 1893 and 1875. The first point, at
        // t0+offset, takes the nearest sample closer than 180 s (the earlier one on a tie); the second
        // always matches. The result is true only when both matched.
        [Theory]
        [InlineData(-7, true, 1884)]
        [InlineData(50, true, 1884)]
        [InlineData(60, true, 1893)]
        [InlineData(279, true, 1893)]
        [InlineData(280, false, 0)]
        [InlineData(-180, false, 0)]
        public void MatchTakesTheNearestSampleInsideTheWindow_EveryPointMustMatch(int offset, bool all, int count)
        {
            var t0 = new DateTime(2026, 12, 13, 11, 0, 0);
            Func<int, int, RotatorAcc> sample = (dt, n) => new RotatorAcc(t0.AddSeconds(dt), 0, 0, 0, 0, n * Sl + It);
            var data = new List<RotatorAcc> { sample(0, 1884), sample(100, 1893), sample(1000, 1875) };
            var c = new TempCalib.CalibrationData();
            c.Points.Add(new TempCalib.CalibrationPoint(t0.AddSeconds(offset), 99.0));
            c.Points.Add(new TempCalib.CalibrationPoint(t0.AddSeconds(1003), 99.0));

            Assert.Equal(all, c.FindTemperatureCountData(data, 180, It, Sl));
            Assert.Equal(count, c.Points[0].Count);
            Assert.Equal(count == 0 ? 99.0 : count * Sl + It, c.Points[0].Value, 4);
            Assert.Equal(1875, c.Points[1].Count);
        }
    }
}
