/*
 * Stores and reads summarized review results per project and package through DAL_T_4_Result_Total.
 * GetDataForExport also uses BLL_T_4_ExpertCompare_Result to count the experts. It turns each
 * row's summed expert score into an average and adds a rank column.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using ZENROVIA.CommClass;

namespace ZENROVIA.BLL
{
    public class BLL_T_4_Result_Total : IBLL_T_4_Result_Total
    {
        /// <summary>
        /// 汇总评审结果，入库/修改
        /// </summary>        
        public bool GatherData(DataTable dt, string projId, string packId)
        {
            return new DAL_T_4_Result_Total().GatherData(dt, projId, packId);
        }

        /// <summary>
        /// 获取评审结果
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public List<T_4_Result_Total> GetData(string pid, string packid)
        {
            return new DAL_T_4_Result_Total().GetData(pid, packid);
        }

        /// <summary>
        /// 获取评审结果
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string pid, string packid)
        { 
            return new DAL_T_4_Result_Total().GetDataSet(pid, packid);  
        }

        /// <summary>
        /// 获取投标供应商推荐意见
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packId"></param>
        /// <returns></returns>
        public DataSet GetRecommendedData(string projId, string packId)
        {
            return new DAL_T_4_Result_Total().GetRecommendedData(projId, packId);
        }

        public double GetTotalScore(string projId, string packId, string supplyId)
        {
            return new DAL_T_4_Result_Total().GetTotalScore(projId, packId, supplyId);
        }

        /// <summary>
        /// 查询评审结果数据导出
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packId"></param>
        /// <returns></returns>
        public DataSet GetDataForExport(string projId, string packId)
        {
            // Stays 0 when the expert list is null or empty.
            int expertNum = 0;

            List<T_4_ExpertCompare_Result> list = new BLL_T_4_ExpertCompare_Result().GetListForExport(projId, packId);
            if (list != null && list.Count > 0)
            {
                expertNum = list.Count;
            }
            // Only null is checked, so the DataSet must contain a first table with a 专家打分 column.
            DataSet ds = new DAL_T_4_Result_Total().GetDataForExport(projId, packId);
            if (ds != null)
            {
                ds.Tables[0].Columns.Add("排名", Type.GetType("System.String"));
                ds.Tables[0].Columns["排名"].SetOrdinal(0);
                for(int i=0;i<ds.Tables[0].Rows.Count;i++)
                {
                    // Divides the summed score by the expert count and rounds to two places, with
                    // halves away from zero: 170 over 3 experts is 56.666... and becomes 56.67.
                    // With no experts the divisor is 0, so the double division gives Infinity, or
                    // NaN when the sum is 0.
                    ds.Tables[0].Rows[i]["专家打分"] = Math.Round((double.Parse(ds.Tables[0].Rows[i]["专家打分"].ToString()) / expertNum), 2, MidpointRounding.AwayFromZero);
                    // The rank is the row position plus one, so it follows the order in which the
                    // DAL returned the rows.
                    ds.Tables[0].Rows[i]["排名"] = i+1;
                }

                return ds;
            }

            return null;
        }
    }
}
