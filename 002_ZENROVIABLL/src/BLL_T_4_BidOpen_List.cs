/*
 * A business layer over DAL_T_4_BidOpen_List for bid-open list rows. Each method creates a new DAL
 * object on every call, passes its arguments through and returns the DAL result unchanged, so the
 * class keeps no state between calls. UpdateT4_BidOpen is the one method that combines work: it
 * updates the bid-open row first and then the supplier sign-in record through BLL_T_3_Supply_Sign.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.IBLL;
using System.Data;
using ZENROVIA.DAL;
using ZENROVIA.Net;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
    public class BLL_T_4_BidOpen_List : IBLL_T_4_BidOpen_List
    {
        public DataSet GetT4_BidOpenListInfo(string ProjectID, string PackGroupID, string BidOpenListId)
        {
            // The catch block only rethrows with a bare throw, which keeps the original stack
            // trace. DAL exceptions reach the caller exactly as raised, and this layer adds no
            // handling.
            try
            {
                DataSet ds = new DAL_T_4_BidOpen_List().GetT4_BidOpenList(ProjectID, PackGroupID, BidOpenListId);
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetSupplyNames(string ProjectID, string PackGroupID)
        {
            // Returns whatever string the DAL builds for the project and package group, with no
            // post-processing here.
            return new DAL_T_4_BidOpen_List().GetSupplyNames(ProjectID, PackGroupID);
        }
        
        public DataSet GetSupplyListInfo(string ProjectID, string PackGroupID)
        {
            try
            {
                DataSet ds = new DAL_T_4_BidOpen_List().GetSupplyListInfo(ProjectID, PackGroupID);
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void InsertT4_BidOpenList(T_4_BidOpen_List model)
        {
            new DAL_T_4_BidOpen_List().InsertT4_BidOpenList(model);
        }

        public void UpdateT4_BidOpenList(T_4_BidOpen_List model)
        {
            new DAL_T_4_BidOpen_List().UpdateT4_BidOpenList(model);
        }

        public bool UpdateT4_BidOpen(ZENROVIA.Model.T_4_BidOpen_List model, DateTime time,string remarks)
        {
            // The && short-circuits. If the DAL update returns false, the sign-in update is never
            // attempted. If the sign-in update returns false, the method still returns false,
            // although the bid-open update has already run by then.
            return new DAL_T_4_BidOpen_List().UpdateT4_BidOpen(model) && new BLL_T_3_Supply_Sign().UpdateT3_Supply(model.PROJ_ID,model.PACKGROUP_ID,model.SUPPLY_ID,time,remarks);
        }

        /// <summary>
        /// This overload takes the total price and the encrypt state as raw strings and hands them
        /// to the DAL without parsing or validation.
        /// </summary>
        public void UpdateT4_BidOpenList(string projId, string packgroupId, string supplyId, string totalPrice, string Encrypt)
        {
            new DAL_T_4_BidOpen_List().UpdateT4_BidOpenList(projId, packgroupId, supplyId, totalPrice, Encrypt);
        }


        public bool CheckT4_BidOpenList(T_4_BidOpen_List model)
        {
            // The true or false result comes straight from the DAL check for this model.
            return new DAL_T_4_BidOpen_List().CheckT4_BidOpenList(model);
        }

        public double GetPriceByID(string pid, string packid, string supplyid)
        {
            return new DAL_T_4_BidOpen_List().GetPriceByID(pid, packid, supplyid);
        }

        public T_4_BidOpen_List GetSupplyInfo(string pid, string packid, string supplyid)
        {
            return new DAL_T_4_BidOpen_List().GetSupplyInfo(pid, packid, supplyid);
        }

        public IList<T_4_BidOpen_List> GetModel(string pid, IList<string> packgroupID)
        {
            return new DAL_T_4_BidOpen_List().GetModel(pid, packgroupID);
        }

        public bool DeleteModel(string packageGroupID, string supplyID)
        {
            return new DAL_T_4_BidOpen_List().DeleteModel(packageGroupID, supplyID);
        }

       public DataSet GetT4_BidOpenList(string whereStr)
        {
            // The filter text is forwarded unchanged, so the caller builds the whole condition the
            // DAL applies.
            return new DAL_T_4_BidOpen_List().GetT4_BidOpenList(whereStr);
        }

        public bool InsertSupplySign(T_3_Supply_Sign model)
        {
            // A T_3_Supply_Sign model is inserted through this class's DAL, not through a
            // supply-sign class.
            return new DAL_T_4_BidOpen_List().InsertSupplySign(model);
        }
    }
}
