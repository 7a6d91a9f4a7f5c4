/*
 * Lists the package groups for the given project and the logged-in user's organization, and lets
 * the user tick rows one by one or toggle them all. On submit, the hidden UUIDs of the ticked rows
 * are joined with commas and sent through the "bidtenderFileWithDraw" web service call. The remote
 * data is then downloaded again and only the T_4_BidTender_File table is saved locally. After
 * that, the form closes.
 */
using ZENROVIA.BLL;
using Off_Line_Tools.PubControl.Download;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZENROVIA.CommClass;

namespace Off_Line_Tools.DORRIZA.Frm
{
    /// <summary>
    /// 选择包组
    /// </summary>
    public partial class FrmSelectPackgroup : Form
    {
        BLL_T_3_BidTender_File bll_T_3_BidTender_File = null;
        DownloadData downloadData = null;
        string projectID = string.Empty;


        /// <summary>
        /// State for the select-all button only. Single-cell clicks never change it, so a press
        /// after manual ticking may clear rather than fill every box.
        /// </summary>
        bool isSelect = false;

        public FrmSelectPackgroup(string m_ProjectID)
        {
            InitializeComponent();

            gvPackgroup.AutoGenerateColumns = false;

            //包组
            if (bll_T_3_BidTender_File == null)
                bll_T_3_BidTender_File = new BLL_T_3_BidTender_File();

            this.projectID = m_ProjectID;

            // Runs after projectID is set because the query depends on it.
            Load();
        }

        private void Load()
        {
            string orgId = JavaWebService.getOrgIdByUserInfo();
            DataTable dt = bll_T_3_BidTender_File.GetDataByProjIDAndSupplyID(projectID, orgId);

            gvPackgroup.DataSource = dt;
        }

        private void gvPackgroup_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the read-only checkbox column, so its value is flipped here in code. A
            // null value counts as unchecked, so the first click sets it to true.
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                object select = gvPackgroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                bool isSelect = (select != null && (bool)select);

                gvPackgroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !isSelect;
            }
        }

        //全选
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            isSelect = !isSelect;

            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                gvPackgroup.Rows[i].Cells[0].Value = isSelect;
            }
        }

        //撤回
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                if (gvPackgroup.Rows.Count < 1)
                    throw new Exception("无数据进行提交");

                string strPackgroup = string.Empty;
                for (int i = 0; i < gvPackgroup.Rows.Count; i++)
                {
                    object obj_Select = gvPackgroup.Rows[i].Cells[0].Value;
                    // An unclicked cell can hold null. Mapping null to false lets ToString run,
                    // and the string compare works for both bool and string values.
                    obj_Select = obj_Select == null ? false : obj_Select;

                    if (obj_Select.ToString().ToLower() == "true")
                    {
                        // Column 1 is the hidden UUID column. For example, ticked UUIDs a and b
                        // build "a,b,", which is trimmed below to "a,b".
                        object obj_Value = gvPackgroup.Rows[i].Cells[1].Value;

                        if (obj_Value != null)
                            strPackgroup += string.Format("{0},", obj_Value.ToString());
                    }
                }

                // When nothing is ticked, no call is made, no message appears and the form stays
                // open.
                if (!string.IsNullOrEmpty(strPackgroup))
                {
                    if (strPackgroup.EndsWith(","))
                        strPackgroup = strPackgroup.Substring(0, strPackgroup.Length - 1);

                    //撤回
                    JavaWebService.GetData("bidtenderFileWithDraw", strPackgroup);

                    //刷新
                    LoadBidTenderFilesData();

                    MessageBox.Show("回撤成功", "提示");
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        //刷新T_4_BidTender_File
        private void LoadBidTenderFilesData()
        {
            // Any earlier DownloadData is disposed before a new one replaces it.
            if (downloadData != null)
            {
                this.downloadData.Dispose();
                this.downloadData = null;
            }

            //远程
            string xmlFilename = JavaWebService.GetData();

            //解析
            downloadData = new DownloadData(xmlFilename);

            IList<string> tables = DownloadTable.SetTable("T_4_BidTender_File");

            downloadData.SaveTable(tables);
        }
    }

}
