/*
 * Keeps bid-winner recommendations in T_4_BidConfirm_Advise, whose Proj_Itmes_Id column holds the
 * pack-group id. InsertBidconfirmAdviseData replaces a pack group's rows as a whole. IsRecommended
 * and GetAdvisedInfo read those rows, and UpdateBidconfirmAdviseState sets one state on all of
 * them. GetDataForDs lists the pack group's scored suppliers from the result and price-score
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 中标候选人推荐数据类：T_4_BidConfirm_Advise（列同模型，推荐状态列为Advise_State）
    /// </summary>
    public class DAL_T_4_Bidconfirm_Advise : DalBase
    {
        /// <summary>
        /// 重写项目包组的推荐数据
        /// </summary>
        public bool InsertBidconfirmAdviseData(List<T_4_BidConfirm_Advise> listAdvise, string projId, string packgroupId)
        {
            // The pack group's old rows are deleted first, so calling again with the same list
            // leaves no duplicates; an empty list simply clears them.
            DataAccess.ExecuteNonQuery("delete from T_4_BidConfirm_Advise where Proj_Id = @Proj_Id and Proj_Itmes_Id = @Proj_Itmes_Id", DalModel.Parms("@Proj_Id", projId, "@Proj_Itmes_Id", packgroupId));
            foreach (T_4_BidConfirm_Advise model in listAdvise)
            {
                // The model's AdviseState property fills the Advise_State column, and every other
                // parameter takes the property of the same name.
                DataAccess.ExecuteNonQuery("insert into T_4_BidConfirm_Advise(UUID,Supply_Id,Proj_Id,Proj_Itmes_Id,Supply_Nm,Advise_State,Item_No,Price_Level_Id,Packgroup_Nm,Bidtender_Discount,Bidtender_Brand_Nm,Bidtender_Brand_Id,Discount_Info_Id,Create_Date,Create_Id) values (@UUID,@Supply_Id,@Proj_Id,@Proj_Itmes_Id,@Supply_Nm,@Advise_State,@Item_No,@Price_Level_Id,@Packgroup_Nm,@Bidtender_Discount,@Bidtender_Brand_Nm,@Bidtender_Brand_Id,@Discount_Info_Id,@Create_Date,@Create_Id)",
                    DalModel.Parms("@UUID", model.UUID, "@Supply_Id", model.Supply_Id, "@Proj_Id", model.Proj_Id, "@Proj_Itmes_Id", model.Proj_Itmes_Id, "@Supply_Nm", model.Supply_Nm, "@Advise_State", model.AdviseState,
                    "@Item_No", model.Item_No, "@Price_Level_Id", model.Price_Level_Id, "@Packgroup_Nm", model.Packgroup_Nm, "@Bidtender_Discount", model.Bidtender_Discount, "@Bidtender_Brand_Nm", model.Bidtender_Brand_Nm,
                    "@Bidtender_Brand_Id", model.Bidtender_Brand_Id, "@Discount_Info_Id", model.Discount_Info_Id, "@Create_Date", model.Create_Date, "@Create_Id", model.Create_Id));
            }
            // Returns true whenever no statement throws; the affected row counts are not checked.
            return true;
        }

        /// <summary>
        /// 项目包组是否已推荐
        /// </summary>
        public bool IsRecommended(string projId, string packgroupId)
        {
            // True as soon as the pack group has at least one recommendation row.
            return Convert.ToInt32(DataAccess.ExecuteScalar("select count(*) from T_4_BidConfirm_Advise where Proj_Id = @Proj_Id and Proj_Itmes_Id = @Proj_Itmes_Id", DalModel.Parms("@Proj_Id", projId, "@Proj_Itmes_Id", packgroupId))) > 0;
        }

        /// <summary>
        /// 推荐信息及其价格区间
        /// </summary>
        public DataSet GetAdvisedInfo(string projId, string packgroupId)
        {
            // The left join keeps recommendations that have no matching price level; for those
            // rows, Price_Lower and Price_Upper come back as DBNull.
            string strSql = "select a.*, p.Price_Lower, p.Price_Upper from T_4_BidConfirm_Advise a left join T_4_Sche_Price_Level p on a.Price_Level_Id = p.Price_Level_Id where a.Proj_Id = @Proj_Id and a.Proj_Itmes_Id = @Proj_Itmes_Id";
            return DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Proj_Id", projId, "@Proj_Itmes_Id", packgroupId));
        }

        public bool UpdateBidconfirmAdviseState(string projId, string packgroupId, string state)
        {
            // Sets the same state on every recommendation of the pack group; returns false when it
            // has none.
            return DataAccess.ExecuteNonQuery("update T_4_BidConfirm_Advise set Advise_State = @Advise_State where Proj_Id = @Proj_Id and Proj_Itmes_Id = @Proj_Itmes_Id", DalModel.Parms("@Advise_State", state, "@Proj_Id", projId, "@Proj_Itmes_Id", packgroupId)) > 0;
        }

        /// <summary>
        /// 包组供应商的总得分与价格得分，按总得分从高到低
        /// </summary>
        public DataSet GetDataForDs(string projId, string packId)
        {
            // The inner join keeps only suppliers present in both T_4_Result_Total and
            // T_4_Price_Score_Info for the same project and pack, where the result table names its
            // pack column PackGroup_No. Supply_Cn is null when T_1_Supply has no matching Org_Id.
            string strSql = "select t.Rating_Supply as Supply_Id, s.Supply_Cn, t.Rating_Sum, p.Cal_Price_Score from (T_4_Result_Total t inner join T_4_Price_Score_Info p on t.Proj_Id = p.Proj_Id and t.PackGroup_No = p.PackGroup_Id and t.Rating_Supply = p.Supply_Id)"
                + " left join T_1_Supply s on t.Rating_Supply = s.Org_Id where t.Proj_Id = @Proj_Id and t.PackGroup_No = @PackGroup_No order by t.Rating_Sum desc";
            return DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Proj_Id", projId, "@PackGroup_No", packId));
        }
    }
}
