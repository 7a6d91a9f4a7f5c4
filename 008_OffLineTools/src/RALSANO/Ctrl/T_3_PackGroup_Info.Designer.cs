namespace Off_Line_Tools.RALSANO.Ctrl
{
    partial class T_3_PackGroup_Info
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
            this.gbSelectPackGroup = new System.Windows.Forms.GroupBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.PackGroupId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSelectPackGroup = new System.Windows.Forms.Button();
            this.pTop = new System.Windows.Forms.Panel();
            this.pMain = new System.Windows.Forms.Panel();
            this.gbSelectPackGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.pTop.SuspendLayout();
            this.pMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSelectPackGroup
            // 
            this.gbSelectPackGroup.Controls.Add(this.pMain);
            this.gbSelectPackGroup.Controls.Add(this.pTop);
            this.gbSelectPackGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSelectPackGroup.Location = new System.Drawing.Point(0, 0);
            this.gbSelectPackGroup.Name = "gbSelectPackGroup";
            this.gbSelectPackGroup.Size = new System.Drawing.Size(565, 366);
            this.gbSelectPackGroup.TabIndex = 7;
            this.gbSelectPackGroup.TabStop = false;
            this.gbSelectPackGroup.Text = "包组信息列表";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridView2.BackgroundColor = System.Drawing.Color.LightBlue;
            this.dataGridView2.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView2.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PackGroupId,
            this.dataGridViewTextBoxColumn8,
            this.Column2});
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(0, 0);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new System.Drawing.Size(559, 317);
            this.dataGridView2.TabIndex = 20;
            // 
            // PackGroupId
            // 
            this.PackGroupId.DataPropertyName = "PackGroup_Id";
            this.PackGroupId.FillWeight = 58.18923F;
            this.PackGroupId.HeaderText = "包号";
            this.PackGroupId.Name = "PackGroupId";
            this.PackGroupId.ReadOnly = true;
            this.PackGroupId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "PackGroup_Nm";
            this.dataGridViewTextBoxColumn8.FillWeight = 72F;
            this.dataGridViewTextBoxColumn8.HeaderText = "包名";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Pack_State";
            this.Column2.FillWeight = 30F;
            this.Column2.HeaderText = "包组状态";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Visible = false;
            // 
            // btnSelectPackGroup
            // 
            this.btnSelectPackGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSelectPackGroup.Location = new System.Drawing.Point(0, 0);
            this.btnSelectPackGroup.Name = "btnSelectPackGroup";
            this.btnSelectPackGroup.Size = new System.Drawing.Size(559, 29);
            this.btnSelectPackGroup.TabIndex = 21;
            this.btnSelectPackGroup.Text = "选择包组";
            this.btnSelectPackGroup.UseVisualStyleBackColor = true;
            this.btnSelectPackGroup.Click += new System.EventHandler(this.btnSelectPackGroup_Click);
            // 
            // pTop
            // 
            this.pTop.Controls.Add(this.btnSelectPackGroup);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(3, 17);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(559, 29);
            this.pTop.TabIndex = 22;
            // 
            // pMain
            // 
            this.pMain.Controls.Add(this.dataGridView2);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(3, 46);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(559, 317);
            this.pMain.TabIndex = 22;
            // 
            // T_3_PackGroup_Info
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSelectPackGroup);
            this.Name = "T_3_PackGroup_Info";
            this.Size = new System.Drawing.Size(565, 366);
            this.Load += new System.EventHandler(this.T_3_PackGroup_Info_Load);
            this.gbSelectPackGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.pTop.ResumeLayout(false);
            this.pMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSelectPackGroup;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackGroupId;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Button btnSelectPackGroup;
        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.Panel pTop;
    }
}
