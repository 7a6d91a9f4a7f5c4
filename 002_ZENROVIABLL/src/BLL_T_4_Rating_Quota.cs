/*
 * Exposes scoring-criterion (quota) queries and updates plus expert memo records, mostly by
 * forwarding to DAL_T_4_Rating_Quota through its static instance, its static methods or fresh
 * instances. The class's own logic resolves quota names. GetT_4_Rating_QuotaById builds a minimal
 * model from the first matching row, and GetRootParentRatingQuotaName follows Parent_Quota_Id
 * links through it until it reaches a quota with no parent. SelectRatingQuotaInsertInTable turns
 * imported quotas into one dictionary per row, ordered by package name.
 */
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using ZENROVIA.IBLL;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using ZENROVIA.Net.Server;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 业务逻辑类BLL_T_4_Rating_Quota 的摘要说明。
    /// </summary>
    public class BLL_T_4_Rating_Quota : IBLL_T_4_Rating_Quota
    {
        /// <summary> 单例 </summary>
        public static BLL_T_4_Rating_Quota instance = new BLL_T_4_Rating_Quota();

        /// <summary>
        /// 获取一个项目的包组确定的评分指标
        /// </summary>
        /// <param name="pUUID">唯一标识符,可选的.</param>
        /// <param name="pProjID">项目编号,可选的.</param>
        /// <param name="pMethodId">评分方法ID,可选的.</param>
        /// <param name="pPackGroupId">包组编号,可选的.</param>
        /// <returns>数据表</returns>
        public DataSet GetRatingQuotaByID(string pUUID, string pQuotaId, string pMethodId, string pProjID, string pPackGroupId)
        {
            try
            {
                // Calls the static DAL method directly; the catch only rethrows, so errors keep
                // their original stack trace.
                return DAL_T_4_Rating_Quota.GetRatingQuotaByID(pUUID, pQuotaId, pMethodId, pProjID, pPackGroupId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据指标Id，获取其父指标名称
        /// </summary>
        /// <param name="quotaId">指标Id</param>
        /// <returns>父指标名称</returns>
        public string GetParentRatingQuotaName(string quotaId)
        {
            DAL_T_4_Rating_Quota dal = new DAL_T_4_Rating_Quota();
            System.Data.DataTable dt = dal.GetParentRatingQuotaName(quotaId);
            // An empty table gives string.Empty. A DBNull first cell passes the null check but
            // prints as an empty string, so it also yields an empty result; a null DataTable from
            // the DAL would throw here.
            if (dt.Rows.Count>0&&dt.Rows[0][0]!=null)
            {
                return dt.Rows[0][0].ToString(); 
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 根据指标Id，获取其根父指标名称
        /// </summary>
        /// <param name="quotaId">指标Id</param>
        /// <returns>根父指标名称</returns>
        public string GetRootParentRatingQuotaName(string quotaId)
        {
            // Each level of the walk uses a new BLL instance for its lookup; nothing is carried
            // between levels besides the id argument.
            BLL_T_4_Rating_Quota bll = new BLL_T_4_Rating_Quota();
            T_4_Rating_Quota model = bll.GetT_4_Rating_QuotaById(quotaId);
            if (model!=null)
            {
                // Recurses until a quota with an empty parent id. Example: C has parent B, B has
                // parent A, and A has none, so three lookups return A's name. The chain must end,
                // since there is no depth limit or visited set.
                if (string.IsNullOrEmpty(model.Parent_Quota_Id))
                {
                    return model.Quota_Nm;
                }
                else
                {
                    return GetRootParentRatingQuotaName(model.Parent_Quota_Id);
                }
            }
            else//若没有无法取出 
            {
                // When the id itself is not found, the name comes from the single-level parent
                // query for that id instead, which gives string.Empty when it finds nothing.
                return GetParentRatingQuotaName(quotaId);
            }
        }

        /// <summary>
        /// 根据指标ID获取model
        /// </summary>
        /// <param name="quotaId">指标ID</param>
        /// <returns>T_4_Rating_Quota</returns>
        public T_4_Rating_Quota GetT_4_Rating_QuotaById(string quotaId)
        {
            // Only the quota id, the second argument, is filled; the other four filters are passed
            // as empty strings.
            DataSet ds = GetRatingQuotaByID("", quotaId, "", "", "");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow _dr = ds.Tables[0].Rows[0];
                T_4_Rating_Quota model = new T_4_Rating_Quota();
                // Appending "" turns a DBNull or null cell into an empty string, which lets
                // IsNullOrEmpty in the root lookup recognise a top-level quota; only these two
                // properties are set.
                model.Quota_Nm = _dr["Quota_Nm"] + "";
                model.Parent_Quota_Id = _dr["Parent_Quota_Id"] + "";
                return model;
            }
            return null;
        }
  

        /// <summary>
        /// 根据项目ID，分组ID和目标指标名称，获取其父指标名称
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <param name="packageGroupId">项目分组ID</param>
        /// <param name="quotaName">指标名称</param>
        /// <returns>父指标名称</returns>
        public string GetParentRatingQuotaName(string projectId, string packageGroupId, string quotaName)
        {
            DAL_T_4_Rating_Quota dal = new DAL_T_4_Rating_Quota();
            // Same first-cell rule as the single-id overload, but the parent is found from the
            // project, package group and quota name.
            System.Data.DataTable dt = dal.GetParentRatingQuotaName(projectId, packageGroupId, quotaName);
            if (dt.Rows.Count > 0 && dt.Rows[0][0] != null)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取一个项目的评标方法的评分指标
        /// </summary>
        /// <param name="pProjID">项目编号,可选的.</param>
        /// <returns>数据表</returns>
        public DataTable GetRatingQuotaByMethodID(string pProjID)
        {
            try
            {
                DAL_T_4_Rating_Quota pDalQuota = new DAL_T_4_Rating_Quota();
                return pDalQuota.GetRatingQuotaByMethodID(pProjID);
            }
            catch
            {
                throw;
            }
        }

		/// <summary>
		/// 根据项目ID,组ID
		/// </summary>
		/// <param name="proj_ID">项目ID</param>
		/// <param name="group_ID">组ID</param>
		/// <returns>评分指标。(40024,40010)取模板,(40025)取组ID</returns>
        public DataTable GetRatingQuotaByID(string proj_ID, string group_ID)
        {
            // Uses the DAL's static instance, which every caller shares, as do the methods below.
            return DAL_T_4_Rating_Quota.instance.GetRatingQuotaByID(proj_ID, group_ID);
        }

        /// <summary>新增评分指标</summary>
        /// <param name="model">评分指标</param>
        /// <returns>是否成功</returns>
        public bool InsertTable(T_4_Rating_Quota model)
        {
            return DAL_T_4_Rating_Quota.instance.InsertTable(model);
        }

        /// <summary>
        /// 查询评分指标
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <param name="methodID">方法ID</param>
        /// <returns>评分指标</returns>
        public List<T_4_Rating_Quota> SelectRatingQuotaByID(string projId, string methodID)
        {
            return DAL_T_4_Rating_Quota.instance.SelectRatingQuotaByID(projId, methodID);
        }

        /// <summary>
        /// 查询评分指标
        /// </summary>
        /// <param name="templateID">标段ID</param>
        /// <param name="groupId">项目ID</param>
        /// <param name="methodID">方法ID</param>
        /// <returns>评分指标</returns>
        public List<T_4_Rating_Quota> SelectRatingQuotaByID(string templateID, string groupId, string methodID)
        {
            return DAL_T_4_Rating_Quota.instance.SelectRatingQuotaByID(templateID, groupId, methodID);
        }

        /// <summary>
        /// 子项目已添加指标信息
        /// </summary>
        /// <param name="projId">项目Id</param>
        /// <param name="groupId">子项目组ID</param>
        /// <param name="quotaId">评分指标ID</param>
        /// <returns>子项目已添加指标信息</returns>
        public List<T_4_Rating_Quota> SelectRatingQuotaClinds(string projId, string groupId, string quotaId)
        {
            return DAL_T_4_Rating_Quota.instance.SelectRatingQuotaClinds(projId, groupId, quotaId);
        }

        /// <summary>
        /// 通过项目Id和子项目组ID来查询数据是否已存在
        /// </summary>
        /// <param name="projId">项目Id</param>
        /// <param name="groupId">子项目组ID</param>
        /// <param name="methodID">评标方法ID</param>
        /// <returns>true：存在；false：不存在</returns>
        public bool IsExistsPackgroupQuota(string projId, string groupId, string methodID)
        {
            return DAL_T_4_Rating_Quota.instance.IsExistsPackgroupQuota(projId, groupId, methodID);
        }

        /// <summary>修改评分指标信息</summary>        
        /// <param name="isChecked">是否有导入的专家(true,false)</param>
        public void UpdateRatingQuota(T_4_Rating_Quota model,bool isChecked)
        {
            // isChecked is passed through unchanged; how it changes the update is decided by the
            // DAL.
            DAL_T_4_Rating_Quota.instance.UpdateRatingQuota(model, isChecked);
        }

        /// <summary>
        /// 根据项目Id和子项目组ID删除已添加的评分指标
        /// </summary>
        /// <param name="proj_ID">项目Id</param>
        /// <param name="packGroup_ID">子项目组ID</param>
        /// <param name="kindID">分类ID</param>
        /// <remarks>修改时间：2015.12.07 传入ID改为分类ID删除,删除分类下所有指标</remarks>
        public void DeleteRatingQuotaByKindID(string proj_ID, string packGroup_ID,string kindID)
        {
            DAL_T_4_Rating_Quota.instance.DeleteRatingQuotaByKindID(proj_ID, packGroup_ID, kindID);
        }

        /// <summary>
        /// 根据项目Id和子项目组ID删除已添加的评分指标
        /// </summary>
        /// <param name="proj_ID">项目Id</param>
        /// <param name="packGroup_ID">子项目组ID</param>
        public void DeleteRatingQuotaByID(string proj_ID, string packGroup_ID,string quotaId)
        {
            DAL_T_4_Rating_Quota.instance.DeleteRatingQuotaByID(proj_ID, packGroup_ID, quotaId);
        }

        /// <summary>
        /// 查询指标名称
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <param name="groupId">分组ID</param>
        /// <returns>指标名称列表</returns>
        public IList<string> SelectRatingQuotaNames(string projId,string groupId)
        {
            return DAL_T_4_Rating_Quota.instance.SelectRatingQuotaNames(projId, groupId);
        }

        /// <summary>
        /// 获取牵制指标
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>DataSet</returns>
        public DataSet GetQuota(string where)
        {
            return DAL_T_4_Rating_Quota.instance.GetQuota(where);
        }

        /// <summary>
        /// 添加备注提醒信息
        /// </summary>
        /// <param name="model">备注提醒信息</param>
        /// <returns>true:成功 false：失败</returns>
        public bool InsertData(T_4_RatingPromit model)
        {
            return DAL_T_4_Rating_Quota.instance.InsertData(model);
        }

        /// <summary>
        /// 专家针对项目包组的备忘录
        /// </summary>
        /// <param name="pProjID">项目编号</param>
        /// <param name="pPackGroupId">子项目编号</param>
        /// <param name="pExpertId">专家编号</param>
        /// <returns>数据表</returns>
        public DataSet SelectExpertPromit(string pProjID, string pPackGroupId, string pExpertId)
        {
            return DAL_T_4_Rating_Quota.instance.SelectExpertPromit(pProjID, pPackGroupId, pExpertId);
        }

        /// <summary>
        /// 根据项目ID查询包组中的已导入指标
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <returns>包组已导入指标表</returns>
        public IList<IDictionaryManager<string, string>> SelectRatingQuotaInsertInTable(string projId)
        {
            // Reads Tables[0] without a check, then returns null, not an empty list, when that
            // table has no rows.
            System.Data.DataTable dtQutoa = DAL_T_4_Rating_Quota.instance.SelectRatingQuotaInsertInTable(projId).Tables[0];
            if (dtQutoa != null && dtQutoa.Rows.Count > 0)
            {
                IList<IDictionaryManager<string, string>> lstQutoa = new List<IDictionaryManager<string, string>>();
                // Sorting through a DataView and ToTable yields a new table ordered by the
                // package-name column, which must exist in the result; the DAL's table keeps its
                // original order.
                DataView dv = new DataView(dtQutoa);
                dv.Sort = "包组名称";
                System.Data.DataTable dtQutoaTable = dv.ToTable();
                foreach (DataRow dr in dtQutoaTable.Rows)
                {
                    IDictionaryManager<string, string> dicQutoa = new SortedListManager<string, string>();
                    // Columns are counted on the original table but read by index from the sorted
                    // copy; ToTable keeps the same columns in the same order, so each index names
                    // the same column in both.
                    for (int i = 0; i < dtQutoa.Columns.Count;i++ )
                    {
                        // Each row becomes one dictionary keyed by column name; a DataTable cannot
                        // hold two columns with the same name, so no key is added twice.
                        dicQutoa.Add(dtQutoa.Columns[i].ColumnName, dr[i].ToString());
                    }
                    lstQutoa.Add(dicQutoa);
                }
                return lstQutoa;
            }
            return null;
        }
    }
}
