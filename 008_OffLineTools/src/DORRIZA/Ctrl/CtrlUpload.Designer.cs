namespace Off_Line_Tools.DORRIZA.Ctrl
{
    partial class CtrlUpload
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlUpload));
            this.tabUpload = new System.Windows.Forms.TabControl();
            this.tpWait = new System.Windows.Forms.TabPage();
            this.p_WaitMain = new System.Windows.Forms.Panel();
            this.gvProjInfo = new System.Windows.Forms.DataGridView();
            this.p_WaitTop = new System.Windows.Forms.Panel();
            this.tpEnd = new System.Windows.Forms.TabPage();
            this.gvResetData = new System.Windows.Forms.DataGridView();
            this.c1_ProjectID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c1_ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBtnSubmitData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.c_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.c_UUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_ProjectID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PurchaserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_LeaderName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_Operate = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tabUpload.SuspendLayout();
            this.tpWait.SuspendLayout();
            this.p_WaitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjInfo)).BeginInit();
            this.p_WaitTop.SuspendLayout();
            this.tpEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvResetData)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabUpload
            // 
            this.tabUpload.Controls.Add(this.tpWait);
            this.tabUpload.Controls.Add(this.tpEnd);
            this.tabUpload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabUpload.Location = new System.Drawing.Point(0, 0);
            this.tabUpload.Name = "tabUpload";
            this.tabUpload.SelectedIndex = 0;
            this.tabUpload.Size = new System.Drawing.Size(744, 465);
            this.tabUpload.TabIndex = 0;
            // 
            // tpWait
            // 
            this.tpWait.Controls.Add(this.p_WaitMain);
            this.tpWait.Location = new System.Drawing.Point(4, 22);
            this.tpWait.Name = "tpWait";
            this.tpWait.Padding = new System.Windows.Forms.Padding(3);
            this.tpWait.Size = new System.Drawing.Size(736, 439);
            this.tpWait.TabIndex = 0;
            this.tpWait.Text = "待提交项目";
            this.tpWait.UseVisualStyleBackColor = true;
            // 
            // p_WaitMain
            // 
            this.p_WaitMain.Controls.Add(this.gvProjInfo);
            this.p_WaitMain.Controls.Add(this.p_WaitTop);
            this.p_WaitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_WaitMain.Location = new System.Drawing.Point(3, 3);
            this.p_WaitMain.Name = "p_WaitMain";
            this.p_WaitMain.Size = new System.Drawing.Size(730, 433);
            this.p_WaitMain.TabIndex = 1;
            // 
            // gvProjInfo
            // 
            this.gvProjInfo.AllowUserToAddRows = false;
            this.gvProjInfo.AllowUserToDeleteRows = false;
            this.gvProjInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gvProjInfo.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.gvProjInfo.BackgroundColor = System.Drawing.Color.LightBlue;
            this.gvProjInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gvProjInfo.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gvProjInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvProjInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvProjInfo.ColumnHeadersHeight = 30;
            this.gvProjInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_Select,
            this.c_UUID,
            this.c_ProjectID,
            this.c_ProjectName,
            this.c_PurchaserName,
            this.c_LeaderName,
            this.c_State,
            this.c_Operate});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvProjInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvProjInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvProjInfo.Location = new System.Drawing.Point(0, 29);
            this.gvProjInfo.Name = "gvProjInfo";
            this.gvProjInfo.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvProjInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gvProjInfo.RowHeadersVisible = false;
            this.gvProjInfo.RowTemplate.Height = 23;
            this.gvProjInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvProjInfo.Size = new System.Drawing.Size(730, 404);
            this.gvProjInfo.TabIndex = 0;
            this.gvProjInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvProjInfo_CellContentClick);
            // 
            // p_WaitTop
            // 
            this.p_WaitTop.AutoSize = true;
            this.p_WaitTop.BackColor = System.Drawing.Color.LightBlue;
            this.p_WaitTop.Controls.Add(this.toolStrip1);
            this.p_WaitTop.Controls.Add(this.btnSubmit);
            this.p_WaitTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_WaitTop.Location = new System.Drawing.Point(0, 0);
            this.p_WaitTop.Name = "p_WaitTop";
            this.p_WaitTop.Size = new System.Drawing.Size(730, 29);
            this.p_WaitTop.TabIndex = 1;
            // 
            // tpEnd
            // 
            this.tpEnd.Controls.Add(this.gvResetData);
            this.tpEnd.Location = new System.Drawing.Point(4, 22);
            this.tpEnd.Name = "tpEnd";
            this.tpEnd.Padding = new System.Windows.Forms.Padding(3);
            this.tpEnd.Size = new System.Drawing.Size(736, 439);
            this.tpEnd.TabIndex = 1;
            this.tpEnd.Text = "已提交项目";
            this.tpEnd.UseVisualStyleBackColor = true;
            // 
            // gvResetData
            // 
            this.gvResetData.AllowUserToAddRows = false;
            this.gvResetData.AllowUserToDeleteRows = false;
            this.gvResetData.AllowUserToResizeColumns = false;
            this.gvResetData.AllowUserToResizeRows = false;
            this.gvResetData.BackgroundColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvResetData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gvResetData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvResetData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c1_ProjectID,
            this.c1_ProjectName});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvResetData.DefaultCellStyle = dataGridViewCellStyle5;
            this.gvResetData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvResetData.Location = new System.Drawing.Point(3, 3);
            this.gvResetData.Name = "gvResetData";
            this.gvResetData.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvResetData.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.gvResetData.RowHeadersVisible = false;
            this.gvResetData.RowTemplate.Height = 23;
            this.gvResetData.Size = new System.Drawing.Size(730, 433);
            this.gvResetData.TabIndex = 0;
            this.gvResetData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvResetData_CellContentClick);
            // 
            // c1_ProjectID
            // 
            this.c1_ProjectID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c1_ProjectID.DataPropertyName = "Proj_ID";
            this.c1_ProjectID.HeaderText = "项目ID";
            this.c1_ProjectID.Name = "c1_ProjectID";
            this.c1_ProjectID.ReadOnly = true;
            // 
            // c1_ProjectName
            // 
            this.c1_ProjectName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c1_ProjectName.DataPropertyName = "Project_NM";
            this.c1_ProjectName.HeaderText = "项目名称";
            this.c1_ProjectName.Name = "c1_ProjectName";
            this.c1_ProjectName.ReadOnly = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(267, 3);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 0;
            this.btnSubmit.Text = "提交";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Visible = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmitData_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnSubmitData,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(730, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolBtnSubmitData
            // 
            this.toolBtnSubmitData.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnSubmitData.Image")));
            this.toolBtnSubmitData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSubmitData.Name = "toolBtnSubmitData";
            this.toolBtnSubmitData.Size = new System.Drawing.Size(52, 22);
            this.toolBtnSubmitData.Text = "提交";
            this.toolBtnSubmitData.Click += new System.EventHandler(this.btnSubmitData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // c_Select
            // 
            this.c_Select.FillWeight = 37.94119F;
            this.c_Select.HeaderText = "选择";
            this.c_Select.Name = "c_Select";
            this.c_Select.ReadOnly = true;
            // 
            // c_UUID
            // 
            this.c_UUID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_UUID.DataPropertyName = "UUID";
            this.c_UUID.HeaderText = "序号";
            this.c_UUID.Name = "c_UUID";
            this.c_UUID.ReadOnly = true;
            this.c_UUID.Visible = false;
            // 
            // c_ProjectID
            // 
            this.c_ProjectID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_ProjectID.DataPropertyName = "Proj_ID";
            this.c_ProjectID.FillWeight = 69.10951F;
            this.c_ProjectID.HeaderText = "项目编号";
            this.c_ProjectID.Name = "c_ProjectID";
            this.c_ProjectID.ReadOnly = true;
            // 
            // c_ProjectName
            // 
            this.c_ProjectName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_ProjectName.DataPropertyName = "Project_NM";
            this.c_ProjectName.FillWeight = 85.44876F;
            this.c_ProjectName.HeaderText = "项目名称";
            this.c_ProjectName.Name = "c_ProjectName";
            this.c_ProjectName.ReadOnly = true;
            // 
            // c_PurchaserName
            // 
            this.c_PurchaserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_PurchaserName.DataPropertyName = "Purchaser_Nm";
            this.c_PurchaserName.FillWeight = 90.73882F;
            this.c_PurchaserName.HeaderText = "采购单位";
            this.c_PurchaserName.Name = "c_PurchaserName";
            this.c_PurchaserName.ReadOnly = true;
            // 
            // c_LeaderName
            // 
            this.c_LeaderName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_LeaderName.DataPropertyName = "Leader_NM";
            this.c_LeaderName.FillWeight = 53.06924F;
            this.c_LeaderName.HeaderText = "经办人";
            this.c_LeaderName.Name = "c_LeaderName";
            this.c_LeaderName.ReadOnly = true;
            // 
            // c_State
            // 
            this.c_State.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_State.DataPropertyName = "SubmitState";
            this.c_State.FillWeight = 37.41321F;
            this.c_State.HeaderText = "状态";
            this.c_State.Name = "c_State";
            this.c_State.ReadOnly = true;
            // 
            // c_Operate
            // 
            this.c_Operate.FillWeight = 37.58086F;
            this.c_Operate.HeaderText = "操作";
            this.c_Operate.Name = "c_Operate";
            this.c_Operate.ReadOnly = true;
            this.c_Operate.Text = "导出文件";
            this.c_Operate.UseColumnTextForButtonValue = true;
            this.c_Operate.Visible = false;
            // 
            // CtrlUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabUpload);
            this.Name = "CtrlUpload";
            this.Size = new System.Drawing.Size(744, 465);
            this.Load += new System.EventHandler(this.CtrlUpload_Load);
            this.tabUpload.ResumeLayout(false);
            this.tpWait.ResumeLayout(false);
            this.p_WaitMain.ResumeLayout(false);
            this.p_WaitMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjInfo)).EndInit();
            this.p_WaitTop.ResumeLayout(false);
            this.p_WaitTop.PerformLayout();
            this.tpEnd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvResetData)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabUpload;
        private System.Windows.Forms.TabPage tpWait;
        private System.Windows.Forms.TabPage tpEnd;
        private System.Windows.Forms.DataGridView gvProjInfo;
        private System.Windows.Forms.Panel p_WaitMain;
        private System.Windows.Forms.Panel p_WaitTop;
        private System.Windows.Forms.DataGridView gvResetData;
        private System.Windows.Forms.DataGridViewTextBoxColumn c1_ProjectID;
        private System.Windows.Forms.DataGridViewTextBoxColumn c1_ProjectName;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolBtnSubmitData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.DataGridViewCheckBoxColumn c_Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_UUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_ProjectID;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_ProjectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PurchaserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_LeaderName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_State;
        private System.Windows.Forms.DataGridViewButtonColumn c_Operate;
    }
}
