/*
 * Saves and reads bid confirmation advice for a project and package group, checks whether a
 * recommendation exists, and updates its state. Each method builds a new DAL_T_3_Bidconfirm_Advise
 * and returns its result. The try/catch blocks rethrow with a bare throw, so any DAL exception
 * reaches the caller with its original stack trace and is not handled here. Nothing is shared
 * between calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using ZENROVIA.CommClass;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_Bidconfirm_Advise : IBLL_T_3_Bidconfirm_Advise
    {        
        /// <summary>
        /// 保存定标建议信息
        /// </summary>
        /// <param name="listAdvise">定标建议集合</param>
        /// <returns>ture：保存成功；false：保存失败</returns>
        public bool InsertBidconfirmAdviseData(List<T_3_BidConfirm_Advise> listAdvise,string projId,string packgroupId)
        {
            try
            {
                // The initial false is always overwritten by the DAL's result. If the DAL throws,
                // the method leaves through the rethrow instead, so this value is never returned
                // on its own.
                bool returnBoolean = false;
                returnBoolean = new DAL_T_3_Bidconfirm_Advise().InsertBidconfirmAdviseData(listAdvise, projId, packgroupId);
                return returnBoolean;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 是否已存在推荐信息
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packgroupId">包件编号</param>
        /// <returns>true：存在；false：不存在</returns>
        public bool IsRecommended(string projId, string packgroupId)
        {
            try
            {
                bool returnData = false;
                returnData = new DAL_T_3_Bidconfirm_Advise().IsRecommended(projId, packgroupId);
                return returnData;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取推荐供应商信息
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packgroupId">包件编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetRecommendedInfo(string projId, string packgroupId)
        {
            try
            {
                // The DataSet comes straight from the DAL with no null or empty check, so callers
                // must handle both cases.
                DataSet returnData = new DAL_T_3_Bidconfirm_Advise().GetRecommendedInfo(projId, packgroupId);
                return returnData;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 更新投标信息确认表状态
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packgroupId">包件编号</param>
        /// <param name="state">状态</param>
        /// <returns>true:成功；false：失败</returns>
        public bool UpdateBidconfirmAdviseState(string projId, string packgroupId, string state)
        {
            try
            {
                bool returnBoolean = false;
                // The state string is passed through as given; which values are allowed is decided
                // below this layer.
                returnBoolean = new DAL_T_3_Bidconfirm_Advise().UpdateBidconfirmAdviseState(projId, packgroupId, state);
                return returnBoolean;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
