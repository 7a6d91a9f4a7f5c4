/*
 * Read-only window that lists one supplier's bid details for a project, one grid row per package
 * group. On Load, the online service is created if needed, then the detail table is fetched,
 * numbered and bound to the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIA.BLL.Online_BLL;

namespace Off_Line_Tools.JALLAVEL.Frm.BidOpenOnline
{
    public class FrmTenderDetails : Form
    {
        private Panel panel1;
        private Panel panel2;
        private Label label1;
        private Panel panel3;
        private DataGridView dgvDetail;
        private DataGridViewTextBoxColumn col_rowNum;
        private DataGridViewTextBoxColumn col_packNo;
        private DataGridViewTextBoxColumn col_packNm;
        private DataGridViewTextBoxColumn col_discount;
        private DataGridViewTextBoxColumn col_encryptState;
        //工程id
        private string pProjID = string.Empty;
        //供应商
        private string pSupID = string.Empty;
        //在线解密业务
        private BLL_Online bllonline = null;
        private IContainer components = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmTenderDetails(string _projID, string _supID)
        {
            InitializeComponent();
            this.pProjID = _projID;
            this.pSupID = _supID;
        }
        #region 初始化参数和加载数据

        /// <summary>
        /// 初始化
        /// </summary>
        private void IniPara()
        {
            // Created lazily here, so LoadData must run after this call.
            if (bllonline == null)
                bllonline = new BLL_Online();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            // Only the first table of the returned data set is displayed.
            DataTable dt = bllonline.GetDetailData(this.pProjID, this.pSupID).Tables[0];
            this.dgvDetail.AutoGenerateColumns = false;
            int rowno = 1;
            if (dt.Rows.Count > 0)
            {
                foreach ( DataRow dr in dt.Rows)
                {

                    // Writes the 1-based sequence into the table's own rowNum column before
                    // binding, so the returned table must contain that column.
                    dr["rowNum"] = rowno.ToString();
                    rowno++;
                }
            }
            this.dgvDetail.DataSource = dt;
        }
        #endregion

        /// <summary>
        /// The order matters: LoadData dereferences bllonline, which IniPara creates.
        /// </summary>
        private void FrmTenderDetails_Load(object sender, EventArgs e)
        {
            IniPara();
            LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowNumStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle packNoStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle packNmStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle discountStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle encryptStateStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.dgvDetail = new DataGridView();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.col_rowNum = new DataGridViewTextBoxColumn();
            this.col_packNo = new DataGridViewTextBoxColumn();
            this.col_packNm = new DataGridViewTextBoxColumn();
            this.col_discount = new DataGridViewTextBoxColumn();
            this.col_encryptState = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)this.dgvDetail).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(852, 521);
            this.panel1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dgvDetail);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 38);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(852, 483);
            this.panel3.TabIndex = 1;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.Columns.AddRange(new DataGridViewColumn[] {
            this.col_rowNum,
            this.col_packNo,
            this.col_packNm,
            this.col_discount,
            this.col_encryptState});
            this.dgvDetail.Dock = DockStyle.Fill;
            this.dgvDetail.Location = new Point(0, 0);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvDetail.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowTemplate.Height = 27;
            this.dgvDetail.Size = new Size(852, 483);
            this.dgvDetail.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(852, 38);
            this.panel2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = Color.Cyan;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("微软雅黑", 10.8F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(852, 38);
            this.label1.TabIndex = 0;
            this.label1.Text = "供应商投标详情";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // col_rowNum
            // 
            this.col_rowNum.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.col_rowNum.DataPropertyName = "rowNum";
            rowNumStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.col_rowNum.DefaultCellStyle = rowNumStyle;
            this.col_rowNum.HeaderText = "序号";
            this.col_rowNum.Name = "col_rowNum";
            this.col_rowNum.ReadOnly = true;
            // 
            // col_packNo
            // 
            this.col_packNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.col_packNo.DataPropertyName = "PackGroup_No";
            packNoStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.col_packNo.DefaultCellStyle = packNoStyle;
            this.col_packNo.HeaderText = "包组编号";
            this.col_packNo.Name = "col_packNo";
            this.col_packNo.ReadOnly = true;
            // 
            // col_packNm
            // 
            this.col_packNm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.col_packNm.DataPropertyName = "PackGroup_Nm";
            packNmStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.col_packNm.DefaultCellStyle = packNmStyle;
            this.col_packNm.HeaderText = "包组名称";
            this.col_packNm.Name = "col_packNm";
            this.col_packNm.ReadOnly = true;
            // 
            // col_discount
            // 
            this.col_discount.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.col_discount.DataPropertyName = "BidTender_Discount";
            discountStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.col_discount.DefaultCellStyle = discountStyle;
            this.col_discount.HeaderText = "优惠率(%)";
            this.col_discount.Name = "col_discount";
            this.col_discount.ReadOnly = true;
            // 
            // col_encryptState
            // 
            this.col_encryptState.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.col_encryptState.DataPropertyName = "EncryptState";
            encryptStateStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.col_encryptState.DefaultCellStyle = encryptStateStyle;
            this.col_encryptState.HeaderText = "解密状态";
            this.col_encryptState.Name = "col_encryptState";
            this.col_encryptState.ReadOnly = true;
            // 
            // FrmTenderDetails
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(852, 521);
            this.Controls.Add(this.panel1);
            this.Name = "FrmTenderDetails";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "供应商投标信息详情";
            this.Load += new EventHandler(this.FrmTenderDetails_Load);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((ISupportInitialize)this.dgvDetail).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
