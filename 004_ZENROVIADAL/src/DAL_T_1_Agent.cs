/*
 * Looks up the name of the agency that created a project's implementation scheme, using one joined
 * query and returning the result as text.
 */
using System;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 代理机构数据类：T_1_Agent
    /// </summary>
    public class DAL_T_1_Agent : DalBase
    {
        /// <summary>
        /// 获取项目的代理机构名称（项目-实施方案的创建机构-代理机构）
        /// </summary>
        public string GetAgentNameByProjectID(string proj_ID)
        {
            // The project row leads to its scheme through Sche_Id, and the scheme's creating
            // organization Est_Org_Id is matched to the agency's ORG_ID.
            string strSql = "select c.AGENT_NM from (T_4_Proj_Info a inner join T_4_Impl_Sche b on a.Sche_Id = b.Sche_Id) inner join T_1_Agent c on b.Est_Org_Id = c.ORG_ID where a.Proj_Id = @Proj_Id";
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add("@Proj_Id", proj_ID);
            // Convert.ToString turns a null or DBNull scalar into an empty string, so a project
            // with no matching agency yields "".
            return Convert.ToString(DataAccess.ExecuteScalar(strSql, parms));
        }
    }
}
