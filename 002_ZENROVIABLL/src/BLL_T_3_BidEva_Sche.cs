using ZENROVIA.Model;
using ZENROVIA.DAL;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// BLL_T_3_BidEva_Sche
    /// </summary>
    public class BLL_T_3_BidEva_Sche
    {
        /// <summary>
        /// A shared instance, but SelectBidEvaByProjIdAndpacgroupId still creates its own data
        /// object.
        /// </summary>
        public static BLL_T_3_BidEva_Sche instance = new BLL_T_3_BidEva_Sche();


        /// <summary>
        /// 插入评标数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertTable(T_3_BidEva_Sche model)
        {
            return DAL_T_3_BidEva_Sche.instance.InsertTable(model);
        }

        /// <summary>
        /// 根据项目编号和模板编号查找评标方案实体类
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public T_3_BidEva_Sche SelectBidEvaByID(string projId, string templateId)
        { return DAL_T_3_BidEva_Sche.instance.SelectBidEvaByID(projId, templateId); }


        /// <summary>
        /// 通过项目ID与包组ID获取评标方案实体类
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="pacgroupId"></param>
        /// <returns></returns>
        public T_3_BidEva_Sche SelectBidEvaByProjIdAndpacgroupId(string projId, string pacgroupId)
        {
            return new DAL_T_3_BidEva_Sche().SelectBidEvaByProjIdAndpacgroupId(projId, pacgroupId);
        }
    }
}
