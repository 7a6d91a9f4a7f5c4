/*
 * Stores and reads experts' self-evaluations of the confirmation report, keyed by project, package
 * group and person. Each call goes through a new DAL_T_3_Confirm_BidEva_Rpt.
 */
using System.Data;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_Confirm_BidEva_Rpt : IBLL_T_3_ConfirmReport
    {
        /// <summary>
        /// 专家确认报告自评保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Insert(ZENROVIA.Model.T_3_Confirm_BidEva_Rpt model)
        {
            return new DAL_T_3_Confirm_BidEva_Rpt().Insert(model);
        }

        /// <summary>
        /// 专家确认报告自评修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertOrUpdate(ZENROVIA.Model.T_3_Confirm_BidEva_Rpt model)
        {
            // Unlike Insert, this leaves the choice between adding and changing a record to the
            // DAL's InsertOrUpdate. Use it when a record with the same keys may already exist.
            return new DAL_T_3_Confirm_BidEva_Rpt().InsertOrUpdate(model);
        }

        /// <summary>
        /// 专家确认报告自评Model获取
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="packgroupId"></param>
        /// <param name="personId"></param>
        /// <returns></returns>
        public ZENROVIA.Model.T_3_Confirm_BidEva_Rpt GetModel(string projectId, string packgroupId, string personId)
        {
            return new DAL_T_3_Confirm_BidEva_Rpt().GetModel(projectId, packgroupId, personId);
        }

        /// <summary>
        /// 获取专家确认报告自评表与人员专家表的联查数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetData(string strWhere)
        {
            // strWhere is forwarded untouched, so the caller must build and quote the condition
            // itself.
            return new DAL_T_3_Confirm_BidEva_Rpt().GetData(strWhere);
        }
    }
}
