namespace Off_Line_Tools.RALSANO.Ctrl
{
    partial class CtrlSelectTenderFile_sFtp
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelBase = new System.Windows.Forms.Panel();
            this.gbBae = new System.Windows.Forms.GroupBox();
            this.panelMd = new System.Windows.Forms.Panel();
            this.pb = new System.Windows.Forms.ProgressBar();
            this.panelbuttom = new System.Windows.Forms.Panel();
            this.p_Data = new System.Windows.Forms.Panel();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.gvPackgroup = new System.Windows.Forms.DataGridView();
            this.c_SelectAll = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.c_PackGroupNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PackgroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_TenderFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_Tenderfilesize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_discount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_encryptstate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PackgroupID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.c_revokeEncry = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnPause = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.lab1 = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.lab2 = new System.Windows.Forms.Label();
            this.labSchedule = new System.Windows.Forms.Label();
            this.labName = new System.Windows.Forms.Label();
            this.panelpack = new System.Windows.Forms.Panel();
            this.myOpaqueLayer1 = new Off_Line_Tools.PubControl.LoadingControl.MyOpaqueLayer();
            this.tcProject = new System.Windows.Forms.TabControl();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelBase.SuspendLayout();
            this.gbBae.SuspendLayout();
            this.panelMd.SuspendLayout();
            this.panelbuttom.SuspendLayout();
            this.p_Data.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackgroup)).BeginInit();
            this.panelpack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.gbBae);
            this.panelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBase.Location = new System.Drawing.Point(0, 0);
            this.panelBase.Margin = new System.Windows.Forms.Padding(4);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(1445, 604);
            this.panelBase.TabIndex = 0;
            // 
            // gbBae
            // 
            this.gbBae.Controls.Add(this.panelMd);
            this.gbBae.Controls.Add(this.panelbuttom);
            this.gbBae.Controls.Add(this.panelpack);
            this.gbBae.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBae.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.gbBae.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbBae.Location = new System.Drawing.Point(0, 0);
            this.gbBae.Margin = new System.Windows.Forms.Padding(4);
            this.gbBae.Name = "gbBae";
            this.gbBae.Padding = new System.Windows.Forms.Padding(4);
            this.gbBae.Size = new System.Drawing.Size(1445, 604);
            this.gbBae.TabIndex = 0;
            this.gbBae.TabStop = false;
            this.gbBae.Text = "可以设置的标题";
            // 
            // panelMd
            // 
            this.panelMd.Controls.Add(this.pb);
            this.panelMd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMd.Location = new System.Drawing.Point(4, 489);
            this.panelMd.Margin = new System.Windows.Forms.Padding(4);
            this.panelMd.Name = "panelMd";
            this.panelMd.Size = new System.Drawing.Size(1437, 49);
            this.panelMd.TabIndex = 2;
            // 
            // pb
            // 
            this.pb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb.Location = new System.Drawing.Point(0, 0);
            this.pb.Margin = new System.Windows.Forms.Padding(4);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(1437, 49);
            this.pb.TabIndex = 0;
            // 
            // panelbuttom
            // 
            this.panelbuttom.Controls.Add(this.p_Data);
            this.panelbuttom.Controls.Add(this.button2);
            this.panelbuttom.Controls.Add(this.button1);
            this.panelbuttom.Controls.Add(this.lab1);
            this.panelbuttom.Controls.Add(this.btnSubmit);
            this.panelbuttom.Controls.Add(this.lab2);
            this.panelbuttom.Controls.Add(this.labSchedule);
            this.panelbuttom.Controls.Add(this.labName);
            this.panelbuttom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelbuttom.Location = new System.Drawing.Point(4, 538);
            this.panelbuttom.Margin = new System.Windows.Forms.Padding(4);
            this.panelbuttom.Name = "panelbuttom";
            this.panelbuttom.Size = new System.Drawing.Size(1437, 62);
            this.panelbuttom.TabIndex = 1;
            // 
            // p_Data
            // 
            this.p_Data.Controls.Add(this.btnSelectAll);
            this.p_Data.Controls.Add(this.gvPackgroup);
            this.p_Data.Controls.Add(this.btnPause);
            this.p_Data.Location = new System.Drawing.Point(817, 18);
            this.p_Data.Margin = new System.Windows.Forms.Padding(4);
            this.p_Data.Name = "p_Data";
            this.p_Data.Size = new System.Drawing.Size(177, 28);
            this.p_Data.TabIndex = 17;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSelectAll.Location = new System.Drawing.Point(0, -2);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(136, 39);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // gvPackgroup
            // 
            this.gvPackgroup.AllowUserToAddRows = false;
            this.gvPackgroup.AllowUserToDeleteRows = false;
            this.gvPackgroup.AllowUserToResizeColumns = false;
            this.gvPackgroup.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvPackgroup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvPackgroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvPackgroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_SelectAll,
            this.c_PackGroupNo,
            this.c_PackgroupName,
            this.c_TenderFileName,
            this.c_Tenderfilesize,
            this.c_discount,
            this.c_encryptstate,
            this.c_PackgroupID,
            this.Column1,
            this.c_revokeEncry});
            this.gvPackgroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvPackgroup.Location = new System.Drawing.Point(0, 0);
            this.gvPackgroup.Margin = new System.Windows.Forms.Padding(4);
            this.gvPackgroup.Name = "gvPackgroup";
            this.gvPackgroup.RowHeadersVisible = false;
            this.gvPackgroup.RowTemplate.Height = 23;
            this.gvPackgroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvPackgroup.Size = new System.Drawing.Size(177, 28);
            this.gvPackgroup.TabIndex = 0;
            this.gvPackgroup.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvPackgroup_CellClick);
            // 
            // c_SelectAll
            // 
            this.c_SelectAll.HeaderText = "选择";
            this.c_SelectAll.Name = "c_SelectAll";
            // 
            // c_PackGroupNo
            // 
            this.c_PackGroupNo.DataPropertyName = "PackgroupNo";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.c_PackGroupNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.c_PackGroupNo.HeaderText = "包组编号";
            this.c_PackGroupNo.Name = "c_PackGroupNo";
            this.c_PackGroupNo.ReadOnly = true;
            this.c_PackGroupNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // c_PackgroupName
            // 
            this.c_PackgroupName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.c_PackgroupName.DataPropertyName = "PackgroupName";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.c_PackgroupName.DefaultCellStyle = dataGridViewCellStyle3;
            this.c_PackgroupName.HeaderText = "包组名称";
            this.c_PackgroupName.Name = "c_PackgroupName";
            this.c_PackgroupName.ReadOnly = true;
            this.c_PackgroupName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.c_PackgroupName.Width = 98;
            // 
            // c_TenderFileName
            // 
            this.c_TenderFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_TenderFileName.DataPropertyName = "TenderFileName";
            this.c_TenderFileName.HeaderText = "标书名称";
            this.c_TenderFileName.Name = "c_TenderFileName";
            this.c_TenderFileName.ReadOnly = true;
            this.c_TenderFileName.Visible = false;
            // 
            // c_Tenderfilesize
            // 
            this.c_Tenderfilesize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_Tenderfilesize.DataPropertyName = "TenderFileSize";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.c_Tenderfilesize.DefaultCellStyle = dataGridViewCellStyle4;
            this.c_Tenderfilesize.HeaderText = "标书大小";
            this.c_Tenderfilesize.Name = "c_Tenderfilesize";
            this.c_Tenderfilesize.ReadOnly = true;
            this.c_Tenderfilesize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // c_discount
            // 
            this.c_discount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_discount.DataPropertyName = "BidtenderDiscount";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.c_discount.DefaultCellStyle = dataGridViewCellStyle5;
            this.c_discount.HeaderText = "优惠率(%)";
            this.c_discount.Name = "c_discount";
            this.c_discount.ReadOnly = true;
            this.c_discount.Visible = false;
            // 
            // c_encryptstate
            // 
            this.c_encryptstate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_encryptstate.DataPropertyName = "EncryptState";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Yellow;
            this.c_encryptstate.DefaultCellStyle = dataGridViewCellStyle6;
            this.c_encryptstate.HeaderText = "加密状态";
            this.c_encryptstate.Name = "c_encryptstate";
            this.c_encryptstate.ReadOnly = true;
            this.c_encryptstate.Visible = false;
            // 
            // c_PackgroupID
            // 
            this.c_PackgroupID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_PackgroupID.DataPropertyName = "PackgroupID";
            this.c_PackgroupID.HeaderText = "包组ID";
            this.c_PackgroupID.Name = "c_PackgroupID";
            this.c_PackgroupID.ReadOnly = true;
            this.c_PackgroupID.Visible = false;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "操\u3000作";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column1.Text = "加盖印章";
            this.Column1.ToolTipText = "加盖印章";
            this.Column1.UseColumnTextForButtonValue = true;
            this.Column1.Visible = false;
            // 
            // c_revokeEncry
            // 
            this.c_revokeEncry.HeaderText = "操\u3000作";
            this.c_revokeEncry.Name = "c_revokeEncry";
            this.c_revokeEncry.ReadOnly = true;
            this.c_revokeEncry.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.c_revokeEncry.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.c_revokeEncry.Text = "撤销加密";
            this.c_revokeEncry.ToolTipText = "撤销加密";
            this.c_revokeEncry.UseColumnTextForButtonValue = true;
            this.c_revokeEncry.Visible = false;
            // 
            // btnPause
            // 
            this.btnPause.Enabled = false;
            this.btnPause.Location = new System.Drawing.Point(109, -14);
            this.btnPause.Margin = new System.Windows.Forms.Padding(4);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(100, 46);
            this.btnPause.TabIndex = 1;
            this.btnPause.Text = "暂停";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Visible = false;
            // 
            // button2
            // 
            this.button2.Dock = System.Windows.Forms.DockStyle.Left;
            this.button2.Image = global::Off_Line_Tools.Properties.Resources.按钮_背景;
            this.button2.Location = new System.Drawing.Point(254, 0);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(163, 62);
            this.button2.TabIndex = 16;
            this.button2.Text = "投标文件导出";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Left;
            this.button1.Image = global::Off_Line_Tools.Properties.Resources.按钮_背景;
            this.button1.Location = new System.Drawing.Point(125, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(129, 62);
            this.button1.TabIndex = 15;
            this.button1.Text = "加密";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lab1
            // 
            this.lab1.AutoSize = true;
            this.lab1.Location = new System.Drawing.Point(429, 1);
            this.lab1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab1.Name = "lab1";
            this.lab1.Size = new System.Drawing.Size(158, 27);
            this.lab1.TabIndex = 11;
            this.lab1.Text = "当前上传标书名:";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSubmit.Image = global::Off_Line_Tools.Properties.Resources.按钮_背景;
            this.btnSubmit.Location = new System.Drawing.Point(0, 0);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(125, 62);
            this.btnSubmit.TabIndex = 8;
            this.btnSubmit.Text = "提交";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // lab2
            // 
            this.lab2.AutoSize = true;
            this.lab2.Location = new System.Drawing.Point(535, 34);
            this.lab2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab2.Name = "lab2";
            this.lab2.Size = new System.Drawing.Size(58, 27);
            this.lab2.TabIndex = 12;
            this.lab2.Text = "进度:";
            // 
            // labSchedule
            // 
            this.labSchedule.AutoSize = true;
            this.labSchedule.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labSchedule.Location = new System.Drawing.Point(597, 35);
            this.labSchedule.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labSchedule.Name = "labSchedule";
            this.labSchedule.Size = new System.Drawing.Size(132, 27);
            this.labSchedule.TabIndex = 13;
            this.labSchedule.Text = "上传文件进度";
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labName.Location = new System.Drawing.Point(599, 2);
            this.labName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(115, 27);
            this.labName.TabIndex = 14;
            this.labName.Text = "上传文件ID";
            // 
            // panelpack
            // 
            this.panelpack.Controls.Add(this.myOpaqueLayer1);
            this.panelpack.Controls.Add(this.tcProject);
            this.panelpack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelpack.Location = new System.Drawing.Point(4, 31);
            this.panelpack.Margin = new System.Windows.Forms.Padding(4);
            this.panelpack.Name = "panelpack";
            this.panelpack.Size = new System.Drawing.Size(1437, 569);
            this.panelpack.TabIndex = 0;
            // 
            // myOpaqueLayer1
            // 
            this.myOpaqueLayer1.Alpha = 125;
            this.myOpaqueLayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myOpaqueLayer1.Location = new System.Drawing.Point(0, 0);
            this.myOpaqueLayer1.Margin = new System.Windows.Forms.Padding(4);
            this.myOpaqueLayer1.Name = "myOpaqueLayer1";
            this.myOpaqueLayer1.Size = new System.Drawing.Size(1437, 569);
            this.myOpaqueLayer1.TabIndex = 0;
            this.myOpaqueLayer1.Text = "myOpaqueLayer1";
            this.myOpaqueLayer1.TransparentBG = true;
            this.myOpaqueLayer1.Type = "encrypt";
            this.myOpaqueLayer1.Visible = false;
            // 
            // tcProject
            // 
            this.tcProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcProject.Location = new System.Drawing.Point(0, 0);
            this.tcProject.Margin = new System.Windows.Forms.Padding(4);
            this.tcProject.Name = "tcProject";
            this.tcProject.SelectedIndex = 0;
            this.tcProject.Size = new System.Drawing.Size(1437, 569);
            this.tcProject.TabIndex = 0;
            this.tcProject.SelectedIndexChanged += new System.EventHandler(this.tcProject_SelectedIndexChanged);
            // 
            // CtrlSelectTenderFile_sFtp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBase);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlSelectTenderFile_sFtp";
            this.Size = new System.Drawing.Size(1445, 604);
            this.Load += new System.EventHandler(this.CtrlSelectTenderFile_sFtp_Load);
            this.panelBase.ResumeLayout(false);
            this.gbBae.ResumeLayout(false);
            this.panelMd.ResumeLayout(false);
            this.panelbuttom.ResumeLayout(false);
            this.panelbuttom.PerformLayout();
            this.p_Data.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvPackgroup)).EndInit();
            this.panelpack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBase;
        private System.Windows.Forms.GroupBox gbBae;
        private System.Windows.Forms.Panel panelpack;
        private System.Windows.Forms.TabControl tcProject;
        private System.Windows.Forms.Panel panelMd;
        private System.Windows.Forms.Panel panelbuttom;
        private System.Windows.Forms.ProgressBar pb;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lab1;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Label lab2;
        private System.Windows.Forms.Label labSchedule;
        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.Panel p_Data;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.DataGridView gvPackgroup;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Off_Line_Tools.PubControl.LoadingControl.MyOpaqueLayer myOpaqueLayer1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn c_SelectAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PackGroupNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PackgroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_TenderFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_Tenderfilesize;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_discount;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_encryptstate;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PackgroupID;
        private System.Windows.Forms.DataGridViewButtonColumn Column1;
        private System.Windows.Forms.DataGridViewButtonColumn c_revokeEncry;
    }
}
