namespace TSLLibrary {
    partial class TSLOperators {
        private System.Collections.Generic.List<TSL.OPERATOR> operators;
        private int lastOperatorId;
        private TSL.OPERATOR selectedOperator;

        private System.Windows.Forms.ListBox lbOperator;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOk;
        private ucTSLOperator ucTSLOperator1;

        private void Init()
        {
            operators           = null;
            lastOperatorId      = -1;
            selectedOperator    = null;
        }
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSLOperators));
            this.lbOperator = new System.Windows.Forms.ListBox();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.ucTSLOperator1 = new TSLLibrary.ucTSLOperator();
            this.SuspendLayout();
            // 
            // lbOperator
            // 
            this.lbOperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbOperator.FormattingEnabled = true;
            this.lbOperator.Location = new System.Drawing.Point(8, 8);
            this.lbOperator.Name = "lbOperator";
            this.lbOperator.Size = new System.Drawing.Size(138, 147);
            this.lbOperator.TabIndex = 1;
            this.lbOperator.SelectedIndexChanged += new System.EventHandler(this.lbOperator_SelectedIndexChanged);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(12, 166);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 10;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(417, 166);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 9;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // ucTSLOperator1
            // 
            this.ucTSLOperator1.Location = new System.Drawing.Point(152, 12);
            this.ucTSLOperator1.Name = "ucTSLOperator1";
            this.ucTSLOperator1.Size = new System.Drawing.Size(345, 137);
            this.ucTSLOperator1.TabIndex = 11;
            // 
            // TSLOperators
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 201);
            this.Controls.Add(this.ucTSLOperator1);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.lbOperator);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TSLOperators";
            this.Text = "TSLOperators";
            this.Load += new System.EventHandler(this.TSLOperators_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
