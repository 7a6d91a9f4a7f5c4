namespace Off_Line_Tools.DORRIZA.Frm
{
    partial class FrmSelectPackgroup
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
            System.Windows.Forms.DataGridViewCellStyle selectAllCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.gvPackgroup = new System.Windows.Forms.DataGridView();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.c_SelectAll = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.c_UUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PackgroupID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PackgroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_CreateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackgroup)).BeginInit();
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
            this.c_UUID,
            this.c_PackgroupID,
            this.c_PackgroupName,
            this.c_CreateTime});
            this.gvPackgroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.gvPackgroup.Location = new System.Drawing.Point(0, 0);
            this.gvPackgroup.Name = "gvPackgroup";
            this.gvPackgroup.ReadOnly = true;
            this.gvPackgroup.RowHeadersVisible = false;
            this.gvPackgroup.RowTemplate.Height = 23;
            this.gvPackgroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvPackgroup.Size = new System.Drawing.Size(557, 157);
            this.gvPackgroup.TabIndex = 0;
            this.gvPackgroup.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvPackgroup_CellContentClick);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(1, 163);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "撤回";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSelectAll.Location = new System.Drawing.Point(1, 1);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(100, 20);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // c_SelectAll
            // 
            selectAllCellStyle.NullValue = false;
            this.c_SelectAll.DefaultCellStyle = selectAllCellStyle;
            this.c_SelectAll.HeaderText = "选择";
            this.c_SelectAll.Name = "c_SelectAll";
            this.c_SelectAll.ReadOnly = true;
            // 
            // c_UUID
            // 
            this.c_UUID.DataPropertyName = "UUID";
            this.c_UUID.HeaderText = "UUID";
            this.c_UUID.Name = "c_UUID";
            this.c_UUID.ReadOnly = true;
            this.c_UUID.Visible = false;
            // 
            // c_PackgroupID
            // 
            this.c_PackgroupID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_PackgroupID.DataPropertyName = "PackageGroup_Id";
            this.c_PackgroupID.HeaderText = "包组ID";
            this.c_PackgroupID.Name = "c_PackgroupID";
            this.c_PackgroupID.ReadOnly = true;
            // 
            // c_PackgroupName
            // 
            this.c_PackgroupName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_PackgroupName.DataPropertyName = "PackGroup_Nm";
            this.c_PackgroupName.HeaderText = "包组名称";
            this.c_PackgroupName.Name = "c_PackgroupName";
            this.c_PackgroupName.ReadOnly = true;
            // 
            // c_CreateTime
            // 
            this.c_CreateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_CreateTime.DataPropertyName = "Create_Time";
            this.c_CreateTime.HeaderText = "创建时间";
            this.c_CreateTime.Name = "c_CreateTime";
            this.c_CreateTime.ReadOnly = true;
            // 
            // FrmSelectPackgroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 191);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.gvPackgroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectPackgroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择包组";
            ((System.ComponentModel.ISupportInitialize)(this.gvPackgroup)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView gvPackgroup;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.DataGridViewCheckBoxColumn c_SelectAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_UUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PackgroupID;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PackgroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_CreateTime;
    }
}
