/*
 * Reads and writes each expert's reviews of the discount rates that suppliers bid within a pack
 * group. GetSelectPreFerEntialInfo builds the review screen by joining each bid discount to its
 * supplier sign-up, the scheme's price band and the calling expert's earlier verdict.
 * ExecuteSqlTranReview then replaces that expert's verdicts. The GetList and GetExportData queries
 * read the verdicts back, joined to the price bands. All SQL goes through the inherited
 * DataAccess, with parameters built by DalModel.Parms from name and value pairs.
 */
using System.Collections.Generic;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 优惠率审核数据类：T_4_DisCount_Review
    /// </summary>
    public class DAL_T_4_DisCount_Review : DalBase
    {
        /// <summary>
        /// One string feeds both the insert statement and the per-row values that ExecuteTran takes
        /// from each model, so column order and values stay aligned.
        /// </summary>
        private const string Columns = "UUID,Supply_Id,Proj_Id,Proj_Itmes_Id,Supply_Nm,Item_No,Price_Level_Id,Packgroup_Nm,Bidtender_Discount,Bidtender_Discount_A,Bidtender_Brand_Nm,Bidtender_Brand_Id,Discount_Info_Id,Create_Date,Create_Id,Review_Sugges,IsPass";

        /// <summary>
        /// Shared base for both GetList overloads. It ends inside the join's on clause, so text
        /// appended right after it adds join conditions, not where filters. Price is an empty
        /// placeholder column.
        /// </summary>
        private const string ListSql = "select r.*, p.Price_Lower, p.Price_Upper, '' as Price from T_4_DisCount_Review r left join T_4_Sche_Price_Level p on r.Price_Level_Id = p.Price_Level_Id";

        /// <summary>
        /// 包组各供应商的优惠率、价格区间及该专家已有的审核（表ds0）
        /// </summary>
        public DataSet GetSelectPreFerEntialInfo(string scheId, string projId, string projItemsId, string createdId)
        {
            // The price-band and review joins are left joins with their extra tests in the on
            // clause, so no discount row is dropped. A supplier this expert has not reviewed comes
            // back with null IsPass and Review_Sugges. A price band from another scheme leaves
            // Price_Lower and Price_Upper null.
            string strSql = "select d.Discount_Info_Id, d.Price_Level_Id, d.Item_No, d.BidTender_Discount, s.Supply_Id, s.Supply_Nm, s.BidTender_Brand_Nm, s.BidTender_Brand_Id, p.Price_Lower, p.Price_Upper, r.IsPass, r.Review_Sugges"
                + " from ((T_4_BidTender_Discount d inner join T_4_BidTender_Sign s on d.Sign_Id = s.Sign_Id)"
                + " left join T_4_Sche_Price_Level p on d.Price_Level_Id = p.Price_Level_Id and p.Sche_Id = @Sche_Id)"
                + " left join T_4_DisCount_Review r on d.Discount_Info_Id = r.Discount_Info_Id and r.Create_Id = @Create_Id"
                + " where d.Proj_Id = @Proj_Id and d.Proj_Items_Id = @Proj_Items_Id order by d.Item_No";
            return DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Sche_Id", scheId, "@Create_Id", createdId, "@Proj_Id", projId, "@Proj_Items_Id", projItemsId), "ds0");
        }

        /// <summary>
        /// 保存审核：先删该专家在这些包组的旧审核，再在一个事务中写入
        /// </summary>
        public int ExecuteSqlTranReview(List<T_4_DisCount_Review> disCountReviews)
        {
            // Old verdicts are removed by Discount_Info_Id and Create_Id before the insert. These
            // deletes run one at a time and are not part of the transaction that follows.
            foreach (T_4_DisCount_Review model in disCountReviews)
            {
                DataAccess.ExecuteNonQuery("delete from T_4_DisCount_Review where Discount_Info_Id = @Discount_Info_Id and Create_Id = @Create_Id", DalModel.Parms("@Discount_Info_Id", model.Discount_Info_Id, "@Create_Id", model.Create_Id));
            }
            // Returns whatever ExecuteTran reports for the inserted list, so callers check the
            // count themselves, unlike the bool Add methods elsewhere.
            return DalModel.ExecuteTran(this, DalModel.InsertSql("T_4_DisCount_Review", Columns), disCountReviews, Columns);
        }

        /// <summary>
        /// strWhere为r.列的条件
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // A blank strWhere returns every review. A null strWhere throws on Trim.
            return DataAccess.ExecuteDataset(ListSql + (strWhere.Trim() != "" ? " where " + strWhere : ""));
        }

        public DataSet GetList(string _proj_id, string _proj_items_id, string _sche_id)
        {
            // The Sche_Id test lands in the join's on clause (see ListSql). A review whose price
            // band belongs to another scheme therefore keeps its row, with null bounds.
            return DataAccess.ExecuteDataset(ListSql + " and p.Sche_Id = @Sche_Id where r.Proj_Id = @Proj_Id and r.Proj_Itmes_Id = @Proj_Itmes_Id order by r.Item_No",
                DalModel.Parms("@Sche_Id", _sche_id, "@Proj_Id", _proj_id, "@Proj_Itmes_Id", _proj_items_id));
        }

        /// <summary>
        /// 导出某专家对包组的审核
        /// </summary>
        public DataTable GetExportData(string _proj_id, string _proj_items_id, string _export_id, string _if_jnqc, string _sche_id, string _export_name)
        {
            // The Chinese aliases become the export headers. @Export_Name and @If_Jnqc are echoed
            // as constant columns on every row. Create_Id limits the rows to the one exporting
            // expert.
            string strSql = "select r.Item_No as 序号, r.Supply_Nm as 供应商名称, r.Bidtender_Brand_Nm as 品牌, r.Bidtender_Discount as 优惠率, r.IsPass as 是否通过, r.Review_Sugges as 审核意见, @Export_Name as 审核人, @If_Jnqc as 节能清单, p.Price_Lower, p.Price_Upper"
                + " from T_4_DisCount_Review r left join T_4_Sche_Price_Level p on r.Price_Level_Id = p.Price_Level_Id and p.Sche_Id = @Sche_Id"
                + " where r.Proj_Id = @Proj_Id and r.Proj_Itmes_Id = @Proj_Itmes_Id and r.Create_Id = @Create_Id order by r.Item_No";
            return DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Export_Name", _export_name, "@If_Jnqc", _if_jnqc, "@Sche_Id", _sche_id, "@Proj_Id", _proj_id, "@Proj_Itmes_Id", _proj_items_id, "@Create_Id", _export_id)).Tables[0];
        }

        /// <summary>
        /// 包组投标供应商及其小微企业标志
        /// </summary>
        public DataSet GetSmallBusinessData(string _proj_id, string _proj_item_id)
        {
            return DataAccess.ExecuteDataset("select UUID, Sign_Id, Supply_Id, Supply_Nm, If_Smb from T_4_BidTender_Sign where Proj_Id = @Proj_Id and Proj_Items_Id = @Proj_Items_Id",
                DalModel.Parms("@Proj_Id", _proj_id, "@Proj_Items_Id", _proj_item_id));
        }
    }
}
