using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_BidOpen_List (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_BidOpen_List
    {
        DataSet GetT3_BidOpenListInfo(string ProjectID,string PackGroupID,string BidOpenListId);
        string GetSupplyNames(string ProjectID, string PackGroupID);
        DataSet GetSupplyListInfo(string ProjectID, string PackGroupID);
        void InsertT3_BidOpenList(T_3_BidOpen_List model);
        void UpdateT3_BidOpenList(T_3_BidOpen_List model);
        bool UpdateT3_BidOpen(T_3_BidOpen_List model, DateTime time, string remarks);
        void UpdateT3_BidOpenList(string projId, string packgroupId, string supplyId, string totalPrice, string Encrypt);
        bool CheckT3_BidOpenList(T_3_BidOpen_List model);
        double GetPriceByID(string pid, string packid, string supplyid);
        T_3_BidOpen_List GetSupplyInfo(string pid, string packid, string supplyid);
        IList<ZENROVIA.Model.T_3_BidOpen_List> GetModel(string pid, IList<string> packgroupID);
        bool DeleteModel(string packageGroupID, string supplyID);
        DataSet GetT3_BidOpenList(string whereStr);
        bool InsertSupplySign(T_3_Supply_Sign model);
    }
}
