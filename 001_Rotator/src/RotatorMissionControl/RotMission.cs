/*
 * Loads every accelerometer reading from a device, shows each one as a list-view row and as points
 * on a rotations/temperature chart, and can export the same rows to an XLS sheet. Set fills the
 * shared state: Data, plus pitchList and rollList, which ComputeRotationAngles appends to once per
 * reading. Row i of the list view, Data[i], pitchList[i] and rollList[i] therefore all describe
 * the same reading. Export and row selection read that state, so they reflect whatever Set last
 * loaded. When a 3D view has been supplied, selecting a row poses it with that row's pitch and
 * roll.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FlexCel.Core;
using FlexCel.XlsAdapter;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using Rotator;

namespace RotatorMissionControl
{
    public partial class RotMission : UserControl
    {
        /// <summary>
        /// Source of readings for Set; export also takes its serial number and mission epoch from
        /// it.
        /// </summary>
        RotatorDevice PDD;
        /// <summary>
        /// The common application-data folder joined with the product name.
        /// </summary>
        string MissionDataPath;
        /// <summary>
        /// Readings in device index order, with rotations already clamped by FilterNoise.
        /// </summary>
        public List<RotatorAcc> Data;
        /// <summary>
        /// Pitch in degrees, one entry per reading, in the same order as Data.
        /// </summary>
        public List<double> pitchList;
        public List<double> rollList;

        /// <summary>
        /// Creates the lists before InitializeComponent so a later Set can clear them; no device is
        /// loaded until Set is called.
        /// </summary>
        public RotMission()
        {
            MissionDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + Application.ProductName;
            pitchList = new List<double>();
            rollList = new List<double>();
            InitializeComponent();
        }


        public RotMission(RotatorDevice PDD)
        {
            MissionDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + Application.ProductName;
            pitchList = new List<double>();
            rollList = new List<double>();
            InitializeComponent();
            Set(PDD);
        }
        
        /// <summary>
        /// Replaces all loaded state with the readings of the given device. It asks for readings at
        /// index 0, 1, 2 and so on until getAccReading returns null, so the first null ends the
        /// load.
        /// </summary>
        public void Set(RotatorDevice PDD)
        {
            this.PDD = PDD;

            // Tells the chart control not to throw on drawing problems.
            chart1.SuppressExceptions = true;
            chart1.Series["Series1"].Points.Clear();
            chart1.Series["Series2"].Points.Clear();

            // Paired with EndUpdate at the end, so the list repaints once instead of once per row.
            lvData.BeginUpdate();
            lvData.Items.Clear();

            // A new list rather than Clear, so code still holding the previous Data keeps the old
            // readings.
            Data = new List<RotatorAcc>();
            // The angle lists must be emptied, because ComputeRotationAngles appends and falls
            // back to the last entry; stale entries would shift every index and leak into the next
            // device's angles.
            pitchList.Clear();
            rollList.Clear();

            int i;
            Double OADate = 0;
            RotatorAcc t1 = null;
            ListViewItem li = null;
            chart1.SuspendLayout();
            chart1.ChartAreas.SuspendUpdates();
            
            i = 0;
            while (true)
            {
                t1 = PDD.getAccReading((uint)i);
                if (t1 == null) break;
                Data.Add(t1);
                i++;
            }
            
            // Clamping runs before display, so the list, chart and export all show the clamped
            // rotation counts.
            FilterNoise(Data);
            for (i = 0; i < Data.Count; i++)
            {
                    // Must run exactly once per reading and in order, because it appends to the
                    // angle lists and may reuse their previous entry.
                    ComputeRotationAngles(Data[i]);

                    li = new ListViewItem();
                    li.Text = Data[i].When.ToString();
                    // "##0.00" always gives two decimals, for example 3.456 gives "3.46" and 0.5
                    // gives "0.50".
                    li.SubItems.Add(Data[i].Rotations.ToString("##0.00"));
                    // The displayed acceleration is a normalized and corrected copy in a local
                    // array; the reading's own fields are not passed in.
                    double[] accel = new double[3];
                    accel[0] = Data[i].accX;
                    accel[1] = Data[i].accY;
                    accel[2] = Data[i].accZ;
                    RotatorDevice.Rotation.NormalizeAcceleration(accel);
                    RotatorDevice.Rotation.CorrectAcceleration(accel);
                    li.SubItems.Add(accel[0].ToString("##0.00"));
                    li.SubItems.Add(accel[1].ToString("##0.00"));
                    li.SubItems.Add(accel[2].ToString("##0.00"));
                    li.SubItems.Add(Data[i].temp.ToString("##0.00"));
                    li.Tag = Data[i];
                    lvData.Items.Add(li);

                    // OADate holds the reading time as an OLE Automation date, which is
                    // the X value for the DateTime series.
                    OADate = Data[i].When.ToOADate();
                    // A NaN value still gets a list row but adds no chart point.
                    if(!double.IsNaN(Data[i].Rotations))
                        chart1.Series[0].Points.AddXY(OADate, Data[i].Rotations);
                    if(!double.IsNaN(Data[i].temp))
                        chart1.Series[1].Points.AddXY(OADate, Data[i].temp);
                
            }
            chart1.ChartAreas.ResumeUpdates();
            chart1.ResumeLayout();
            
            chart1.Update();
            chart1.Invalidate();
            lvData.EndUpdate();
        }

        /// <summary>
        /// Null unless the two-argument Set has run; row selection does nothing while it is null.
        /// </summary>
        _3dView _3dView;
        /// <summary>
        /// Same load as Set(RotatorDevice), but also stores the 3D view that row selection drives.
        /// The one-argument Set leaves any view stored here in place.
        /// </summary>
        public void Set(RotatorDevice PDD, _3dView _3DView)
        {
            this.PDD = PDD;
            this._3dView = _3DView;
            chart1.SuppressExceptions = true;
            chart1.Series["Series1"].Points.Clear();
            chart1.Series["Series2"].Points.Clear();

            lvData.BeginUpdate();
            lvData.Items.Clear();

            Data = new List<RotatorAcc>();
            pitchList.Clear();
            rollList.Clear();

            int i;
            Double OADate = 0;
            RotatorAcc t1 = null;
            ListViewItem li = null;
            chart1.SuspendLayout();
            chart1.ChartAreas.SuspendUpdates();

            i = 0;
            while (true)
            {
                t1 = PDD.getAccReading((uint)i);
                if (t1 == null) break;
                Data.Add(t1);
                i++;
            }

            FilterNoise(Data);
            for (i = 0; i < Data.Count; i++)
            {
                ComputeRotationAngles(Data[i]);

                li = new ListViewItem();
                li.Text = Data[i].When.ToString();
                li.SubItems.Add(Data[i].Rotations.ToString("##0.00"));
                double[] accel = new double[3];
                accel[0] = Data[i].accX;
                accel[1] = Data[i].accY;
                accel[2] = Data[i].accZ;
                RotatorDevice.Rotation.NormalizeAcceleration(accel);
                RotatorDevice.Rotation.CorrectAcceleration(accel);
                li.SubItems.Add(accel[0].ToString("##0.00"));
                li.SubItems.Add(accel[1].ToString("##0.00"));
                li.SubItems.Add(accel[2].ToString("##0.00"));
                li.SubItems.Add(Data[i].temp.ToString("##0.00"));
                li.Tag = Data[i];
                lvData.Items.Add(li);

                OADate = Data[i].When.ToOADate();
                if (!double.IsNaN(Data[i].Rotations))
                    chart1.Series[0].Points.AddXY(OADate, Data[i].Rotations);
                if (!double.IsNaN(Data[i].temp))
                    chart1.Series[1].Points.AddXY(OADate, Data[i].temp);

            }
            chart1.ChartAreas.ResumeUpdates();
            chart1.ResumeLayout();

            chart1.Update();
            chart1.Invalidate();
            lvData.EndUpdate();
        }


        /// <summary>
        /// Derives pitch and roll from the corrected acceleration and appends them to the lists.
        /// Pitch is the vector's elevation above the X-Y plane, from -90 to 90 degrees, minus 90.
        /// For example (0,0,1) gives 0 and (0,0,-1) gives -180. Roll is atan2(X,Y), so (1,0,0)
        /// gives 90.
        /// </summary>
        private void ComputeRotationAngles(RotatorAcc ROT)
        {
            double Acc_X = ROT.accX;
            double Acc_Y = ROT.accY;
            double Acc_Z = ROT.accZ;

            double[] accel = new double[3];
            accel[0] = Acc_X;
            accel[1] = Acc_Y;
            accel[2] = Acc_Z;
            RotatorDevice.Rotation.NormalizeAcceleration(accel);
            RotatorDevice.Rotation.CorrectAcceleration(accel);

            Acc_X = accel[0];
            Acc_Y = accel[1];
            Acc_Z = accel[2];

            double Pitch = (Math.Sign(Acc_Z) * Math.Abs(Math.Atan2(Math.Abs(Acc_Z), Math.Sqrt(Acc_X * Acc_X + Acc_Y * Acc_Y)) * 180 / Math.PI));
            Pitch = Pitch - 90;
            // When X or Y is exactly zero, pitch is negated if the larger-magnitude of the two is
            // negative. This is the only step that can make pitch positive.
            if ((Acc_X == 0) || (Acc_Y == 0))
                if (Math.Sign((Math.Abs(Acc_X) > Math.Abs(Acc_Y) ? Acc_X : Acc_Y)) < 0)
                    Pitch = -Pitch;
            // An acceleration lying only along X or only along Y reuses the previous pitch, if
            // there is one. For example (1,0,0) would otherwise give -90.
            if ((Acc_Y == 0) && (Acc_Z == 0))
                if (pitchList.Count != 0) Pitch = pitchList.Last();
            if ((Acc_X == 0) && (Acc_Z == 0))
                if (pitchList.Count != 0) Pitch = pitchList.Last();

            double Roll = Math.Atan2(Acc_X, Acc_Y) * 180 / Math.PI;
            // Roll shifts by -180 only when the negation above has made pitch positive.
            if (Math.Sign(Pitch) > 0) Roll = Roll - 180;
            // With X and Y both zero, atan2 gives 0, so the previous roll is kept instead, if
            // there is one.
            if ((Acc_X == 0) && (Acc_Y == 0))
                if (rollList.Count != 0) Roll = rollList.Last();

            // Snaps angles within 2 degrees of 0, ±90 or 180 onto that value, for example 89.1
            // becomes 90. The bounds are exclusive, so exactly 88 is kept.
            if (Pitch > -2 && Pitch < 2) Pitch = 0;
            if (Pitch < 182 && Pitch > 178) Pitch = 180;
            if (Pitch < 92 && Pitch > 88) Pitch = 90;
            if (Pitch < -88 && Pitch > -92) Pitch = -90;
            if (Roll > -2 && Roll < 2) Roll = 0;
            if (Roll < 182 && Roll > 178) Roll = 180;
            if (Roll < 92 && Roll > 88) Roll = 90;
            if (Roll < -88 && Roll > -92) Roll = -90;
            pitchList.Add(Pitch);
            rollList.Add(Roll);
        }



        /// <summary>
        /// Walks backward, so each rotations value becomes the minimum of itself and every later
        /// value, making the series non-decreasing. For example 1,5,3,4 becomes 1,3,3,4. Lists with
        /// zero or one reading are unchanged. The reading objects themselves are modified.
        /// </summary>
        private void FilterNoise(List<RotatorAcc> Data)
        {
            for (int i = Data.Count - 1; i > 0; i--)
                if (Data[i - 1].Rotations > Data[i].Rotations)
                    Data[i - 1].Rotations = Data[i].Rotations;
        }


        /// <summary>
        /// Returns the index of the last reading whose rotations differ from the final reading's
        /// value, that is, the reading just before the closing plateau. For example, rotations
        /// 1,2,3,3,3 with a count of 5 return 1. If all values are equal it returns 0. The count
        /// must name readings that exist, since each fetched reading is dereferenced.
        /// </summary>
        private uint CheckEndOfRotations(uint totalNumberOfData)
        {
            uint ret;
            double lastrot = PDD.getAccReading(totalNumberOfData - 1).Rotations;

            for (ret = totalNumberOfData; ret > 0; )
            {
                RotatorAcc Reading1 = PDD.getAccReading(--ret);
                if (Reading1.Rotations != lastrot) break;
            }

            return ret;
        }


        /// <summary>
        /// The parameters hide the fields of the same names. For each run of equal values starting
        /// at i, a positive start followed by a negative value sets the run's later entries to 0,
        /// and a negative start followed by a positive value sets them to 180. For example
        /// [10,10,10,-5,-5] becomes [10,0,0,-5,-5].
        /// </summary>
        private void CorrectAngleList(List<double> pitchList, List<double> rollList)
        {
            for (int i = 0; i < pitchList.Count - 1; i++)
            {
                int j = i;
                while (pitchList[j] == pitchList[j + 1])
                {
                    j++;
                    // A run that reaches the last or second-to-last entry is left unchanged, by
                    // resetting j to i.
                    if (j + 1 >= pitchList.Count - 1)
                    {
                        j = i;
                        break;
                    }
                }
                if (i != j)
                {
                    if (pitchList[i] > 0 && pitchList[j + 1] < 0)
                    {
                        for (int k = i + 1; k <= j; k++) pitchList[k] = 0;
                    }
                    if (pitchList[i] < 0 && pitchList[j + 1] > 0)
                    {
                        for (int k = i + 1; k <= j; k++) pitchList[k] = 180;
                    }
                }
                // Resumes scanning after the run, since the loop's i++ then moves to the entry
                // following j.
                i = j;
            }
            for (int i = 0; i < rollList.Count - 1; i++)
            {
                int j = i;
                while (rollList[j] == rollList[j + 1])
                {
                    j++;
                    if (j + 1 >= rollList.Count - 1)
                    {
                        j = i;
                        break;
                    }
                }
                if (i != j)
                {
                    if (rollList[i] > 0 && rollList[j + 1] < 0)
                    {
                        for (int k = i + 1; k <= j; k++) rollList[k] = 0;
                    }
                    if (rollList[i] < 0 && rollList[j + 1] > 0)
                    {
                        for (int k = i + 1; k <= j; k++) rollList[k] = 180;
                    }
                }
                i = j;
            }
        }


        /// <summary>
        /// Writes a header row, then one row per entry of Data, with the same normalized and
        /// corrected acceleration as the list. If saving throws, the finally block still restores
        /// the cursor, the exception leaves the handler and no message is shown.
        /// </summary>
        private void bExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog SavePostures = new SaveFileDialog();

            SavePostures.AddExtension = true;
            SavePostures.CheckPathExists = true;
            SavePostures.DefaultExt = "XLS";
            // The default name is the serial, a dash, then the mission epoch as 14 digits from
            // year to second.
            SavePostures.FileName = PDD.serial.ToString() + "-" + PDD.Mission.epoch.ToString("yyyyMMddHHmmss") + ".XLS";
            SavePostures.Filter = "EXCEL FILE *.XLS|*.XLS";
            SavePostures.FilterIndex = 1;
            SavePostures.InitialDirectory = Rotator.Properties.Settings.Default.LastExportPath;
            SavePostures.OverwritePrompt = true;
            SavePostures.RestoreDirectory = true;

            if (SavePostures.ShowDialog() != DialogResult.OK) return;

            // Settings are saved only when the chosen folder differs from the remembered one.
            if (Path.GetDirectoryName(SavePostures.FileName) != Rotator.Properties.Settings.Default.LastExportPath)
            {
                Rotator.Properties.Settings.Default.LastExportPath = Path.GetDirectoryName(SavePostures.FileName);
                Rotator.Properties.Settings.Default.Save();
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                ExcelFile xls = new XlsFile(true);
                xls.NewFile(1);
                TFlxFormat Format = xls.GetDefaultFormat;
                // Dates show in the current culture's short date followed by its long time.
                Format.Format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                Format.HAlignment = THFlxAlignment.left;
                int NormalDateFormat = xls.AddFormat(Format);
                
                // Re-read from the default, so the number format does not start from the date
                // format.
                Format = xls.GetDefaultFormat;
                Format.HAlignment = THFlxAlignment.left;
                Format.Format = "#0.00";
                int DoubleFormat = xls.AddFormat(Format);

                xls.SetCellValue(1, 1, "Date Time");
                // Column 2 takes column 1's width after column 1 has been doubled, so both end up
                // at twice the default.
                xls.SetColWidth(1, xls.GetColWidth(1) * 2);
                xls.SetCellValue(1, 2, "Rotations");
                xls.SetColWidth(2, xls.GetColWidth(1));
                xls.SetCellValue(1, 3, "Acc X");
                xls.SetCellValue(1, 4, "Acc Y");
                xls.SetCellValue(1, 5, "Acc Z");
                xls.SetCellValue(1, 6, "Temp [°C]");

                // Data starts on row 2 because row 1 holds the headers; cells here are 1-based.
                int j = 2;
                foreach (RotatorAcc Rot in Data)
                {
                    double[] accel = new double[3];
                    accel[0] = Rot.accX;
                    accel[1] = Rot.accY;
                    accel[2] = Rot.accZ;
                    RotatorDevice.Rotation.NormalizeAcceleration(accel);
                    RotatorDevice.Rotation.CorrectAcceleration(accel);

                    xls.SetCellValue(j, 1, Rot.When, NormalDateFormat);
                    xls.SetCellValue(j, 2, Rot.Rotations, DoubleFormat);
                    xls.SetCellValue(j, 3, accel[0], DoubleFormat);
                    xls.SetCellValue(j, 4, accel[1], DoubleFormat);
                    xls.SetCellValue(j, 5, accel[2], DoubleFormat);
                    xls.SetCellValue(j, 6, Rot.temp, DoubleFormat);
                    
                    
                    j++;
                }
                // Freezes above A2, so the header row stays visible while scrolling.
                xls.FreezePanes(new TCellAddress("A2"));
                xls.Save(SavePostures.FileName);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            MessageBox.Show("Saved To:" + SavePostures.FileName, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        
        }

        private void Mission_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The selected row's index also indexes pitchList and rollList, since Set adds rows and
        /// angles in the same order.
        /// </summary>
        private void lvData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvData.SelectedItems.Count != 1) return;
            if (_3dView == null) return;
            int d = lvData.SelectedItems[0].Index;
            _3dView.DefineModel(pitchList[d], rollList[d]);
        }

        /// <summary>
        /// Hides or shows the rotations series together with its left axis, then rescales so the
        /// remaining axis fits its data.
        /// </summary>
        private void chkRot_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRot.Checked)
            {
                chart1.Series[0].Enabled = true;
                chart1.ChartAreas[0].AxisY.Enabled = AxisEnabled.True;
            }
            else
            {
                chart1.Series[0].Enabled = false;
                chart1.ChartAreas[0].AxisY.Enabled = AxisEnabled.False;
            }
            chart1.ChartAreas[0].RecalculateAxesScale();
        }

        /// <summary>
        /// Same as the rotations box, but for the temperature series and the secondary Y axis.
        /// </summary>
        private void chkTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTemp.Checked)
            {
                chart1.Series[1].Enabled = true;
                chart1.ChartAreas[0].AxisY2.Enabled = AxisEnabled.True;
            }
            else
            {
                chart1.Series[1].Enabled = false;
                chart1.ChartAreas[0].AxisY2.Enabled = AxisEnabled.False;
            }
            chart1.ChartAreas[0].RecalculateAxesScale();
        }        
    }
}
