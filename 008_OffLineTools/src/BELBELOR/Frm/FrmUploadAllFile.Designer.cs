namespace Off_Line_Tools.BELBELOR.Frm
{
    partial class FrmUploadAllFile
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.p_Top = new System.Windows.Forms.Panel();
            this.tabTemplate = new System.Windows.Forms.TabControl();
            this.tpLocalhost = new System.Windows.Forms.TabPage();
            this.ctrlLocalhostTemplate1 = new Off_Line_Tools.BELBELOR.Ctrl.CtrlLocalhostTemplate();
            this.tpServer = new System.Windows.Forms.TabPage();
            this.ctrlServerTemplate1 = new Off_Line_Tools.BELBELOR.Ctrl.CtrlServerTemplate();
            this.p_Top.SuspendLayout();
            this.tabTemplate.SuspendLayout();
            this.tpLocalhost.SuspendLayout();
            this.tpServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_Top
            // 
            this.p_Top.Controls.Add(this.tabTemplate);
            this.p_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Top.Location = new System.Drawing.Point(0, 0);
            this.p_Top.Name = "p_Top";
            this.p_Top.Size = new System.Drawing.Size(633, 445);
            this.p_Top.TabIndex = 18;
            // 
            // tabTemplate
            // 
            this.tabTemplate.Controls.Add(this.tpLocalhost);
            this.tabTemplate.Controls.Add(this.tpServer);
            this.tabTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTemplate.Location = new System.Drawing.Point(0, 0);
            this.tabTemplate.Name = "tabTemplate";
            this.tabTemplate.SelectedIndex = 0;
            this.tabTemplate.Size = new System.Drawing.Size(633, 445);
            this.tabTemplate.TabIndex = 13;
            // 
            // tpLocalhost
            // 
            this.tpLocalhost.Controls.Add(this.ctrlLocalhostTemplate1);
            this.tpLocalhost.Location = new System.Drawing.Point(4, 22);
            this.tpLocalhost.Name = "tpLocalhost";
            this.tpLocalhost.Padding = new System.Windows.Forms.Padding(3);
            this.tpLocalhost.Size = new System.Drawing.Size(625, 419);
            this.tpLocalhost.TabIndex = 0;
            this.tpLocalhost.Text = "本地模板";
            this.tpLocalhost.UseVisualStyleBackColor = true;
            // 
            // ctrlLocalhostTemplate1
            // 
            this.ctrlLocalhostTemplate1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlLocalhostTemplate1.Location = new System.Drawing.Point(3, 3);
            this.ctrlLocalhostTemplate1.Name = "ctrlLocalhostTemplate1";
            this.ctrlLocalhostTemplate1.Size = new System.Drawing.Size(619, 413);
            this.ctrlLocalhostTemplate1.TabIndex = 0;
            this.ctrlLocalhostTemplate1.LocalTemplateUploaded += new System.EventHandler(this.ctrlLocalhostTemplate1_LocalTemplateUploaded);
            // 
            // tpServer
            // 
            this.tpServer.Controls.Add(this.ctrlServerTemplate1);
            this.tpServer.Location = new System.Drawing.Point(4, 22);
            this.tpServer.Name = "tpServer";
            this.tpServer.Padding = new System.Windows.Forms.Padding(3);
            this.tpServer.Size = new System.Drawing.Size(625, 419);
            this.tpServer.TabIndex = 1;
            this.tpServer.Text = "服务器模板";
            this.tpServer.UseVisualStyleBackColor = true;
            // 
            // ctrlServerTemplate1
            // 
            this.ctrlServerTemplate1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlServerTemplate1.Location = new System.Drawing.Point(3, 3);
            this.ctrlServerTemplate1.Name = "ctrlServerTemplate1";
            this.ctrlServerTemplate1.Size = new System.Drawing.Size(619, 413);
            this.ctrlServerTemplate1.TabIndex = 0;
            // 
            // FrmUploadAllFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 445);
            this.Controls.Add(this.p_Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUploadAllFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模板管理";
            this.p_Top.ResumeLayout(false);
            this.tabTemplate.ResumeLayout(false);
            this.tpLocalhost.ResumeLayout(false);
            this.tpServer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel p_Top;
        private System.Windows.Forms.TabControl tabTemplate;
        private System.Windows.Forms.TabPage tpLocalhost;
        private System.Windows.Forms.TabPage tpServer;
        private Off_Line_Tools.BELBELOR.Ctrl.CtrlServerTemplate ctrlServerTemplate1;
        private Off_Line_Tools.BELBELOR.Ctrl.CtrlLocalhostTemplate ctrlLocalhostTemplate1;
    }
}
