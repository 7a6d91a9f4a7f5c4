/*
 * Business wrapper for expert sign-in data. Most methods forward ids or a sign-in model to static
 * DAL_T_3_Expert_Sign members and return the DataSet, flag or count as is, with catch blocks that
 * only rethrow. GetExpertInfo instead loads experts through the compare-result DAL and converts
 * its first table into models with BLL_T_3_ExpertCompare_Result.DataTableList.
 */
using System.Collections.Generic;
using System.Data;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// BLL_T_3_Expert_Sign 专家签到信息维护业务逻辑
    /// </summary>    
    public class BLL_T_3_Expert_Sign : IBLL.IBLL_T_3_Expert_Sign
    {
        /// <summary>
        /// 从T_3_Expert_sign表取得符合条件的数据
        /// </summary>
        /// <param name="pExpertId">专家Id</param>
        /// <param name="pProjId">项目Id</param>
        /// <param name="pPackGroupId">包Id</param>
        /// <returns>专家签到信息数据集</returns>
        public DataSet GetExpertSignInfoByID(string pExpertId, string pProjId, string pPackGroupId)
        {
            try
            {
                DataSet vDataSource = null;
                vDataSource = DAL.DAL_T_3_Expert_Sign.GetExpertSignInfoByID(pExpertId, pProjId, pPackGroupId);
                return vDataSource;
            }
            catch { throw; }
        }

        /// <summary>
        /// 添加签到基本信息
        /// </summary>
        /// <param name="pModel">专家签到信息Model</param>
        /// <returns>成功或失败FALSE</returns>
        public bool InsertTableData(ZENROVIA.Model.T_3_Expert_Sign pModel)
        {
            try
            {
                bool vFlag = false;

                vFlag = DAL.DAL_T_3_Expert_Sign.InsertTableData(pModel);
                return vFlag;
            }
            catch { throw; }
        }

        /// <summary>
        /// 更新专家到场状态
        /// </summary>
        /// <param name="pModel">专家签到信息Model</param>
        /// <returns>成功或失败FALSE</returns>
        public bool UpdateArriveStatus(ZENROVIA.Model.T_3_Expert_Sign pModel)
        {
            try
            {
                bool vFlag = false;

                vFlag = DAL.DAL_T_3_Expert_Sign.UpdateArriveStatus(pModel);
                return vFlag;
            }
            catch { throw; }
        }

        /// <summary>
        /// 更新专家到场状态
        /// </summary>
        /// <returns>成功或失败FALSE</returns>
        public static bool UpdateArriveStatus(string pUUID, string pExpertID, string pProjID, string pPackGroupID, int pArriveStatus)
        {
            try
            {
                bool vFlag = false;

                // Static overload: the ids and status are forwarded one by one, so no model or
                // instance is needed, and pArriveStatus is passed on without a check.
                vFlag = DAL.DAL_T_3_Expert_Sign.UpdateArriveStatus(pUUID, pExpertID, pProjID, pPackGroupID, pArriveStatus);
                return vFlag;
            }
            catch { throw; }
        }

        public List<Model.T_3_ExpertCompare_Result> GetExpertInfo(string projectId, string packGroupId)
        {
            // The DAL takes the pack-group id first and the project id second, the reverse of this
            // method's parameter order.
            DataSet dst =
                 new DAL.DAL_T_3_ExpertCompare_Result().GetExpertInfoByPackGroupID(packGroupId, projectId);
            // Only the first table is converted, so the DAL must return at least one table.
            return new BLL_T_3_ExpertCompare_Result().DataTableList(dst.Tables[0]);
        }

        public int GetExperStatusCount(string projectId, string packGroupId,string qutoKing)
        {
            return new DAL.DAL_T_3_Expert_Sign().GetExperStatusCount(projectId, packGroupId,qutoKing);
        }

        public int UpdateExperStatus(string projectId, string packGroupId, int statusIndex)
        {
            // Returns the DAL's int result unchanged; statusIndex gets no range check here.
            return new DAL.DAL_T_3_Expert_Sign().UpdateExperStatus(projectId, packGroupId, statusIndex);
        }
    }
}
