namespace Rotator
{
    partial class OnlineUpdate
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
            this.components = new System.ComponentModel.Container();
            this.lVersion = new System.Windows.Forms.Label();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.lStatus = new System.Windows.Forms.Label();
            this.bUpdate = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.tDownload = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lVersion
            // 
            this.lVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lVersion.Location = new System.Drawing.Point(12, 9);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new System.Drawing.Size(410, 20);
            this.lVersion.TabIndex = 0;
            this.lVersion.Text = "Version";
            // 
            // tbNotes
            // 
            this.tbNotes.Location = new System.Drawing.Point(12, 35);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.ReadOnly = true;
            this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNotes.Size = new System.Drawing.Size(410, 150);
            this.tbNotes.TabIndex = 1;
            this.tbNotes.TabStop = false;
            // 
            // pbDownload
            // 
            this.pbDownload.Location = new System.Drawing.Point(12, 195);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(410, 20);
            this.pbDownload.TabIndex = 2;
            // 
            // lStatus
            // 
            this.lStatus.Location = new System.Drawing.Point(12, 222);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(410, 18);
            this.lStatus.TabIndex = 3;
            // 
            // bUpdate
            // 
            this.bUpdate.Location = new System.Drawing.Point(266, 248);
            this.bUpdate.Name = "bUpdate";
            this.bUpdate.Size = new System.Drawing.Size(75, 25);
            this.bUpdate.TabIndex = 4;
            this.bUpdate.Text = "&Update";
            this.bUpdate.UseVisualStyleBackColor = true;
            this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(347, 248);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 25);
            this.bCancel.TabIndex = 5;
            this.bCancel.Text = "&Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // tDownload
            // 
            this.tDownload.Interval = 200;
            this.tDownload.Tick += new System.EventHandler(this.tDownload_Tick);
            // 
            // OnlineUpdate
            // 
            this.AcceptButton = this.bUpdate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(434, 285);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bUpdate);
            this.Controls.Add(this.lStatus);
            this.Controls.Add(this.pbDownload);
            this.Controls.Add(this.tbNotes);
            this.Controls.Add(this.lVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OnlineUpdate";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Online update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnlineUpdate_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lVersion;
        private System.Windows.Forms.TextBox tbNotes;
        private System.Windows.Forms.ProgressBar pbDownload;
        private System.Windows.Forms.Label lStatus;
        private System.Windows.Forms.Button bUpdate;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Timer tDownload;
    }
}
