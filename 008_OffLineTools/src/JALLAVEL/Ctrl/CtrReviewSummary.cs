/*
 * Builds a supplier-by-criterion pass/fail summary grid and saves one final result per supplier.
 * On load it fetches review data and adds one grid column per criterion from the second table,
 * keeping the criterion id in the header tag. Initial then fills one row per supplier from the
 * first table. SummaryBind counts the pass and fail votes for each supplier and criterion and
 * paints failing cells red. The summary button turns those red marks into each supplier's final
 * value, saves the list, and sets the sign status to 6. Initial and SummaryBind rely on the load
 * step having filled _dataSet and the criterion columns.
 */
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.IBLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Off_Line_Tools.JALLAVEL.Ctrl
{
    public class CtrReviewSummary : UserControl
    {
        public CtrReviewSummary(string projectId, string packGroupId)
        {
            InitializeComponent();

            _projId = projectId;
            _packGroupId = packGroupId;
        }
        BLL_T_4_Expert_Score_Total objBLLT4ExpertScoreTotal = new BLL_T_4_Expert_Score_Total();
        /// <summary>
        /// Vote rows read by GetCountSummary; null until SummaryBind has run.
        /// </summary>
        DataSet ds = null;

        #region 变量

        /// <summary>
        /// Table 0 holds suppliers for Initial; table 1 holds criteria that become grid columns.
        /// </summary>
        DataSet _dataSet;
        /// <summary>
        /// 项目ID
        /// </summary>
        string _projId;
        /// <summary>
        /// 包组ID
        /// </summary>
        string _packGroupId;
        /// <summary>
        /// 专家初评
        /// </summary>
        IBLL_T_4_Expert_Score _bllT3ExpertScore = new BLL_T_4_Expert_Score();
        /// <summary>
        /// 专家签到
        /// </summary>
        IBLL_T_4_Expert_Sign _bllT3ExpertSign = new BLL_T_4_Expert_Sign();

        #endregion


        #region 事件

        private void btnSummary_Click(object sender, EventArgs e)
        {
            List<ZENROVIA.Model.T_4_Expert_Score_Total> list = new List<ZENROVIA.Model.T_4_Expert_Score_Total>();

            foreach (DataGridViewRow dr in dgvwReview.Rows)
            {
                // One total per grid row. The supplier id comes from the hidden Column3. The value
                // is the bool text from GetFinalResult, so it is "True" or "False". The UUID is a
                // GUID with its dashes removed.
                list.Add(new ZENROVIA.Model.T_4_Expert_Score_Total
                {
                    UUID = Guid.NewGuid().ToString().Replace("-", ""),
                    Proj_Id = _projId,
                    PackGroup_Id = _packGroupId,
                    Expert_Nm = UserInfo.myUser.UName,
                    Assess_Account = UserInfo.myUser.UID,
                    Assessment_Supply = dr.Cells["Column3"].Value.ToString(),
                    Assess_Value = GetFinalResult(dr).ToString(),
                    Assess_Date = DateTime.Now
                });
            }

            try
            {
                // Only a save count equal to the row count counts as success. Then the sign status
                // is updated and the button is disabled, which stops a second save from this
                // control.
                if (objBLLT4ExpertScoreTotal.AddExpertScoreTotalResult(list) == dgvwReview.Rows.Count)
                {
                    _bllT3ExpertSign.UpdateExperStatus(_projId, _packGroupId, 6);
                    btnSummary.Enabled = false;
                    MessageBox.Show("汇总完成", "提示信息");
                }
                else
                    MessageBox.Show("汇总失败", "提示信息");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A row fails if any criterion cell (index 3 onward) has a red fore colour, which
        /// GetCountSummary sets for failed criteria. Before SummaryBind has run, no cell is red, so
        /// every row returns true.
        /// </summary>
        private bool GetFinalResult(DataGridViewRow dr)
        {
            for (int i = 3; i < dgvwReview.Columns.Count; i++)
            {
                if (dr.Cells[i].Style.ForeColor.Equals(Color.Red))
                    return false;
            }
            return true;
        }

        private void CtrReviewSummary_Load(object sender, EventArgs e)
        {
            _dataSet = _bllT3ExpertScore.SelectReviewInfo("", _projId, _packGroupId, "01", 1);
            // Criterion columns follow the three designer columns, so the loops that start at
            // index 3 reach only these columns.
            for (int i = 0; i < _dataSet.Tables[1].Rows.Count; i++)
            {
                DataGridViewTextBoxColumn dgvwcol = new DataGridViewTextBoxColumn();
                dgvwcol.Name = "Column" + (3 + i);
                dgvwcol.Width = 150;
                dgvwcol.HeaderText = _dataSet.Tables[1].Rows[i]["Quota_Nm"].ToString();
                // SummaryBind reads this tag back as the QUOTA_ID filter value.
                dgvwcol.HeaderCell.Tag = _dataSet.Tables[1].Rows[i]["Quota_Id"].ToString();
                dgvwReview.Columns.Add(dgvwcol);
            }
        }


        #endregion

        #region 方法

        /// <summary>
        /// 初始化专家初审汇总表供应商列表信息
        /// </summary>
        public void Initial()
        {
            dgvwReview.Rows.Clear();  //清空
            for (int i = 0; i < _dataSet.Tables[0].Rows.Count; i++)
            {
                int index = dgvwReview.Rows.Add();
                DataGridViewRow dr = dgvwReview.Rows[index];
                // The serial number is 1-based. The Column2 tag holds the supplier name that
                // GetCountSummary filters on, and Column3 holds the id saved on summary.
                dr.Cells["Column1"].Value = index + 1;
                dr.Cells["Column2"].Value = _dataSet.Tables[0].Rows[i]["Supply_Nm"];
                dr.Cells["Column2"].Tag = _dataSet.Tables[0].Rows[i]["Supply_Nm"];
                dr.Cells["Column3"].Value = _dataSet.Tables[0].Rows[i]["Supply_Id"];
            }
        }

        public void SummaryBind()
        {
            ds = _bllT3ExpertScore.SelectReviewSummary(_projId, _packGroupId, "01", "");
            if (ds != null)
            {
                // Skips the three fixed columns and summarises each criterion column in turn.
                for (int i = 3; i < dgvwReview.ColumnCount; i++)
                {
                    _dgvwTitle = dgvwReview.Columns[i].HeaderCell.Tag.ToString();
                    GetCountSummary(_dgvwTitle.ToString(), i);
                }
            }

        }

        /// <summary>
        /// For each row, filters the vote table by that row's supplier name and this column's
        /// criterion id. Single quotes are doubled so the names stay valid inside the RowFilter
        /// string literals.
        /// </summary>
        private void GetCountSummary(string _dgvwTitle, int columnsIndex)
        {
            for (int i = 0; i < dgvwReview.RowCount; i++)
            {
                _dgvwSupplyNm = dgvwReview.Rows[i].Cells[1].Tag.ToString();
                int psNo;       //通过数量
                int unPsNo;     //不通过数量
                // This is the shared default view of ds.Tables[0], so each iteration replaces the
                // filter left by the previous one.
                DataView dv = ds.Tables[0].DefaultView;
                dv.RowFilter = string.Format("Supply_Nm = '{0}' and QUOTA_ID = '{1}'", _dgvwSupplyNm.Replace("'", "''"), _dgvwTitle.Replace("'", "''"));
                DataTable dt = dv.ToTable();
                bool isE = GetStatisticResult(dt, out psNo, out unPsNo);
                if (isE)
                {
                    // Shows the result with both counts, for example "通过(3√ 1×)", and sets the
                    // colour that GetFinalResult later checks.
                    dgvwReview.Rows[i].Cells[columnsIndex].Value = "通过(" + psNo.ToString() + "√ " + unPsNo.ToString() + "×)";
                    dgvwReview.Rows[i].Cells[columnsIndex].Style.ForeColor = Color.Black;
                }
                else
                {
                    dgvwReview.Rows[i].Cells[columnsIndex].Value = "不通过(" + psNo.ToString() + "√ " + unPsNo.ToString() + "×)";
                    dgvwReview.Rows[i].Cells[columnsIndex].Style.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Counts rows whose Assess_Value is '通过' as passes and all other rows as fails. It passes
        /// unless passes are fewer than fails, so a tie passes: 2 passes and 2 fails gives 2 &lt; 2
        /// false, which returns true. An empty table gives 0 and 0 and also passes.
        /// </summary>
        private bool GetStatisticResult(DataTable dt, out int psNo, out int unPsNo)
        {
            DataView dv = dt.DefaultView;
            dv.RowFilter = "Assess_Value = '通过' ";
            DataTable v_dt = dv.ToTable();
            psNo = v_dt.Rows.Count;
            unPsNo = dt.Rows.Count - v_dt.Rows.Count;
            return v_dt.Rows.Count < (dt.Rows.Count - v_dt.Rows.Count) ? false : true;
        }

        #endregion

        #region 属性

        /// <summary>
        /// Scratch fields for the current criterion id and supplier name, overwritten on every loop
        /// pass. GetCountSummary's parameter of the same name hides the field.
        /// </summary>
        string _dgvwTitle = "";

        string _dgvwSupplyNm = "";

        #endregion

        #region 组件

        private System.ComponentModel.IContainer components = null;
        private Button btnSummary;
        private Label label1;
        private DataGridView dgvwReview;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the button, the label and the grid with its three fixed columns, with Column3
        /// hidden. It wires the Click and Load handlers; Load is what adds the criterion columns.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.btnSummary = new Button();
            this.label1 = new Label();
            this.dgvwReview = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvwReview)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSummary
            // 
            this.btnSummary.BackgroundImage = global::Off_Line_Tools.Properties.Resources.按钮_背景;
            this.btnSummary.FlatAppearance.BorderSize = 0;
            this.btnSummary.FlatStyle = FlatStyle.Flat;
            this.btnSummary.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSummary.Location = new Point(13, 16);
            this.btnSummary.Name = "btnSummary";
            this.btnSummary.Size = new Size(85, 30);
            this.btnSummary.TabIndex = 15;
            this.btnSummary.Text = "汇  总";
            this.btnSummary.UseVisualStyleBackColor = true;
            this.btnSummary.Click += new EventHandler(this.btnSummary_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.FromArgb(119, 119, 119);
            this.label1.Location = new Point(123, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(230, 19);
            this.label1.TabIndex = 16;
            this.label1.Text = "（所有专家已完成初步评审，请汇总）";
            // 
            // dgvwReview
            // 
            this.dgvwReview.AllowUserToAddRows = false;
            this.dgvwReview.AllowUserToResizeColumns = false;
            this.dgvwReview.AllowUserToResizeRows = false;
            this.dgvwReview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvwReview.BackgroundColor = Color.LightGray;
            this.dgvwReview.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvwReview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvwReview.ColumnHeadersHeight = 60;
            this.dgvwReview.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvwReview.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvwReview.GridColor = SystemColors.ScrollBar;
            this.dgvwReview.Location = new Point(13, 52);
            this.dgvwReview.Name = "dgvwReview";
            this.dgvwReview.RowHeadersVisible = false;
            this.dgvwReview.RowTemplate.Height = 23;
            this.dgvwReview.Size = new Size(873, 564);
            this.dgvwReview.TabIndex = 17;
            // 
            // Column1
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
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
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "序号";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Supply_Nm";
            this.dataGridViewTextBoxColumn2.HeaderText = "投标单位/评审内容";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Assessment_Supply";
            this.dataGridViewTextBoxColumn3.HeaderText = "供应商ID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // CtrReviewSummary
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvwReview);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSummary);
            this.Name = "CtrReviewSummary";
            this.Size = new Size(900, 650);
            this.Load += new EventHandler(this.CtrReviewSummary_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvwReview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
