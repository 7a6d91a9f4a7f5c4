namespace Off_Line_Tools.DORRIZA.Frm
{
    partial class FrmSplitMergeDemand
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSplitMergeDemand));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.gvSplit = new System.Windows.Forms.DataGridView();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.txtPurchase_Budge = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.txtPurchase_Req_Id = new System.Windows.Forms.TextBox();
            this.txtPurchase_Price = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtProj_Id = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtApply_Id = new System.Windows.Forms.TextBox();
            this.txtPurchase_Unit = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtPurchase_Number2 = new System.Windows.Forms.TextBox();
            this.txtGoods_Nm = new System.Windows.Forms.TextBox();
            this.txtGoods_Model = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtPurchase_Item2 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ColuGoods_Nm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_Item_Nm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuPurchase_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuPurchase_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumPurchase_Budge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuGoods_Model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSplit)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(321, 17);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 411);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(710, 46);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.groupBox11);
            this.groupBox9.Controls.Add(this.groupBox10);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox9.Location = new System.Drawing.Point(0, 0);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(710, 411);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "采购需求详细内容";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.gvSplit);
            this.groupBox11.Controls.Add(this.toolStrip2);
            this.groupBox11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox11.Location = new System.Drawing.Point(3, 184);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(704, 224);
            this.groupBox11.TabIndex = 21;
            this.groupBox11.TabStop = false;
            // 
            // gvSplit
            // 
            this.gvSplit.AllowUserToAddRows = false;
            this.gvSplit.AllowUserToDeleteRows = false;
            this.gvSplit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gvSplit.BackgroundColor = System.Drawing.Color.LightBlue;
            this.gvSplit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSplit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColuGoods_Nm,
            this.c_Item_Nm,
            this.ColuPurchase_Number,
            this.ColuPurchase_Price,
            this.ColumPurchase_Budge,
            this.ColuGoods_Model});
            this.gvSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvSplit.Location = new System.Drawing.Point(3, 42);
            this.gvSplit.Name = "gvSplit";
            this.gvSplit.RowHeadersVisible = false;
            this.gvSplit.RowTemplate.Height = 23;
            this.gvSplit.Size = new System.Drawing.Size(698, 179);
            this.gvSplit.TabIndex = 23;
            this.gvSplit.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvSplit_CellDoubleClick);
            this.gvSplit.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gvSplit_CellValidating);
            this.gvSplit.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton4});
            this.toolStrip2.Location = new System.Drawing.Point(3, 17);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(698, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton1.Text = "新增";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton4.Text = "删除";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.txtPurchase_Budge);
            this.groupBox10.Controls.Add(this.label13);
            this.groupBox10.Controls.Add(this.label29);
            this.groupBox10.Controls.Add(this.txtPurchase_Req_Id);
            this.groupBox10.Controls.Add(this.txtPurchase_Price);
            this.groupBox10.Controls.Add(this.label14);
            this.groupBox10.Controls.Add(this.label20);
            this.groupBox10.Controls.Add(this.txtProj_Id);
            this.groupBox10.Controls.Add(this.label5);
            this.groupBox10.Controls.Add(this.txtApply_Id);
            this.groupBox10.Controls.Add(this.txtPurchase_Unit);
            this.groupBox10.Controls.Add(this.label15);
            this.groupBox10.Controls.Add(this.txtPurchase_Number2);
            this.groupBox10.Controls.Add(this.txtGoods_Nm);
            this.groupBox10.Controls.Add(this.txtGoods_Model);
            this.groupBox10.Controls.Add(this.label11);
            this.groupBox10.Controls.Add(this.label16);
            this.groupBox10.Controls.Add(this.label18);
            this.groupBox10.Controls.Add(this.txtPurchase_Item2);
            this.groupBox10.Controls.Add(this.label17);
            this.groupBox10.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox10.Location = new System.Drawing.Point(3, 17);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(704, 167);
            this.groupBox10.TabIndex = 20;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "---";
            // 
            // txtPurchase_Budge
            // 
            this.txtPurchase_Budge.Location = new System.Drawing.Point(388, 125);
            this.txtPurchase_Budge.Name = "txtPurchase_Budge";
            this.txtPurchase_Budge.ReadOnly = true;
            this.txtPurchase_Budge.Size = new System.Drawing.Size(214, 21);
            this.txtPurchase_Budge.TabIndex = 45;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(19, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "采购需求编号";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(313, 129);
            this.label29.Name = "label29";
            this.label29.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label29.Size = new System.Drawing.Size(71, 12);
            this.label29.TabIndex = 44;
            this.label29.Text = "预 算（元）";
            // 
            // txtPurchase_Req_Id
            // 
            this.txtPurchase_Req_Id.Location = new System.Drawing.Point(102, 17);
            this.txtPurchase_Req_Id.Name = "txtPurchase_Req_Id";
            this.txtPurchase_Req_Id.ReadOnly = true;
            this.txtPurchase_Req_Id.Size = new System.Drawing.Size(198, 21);
            this.txtPurchase_Req_Id.TabIndex = 7;
            // 
            // txtPurchase_Price
            // 
            this.txtPurchase_Price.Location = new System.Drawing.Point(102, 125);
            this.txtPurchase_Price.Name = "txtPurchase_Price";
            this.txtPurchase_Price.ReadOnly = true;
            this.txtPurchase_Price.Size = new System.Drawing.Size(198, 21);
            this.txtPurchase_Price.TabIndex = 27;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(43, 56);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 6;
            this.label14.Text = "项目编号";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(61, 128);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(35, 12);
            this.label20.TabIndex = 26;
            this.label20.Text = "单 价";
            // 
            // txtProj_Id
            // 
            this.txtProj_Id.Location = new System.Drawing.Point(102, 53);
            this.txtProj_Id.Name = "txtProj_Id";
            this.txtProj_Id.ReadOnly = true;
            this.txtProj_Id.Size = new System.Drawing.Size(198, 21);
            this.txtProj_Id.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(334, 94);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 22;
            this.label5.Text = "单 位";
            // 
            // txtApply_Id
            // 
            this.txtApply_Id.Location = new System.Drawing.Point(388, 20);
            this.txtApply_Id.Name = "txtApply_Id";
            this.txtApply_Id.ReadOnly = true;
            this.txtApply_Id.Size = new System.Drawing.Size(214, 21);
            this.txtApply_Id.TabIndex = 11;
            // 
            // txtPurchase_Unit
            // 
            this.txtPurchase_Unit.Location = new System.Drawing.Point(388, 90);
            this.txtPurchase_Unit.Name = "txtPurchase_Unit";
            this.txtPurchase_Unit.ReadOnly = true;
            this.txtPurchase_Unit.Size = new System.Drawing.Size(214, 21);
            this.txtPurchase_Unit.TabIndex = 23;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(306, 26);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 8;
            this.label15.Text = "采购申请编号";
            // 
            // txtPurchase_Number2
            // 
            this.txtPurchase_Number2.Location = new System.Drawing.Point(102, 89);
            this.txtPurchase_Number2.Name = "txtPurchase_Number2";
            this.txtPurchase_Number2.ReadOnly = true;
            this.txtPurchase_Number2.Size = new System.Drawing.Size(198, 21);
            this.txtPurchase_Number2.TabIndex = 25;
            // 
            // txtGoods_Nm
            // 
            this.txtGoods_Nm.Location = new System.Drawing.Point(625, 47);
            this.txtGoods_Nm.Name = "txtGoods_Nm";
            this.txtGoods_Nm.ReadOnly = true;
            this.txtGoods_Nm.Size = new System.Drawing.Size(39, 21);
            this.txtGoods_Nm.TabIndex = 17;
            this.txtGoods_Nm.Visible = false;
            // 
            // txtGoods_Model
            // 
            this.txtGoods_Model.Location = new System.Drawing.Point(625, 94);
            this.txtGoods_Model.Name = "txtGoods_Model";
            this.txtGoods_Model.ReadOnly = true;
            this.txtGoods_Model.Size = new System.Drawing.Size(40, 21);
            this.txtGoods_Model.TabIndex = 27;
            this.txtGoods_Model.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(43, 92);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 24;
            this.label11.Text = "购买数量";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(627, 79);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 26;
            this.label16.Text = "规格型号";
            this.label16.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(623, 26);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 14;
            this.label18.Text = "商品名称";
            this.label18.Visible = false;
            // 
            // txtPurchase_Item2
            // 
            this.txtPurchase_Item2.Location = new System.Drawing.Point(388, 55);
            this.txtPurchase_Item2.Name = "txtPurchase_Item2";
            this.txtPurchase_Item2.ReadOnly = true;
            this.txtPurchase_Item2.Size = new System.Drawing.Size(214, 21);
            this.txtPurchase_Item2.TabIndex = 15;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(329, 60);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 12;
            this.label17.Text = "采购品目";
            // 
            // ColuGoods_Nm
            // 
            this.ColuGoods_Nm.DataPropertyName = "Goods_Nm";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.ColuGoods_Nm.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColuGoods_Nm.HeaderText = "商品名称【可修改】";
            this.ColuGoods_Nm.Name = "ColuGoods_Nm";
            this.ColuGoods_Nm.Visible = false;
            // 
            // c_Item_Nm
            // 
            this.c_Item_Nm.FillWeight = 101.3655F;
            this.c_Item_Nm.HeaderText = "采购品目【可修改】";
            this.c_Item_Nm.Name = "c_Item_Nm";
            this.c_Item_Nm.ReadOnly = true;
            // 
            // ColuPurchase_Number
            // 
            this.ColuPurchase_Number.DataPropertyName = "Purchase_Number";
            this.ColuPurchase_Number.FillWeight = 91.03896F;
            this.ColuPurchase_Number.HeaderText = "数量【可修改】";
            this.ColuPurchase_Number.Name = "ColuPurchase_Number";
            // 
            // ColuPurchase_Price
            // 
            this.ColuPurchase_Price.DataPropertyName = "Purchase_Price";
            this.ColuPurchase_Price.FillWeight = 111.5562F;
            this.ColuPurchase_Price.HeaderText = "单价【可修改】（元）";
            this.ColuPurchase_Price.Name = "ColuPurchase_Price";
            // 
            // ColumPurchase_Budge
            // 
            this.ColumPurchase_Budge.DataPropertyName = "Purchase_Budge";
            this.ColumPurchase_Budge.FillWeight = 111.5562F;
            this.ColumPurchase_Budge.HeaderText = "预算【可修改】（元）";
            this.ColumPurchase_Budge.Name = "ColumPurchase_Budge";
            // 
            // ColuGoods_Model
            // 
            this.ColuGoods_Model.DataPropertyName = "Goods_Model";
            this.ColuGoods_Model.FillWeight = 102.1307F;
            this.ColuGoods_Model.HeaderText = "规格型号【可修改】";
            this.ColuGoods_Model.Name = "ColuGoods_Model";
            // 
            // FrmSplitMergeDemand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 457);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSplitMergeDemand";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "采购需求拆分";
            this.Load += new System.EventHandler(this.SplitMergeDemand_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSplit)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.TextBox txtPurchase_Budge;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtPurchase_Req_Id;
        private System.Windows.Forms.TextBox txtPurchase_Price;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtProj_Id;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtApply_Id;
        private System.Windows.Forms.TextBox txtPurchase_Unit;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtPurchase_Number2;
        private System.Windows.Forms.TextBox txtGoods_Nm;
        private System.Windows.Forms.TextBox txtGoods_Model;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtPurchase_Item2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DataGridView gvSplit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuGoods_Nm;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_Item_Nm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuPurchase_Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuPurchase_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumPurchase_Budge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuGoods_Model;
    }
}
