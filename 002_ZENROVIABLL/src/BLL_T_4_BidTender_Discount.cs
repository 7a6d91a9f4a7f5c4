/*
 * A business layer over DAL_T_4_BidTender_Discount for bid tender discount rows. Most methods
 * create a DAL instance for each call and forward their arguments. GetApprovedSupply calls a
 * static DAL method instead. GetDiscountInfo and GetDsDiscountInfo also post-process the returned
 * DataSet: they add a text column PriceRange that joins each row's Price_Lower and Price_Upper
 * with a hyphen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.DAL;

namespace ZENROVIA.BLL
{
    public class BLL_T_4_BidTender_Discount : IBLL.IBLL_T_4_BidTender_Discount
    {
        public DataSet GetBidTender_DiscountInfo(string ProjectID, List<string> packGroupIdList, string DiscountInfoId, string _sche_id)
        {
            // The list of package group ids and the schedule id are passed to the DAL as given;
            // filtering happens there.
            return new DAL_T_4_BidTender_Discount().GetBidTender_DiscountInfo( ProjectID, packGroupIdList, DiscountInfoId, _sche_id);
        }

        public DataSet GetDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id)
        {

            DataSet _temp = new DAL_T_4_BidTender_Discount().GetDiscountInfo(ProjectID, ProItemsId, DiscountInfoId, _sche_id);
            // PriceRange is added only when the first table exists and has at least one row. A
            // null or empty result is returned untouched, so callers cannot assume the column is
            // present in that case.
            if (_temp != null && _temp.Tables.Count > 0 && _temp.Tables[0].Rows.Count > 0)
            {
                // DataColumnCollection.Add throws DuplicateNameException if the DAL result already
                // contains a column named PriceRange.
                _temp.Tables[0].Columns.Add("PriceRange", typeof(string));
                foreach (DataRow dr in _temp.Tables[0].Rows)
                {
                    // For example, Price_Lower 100 and Price_Upper 200 give "100-200". A DBNull
                    // bound converts to an empty string, so a missing lower bound with upper 200
                    // gives "-200".
                    dr["PriceRange"] = dr["Price_Lower"].ToString() + "-" + dr["Price_Upper"].ToString();
                }
            }
            return _temp;
        }

        public bool CheckBidTenderDiscount(Model.T_4_BidTender_Discount model)
        {
            return new DAL_T_4_BidTender_Discount().CheckBidTenderDiscount(model);
        }

        public void UpdateBidTenderDiscount(Model.T_4_BidTender_Discount model)
        {
            new DAL_T_4_BidTender_Discount().UpdateBidTenderDiscount(model);
        }

        public void Update(string proj_Id, string proj_Items_Id, string sign_Id, string encryptState)
        {
            // The encrypt state arrives as a string and is passed on without conversion.
            new DAL_T_4_BidTender_Discount().Update(proj_Id, proj_Items_Id, sign_Id, encryptState);
        }

        public bool UpdateRevoke(string proj_Id, string proj_Items_Id, string discount_id, string discount)
        {
            return new DAL_T_4_BidTender_Discount().UpdateRevoke(proj_Id, proj_Items_Id, discount_id, discount);
        }

        public void UpdateBidTenderDiscount(string proj_Id, string proj_Items_Id, string sign_Id, DateTime dt1,string bidTender_Discount)
        {
            // This overload updates by project, package item and sign id, adding the time and the
            // discount text, unlike the model-based overload above.
            new DAL_T_4_BidTender_Discount().UpdateBidTenderDiscount(proj_Id, proj_Items_Id, sign_Id, dt1, bidTender_Discount);
        }

        public void InsertBidTenderDiscountInfo(Model.T_4_BidTender_Discount model)
        {
            new DAL_T_4_BidTender_Discount().InsertBidTenderDiscountInfo(model);
        }

        /// <summary>
        /// The list overload returns every discount model for the given package groups, while the
        /// single-id overload below returns one model.
        /// </summary>
        public System.Collections.Generic.IList<Model.T_4_BidTender_Discount> GetModel(string proj_Id, System.Collections.Generic.IList<string> packgroupID)
        {
            return new DAL_T_4_BidTender_Discount().GetModel(proj_Id, packgroupID);
        }

        public ZENROVIA.Model.T_4_BidTender_Discount GetModel(string proj_Id, string packgroupID)
        {
            return new DAL_T_4_BidTender_Discount().GetModel(proj_Id, packgroupID);
        }

        public DataSet GetList(string strWhere)
        {
            return new DAL_T_4_BidTender_Discount().GetList(strWhere);
        }

        public DataSet GetApprovedSupply(string pProjId, string pPackGroupId)
        {
            // This calls a static DAL method, so no DAL instance is created here.
            return DAL_T_4_BidTender_Discount.GetApprovedSupply(pProjId, pPackGroupId);
        }


        public double GetSupplyDiscount(string projId, string packId, string supplyId)
        {
            // The supplier's discount comes back as a double exactly as the DAL computes it.
            return new DAL_T_4_BidTender_Discount().GetSupplyDiscount(projId, packId, supplyId);
        }


        public string GetSupplyDiscountId(string projId, string packId, string supplyId)
        {
            return new DAL_T_4_BidTender_Discount().GetSupplyDiscountId(projId, packId, supplyId);
        }

        public DataSet GetDsDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id, string _price_level, string _itemNo)
        {
            DataSet _temp = new DAL_T_4_BidTender_Discount().GetDsDiscountInfo(ProjectID, ProItemsId, DiscountInfoId, _sche_id, _price_level, _itemNo);
            // The same PriceRange step as in GetDiscountInfo, applied to the result filtered
            // further by price level and item number. Empty or null results again come back
            // without the column.
            if (_temp != null && _temp.Tables.Count > 0 && _temp.Tables[0].Rows.Count > 0)
            {
                _temp.Tables[0].Columns.Add("PriceRange", typeof(string));
                foreach (DataRow dr in _temp.Tables[0].Rows)
                {
                    dr["PriceRange"] = dr["Price_Lower"].ToString() + "-" + dr["Price_Upper"].ToString();
                }
            }
            return _temp;
        }

        public IList<Model.T_4_BidTender_Discount> GetSendData(string proj_Id)
        {
            // Returns the models the DAL selects for sending for one project.
            return new DAL_T_4_BidTender_Discount().GetSendData(proj_Id);
        }
    }
}
