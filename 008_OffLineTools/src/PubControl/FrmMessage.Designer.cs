namespace Off_Line_Tools.PubControl
{
    partial class FrmMessage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.p_Right = new System.Windows.Forms.Panel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.p_Bottom = new System.Windows.Forms.Panel();
            this.p_Left = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.labMsg = new System.Windows.Forms.Label();
            this.fbdFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.p_Right.SuspendLayout();
            this.p_Bottom.SuspendLayout();
            this.p_Left.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_Right
            // 
            this.p_Right.Controls.Add(this.btnPrint);
            this.p_Right.Dock = System.Windows.Forms.DockStyle.Right;
            this.p_Right.Location = new System.Drawing.Point(120, 0);
            this.p_Right.Name = "p_Right";
            this.p_Right.Size = new System.Drawing.Size(120, 36);
            this.p_Right.TabIndex = 3;
            // 
            // btnPrint
            // 
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrint.Location = new System.Drawing.Point(0, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(120, 36);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "生成投标回执";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // p_Bottom
            // 
            this.p_Bottom.Controls.Add(this.p_Left);
            this.p_Bottom.Controls.Add(this.p_Right);
            this.p_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Bottom.Location = new System.Drawing.Point(0, 48);
            this.p_Bottom.Name = "p_Bottom";
            this.p_Bottom.Size = new System.Drawing.Size(240, 36);
            this.p_Bottom.TabIndex = 5;
            // 
            // p_Left
            // 
            this.p_Left.Controls.Add(this.btnOK);
            this.p_Left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Left.Location = new System.Drawing.Point(0, 0);
            this.p_Left.Name = "p_Left";
            this.p_Left.Size = new System.Drawing.Size(120, 36);
            this.p_Left.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOK.Location = new System.Drawing.Point(0, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 36);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // labMsg
            // 
            this.labMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labMsg.Font = new System.Drawing.Font("宋体", 12F);
            this.labMsg.Location = new System.Drawing.Point(0, 0);
            this.labMsg.Name = "labMsg";
            this.labMsg.Size = new System.Drawing.Size(240, 48);
            this.labMsg.TabIndex = 4;
            this.labMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 84);
            this.Controls.Add(this.labMsg);
            this.Controls.Add(this.p_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "提示";
            this.p_Right.ResumeLayout(false);
            this.p_Bottom.ResumeLayout(false);
            this.p_Left.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_Right;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel p_Bottom;
        private System.Windows.Forms.Panel p_Left;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label labMsg;
        private System.Windows.Forms.FolderBrowserDialog fbdFolder;
    }
}
