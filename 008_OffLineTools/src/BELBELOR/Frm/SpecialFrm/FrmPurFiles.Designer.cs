namespace Off_Line_Tools.BELBELOR.Frm.SpecialFrm
{
    partial class FrmPurFiles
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
            this.p_Main = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // p_Main
            // 
            this.p_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.p_Main.Location = new System.Drawing.Point(0, 25);
            this.p_Main.Name = "p_Main";
            this.p_Main.Size = new System.Drawing.Size(1174, 486);
            this.p_Main.TabIndex = 0;
            // 
            // FrmPurFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1173, 510);
            this.Controls.Add(this.p_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "FrmPurFiles";
            this.Text = "查看招标文件";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmPurFiles_FormClosed);
            this.Load += new System.EventHandler(this.FrmPurFiles_Load);
            this.Resize += new System.EventHandler(this.FrmPurFiles_Resize);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel p_Main;
    }
}
