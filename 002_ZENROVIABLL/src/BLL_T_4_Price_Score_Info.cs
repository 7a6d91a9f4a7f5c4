/*
 * Saves and reads price scores per project, package and supplier through a new
 * DAL_T_4_price_score_info on each call. Only GetScoreForExport adds logic of its own.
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
    public class BLL_T_4_Price_Score_Info : IBLL_T_4_price_score_info
    {
        #region IBLL_T_4_price_score_info 成员

        public bool AddorUpdate(ZENROVIA.Model.T_4_Price_Score_Info model)
        {
            return new DAL_T_4_price_score_info().AddorUpdate(model);
        }
        public bool AddorUpdateList(List<Model.T_4_Price_Score_Info> list)
        {
            return new DAL_T_4_price_score_info().AddorUpdateList(list);
        }

        public DataSet GetData(string strWhere)
        {
            return new DAL_T_4_price_score_info().GetData(strWhere);
        }

        public ZENROVIA.Model.T_4_Price_Score_Info GetModel(string projId, string packId, string supplyId)
        {
            return new DAL_T_4_price_score_info().GetModel(projId, packId, supplyId);
        }

        public double GetScore(string projId, string packId, string supplyId)
        {
            return new DAL_T_4_price_score_info().GetScore(projId, packId, supplyId);
        }

        /// <summary>
        /// 查询报价得分数据导出
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packId"></param>
        /// <returns></returns>
        public DataSet GetScoreForExport(string projId, string packId)
        {
            DataSet ds = new DAL_T_4_price_score_info().GetScoreForExport(projId, packId);
            if (ds != null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
            {
                // A 序号 string column is added and moved to the first position so that it appears
                // leftmost in exports.
                ds.Tables[0].Columns.Add("序号", Type.GetType("System.String"));
                ds.Tables[0].Columns["序号"].SetOrdinal(0);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Numbers are 1-based in row order: rows 0, 1 and 2 get 1, 2 and 3, stored as
                    // text in the string column.
                    ds.Tables[0].Rows[i]["序号"] = i + 1;
                }
                return ds;
            }

            // Null covers a missing DataSet, a DataSet with no tables and an empty first table
            // alike.
            return null; 
        }

        #endregion
    }
}
