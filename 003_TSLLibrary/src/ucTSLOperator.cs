using System;
using System.Drawing;
using System.Windows.Forms;

namespace TSLLibrary
{
    // Shows one operator: name, tag and signature.
    public class ucTSLOperator : UserControl
    {
        private Label lName;
        private Label lTag;
        private PictureBox pbSignature;

        public ucTSLOperator()
        {
            lName = new Label();
            lTag = new Label();
            pbSignature = new PictureBox();
            SuspendLayout();
            lName.Location = new Point(3, 3);
            lName.Size = new Size(339, 20);
            lName.Name = "lName";
            lTag.Location = new Point(3, 25);
            lTag.Size = new Size(339, 20);
            lTag.Name = "lTag";
            pbSignature.Location = new Point(3, 48);
            pbSignature.Size = new Size(339, 86);
            pbSignature.SizeMode = PictureBoxSizeMode.Zoom;
            pbSignature.Name = "pbSignature";
            Controls.Add(lName);
            Controls.Add(lTag);
            Controls.Add(pbSignature);
            Name = "ucTSLOperator";
            Size = new Size(345, 137);
            ResumeLayout(false);
        }

        public void Set(TSL.OPERATOR operator_)
        {
            lName.Text = operator_ != null ? operator_.Name : string.Empty;
            lTag.Text = operator_ != null ? operator_.Tag : string.Empty;
            pbSignature.Image = operator_ != null ? operator_.Signature : null;
        }
    }
}
