namespace Off_Line_Tools.BELBELOR.Frm
{
    partial class FrmWordModel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWordModel));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("土地");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("办公用房");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("宿舍用房");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("建筑物", new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("采购品目", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("计算机");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("打印机");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("复印机");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("投影仪");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("办公自动化设备", new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9});
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tssbCreateTemplate = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmPrivate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPublic = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmInputTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbtnBookmark = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTableBookmark = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDeleteBookmark = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsBtnUpLoad = new System.Windows.Forms.ToolStripButton();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlTables = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tvItems = new System.Windows.Forms.TreeView();
            this.lbField = new System.Windows.Forms.ListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lbItems = new System.Windows.Forms.ListBox();
            this.tab_MakeTempMain = new System.Windows.Forms.TabControl();
            this.tp_DocEdit = new System.Windows.Forms.TabPage();
            this.pnlTop.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlTables.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tab_MakeTempMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFile
            // 
            this.openFile.FileName = "请选择文件";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.toolStrip1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1066, 25);
            this.pnlTop.TabIndex = 5;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssbCreateTemplate,
            this.tsbtnEdit,
            this.tsbtnBookmark,
            this.toolStripButton1,
            this.tsbtnTableBookmark,
            this.tsbtnDeleteBookmark,
            this.tsbtnSave,
            this.tsBtnUpLoad});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1066, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "保存模板";
            // 
            // tssbCreateTemplate
            // 
            this.tssbCreateTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssbCreateTemplate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPrivate,
            this.tsmPublic,
            this.tsmInputTemplate});
            this.tssbCreateTemplate.Image = ((System.Drawing.Image)(resources.GetObject("tssbCreateTemplate.Image")));
            this.tssbCreateTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tssbCreateTemplate.Name = "tssbCreateTemplate";
            this.tssbCreateTemplate.Size = new System.Drawing.Size(72, 22);
            this.tssbCreateTemplate.Text = "创建模板";
            // 
            // tsmPrivate
            // 
            this.tsmPrivate.Name = "tsmPrivate";
            this.tsmPrivate.Size = new System.Drawing.Size(152, 22);
            this.tsmPrivate.Text = "创建私有模板";
            this.tsmPrivate.Click += new System.EventHandler(this.tsmPrivate_Click);
            // 
            // tsmPublic
            // 
            this.tsmPublic.Name = "tsmPublic";
            this.tsmPublic.Size = new System.Drawing.Size(152, 22);
            this.tsmPublic.Text = "创建公共模板";
            this.tsmPublic.Click += new System.EventHandler(this.tsmPublic_Click);
            // 
            // tsmInputTemplate
            // 
            this.tsmInputTemplate.Name = "tsmInputTemplate";
            this.tsmInputTemplate.Size = new System.Drawing.Size(152, 22);
            this.tsmInputTemplate.Text = "导入模板";
            this.tsmInputTemplate.Click += new System.EventHandler(this.tsmInputTemplate_Click);
            // 
            // tsbtnEdit
            // 
            this.tsbtnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnEdit.Image")));
            this.tsbtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnEdit.Name = "tsbtnEdit";
            this.tsbtnEdit.Size = new System.Drawing.Size(84, 22);
            this.tsbtnEdit.Text = "编辑本地模板";
            this.tsbtnEdit.Click += new System.EventHandler(this.tsbtnEdit_Click);
            // 
            // tsbtnBookmark
            // 
            this.tsbtnBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnBookmark.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnBookmark.Image")));
            this.tsbtnBookmark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnBookmark.Name = "tsbtnBookmark";
            this.tsbtnBookmark.Size = new System.Drawing.Size(84, 22);
            this.tsbtnBookmark.Text = "创建普通标签";
            this.tsbtnBookmark.Click += new System.EventHandler(this.tsbtnBookmark_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(84, 22);
            this.toolStripButton1.Text = "创建个性标签";
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // tsbtnTableBookmark
            // 
            this.tsbtnTableBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnTableBookmark.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnTableBookmark.Image")));
            this.tsbtnTableBookmark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTableBookmark.Name = "tsbtnTableBookmark";
            this.tsbtnTableBookmark.Size = new System.Drawing.Size(84, 22);
            this.tsbtnTableBookmark.Text = "创建表格标签";
            this.tsbtnTableBookmark.Click += new System.EventHandler(this.tsbtnTableBookmark_Click);
            // 
            // tsbtnDeleteBookmark
            // 
            this.tsbtnDeleteBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnDeleteBookmark.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDeleteBookmark.Image")));
            this.tsbtnDeleteBookmark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDeleteBookmark.Name = "tsbtnDeleteBookmark";
            this.tsbtnDeleteBookmark.Size = new System.Drawing.Size(60, 22);
            this.tsbtnDeleteBookmark.Text = "删除标签";
            this.tsbtnDeleteBookmark.Click += new System.EventHandler(this.tsbtnDeleteBookmark_Click);
            // 
            // tsbtnSave
            // 
            this.tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSave.Image")));
            this.tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSave.Name = "tsbtnSave";
            this.tsbtnSave.Size = new System.Drawing.Size(60, 22);
            this.tsbtnSave.Text = "保存模板";
            this.tsbtnSave.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // tsBtnUpLoad
            // 
            this.tsBtnUpLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnUpLoad.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnUpLoad.Image")));
            this.tsBtnUpLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnUpLoad.Name = "tsBtnUpLoad";
            this.tsBtnUpLoad.Size = new System.Drawing.Size(72, 22);
            this.tsBtnUpLoad.Text = "上传服务器";
            this.tsBtnUpLoad.Visible = false;
            this.tsBtnUpLoad.Click += new System.EventHandler(this.tsBtnUpLoad_Click);
            // 
            // pnlFill
            // 
            this.pnlFill.Controls.Add(this.splitContainer1);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 25);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(1066, 717);
            this.pnlFill.TabIndex = 6;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tab_MakeTempMain);
            this.splitContainer1.Size = new System.Drawing.Size(1066, 717);
            this.splitContainer1.SplitterDistance = 180;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlTables);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(176, 713);
            this.panel2.TabIndex = 1;
            // 
            // pnlTables
            // 
            this.pnlTables.Controls.Add(this.groupBox3);
            this.pnlTables.Controls.Add(this.groupBox4);
            this.pnlTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTables.Location = new System.Drawing.Point(0, 0);
            this.pnlTables.Name = "pnlTables";
            this.pnlTables.Size = new System.Drawing.Size(176, 713);
            this.pnlTables.TabIndex = 4;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panelTop);
            this.groupBox3.Controls.Add(this.lbField);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 96);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(176, 617);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "选择字段标签";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.groupBox1);
            this.panelTop.Location = new System.Drawing.Point(3, 316);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(176, 297);
            this.panelTop.TabIndex = 3;
            this.panelTop.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tvItems);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(176, 297);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择品目";
            // 
            // tvItems
            // 
            this.tvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvItems.FullRowSelect = true;
            this.tvItems.HideSelection = false;
            this.tvItems.Location = new System.Drawing.Point(3, 17);
            this.tvItems.Name = "tvItems";
            treeNode1.Name = "节点0";
            treeNode1.Tag = "1";
            treeNode1.Text = "土地";
            treeNode2.Name = "节点5";
            treeNode2.Tag = "21";
            treeNode2.Text = "办公用房";
            treeNode3.Name = "节点7";
            treeNode3.Tag = "22";
            treeNode3.Text = "宿舍用房";
            treeNode4.Name = "节点2";
            treeNode4.Tag = "2";
            treeNode4.Text = "建筑物";
            treeNode5.Name = "节点12";
            treeNode5.Tag = "0";
            treeNode5.Text = "采购品目";
            treeNode6.Name = "节点1";
            treeNode6.Text = "计算机";
            treeNode7.Name = "节点2";
            treeNode7.Text = "打印机";
            treeNode8.Name = "节点3";
            treeNode8.Text = "复印机";
            treeNode9.Name = "节点4";
            treeNode9.Text = "投影仪";
            treeNode10.Name = "节点0";
            treeNode10.Text = "办公自动化设备";
            this.tvItems.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode10});
            this.tvItems.Size = new System.Drawing.Size(170, 277);
            this.tvItems.TabIndex = 6;
            this.tvItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvItems_AfterSelect);
            // 
            // lbField
            // 
            this.lbField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbField.FormattingEnabled = true;
            this.lbField.ItemHeight = 12;
            this.lbField.Items.AddRange(new object[] {
            "项目名称",
            "项目完工时间",
            "负责人"});
            this.lbField.Location = new System.Drawing.Point(3, 17);
            this.lbField.Name = "lbField";
            this.lbField.Size = new System.Drawing.Size(170, 597);
            this.lbField.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lbItems);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(176, 96);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "选择数据表";
            // 
            // lbItems
            // 
            this.lbItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbItems.FormattingEnabled = true;
            this.lbItems.ItemHeight = 12;
            this.lbItems.Items.AddRange(new object[] {
            "项目信息",
            "实施方案",
            "开标一览表",
            "评审指标表"});
            this.lbItems.Location = new System.Drawing.Point(3, 17);
            this.lbItems.Name = "lbItems";
            this.lbItems.Size = new System.Drawing.Size(170, 76);
            this.lbItems.TabIndex = 0;
            this.lbItems.SelectedIndexChanged += new System.EventHandler(this.lbItems_SelectedIndexChanged);
            // 
            // tab_MakeTempMain
            // 
            this.tab_MakeTempMain.Controls.Add(this.tp_DocEdit);
            this.tab_MakeTempMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_MakeTempMain.Location = new System.Drawing.Point(0, 0);
            this.tab_MakeTempMain.Name = "tab_MakeTempMain";
            this.tab_MakeTempMain.SelectedIndex = 0;
            this.tab_MakeTempMain.Size = new System.Drawing.Size(879, 713);
            this.tab_MakeTempMain.TabIndex = 1;
            // 
            // tp_DocEdit
            // 
            this.tp_DocEdit.Location = new System.Drawing.Point(4, 22);
            this.tp_DocEdit.Name = "tp_DocEdit";
            this.tp_DocEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tp_DocEdit.Size = new System.Drawing.Size(871, 687);
            this.tp_DocEdit.TabIndex = 0;
            this.tp_DocEdit.Text = "文档编辑区";
            this.tp_DocEdit.UseVisualStyleBackColor = true;
            // 
            // FrmWordModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1066, 742);
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlTop);
            this.MaximizeBox = false;
            this.Name = "FrmWordModel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模板制作：请选择数据表中的字段标签,然后在Word模板中的光标位置,单击\"创建单独标签\"按钮,进行关联绑定";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWordModel_FormClosing);
            this.Load += new System.EventHandler(this.frmWordModel_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlFill.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlTables.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tab_MakeTempMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel pnlFill;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripButton tsbtnSave;
        private System.Windows.Forms.ToolStripButton tsbtnBookmark;
        private System.Windows.Forms.ToolStripButton tsBtnUpLoad;
        private System.Windows.Forms.ToolStripButton tsbtnTableBookmark;
        private System.Windows.Forms.ToolStripButton tsbtnEdit;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel pnlTables;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListBox lbField;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripButton tsbtnDeleteBookmark;
        private System.Windows.Forms.TabControl tab_MakeTempMain;
        private System.Windows.Forms.TabPage tp_DocEdit;
        private System.Windows.Forms.ToolStripSplitButton tssbCreateTemplate;
        private System.Windows.Forms.ToolStripMenuItem tsmPrivate;
        private System.Windows.Forms.ToolStripMenuItem tsmPublic;
        private System.Windows.Forms.ToolStripMenuItem tsmInputTemplate;
        private System.Windows.Forms.ListBox lbItems;
        private System.Windows.Forms.TreeView tvItems;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
    }
}
