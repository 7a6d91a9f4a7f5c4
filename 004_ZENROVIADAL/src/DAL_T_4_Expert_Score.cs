/*
 * Stores and reads expert scores in T_4_Expert_Score, joining rating quotas and supplier tables to
 * list, total and summarise scores per project and pack group. Most methods build SQL with ?
 * placeholders, collect values in the same order, and run it through QueryDataset, RunNonQuery or
 * RunScalar. All three helpers create commands via CreateCommand and AddParameters on the shared
 * DataAccess connection. Batch insert and update hand a DataTable plus the InsertFields or
 * UpdateFields column map to DALCommon. ExecuteSqlTranReview saves a list of scores by trying an
 * update per score, then running the needed inserts in one transaction through ExecuteSqlTran.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System.Data;
using System.Data.OleDb;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 功能说明：T_4_Expert_Score 的数据访问层。
    /// </summary>
    public class DAL_T_4_Expert_Score : DalBase
    {
        #region 常量
        /// <summary>
        /// Table name passed to the DALCommon batch calls; the SQL strings in this class spell the
        /// table out themselves.
        /// </summary>
        public static readonly string TableName = "T_4_Expert_Score";
        #endregion


        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public DAL_T_4_Expert_Score()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 批量插入字段【Key：字段名；Value：字段类型】
        /// </summary>
        public static IDictionary<string, OleDbType> InsertFields
        {
            // A new dictionary is built on every read, so a caller changing the returned map does
            // not affect later reads. It maps each column written by BatchInsertData to its OLE DB
            // type and, unlike UpdateFields, includes UUID and Quota_Kind.
            get
            {
                IDictionary<string, OleDbType> fields = new Dictionary<string, OleDbType>();
                fields.Add("UUID", OleDbType.VarChar);
                fields.Add("Assess_Account", OleDbType.VarChar);
                fields.Add("Proj_Id", OleDbType.VarChar);
                fields.Add("PackGroup_Id", OleDbType.VarChar);

                fields.Add("Expert_Nm", OleDbType.VarChar);
                fields.Add("AssessQuota_Nm", OleDbType.VarChar);
                fields.Add("Assess_Score", OleDbType.Decimal);
                fields.Add("Assess_Value", OleDbType.VarChar);
                fields.Add("Assess_Date", OleDbType.VarChar);

                fields.Add("Assessment_Supply", OleDbType.VarChar);
                fields.Add("Res_Value", OleDbType.Decimal);
                fields.Add("Assess_Opinion", OleDbType.VarChar);
                fields.Add("QUOTA_ID", OleDbType.VarChar);
                fields.Add("Quota_Kind", OleDbType.VarChar);

                return fields;
            }
        }

        /// <summary>
        /// 批量更新字段【Key：字段名；Value：字段类型】
        /// </summary>
        public static IDictionary<string, OleDbType> UpdateFields
        {
            // UUID is not listed here; BatchUpdateData supplies it separately as the key field of
            // its update condition.
            get
            {
                IDictionary<string, OleDbType> fields = new Dictionary<string, OleDbType>();
                fields.Add("Assess_Account", OleDbType.VarChar);
                fields.Add("Proj_Id", OleDbType.VarChar);
                fields.Add("PackGroup_Id", OleDbType.VarChar);

                fields.Add("Expert_Nm", OleDbType.VarChar);
                fields.Add("AssessQuota_Nm", OleDbType.VarChar);
                fields.Add("Assess_Score", OleDbType.Decimal);
                fields.Add("Assess_Value", OleDbType.VarChar);
                fields.Add("Assess_Date", OleDbType.DBDate);

                fields.Add("Assessment_Supply", OleDbType.VarChar);
                fields.Add("Res_Value", OleDbType.Decimal);
                fields.Add("Assess_Opinion", OleDbType.VarChar);
                fields.Add("QUOTA_ID", OleDbType.VarChar);

                return fields;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 根据条件，获取专家评分记录列表,如果输入参数为空则查询所有
        /// </summary>
        /// <param name="pUUID">专家评分记录ID</param>
        /// <param name="pAssessAccount">专家账号</param>
        /// <param name="pProjId">项目号</param>
        /// <param name="pPackGroupId">分标ID</param>
        /// <returns>返回一个数据集</returns>
        public DataSet GetExpertScoreByID(string pUUID, string pAssessAccount, string pProjId, string pPackGroupId)
        {
            try
            {
                // Each non-empty argument appends one ' es.Column=?' condition and pushes its
                // value in the same order; conditions after the first are joined with ' and'. For
                // example, with pUUID and pAssessAccount empty, pProjId P1 and pPackGroupId G1
                // give ' es.Proj_Id=? and es.PackGroup_Id=?' with values P1, G1. With all four
                // empty, only the fixed conditions remain.
                string conjunction = " and";
                StringBuilder whereParam = new StringBuilder();
                StringBuilder builder = new StringBuilder();
                List<object> values = new List<object>();

                if (!string.IsNullOrEmpty(pUUID))
                {
                    string condition = string.Format(" {0}=?", "es.UUID");
                    whereParam.Append(whereParam.Length > 0 ? conjunction + condition : condition);
                    values.Add(pUUID);
                }

                if (!string.IsNullOrEmpty(pAssessAccount))
                {
                    string condition = string.Format(" {0}=?", "es.Assess_Account");
                    whereParam.Append(whereParam.Length > 0 ? conjunction + condition : condition);
                    values.Add(pAssessAccount);
                }

                if (!string.IsNullOrEmpty(pProjId))
                {
                    string condition = string.Format(" {0}=?", "es.Proj_Id");
                    whereParam.Append(whereParam.Length > 0 ? conjunction + condition : condition);
                    values.Add(pProjId);
                }

                if (!string.IsNullOrEmpty(pPackGroupId))
                {
                    string condition = string.Format(" {0}=?", "es.PackGroup_Id");
                    whereParam.Append(whereParam.Length > 0 ? conjunction + condition : condition);
                    values.Add(pPackGroupId);

                }
                // The inner join drops score rows whose QUOTA_ID has no T_4_Rating_Quota row, and
                // the final condition drops quotas of kind '01'. A score row appears once per
                // matching quota row.
                builder.Append("select es.* from T_4_Expert_Score es inner join T_4_Rating_Quota rq on es.QUOTA_ID=rq.Quota_Id");
                builder.Append(" where 1=1 ");
                if (whereParam.Length > 0)
                {
                    builder.Append(" and ");
                    builder.Append(whereParam.ToString());
                }
                builder.Append(" and rq.Quota_Kind<>'01'");
                // Opening the connection here makes QueryDataset see it open and skip closing it,
                // so it stays open after this method returns.
                if (DataAccess.IsClosed) DataAccess.Open();
                return QueryDataset(builder.ToString(), values.ToArray());
            }
            catch (Exception ex)
            {
                // Errors are written to the shared DalBase log and then thrown on to the caller.
                DalBase.Log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 根据条件，获取个性化专家评分记录列表,如果输入参数为空则查询所有
        /// </summary>
        /// <param name="pAssessAccount">专家账号</param>
        /// <param name="pProjId">项目号</param>
        /// <param name="pPackGroupId">分标ID</param>
        /// <returns>返回一个数据集</returns>
        public DataSet GetExpertScoreByPersonal(string pAssessAccount, string pProjId, string pPackGroupId)
        {
            try
            {
                string conjunction = " and";
                StringBuilder whereParam = new StringBuilder();
                StringBuilder builder = new StringBuilder();
                List<object> values = new List<object>();

                if (!string.IsNullOrEmpty(pAssessAccount))
                {
                    string condition = string.Format(" {0}=?", "es.Assess_Account");
                    whereParam.Append(whereParam.Length > 0 ? conjunction + condition : condition);
                    values.Add(pAssessAccount);
                }

                if (!string.IsNullOrEmpty(pProjId))
                {
                    string condition = string.Format(" {0}=?", "es.Proj_Id");
                    whereParam.Append(whereParam.Length > 0 ? conjunction + condition : condition);
                    values.Add(pProjId);
                }

                if (!string.IsNullOrEmpty(pPackGroupId))
                {
                    string condition = string.Format(" {0}=?", "es.PackGroup_Id");
                    whereParam.Append(whereParam.Length > 0 ? conjunction + condition : condition);
                    values.Add(pPackGroupId);

                }
                // Same filters as GetExpertScoreByID minus the UUID one. Distinct collapses
                // identical rows that the join repeats when several quota rows share one Quota_Id.
                builder.Append("select distinct es.* from T_4_Expert_Score es inner join T_4_Rating_Quota rq on es.QUOTA_ID=rq.Quota_Id");
                builder.Append(" where 1=1 ");
                if (whereParam.Length > 0)
                {
                    builder.Append(" and ");
                    builder.Append(whereParam.ToString());
                }
                builder.Append(" and rq.Quota_Kind<>'01'");
                if (DataAccess.IsClosed) DataAccess.Open();
                return QueryDataset(builder.ToString(), values.ToArray());
            }
            catch (Exception ex)
            {
                DalBase.Log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 查询专家评分表总分数
        /// </summary>
        /// <param name="project_id"></param>
        /// <param name="packgroup_id"></param>
        /// <returns></returns>
        public DataSet GetExpertScoreData(string project_id,string packgroup_id)
        {
            StringBuilder sbSql = new StringBuilder();
            StringBuilder strWhere = new StringBuilder();
            sbSql.Append("SELECT s.Supply_Nm AS SupplyNm,es.AssessQuota_Nm, es.Assess_Score,es.Assess_Account,es.Assessment_Supply ,es.Proj_Id,es.PackGroup_Id,es.QUOTA_ID");
            sbSql.Append(" FROM T_4_Expert_Score es");
            sbSql.Append(" inner join T_4_BidTender_Sign s on es.Assessment_Supply=s.Supply_Id");
            List<object> values = new List<object>();
            // project_id is always bound, so a null or empty value filters on an empty Proj_Id
            // rather than being skipped. Only the pack group filter is optional.
            sbSql.Append(" Where es.Proj_Id=?");
            values.Add(project_id);
            if (!string.IsNullOrEmpty(packgroup_id))
            {
                sbSql.Append(" and es.PackGroup_Id=?");
                values.Add(packgroup_id);
            }
            // Keeps only rows whose Assess_Value is empty or null. The supplier name comes from
            // T_4_BidTender_Sign matched on Supply_Id.
            sbSql.Append(" and (es.Assess_Value='' or es.Assess_Value is null) ");

            return QueryDataset(sbSql.ToString(), values.ToArray());
        }

        /// <summary>
        /// 查询评审要素权重
        /// </summary>
        /// <param name="project_id"></param>
        /// <param name="packgroup_id"></param>
        /// <returns></returns>
        public DataSet GetRatingQuotaWeights(string project_id, string packgroup_id)
        {
            StringBuilder builder = new StringBuilder();
            // Reads weight, highest score, parent and level for quotas of kind '03' only, from
            // T_3_Rating_Quota rather than the T_4 quota table used elsewhere here.
            builder.Append("SELECT Quota_Weighting,Quota_Highest,Parent_Quota_Id,");
            builder.Append(" Quota_Id,Quota_Level FROM T_3_Rating_Quota");
            List<object> values = new List<object>();
            builder.Append(" Where Proj_Id=?");
            values.Add(project_id);
            if (!string.IsNullOrEmpty(packgroup_id))
            {
                builder.Append(" and PackGroup_Id=?");
                values.Add(packgroup_id);
            }
            builder.Append(" and Quota_Kind='03'");
            return QueryDataset(builder.ToString(), values.ToArray());
        }

        /// <summary>
        /// 查询专家评分要素总分
        /// </summary>
        /// <param name="Assess_Account">专家账号</param>
        /// <param name="Proj_Id">项目Id</param>
        /// <param name="PackGroup_Id">分标Id</param>
        /// <param name="Expert_Nm">专家名称</param>
        /// <returns></returns>
        public DataSet GetExpertScoreTotal(string Assess_Account, string Proj_Id, string PackGroup_Id, string Expert_Nm, string Assessment_Supply)
        {
            StringBuilder builder = new StringBuilder();
            StringBuilder strWhere = new StringBuilder();
            // Sums Assess_Score per Supply_Cn and quota name. Suppliers are joined from T_1_Supply
            // on Org_Id, so scores whose supplier is absent there are not counted.
            builder.Append("SELECT T_1_Supply.Supply_Cn AS SupplyNm,AssessQuota_Nm, Sum(T_4_Expert_Score.Assess_Score) AS total ");
            builder.Append(" FROM T_4_Expert_Score ");
            builder.Append(" inner join ");
            builder.Append(" T_1_Supply");
            builder.Append(" on ");
            builder.Append(" T_4_Expert_Score.Assessment_Supply=T_1_Supply.Org_Id");

            List<object> values = new List<object>();
            // The first condition added opens with ' where' and each later one with ' and'. For
            // example, Proj_Id P1 and PackGroup_Id G1 alone produce ' where
            // T_4_Expert_Score.Proj_Id=? and T_4_Expert_Score.PackGroup_Id=?' with values P1, G1.
            // With every argument empty, the totals cover the whole table.
            if (!string.IsNullOrEmpty(Proj_Id))
            {
                strWhere.Append(strWhere.Length > 0 ? " and T_4_Expert_Score.Proj_Id=?" : " where T_4_Expert_Score.Proj_Id=?");
                values.Add(Proj_Id);
            }
            
            if (!string.IsNullOrEmpty(PackGroup_Id))
            {
                strWhere.Append(strWhere.Length > 0 ? " and T_4_Expert_Score.PackGroup_Id=?" : " where T_4_Expert_Score.PackGroup_Id=?");
                values.Add(PackGroup_Id);
            }
            if (!string.IsNullOrEmpty(Assess_Account))
            {
                strWhere.Append(strWhere.Length > 0 ? " and Assess_Account = @Assess_Account" : " where Assess_Account = @Assess_Account");
                values.Add(Assess_Account);
            }
            if (!string.IsNullOrEmpty(Expert_Nm))
            {
                strWhere.Append(strWhere.Length > 0 ? " and Expert_Nm = @Expert_Nm" : " where Expert_Nm = @Expert_Nm");
                values.Add(Expert_Nm);
            }
            if (!string.IsNullOrEmpty(Assessment_Supply))
            {
                strWhere.Append(strWhere.Length > 0 ? " and Assessment_Supply = @Assessment_Supply" : " where Assessment_Supply = @Assessment_Supply");
                values.Add(Assessment_Supply);
            }
            if (strWhere.Length > 0){
                builder.Append(strWhere.ToString());
            }
            builder.Append(" GROUP BY T_1_Supply.Supply_Cn,AssessQuota_Nm  ");
            builder.Append(" ORDER BY T_1_Supply.Supply_Cn");
            return QueryDataset(builder.ToString(), values.ToArray());
        }

        #region 评标信息

        /// <summary>
        /// 批量插入专家评分信息表数据
        /// </summary>
        /// <param name="pDtExpertScore">专家评分数据</param>
        /// <returns></returns>
        public static bool BatchInsertData(DataTable pDtExpertScore)
        {
            try
            {
                // 待插入专家评分数据为空，不执行插入操作，返回FALSE
                bool reBoolean = false;
                // A null or empty table returns false without calling DALCommon; otherwise the
                // result is whatever DALCommon.BatchInsertData returns.
                if (pDtExpertScore == null || pDtExpertScore.Rows.Count == 0)
                {
                    return reBoolean;
                }

                // 执行批量插入操作
                reBoolean = DALCommon.BatchInsertData(pDtExpertScore, TableName, InsertFields);

                return reBoolean;
            }
            catch (Exception ex)
            {
                // This static method logs through the static Log before rethrowing.
                Log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 批量更新专家评分信息表数据
        /// </summary>
        /// <param name="pDtExpertScore">专家评分数据</param>
        /// <returns></returns>
        public static bool BatchUpdateData(DataTable pDtExpertScore)
        {
            try
            {
                // 待更新专家评分数据为空，不执行更新操作，返回FALSE
                bool reBoolean = false;
                // As in BatchInsertData, a null or empty table returns false without touching the
                // database.
                if (pDtExpertScore == null || pDtExpertScore.Rows.Count == 0)
                {
                    return reBoolean;
                }

                // 按评分记录ID（UUID）更新
                string updateCondition = " UUID=@UUID ";
                // Rows are matched on UUID: the condition names @UUID, and updateKeyFields gives
                // its OLE DB type, passed to DALCommon alongside UpdateFields.
                IDictionary<string, OleDbType> updateKeyFields = new Dictionary<string, OleDbType>();
                updateKeyFields.Add("UUID", OleDbType.VarChar);

                // 执行批量更新操作
                reBoolean = DALCommon.BatchUpdateData(pDtExpertScore, TableName, UpdateFields, updateCondition, updateKeyFields);

                return reBoolean;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw ex;
            }
        }

        #endregion

        #region 专家评审

        /// <summary>
        /// 判断数据库是否已经存在专家评分记录:true则存在，false则不存在
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packId">子包号</param>
        /// <param name="expertId">专家账号</param>
        /// <param name="quota_Kind">要素类型</param>
        /// <returns></returns>
        public bool IsExsitExpertScoreData(string projId, string packId, string expertId, string quota_Kind)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from T_4_Expert_Score ");
            // Counts the rows for one project, pack group, expert account and quota kind, with
            // values in that ? order; any positive count returns true.
            strSql.Append("where Proj_Id=? and  PackGroup_Id=? and Assess_Account=? and Quota_Kind = ?");
			// The connection is opened here, so RunScalar finds it open and leaves it open
			// afterwards.
			if(DataAccess.IsClosed) DataAccess.Open();
            object result = RunScalar(strSql.ToString(), projId, packId, expertId, quota_Kind);
            int count = Convert.ToInt32(result);
            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除专家评分记录
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packId">子包号</param>
        /// <param name="expertId">专家账号</param>
        /// <param name="quota_Kind">要素类型</param>
        public void DeleteExpertScoreData(string projId, string packId, string expertId, string quota_Kind)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from T_4_Expert_Score ");
            // Removes every score row for that project, pack group, expert account and quota kind
            // in one statement. The connection opened below stays open after RunNonQuery.
            strSql.Append("where Proj_Id=? and  PackGroup_Id=? and Assess_Account=? and Quota_Kind = ?");
			if(DataAccess.IsClosed) DataAccess.Open();    
            RunNonQuery(strSql.ToString(), projId, packId, expertId, quota_Kind);
        }

        /// <summary>
        /// 专家评审
        /// </summary>
        /// <param name="pAssessAccount"></param>
        /// <param name="projId"></param>
        /// <param name="packGroupId"></param>
        /// <param name="quotaKind"></param>
        /// <returns></returns>
        public DataSet SelectReviewInfo(string pAssessAccount, string projId, string packGroupId, string quotaKind, int type)
        {
            DataSet ds = new DataSet();
            // Fills one DataSet with three tables: ds0 holds the signed-in suppliers whose
            // Proj_Items_Id equals packGroupId, ds1 the quotas of quotaKind, and ds2 this expert's
            // saved scores for that kind. sql[i] and values[i] are paired by index.
            string[] sql = new string[3];
            
            object[][] values = new object[3][];
            // Unless type is 1, suppliers with any score whose Assess_Value is 'false' in this
            // project and pack group are left out. With type 1, suppliers whose Result is 不通过 in
            // T_4_SupperQua for the project are left out instead.
            if (type != 1)
            {
                sql[0] = "SELECT Supply_Nm,Supply_Id FROM T_4_BidTender_Sign " +
                                        " WHERE Proj_Id=?   and Proj_Items_Id=? and Supply_Id  not in (select Assessment_Supply from T_4_Expert_Score " +
                                        " where Assess_Value='false'  and Proj_Id=?   and PackGroup_Id=?) order by Supply_Id asc";
                // Four values fill the four ? marks in order: project and pack for the outer
                // query, then project and pack for the subquery.
                values[0] = new object[] { projId, packGroupId, projId, packGroupId };
            }
            else
            {
                sql[0] = "SELECT Supply_Nm,Supply_Id FROM T_4_BidTender_Sign " +
                                       " WHERE Proj_Id=?   and Proj_Items_Id=? and Supply_Id  not in " +
                                       "(select SupID from T_4_SupperQua  where Result = '不通过' and Pro_ID = ?) order by Supply_Id asc";
                // Only three values here, since the T_4_SupperQua subquery filters on the project
                // alone.
                values[0] = new object[] { projId, packGroupId, projId };
            }
            sql[1] = "select Quota_Nm,Quota_Id from T_4_Rating_Quota where Proj_Id=? and PackGroup_Id=? and Quota_Kind=? order by Quota_Id asc";
            values[1] = new object[] { projId, packGroupId, quotaKind };
            sql[2] = "select QUOTA_ID,Assessment_Supply,Assess_Value,QUOTA_ID,Assess_Opinion from T_4_Expert_Score where Proj_Id=? and PackGroup_Id=? and  Quota_Kind=?  and Assess_Account=? order by Quota_Id asc";
            values[2] = new object[] { projId, packGroupId, quotaKind, pAssessAccount };
            if (DataAccess.IsClosed) DataAccess.Open();
            OleDbDataAdapter adp = new OleDbDataAdapter(CreateCommand(sql[0], values[0]));
            adp.Fill(ds, "ds0");
            adp = new OleDbDataAdapter(CreateCommand(sql[1], values[1]));
            adp.Fill(ds, "ds1");
            adp = new OleDbDataAdapter(CreateCommand(sql[2], values[2]));
            adp.Fill(ds, "ds2");
            // The connection is closed here whether or not it was open when the method was
            // entered.
            DataAccess.Close();
            return ds;
        }

        /// <summary>
        /// 添加修改专家评分
        /// </summary>
        /// <param name="expertScoreList"></param>
        /// <returns></returns>
        public int ExecuteSqlTranReview(List<T_4_Expert_Score> expertScoreList)
        {
            List<string> stringList = new List<string>();
            List<object[]> valueList = new List<object[]>();
            StringBuilder sbsql = new StringBuilder();
            // Opening the connection first makes every RunNonQuery in the loop find it open and
            // leave it open.
            if(DataAccess.IsClosed) DataAccess.Open();
            int rows = 0;
                foreach (T_4_Expert_Score expertScore in expertScoreList)
                {
                    // The builder is cleared before each statement. The update matches a score on
                    // quota, expert account, project, pack group, expert name and supplier, and
                    // sets score, value, date and opinion.
                    sbsql.Remove(0, sbsql.Length);
                    sbsql.Append("update T_4_Expert_Score set Assess_Score=?,Assess_Value=?,");
                    sbsql.Append(" Assess_Date=?,Assess_Opinion=? where QUOTA_ID=?");
                    sbsql.Append(" and Assess_Account=? and Proj_Id=? and PackGroup_Id=?");
                    sbsql.Append(" and Expert_Nm=? and Assessment_Supply=?");
                    rows = RunNonQuery(sbsql.ToString(),
                        expertScore.Assess_Score, expertScore.Assess_Value,
                        expertScore.Assess_Date, expertScore.Assess_Opinion, expertScore.QUOTA_ID,
                        expertScore.Assess_Account, expertScore.Proj_Id, expertScore.PackGroup_Id,
                        expertScore.Expert_Nm, expertScore.Assessment_Supply);
                    // When no row matched, the record is queued for insert. The same insert text
                    // is added once per record so that stringList[i] lines up with valueList[i] in
                    // ExecuteSqlTran.
                    if (rows == 0)
                    {
                        sbsql.Remove(0, sbsql.Length);
                        sbsql.Append("insert into T_4_Expert_Score(UUID,Assess_Account,Proj_Id,PackGroup_Id,");
                        sbsql.Append("Expert_Nm,AssessQuota_Nm,Assess_Score,Assess_Value,Assess_Date,");
                        sbsql.Append("Assessment_Supply,Res_Value,Assess_Opinion,QUOTA_ID,Quota_Kind) values");
                        sbsql.Append(" (?,?,?,?,");
                        sbsql.Append(" ?,?,?,?,");
                        sbsql.Append(" ?,?,?,?,");
                        sbsql.Append(" ?,?)");
                        stringList.Add(sbsql.ToString());
                        valueList.Add(new object[] {
                            expertScore.UUID, expertScore.Assess_Account, expertScore.Proj_Id, expertScore.PackGroup_Id,
                            expertScore.Expert_Nm, expertScore.AssessQuota_Nm, expertScore.Assess_Score, expertScore.Assess_Value,
                            expertScore.Assess_Date, expertScore.Assessment_Supply, expertScore.Res_Value, expertScore.Assess_Opinion,
                            expertScore.QUOTA_ID, expertScore.Quota_Kind });
                    }
                }
                // Queued inserts run together in one transaction, and their total affected rows
                // are returned, or 0 after a rollback. With no inserts, only the last update's
                // count is returned: three records each updating one row return 1, not 3.
                if (stringList.Count > 0)
                {
                    return ExecuteSqlTran(stringList, valueList);
                }
                else
                    return rows;
        }

        /// <summary>
        /// 进行事务操作
        /// </summary>
        /// <param name="sqList">sql语句集合</param>
        /// <returns></returns>
        private int ExecuteSqlTran(List<string> sqList)
        {
            // Runs the statements in one transaction with no parameters bound.
            return ExecuteSqlTran(sqList, null);
        }

        /// <summary>
        /// 进行带参数的事务操作
        /// </summary>
        /// <param name="sqList">sql语句集合</param>
        /// <param name="paramList">各语句的参数值</param>
        /// <returns></returns>
        private int ExecuteSqlTran(List<string> sqList, List<object[]> paramList)
        {
            int count = 0;
			// Opens the shared connection if needed. When DataAccess.DbConnection is not an
			// OleDbConnection, nothing runs and 0 is returned.
			if(DataAccess.IsClosed) DataAccess.Open();
            OleDbCommand cmd = new OleDbCommand();
            OleDbConnection conn = DataAccess.DbConnection as OleDbConnection;
            if (conn != null)
            {
                cmd.Connection = conn;
                OleDbTransaction tx = conn.BeginTransaction();
                cmd.Transaction = tx;
                try
                {
                    // Statements run in list order on one command. Entries whose trimmed length is
                    // 1 or less are skipped, and parameters are cleared and rebound from
                    // paramList[i] when that index exists, so the two lists pair by position.
                    for (int i = 0; i < sqList.Count; i++)
                    {
                        string strsql = sqList[i];
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            cmd.Parameters.Clear();
                            if (paramList != null && i < paramList.Count)
                            {
                                AddParameters(cmd, paramList[i]);
                            }
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
                catch
                {
                    // Any failure rolls back every statement and returns 0 without rethrowing.
                    tx.Rollback();
                    return 0;
                }
                finally
                {
                    // Once a transaction has begun, the connection is closed on every path, even
                    // if the caller had opened it.
                    conn.Close();
                }
            }
            return count;
        }



        /// <summary>
        /// 专家评分汇总
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packgrounpId">子包编号</param>
        /// <param name="quotaKind">专家类型</param>
        /// <returns></returns>
        public DataSet SelectReviewSummary(string projId, string packgrounpId, string quotaKind,string account)
        {
            StringBuilder strSql = new StringBuilder();
			if(DataAccess.IsClosed) DataAccess.Open();
            // iif shows 通过 only when Assess_Value is 'true'; any other value, including null,
            // shows 不通过.
            strSql.Append("SELECT a.Supply_Nm, iif(b.Assess_Value='true','通过','不通过') as Assess_Value,");
            strSql.Append(" b.AssessQuota_Nm, b.QUOTA_ID,b.Assess_Opinion FROM T_4_BidTender_Sign as a ");
            strSql.Append(" INNER JOIN T_4_Expert_Score as b  ON (a.Supply_Id = b.Assessment_Supply)");
            // Scores are joined to signed-in suppliers on supplier, pack group and project, so a
            // score whose supplier has no sign-in row there is not listed.
            strSql.Append(" AND  (a.Proj_Items_Id = b.PackGroup_Id) AND (a.Proj_Id = b.Proj_Id)");
            strSql.Append(" WHERE a.Proj_Items_Id=? AND a.Proj_Id=? and Quota_Kind=?");
            strSql.Append(" order by b.QUOTA_ID");
            // packgrounpId goes first because the first ? is a.Proj_Items_Id, followed by projId
            // and quotaKind.
            return QueryDataset(strSql.ToString(), packgrounpId, projId, quotaKind);
        }

        /// <summary>
        /// 得到各要素的评分情况
        /// </summary>
        /// <param name="projId">项目Id</param>
        /// <param name="packgroundId">分标Id</param>
        /// <param name="expertAccount">专家账户</param>
        /// <returns></returns>
        public DataSet GetQuotaInfo(string projId, string packgroundId, string expertAccount)
        {
            StringBuilder strSql =new StringBuilder();
			if(DataAccess.IsClosed) DataAccess.Open();
            // Columns are aliased to short names such as eId, quotaId and supplyId, and readers of
            // this DataSet must use those names.
            strSql.Append("select Assess_Account as eId,Expert_Nm as eName, Proj_Id as projId, " +
                "PackGroup_Id as packgroupId, QUOTA_ID as quotaId,AssessQuota_Nm as quotaName," +
                "Assessment_Supply as supplyId,Assess_Value as accessValue,Assess_Opinion as accessOpinion from T_4_Expert_Score tes ");
            strSql.Append(" where tes.Proj_Id = ? AND tes.PackGroup_Id = ? ");
            // The expert filter and its value are added together, so each branch passes exactly as
            // many values as the SQL has ? marks.
            if (!string.IsNullOrEmpty(expertAccount))
            {
                strSql.Append(" AND tes.Assess_Account=?");
                return QueryDataset(strSql.ToString(), projId, packgroundId, expertAccount);
            }
            return QueryDataset(strSql.ToString(), projId, packgroundId);
           
        }

        /// <summary>
        /// 专家评分结果汇总
        /// </summary>
        /// <param name="projId">项目Id</param>
        /// <param name="packId">子包Id</param>
        /// <returns></returns>
        public DataSet GetExpreScoreSummary(string projId, string packId)
        {
            StringBuilder strSql = new StringBuilder();
            // Totals Assess_Score per supplier for one project and pack group, leaving out quota
            // kind '01'; a supplier with no such rows does not appear.
            strSql.Append("SELECT t.Assessment_Supply as supplyId, sum(t.Assess_Score) as totalScore");
            strSql.Append(" FROM T_4_Expert_Score t");
            strSql.Append(" WHERE t.Proj_Id = ? AND t.PackGroup_Id = ? AND t.Quota_Kind <> '01' ");
            
            strSql.Append(" GROUP BY t.Assessment_Supply");
            return QueryDataset(strSql.ToString(), projId, packId);
        }

        /// <summary>
        /// Opens the shared connection only if it was closed and closes it only in that case, so
        /// callers that opened it beforehand keep it open.
        /// </summary>
        private DataSet QueryDataset(string sql, params object[] values)
        {
            bool closed = DataAccess.IsClosed;
            if (closed) DataAccess.Open();
            try
            {
                using (OleDbCommand cmd = CreateCommand(sql, values))
                using (OleDbDataAdapter adp = new OleDbDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    adp.Fill(ds);
                    return ds;
                }
            }
            finally
            {
                if (closed) DataAccess.Close();
            }
        }

        private int RunNonQuery(string sql, params object[] values)
        {
            bool closed = DataAccess.IsClosed;
            if (closed) DataAccess.Open();
            try
            {
                using (OleDbCommand cmd = CreateCommand(sql, values))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (closed) DataAccess.Close();
            }
        }

        /// <summary>
        /// Returns the first column of the first row, with the same open-only-if-closed connection
        /// handling.
        /// </summary>
        private object RunScalar(string sql, params object[] values)
        {
            bool closed = DataAccess.IsClosed;
            if (closed) DataAccess.Open();
            try
            {
                using (OleDbCommand cmd = CreateCommand(sql, values))
                {
                    return cmd.ExecuteScalar();
                }
            }
            finally
            {
                if (closed) DataAccess.Close();
            }
        }

        private OleDbCommand CreateCommand(string sql, object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.DbConnection as OleDbConnection);
            AddParameters(cmd, values);
            return cmd;
        }

        /// <summary>
        /// Binds each value as an unnamed ? parameter in array order after Convert.ToString, so
        /// decimals such as Assess_Score are sent as text and null becomes an empty string. A null
        /// array binds nothing.
        /// </summary>
        private static void AddParameters(OleDbCommand cmd, object[] values)
        {
            if (values == null) return;
            foreach (object value in values)
            {
                cmd.Parameters.AddWithValue("?", Convert.ToString(value));
            }
        }

        #endregion

        #endregion
    }
}
