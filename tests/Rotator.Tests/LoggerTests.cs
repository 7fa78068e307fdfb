/*
 * Tests the packet link and the logger's read, write and download paths. A Loopback device hands
 * written bytes straight back, so framing, escaping and the check sums can be checked without the
 * logger. A Lossy device wraps the form's own interface and drops one outgoing frame, so the retry
 * in the E2ROM writes runs. ProgressLog stands in for the progress bar, so a test can wait for a
 * download or an abort to finish. Each test closes its forms through CloseAll.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rotator;
using RotatorMissionControl;
using Xunit;
using static RotatorTests.FormDriver;

namespace RotatorTests
{
    public class LoggerTests : IDisposable
    {
        public void Dispose() => CloseAll();

        // A device whose written bytes come back to be read.
        class Loopback : SolnoRel.device
        {
            /// <summary>
            /// Wire holds every byte put, in order; read indexes the next byte to give back.
            /// </summary>
            public List<byte> Wire = new List<byte>();
            int read;
            public bool putByte(byte b) { Wire.Add(b); return true; }
            /// <summary>
            /// Returns false once every written byte has been read, which ends a read at the end of
            /// the written data.
            /// </summary>
            public bool getByte(ref byte b) { if (read == Wire.Count) return false; b = Wire[read++]; return true; }
            public string[] listDevices() => null;
            public bool open(int device, uint baud) => true;
            public bool open(string serial, uint baud) => true;
            public bool close() => true;
            public bool flush() => true;
            public bool synchronize() => true;
            public bool signal(bool on) => true;
            public bool getLine() => true;
            public bool setLine(bool on) => true;
            public string getSerialNumber() => null;
            public void Dispose() { }
        }

        /// <summary>
        /// Parses space-separated hex pairs, e.g. "01 FE" gives { 0x01, 0xFE }.
        /// </summary>
        static byte[] Hex(string s) => s.Split(' ').Select(x => Convert.ToByte(x, 16)).ToArray();

        // 0xFE/0xFF travel escaped (a raw 0xFE, then code bytes of two bits each); the two check bytes
        // bring the frame's sums to 0 mod 255; the host takes only frames addressed to it (0xFF).
        [Theory]
        [InlineData(0xFF, "01 FE FF 02", -1, true, "FF FE 0A 20 04 00 FE 01 00 01 FE 06 02 9C 3E")]
        [InlineData(0xFF, "FE FE FE FE FE FF", -1, true, null)]
        [InlineData(0x00, "01", -1, false, null)]
        [InlineData(0xFF, "01 FE FF 02", 12, false, null)]
        public void FramesRoundTripAcrossEscapes_BadSumOrOtherDestIsDropped(int dest, string content, int corrupt, bool taken, string wire)
        {
            var io = new Loopback();
            var link = new SolnoRel.communication();
            link.setReaderPort(io);
            byte[] bytes = Hex(content);
            // Sequence 0xFE needs escaping too, so the header as well as the content passes
            // through the escape code.
            var sent = new SolnoRel.packet { dest = (byte)dest, type = 0x20, sequence = 0xFE, size = (ushort)bytes.Length };
            sent.contentWriteBytes(bytes, 0);

            link.putPacket(sent);
            // Only the first case pins the exact bytes; the others check that the data survives
            // the trip or is refused.
            if (wire != null) Assert.Equal(Hex(wire), io.Wire);
            // A raw 0xFF opens a frame, so it may appear only as the first byte.
            Assert.DoesNotContain((byte)0xFF, io.Wire.Skip(1));
            // Flipping the low bit of one byte means the frame's sums no longer come to 0 mod 255,
            // so getPacket must drop it.
            if (corrupt >= 0) io.Wire[corrupt] ^= 1;

            var got = new SolnoRel.packet();
            Assert.Equal(taken, link.getPacket(got));
            if (taken) Assert.Equal(bytes, got.contentReadBytes(got.size, 0));
            // The sequence must survive escaping as well as the content does.
            if (taken) Assert.Equal(0xFE, got.sequence);
        }

        // The logger's interface, losing on the way out the frame (a raw 0xFF opens one) numbered Lost.
        class Lossy : SolnoRel.device
        {
            readonly SolnoRel.device io;
            /// <summary>
            /// frames counts raw 0xFF bytes, each opening a new frame; with Lost = 1 the first
            /// frame is swallowed.
            /// </summary>
            int frames;
            public int Lost;
            public Lossy(SolnoRel.device io) { this.io = io; }
            /// <summary>
            /// Bytes of the lost frame are not passed on, yet true is returned, so the sender
            /// believes the frame went out and only the missing reply shows the loss.
            /// </summary>
            public bool putByte(byte b) { if (b == 0xFF) frames++; return frames == Lost || io.putByte(b); }
            public bool getByte(ref byte b) => io.getByte(ref b);
            public string[] listDevices() => io.listDevices();
            public bool open(int device, uint baud) => io.open(device, baud);
            public bool open(string serial, uint baud) => io.open(serial, baud);
            public bool close() => io.close();
            public bool flush() => io.flush();
            public bool synchronize() => io.synchronize();
            public bool signal(bool on) => io.signal(on);
            public bool getLine() => io.getLine();
            public bool setLine(bool on) => io.setLine(on);
            public string getSerialNumber() => io.getSerialNumber();
            public void Dispose() { }
        }

        // A 64-byte chunk whose packet times out is sent again: a new link reads back the whole image
        // (the calibration write covers the first 256 bytes). The logger is put back as it was.
        [Theory]
        [InlineData("writeE2ROM", 1024)]
        [InlineData("writeCalibration", 256)]
        public void AWritePacketLostOnceIsSentAgain_ANewLinkReadsBackTheImage(string write, int bytes)
        {
            var f = Connected();
            var pdd = Get<RotatorDevice>(f, "PDD");
            var lossy = new SolnoRel.communication();
            // A separate link over the lossy device; the form's own link and device are left
            // untouched.
            lossy.setReaderPort(new Lossy(Get<SolnoRel.device>(f, "CommunicationDevice")) { Lost = 1 });
            float i0 = pdd.intercept;
            // Built on the form's link rather than the lossy one, so the read back goes through no
            // drops.
            var back = new RotatorDevice(Get<SolnoRel.communication>(f, "Communication"));
            byte[] sent;
            try
            {
                pdd.intercept = 230.5f;
                pdd.setCommunication(lossy);
                // The method is called by name so both write paths share one test; true means the
                // write finished despite the lost frame.
                Assert.True((bool)typeof(RotatorDevice).GetMethod(write).Invoke(pdd, null));
                // Copied before the finally block rewrites the E2ROM with the original intercept.
                sent = (byte[])pdd.E2ROM.Clone();
                back.Link();
            }
            finally
            {
                // Restores the form's link first, so the restoring writeE2ROM goes out without
                // loss.
                pdd.setCommunication(Get<SolnoRel.communication>(f, "Communication"));
                pdd.intercept = i0;
                pdd.writeE2ROM();
            }
            // Only the first bytes bytes are compared: 1024 for the whole image, 256 for the
            // calibration part.
            Assert.Equal(sent.Take(bytes), back.E2ROM.Take(bytes));
        }

        // The download's progress sink, in place of the form's progress bar.
        class ProgressLog : RotatorProgress
        {
            public List<int> Values = new List<int>();
            /// <summary>
            /// Stopped is volatile because it is polled by PumpUntil on the test's thread.
            /// </summary>
            public volatile bool Stopped;
            public void showProgressStart(int total) { }
            public void showProgressStop() => Stopped = true;
            /// <summary>
            /// Locked because the download may report progress from another thread while the test
            /// reads Values.
            /// </summary>
            public void showProgress(int value) { lock (Values) Values.Add(value); }
            public bool abortRequested() => false;
        }

        // Linked as the form does it, saving into a new folder, with the progress recorded.
        static RotatorDevice Linked(ProgressLog progress, out Rotator.Rotator f, out string dir)
        {
            f = Connected();
            dir = Path.Combine(Path.GetTempPath(), "missions-" + Guid.NewGuid().ToString("N"));
            // The folder does not exist yet; after a download it holds the saved mission, and
            // after an abort its absence shows nothing was saved.
            Set(f, "MissionDataPath", dir);
            var pdd = Get<RotatorDevice>(f, "PDD");
            pdd.progress = progress;
            return pdd;
        }

        [Fact]
        public void DownloadSavesSerialEpochXyz_ViewerShowsTheSamples_AcquisitionDataOpensTheNewest()
        {
            var progress = new ProgressLog();
            var pdd = Linked(progress, out var f, out string dir);
            Assert.NotEqual(0u, pdd.totalAcq);
            string shown = null;
            int rows = -1;
            // Records the file name and row count of the viewer the form opens after saving, then
            // closes it.
            OnDialog<RotatorAccMission>(v => { shown = v.FileName; rows = Get<RotMission>(v, "rotMission").Data.Count; v.Close(); });

            Click(f, "tsbDownload_Click");
            PumpUntil(() => shown != null && progress.Stopped);   // the form's own timer saves and shows
            // The expected name is the serial, a dash, the mission epoch as yyyyMMddHHmmss, and
            // ".XYZ".
            string file = Path.Combine(dir, pdd.serial + "-" + pdd.Mission.epoch.ToString("yyyyMMddHHmmss") + ".XYZ");
            Assert.Equal(file, shown);
            Assert.Equal((int)pdd.totalAcq, rows);
            Assert.True(progress.Values.Max() >= 100);

            // A copy dated a day back checks that bData_Click picks the file with the newest write
            // time, not the one by name.
            string older = Path.Combine(dir, "older.XYZ");
            File.Copy(file, older);
            File.SetLastWriteTime(older, DateTime.Now.AddDays(-1));
            shown = null;
            OnDialog<RotatorAccMission>(v => { shown = v.FileName; v.Close(); });
            Click(f, "bData_Click");
            Assert.Equal(file, shown);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AbortDuringADownloadReturnsToTheConnectedViewAndSavesNothing()
        {
            var progress = new ProgressLog();
            var pdd = Linked(progress, out var f, out string dir);
            // Holding the interface's input queue keeps the first block in flight while Abort is pressed.
            lock (Get<object>(Get<SolnoRel.deviceUSB>(f, "CommunicationDevice"), "inQueue"))
            {
                Click(f, "tsbDownload_Click");
                // Waits for the first progress report, so the download is known to be running
                // before the panel is read.
                PumpUntil(() => progress.Values.Count > 0);
                Tick(f);
                Assert.Equal("[ Downloading ]", Text(f, "gbRotator"));
                Assert.Equal("Abort", Text(f, "tsbDownload"));
                // The same toolbar button now reads "Abort", and this second click requests the
                // abort.
                Click(f, "tsbDownload_Click");
            }
            PumpUntil(() => progress.Stopped);
            // One tick lets the form refresh its panel after the download thread stops.
            Tick(f);
            Assert.Equal(RotatorDevice.DOWNLOAD_STATUS.DNL_ABORTED, pdd.DownloadStatus);
            Assert.Equal("", Text(f, "gbRotator"));
            Assert.Equal("Download", Text(f, "tsbDownload"));
            Assert.False(Directory.Exists(dir));
        }
    }
}
