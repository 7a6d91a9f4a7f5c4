/*
 * Business layer for expert sign-in records. Sign-in lookup, insertion and arrival-status updates
 * call static methods on DAL_T_4_Expert_Sign and rethrow any exception unchanged. The remaining
 * methods create a DAL instance per call and return its result directly. GetExpertInfo reads
 * expert-selection rows and reuses BLL_T_4_ExpertCompare_Result.DataTableList to map them, so it
 * returns null when no rows come back.
 */
using System.Collections.Generic;
using ZENROVIA.IBLL;
using ZENROVIA.DAL;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 业务逻辑层：专家签到档案
    /// </summary>
    public class BLL_T_4_Expert_Sign : IBLL_T_4_Expert_Sign
    {
        #region IBLL_T_4_Expert_Sign 成员实现
        /// <summary>
        /// 根据专家ID获取签到信息
        /// </summary>
        /// <param name="pExpertId">专家标识</param>
        /// <returns></returns>
        public DataSet GetExpertSignInfoByID(string pExpertId, string pProjId, string pPackGroupId)
        {
            try
            {
                DataSet ds = null;
                // Calls the DAL statically; the try/catch adds no handling, as a bare throw keeps
                // the original exception and stack.
                ds = DAL_T_4_Expert_Sign.GetExpertSignInfoByID(pExpertId, pProjId, pPackGroupId);
                return ds;
            }
            catch
            {
                throw;
            }
        }

        public bool InsertTableData(T_4_Expert_Sign pModel)
        {
            try
            {
                bool ret = false;
                // The boolean comes straight from the DAL; this layer does not check the model
                // before inserting it.
                ret = DAL_T_4_Expert_Sign.InsertTableData(pModel);
                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 修改专家到达标识
        /// </summary>
        public bool UpdateArriveStatus(T_4_Expert_Sign pModel)
        {
            try
            {
                bool ret = false;
                ret = DAL_T_4_Expert_Sign.UpdateArriveStatus(pModel);
                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 修改专家到达标识
        /// </summary>
        public static bool UpdateArriveStatus(string pUUID, string pExpertID, string pProjID, string pPackGroupID, int pArriveStatus)
        {
            try
            {
                bool ret = false;
                // This static overload needs no BLL instance or model object. It passes the record
                // key, the three identifiers and the new status value straight to the DAL.
                ret = DAL_T_4_Expert_Sign.UpdateArriveStatus(pUUID, pExpertID, pProjID, pPackGroupID, pArriveStatus);
                return ret;
            }
            catch
            {
                throw;
            }
        }
        #endregion


        public List<T_4_ExpertCompare_Result> GetExpertInfo(string projectId, string packGroupId)
        {
            // The DAL expects the pack group before the project, the reverse of this method's own
            // parameter order.
            DataSet ds = new DAL_T_4_ExpertCompare_Result().GetExpertInfoByPackGroupID(packGroupId, projectId);
            // Tables[0] is read without a null check; DataTableList gives null for an empty table.
            return new BLL_T_4_ExpertCompare_Result().DataTableList(ds.Tables[0]);
        }

        public int GetExperStatusCount(string projectId, string packGroupId, string qutoKing)
        {
            // The count and its meaning for qutoKing come from the DAL unchanged.
            return new DAL_T_4_Expert_Sign().GetExperStatusCount(projectId, packGroupId, qutoKing);
        }

        public int UpdateExperStatus(string projectId, string packGroupId, int statusIndex)
        {
            return new DAL_T_4_Expert_Sign().UpdateExperStatus(projectId, packGroupId, statusIndex);
        }
        //下载前修改评审状态
        public DataSet DownLoadBefore(string _proj_id, string _packgroup_id,string _expert_id)
        {
            // Returns the DAL's DataSet as-is; callers receive whatever the pre-download status
            // step produces.
            return new DAL_T_4_Expert_Sign().DownLoadBefore(_proj_id, _packgroup_id,_expert_id);
        }

        public bool InsertIntoRatingPurFile(T_4_RatingPurFile model)
        {
            return new DAL_T_4_Expert_Sign().InsertIntoRatingPurFile(model);
        }

        public int GetExperCount(string projectId, string packGroupId)
        {
            // Returns the DAL's count for the project and pack group without adjustment.
            return new DAL_T_4_Expert_Sign().GetExperCount(projectId, packGroupId);
        }
    }
}
