/*
 * Reads the expert-selection requirements of a project's pack group from T_3_Pack_ExpertApply,
 * pairing Proj_Id and PackGroup_Id with the two arguments in order.
 */
using System.Data;
using ZENROVIA.CommClass;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 遴选需求数据类：T_3_Pack_ExpertApply
    /// </summary>
    public class DAL_T_3_Pack_ExpertApply : DalBase
    {
        public static DataSet GetPackExpertApply(string ProjId, string PackGroupId)
        {
            return DalModel.SelectWhere(new DAL_T_3_Pack_ExpertApply(), "T_3_Pack_ExpertApply", "Proj_Id,PackGroup_Id", ProjId, PackGroupId);
        }
    }
}
