/*
 * Fills a grid of labels from a Rotator.RotatorStat summary: first and last times with their span,
 * then minimum, average, maximum and delta rows for temperature, a second measured quantity and
 * the lTT values. Each constructor builds the designer layout, sets whether the ttCount tooltip is
 * shown and records the value labels' background color. Set is called with the stat object, or
 * null to blank the values, plus a model number whose low four bits choose which rows are
 * relabelled or hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RotatorStatistics
{
    public partial class RotatorStatistics : UserControl
    {
        /// <summary>
        /// Read from lTMin after InitializeComponent, since all value labels share that designer
        /// color; Set uses it to clear the LightSalmon highlight on the lTT labels.
        /// </summary>
        Color defaultBackColor;
        public RotatorStatistics()
        {
            InitializeComponent();
            // Set still registers tooltip texts; they only appear when the tooltip is active.
            ttCount.Active = false;
            defaultBackColor = lTMin.BackColor;
        }
        public RotatorStatistics(bool ShowCount)
        {
            InitializeComponent();
            ttCount.Active = ShowCount;
            defaultBackColor = lTMin.BackColor;
        }

        public void Set(Rotator.RotatorStat PDS, UInt16 model)
        {
            // A null summary blanks the texts and tooltips but leaves visibility, background
            // colors and the lPressure caption as earlier calls set them.
            if (PDS == null)
            {
                lFirstV.Text = "";
                lLastV.Text = "";
                lLengthV.Text = "";

                lTMin.Text = "";
                ttCount.SetToolTip(lTMin, "");
                lTAvg.Text = "";
                ttCount.SetToolTip(lTAvg, "");
                lTMax.Text = "";
                ttCount.SetToolTip(lTMax, "");
                lTDelta.Text = "";
                ttCount.SetToolTip(lTDelta, "");

                lPMin.Text = "";
                ttCount.SetToolTip(lPMin, "");
                lPAvg.Text = "";
                ttCount.SetToolTip(lPAvg, "");
                lPMax.Text = "";
                ttCount.SetToolTip(lPMax, "");
                lPDelta.Text = "";
                ttCount.SetToolTip(lPDelta, "");

                lTTMin.Text = "";
                lTTMax.Text = "";
                lTTAvg.Text = "";
                lTTDelta.Text = "";
            }
            else
            {
                lFirstV.Text = PDS.FirstOn.ToLongTimeString();
                lLastV.Text = PDS.LastOn.ToLongTimeString();
                lLengthV.Text = (PDS.LastOn - PDS.FirstOn).ToString();

                lTMin.Text = PDS.MinT.ToString("##0.00");
                ttCount.SetToolTip(lTMin, PDS.MinTCount.ToString());
                lTAvg.Text = PDS.AvgT.ToString("##0.00");
                ttCount.SetToolTip(lTAvg, PDS.AvgTCount.ToString());
                lTMax.Text = PDS.MaxT.ToString("##0.00");
                ttCount.SetToolTip(lTMax, PDS.MaxTCount.ToString());
                lTDelta.Text = (PDS.MaxT - PDS.MinT).ToString("##0.00");
                // The delta tooltip is a difference of counts, e.g. MaxTCount 12 and MinTCount 5
                // give "7".
                ttCount.SetToolTip(lTDelta, (PDS.MaxTCount - PDS.MinTCount).ToString());

                // Only the low four bits of model are compared, so 0x23 and 0x03 select the same
                // layout.
                if ((model & 15) == Rotator.RotatorDevice.MODEL_HUMYDISK)
                {
                    lPMin.Text = PDS.MinP.ToString("#0.0");
                    lPAvg.Text = PDS.AvgP.ToString("#0.0");
                    lPMax.Text = PDS.MaxP.ToString("#0.0");
                    lPDelta.Text = (PDS.MaxP - PDS.MinP).ToString("#0.0");
                    lPressure.Text = "%RH";
                    lTheoricTemperature.Visible = false;
                    lTTMin.Visible = false;
                    lTTMax.Visible = false;
                    lTTAvg.Visible = false;
                    lTTDelta.Visible = false;
                }
                else
                {
                    // Raw values are divided by 100000 and shown with three decimals under the
                    // "Bar" caption, e.g. MaxP 250000 shows "2.500".
                    lPMin.Text = (PDS.MinP / 100000d).ToString("##0.000");
                    lPAvg.Text = (PDS.AvgP / 100000d).ToString("##0.000");
                    lPMax.Text = (PDS.MaxP / 100000d).ToString("##0.000");
                    lPDelta.Text = ((PDS.MaxP - PDS.MinP) / 100000d).ToString("##0.000");

                    lTTMin.Text = PDS.MinTT.ToString("##0.00");
                    // Highlights an lTT value that differs from its measured counterpart by more
                    // than 0.5, e.g. MinT 20.10 and MinTT 20.70 differ by 0.60 and turn
                    // LightSalmon.
                    lTTMin.BackColor = Math.Abs(PDS.MinTT - PDS.MinT) > 0.5 ? Color.LightSalmon : defaultBackColor;
                    lTTMax.Text = PDS.MaxTT.ToString("##0.00");
                    lTTMax.BackColor = Math.Abs(PDS.MaxTT - PDS.MaxT) > 0.5 ? Color.LightSalmon : defaultBackColor;
                    lTTAvg.Text = PDS.AvgTT.ToString("##0.00");
                    lTTAvg.BackColor = Math.Abs(PDS.AvgTT - PDS.AvgT) > 0.5 ? Color.LightSalmon : defaultBackColor;
                    lTTDelta.Text = (PDS.MaxTT - PDS.MinTT).ToString("##0.00");
                }
                // Runs after either branch, so the second row's count tooltips are set for every
                // model.
                ttCount.SetToolTip(lPMin, PDS.MinPCount.ToString());
                ttCount.SetToolTip(lPAvg, PDS.AvgPCount.ToString());
                ttCount.SetToolTip(lPMax, PDS.MaxPCount.ToString());
                ttCount.SetToolTip(lPDelta, (PDS.MaxPCount - PDS.MinPCount).ToString());

            }
            // Placed outside the null check, so this model hides both temperature rows even when
            // no summary is given.
            if ((model & 15) == Rotator.RotatorDevice.MODEL_Rotator05)
            {
                lTemperature.Visible = false;
                lTMin.Visible = false;
                lTAvg.Visible = false;
                lTMax.Visible = false;
                lTDelta.Visible = false;

                lTheoricTemperature.Visible = false;
                lTTMin.Visible = false;
                lTTAvg.Visible = false;
                lTTMax.Visible = false;
                lTTDelta.Visible = false;
            }
        }
    }
}
