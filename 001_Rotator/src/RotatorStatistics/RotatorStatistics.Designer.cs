namespace RotatorStatistics
{
    partial class RotatorStatistics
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

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lFirstV = new System.Windows.Forms.Label();
            this.lFirst = new System.Windows.Forms.Label();
            this.lLastV = new System.Windows.Forms.Label();
            this.lLast = new System.Windows.Forms.Label();
            this.lLengthV = new System.Windows.Forms.Label();
            this.lLength = new System.Windows.Forms.Label();
            this.lTMin = new System.Windows.Forms.Label();
            this.lTemperature = new System.Windows.Forms.Label();
            this.lMin = new System.Windows.Forms.Label();
            this.lAvg = new System.Windows.Forms.Label();
            this.lTAvg = new System.Windows.Forms.Label();
            this.lMax = new System.Windows.Forms.Label();
            this.lTMax = new System.Windows.Forms.Label();
            this.lPMax = new System.Windows.Forms.Label();
            this.lPAvg = new System.Windows.Forms.Label();
            this.lPMin = new System.Windows.Forms.Label();
            this.lPressure = new System.Windows.Forms.Label();
            this.lPDelta = new System.Windows.Forms.Label();
            this.lDelta = new System.Windows.Forms.Label();
            this.lTDelta = new System.Windows.Forms.Label();
            this.ttCount = new System.Windows.Forms.ToolTip(this.components);
            this.lTTDelta = new System.Windows.Forms.Label();
            this.lTTMax = new System.Windows.Forms.Label();
            this.lTTAvg = new System.Windows.Forms.Label();
            this.lTTMin = new System.Windows.Forms.Label();
            this.lTheoricTemperature = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lFirstV
            // 
            this.lFirstV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lFirstV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lFirstV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lFirstV.Location = new System.Drawing.Point(54, 0);
            this.lFirstV.Name = "lFirstV";
            this.lFirstV.Size = new System.Drawing.Size(142, 23);
            this.lFirstV.TabIndex = 10;
            this.lFirstV.Text = "--/--/---- --:--.--";
            this.lFirstV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lFirst
            // 
            this.lFirst.AutoSize = true;
            this.lFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lFirst.Location = new System.Drawing.Point(3, 1);
            this.lFirst.Name = "lFirst";
            this.lFirst.Size = new System.Drawing.Size(45, 20);
            this.lFirst.TabIndex = 9;
            this.lFirst.Text = "First";
            // 
            // lLastV
            // 
            this.lLastV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lLastV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lLastV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lLastV.Location = new System.Drawing.Point(252, 1);
            this.lLastV.Name = "lLastV";
            this.lLastV.Size = new System.Drawing.Size(142, 23);
            this.lLastV.TabIndex = 12;
            this.lLastV.Text = "--/--/---- --:--.--";
            this.lLastV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lLast
            // 
            this.lLast.AutoSize = true;
            this.lLast.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lLast.Location = new System.Drawing.Point(202, 2);
            this.lLast.Name = "lLast";
            this.lLast.Size = new System.Drawing.Size(44, 20);
            this.lLast.TabIndex = 11;
            this.lLast.Text = "Last";
            // 
            // lLengthV
            // 
            this.lLengthV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lLengthV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lLengthV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lLengthV.Location = new System.Drawing.Point(472, 1);
            this.lLengthV.Name = "lLengthV";
            this.lLengthV.Size = new System.Drawing.Size(142, 23);
            this.lLengthV.TabIndex = 14;
            this.lLengthV.Text = "--/--/---- --:--.--";
            this.lLengthV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lLength
            // 
            this.lLength.AutoSize = true;
            this.lLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lLength.Location = new System.Drawing.Point(401, 3);
            this.lLength.Name = "lLength";
            this.lLength.Size = new System.Drawing.Size(65, 20);
            this.lLength.TabIndex = 13;
            this.lLength.Text = "Length";
            // 
            // lTMin
            // 
            this.lTMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTMin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTMin.Location = new System.Drawing.Point(54, 44);
            this.lTMin.Name = "lTMin";
            this.lTMin.Size = new System.Drawing.Size(142, 23);
            this.lTMin.TabIndex = 16;
            this.lTMin.Text = "---.--";
            this.lTMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTemperature
            // 
            this.lTemperature.AutoSize = true;
            this.lTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTemperature.Location = new System.Drawing.Point(3, 44);
            this.lTemperature.Name = "lTemperature";
            this.lTemperature.Size = new System.Drawing.Size(27, 20);
            this.lTemperature.TabIndex = 15;
            this.lTemperature.Text = "°C";
            // 
            // lMin
            // 
            this.lMin.AutoSize = true;
            this.lMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lMin.Location = new System.Drawing.Point(89, 23);
            this.lMin.Name = "lMin";
            this.lMin.Size = new System.Drawing.Size(79, 20);
            this.lMin.TabIndex = 17;
            this.lMin.Text = "Minimum";
            // 
            // lAvg
            // 
            this.lAvg.AutoSize = true;
            this.lAvg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lAvg.Location = new System.Drawing.Point(285, 24);
            this.lAvg.Name = "lAvg";
            this.lAvg.Size = new System.Drawing.Size(75, 20);
            this.lAvg.TabIndex = 19;
            this.lAvg.Text = "Average";
            // 
            // lTAvg
            // 
            this.lTAvg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTAvg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTAvg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTAvg.Location = new System.Drawing.Point(252, 44);
            this.lTAvg.Name = "lTAvg";
            this.lTAvg.Size = new System.Drawing.Size(142, 23);
            this.lTAvg.TabIndex = 18;
            this.lTAvg.Text = "---.--";
            this.lTAvg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lMax
            // 
            this.lMax.AutoSize = true;
            this.lMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lMax.Location = new System.Drawing.Point(505, 24);
            this.lMax.Name = "lMax";
            this.lMax.Size = new System.Drawing.Size(83, 20);
            this.lMax.TabIndex = 21;
            this.lMax.Text = "Maximum";
            // 
            // lTMax
            // 
            this.lTMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTMax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTMax.Location = new System.Drawing.Point(472, 44);
            this.lTMax.Name = "lTMax";
            this.lTMax.Size = new System.Drawing.Size(142, 23);
            this.lTMax.TabIndex = 20;
            this.lTMax.Text = "---.--";
            this.lTMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lPMax
            // 
            this.lPMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lPMax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lPMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lPMax.Location = new System.Drawing.Point(472, 90);
            this.lPMax.Name = "lPMax";
            this.lPMax.Size = new System.Drawing.Size(142, 23);
            this.lPMax.TabIndex = 25;
            this.lPMax.Text = "---.--";
            this.lPMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lPAvg
            // 
            this.lPAvg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lPAvg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lPAvg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lPAvg.Location = new System.Drawing.Point(252, 90);
            this.lPAvg.Name = "lPAvg";
            this.lPAvg.Size = new System.Drawing.Size(142, 23);
            this.lPAvg.TabIndex = 24;
            this.lPAvg.Text = "---.--";
            this.lPAvg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lPMin
            // 
            this.lPMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lPMin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lPMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lPMin.Location = new System.Drawing.Point(54, 90);
            this.lPMin.Name = "lPMin";
            this.lPMin.Size = new System.Drawing.Size(142, 23);
            this.lPMin.TabIndex = 23;
            this.lPMin.Text = "---.--";
            this.lPMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lPressure
            // 
            this.lPressure.AutoSize = true;
            this.lPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lPressure.Location = new System.Drawing.Point(3, 89);
            this.lPressure.Name = "lPressure";
            this.lPressure.Size = new System.Drawing.Size(37, 20);
            this.lPressure.TabIndex = 22;
            this.lPressure.Text = "Bar";
            // 
            // lPDelta
            // 
            this.lPDelta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lPDelta.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lPDelta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lPDelta.Location = new System.Drawing.Point(685, 90);
            this.lPDelta.Name = "lPDelta";
            this.lPDelta.Size = new System.Drawing.Size(142, 23);
            this.lPDelta.TabIndex = 28;
            this.lPDelta.Text = "---.--";
            this.lPDelta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lDelta
            // 
            this.lDelta.AutoSize = true;
            this.lDelta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lDelta.Location = new System.Drawing.Point(718, 23);
            this.lDelta.Name = "lDelta";
            this.lDelta.Size = new System.Drawing.Size(52, 20);
            this.lDelta.TabIndex = 27;
            this.lDelta.Text = "Delta";
            // 
            // lTDelta
            // 
            this.lTDelta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTDelta.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTDelta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTDelta.Location = new System.Drawing.Point(685, 43);
            this.lTDelta.Name = "lTDelta";
            this.lTDelta.Size = new System.Drawing.Size(142, 23);
            this.lTDelta.TabIndex = 26;
            this.lTDelta.Text = "---.--";
            this.lTDelta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTTDelta
            // 
            this.lTTDelta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTTDelta.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTTDelta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTTDelta.Location = new System.Drawing.Point(685, 67);
            this.lTTDelta.Name = "lTTDelta";
            this.lTTDelta.Size = new System.Drawing.Size(142, 23);
            this.lTTDelta.TabIndex = 33;
            this.lTTDelta.Text = "---.--";
            this.lTTDelta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTTMax
            // 
            this.lTTMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTTMax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTTMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTTMax.Location = new System.Drawing.Point(472, 67);
            this.lTTMax.Name = "lTTMax";
            this.lTTMax.Size = new System.Drawing.Size(142, 23);
            this.lTTMax.TabIndex = 32;
            this.lTTMax.Text = "---.--";
            this.lTTMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTTAvg
            // 
            this.lTTAvg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTTAvg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTTAvg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTTAvg.Location = new System.Drawing.Point(252, 67);
            this.lTTAvg.Name = "lTTAvg";
            this.lTTAvg.Size = new System.Drawing.Size(142, 23);
            this.lTTAvg.TabIndex = 31;
            this.lTTAvg.Text = "---.--";
            this.lTTAvg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTTMin
            // 
            this.lTTMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTTMin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTTMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTTMin.Location = new System.Drawing.Point(54, 67);
            this.lTTMin.Name = "lTTMin";
            this.lTTMin.Size = new System.Drawing.Size(142, 23);
            this.lTTMin.TabIndex = 30;
            this.lTTMin.Text = "---.--";
            this.lTTMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTheoricTemperature
            // 
            this.lTheoricTemperature.AutoSize = true;
            this.lTheoricTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTheoricTemperature.Location = new System.Drawing.Point(3, 67);
            this.lTheoricTemperature.Name = "lTheoricTemperature";
            this.lTheoricTemperature.Size = new System.Drawing.Size(38, 20);
            this.lTheoricTemperature.TabIndex = 29;
            this.lTheoricTemperature.Text = "°C t";
            // 
            // RotatorStatistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lTTDelta);
            this.Controls.Add(this.lTTMax);
            this.Controls.Add(this.lTTAvg);
            this.Controls.Add(this.lTTMin);
            this.Controls.Add(this.lTheoricTemperature);
            this.Controls.Add(this.lPDelta);
            this.Controls.Add(this.lDelta);
            this.Controls.Add(this.lTDelta);
            this.Controls.Add(this.lPMax);
            this.Controls.Add(this.lPAvg);
            this.Controls.Add(this.lPMin);
            this.Controls.Add(this.lPressure);
            this.Controls.Add(this.lMax);
            this.Controls.Add(this.lTMax);
            this.Controls.Add(this.lAvg);
            this.Controls.Add(this.lTAvg);
            this.Controls.Add(this.lMin);
            this.Controls.Add(this.lTMin);
            this.Controls.Add(this.lTemperature);
            this.Controls.Add(this.lLengthV);
            this.Controls.Add(this.lLength);
            this.Controls.Add(this.lLastV);
            this.Controls.Add(this.lLast);
            this.Controls.Add(this.lFirstV);
            this.Controls.Add(this.lFirst);
            this.Name = "RotatorStatistics";
            this.Size = new System.Drawing.Size(830, 117);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lFirstV;
        private System.Windows.Forms.Label lFirst;
        private System.Windows.Forms.Label lLastV;
        private System.Windows.Forms.Label lLast;
        private System.Windows.Forms.Label lLengthV;
        private System.Windows.Forms.Label lLength;
        private System.Windows.Forms.Label lTMin;
        private System.Windows.Forms.Label lTemperature;
        private System.Windows.Forms.Label lMin;
        private System.Windows.Forms.Label lAvg;
        private System.Windows.Forms.Label lTAvg;
        private System.Windows.Forms.Label lMax;
        private System.Windows.Forms.Label lTMax;
        private System.Windows.Forms.Label lPMax;
        private System.Windows.Forms.Label lPAvg;
        private System.Windows.Forms.Label lPMin;
        private System.Windows.Forms.Label lPressure;
        private System.Windows.Forms.Label lPDelta;
        private System.Windows.Forms.Label lDelta;
        private System.Windows.Forms.Label lTDelta;
        public System.Windows.Forms.ToolTip ttCount;
        private System.Windows.Forms.Label lTTDelta;
        private System.Windows.Forms.Label lTTMax;
        private System.Windows.Forms.Label lTTAvg;
        private System.Windows.Forms.Label lTTMin;
        private System.Windows.Forms.Label lTheoricTemperature;
    }
}
