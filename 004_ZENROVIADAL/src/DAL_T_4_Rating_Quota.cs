/*
 * Stores the rating indicators of a project's pack groups, which form a tree through
 * Parent_Quota_Id pointing at another row's Quota_Id. Reads return a raw DataSet or DataTable, or
 * a typed list built by ToList through DalModel.ToModel. Writes insert rows, update them by
 * project and Quota_Id, or delete them by kind or by id. The class also saves and reads expert
 * promit rows in T_4_RatingPromit and builds the indicator table placed into purchase documents. A
 * shared static instance serves the static lookup.
 */
using System.Collections.Generic;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 评分指标数据类：T_4_Rating_Quota（评审办法不作查询条件，界面传入的是固定值）
    /// </summary>
    public class DAL_T_4_Rating_Quota : DalBase
    {
        /// <summary> 单例 </summary>
        public static DAL_T_4_Rating_Quota instance = new DAL_T_4_Rating_Quota();

        /// <summary>
        /// Insert column list. UpdateRatingQuota uses its own shorter list.
        /// </summary>
        private const string Columns = "UUID,Quota_Id,Method_Id,Template_Id,Proj_Id,PackGroup_Id,Quota_Nm,Quota_Kind,Quota_Compare,Quota_Assess,Quota_Highest,Quota_Lowest,Quota_Score,Quota_Weighting,Quota_level,Parent_Quota_Id";

        /// <summary>
        /// 按各非空条件取评分指标
        /// </summary>
        public static DataSet GetRatingQuotaByID(string pUUID, string pQuotaId, string pMethodId, string pProjID, string pPackGroupId)
        {
            // The five columns are matched in order to the five values.
            return DalModel.SelectWhere(instance, "T_4_Rating_Quota", "UUID,Quota_Id,Method_Id,Proj_Id,PackGroup_Id", pUUID, pQuotaId, pMethodId, pProjID, pPackGroupId);
        }

        /// <summary>
        /// 指标的父指标名称
        /// </summary>
        public DataTable GetParentRatingQuotaName(string quotaId)
        {
            // The parent is found by Quota_Id alone. If that Quota_Id exists in several projects
            // or pack groups, one name comes back for each matching parent row.
            return DataAccess.ExecuteDataset("select p.Quota_Nm from T_4_Rating_Quota a inner join T_4_Rating_Quota p on a.Parent_Quota_Id = p.Quota_Id where a.Quota_Id = @Quota_Id", DalModel.Parms("@Quota_Id", quotaId)).Tables[0];
        }

        /// <summary>
        /// 项目包组中名为quotaName的指标的父指标名称
        /// </summary>
        public DataTable GetParentRatingQuotaName(string projectId, string packageGroupId, string quotaName)
        {
            // This overload also requires the parent to share the child's project and pack group.
            // The child is found by name, not by id.
            string strSql = "select p.Quota_Nm from T_4_Rating_Quota a inner join T_4_Rating_Quota p on a.Parent_Quota_Id = p.Quota_Id and a.Proj_Id = p.Proj_Id and a.PackGroup_Id = p.PackGroup_Id where a.Proj_Id = @Proj_Id and a.PackGroup_Id = @PackGroup_Id and a.Quota_Nm = @Quota_Nm";
            return DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Proj_Id", projectId, "@PackGroup_Id", packageGroupId, "@Quota_Nm", quotaName)).Tables[0];
        }

        /// <summary>
        /// 项目中未选入评审办法的指标
        /// </summary>
        public DataTable GetRatingQuotaByMethodID(string pProjID)
        {
            // Returns the indicators whose Method_Id is null or empty.
            return DataAccess.ExecuteDataset("select * from T_4_Rating_Quota where Proj_Id = @Proj_Id and (Method_Id is null or Method_Id = '')", DalModel.Parms("@Proj_Id", pProjID)).Tables[0];
        }

        public DataTable GetRatingQuotaByID(string proj_ID, string group_ID)
        {
            return DalModel.SelectWhere(this, "T_4_Rating_Quota", "Proj_Id,PackGroup_Id", proj_ID, group_ID).Tables[0];
        }

        public bool InsertTable(T_4_Rating_Quota model)
        {
            return DataAccess.ExecuteNonQuery(DalModel.InsertSql("T_4_Rating_Quota", Columns), DalModel.Params(model, Columns)) > 0;
        }

        public List<T_4_Rating_Quota> SelectRatingQuotaByID(string projId, string methodID)
        {
            // Filters by project alone, across all its pack groups.
            return ToList(DalModel.SelectWhere(this, "T_4_Rating_Quota", "Proj_Id", projId));
        }

        /// <summary>
        /// 模板在包组（空为模板通用）下的指标
        /// </summary>
        public List<T_4_Rating_Quota> SelectRatingQuotaByID(string templateID, string groupId, string methodID)
        {
            // @NoGroup is '' when groupId is null or empty, and that also admits rows with a null
            // PackGroup_Id. Example: a null groupId matches PackGroup_Id '' or null. G1 matches
            // only G1, because G1 = '' is false.
            string strSql = "select * from T_4_Rating_Quota where Template_Id = @Template_Id and (PackGroup_Id = @PackGroup_Id or (PackGroup_Id is null and @NoGroup = ''))";
            return ToList(DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Template_Id", templateID, "@PackGroup_Id", groupId ?? "", "@NoGroup", groupId ?? "")));
        }

        /// <summary>
        /// 指标的子指标
        /// </summary>
        public List<T_4_Rating_Quota> SelectRatingQuotaClinds(string projId, string groupId, string quotaId)
        {
            string strSql = "select * from T_4_Rating_Quota where Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id and Parent_Quota_Id = @Parent_Quota_Id";
            // Returns direct children only. Deeper levels need one more call per child.
            return ToList(DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Proj_Id", projId, "@PackGroup_Id", groupId, "@Parent_Quota_Id", quotaId)));
        }

        public bool IsExistsPackgroupQuota(string projId, string groupId, string methodID)
        {
            // True when the pack group has any indicator.
            return DalModel.SelectWhere(this, "T_4_Rating_Quota", "Proj_Id,PackGroup_Id", projId, groupId).Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// 修改指标；isChecked时修改项目所有包组中的同一指标
        /// </summary>
        public void UpdateRatingQuota(T_4_Rating_Quota model, bool isChecked)
        {
            string cols = "Quota_Nm,Quota_Kind,Quota_Compare,Quota_Assess,Quota_Highest,Quota_Lowest,Quota_Weighting";
            // With isChecked, the pack-group test is dropped, so every row in the project sharing
            // the Quota_Id is updated. The parameter list drops PackGroup_Id to match. Score,
            // level, parent and template columns are left as they are.
            string where = "Proj_Id=@Proj_Id and Quota_Id=@Quota_Id" + (isChecked ? "" : " and PackGroup_Id=@PackGroup_Id");
            DataAccess.ExecuteNonQuery(DalModel.UpdateSql("T_4_Rating_Quota", cols, where), DalModel.Params(model, cols + ",Proj_Id,Quota_Id" + (isChecked ? "" : ",PackGroup_Id")));
        }

        public void DeleteRatingQuotaByKindID(string proj_ID, string packGroup_ID, string kindID)
        {
            // Removes every indicator of that Quota_Kind in the pack group. Nothing is returned,
            // so callers cannot tell whether any row was deleted.
            DataAccess.ExecuteNonQuery("delete from T_4_Rating_Quota where Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id and Quota_Kind = @Quota_Kind", DalModel.Parms("@Proj_Id", proj_ID, "@PackGroup_Id", packGroup_ID, "@Quota_Kind", kindID));
        }

        public void DeleteRatingQuotaByID(string proj_ID, string packGroup_ID, string quotaId)
        {
            // Deletes by Quota_Id only. Rows whose Parent_Quota_Id points to the deleted row stay.
            DataAccess.ExecuteNonQuery("delete from T_4_Rating_Quota where Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id and Quota_Id = @Quota_Id", DalModel.Parms("@Proj_Id", proj_ID, "@PackGroup_Id", packGroup_ID, "@Quota_Id", quotaId));
        }

        /// <summary>
        /// 项目（包组非空时限该包组）的指标名称
        /// </summary>
        public IList<string> SelectRatingQuotaNames(string projId, string groupId)
        {
            IList<string> names = new List<string>();
            foreach (DataRow row in DalModel.SelectWhere(this, "T_4_Rating_Quota", "Proj_Id,PackGroup_Id", projId, groupId).Tables[0].Rows)
            {
                // Names keep database order and repeat when several pack groups share a name.
                names.Add(row["Quota_Nm"].ToString());
            }
            return names;
        }

        /// <summary>
        /// where为完整的条件子句（含where）
        /// </summary>
        public DataSet GetQuota(string where)
        {
            // where must carry its own where keyword. An empty string returns all indicators.
            return DataAccess.ExecuteDataset("select * from T_4_Rating_Quota " + where);
        }

        /// <summary>
        /// 保存专家提成比例
        /// </summary>
        public bool InsertData(T_4_RatingPromit model)
        {
            string cols = "UUID,Proj_Id,PackGroup_Id,Expert_Id,Promit_Date,Promit_Content";
            return DataAccess.ExecuteNonQuery(DalModel.InsertSql("T_4_RatingPromit", cols), DalModel.Params(model, cols)) > 0;
        }

        public DataSet SelectExpertPromit(string pProjID, string pPackGroupId, string pExpertId)
        {
            return DalModel.SelectWhere(this, "T_4_RatingPromit", "Proj_Id,PackGroup_Id,Expert_Id", pProjID, pPackGroupId, pExpertId);
        }

        /// <summary>
        /// 写入采购文件的评审指标表（列名即表头）
        /// </summary>
        public DataSet SelectRatingQuotaInsertInTable(string projId)
        {
            // The inner join on PackGroup_Id = Proj_Items_Id drops indicators whose pack group is
            // missing from T_4_Proj_Items. The aliases become the table headers.
            string strSql = "select b.PackGroup_Nm as 包组名称, a.Quota_Nm as 评审指标, a.Quota_Assess as 评审标准, a.Quota_Weighting as 权重 from T_4_Rating_Quota a inner join T_4_Proj_Items b on a.Proj_Id = b.Proj_Id and a.PackGroup_Id = b.Proj_Items_Id where a.Proj_Id = @Proj_Id";
            return DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Proj_Id", projId));
        }

        private static List<T_4_Rating_Quota> ToList(DataSet ds)
        {
            List<T_4_Rating_Quota> list = new List<T_4_Rating_Quota>();
            // Maps every row of the first table. An empty table gives an empty list.
            foreach (DataRow row in ds.Tables[0].Rows) list.Add(DalModel.ToModel<T_4_Rating_Quota>(row));
            return list;
        }
    }
}
