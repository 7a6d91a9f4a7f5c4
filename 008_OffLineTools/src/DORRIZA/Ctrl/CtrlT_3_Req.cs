/*
 * Shows the purchase requirement rows for one project and application in an editable grid, writes
 * the edits back and opens follow-on dialogs for splitting and for the next step. BindReqInfo
 * loads the rows through BLL_T_3_Req, adds a running number and, when SysConfig.PriceType is "1",
 * shows budgets in wan-yuan. Save walks every grid row, reloads each record by its UUID and
 * converts the budget back before updating. Cell validation turns typed quantities, prices and
 * budgets into numbers, and double-clicking the Goods_Model or Expert_reply_list column opens a
 * text editor dialog. The project and application IDs are fixed at construction, and PurchaseItem
 * must be set before Load for it to filter the first query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Off_Line_Tools.DORRIZA.Cls;
using Off_Line_Tools.DORRIZA.Frm;
using ZENROVIA.BLL;
using ZENROVIA.Model;
using TELDARA.SYSTEM.Convert;
using ZENROVIA.Comm;
using ZENROVIA.CommClass;

namespace Off_Line_Tools.DORRIZA.Ctrl
{
    public partial class CtrlT_3_Req : UserControl
    {
        /// <summary>
        /// Passed as the item filter to GetReqPara on every bind, so a change only shows after the
        /// next refresh or split.
        /// </summary>
        public string PurchaseItem
        {
            get;
            set;
        }

        private readonly string ProjID = string.Empty;

        private readonly string ApplyID = string.Empty;
        /// <summary>
        /// Both IDs are readonly for the control's life; BindReqInfo refuses to load when pApplyID
        /// is null or empty.
        /// </summary>
        public CtrlT_3_Req(string pProjID, string pApplyID)
        {
            InitializeComponent();
            // With auto generation off, only the designer's twelve columns appear and each picks
            // its data by DataPropertyName, so a new query field shows nothing until a column with
            // that name is added.
            gvReq.AutoGenerateColumns = false;
            this.ProjID = pProjID;
            this.ApplyID = pApplyID;
        }
        //加载页面
        private void Ctrl_T_3_Req_Load(object sender, EventArgs e)
        {
            try
            {
                // Any failure, including a missing application ID, is shown as a message instead
                // of stopping the control from loading.
                BindReqInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        /// <summary>
        /// Replaces the grid's data with a fresh DataTable from GetReqPara; called on load, on
        /// refresh and after a successful split.
        /// </summary>
        protected void BindReqInfo()
        {
            if (!string.IsNullOrEmpty(this.ApplyID))
            {
                BLL_T_3_Req req = new BLL_T_3_Req();
                DataTable dt = req.GetReqPara(ProjID, ApplyID, PurchaseItem).Tables[0];
                //增加一个序号列
                DataColumn dcNo = new DataColumn("No");
                // The extra "No" column feeds the read-only c_No column and is filled 1-based, so
                // three rows get 1, 2 and 3; it is recomputed on every bind.
                dt.Columns.Add(dcNo);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["No"] = i + 1;
                }

                // Column 8 is ColumPurchase_Budge; in this mode budgets are shown in wan-yuan and
                // Save converts them back, so both methods must test the same setting.
                if (SysConfig.PriceType.Equals("1"))
                {
                    gvReq.Columns[8].HeaderCell.Value = "预算【可修改】（万元）";
                    foreach (DataRow dr in dt.Rows)
                    {
                        object pPurchase_Budge = dr["Purchase_Budge"];
                        if (pPurchase_Budge != null)
                        {
                            double iPurchase_Budge = 0.0;
                            // A DBNull budget turns into an empty string, fails to parse and is
                            // shown as 0.
                            if (!double.TryParse(pPurchase_Budge.ToString(), out iPurchase_Budge)) iPurchase_Budge = 0.0;
                            iPurchase_Budge = DataTransfer.UintYuanTOWanYuan(iPurchase_Budge);
                            dr["Purchase_Budge"] = iPurchase_Budge;
                        }
                    }
                }

                // An empty result leaves the previous DataSource bound, so a refresh that returns
                // no rows does not clear the grid.
                if (dt.Rows.Count > 0)
                {
                    gvReq.DataSource = dt;
                }
            }
            else
                throw new Exception("请选择项目");
        }
        /// <summary>
        /// Writes every grid row back one at a time, each through its own GetReq and Update; a row
        /// whose UUID no longer exists throws, and rows before it stay updated.
        /// </summary>
        private void Save()
        {
            for (int i = 0; i < gvReq.Rows.Count; i++)
            {
                DataGridViewRow dr = gvReq.Rows[i];
                // ClUUID is hidden but still bound, so its value identifies the record to reload.
                String uuid = dr.Cells["ClUUID"].Value.ToString();
                T_3_Req req = new BLL_T_3_Req().GetReq(uuid);
                if (req != null)
                {
                    req.Goods_Nm = dr.Cells["ColuGoods_Nm"].Value.ToString();
                    req.Goods_Model = dr.Cells["ColuGoods_Model"].Value.ToString();
                    req.Purchase_Unit = dr.Cells["ColuPurchase_Unit"].Value.ToString();
                    req.Expert_reply_list = dr.Cells["ColuExpert_reply_list"].Value.ToString();
                    String value = String.Empty;
                    value = dr.Cells["ColuPurchase_Number"].Value.ToString();
                    req.Purchase_Number = ConvertInstance.ToInt32(value);
                    value = dr.Cells["ColuPurchase_Price"].Value.ToString();
                    req.Purchase_Price = ConvertInstance.ToDecimal(value);
                    // Reverses the wan-yuan conversion done in BindReqInfo, so the stored budget
                    // stays in yuan whichever display mode is active.
                    if (SysConfig.PriceType.Equals("1"))
                    {
                        object pPurchase_Budge = dr.Cells["ColumPurchase_Budge"].Value;
                        if (pPurchase_Budge != null)
                        {
                            double iPurchase_Budge = 0.0;
                            if (!double.TryParse(pPurchase_Budge.ToString(), out iPurchase_Budge)) iPurchase_Budge = 0.0;
                            iPurchase_Budge = DataTransfer.UnitWanYuanToYuan(iPurchase_Budge);
                            req.Purchase_Budge = decimal.Parse(iPurchase_Budge.ToString());
                        }
                    }
                    else
                    {
                        value = dr.Cells["ColumPurchase_Budge"].Value.ToString();
                        req.Purchase_Budge = ConvertInstance.ToDecimal(value);
                    }
                    new BLL_T_3_Req().Update(req);
                }
                else
                    throw new Exception("该采购需求不存在");
            }
        }

        /// <summary>
        /// Columns 5, 7 and 8 are quantity, unit price and budget; the typed text is converted
        /// before the edit ends, written into the cell with 0 given as the default, and RefreshEdit
        /// shows the result in the open editor.
        /// </summary>
        private void gvReq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            object obj = null;
            if (e.ColumnIndex == 5)//采购数量
            {
                obj = gvReq.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue;
                gvReq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ConvertInstance.ToInt32(obj, 0);
                gvReq.RefreshEdit();
            }
            else if (e.ColumnIndex == 7 || e.ColumnIndex == 8)//采购价格
            {
                obj = gvReq.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue;
                gvReq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ConvertInstance.ToDecimal(obj, 0);
                gvReq.RefreshEdit();
            }
        }
        /// <summary>
        /// Row index -1 is the header. With twelve columns, ColumnCount - 3 and ColumnCount - 1 are
        /// ColuGoods_Model and ColuExpert_reply_list; both are read-only in the grid, so this
        /// dialog is how they change, and adding or moving columns shifts which ones open it.
        /// </summary>
        private void gvReq_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && (e.ColumnIndex == gvReq.ColumnCount - 3 || e.ColumnIndex == gvReq.ColumnCount - 1))
            {
                String ValueText = gvReq.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                string titleName = string.Empty;
                if (e.ColumnIndex == gvReq.ColumnCount - 3)
                    titleName = "编辑";
                else
                    titleName = "编辑(多值以逗号相隔)";
                FrmGoodsModelEdit frmNoticeEdit = new FrmGoodsModelEdit(titleName, ValueText);
                frmNoticeEdit.ShowDialog(this);
                // The dialog's GoodsText is written back however the dialog was closed.
                gvReq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = frmNoticeEdit.GoodsText;
            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(this.ApplyID))
                {
                    gvReq.AutoGenerateColumns = false;
                    BindReqInfo();
                }
                else
                    throw new Exception("请选择项目");
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "提示",
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
                MessageBox.Show("保存完成", "提示", MessageBoxButtons.OK);
                btnNext.Focus();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnSplit_Click(object sender, EventArgs e)
        {
            if (gvReq.SelectedRows.Count > 0)
            {
                try
                {
                    // Moving focus off the grid ends any open cell edit, so the quantity read next
                    // is the validated value.
                    btnNext.Focus();
                    String purchase_Num = gvReq.SelectedRows[0].Cells[this.ColuPurchase_Number.Index].Value.ToString();
                    // Only a quantity of at least 2 can be split; empty or non-numeric text is
                    // rejected too.
                    if (string.IsNullOrEmpty(purchase_Num) || !(ConvertInstance.ToInt32(purchase_Num) > 1))
                        throw new Exception("数量在小于等于1下不能拆分.");
                    FrmSplitMergeDemand frm = new FrmSplitMergeDemand(gvReq.SelectedRows[0].Cells[this.ClUUID.Index].Value.ToString());
                    // The grid is reloaded only when the split dialog returns OK.
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        BindReqInfo();
                    }

                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (gvReq.SelectedRows.Count > 0 && MessageBox.Show("是否确认删除该条记录", "确认要删除吗？", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                string uuidDel = gvReq.SelectedRows[0].Cells["ColuPurchase_Req_Id"].Value.ToString();
                string upUUid = gvReq.SelectedRows[0].Cells[this.ClUUID.Index].Value.ToString();
                // The row leaves the grid only when DeleteByUUID reports success; this button is
                // hidden by the designer settings.
                if (new BLL_T_3_Req().DeleteByUUID(upUUid))
                    gvReq.Rows.Remove(gvReq.SelectedRows[0]);
                else MessageBox.Show("删除失败");
            }

        }
        /// <summary>
        /// 合并
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMerger_Click(object sender, EventArgs e)
        {
            if (gvReq.SelectedRows.Count < 2)
                MessageBox.Show("请至少选择两条数据");
            else
            {
                string upReqID = string.Empty;
                // The first selected row survives the merge and absorbs the other rows'
                // quantities.
                DataGridViewRow drrowUp = gvReq.SelectedRows[0];
                upReqID = drrowUp.Cells[this.ClUUID.Index].Value.ToString();
                T_3_Req upReq = new BLL_T_3_Req().GetReq(upReqID);
                int index = 1;

                while (index < gvReq.SelectedRows.Count)
                {
                    try
                    {
                        // A quantity that does not parse as an integer is skipped and adds
                        // nothing.
                        upReq.Purchase_Number = upReq.Purchase_Number + int.Parse(gvReq.SelectedRows[index].Cells["ColuPurchase_Number"].Value.ToString());
                    }
                    catch
                    { }
                    index++;
                }
                // The budget is recomputed from the merged total and the stored price: selected
                // quantities 3, 2 and 5 at a price of 10 give 10 and 100.
                upReq.Purchase_Budge = upReq.Purchase_Number * upReq.Purchase_Price;
                //update
                if (new BLL_T_3_Req().Update(upReq))
                {
                    // Each pass deletes and removes SelectedRows[1]; removal shifts the rest down,
                    // so the loop ends when only the surviving row is selected.
                    while (true)
                    {
                        if (gvReq.SelectedRows.Count > 1)
                        {
                            new BLL_T_3_Req().DeleteByUUID(gvReq.SelectedRows[1].Cells[this.ClUUID.Index].Value.ToString());
                            gvReq.Rows.Remove(gvReq.SelectedRows[1]);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // The surviving row is updated in place with the merged figures instead of
                    // rebinding the grid.
                    gvReq.SelectedRows[0].Cells["ColumPurchase_Budge"].Value = upReq.Purchase_Budge;
                    gvReq.SelectedRows[0].Cells["ColuPurchase_Number"].Value = upReq.Purchase_Number;
                    MessageBox.Show("合并完成");
                }


            }
        }
        /// <summary>
        /// 下一步，采购需求下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Saving runs first, so a save failure stops the next step and is reported with the
            // full exception text and a log entry.
            try
            {
                Save();
                ZENROVIALog.Info("加载FrmPurchaseReq");
                string Purchase_Req_Id = string.Empty;
                // The first row's Purchase_Req_Id is handed to FrmPurchaseReq; with no rows an
                // empty string is passed.
                if (gvReq.Rows.Count > 0)
                {
                    Purchase_Req_Id = gvReq.Rows[0].Cells["ColuPurchase_Req_Id"].Value.ToString();
                }

                FrmPurchaseReq frmpurchaseReq = new FrmPurchaseReq(Purchase_Req_Id);
                frmpurchaseReq.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ZENROVIALog.Error("加载FrmPurchaseReq失败");
            }
        }
    }
}
