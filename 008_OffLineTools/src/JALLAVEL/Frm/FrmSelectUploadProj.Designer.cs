namespace Off_Line_Tools.JALLAVEL.Frm
{
    partial class FrmSelectUploadProj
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectUploadProj));
            this.gvProjInfo = new System.Windows.Forms.DataGridView();
            this.c_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.c_UUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_ProjectID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PurchaserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_LeaderName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjInfo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvProjInfo
            // 
            this.gvProjInfo.AllowUserToAddRows = false;
            this.gvProjInfo.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = System.Drawing.Color.LightGray;
            this.gvProjInfo.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.gvProjInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gvProjInfo.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.gvProjInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gvProjInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gvProjInfo.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gvProjInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvProjInfo.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.gvProjInfo.ColumnHeadersHeight = 25;
            this.gvProjInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_Select,
            this.c_UUID,
            this.c_ProjectID,
            this.c_ProjectName,
            this.c_PurchaserName,
            this.c_LeaderName,
            this.c_State});
            defaultStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            defaultStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvProjInfo.DefaultCellStyle = defaultStyle;
            this.gvProjInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvProjInfo.Location = new System.Drawing.Point(0, 0);
            this.gvProjInfo.Name = "gvProjInfo";
            this.gvProjInfo.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvProjInfo.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.gvProjInfo.RowHeadersVisible = false;
            this.gvProjInfo.RowTemplate.Height = 23;
            this.gvProjInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvProjInfo.Size = new System.Drawing.Size(830, 416);
            this.gvProjInfo.TabIndex = 0;
            this.gvProjInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvProjInfo_CellContentClick);
            // 
            // c_Select
            // 
            this.c_Select.FillWeight = 50.14683F;
            this.c_Select.HeaderText = "选择";
            this.c_Select.Name = "c_Select";
            this.c_Select.ReadOnly = true;
            // 
            // c_UUID
            // 
            this.c_UUID.DataPropertyName = "UUID";
            this.c_UUID.HeaderText = "Column1";
            this.c_UUID.Name = "c_UUID";
            this.c_UUID.ReadOnly = true;
            this.c_UUID.Visible = false;
            // 
            // c_ProjectID
            // 
            this.c_ProjectID.DataPropertyName = "Proj_ID";
            this.c_ProjectID.FillWeight = 134.7372F;
            this.c_ProjectID.HeaderText = "项目编号";
            this.c_ProjectID.Name = "c_ProjectID";
            this.c_ProjectID.ReadOnly = true;
            // 
            // c_ProjectName
            // 
            this.c_ProjectName.DataPropertyName = "Project_NM";
            this.c_ProjectName.FillWeight = 134.7372F;
            this.c_ProjectName.HeaderText = "项目名称";
            this.c_ProjectName.Name = "c_ProjectName";
            this.c_ProjectName.ReadOnly = true;
            // 
            // c_PurchaserName
            // 
            this.c_PurchaserName.DataPropertyName = "Purchaser_Nm";
            this.c_PurchaserName.FillWeight = 134.7372F;
            this.c_PurchaserName.HeaderText = "采购单位";
            this.c_PurchaserName.Name = "c_PurchaserName";
            this.c_PurchaserName.ReadOnly = true;
            // 
            // c_LeaderName
            // 
            this.c_LeaderName.DataPropertyName = "Leader_NM";
            this.c_LeaderName.FillWeight = 76.14214F;
            this.c_LeaderName.HeaderText = "经办人";
            this.c_LeaderName.Name = "c_LeaderName";
            this.c_LeaderName.ReadOnly = true;
            // 
            // c_State
            // 
            this.c_State.DataPropertyName = "SubmitState";
            this.c_State.FillWeight = 69.49958F;
            this.c_State.HeaderText = "状态";
            this.c_State.Name = "c_State";
            this.c_State.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 377);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(830, 39);
            this.panel1.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(377, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(105, 28);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmSelectUploadProj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 416);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gvProjInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSelectUploadProj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择提交项目";
            this.Load += new System.EventHandler(this.FrmSelectUploadProj_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvProjInfo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView gvProjInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.DataGridViewCheckBoxColumn c_Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_UUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_ProjectID;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_ProjectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PurchaserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_LeaderName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_State;
    }
}
