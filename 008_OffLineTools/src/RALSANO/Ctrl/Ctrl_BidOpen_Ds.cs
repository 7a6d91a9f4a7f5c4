using System;
using System.Data;
using System.Windows.Forms;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using Off_Line_Tools.RALSANO.Cls;

namespace Off_Line_Tools.RALSANO.Ctrl
{
    /// <summary>
    /// 开标一览表（电商包组，T_4_Proj_Items.IS_DS = 1）：当前包组的报价项与权重，录入优惠率后写入开标一览表xml与报价项表
    /// </summary>
    public class Ctrl_BidOpen_Ds : Ctrl_BidOpenGrid
    {
        public Ctrl_BidOpen_Ds(bool isEdit) : base(isEdit)
        {
            AddColumn("c_rowNo", "RowNo", "序号", false);
            AddColumn("c_PackGroup_Nm", "PackGroup_Nm", "包组名称", false);
            AddColumn("c_PurchaseName", "Items_Nm", "品目名称", false);
            AddColumn("c_DisCount", "Bidtender_Discount", "优惠率(%)", isEdit);
            AddColumn("c_weight", "Weight", "权重", false);
            AddColumn("c_Discount_Info_Id", "Discount_Info_Id", "", false).Visible = false;
            ShowGrid();
        }

        /// <summary>
        /// 当前项目、包组的报价项
        /// </summary>
        public void LoadBasicInfo()
        {
            DataTable dt = new BLL_T_4_Online_Items().GetOnlineItemsData(ComControlClass.pProjectID, UserInfo.myUser.UOrgID, ComControlClass.pPackGroup_Id, string.Empty).Tables[0];
            dt.Columns.Add("RowNo");
            dt.Columns.Add("PackGroup_Nm");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["RowNo"] = i + 1;
                dt.Rows[i]["PackGroup_Nm"] = ComControlClass.pPackGroup_Nm;
            }
            gvBidOpen.DataSource = dt;
        }

        /// <summary>
        /// 写入开标一览表xml（替换本包组原有数据）与报价项表，然后通知刷新文档中的表格
        /// </summary>
        public override void Save()
        {
            if (!isEdit) return;
            gvBidOpen.EndEdit();
            Xml_BidOpen xml = new Xml_BidOpen();
            xml.RemoveBidOpenDs();
            BLL_T_4_Online_Items bll = new BLL_T_4_Online_Items();
            foreach (DataGridViewRow row in gvBidOpen.Rows)
            {
                xml.AddBidOpenDs(row);
                T_4_Online_Items model = new T_4_Online_Items();
                model.Proj_id = ComControlClass.pProjectID;
                model.Proj_items_id = ComControlClass.pPackGroup_Id;
                model.Items_nm = row.Cells["c_PurchaseName"].Value.ToString();
                model.Bidtender_discount = row.Cells["c_DisCount"].Value == DBNull.Value ? "0" : row.Cells["c_DisCount"].Value.ToString();
                model.Discount_info_id = row.Cells["c_Discount_Info_Id"].Value.ToString();
                bll.UpdateOnlineItems(model);
            }
            OnSuccessSave();
        }
    }
}
