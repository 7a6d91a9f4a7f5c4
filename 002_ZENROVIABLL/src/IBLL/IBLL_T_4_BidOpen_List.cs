using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_BidOpen_List (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_BidOpen_List
    {
        DataSet GetT4_BidOpenListInfo(string ProjectID, string PackGroupID, string BidOpenListId);
        string GetSupplyNames(string ProjectID, string PackGroupID);
        DataSet GetSupplyListInfo(string ProjectID, string PackGroupID);
        void InsertT4_BidOpenList(T_4_BidOpen_List model);
        void UpdateT4_BidOpenList(T_4_BidOpen_List model);
        bool UpdateT4_BidOpen(ZENROVIA.Model.T_4_BidOpen_List model, DateTime time,string remarks);
        void UpdateT4_BidOpenList(string projId, string packgroupId, string supplyId, string totalPrice, string Encrypt);
        bool CheckT4_BidOpenList(T_4_BidOpen_List model);
        double GetPriceByID(string pid, string packid, string supplyid);
        T_4_BidOpen_List GetSupplyInfo(string pid, string packid, string supplyid);
        IList<T_4_BidOpen_List> GetModel(string pid, IList<string> packgroupID);
        bool DeleteModel(string packageGroupID, string supplyID);
        DataSet GetT4_BidOpenList(string whereStr);
        bool InsertSupplySign(T_3_Supply_Sign model);
    }
}
