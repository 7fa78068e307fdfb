namespace Rotator
{
    partial class Rotator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 80D);
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 20D);
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 20D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 80D);
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rotator));
            this.gbTests = new System.Windows.Forms.GroupBox();
            this.flpTests = new System.Windows.Forms.FlowLayoutPanel();
            this.gbUNIEN13060 = new System.Windows.Forms.GroupBox();
            this.bP10_7 = new System.Windows.Forms.Button();
            this.bP10_6 = new System.Windows.Forms.Button();
            this.bP10_5 = new System.Windows.Forms.Button();
            this.bP10_4 = new System.Windows.Forms.Button();
            this.bP10_3 = new System.Windows.Forms.Button();
            this.bP10_2 = new System.Windows.Forms.Button();
            this.tTimer = new System.Windows.Forms.Timer(this.components);
            this.bData = new System.Windows.Forms.Button();
            this.gbRotator = new System.Windows.Forms.GroupBox();
            this.pMeasures = new System.Windows.Forms.Panel();
            this.cNoCalibration = new System.Windows.Forms.CheckBox();
            this.gbDiagnostics = new System.Windows.Forms.GroupBox();
            this.bCalibration = new System.Windows.Forms.Button();
            this.lZValue = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lYValue = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lXValue = new System.Windows.Forms.Label();
            this.lTValue = new System.Windows.Forms.Label();
            this.lTUnit = new System.Windows.Forms.Label();
            this.pMain = new System.Windows.Forms.Panel();
            this.lBattery = new System.Windows.Forms.Label();
            this.lSerialV = new System.Windows.Forms.Label();
            this.cBattery = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.lSerialL = new System.Windows.Forms.Label();
            this.pMission = new System.Windows.Forms.Panel();
            this.lLengthD = new System.Windows.Forms.Label();
            this.lMissionLengthV = new System.Windows.Forms.Label();
            this.lMissionLengthL = new System.Windows.Forms.Label();
            this.lStepD = new System.Windows.Forms.Label();
            this.lTotalAcqV = new System.Windows.Forms.Label();
            this.lTotalAcqL = new System.Windows.Forms.Label();
            this.lMissionStatusV = new System.Windows.Forms.Label();
            this.lMissionStatusL = new System.Windows.Forms.Label();
            this.lMissionStepV = new System.Windows.Forms.Label();
            this.lMissionStepL = new System.Windows.Forms.Label();
            this.lMissionStartV = new System.Windows.Forms.Label();
            this.lMissionStartL = new System.Windows.Forms.Label();
            this.cMemory = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tsRotator = new MyToolStrip();
            this.tsbConnection = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbStart = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.tsbDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tsbBarometer = new System.Windows.Forms.ToolStripButton();
            this.gbTests.SuspendLayout();
            this.flpTests.SuspendLayout();
            this.gbUNIEN13060.SuspendLayout();
            this.gbRotator.SuspendLayout();
            this.pMeasures.SuspendLayout();
            this.gbDiagnostics.SuspendLayout();
            this.pMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBattery)).BeginInit();
            this.pMission.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cMemory)).BeginInit();
            this.tsRotator.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTests
            // 
            this.gbTests.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTests.Controls.Add(this.flpTests);
            this.gbTests.Location = new System.Drawing.Point(244, 527);
            this.gbTests.Name = "gbTests";
            this.gbTests.Size = new System.Drawing.Size(591, 171);
            this.gbTests.TabIndex = 1;
            this.gbTests.TabStop = false;
            this.gbTests.Text = "Tests";
            this.gbTests.Visible = false;
            // 
            // flpTests
            // 
            this.flpTests.AutoScroll = true;
            this.flpTests.AutoSize = true;
            this.flpTests.Controls.Add(this.gbUNIEN13060);
            this.flpTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTests.Location = new System.Drawing.Point(3, 16);
            this.flpTests.Name = "flpTests";
            this.flpTests.Size = new System.Drawing.Size(585, 152);
            this.flpTests.TabIndex = 0;
            // 
            // gbUNIEN13060
            // 
            this.gbUNIEN13060.Controls.Add(this.bP10_7);
            this.gbUNIEN13060.Controls.Add(this.bP10_6);
            this.gbUNIEN13060.Controls.Add(this.bP10_5);
            this.gbUNIEN13060.Controls.Add(this.bP10_4);
            this.gbUNIEN13060.Controls.Add(this.bP10_3);
            this.gbUNIEN13060.Controls.Add(this.bP10_2);
            this.gbUNIEN13060.Location = new System.Drawing.Point(3, 3);
            this.gbUNIEN13060.Name = "gbUNIEN13060";
            this.gbUNIEN13060.Size = new System.Drawing.Size(555, 145);
            this.gbUNIEN13060.TabIndex = 0;
            this.gbUNIEN13060.TabStop = false;
            this.gbUNIEN13060.Text = "UNI EN 13060";
            // 
            // bP10_7
            // 
            this.bP10_7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bP10_7.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bP10_7.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bP10_7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bP10_7.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlDark;
            this.bP10_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bP10_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bP10_7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bP10_7.Location = new System.Drawing.Point(277, 101);
            this.bP10_7.Name = "bP10_7";
            this.bP10_7.Size = new System.Drawing.Size(265, 35);
            this.bP10_7.TabIndex = 10;
            this.bP10_7.Text = "Carico Cavo B [10.7]";
            this.bP10_7.UseVisualStyleBackColor = false;
            // 
            // bP10_6
            // 
            this.bP10_6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bP10_6.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bP10_6.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bP10_6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bP10_6.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlDark;
            this.bP10_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bP10_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bP10_6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bP10_6.Location = new System.Drawing.Point(6, 101);
            this.bP10_6.Name = "bP10_6";
            this.bP10_6.Size = new System.Drawing.Size(265, 35);
            this.bP10_6.TabIndex = 9;
            this.bP10_6.Text = "Carico Cavo A [10.6]";
            this.bP10_6.UseVisualStyleBackColor = false;
            // 
            // bP10_5
            // 
            this.bP10_5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bP10_5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bP10_5.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bP10_5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bP10_5.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlDark;
            this.bP10_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bP10_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bP10_5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bP10_5.Location = new System.Drawing.Point(277, 60);
            this.bP10_5.Name = "bP10_5";
            this.bP10_5.Size = new System.Drawing.Size(265, 35);
            this.bP10_5.TabIndex = 8;
            this.bP10_5.Text = "Carico Solido [10.5]";
            this.bP10_5.UseVisualStyleBackColor = false;
            // 
            // bP10_4
            // 
            this.bP10_4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bP10_4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bP10_4.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bP10_4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bP10_4.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlDark;
            this.bP10_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bP10_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bP10_4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bP10_4.Location = new System.Drawing.Point(6, 60);
            this.bP10_4.Name = "bP10_4";
            this.bP10_4.Size = new System.Drawing.Size(265, 35);
            this.bP10_4.TabIndex = 7;
            this.bP10_4.Text = "Camera Vuota [10.4]";
            this.bP10_4.UseVisualStyleBackColor = false;
            // 
            // bP10_3
            // 
            this.bP10_3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bP10_3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bP10_3.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bP10_3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bP10_3.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlDark;
            this.bP10_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bP10_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bP10_3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bP10_3.Location = new System.Drawing.Point(277, 19);
            this.bP10_3.Name = "bP10_3";
            this.bP10_3.Size = new System.Drawing.Size(265, 35);
            this.bP10_3.TabIndex = 6;
            this.bP10_3.Text = "Dinamica Nella Camera [10.3]";
            this.bP10_3.UseVisualStyleBackColor = false;
            // 
            // bP10_2
            // 
            this.bP10_2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bP10_2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bP10_2.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bP10_2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bP10_2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlDark;
            this.bP10_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bP10_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bP10_2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bP10_2.Location = new System.Drawing.Point(6, 19);
            this.bP10_2.Name = "bP10_2";
            this.bP10_2.Size = new System.Drawing.Size(265, 35);
            this.bP10_2.TabIndex = 5;
            this.bP10_2.Text = "Trafilamento Aria [10.2]";
            this.bP10_2.UseVisualStyleBackColor = false;
            // 
            // tTimer
            // 
            this.tTimer.Interval = 1000;
            this.tTimer.Tick += new System.EventHandler(this.tTimer_Tick);
            // 
            // bData
            // 
            this.bData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bData.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bData.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bData.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.bData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bData.Image = global::Rotator.Properties.Resources.folder;
            this.bData.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bData.Location = new System.Drawing.Point(3, 477);
            this.bData.Name = "bData";
            this.bData.Size = new System.Drawing.Size(591, 46);
            this.bData.TabIndex = 6;
            this.bData.Text = "A C Q U I S I T I O N      D A T A";
            this.bData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bData.UseVisualStyleBackColor = false;
            this.bData.Click += new System.EventHandler(this.bData_Click);
            // 
            // gbRotator
            // 
            this.gbRotator.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbRotator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gbRotator.Controls.Add(this.pMeasures);
            this.gbRotator.Controls.Add(this.pMain);
            this.gbRotator.Controls.Add(this.pMission);
            this.gbRotator.Controls.Add(this.tsRotator);
            this.gbRotator.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbRotator.Enabled = false;
            this.gbRotator.Location = new System.Drawing.Point(3, 3);
            this.gbRotator.Name = "gbRotator";
            this.gbRotator.Padding = new System.Windows.Forms.Padding(6);
            this.gbRotator.Size = new System.Drawing.Size(591, 468);
            this.gbRotator.TabIndex = 2;
            this.gbRotator.TabStop = false;
            // 
            // pMeasures
            // 
            this.pMeasures.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pMeasures.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pMeasures.Controls.Add(this.cNoCalibration);
            this.pMeasures.Controls.Add(this.gbDiagnostics);
            this.pMeasures.Controls.Add(this.lZValue);
            this.pMeasures.Controls.Add(this.label3);
            this.pMeasures.Controls.Add(this.lYValue);
            this.pMeasures.Controls.Add(this.label2);
            this.pMeasures.Controls.Add(this.label1);
            this.pMeasures.Controls.Add(this.lXValue);
            this.pMeasures.Controls.Add(this.lTValue);
            this.pMeasures.Controls.Add(this.lTUnit);
            this.pMeasures.Location = new System.Drawing.Point(363, 77);
            this.pMeasures.Name = "pMeasures";
            this.pMeasures.Padding = new System.Windows.Forms.Padding(3);
            this.pMeasures.Size = new System.Drawing.Size(222, 385);
            this.pMeasures.TabIndex = 1;
            // 
            // cNoCalibration
            // 
            this.cNoCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cNoCalibration.AutoSize = true;
            this.cNoCalibration.Location = new System.Drawing.Point(4, 358);
            this.cNoCalibration.Name = "cNoCalibration";
            this.cNoCalibration.Size = new System.Drawing.Size(166, 17);
            this.cNoCalibration.TabIndex = 7;
            this.cNoCalibration.Text = "Download Without Calibration";
            this.cNoCalibration.UseVisualStyleBackColor = true;
            this.cNoCalibration.Visible = false;
            // 
            // gbDiagnostics
            // 
            this.gbDiagnostics.Controls.Add(this.bCalibration);
            this.gbDiagnostics.Location = new System.Drawing.Point(6, 290);
            this.gbDiagnostics.Name = "gbDiagnostics";
            this.gbDiagnostics.Size = new System.Drawing.Size(206, 62);
            this.gbDiagnostics.TabIndex = 6;
            this.gbDiagnostics.TabStop = false;
            this.gbDiagnostics.Text = "ZalnoTec";
            this.gbDiagnostics.Visible = false;
            // 
            // bCalibration
            // 
            this.bCalibration.AllowDrop = true;
            this.bCalibration.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bCalibration.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCalibration.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bCalibration.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bCalibration.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.bCalibration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCalibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bCalibration.Location = new System.Drawing.Point(6, 17);
            this.bCalibration.Name = "bCalibration";
            this.bCalibration.Size = new System.Drawing.Size(194, 37);
            this.bCalibration.TabIndex = 7;
            this.bCalibration.Text = "Calibration";
            this.bCalibration.UseVisualStyleBackColor = false;
            this.bCalibration.Click += new System.EventHandler(this.bCalibration_Click);
            this.bCalibration.DragDrop += new System.Windows.Forms.DragEventHandler(this.bCalibration_DragDrop);
            this.bCalibration.DragEnter += new System.Windows.Forms.DragEventHandler(this.bCalibration_DragEnter);
            // 
            // lZValue
            // 
            this.lZValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(195)))), ((int)(((byte)(176)))));
            this.lZValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lZValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lZValue.Location = new System.Drawing.Point(6, 141);
            this.lZValue.Name = "lZValue";
            this.lZValue.Size = new System.Drawing.Size(131, 37);
            this.lZValue.TabIndex = 3;
            this.lZValue.Text = "-###.##";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.75F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(143, 148);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 29);
            this.label3.TabIndex = 2;
            this.label3.Text = "Z Acc";
            // 
            // lYValue
            // 
            this.lYValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(195)))), ((int)(((byte)(176)))));
            this.lYValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lYValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lYValue.Location = new System.Drawing.Point(6, 95);
            this.lYValue.Name = "lYValue";
            this.lYValue.Size = new System.Drawing.Size(131, 37);
            this.lYValue.TabIndex = 3;
            this.lYValue.Text = "-###.##";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.75F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(143, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 29);
            this.label2.TabIndex = 2;
            this.label2.Text = "X Acc";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(143, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 29);
            this.label1.TabIndex = 2;
            this.label1.Text = "Y Acc";
            // 
            // lXValue
            // 
            this.lXValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(195)))), ((int)(((byte)(176)))));
            this.lXValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lXValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lXValue.Location = new System.Drawing.Point(6, 49);
            this.lXValue.Name = "lXValue";
            this.lXValue.Size = new System.Drawing.Size(131, 37);
            this.lXValue.TabIndex = 3;
            this.lXValue.Text = "-###.##";
            // 
            // lTValue
            // 
            this.lTValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTValue.Location = new System.Drawing.Point(6, 3);
            this.lTValue.Name = "lTValue";
            this.lTValue.Size = new System.Drawing.Size(131, 37);
            this.lTValue.TabIndex = 1;
            this.lTValue.Text = "-###.##";
            // 
            // lTUnit
            // 
            this.lTUnit.AutoSize = true;
            this.lTUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.75F, System.Drawing.FontStyle.Bold);
            this.lTUnit.Location = new System.Drawing.Point(143, 9);
            this.lTUnit.Name = "lTUnit";
            this.lTUnit.Size = new System.Drawing.Size(43, 29);
            this.lTUnit.TabIndex = 0;
            this.lTUnit.Text = "°C";
            this.lTUnit.DoubleClick += new System.EventHandler(this.lTUnit_DoubleClick);
            // 
            // pMain
            // 
            this.pMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pMain.Controls.Add(this.lBattery);
            this.pMain.Controls.Add(this.lSerialV);
            this.pMain.Controls.Add(this.cBattery);
            this.pMain.Controls.Add(this.lSerialL);
            this.pMain.Location = new System.Drawing.Point(6, 77);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(357, 106);
            this.pMain.TabIndex = 3;
            // 
            // lBattery
            // 
            this.lBattery.AutoSize = true;
            this.lBattery.Location = new System.Drawing.Point(297, 6);
            this.lBattery.Name = "lBattery";
            this.lBattery.Size = new System.Drawing.Size(52, 13);
            this.lBattery.TabIndex = 15;
            this.lBattery.Text = "#.## Volt";
            // 
            // lSerialV
            // 
            this.lSerialV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lSerialV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lSerialV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lSerialV.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSerialV.Location = new System.Drawing.Point(136, 6);
            this.lSerialV.Name = "lSerialV";
            this.lSerialV.Size = new System.Drawing.Size(157, 37);
            this.lSerialV.TabIndex = 1;
            this.lSerialV.Text = "- - - - -- ----";
            this.lSerialV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cBattery
            // 
            this.cBattery.BackColor = System.Drawing.Color.Transparent;
            this.cBattery.BackSecondaryColor = System.Drawing.Color.SkyBlue;
            this.cBattery.BorderlineColor = System.Drawing.Color.Transparent;
            this.cBattery.BorderSkin.BackColor = System.Drawing.Color.LightSkyBlue;
            this.cBattery.BorderSkin.BackSecondaryColor = System.Drawing.Color.DodgerBlue;
            this.cBattery.BorderSkin.PageColor = System.Drawing.Color.AliceBlue;
            chartArea1.Area3DStyle.Enable3D = true;
            chartArea1.Area3DStyle.Inclination = 28;
            chartArea1.Area3DStyle.IsRightAngleAxes = false;
            chartArea1.Area3DStyle.LightStyle = System.Windows.Forms.DataVisualization.Charting.LightStyle.Realistic;
            chartArea1.Area3DStyle.Rotation = -18;
            chartArea1.Area3DStyle.WallWidth = 0;
            chartArea1.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            chartArea1.AxisX.LineWidth = 0;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX2.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisY.IsMarginVisible = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LabelStyle.IsEndLabelVisible = false;
            chartArea1.AxisY.LineColor = System.Drawing.Color.Empty;
            chartArea1.AxisY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Empty;
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisY.Maximum = 100D;
            chartArea1.AxisY.Minimum = 0D;
            chartArea1.AxisY2.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisY2.Maximum = 100D;
            chartArea1.AxisY2.Minimum = 0D;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BorderColor = System.Drawing.Color.Empty;
            chartArea1.BorderWidth = 0;
            chartArea1.Name = "Default";
            chartArea1.ShadowColor = System.Drawing.Color.Transparent;
            this.cBattery.ChartAreas.Add(chartArea1);
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.BorderColor = System.Drawing.Color.Transparent;
            legend1.Enabled = false;
            legend1.Name = "Default";
            this.cBattery.Legends.Add(legend1);
            this.cBattery.Location = new System.Drawing.Point(286, 1);
            this.cBattery.Name = "cBattery";
            this.cBattery.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.SemiTransparent;
            series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series1.ChartArea = "Default";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series1.Color = System.Drawing.Color.DarkGreen;
            series1.CustomProperties = "DrawingStyle=Cylinder";
            series1.Legend = "Default";
            series1.Name = "Series1";
            series1.Points.Add(dataPoint1);
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series2.ChartArea = "Default";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series2.Color = System.Drawing.Color.Red;
            series2.CustomProperties = "DrawingStyle=Cylinder";
            series2.Legend = "Default";
            series2.Name = "Series2";
            series2.Points.Add(dataPoint2);
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.cBattery.Series.Add(series1);
            this.cBattery.Series.Add(series2);
            this.cBattery.Size = new System.Drawing.Size(63, 86);
            this.cBattery.TabIndex = 2;
            title1.BorderWidth = 0;
            title1.Name = "Title1";
            title1.Text = "1.22 Volt";
            this.cBattery.Titles.Add(title1);
            this.cBattery.Visible = false;
            // 
            // lSerialL
            // 
            this.lSerialL.AutoSize = true;
            this.lSerialL.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSerialL.Location = new System.Drawing.Point(3, 10);
            this.lSerialL.Name = "lSerialL";
            this.lSerialL.Size = new System.Drawing.Size(82, 29);
            this.lSerialL.TabIndex = 0;
            this.lSerialL.Text = "Serial";
            // 
            // pMission
            // 
            this.pMission.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pMission.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pMission.Controls.Add(this.lLengthD);
            this.pMission.Controls.Add(this.lMissionLengthV);
            this.pMission.Controls.Add(this.lMissionLengthL);
            this.pMission.Controls.Add(this.lStepD);
            this.pMission.Controls.Add(this.lTotalAcqV);
            this.pMission.Controls.Add(this.lTotalAcqL);
            this.pMission.Controls.Add(this.lMissionStatusV);
            this.pMission.Controls.Add(this.lMissionStatusL);
            this.pMission.Controls.Add(this.lMissionStepV);
            this.pMission.Controls.Add(this.lMissionStepL);
            this.pMission.Controls.Add(this.lMissionStartV);
            this.pMission.Controls.Add(this.lMissionStartL);
            this.pMission.Controls.Add(this.cMemory);
            this.pMission.Location = new System.Drawing.Point(6, 189);
            this.pMission.Name = "pMission";
            this.pMission.Size = new System.Drawing.Size(357, 273);
            this.pMission.TabIndex = 2;
            // 
            // lLengthD
            // 
            this.lLengthD.AutoSize = true;
            this.lLengthD.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lLengthD.Location = new System.Drawing.Point(89, 68);
            this.lLengthD.Name = "lLengthD";
            this.lLengthD.Size = new System.Drawing.Size(71, 12);
            this.lLengthD.TabIndex = 14;
            this.lLengthD.Text = "(G-HH:MM.SS)";
            // 
            // lMissionLengthV
            // 
            this.lMissionLengthV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lMissionLengthV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lMissionLengthV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lMissionLengthV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMissionLengthV.Location = new System.Drawing.Point(91, 80);
            this.lMissionLengthV.Name = "lMissionLengthV";
            this.lMissionLengthV.Size = new System.Drawing.Size(136, 23);
            this.lMissionLengthV.TabIndex = 13;
            this.lMissionLengthV.Text = "--:--.--";
            this.lMissionLengthV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lMissionLengthL
            // 
            this.lMissionLengthL.AutoSize = true;
            this.lMissionLengthL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lMissionLengthL.Location = new System.Drawing.Point(4, 81);
            this.lMissionLengthL.Name = "lMissionLengthL";
            this.lMissionLengthL.Size = new System.Drawing.Size(65, 20);
            this.lMissionLengthL.TabIndex = 12;
            this.lMissionLengthL.Text = "Length";
            // 
            // lStepD
            // 
            this.lStepD.AutoSize = true;
            this.lStepD.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lStepD.Location = new System.Drawing.Point(89, 33);
            this.lStepD.Name = "lStepD";
            this.lStepD.Size = new System.Drawing.Size(71, 12);
            this.lStepD.TabIndex = 11;
            this.lStepD.Text = "(G-HH:MM.SS)";
            // 
            // lTotalAcqV
            // 
            this.lTotalAcqV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lTotalAcqV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTotalAcqV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTotalAcqV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTotalAcqV.Location = new System.Drawing.Point(91, 154);
            this.lTotalAcqV.Name = "lTotalAcqV";
            this.lTotalAcqV.Size = new System.Drawing.Size(136, 23);
            this.lTotalAcqV.TabIndex = 10;
            this.lTotalAcqV.Text = "----";
            this.lTotalAcqV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTotalAcqL
            // 
            this.lTotalAcqL.AutoSize = true;
            this.lTotalAcqL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTotalAcqL.Location = new System.Drawing.Point(4, 155);
            this.lTotalAcqL.Name = "lTotalAcqL";
            this.lTotalAcqL.Size = new System.Drawing.Size(67, 20);
            this.lTotalAcqL.TabIndex = 9;
            this.lTotalAcqL.Text = "N. Acq.";
            // 
            // lMissionStatusV
            // 
            this.lMissionStatusV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lMissionStatusV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lMissionStatusV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lMissionStatusV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMissionStatusV.Location = new System.Drawing.Point(91, 117);
            this.lMissionStatusV.Name = "lMissionStatusV";
            this.lMissionStatusV.Size = new System.Drawing.Size(136, 23);
            this.lMissionStatusV.TabIndex = 8;
            this.lMissionStatusV.Text = "----------";
            this.lMissionStatusV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lMissionStatusL
            // 
            this.lMissionStatusL.AutoSize = true;
            this.lMissionStatusL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lMissionStatusL.Location = new System.Drawing.Point(3, 118);
            this.lMissionStatusL.Name = "lMissionStatusL";
            this.lMissionStatusL.Size = new System.Drawing.Size(62, 20);
            this.lMissionStatusL.TabIndex = 7;
            this.lMissionStatusL.Text = "Status";
            // 
            // lMissionStepV
            // 
            this.lMissionStepV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lMissionStepV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lMissionStepV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lMissionStepV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMissionStepV.Location = new System.Drawing.Point(91, 45);
            this.lMissionStepV.Name = "lMissionStepV";
            this.lMissionStepV.Size = new System.Drawing.Size(136, 23);
            this.lMissionStepV.TabIndex = 6;
            this.lMissionStepV.Text = "--:--.--";
            this.lMissionStepV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lMissionStepL
            // 
            this.lMissionStepL.AutoSize = true;
            this.lMissionStepL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lMissionStepL.Location = new System.Drawing.Point(4, 46);
            this.lMissionStepL.Name = "lMissionStepL";
            this.lMissionStepL.Size = new System.Drawing.Size(47, 20);
            this.lMissionStepL.TabIndex = 5;
            this.lMissionStepL.Text = "Step";
            // 
            // lMissionStartV
            // 
            this.lMissionStartV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lMissionStartV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lMissionStartV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lMissionStartV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMissionStartV.Location = new System.Drawing.Point(91, 10);
            this.lMissionStartV.Name = "lMissionStartV";
            this.lMissionStartV.Size = new System.Drawing.Size(258, 23);
            this.lMissionStartV.TabIndex = 4;
            this.lMissionStartV.Text = "--/--/---- --:--.--";
            this.lMissionStartV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lMissionStartL
            // 
            this.lMissionStartL.AutoSize = true;
            this.lMissionStartL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lMissionStartL.Location = new System.Drawing.Point(4, 11);
            this.lMissionStartL.Name = "lMissionStartL";
            this.lMissionStartL.Size = new System.Drawing.Size(69, 20);
            this.lMissionStartL.TabIndex = 3;
            this.lMissionStartL.Text = "Started";
            // 
            // cMemory
            // 
            this.cMemory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cMemory.BackColor = System.Drawing.Color.Transparent;
            this.cMemory.BorderSkin.PageColor = System.Drawing.Color.AliceBlue;
            chartArea2.Area3DStyle.Enable3D = true;
            chartArea2.Area3DStyle.Inclination = 46;
            chartArea2.Area3DStyle.LightStyle = System.Windows.Forms.DataVisualization.Charting.LightStyle.Realistic;
            chartArea2.Area3DStyle.Rotation = -90;
            chartArea2.BackColor = System.Drawing.Color.Transparent;
            chartArea2.BorderColor = System.Drawing.Color.Empty;
            chartArea2.Name = "Default";
            this.cMemory.ChartAreas.Add(chartArea2);
            legend2.Enabled = false;
            legend2.Name = "Default";
            this.cMemory.Legends.Add(legend2);
            this.cMemory.Location = new System.Drawing.Point(233, 40);
            this.cMemory.Name = "cMemory";
            this.cMemory.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            series3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series3.ChartArea = "Default";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Doughnut;
            series3.CustomProperties = "DoughnutRadius=70";
            series3.Legend = "Default";
            series3.Name = "Series1";
            dataPoint3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            dataPoint4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(254)))), ((int)(((byte)(206)))));
            series3.Points.Add(dataPoint3);
            series3.Points.Add(dataPoint4);
            series3.ShadowOffset = 1;
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series3.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.cMemory.Series.Add(series3);
            this.cMemory.Size = new System.Drawing.Size(116, 113);
            this.cMemory.TabIndex = 2;
            title2.Name = "Default Title";
            title2.Text = "% Memory Free";
            this.cMemory.Titles.Add(title2);
            // 
            // tsRotator
            // 
            this.tsRotator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsRotator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbConnection,
            this.toolStripSeparator1,
            this.tsbStart,
            this.tsbStop,
            this.tsbDownload,
            this.toolStripSeparator2,
            this.tsProgressBar,
            this.tsbBarometer});
            this.tsRotator.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsRotator.Location = new System.Drawing.Point(6, 19);
            this.tsRotator.Name = "tsRotator";
            this.tsRotator.Padding = new System.Windows.Forms.Padding(3);
            this.tsRotator.Size = new System.Drawing.Size(579, 60);
            this.tsRotator.TabIndex = 0;
            // 
            // tsbConnection
            // 
            this.tsbConnection.AutoSize = false;
            this.tsbConnection.Image = global::Rotator.Properties.Resources.connect;
            this.tsbConnection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbConnection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbConnection.Name = "tsbConnection";
            this.tsbConnection.Size = new System.Drawing.Size(65, 51);
            this.tsbConnection.Text = "Connect";
            this.tsbConnection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbConnection.Click += new System.EventHandler(this.tsbConnection_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbStart
            // 
            this.tsbStart.AutoSize = false;
            this.tsbStart.Image = global::Rotator.Properties.Resources.start;
            this.tsbStart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStart.Name = "tsbStart";
            this.tsbStart.Size = new System.Drawing.Size(65, 51);
            this.tsbStart.Text = "Start";
            this.tsbStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbStart.ToolTipText = "Starts Pressure Disk Acquisition";
            this.tsbStart.Click += new System.EventHandler(this.tsbStart_Click);
            // 
            // tsbStop
            // 
            this.tsbStop.AutoSize = false;
            this.tsbStop.Image = global::Rotator.Properties.Resources.Stop;
            this.tsbStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new System.Drawing.Size(65, 51);
            this.tsbStop.Text = "Stop";
            this.tsbStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbStop.ToolTipText = "Stops Pressure Disk Acquisition";
            this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // tsbDownload
            // 
            this.tsbDownload.AutoSize = false;
            this.tsbDownload.Image = global::Rotator.Properties.Resources.Floppy;
            this.tsbDownload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDownload.Name = "tsbDownload";
            this.tsbDownload.Size = new System.Drawing.Size(65, 51);
            this.tsbDownload.Text = "Download";
            this.tsbDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDownload.ToolTipText = "Downloads Acquired Data From Pressure Disk To PC";
            this.tsbDownload.Click += new System.EventHandler(this.tsbDownload_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 54);
            // 
            // tsProgressBar
            // 
            this.tsProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsProgressBar.AutoSize = false;
            this.tsProgressBar.Name = "tsProgressBar";
            this.tsProgressBar.Size = new System.Drawing.Size(200, 40);
            this.tsProgressBar.Value = 50;
            this.tsProgressBar.Visible = false;
            // 
            // tsbBarometer
            // 
            this.tsbBarometer.Enabled = false;
            this.tsbBarometer.Image = ((System.Drawing.Image)(resources.GetObject("tsbBarometer.Image")));
            this.tsbBarometer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbBarometer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBarometer.Name = "tsbBarometer";
            this.tsbBarometer.Size = new System.Drawing.Size(75, 51);
            this.tsbBarometer.Text = "----.-- mBar";
            this.tsbBarometer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbBarometer.ToolTipText = "Barometer";
            this.tsbBarometer.Visible = false;
            // 
            // Rotator
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 529);
            this.Controls.Add(this.bData);
            this.Controls.Add(this.gbRotator);
            this.Controls.Add(this.gbTests);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Rotator";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rotator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Rotator_FormClosing);
            this.Load += new System.EventHandler(this.Rotator_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.bCalibration_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.bCalibration_DragEnter);
            this.gbTests.ResumeLayout(false);
            this.gbTests.PerformLayout();
            this.flpTests.ResumeLayout(false);
            this.gbUNIEN13060.ResumeLayout(false);
            this.gbRotator.ResumeLayout(false);
            this.gbRotator.PerformLayout();
            this.pMeasures.ResumeLayout(false);
            this.pMeasures.PerformLayout();
            this.gbDiagnostics.ResumeLayout(false);
            this.pMain.ResumeLayout(false);
            this.pMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBattery)).EndInit();
            this.pMission.ResumeLayout(false);
            this.pMission.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cMemory)).EndInit();
            this.tsRotator.ResumeLayout(false);
            this.tsRotator.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbTests;
        private System.Windows.Forms.FlowLayoutPanel flpTests;
        private System.Windows.Forms.GroupBox gbRotator;
        private System.Windows.Forms.GroupBox gbUNIEN13060;
        private MyToolStrip tsRotator;
        private System.Windows.Forms.ToolStripButton tsbConnection;
        private System.Windows.Forms.ToolStripButton tsbStart;
        private System.Windows.Forms.ToolStripButton tsbStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.Timer tTimer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripProgressBar tsProgressBar;
        private System.Windows.Forms.Panel pMeasures;
        private System.Windows.Forms.Label lTValue;
        private System.Windows.Forms.Label lTUnit;
        private System.Windows.Forms.Label lXValue;
        private System.Windows.Forms.DataVisualization.Charting.Chart cMemory;
        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.Panel pMission;
        private System.Windows.Forms.Label lSerialV;
        private System.Windows.Forms.Label lSerialL;
        private System.Windows.Forms.Label lMissionStartV;
        private System.Windows.Forms.Label lMissionStartL;
        private System.Windows.Forms.Label lMissionStatusV;
        private System.Windows.Forms.Label lMissionStatusL;
        private System.Windows.Forms.Label lMissionStepV;
        private System.Windows.Forms.Label lMissionStepL;
        private System.Windows.Forms.Label lTotalAcqV;
        private System.Windows.Forms.Label lTotalAcqL;
        private System.Windows.Forms.DataVisualization.Charting.Chart cBattery;
        private System.Windows.Forms.Label lStepD;
        private System.Windows.Forms.Button bP10_2;
        private System.Windows.Forms.Button bP10_3;
        private System.Windows.Forms.Button bP10_4;
        private System.Windows.Forms.Button bP10_7;
        private System.Windows.Forms.Button bP10_6;
        private System.Windows.Forms.Button bP10_5;
        private System.Windows.Forms.Label lLengthD;
        private System.Windows.Forms.Label lMissionLengthV;
        private System.Windows.Forms.Label lMissionLengthL;
        private System.Windows.Forms.GroupBox gbDiagnostics;
        private System.Windows.Forms.Button bCalibration;
        private System.Windows.Forms.Button bData;
        private System.Windows.Forms.ToolStripButton tsbBarometer;
        private System.Windows.Forms.Label lBattery;
        private System.Windows.Forms.CheckBox cNoCalibration;
        private System.Windows.Forms.Label lZValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lYValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
