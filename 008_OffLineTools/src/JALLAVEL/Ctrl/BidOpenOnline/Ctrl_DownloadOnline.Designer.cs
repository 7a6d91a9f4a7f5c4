namespace Off_Line_Tools.JALLAVEL.Ctrl.BidOpenOnline
{
    partial class Ctrl_DownloadOnline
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.pb = new System.Windows.Forms.ProgressBar();
            this.lbMsg = new System.Windows.Forms.ListBox();
            this.btn_Data = new System.Windows.Forms.Button();
            this.p_Bottom = new System.Windows.Forms.FlowLayoutPanel();
            this.p_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pb
            // 
            this.pb.Dock = System.Windows.Forms.DockStyle.Top;
            this.pb.Location = new System.Drawing.Point(0, 0);
            this.pb.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(1336, 43);
            this.pb.TabIndex = 0;
            // 
            // lbMsg
            // 
            this.lbMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMsg.Font = new System.Drawing.Font("宋体", 11F);
            this.lbMsg.FormattingEnabled = true;
            this.lbMsg.ItemHeight = 22;
            this.lbMsg.Location = new System.Drawing.Point(0, 43);
            this.lbMsg.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(1336, 605);
            this.lbMsg.TabIndex = 1;
            // 
            // btn_Data
            // 
            this.btn_Data.Location = new System.Drawing.Point(4, 5);
            this.btn_Data.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btn_Data.Name = "btn_Data";
            this.btn_Data.Size = new System.Drawing.Size(130, 55);
            this.btn_Data.TabIndex = 0;
            this.btn_Data.Text = "获取项目信息";
            this.btn_Data.UseVisualStyleBackColor = true;
            this.btn_Data.Click += new System.EventHandler(this.btn_Data_Click);
            // 
            // p_Bottom
            // 
            this.p_Bottom.AutoSize = true;
            this.p_Bottom.Controls.Add(this.btn_Data);
            this.p_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Bottom.Location = new System.Drawing.Point(0, 648);
            this.p_Bottom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.p_Bottom.Name = "p_Bottom";
            this.p_Bottom.Size = new System.Drawing.Size(1336, 65);
            this.p_Bottom.TabIndex = 3;
            // 
            // Ctrl_DownloadOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbMsg);
            this.Controls.Add(this.p_Bottom);
            this.Controls.Add(this.pb);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Ctrl_DownloadOnline";
            this.Size = new System.Drawing.Size(1336, 713);
            this.p_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ProgressBar pb;
        private System.Windows.Forms.ListBox lbMsg;
        private System.Windows.Forms.Button btn_Data;
        private System.Windows.Forms.FlowLayoutPanel p_Bottom;
    }
}
