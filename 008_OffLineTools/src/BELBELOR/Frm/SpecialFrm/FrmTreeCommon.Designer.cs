namespace Off_Line_Tools.BELBELOR.Frm.SpecialFrm
{
    partial class FrmTreeCommon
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTreeCommon));
            this.treeView_PurchaseItems = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.plWaiting = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ts = new ToolStripEx(this.components);
            this.tsSave = new System.Windows.Forms.ToolStripButton();
            this.tsCheckAll = new System.Windows.Forms.ToolStripButton();
            this.tsCheckAllOff = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            this.plWaiting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.ts.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView_PurchaseItems
            // 
            this.treeView_PurchaseItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView_PurchaseItems.BackColor = System.Drawing.Color.LightGray;
            this.treeView_PurchaseItems.CheckBoxes = true;
            this.treeView_PurchaseItems.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView_PurchaseItems.Location = new System.Drawing.Point(0, 0);
            this.treeView_PurchaseItems.Name = "treeView_PurchaseItems";
            this.treeView_PurchaseItems.Size = new System.Drawing.Size(744, 404);
            this.treeView_PurchaseItems.TabIndex = 1;
            this.treeView_PurchaseItems.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_PurchaseItems_BeforeExpand);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plWaiting);
            this.panel1.Controls.Add(this.treeView_PurchaseItems);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(744, 404);
            this.panel1.TabIndex = 7;
            // 
            // plWaiting
            // 
            this.plWaiting.BackColor = System.Drawing.Color.Transparent;
            this.plWaiting.Controls.Add(this.label1);
            this.plWaiting.Controls.Add(this.pictureBox1);
            this.plWaiting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plWaiting.Location = new System.Drawing.Point(0, 0);
            this.plWaiting.Name = "plWaiting";
            this.plWaiting.Size = new System.Drawing.Size(744, 404);
            this.plWaiting.TabIndex = 2;
            this.plWaiting.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(286, 249);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "正在加载数据，请耐心等待.......!";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(308, 101);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(136, 130);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ts
            // 
            this.ts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSave,
            this.tsCheckAll,
            this.tsCheckAllOff});
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.Size = new System.Drawing.Size(744, 25);
            this.ts.TabIndex = 6;
            this.ts.Text = "toolStrip1";
            // 
            // tsSave
            // 
            this.tsSave.Image = ((System.Drawing.Image)(resources.GetObject("tsSave.Image")));
            this.tsSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSave.Name = "tsSave";
            this.tsSave.Size = new System.Drawing.Size(52, 22);
            this.tsSave.Text = "确定";
            this.tsSave.Click += new System.EventHandler(this.tsSave_Click);
            // 
            // tsCheckAll
            // 
            this.tsCheckAll.Image = ((System.Drawing.Image)(resources.GetObject("tsCheckAll.Image")));
            this.tsCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCheckAll.Name = "tsCheckAll";
            this.tsCheckAll.Size = new System.Drawing.Size(52, 22);
            this.tsCheckAll.Text = "全国";
            this.tsCheckAll.Click += new System.EventHandler(this.tsCheckAll_Click);
            // 
            // tsCheckAllOff
            // 
            this.tsCheckAllOff.Image = ((System.Drawing.Image)(resources.GetObject("tsCheckAllOff.Image")));
            this.tsCheckAllOff.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCheckAllOff.Name = "tsCheckAllOff";
            this.tsCheckAllOff.Size = new System.Drawing.Size(64, 22);
            this.tsCheckAllOff.Text = "全不选";
            this.tsCheckAllOff.Click += new System.EventHandler(this.tsCheckAllOff_Click);
            // 
            // FrmTreeCommon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 429);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmTreeCommon";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmTreeCommon";
            this.Shown += new System.EventHandler(this.FrmTreeCommon_Shown);
            this.panel1.ResumeLayout(false);
            this.plWaiting.ResumeLayout(false);
            this.plWaiting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ts.ResumeLayout(false);
            this.ts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView treeView_PurchaseItems;
        private ToolStripEx ts;
        private System.Windows.Forms.ToolStripButton tsSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripButton tsCheckAll;
        private System.Windows.Forms.ToolStripButton tsCheckAllOff;
        private System.Windows.Forms.Panel plWaiting;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
    }
}
