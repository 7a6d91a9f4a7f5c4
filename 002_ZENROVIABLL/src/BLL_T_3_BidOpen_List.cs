/*
 * Business layer for bid-opening records, built on DAL_T_3_BidOpen_List and implementing
 * IBLL_T_3_BidOpen_List. Each method creates a fresh DAL object per call, so no state is shared
 * between calls or across methods. Most methods forward their arguments and return the DAL result.
 * UpdateT3_BidOpen also calls BLL_T_3_Supply_Sign to update a supplier's sign record after the
 * bid-open record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.DAL;
using ZENROVIA.IBLL;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// BLL_T_3_BidOpen_List
    /// </summary>
    public class BLL_T_3_BidOpen_List : IBLL.IBLL_T_3_BidOpen_List
    {
        /// <summary>
        /// 查询开标的信息
        /// </summary>
        /// <returns>开标信息</returns>
        public DataSet GetT3_BidOpenListInfo(string ProjectID,string PackGroupID,string BidOpenListId)
        {
            try
            {
                DataSet ds = new DAL_T_3_BidOpen_List().GetT3_BidOpenList(ProjectID, PackGroupID, BidOpenListId);
                return ds;
            }
            catch (Exception)
            {
               
                throw;
            }

        }
        /// <summary>
        /// 获取没有成交的供应商
        /// </summary>
        /// <param name="ProjectID">项目ID</param>
        /// <param name="PackGroupID">包组ID</param>
        /// <returns></returns>
        public string GetSupplyNames(string ProjectID, string PackGroupID)
        {
            // Returns whatever string the DAL builds for the project and package group; no
            // formatting is added here.
            return new DAL_T_3_BidOpen_List().GetSupplyNames(ProjectID, PackGroupID);
        }

        /// <summary>
        /// 查询供应商的信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetSupplyListInfo(string ProjectID, string PackGroupID)
        {
            try
            {
                DataSet ds = new DAL_T_3_BidOpen_List().GetSupplyListInfo(ProjectID, PackGroupID);
                return ds;
            }
            catch(Exception)
            {
           
                throw;

            }
        }

        /// <summary>
        /// 添加开标记录表
        /// </summary>
        /// <param name="model">参数信息</param>
        public void InsertT3_BidOpenList(T_3_BidOpen_List model)
        {
          new DAL_T_3_BidOpen_List().InsertT3_BidOpenList(model);

        }
        /// <summary>
        /// 更新开标记录表
        /// </summary>
        /// <param name="model">参数信息</param>
        public void UpdateT3_BidOpenList(T_3_BidOpen_List model)
        {          
            new DAL_T_3_BidOpen_List().UpdateT3_BidOpenList(model);  
        }
        /// <summary>
        /// 更新签到时间和开标时间
        /// </summary>
        /// <param name="model">开标记录信息</param>
        /// <param name="time">开标时间</param>
        /// <param name="remarks">供应商的备注</param>
        /// <returns></returns>
        public bool UpdateT3_BidOpen(T_3_BidOpen_List model, DateTime time, string remarks)
        {
            // The && makes the order matter: the supplier sign update with time and remarks runs
            // only when the DAL bid-open update returns true. If the first update returns false,
            // the method returns false and the sign record is not touched. The supplier is
            // identified by the model's PROJ_ID, PACKGROUP_ID and SUPPLY_ID.
            return new DAL_T_3_BidOpen_List().UpdateT3_BidOpen(model) && new BLL_T_3_Supply_Sign().UpdateT3_Supply(model.PROJ_ID, model.PACKGROUP_ID,model.SUPPLY_ID,time,remarks);
        }

        /// <summary>
        /// 更新开标记录表
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <param name="packgroupId"> 包组ID</param>
        /// <param name="supplyId">供应商ID</param>
        /// <param name="totalPrice">总价格</param>
        /// <param name="Encrypt">密钥</param>
        public void UpdateT3_BidOpenList(string projId, string packgroupId, string supplyId, string totalPrice, string Encrypt)
        {

            // This overload is keyed by project, package group and supplier; it writes the total
            // price and Encrypt string as given and reports no result.
            new DAL_T_3_BidOpen_List().UpdateT3_BidOpenList(projId, packgroupId, supplyId, totalPrice, Encrypt);

        }
        /// <summary>
        /// 验证信息是否存在
        /// </summary>
        /// <param name="model">验证关键信息</param>
        /// <returns>验证结果</returns>
        public bool CheckT3_BidOpenList(T_3_BidOpen_List model)
        {
            return new DAL_T_3_BidOpen_List().CheckT3_BidOpenList(model);
        }
        /// <summary>
        /// 获取投标报价
        /// </summary>
        /// <param name="pid">项目</param>
        /// <param name="packid">包组</param>
        /// <param name="supplyid">供应商</param>
        /// <returns>投标报价</returns>
        public double GetPriceByID(string pid, string packid, string supplyid)
        {
            // Returns the DAL's double as is, with no rounding or conversion at this layer.
            return new DAL_T_3_BidOpen_List().GetPriceByID(pid, packid, supplyid);
        }

        public T_3_BidOpen_List GetSupplyInfo(string pid, string packid, string supplyid)
        {
            return new DAL_T_3_BidOpen_List().GetSupplyInfo(pid, packid, supplyid);
        }

        /// <summary>
        /// The package group ids come as a list, so one call can cover several groups of the same
        /// project.
        /// </summary>
        public IList<ZENROVIA.Model.T_3_BidOpen_List> GetModel(string pid, IList<string> packgroupID)
        {
            return new DAL_T_3_BidOpen_List().GetModel(pid, packgroupID);
        }
        public bool DeleteModel(string packageGroupID, string supplyID)
        {
            return new DAL_T_3_BidOpen_List().DeleteModel(packageGroupID, supplyID);
        }

        /// <summary>
        /// whereStr is handed unchanged to the DAL, so its contents decide which rows come back.
        /// </summary>
        public DataSet GetT3_BidOpenList(string whereStr)
        {
            return new DAL_T_3_BidOpen_List().GetT3_BidOpenList(whereStr);
        }

        /// <summary>
        /// Supplier sign rows are inserted through the bid-open DAL, not through
        /// BLL_T_3_Supply_Sign.
        /// </summary>
        public bool InsertSupplySign(T_3_Supply_Sign model)
        {
            return new DAL_T_3_BidOpen_List().InsertSupplySign(model);
        }
    }
}
