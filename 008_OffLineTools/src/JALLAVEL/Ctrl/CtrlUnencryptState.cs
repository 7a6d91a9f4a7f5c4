/*
 * Shows, for the current project, each supplier's bid discount rows with a decrypted or
 * undecrypted status, optionally narrowed to one package group, and can export them to Excel. Load
 * fills the project labels, runs LoadMeth with no filter, then binds the package list; the refresh
 * button and the combo selection rerun LoadMeth, which replaces dtTable and rebinds the grid.
 * Export writes whatever table the grid is bound to at that moment. In the single-package layout,
 * a click on the link column opens a detail form for that row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZENROVIA.CommClass;
using ZENROVIA.BLL;
using ZENROVIA.Model;

namespace Off_Line_Tools.JALLAVEL.Ctrl
{
    public partial class CtrlUnencryptState : UserControl
    {
        /// <summary>
        /// These field initializers read ComControlClass once, when the control is constructed, so
        /// later changes there are not seen by this instance.
        /// </summary>
        string m_ProjectID = ComControlClass.pProjectID;
        string m_InerCode = ComControlClass.ProjectCode;
        string m_ProjectName = ComControlClass.ProjectName;

        /// <summary>
        /// Holds the table from the latest LoadMeth call; each call replaces it with a new table.
        /// </summary>
        DataTable dtTable = null;

        public CtrlUnencryptState()
        {
            InitializeComponent();
        }

        private void CtrlUnencryptState_Load(object sender, EventArgs e)
        {
            this.lblProjectCode_Text.Text = m_InerCode;
            this.lblProjectName_text.Text = m_ProjectName;

            // Binding the combo box afterwards can raise SelectedIndexChanged, which calls
            // LoadMeth again.
            LoadMeth(string.Empty);
            LoadPackGroupMeth();
           
        }

        private void btnNext_Click(object sender, EventArgs e)
        {

        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadMeth(string.Empty);
        }

        private void cobxPackages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While DataSource is set but ValueMember is not yet set, SelectedValue is the whole
            // T_4_Proj_Items item. If its text is the type name, removing that name leaves an
            // empty string, so that pass loads every package.
            string ids = cobxPackages.SelectedValue.ToString().Replace("ZENROVIA.Model.T_4_Proj_Items", "");
            // A package id such as 5 becomes ('5'), with any quote doubled, and this text is
            // passed on as the package group condition.
            if (!string.IsNullOrEmpty(ids))
                ids = string.Format("('{0}')", ids.Replace("'", "''"));
            LoadMeth(ids);
        }

        /// <summary>
        /// 加载方法
        /// </summary>
        private void LoadMeth(string packGroupNo)
        {
            try
            {
                T_4_Proj_Info model = new BLL_T_4_Proj_Info().GetProjByProjectID(m_ProjectID);
                bool IsSingle = false;
                if (!string.IsNullOrEmpty(packGroupNo))
                {
                    // IS_DS of "1" picks the single-package layout. If the package query returns
                    // no rows, Rows[0] throws, and the catch below shows the message.
                    IsSingle = new BLL_T_4_Proj_Items().GetPackByCondition(m_ProjectID, packGroupNo).Tables[0].Rows[0]["IS_DS"].ToString() == "1" ? true : false;
                }


                // An empty packGroupNo asks for the discount rows of all packages, scoped by the
                // project's Sche_Id.
                DataSet ds = new BLL_T_4_BidTender_Discount().GetDiscountInfo(m_ProjectID, packGroupNo, 
                     "", model.Sche_Id);

                dtTable = new DataTable();

                dataGridViewSupplys.AutoGenerateColumns = false;

                dtTable =ds.Tables[0];

                if (dtTable.Rows.Count > 0)
                {
                    int rowNo = 1;
                    // Columns are addressed by position: 3 is brand, 4 is price range and 6 is the
                    // detail link. Reordering the designer columns would change which ones are
                    // shown.
                    if (!IsSingle)
                    {
                       
                        foreach (DataRow dr in dtTable.Rows)
                        {
                            if (string.IsNullOrEmpty(dr["PriceRange"].ToString()))
                            {
                                dr["PriceRange"] = "-";
                            }
                            dr["RowNum"] = rowNo.ToString();
                            rowNo++;
                            // Only "2" counts as decrypted, and any other value, including empty,
                            // is undecrypted. The table itself is overwritten, so an export
                            // carries this text rather than the code.
                            if (dr["EncryptState"].ToString().Equals("2"))
                            {
                                dr["EncryptState"] = "已解密";
                            }
                            else
                            {
                                dr["EncryptState"] = "未解密";
                            }

                        }
                        // The multi-package layout shows brand and price range and hides the
                        // detail link.
                        dataGridViewSupplys.Columns[3].Visible = true;
                        dataGridViewSupplys.Columns[4].Visible = true;
                        dataGridViewSupplys.Columns[6].Visible = false;
                    }
                    else
                    {
                        foreach (DataRow dr in dtTable.Rows)
                        {                          
                            dr["RowNum"] = rowNo.ToString();
                            rowNo++;
                            if (dr["EncryptState"].ToString().Equals("2"))
                            {
                                dr["EncryptState"] = "已解密";
                            }
                            else
                            {
                                dr["EncryptState"] = "未解密";
                            }

                        }
                        // The single-package layout hides brand and price range and shows the
                        // detail link, which the cell click handler relies on.
                        dataGridViewSupplys.Columns[3].Visible = false;
                        dataGridViewSupplys.Columns[4].Visible = false;
                        dataGridViewSupplys.Columns[6].Visible = true;
                    }
                }
                // Bound with no rows too, so a package without bids shows (and exports) an empty list.
                dataGridViewSupplys.DataSource = dtTable;
            }
            catch (Exception ex)
            {
                // When an exception is thrown before binding, the grid keeps its previous data.
                MessageBox.Show(ex.Message);
            }
        }


        private void LoadPackGroupMeth()
        {
            try
            {
                BLL_T_4_Proj_Items bll = new BLL_T_4_Proj_Items();
                List<T_4_Proj_Items> listItems = bll.GetModelList(string.Format(" Proj_Id = '{0}' ", (m_ProjectID ?? string.Empty).Replace("'", "''")));

                // ValueMember is set after DataSource, which is why the selection handler has to
                // cope with a whole item as its value.
                cobxPackages.DataSource = listItems;
                cobxPackages.DisplayMember = "PackGroup_Nm";
                cobxPackages.ValueMember = "Proj_Items_Id";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dataGridViewSupplys_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string SupplyID = string.Empty;
                string SupplyName = string.Empty;
                string PackGroup_No = string.Empty;
                // Header clicks arrive with a row index of -1 and are ignored.
                if (e.RowIndex >= 0)
                {
                    DataGridViewColumn dgvc = dataGridViewSupplys.Columns[e.ColumnIndex];
                    if (dgvc is DataGridViewLinkColumn)
                    {
                        SupplyID = dataGridViewSupplys.Rows[e.RowIndex].Cells["col_suppID"].Value.ToString();
                        SupplyName = dataGridViewSupplys.Rows[e.RowIndex].Cells["col_SupplyName"].Value.ToString();
                        PackGroup_No = dataGridViewSupplys.Rows[e.RowIndex].Cells["col_packgrId"].Value.ToString();
                        // By now SelectedValue is the selected item's Proj_Items_Id.
                        Frm.FrmDsDetail frm = new Frm.FrmDsDetail(m_ProjectID, cobxPackages.SelectedValue.ToString(), SupplyID, PackGroup_No, SupplyName);
                        frm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                TELDARA.LOG.TextLog.Instance.WriteDebugLog(ex.Message);
                MessageBox.Show("查看出错！", "查看明细", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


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
                    // The exported table is the bound one, including the row numbers, "-" price
                    // ranges and translated status text.
                    dt = dataGridViewSupplys.DataSource as DataTable;
                    DataToExcel.DataTableToExcel(dt, saveFileDialog1.FileName);
                    MessageBox.Show("导出成功！", "文件导出", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                TELDARA.LOG.TextLog.Instance.WriteDebugLog(ex.Message);
                MessageBox.Show("导出失败！", "文件导出", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


    }
}
