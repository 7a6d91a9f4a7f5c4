/*
 * Business layer for purchase-file records. GetModelList and GetListPurchaseFileAll load rows
 * through the shared dal and map them to T_3_Purchase_File_Info models. The remaining methods
 * forward ids to the DAL, and Update chooses insert or update from the DAL's CheckData result.
 */
using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;
using ZENROVIA.DAL;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_Purchase_File_Info
    {
        private readonly DAL_T_3_Purchase_File_Info dal = new DAL_T_3_Purchase_File_Info();

        public List<T_3_Purchase_File_Info> GetListPurchaseFileAll()
        {
            return GetModelList(string.Empty);
        }

        public List<T_3_Purchase_File_Info> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetProgromTable(strWhere);
            // Returns null when the DAL's DataSet has no tables, but an empty list when the first
            // table has no rows, so callers must handle both.
            if (ds.Tables.Count > 0)
                return DataTableToList(ds.Tables[0]);
            else
                return null;
        }

        /// <summary>
        /// One model per row; a field stays at its default when the column holds DBNull or empty
        /// text, because DBNull.ToString() is "". Each named column must exist in dt, or the
        /// indexer throws ArgumentException.
        /// </summary>
        public List<T_3_Purchase_File_Info> DataTableToList(DataTable dt)
        {
            List<T_3_Purchase_File_Info> modelList = new List<T_3_Purchase_File_Info>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                T_3_Purchase_File_Info model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new T_3_Purchase_File_Info();
                    if (dt.Rows[n]["UUID"] != null && dt.Rows[n]["UUID"].ToString() != "")
                    {
                        model.UUID = dt.Rows[n]["UUID"].ToString();
                    }
                    if (dt.Rows[n]["Proj_Id"] != null && dt.Rows[n]["Proj_Id"].ToString() != "")
                    {
                        model.Proj_Id = dt.Rows[n]["Proj_Id"].ToString();
                    }
                    if (dt.Rows[n]["Create_Id"] != null && dt.Rows[n]["Create_Id"].ToString() != "")
                    {
                        model.Create_Id = dt.Rows[n]["Create_Id"].ToString();
                    }
                    if (dt.Rows[n]["PurchaseFile_Attach"] != null && dt.Rows[n]["PurchaseFile_Attach"].ToString() != "")
                    {
                        model.PurchaseFile_Attach = dt.Rows[n]["PurchaseFile_Attach"].ToString();
                    }
                    if (dt.Rows[n]["PurchaseFile_id"] != null && dt.Rows[n]["PurchaseFile_id"].ToString() != "")
                    {
                        model.PurchaseFile_id = dt.Rows[n]["PurchaseFile_id"].ToString();
                    }
                    if (dt.Rows[n]["PurchaseFile_State"] != null && dt.Rows[n]["PurchaseFile_State"].ToString() != "")
                    {
                        model.PurchaseFile_State = dt.Rows[n]["PurchaseFile_State"].ToString();
                    }
                    if (dt.Rows[n]["PurchaseFile_Nm"] != null && dt.Rows[n]["PurchaseFile_Nm"].ToString() != "")
                    {
                        model.PurchaseFile_Nm = dt.Rows[n]["PurchaseFile_Nm"].ToString();
                    }

                    if (dt.Rows[n]["PurchaseFile_State"] != null && dt.Rows[n]["PurchaseFile_State"].ToString() != "")
                    {
                        model.PurchaseFile_State = dt.Rows[n]["PurchaseFile_State"].ToString();
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

     

        public string GetFileNameById1(string id)
        {
            return dal.GetFileNameById1(id);
        }

        public string GetFileNameByProjIDAndPackID(string projID, string packID)
        {
            return dal.GetFileNameByProjIDAndPackID(projID, packID);
        }

        public void UpdatePurchaseFileAttachByProjID(string id, string strValue, bool isDefaultFile)
        {
            dal.UpdatePurchaseFileAttachByProjID(id, strValue, isDefaultFile);
        }

        /// <summary>
        /// Returns the DAL's DataTable for the id, whereas GetFileNameById1 returns a single
        /// string.
        /// </summary>
        public DataTable GetFileNameById(string id)
        {
            return dal.GetFileNameById(id);
        }
        public void Update(T_3_Purchase_File_Info model)
        {
            // Upsert: when CheckData reports no matching row the model is inserted, otherwise the
            // existing row is updated with it.
            if (!dal.CheckData(model))
                dal.Insert(model);
            else
                dal.Update(model);
        }
        /// <summary>
        /// Used by BLL_T_3_Purchase_File_Volume to find the purchase file whose volumes it lists.
        /// </summary>
        public string GetPurchaseFile_IdByProjID(string projID)
        {
            return dal.GetPurchaseFile_IdByProjID(projID);
        }
    }
}
