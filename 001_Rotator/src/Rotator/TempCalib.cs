/*
 * A temperature calibration dialog that fits a straight line turning raw counts into temperatures.
 * The Device or File button reads reference readings from a text file of "time;value" lines into
 * up to ten rows. It then pairs each reading with the logged sample nearest in time, taken either
 * from a download off the connected device or from a mission file, and turns that sample's
 * temperature back into a count using the intercept and slope now shown. Calibrate fits a new
 * intercept and slope to the (count, reference) rows, then fills the calibrated and difference
 * columns against a 0.2 tolerance. The text boxes are the only state shared between handlers, so
 * the usual order is load, then Calibrate or Default, then Write Calibration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Rotator
{
    public partial class TempCalib : Form
    {
        /// <summary>
        /// Device given to the constructor; null when the form is built with the parameterless
        /// constructor, and then every handler that talks to a device returns early.
        /// </summary>
        RotatorDevice PDD = null;
        RotatorCertificate PDC = null;

        #region TempCalib Calc Util classes

        /// <summary>
        /// One calibration row: a timestamp, a raw count and a temperature. The temperature starts
        /// as the reference read from file and is replaced by the logged temperature once a sample
        /// is matched.
        /// </summary>
        public class CalibrationPoint
        {
            public DateTime When;
            /// <summary>
            /// Stored as Single and holds a rounded whole number after temperature matching; the
            /// two-argument constructor sets it to zero.
            /// </summary>
            public Single Count;
            public Double Value;

            public CalibrationPoint(DateTime W, Double V)
            {
                When = W;
                Count = (float)0.0;
                Value = V;
            }
            public CalibrationPoint(DateTime W, UInt16 C, Double V)
            {
                When = W;
                Count = C;
                Value = V;
            }
        }

        /// <summary>
        /// Holds the reference points read from file and pairs them with logged samples. The
        /// matching methods write back into the same point objects, so a point's Value and Count
        /// change after a match.
        /// </summary>
        public class CalibrationData
        {
            public List<CalibrationPoint> Points;
            void Init()
            {
                Points = new List<CalibrationPoint>();
            }
            public CalibrationData()
            {
                Init();
            }
            /// <summary>
            /// The result of LoadPhisicalData is dropped here, so a missing or bad file leaves
            /// Points empty or partly filled rather than failing construction.
            /// </summary>
            public CalibrationData(string Filename)
            {
                Init();
                LoadPhisicalData(Filename);

            }
            /// <summary>
            /// Reads "time;value" lines into Points, clearing any earlier points first. Returns
            /// false if the file does not exist or any line fails to parse; points added before the
            /// failing line stay in the list.
            /// </summary>
            public bool LoadPhisicalData(string Filename)
            {
                if (!File.Exists(Filename)) return false;
                else
                {
                    Points.Clear();
                    string line;
                    string[] SS;
                    DateTime W;
                    Double V;

                    // Values in the file use "." as decimal separator and times use "." between
                    // hours, minutes and seconds, whatever the machine's culture is.
                    System.Globalization.NumberFormatInfo myNumberInfoIT = new System.Globalization.NumberFormatInfo();
                    myNumberInfoIT.NumberDecimalSeparator = ".";
                    System.Globalization.CultureInfo myCultureInfo = new System.Globalization.CultureInfo("it-IT");
                    myCultureInfo.DateTimeFormat.TimeSeparator = ".";

                    StreamReader stream = new StreamReader(Filename);
                    try
                    {
                        int j = 0;
                        while (stream.Peek() >= 0)
                        {
                            line = stream.ReadLine();
                            // An empty line ends the read, so rows after a blank line are ignored
                            // even when the file goes on.
                            if (line.Length == 0) { break; }

                            SS = line.Split(';');
                            // Lines without a ';' are skipped silently rather than treated as
                            // errors; only the first two fields are used.
                            if (SS.Length > 1)
                            {
                                try
                                {
                                    // One bad time or value stops the whole load and returns
                                    // false, closing the reader first.
                                    W = Convert.ToDateTime(SS[0], myCultureInfo);
                                    V = Convert.ToDouble(SS[1], myNumberInfoIT);
                                    Points.Add(new CalibrationPoint(W, V));
                                    j++;
                                }
                                catch (Exception) { stream.Close(); return false; }
                            }
                        }

                    }
                    catch (Exception) { stream.Close(); return false; }
                    stream.Close();
                    return true;
                }
            }
            /// <summary>
            /// Matches each reference point to the logged sample nearest in time, closer than
            /// MaxSeconds. It then turns that sample's temperature back into a count through the
            /// line temp = count * slope + intercept. It returns true only when every point matched.
            /// </summary>
            public bool FindTemperatureCountData(List<RotatorAcc> Data, double MaxSeconds, double intercept, double slope)
            {
                bool ret = true;
                for (int i = 0; i < Points.Count; i++)
                {
                    // The window shrinks to the best distance found so far, so each later sample
                    // must be strictly closer to win; on a tie the earlier sample is kept.
                    double mds = MaxSeconds;
                    // Reset so a point that finds no sample within the window shows a count of
                    // zero and keeps its reference Value.
                    Points[i].Count = 0;
                    bool matched = false;
                    for (int j = 0; j < Data.Count; j++)
                    {
                        if (mds > Math.Abs((Points[i].When - Data[j].When).TotalSeconds))
                        {
                            mds = Math.Abs((Points[i].When - Data[j].When).TotalSeconds);
                            // Inverts temp = count * slope + intercept and rounds to the nearest
                            // integer, with exact halves going to the even neighbour. Example with
                            // intercept 200 and slope -0.1: a logged 20.0 gives (20 - 200) / -0.1
                            // = 1800.
                            Points[i].Count = (float) Math.Round((Data[j].temp - intercept) / slope); 
                            // Overwrites the reference temperature with the logged one; callers
                            // that need the reference must read it before this call.
                            Points[i].Value = Data[j].temp;
                            matched = true;
                        }
                    }
                    // One unmatched point makes the result false, though the other points still
                    // get their counts. An empty Points list returns true.
                    ret = ret & matched;
                }
                return ret;
            }
            /// <summary>
            /// Same nearest-sample matching within MaxSeconds as the temperature version, but
            /// copies the sample's PC field straight into Count and leaves Value as read from file.
            /// </summary>
            public bool FindPressureCountData(List<RotatorLog> Data, double MaxSeconds)
            {
                bool ret = true;
                for (int i = 0 ; i < Points.Count; i++)
                {
                    double mds = MaxSeconds;
                    Points[i].Count = 0;
                    bool matched = false;
                    for (int j = 0 ; j < Data.Count; j++)
                    {
                        if (mds > Math.Abs((Points[i].When - Data[j].When).TotalSeconds))
                        {
                            mds = Math.Abs((Points[i].When - Data[j].When).TotalSeconds);
                            Points[i].Count = Data[j].PC;
                            matched = true;
                        }
                    }
                    ret = ret & matched;
                }
                return ret;
            }
        }

        #endregion


        #region TempCalib Events Manager
        /// <summary>
        /// Leaves PDD null; the form can still load and fit data from files, but writing to a
        /// device does nothing.
        /// </summary>
        public TempCalib()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the parameter boxes from the device so that a later Write Calibration with no
        /// edits writes back the same values.
        /// </summary>
        public TempCalib(RotatorDevice PDD)
        {
            InitializeComponent();
            this.PDD = PDD;
            this.tbIntercept.Text = PDD.intercept.ToString();
            this.tbSlope.Text = PDD.slope.ToString();
            this.tbSerial.Text = PDD.serial.ToString();
           }
      

        /// <summary>
        /// Loads references from a text file, downloads the device's log and fills the count and
        /// measured columns. The intercept and slope are parsed before any dialog opens because
        /// they are needed to convert logged temperatures back into counts.
        /// </summary>
        private void bCDevice_Click(object sender, EventArgs e)
        {
            float Is, Sl;
            // Text that does not parse in the current culture aborts the whole action with no
            // message.
            if (!float.TryParse(tbIntercept.Text, out Is)) return;
            if (!float.TryParse(tbSlope.Text, out Sl)) return;

            OpenFileDialog OFX = new OpenFileDialog();
            OFX.CheckFileExists = true;
            OFX.CheckPathExists = true;
            OFX.DefaultExt = "txt";
            OFX.Filter = "TEXT FILE *.TXT|*.TXT";
            OFX.FilterIndex = 1;
            OFX.Multiselect = false;
            OFX.RestoreDirectory = true;
            // An empty stored folder falls back to the process's current directory the first time.
            if (Properties.Settings.Default.Folder_TXT_CDevice.Equals(String.Empty))
                Properties.Settings.Default.Folder_TXT_CDevice = Directory.GetCurrentDirectory();
            OFX.InitialDirectory = Properties.Settings.Default.Folder_TXT_CDevice;
            if (OFX.ShowDialog() != DialogResult.OK) return;
            // The folder setting is saved only when the chosen file sits in a different folder,
            // which avoids a write on every run.
            if (!Path.GetDirectoryName(Path.GetFullPath(OFX.FileName)).Equals(Properties.Settings.Default.Folder_TXT_CDevice))
            {
                Properties.Settings.Default.Folder_TXT_CDevice = Path.GetDirectoryName(Path.GetFullPath(OFX.FileName));
                Properties.Settings.Default.Save();
            }
            // A file that fails to load leaves Calibrator.Points short or empty, and then only
            // those rows are filled below.
            CalibrationData Calibrator = new CalibrationData(OFX.FileName);
            // All ten reference boxes are cleared first so rows from an earlier, longer file do
            // not remain.
            tbTR0.Text = ""; tbTR1.Text = ""; tbTR2.Text = ""; tbTR3.Text = ""; tbTR4.Text = ""; tbTR5.Text = ""; tbTR6.Text = ""; tbTR7.Text = ""; tbTR8.Text = ""; tbTR9.Text = "";
            // At most ten points fit the form; points past the tenth are ignored.
            for (int i = 0; i < Math.Min(10, Calibrator.Points.Count); i++)
            {
                switch (i)
                {
                    case 0: tbTR0.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT0.Value = Calibrator.Points[i].When; break;
                    case 1: tbTR1.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT1.Value = Calibrator.Points[i].When; break;
                    case 2: tbTR2.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT2.Value = Calibrator.Points[i].When; break;
                    case 3: tbTR3.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT3.Value = Calibrator.Points[i].When; break;
                    case 4: tbTR4.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT4.Value = Calibrator.Points[i].When; break;
                    case 5: tbTR5.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT5.Value = Calibrator.Points[i].When; break;
                    case 6: tbTR6.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT6.Value = Calibrator.Points[i].When; break;
                    case 7: tbTR7.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT7.Value = Calibrator.Points[i].When; break;
                    case 8: tbTR8.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT8.Value = Calibrator.Points[i].When; break;
                    case 9: tbTR9.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT9.Value = Calibrator.Points[i].When; break;
                }
            }
            // Without a device the form stops here with only the reference column and times
            // filled.
            if (PDD == null) return;
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Any exception while starting or waiting is swallowed; the status check below
                // then decides whether matching runs.
                PDD.StartDownload();
                // First waits for the download to start or end, then polls every 100 ms until it
                // leaves the running state. The UI thread is held for the whole download.
                while (PDD.DownloadStatus == RotatorDevice.DOWNLOAD_STATUS.DNL_NONE) { }
                while (PDD.DownloadStatus == RotatorDevice.DOWNLOAD_STATUS.DNL_RUNNING)
                    System.Threading.Thread.Sleep(100);
            }
            catch (Exception)
            {

            }
            // Reached on both the normal and the exception path, so the wait cursor is always
            // restored.
            Cursor = System.Windows.Forms.Cursors.Default;
            // Only a finished download is matched; any other final status leaves the count and
            // measured columns as they were.
            if (PDD.DownloadStatus == RotatorDevice.DOWNLOAD_STATUS.DNL_DONE)
            {
                RotatorMissionControl.RotMission D = new RotatorMissionControl.RotMission(PDD);
                // 180 is the matching window in seconds. If any point has no sample within it,
                // nothing is written to the count or measured columns.
                if (Calibrator.FindTemperatureCountData(D.Data, 180, Is, Sl))
                {
                    // The count boxes are cleared here, after a successful match, so a failed
                    // match leaves the earlier counts visible.
                    tbCC0.Text = ""; tbCC1.Text = ""; tbCC2.Text = ""; tbCC3.Text = ""; tbCC4.Text = ""; tbCC5.Text = ""; tbCC6.Text = ""; tbCC7.Text = ""; tbCC8.Text = ""; tbCC9.Text = "";
                    for (int i = 0; i < Math.Min(10, Calibrator.Points.Count); i++)
                    {
                        switch (i)
                        {
                            // Value now holds the logged temperature set during matching, not the
                            // reference shown in the same row.
                            case 0: tbCC0.Text = Calibrator.Points[i].Count.ToString(); tbTM0.Text = Calibrator.Points[i].Value.ToString(); break;
                            case 1: tbCC1.Text = Calibrator.Points[i].Count.ToString(); tbTM1.Text = Calibrator.Points[i].Value.ToString(); break;
                            case 2: tbCC2.Text = Calibrator.Points[i].Count.ToString(); tbTM2.Text = Calibrator.Points[i].Value.ToString(); break;
                            case 3: tbCC3.Text = Calibrator.Points[i].Count.ToString(); tbTM3.Text = Calibrator.Points[i].Value.ToString(); break;
                            case 4: tbCC4.Text = Calibrator.Points[i].Count.ToString(); tbTM4.Text = Calibrator.Points[i].Value.ToString(); break;
                            case 5: tbCC5.Text = Calibrator.Points[i].Count.ToString(); tbTM5.Text = Calibrator.Points[i].Value.ToString(); break;
                            case 6: tbCC6.Text = Calibrator.Points[i].Count.ToString(); tbTM6.Text = Calibrator.Points[i].Value.ToString(); break;
                            case 7: tbCC7.Text = Calibrator.Points[i].Count.ToString(); tbTM7.Text = Calibrator.Points[i].Value.ToString(); break;
                            case 8: tbCC8.Text = Calibrator.Points[i].Count.ToString(); tbTM8.Text = Calibrator.Points[i].Value.ToString(); break;
                            case 9: tbCC9.Text = Calibrator.Points[i].Count.ToString(); tbTM9.Text = Calibrator.Points[i].Value.ToString(); break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the Device button, except the samples come from a mission file picked in a
        /// second dialog instead of a download from the device.
        /// </summary>
        private void bCFile_Click(object sender, EventArgs e)
        {
            float Is, Sl;
            if (!float.TryParse(tbIntercept.Text, out Is)) return;
            if (!float.TryParse(tbSlope.Text, out Sl)) return;

            OpenFileDialog OFX = new OpenFileDialog();
            OFX.CheckFileExists = true;
            OFX.CheckPathExists = true;
            OFX.DefaultExt = "txt";
            OFX.Filter = "TEXT FILE *.TXT|*.TXT";
            OFX.FilterIndex = 1;
            OFX.Multiselect = false;
            OFX.RestoreDirectory = true;
            if (Properties.Settings.Default.Folder_TXT_CFile.Equals(String.Empty))
                Properties.Settings.Default.Folder_TXT_CFile = Directory.GetCurrentDirectory();
            OFX.InitialDirectory = Properties.Settings.Default.Folder_TXT_CFile;
            if (OFX.ShowDialog() != DialogResult.OK) return;
            if (!Path.GetDirectoryName(Path.GetFullPath(OFX.FileName)).Equals(Properties.Settings.Default.Folder_TXT_CFile))
            {
                Properties.Settings.Default.Folder_TXT_CFile = Path.GetDirectoryName(Path.GetFullPath(OFX.FileName));
                Properties.Settings.Default.Save();
            }
            // The reference boxes are filled before matching because matching replaces each
            // point's Value with the logged temperature.
            CalibrationData Calibrator = new CalibrationData(OFX.FileName);
            tbTR0.Text = ""; tbTR1.Text = ""; tbTR2.Text = ""; tbTR3.Text = ""; tbTR4.Text = ""; tbTR5.Text = ""; tbTR6.Text = ""; tbTR7.Text = ""; tbTR8.Text = ""; tbTR9.Text = "";
            for (int i = 0; i < Math.Min(10, Calibrator.Points.Count); i++)
            {
                switch (i)
                {
                    case 0: tbTR0.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT0.Value = Calibrator.Points[i].When; break;
                    case 1: tbTR1.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT1.Value = Calibrator.Points[i].When; break;
                    case 2: tbTR2.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT2.Value = Calibrator.Points[i].When; break;
                    case 3: tbTR3.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT3.Value = Calibrator.Points[i].When; break;
                    case 4: tbTR4.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT4.Value = Calibrator.Points[i].When; break;
                    case 5: tbTR5.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT5.Value = Calibrator.Points[i].When; break;
                    case 6: tbTR6.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT6.Value = Calibrator.Points[i].When; break;
                    case 7: tbTR7.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT7.Value = Calibrator.Points[i].When; break;
                    case 8: tbTR8.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT8.Value = Calibrator.Points[i].When; break;
                    case 9: tbTR9.Text = Calibrator.Points[i].Value.ToString("##0.000"); dtpT9.Value = Calibrator.Points[i].When; break;
                }
            }
            RotatorMissionControl.RotMission M;
            // The same dialog object is reused with a new filter and folder; the folder chosen
            // here is not saved to settings.
            OFX.CheckFileExists = true;
            OFX.CheckPathExists = true;
            OFX.DefaultExt = "XYZ";
            OFX.Filter = "mission files (*.XYZ)|*.XYZ";
            OFX.FilterIndex = 1;
            OFX.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + Application.ProductName;
            OFX.Multiselect = false;
            OFX.RestoreDirectory = true;
            if (OFX.ShowDialog() != DialogResult.OK) return;
            // Builds a device from the chosen file, and a mission from that device, so its Data
            // can be searched by time.
            M = new RotatorMissionControl.RotMission(new RotatorDevice(OFX.FileName));
            // 180 is the matching window in seconds; a single unmatched point leaves all count
            // boxes untouched.
            if (Calibrator.FindTemperatureCountData(M.Data, 180, Is, Sl))
            {
                tbCC0.Text = ""; tbCC1.Text = ""; tbCC2.Text = ""; tbCC3.Text = ""; tbCC4.Text = ""; tbCC5.Text = ""; tbCC6.Text = ""; tbCC7.Text = ""; tbCC8.Text = ""; tbCC9.Text = "";
                for (int i = 0; i < Math.Min(10, Calibrator.Points.Count); i++)
                {
                    switch (i)
                    {
                        // When the form was opened without a device, the measured column shows the
                        // NaN text instead of the logged temperature, while counts are still
                        // filled.
                        case 0: tbCC0.Text = Calibrator.Points[i].Count.ToString(); tbTM0.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                        case 1: tbCC1.Text = Calibrator.Points[i].Count.ToString(); tbTM1.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                        case 2: tbCC2.Text = Calibrator.Points[i].Count.ToString(); tbTM2.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                        case 3: tbCC3.Text = Calibrator.Points[i].Count.ToString(); tbTM3.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                        case 4: tbCC4.Text = Calibrator.Points[i].Count.ToString(); tbTM4.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                        case 5: tbCC5.Text = Calibrator.Points[i].Count.ToString(); tbTM5.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                        case 6: tbCC6.Text = Calibrator.Points[i].Count.ToString(); tbTM6.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                        case 7: tbCC7.Text = Calibrator.Points[i].Count.ToString(); tbTM7.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                        case 8: tbCC8.Text = Calibrator.Points[i].Count.ToString(); tbTM8.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                        case 9: tbCC9.Text = Calibrator.Points[i].Count.ToString(); tbTM9.Text = PDD != null ? Calibrator.Points[i].Value.ToString() : double.NaN.ToString(); break;
                    }
                }

            }
        }


        /// <summary>
        /// Fits a least-squares line with counts as X and reference temperatures as Y, shows the
        /// new intercept and slope, then refreshes the calibrated and difference columns.
        /// </summary>
        private void bCCalibrate_Click(object sender, EventArgs e)
        {
            double[] Y, X;
            double Sl, It;
            int Cnt = 0;
            double reference, count;
            // First pass only counts rows where both the reference and count boxes parse, so the
            // arrays can be sized exactly.
            if (Double.TryParse(tbTR0.Text, out reference) && Double.TryParse(tbCC0.Text, out count)) Cnt++;
            if (Double.TryParse(tbTR1.Text, out reference) && Double.TryParse(tbCC1.Text, out count)) Cnt++;
            if (Double.TryParse(tbTR2.Text, out reference) && Double.TryParse(tbCC2.Text, out count)) Cnt++;
            if (Double.TryParse(tbTR3.Text, out reference) && Double.TryParse(tbCC3.Text, out count)) Cnt++;
            if (Double.TryParse(tbTR4.Text, out reference) && Double.TryParse(tbCC4.Text, out count)) Cnt++;
            if (Double.TryParse(tbTR5.Text, out reference) && Double.TryParse(tbCC5.Text, out count)) Cnt++;
            if (Double.TryParse(tbTR6.Text, out reference) && Double.TryParse(tbCC6.Text, out count)) Cnt++;
            if (Double.TryParse(tbTR7.Text, out reference) && Double.TryParse(tbCC7.Text, out count)) Cnt++;
            if (Double.TryParse(tbTR8.Text, out reference) && Double.TryParse(tbCC8.Text, out count)) Cnt++;
            if (Double.TryParse(tbTR9.Text, out reference) && Double.TryParse(tbCC9.Text, out count)) Cnt++;
            // A line needs at least two complete rows.
            if (Cnt < 2) return;

            X = new double[Cnt];
            Y = new double[Cnt];
            // Second pass repeats the same tests in the same order, so it fills exactly Cnt slots;
            // a row with only one valid box is skipped in both passes.
            Cnt = 0;
            if (Double.TryParse(tbTR0.Text, out reference) && Double.TryParse(tbCC0.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
            if (Double.TryParse(tbTR1.Text, out reference) && Double.TryParse(tbCC1.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
            if (Double.TryParse(tbTR2.Text, out reference) && Double.TryParse(tbCC2.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
            if (Double.TryParse(tbTR3.Text, out reference) && Double.TryParse(tbCC3.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
            if (Double.TryParse(tbTR4.Text, out reference) && Double.TryParse(tbCC4.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
            if (Double.TryParse(tbTR5.Text, out reference) && Double.TryParse(tbCC5.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
            if (Double.TryParse(tbTR6.Text, out reference) && Double.TryParse(tbCC6.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
            if (Double.TryParse(tbTR7.Text, out reference) && Double.TryParse(tbCC7.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
            if (Double.TryParse(tbTR8.Text, out reference) && Double.TryParse(tbCC8.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
            if (Double.TryParse(tbTR9.Text, out reference) && Double.TryParse(tbCC9.Text, out count)) { X[Cnt] = count; Y[Cnt] = reference; Cnt++; }
        // Item1 of the fit is the intercept and Item2 the slope. Example: counts 1800 and 1400
        // with references 20 and 60 give slope (60 - 20) / (1400 - 1800) = -0.1 and intercept 20 +
        // 0.1 * 1800 = 200.
        var lin = MathNet.Numerics.Fit.Line(X, Y);
        Sl = lin.Item2;
        It = lin.Item1;
            // The new values go through the text boxes because the next two methods read
            // intercept, slope and counts back from them.
            tbIntercept.Text = It.ToString();
            tbSlope.Text = Sl.ToString();
            ComputeCalibratedValues();
            CalcPrecision();
        }

        /// <summary>
        /// Fills each calibrated box from its row's count as count * slope + intercept. With slope
        /// -0.1 and intercept 200, a count of 1800 shows 20. Rows whose count does not parse keep
        /// their previous calibrated text.
        /// </summary>
        void ComputeCalibratedValues()
        {
            double tmp, sl, it;
            // If either parameter box does not parse, no calibrated value changes.
            if (!Double.TryParse(tbIntercept.Text, out it)) return;
            if (!Double.TryParse(tbSlope.Text, out sl)) return;
            if (Double.TryParse(tbCC0.Text, out tmp)) tbTC0.Text = (tmp * sl + it).ToString();
            if (Double.TryParse(tbCC1.Text, out tmp)) tbTC1.Text = (tmp * sl + it).ToString();
            if (Double.TryParse(tbCC2.Text, out tmp)) tbTC2.Text = (tmp * sl + it).ToString();
            if (Double.TryParse(tbCC3.Text, out tmp)) tbTC3.Text = (tmp * sl + it).ToString();
            if (Double.TryParse(tbCC4.Text, out tmp)) tbTC4.Text = (tmp * sl + it).ToString();
            if (Double.TryParse(tbCC5.Text, out tmp)) tbTC5.Text = (tmp * sl + it).ToString();
            if (Double.TryParse(tbCC6.Text, out tmp)) tbTC6.Text = (tmp * sl + it).ToString();
            if (Double.TryParse(tbCC7.Text, out tmp)) tbTC7.Text = (tmp * sl + it).ToString();
            if (Double.TryParse(tbCC8.Text, out tmp)) tbTC8.Text = (tmp * sl + it).ToString();
            if (Double.TryParse(tbCC9.Text, out tmp)) tbTC9.Text = (tmp * sl + it).ToString();
        }

        /// <summary>
        /// Shows calibrated minus reference for each row, marking it red when its size is over 0.2
        /// and green otherwise, and shows the spread between the largest and smallest difference
        /// with the same test.
        /// </summary>
        void CalcPrecision()
        {
            // All result boxes are reset to plain text and colour first, so rows that lack data
            // show blank rather than an old result.
            tbTRC1.Text = ""; tbTRC1.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRC2.Text = ""; tbTRC2.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRC3.Text = ""; tbTRC3.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRC4.Text = ""; tbTRC4.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRC5.Text = ""; tbTRC5.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRC6.Text = ""; tbTRC6.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRC7.Text = ""; tbTRC7.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRC8.Text = ""; tbTRC8.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRC9.Text = ""; tbTRC9.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRC10.Text = ""; tbTRC10.BackColor = Color.FromKnownColor(KnownColor.Control);
            tbTRCM_m.Text = ""; tbTRCM_m.BackColor = Color.FromKnownColor(KnownColor.Control);
            RotatorDevice PP = PDD == null ? null : new RotatorDevice(PDD.model);
            // NaN marks a calibrated value that is missing or does not parse; such rows are
            // skipped below.
            double[] C = new double[10];
            float c;
            for (int i = 0; i < C.Length; i++)
                C[i] = Double.NaN;
            // Calibrated values are read as float, so only about seven significant digits of the
            // shown double take part in the difference.
            if (float.TryParse(tbTC0.Text, out c)) C[0] = c;
            if (float.TryParse(tbTC1.Text, out c)) C[1] = c;
            if (float.TryParse(tbTC2.Text, out c)) C[2] = c;
            if (float.TryParse(tbTC3.Text, out c)) C[3] = c;
            if (float.TryParse(tbTC4.Text, out c)) C[4] = c;
            if (float.TryParse(tbTC5.Text, out c)) C[5] = c;
            if (float.TryParse(tbTC6.Text, out c)) C[6] = c;
            if (float.TryParse(tbTC7.Text, out c)) C[7] = c;
            if (float.TryParse(tbTC8.Text, out c)) C[8] = c;
            if (float.TryParse(tbTC9.Text, out c)) C[9] = c;
            // Reference temperatures, read as double, with NaN marking rows that are blank or do
            // not parse.
            double[] C2 = new double[10];
            for (int i = 0; i < C2.Length; i++)
                C2[i] = Double.NaN;
            double c2;
            if (Double.TryParse(tbTR0.Text, out c2)) C2[0] = c2;
            if (Double.TryParse(tbTR1.Text, out c2)) C2[1] = c2;
            if (Double.TryParse(tbTR2.Text, out c2)) C2[2] = c2;
            if (Double.TryParse(tbTR3.Text, out c2)) C2[3] = c2;
            if (Double.TryParse(tbTR4.Text, out c2)) C2[4] = c2;
            if (Double.TryParse(tbTR5.Text, out c2)) C2[5] = c2;
            if (Double.TryParse(tbTR6.Text, out c2)) C2[6] = c2;
            if (Double.TryParse(tbTR7.Text, out c2)) C2[7] = c2;
            if (Double.TryParse(tbTR8.Text, out c2)) C2[8] = c2;
            if (Double.TryParse(tbTR9.Text, out c2)) C2[9] = c2;

            // The extreme starting values act as markers: if no row has both values, they stay
            // untouched and the spread box stays blank.
            double max, min;
            max = double.MinValue;
            min = double.MaxValue;
            // Row i's difference goes to the box numbered i + 1, so row 0 shows in tbTRC1 and row
            // 9 in tbTRC10.
            if (!Double.IsNaN(C[0]) && !Double.IsNaN(C2[0]))
            {
                double zz = C[0] - C2[0];
                tbTRC1.Text = zz.ToString("##0.00");
                // An exact 0.2 still counts as in range; for example -0.25 turns red and 0.15
                // turns green.
                if (Math.Abs(zz) > 0.2) tbTRC1.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC1.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            if (!Double.IsNaN(C[1]) && !Double.IsNaN(C2[1]))
            {
                double zz = C[1] - C2[1];
                tbTRC2.Text = zz.ToString("##0.00");
                if (Math.Abs(zz) > 0.2) tbTRC2.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC2.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            if (!Double.IsNaN(C[2]) && !Double.IsNaN(C2[2]))
            {
                double zz = C[2] - C2[2];
                tbTRC3.Text = zz.ToString("##0.00");
                if (Math.Abs(zz) > 0.2) tbTRC3.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC3.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            if (!Double.IsNaN(C[3]) && !Double.IsNaN(C2[3]))
            {
                double zz = C[3] - C2[3];
                tbTRC4.Text = zz.ToString("##0.00");
                if (Math.Abs(zz) > 0.2) tbTRC4.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC4.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            if (!Double.IsNaN(C[4]) && !Double.IsNaN(C2[4]))
            {
                double zz = C[4] - C2[4];
                tbTRC5.Text = zz.ToString("##0.00");
                if (Math.Abs(zz) > 0.2) tbTRC5.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC5.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            if (!Double.IsNaN(C[5]) && !Double.IsNaN(C2[5]))
            {
                double zz = C[5] - C2[5];
                tbTRC6.Text = zz.ToString("##0.00");
                if (Math.Abs(zz) > 0.2) tbTRC6.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC6.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            if (!Double.IsNaN(C[6]) && !Double.IsNaN(C2[6]))
            {
                double zz = C[6] - C2[6];
                tbTRC7.Text = zz.ToString("##0.00");
                if (Math.Abs(zz) > 0.2) tbTRC7.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC7.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            if (!Double.IsNaN(C[7]) && !Double.IsNaN(C2[7]))
            {
                double zz = C[7] - C2[7];
                tbTRC8.Text = zz.ToString("##0.00");
                if (Math.Abs(zz) > 0.2) tbTRC8.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC8.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            if (!Double.IsNaN(C[8]) && !Double.IsNaN(C2[8]))
            {
                double zz = C[8] - C2[8];
                tbTRC9.Text = zz.ToString("##0.00");
                if (Math.Abs(zz) > 0.2) tbTRC9.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC9.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            if (!Double.IsNaN(C[9]) && !Double.IsNaN(C2[9]))
            {
                double zz = C[9] - C2[9];
                tbTRC10.Text = zz.ToString("##0.00");
                if (Math.Abs(zz) > 0.2) tbTRC10.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRC10.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
                if (zz < min) min = zz;
                if (zz > max) max = zz;
            }
            // Example: differences 0.15 and -0.10 are each green, but their spread of 0.25 turns
            // the spread box red.
            if (max != Double.MinValue && min != Double.MaxValue)
            {
                tbTRCM_m.Text = (max - min).ToString("##0.00");
                if (max - min > 0.2) tbTRCM_m.BackColor = Color.FromKnownColor(KnownColor.LightSalmon);
                else tbTRCM_m.BackColor = Color.FromKnownColor(KnownColor.LightGreen);
            }
        }
        /// <summary>
        /// Puts the built-in intercept and slope back and recomputes both result columns; nothing
        /// reaches the device until Write Calibration is pressed.
        /// </summary>
        private void bRestoreDefault_Click(object sender, EventArgs e)
        {
            tbIntercept.Text = 229.64.ToString();
            tbSlope.Text = (-0.11049723756906077).ToString();
            ComputeCalibratedValues();
            CalcPrecision();
         }
        
        /// <summary>
        /// Copies the shown intercept and slope into the device and writes its memory; text that
        /// does not parse or a missing device makes it return without writing.
        /// </summary>
        private void bWriteCalibration_Click(object sender, EventArgs e)
        {
            float Is, Sl;
            // Parsed as float, so the fitted double is narrowed to single precision before it is
            // stored on the device.
            if (!float.TryParse(tbIntercept.Text, out Is)) return;
            if (!float.TryParse(tbSlope.Text, out Sl)) return;
            if (PDD == null) return;

            // Both values are assigned before the single write, so the device gets them together.
            PDD.intercept = Is;
            PDD.slope = Sl;
            PDD.writeE2ROM();

        }

        /// <summary>
        /// Stores the number typed in the serial box and writes the device memory; it sets
        /// E2serial, while the constructor shows the serial field.
        /// </summary>
        private void bWriteSerial_Click(object sender, EventArgs e)
        {
            UInt32 Serial;
            // Empty or non-numeric text writes nothing.
            if (!UInt32.TryParse(tbSerial.Text, out Serial)) return;
            if (PDD == null) return;
            // Only the serial is changed before the write; intercept and slope are sent with
            // whatever values the device object already holds.
            PDD.E2serial = Serial;
            PDD.writeE2ROM();

        }

        #endregion
    }
}
