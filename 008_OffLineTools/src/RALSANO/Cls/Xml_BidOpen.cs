/*
 * Translates bid-opening grid rows into records of the BidOpen table in XmlData\BidOpen.xml, with
 * every record scoped by the logged-in user's UName and the project and pack group held in the
 * static ComControlClass. The add methods pass two dictionaries: the row's field values and the
 * scope values. The select methods and the parameterless removers query by that scope alone.
 * Because the scope is read from shared static state at call time, pProjectID and pPackGroup_Id
 * must be set before any call; T_3_PackGroup_Info sets pPackGroup_Id when a pack group is chosen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.XML;
using ZENROVIA.CommClass;

namespace Off_Line_Tools.RALSANO.Cls
{
    /// <summary>
    /// 管理开标一览表对xml文件的写入追加删除查询操作
    /// </summary>
    public class Xml_BidOpen : DefaultXmlDocument
    {
        private string tableName = "BidOpen";

        public Xml_BidOpen()
            : base(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData", "BidOpen.xml"), "TABLELIST")
        {
        }



        /// <summary>
        /// Scopes the query to the current user, project and pack group, all read at call time, so
        /// a change of selection elsewhere changes what this returns.
        /// </summary>
        public IList<IDictionaryManager<string, string>> SelectBidOpen()
        {
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["UserID"] = UserInfo.myUser.UName;
            tmpDic["ProjectID"] = ComControlClass.pProjectID;
            tmpDic["PackgroupID"] = ComControlClass.pPackGroup_Id;
            return SelectByAttr(tableName, tmpDic);
        }

        //根据包组id查询开标一览表
        public IList<IDictionaryManager<string, string>> SelectBidOpen(string packgroupID)
        {
            // Same as the parameterless overload, except the pack group comes from the argument,
            // so callers can read another pack group of the current project.
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["UserID"] = UserInfo.myUser.UName;
            tmpDic["ProjectID"] = ComControlClass.pProjectID;
            tmpDic["PackgroupID"] = packgroupID;
            return SelectByAttr(tableName, tmpDic);
        }

        /// <summary>
        /// 增加一行的数据
        /// </summary>
        public void AddBidOpen(DataGridViewRow row)
        {
            IDictionaryManager<string, string> tmpDic1 = new SortedListManager<string, string>();
            // Every cell is read with Value.ToString(), so the grid must contain all of the named
            // columns, and a null cell value throws NullReferenceException.
            tmpDic1["包号"] = row.Cells["c_PackGroup_No"].Value.ToString();
            tmpDic1["包组名称"] = row.Cells["c_PackGroup_Nm"].Value.ToString();
            // Only the first character of the purchase number decides the branch, compared
            // case-insensitively, so "a12" counts as A. An empty purchase number makes
            // Substring(0,1) throw ArgumentOutOfRangeException. Rows starting with any letter
            // other than A or D store only the pack number and pack group name.
            if (row.Cells["c_PurchaseNo"].Value.ToString().Substring(0, 1).ToUpper().Equals("A"))
            {
                tmpDic1["品牌"] = row.Cells["c_BrandNm"].Value.ToString();
                tmpDic1["价格区间"] = row.Cells["c_PriceRange"].Value.ToString();
                // A DBNull discount is stored as "0.00"; otherwise the value is converted to
                // double and formatted to two decimals, so 12.3456 becomes "12.35" and 5 becomes
                // "5.00".
                tmpDic1["优惠率"] = row.Cells["c_DisCount"].Value == DBNull.Value ? "0.00" : Convert.ToDouble(row.Cells["c_DisCount"].Value).ToString("0.00");
                tmpDic1["价格区间信息ID"] = row.Cells["c_Price_Level_Id"].Value.ToString();
                tmpDic1["报名标识"] = row.Cells["c_Sign_Id"].Value.ToString();
            }
            else if (row.Cells["c_PurchaseNo"].Value.ToString().Substring(0, 1).ToUpper().Equals("D"))
            {
                tmpDic1["品牌"] = row.Cells["c_BrandNm"].Value.ToString();
                tmpDic1["价格区间"] = row.Cells["c_PriceRange"].Value.ToString();
                tmpDic1["优惠率"] = row.Cells["c_DisCount"].Value == DBNull.Value ? "0.00" : Convert.ToDouble(row.Cells["c_DisCount"].Value).ToString("0.00");
                tmpDic1["价格区间信息ID"] = row.Cells["c_Price_Level_Id"].Value.ToString();
                tmpDic1["报名标识"] = row.Cells["c_Sign_Id"].Value.ToString();
            }

            // The scope dictionary is kept separate from the row fields in the call to Add; it
            // carries the values that SelectBidOpen and RemoveBidOpen() later query on.
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["UserID"] = UserInfo.myUser.UName;
            tmpDic["ProjectID"] = ComControlClass.pProjectID;
            tmpDic["PackgroupID"] = ComControlClass.pPackGroup_Id;

            Add(tableName, tmpDic1, tmpDic);
        }

        /// <summary>
        /// 删除一行的数据
        /// </summary>
        public void RemoveBidOpen(DataGridViewRow row)
        {
            IDictionaryManager<string, string> tmpDic1 = new SortedListManager<string, string>();
            // The condition is built from the purchase number and name, plus, for A rows only, the
            // brand, price and sign fields. No user, project or pack group scope is passed here.
            tmpDic1["品目号"] = row.Cells["c_PurchaseNo"].Value.ToString();
            tmpDic1["品名"] = row.Cells["c_PurchaseName"].Value.ToString();
            if (row.Cells["c_PurchaseNo"].Value.ToString().Substring(0, 1).ToUpper().Equals("A"))
            {
                tmpDic1["品牌"] = row.Cells["c_BrandNm"].Value.ToString();
                tmpDic1["价格区间"] = row.Cells["c_PriceRange"].Value.ToString();
                tmpDic1["优惠率"] = row.Cells["c_DisCount"].Value == DBNull.Value ? "0.00" : Convert.ToDouble(row.Cells["c_DisCount"].Value).ToString("0.00");
                tmpDic1["价格区间信息ID"] = row.Cells["c_Price_Level_Id"].Value.ToString();
                tmpDic1["报名标识"] = row.Cells["c_Sign_Id"].Value.ToString();
            }

            Remove(tableName, tmpDic1);
        }

        /// <summary>
        /// 删除开标一览表数据
        /// </summary>
        public void RemoveBidOpen()
        {
            // Passes the same three scope values used by SelectBidOpen to RemoveAttr, so it
            // targets the current user, project and pack group rather than a single row.
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["UserID"] = UserInfo.myUser.UName;
            tmpDic["ProjectID"] = ComControlClass.pProjectID;
            tmpDic["PackgroupID"] = ComControlClass.pPackGroup_Id;
            RemoveAttr(tableName, tmpDic);
        }

        /// <summary>
        /// 增加一行的数据(符合条件)
        /// </summary>
        public void AddBidOpenDs(DataGridViewRow row)
        {
            IDictionaryManager<string, string> tmpDic1 = new SortedListManager<string, string>();
            // Writes a different column set (row number, pack group name, item name, discount,
            // weight) to the same table and scope, with no purchase-number branching; c_weight is
            // stored as its raw text.
            tmpDic1["序号"] = row.Cells["c_rowNo"].Value.ToString();
            tmpDic1["包组名称"] = row.Cells["c_PackGroup_Nm"].Value.ToString();
            tmpDic1["品目名称"] = row.Cells["c_PurchaseName"].Value.ToString();
            tmpDic1["优惠率"] = row.Cells["c_DisCount"].Value == DBNull.Value ? "0.00" : Convert.ToDouble(row.Cells["c_DisCount"].Value).ToString("0.00");
            tmpDic1["权重"] = row.Cells["c_weight"].Value.ToString();

            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["UserID"] = UserInfo.myUser.UName;
            tmpDic["ProjectID"] = ComControlClass.pProjectID;
            tmpDic["PackgroupID"] = ComControlClass.pPackGroup_Id;

            Add(tableName, tmpDic1, tmpDic);
        }

        /// <summary>
        /// 删除开标一览表数据（符合条件）
        /// </summary>
        public void RemoveBidOpenDs()
        {
            // Builds exactly the same scope as RemoveBidOpen(), the table and scope that both add
            // methods write to.
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["UserID"] = UserInfo.myUser.UName;
            tmpDic["ProjectID"] = ComControlClass.pProjectID;
            tmpDic["PackgroupID"] = ComControlClass.pPackGroup_Id;
            RemoveAttr(tableName, tmpDic);
        }
    }
}
