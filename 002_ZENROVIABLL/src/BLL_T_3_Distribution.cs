/*
 * Checks and records file distribution for a project's package group through DAL_T_3_Distribution,
 * creating a new DAL object on each call.
 */
using System.Data;
using ZENROVIA.DAL;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 分发操作
    /// </summary>
    public class BLL_T_3_Distribution : IBLL.IBLL_T_3_Distribution
    {
        /// <summary>
        /// 判断文件有无分发
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <param name="packageID">包组ID</param>
        /// <returns></returns>
        public bool IsFileHasHandout(string projectId, string packageID)
        {
            DataSet ds=new DAL_T_3_Distribution().IsFileHasHandout(projectId,packageID);
            // Any row in the first returned table counts as distributed; a DataSet with no tables,
            // or with an empty first table, gives false.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 插入DistributionItem分发表
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <param name="packageID">包组ID</param>
        /// <returns></returns>
        public bool Insert(string projectId, string packageID)
        {
            return new DAL_T_3_Distribution().Insert(projectId, packageID);
        }
    }
}
