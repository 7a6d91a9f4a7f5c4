/*
 * Static lookup that returns the DataSet from DAL_T_3_Pack_ExpertApply.GetPackExpertApply for a
 * project and pack group, unchanged.
 */
using System.Data;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// BLL_T_3_Pack_ExpertApply 遴选需求以及抽取维护业务逻辑
    /// </summary> 

   public class BLL_T_3_Pack_ExpertApply
    {
        public static DataSet GetExpertID(string ProjId, string PackGroupId)
        {
            DataSet dt = null;
            dt = ZENROVIA.DAL.DAL_T_3_Pack_ExpertApply.GetPackExpertApply(ProjId, PackGroupId);
            return dt;
        }
    }
}
