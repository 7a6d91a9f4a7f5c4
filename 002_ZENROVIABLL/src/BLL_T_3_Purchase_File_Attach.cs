/*
 * Manages purchase-file attachment records for a project: saving them, listing them as models or
 * tables, reassigning file ids and recording rating-file paths. Every call goes through one
 * read-only DAL_T_3_Purchase_File_Attach field. GetModelList and DataTableToList read
 * GetProgromTable and copy non-empty columns into T_3_Purchase_File_Attach models. The other
 * methods forward their arguments and results, at most converting a count to bool.
 */
using System.Data;
using System.Collections.Generic;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_Purchase_File_Attach : IBLL_T_3_Purchase_File_Attach
    {
        /// <summary>
        /// Readonly, so the reference stays fixed for the object's lifetime and every method shares
        /// it.
        /// </summary>
        private readonly DAL_T_3_Purchase_File_Attach dal = new DAL_T_3_Purchase_File_Attach();

        /// <summary>
        /// 存在数据则更新，否则插入
        /// </summary>
        /// <param name="model">采购文件附件信息实体</param>
        public void Update(T_3_Purchase_File_Attach model)
        {
            // CheckData decides the path: false inserts the model, true updates it. No result is
            // returned to the caller.
            if (!dal.CheckData(model))
                dal.Insert(model);
            else
                dal.Update(model);

        }

        /// <summary>
        /// 获取采购文件附件数据
        /// </summary>
        /// <param name="_proj_id"></param>
        /// <returns></returns>
        public DataSet GetPurchaseFileAttachData(string _proj_id)
        {
            return dal.GetPurchaseFileAttachData(_proj_id);
        }

        /// <summary>
        /// 根据项目ID,和原FileID更新采购文件附件
        /// </summary>
        /// <param name="_proj_id">项目ID</param>
        /// <param name="_old_file_ID">原FileID</param>
        /// <param name="_list">字典：新FileID-文件路径</param>
        /// <returns>成功返回1</returns>
        public int UpdatePackageGroupFile_ID(string _proj_id, string _old_file_ID,string _new_file_ID, TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> _list)
        {
            // All four arguments go straight to the DAL, and its int result is returned unchanged.
            return dal.UpdatePackageGroupFile_ID(_proj_id, _old_file_ID, _new_file_ID, _list);
        }

        /// <summary>
        /// 得到要下载的采购文件
        /// </summary>
        /// <param name="_proj_id"></param>
        /// <returns></returns>
        public DataTable SelectAttachData(string _proj_id)
        {
            return dal.SelectAttachData(_proj_id);
        }

        /// <summary>
        /// 更新附件状态
        /// </summary>
        /// <param name="_proj_id"></param>
        /// <returns></returns>
        public bool UpdateAttachState(string _proj_id)
        {
            // Any positive count of affected rows means true; zero rows gives false.
            return dal.UpdateAttachState(_proj_id) > 0;
        }

        //获得采购文件列表
        public List<T_3_Purchase_File_Attach> GetListPurchaseFileAll()
        {
            // string.Empty is passed as the condition; the DAL decides how its query treats an
            // empty one.
            return GetModelList(string.Empty);
        }

        //包件查询中获取报价文件列表
        public List<T_3_Purchase_File_Attach> GetListPurchaseFileAll(string strWhere)
        {
            // The caller's strWhere is forwarded as raw SQL text, so the caller must quote its own
            // values.
            return GetModelList(strWhere);
        }

        //得到对象实体列表
        public List<T_3_Purchase_File_Attach> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetProgromTable(strWhere);
            // A DataSet with no tables gives null, while a table with no rows gives an empty list,
            // so callers must handle both.
            if (ds.Tables.Count > 0)
                return DataTableToList(ds.Tables[0]);
            else
                return null;
        }

        /// <summary>
        /// Maps each row to a model, keeping row order. The source columns are mixed case and the
        /// model properties upper case; for example, PurchaseFile_Nm fills PURCHASEFILE_NM.
        /// </summary>
        public List<T_3_Purchase_File_Attach> DataTableToList(DataTable dt)
        {
            List<T_3_Purchase_File_Attach> modelList = new List<T_3_Purchase_File_Attach>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                T_3_Purchase_File_Attach model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new T_3_Purchase_File_Attach();
                    // As in the project mapper, a value is copied only when its text is non-empty,
                    // so DBNull leaves the property at its default. Every named column must exist
                    // in dt.
                    if (dt.Rows[n]["UUID"] != null && dt.Rows[n]["UUID"].ToString() != "")
                    {
                        model.UUID = dt.Rows[n]["UUID"].ToString();
                    }
                    if (dt.Rows[n]["PurchaseFile_Attach_Id"] != null && dt.Rows[n]["PurchaseFile_Attach_Id"].ToString() != "")
                    {
                        model.PURCHASEFILE_ATTACH_ID = dt.Rows[n]["PurchaseFile_Attach_Id"].ToString();
                    }
                    if (dt.Rows[n]["Proj_Id"] != null && dt.Rows[n]["Proj_Id"].ToString() != "")
                    {
                        model.PROJ_ID = dt.Rows[n]["Proj_Id"].ToString();
                    }
                    if (dt.Rows[n]["PurchaseFile_Nm"] != null && dt.Rows[n]["PurchaseFile_Nm"].ToString() != "")
                    {
                        model.PURCHASEFILE_NM = dt.Rows[n]["PurchaseFile_Nm"].ToString();
                    }
                    if (dt.Rows[n]["PurchaseFile_Attach"] != null && dt.Rows[n]["PurchaseFile_Attach"].ToString() != "")
                    {
                        model.PURCHASEFILE_ATTACH = dt.Rows[n]["PurchaseFile_Attach"].ToString();
                    }
                    if (dt.Rows[n]["Creater_Id"] != null && dt.Rows[n]["Creater_Id"].ToString() != "")
                    {
                        model.CREATER_ID = dt.Rows[n]["Creater_Id"].ToString();
                    }
                    if (dt.Rows[n]["Create_Time"] != null && dt.Rows[n]["Create_Time"].ToString() != "")
                    {
                        model.CREATE_TIME = dt.Rows[n]["Create_Time"].ToString();
                    }
                    if (dt.Rows[n]["PurchaseFile_Id"] != null && dt.Rows[n]["PurchaseFile_Id"].ToString() != "")
                    {
                        model.PURCHASEFILE_ID = dt.Rows[n]["PurchaseFile_Id"].ToString();
                    }
                    // Rows are added even if every column was empty.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 根据投标清单编号查询附件名称
        /// </summary>
        /// <param name="projID"></param>
        /// <param name="packID"></param>
        /// <returns></returns>
        public string GetFileNameByProjIDAndPackID(string projID, string packID)
        {
            return dal.GetFileNameByProjIDAndPackID(projID, packID);
        }

        /// <summary>
        /// 申报文件提取数据时初始化表。将purchasefile_attach表里的attach_id字段刷新为"",消除老文件和附件信息的列表绑定信息.
        /// 并将对应的项目编号.附件文件名称.附件内容.创建人ID.创建时间保存到purchasefile_attach单独记录加以保存。
        /// </summary>
        public void UpdatePurchaseFileAttachByProjID(string id, string _attach_id, string strValue, bool isDefaultFile)
        {
            // Forwards the id, attachment id, value and default-file flag. The method returns
            // nothing, so failures show only as exceptions.
            dal.UpdatePurchaseFileAttachByProjID(id, _attach_id, strValue, isDefaultFile);
        }

        /// <summary>
        /// 根据附件ID获取包件及附件文件列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetPackageNmUnionAttachFile(string proid, string attach_id)
        {
            return dal.GetPackageNmUnionAttachFile(proid, attach_id);
        }

        /// <summary>
        /// 存在ATTACH_ID字段为空的记录
        /// </summary>
        /// <param name="projid"></param>
        /// <returns></returns>
        public bool ExistAttachIdIsNull(string projid)
        {
            return dal.ExistAttachIdIsNull(projid);
        }

        ///<summary>
        ///申报文件提取时。如果需求员提取了新文件，则PURCHASEFILE_ATTACH_ID会发生变化，
        ///因此将新的PURCHASEFILE_ATTACH_ID和对应的物理路径文件名称残阳到T_3_RatingPurFile表中。
        ///如果评审过程中。评审文件附件物理路径和名不存放到T_3_RatingPurFile表中。则临时存入
        /// </summary>
        public bool InsertIntoRatingPurFile(T_3_RatingPurFile model)
        {
            // Returns the DAL's bool as is.
            return dal.InsertIntoRatingPurFile(model);
        }
        /// <summary>
        /// 确定供应商可以下载文件
        /// </summary>
        /// <param name="_proj_id"></param>
        /// <param name="_packgroup_id"></param>
        /// <param name="_expert_id"></param>
        /// <returns></returns>
        public DataSet DownLoadBefore(string _proj_id, string _packgroup_id, string _expert_id)
        {
            // Returns the DataSet exactly as the DAL builds it, keyed by project, package group
            // and expert.
            return dal.DownLoadBefore( _proj_id, _packgroup_id, _expert_id);
        }
    }
}
