namespace Off_Line_Tools.BELBELOR.Frm
{
    partial class FrmInputTemplate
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
            this.pMain = new System.Windows.Forms.Panel();
            this.p_Bottom = new System.Windows.Forms.Panel();
            this.gv_Data = new System.Windows.Forms.DataGridView();
            this.btnInput = new System.Windows.Forms.Button();
            this.c_ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_TemplateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pMain.SuspendLayout();
            this.p_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Data)).BeginInit();
            this.SuspendLayout();
            // 
            // pMain
            // 
            this.pMain.Controls.Add(this.gv_Data);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(0, 0);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(486, 170);
            this.pMain.TabIndex = 0;
            // 
            // p_Bottom
            // 
            this.p_Bottom.Controls.Add(this.btnInput);
            this.p_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Bottom.Location = new System.Drawing.Point(0, 170);
            this.p_Bottom.Name = "p_Bottom";
            this.p_Bottom.Size = new System.Drawing.Size(486, 33);
            this.p_Bottom.TabIndex = 0;
            // 
            // gv_Data
            // 
            this.gv_Data.AllowUserToAddRows = false;
            this.gv_Data.AllowUserToDeleteRows = false;
            this.gv_Data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gv_Data.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_ProjectName,
            this.c_TemplateName});
            this.gv_Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gv_Data.Location = new System.Drawing.Point(0, 0);
            this.gv_Data.Name = "gv_Data";
            this.gv_Data.ReadOnly = true;
            this.gv_Data.RowHeadersVisible = false;
            this.gv_Data.RowTemplate.Height = 23;
            this.gv_Data.Size = new System.Drawing.Size(486, 170);
            this.gv_Data.TabIndex = 0;
            // 
            // btnInput
            // 
            this.btnInput.Location = new System.Drawing.Point(3, 3);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(75, 27);
            this.btnInput.TabIndex = 0;
            this.btnInput.Text = "导入";
            this.btnInput.UseVisualStyleBackColor = true;
            // 
            // c_ProjectName
            // 
            this.c_ProjectName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_ProjectName.HeaderText = "项目名称";
            this.c_ProjectName.Name = "c_ProjectName";
            this.c_ProjectName.ReadOnly = true;
            // 
            // c_TemplateName
            // 
            this.c_TemplateName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_TemplateName.HeaderText = "模板名称";
            this.c_TemplateName.Name = "c_TemplateName";
            this.c_TemplateName.ReadOnly = true;
            // 
            // FrmInputTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 203);
            this.Controls.Add(this.pMain);
            this.Controls.Add(this.p_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInputTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "模板导入";
            this.pMain.ResumeLayout(false);
            this.p_Bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv_Data)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.Panel p_Bottom;
        private System.Windows.Forms.DataGridView gv_Data;
        private System.Windows.Forms.Button btnInput;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_ProjectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_TemplateName;
    }
}
