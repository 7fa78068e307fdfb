/*
 * Collects a mission's start date and time, its reading period and, optionally, its length, and
 * turns them into seconds in public fields that the caller reads once the dialog returns OK. The
 * constructor splits the previous period into day, hour, minute and second boxes. The Load handler
 * then hides the length group and the manual-start box according to the flags given to the
 * constructor. The OK handler parses the boxes back into totals.
 */
using System;
using System.Windows.Forms;

namespace Rotator
{
    public partial class Start : Form
    {
        public Start(uint LastRate, bool ShowAverages, bool can_stop, bool can_trigger, bool can_start_manually)
        {
            InitializeComponent();

            // Integer division and remainder split the seconds into fields; for example, 90061
            // gives 1 day, 1 hour, 1 minute and 1 second.
            tbPDays.Text = (LastRate / 86400).ToString();
            LastRate %= 86400;
            tbPHours.Text = (LastRate / 3600).ToString();
            LastRate %= 3600;
            tbPMinutes.Text = (LastRate / 60).ToString();
            LastRate %= 60;
            tbPSec.Text = LastRate.ToString();

            lAT.Visible = lAP.Visible = nudAP.Visible = nudAT.Visible = ShowAverages;

            ManualStart = false;
            TemperatureStart = double.NaN;

            this.can_start_manually = can_start_manually;
            this.can_stop = can_stop;
            this.can_trigger = can_trigger;
        }

        public DateTime Starting;
        public uint     Period;
        public uint     Stop;
        public bool     ManualStart;
        public double   TemperatureStart;

        private bool can_stop;
        private bool can_trigger;
        private bool can_start_manually;

        private void Start_Load(object sender, EventArgs e)
        {
            // These flags are applied at load rather than in the constructor, so they take effect
            // when the form is first shown.
            gbStopAfter.Visible = can_stop;
            cManualStart.Visible = can_start_manually;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            // The date comes from the date picker and the time of day from the time picker.
            Starting = new DateTime(dtStartDate.Value.Year, dtStartDate.Value.Month, dtStartDate.Value.Day, dtStartTime.Value.Hour, dtStartTime.Value.Minute, dtStartTime.Value.Second);
            try
            {
                // An empty box is written back as "0", while non-numeric text makes Convert throw.
                if (tbPDays.Text.Length == 0) tbPDays.Text = "0";
                if (tbPHours.Text.Length == 0) tbPHours.Text = "0";
                if (tbPMinutes.Text.Length == 0) tbPMinutes.Text = "0";
                if (tbPSec.Text.Length == 0) tbPSec.Text = "0";
                Period = Convert.ToUInt32(tbPDays.Text) * 86400 + Convert.ToUInt32(tbPHours.Text) * 3600 + Convert.ToUInt32(tbPMinutes.Text) * 60 + Convert.ToUInt32(tbPSec.Text);
            }
            catch (Exception)
            {
                // Only the end of this handler sets OK and closes, so returning here keeps the
                // dialog open when a field will not parse.
                DialogResult = DialogResult.None;
                return;
            }
            try
            {
                // uint.MaxValue stands for no limit when the length group is hidden.
                Stop = uint.MaxValue;
                if (gbStopAfter.Visible)
                {
                    if (tbSHours.Text.Length == 0) tbSHours.Text = "0";
                    if (tbSMinutes.Text.Length == 0) tbSMinutes.Text = "0";
                    if (tbSSec.Text.Length == 0) tbSSec.Text = "0";
                    Stop = Convert.ToUInt32(tbSHours.Text) * 3600 + Convert.ToUInt32(tbSMinutes.Text) * 60 + Convert.ToUInt32(tbSSec.Text);
                }
            }
            catch (Exception)
            {
                DialogResult = DialogResult.None;
                return;
            }
            ManualStart = cManualStart.Checked;
            TemperatureStart = double.NaN;

            // Setting OK before Close makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
