/*
 * Fills the labels from a RotatorDevice: the serial padded to ten digits, calibration, mission
 * start, step period, mission length when a stop exists, and acquisition count. Seconds are split
 * into days, hours, minutes and seconds and shown unpadded as G-H:M.S.
 */
using System;
using System.Windows.Forms;
using Rotator;

namespace RotatorInfo
{
    public partial class RotatorInfo : UserControl
    {
        public RotatorInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Populate rotator info panel with data
        /// </summary>
        /// <param name="PDD">Rattore</param>
        public void Set(RotatorDevice PDD)
        {
            lSerialV.Text = PDD.serial.ToString("0000000000");
            lCalibrationV.Text = PDD.E2Calibration.ToString();
            lMissionStartV.Text = PDD.Mission.epoch.ToString();
            // Example: a period of 90061 s gives g=1, h=1, m=1, s=1, shown as 1-1:1.1.
            uint g = PDD.Mission.period / 86400;
            uint h = (PDD.Mission.period - (g * 86400)) / 3600;
            uint m = (PDD.Mission.period - (g * 86400) - (h * 3600))/ 60;
            // The remainder modulo 60 equals the seconds left after days, hours and minutes, since
            // 86400 and 3600 are multiples of 60.
            uint s = (PDD.Mission.period - (PDD.Mission.period / 60 * 60));
            lMissionStepV.Text = g + "-" + h + ":" + m + "." + s;
            // Shows once more than 365 whole days have passed since calibration.
            lExpiryWarning.Visible = ((DateTime.Now - PDD.E2Calibration).Days > 365);
            // A stop of 0xFFFFFFFF is treated as having no stop, so the length row is hidden.
            if (PDD.Mission.stop != 0xFFFFFFFF)
            {
                uint l = PDD.Mission.stop - PDD.Mission.start;
                g = l / 86400;
                h = (l - (g * 86400)) / 3600;
                m = (l - (g * 86400) - (h * 3600)) / 60;
                s = (l - (l / 60 * 60));
                lMissionLengthV.Text = g + "-" + h + ":" + m + "." + s;
                lMissionLengthL.Visible = true; lMissionLengthV.Visible = true;
                lLengthD.Visible = true;
            }
            else
            {
                lMissionLengthV.Text = "";
                lMissionLengthL.Visible = false; lMissionLengthV.Visible = false;
                lLengthD.Visible = false;
            }
            lTotalAcqV.Text = PDD.totalAcq.ToString();
        }
    }
}
