/*
 * Business layer for attachment file records, forwarding to DAL_T_4_Attach_Files with a new DAL
 * object per call. Besides the add, update, delete and lookup pass-throughs, it turns DataSet
 * results into model lists. GetModelList fetches rows by a filter string and hands the first table
 * to DataTableToList, which copies column values into T_4_Attach_Files objects one row at a time.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.DAL;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// BLL_T_4_Attach_Files
    /// </summary>
    public class BLL_T_4_Attach_Files
    {

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Attach_Id"></param>
        /// <returns></returns>
        public bool Exists(string Attach_Id)
        {
            return new DAL_T_4_Attach_Files().Exists(Attach_Id);
        }

        #region 增、删、改操作========================

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(ZENROVIA.Model.T_4_Attach_Files model)
        {
            return new DAL_T_4_Attach_Files().Add(model);
        }

        /// <summary>
        /// 批量增加数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Add(List<ZENROVIA.Model.T_4_Attach_Files> list)
        {
            // The whole list goes to the DAL in one call, and that call's single bool is returned.
            return new DAL_T_4_Attach_Files().Add(list);
        }



        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ZENROVIA.Model.T_4_Attach_Files model)
        {
            return new DAL_T_4_Attach_Files().Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string Attach_Id)
        {
            return new DAL_T_4_Attach_Files().Delete(Attach_Id);
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // Calls the DAL's parameterless Delete, with no id to narrow it, unlike
            // Delete(string).
            return new DAL_T_4_Attach_Files().Delete();
        }
        #endregion
        #region 获取列表========================

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ZENROVIA.Model.T_4_Attach_Files GetModel(string Attach_Id)
        {
            return new DAL_T_4_Attach_Files().GetModel(Attach_Id);
        }
        /// <summary>
        /// 根据群组iD得到组下的对象实体
        /// </summary>
        /// <param name="packgroupID"></param>
        /// <returns></returns>
        public IList<ZENROVIA.Model.T_4_Attach_Files> GetModel(IList<string> packgroupID)
        {
            // Takes a list of package group ids and returns the DAL's model list for all of them.
            return new DAL_T_4_Attach_Files().GetModel(packgroupID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return new DAL_T_4_Attach_Files().GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            return GetList("");
        }

        /// <summary>
        /// 获得数据实体集合
        /// </summary>
        public List<ZENROVIA.Model.T_4_Attach_Files> GetModelList(string strWhere)
        {
            // Returns null when the DAL result has no tables; a table with no rows still gives an
            // empty list.
            DataSet ds = new DAL_T_4_Attach_Files().GetList(strWhere);
            if (ds.Tables.Count > 0) return DataTableToList(ds.Tables[0]);
            else return null;
        }

        /// <summary>
        /// 将数据表转换为实体集合
        /// </summary>
        /// <returns></returns>
        public List<ZENROVIA.Model.T_4_Attach_Files> DataTableToList(DataTable dt)
        {
            // Always returns a list, empty when the table has no rows, with one model per row in
            // table order.
            List<ZENROVIA.Model.T_4_Attach_Files> modelList = new List<ZENROVIA.Model.T_4_Attach_Files>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                ZENROVIA.Model.T_4_Attach_Files model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new ZENROVIA.Model.T_4_Attach_Files();
                    // Each column is copied only when the cell is not null and its text is not
                    // empty. DBNull gives an empty string through ToString, so null database
                    // values leave the model property at its default. Every named column must
                    // exist in the table, or the indexer throws.
                    if (dt.Rows[n]["UUID"] != null && dt.Rows[n]["UUID"].ToString() != "")
                    {
                        model.UUID = dt.Rows[n]["UUID"].ToString();
                    }
                    if (dt.Rows[n]["Attach_Id"] != null && dt.Rows[n]["Attach_Id"].ToString() != "")
                    {
                        model.Attach_Id = dt.Rows[n]["Attach_Id"].ToString();
                    }
                    if (dt.Rows[n]["Business_Id"] != null && dt.Rows[n]["Business_Id"].ToString() != "")
                    {
                        model.Business_Id = dt.Rows[n]["Business_Id"].ToString();
                    }
                    if (dt.Rows[n]["File_Name"] != null && dt.Rows[n]["File_Name"].ToString() != "")
                    {
                        model.File_Name = dt.Rows[n]["File_Name"].ToString();
                    }
                    if (dt.Rows[n]["File_Path"] != null && dt.Rows[n]["File_Path"].ToString() != "")
                    {
                        model.File_Path = dt.Rows[n]["File_Path"].ToString();
                    }
                    if (dt.Rows[n]["File_Type"] != null && dt.Rows[n]["File_Type"].ToString() != "")
                    {
                        model.File_Type = dt.Rows[n]["File_Type"].ToString();
                    }
                    if (dt.Rows[n]["File_Size"] != null && dt.Rows[n]["File_Size"].ToString() != "")
                    {
                        // File_Size and Est_Date use direct casts rather than conversions.
                        // File_Size must be stored as a 32-bit integer and Est_Date as a DateTime,
                        // or unboxing throws InvalidCastException; a boxed long of 1024, for
                        // example, would not cast to int.
                        model.File_Size = (int)dt.Rows[n]["File_Size"];
                    }
                    if (dt.Rows[n]["Est_Date"] != null && dt.Rows[n]["Est_Date"].ToString() != "")
                    {
                        model.Est_Date = (DateTime)dt.Rows[n]["Est_Date"];
                    }
                    if (dt.Rows[n]["Est_Person_Id"] != null && dt.Rows[n]["Est_Person_Id"].ToString() != "")
                    {
                        model.Est_Person_Id = dt.Rows[n]["Est_Person_Id"].ToString();
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        #endregion
    }
}
