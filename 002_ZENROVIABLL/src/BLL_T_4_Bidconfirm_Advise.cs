/*
 * Business layer for the evaluation committee's recommendations of winning candidates. Every
 * method constructs a new DAL_T_4_Bidconfirm_Advise and forwards to it. The try/catch blocks
 * rethrow unchanged, except in GetAdviseDataForDs, which returns null on any exception. The two
 * read methods add computed display columns to the first table before they hand the DataSet back.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.IBLL;
using System.Data;
using ZENROVIA.DAL;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 业务逻辑层:推荐中标候选人建议
    /// </summary>
    public class BLL_T_4_Bidconfirm_Advise : IBLL_T_4_Bidconfirm_Advise
    {
        /// <summary>
        /// 插入评标委员推荐中标人信息
        /// </summary>
        /// <param name="listAdvise"></param>
        /// <param name="projId"></param>
        /// <param name="packgroupId"></param>
        /// <returns></returns>
        public bool InsertBidconfirmAdviseData(List<T_4_BidConfirm_Advise> listAdvise, string projId, string packgroupId)
        {
            // A bare throw rethrows the original exception with its stack, so this wrapper passes
            // DAL results and errors straight through.
            try
            {
                bool flag = false;
                flag = new DAL_T_4_Bidconfirm_Advise().InsertBidconfirmAdviseData(listAdvise, projId, packgroupId);
                return flag;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 判断是否有委员推荐过
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packgroupId"></param>
        /// <returns></returns>
        public bool IsRecommended(string projId, string packgroupId)
        {
            try
            {
                bool flag = false;
                flag = new DAL_T_4_Bidconfirm_Advise().IsRecommended(projId, packgroupId);
                return flag;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 推荐中标候选人排名
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packgroupId"></param>
        /// <returns></returns>
        public DataSet GetAdvisedInfo(string projId, string packgroupId)
        {
            try
            {
                DataSet ds = new DAL_T_4_Bidconfirm_Advise().GetAdvisedInfo(projId, packgroupId);
                // PriceRange is added only when the first table has rows. Otherwise the DataSet is
                // returned as the DAL produced it, possibly null or empty, and callers cannot rely
                // on the column existing.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    dt.Columns.Add("PriceRange", typeof(string));
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Example: Price_Lower 90 and Price_Upper 95 give "90-95". A DBNull bound
                        // turns into an empty string, so a missing lower bound gives "-95".
                        dr["PriceRange"] = dr["Price_Lower"].ToString() + "-" + dr["Price_Upper"].ToString();
                    }
                }
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 更新推荐中标候选人状态，是否改变过
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packgroupId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool UpdateBidconfirmAdviseState(string projId, string packgroupId, string state)
        {
            try
            {
                bool flag = false;
                flag = new DAL_T_4_Bidconfirm_Advise().UpdateBidconfirmAdviseState(projId, packgroupId, state);
                return flag;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public DataSet GetAdviseDataForDs(string projId, string packId)
        {
            try
            {
                DAL_T_4_Bidconfirm_Advise dalBidcfrmAdv = new DAL_T_4_Bidconfirm_Advise();
                DataSet ds = dalBidcfrmAdv.GetDataForDs(projId, packId);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Both columns are typed as string, so the numbers assigned below are stored
                    // in their text form.
                    ds.Tables[0].Columns.Add("rank", System.Type.GetType("System.String"));
                    ds.Tables[0].Columns.Add("expretScore", System.Type.GetType("System.String"));
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Rank is simply row position plus one, so it depends entirely on the
                        // order in which the DAL returns rows. The first row gets "1".
                        ds.Tables[0].Rows[i]["rank"] = i + 1;
                        // Example: Rating_Sum 85.5 and Cal_Price_Score 30 give "55.5".
                        // double.Parse uses the current culture, and an empty or DBNull value
                        // throws FormatException, which the catch below turns into a null result.
                        ds.Tables[0].Rows[i]["expretScore"] = double.Parse(ds.Tables[0].Rows[i]["Rating_Sum"].ToString()) - double.Parse(ds.Tables[0].Rows[i]["Cal_Price_Score"].ToString());
                    }
                }
                return ds;
            }
            catch (Exception)
            {

                // Any failure, whether from the DAL or from the parsing above, yields null. The
                // caller sees the same value as when the DAL returns no DataSet.
                return null;
            }
        }
    }
}
