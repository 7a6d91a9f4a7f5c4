/*
 * Thin business wrapper that creates a new DAL_T_3_Expert_Score_Total for each call, either
 * inserting one score-total model or deleting the rows for a project and package.
 */
namespace ZENROVIA.BLL
{
    public class BLL_T_3_Expert_Score_Total
    {
        /// <summary>
        /// 插入一条数据。
        /// </summary>
        public bool Insert(ZENROVIA.Model.T_3_Expert_Score_Total model)
        {
            return new ZENROVIA.DAL.DAL_T_3_Expert_Score_Total().Insert(model);
        }

        /// <summary>
        /// 删除所有行。
        /// </summary>
        public void Delete(string projectId, string packageId)
        {
            new ZENROVIA.DAL.DAL_T_3_Expert_Score_Total().Delete(projectId, packageId);
        }
    }
}
