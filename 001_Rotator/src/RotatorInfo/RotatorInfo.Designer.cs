using System.Windows.Forms;
using System.Drawing;

namespace RotatorInfo
{
    partial class RotatorInfo
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ser true se le risorse gestite devono essere eliminate; 
        /// false in caso contrario.</param>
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
            this.lCalibrationV = new System.Windows.Forms.Label();
            this.lCalibrationL = new System.Windows.Forms.Label();
            this.lSerialV = new System.Windows.Forms.Label();
            this.lSerialL = new System.Windows.Forms.Label();
            this.lStepD = new System.Windows.Forms.Label();
            this.lTotalAcqV = new System.Windows.Forms.Label();
            this.lTotalAcqL = new System.Windows.Forms.Label();
            this.lMissionStepV = new System.Windows.Forms.Label();
            this.lMissionStepL = new System.Windows.Forms.Label();
            this.lMissionStartV = new System.Windows.Forms.Label();
            this.lMissionStartL = new System.Windows.Forms.Label();
            this.lLengthD = new System.Windows.Forms.Label();
            this.lMissionLengthV = new System.Windows.Forms.Label();
            this.lMissionLengthL = new System.Windows.Forms.Label();
            this.lExpiryWarning = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lCalibrationV
            // 
            this.lCalibrationV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lCalibrationV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lCalibrationV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lCalibrationV.Location = new System.Drawing.Point(125, 29);
            this.lCalibrationV.Name = "lCalibrationV";
            this.lCalibrationV.Size = new System.Drawing.Size(168, 23);
            this.lCalibrationV.TabIndex = 8;
            this.lCalibrationV.Text = "--/--/---- --:--.--";
            this.lCalibrationV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lCalibrationL
            // 
            this.lCalibrationL.AutoSize = true;
            this.lCalibrationL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lCalibrationL.Location = new System.Drawing.Point(3, 30);
            this.lCalibrationL.Name = "lCalibrationL";
            this.lCalibrationL.Size = new System.Drawing.Size(116, 20);
            this.lCalibrationL.TabIndex = 7;
            this.lCalibrationL.Text = "Calibrated on";
            // 
            // lSerialV
            // 
            this.lSerialV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lSerialV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lSerialV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lSerialV.Location = new System.Drawing.Point(125, 6);
            this.lSerialV.Name = "lSerialV";
            this.lSerialV.Size = new System.Drawing.Size(168, 23);
            this.lSerialV.TabIndex = 6;
            this.lSerialV.Text = "- - - - -- ----";
            this.lSerialV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lSerialL
            // 
            this.lSerialL.AutoSize = true;
            this.lSerialL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lSerialL.Location = new System.Drawing.Point(3, 7);
            this.lSerialL.Name = "lSerialL";
            this.lSerialL.Size = new System.Drawing.Size(55, 20);
            this.lSerialL.TabIndex = 5;
            this.lSerialL.Text = "Serial";
            // 
            // lStepD
            // 
            this.lStepD.AutoSize = true;
            this.lStepD.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lStepD.Location = new System.Drawing.Point(123, 92);
            this.lStepD.Name = "lStepD";
            this.lStepD.Size = new System.Drawing.Size(71, 12);
            this.lStepD.TabIndex = 18;
            this.lStepD.Text = "(G-HH:MM.SS)";
            // 
            // lTotalAcqV
            // 
            this.lTotalAcqV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lTotalAcqV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lTotalAcqV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTotalAcqV.Location = new System.Drawing.Point(125, 162);
            this.lTotalAcqV.Name = "lTotalAcqV";
            this.lTotalAcqV.Size = new System.Drawing.Size(168, 23);
            this.lTotalAcqV.TabIndex = 17;
            this.lTotalAcqV.Text = "----";
            this.lTotalAcqV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lTotalAcqL
            // 
            this.lTotalAcqL.AutoSize = true;
            this.lTotalAcqL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lTotalAcqL.Location = new System.Drawing.Point(3, 162);
            this.lTotalAcqL.Name = "lTotalAcqL";
            this.lTotalAcqL.Size = new System.Drawing.Size(67, 20);
            this.lTotalAcqL.TabIndex = 16;
            this.lTotalAcqL.Text = "N. Acq.";
            // 
            // lMissionStepV
            // 
            this.lMissionStepV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lMissionStepV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lMissionStepV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMissionStepV.Location = new System.Drawing.Point(125, 104);
            this.lMissionStepV.Name = "lMissionStepV";
            this.lMissionStepV.Size = new System.Drawing.Size(168, 23);
            this.lMissionStepV.TabIndex = 15;
            this.lMissionStepV.Text = "--:--.--";
            this.lMissionStepV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lMissionStepL
            // 
            this.lMissionStepL.AutoSize = true;
            this.lMissionStepL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lMissionStepL.Location = new System.Drawing.Point(3, 105);
            this.lMissionStepL.Name = "lMissionStepL";
            this.lMissionStepL.Size = new System.Drawing.Size(47, 20);
            this.lMissionStepL.TabIndex = 14;
            this.lMissionStepL.Text = "Step";
            // 
            // lMissionStartV
            // 
            this.lMissionStartV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lMissionStartV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lMissionStartV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMissionStartV.Location = new System.Drawing.Point(125, 69);
            this.lMissionStartV.Name = "lMissionStartV";
            this.lMissionStartV.Size = new System.Drawing.Size(168, 23);
            this.lMissionStartV.TabIndex = 13;
            this.lMissionStartV.Text = "--/--/---- --:--.--";
            this.lMissionStartV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lMissionStartL
            // 
            this.lMissionStartL.AutoSize = true;
            this.lMissionStartL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lMissionStartL.Location = new System.Drawing.Point(3, 69);
            this.lMissionStartL.Name = "lMissionStartL";
            this.lMissionStartL.Size = new System.Drawing.Size(69, 20);
            this.lMissionStartL.TabIndex = 12;
            this.lMissionStartL.Text = "Started";
            // 
            // lLengthD
            // 
            this.lLengthD.AutoSize = true;
            this.lLengthD.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lLengthD.Location = new System.Drawing.Point(123, 127);
            this.lLengthD.Name = "lLengthD";
            this.lLengthD.Size = new System.Drawing.Size(71, 12);
            this.lLengthD.TabIndex = 21;
            this.lLengthD.Text = "(G-HH:MM.SS)";
            // 
            // lMissionLengthV
            // 
            this.lMissionLengthV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(243)))), ((int)(((byte)(242)))));
            this.lMissionLengthV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lMissionLengthV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMissionLengthV.Location = new System.Drawing.Point(125, 139);
            this.lMissionLengthV.Name = "lMissionLengthV";
            this.lMissionLengthV.Size = new System.Drawing.Size(168, 23);
            this.lMissionLengthV.TabIndex = 20;
            this.lMissionLengthV.Text = "--:--.--";
            this.lMissionLengthV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lMissionLengthL
            // 
            this.lMissionLengthL.AutoSize = true;
            this.lMissionLengthL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lMissionLengthL.Location = new System.Drawing.Point(3, 140);
            this.lMissionLengthL.Name = "lMissionLengthL";
            this.lMissionLengthL.Size = new System.Drawing.Size(65, 20);
            this.lMissionLengthL.TabIndex = 19;
            this.lMissionLengthL.Text = "Length";
            // 
            // lExpiryWarning
            // 
            this.lExpiryWarning.AutoSize = true;
            this.lExpiryWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lExpiryWarning.ForeColor = System.Drawing.Color.Red;
            this.lExpiryWarning.Location = new System.Drawing.Point(122, 52);
            this.lExpiryWarning.Name = "lExpiryWarning";
            this.lExpiryWarning.Size = new System.Drawing.Size(160, 13);
            this.lExpiryWarning.TabIndex = 22;
            this.lExpiryWarning.Text = "1 Year since previous calibration";
            this.lExpiryWarning.Visible = false;
            // 
            // RotatorInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lExpiryWarning);
            this.Controls.Add(this.lLengthD);
            this.Controls.Add(this.lMissionLengthV);
            this.Controls.Add(this.lMissionLengthL);
            this.Controls.Add(this.lStepD);
            this.Controls.Add(this.lTotalAcqV);
            this.Controls.Add(this.lTotalAcqL);
            this.Controls.Add(this.lMissionStepV);
            this.Controls.Add(this.lMissionStepL);
            this.Controls.Add(this.lMissionStartV);
            this.Controls.Add(this.lMissionStartL);
            this.Controls.Add(this.lCalibrationV);
            this.Controls.Add(this.lCalibrationL);
            this.Controls.Add(this.lSerialV);
            this.Controls.Add(this.lSerialL);
            this.Name = "RotatorInfo";
            this.Size = new System.Drawing.Size(304, 185);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lCalibrationV;
        private System.Windows.Forms.Label lCalibrationL;
        private System.Windows.Forms.Label lSerialV;
        private System.Windows.Forms.Label lSerialL;
        private System.Windows.Forms.Label lStepD;
        private System.Windows.Forms.Label lTotalAcqV;
        private System.Windows.Forms.Label lTotalAcqL;
        private System.Windows.Forms.Label lMissionStepV;
        private System.Windows.Forms.Label lMissionStepL;
        private System.Windows.Forms.Label lMissionStartV;
        private System.Windows.Forms.Label lMissionStartL;
        private System.Windows.Forms.Label lLengthD;
        private System.Windows.Forms.Label lMissionLengthV;
        private System.Windows.Forms.Label lMissionLengthL;
        private System.Windows.Forms.Label lExpiryWarning;
    }
}
