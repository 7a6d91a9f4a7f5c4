/*
 * Checks whether bid files for a project package have been handed out, and records a handout. Each
 * call uses a new DAL_T_4_Distribution.
 */
using System.Data;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    public class BLL_T_4_Distribution : IBLL_T_4_Distribution
    {
        /// <summary>
        /// 投标文件是否已派发
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="packageID"></param>
        /// <returns></returns>
        public bool IsFileHasHandout(string projectId,string packageID)
        {
            DataSet ds = new DAL_T_4_Distribution().IsFileHasHandout(projectId,packageID);

            // Handed out means the first table has at least one row; having no tables or no rows
            // both give false.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 派发记录存入数据库
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="packageID"></param>
        /// <returns></returns>
        public bool Insert(string projectId, string packageID)
        {
            return new DAL_T_4_Distribution().Insert(projectId,packageID);
            
        }
    }
}
