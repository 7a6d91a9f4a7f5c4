/*
 * Shows projects in a grid, each marked as submitted or not, lets the user tick rows, and on OK
 * hands the ticked projects to listeners. Load builds the table once through BindProjInfo, each
 * checkbox click rebuilds SelectID from the grid, and the OK button raises GetSelectProj with that
 * dictionary before closing the form. SelectID stays null until the first checkbox click, so OK
 * without any click sends null.
 */
using TELDARA.ARGS;
using ZENROVIA.BLL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Off_Line_Tools.JALLAVEL.Frm
{
    public partial class FrmSelectUploadProj : Form
    {
        #region 变量及属性
        /// <summary>
        /// Maps each ticked row's UUID to its project ID. It is rebuilt on every checkbox click.
        /// </summary>
        protected IDictionary<string, string> SelectID { get; set; }

        public event EventHandler<TArgs<IDictionary<string, string>>> GetSelectProj;

        private const int StartState = 0x10;
        private const int EndState = 0x20;

        private string projectUUID = string.Empty;
        private string projectID = string.Empty;
        #endregion

        #region 构造函数
        public FrmSelectUploadProj()
        {
            InitializeComponent();
        }
        #endregion

        #region 窗体事件

        private void FrmSelectUploadProj_Load(object sender, EventArgs e)
        {
            try
            {
                // Turned off before binding so only the designer's columns appear, filled through
                // their DataPropertyName. The checkbox column has none, so its values live only in
                // the grid.
                gvProjInfo.AutoGenerateColumns = false;
                BindProjInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        #region 绑定项目
        private void BindProjInfo()
        {
            try
            {
                BLL_T_3_Proj_Info bll = new BLL_T_3_Proj_Info();

                //取得提交过的记录
                DataSet dsSubmits = BLL_TableLog.GetTableInfo(XmlTableName.T_3_Proj_Info_Update.ToString(), EndState);

                //取得项目记录
                DataSet dstProjInfos = bll.GetProjInfo(string.Empty, string.Empty, EndState - 1, StartState);

                // The grid is bound only when both queries return exactly one table. Otherwise it
                // stays empty and no message is shown.
                if (dsSubmits != null && dsSubmits.Tables.Count == 1 && dstProjInfos != null && dstProjInfos.Tables.Count == 1)
                {
                    DataTable dtbProjInfos = dstProjInfos.Tables[0];

                    DataColumn dcSubmit = new DataColumn("SubmitState", typeof(string));
                    // Rows not found in the submit log keep this default.
                    dcSubmit.DefaultValue = "未提交";

                    dtbProjInfos.Columns.Add(dcSubmit);

                    DataView dvw = dsSubmits.Tables[0].DefaultView;

                    // DataView.Find searches on the sort key, so the view must be sorted by UUID
                    // before the lookups below.
                    dvw.Sort = "UUID";

                    string projID = string.Empty;

                    foreach (DataRow dtr in dtbProjInfos.Rows)
                    {
                        projID = dtr["UUID"].ToString();

                        if (dvw.Find(projID) >= 0)
                        {
                            dtr.BeginEdit();
                            dtr["SubmitState"] = "已提交";
                            dtr.EndEdit();
                        }
                    }

                    gvProjInfo.DataSource = dtbProjInfos;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 行单击事件
        private void gvProjInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give a negative row index and are ignored.
            if (e.RowIndex < 0) return;

            try
            {
                DataGridViewColumn column = gvProjInfo.Columns[e.ColumnIndex];

                // The grid and the checkbox column are read-only, so this handler flips the
                // checkbox value itself.
                if (column is DataGridViewCheckBoxColumn)
                {
                    // First collect every other checked row, skipping the clicked one, whose value
                    // is about to change. Example: A ticked, B unticked, click B gives {A, B}.
                    // Clicking A after that gives {B}.
                    SelectID = new Dictionary<string, string>();
                    for (int i = 0; i < gvProjInfo.Rows.Count; i++)
                    {
                        if (i == e.RowIndex)
                            continue;

                        if (Convert.ToBoolean(gvProjInfo.Rows[i].Cells[e.ColumnIndex].Value))
                        {
                            projectUUID = gvProjInfo.Rows[i].Cells[c_UUID.Index].Value.ToString();
                            projectID = gvProjInfo.Rows[i].Cells[c_ProjectID.Index].Value.ToString();

                            // Dictionary.Add throws on a repeated key, so rows sharing a UUID are
                            // added only once.
                            if (!SelectID.Keys.Contains(projectUUID))
                            {
                                SelectID.Add(projectUUID, projectID);
                            }
                        }
                    }

                    bool isSelect = !Convert.ToBoolean(gvProjInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                    gvProjInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = isSelect;

                    if (isSelect)
                    {
                        projectUUID = gvProjInfo.Rows[e.RowIndex].Cells[c_UUID.Index].Value.ToString();
                        projectID = gvProjInfo.Rows[e.RowIndex].Cells[c_ProjectID.Index].Value.ToString();

                        if (!SelectID.Keys.Contains(projectUUID))
                        {
                            SelectID.Add(projectUUID, projectID);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 返回选择的项目

        private void OnGetSelectProj(TArgs<IDictionary<string, string>> e)
        {
            // Raised with a null sender. The argument may be null if no checkbox was clicked.
            if (GetSelectProj != null) GetSelectProj(null, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            OnGetSelectProj(new TArgs<IDictionary<string, string>>(SelectID));
            Close();
        }
        #endregion
        #endregion
    }
}
