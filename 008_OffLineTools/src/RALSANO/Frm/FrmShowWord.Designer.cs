namespace Off_Line_Tools.RALSANO.Frm
{
    partial class FrmShowWord
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowWord));
            this.p_Bottom = new System.Windows.Forms.Panel();
            this.p_Top = new System.Windows.Forms.Panel();
            this.ts = new Off_Line_Tools.ToolStripEx(this.components);
            this.tsEnd = new System.Windows.Forms.ToolStripButton();
            this.tsSave = new System.Windows.Forms.ToolStripButton();
            this.tsSet = new System.Windows.Forms.ToolStripButton();
            this.tsDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.TenderFileProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsInfo = new System.Windows.Forms.ToolStripLabel();
            this.tsbQianZhang = new System.Windows.Forms.ToolStripButton();
            this.tsbDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.p_Main = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmInsetBidOpenData = new System.Windows.Forms.ToolStripMenuItem();
            this.p_Top.SuspendLayout();
            this.ts.SuspendLayout();
            this.p_Main.SuspendLayout();
            this.cms.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_Bottom
            // 
            this.p_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Bottom.Location = new System.Drawing.Point(0, 31);
            this.p_Bottom.Margin = new System.Windows.Forms.Padding(4);
            this.p_Bottom.Name = "p_Bottom";
            this.p_Bottom.Size = new System.Drawing.Size(1668, 568);
            this.p_Bottom.TabIndex = 4;
            this.p_Bottom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.p_Bottom_MouseUp);
            // 
            // p_Top
            // 
            this.p_Top.AutoSize = true;
            this.p_Top.Controls.Add(this.ts);
            this.p_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_Top.Location = new System.Drawing.Point(0, 0);
            this.p_Top.Margin = new System.Windows.Forms.Padding(4);
            this.p_Top.Name = "p_Top";
            this.p_Top.Size = new System.Drawing.Size(1668, 30);
            this.p_Top.TabIndex = 0;
            // 
            // ts
            // 
            this.ts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ts.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsEnd,
            this.tsSave,
            this.tsSet,
            this.tsDel,
            this.toolStripLabel1,
            this.TenderFileProgress,
            this.toolStripLabel2,
            this.tsInfo,
            this.tsbQianZhang,
            this.tsbDel,
            this.toolStripLabel3});
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.Size = new System.Drawing.Size(1668, 30);
            this.ts.TabIndex = 1;
            this.ts.Text = "toolStrip1";
            // 
            // tsEnd
            // 
            this.tsEnd.Image = ((System.Drawing.Image)(resources.GetObject("tsEnd.Image")));
            this.tsEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsEnd.Name = "tsEnd";
            this.tsEnd.Size = new System.Drawing.Size(63, 27);
            this.tsEnd.Text = "汇总";
            this.tsEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // tsSave
            // 
            this.tsSave.Image = ((System.Drawing.Image)(resources.GetObject("tsSave.Image")));
            this.tsSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSave.Name = "tsSave";
            this.tsSave.Size = new System.Drawing.Size(63, 34);
            this.tsSave.Text = "保存";
            this.tsSave.Visible = false;
            this.tsSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tsSet
            // 
            this.tsSet.Image = ((System.Drawing.Image)(resources.GetObject("tsSet.Image")));
            this.tsSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSet.Name = "tsSet";
            this.tsSet.Size = new System.Drawing.Size(108, 27);
            this.tsSet.Text = "设置响应点";
            this.tsSet.Click += new System.EventHandler(this.btnSetRating_Click);
            // 
            // tsDel
            // 
            this.tsDel.Image = ((System.Drawing.Image)(resources.GetObject("tsDel.Image")));
            this.tsDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDel.Name = "tsDel";
            this.tsDel.Size = new System.Drawing.Size(108, 27);
            this.tsDel.Text = "删除响应点";
            this.tsDel.Click += new System.EventHandler(this.btnDelRating_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0, 27);
            // 
            // TenderFileProgress
            // 
            this.TenderFileProgress.Name = "TenderFileProgress";
            this.TenderFileProgress.Size = new System.Drawing.Size(267, 34);
            this.TenderFileProgress.Visible = false;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(31, 27);
            this.toolStripLabel2.Text = "0%";
            this.toolStripLabel2.Visible = false;
            // 
            // tsInfo
            // 
            this.tsInfo.Name = "tsInfo";
            this.tsInfo.Size = new System.Drawing.Size(0, 27);
            this.tsInfo.Visible = false;
            // 
            // tsbQianZhang
            // 
            this.tsbQianZhang.Image = ((System.Drawing.Image)(resources.GetObject("tsbQianZhang.Image")));
            this.tsbQianZhang.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbQianZhang.Name = "tsbQianZhang";
            this.tsbQianZhang.Size = new System.Drawing.Size(93, 27);
            this.tsbQianZhang.Text = "加盖印章";
            this.tsbQianZhang.Visible = false;
            this.tsbQianZhang.Click += new System.EventHandler(this.tsbQianZhang_Click);
            // 
            // tsbDel
            // 
            this.tsbDel.Image = global::Off_Line_Tools.Properties.Resources.del;
            this.tsbDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDel.Name = "tsbDel";
            this.tsbDel.Size = new System.Drawing.Size(93, 27);
            this.tsbDel.Text = "删除印章";
            this.tsbDel.Visible = false;
            this.tsbDel.Click += new System.EventHandler(this.tsbDel_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel3.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(452, 27);
            this.toolStripLabel3.Text = "重要提示：请勿在当前阶段进行电子签章操作！！";
            // 
            // p_Main
            // 
            this.p_Main.Controls.Add(this.p_Bottom);
            this.p_Main.Controls.Add(this.label1);
            this.p_Main.Controls.Add(this.p_Top);
            this.p_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Main.Location = new System.Drawing.Point(0, 0);
            this.p_Main.Margin = new System.Windows.Forms.Padding(4);
            this.p_Main.Name = "p_Main";
            this.p_Main.Size = new System.Drawing.Size(1668, 599);
            this.p_Main.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1668, 1);
            this.label1.TabIndex = 5;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cms
            // 
            this.cms.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmInsetBidOpenData});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(70, 26);
            // 
            // tsmInsetBidOpenData
            // 
            this.tsmInsetBidOpenData.Name = "tsmInsetBidOpenData";
            this.tsmInsetBidOpenData.Size = new System.Drawing.Size(69, 22);
            // 
            // FrmShowWord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1668, 599);
            this.Controls.Add(this.p_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.Name = "FrmShowWord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "预览文档";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmShowWord_FormClosed);
            this.Load += new System.EventHandler(this.frmShowWord_Load);
            this.p_Top.ResumeLayout(false);
            this.p_Top.PerformLayout();
            this.ts.ResumeLayout(false);
            this.ts.PerformLayout();
            this.p_Main.ResumeLayout(false);
            this.p_Main.PerformLayout();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
