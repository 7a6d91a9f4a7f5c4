/*
 * Reads and updates the expert list kept per project and pack group in T_4_ExpertCompare_Result,
 * attaching each expert's sign-in Arrive_Status from T_4_Expert_Sign matched on expert, project
 * and pack group. Public methods build SQL with ? placeholders and collect values in placeholder
 * order, then hand both to QueryDataset or RunNonQuery. Those two helpers build their command
 * through CreateCommand and share the DataAccess connection. They open it only when it is closed
 * and close it again only in that case.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 功能说明：DAL_T_4_ExpertCompare_Result。
    /// </summary>
    public class DAL_T_4_ExpertCompare_Result : DalBase
    {
        #region 构造函数

        /// <summary>
        /// 构造
        /// </summary>
        public DAL_T_4_ExpertCompare_Result()
        {

        }

        #endregion

        #region 方法

        /// <summary>
        /// 获取专家名单列表数据
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>数据集</returns>
        public DataSet GetProgromTable(string strWhere)
        {
            // strWhere is appended verbatim after WHERE, with no parameters, so it must be a
            // complete condition over the joined tables. A blank or whitespace-only value returns
            // every expert row, and a null value fails at Trim.
            StringBuilder builder = new StringBuilder();
            builder.Append("select T_4_ExpertCompare_Result.UUID,T_4_ExpertCompare_Result.Expert_Id,T_4_ExpertCompare_Result.Proj_Id,ExpertApply_Id,Expert_Nm,Expert_Gender,Idcard_No,Expert_Tel,Expert_Account,Expert_Pwd,Rece_State,If_Group_Leader,T_4_ExpertCompare_Result.PackGroup_Id ");
            builder.Append(",T_4_Expert_Sign.Arrive_Status");
            builder.Append(" FROM T_4_ExpertCompare_Result ");
            builder.Append(" left join");
            builder.Append(" T_4_Expert_Sign");
            builder.Append(" on");
            // The left join keeps experts with no sign-in row, giving them a null Arrive_Status.
            // All three keys must match, so a sign-in for the same expert in another pack group is
            // not attached.
            builder.Append(" (T_4_ExpertCompare_Result.Expert_Id =T_4_Expert_Sign.Expert_Id) AND (T_4_ExpertCompare_Result.Proj_Id =T_4_Expert_Sign.Proj_Id) AND (T_4_ExpertCompare_Result.PackGroup_Id =T_4_Expert_Sign.PackGroup_Id)");
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }

            return DataAccess.ExecuteDataset(builder.ToString());
        }

        /// <summary>
        /// 根据子包ID取得专家
        /// </summary>
        /// <param name="PackGroupID"></param>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        public DataSet GetExpertInfoByPackGroupID(string PackGroupID, string ProjectID)
        {

            string sql = @"select er.*,es.Arrive_Status 
                                from T_4_ExpertCompare_Result er 
                                LEFT JOIN T_4_Expert_Sign es ON er.Expert_Id = es.Expert_Id and es.Proj_Id=er.Proj_Id and es.PackGroup_Id=er.PackGroup_Id 
                                where   er.Proj_Id=? and er.PackGroup_Id=? order by er.Expert_Id ";
            // ProjectID is passed before PackGroupID because the first ? in the SQL is er.Proj_Id,
            // the reverse of the method's own parameter order.
            return QueryDataset(sql, ProjectID, PackGroupID);
        }

        /// <summary>
        /// 更新专家密码
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="ExpertID"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        public int UpdatePassWord(string ProjectID, string ExpertID, string PassWord)
        {
            int count = 0;
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Values follow the ? order: new password, project, expert. Every row for that
                // expert in the project changes, across all its pack groups.
                strSql.Append("update T_4_ExpertCompare_Result set Expert_Pwd=?  where Proj_Id=? and Expert_Id=?");
                RunNonQuery(strSql.ToString(), PassWord, ProjectID, ExpertID);

            }
            catch (Exception)
            {
                throw;
            }
            return count;
        }

        /// <summary>
        /// 更新专家在包件组的角色
        /// </summary>
        /// <param name="projectID">项目编号</param>
        /// <param name="packGroupId">包件名</param>
        /// <param name="expertID">专家编号</param>
        /// <param name="duty">角色名</param>
        /// <returns></returns>
        public int UpdateExpertDuty(string projectID, string packGroupId, string expertID, string duty)
        {
            int count = 0;
            try
            {
                // Null arguments become empty strings, so a null project or pack group id filters
                // on an empty value instead of being dropped from the WHERE clause.
                projectID = projectID ?? "";
                packGroupId = packGroupId ?? "";
                expertID = expertID ?? "";
                duty = duty ?? "";

                // Any duty text containing 组长 sets '1', and every other text, including an empty
                // one, sets '0'. Since rank can only be one of these two literals, it is written
                // into the SQL text rather than bound.
                string rank = duty.Contains("组长") ? "1" : "0";
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update T_4_ExpertCompare_Result set If_Group_Leader='" + rank + "'  where 1=1 ");
                List<object> values = new List<object>();
                strSql.Append(" and Proj_Id=? ");
                values.Add(projectID);
                strSql.Append(" and PackGroup_Id=? ");
                values.Add(packGroupId);

                // With an empty expertID the Expert_Id filter is left out, so the flag is set for
                // every expert in that project and pack group at once.
                if (!string.IsNullOrEmpty(expertID))
                {
                    strSql.Append(" and Expert_Id=? ");
                    values.Add(expertID);
                }

                RunNonQuery(strSql.ToString(), values.ToArray());

            }
            catch (Exception)
            {
                throw;
            }
            return count;
        }


        /// <summary>
        /// 获取专家列表（含签到状态）
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packId">子包号</param>
        /// <returns></returns>
        public DataSet GetList(string projId, string packId)
        {
            StringBuilder strSql = new StringBuilder();
            // Each filter is added only when its argument is non-empty, with its value pushed in
            // the same order; with both empty, every expert row is returned. The left join keeps
            // experts without a sign-in row.
            strSql.Append(" SELECT t.*, t1.Arrive_Status FROM  T_4_ExpertCompare_Result t LEFT JOIN T_4_Expert_Sign t1 ON (t1.Proj_Id = t.Proj_Id) AND (t1.PackGroup_Id = t.PackGroup_Id) AND (t.Expert_Id = t1.Expert_Id) WHERE 1=1 ");
            List<object> values = new List<object>();
            if (!string.IsNullOrEmpty(projId))
            {
                strSql.Append(" AND t.Proj_Id = ? ");
                values.Add(projId);
            }
            if (!string.IsNullOrEmpty(packId))
            {
                strSql.Append(" AND t.PackGroup_Id = ? ");
                values.Add(packId);
            }
            DataSet ds = QueryDataset(strSql.ToString(), values.ToArray());
            return ds;
        }

        /// <summary>
        /// 获取导出用的专家列表（含签到状态）
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packId">子包号</param>
        /// <returns></returns>
        public DataSet GetListForExport(string projId, string packId)
        {
            StringBuilder strSql = new StringBuilder();
            // Same filters as GetList, but the inner join drops experts with no matching
            // T_4_Expert_Sign row, so only experts with a sign-in record are returned.
            strSql.Append(" SELECT t.*, t1.Arrive_Status FROM  T_4_ExpertCompare_Result t INNER JOIN T_4_Expert_Sign t1 ON (t1.Proj_Id = t.Proj_Id) AND (t1.PackGroup_Id = t.PackGroup_Id) AND (t.Expert_Id = t1.Expert_Id) WHERE 1 =1 ");
            List<object> values = new List<object>();
            if (!string.IsNullOrEmpty(projId))
            {
                strSql.Append(" AND t.Proj_Id = ? ");
                values.Add(projId);
            }
            if (!string.IsNullOrEmpty(packId))
            {
                strSql.Append(" AND t.PackGroup_Id = ? ");
                values.Add(packId);
            }
            DataSet ds = QueryDataset(strSql.ToString(), values.ToArray());
            return ds;
        }

        /// <summary>
        /// Remembers whether the shared connection was closed, opens it only then, and in finally
        /// closes it only in that case. A caller that opened the connection first still finds it
        /// open afterwards.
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

        /// <summary>
        /// Returns the affected row count, with the same open-only-if-closed handling as
        /// QueryDataset.
        /// </summary>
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
        /// Binds each value as an unnamed ? parameter in array order after Convert.ToString, so the
        /// array must match the placeholder order in sql. A null value binds as an empty string,
        /// and a null array binds nothing.
        /// </summary>
        private OleDbCommand CreateCommand(string sql, object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.DbConnection as OleDbConnection);
            if (values != null)
            {
                foreach (object value in values)
                {
                    cmd.Parameters.AddWithValue("?", Convert.ToString(value));
                }
            }
            return cmd;
        }
        #endregion
    }
}
