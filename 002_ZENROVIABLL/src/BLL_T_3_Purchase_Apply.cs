/*
 * Business layer for purchase-apply records. List queries go through the shared dal field and come
 * back as DataSets, DataTables or, via DataTableToList, typed T_3_Purchase_Apply models.
 * GetPurchaseApply first runs CreateReqInfo, which reads the project's purchase tasks and calls
 * BLL_T_3_Req.CreateReq once per task row with the current user. Only then does it read the apply
 * table, so requirement records are generated before the list is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_Purchase_Apply
    {
        /// <summary>
        /// Single DAL instance shared by all methods of this object; each BLL instance gets its
        /// own.
        /// </summary>
        private readonly ZENROVIA.DAL.DAL_T_3_Purchase_Apply dal = new ZENROVIA.DAL.DAL_T_3_Purchase_Apply();
        public BLL_T_3_Purchase_Apply()
		{}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere is passed to the DAL unchanged.
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<ZENROVIA.Model.T_3_Purchase_Apply> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table is converted, so the DAL must return a DataSet with at least
            // one table.
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 获得数据列表 通过项目id获取数据列表
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        public List<ZENROVIA.Model.T_3_Purchase_Apply> GetModelListbyProjectID(string ProjectID)
        {
            // Same conversion as GetModelList, but the DAL filters by project id instead of a
            // caller-built condition.
            DataSet ds = dal.GetListByProjectID(ProjectID);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// Builds one model per row, in row order; an empty table yields an empty list, never null.
        /// Every column read below must exist in dt, since DataRow's name indexer throws
        /// ArgumentException for an unknown column.
        /// </summary>
        public List<ZENROVIA.Model.T_3_Purchase_Apply> DataTableToList(DataTable dt)
        {
            List<ZENROVIA.Model.T_3_Purchase_Apply> modelList = new List<ZENROVIA.Model.T_3_Purchase_Apply>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                ZENROVIA.Model.T_3_Purchase_Apply model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new ZENROVIA.Model.T_3_Purchase_Apply();
                    // DataRow returns DBNull.Value rather than null for a database null, and its
                    // ToString is "". The empty-string test is therefore what leaves such fields
                    // at their model defaults.
                    if (dt.Rows[n]["Apply_Id"] != null && dt.Rows[n]["Apply_Id"].ToString() != "")
                    {
                        model.Apply_Id = dt.Rows[n]["Apply_Id"].ToString();
                    }
                    if (dt.Rows[n]["Purchase_Plan_Id"] != null && dt.Rows[n]["Purchase_Plan_Id"].ToString() != "")
                    {
                        model.Purchase_Plan_Id = dt.Rows[n]["Purchase_Plan_Id"].ToString();
                    }
                    if (dt.Rows[n]["Entrust_Id"] != null && dt.Rows[n]["Entrust_Id"].ToString() != "")
                    {
                        model.Entrust_Id = dt.Rows[n]["Entrust_Id"].ToString();
                    }
                    if (dt.Rows[n]["Bas_Apply_No"] != null && dt.Rows[n]["Bas_Apply_No"].ToString() != "")
                    {
                        model.Bas_Apply_No = dt.Rows[n]["Bas_Apply_No"].ToString();
                    }
                    if (dt.Rows[n]["Item_No"] != null && dt.Rows[n]["Item_No"].ToString() != "")
                    {
                        model.Item_No = dt.Rows[n]["Item_No"].ToString();
                    }
                    if (dt.Rows[n]["Item_Nm"] != null && dt.Rows[n]["Item_Nm"].ToString() != "")
                    {
                        model.Item_Nm = dt.Rows[n]["Item_Nm"].ToString();
                    }
                    if (dt.Rows[n]["Item_Detail"] != null && dt.Rows[n]["Item_Detail"].ToString() != "")
                    {
                        model.Item_Detail = dt.Rows[n]["Item_Detail"].ToString();
                    }
                    if (dt.Rows[n]["Purchase_Number"] != null && dt.Rows[n]["Purchase_Number"].ToString() != "")
                    {
                        // int.Parse uses the current culture and throws FormatException on text
                        // such as "12.5", which aborts the whole conversion.
                        model.Purchase_Number = int.Parse(dt.Rows[n]["Purchase_Number"].ToString());
                    }
                    if (dt.Rows[n]["Est_No"] != null && dt.Rows[n]["Est_No"].ToString() != "")
                    {
                        model.Est_No = dt.Rows[n]["Est_No"].ToString();
                    }
                    if (dt.Rows[n]["Batch_Flag"] != null && dt.Rows[n]["Batch_Flag"].ToString() != "")
                    {
                        model.Batch_Flag = dt.Rows[n]["Batch_Flag"].ToString();
                    }
                    if (dt.Rows[n]["Impl_No"] != null && dt.Rows[n]["Impl_No"].ToString() != "")
                    {
                        model.Impl_No = dt.Rows[n]["Impl_No"].ToString();
                    }
                    if (dt.Rows[n]["Source_No"] != null && dt.Rows[n]["Source_No"].ToString() != "")
                    {
                        model.Source_No = dt.Rows[n]["Source_No"].ToString();
                    }
                    if (dt.Rows[n]["Area_No"] != null && dt.Rows[n]["Area_No"].ToString() != "")
                    {
                        model.Area_No = dt.Rows[n]["Area_No"].ToString();
                    }
                    if (dt.Rows[n]["Purchase_Money"] != null && dt.Rows[n]["Purchase_Money"].ToString() != "")
                    {
                        // The money columns go through decimal.Parse on their text; for example,
                        // "1500.50" becomes 1500.50m under a culture that uses '.' as the decimal
                        // separator. The same culture dependence applies to Budge_Money,
                        // Plan_Money and Other_Money.
                        model.Purchase_Money = decimal.Parse(dt.Rows[n]["Purchase_Money"].ToString());
                    }
                    if (dt.Rows[n]["Budge_Money"] != null && dt.Rows[n]["Budge_Money"].ToString() != "")
                    {
                        model.Budge_Money = decimal.Parse(dt.Rows[n]["Budge_Money"].ToString());
                    }
                    if (dt.Rows[n]["Plan_Money"] != null && dt.Rows[n]["Plan_Money"].ToString() != "")
                    {
                        model.Plan_Money = decimal.Parse(dt.Rows[n]["Plan_Money"].ToString());
                    }
                    if (dt.Rows[n]["Other_Money"] != null && dt.Rows[n]["Other_Money"].ToString() != "")
                    {
                        model.Other_Money = decimal.Parse(dt.Rows[n]["Other_Money"].ToString());
                    }
                    if (dt.Rows[n]["Purchase_Kind_No"] != null && dt.Rows[n]["Purchase_Kind_No"].ToString() != "")
                    {
                        model.Purchase_Kind_No = dt.Rows[n]["Purchase_Kind_No"].ToString();
                    }
                    if (dt.Rows[n]["Supply_Org_Id"] != null && dt.Rows[n]["Supply_Org_Id"].ToString() != "")
                    {
                        model.Supply_Org_Id = dt.Rows[n]["Supply_Org_Id"].ToString();
                    }
                    if (dt.Rows[n]["Goods_Attr_No"] != null && dt.Rows[n]["Goods_Attr_No"].ToString() != "")
                    {
                        model.Goods_Attr_No = dt.Rows[n]["Goods_Attr_No"].ToString();
                    }
                    if (dt.Rows[n]["Unit_Type_Code"] != null && dt.Rows[n]["Unit_Type_Code"].ToString() != "")
                    {
                        model.Unit_Type_Code = dt.Rows[n]["Unit_Type_Code"].ToString();
                    }
                    if (dt.Rows[n]["Unit_Scope_Code"] != null && dt.Rows[n]["Unit_Scope_Code"].ToString() != "")
                    {
                        model.Unit_Scope_Code = dt.Rows[n]["Unit_Scope_Code"].ToString();
                    }
                    if (dt.Rows[n]["Agent_Org_Id"] != null && dt.Rows[n]["Agent_Org_Id"].ToString() != "")
                    {
                        model.Agent_Org_Id = dt.Rows[n]["Agent_Org_Id"].ToString();
                    }
                    if (dt.Rows[n]["Plan_Purchase_Date"] != null && dt.Rows[n]["Plan_Purchase_Date"].ToString() != "")
                    {
                        // DateTime.Parse reads the value's text form, so the result depends on the
                        // current culture matching the format that ToString produced.
                        model.Plan_Purchase_Date = DateTime.Parse(dt.Rows[n]["Plan_Purchase_Date"].ToString());
                    }
                    if (dt.Rows[n]["Purchaser_Org_Id"] != null && dt.Rows[n]["Purchaser_Org_Id"].ToString() != "")
                    {
                        model.Purchaser_Org_Id = dt.Rows[n]["Purchaser_Org_Id"].ToString();
                    }
                    if (dt.Rows[n]["Purchaser_Org_Nm"] != null && dt.Rows[n]["Purchaser_Org_Nm"].ToString() != "")
                    {
                        model.Purchaser_Org_Nm = dt.Rows[n]["Purchaser_Org_Nm"].ToString();
                    }

                    // The model is added even when every field was skipped.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 采购需求列表显示
        /// </summary>
        /// <param name="pProjID"></param>
        /// <returns></returns>
        public DataSet GetPurchaseApply1(string pProjID)
        {
            try
            {
                DataSet vDataSource = null;
                vDataSource = dal.GetPurchaseApply1(pProjID);
                return vDataSource;
            }
            catch { throw; }
        }


        /// <summary>
        /// 采购需求列表显示
        /// </summary>
        public DataTable GetPurchaseApply(string pProjID, string pUserID)
        {
            try
            {
                // Must run before the read below: it generates requirement records for pending
                // tasks so they appear in the table returned next.
                CreateReqInfo(pProjID, pUserID);//预先生成需求信息
                DataTable vDataTable = null;
                vDataTable = dal.GetPurchaseApply(pProjID);
                return vDataTable;
            }
            catch { throw; }
        }
        /// <summary>
        /// 预先生成需求信息(尚未处理的)
        /// </summary>
        /// <param name="pProjID">项目ID</param>
        /// <param name="pUserID">人员ID</param>
        protected void CreateReqInfo(string pProjID, string pUserID)
        {
            try
            {

                // A null or empty task table returns early, so GetPurchaseApply just reads the
                // existing data.
                DataTable vDataTable = dal.GetPurchaseTask(pProjID);
                if (vDataTable == null || vDataTable.Rows.Count == 0)
                {
                    return;
                }
                //调用统一查询数据接口
                BLL_T_3_Req vReq = new BLL_T_3_Req();
                string vResultFrom = string.Empty;
                // One CreateReq call per task row, using that row's Apply_ID as the source. A
                // repeated Apply_ID gives a repeated call, and an exception on any row stops the
                // remaining rows.
                foreach (DataRow p in vDataTable.Rows)
                {
                    vResultFrom = p["Apply_ID"].ToString();
                    vReq.CreateReq(pProjID, vResultFrom, pUserID);
                }
            }
            catch { throw; }
        }

    }
}
