namespace TELDARA.CONTROLS.SystemSetting
{
    partial class FrmSystemSetting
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.p_Left = new System.Windows.Forms.Panel();
            this.tv_Items = new System.Windows.Forms.TreeView();
            this.p_Right = new System.Windows.Forms.Panel();
            this.p_Bottom = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.p_Left.SuspendLayout();
            this.p_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_Left
            // 
            this.p_Left.Controls.Add(this.tv_Items);
            this.p_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.p_Left.Location = new System.Drawing.Point(0, 0);
            this.p_Left.Name = "p_Left";
            this.p_Left.Size = new System.Drawing.Size(200, 390);
            this.p_Left.TabIndex = 0;
            // 
            // tv_Items
            // 
            this.tv_Items.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_Items.Location = new System.Drawing.Point(0, 0);
            this.tv_Items.Name = "tv_Items";
            this.tv_Items.Size = new System.Drawing.Size(200, 390);
            this.tv_Items.TabIndex = 0;
            // 
            // p_Right
            // 
            this.p_Right.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.p_Right.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Right.Location = new System.Drawing.Point(200, 0);
            this.p_Right.Name = "p_Right";
            this.p_Right.Size = new System.Drawing.Size(619, 390);
            this.p_Right.TabIndex = 1;
            // 
            // p_Bottom
            // 
            this.p_Bottom.BackColor = System.Drawing.Color.LightGray;
            this.p_Bottom.Controls.Add(this.button1);
            this.p_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Bottom.Location = new System.Drawing.Point(0, 390);
            this.p_Bottom.Name = "p_Bottom";
            this.p_Bottom.Size = new System.Drawing.Size(819, 65);
            this.p_Bottom.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(612, 30);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "保存";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FrmSystemSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 455);
            this.Controls.Add(this.p_Right);
            this.Controls.Add(this.p_Left);
            this.Controls.Add(this.p_Bottom);
            this.Name = "FrmSystemSetting";
            this.Text = "FrmSystemSetting";
            this.p_Left.ResumeLayout(false);
            this.p_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_Left;
        private System.Windows.Forms.TreeView tv_Items;
        private System.Windows.Forms.Panel p_Right;
        private System.Windows.Forms.Panel p_Bottom;
        private System.Windows.Forms.Button button1;
    }
}
