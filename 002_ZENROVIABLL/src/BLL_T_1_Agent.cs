/*
 * Looks up an agency name for a project by creating a new DAL_T_1_Agent on each call and returning
 * its result unchanged.
 */
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    public class BLL_T_1_Agent : IBLL_T_1_Agent
    {
        #region  获取代理机构名称

        public string GetAgentNameByProjectID(string proj_ID)
        {
            return new DAL_T_1_Agent().GetAgentNameByProjectID(proj_ID);
        }

        #endregion
    }
}
