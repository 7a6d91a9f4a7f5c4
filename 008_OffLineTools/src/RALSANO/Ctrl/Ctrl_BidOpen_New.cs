/*
 * Shows the current project's package-group quote rows in a grid and, when the control is
 * editable, writes the entered discount rates back. The constructor defines the columns.
 * LoadBasicInfo binds the grid to the discount query result after copying each row's Sign_Id from
 * the stored discount models. Save calls RemoveBidOpen, then adds each grid row to the XML and
 * updates that row's discount through the BLL, and finally raises OnSuccessSave. Both methods read
 * the project and package group from the static ComControlClass fields, so those must be set
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using Off_Line_Tools.RALSANO.Cls;

namespace Off_Line_Tools.RALSANO.Ctrl
{
    /// <summary>
    /// 开标一览表：当前包组的报价行（品目、品牌、价格区间），录入优惠率后写入开标一览表xml与报价表
    /// </summary>
    public class Ctrl_BidOpen_New : Ctrl_BidOpenGrid
    {
        public Ctrl_BidOpen_New(bool isEdit) : base(isEdit)
        {
            AddColumn("c_PackGroup_No", "PackNo", "包号", false);
            AddColumn("c_PackGroup_Nm", "PackGroup_Nm", "包组名称", false);
            AddColumn("c_PurchaseNo", "Item_No", "品目号", false);
            AddColumn("c_PurchaseName", "Purchase_Item_Nm", "品名", false);
            AddColumn("c_BrandNm", "BidTender_Brand_Nm", "品牌", false);
            AddColumn("c_PriceRange", "PriceRange", "价格区间", false);
            // Only the discount column follows isEdit; the other columns are always read-only.
            AddColumn("c_DisCount", "BidTender_Discount", "优惠率(%)", isEdit);
            AddColumn("c_Price_Level_Id", "Price_Level_Id", "", false).Visible = false;
            AddColumn("c_Sign_Id", "Sign_Id", "", false).Visible = false;
            AddColumn("c_Discount_Info_Id", "Discount_Info_Id", "", false).Visible = false;
            ShowGrid();
        }

        /// <summary>
        /// 当前项目、包组的报价行
        /// </summary>
        public void LoadBasicInfo()
        {
            T_4_Proj_Info proj = new BLL_T_4_Proj_Info().GetProjInfoByProjId(ComControlClass.pProjectID);
            BLL_T_4_BidTender_Discount bll = new BLL_T_4_BidTender_Discount();
            // The id is quoted as a one-item SQL list with single quotes doubled, so a'b becomes
            // ('a''b').
            DataTable dt = bll.GetDiscountInfo(proj.Proj_Id, "('" + ComControlClass.pPackGroup_Id.Replace("'", "''") + "')", string.Empty, proj.Sche_Id).Tables[0];
            IList<T_4_BidTender_Discount> models = bll.GetModel(proj.Proj_Id, new List<string> { ComControlClass.pPackGroup_Id });
            // The query result has no Sign_Id, so the column is added here and filled by matching
            // on Discount_Info_Id. Rows with no match keep DBNull, and where several models match,
            // the last one wins.
            dt.Columns.Add("Sign_Id");
            foreach (DataRow dr in dt.Rows)
                foreach (T_4_BidTender_Discount m in models)
                    if (m.Discount_Info_Id == dr["Discount_Info_Id"].ToString()) dr["Sign_Id"] = m.Sign_Id;
            gvBidOpen.DataSource = dt;
        }

        /// <summary>
        /// 写入开标一览表xml（替换本包组原有数据）与报价表，然后通知刷新文档中的表格
        /// </summary>
        public override void Save()
        {
            // A read-only control saves nothing and raises no save notification.
            if (!isEdit) return;
            // Commits a cell that is still being edited, so its value is the one saved.
            gvBidOpen.EndEdit();
            Xml_BidOpen xml = new Xml_BidOpen();
            xml.RemoveBidOpen();
            BLL_T_4_BidTender_Discount bll = new BLL_T_4_BidTender_Discount();
            foreach (DataGridViewRow row in gvBidOpen.Rows)
            {
                xml.AddBidOpen(row);
                // A DBNull discount is written as "0".
                string discount = row.Cells["c_DisCount"].Value == DBNull.Value ? "0" : row.Cells["c_DisCount"].Value.ToString();
                bll.UpdateBidTenderDiscount(ComControlClass.pProjectID, ComControlClass.pPackGroup_Id, row.Cells["c_Discount_Info_Id"].Value.ToString(), DateTime.Now, discount);
            }
            OnSuccessSave();
        }
    }
}
