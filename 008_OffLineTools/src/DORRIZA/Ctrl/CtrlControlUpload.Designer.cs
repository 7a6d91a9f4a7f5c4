namespace Off_Line_Tools.DORRIZA.Ctrl
{
    partial class CtrlControlUpload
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlControlUpload));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gvProjInfo = new System.Windows.Forms.DataGridView();
            this.ClCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CLUUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProjectID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PJName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsWaitUpload = new System.Windows.Forms.ToolStrip();
            this.btnSubmitData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tabUpload = new System.Windows.Forms.TabControl();
            this.tpWaitUpload = new System.Windows.Forms.TabPage();
            this.tpResetTender = new System.Windows.Forms.TabPage();
            this.gvResetData = new System.Windows.Forms.DataGridView();
            this.c_ProjID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_Create_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjInfo)).BeginInit();
            this.tsWaitUpload.SuspendLayout();
            this.tabUpload.SuspendLayout();
            this.tpWaitUpload.SuspendLayout();
            this.tpResetTender.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvResetData)).BeginInit();
            this.SuspendLayout();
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvProjInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvProjInfo.ColumnHeadersHeight = 30;
            this.gvProjInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClCheck,
            this.CLUUID,
            this.ProjectID,
            this.PJName,
            this.dataGridViewTextBoxColumn2,
            this.Column3,
            this.ClState});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvProjInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvProjInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvProjInfo.Location = new System.Drawing.Point(3, 28);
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
            this.gvProjInfo.Size = new System.Drawing.Size(614, 375);
            this.gvProjInfo.TabIndex = 13;
            this.gvProjInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvProjInfo_CellContentClick);
            // 
            // ClCheck
            // 
            this.ClCheck.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = false;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ClCheck.DefaultCellStyle = dataGridViewCellStyle4;
            this.ClCheck.HeaderText = "选 择";
            this.ClCheck.Name = "ClCheck";
            this.ClCheck.ReadOnly = true;
            this.ClCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // CLUUID
            // 
            this.CLUUID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CLUUID.DataPropertyName = "UUID";
            this.CLUUID.HeaderText = "序号";
            this.CLUUID.Name = "CLUUID";
            this.CLUUID.ReadOnly = true;
            this.CLUUID.Visible = false;
            // 
            // ProjectID
            // 
            this.ProjectID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ProjectID.DataPropertyName = "Proj_Id";
            this.ProjectID.HeaderText = "项目编号";
            this.ProjectID.Name = "ProjectID";
            this.ProjectID.ReadOnly = true;
            this.ProjectID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // PJName
            // 
            this.PJName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PJName.DataPropertyName = "Project_Nm";
            this.PJName.HeaderText = "项目名称";
            this.PJName.Name = "PJName";
            this.PJName.ReadOnly = true;
            this.PJName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PJName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Purchaser_Nm";
            this.dataGridViewTextBoxColumn2.HeaderText = "采购单位";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.DataPropertyName = "Leader_Nm";
            this.Column3.HeaderText = "经办人";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // ClState
            // 
            this.ClState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ClState.DataPropertyName = "SubmitState";
            this.ClState.HeaderText = "状态";
            this.ClState.Name = "ClState";
            this.ClState.ReadOnly = true;
            // 
            // tsWaitUpload
            // 
            this.tsWaitUpload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSubmitData,
            this.toolStripSeparator1});
            this.tsWaitUpload.Location = new System.Drawing.Point(3, 3);
            this.tsWaitUpload.Name = "tsWaitUpload";
            this.tsWaitUpload.Size = new System.Drawing.Size(614, 25);
            this.tsWaitUpload.TabIndex = 1;
            this.tsWaitUpload.Text = "toolStrip1";
            // 
            // btnSubmitData
            // 
            this.btnSubmitData.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmitData.Image")));
            this.btnSubmitData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmitData.Name = "btnSubmitData";
            this.btnSubmitData.Size = new System.Drawing.Size(52, 22);
            this.btnSubmitData.Text = "提交";
            this.btnSubmitData.Click += new System.EventHandler(this.btnSubmitData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tabUpload
            // 
            this.tabUpload.Controls.Add(this.tpWaitUpload);
            this.tabUpload.Controls.Add(this.tpResetTender);
            this.tabUpload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabUpload.Location = new System.Drawing.Point(0, 0);
            this.tabUpload.Name = "tabUpload";
            this.tabUpload.SelectedIndex = 0;
            this.tabUpload.Size = new System.Drawing.Size(628, 432);
            this.tabUpload.TabIndex = 5;
            this.tabUpload.SelectedIndexChanged += new System.EventHandler(this.tabUpload_SelectedIndexChanged);
            // 
            // tpWaitUpload
            // 
            this.tpWaitUpload.Controls.Add(this.gvProjInfo);
            this.tpWaitUpload.Controls.Add(this.tsWaitUpload);
            this.tpWaitUpload.Location = new System.Drawing.Point(4, 22);
            this.tpWaitUpload.Name = "tpWaitUpload";
            this.tpWaitUpload.Padding = new System.Windows.Forms.Padding(3);
            this.tpWaitUpload.Size = new System.Drawing.Size(620, 406);
            this.tpWaitUpload.TabIndex = 0;
            this.tpWaitUpload.Text = "待提交项目";
            this.tpWaitUpload.UseVisualStyleBackColor = true;
            // 
            // tpResetTender
            // 
            this.tpResetTender.Controls.Add(this.gvResetData);
            this.tpResetTender.Location = new System.Drawing.Point(4, 22);
            this.tpResetTender.Name = "tpResetTender";
            this.tpResetTender.Padding = new System.Windows.Forms.Padding(3);
            this.tpResetTender.Size = new System.Drawing.Size(620, 406);
            this.tpResetTender.TabIndex = 1;
            this.tpResetTender.Text = "已提交项目";
            this.tpResetTender.UseVisualStyleBackColor = true;
            // 
            // gvResetData
            // 
            this.gvResetData.AllowUserToAddRows = false;
            this.gvResetData.AllowUserToDeleteRows = false;
            this.gvResetData.AllowUserToResizeColumns = false;
            this.gvResetData.AllowUserToResizeRows = false;
            this.gvResetData.BackgroundColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvResetData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gvResetData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvResetData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_ProjID,
            this.c_Create_Time});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvResetData.DefaultCellStyle = dataGridViewCellStyle6;
            this.gvResetData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvResetData.Location = new System.Drawing.Point(3, 3);
            this.gvResetData.Name = "gvResetData";
            this.gvResetData.ReadOnly = true;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvResetData.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.gvResetData.RowHeadersVisible = false;
            this.gvResetData.RowTemplate.Height = 23;
            this.gvResetData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvResetData.Size = new System.Drawing.Size(614, 400);
            this.gvResetData.TabIndex = 3;
            this.gvResetData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvResetData_CellContentClick);
            // 
            // c_ProjID
            // 
            this.c_ProjID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_ProjID.DataPropertyName = "Proj_Id";
            this.c_ProjID.HeaderText = "项目编号";
            this.c_ProjID.Name = "c_ProjID";
            this.c_ProjID.ReadOnly = true;
            this.c_ProjID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // c_Create_Time
            // 
            this.c_Create_Time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_Create_Time.DataPropertyName = "Project_Nm";
            this.c_Create_Time.HeaderText = "项目名称";
            this.c_Create_Time.Name = "c_Create_Time";
            this.c_Create_Time.ReadOnly = true;
            // 
            // CtrlControlUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabUpload);
            this.Name = "CtrlControlUpload";
            this.Size = new System.Drawing.Size(628, 432);
            this.Load += new System.EventHandler(this.ControlUpload_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvProjInfo)).EndInit();
            this.tsWaitUpload.ResumeLayout(false);
            this.tsWaitUpload.PerformLayout();
            this.tabUpload.ResumeLayout(false);
            this.tpWaitUpload.ResumeLayout(false);
            this.tpWaitUpload.PerformLayout();
            this.tpResetTender.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvResetData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsWaitUpload;
        private System.Windows.Forms.ToolStripButton btnSubmitData;
        private System.Windows.Forms.DataGridView gvProjInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TabControl tabUpload;
        private System.Windows.Forms.TabPage tpWaitUpload;
        private System.Windows.Forms.TabPage tpResetTender;
        private System.Windows.Forms.DataGridView gvResetData;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_ProjID;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_Create_Time;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ClCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLUUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProjectID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PJName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClState;
    }
}
