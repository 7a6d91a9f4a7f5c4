namespace Off_Line_Tools.DORRIZA.Ctrl
{
    partial class CtrlT_3_Req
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
            this.gvReq = new System.Windows.Forms.DataGridView();
            this.c_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuPurchase_Req_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuApply_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuPurchase_Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuGoods_Nm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuPurchase_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuPurchase_Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuPurchase_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumPurchase_Budge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuGoods_Model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClUUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColuExpert_reply_list = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnNext = new System.Windows.Forms.Button();
            this.p_Top = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSplit = new System.Windows.Forms.Button();
            this.btnMerger = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.p_Bottom = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gvReq)).BeginInit();
            this.p_Top.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvReq
            // 
            this.gvReq.AllowUserToAddRows = false;
            this.gvReq.AllowUserToDeleteRows = false;
            this.gvReq.BackgroundColor = System.Drawing.Color.LightBlue;
            this.gvReq.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvReq.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_No,
            this.ColuPurchase_Req_Id,
            this.ColuApply_Id,
            this.ColuPurchase_Item,
            this.ColuGoods_Nm,
            this.ColuPurchase_Number,
            this.ColuPurchase_Unit,
            this.ColuPurchase_Price,
            this.ColumPurchase_Budge,
            this.ColuGoods_Model,
            this.ClUUID,
            this.ColuExpert_reply_list});
            this.gvReq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvReq.Location = new System.Drawing.Point(0, 29);
            this.gvReq.Name = "gvReq";
            this.gvReq.RowHeadersVisible = false;
            this.gvReq.RowTemplate.Height = 23;
            this.gvReq.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvReq.Size = new System.Drawing.Size(1074, 366);
            this.gvReq.TabIndex = 0;
            this.gvReq.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvReq_CellMouseDoubleClick);
            this.gvReq.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gvReq_CellValidating);
            // 
            // c_No
            // 
            this.c_No.DataPropertyName = "No";
            this.c_No.HeaderText = "序号";
            this.c_No.Name = "c_No";
            this.c_No.ReadOnly = true;
            this.c_No.Width = 40;
            // 
            // ColuPurchase_Req_Id
            // 
            this.ColuPurchase_Req_Id.DataPropertyName = "Purchase_Req_Id";
            this.ColuPurchase_Req_Id.HeaderText = "采购需求编号";
            this.ColuPurchase_Req_Id.MinimumWidth = 120;
            this.ColuPurchase_Req_Id.Name = "ColuPurchase_Req_Id";
            this.ColuPurchase_Req_Id.ReadOnly = true;
            this.ColuPurchase_Req_Id.Visible = false;
            this.ColuPurchase_Req_Id.Width = 120;
            // 
            // ColuApply_Id
            // 
            this.ColuApply_Id.DataPropertyName = "Apply_Id";
            this.ColuApply_Id.HeaderText = "采购申请编号";
            this.ColuApply_Id.MinimumWidth = 120;
            this.ColuApply_Id.Name = "ColuApply_Id";
            this.ColuApply_Id.ReadOnly = true;
            this.ColuApply_Id.Visible = false;
            this.ColuApply_Id.Width = 120;
            // 
            // ColuPurchase_Item
            // 
            this.ColuPurchase_Item.DataPropertyName = "Item_Nm";
            this.ColuPurchase_Item.HeaderText = "采购品目";
            this.ColuPurchase_Item.Name = "ColuPurchase_Item";
            this.ColuPurchase_Item.ReadOnly = true;
            this.ColuPurchase_Item.Width = 158;
            // 
            // ColuGoods_Nm
            // 
            this.ColuGoods_Nm.DataPropertyName = "Goods_Nm";
            this.ColuGoods_Nm.HeaderText = "商品名称【可修改】";
            this.ColuGoods_Nm.Name = "ColuGoods_Nm";
            this.ColuGoods_Nm.Visible = false;
            // 
            // ColuPurchase_Number
            // 
            this.ColuPurchase_Number.DataPropertyName = "Purchase_Number";
            this.ColuPurchase_Number.HeaderText = "数量【可修改】";
            this.ColuPurchase_Number.MinimumWidth = 120;
            this.ColuPurchase_Number.Name = "ColuPurchase_Number";
            this.ColuPurchase_Number.Width = 120;
            // 
            // ColuPurchase_Unit
            // 
            this.ColuPurchase_Unit.DataPropertyName = "Purchase_Unit";
            this.ColuPurchase_Unit.HeaderText = "计量单位【可修改】";
            this.ColuPurchase_Unit.MinimumWidth = 100;
            this.ColuPurchase_Unit.Name = "ColuPurchase_Unit";
            this.ColuPurchase_Unit.Width = 140;
            // 
            // ColuPurchase_Price
            // 
            this.ColuPurchase_Price.DataPropertyName = "Purchase_Price";
            this.ColuPurchase_Price.HeaderText = "单价【可修改】（元）";
            this.ColuPurchase_Price.MinimumWidth = 180;
            this.ColuPurchase_Price.Name = "ColuPurchase_Price";
            this.ColuPurchase_Price.Width = 180;
            // 
            // ColumPurchase_Budge
            // 
            this.ColumPurchase_Budge.DataPropertyName = "Purchase_Budge";
            this.ColumPurchase_Budge.HeaderText = "预算【可修改】（元）";
            this.ColumPurchase_Budge.MinimumWidth = 180;
            this.ColumPurchase_Budge.Name = "ColumPurchase_Budge";
            this.ColumPurchase_Budge.Width = 180;
            // 
            // ColuGoods_Model
            // 
            this.ColuGoods_Model.DataPropertyName = "Goods_Model";
            this.ColuGoods_Model.HeaderText = "规格型号【可修改】";
            this.ColuGoods_Model.MinimumWidth = 150;
            this.ColuGoods_Model.Name = "ColuGoods_Model";
            this.ColuGoods_Model.ReadOnly = true;
            this.ColuGoods_Model.Width = 150;
            // 
            // ClUUID
            // 
            this.ClUUID.DataPropertyName = "UUID";
            this.ClUUID.HeaderText = "UUID";
            this.ClUUID.Name = "ClUUID";
            this.ClUUID.Visible = false;
            // 
            // ColuExpert_reply_list
            // 
            this.ColuExpert_reply_list.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColuExpert_reply_list.DataPropertyName = "Expert_reply_list";
            this.ColuExpert_reply_list.HeaderText = "专家回避名单【可修改】";
            this.ColuExpert_reply_list.MinimumWidth = 150;
            this.ColuExpert_reply_list.Name = "ColuExpert_reply_list";
            this.ColuExpert_reply_list.ReadOnly = true;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(408, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "操作完成";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // p_Top
            // 
            this.p_Top.AutoSize = true;
            this.p_Top.Controls.Add(this.btnRefresh);
            this.p_Top.Controls.Add(this.btnSave);
            this.p_Top.Controls.Add(this.btnSplit);
            this.p_Top.Controls.Add(this.btnMerger);
            this.p_Top.Controls.Add(this.btnDel);
            this.p_Top.Controls.Add(this.btnNext);
            this.p_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_Top.Location = new System.Drawing.Point(0, 0);
            this.p_Top.Name = "p_Top";
            this.p_Top.Size = new System.Drawing.Size(1074, 29);
            this.p_Top.TabIndex = 27;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(3, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(84, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存修改";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSplit
            // 
            this.btnSplit.Location = new System.Drawing.Point(165, 3);
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.Size = new System.Drawing.Size(75, 23);
            this.btnSplit.TabIndex = 0;
            this.btnSplit.Text = "拆分";
            this.btnSplit.UseVisualStyleBackColor = true;
            this.btnSplit.Click += new System.EventHandler(this.btnSplit_Click);
            // 
            // btnMerger
            // 
            this.btnMerger.Location = new System.Drawing.Point(246, 3);
            this.btnMerger.Name = "btnMerger";
            this.btnMerger.Size = new System.Drawing.Size(75, 23);
            this.btnMerger.TabIndex = 0;
            this.btnMerger.Text = "合并";
            this.btnMerger.UseVisualStyleBackColor = true;
            this.btnMerger.Visible = false;
            this.btnMerger.Click += new System.EventHandler(this.btnMerger_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(327, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 0;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // p_Bottom
            // 
            this.p_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Bottom.Location = new System.Drawing.Point(0, 395);
            this.p_Bottom.Name = "p_Bottom";
            this.p_Bottom.Size = new System.Drawing.Size(1074, 29);
            this.p_Bottom.TabIndex = 28;
            // 
            // CtrlT_3_Req
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gvReq);
            this.Controls.Add(this.p_Bottom);
            this.Controls.Add(this.p_Top);
            this.Name = "CtrlT_3_Req";
            this.Size = new System.Drawing.Size(1074, 424);
            this.Load += new System.EventHandler(this.Ctrl_T_3_Req_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvReq)).EndInit();
            this.p_Top.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView gvReq;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.FlowLayoutPanel p_Top;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSplit;
        private System.Windows.Forms.Button btnMerger;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Panel p_Bottom;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuPurchase_Req_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuApply_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuPurchase_Item;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuGoods_Nm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuPurchase_Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuPurchase_Unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuPurchase_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumPurchase_Budge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuGoods_Model;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClUUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColuExpert_reply_list;
    }
}
