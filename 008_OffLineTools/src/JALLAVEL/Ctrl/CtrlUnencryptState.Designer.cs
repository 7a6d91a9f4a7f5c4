namespace Off_Line_Tools.JALLAVEL.Ctrl
{
    partial class CtrlUnencryptState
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlUnencryptState));
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle noStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle supplyNameStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle packStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle productStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle priceAreaStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle yhlStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle encryptStateStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cobxPackages = new System.Windows.Forms.ComboBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnexport = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblPackages = new System.Windows.Forms.Label();
            this.lblProjectCode_Text = new System.Windows.Forms.Label();
            this.lblProjectName_text = new System.Windows.Forms.Label();
            this.lblProjectCode = new System.Windows.Forms.Label();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridViewSupplys = new System.Windows.Forms.DataGridView();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_SupplyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_packgrId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Product = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_PriceArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_yhl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_items = new System.Windows.Forms.DataGridViewLinkColumn();
            this.col_EncryptState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_suppID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSupplys)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cobxPackages);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnexport);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.lblPackages);
            this.panel1.Controls.Add(this.lblProjectCode_Text);
            this.panel1.Controls.Add(this.lblProjectName_text);
            this.panel1.Controls.Add(this.lblProjectCode);
            this.panel1.Controls.Add(this.lblProjectName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1368, 172);
            this.panel1.TabIndex = 0;
            // 
            // cobxPackages
            // 
            this.cobxPackages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobxPackages.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cobxPackages.FormattingEnabled = true;
            this.cobxPackages.Location = new System.Drawing.Point(152, 122);
            this.cobxPackages.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cobxPackages.Name = "cobxPackages";
            this.cobxPackages.Size = new System.Drawing.Size(296, 28);
            this.cobxPackages.TabIndex = 16;
            this.cobxPackages.SelectedIndexChanged += new System.EventHandler(this.cobxPackages_SelectedIndexChanged);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
            this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Location = new System.Drawing.Point(1231, 16);
            this.btnNext.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(133, 49);
            this.btnNext.TabIndex = 15;
            this.btnNext.Text = "下一组";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnexport
            // 
            this.btnexport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnexport.BackColor = System.Drawing.Color.Transparent;
            this.btnexport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnexport.BackgroundImage")));
            this.btnexport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnexport.FlatAppearance.BorderSize = 0;
            this.btnexport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnexport.Location = new System.Drawing.Point(1089, 115);
            this.btnexport.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnexport.Name = "btnexport";
            this.btnexport.Size = new System.Drawing.Size(133, 49);
            this.btnexport.TabIndex = 14;
            this.btnexport.Text = "导出表格";
            this.btnexport.UseVisualStyleBackColor = false;
            this.btnexport.Click += new System.EventHandler(this.btnexport_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRefresh.BackgroundImage")));
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Location = new System.Drawing.Point(1089, 16);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.lblProjectCode_Text.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            this.lblProjectName_text.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridViewSupplys);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 172);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1368, 624);
            this.panel2.TabIndex = 1;
            // 
            // dataGridViewSupplys
            // 
            this.dataGridViewSupplys.AllowUserToAddRows = false;
            this.dataGridViewSupplys.AllowUserToDeleteRows = false;
            this.dataGridViewSupplys.AllowUserToResizeColumns = false;
            this.dataGridViewSupplys.AllowUserToResizeRows = false;
            this.dataGridViewSupplys.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSupplys.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSupplys.ColumnHeadersDefaultCellStyle = headerStyle;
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
            defaultStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            defaultStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultStyle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            defaultStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSupplys.DefaultCellStyle = defaultStyle;
            this.dataGridViewSupplys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSupplys.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewSupplys.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dataGridViewSupplys.Name = "dataGridViewSupplys";
            this.dataGridViewSupplys.ReadOnly = true;
            this.dataGridViewSupplys.RowHeadersVisible = false;
            this.dataGridViewSupplys.RowTemplate.Height = 32;
            this.dataGridViewSupplys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSupplys.Size = new System.Drawing.Size(1368, 624);
            this.dataGridViewSupplys.TabIndex = 0;
            this.dataGridViewSupplys.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSupplys_CellClick);
            // 
            // col_no
            // 
            this.col_no.DataPropertyName = "RowNum";
            noStyle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.col_no.DefaultCellStyle = noStyle;
            this.col_no.HeaderText = "序号";
            this.col_no.Name = "col_no";
            this.col_no.ReadOnly = true;
            // 
            // col_SupplyName
            // 
            this.col_SupplyName.DataPropertyName = "Supply_Nm";
            supplyNameStyle.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_SupplyName.DefaultCellStyle = supplyNameStyle;
            this.col_SupplyName.HeaderText = "供应商名称";
            this.col_SupplyName.Name = "col_SupplyName";
            this.col_SupplyName.ReadOnly = true;
            // 
            // col_packgrId
            // 
            this.col_packgrId.DataPropertyName = "PackGroup_Nm";
            packStyle.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_packgrId.DefaultCellStyle = packStyle;
            this.col_packgrId.HeaderText = "包组名称";
            this.col_packgrId.Name = "col_packgrId";
            this.col_packgrId.ReadOnly = true;
            // 
            // col_Product
            // 
            this.col_Product.DataPropertyName = "BidTender_Brand_Nm";
            productStyle.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_Product.DefaultCellStyle = productStyle;
            this.col_Product.HeaderText = "品牌";
            this.col_Product.Name = "col_Product";
            this.col_Product.ReadOnly = true;
            // 
            // col_PriceArea
            // 
            this.col_PriceArea.DataPropertyName = "PriceRange";
            priceAreaStyle.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_PriceArea.DefaultCellStyle = priceAreaStyle;
            this.col_PriceArea.HeaderText = "价格区间（元）";
            this.col_PriceArea.Name = "col_PriceArea";
            this.col_PriceArea.ReadOnly = true;
            // 
            // col_yhl
            // 
            this.col_yhl.DataPropertyName = "BidTender_Discount";
            yhlStyle.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_yhl.DefaultCellStyle = yhlStyle;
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
            this.col_EncryptState.DataPropertyName = "EncryptState";
            encryptStateStyle.Font = new System.Drawing.Font("宋体", 15.75F);
            this.col_EncryptState.DefaultCellStyle = encryptStateStyle;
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
            // CtrlUnencryptState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "CtrlUnencryptState";
            this.Size = new System.Drawing.Size(1368, 796);
            this.Load += new System.EventHandler(this.CtrlUnencryptState_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSupplys)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataGridViewSupplys;
        private System.Windows.Forms.Label lblPackages;
        private System.Windows.Forms.Label lblProjectCode_Text;
        private System.Windows.Forms.Label lblProjectName_text;
        private System.Windows.Forms.Label lblProjectCode;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.ComboBox cobxPackages;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnexport;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_SupplyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_packgrId;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Product;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_PriceArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_yhl;
        private System.Windows.Forms.DataGridViewLinkColumn col_items;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_EncryptState;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_suppID;
    }
}
