/*
 * Saves a batch of expert score totals in two phases. Each entry first gets an update matched on
 * project, package group, expert account and assessed supplier. Entries whose update matched
 * nothing are turned into insert statements, and these run together in one transaction after the
 * loop. The returned count is updated rows plus inserted rows.
 */
namespace ZENROVIA.DAL
{
	using ZENROVIA.CommClass;
	using ZENROVIA.Comm;
	using ZENROVIA.Model;
	using ZENROVIA.Financial.DBUtility;
	using System;
	using System.Collections.Generic;
	using System.Data.OleDb;
	using System.Text;

    /// <summary>
    /// 数据访问类:T_4_Expert_Score_Total
    /// </summary>
    public class DAL_T_4_Expert_Score_Total : DalBase
    {
        /// <summary>
        /// 保存专家评分结果
        /// </summary>
        /// <param name="objExpertScoreTotalList"></param>
        /// <returns></returns>
        public int AddExpertScoreTotalResult(List<T_4_Expert_Score_Total> objExpertScoreTotalList)
        {
            // Holds the inserts for entries whose update matched no row; they run only after every
            // update has been tried.
            List<string> sqList = new List<string>();
            StringBuilder strSql = new StringBuilder();

            try
            {
                if (DataAccess.IsClosed)
                    DataAccess.Open();

                int iRet = 0, iTotalT = 0;

                //添加专家评分结果表记录
                foreach (T_4_Expert_Score_Total obj in objExpertScoreTotalList)
                {
                    //先修改
                    strSql.Remove(0, strSql.Length);
                    strSql.AppendFormat("update T_4_Expert_Score_Total set Assess_Value='{0}' ", SqlText(obj.Assess_Value));
                    strSql.AppendFormat(" where Proj_Id='{0}' and PackGroup_Id='{1}' ", SqlText(obj.Proj_Id), SqlText(obj.PackGroup_Id));
                    strSql.AppendFormat(" and Assess_Account='{0}' and Assessment_Supply='{1}' ", SqlText(obj.Assess_Account), SqlText(obj.Assessment_Supply));

                    // Each update runs on its own, outside the later transaction, so updates
                    // already applied stay in place if the insert transaction rolls back.
                    iRet = DataAccess.ExecuteNonQuery(strSql.ToString());

                    if (iRet == 0)
                    {
                        //如果此记录不存在，则新增
                        strSql.Remove(0, strSql.Length);
                        strSql.Append("insert into T_4_Expert_Score_Total(UUID,Proj_Id,PackGroup_Id,");
                        strSql.Append("Assess_Value,Assess_Account,Expert_Nm,Assess_Date,Assessment_Supply) ");
                        strSql.AppendFormat(" values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}')", SqlText(obj.UUID), SqlText(obj.Proj_Id), SqlText(obj.PackGroup_Id),
                                         SqlText(obj.Assess_Value), SqlText(obj.Assess_Account), SqlText(obj.Expert_Nm), SqlText(obj.Assess_Date), SqlText(obj.Assessment_Supply));
                        sqList.Add(strSql.ToString());
                    }
                    // Example: with three entries, two updates that change one row each and a
                    // third that changes none, iTotalT is 2 here. The one insert then adds 1, so
                    // the method returns 3.
                    iTotalT += iRet;
                }

                if (sqList.Count > 0)
                {
                    iTotalT+=ExecuteSqlTran(sqList);
                } 
                return iTotalT;
            }
            catch (OleDbException ex)
            {
                ZENROVIA.Comm.Log.Instance.Debug(ex.Message);
                // Database errors are logged, then rethrown wrapped in a plain Exception that
                // carries the provider's message. The finally block still runs.
                throw new Exception("数据库操作出现异常！具体信息： \r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {                                                                                                            
                if (!DataAccess.IsClosed)
                    DataAccess.Close();
            } 
        }

        /// <summary>
        /// 事务执行SQL
        /// </summary>
        /// <param name="sqList">SQL列表</param>
        /// <returns></returns>
        private int ExecuteSqlTran(List<string> sqList)
        {
            int count = 0;
            if (DataAccess.IsClosed)
                DataAccess.Open();

            OleDbCommand cmd = new OleDbCommand();
            OleDbConnection conn = DataAccess.DbConnection as OleDbConnection;
            // When DbConnection is not an OleDbConnection, no statement runs and 0 is returned.
            if (conn != null)
            {
                cmd.Connection = conn;
                OleDbTransaction tx = conn.BeginTransaction();
                cmd.Transaction = tx;
                try
                {
                    for (int n = 0; n < sqList.Count; n++)
                    {
                        string strsql = sqList[n];
                        // Strings of one character or fewer after trimming are skipped.
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
                catch
                {
                    // A failing statement rolls back every insert in this batch before the
                    // exception reaches the caller. The connection is closed in finally on both
                    // paths.
                    tx.Rollback();
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }
            return count;
        }

        private static string SqlText(object value)
        {
            // Doubles single quotes so the value stays inside its quoted literal, e.g. it's
            // becomes it''s. Null becomes an empty string.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
