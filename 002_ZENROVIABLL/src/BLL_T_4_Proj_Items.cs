/*
 * Serves sub-project (package group) records by forwarding to DAL_T_4_Proj_Items, sometimes
 * through the shared dal field, sometimes through a new instance and sometimes through its static
 * methods. GetPackGroupList adds two display columns computed from the If_Jnqc and Is_Ds flags.
 * DataTableToList converts rows with the DAL's row mapper. GetPackGroupInfoForRating looks up the
 * package bound to a port in ServiceParasManage.DicPackageServerObject and trims the returned
 * table to that package's rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using ZENROVIA.IBLL;
using ZENROVIA.Net.Server;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 项目子项目信息
    /// </summary>
    public class BLL_T_4_Proj_Items : IBLL_T_4_Proj_Items
    {
        /// <summary>
        /// One DAL instance made with the BLL object and used by the instance-style calls; the
        /// static and new-instance calls below do not share it.
        /// </summary>
        private readonly DAL_T_4_Proj_Items dal = new DAL_T_4_Proj_Items();
        public BLL_T_4_Proj_Items()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string _proj_Id)
        {
            return dal.Exists(_proj_Id);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(T_4_Proj_Items model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string _proj_Id)
        {
            return dal.Delete(_proj_Id);
        }

        /// <summary>
        /// 增加数据
        /// </summary>
        public bool Add(List<T_4_Proj_Items> list)
        {
            return dal.Add(list);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(T_4_Proj_Items model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新评审费用信息
        /// </summary>
        /// <param name="projectID">项目ID</param>
        /// <param name="items_No">包组编号</param>
        /// <param name="fieldName">表字段</param>
        /// <param name="value">表数据</param>
        public bool Update(string projectID, string items_No, string fieldName, string value)
        {
            // The field name and value are handed to the DAL as given; this layer checks neither.
            return dal.Update(projectID, items_No, fieldName, value);
        }
        /// <summary>
        /// 根据项目Id、子项目Id获取子项目的基本信息
        /// </summary>
        /// <param name="_projId">项目Id</param>
        /// <param name="_packgroupId">子项目Id</param>
        public T_4_Proj_Items GetModel(string _projId, string _packgroupId)
        {
            return dal.GetModel(_projId, _packgroupId);
        }
        /// <summary>
        /// 根据项目Id、子项目Id获取子项目的基本信息
        /// </summary>
        public IList<T_4_Proj_Items> GetModel(string Proj_Id, IList<string> packgroupID)
        {
            return dal.GetModel(Proj_Id, packgroupID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
       
        /// <summary>
        /// 获取包组信息列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns>数据集</returns>
        public System.Data.DataTable GetPackGroupList(string strWhere)
        {
            System.Data.DataSet ds = dal.GetList(strWhere);
            // Reads Tables[0] without a check, so the DAL must return a DataSet with at least one
            // table.
            System.Data.DataTable dt = ds.Tables[0];
            dt.Columns.Add("SetName", typeof(string));
            dt.Columns.Add("SetDsName", typeof(string));
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Equals on the boxed cell is true only when it holds the string "1"; an integer 1
                // or a DBNull compares false and yields the else-branch text.
                if (dr["If_Jnqc"].Equals("1"))
                {
                    dr["SetName"] = "取消设置";
                }
                else
                {
                    dr["SetName"] = "设置";
                }
				// Same string comparison for Is_Ds: "1" selects the first text, and anything else,
				// including DBNull, selects the second.
				if (dr["Is_Ds"].Equals("1"))
				{
					dr["SetDsName"] = "非电商包";
				}
				else
				{
					dr["SetDsName"] = "电商包";
				}
            }
            return dt;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<T_4_Proj_Items> GetModelList(string strWhere)
        {
            // Reads Tables[0] of the same query as GetPackGroupList, so it has the same one-table
            // precondition.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        public List<T_4_Proj_Items> DataTableToList(DataTable dt)
        {
            List<T_4_Proj_Items> modelList = new List<T_4_Proj_Items>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                T_4_Proj_Items model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n]);
                    // Rows the DAL maps to null are skipped, so the list may be shorter than the
                    // table; an empty table gives an empty list.
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            return GetList("");
        }

        /// <summary>
        /// 根据子项目Id获取子项目信息
        /// </summary>
        /// <param name="_projId">项目Id</param>
        /// <param name="_packGroupId">子项目id</param>
        /// <returns>子项目信息</returns>
        public DataSet GetPackGroupInfoByID(string _projId, string _packGroupId)
        {
            return dal.GetPackGroupInfoByID(_projId, _packGroupId);
        }

        /// <summary>
        /// 根据查询条件获取子项目信息
        /// </summary>
        /// <param name="_projId">项目Id</param>
        /// <param name="_packGroupId">子项目id</param>
        /// <returns>子项目信息</returns>
        public DataSet GetPackByCondition(string _projId, string _packGroupId)
        {
            return dal.GetPackByCondition(_projId, _packGroupId);
        }

        /// <summary>
        /// 包组状态修改提交评标会报表
        /// </summary>
        /// <param name="projectID">项目ID</param>
        /// <param name="packID">包组ID</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="value">值</param>
        public int UpdatePackState(string projectID,string packID, string fieldName, string value)
        {
            return dal.UpdatePackState(projectID, packID, fieldName, value);
        }

        /// <summary>
        /// 包组ID、项目编号、项目子项目编号、项目专家申请表编号
        /// </summary>
        /// <param name="pPackGroupId">包组ID.</param>
        /// <param name="pProjId">项目编号.</param>
        /// <param name="pSubProjId">项目子项目编号.</param>
        /// <param name="pApplyId">专家提交申请编号.</param>
        /// <returns>数据集合</returns>
        public DataSet GetPackGroupInfoByID(string pPackGroupId, string pProjId, string pSubProjId, string pApplyId)
        {
            try
            {
                // Calls the DAL's static overload, which needs no DAL instance; the catch only
                // rethrows, keeping the original stack trace.
                DataSet dataSet = DAL_T_4_Proj_Items.GetPackGroupInfoByID(pPackGroupId, pProjId, pSubProjId, pApplyId);
                return dataSet;
            }
            catch 
            {
                throw;
            }
        }
        /// <summary>
        /// 获取项目的子项目列表信息
        /// </summary>
        /// <param name="pProjId">项目编号</param>
        /// <param name="pExpertApplyId">项目专家编号</param>
        /// <returns>项目的子项目列表信息</returns>
        public DataSet GetPackGroupInfo(string pProjId, string pExpertApplyId)
        {
            try
            {
                // Uses the static DAL query; GetPackGroupInfoForRating calls the same query and
                // then filters its result.
                DataSet dataSet = DAL_T_4_Proj_Items.GetPackGroupInfo(pProjId,pExpertApplyId);
                return dataSet;
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// 通过项目编号、端口号获取项目的子项目评标信息
        /// </summary>
        /// <param name="pProjId">项目编号.</param>
        /// <param name="pExpertApplyId">项目专家表编号.</param>
        /// <param name="port">端口号</param>
        /// <returns>子项目评标信息</returns>
        public DataSet GetPackGroupInfoForRating(string pProjId, string pExpertApplyId,string port)
        {
            try
            {
                string id = "";
                // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for
                // null, which then matches only a server registered on port 0.
                int porttmp = Convert.ToInt32(port);
                // id stays empty when no server entry has this port; the filter below then keeps
                // only rows whose Proj_Items_Id prints as empty.
                foreach (var item in ServiceParasManage.DicPackageServerObject)
                {
                    if (item.Value.HostPort == porttmp)
                    {
                        id = item.Key;
                        break;
                    }
                }
                DataSet dataSet = DAL_T_4_Proj_Items.GetPackGroupInfo(pProjId, pExpertApplyId);
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // The index advances only when a row is kept, because RemoveAt shifts later
                    // rows down into the current slot. Example: rows A, B, A with id A: index 0 is
                    // kept, B is removed at index 1, the second A moves to 1 and is kept, leaving
                    // two rows.
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; )
                    {
                        if (dataSet.Tables[0].Rows[i]["Proj_Items_Id"].ToString().Equals(id))
                        {
                            i = i + 1;
                        }
                        else
                        {
                            dataSet.Tables[0].Rows.RemoveAt(i);
                        }
                    }
                }
                // The same DataSet is returned after filtering in place, so removed rows are gone
                // from it rather than hidden.
                return dataSet;
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// 更改子项目的状态（修正计划处理、编制招标文件附件中多次提交的问题）
        /// </summary>
        /// <param name="pModel">子项目状态更改实体信息.</param>
        /// <returns>成功true；失败false</returns>
        public bool UpdatePackGroupStatus(T_4_Proj_Items pModel)
        {
            try
            {
                bool isUpdateSuccess = false;
                // A null model returns false without touching the DAL; otherwise only UUID and
                // Pack_State are passed on, and the model's other properties are not used.
                if (pModel==null)
                {
                    return isUpdateSuccess;
                }
                isUpdateSuccess = DAL_T_4_Proj_Items.UpdatePackGroupStatus(pModel.UUID, pModel.Pack_State);
                return isUpdateSuccess;
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// 获取子项目的附件信息
        /// </summary>
        /// <param name="pProjId">项目编号.</param>
        /// <param name="pPackId">子项目编号.</param>
        /// <returns>附件Id</returns>
        public string GetPurchaseFileInfoByProjIdAndPackId(string pProjId, string pPackId)
        {
            return new DAL_T_4_Proj_Items().GetPurchaseFileInfoByProjIdAndPackId(pProjId,pPackId);
        }
        /// <summary>
        /// 设置放弃招标的子项目及其原因等相关信息
        /// </summary>
        /// <param name="projectId">项目编号.</param>
        /// <param name="packGroupId">子项目编号.</param>
        /// <param name="overInfo">取消招标原因.</param>
        /// <returns>成功true；失败false</returns>
        public static bool SetPackGroupAbandonedTender(string projectId, string packGroupId, string overInfo)
        {
            try
            {
                bool isSetSuccess = false;
                isSetSuccess = new DAL_T_4_Proj_Items().SetPackGroupAbandonedTender(projectId, packGroupId, overInfo);
                return isSetSuccess;
            }
            catch 
            {
                throw;
            }
        }
        /// <summary>
        /// 查看放弃招标的原因
        /// </summary>
        /// <param name="projectId">项目编号</param>
        /// <param name="packGroupId">子项目编号</param>
        public DataSet GetPackGroupEncy(string projectId, string packGroupId)
        {
            return new DAL_T_4_Proj_Items().GetPackGroupEncy(projectId, packGroupId);
        }
        #endregion  BasicMethod
    }
}
