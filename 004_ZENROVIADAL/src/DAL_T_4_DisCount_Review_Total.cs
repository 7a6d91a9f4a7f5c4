/*
 * Stores and reads the pass-rate summary of discount reviews, joined to the price bands for
 * display. The two public readers share GetRecommend and differ only in sort order. Add writes a
 * batch in one transaction, and Delete clears the whole table whatever the project.
 */
using System.Collections.Generic;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 优惠率审核汇总数据类：T_4_DisCount_Review_Total
    /// </summary>
    public class DAL_T_4_DisCount_Review_Total : DalBase
    {
        private const string Columns = "UUID,Supply_Id,Proj_Id,Proj_Itmes_Id,Supply_Nm,Item_No,Price_Level_Id,Packgroup_Nm,Bidtender_Discount,Bidtender_Discount_A,Bidtender_Brand_Nm,Bidtender_Brand_Id,Discount_Info_Id,Create_Date,Create_Id,Pass_Rate";

        private DataSet GetRecommend(string proj_Id, string packgroup_Id, string orderBy)
        {
            // orderBy is spliced into the SQL as text, and the two callers here pass fixed column
            // expressions. Unlike the review reads, this price-band join has no Sche_Id test.
            string strSql = "select t.*, p.Price_Lower, p.Price_Upper from T_4_DisCount_Review_Total t left join T_4_Sche_Price_Level p on t.Price_Level_Id = p.Price_Level_Id where t.Proj_Id = @Proj_Id and t.Proj_Itmes_Id = @Proj_Itmes_Id order by " + orderBy;
            return DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Proj_Id", proj_Id, "@Proj_Itmes_Id", packgroup_Id));
        }

        /// <summary>
        /// 推荐信息，按审核通过率从高到低
        /// </summary>
        public DataSet GetRecommendInfo(string proj_Id, string packgroup_Id)
        {
            return GetRecommend(proj_Id, packgroup_Id, "t.Pass_Rate desc");
        }

        /// <summary>
        /// 推荐信息（2019），按优惠率从高到低
        /// </summary>
        public DataSet GetRecommendInfo_2019(string proj_Id, string packgroup_Id)
        {
            return GetRecommend(proj_Id, packgroup_Id, "t.Bidtender_Discount desc");
        }

        /// <summary>
        /// 在一个事务中写入
        /// </summary>
        public bool Add(List<T_4_DisCount_Review_Total> list)
        {
            // True only when the count ExecuteTran reports equals the list size.
            return DalModel.ExecuteTran(this, DalModel.InsertSql("T_4_DisCount_Review_Total", Columns), list, Columns) == list.Count;
        }

        /// <summary>
        /// 清空汇总
        /// </summary>
        public bool Delete()
        {
            // Removes every row of every project. The >= 0 test means an already empty table still
            // reports true.
            return DataAccess.ExecuteNonQuery("delete from T_4_DisCount_Review_Total") >= 0;
        }
    }
}
