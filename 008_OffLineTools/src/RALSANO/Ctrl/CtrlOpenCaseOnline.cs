/*
 * Shows one tab per project passed in, and moves a single shared body panel onto whichever tab is
 * selected. That panel holds the project labels, a package-group dropdown and a supplier grid. A
 * tab change reads project fields from the page's Tag array, refills the dropdown, then loads
 * discount rows for all groups. Picking a group reloads rows for that group only, and pressing
 * Enter in the name box filters the loaded table in memory. BindData numbers the rows, normalizes
 * the decryption state and switches visible columns by the group's IS_DS flag; clicking a
 * decrypted row's detail link opens a detail form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TELDARA.LOG;
using ZENROVIA.BLL.Online_BLL;
using ZENROVIA.Model;
using ZENROVIA.CommClass;
using ZENROVIA.DAL;
using Word = Microsoft.Office.Interop.Word;

namespace Off_Line_Tools.RALSANO.Ctrl
{
    public partial class CtrlOpenCaseOnline : UserControl
    {
        /// <summary>
        /// Copied from the selected tab's string array: index 1 is the project ID, index 2 the
        /// name, index 3 the code shown in lblProjectCode_Text.
        /// </summary>
        string m_ProjectID = string.Empty;
        string m_InerCode = string.Empty;
        string m_ProjectName = string.Empty;

        /// <summary>
        /// m_supplierID is first set by IniPara to the user's UOrgID and then overwritten by every
        /// grid cell click with that row's Supply_Id; packGroupNo keeps the quoted group filter
        /// built by the dropdown handler.
        /// </summary>
        string m_supplierID = string.Empty;
        string packGroupNo = string.Empty;

        /// <summary>
        /// bll_online is created in IniPara, so IniPara must run before LoadMeth or
        /// LoadPackGroupMeth. dtTable is the unfiltered result of the last load, and searching
        /// filters it; it is null until the first load.
        /// </summary>
        BLL_Online bll_online = null;
        DataTable dtTable = null;
        //本包组是否是电商供应商参加了抄底报价
        bool _isDsflag = false;
        
        /// <summary>
        /// 改变TabPage时候的当前TabPage
        /// </summary>
        private string[] currentTabPage = null;

        /// <summary>
        /// Each array must have at least four elements, because indexes 1 to 3 are read and index 2
        /// becomes the tab text.
        /// </summary>
        IList<string[]> t_list = new List<string[]>();
        #region 构造函数
        /// <summary>
        /// Builds only the designer layout, so there are no tabs or data and panBody stays inside
        /// panButtom.
        /// </summary>
        public CtrlOpenCaseOnline()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        /// <param name="projectInfoList">项目信息列表</param>
        public CtrlOpenCaseOnline(IList<string[]> projectInfoList)
        {
            InitializeComponent();
            t_list = projectInfoList;
            if (t_list.Count > 0)
            {
                foreach (string[] strList in t_list)
                {
                    TabPage myPage = new TabPage();
                    myPage.Text = strList[2];
                    // The whole array is kept on the page so a later tab change can read the
                    // project fields back.
                    myPage.Tag = strList;
                    this.tcProject.TabPages.Add(myPage);                    
                }
            }
            else
            {
                // With no projects the body panel is hidden and nothing is loaded.
                panBody.Visible = false;
            }

            // Calls the handler directly so the first tab's data is loaded during construction.
            if (tcProject.TabPages.Count > 0)
                tcProject_SelectedIndexChanged(null, null);
        }
        #endregion
        private void CtrlOpenCaseOnline_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Exports whatever table the grid is bound to, which after a search is the filtered copy
        /// with RowNum and EncryptState already rewritten by BindData. Any failure is logged and
        /// reported with a generic message.
        /// </summary>
        private void btnexport_Click(object sender, EventArgs e)
        {
            try
            {
                saveFileDialog1.Title = "导出Excel文件";
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.Filter = "Excel97文件(*.xls)|*.xls|Excel2007或以上版本文件(*.xlsx)|*.xlsx";
                saveFileDialog1.FilterIndex = 1;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = new DataTable();
                    // The new table is discarded at once; if DataSource is not a DataTable, dt
                    // becomes null and is passed on.
                    dt = dataGridViewSupplys.DataSource as DataTable;
                    DataToExcel.DataTableToExcel(dt, saveFileDialog1.FileName);
                    MessageBox.Show("导出成功！", "文件导出", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                MessageBox.Show("导出失败！", "文件导出", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }


        /// <summary>
        /// 包组下拉列表的改变
        /// </summary>
        private void cobxPackages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder row from LoadPackGroupMeth, whose value is "0".
            int index = cobxPackages.SelectedIndex;
            if (index > 0)
            {
                // Wraps the ID as a quoted list with single quotes doubled, so an ID of A'1
                // becomes ('A''1').
                packGroupNo = cobxPackages.SelectedValue.ToString();
                if (!string.IsNullOrEmpty(packGroupNo))
                    packGroupNo = string.Format("('{0}')", packGroupNo.Replace("'", "''"));
                LoadMeth(packGroupNo);
            }
            else if (cobxPackages.SelectedValue.ToString().Equals("0"))
            {
                // Placeholder chosen, so rows for all groups are reloaded.
                LoadMeth(string.Empty);
            }
        }

        /// <summary>
        /// 点击某行单元格时出发的事件
        /// </summary>
        private void dataGridViewSupplys_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on any cell records the supplier ID, but only the link column opens the
            // detail form.
            try
            {
                string suppName = string.Empty;
                string packGroup = string.Empty;

                // Header clicks arrive with RowIndex -1.
                if (e.RowIndex < 0)
                {
                    return;
                }

                m_supplierID = this.dataGridViewSupplys.Rows[e.RowIndex].Cells["col_suppID"].Value.ToString();

                DataGridViewColumn column = this.dataGridViewSupplys.Columns[e.ColumnIndex];
                if ((column is DataGridViewLinkColumn))
                {
                    //供应商还未解密
                    if (this.dataGridViewSupplys.Rows[e.RowIndex].Cells["col_EncryptState"].Value.ToString().Equals("未解密"))
                    {
                        // Rows that BindData marked 未解密 cannot open details.
                        MessageBox.Show("该供应商还未解密，无法查看其详情！","电商详情", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    suppName = dataGridViewSupplys.Rows[e.RowIndex].Cells["col_SupplyName"].Value.ToString();
                    packGroup = dataGridViewSupplys.Rows[e.RowIndex].Cells["col_packgrId"].Value.ToString();

                    // Passes the raw dropdown value, which is "0" under the placeholder, not the
                    // quoted form kept in packGroupNo.
                    Off_Line_Tools.RALSANO.Frm.FrmSupDsDetail frm = new Off_Line_Tools.RALSANO.Frm.FrmSupDsDetail(m_ProjectID,this.cobxPackages.SelectedValue.ToString(), m_supplierID, packGroup, suppName);
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                MessageBox.Show("查看出错！", "查看明细", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads all groups even if the dropdown shows a specific group.
            LoadMeth(string.Empty);
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Filters the full dtTable from the last load, not the previous result, so each search
            // starts fresh. ToTable copies the matches and BindData renumbers them, so matches at
            // rows 2 and 5 become 1 and 2.
            DataView dv = dtTable.DefaultView;
            dv.RowFilter = string.Format("Supply_Nm like '%{0}%'", EscapeLikeValue(txtSupNm.Text));

            BindData(dv.ToTable(), _isDsflag);
        }

        /// <summary>
        /// 回车键按下时搜索
        /// </summary>
        private void txtSupNm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the search even though btnSearch itself is hidden.
                btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// 改变Tabpage时候触发数据的加载
        /// </summary>
        private void tcProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage tp = this.tcProject.SelectedTab;
            // There is only one panBody; adding it to this page takes it off the previous one,
            // because a control has one parent.
            tp.Controls.Add(panBody);
            panBody.Dock = DockStyle.Fill;
            panBody.Visible = true;
            currentTabPage = tp.Tag as string[];
            m_ProjectName = currentTabPage[2];
            m_ProjectID = currentTabPage[1];
            m_InerCode = currentTabPage[3];
            // Order matters: IniPara creates the BLL object, LoadPackGroupMeth rebinds the
            // dropdown, then LoadMeth loads all groups.
            IniPara();
            LoadPackGroupMeth();
            LoadMeth(string.Empty);
        }
        #region ========================自定义成员方法==================================

        private void IniPara()
        {
            lblProjectName_text.Text = m_ProjectName;
            lblProjectCode_Text.Text = m_InerCode;

            // Replaced by the row's Supply_Id on the next grid click.
            m_supplierID = UserInfo.myUser.UOrgID;

            if (bll_online == null)
                bll_online = new BLL_Online();
        }

        /// <summary>
        /// 根据包组和当前项目加载供应商状态数据
        /// </summary>
        private void LoadMeth(string packGroupNo)
        {
            try
            {
                // ('0') is what the placeholder value would become if quoted, so it is treated as
                // no filter.
                if (packGroupNo.Equals("('0')"))
                {
                    packGroupNo = string.Empty;
                }

                // The project's Sche_Id is needed by GetDiscountInfo below.
                ZENROVIA.Model.T_4_Proj_Info proInfo = bll_online.GetProByID(m_ProjectID);
                
                //当选中了包组时，需要判断其是否有电商供应商参加抄底报价
                if (!string.IsNullOrEmpty(packGroupNo))
                {
                    // Reads IS_DS from the first row of the first table, where "1" means true; if
                    // no row comes back, the exception lands in the catch and is shown to the
                    // user.
                    _isDsflag = bll_online.GetPackByCondition(m_ProjectID, packGroupNo).Tables[0].Rows[0]["IS_DS"].ToString() == "1" ? true : false;
                }
                else
                {
                    _isDsflag = false;
                }

                // An empty packGroupNo requests every group of the project.
                DataSet ds = bll_online.GetDiscountInfo(m_ProjectID, packGroupNo, string.Empty, proInfo.Sche_Id);
                dtTable = new DataTable();
                // With auto generation off, only the designer columns appear, each bound by its
                // DataPropertyName.
                dataGridViewSupplys.AutoGenerateColumns = false;
                dtTable = ds.Tables[0];  

                BindData(dtTable, _isDsflag);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// 绑定datagridview数据
        /// </summary>
        /// <param name="_isDsflag">是否是电商供应商参与抄底报价</param>
        private void BindData(DataTable dt, bool _isDsflag)
        {
            // Rewrites the passed table in place; on a load this is dtTable itself.
            if (dt.Rows.Count > 0)
            {
                int num = 1;
                if (!_isDsflag)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // In non-IS_DS groups a blank price range shows as "-".
                        if (string.IsNullOrEmpty(dr["PriceRange"].ToString()))
                        {
                            dr["PriceRange"] = "-";
                        }

                        dr["RowNum"] = num.ToString();
                        num++;
                        
                        // Accepts both the raw "2" and the already converted "已解密", so binding the
                        // same rows again keeps their state; any other value becomes 未解密.
                        if (dr["EncryptState"].ToString().Equals("2") || dr["EncryptState"].ToString().Equals("已解密"))
                        {
                            dr["EncryptState"] = "已解密";
                        }
                        else
                        {
                            dr["EncryptState"] = "未解密";
                        }
                    }
                    // Indexes follow the designer column order: 3 is brand, 4 is price range and 6
                    // is the detail link. Non-IS_DS groups show brand and price and hide the link.
                    this.dataGridViewSupplys.Columns[3].Visible = true;
                    this.dataGridViewSupplys.Columns[4].Visible = true;
                    this.dataGridViewSupplys.Columns[6].Visible = false;
                }
                else
                {
                    foreach (DataRow dr in dt.Rows)
                    {   
                        dr["RowNum"] = num.ToString();
                        num++;

                        if (dr["EncryptState"].ToString().Equals("2") || dr["EncryptState"].ToString().Equals("已解密"))
                        {
                            dr["EncryptState"] = "已解密";
                        }
                        else
                        {
                            dr["EncryptState"] = "未解密";
                        }
                    }
                    // IS_DS groups hide brand and price and show the detail link.
                    this.dataGridViewSupplys.Columns[3].Visible = false;
                    this.dataGridViewSupplys.Columns[4].Visible = false;
                    this.dataGridViewSupplys.Columns[6].Visible = true;
                }

                this.dataGridViewSupplys.DataSource = dt;
            }
            else
            {
                // An empty table is still bound so the grid is cleared.
                this.dataGridViewSupplys.DataSource = dt;
            }
        }

        /// <summary>
        /// 加载包组信息
        /// </summary>
        private void LoadPackGroupMeth()
        {
            try
            {
                // Single quotes in the project ID are doubled inside the filter literal.
                DataTable dt = bll_online.GetModelList(string.Format(" Proj_Id = '{0}' ", m_ProjectID.Replace("'", "''")));
                DataTable dt2 = new DataTable();
                DataColumn id = new DataColumn("Proj_Items_Id");
                DataColumn value = new DataColumn("PackGroup_Nm");
                dt2.Columns.Add(id);
                dt2.Columns.Add(value);

                // The placeholder row comes first with ID "0", which the dropdown handler and
                // LoadMeth treat as all groups.
                DataRow myDr = dt2.NewRow();
                myDr["Proj_Items_Id"] = "0";
                myDr["PackGroup_Nm"] = "-----请选择-----";
                dt2.Rows.Add(myDr);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt2.NewRow();
                    dr["Proj_Items_Id"] = dt.Rows[i]["Proj_Items_Id"];
                    dr["PackGroup_Nm"] = dt.Rows[i]["PackGroup_Nm"];
                    dt2.Rows.Add(dr);
                }

                cobxPackages.DataSource = dt2;
                cobxPackages.ValueMember = "Proj_Items_Id";
                cobxPackages.DisplayMember = "PackGroup_Nm";
            }
            catch (Exception ex)
            {
                // On failure the error is only logged, and the dropdown keeps its earlier
                // contents.
                TextLog.Instance.WriteDebugLog(ex.Message);
                return;
            }
        }

        /// <summary>
        /// 转义RowFilter中LIKE条件的特殊字符
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            // Wraps the LIKE wildcards * and % and the brackets in brackets so they match
            // literally, and doubles single quotes for the string literal; for example 50%'s
            // becomes 50[%]''s.
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        #endregion
    }
}
