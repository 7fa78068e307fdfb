namespace Rotator
{
    partial class RotatorAccMission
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
            this.pLeft = new System.Windows.Forms.Panel();
            this.view3d = new RotatorMissionControl._3dView();
            this.bOpen = new System.Windows.Forms.Button();
            this.rotatorInfo = new RotatorInfo.RotatorInfo();
            this.rotMission = new RotatorMissionControl.RotMission();
            this.pLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pLeft
            // 
            this.pLeft.Controls.Add(this.view3d);
            this.pLeft.Controls.Add(this.bOpen);
            this.pLeft.Controls.Add(this.rotatorInfo);
            this.pLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pLeft.Location = new System.Drawing.Point(0, 0);
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(310, 520);
            this.pLeft.TabIndex = 0;
            // 
            // view3d
            // 
            this.view3d.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.view3d.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view3d.Location = new System.Drawing.Point(0, 200);
            this.view3d.Name = "view3d";
            this.view3d.Size = new System.Drawing.Size(310, 285);
            this.view3d.TabIndex = 1;
            // 
            // bOpen
            // 
            this.bOpen.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bOpen.Location = new System.Drawing.Point(0, 485);
            this.bOpen.Name = "bOpen";
            this.bOpen.Size = new System.Drawing.Size(310, 35);
            this.bOpen.TabIndex = 2;
            this.bOpen.Text = "&Open...";
            this.bOpen.UseVisualStyleBackColor = true;
            this.bOpen.Click += new System.EventHandler(this.bOpen_Click);
            // 
            // rotatorInfo
            // 
            this.rotatorInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.rotatorInfo.Location = new System.Drawing.Point(0, 0);
            this.rotatorInfo.Name = "rotatorInfo";
            this.rotatorInfo.Size = new System.Drawing.Size(310, 200);
            this.rotatorInfo.TabIndex = 0;
            // 
            // rotMission
            // 
            this.rotMission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rotMission.Location = new System.Drawing.Point(310, 0);
            this.rotMission.Name = "rotMission";
            this.rotMission.Size = new System.Drawing.Size(875, 520);
            this.rotMission.TabIndex = 1;
            // 
            // RotatorAccMission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1185, 520);
            this.Controls.Add(this.rotMission);
            this.Controls.Add(this.pLeft);
            this.MinimumSize = new System.Drawing.Size(1000, 480);
            this.Name = "RotatorAccMission";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mission";
            this.Load += new System.EventHandler(this.RotatorAccMission_Load);
            this.pLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pLeft;
        private RotatorMissionControl._3dView view3d;
        private System.Windows.Forms.Button bOpen;
        private RotatorInfo.RotatorInfo rotatorInfo;
        private RotatorMissionControl.RotMission rotMission;
    }
}
