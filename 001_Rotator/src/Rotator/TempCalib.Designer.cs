namespace Rotator
{
    partial class TempCalib
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTemperatureParameters = new System.Windows.Forms.GroupBox();
            this.bTollerances = new System.Windows.Forms.Button();
            this.bRestoreDefault = new System.Windows.Forms.Button();
            this.tbSlope = new System.Windows.Forms.TextBox();
            this.lSlope = new System.Windows.Forms.Label();
            this.tbIntercept = new System.Windows.Forms.TextBox();
            this.lIntercept = new System.Windows.Forms.Label();
            this.tbTC9 = new System.Windows.Forms.TextBox();
            this.tbTC8 = new System.Windows.Forms.TextBox();
            this.tbTC7 = new System.Windows.Forms.TextBox();
            this.tbTC6 = new System.Windows.Forms.TextBox();
            this.tbTC5 = new System.Windows.Forms.TextBox();
            this.tbTC4 = new System.Windows.Forms.TextBox();
            this.tbTC3 = new System.Windows.Forms.TextBox();
            this.tbTC2 = new System.Windows.Forms.TextBox();
            this.tbTC1 = new System.Windows.Forms.TextBox();
            this.lCalibrated = new System.Windows.Forms.Label();
            this.tbTC0 = new System.Windows.Forms.TextBox();
            this.tbTM9 = new System.Windows.Forms.TextBox();
            this.tbTM8 = new System.Windows.Forms.TextBox();
            this.tbTM7 = new System.Windows.Forms.TextBox();
            this.tbTM6 = new System.Windows.Forms.TextBox();
            this.tbTM5 = new System.Windows.Forms.TextBox();
            this.tbTM4 = new System.Windows.Forms.TextBox();
            this.tbTM3 = new System.Windows.Forms.TextBox();
            this.tbTM2 = new System.Windows.Forms.TextBox();
            this.tbTM1 = new System.Windows.Forms.TextBox();
            this.lMeasured = new System.Windows.Forms.Label();
            this.tbTM0 = new System.Windows.Forms.TextBox();
            this.tbTRC10 = new System.Windows.Forms.TextBox();
            this.dtpT9 = new System.Windows.Forms.DateTimePicker();
            this.tbCC9 = new System.Windows.Forms.TextBox();
            this.tbTR9 = new System.Windows.Forms.TextBox();
            this.tbTRC9 = new System.Windows.Forms.TextBox();
            this.dtpT8 = new System.Windows.Forms.DateTimePicker();
            this.tbCC8 = new System.Windows.Forms.TextBox();
            this.tbTR8 = new System.Windows.Forms.TextBox();
            this.tbTRC8 = new System.Windows.Forms.TextBox();
            this.dtpT7 = new System.Windows.Forms.DateTimePicker();
            this.tbCC7 = new System.Windows.Forms.TextBox();
            this.tbTR7 = new System.Windows.Forms.TextBox();
            this.tbTRC7 = new System.Windows.Forms.TextBox();
            this.dtpT6 = new System.Windows.Forms.DateTimePicker();
            this.tbCC6 = new System.Windows.Forms.TextBox();
            this.tbTR6 = new System.Windows.Forms.TextBox();
            this.tbTRC6 = new System.Windows.Forms.TextBox();
            this.dtpT5 = new System.Windows.Forms.DateTimePicker();
            this.tbCC5 = new System.Windows.Forms.TextBox();
            this.tbTR5 = new System.Windows.Forms.TextBox();
            this.tbTRCM_m = new System.Windows.Forms.TextBox();
            this.lTRCM_m = new System.Windows.Forms.Label();
            this.tbTRC5 = new System.Windows.Forms.TextBox();
            this.tbTRC4 = new System.Windows.Forms.TextBox();
            this.tbTRC3 = new System.Windows.Forms.TextBox();
            this.tbTRC2 = new System.Windows.Forms.TextBox();
            this.lTDifference = new System.Windows.Forms.Label();
            this.lTWhen = new System.Windows.Forms.Label();
            this.tbTRC1 = new System.Windows.Forms.TextBox();
            this.dtpT4 = new System.Windows.Forms.DateTimePicker();
            this.dtpT3 = new System.Windows.Forms.DateTimePicker();
            this.dtpT2 = new System.Windows.Forms.DateTimePicker();
            this.dtpT1 = new System.Windows.Forms.DateTimePicker();
            this.dtpT0 = new System.Windows.Forms.DateTimePicker();
            this.bCCalibrate = new System.Windows.Forms.Button();
            this.tbCC4 = new System.Windows.Forms.TextBox();
            this.tbTR4 = new System.Windows.Forms.TextBox();
            this.tbCC3 = new System.Windows.Forms.TextBox();
            this.tbTR3 = new System.Windows.Forms.TextBox();
            this.tbCC2 = new System.Windows.Forms.TextBox();
            this.tbTR2 = new System.Windows.Forms.TextBox();
            this.tbCC1 = new System.Windows.Forms.TextBox();
            this.tbTR1 = new System.Windows.Forms.TextBox();
            this.lTCount = new System.Windows.Forms.Label();
            this.tbCC0 = new System.Windows.Forms.TextBox();
            this.lReference = new System.Windows.Forms.Label();
            this.tbTR0 = new System.Windows.Forms.TextBox();
            this.bCDevice = new System.Windows.Forms.Button();
            this.bCFile = new System.Windows.Forms.Button();
            this.lblCalibrationDataFrom = new System.Windows.Forms.Label();
            this.bWriteCalibration = new System.Windows.Forms.Button();
            this.tbSerial = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.bWriteSerial = new System.Windows.Forms.Button();
            this.gbTemperatureParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTemperatureParameters
            // 
            this.gbTemperatureParameters.Controls.Add(this.bWriteSerial);
            this.gbTemperatureParameters.Controls.Add(this.tbSerial);
            this.gbTemperatureParameters.Controls.Add(this.bTollerances);
            this.gbTemperatureParameters.Controls.Add(this.bRestoreDefault);
            this.gbTemperatureParameters.Controls.Add(this.tbSlope);
            this.gbTemperatureParameters.Controls.Add(this.lblSerial);
            this.gbTemperatureParameters.Controls.Add(this.lSlope);
            this.gbTemperatureParameters.Controls.Add(this.tbIntercept);
            this.gbTemperatureParameters.Controls.Add(this.lIntercept);
            this.gbTemperatureParameters.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbTemperatureParameters.Location = new System.Drawing.Point(0, 0);
            this.gbTemperatureParameters.Name = "gbTemperatureParameters";
            this.gbTemperatureParameters.Size = new System.Drawing.Size(173, 551);
            this.gbTemperatureParameters.TabIndex = 2;
            this.gbTemperatureParameters.TabStop = false;
            this.gbTemperatureParameters.Text = "Parameters";
            // 
            // bTollerances
            // 
            this.bTollerances.Location = new System.Drawing.Point(5, 75);
            this.bTollerances.Name = "bTollerances";
            this.bTollerances.Size = new System.Drawing.Size(162, 23);
            this.bTollerances.TabIndex = 57;
            this.bTollerances.Text = "Tollerances >>";
            this.bTollerances.UseVisualStyleBackColor = true;
            // 
            // bRestoreDefault
            // 
            this.bRestoreDefault.Location = new System.Drawing.Point(5, 103);
            this.bRestoreDefault.Name = "bRestoreDefault";
            this.bRestoreDefault.Size = new System.Drawing.Size(162, 23);
            this.bRestoreDefault.TabIndex = 22;
            this.bRestoreDefault.Text = "Default";
            this.bRestoreDefault.UseVisualStyleBackColor = true;
            this.bRestoreDefault.Click += new System.EventHandler(this.bRestoreDefault_Click);
            // 
            // tbSlope
            // 
            this.tbSlope.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSlope.Location = new System.Drawing.Point(86, 49);
            this.tbSlope.Name = "tbSlope";
            this.tbSlope.Size = new System.Drawing.Size(81, 20);
            this.tbSlope.TabIndex = 12;
            // 
            // lSlope
            // 
            this.lSlope.AutoSize = true;
            this.lSlope.Location = new System.Drawing.Point(6, 52);
            this.lSlope.Name = "lSlope";
            this.lSlope.Size = new System.Drawing.Size(34, 13);
            this.lSlope.TabIndex = 11;
            this.lSlope.Text = "Slope";
            // 
            // tbIntercept
            // 
            this.tbIntercept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIntercept.Location = new System.Drawing.Point(86, 21);
            this.tbIntercept.Name = "tbIntercept";
            this.tbIntercept.Size = new System.Drawing.Size(81, 20);
            this.tbIntercept.TabIndex = 10;
            // 
            // lIntercept
            // 
            this.lIntercept.AutoSize = true;
            this.lIntercept.Location = new System.Drawing.Point(6, 24);
            this.lIntercept.Name = "lIntercept";
            this.lIntercept.Size = new System.Drawing.Size(49, 13);
            this.lIntercept.TabIndex = 9;
            this.lIntercept.Text = "Intercept";
            // 
            // tbTC9
            // 
            this.tbTC9.Location = new System.Drawing.Point(628, 279);
            this.tbTC9.Name = "tbTC9";
            this.tbTC9.Size = new System.Drawing.Size(100, 20);
            this.tbTC9.TabIndex = 162;
            // 
            // tbTC8
            // 
            this.tbTC8.Location = new System.Drawing.Point(628, 251);
            this.tbTC8.Name = "tbTC8";
            this.tbTC8.Size = new System.Drawing.Size(100, 20);
            this.tbTC8.TabIndex = 161;
            // 
            // tbTC7
            // 
            this.tbTC7.Location = new System.Drawing.Point(628, 223);
            this.tbTC7.Name = "tbTC7";
            this.tbTC7.Size = new System.Drawing.Size(100, 20);
            this.tbTC7.TabIndex = 160;
            // 
            // tbTC6
            // 
            this.tbTC6.Location = new System.Drawing.Point(628, 195);
            this.tbTC6.Name = "tbTC6";
            this.tbTC6.Size = new System.Drawing.Size(100, 20);
            this.tbTC6.TabIndex = 159;
            // 
            // tbTC5
            // 
            this.tbTC5.Location = new System.Drawing.Point(628, 167);
            this.tbTC5.Name = "tbTC5";
            this.tbTC5.Size = new System.Drawing.Size(100, 20);
            this.tbTC5.TabIndex = 158;
            // 
            // tbTC4
            // 
            this.tbTC4.Location = new System.Drawing.Point(628, 139);
            this.tbTC4.Name = "tbTC4";
            this.tbTC4.Size = new System.Drawing.Size(100, 20);
            this.tbTC4.TabIndex = 157;
            // 
            // tbTC3
            // 
            this.tbTC3.Location = new System.Drawing.Point(628, 111);
            this.tbTC3.Name = "tbTC3";
            this.tbTC3.Size = new System.Drawing.Size(100, 20);
            this.tbTC3.TabIndex = 156;
            // 
            // tbTC2
            // 
            this.tbTC2.Location = new System.Drawing.Point(628, 83);
            this.tbTC2.Name = "tbTC2";
            this.tbTC2.Size = new System.Drawing.Size(100, 20);
            this.tbTC2.TabIndex = 155;
            // 
            // tbTC1
            // 
            this.tbTC1.Location = new System.Drawing.Point(628, 55);
            this.tbTC1.Name = "tbTC1";
            this.tbTC1.Size = new System.Drawing.Size(100, 20);
            this.tbTC1.TabIndex = 154;
            // 
            // lCalibrated
            // 
            this.lCalibrated.AutoSize = true;
            this.lCalibrated.Location = new System.Drawing.Point(647, 8);
            this.lCalibrated.Name = "lCalibrated";
            this.lCalibrated.Size = new System.Drawing.Size(54, 13);
            this.lCalibrated.TabIndex = 153;
            this.lCalibrated.Text = "Calibrated";
            // 
            // tbTC0
            // 
            this.tbTC0.Location = new System.Drawing.Point(628, 27);
            this.tbTC0.Name = "tbTC0";
            this.tbTC0.Size = new System.Drawing.Size(100, 20);
            this.tbTC0.TabIndex = 152;
            // 
            // tbTM9
            // 
            this.tbTM9.Location = new System.Drawing.Point(522, 279);
            this.tbTM9.Name = "tbTM9";
            this.tbTM9.Size = new System.Drawing.Size(100, 20);
            this.tbTM9.TabIndex = 151;
            // 
            // tbTM8
            // 
            this.tbTM8.Location = new System.Drawing.Point(522, 251);
            this.tbTM8.Name = "tbTM8";
            this.tbTM8.Size = new System.Drawing.Size(100, 20);
            this.tbTM8.TabIndex = 150;
            // 
            // tbTM7
            // 
            this.tbTM7.Location = new System.Drawing.Point(522, 223);
            this.tbTM7.Name = "tbTM7";
            this.tbTM7.Size = new System.Drawing.Size(100, 20);
            this.tbTM7.TabIndex = 149;
            // 
            // tbTM6
            // 
            this.tbTM6.Location = new System.Drawing.Point(522, 195);
            this.tbTM6.Name = "tbTM6";
            this.tbTM6.Size = new System.Drawing.Size(100, 20);
            this.tbTM6.TabIndex = 148;
            // 
            // tbTM5
            // 
            this.tbTM5.Location = new System.Drawing.Point(522, 167);
            this.tbTM5.Name = "tbTM5";
            this.tbTM5.Size = new System.Drawing.Size(100, 20);
            this.tbTM5.TabIndex = 147;
            // 
            // tbTM4
            // 
            this.tbTM4.Location = new System.Drawing.Point(522, 139);
            this.tbTM4.Name = "tbTM4";
            this.tbTM4.Size = new System.Drawing.Size(100, 20);
            this.tbTM4.TabIndex = 146;
            // 
            // tbTM3
            // 
            this.tbTM3.Location = new System.Drawing.Point(522, 111);
            this.tbTM3.Name = "tbTM3";
            this.tbTM3.Size = new System.Drawing.Size(100, 20);
            this.tbTM3.TabIndex = 145;
            // 
            // tbTM2
            // 
            this.tbTM2.Location = new System.Drawing.Point(522, 83);
            this.tbTM2.Name = "tbTM2";
            this.tbTM2.Size = new System.Drawing.Size(100, 20);
            this.tbTM2.TabIndex = 144;
            // 
            // tbTM1
            // 
            this.tbTM1.Location = new System.Drawing.Point(522, 55);
            this.tbTM1.Name = "tbTM1";
            this.tbTM1.Size = new System.Drawing.Size(100, 20);
            this.tbTM1.TabIndex = 143;
            // 
            // lMeasured
            // 
            this.lMeasured.AutoSize = true;
            this.lMeasured.Location = new System.Drawing.Point(541, 8);
            this.lMeasured.Name = "lMeasured";
            this.lMeasured.Size = new System.Drawing.Size(54, 13);
            this.lMeasured.TabIndex = 142;
            this.lMeasured.Text = "Measured";
            // 
            // tbTM0
            // 
            this.tbTM0.Location = new System.Drawing.Point(522, 27);
            this.tbTM0.Name = "tbTM0";
            this.tbTM0.Size = new System.Drawing.Size(100, 20);
            this.tbTM0.TabIndex = 141;
            // 
            // tbTRC10
            // 
            this.tbTRC10.Location = new System.Drawing.Point(734, 279);
            this.tbTRC10.Name = "tbTRC10";
            this.tbTRC10.ReadOnly = true;
            this.tbTRC10.Size = new System.Drawing.Size(100, 20);
            this.tbTRC10.TabIndex = 140;
            // 
            // dtpT9
            // 
            this.dtpT9.Enabled = false;
            this.dtpT9.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT9.Location = new System.Drawing.Point(179, 280);
            this.dtpT9.Name = "dtpT9";
            this.dtpT9.Size = new System.Drawing.Size(124, 20);
            this.dtpT9.TabIndex = 139;
            // 
            // tbCC9
            // 
            this.tbCC9.Location = new System.Drawing.Point(416, 280);
            this.tbCC9.Name = "tbCC9";
            this.tbCC9.Size = new System.Drawing.Size(100, 20);
            this.tbCC9.TabIndex = 138;
            // 
            // tbTR9
            // 
            this.tbTR9.Location = new System.Drawing.Point(310, 280);
            this.tbTR9.Name = "tbTR9";
            this.tbTR9.Size = new System.Drawing.Size(100, 20);
            this.tbTR9.TabIndex = 137;
            // 
            // tbTRC9
            // 
            this.tbTRC9.Location = new System.Drawing.Point(734, 251);
            this.tbTRC9.Name = "tbTRC9";
            this.tbTRC9.ReadOnly = true;
            this.tbTRC9.Size = new System.Drawing.Size(100, 20);
            this.tbTRC9.TabIndex = 136;
            // 
            // dtpT8
            // 
            this.dtpT8.Enabled = false;
            this.dtpT8.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT8.Location = new System.Drawing.Point(179, 252);
            this.dtpT8.Name = "dtpT8";
            this.dtpT8.Size = new System.Drawing.Size(124, 20);
            this.dtpT8.TabIndex = 135;
            // 
            // tbCC8
            // 
            this.tbCC8.Location = new System.Drawing.Point(416, 252);
            this.tbCC8.Name = "tbCC8";
            this.tbCC8.Size = new System.Drawing.Size(100, 20);
            this.tbCC8.TabIndex = 134;
            // 
            // tbTR8
            // 
            this.tbTR8.Location = new System.Drawing.Point(310, 252);
            this.tbTR8.Name = "tbTR8";
            this.tbTR8.Size = new System.Drawing.Size(100, 20);
            this.tbTR8.TabIndex = 133;
            // 
            // tbTRC8
            // 
            this.tbTRC8.Location = new System.Drawing.Point(734, 223);
            this.tbTRC8.Name = "tbTRC8";
            this.tbTRC8.ReadOnly = true;
            this.tbTRC8.Size = new System.Drawing.Size(100, 20);
            this.tbTRC8.TabIndex = 132;
            // 
            // dtpT7
            // 
            this.dtpT7.Enabled = false;
            this.dtpT7.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT7.Location = new System.Drawing.Point(179, 224);
            this.dtpT7.Name = "dtpT7";
            this.dtpT7.Size = new System.Drawing.Size(124, 20);
            this.dtpT7.TabIndex = 131;
            // 
            // tbCC7
            // 
            this.tbCC7.Location = new System.Drawing.Point(416, 224);
            this.tbCC7.Name = "tbCC7";
            this.tbCC7.Size = new System.Drawing.Size(100, 20);
            this.tbCC7.TabIndex = 130;
            // 
            // tbTR7
            // 
            this.tbTR7.Location = new System.Drawing.Point(310, 224);
            this.tbTR7.Name = "tbTR7";
            this.tbTR7.Size = new System.Drawing.Size(100, 20);
            this.tbTR7.TabIndex = 129;
            // 
            // tbTRC7
            // 
            this.tbTRC7.Location = new System.Drawing.Point(734, 195);
            this.tbTRC7.Name = "tbTRC7";
            this.tbTRC7.ReadOnly = true;
            this.tbTRC7.Size = new System.Drawing.Size(100, 20);
            this.tbTRC7.TabIndex = 128;
            // 
            // dtpT6
            // 
            this.dtpT6.Enabled = false;
            this.dtpT6.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT6.Location = new System.Drawing.Point(179, 196);
            this.dtpT6.Name = "dtpT6";
            this.dtpT6.Size = new System.Drawing.Size(124, 20);
            this.dtpT6.TabIndex = 127;
            // 
            // tbCC6
            // 
            this.tbCC6.Location = new System.Drawing.Point(416, 196);
            this.tbCC6.Name = "tbCC6";
            this.tbCC6.Size = new System.Drawing.Size(100, 20);
            this.tbCC6.TabIndex = 126;
            // 
            // tbTR6
            // 
            this.tbTR6.Location = new System.Drawing.Point(310, 196);
            this.tbTR6.Name = "tbTR6";
            this.tbTR6.Size = new System.Drawing.Size(100, 20);
            this.tbTR6.TabIndex = 125;
            // 
            // tbTRC6
            // 
            this.tbTRC6.Location = new System.Drawing.Point(734, 167);
            this.tbTRC6.Name = "tbTRC6";
            this.tbTRC6.ReadOnly = true;
            this.tbTRC6.Size = new System.Drawing.Size(100, 20);
            this.tbTRC6.TabIndex = 124;
            // 
            // dtpT5
            // 
            this.dtpT5.Enabled = false;
            this.dtpT5.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT5.Location = new System.Drawing.Point(179, 168);
            this.dtpT5.Name = "dtpT5";
            this.dtpT5.Size = new System.Drawing.Size(124, 20);
            this.dtpT5.TabIndex = 123;
            // 
            // tbCC5
            // 
            this.tbCC5.Location = new System.Drawing.Point(416, 168);
            this.tbCC5.Name = "tbCC5";
            this.tbCC5.Size = new System.Drawing.Size(100, 20);
            this.tbCC5.TabIndex = 122;
            // 
            // tbTR5
            // 
            this.tbTR5.Location = new System.Drawing.Point(310, 168);
            this.tbTR5.Name = "tbTR5";
            this.tbTR5.Size = new System.Drawing.Size(100, 20);
            this.tbTR5.TabIndex = 121;
            // 
            // tbTRCM_m
            // 
            this.tbTRCM_m.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbTRCM_m.Location = new System.Drawing.Point(734, 307);
            this.tbTRCM_m.Name = "tbTRCM_m";
            this.tbTRCM_m.ReadOnly = true;
            this.tbTRCM_m.Size = new System.Drawing.Size(100, 20);
            this.tbTRCM_m.TabIndex = 120;
            // 
            // lTRCM_m
            // 
            this.lTRCM_m.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lTRCM_m.AutoSize = true;
            this.lTRCM_m.Location = new System.Drawing.Point(658, 313);
            this.lTRCM_m.Name = "lTRCM_m";
            this.lTRCM_m.Size = new System.Drawing.Size(53, 13);
            this.lTRCM_m.TabIndex = 119;
            this.lTRCM_m.Text = "Max - Min";
            // 
            // tbTRC5
            // 
            this.tbTRC5.Location = new System.Drawing.Point(734, 139);
            this.tbTRC5.Name = "tbTRC5";
            this.tbTRC5.ReadOnly = true;
            this.tbTRC5.Size = new System.Drawing.Size(100, 20);
            this.tbTRC5.TabIndex = 118;
            // 
            // tbTRC4
            // 
            this.tbTRC4.Location = new System.Drawing.Point(734, 111);
            this.tbTRC4.Name = "tbTRC4";
            this.tbTRC4.ReadOnly = true;
            this.tbTRC4.Size = new System.Drawing.Size(100, 20);
            this.tbTRC4.TabIndex = 117;
            // 
            // tbTRC3
            // 
            this.tbTRC3.Location = new System.Drawing.Point(734, 83);
            this.tbTRC3.Name = "tbTRC3";
            this.tbTRC3.ReadOnly = true;
            this.tbTRC3.Size = new System.Drawing.Size(100, 20);
            this.tbTRC3.TabIndex = 116;
            // 
            // tbTRC2
            // 
            this.tbTRC2.Location = new System.Drawing.Point(734, 55);
            this.tbTRC2.Name = "tbTRC2";
            this.tbTRC2.ReadOnly = true;
            this.tbTRC2.Size = new System.Drawing.Size(100, 20);
            this.tbTRC2.TabIndex = 115;
            // 
            // lTDifference
            // 
            this.lTDifference.AutoSize = true;
            this.lTDifference.Location = new System.Drawing.Point(740, 9);
            this.lTDifference.Name = "lTDifference";
            this.lTDifference.Size = new System.Drawing.Size(83, 13);
            this.lTDifference.TabIndex = 114;
            this.lTDifference.Text = "Difference (C-R)";
            // 
            // lTWhen
            // 
            this.lTWhen.AutoSize = true;
            this.lTWhen.Location = new System.Drawing.Point(223, 8);
            this.lTWhen.Name = "lTWhen";
            this.lTWhen.Size = new System.Drawing.Size(36, 13);
            this.lTWhen.TabIndex = 113;
            this.lTWhen.Text = "When";
            // 
            // tbTRC1
            // 
            this.tbTRC1.Location = new System.Drawing.Point(734, 27);
            this.tbTRC1.Name = "tbTRC1";
            this.tbTRC1.ReadOnly = true;
            this.tbTRC1.Size = new System.Drawing.Size(100, 20);
            this.tbTRC1.TabIndex = 112;
            // 
            // dtpT4
            // 
            this.dtpT4.Enabled = false;
            this.dtpT4.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT4.Location = new System.Drawing.Point(179, 140);
            this.dtpT4.Name = "dtpT4";
            this.dtpT4.Size = new System.Drawing.Size(124, 20);
            this.dtpT4.TabIndex = 111;
            // 
            // dtpT3
            // 
            this.dtpT3.Enabled = false;
            this.dtpT3.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT3.Location = new System.Drawing.Point(179, 112);
            this.dtpT3.Name = "dtpT3";
            this.dtpT3.Size = new System.Drawing.Size(124, 20);
            this.dtpT3.TabIndex = 110;
            // 
            // dtpT2
            // 
            this.dtpT2.Enabled = false;
            this.dtpT2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT2.Location = new System.Drawing.Point(178, 84);
            this.dtpT2.Name = "dtpT2";
            this.dtpT2.Size = new System.Drawing.Size(125, 20);
            this.dtpT2.TabIndex = 109;
            // 
            // dtpT1
            // 
            this.dtpT1.Enabled = false;
            this.dtpT1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT1.Location = new System.Drawing.Point(178, 56);
            this.dtpT1.Name = "dtpT1";
            this.dtpT1.Size = new System.Drawing.Size(125, 20);
            this.dtpT1.TabIndex = 108;
            // 
            // dtpT0
            // 
            this.dtpT0.Enabled = false;
            this.dtpT0.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpT0.Location = new System.Drawing.Point(179, 28);
            this.dtpT0.Name = "dtpT0";
            this.dtpT0.Size = new System.Drawing.Size(124, 20);
            this.dtpT0.TabIndex = 107;
            // 
            // bCCalibrate
            // 
            this.bCCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCCalibrate.Location = new System.Drawing.Point(674, 374);
            this.bCCalibrate.Name = "bCCalibrate";
            this.bCCalibrate.Size = new System.Drawing.Size(160, 23);
            this.bCCalibrate.TabIndex = 104;
            this.bCCalibrate.Text = "Calibrate";
            this.bCCalibrate.UseVisualStyleBackColor = true;
            this.bCCalibrate.Click += new System.EventHandler(this.bCCalibrate_Click);
            // 
            // tbCC4
            // 
            this.tbCC4.Location = new System.Drawing.Point(416, 140);
            this.tbCC4.Name = "tbCC4";
            this.tbCC4.Size = new System.Drawing.Size(100, 20);
            this.tbCC4.TabIndex = 102;
            // 
            // tbTR4
            // 
            this.tbTR4.Location = new System.Drawing.Point(310, 140);
            this.tbTR4.Name = "tbTR4";
            this.tbTR4.Size = new System.Drawing.Size(100, 20);
            this.tbTR4.TabIndex = 101;
            this.tbTR4.Text = "140";
            // 
            // tbCC3
            // 
            this.tbCC3.Location = new System.Drawing.Point(416, 112);
            this.tbCC3.Name = "tbCC3";
            this.tbCC3.Size = new System.Drawing.Size(100, 20);
            this.tbCC3.TabIndex = 100;
            // 
            // tbTR3
            // 
            this.tbTR3.Location = new System.Drawing.Point(310, 112);
            this.tbTR3.Name = "tbTR3";
            this.tbTR3.Size = new System.Drawing.Size(100, 20);
            this.tbTR3.TabIndex = 99;
            this.tbTR3.Text = "120";
            // 
            // tbCC2
            // 
            this.tbCC2.Location = new System.Drawing.Point(416, 84);
            this.tbCC2.Name = "tbCC2";
            this.tbCC2.Size = new System.Drawing.Size(100, 20);
            this.tbCC2.TabIndex = 98;
            // 
            // tbTR2
            // 
            this.tbTR2.Location = new System.Drawing.Point(310, 84);
            this.tbTR2.Name = "tbTR2";
            this.tbTR2.Size = new System.Drawing.Size(100, 20);
            this.tbTR2.TabIndex = 97;
            this.tbTR2.Text = "80";
            // 
            // tbCC1
            // 
            this.tbCC1.Location = new System.Drawing.Point(416, 56);
            this.tbCC1.Name = "tbCC1";
            this.tbCC1.Size = new System.Drawing.Size(100, 20);
            this.tbCC1.TabIndex = 96;
            // 
            // tbTR1
            // 
            this.tbTR1.Location = new System.Drawing.Point(310, 56);
            this.tbTR1.Name = "tbTR1";
            this.tbTR1.Size = new System.Drawing.Size(100, 20);
            this.tbTR1.TabIndex = 95;
            this.tbTR1.Text = "40";
            // 
            // lTCount
            // 
            this.lTCount.AutoSize = true;
            this.lTCount.Location = new System.Drawing.Point(450, 9);
            this.lTCount.Name = "lTCount";
            this.lTCount.Size = new System.Drawing.Size(35, 13);
            this.lTCount.TabIndex = 94;
            this.lTCount.Text = "Count";
            // 
            // tbCC0
            // 
            this.tbCC0.Location = new System.Drawing.Point(416, 28);
            this.tbCC0.Name = "tbCC0";
            this.tbCC0.Size = new System.Drawing.Size(100, 20);
            this.tbCC0.TabIndex = 93;
            // 
            // lReference
            // 
            this.lReference.AutoSize = true;
            this.lReference.Location = new System.Drawing.Point(332, 8);
            this.lReference.Name = "lReference";
            this.lReference.Size = new System.Drawing.Size(57, 13);
            this.lReference.TabIndex = 92;
            this.lReference.Text = "Reference";
            // 
            // tbTR0
            // 
            this.tbTR0.Location = new System.Drawing.Point(310, 28);
            this.tbTR0.Name = "tbTR0";
            this.tbTR0.Size = new System.Drawing.Size(100, 20);
            this.tbTR0.TabIndex = 91;
            this.tbTR0.Text = "20";
            // 
            // bCDevice
            // 
            this.bCDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCDevice.Location = new System.Drawing.Point(296, 374);
            this.bCDevice.Name = "bCDevice";
            this.bCDevice.Size = new System.Drawing.Size(160, 23);
            this.bCDevice.TabIndex = 165;
            this.bCDevice.Text = "Device";
            this.bCDevice.UseVisualStyleBackColor = true;
            this.bCDevice.Click += new System.EventHandler(this.bCDevice_Click);
            // 
            // bCFile
            // 
            this.bCFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCFile.Location = new System.Drawing.Point(462, 374);
            this.bCFile.Name = "bCFile";
            this.bCFile.Size = new System.Drawing.Size(160, 23);
            this.bCFile.TabIndex = 164;
            this.bCFile.Text = "File";
            this.bCFile.UseVisualStyleBackColor = true;
            this.bCFile.Click += new System.EventHandler(this.bCFile_Click);
            // 
            // lblCalibrationDataFrom
            // 
            this.lblCalibrationDataFrom.AutoSize = true;
            this.lblCalibrationDataFrom.Location = new System.Drawing.Point(179, 379);
            this.lblCalibrationDataFrom.Name = "lblCalibrationDataFrom";
            this.lblCalibrationDataFrom.Size = new System.Drawing.Size(111, 13);
            this.lblCalibrationDataFrom.TabIndex = 113;
            this.lblCalibrationDataFrom.Text = "Calibration Data From:";
            // 
            // bWriteCalibration
            // 
            this.bWriteCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bWriteCalibration.Location = new System.Drawing.Point(672, 516);
            this.bWriteCalibration.Name = "bWriteCalibration";
            this.bWriteCalibration.Size = new System.Drawing.Size(160, 23);
            this.bWriteCalibration.TabIndex = 164;
            this.bWriteCalibration.Text = "Write Calibration";
            this.bWriteCalibration.UseVisualStyleBackColor = true;
            this.bWriteCalibration.Click += new System.EventHandler(this.bWriteCalibration_Click);
            // 
            // tbSerial
            // 
            this.tbSerial.Location = new System.Drawing.Point(5, 191);
            this.tbSerial.Name = "tbSerial";
            this.tbSerial.Size = new System.Drawing.Size(162, 20);
            this.tbSerial.TabIndex = 58;
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(6, 175);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(36, 13);
            this.lblSerial.TabIndex = 11;
            this.lblSerial.Text = "Serial:";
            // 
            // bWriteSerial
            // 
            this.bWriteSerial.Location = new System.Drawing.Point(5, 217);
            this.bWriteSerial.Name = "bWriteSerial";
            this.bWriteSerial.Size = new System.Drawing.Size(162, 23);
            this.bWriteSerial.TabIndex = 59;
            this.bWriteSerial.Text = "Write Serial Number";
            this.bWriteSerial.UseVisualStyleBackColor = true;
            this.bWriteSerial.Click += new System.EventHandler(this.bWriteSerial_Click);
            // 
            // TempCalib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 551);
            this.Controls.Add(this.bCDevice);
            this.Controls.Add(this.bWriteCalibration);
            this.Controls.Add(this.bCFile);
            this.Controls.Add(this.tbTC9);
            this.Controls.Add(this.tbTC8);
            this.Controls.Add(this.tbTC7);
            this.Controls.Add(this.tbTC6);
            this.Controls.Add(this.tbTC5);
            this.Controls.Add(this.tbTC4);
            this.Controls.Add(this.tbTC3);
            this.Controls.Add(this.tbTC2);
            this.Controls.Add(this.tbTC1);
            this.Controls.Add(this.lCalibrated);
            this.Controls.Add(this.tbTC0);
            this.Controls.Add(this.tbTM9);
            this.Controls.Add(this.tbTM8);
            this.Controls.Add(this.tbTM7);
            this.Controls.Add(this.tbTM6);
            this.Controls.Add(this.tbTM5);
            this.Controls.Add(this.tbTM4);
            this.Controls.Add(this.tbTM3);
            this.Controls.Add(this.tbTM2);
            this.Controls.Add(this.tbTM1);
            this.Controls.Add(this.lMeasured);
            this.Controls.Add(this.tbTM0);
            this.Controls.Add(this.tbTRC10);
            this.Controls.Add(this.dtpT9);
            this.Controls.Add(this.tbCC9);
            this.Controls.Add(this.tbTR9);
            this.Controls.Add(this.tbTRC9);
            this.Controls.Add(this.dtpT8);
            this.Controls.Add(this.tbCC8);
            this.Controls.Add(this.tbTR8);
            this.Controls.Add(this.tbTRC8);
            this.Controls.Add(this.dtpT7);
            this.Controls.Add(this.tbCC7);
            this.Controls.Add(this.tbTR7);
            this.Controls.Add(this.tbTRC7);
            this.Controls.Add(this.dtpT6);
            this.Controls.Add(this.tbCC6);
            this.Controls.Add(this.tbTR6);
            this.Controls.Add(this.tbTRC6);
            this.Controls.Add(this.dtpT5);
            this.Controls.Add(this.tbCC5);
            this.Controls.Add(this.tbTR5);
            this.Controls.Add(this.tbTRCM_m);
            this.Controls.Add(this.lTRCM_m);
            this.Controls.Add(this.tbTRC5);
            this.Controls.Add(this.tbTRC4);
            this.Controls.Add(this.tbTRC3);
            this.Controls.Add(this.tbTRC2);
            this.Controls.Add(this.lTDifference);
            this.Controls.Add(this.lblCalibrationDataFrom);
            this.Controls.Add(this.lTWhen);
            this.Controls.Add(this.tbTRC1);
            this.Controls.Add(this.dtpT4);
            this.Controls.Add(this.dtpT3);
            this.Controls.Add(this.dtpT2);
            this.Controls.Add(this.dtpT1);
            this.Controls.Add(this.dtpT0);
            this.Controls.Add(this.bCCalibrate);
            this.Controls.Add(this.tbCC4);
            this.Controls.Add(this.tbTR4);
            this.Controls.Add(this.tbCC3);
            this.Controls.Add(this.tbTR3);
            this.Controls.Add(this.tbCC2);
            this.Controls.Add(this.tbTR2);
            this.Controls.Add(this.tbCC1);
            this.Controls.Add(this.tbTR1);
            this.Controls.Add(this.lTCount);
            this.Controls.Add(this.tbCC0);
            this.Controls.Add(this.lReference);
            this.Controls.Add(this.tbTR0);
            this.Controls.Add(this.gbTemperatureParameters);
            this.Name = "TempCalib";
            this.Text = "TempCalib";
            this.gbTemperatureParameters.ResumeLayout(false);
            this.gbTemperatureParameters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbTemperatureParameters;
        private System.Windows.Forms.Button bTollerances;
        private System.Windows.Forms.Button bRestoreDefault;
        private System.Windows.Forms.TextBox tbSlope;
        private System.Windows.Forms.Label lSlope;
        private System.Windows.Forms.TextBox tbIntercept;
        private System.Windows.Forms.Label lIntercept;
        private System.Windows.Forms.TextBox tbTC9;
        private System.Windows.Forms.TextBox tbTC8;
        private System.Windows.Forms.TextBox tbTC7;
        private System.Windows.Forms.TextBox tbTC6;
        private System.Windows.Forms.TextBox tbTC5;
        private System.Windows.Forms.TextBox tbTC4;
        private System.Windows.Forms.TextBox tbTC3;
        private System.Windows.Forms.TextBox tbTC2;
        private System.Windows.Forms.TextBox tbTC1;
        private System.Windows.Forms.Label lCalibrated;
        private System.Windows.Forms.TextBox tbTC0;
        private System.Windows.Forms.TextBox tbTM9;
        private System.Windows.Forms.TextBox tbTM8;
        private System.Windows.Forms.TextBox tbTM7;
        private System.Windows.Forms.TextBox tbTM6;
        private System.Windows.Forms.TextBox tbTM5;
        private System.Windows.Forms.TextBox tbTM4;
        private System.Windows.Forms.TextBox tbTM3;
        private System.Windows.Forms.TextBox tbTM2;
        private System.Windows.Forms.TextBox tbTM1;
        private System.Windows.Forms.Label lMeasured;
        private System.Windows.Forms.TextBox tbTM0;
        private System.Windows.Forms.TextBox tbTRC10;
        private System.Windows.Forms.DateTimePicker dtpT9;
        private System.Windows.Forms.TextBox tbCC9;
        private System.Windows.Forms.TextBox tbTR9;
        private System.Windows.Forms.TextBox tbTRC9;
        private System.Windows.Forms.DateTimePicker dtpT8;
        private System.Windows.Forms.TextBox tbCC8;
        private System.Windows.Forms.TextBox tbTR8;
        private System.Windows.Forms.TextBox tbTRC8;
        private System.Windows.Forms.DateTimePicker dtpT7;
        private System.Windows.Forms.TextBox tbCC7;
        private System.Windows.Forms.TextBox tbTR7;
        private System.Windows.Forms.TextBox tbTRC7;
        private System.Windows.Forms.DateTimePicker dtpT6;
        private System.Windows.Forms.TextBox tbCC6;
        private System.Windows.Forms.TextBox tbTR6;
        private System.Windows.Forms.TextBox tbTRC6;
        private System.Windows.Forms.DateTimePicker dtpT5;
        private System.Windows.Forms.TextBox tbCC5;
        private System.Windows.Forms.TextBox tbTR5;
        private System.Windows.Forms.TextBox tbTRCM_m;
        private System.Windows.Forms.Label lTRCM_m;
        private System.Windows.Forms.TextBox tbTRC5;
        private System.Windows.Forms.TextBox tbTRC4;
        private System.Windows.Forms.TextBox tbTRC3;
        private System.Windows.Forms.TextBox tbTRC2;
        private System.Windows.Forms.Label lTDifference;
        private System.Windows.Forms.Label lTWhen;
        private System.Windows.Forms.TextBox tbTRC1;
        private System.Windows.Forms.DateTimePicker dtpT4;
        private System.Windows.Forms.DateTimePicker dtpT3;
        private System.Windows.Forms.DateTimePicker dtpT2;
        private System.Windows.Forms.DateTimePicker dtpT1;
        private System.Windows.Forms.DateTimePicker dtpT0;
        private System.Windows.Forms.Button bCCalibrate;
        private System.Windows.Forms.TextBox tbCC4;
        private System.Windows.Forms.TextBox tbTR4;
        private System.Windows.Forms.TextBox tbCC3;
        private System.Windows.Forms.TextBox tbTR3;
        private System.Windows.Forms.TextBox tbCC2;
        private System.Windows.Forms.TextBox tbTR2;
        private System.Windows.Forms.TextBox tbCC1;
        private System.Windows.Forms.TextBox tbTR1;
        private System.Windows.Forms.Label lTCount;
        private System.Windows.Forms.TextBox tbCC0;
        private System.Windows.Forms.Label lReference;
        private System.Windows.Forms.TextBox tbTR0;
        private System.Windows.Forms.Button bCDevice;
        private System.Windows.Forms.Button bCFile;
        private System.Windows.Forms.Label lblCalibrationDataFrom;
        private System.Windows.Forms.Button bWriteCalibration;
        private System.Windows.Forms.TextBox tbSerial;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.Button bWriteSerial;
    }
}
