namespace Rotator
{
    partial class Start
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.gbStart = new System.Windows.Forms.GroupBox();
            this.lStart = new System.Windows.Forms.Label();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.gbStep = new System.Windows.Forms.GroupBox();
            this.tbPDays = new System.Windows.Forms.TextBox();
            this.tbPSec = new System.Windows.Forms.TextBox();
            this.tbPMinutes = new System.Windows.Forms.TextBox();
            this.tbPHours = new System.Windows.Forms.TextBox();
            this.lStep = new System.Windows.Forms.Label();
            this.lPSeconds = new System.Windows.Forms.Label();
            this.lPMinutes = new System.Windows.Forms.Label();
            this.lPHour = new System.Windows.Forms.Label();
            this.lPDay = new System.Windows.Forms.Label();
            this.nudAP = new System.Windows.Forms.NumericUpDown();
            this.nudAT = new System.Windows.Forms.NumericUpDown();
            this.gbStopAfter = new System.Windows.Forms.GroupBox();
            this.tbSSec = new System.Windows.Forms.TextBox();
            this.tbSMinutes = new System.Windows.Forms.TextBox();
            this.tbSHours = new System.Windows.Forms.TextBox();
            this.lSSeconds = new System.Windows.Forms.Label();
            this.lSMinutes = new System.Windows.Forms.Label();
            this.lSHour = new System.Windows.Forms.Label();
            this.cManualStart = new System.Windows.Forms.CheckBox();
            this.lAT = new System.Windows.Forms.Label();
            this.lAP = new System.Windows.Forms.Label();
            this.gbStart.SuspendLayout();
            this.gbStep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAT)).BeginInit();
            this.gbStopAfter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlDark;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Image = global::Rotator.Properties.Resources.cross;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(268, 215);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(32, 32);
            this.btnClose.TabIndex = 4;
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.BackColor = System.Drawing.Color.Transparent;
            this.bOk.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.bOk.FlatAppearance.BorderSize = 0;
            this.bOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bOk.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlDark;
            this.bOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bOk.Image = global::Rotator.Properties.Resources.check;
            this.bOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bOk.Location = new System.Drawing.Point(314, 215);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(32, 32);
            this.bOk.TabIndex = 5;
            this.bOk.UseVisualStyleBackColor = false;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // gbStart
            // 
            this.gbStart.Controls.Add(this.lStart);
            this.gbStart.Controls.Add(this.dtStartTime);
            this.gbStart.Controls.Add(this.dtStartDate);
            this.gbStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.gbStart.Location = new System.Drawing.Point(0, 0);
            this.gbStart.Name = "gbStart";
            this.gbStart.Size = new System.Drawing.Size(346, 53);
            this.gbStart.TabIndex = 6;
            this.gbStart.TabStop = false;
            // 
            // lStart
            // 
            this.lStart.AutoSize = true;
            this.lStart.ForeColor = System.Drawing.Color.Black;
            this.lStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lStart.Location = new System.Drawing.Point(8, 2);
            this.lStart.Name = "lStart";
            this.lStart.Size = new System.Drawing.Size(187, 17);
            this.lStart.TabIndex = 2;
            this.lStart.Text = "Mission start date && time";
            // 
            // dtStartTime
            // 
            this.dtStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtStartTime.Location = new System.Drawing.Point(243, 22);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = new System.Drawing.Size(95, 22);
            this.dtStartTime.TabIndex = 1;
            // 
            // dtStartDate
            // 
            this.dtStartDate.CalendarMonthBackground = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(226)))));
            this.dtStartDate.CalendarTitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(226)))));
            this.dtStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtStartDate.Location = new System.Drawing.Point(6, 22);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(231, 22);
            this.dtStartDate.TabIndex = 0;
            // 
            // gbStep
            // 
            this.gbStep.Controls.Add(this.tbPDays);
            this.gbStep.Controls.Add(this.tbPSec);
            this.gbStep.Controls.Add(this.tbPMinutes);
            this.gbStep.Controls.Add(this.tbPHours);
            this.gbStep.Controls.Add(this.lStep);
            this.gbStep.Controls.Add(this.lPSeconds);
            this.gbStep.Controls.Add(this.lPMinutes);
            this.gbStep.Controls.Add(this.lPHour);
            this.gbStep.Controls.Add(this.lPDay);
            this.gbStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.gbStep.Location = new System.Drawing.Point(0, 59);
            this.gbStep.Name = "gbStep";
            this.gbStep.Size = new System.Drawing.Size(346, 51);
            this.gbStep.TabIndex = 7;
            this.gbStep.TabStop = false;
            // 
            // tbPDays
            // 
            this.tbPDays.BackColor = System.Drawing.Color.White;
            this.tbPDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbPDays.Location = new System.Drawing.Point(47, 23);
            this.tbPDays.Name = "tbPDays";
            this.tbPDays.Size = new System.Drawing.Size(34, 22);
            this.tbPDays.TabIndex = 2;
            this.tbPDays.Text = "0";
            this.tbPDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbPSec
            // 
            this.tbPSec.BackColor = System.Drawing.Color.White;
            this.tbPSec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbPSec.Location = new System.Drawing.Point(304, 22);
            this.tbPSec.Name = "tbPSec";
            this.tbPSec.Size = new System.Drawing.Size(34, 22);
            this.tbPSec.TabIndex = 7;
            this.tbPSec.Text = "0";
            this.tbPSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbPMinutes
            // 
            this.tbPMinutes.BackColor = System.Drawing.Color.White;
            this.tbPMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbPMinutes.Location = new System.Drawing.Point(223, 22);
            this.tbPMinutes.Name = "tbPMinutes";
            this.tbPMinutes.Size = new System.Drawing.Size(34, 22);
            this.tbPMinutes.TabIndex = 5;
            this.tbPMinutes.Text = "1";
            this.tbPMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbPHours
            // 
            this.tbPHours.BackColor = System.Drawing.Color.White;
            this.tbPHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbPHours.Location = new System.Drawing.Point(135, 23);
            this.tbPHours.Name = "tbPHours";
            this.tbPHours.Size = new System.Drawing.Size(34, 22);
            this.tbPHours.TabIndex = 3;
            this.tbPHours.Text = "0";
            this.tbPHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lStep
            // 
            this.lStep.AutoSize = true;
            this.lStep.ForeColor = System.Drawing.Color.Black;
            this.lStep.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lStep.Location = new System.Drawing.Point(8, 0);
            this.lStep.Name = "lStep";
            this.lStep.Size = new System.Drawing.Size(104, 17);
            this.lStep.TabIndex = 9;
            this.lStep.Text = "Reading step";
            // 
            // lPSeconds
            // 
            this.lPSeconds.AutoSize = true;
            this.lPSeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lPSeconds.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lPSeconds.Location = new System.Drawing.Point(263, 26);
            this.lPSeconds.Name = "lPSeconds";
            this.lPSeconds.Size = new System.Drawing.Size(39, 16);
            this.lPSeconds.TabIndex = 8;
            this.lPSeconds.Text = "Sec.";
            // 
            // lPMinutes
            // 
            this.lPMinutes.AutoSize = true;
            this.lPMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lPMinutes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lPMinutes.Location = new System.Drawing.Point(175, 25);
            this.lPMinutes.Name = "lPMinutes";
            this.lPMinutes.Size = new System.Drawing.Size(36, 16);
            this.lPMinutes.TabIndex = 6;
            this.lPMinutes.Text = "Min.";
            // 
            // lPHour
            // 
            this.lPHour.AutoSize = true;
            this.lPHour.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lPHour.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lPHour.Location = new System.Drawing.Point(87, 26);
            this.lPHour.Name = "lPHour";
            this.lPHour.Size = new System.Drawing.Size(49, 16);
            this.lPHour.TabIndex = 4;
            this.lPHour.Text = "Hours";
            // 
            // lPDay
            // 
            this.lPDay.AutoSize = true;
            this.lPDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lPDay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lPDay.Location = new System.Drawing.Point(2, 26);
            this.lPDay.Name = "lPDay";
            this.lPDay.Size = new System.Drawing.Size(44, 16);
            this.lPDay.TabIndex = 1;
            this.lPDay.Text = "Days";
            // 
            // nudAP
            // 
            this.nudAP.Location = new System.Drawing.Point(222, 223);
            this.nudAP.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudAP.Name = "nudAP";
            this.nudAP.Size = new System.Drawing.Size(38, 20);
            this.nudAP.TabIndex = 11;
            this.nudAP.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.nudAP.Visible = false;
            // 
            // nudAT
            // 
            this.nudAT.Location = new System.Drawing.Point(103, 223);
            this.nudAT.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudAT.Name = "nudAT";
            this.nudAT.Size = new System.Drawing.Size(38, 20);
            this.nudAT.TabIndex = 10;
            this.nudAT.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.nudAT.Visible = false;
            // 
            // gbStopAfter
            // 
            this.gbStopAfter.Controls.Add(this.tbSSec);
            this.gbStopAfter.Controls.Add(this.tbSMinutes);
            this.gbStopAfter.Controls.Add(this.tbSHours);
            this.gbStopAfter.Controls.Add(this.lSSeconds);
            this.gbStopAfter.Controls.Add(this.lSMinutes);
            this.gbStopAfter.Controls.Add(this.lSHour);
            this.gbStopAfter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.gbStopAfter.Location = new System.Drawing.Point(0, 116);
            this.gbStopAfter.Name = "gbStopAfter";
            this.gbStopAfter.Size = new System.Drawing.Size(346, 51);
            this.gbStopAfter.TabIndex = 8;
            this.gbStopAfter.TabStop = false;
            this.gbStopAfter.Text = "Mission length";
            // 
            // tbSSec
            // 
            this.tbSSec.BackColor = System.Drawing.Color.White;
            this.tbSSec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbSSec.Location = new System.Drawing.Point(304, 19);
            this.tbSSec.Name = "tbSSec";
            this.tbSSec.Size = new System.Drawing.Size(34, 22);
            this.tbSSec.TabIndex = 13;
            this.tbSSec.Text = "0";
            this.tbSSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbSMinutes
            // 
            this.tbSMinutes.BackColor = System.Drawing.Color.White;
            this.tbSMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbSMinutes.Location = new System.Drawing.Point(223, 19);
            this.tbSMinutes.Name = "tbSMinutes";
            this.tbSMinutes.Size = new System.Drawing.Size(34, 22);
            this.tbSMinutes.TabIndex = 11;
            this.tbSMinutes.Text = "0";
            this.tbSMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbSHours
            // 
            this.tbSHours.BackColor = System.Drawing.Color.White;
            this.tbSHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbSHours.Location = new System.Drawing.Point(135, 19);
            this.tbSHours.Name = "tbSHours";
            this.tbSHours.Size = new System.Drawing.Size(34, 22);
            this.tbSHours.TabIndex = 9;
            this.tbSHours.Text = "24";
            this.tbSHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lSSeconds
            // 
            this.lSSeconds.AutoSize = true;
            this.lSSeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lSSeconds.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lSSeconds.Location = new System.Drawing.Point(259, 22);
            this.lSSeconds.Name = "lSSeconds";
            this.lSSeconds.Size = new System.Drawing.Size(39, 16);
            this.lSSeconds.TabIndex = 14;
            this.lSSeconds.Text = "Sec.";
            // 
            // lSMinutes
            // 
            this.lSMinutes.AutoSize = true;
            this.lSMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lSMinutes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lSMinutes.Location = new System.Drawing.Point(175, 22);
            this.lSMinutes.Name = "lSMinutes";
            this.lSMinutes.Size = new System.Drawing.Size(36, 16);
            this.lSMinutes.TabIndex = 12;
            this.lSMinutes.Text = "Min.";
            // 
            // lSHour
            // 
            this.lSHour.AutoSize = true;
            this.lSHour.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lSHour.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lSHour.Location = new System.Drawing.Point(80, 22);
            this.lSHour.Name = "lSHour";
            this.lSHour.Size = new System.Drawing.Size(49, 16);
            this.lSHour.TabIndex = 10;
            this.lSHour.Text = "Hours";
            // 
            // cManualStart
            // 
            this.cManualStart.AutoSize = true;
            this.cManualStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            this.cManualStart.Location = new System.Drawing.Point(12, 196);
            this.cManualStart.Name = "cManualStart";
            this.cManualStart.Size = new System.Drawing.Size(119, 21);
            this.cManualStart.TabIndex = 12;
            this.cManualStart.Text = "Manual Start";
            this.cManualStart.UseVisualStyleBackColor = true;
            // 
            // lAT
            // 
            this.lAT.AutoSize = true;
            this.lAT.Location = new System.Drawing.Point(9, 225);
            this.lAT.Name = "lAT";
            this.lAT.Size = new System.Drawing.Size(88, 13);
            this.lAT.TabIndex = 13;
            this.lAT.Text = "Temperature avg";
            // 
            // lAP
            // 
            this.lAP.AutoSize = true;
            this.lAP.Location = new System.Drawing.Point(147, 225);
            this.lAP.Name = "lAP";
            this.lAP.Size = new System.Drawing.Size(69, 13);
            this.lAP.TabIndex = 14;
            this.lAP.Text = "Pressure avg";
            // 
            // Start
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(241)))));
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(350, 250);
            this.ControlBox = false;
            this.Controls.Add(this.lAP);
            this.Controls.Add(this.lAT);
            this.Controls.Add(this.cManualStart);
            this.Controls.Add(this.nudAP);
            this.Controls.Add(this.gbStopAfter);
            this.Controls.Add(this.nudAT);
            this.Controls.Add(this.gbStep);
            this.Controls.Add(this.gbStart);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(6, 169);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(350, 250);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 250);
            this.Name = "Start";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Start";
            this.Load += new System.EventHandler(this.Start_Load);
            this.gbStart.ResumeLayout(false);
            this.gbStart.PerformLayout();
            this.gbStep.ResumeLayout(false);
            this.gbStep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAT)).EndInit();
            this.gbStopAfter.ResumeLayout(false);
            this.gbStopAfter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.GroupBox gbStart;
        private System.Windows.Forms.Label lStart;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.GroupBox gbStep;
        private System.Windows.Forms.Label lStep;
        private System.Windows.Forms.Label lPSeconds;
        private System.Windows.Forms.TextBox tbPSec;
        private System.Windows.Forms.Label lPMinutes;
        private System.Windows.Forms.TextBox tbPMinutes;
        private System.Windows.Forms.Label lPHour;
        private System.Windows.Forms.TextBox tbPHours;
        private System.Windows.Forms.TextBox tbPDays;
        private System.Windows.Forms.Label lPDay;
        private System.Windows.Forms.GroupBox gbStopAfter;
        private System.Windows.Forms.TextBox tbSSec;
        private System.Windows.Forms.TextBox tbSMinutes;
        private System.Windows.Forms.TextBox tbSHours;
        private System.Windows.Forms.Label lSSeconds;
        private System.Windows.Forms.Label lSMinutes;
        private System.Windows.Forms.Label lSHour;
        public System.Windows.Forms.NumericUpDown nudAP;
        public System.Windows.Forms.NumericUpDown nudAT;
        private System.Windows.Forms.CheckBox cManualStart;
        private System.Windows.Forms.Label lAT;
        private System.Windows.Forms.Label lAP;
    }
}
