namespace Off_Line_Tools.DORRIZA.Frm
{
    partial class FrmSelectTenderFile_Ftp
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView gvPackgroup;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.DataGridViewCheckBoxColumn c_SelectAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PackGroupNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PackgroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_TenderFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_CreateTime;
        private System.Windows.Forms.TabControl tcProject;
        private System.Windows.Forms.Panel p_Data;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PackgroupID;
        private System.Windows.Forms.ProgressBar pb;
        private System.Windows.Forms.Label lab1;
        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.Label lab2;
        private System.Windows.Forms.Label labSchedule;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Panel p_Middle;
        private System.Windows.Forms.Panel p_Bottom;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gvPackgroup = new System.Windows.Forms.DataGridView();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.tcProject = new System.Windows.Forms.TabControl();
            this.p_Data = new System.Windows.Forms.Panel();
            this.pb = new System.Windows.Forms.ProgressBar();
            this.lab1 = new System.Windows.Forms.Label();
            this.labName = new System.Windows.Forms.Label();
            this.lab2 = new System.Windows.Forms.Label();
            this.labSchedule = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.p_Middle = new System.Windows.Forms.Panel();
            this.p_Bottom = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.c_SelectAll = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.c_PackGroupNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PackgroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_TenderFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_CreateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PackgroupID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackgroup)).BeginInit();
            this.p_Data.SuspendLayout();
            this.p_Middle.SuspendLayout();
            this.p_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvPackgroup
            // 
            this.gvPackgroup.AllowUserToAddRows = false;
            this.gvPackgroup.AllowUserToDeleteRows = false;
            this.gvPackgroup.AllowUserToResizeColumns = false;
            this.gvPackgroup.AllowUserToResizeRows = false;
            this.gvPackgroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvPackgroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_SelectAll,
            this.c_PackGroupNo,
            this.c_PackgroupName,
            this.c_TenderFileName,
            this.c_CreateTime,
            this.c_PackgroupID});
            this.gvPackgroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvPackgroup.Location = new System.Drawing.Point(0, 0);
            this.gvPackgroup.Margin = new System.Windows.Forms.Padding(4);
            this.gvPackgroup.Name = "gvPackgroup";
            this.gvPackgroup.ReadOnly = true;
            this.gvPackgroup.RowHeadersVisible = false;
            this.gvPackgroup.RowTemplate.Height = 23;
            this.gvPackgroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvPackgroup.Size = new System.Drawing.Size(177, 28);
            this.gvPackgroup.TabIndex = 0;
            this.gvPackgroup.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvPackgroup_CellContentClick);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(623, 9);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(100, 46);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "提交";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSelectAll.Location = new System.Drawing.Point(1, 1);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(100, 25);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // tcProject
            // 
            this.tcProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.tcProject.Location = new System.Drawing.Point(0, 0);
            this.tcProject.Margin = new System.Windows.Forms.Padding(4);
            this.tcProject.Name = "tcProject";
            this.tcProject.SelectedIndex = 0;
            this.tcProject.Size = new System.Drawing.Size(939, 306);
            this.tcProject.TabIndex = 2;
            this.tcProject.SelectedIndexChanged += new System.EventHandler(this.tcProject_SelectedIndexChanged);
            // 
            // p_Data
            // 
            this.p_Data.Controls.Add(this.btnSelectAll);
            this.p_Data.Controls.Add(this.gvPackgroup);
            this.p_Data.Location = new System.Drawing.Point(219, 22);
            this.p_Data.Margin = new System.Windows.Forms.Padding(4);
            this.p_Data.Name = "p_Data";
            this.p_Data.Size = new System.Drawing.Size(177, 28);
            this.p_Data.TabIndex = 3;
            // 
            // pb
            // 
            this.pb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb.Location = new System.Drawing.Point(0, 0);
            this.pb.Margin = new System.Windows.Forms.Padding(4);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(939, 37);
            this.pb.TabIndex = 4;
            // 
            // lab1
            // 
            this.lab1.AutoSize = true;
            this.lab1.Location = new System.Drawing.Point(16, 14);
            this.lab1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab1.Name = "lab1";
            this.lab1.Size = new System.Drawing.Size(120, 15);
            this.lab1.TabIndex = 5;
            this.lab1.Text = "当前上传标书名:";
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labName.Location = new System.Drawing.Point(151, 14);
            this.labName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(0, 15);
            this.labName.TabIndex = 5;
            // 
            // lab2
            // 
            this.lab2.AutoSize = true;
            this.lab2.Location = new System.Drawing.Point(96, 40);
            this.lab2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab2.Name = "lab2";
            this.lab2.Size = new System.Drawing.Size(45, 15);
            this.lab2.TabIndex = 5;
            this.lab2.Text = "进度:";
            // 
            // labSchedule
            // 
            this.labSchedule.AutoSize = true;
            this.labSchedule.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labSchedule.Location = new System.Drawing.Point(151, 40);
            this.labSchedule.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labSchedule.Name = "labSchedule";
            this.labSchedule.Size = new System.Drawing.Size(0, 15);
            this.labSchedule.TabIndex = 5;
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(731, 9);
            this.btnStop.Margin = new System.Windows.Forms.Padding(4);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 46);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "停止";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPause
            // 
            this.btnPause.Enabled = false;
            this.btnPause.Location = new System.Drawing.Point(515, 9);
            this.btnPause.Margin = new System.Windows.Forms.Padding(4);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(100, 46);
            this.btnPause.TabIndex = 1;
            this.btnPause.Text = "暂停";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Visible = false;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // p_Middle
            // 
            this.p_Middle.AutoSize = true;
            this.p_Middle.Controls.Add(this.pb);
            this.p_Middle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Middle.Location = new System.Drawing.Point(0, 306);
            this.p_Middle.Margin = new System.Windows.Forms.Padding(4);
            this.p_Middle.Name = "p_Middle";
            this.p_Middle.Size = new System.Drawing.Size(939, 37);
            this.p_Middle.TabIndex = 6;
            // 
            // p_Bottom
            // 
            this.p_Bottom.Controls.Add(this.button2);
            this.p_Bottom.Controls.Add(this.button1);
            this.p_Bottom.Controls.Add(this.lab1);
            this.p_Bottom.Controls.Add(this.btnSubmit);
            this.p_Bottom.Controls.Add(this.p_Data);
            this.p_Bottom.Controls.Add(this.btnStop);
            this.p_Bottom.Controls.Add(this.lab2);
            this.p_Bottom.Controls.Add(this.btnPause);
            this.p_Bottom.Controls.Add(this.labSchedule);
            this.p_Bottom.Controls.Add(this.labName);
            this.p_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Bottom.Location = new System.Drawing.Point(0, 343);
            this.p_Bottom.Margin = new System.Windows.Forms.Padding(4);
            this.p_Bottom.Name = "p_Bottom";
            this.p_Bottom.Size = new System.Drawing.Size(939, 69);
            this.p_Bottom.TabIndex = 6;
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(835, 9);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 46);
            this.button2.TabIndex = 7;
            this.button2.Text = "导出";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(407, 9);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 46);
            this.button1.TabIndex = 6;
            this.button1.Text = "加密";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // c_SelectAll
            // 
            dataGridViewCellStyle3.NullValue = false;
            this.c_SelectAll.DefaultCellStyle = dataGridViewCellStyle3;
            this.c_SelectAll.HeaderText = "选择";
            this.c_SelectAll.Name = "c_SelectAll";
            this.c_SelectAll.ReadOnly = true;
            // 
            // c_PackGroupNo
            // 
            this.c_PackGroupNo.DataPropertyName = "PackgroupNo";
            this.c_PackGroupNo.HeaderText = "包组编号";
            this.c_PackGroupNo.Name = "c_PackGroupNo";
            this.c_PackGroupNo.ReadOnly = true;
            // 
            // c_PackgroupName
            // 
            this.c_PackgroupName.DataPropertyName = "PackgroupName";
            this.c_PackgroupName.HeaderText = "包组名称";
            this.c_PackgroupName.Name = "c_PackgroupName";
            this.c_PackgroupName.ReadOnly = true;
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
            // c_CreateTime
            // 
            this.c_CreateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_CreateTime.DataPropertyName = "TenderFileSize";
            this.c_CreateTime.HeaderText = "标书大小";
            this.c_CreateTime.Name = "c_CreateTime";
            this.c_CreateTime.ReadOnly = true;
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
            // FrmSelectTenderFile_Ftp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(939, 412);
            this.Controls.Add(this.p_Middle);
            this.Controls.Add(this.tcProject);
            this.Controls.Add(this.p_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectTenderFile_Ftp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择包组";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSelectTenderFile_Ftp_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gvPackgroup)).EndInit();
            this.p_Data.ResumeLayout(false);
            this.p_Middle.ResumeLayout(false);
            this.p_Bottom.ResumeLayout(false);
            this.p_Bottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
