using System;
using System.IO;
using System.Windows.Forms;

namespace Rotator
{
    /// <summary>
    /// Shows one saved IncliDisk mission (.XYZ): the device info, the readings table and chart,
    /// and the attitude of the selected reading. Open sets FileName to another file and closes;
    /// the caller then opens a new viewer on it, and stops when the viewer closes with FileName
    /// unchanged.
    /// </summary>
    public partial class RotatorAccMission : Form
    {
        public string FileName;
        RotatorDevice PDD;
        bool loaded;

        public RotatorAccMission(string fileName)
        {
            InitializeComponent();
            FileName = fileName;
            Text = "Mission - " + Path.GetFileName(fileName);

            PDD = new RotatorDevice();
            loaded = PDD.Load(fileName);
            if (loaded)
            {
                rotatorInfo.Set(PDD);
                rotMission.Set(PDD, view3d);
            }
        }

        private void RotatorAccMission_Load(object sender, EventArgs e)
        {
            if (loaded) return;
            MessageBox.Show("Cannot read " + FileName, "Mission", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Close();
        }

        private void bOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "MISSION FILE *.XYZ|*.XYZ";
            open.InitialDirectory = Path.GetDirectoryName(FileName);
            open.CheckFileExists = true;
            if (open.ShowDialog() != DialogResult.OK) return;
            // Closing on the same file would end the caller's loop, so that choice keeps it open.
            if (open.FileName.ToUpper().Equals(FileName.ToUpper())) return;

            FileName = open.FileName;
            Close();
        }
    }
}
