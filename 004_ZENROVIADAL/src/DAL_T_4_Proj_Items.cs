/*
 * Manages the pack groups of a procurement project: inserts, updates, deletes and filtered reads,
 * with list queries sorted by PackNo. Rows are keyed two ways: by UUID for whole-row updates, and
 * by Proj_Id plus Proj_Items_Id or Items_No for changes to a single column. Some reads build their
 * where clause only from non-empty arguments and bind each value as a parameter. fieldName and
 * strWhere are spliced into the SQL as given. Static members create a fresh instance to reach
 * DataAccess.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 项目包组（标段）数据类：T_4_Proj_Items，包组编号为Proj_Items_Id
    /// </summary>
    public class DAL_T_4_Proj_Items : DalBase
    {
        /// <summary>
        /// UUID must stay first, because Update drops exactly the leading "UUID," to get its set
        /// list.
        /// </summary>
        private const string Columns = "UUID,Proj_Items_Id,Items_No,Proj_Id,Items_Nm,Items_Req,PackGroup_No,PackGroup_Nm,If_Over,Over_Info,Over_Date,Pack_State,If_Jnqc,PackNo,Is_Ds";

        public bool Exists(string _proj_Id)
        {
            // True when the project has any pack group.
            return Convert.ToInt32(DataAccess.ExecuteScalar("select count(*) from T_4_Proj_Items where Proj_Id = @Proj_Id", DalModel.Parms("@Proj_Id", _proj_Id))) > 0;
        }

        public bool Add(T_4_Proj_Items model)
        {
            return DataAccess.ExecuteNonQuery(DalModel.InsertSql("T_4_Proj_Items", Columns), DalModel.Params(model, Columns)) > 0;
        }

        /// <summary>
        /// 在一个事务中写入
        /// </summary>
        public bool Add(List<T_4_Proj_Items> list)
        {
            // True only when ExecuteTran reports as many rows as the list holds.
            return DalModel.ExecuteTran(this, DalModel.InsertSql("T_4_Proj_Items", Columns), list, Columns) == list.Count;
        }

        /// <summary>
        /// 删除项目的全部包组
        /// </summary>
        public bool Delete(string _proj_Id)
        {
            // Returns false when the project had no pack groups, even though nothing failed.
            return DataAccess.ExecuteNonQuery("delete from T_4_Proj_Items where Proj_Id = @Proj_Id", DalModel.Parms("@Proj_Id", _proj_Id)) > 0;
        }

        public bool Update(T_4_Proj_Items model)
        {
            // Example: Columns minus its first five characters gives
            // Proj_Items_Id,Items_No,...,Is_Ds. UUID is then added to the parameter list so that
            // @UUID is bound for the where clause.
            string cols = Columns.Substring("UUID,".Length);
            return DataAccess.ExecuteNonQuery(DalModel.UpdateSql("T_4_Proj_Items", cols, "UUID=@UUID"), DalModel.Params(model, cols + ",UUID")) > 0;
        }

        /// <summary>
        /// 修改项目中某包号的某一列
        /// </summary>
        public bool Update(string projectID, string items_No, string fieldName, string value)
        {
            // fieldName is inserted as the column name, and only the value and the two keys are
            // parameters. Rows are matched by Items_No here, not by Proj_Items_Id as in
            // UpdatePackState.
            return DataAccess.ExecuteNonQuery(string.Format("update T_4_Proj_Items set {0} = @Value where Proj_Id = @Proj_Id and Items_No = @Items_No", fieldName), DalModel.Parms("@Value", value, "@Proj_Id", projectID, "@Items_No", items_No)) > 0;
        }

        public T_4_Proj_Items GetModel(string _projId, string _packgroupId)
        {
            DataTable dt = DalModel.SelectWhere(this, "T_4_Proj_Items", "Proj_Id,Proj_Items_Id", _projId, _packgroupId).Tables[0];
            // Only the first matching row is mapped. Returns null when there is none.
            return dt.Rows.Count > 0 ? DataRowToModel(dt.Rows[0]) : null;
        }

        public IList<T_4_Proj_Items> GetModel(string Proj_Id, IList<string> packgroupID)
        {
            IList<T_4_Proj_Items> list = new List<T_4_Proj_Items>();
            foreach (string id in packgroupID)
            {
                // Ids with no row are skipped, so the result can be shorter than packgroupID and
                // its positions need not line up with it.
                T_4_Proj_Items model = GetModel(Proj_Id, id);
                if (model != null) list.Add(model);
            }
            return list;
        }

        public DataSet GetList(string strWhere)
        {
            // A blank strWhere returns every pack group. A null strWhere throws on Trim.
            return DataAccess.ExecuteDataset("select * from T_4_Proj_Items" + (strWhere.Trim() != "" ? " where " + strWhere : "") + " order by PackNo");
        }

        public T_4_Proj_Items DataRowToModel(DataRow row)
        {
            return DalModel.ToModel<T_4_Proj_Items>(row);
        }

        /// <summary>
        /// 项目的包组（包组为空时全部），按包号排序
        /// </summary>
        public DataSet GetPackGroupInfoByID(string _projId, string _packGroupId)
        {
            // The arguments are swapped here, because the static overload takes the pack group
            // first and the project second.
            return GetPackGroupInfoByID(_packGroupId, _projId, null, null);
        }

        /// <summary>
        /// 项目的包组，包组条件为调用方所给的 in 列表，如 ('id1','id2')（同 DAL_Online.GetPackByCondition），其值作参数
        /// </summary>
        public DataSet GetPackByCondition(string _projId, string _packGroupId)
        {
            StringBuilder strSql = new StringBuilder("select * from T_4_Proj_Items where Proj_Id = @Proj_Id");
            QueryParameterCollection parms = DalModel.Parms("@Proj_Id", _projId);
            List<string> ids = new List<string>();
            // Each single-quoted literal in _packGroupId becomes its own parameter, and a doubled
            // quote inside it is read as one quote. Example: ('A1','B''2') binds @Proj_Items_Id0 =
            // A1 and @Proj_Items_Id1 = B'2. A null or quote-free argument adds no pack filter, so
            // every pack group of the project is returned.
            foreach (Match id in Regex.Matches(_packGroupId ?? string.Empty, "'((?:[^']|'')*)'"))
            {
                ids.Add("@Proj_Items_Id" + ids.Count);
                parms.Add(ids[ids.Count - 1], id.Groups[1].Value.Replace("''", "'"));
            }
            if (ids.Count > 0) strSql.Append(" and Proj_Items_Id in (" + string.Join(",", ids) + ")");
            return DataAccess.ExecuteDataset(strSql.Append(" order by PackNo").ToString(), parms);
        }

        public int UpdatePackState(string projectID, string packID, string fieldName, string value)
        {
            // Works like Update with a field name, but is keyed by Proj_Items_Id and returns the
            // row count.
            return DataAccess.ExecuteNonQuery(string.Format("update T_4_Proj_Items set {0} = @Value where Proj_Id = @Proj_Id and Proj_Items_Id = @Proj_Items_Id", fieldName), DalModel.Parms("@Value", value, "@Proj_Id", projectID, "@Proj_Items_Id", packID));
        }

        /// <summary>
        /// 按包组、项目、专家遴选申请（经专家抽取结果）取包组，空条件不限；本表无子项
        /// </summary>
        public static DataSet GetPackGroupInfoByID(string pPackGroupId, string pProjId, string pSubProjId, string pApplyId)
        {
            // 1=1 lets each non-empty filter start with and. If every filter is empty, all pack
            // groups of all projects are returned.
            StringBuilder strSql = new StringBuilder("select * from T_4_Proj_Items where 1=1");
            QueryParameterCollection parms = new QueryParameterCollection();
            if (!string.IsNullOrEmpty(pProjId))
            {
                strSql.Append(" and Proj_Id = @Proj_Id");
                parms.Add("@Proj_Id", pProjId);
            }
            if (!string.IsNullOrEmpty(pPackGroupId))
            {
                strSql.Append(" and Proj_Items_Id = @Proj_Items_Id");
                parms.Add("@Proj_Items_Id", pPackGroupId);
            }
            if (!string.IsNullOrEmpty(pApplyId))
            {
                // Keeps only the pack groups that T_4_ExpertCompare_Result lists for that expert
                // apply.
                strSql.Append(" and Proj_Items_Id in (select PackGroup_Id from T_4_ExpertCompare_Result where ExpertApply_Id = @ExpertApply_Id)");
                parms.Add("@ExpertApply_Id", pApplyId);
            }
            return new DAL_T_4_Proj_Items().DataAccess.ExecuteDataset(strSql.Append(" order by PackNo").ToString(), parms);
        }

        public static DataSet GetPackGroupInfo(string pProjId, string pExpertApplyId)
        {
            return GetPackGroupInfoByID(null, pProjId, null, pExpertApplyId);
        }

        public static bool UpdatePackGroupStatus(string pUUID, string pPackState)
        {
            // Updates by UUID. Returns false when no row has that UUID.
            return new DAL_T_4_Proj_Items().DataAccess.ExecuteNonQuery("update T_4_Proj_Items set Pack_State = @Pack_State where UUID = @UUID", DalModel.Parms("@Pack_State", pPackState, "@UUID", pUUID)) > 0;
        }

        /// <summary>
        /// 项目包组的附件（业务编号为包组）文件路径
        /// </summary>
        public string GetPurchaseFileInfoByProjIdAndPackId(string pProjId, string pPackId)
        {
            string strSql = "select File_Path from T_4_Attach_Files where Business_Id in (select Proj_Items_Id from T_4_Proj_Items where Proj_Id = @Proj_Id and Proj_Items_Id = @Proj_Items_Id)";
            // ExecuteScalar yields only the first row's File_Path. With no attachment, the null or
            // DBNull scalar becomes an empty string through Convert.ToString.
            return Convert.ToString(DataAccess.ExecuteScalar(strSql, DalModel.Parms("@Proj_Id", pProjId, "@Proj_Items_Id", pPackId)));
        }

        /// <summary>
        /// 废标：记下结束标志、原因和日期
        /// </summary>
        public bool SetPackGroupAbandonedTender(string projectId, string packGroupId, string overInfo)
        {
            // If_Over is set to '1', and Over_Date is the application's current time, not the
            // database clock.
            return DataAccess.ExecuteNonQuery("update T_4_Proj_Items set If_Over = '1', Over_Info = @Over_Info, Over_Date = @Over_Date where Proj_Id = @Proj_Id and Proj_Items_Id = @Proj_Items_Id",
                DalModel.Parms("@Over_Info", overInfo, "@Over_Date", DateTime.Now, "@Proj_Id", projectId, "@Proj_Items_Id", packGroupId)) > 0;
        }

        /// <summary>
        /// 包组及其投标优惠率、加密状态（包组为空时全部）
        /// </summary>
        public DataSet GetPackGroupEncy(string projectId, string packGroupId)
        {
            string strSql = "select i.Proj_Items_Id, i.PackGroup_No, i.PackGroup_Nm, d.BidTender_Discount, d.EncryptState from T_4_Proj_Items i left join T_4_BidTender_Discount d on i.Proj_Id = d.Proj_Id and i.Proj_Items_Id = d.Proj_Items_Id where i.Proj_Id = @Proj_Id";
            // The left join keeps pack groups that have no discount, with null BidTender_Discount
            // and EncryptState. A pack group with several discount rows appears once per row.
            if (string.IsNullOrEmpty(packGroupId)) return DataAccess.ExecuteDataset(strSql + " order by i.PackNo", DalModel.Parms("@Proj_Id", projectId));
            return DataAccess.ExecuteDataset(strSql + " and i.Proj_Items_Id = @Proj_Items_Id order by i.PackNo", DalModel.Parms("@Proj_Id", projectId, "@Proj_Items_Id", packGroupId));
        }
    }
}
