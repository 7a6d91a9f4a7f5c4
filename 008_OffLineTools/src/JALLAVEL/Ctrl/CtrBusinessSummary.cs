/*
 * Shows the review summary for one project and package group as a grid with one row per supplier
 * and one column per assessment criterion. On Load, the criterion columns are built from table 1
 * of SelectReviewInfo. Refresh first rebuilds the supplier rows from table 0 of that same data set
 * with Initial. SummaryBind then fills the criterion cells from SelectReviewSummary, calling
 * GetCountSummary for each matching result row. Failing cells are collected in _list and painted
 * red only after every value is written. The summary button updates the expert status through the
 * sign service and then disables itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIA.BLL;
using ZENROVIA.Comm;
using ZENROVIA.DAL;
using ZENROVIA.IBLL;
using Off_Line_Tools.Properties;

namespace Off_Line_Tools.JALLAVEL.Ctrl
{
    public class CtrBusinessSummary : UserControl
    {
        /// <summary>
        /// Filled once in Load and reused by Initial, which reads its table 0 for suppliers, while
        /// Load reads its table 1 for criteria.
        /// </summary>
        private DataSet _dataSet;
        private string _projId;
        private string _packGroupId;
        private DataGridView dgvwReview;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private Label label1;
        private Button btnSummary;
        private Button btnRefresh;
        private readonly IBLL_T_4_Expert_Score _bllT3ExpertScore = new BLL_T_4_Expert_Score();
        private readonly IBLL_T_4_Expert_Sign _bllT3ExpertSign = new BLL_T_4_Expert_Sign();
        private string _dgvwTitle = "";
        private string _dataSetTitle = "";
        private string _dgvwSupplyNm = "";
        private string _dataSetSuppyNm = "";
        private string _account;
        /// <summary>
        /// Cursor into the summary rows, shared across the criterion columns so that each column
        /// resumes where the previous one stopped.
        /// </summary>
        int _index = 0;
        /// <summary>
        /// Cells whose value is 不通过, recorded by GetCountSummary and painted red at the end of
        /// SummaryBind.
        /// </summary>
        private readonly List<Loaction> _list = new List<Loaction>();
        private IContainer components = null;
        public CtrBusinessSummary(string projectId, string packGroupId)
        {
            InitializeComponent();
            _projId = projectId;
            _packGroupId = packGroupId;
        }

        private void btnSummary_Click(object sender, EventArgs e)
        {
            // Passes the project, package group and status code 8 to the sign service; the button
            // stays disabled for the life of this control instance.
            _bllT3ExpertSign.UpdateExperStatus(_projId, _packGroupId, 8);
            MessageBox.Show(@"汇总完成");
            btnSummary.Enabled = false;


        }




        private void CtrBusinessSummary_Load(object sender, EventArgs e)
        {

            // Each row of table 1 becomes one extra column after the three designer columns, so
            // criterion columns start at grid index 3.
            _dataSet = _bllT3ExpertScore.SelectReviewInfo("", _projId, _packGroupId, "01", 1);
            for (int i = 0; i < _dataSet.Tables[1].Rows.Count; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = "Column" + (3 + i);
                column.Width = 150;
                column.HeaderText = _dataSet.Tables[1].Rows[i]["Quota_Nm"].ToString();
                // The criterion id kept in the header tag is what SummaryBind compares with
                // QUOTA_ID; the header text is only for display.
                column.HeaderCell.Tag = _dataSet.Tables[1].Rows[i]["Quota_Id"].ToString();
                dgvwReview.Columns.Add(column);
            }
        }


        /// <summary>
        /// 初始化显示内容
        /// </summary>
        void Initial()
        {
            // Clearing first keeps repeated refreshes from stacking duplicate supplier rows.
            dgvwReview.Rows.Clear();
            for (int i = 0; i < _dataSet.Tables[0].Rows.Count; i++)
            {
                int index = dgvwReview.Rows.Add();
                DataGridViewRow row = dgvwReview.Rows[index];
                row.Cells["Column1"].Value = index + 1;
                row.Cells["Column2"].Value = _dataSet.Tables[0].Rows[i]["Supply_Nm"];
                // The hidden third column holds the supplier id; matching later uses the name in
                // column index 1 instead.
                row.Cells["Column3"].Value = _dataSet.Tables[0].Rows[i]["Supply_Id"];
            }
        }



        /// <summary>
        /// 绑定评审结果在表格
        /// </summary>
        void SummaryBind()
        {
            // Resetting the failure list and the cursor keeps a second refresh from repainting
            // stale cells or skipping rows.
            _list.Clear();
            _index = 0;
            DataSet ds = _bllT3ExpertScore.SelectReviewSummary(_projId, _packGroupId, "01", _account);
            if (_dataSet == null) return;
            //从第四列开始
            for (int column = 3; column < dgvwReview.ColumnCount; column++)
            {
                _dgvwTitle = dgvwReview.Columns[column].HeaderCell.Tag.ToString();
                // ReSharper disable once ForCanBeConvertedToForeach
                for (int i = _index; i < ds.Tables[0].Rows.Count; i++)
                {
                    _dataSetTitle = ds.Tables[0].Rows[i]["QUOTA_ID"].ToString();
                    _index = i;
                    if (_dgvwTitle == _dataSetTitle)
                    {
                        _dataSetSuppyNm = ds.Tables[0].Rows[i]["Supply_Nm"].ToString();
                        string message = ds.Tables[0].Rows[i]["Assess_Opinion"].ToString();
                        GetCountSummary(ds.Tables[0].Rows[i]["Assess_Value"].ToString(), column, message);
                    }
                    else break;
                }
            }
            // Done after all columns because GetCountSummary resets every written cell to black,
            // which would overwrite an earlier red.
            foreach (var line in _list)
            {
                dgvwReview.Rows[line.Rows].Cells[line.Columns].Value = @"不通过";
                dgvwReview.Rows[line.Rows].Cells[line.Columns].ToolTipText = line.Message;
                dgvwReview.Rows[line.Rows].Cells[line.Columns].Style.ForeColor = Color.Red;
            }
        }

        private void GetCountSummary(string assessValue, int columnsIndex, string message)
        {
            for (int row = 0; row < dgvwReview.RowCount; row++)
            {
                // Every grid row whose name equals the current summary row's supplier name
                // receives the value, so duplicate names all get it.
                _dgvwSupplyNm = Convert.ToString(dgvwReview.Rows[row].Cells[1].Value);

                if (_dgvwSupplyNm != _dataSetSuppyNm) continue;
                //给表格赋值
                dgvwReview.Rows[row].Cells[columnsIndex].Value = assessValue;

                if (assessValue == @"不通过")
                {
                    // The opinion text travels with the location so it can become the red cell's
                    // tooltip.
                    Loaction location = new Loaction { Rows = row, Columns = columnsIndex, Message = message };
                    _list.Add(location);
                }
                dgvwReview.Rows[row].Cells[columnsIndex].Style.ForeColor = Color.Black;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Rows must exist before SummaryBind, since GetCountSummary only writes into rows it
            // finds by supplier name.
            Initial();
            SummaryBind();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle column1Style = new DataGridViewCellStyle();
            this.dgvwReview = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.btnSummary = new Button();
            this.btnRefresh = new Button();
            ((ISupportInitialize)this.dgvwReview).BeginInit();
            this.SuspendLayout();
            // 
            // dgvwReview
            // 
            this.dgvwReview.AllowUserToAddRows = false;
            this.dgvwReview.AllowUserToResizeColumns = false;
            this.dgvwReview.AllowUserToResizeRows = false;
            this.dgvwReview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvwReview.BackgroundColor = Color.LightGray;
            this.dgvwReview.BorderStyle = BorderStyle.None;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvwReview.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvwReview.ColumnHeadersHeight = 60;
            this.dgvwReview.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultStyle.BackColor = SystemColors.Window;
            defaultStyle.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            defaultStyle.ForeColor = SystemColors.ControlText;
            defaultStyle.SelectionBackColor = SystemColors.Highlight;
            defaultStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            this.dgvwReview.DefaultCellStyle = defaultStyle;
            this.dgvwReview.GridColor = SystemColors.ScrollBar;
            this.dgvwReview.Location = new Point(13, 51);
            this.dgvwReview.Name = "dgvwReview";
            this.dgvwReview.RowHeadersVisible = false;
            this.dgvwReview.RowTemplate.Height = 23;
            this.dgvwReview.Size = new Size(873, 564);
            this.dgvwReview.TabIndex = 20;
            // 
            // Column1
            // 
            column1Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = column1Style;
            this.Column1.HeaderText = "序号";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Supply_Nm";
            this.Column2.HeaderText = "投标单位/评审内容";
            this.Column2.Name = "Column2";
            this.Column2.Width = 300;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Assessment_Supply";
            this.Column3.HeaderText = "供应商ID";
            this.Column3.Name = "Column3";
            this.Column3.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 9F);
            this.label1.ForeColor = Color.FromArgb(119, 119, 119);
            this.label1.Location = new Point(213, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(236, 17);
            this.label1.TabIndex = 19;
            this.label1.Text = "（所有专家已完成商务技术评审，请汇总）";
            // 
            // btnSummary
            // 
            this.btnSummary.BackgroundImage = Resources.按钮_背景;
            this.btnSummary.FlatAppearance.BorderSize = 0;
            this.btnSummary.FlatStyle = FlatStyle.Flat;
            this.btnSummary.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnSummary.Location = new Point(13, 15);
            this.btnSummary.Name = "btnSummary";
            this.btnSummary.Size = new Size(85, 30);
            this.btnSummary.TabIndex = 18;
            this.btnSummary.Text = "汇  总";
            this.btnSummary.UseVisualStyleBackColor = true;
            this.btnSummary.Click += new EventHandler(this.btnSummary_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackgroundImage = Resources.按钮_背景;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = FlatStyle.Flat;
            this.btnRefresh.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnRefresh.Location = new Point(122, 15);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(85, 30);
            this.btnRefresh.TabIndex = 21;
            this.btnRefresh.Text = "刷  新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // CtrBusinessSummary
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.dgvwReview);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSummary);
            this.Name = "CtrBusinessSummary";
            this.Size = new Size(900, 650);
            this.Load += new EventHandler(this.CtrBusinessSummary_Load);
            ((ISupportInitialize)this.dgvwReview).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }


}
