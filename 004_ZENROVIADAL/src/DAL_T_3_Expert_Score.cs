/*
 * Stores and queries experts' scores and pass/fail reviews of suppliers in T_3_Expert_Score,
 * linked to rating quotas, suppliers and the bid-opening list for a project package. Query methods
 * build their WHERE clause from whichever filters are non-empty. The static batch methods pass the
 * column-type maps to DALCommon. ExecuteSqlTranReview updates each submitted score in place and
 * queues inserts for items that matched no row; ExecuteSqlTran then runs those inserts in one
 * OleDb transaction. The methods share one DataAccess connection and open it when it is closed.
 * SelectReviewInfo and ExecuteSqlTran close it afterwards, so the next call relies on that
 * IsClosed check to reopen it.
 */
using ZENROVIA.Comm;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 数据访问类:T_3_Expert_Score
    /// </summary>
    public class DAL_T_3_Expert_Score : DalBase
    {
        /// <summary>
        /// This is the table name that BatchInsertData and BatchUpdateData pass to DALCommon.
        /// </summary>
        public static readonly string TableName = "T_3_Expert_Score";

        /// <summary>
        /// A new dictionary is built on each read, so a caller that changes the returned map does
        /// not affect later reads. It maps each column the batch insert writes to its OleDb type.
        /// Assess_Date is typed VarChar here, while UpdateFields types it DBDate.
        /// </summary>
        public static IDictionary<string, OleDbType> InsertFields
        {
            get
            {
                IDictionary<string, OleDbType> InsertFields = new Dictionary<string, OleDbType>();
                InsertFields.Add("UUID", OleDbType.VarChar);
                InsertFields.Add("Assess_Account", OleDbType.VarChar);
                InsertFields.Add("Proj_Id", OleDbType.VarChar);
                InsertFields.Add("PackGroup_Id", OleDbType.VarChar);
                InsertFields.Add("Expert_Nm", OleDbType.VarChar);
                InsertFields.Add("AssessQuota_Nm", OleDbType.VarChar);
                InsertFields.Add("Assess_Score", OleDbType.Decimal);
                InsertFields.Add("Assess_Value", OleDbType.VarChar);
                InsertFields.Add("Assess_Date", OleDbType.VarChar);
                InsertFields.Add("Assessment_Supply", OleDbType.VarChar);
                InsertFields.Add("Res_Value", OleDbType.Decimal);
                InsertFields.Add("Assess_Opinion", OleDbType.VarChar);
                InsertFields.Add("QUOTA_ID", OleDbType.VarChar);
                InsertFields.Add("Quota_Kind", OleDbType.VarChar);
                return InsertFields;
            }
        }
        /// <summary>
        /// UUID is left out because BatchUpdateData uses it only in the WHERE clause. Quota_Kind is
        /// also left out, so a batch update never changes it.
        /// </summary>
        public static IDictionary<string, OleDbType> UpdateFields
        {
            get
            {
                IDictionary<string, OleDbType> UpdateFields = new Dictionary<string, OleDbType>();
                UpdateFields.Add("Assess_Account", OleDbType.VarChar);
                UpdateFields.Add("Proj_Id", OleDbType.VarChar);
                UpdateFields.Add("PackGroup_Id", OleDbType.VarChar);
                UpdateFields.Add("Expert_Nm", OleDbType.VarChar);
                UpdateFields.Add("AssessQuota_Nm", OleDbType.VarChar);
                UpdateFields.Add("Assess_Score", OleDbType.Decimal);
                UpdateFields.Add("Assess_Value", OleDbType.VarChar);
                UpdateFields.Add("Assess_Date", OleDbType.DBDate);
                UpdateFields.Add("Assessment_Supply", OleDbType.VarChar);
                UpdateFields.Add("Res_Value", OleDbType.Decimal);
                UpdateFields.Add("Assess_Opinion", OleDbType.VarChar);
                UpdateFields.Add("QUOTA_ID", OleDbType.VarChar);
                return UpdateFields;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Turns null into an empty string and doubles each single quote, so a'b becomes a''b.
            // Every method that puts values into SQL as quoted literals goes through this helper.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 根据ID获取评比专家总评分
        /// </summary>
        /// <returns></returns>
        public DataSet GetExpertScoreByID(string pUUID, string pAssessAccount, string pProjId, string pPackGroupId)
        {
            try
            {
                // Each filter after the first is prefixed with " and". The first one is added bare
                // because it follows the fixed "where 1=1 and" text.
                string strAndOpration = " and";
                StringBuilder strWhere = new StringBuilder();
                StringBuilder strSql = new StringBuilder();
                QueryParameterCollection param = new QueryParameterCollection();
                
                // Empty or null arguments add no condition. Passing only pProjId, for example,
                // gives "es.Proj_Id=@Proj_Id" and a single parameter.
                if (!string.IsNullOrEmpty(pUUID))
                {
                    string strExpertScoreID = " es.UUID=@UUID";
                    strWhere.Append(strWhere.Length > 0 ? strAndOpration + strExpertScoreID : strExpertScoreID);
                    param.Add("@UUID", pUUID);
                }

                if (!string.IsNullOrEmpty(pAssessAccount))
                {
                    string strAssessAccount = " es.Assess_Account=@Assess_Account";
                    strWhere.Append(strWhere.Length > 0 ? strAndOpration + strAssessAccount : strAssessAccount);
                    param.Add("@Assess_Account", pAssessAccount);
                }

                if (!string.IsNullOrEmpty(pProjId))
                {
                    string strProjId = " es.Proj_Id=@Proj_Id";
                    strWhere.Append(strWhere.Length > 0 ? strAndOpration + strProjId : strProjId);
                    param.Add("@Proj_Id", pProjId);
                }

                if (!string.IsNullOrEmpty(pPackGroupId))
                {
                    string strPackGroupId = " es.PackGroup_Id=@PackGroup_Id";
                    strWhere.Append(strWhere.Length > 0 ? strAndOpration + strPackGroupId : strPackGroupId);
                    param.Add("@PackGroup_Id", pPackGroupId);
                }

                strSql.Append("select es.* from T_3_Expert_Score es inner join T_3_Rating_Quota rq on es.QUOTA_ID=rq.Quota_Id");
                // Nothing is inserted between "where 1=1 and" and strWhere. A call therefore needs
                // at least one non-empty filter, or the clause has no condition after and.
                strSql.Append(" where 1=1 and ");
                strSql.Append(strWhere.ToString());
                // Rows whose quota is of kind '01' are left out of the result.
                strSql.Append(" and rq.Quota_Kind<>'01'");


                if (this.DataAccess.IsClosed)
                    this.DataAccess.Open();

                // Parameters are added in the same order their placeholders appear in the SQL,
                // which matters if the provider binds parameters by position, as OleDb does.
                return this.DataAccess.ExecuteDataset(strSql.ToString(), param);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // The error is logged here and then rethrown, so callers still receive the
                // exception.
                throw ex;
            }
        }

        /// <summary>
        /// 获取专家个人打分总表
        /// </summary>
        /// <returns></returns>
        public DataSet GetExpertScoreByPersonal(string pAssessAccount, string pProjId, string pPackGroupId)
        {
            try
            {
                string strAndOpration = " and";
                StringBuilder strWhere = new StringBuilder();
                StringBuilder strSql = new StringBuilder();
                QueryParameterCollection param = new QueryParameterCollection();

                if (!string.IsNullOrEmpty(pAssessAccount))
                {
                    string strAssessAccount = " es.Assess_Account=@Assess_Account";
                    strWhere.Append(strWhere.Length > 0 ? strAndOpration + strAssessAccount : strAssessAccount);
                    param.Add("@Assess_Account", pAssessAccount);
                }

                if (!string.IsNullOrEmpty(pProjId))
                {
                    string strProjId = " es.Proj_Id=@Proj_Id";
                    strWhere.Append(strWhere.Length > 0 ? strAndOpration + strProjId : strProjId);
                    param.Add("@Proj_Id", pProjId);
                }

                if (!string.IsNullOrEmpty(pPackGroupId))
                {
                    string strPackGroupId = " es.PackGroup_Id=@PackGroup_Id";
                    strWhere.Append(strWhere.Length > 0 ? strAndOpration + strPackGroupId : strPackGroupId);
                    param.Add("@PackGroup_Id", pPackGroupId);
                }

                // Distinct collapses identical rows that the join yields when several
                // T_3_Rating_Quota rows share one Quota_Id. GetExpertScoreByID has no distinct and
                // would return those rows more than once.
                strSql.Append("select distinct es.* from T_3_Expert_Score es inner join T_3_Rating_Quota rq on es.QUOTA_ID=rq.Quota_Id");
                strSql.Append(" where 1=1 and ");
                strSql.Append(strWhere.ToString());
                strSql.Append(" and rq.Quota_Kind<>'01'");

                if (this.DataAccess.IsClosed)
                    this.DataAccess.Open();

                return this.DataAccess.ExecuteDataset(strSql.ToString(), param);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取评比专家打分情况
        /// </summary>
        /// <param name="project_id">项目编号</param>
        /// <param name="packgroup_id">包组编号</param>
        /// <returns></returns>
        public DataSet GetExpertScoreData(string project_id, string packgroup_id)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strAnd = new StringBuilder();
            QueryParameterCollection param = new QueryParameterCollection();

            // The join to T_1_Supply on Org_Id drops score rows whose supplier is not in that
            // table.
            strSql.Append("SELECT s.Supply_Cn AS SupplyNm,es.AssessQuota_Nm, es.Assess_Score,es.Assess_Account,es.Assessment_Supply ,es.Proj_Id,es.PackGroup_Id,es.QUOTA_ID");
            strSql.Append(" FROM T_3_Expert_Score es");
            strSql.Append(" inner join T_1_Supply s on es.Assessment_Supply=s.Org_Id");
            strSql.Append(" Where es.Proj_Id=@Proj_Id");
            // A null project id becomes an empty string, so the query matches only rows whose
            // Proj_Id is empty.
            param.Add("@Proj_Id", project_id ?? "");

            // An empty package id leaves out the package condition and returns scores from every
            // package of the project.
            if (!string.IsNullOrEmpty(packgroup_id))
            {
                strSql.Append(" and es.PackGroup_Id=@PackGroup_Id");
                param.Add("@PackGroup_Id", packgroup_id);
            }

            // Only rows with a blank or null Assess_Value are kept. This leaves out the rows
            // holding the 'true'/'false' values that SelectReviewInfo and SelectReviewSummary
            // read.
            strSql.Append(" and (es.Assess_Value='' or es.Assess_Value is null) ");

            return this.DataAccess.ExecuteDataset(strSql.ToString(), param);
        }

        /// <summary>
        /// 获取指定项目的评分指标权重
        /// </summary>
        /// <param name="project_id">项目编号</param>
        /// <param name="packgroup_id">包组编号</param>
        /// <returns></returns>
        public DataSet GetRatingQuotaWeights(string project_id, string packgroup_id)
        {
            StringBuilder strSql = new StringBuilder();
            QueryParameterCollection param = new QueryParameterCollection();

            // Returns the weighting, highest score, parent id and level of each quota. Only quotas
            // of kind '03' are included.
            strSql.Append("SELECT Quota_Weighting,Quota_Highest,Parent_Quota_Id,");
            strSql.Append(" Quota_Id,Quota_Level FROM T_3_Rating_Quota");
            strSql.Append(" Where Proj_Id=@Proj_Id");
            param.Add("@Proj_Id", project_id ?? "");

            if (!string.IsNullOrEmpty(packgroup_id))
            {
                strSql.Append(" and PackGroup_Id=@PackGroup_Id");
                param.Add("@PackGroup_Id", packgroup_id);
            }

            strSql.Append(" and Quota_Kind='03'");

            return this.DataAccess.ExecuteDataset(strSql.ToString(), param);
        }

        /// <summary>
        /// 获取专家历史打分表数据
        /// </summary>
        /// <param name="Assess_Account">专家账户</param>
        /// <param name="Proj_Id">项目编号</param>
        /// <param name="PackGroup_Id">包号</param>
        /// <param name="Expert_Nm">专家姓名</param>
        /// <param name="Assessment_Supply">供应商编号</param>
        /// <returns></returns>
        public DataSet GetExpertScoreTotal(string Assess_Account, string Proj_Id, string PackGroup_Id,
            string Expert_Nm, string Assessment_Supply)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strAnd = new StringBuilder();
            QueryParameterCollection param = new QueryParameterCollection();

            // Assess_Score is summed per supplier name and quota name. For example, two experts
            // scoring one supplier 8 and 7 on the same quota give a total of 15, unless
            // Assess_Account or Expert_Nm narrows the rows to one expert.
            strSql.Append("SELECT T_1_Supply.Supply_Cn AS SupplyNm,AssessQuota_Nm, Sum(T_3_Expert_Score.Assess_Score) AS total ");
            strSql.Append(" FROM T_3_Expert_Score ");
            strSql.Append(" inner join ");
            strSql.Append(" T_1_Supply");
            strSql.Append(" on ");
            strSql.Append(" T_3_Expert_Score.Assessment_Supply=T_1_Supply.Org_Id");


            // The first non-empty filter starts with " where" and each later one with " and". If
            // all five filters are empty, no WHERE clause is added and every project is summed.
            if (!string.IsNullOrEmpty(Proj_Id))
            {
                strAnd.Append(strAnd.Length > 0 ?
                    " and T_3_Expert_Score.Proj_Id=@Proj_Id" :
                    " where T_3_Expert_Score.Proj_Id=@Proj_Id");
                param.Add("@Proj_Id", Proj_Id);
            }

            if (!string.IsNullOrEmpty(PackGroup_Id))
            {
                strAnd.Append(strAnd.Length > 0 ?
                    " and T_3_Expert_Score.PackGroup_Id=@PackGroup_Id" :
                    " where T_3_Expert_Score.PackGroup_Id=@PackGroup_Id");
                param.Add("@PackGroup_Id", PackGroup_Id);
            }

            if (!string.IsNullOrEmpty(Assess_Account))
            {
                strAnd.Append(strAnd.Length > 0 ? " and Assess_Account = @Assess_Account" : " where Assess_Account = @Assess_Account");
                param.Add("@Assess_Account", Assess_Account);
            }

            if (!string.IsNullOrEmpty(Expert_Nm))
            {
                strAnd.Append(strAnd.Length > 0 ? " and Expert_Nm = @Expert_Nm" : " where Expert_Nm = @Expert_Nm");
                param.Add("@Expert_Nm", Expert_Nm);
            }

            if (!string.IsNullOrEmpty(Assessment_Supply))
            {
                strAnd.Append(strAnd.Length > 0 ? " and Assessment_Supply = @Assessment_Supply" : " where Assessment_Supply = @Assessment_Supply");
                param.Add("@Assessment_Supply", Assessment_Supply);
            }

            if (strAnd.Length > 0)
            {
                strSql.Append(strAnd.ToString());
            }

            // Grouping is by supplier name, not by supplier id. Two suppliers with the same
            // Supply_Cn are therefore added together into one row.
            strSql.Append(" GROUP BY T_1_Supply.Supply_Cn,AssessQuota_Nm  ");
            strSql.Append(" ORDER BY T_1_Supply.Supply_Cn");

            return this.DataAccess.ExecuteDataset(strSql.ToString(), param);
        }

        /// <summary>
        /// 批量将专家评审数据导入
        /// </summary>
        /// <param name="pDtExpertScore"></param>
        /// <returns></returns>
        public static bool BatchInsertData(DataTable pDtExpertScore)
        {
            try
            {
                bool flag = false;

                // A null or empty table returns false without touching the database.
                if ((pDtExpertScore == null) || (pDtExpertScore.Rows.Count == 0))
                {
                    return flag;
                }

                // DALCommon does the insert. It receives the column list and types from
                // InsertFields.
                flag = DALCommon.BatchInsertData(pDtExpertScore, TableName, InsertFields);

                return flag;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 批量更新专家评审数据
        /// </summary>
        /// <param name="pDtExpertScore"></param>
        /// <returns></returns>
        public static bool BatchUpdateData(DataTable pDtExpertScore)
        {
            try
            {
                bool flag = false;

                if ((pDtExpertScore == null) || (pDtExpertScore.Rows.Count == 0))
                {
                    return flag;
                }

                // UUID is the only match key, and it is not in UpdateFields. Each row is updated
                // by its own UUID and the UUID itself never changes.
                string strWhere = " UUID=@UUID ";
                IDictionary<string, OleDbType> whereFields = new Dictionary<string, OleDbType>();
                whereFields.Add("UUID", OleDbType.VarChar);

                flag = DALCommon.BatchUpdateData(pDtExpertScore, TableName, UpdateFields, strWhere, whereFields);

                return flag;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 根据专家账户和项目信息,包号查询专家评审表格数据是否已经存在
        /// </summary>
        /// <returns></returns>
        public bool IsExsitExpertScoreData(string projId, string packId, string expertId,string quota_Kind)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.AppendFormat("select count(*) from T_3_Expert_Score ");
            // Values are embedded as literals escaped by SqlText. A null argument matches only
            // rows whose column is an empty string.
            strSql.AppendFormat("where Proj_Id='{0}' and  PackGroup_Id='{1}' and Assess_Account='{2}' and Quota_Kind = '{3}'",
                SqlText(projId), SqlText(packId), SqlText(expertId), SqlText(quota_Kind));

            if (this.DataAccess.IsClosed)
                this.DataAccess.Open();

            // The scalar count is converted to int. Any count above zero means matching rows
            // already exist.
            Object objRow = this.DataAccess.ExecuteScalar(strSql.ToString());
            int rows = Convert.ToInt32(objRow);

            if (rows > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 根据专家账户和项目信息,包号删除专家评审表格数据
        /// </summary>
        /// <returns></returns>
        public void DeleteExpertScoreData(string projId, string packId, string expertId, string quota_Kind)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from T_3_Expert_Score ");
            // Deletes every row for this expert, project, package and quota kind, so all of one
            // expert's entries of that kind are removed at once.
            strSql.AppendFormat("where Proj_Id=@Proj_Id and  PackGroup_Id=@PackGroup_Id and Assess_Account=@Assess_Account and Quota_Kind = @Quota_Kind");

            QueryParameterCollection param = new QueryParameterCollection();
            param.Add("@Proj_Id", projId ?? "");
            param.Add("@PackGroup_Id", packId ?? "");
            param.Add("@Assess_Account", expertId ?? "");
            param.Add("@Quota_Kind", quota_Kind ?? "");

            if (this.DataAccess.IsClosed)
                this.DataAccess.Open();

            this.DataAccess.ExecuteNonQuery(strSql.ToString(), param);
        }

        /// <summary>
        /// 从指定表同时读取评审表数据
        /// </summary>
        /// <param name="pAssessAccount"></param>
        /// <param name="projId"></param>
        /// <param name="packGroupId"></param>
        /// <param name="quotaKind"></param>
        /// <param name="type">1全部,否则为未打分供应商</param>
        /// <returns></returns>
        public DataSet SelectReviewInfo(string pAssessAccount, string projId, string packGroupId,
                                               string quotaKind, int type)
        {
            DataSet dsReviewInfo = new DataSet();
            // Three queries fill the tables ds0 (suppliers), ds1 (quotas of the given kind) and
            // ds2 (this expert's 'false' reviews) in one DataSet.
            string[] sqList = new string[3];
            //获取供应商信息
            if (type != 1)
            {
                // When type is not 1, a supplier is left out if any expert has a 'false'
                // Assess_Value for it in this project package. The subquery does not filter on
                // expert or quota kind.
                sqList[0] =
                    string.Format(
                        @"SELECT Supply_Nm,Supply_Id FROM T_3_BidOpen_List  WHERE Proj_Id='{0}'   and PackGroup_Id='{1}' and Supply_Id  not in (select Assessment_Supply from T_3_Expert_Score  where Assess_Value='false'  and Proj_Id='{0}'   and PackGroup_Id='{1}') order by Supply_Id asc",
                        SqlText(projId), SqlText(packGroupId));
            }
            else
            {
                // When type is 1, every supplier on the bid-opening list for the package is
                // returned in Supply_Id order.
                sqList[0] =
                    string.Format(@"SELECT Supply_Nm,Supply_Id FROM T_3_BidOpen_List  WHERE Proj_Id='{0}'   and PackGroup_Id='{1}' order by Supply_Id asc", SqlText(projId), SqlText(packGroupId));
            }

            //获取审核指标信息
            sqList[1] =
                string.Format(@"select Quota_Nm,Quota_Id from T_3_Rating_Quota where Proj_Id='{0}' and PackGroup_Id='{1}' and Quota_Kind='{2}' order by Quota_Id asc",
                    SqlText(projId), SqlText(packGroupId), SqlText(quotaKind));

            //根据专家账户获取供应商审核数据
            sqList[2] =
                string.Format(@"select QUOTA_ID,Assessment_Supply,Assess_Value,QUOTA_ID from T_3_Expert_Score where Proj_Id='{0}' and PackGroup_Id='{1}' and  Quota_Kind='{2}' and Assess_Value='false' and Assess_Account='{3}' order by Quota_Id asc",
                    SqlText(projId), SqlText(packGroupId), SqlText(quotaKind), SqlText(pAssessAccount));

            //使用一个连接对象,从数据库获取数据
            if (this.DataAccess.IsClosed)
                this.DataAccess.Open();

            // The adapter is given the connection that was opened above. Fill leaves an open
            // connection open, so all three reads share one connection until the Close below.
            OleDbDataAdapter dsAdapter = new OleDbDataAdapter(sqList[0], this.DataAccess.DbConnection as OleDbConnection);
            dsAdapter.Fill(dsReviewInfo, "ds0");

            // This fills ds1 with the quotas of the requested kind for the package, ordered by
            // Quota_Id.
            dsAdapter = new OleDbDataAdapter(sqList[1], this.DataAccess.DbConnection as OleDbConnection);
            dsAdapter.Fill(dsReviewInfo, "ds1");

            // This fills ds2 with the current expert's 'false' rows. Its select lists QUOTA_ID
            // twice, so the filled table holds a second, renamed copy of that column.
            dsAdapter = new OleDbDataAdapter(sqList[2], this.DataAccess.DbConnection as OleDbConnection);
            dsAdapter.Fill(dsReviewInfo, "ds2");

            // The shared connection is closed here, so the next method that uses DataAccess
            // reopens it through its IsClosed check.
            this.DataAccess.Close();

            return dsReviewInfo;

        }

        /// <summary>
        /// 批量提交专家审查情况
        /// </summary>
        /// <param name="expertScoreList"></param>
        /// <returns></returns>
        public int ExecuteSqlTranReview(List<T_3_Expert_Score> expertScoreList)
        {
            // Only insert statements are collected here. Each update runs at once on the open
            // connection, outside the later transaction.
            List<string> sqList = new List<string>();
            StringBuilder strSql = new StringBuilder();
            if (this.DataAccess.IsClosed)
                this.DataAccess.Open();
            int flag = 0;
            foreach (T_3_Expert_Score expertScore in expertScoreList)
            {
                // The builder is cleared for each item, so one builder is reused for that item's
                // update and its insert.
                strSql.Remove(0, strSql.Length);
                // Values are written as quoted literals through SqlText, so Assess_Score is sent
                // as text and the database converts it.
                strSql.AppendFormat(@"update T_3_Expert_Score set Assess_Score='{0}',Assess_Value='{1}',",
                    SqlText(expertScore.Assess_Score), SqlText(expertScore.Assess_Value));
                strSql.AppendFormat(
                    @" Assess_Date='{0}',Assess_Opinion='{1}' where QUOTA_ID='{2}'",
                    SqlText(expertScore.Assess_Date), SqlText(expertScore.Assess_Opinion), SqlText(expertScore.QUOTA_ID));
                strSql.AppendFormat(
                     @" and Assess_Account='{0}' and Proj_Id='{1}' and PackGroup_Id='{2}'",
                     SqlText(expertScore.Assess_Account), SqlText(expertScore.Proj_Id), SqlText(expertScore.PackGroup_Id));
                strSql.AppendFormat(
                    @" and Expert_Nm='{0}' and Assessment_Supply='{1}'",
                    SqlText(expertScore.Expert_Nm), SqlText(expertScore.Assessment_Supply));

                // The update matches on quota, account, project, package, expert name and
                // supplier. flag holds the number of rows it changed.
                flag = this.DataAccess.ExecuteNonQuery(strSql.ToString());

                //如果更新行数为0,表示为新插入一行数据
                if (flag == 0)
                {
                    // Zero rows changed means this expert has no row yet for that quota and
                    // supplier. An insert carrying all columns, including UUID and Quota_Kind, is
                    // queued for the transaction.
                    strSql.Remove(0, strSql.Length);
                    strSql.Append(@"insert into T_3_Expert_Score(UUID,Assess_Account,Proj_Id,PackGroup_Id,");
                    strSql.Append(@"Expert_Nm,AssessQuota_Nm,Assess_Score,Assess_Value,Assess_Date,");
                    strSql.Append(@"Assessment_Supply,Res_Value,Assess_Opinion,QUOTA_ID,Quota_Kind) values");
                    strSql.AppendFormat(
                     @" ('{0}','{1}','{2}','{3}',",
                     SqlText(expertScore.UUID), SqlText(expertScore.Assess_Account), SqlText(expertScore.Proj_Id), SqlText(expertScore.PackGroup_Id));
                    strSql.AppendFormat(
                    @" '{0}','{1}','{2}','{3}',",
                    SqlText(expertScore.Expert_Nm), SqlText(expertScore.AssessQuota_Nm), SqlText(expertScore.Assess_Score), SqlText(expertScore.Assess_Value));
                    strSql.AppendFormat(
                    @" '{0}','{1}','{2}','{3}',",
                   SqlText(expertScore.Assess_Date), SqlText(expertScore.Assessment_Supply), SqlText(expertScore.Res_Value), SqlText(expertScore.Assess_Opinion));
                    strSql.AppendFormat(
                    @" '{0}','{1}')",
                  SqlText(expertScore.QUOTA_ID), SqlText(expertScore.Quota_Kind));

                    sqList.Add(strSql.ToString());
                }
            }
            // flag is the update count of the last item only. With inserts queued, the result is
            // the number of rows inserted. With none queued and the last update matching one row,
            // the result is 1, even if three items were all updated. An empty list starts and
            // commits an empty transaction and returns 0.
            if (flag == 0 || sqList.Count > 0)
            {
                return ExecuteSqlTran(sqList);
            }
            else
            {
                return flag;
            }

        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="sqList">多条SQL语句</param>       
        private int ExecuteSqlTran(List<string> sqList)
        {
            // count adds up the rows affected by every statement, and it is returned only if the
            // commit succeeds.
            int count = 0;

            if (this.DataAccess.IsClosed)
                this.DataAccess.Open();

            OleDbCommand cmd = new OleDbCommand();
            // If DataAccess does not hold an OleDbConnection, no statement runs and 0 is returned.
            OleDbConnection conn = this.DataAccess.DbConnection as OleDbConnection;
            if (conn != null)
            {
                cmd.Connection = conn;
                // All queued statements share one transaction, so the inserts are either all kept
                // or all undone.
                OleDbTransaction tx = conn.BeginTransaction();
                cmd.Transaction = tx;
                try
                {
                    for (int n = 0; n < sqList.Count; n++)
                    {
                        string strSql = sqList[n];
                        // Entries that are blank or only one character long after trimming are
                        // skipped.
                        if (strSql.Trim().Length > 1)
                        {
                            cmd.CommandText = strSql;
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
                catch
                {
                    // Any failure rolls back every statement in the list. The exception is
                    // swallowed and 0 is returned, so callers see no error, only a zero count.
                    tx.Rollback();
                    return 0;
                }
                finally
                {
                    // The connection is closed whether the transaction committed or rolled back.
                    // Later calls reopen it through their IsClosed checks.
                    conn.Close();
                }
            }
            return count;
        }

        /// <summary>
        /// 合计出政府项目下,指标供应商信息
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packgrounpId"></param>
        /// <param name="quotaKind"></param>
        /// <returns></returns>
        public DataSet SelectReviewSummary(string projId, string packgrounpId, string quotaKind)
        {
            if (this.DataAccess.IsClosed)
                this.DataAccess.Open();

            StringBuilder strSql = new StringBuilder();

            // iif turns Assess_Value 'true' into 通过 and any other value, including null, into 不通过.
            // The computed column has no alias, so its name is chosen by the provider.
            strSql.Append(@"SELECT a.Supply_Nm, iif(b.Assess_Value='true','通过','不通过'),");
            strSql.Append(@" b.AssessQuota_Nm, b.QUOTA_ID FROM T_3_BidOpen_List as a ");
            // The join requires supplier, package and project to match, so a score is never paired
            // with the same supplier from another package.
            strSql.Append(@" INNER JOIN T_3_Expert_Score as b  ON (a.Supply_Id = b.Assessment_Supply)");
            strSql.Append(@" AND  (a.PackGroup_Id = b.PackGroup_Id) AND (a.Proj_Id = b.Proj_Id)");
            // The unqualified Quota_Kind is resolved against the joined tables. Only rows of the
            // requested kind are summarised, ordered by QUOTA_ID.
            strSql.Append(@" WHERE a.PackGroup_Id=@PackGroup_Id AND a.Proj_Id=@Proj_Id and Quota_Kind=@Quota_Kind");
            strSql.Append(@" order by b.QUOTA_ID");

            QueryParameterCollection param = new QueryParameterCollection();
            param.Add("@PackGroup_Id", packgrounpId ?? "");
            param.Add("@Proj_Id", projId ?? "");
            param.Add("@Quota_Kind", quotaKind ?? "");

            return this.DataAccess.ExecuteDataset(strSql.ToString(), param);
        }
    }
}
