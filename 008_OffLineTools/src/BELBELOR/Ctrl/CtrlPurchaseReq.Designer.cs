namespace Off_Line_Tools.BELBELOR.Ctrl
{
    partial class CtrlPurchaseReq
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlPurchaseReq));
            this.p_Middle = new System.Windows.Forms.Panel();
            this.tvDir = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.p_Main = new System.Windows.Forms.Panel();
            this.p_Left = new System.Windows.Forms.Panel();
            this.tab = new System.Windows.Forms.TabControl();
            this.tpDir = new System.Windows.Forms.TabPage();
            this.tpQuota = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.p_Main.SuspendLayout();
            this.p_Left.SuspendLayout();
            this.tab.SuspendLayout();
            this.tpDir.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_Middle
            // 
            this.p_Middle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Middle.Location = new System.Drawing.Point(0, 0);
            this.p_Middle.Name = "p_Middle";
            this.p_Middle.Size = new System.Drawing.Size(887, 472);
            this.p_Middle.TabIndex = 1;
            // 
            // tvDir
            // 
            this.tvDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDir.ImageIndex = 0;
            this.tvDir.ImageList = this.imageList;
            this.tvDir.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tvDir.Location = new System.Drawing.Point(3, 3);
            this.tvDir.Name = "tvDir";
            this.tvDir.SelectedImageIndex = 0;
            this.tvDir.Size = new System.Drawing.Size(214, 440);
            this.tvDir.TabIndex = 0;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "closeFolder.png");
            this.imageList.Images.SetKeyName(1, "openHasFile.png");
            this.imageList.Images.SetKeyName(2, "openNoFile.png");
            this.imageList.Images.SetKeyName(3, "word.png");
            this.imageList.Images.SetKeyName(4, "wordLock.png");
            // 
            // p_Main
            // 
            this.p_Main.Controls.Add(this.p_Middle);
            this.p_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Main.Location = new System.Drawing.Point(0, 0);
            this.p_Main.Name = "p_Main";
            this.p_Main.Size = new System.Drawing.Size(887, 472);
            this.p_Main.TabIndex = 1;
            // 
            // p_Left
            // 
            this.p_Left.Controls.Add(this.tab);
            this.p_Left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Left.Location = new System.Drawing.Point(0, 0);
            this.p_Left.Name = "p_Left";
            this.p_Left.Size = new System.Drawing.Size(228, 472);
            this.p_Left.TabIndex = 0;
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tpDir);
            this.tab.Controls.Add(this.tpQuota);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(228, 472);
            this.tab.TabIndex = 0;
            // 
            // tpDir
            // 
            this.tpDir.Controls.Add(this.tvDir);
            this.tpDir.Location = new System.Drawing.Point(4, 22);
            this.tpDir.Name = "tpDir";
            this.tpDir.Padding = new System.Windows.Forms.Padding(3);
            this.tpDir.Size = new System.Drawing.Size(220, 446);
            this.tpDir.TabIndex = 0;
            this.tpDir.Text = "目录";
            this.tpDir.UseVisualStyleBackColor = true;
            // 
            // tpQuota
            // 
            this.tpQuota.Location = new System.Drawing.Point(4, 22);
            this.tpQuota.Name = "tpQuota";
            this.tpQuota.Padding = new System.Windows.Forms.Padding(3);
            this.tpQuota.Size = new System.Drawing.Size(217, 446);
            this.tpQuota.TabIndex = 1;
            this.tpQuota.Text = "指标";
            this.tpQuota.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.p_Left);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.p_Main);
            this.splitContainer1.Size = new System.Drawing.Size(1119, 472);
            this.splitContainer1.SplitterDistance = 228;
            this.splitContainer1.TabIndex = 2;
            // 
            // CtrlPurchaseReq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "CtrlPurchaseReq";
            this.Size = new System.Drawing.Size(1119, 472);
            this.p_Main.ResumeLayout(false);
            this.p_Left.ResumeLayout(false);
            this.tab.ResumeLayout(false);
            this.tpDir.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_Middle;
        private System.Windows.Forms.TreeView tvDir;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel p_Main;
        private System.Windows.Forms.Panel p_Left;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tpDir;
        private System.Windows.Forms.TabPage tpQuota;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
