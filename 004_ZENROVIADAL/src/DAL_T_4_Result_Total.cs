/*
 * Stores and reads each supplier's summed evaluation score for one project and package in
 * T_4_Result_Total. GatherData deletes the stored rows for a project and package, then inserts one
 * row per row of a score table. The read methods query by the same project and package keys,
 * returning a model list, raw data sets, or a single score. Every statement is built as text, with
 * each string key first passed through EscapeSql to double its single quotes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    public class DAL_T_4_Result_Total : DalBase
    {
        /// <summary>
        /// 汇总供应商分数
        /// </summary>
        /// <param name="dt">专家打分的明细，项目的投标供应商家数*评分项目的个数</param>
        public bool GatherData(DataTable dt, string projId, string packId)
        {
            string sqlCmd = string.Format("delete from T_4_Result_Total where Proj_ID='{0}' and PackGroup_No='{1}' ", EscapeSql(projId), EscapeSql(packId));
            DataAccess.ExecuteNonQuery(sqlCmd);

            // Each row gets two fresh dashless GUIDs. The package comes from the row's PackageID
            // column, not from packId, so the delete above only clears rows whose key equals
            // packId. Assess_Sum is read from the 总得分 column and Res_Value from 报价.
            var lstDto = (from item in dt.Rows.Cast<DataRow>()
                          select new T_4_Result_Total()
                          {
                              UUID = Guid.NewGuid().ToString().Replace("-", ""),
                              Assess_Id = Guid.NewGuid().ToString().Replace("-", ""),
                              Proj_Id = projId,
                              PackGroup_Id = item["PackageID"].ToString(),
                              Assess_Sum = Convert.ToDouble(item["总得分"]),
                              Assessment_Supply = item["SupplyID"].ToString(),
                              Res_Value = double.Parse(item["报价"].ToString())
                          }).ToList();

            foreach (var model in lstDto)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into T_4_Result_Total(UUID,Result_Total_Id,Proj_Id,PackGroup_No,Rating_Sum,Rating_Supply,Res_Value,Result_State)");
                // Model fields map to differently named columns: Assess_Id goes to
                // Result_Total_Id, PackGroup_Id to PackGroup_No, Assess_Sum to Rating_Sum and
                // Assessment_Supply to Rating_Supply. Result_State is written unquoted as 02.
                sb.AppendFormat(
                    " values('{0}','{1}','{2}','{3}','{4}','{5}','{6}',{7})"
                    , model.UUID, model.Assess_Id, EscapeSql(model.Proj_Id), EscapeSql(model.PackGroup_Id), model.Assess_Sum,
                    EscapeSql(model.Assessment_Supply), model.Res_Value, "02");
                // Each insert runs on its own, so rows written before a failing one are not
                // removed here. The failing SQL is logged, and callers see only a generic message.
                try
                {
                    DataAccess.ExecuteNonQuery(sb.ToString());
                }
                catch (Exception ex)
                {
                    DalBase.Log.Error("执行语句 " + sb + " 时，出错！\n原因为：" + ex.Message);
                    throw new Exception("存储汇总数据时出错，请联系系统人员！");
                }
            }
            // Returns true on every path that completes, since failures throw instead.
            return true;
        }


        /// <summary>
        /// Fills only Assess_Sum and Assessment_Supply on each model. No matching rows gives an
        /// empty list, not null.
        /// </summary>
        public List<T_4_Result_Total> GetData(string pid, string packid)
        {
            string sqlCmd = string.Format("select * from T_4_Result_Total where Proj_Id='{0}' and PackGroup_No='{1}'", EscapeSql(pid), EscapeSql(packid));
            DataSet dsItem = DataAccess.ExecuteDataset(sqlCmd);
            List<T_4_Result_Total> list = new List<T_4_Result_Total>();
            foreach (DataRow dr in dsItem.Tables[0].Rows)
            {
                T_4_Result_Total model = new T_4_Result_Total();
                model.Assess_Sum = (double?)dr["Rating_Sum"];
                model.Assessment_Supply = dr["Rating_Supply"].ToString();
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 获取打分结果
        /// </summary>
        /// <returns>1条记录为评标结果，两条记录为评标记录+合同价或是推荐中标</returns>
        public DataSet GetDataSet(string pid, string packid)
        {
            string sqlCmd = string.Format("select * from T_4_Result_Total where Proj_Id='{0}' and PackGroup_No='{1}'", EscapeSql(pid), EscapeSql(packid));
            DataSet ds = DataAccess.ExecuteDataset(sqlCmd);
            // Returns null instead of an empty data set when nothing matches, so callers must
            // check for null.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count>0)
            {
                return ds;
            }
            return null;
        }

       /// <summary>
        /// 获取汇总的推荐数据
       /// </summary>
       /// <param name="projId">项目ID</param>
       /// <param name="packId">标段Id</param>
       /// <returns>数据集</returns>
        public DataSet GetRecommendedData(string projId, string packId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The LEFT JOIN keeps suppliers that have no T_1_Supply row, leaving their
                // Supply_Cn null. The aliases give the columns the model's property names.
                strSql.Append("SELECT a.Rating_Supply AS Assessment_Supply, b.Supply_Cn, a.Rating_Sum AS Assess_Sum,a.Res_Value FROM T_4_Result_Total a LEFT JOIN T_1_Supply b ON ");
                strSql.Append("a.Rating_Supply = b.Org_Id ");
                strSql.AppendFormat("WHERE a.Proj_Id = '{0}' AND a.PackGroup_No = '{1}'", EscapeSql(projId), EscapeSql(packId));
                // Sorted by total score, highest first, so the first row is the top-ranked
                // supplier.
                strSql.Append(" ORDER BY a.Rating_Sum DESC");
                // Opens the shared connection only if it is closed.
                if (DataAccess.IsClosed) DataAccess.Open();
                return DataAccess.ExecuteDataset(strSql.ToString());
            }
            catch (Exception ex)
            {
                DalBase.Log.Error(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// 获取总得分
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <param name="packId">标段ID</param>
        /// <param name="supplyId">供应商ID</param>
        /// <returns>总得分</returns>
        public double GetTotalScore(string projId, string packId,string supplyId)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT t.Rating_Sum FROM T_4_Result_Total t ");
                sb.AppendFormat("WHERE t.Proj_Id = '{0}' AND t.PackGroup_No = '{1}' AND t.Rating_Supply='{2}' ", EscapeSql(projId), EscapeSql(packId), EscapeSql(supplyId));
                if (DataAccess.IsClosed) DataAccess.Open();
                DataSet ds = DataAccess.ExecuteDataset(sb.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // If several rows match, only the first one's score is used.
                    return double.Parse(ds.Tables[0].Rows[0]["Rating_Sum"].ToString());
                }
                // A missing row returns 0, which cannot be told apart from a stored score of 0.
                return 0;
            }
            catch (Exception ex)
            {
                DalBase.Log.Error(ex.Message);
                throw;
            }
            
        }


        /// <summary>
        /// 获取导出数据集
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <param name="packId">标段Id</param>
        public DataSet GetDataForExport(string projId, string packId)
        {
            StringBuilder sb = new StringBuilder();
            // IIf turns If_Small_Unit '1' into 是 and any other value into 否. The Chinese aliases
            // become the export column headers.
            sb.Append(" SELECT t2.Supply_Nm AS 投标单位, T_4_BidTender_Discount.BidTender_Discount AS 加权优惠率, IIf([t1.If_Small_Unit] = '1','是','否') AS 是否中小微企业, t1.After_Cal_Quoted_Price AS 折扣后优惠率, t1.Cal_Price_Score AS 价格得分, t4.totalScore as 专家打分, t3.Rating_Sum AS 总得分 ");
            // All joins are inner, so a supplier missing from the discount, sign-up, price-score,
            // result or expert-score tables is left out of the export.
            sb.Append(" FROM (T_4_BidTender_Discount INNER JOIN((T_4_Price_Score_Info AS t1 INNER JOIN T_4_BidTender_Sign AS t2 ON(t1.Supply_Id = t2.Supply_Id) AND ");
            // Subquery t4 sums each supplier's expert Assess_Score per project and package,
            // skipping rows whose Quota_Kind is '01', and shows it as 专家打分.
            sb.Append(@" (t1.PackGroup_Id = t2.Proj_Items_Id) AND(t1.Proj_Id = t2.Proj_Id)) INNER JOIN T_4_Result_Total AS t3 ON (t1.Supply_Id = t3.Rating_Supply) AND (t1.PackGroup_Id = t3.PackGroup_No) AND(t1.Proj_Id = t3.Proj_Id)) ON (T_4_BidTender_Discount.Sign_Id = t2.Sign_Id) AND (T_4_BidTender_Discount.Sign_Id = t2.Sign_Id) AND(T_4_BidTender_Discount.Proj_Id = t2.Proj_Id) AND (T_4_BidTender_Discount.Proj_Items_Id = t2.Proj_Items_Id)) INNER JOIN (SELECT t.Assessment_Supply as supplyId, t.Proj_Id, t.PackGroup_Id, sum(t.Assess_Score) as totalScore
    FROM T_4_Expert_Score t
    WHERE t.Quota_Kind <> '01'
   GROUP BY t.Assessment_Supply, t.Proj_Id, t.PackGroup_Id) as t4 ON (t1.Supply_Id = t4.supplyID) AND (t1.Proj_Id = t4.Proj_Id) AND (t1.PackGroup_Id = t4.PackGroup_Id) ");
            sb.AppendFormat(" WHERE t1.Proj_Id='{0}' AND t1.PackGroup_Id='{1}' ", EscapeSql(projId), EscapeSql(packId));
            sb.Append(" ORDER BY t3.Rating_Sum DESC ");

            DataSet ds = DataAccess.ExecuteDataset(sb.ToString());
            // Like GetDataSet, returns null when the query yields no rows.
            if (ds!=null&&ds.Tables.Count>0&&ds.Tables[0].Rows.Count>0) return ds;
            return null;
        }
        
        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal. For example,
        /// a'b becomes a''b. A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
