/*
 * Inserts, updates and reads the shared part of a project's implementation plan for one package
 * group. Each call is delegated to a new DAL_T_3_Impl_Sche_Packgroup. Callers choose InsertTable
 * or the update method themselves; there is no combined save here.
 */
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 实施方案包件共用部分业务
    /// </summary>
    public  class BLL_T_3_Impl_Sche_Packgroup
    {
        /// <summary>
        /// 插入实施方案共通部分
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertTable(ZENROVIA.Model.T_3_Impl_Sche_Packgroup model)
        {
            return new DAL_T_3_Impl_Sche_Packgroup().InsertTable(model);
        }
        /// <summary>
        /// 更新实施方案共通部分表
        /// </summary>
        /// <param name="model"></param>
        public void UpdateT_3_Impl_Sche_Packgroup(ZENROVIA.Model.T_3_Impl_Sche_Packgroup model)
        {
            // Any result of the DAL update is not passed on, because this method returns void.
            new DAL_T_3_Impl_Sche_Packgroup().UpdateT_3_Impl_Sche_Packgroup(model);
        }
        /// <summary>
        /// 通过包件编号和项目编号获得实施方案共通部分
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="packGroupID"></param>
        /// <returns></returns>
        public ZENROVIA.Model.T_3_Impl_Sche_Packgroup GetImplSchePackageByID(string projectID,string packGroupID)
        {
            // The lookup needs both the project id and the package group id.
            return new DAL_T_3_Impl_Sche_Packgroup().GetImplSchePackageByID(projectID, packGroupID);
        }
    }
}
