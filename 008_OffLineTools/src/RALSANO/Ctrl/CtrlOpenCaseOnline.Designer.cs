namespace Off_Line_Tools.RALSANO.Ctrl
{
    partial class CtrlOpenCaseOnline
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panBodyTop = new System.Windows.Forms.Panel();
            this.txtSupNm = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cobxPackages = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnexport = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblPackages = new System.Windows.Forms.Label();
            this.lblProjectCode_Text = new System.Windows.Forms.Label();
            this.lblProjectName_text = new System.Windows.Forms.Label();
            this.lblProjectCode = new System.Windows.Forms.Label();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.dataGridViewSupplys = new System.Windows.Forms.DataGridView();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_SupplyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_packgrId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Product = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_PriceArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_yhl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_items = new System.Windows.Forms.DataGridViewLinkColumn();
            this.col_EncryptState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_suppID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panBody = new System.Windows.Forms.Panel();
            this.panBodyFill = new System.Windows.Forms.Panel();
            this.panButtom = new System.Windows.Forms.Panel();
            this.tcProject = new System.Windows.Forms.TabControl();
            this.panBodyTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSupplys)).BeginInit();
            this.panBody.SuspendLayout();
            this.panBodyFill.SuspendLayout();
            this.panButtom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBodyTop
            // 
            this.panBodyTop.Controls.Add(this.txtSupNm);
            this.panBodyTop.Controls.Add(this.label2);
            this.panBodyTop.Controls.Add(this.cobxPackages);
            this.panBodyTop.Controls.Add(this.btnSearch);
            this.panBodyTop.Controls.Add(this.btnexport);
            this.panBodyTop.Controls.Add(this.btnRefresh);
            this.panBodyTop.Controls.Add(this.lblPackages);
            this.panBodyTop.Controls.Add(this.lblProjectCode_Text);
            this.panBodyTop.Controls.Add(this.lblProjectName_text);
            this.panBodyTop.Controls.Add(this.lblProjectCode);
            this.panBodyTop.Controls.Add(this.lblProjectName);
            this.panBodyTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBodyTop.Location = new System.Drawing.Point(0, 0);
            this.panBodyTop.Margin = new System.Windows.Forms.Padding(4);
            this.panBodyTop.Name = "panBodyTop";
            this.panBodyTop.Size = new System.Drawing.Size(1013, 169);
            this.panBodyTop.TabIndex = 0;
            // 
            // txtSupNm
            // 
            this.txtSupNm.Location = new System.Drawing.Point(605, 124);
            this.txtSupNm.Name = "txtSupNm";
            this.txtSupNm.Size = new System.Drawing.Size(361, 25);
            this.txtSupNm.TabIndex = 19;
            this.txtSupNm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSupNm_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(493, 130);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 18);
            this.label2.TabIndex = 18;
            this.label2.Text = "供应商名称：";
            // 
            // cobxPackages
            // 
            this.cobxPackages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobxPackages.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cobxPackages.FormattingEnabled = true;
            this.cobxPackages.Location = new System.Drawing.Point(152, 122);
            this.cobxPackages.Margin = new System.Windows.Forms.Padding(4);
            this.cobxPackages.Name = "cobxPackages";
            this.cobxPackages.Size = new System.Drawing.Size(296, 35);
            this.cobxPackages.TabIndex = 16;
            this.cobxPackages.SelectedIndexChanged += new System.EventHandler(this.cobxPackages_SelectedIndexChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.BackgroundImage = global::Off_Line_Tools.Properties.Resources.按钮_背景;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(631, 115);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(4);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(133, 49);
            this.btnSearch.TabIndex = 14;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Visible = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnexport
            // 
            this.btnexport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnexport.BackColor = System.Drawing.Color.Transparent;
            this.btnexport.BackgroundImage = global::Off_Line_Tools.Properties.Resources.按钮_背景;
            this.btnexport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnexport.FlatAppearance.BorderSize = 0;
            this.btnexport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnexport.Location = new System.Drawing.Point(855, 110);
            this.btnexport.Margin = new System.Windows.Forms.Padding(4);
            this.btnexport.Name = "btnexport";
            this.btnexport.Size = new System.Drawing.Size(133, 49);
            this.btnexport.TabIndex = 14;
            this.btnexport.Text = "导出表格";
            this.btnexport.UseVisualStyleBackColor = false;
            this.btnexport.Visible = false;
            this.btnexport.Click += new System.EventHandler(this.btnexport_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.BackgroundImage = global::Off_Line_Tools.Properties.Resources.按钮_背景;
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Location = new System.Drawing.Point(855, 15);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(133, 49);
            this.btnRefresh.TabIndex = 14;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblPackages
            // 
            this.lblPackages.AutoSize = true;
            this.lblPackages.BackColor = System.Drawing.Color.Transparent;
            this.lblPackages.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPackages.Location = new System.Drawing.Point(37, 124);
            this.lblPackages.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPackages.Name = "lblPackages";
            this.lblPackages.Size = new System.Drawing.Size(98, 18);
            this.lblPackages.TabIndex = 12;
            this.lblPackages.Text = "包组名称：";
            // 
            // lblProjectCode_Text
            // 
            this.lblProjectCode_Text.BackColor = System.Drawing.Color.Transparent;
            this.lblProjectCode_Text.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProjectCode_Text.ForeColor = System.Drawing.Color.Red;
            this.lblProjectCode_Text.Location = new System.Drawing.Point(148, 25);
            this.lblProjectCode_Text.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProjectCode_Text.Name = "lblProjectCode_Text";
            this.lblProjectCode_Text.Size = new System.Drawing.Size(933, 29);
            this.lblProjectCode_Text.TabIndex = 11;
            this.lblProjectCode_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProjectName_text
            // 
            this.lblProjectName_text.BackColor = System.Drawing.Color.Transparent;
            this.lblProjectName_text.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProjectName_text.ForeColor = System.Drawing.Color.Red;
            this.lblProjectName_text.Location = new System.Drawing.Point(148, 70);
            this.lblProjectName_text.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProjectName_text.Name = "lblProjectName_text";
            this.lblProjectName_text.Size = new System.Drawing.Size(933, 29);
            this.lblProjectName_text.TabIndex = 10;
            this.lblProjectName_text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProjectCode
            // 
            this.lblProjectCode.AutoSize = true;
            this.lblProjectCode.BackColor = System.Drawing.Color.Transparent;
            this.lblProjectCode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProjectCode.Location = new System.Drawing.Point(37, 30);
            this.lblProjectCode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProjectCode.Name = "lblProjectCode";
            this.lblProjectCode.Size = new System.Drawing.Size(98, 18);
            this.lblProjectCode.TabIndex = 7;
            this.lblProjectCode.Text = "项目编号：";
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.BackColor = System.Drawing.Color.Transparent;
            this.lblProjectName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProjectName.Location = new System.Drawing.Point(37, 75);
            this.lblProjectName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(98, 18);
            this.lblProjectName.TabIndex = 6;
            this.lblProjectName.Text = "项目名称：";
            // 
            // dataGridViewSupplys
            // 
            this.dataGridViewSupplys.AllowUserToAddRows = false;
            this.dataGridViewSupplys.AllowUserToDeleteRows = false;
            this.dataGridViewSupplys.AllowUserToResizeColumns = false;
            this.dataGridViewSupplys.AllowUserToResizeRows = false;
            this.dataGridViewSupplys.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSupplys.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSupplys.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewSupplys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSupplys.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_no,
            this.col_SupplyName,
            this.col_packgrId,
            this.col_Product,
            this.col_PriceArea,
            this.col_yhl,
            this.col_items,
            this.col_EncryptState,
            this.col_suppID});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSupplys.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewSupplys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSupplys.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewSupplys.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridViewSupplys.Name = "dataGridViewSupplys";
            this.dataGridViewSupplys.ReadOnly = true;
            this.dataGridViewSupplys.RowHeadersVisible = false;
            this.dataGridViewSupplys.RowTemplate.Height = 32;
            this.dataGridViewSupplys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSupplys.Size = new System.Drawing.Size(1013, 0);
            this.dataGridViewSupplys.TabIndex = 0;
            this.dataGridViewSupplys.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSupplys_CellClick);
            // 
            // col_no
            // 
            this.col_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.col_no.DataPropertyName = "RowNum";
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.col_no.DefaultCellStyle = dataGridViewCellStyle9;
            this.col_no.HeaderText = "序号";
            this.col_no.Name = "col_no";
            this.col_no.ReadOnly = true;
            this.col_no.Width = 81;
            // 
            // col_SupplyName
            // 
            this.col_SupplyName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_SupplyName.DataPropertyName = "Supply_Nm";
            dataGridViewCellStyle10.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_SupplyName.DefaultCellStyle = dataGridViewCellStyle10;
            this.col_SupplyName.HeaderText = "供应商名称";
            this.col_SupplyName.Name = "col_SupplyName";
            this.col_SupplyName.ReadOnly = true;
            // 
            // col_packgrId
            // 
            this.col_packgrId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_packgrId.DataPropertyName = "PackGroup_Nm";
            dataGridViewCellStyle11.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_packgrId.DefaultCellStyle = dataGridViewCellStyle11;
            this.col_packgrId.HeaderText = "包组名称";
            this.col_packgrId.Name = "col_packgrId";
            this.col_packgrId.ReadOnly = true;
            // 
            // col_Product
            // 
            this.col_Product.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_Product.DataPropertyName = "BidTender_Brand_Nm";
            dataGridViewCellStyle12.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_Product.DefaultCellStyle = dataGridViewCellStyle12;
            this.col_Product.HeaderText = "品牌";
            this.col_Product.Name = "col_Product";
            this.col_Product.ReadOnly = true;
            // 
            // col_PriceArea
            // 
            this.col_PriceArea.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_PriceArea.DataPropertyName = "PriceRange";
            dataGridViewCellStyle13.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_PriceArea.DefaultCellStyle = dataGridViewCellStyle13;
            this.col_PriceArea.HeaderText = "价格区间（元）";
            this.col_PriceArea.Name = "col_PriceArea";
            this.col_PriceArea.ReadOnly = true;
            // 
            // col_yhl
            // 
            this.col_yhl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_yhl.DataPropertyName = "BidTender_Discount";
            dataGridViewCellStyle14.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_yhl.DefaultCellStyle = dataGridViewCellStyle14;
            this.col_yhl.HeaderText = "优惠率（%）";
            this.col_yhl.Name = "col_yhl";
            this.col_yhl.ReadOnly = true;
            // 
            // col_items
            // 
            this.col_items.HeaderText = "查看明细";
            this.col_items.Name = "col_items";
            this.col_items.ReadOnly = true;
            this.col_items.Text = "查看明细";
            this.col_items.UseColumnTextForLinkValue = true;
            this.col_items.Visible = false;
            // 
            // col_EncryptState
            // 
            this.col_EncryptState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_EncryptState.DataPropertyName = "EncryptState";
            dataGridViewCellStyle15.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_EncryptState.DefaultCellStyle = dataGridViewCellStyle15;
            this.col_EncryptState.HeaderText = "解密状态";
            this.col_EncryptState.Name = "col_EncryptState";
            this.col_EncryptState.ReadOnly = true;
            // 
            // col_suppID
            // 
            this.col_suppID.DataPropertyName = "Supply_Id";
            this.col_suppID.HeaderText = "供应商ID";
            this.col_suppID.Name = "col_suppID";
            this.col_suppID.ReadOnly = true;
            this.col_suppID.Visible = false;
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.panBodyFill);
            this.panBody.Controls.Add(this.panBodyTop);
            this.panBody.Location = new System.Drawing.Point(256, 3);
            this.panBody.Name = "panBody";
            this.panBody.Size = new System.Drawing.Size(1013, 21);
            this.panBody.TabIndex = 2;
            // 
            // panBodyFill
            // 
            this.panBodyFill.Controls.Add(this.dataGridViewSupplys);
            this.panBodyFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBodyFill.Location = new System.Drawing.Point(0, 169);
            this.panBodyFill.Name = "panBodyFill";
            this.panBodyFill.Size = new System.Drawing.Size(1013, 0);
            this.panBodyFill.TabIndex = 1;
            // 
            // panButtom
            // 
            this.panButtom.Controls.Add(this.panBody);
            this.panButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButtom.Location = new System.Drawing.Point(0, 696);
            this.panButtom.Name = "panButtom";
            this.panButtom.Size = new System.Drawing.Size(1368, 100);
            this.panButtom.TabIndex = 3;
            // 
            // tcProject
            // 
            this.tcProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcProject.Location = new System.Drawing.Point(0, 0);
            this.tcProject.Name = "tcProject";
            this.tcProject.SelectedIndex = 0;
            this.tcProject.Size = new System.Drawing.Size(1368, 696);
            this.tcProject.TabIndex = 4;
            this.tcProject.SelectedIndexChanged += new System.EventHandler(this.tcProject_SelectedIndexChanged);
            // 
            // CtrlOpenCaseOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcProject);
            this.Controls.Add(this.panButtom);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlOpenCaseOnline";
            this.Size = new System.Drawing.Size(1368, 796);
            this.Load += new System.EventHandler(this.CtrlOpenCaseOnline_Load);
            this.panBodyTop.ResumeLayout(false);
            this.panBodyTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSupplys)).EndInit();
            this.panBody.ResumeLayout(false);
            this.panBodyFill.ResumeLayout(false);
            this.panButtom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panBodyTop;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.DataGridView dataGridViewSupplys;
        private System.Windows.Forms.Label lblPackages;
        private System.Windows.Forms.Label lblProjectCode_Text;
        private System.Windows.Forms.Label lblProjectName_text;
        private System.Windows.Forms.Label lblProjectCode;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.ComboBox cobxPackages;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnexport;
        private System.Windows.Forms.TextBox txtSupNm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Panel panBody;

        private System.Windows.Forms.Panel panBodyFill;
        private System.Windows.Forms.Panel panButtom;

        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_SupplyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_packgrId;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Product;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_PriceArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_yhl;
        private System.Windows.Forms.DataGridViewLinkColumn col_items;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_EncryptState;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_suppID;
        private System.Windows.Forms.TabControl tcProject;
    }
}
