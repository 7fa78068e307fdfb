namespace RotatorMissionControl
{
    partial class RotMission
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.lvData = new System.Windows.Forms.ListView();
            this.ch1 = new System.Windows.Forms.ColumnHeader();
            this.ch2 = new System.Windows.Forms.ColumnHeader();
            this.ch3 = new System.Windows.Forms.ColumnHeader();
            this.ch4 = new System.Windows.Forms.ColumnHeader();
            this.ch5 = new System.Windows.Forms.ColumnHeader();
            this.ch6 = new System.Windows.Forms.ColumnHeader();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.bExport = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chkTemp = new System.Windows.Forms.CheckBox();
            this.chkRot = new System.Windows.Forms.CheckBox();
            this.grpVisibility = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.grpVisibility.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvData
            // 
            this.lvData.BackColor = System.Drawing.Color.White;
            this.lvData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch1,
            this.ch2,
            this.ch3,
            this.ch4,
            this.ch5,
            this.ch6});
            this.lvData.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvData.FullRowSelect = true;
            this.lvData.GridLines = true;
            this.lvData.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvData.Location = new System.Drawing.Point(0, 0);
            this.lvData.Name = "lvData";
            this.lvData.ShowGroups = false;
            this.lvData.Size = new System.Drawing.Size(380, 400);
            this.lvData.TabIndex = 13;
            this.lvData.UseCompatibleStateImageBehavior = false;
            this.lvData.View = System.Windows.Forms.View.Details;
            this.lvData.SelectedIndexChanged += new System.EventHandler(this.lvData_SelectedIndexChanged);
            // 
            // ch1
            // 
            this.ch1.Text = "Date Time";
            this.ch1.Width = 120;
            // 
            // ch2
            // 
            this.ch2.Text = "# Rotations";
            this.ch2.Width = 45;
            // 
            // ch3
            // 
            this.ch3.Text = "X Acc";
            this.ch3.Width = 45;
            // 
            // ch4
            // 
            this.ch4.Text = "Y Acc";
            this.ch4.Width = 45;
            // 
            // ch5
            // 
            this.ch5.Text = "Z Acc";
            this.ch5.Width = 45;
            // 
            // ch6
            // 
            this.ch6.Text = "Temp [°C]";
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.chart1.BackSecondaryColor = System.Drawing.Color.White;
            this.chart1.BorderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
            this.chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.chart1.BorderSkin.BackColor = System.Drawing.Color.CornflowerBlue;
            this.chart1.BorderSkin.BackSecondaryColor = System.Drawing.Color.CornflowerBlue;
            this.chart1.BorderSkin.PageColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelStyle.Format = "g";
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX2.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX2.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.Title = "Rotations";
            chartArea1.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisY2.IsStartedFromZero = false;
            chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY2.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY2.Title = "Temperature [°C]";
            chartArea1.BackColor = System.Drawing.Color.White;
            chartArea1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.Name = "Default";
            chartArea1.ShadowOffset = 2;
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.White;
            legend1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Row;
            legend1.Name = "Default";
            legend1.ShadowOffset = 2;
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(386, 3);
            this.chart1.Name = "chart1";
            this.chart1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
            series1.BorderWidth = 2;
            series1.ChartArea = "Default";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.Legend = "Default";
            series1.LegendText = "Rotations";
            series1.LegendToolTip = "Number of rotations";
            series1.MarkerBorderWidth = 0;
            series1.MarkerSize = 2;
            series1.Name = "Series1";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
            series2.BorderWidth = 2;
            series2.ChartArea = "Default";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series2.Legend = "Default";
            series2.LegendText = "Temperature [°C]";
            series2.LegendToolTip = "Temperature in Celsius";
            series2.MarkerBorderWidth = 0;
            series2.MarkerSize = 2;
            series2.Name = "Series2";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Size = new System.Drawing.Size(486, 350);
            this.chart1.TabIndex = 15;
            this.chart1.Text = "chart1";
            title1.Name = "Title1";
            this.chart1.Titles.Add(title1);
            // 
            // bExport
            // 
            this.bExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bExport.AutoSize = true;
            this.bExport.BackColor = System.Drawing.Color.Transparent;
            this.bExport.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.bExport.FlatAppearance.BorderSize = 0;
            this.bExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.bExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.25F);
            this.bExport.Image = global::Rotator.Properties.Resources.Floppy;
            this.bExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bExport.Location = new System.Drawing.Point(755, 359);
            this.bExport.Name = "bExport";
            this.bExport.Size = new System.Drawing.Size(117, 38);
            this.bExport.TabIndex = 14;
            this.bExport.Text = "&Export";
            this.bExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bExport.UseVisualStyleBackColor = false;
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(61, 4);
            // 
            // chkTemp
            // 
            this.chkTemp.AutoSize = true;
            this.chkTemp.Checked = true;
            this.chkTemp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTemp.Location = new System.Drawing.Point(135, 14);
            this.chkTemp.Name = "chkTemp";
            this.chkTemp.Size = new System.Drawing.Size(86, 17);
            this.chkTemp.TabIndex = 16;
            this.chkTemp.Text = "Temperature";
            this.chkTemp.UseVisualStyleBackColor = true;
            this.chkTemp.CheckedChanged += new System.EventHandler(this.chkTemp_CheckedChanged);
            // 
            // chkRot
            // 
            this.chkRot.AutoSize = true;
            this.chkRot.Checked = true;
            this.chkRot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRot.Location = new System.Drawing.Point(58, 14);
            this.chkRot.Name = "chkRot";
            this.chkRot.Size = new System.Drawing.Size(71, 17);
            this.chkRot.TabIndex = 16;
            this.chkRot.Text = "Rotations";
            this.chkRot.UseVisualStyleBackColor = true;
            this.chkRot.CheckedChanged += new System.EventHandler(this.chkRot_CheckedChanged);
            // 
            // grpVisibility
            // 
            this.grpVisibility.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpVisibility.Controls.Add(this.chkRot);
            this.grpVisibility.Controls.Add(this.chkTemp);
            this.grpVisibility.Location = new System.Drawing.Point(386, 359);
            this.grpVisibility.Name = "grpVisibility";
            this.grpVisibility.Size = new System.Drawing.Size(363, 37);
            this.grpVisibility.TabIndex = 17;
            this.grpVisibility.TabStop = false;
            this.grpVisibility.Text = "Visibility";
            // 
            // RotMission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpVisibility);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.bExport);
            this.Controls.Add(this.lvData);
            this.Name = "RotMission";
            this.Size = new System.Drawing.Size(875, 400);
            this.Load += new System.EventHandler(this.Mission_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.grpVisibility.ResumeLayout(false);
            this.grpVisibility.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ListView lvData;
        private System.Windows.Forms.ColumnHeader ch1;
        private System.Windows.Forms.ColumnHeader ch2;
        private System.Windows.Forms.ColumnHeader ch3;
        private System.Windows.Forms.ColumnHeader ch4;
        private System.Windows.Forms.ColumnHeader ch5;
        private System.Windows.Forms.ColumnHeader ch6;
        private System.Windows.Forms.Button bExport;
        public System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.CheckBox chkTemp;
        private System.Windows.Forms.CheckBox chkRot;
        private System.Windows.Forms.GroupBox grpVisibility;
    }
}
