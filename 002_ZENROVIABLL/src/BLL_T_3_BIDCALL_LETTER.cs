/*
 * Returns the DataSet that DAL_T_3_BIDCALL_LETTER produces for a project id. A new DAL object is
 * built on each call, and nothing is added here.
 */
using System.Data;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_BIDCALL_LETTER : IBLL_T_3_BIDCALL_LETTER
    {
        /// <summary>
        /// 获取投标预通知
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public DataSet GetByProjId(string projectId)
        {
            return new DAL_T_3_BIDCALL_LETTER().GetByProjId(projectId);
        }
    }
}
