/*
 * A splash form moves its first label down one pixel per timer tick while darkening it, then does
 * the same for the second label; clicking the form closes it.
 */
using System;
using System.Windows.Forms;

namespace FENTANOR
{
    public partial class fentanor : Form
    {
        public fentanor()
        {
            InitializeComponent();
            Serving = false;
            L = lText;
            // Both labels start at the same height, so the second one slides out from where the
            // first began.
            lText2.Top = lText.Top;
            MaxTop = 102;
            timer1.Enabled = true;
        }

        private void fentanor_MouseClick(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The flag skips a tick that arrives while another is still running.
            if (Serving) return;
            Serving = true;
            if (L != null)
            {
                if (L.Top < MaxTop)
                {
                    L.Top++;
                    if (L.ForeColor.R > 0) L.ForeColor = System.Drawing.Color.FromArgb(L.ForeColor.R - 2, L.ForeColor.R - 2, L.ForeColor.R - 2);
                }
                else
                {
                    if (L != lText2)
                    {
                        L = lText2;
                        // The second label stops its own height above the first: 102 - 23 = 79.
                        MaxTop -= L.Size.Height;
                    }
                }
            }
            Serving = false;
        }

        private void fentanor_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Enabled = false;
        }
    }
}
