/*
 * A thin business layer over DAL_T_3_Rating_Quota for rating quotas and expert commission data,
 * where most methods forward their arguments and return the DAL result unchanged. The name lookups
 * add logic of their own: they read the first cell of a DAL table and return an empty string when
 * there is no value. GetRootParentRatingQuotaName climbs the parent chain one quota at a time
 * through GetT_3_Rating_QuotaById, which builds a partial model from the five-filter
 * GetRatingQuotaByID. The DAL is reached three ways: through a static method, a new DAL object or
 * the DAL's shared instance.
 */
using System.Data;
using System.Collections.Generic;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 评分指标数据逻辑处理
    /// </summary>
    public class BLL_T_3_Rating_Quota: ZENROVIA.IBLL.IBLL_T_3_Rating_Quota
    {
        #region

        /// <summary>
        /// 获取评分指标
        /// </summary>
        /// <param name="quotaId"></param>
        /// <param name="pRatingMethodId"></param>
        /// <param name="pProjID"></param>
        /// <param name="pPackGroupId"></param>
        /// <returns></returns>
        public DataSet GetRatingQuotaByID(string pUUID, string pQuotaId, string pMethodId, string pProjID, string pPackGroupId)
        {
            try
            {
                // Only the quota id or the other filters are passed to the static DAL method; the
                // catch only rethrows, so any exception reaches the caller unchanged with its
                // stack intact.
                return ZENROVIA.DAL.DAL_T_3_Rating_Quota.GetRatingQuotaByID(pUUID, pQuotaId, pMethodId, pProjID, pPackGroupId);
            }
            catch
            {
                throw;
            }
        }


        #endregion

        /// <summary>
        /// 获取父级评分指标
        /// </summary>
        /// <param name="quotaId"></param>
        /// <returns></returns>
        public string GetParentRatingQuotaName(string quotaId)
        {
            // Only the first column of the first row is read, and a table with no rows gives an
            // empty string.
            DAL.DAL_T_3_Rating_Quota dal = new ZENROVIA.DAL.DAL_T_3_Rating_Quota();
            System.Data.DataTable dt = dal.GetParentRatingQuotaName(quotaId);
            if (dt.Rows.Count > 0)
            {
                // A database NULL arrives as DBNull, not null, so it passes this check; its
                // ToString is an empty string, which is the same result as having no row.
                if (dt.Rows[0][0] != null)
                {
                    return dt.Rows[0][0].ToString();
                }
                else return string.Empty;
            }
            else return string.Empty;
        }

        /// <summary>
        /// 获取指标的根节点评分指标名称
        /// </summary>
        /// <param name="quotaId"></param>
        /// <returns></returns>
        public string GetRootParentRatingQuotaName(string quotaId)
        {
            // Climbs from the given quota to the top of its parent chain, one lookup per level,
            // through a new instance of this class; the class keeps no instance fields, so this
            // acts the same as calling on this object.
            BLL_T_3_Rating_Quota bll = new BLL_T_3_Rating_Quota();
            Model.T_3_Rating_Quota model = bll.GetT_3_Rating_QuotaById(quotaId);
            if (model != null)
            {
                // GetT_3_Rating_QuotaById builds Parent_Quota_Id with + "", so a NULL parent
                // column becomes an empty string and the climb stops at this quota.
                if (string.IsNullOrEmpty(model.Parent_Quota_Id))
                {
                    return model.Quota_Nm;
                }
                else
                {
                    // Example: C has parent B, B has parent A, and A has no parent; the calls go
                    // C, then B, then A, and return A's Quota_Nm.
                    return GetRootParentRatingQuotaName(model.Parent_Quota_Id);
                }
            }
            else
            {
                // A quota that is not found at any level, including one partway up the chain,
                // falls back to the DAL's parent-name query for that id and returns its result.
                return GetParentRatingQuotaName(quotaId);
            }
        }

        /// <summary>
        /// 根据Id获取评分指标
        /// </summary>
        /// <param name="quotaId"></param>
        /// <returns></returns>
        public Model.T_3_Rating_Quota GetT_3_Rating_QuotaById(string quotaId)
        {
            // Only the quota id is supplied; the UUID, method, project and package-group filters
            // go to the DAL as empty strings, and the DAL decides how it treats them.
            DataSet dt = GetRatingQuotaByID("", quotaId, "", "", "");
            if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count>0)
            {
                // Only the first row is used, and only the name and parent id are filled in; every
                // other property of the model keeps its default.
                DataRow row = dt.Tables[0].Rows[0];
                Model.T_3_Rating_Quota model = new Model.T_3_Rating_Quota();
                // Appending "" turns a DBNull cell into an empty string instead of throwing, and
                // GetRootParentRatingQuotaName relies on this.
                model.Quota_Nm = row["Quota_Nm"] + "";
                model.Parent_Quota_Id = row["Parent_Quota_Id"]+"";
                return model;
            }
            // Null means the DAL returned no dataset, no table or no row;
            // GetRootParentRatingQuotaName uses null to choose its fallback.
            return null;
        }

        /// <summary>
        /// 根据项目id,指标名称获取，父级指标名称
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="quotaName"></param>
        /// <returns></returns>
        public string GetParentRatingQuotaName(string projectId,string packageGroupId, string quotaName)
        {
            DAL.DAL_T_3_Rating_Quota dal = new ZENROVIA.DAL.DAL_T_3_Rating_Quota();
            // Uses the same first-cell rule as the single-id overload: no row, or a NULL cell,
            // gives an empty string.
            DataTable dt = dal.GetParentRatingQuotaName(projectId, packageGroupId, quotaName);
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0][0] != null)
                {
                    return dt.Rows[0][0].ToString();
                }
                else return string.Empty;
            }
            else return string.Empty;
        }

        /// <summary>
        /// 获取未被选中的评分指标
        /// </summary>
        /// <param name="pProjID"></param>
        /// <param name="pRatingMethodID"></param>
        /// <returns></returns>
        public DataTable GetRatingQuotaByMethodID(string pProjID)
        {
            try
            {
                DAL.DAL_T_3_Rating_Quota dal = new DAL.DAL_T_3_Rating_Quota();
                // The catch only rethrows, so DAL exceptions reach the caller unchanged.
                return dal.GetRatingQuotaByMethodID(pProjID);
            }
            catch
            {
                throw;
            }
        }


		/// <summary>
		/// A shared instance, created when the type is first initialised, for callers that do not
		/// build their own.
		/// </summary>
		public static BLL_T_3_Rating_Quota instance = new BLL_T_3_Rating_Quota();

        /// <summary>
        /// 获取 根据UUID,分包组id评分指标（UUID，分包组都不存在获取系统模板的项目指标）
        /// </summary>
        /// <param name="proj_ID"></param>
        /// <returns></returns>
        public DataTable GetRatingQuotaByID(string proj_ID, string group_ID)
        {
            // Unlike the five-argument overload, this goes through the DAL's shared instance and
            // returns a single table instead of a dataset.
            return DAL.DAL_T_3_Rating_Quota.instance.GetRatingQuotaByID(proj_ID, group_ID);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model"></param>
        public bool InsertTable(ZENROVIA.Model.T_3_Rating_Quota model)
        {
            // The returned flag is the DAL's result, passed through without any check here.
            return ZENROVIA.DAL.DAL_T_3_Rating_Quota.instance.InsertTable(model);
        }

        /// <summary>
        /// 评分指标查询
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="methodID"></param>
        public List<ZENROVIA.Model.T_3_Rating_Quota> SelectRatingQuotaByID(string projId, string methodID)
        {
            return ZENROVIA.DAL.DAL_T_3_Rating_Quota.instance.SelectRatingQuotaByID(projId, methodID);
        }
      
        /// <summary>
        /// 评分指标查询
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="groupId"></param>
        /// <param name="methodID"></param>
        public List<ZENROVIA.Model.T_3_Rating_Quota> SelectRatingQuotaByID(string templateID, string groupId, string methodID)
        {
            return ZENROVIA.DAL.DAL_T_3_Rating_Quota.instance.SelectRatingQuotaByID(templateID, groupId, methodID);
        }
      
        /// <summary>
        /// 评分指标查询
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="templateID"></param>
        /// <param name="quotaId"></param>
        public List<ZENROVIA.Model.T_3_Rating_Quota> SelectRatingQuotaClinds(string projId, string groupId, string quotaId)
        {
            return ZENROVIA.DAL.DAL_T_3_Rating_Quota.instance.SelectRatingQuotaClinds(projId, groupId, quotaId);
        }
 
        /// <summary>
        /// 验证采购包组是否已经保存评分指标
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="groupId"></param>
        public bool IsExistsPackgroupQuota(string projId, string groupId, string methodID)
        {
            return ZENROVIA.DAL.DAL_T_3_Rating_Quota.instance.IsExistsPackgroupQuota(projId, groupId, methodID);
        }
        
        /// <summary>
        /// 修改评分指标
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isChecked"></param>
        public void UpdateRatingQuota(ZENROVIA.Model.T_3_Rating_Quota model, bool isChecked)
        {
            // isChecked goes to the DAL unchanged, and the DAL alone decides what it changes.
            ZENROVIA.DAL.DAL_T_3_Rating_Quota.instance.UpdateRatingQuota(model, isChecked);
        }

        /// <summary>
        /// 删除指标
        /// </summary>
        /// <param name="proj_Id"></param>
        /// <param name="group_Id"></param>
        /// <param name="isChecked"></param>
        public void DeleteRatingQuotaByKindID(string proj_ID, string packGroup_ID, string kindID)
        {
            // The project and package group scope the delete together with the kind id; all three
            // are forwarded as given.
            ZENROVIA.DAL.DAL_T_3_Rating_Quota.instance.DeleteRatingQuotaByKindID(proj_ID, packGroup_ID, kindID);
        }

        /// <summary>
        /// 删除指标
        /// </summary>
        /// <param name="proj_Id"></param>
        /// <param name="group_Id"></param>
        /// <param name="isChecked"></param>
        public void DeleteRatingQuotaByID(string proj_ID, string packGroup_ID, string quotaId)
        {
            // Same scoping as DeleteRatingQuotaByKindID, but it deletes by quota id.
            ZENROVIA.DAL.DAL_T_3_Rating_Quota.instance.DeleteRatingQuotaByID(proj_ID, packGroup_ID, quotaId);
        }

        /// <summary>
        /// 评分指标查询
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="methodID"></param>
        public IList<string> SelectRatingQuotaNames(string projId, string groupId)
        {
            return ZENROVIA.DAL.DAL_T_3_Rating_Quota.instance.SelectRatingQuotaNames(projId, groupId);
        }

        /// <summary>
        /// 查询 opion菜单绑定数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataSet GetQuota(string where)
        {
             // The where text goes through unchanged, so any quoting that its values need must
             // already be in it.
             return  DAL.DAL_T_3_Rating_Quota.instance.GetQuota(where); 
        }

        /// <summary>
        /// 保存专家提成比例
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertData(ZENROVIA.Model.T_3_RatingPromit model)
        {
            // The DAL insert result is returned as is.
            return DAL.DAL_T_3_Rating_Quota.instance.InsertData(model);
        }


        /// <summary>
        /// 查询 专家提成比例数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataSet SelectExpertPromit(string pProjID, string pPackGroupId, string pExpertId)
        {
            // All three ids are forwarded unchanged to the DAL's expert commission query.
            return DAL.DAL_T_3_Rating_Quota.instance.SelectExpertPromit(pProjID, pPackGroupId, pExpertId);
        }
    }
}
