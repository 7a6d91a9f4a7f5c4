using System;
using System.Collections.Generic;
using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_BidTender_Discount (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_BidTender_Discount
    {
        DataSet GetBidTender_DiscountInfo(string ProjectID, List<string> packGroupIdList, string DiscountInfoId, string _sche_id);
        DataSet GetDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id);
        bool CheckBidTenderDiscount(Model.T_4_BidTender_Discount model);
        void UpdateBidTenderDiscount(Model.T_4_BidTender_Discount model);
        void Update(string proj_Id, string proj_Items_Id, string sign_Id, string encryptState);
        bool UpdateRevoke(string proj_Id, string proj_Items_Id, string discount_id, string discount);
        void UpdateBidTenderDiscount(string proj_Id, string proj_Items_Id, string sign_Id, DateTime dt1,string bidTender_Discount);
        void InsertBidTenderDiscountInfo(Model.T_4_BidTender_Discount model);
        System.Collections.Generic.IList<Model.T_4_BidTender_Discount> GetModel(string proj_Id, System.Collections.Generic.IList<string> packgroupID);
        ZENROVIA.Model.T_4_BidTender_Discount GetModel(string proj_Id, string packgroupID);
        DataSet GetList(string strWhere);
        DataSet GetApprovedSupply(string pProjId, string pPackGroupId);
        double GetSupplyDiscount(string projId, string packId, string supplyId);
        string GetSupplyDiscountId(string projId, string packId, string supplyId);
        DataSet GetDsDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id, string _price_level, string _itemNo);
        IList<Model.T_4_BidTender_Discount> GetSendData(string proj_Id);
    }
}
