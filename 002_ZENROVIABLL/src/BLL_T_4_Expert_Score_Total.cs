/*
 * Saves the experts' agreed review results, a list of score totals, through a new
 * DAL_T_4_Expert_Score_Total and returns its int result.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 专家独立打分汇总表BLL层
    /// </summary>
    public class BLL_T_4_Expert_Score_Total : IBLL_T_4_Expert_Score_Total
    {
        #region IBLL_T_4_Expert_Score_Total 成员
        /// <summary>
        /// 专家同一的评审结果入T_4_Expert_Score_Total表
        /// </summary>
        /// <param name="objExpertScoreTotalList"></param>
        /// <returns></returns>
        public int AddExpertScoreTotalResult(List<T_4_Expert_Score_Total> objExpertScoreTotalList)
        {
            try
            {
                return new DAL_T_4_Expert_Score_Total().AddExpertScoreTotalResult(objExpertScoreTotalList);
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, but its stack trace now starts at
                // this line rather than inside the DAL.
                throw ex;
            }
        }

        #endregion
    }
}
