/*
 * Splits one purchase requirement into several records. The constructor loads the requirement by
 * UUID, and Load shows it in read-only boxes. Each grid row the user adds starts as a copy of the
 * original's values; the user then edits its quantity, price, budget, item or model. Save first
 * checks that the row quantities and budgets add up to the original's. It then deletes the
 * original, adds one record per row and keeps each new UUID for the caller. When
 * SysConfig.PriceType is "1", budgets are shown in 万元 and converted back before storage.
 */
using TELDARA.SYSTEM.Convert;
using Off_Line_Tools.DORRIZA.Cls;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Off_Line_Tools.DORRIZA.Frm
{
    public partial class FrmSplitMergeDemand : Form
    {
        /// <summary>
        /// UUIDs of the records written by save, appended in grid row order; the first is the
        /// original UUID. It stays empty until a save reaches its first Add.
        /// </summary>
        public List<string> CurrentSplitData
        {
            get { return lst; }
        }
        /// <summary>
        /// The requirement being split. Its fields are shown in the text boxes, seed new grid rows
        /// and serve as the template for each saved record.
        /// </summary>
        private T_3_Req SplitReqInfo = null;
        /// <summary>
        /// Used only to look up an item code from the item name chosen for a row.
        /// </summary>
        private BLL_T_1_Purchase_Item bll = null;
        private List<string> lst = new List<string>();
        public FrmSplitMergeDemand(string pUUID)
        {
            InitializeComponent();

            SplitReqInfo = new BLL_T_3_Req().GetReq(pUUID);

            if (null == bll)
                bll = new BLL_T_1_Purchase_Item();
        }

        private void SplitMergeDemand_Load(object sender, EventArgs e)
        {
            if (null != SplitReqInfo)
            {
                txtApply_Id.Text = SplitReqInfo.Apply_Id;
                txtGoods_Model.Text = SplitReqInfo.Goods_Model;
                txtGoods_Nm.Text = SplitReqInfo.Goods_Nm;
                txtProj_Id.Text = SplitReqInfo.Proj_Id;

                // In 万元 mode the grid header, the label and the budget box all switch unit. New
                // rows copy their budget from that box, so grid budgets start in the same unit.
                if (SysConfig.PriceType.Equals("1"))
                {
                    gvSplit.Columns[4].HeaderCell.Value = "预算【可修改】（万元）";
                    label29.Text = "预算（万元）";
                    object tempPurBug = SplitReqInfo.Purchase_Budge;
                    if (tempPurBug != null)
                    {
                        double p = 0;
                        // A budget that does not parse as a double is shown as 0 rather than left
                        // blank.
                        if (!double.TryParse(tempPurBug.ToString(), out p))
                            p = 0;

                        p = DataTransfer.UintYuanTOWanYuan(p); //元转换为万元
                        txtPurchase_Budge.Text = p.ToString();

                    }
                    else
                        txtPurchase_Budge.Text = string.Empty;
                }
                else
                {
                    txtPurchase_Budge.Text = SplitReqInfo.Purchase_Budge.HasValue ? SplitReqInfo.Purchase_Budge.Value.ToString() : string.Empty;
                }

                txtPurchase_Number2.Text = SplitReqInfo.Purchase_Number.HasValue ? SplitReqInfo.Purchase_Number.ToString() : string.Empty;
                txtPurchase_Price.Text = SplitReqInfo.Purchase_Price.HasValue ? SplitReqInfo.Purchase_Price.ToString() : string.Empty;
                txtPurchase_Req_Id.Text = SplitReqInfo.Purchase_Req_Id;
                txtPurchase_Unit.Text = SplitReqInfo.Purchase_Unit;

                txtPurchase_Item2.Text = SplitReqInfo.Item_Nm;
            }
        }

        /// <summary>
        /// Copies the fields shared by every piece of the split, stamping the current time and user
        /// as creator. The caller must still set the ids, item name and code, goods, quantity,
        /// price and budget for each row.
        /// </summary>
        private T_3_Req CreateNewReq(T_3_Req pReq)
        {
            T_3_Req model = new T_3_Req();
            model.Apply_Id = pReq.Apply_Id;
            model.Attach_Id = pReq.Attach_Id;
            model.Create_Time = DateTime.Now;
            model.Goods_Model = pReq.Goods_Model;
            model.Goods_Nm = pReq.Goods_Nm;
            model.Proj_Id = pReq.Proj_Id;
            model.PackGroup_Id = pReq.PackGroup_Id;
            model.Purchase_Budge = pReq.Purchase_Budge;
            model.Purchase_Number = pReq.Purchase_Number;
            model.Purchase_Price = pReq.Purchase_Price;
            model.Purchase_Unit = pReq.Purchase_Unit;
            model.Create_Id = UserInfo.myUser.UID;
            model.Req_State = pReq.Req_State;
            model.Expert_reply_list = pReq.Expert_reply_list;
            return model;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // IsCanSave never returns false; on a mismatch it throws, and the catch below
                // shows the message.
                if (!IsCanSave())
                    return;
                // A split needs at least two rows; with one or none an exception raises the
                // warning below.
                if (gvSplit.Rows.Count > 1)
                {
                    //先删除,后新增
                    new BLL_T_3_Req().Delete(SplitReqInfo.Purchase_Req_Id);
                    T_3_Req tempReq = null;
                    for (int row = 0; row < gvSplit.Rows.Count; row++)
                    {
                        tempReq = CreateNewReq(SplitReqInfo);
                        // Row 0 keeps the original Purchase_Req_Id and UUID, so the first piece
                        // replaces the deleted record under its old identity. The other rows get
                        // new GUIDs in the 32-hex-digit "N" form.
                        if (row == 0)
                        {
                            tempReq.Purchase_Req_Id = SplitReqInfo.Purchase_Req_Id;
                            tempReq.UUID = SplitReqInfo.UUID;
                        }
                        else
                        {
                            tempReq.Purchase_Req_Id = Guid.NewGuid().ToString("N");
                            tempReq.UUID = Guid.NewGuid().ToString("N");
                        }

                        tempReq.Item_Nm = gvSplit.Rows[row].Cells["c_Item_Nm"].Value.ToString();

                        // Purchase_Item is set only for a non-empty name, because CreateNewReq
                        // does not copy it from the original.
                        if (!string.IsNullOrEmpty(tempReq.Item_Nm))
                            tempReq.Purchase_Item = bll.GetCodeByName(tempReq.Item_Nm);

                        tempReq.Goods_Nm = gvSplit.Rows[row].Cells["ColuGoods_Nm"].Value.ToString();
                        tempReq.Goods_Model = gvSplit.Rows[row].Cells["ColuGoods_Model"].Value.ToString();
                        // Quantity and price go through getInt and getDecimal, so text that does
                        // not parse is stored as 0.
                        tempReq.Purchase_Number = getInt(gvSplit.Rows[row].Cells["ColuPurchase_Number"].Value.ToString());
                        tempReq.Purchase_Price = getDecimal(gvSplit.Rows[row].Cells["ColuPurchase_Price"].Value.ToString());

                        // In 万元 mode the cell value is converted back to 元, mirroring the
                        // conversion in Load. A non-numeric cell becomes 0 first.
                        if (SysConfig.PriceType.Equals("1"))
                        {
                            object tempBudge = 0;
                            tempBudge = gvSplit.Rows[row].Cells["ColumPurchase_Budge"].Value;
                            if (tempBudge != null)
                            {
                                double p = 0;
                                if (!double.TryParse(tempBudge.ToString(), out p))
                                    p = 0;

                                p = DataTransfer.UnitWanYuanToYuan(p); //万元转换为元
                                tempReq.Purchase_Budge = decimal.Parse(p.ToString());
                            }
                        }
                        else
                        {
                            tempReq.Purchase_Budge = getDecimal(gvSplit.Rows[row].Cells["ColumPurchase_Budge"].Value.ToString());
                        }

                        // Records are added one at a time after the delete. If an Add throws, the
                        // loop stops, and lst holds only the UUIDs saved before it.
                        new BLL_T_3_Req().Add(tempReq);
                        lst.Add(tempReq.UUID);
                    }

                    MessageBox.Show("拆分成功");
                    
                    // Closes a modal dialog with OK, after which the caller can read
                    // CurrentSplitData.
                    this.DialogResult = DialogResult.OK;
                }
                else
                    throw new Exception("至少请拆分为两条");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "采购需求拆分", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sums the quantity and budget cells over all rows and compares them with the original's
        /// boxes, both in the displayed unit. For example, an original of 10 units and budget 5000
        /// passes with rows 4/2000 and 6/3000, but throws with 4/2000 and 5/3000.
        /// </summary>
        private bool IsCanSave()
        {
            int oldCount = getInt(txtPurchase_Number2.Text);
            decimal oldBudge = 0;
            decimal.TryParse(txtPurchase_Budge.Text, out oldBudge);
            int nowCount = 0;
            decimal nowBudge = 0;

            for (int row = 0; row < gvSplit.Rows.Count; row++)
            {
                nowCount += getInt(gvSplit.Rows[row].Cells["ColuPurchase_Number"].Value.ToString());
                nowBudge += getDecimal(gvSplit.Rows[row].Cells["ColumPurchase_Budge"].Value.ToString());
            }

            if (oldCount != nowCount || oldBudge != nowBudge)
                throw new Exception("拆分后各个条目的预算、数量总和应该等于拆分前需求的预算、数量.");

            return true;
        }

        /// <summary>
        /// Any text decimal.Parse rejects, such as "abc" or an empty string, yields 0.
        /// </summary>
        private decimal getDecimal(string value)
        {
            decimal d;
            try
            {
                d = decimal.Parse(value);
            }
            catch
            {
                d = decimal.Parse("0.00");
            }
            return d;
        }

        /// <summary>
        /// Any text int.Parse rejects yields 0, including decimals such as "12.5".
        /// </summary>
        private int getInt(string value)
        {
            int i;
            try
            {
                i = int.Parse(value);
            }
            catch
            {
                i = int.Parse("0");
            }
            return i;
        }

        /// <summary>
        /// Fires for every added row, filling it with the original's goods, quantity, price, budget
        /// and item. Two fresh rows each holding quantity 10 sum to 20, so they fail IsCanSave
        /// until edited down.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            gvSplit.Rows[e.RowIndex].Cells["ColuGoods_Nm"].Value = txtGoods_Nm.Text;
            gvSplit.Rows[e.RowIndex].Cells["ColuGoods_Model"].Value = txtGoods_Model.Text;
            gvSplit.Rows[e.RowIndex].Cells["ColuPurchase_Number"].Value = txtPurchase_Number2.Text;
            gvSplit.Rows[e.RowIndex].Cells["ColuPurchase_Price"].Value = txtPurchase_Price.Text;
            gvSplit.Rows[e.RowIndex].Cells["ColumPurchase_Budge"].Value = txtPurchase_Budge.Text;
            gvSplit.Rows[e.RowIndex].Cells["c_Item_Nm"].Value = SplitReqInfo.Item_Nm;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Adds one row, which raises RowsAdded to fill it.
            gvSplit.Rows.Add(1);
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Removes the row of the first selected cell; with nothing selected it does nothing.
            if (gvSplit.SelectedCells.Count > 0)
            {
                int si = gvSplit.SelectedCells[0].RowIndex;
                gvSplit.Rows.RemoveAt(si);
            }
        }

        /// <summary>
        /// Column indexes follow the designer's order: 2 is quantity, 3 price and 4 budget. The
        /// edited text passes through the ToInt32 or ToDecimal extension with 0 as the argument.
        /// RefreshEdit then shows the converted value in the open editor.
        /// </summary>
        private void gvSplit_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            object value = null;
            if (e.ColumnIndex == 2)
            {
                value = gvSplit.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue;
                gvSplit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value.ToInt32(0);
                gvSplit.RefreshEdit();
            }
            else if (e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {
                value = gvSplit.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue;
                gvSplit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value.ToDecimal(0);
                gvSplit.RefreshEdit();
            }
        }

        /// <summary>
        /// Header clicks, where RowIndex is -1, are ignored. Column 1 (item, read-only) opens the
        /// item picker and keeps the cell if no name is returned. Column 5 (model) opens a text
        /// editor and always writes its GoodsText back.
        /// </summary>
        private void gvSplit_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (e.ColumnIndex == 1)
                {
                    FrmSelectPurchase_Item frm = new FrmSelectPurchase_Item(SplitReqInfo.Item_Nm);
                    frm.ShowDialog(this);
                    String name = frm.Purchase_ItemName;
                    if (!string.IsNullOrEmpty(name))
                        gvSplit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = name;
                }
                else if (e.ColumnIndex == 5)
                {
                    string text = gvSplit.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    FrmGoodsModelEdit frm = new FrmGoodsModelEdit("编辑", text);
                    frm.ShowDialog(this);
                    gvSplit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = frm.GoodsText;
                }
            }

        }


    }
}
