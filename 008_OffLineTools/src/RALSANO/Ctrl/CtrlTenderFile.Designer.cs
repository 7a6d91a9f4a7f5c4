namespace Off_Line_Tools.RALSANO.Ctrl
{
    partial class CtrlTenderFile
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlTenderFile));
            this.p_Middle = new System.Windows.Forms.Panel();
            this.tvDir = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.p_Main = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.p_Left = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.p_LeftTop = new System.Windows.Forms.Panel();
            this.labCollapseAll = new System.Windows.Forms.PictureBox();
            this.labExpandAll = new System.Windows.Forms.PictureBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.p_Right = new System.Windows.Forms.Panel();
            this.fbd_SelectFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.p_Main.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.p_Left.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.p_LeftTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labCollapseAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labExpandAll)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_Middle
            // 
            this.p_Middle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Middle.Location = new System.Drawing.Point(0, 0);
            this.p_Middle.Name = "p_Middle";
            this.p_Middle.Size = new System.Drawing.Size(668, 472);
            this.p_Middle.TabIndex = 1;
            // 
            // tvDir
            // 
            this.tvDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDir.ImageIndex = 0;
            this.tvDir.ImageList = this.imageList;
            this.tvDir.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tvDir.Location = new System.Drawing.Point(3, 45);
            this.tvDir.Name = "tvDir";
            this.tvDir.SelectedImageIndex = 0;
            this.tvDir.Size = new System.Drawing.Size(218, 424);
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
            this.imageList.Images.SetKeyName(5, "Merge.png");
            // 
            // p_Main
            // 
            this.p_Main.Controls.Add(this.splitContainer1);
            this.p_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Main.Location = new System.Drawing.Point(0, 0);
            this.p_Main.Name = "p_Main";
            this.p_Main.Size = new System.Drawing.Size(1119, 472);
            this.p_Main.TabIndex = 1;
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
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1119, 472);
            this.splitContainer1.SplitterDistance = 224;
            this.splitContainer1.TabIndex = 0;
            // 
            // p_Left
            // 
            this.p_Left.Controls.Add(this.groupBox1);
            this.p_Left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Left.Location = new System.Drawing.Point(0, 0);
            this.p_Left.Name = "p_Left";
            this.p_Left.Size = new System.Drawing.Size(224, 472);
            this.p_Left.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tvDir);
            this.groupBox1.Controls.Add(this.p_LeftTop);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 472);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "文件目录";
            // 
            // p_LeftTop
            // 
            this.p_LeftTop.Controls.Add(this.labCollapseAll);
            this.p_LeftTop.Controls.Add(this.labExpandAll);
            this.p_LeftTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_LeftTop.Location = new System.Drawing.Point(3, 17);
            this.p_LeftTop.Name = "p_LeftTop";
            this.p_LeftTop.Size = new System.Drawing.Size(218, 28);
            this.p_LeftTop.TabIndex = 1;
            // 
            // labCollapseAll
            // 
            this.labCollapseAll.Image = global::Off_Line_Tools.Properties.Resources._513AA;
            this.labCollapseAll.Location = new System.Drawing.Point(35, 8);
            this.labCollapseAll.Name = "labCollapseAll";
            this.labCollapseAll.Size = new System.Drawing.Size(13, 13);
            this.labCollapseAll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.labCollapseAll.TabIndex = 2;
            this.labCollapseAll.TabStop = false;
            this.labCollapseAll.Tag = "-";
            this.labCollapseAll.Click += new System.EventHandler(this.labClick);
            // 
            // labExpandAll
            // 
            this.labExpandAll.Image = global::Off_Line_Tools.Properties.Resources._513BB;
            this.labExpandAll.Location = new System.Drawing.Point(13, 8);
            this.labExpandAll.Name = "labExpandAll";
            this.labExpandAll.Size = new System.Drawing.Size(13, 13);
            this.labExpandAll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.labExpandAll.TabIndex = 1;
            this.labExpandAll.TabStop = false;
            this.labExpandAll.Tag = "+";
            this.labExpandAll.Click += new System.EventHandler(this.labClick);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.p_Middle);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer2.Size = new System.Drawing.Size(891, 472);
            this.splitContainer2.SplitterDistance = 668;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.p_Right);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(219, 472);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "评审指标";
            // 
            // p_Right
            // 
            this.p_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.p_Right.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Right.Location = new System.Drawing.Point(3, 17);
            this.p_Right.Name = "p_Right";
            this.p_Right.Size = new System.Drawing.Size(213, 452);
            this.p_Right.TabIndex = 1;
            // 
            // CtrlTenderFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.p_Main);
            this.Name = "CtrlTenderFile";
            this.Size = new System.Drawing.Size(1119, 472);
            this.p_Main.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.p_Left.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.p_LeftTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.labCollapseAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labExpandAll)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_Middle;
        private System.Windows.Forms.TreeView tvDir;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel p_Main;
        private System.Windows.Forms.Panel p_Right;
        private System.Windows.Forms.Panel p_Left;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.FolderBrowserDialog fbd_SelectFolder;
        private System.Windows.Forms.Panel p_LeftTop;
        private System.Windows.Forms.PictureBox labCollapseAll;
        private System.Windows.Forms.PictureBox labExpandAll;
    }
}
