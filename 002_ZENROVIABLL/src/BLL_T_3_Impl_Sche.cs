/*
 * Reads and writes a project's implementation plan header. SaveImplSche combines the existence
 * check with Add or Update, so callers do not have to choose between them.
 */
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 实施方案主表业务
    /// </summary>
    public class BLL_T_3_Impl_Sche : IBLL_T_3_Impl_Sche
    {
        /// <summary>
        /// 获取实施方案主表实体类
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public ZENROVIA.Model.T_3_Impl_Sche GetImplScheByProjectID(string projectID)
        {
            return new DAL_T_3_Impl_Sche().GetImplScheByProjectID(projectID);
        }
        public bool Add(ZENROVIA.Model.T_3_Impl_Sche model)
        {
            return new DAL_T_3_Impl_Sche().Add(model);
        }

        public bool Update(ZENROVIA.Model.T_3_Impl_Sche model)
        {
            return new DAL_T_3_Impl_Sche().Update(model);
        }
        public bool IsExists(string projID)
        {
            return new DAL_T_3_Impl_Sche().IsExists(projID);
        }
        public void SaveImplSche(ZENROVIA.Model.T_3_Impl_Sche model)
        {
            // Existence is keyed on model.Proj_id. The check and the following write are separate
            // DAL calls, each on its own DAL object.
            bool bExists = new DAL_T_3_Impl_Sche().IsExists(model.Proj_id);
            if (bExists)
            {
                // The bool results of Update and Add are discarded, so SaveImplSche reports
                // failure only through exceptions.
                this.Update(model);
            }
            else
            {
                this.Add(model);
            }
        }
    }
}
