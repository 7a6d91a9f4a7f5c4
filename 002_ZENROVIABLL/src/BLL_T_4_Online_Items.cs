/*
 * A thin business layer for online quotation item rows. Each call creates a new
 * DAL_T_4_Online_Items and forwards to it, to read a filtered DataSet, update one model, or load
 * models for a project's package groups.
 */
using System.Collections.Generic;
using System.Data;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 在线询价报价项表
    /// </summary>
    public class BLL_T_4_Online_Items
    {
        /// <summary>
        /// 更具查询条件获得在报价项表信息
        /// </summary>
        /// <returns>在线报价项数据集</returns>
        public DataSet GetOnlineItemsData(string projId, string supId, string packId, string discountId)
        {
            return new ZENROVIA.DAL.DAL_T_4_Online_Items().GetOnlineItemsData(projId, supId, packId, discountId);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="model">更新的实体</param>
        public void UpdateOnlineItems(ZENROVIA.Model.T_4_Online_Items model)
        {
            new ZENROVIA.DAL.DAL_T_4_Online_Items().UpdateOnlineItems(model);
        }

        public IList<Model.T_4_Online_Items> GetModel(string proj_Id, IList<string> packgroupID)
        {
            // Returns typed models for all the given package groups of one project.
            return new ZENROVIA.DAL.DAL_T_4_Online_Items().GetModel(proj_Id, packgroupID);
        }
    }
}
