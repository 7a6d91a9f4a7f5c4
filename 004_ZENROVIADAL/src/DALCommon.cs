/*
 * Static helpers that run insert, update, delete and select statements against one shared OleDb
 * connection, which is built from the Access connection string in SysConfig. Every method locks
 * the same private object, opens the shared connection, does its work and closes the connection in
 * a finally block, so calls run one at a time and the connection stays closed between them. Write
 * methods wrap their statements in a transaction. They commit on success, and on failure they roll
 * back, log, and return false, 0 or nothing, while the select methods log and rethrow. Values are
 * passed as OleDb parameters, which bind by position.
 */
using ZENROVIA.CommClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace ZENROVIA.DAL
{
    public class DALCommon
    {
        /// <summary>
        /// Shared by every method here; each catch block writes the exception to it before
        /// returning or rethrowing.
        /// </summary>
        private static LogHelper Log = LogHelper.Createinstance(typeof(DALCommon).Name);//日志对象

        /// <summary>
        /// Created on first use of Connection and then reused by every method and every thread;
        /// each method opens it and closes it in its finally block.
        /// </summary>
        private static OleDbConnection _connection;

        /// <summary>
        /// Serves as the lock object: every method locks on it so only one thread at a time opens,
        /// uses and closes the shared connection. Its text is not read anywhere in this class.
        /// </summary>
        private static string DataBaseTypeName = "Access";

        /// <summary>
        /// Read only when the connection is first created, so a later change to
        /// SysConfig.GetAccessSQL does not reach the connection already built.
        /// </summary>
        public static string ConnectionString
        {
            get { return SysConfig.GetAccessSQL; }
        }

        /// <summary>
        /// The getter has no lock of its own; within this class it is reached only inside the lock
        /// on DataBaseTypeName.
        /// </summary>
        public static OleDbConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    _connection = new OleDbConnection(ConnectionString);
                }
                return _connection;
            }
        }

        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="pDt">参数</param>
        /// <param name="pTableName">表名</param>
        /// <param name="pInsertFields">列名称，类型</param>
        public static bool BatchInsertData(DataTable pDt, string pTableName, IDictionary<string, OleDbType> pInsertFields)
        {
            // These checks run before the lock and the connection, so bad arguments throw, while
            // later failures are logged and return false.
            if (pDt == null || pDt.Rows.Count <= 0)
            {
                throw new Exception("插入数据不能为空（pDt）!");
            }
            if (string.IsNullOrEmpty(pTableName))
            {
                throw new Exception("表名称不能为空(pTableName)！");
            }
            if (pInsertFields == null || pInsertFields.Count <= 0)
            {
                throw new Exception("列名称不能为空（pInsertFields）！");
            }
            lock (DataBaseTypeName)
            {
                StringBuilder sql = new StringBuilder();
                StringBuilder sqlValue = new StringBuilder();
                // Builds one parameterised statement that is reused for every row; for example,
                // fields {Name, Age} on table T give insert into T(Name,Age) values(@Name,@Age).
                sql.Append(string.Format("insert into {0}(", pTableName));
                DataTable dt = pDt;
                using (OleDbCommand Command = new OleDbCommand())
                {
                    OleDbTransaction Transaction = null;
                    try
                    {
                        int intReturnValue = 0;
                        Command.Connection = Connection;
                        Command.Connection.Open();
                        Command.CommandType = System.Data.CommandType.Text;
                        // One transaction covers all rows, so the commit at the end writes them
                        // together and the outer catch rolls all of them back.
                        Transaction = Command.Connection.BeginTransaction();
                        Command.Transaction = Transaction;
                        Command.Parameters.Clear();
                        int index = 0;
                        // Parameters are added in the dictionary's enumeration order, which is
                        // also the order the placeholders are written; the OLE DB provider binds
                        // parameters by position, so the two orders must match.
                        foreach (KeyValuePair<string, OleDbType> pair in pInsertFields)
                        {
                            Command.Parameters.Add(new OleDbParameter("@" + pair.Key, pair.Value));
                            // The last key closes both lists with ) and leaves the loop, and
                            // earlier keys get a trailing comma; with a single field the first
                            // pass is also the last.
                            if (index == (pInsertFields.Count - 1))
                            {
                                sql.Append(pair.Key + ")");
                                sqlValue.Append("@" + pair.Key + ")");
                                break;
                            }
                            sql.Append(pair.Key + ",");
                            sqlValue.Append("@" + pair.Key + ",");
                            index++;
                        }
                        sql.Append(" values(" + sqlValue.ToString());
                        Command.CommandText = sql.ToString();
                        // For each row the same command is rebound with that row's values and run
                        // again.
                        foreach (DataRow row in dt.Rows)
                        {
                            foreach (KeyValuePair<string, OleDbType> pair in pInsertFields)
                            {
                                // A field missing from the table's columns throws here; the outer
                                // catch logs it, rolls back every row so far and returns false.
                                if (!row.Table.Columns.Contains(pair.Key))
                                {
                                    throw new Exception(string.Format("表{0}中不包含列{1}", row.Table.TableName, pair.Key)); 
                                }
                                else
                                {
                                    Command.Parameters["@" + pair.Key].Value = row[pair.Key];
                                }
                            }
                            try
                            {
                                // Each successful insert adds its affected-row count to the total
                                // that is compared at the end.
                                intReturnValue += Command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                Log.Error(ex);
                            }
                        }
                        Transaction.Commit();
                        // True only when the affected-row total equals the row count; for example,
                        // 3 rows each reporting 1 give 3 == 3.
                        return intReturnValue == dt.Rows.Count;
                    }
                    catch (System.Exception ex)
                    {
                        if (Transaction != null)
                        {
                            // Rollback is guarded because an exception from Open or
                            // BeginTransaction leaves Transaction null.
                            Transaction.Rollback();
                        }
                        Log.Error(ex);
                        return false;
                    }
                    finally
                    {
                        // Runs on every path, so the shared connection is closed before the lock
                        // is released and the next caller can open it again.
                        Command.Connection.Close();
                    }
                }
            }            
        }

        /// <summary>
        /// 批量修改数据
        /// </summary>
        /// <param name="pDt">参数</param>
        /// <param name="pTableName">表名</param>
        /// <param name="pUpdateFields">修改列名称,类型</param>
        /// <param name="pWhere">修改条件,修改列包括在pUpdateFields中</param>
        /// <param name="pWhereFields">条件列,类型</param>
        public static bool BatchUpdateData(DataTable pDt, string pTableName,IDictionary<string,OleDbType> pUpdateFields, string pWhere, IDictionary<string, OleDbType> pWhereFields)
        {
            if (pDt == null || pDt.Rows.Count <= 0)
            {
                throw new Exception("修改数据不能为空（pDs）!");
            }
            if (string.IsNullOrEmpty(pTableName))
            {
                throw new Exception("表名称不能为空(pTableName)！");
            }
            if (pUpdateFields.Count <= 0)
            {
                throw new Exception("列名称不能为空（pColumnName）！");
            }
            lock (DataBaseTypeName)
            {
                StringBuilder sql = new StringBuilder();
                StringBuilder sqlValues = new StringBuilder();
                // With update fields {Name, Age} and pWhere Id=@Id, the text becomes update T set
                // Name=@Name,Age=@Age where Id=@Id.
                sql.Append(string.Format("update {0} set ", pTableName));
                string strUpdateValue = string.Empty;
                DataTable dt = pDt;
                using (OleDbCommand Command = new OleDbCommand())
                {
                    OleDbTransaction Transaction = null;
                    try
                    {
                        int intReturnValue = 0;
                        Command.Connection = Connection;
                        Command.Connection.Open();
                        Command.CommandType = System.Data.CommandType.Text;
                        Transaction = Command.Connection.BeginTransaction();
                        Command.Transaction = Transaction;
                        Command.Parameters.Clear();
                        //设置修改列
                        int index = 0;
                        // Update parameters are added first and where parameters after them,
                        // matching the placeholder order in the text; pWhere must use its
                        // placeholders in the same order that pWhereFields enumerates.
                        foreach (KeyValuePair<string, OleDbType> pair in pUpdateFields)
                        {
                            Command.Parameters.Add("@" + pair.Key, pair.Value);
                            if (index == (pUpdateFields.Count - 1))
                            {
                                sql.Append(pair.Key + "=@" + pair.Key);
                                break;
                            }
                            sql.Append(pair.Key + "=@" + pair.Key + ",");
                            index++;
                        }
                        //设置where条件
                        if (!string.IsNullOrEmpty(pWhere) && pWhereFields != null && pWhereFields.Count > 0)
                        {
                            sql.Append(" where " + pWhere);
                            foreach (KeyValuePair<string, OleDbType> pair in pWhereFields)
                            {
                                Command.Parameters.Add("@" + pair.Key, pair.Value);
                            }
                        }
                        Command.CommandText = sql.ToString();
                        // Each row supplies both the new values and the key values; a column
                        // missing from the row's table makes the DataRow indexer throw, and the
                        // outer catch rolls everything back.
                        foreach (DataRow row in dt.Rows)
                        {
                            //设置插入数据
                            foreach (KeyValuePair<string, OleDbType> pair in pUpdateFields)
                            {
                                Command.Parameters["@" + pair.Key].Value = row[pair.Key];
                            }
                            //设置条件数据
                            if (pWhereFields != null)
                            {
                                foreach (KeyValuePair<string, OleDbType> pair in pWhereFields)
                                {
                                    Command.Parameters["@" + pair.Key].Value = row[pair.Key];
                                }
                            }

                            intReturnValue += Command.ExecuteNonQuery();
                        }
                        Transaction.Commit();
                        // True only when the affected rows add up to the number of rows, so a key
                        // matching no record, or several records, gives false after the commit.
                        return intReturnValue == dt.Rows.Count;
                    }
                    catch (Exception ex)
                    {
                        if (Transaction != null)
                        {
                            Transaction.Rollback();
                        }
                        Log.Error(ex);
                        return false;
                    }
                    finally
                    {
                        Command.Connection.Close();
                    }

                }
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="pTableNames">删除的表名称</param>
        public static void BatchDeleteData(string[] pTableNames)
        {
            // Only the array length is checked; empty or null names inside the array are skipped
            // in the loop.
            if (pTableNames.Length == 0)
            {
                throw new Exception("表名称不能为空!");
            }
            lock (DataBaseTypeName)
            {
                using (OleDbCommand Command = new OleDbCommand())
                {
                    OleDbTransaction Transaction = null;
                    // Each table gets its own statement; for example, names {A, B} run delete from
                    // A ; and then delete from B ; inside one transaction.
                    string sql = " delete from {0} ;";
                    try
                    {
                        Command.Connection = Connection;
                        Command.Connection.Open();
                        Command.CommandType = System.Data.CommandType.Text;
                        Transaction = Command.Connection.BeginTransaction();
                        Command.Transaction = Transaction;
                        Command.Parameters.Clear();
                        foreach (string name in pTableNames)
                        {
                            if (string.IsNullOrEmpty(name))
                            {
                                continue;
                            }
                            Command.CommandText = string.Format(sql, name);
                            Command.ExecuteNonQuery();
                        }
                        Transaction.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        if (Transaction != null)
                        {
                            Transaction.Rollback();
                        }
                        // On failure the deletes are rolled back and logged, and the caller gets
                        // neither an exception nor a result.
                        Log.Error(ex);
                    }
                    finally
                    {
                        Command.Connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <param name="pWhere">查询条件，不能再出现@，需以实际值代替</param>
        /// <param name="pParameters">查询参数</param>
        /// <returns></returns>
        public static DataSet SelectTableData(string pTableName, string pWhere, IList<OleDbParameter> pParameters)
        {
            if (string.IsNullOrEmpty(pTableName))
            {
                throw new Exception("表名称不能为空!");
            }
            lock (DataBaseTypeName)
            {
                StringBuilder sqlTxt = new StringBuilder();
                // Selects every column, and pWhere is appended as given after where; for example,
                // table T with pWhere Id=1 gives select * from T where Id=1.
                sqlTxt.Append(string.Format(" select * from {0} ", pTableName));
                if (!string.IsNullOrEmpty(pWhere))
                {
                    sqlTxt.Append(" where ");
                    sqlTxt.Append(pWhere);
                }
                using (OleDbCommand Command = new OleDbCommand())
                {
                    DataSet ds = new DataSet();
                    try
                    {
                        Command.Connection = Connection;
                        Command.Connection.Open();
                        Command.CommandType = System.Data.CommandType.Text;
                        Command.CommandText = sqlTxt.ToString();
                        Command.Parameters.Clear();
                        // Supplied parameters are attached in list order and bind by position to
                        // any placeholders in the text.
                        if (pParameters != null && pParameters.Count > 0)
                        {
                            foreach (OleDbParameter param in pParameters)
                            {
                                Command.Parameters.Add(param);
                            }
                        }
                        OleDbDataAdapter sda = new OleDbDataAdapter(Command);
                        // The result table in the DataSet is named after pTableName, so callers
                        // can fetch it by that name.
                        sda.Fill(ds, pTableName);
                        return ds;
                    }
                    catch (System.Exception ex)
                    {
                        Log.Error(ex);
                        // Unlike the write methods, query failures are logged and then rethrown
                        // rather than turned into a return value.
                        throw ex;
                    }
                    finally
                    {
                        Command.Connection.Close();
                    }
                }
            }
        }


        /// <summary>
        /// 根据SELECT语句查询数据
        /// </summary>
        /// <param name="pSql">查询语句</param>
        /// <param name="pParameters">查询参数</param>
        /// <returns></returns>
        public static DataSet SelectTableData(string pSql, IList<OleDbParameter> pParameters)
        {
            if (string.IsNullOrEmpty(pSql))
            {
                throw new Exception("查询语句不能为空!");
            }

            lock (DataBaseTypeName)
            {
                using (OleDbCommand Command = new OleDbCommand())
                {
                    DataSet ds = new DataSet();
                    try
                    {
                        Command.Connection = Connection;
                        Command.Connection.Open();
                        Command.CommandType = System.Data.CommandType.Text;
                        Command.CommandText = pSql;
                        Command.Parameters.Clear();
                        if (pParameters != null && pParameters.Count > 0)
                        {
                            foreach (OleDbParameter param in pParameters)
                            {
                                Command.Parameters.Add(param);
                            }
                        }
                        OleDbDataAdapter sda = new OleDbDataAdapter(Command);
                        // Fill without a table name uses the adapter's default name Table for the
                        // result.
                        sda.Fill(ds);
                        return ds;
                    }
                    catch (System.Exception ex)
                    {
                        Log.Error(ex);
                        throw ex;
                    }
                    finally
                    {
                        Command.Connection.Close();
                    }
                }
            }

        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <param name="pInsertFields">插入列名称，类型</param>
        /// <param name="pParameters">插入参数</param>
        public static bool InsertTableData(string pTableName, IDictionary<string, OleDbType> pInsertFields, IList<OleDbParameter> pParameters)
        {
            if (string.IsNullOrEmpty(pTableName))
            {
                throw new Exception("表名称不能为空!");
            }
            if (pInsertFields == null || pInsertFields.Count == 0)
            {
                throw new Exception("添加列不能为空！");
            }
            // Parameters are required because they are the only values bound to the statement.
            if (pParameters == null || pParameters.Count <= 0)
            {
                throw new Exception("参数不能为空!");
            }
            lock (DataBaseTypeName)
            {
                StringBuilder sql = new StringBuilder();
                StringBuilder sqlValue = new StringBuilder();
                sql.Append(string.Format("insert into {0}(", pTableName));
                using (OleDbCommand Command = new OleDbCommand())
                {
                    OleDbTransaction Transaction = null;
                    try
                    {
                        Command.Connection = Connection;
                        Command.Connection.Open();
                        Transaction = Command.Connection.BeginTransaction();
                        Command.Transaction = Transaction;
                        Command.CommandType = System.Data.CommandType.Text;
                        int index = 0;
                        // The column list and placeholders come from pInsertFields; for example,
                        // {A, B} on T give insert into T(A,B) values(@A,@B).
                        foreach (KeyValuePair<string, OleDbType> pair in pInsertFields)
                        {
                            Command.Parameters.Add(new OleDbParameter("@" + pair.Key, pair.Value));
                            if (index == (pInsertFields.Count - 1))
                            {
                                sql.Append(pair.Key + ")");
                                sqlValue.Append("@" + pair.Key + ")");
                                break;
                            }
                            sql.Append(pair.Key + ",");
                            sqlValue.Append("@" + pair.Key + ",");
                            index++;
                        }
                        sql.Append(" values(" + sqlValue.ToString());
                        Command.CommandText = sql.ToString();
                        // Clearing removes the typed parameters added above, so the values bound
                        // are pParameters in list order, which must follow the key order of
                        // pInsertFields for positional binding.
                        Command.Parameters.Clear();
                        //设置插入参数
                        foreach (OleDbParameter param in pParameters)
                        {
                            Command.Parameters.Add(param);
                        }
                        int intReturnValue = Command.ExecuteNonQuery();
                        Transaction.Commit();
                        // True only when exactly one row went in; any exception is rolled back,
                        // logged and returns false.
                        return intReturnValue == 1;
                    }
                    catch (System.Exception ex)
                    {
                        if (Transaction != null)
                        {
                            Transaction.Rollback();
                        }
                        Log.Error(ex);
                        return false;
                    }
                    finally
                    {
                        Command.Connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="pTableName">修改表名</param>
        /// <param name="pUpdateFields">修改列名称,类型</param>
        /// <param name="pWhere">修改条件</param>
        /// <param name="pParameters">修改参数</param>
        public static bool UpdateTableData(string pTableName, IDictionary<string, OleDbType> pUpdateFields, string pWhere, IList<OleDbParameter> pParameters)
        {
            if (string.IsNullOrEmpty(pTableName))
            {
                throw new Exception("表名称不能为空!");
            }
            if (pUpdateFields == null || pUpdateFields.Count == 0)
            {
                throw new Exception("修改列不能为空！");
            }
            if (pParameters == null || pParameters.Count <= 0)
            {
                throw new Exception("参数不能为空!");
            }

            lock (DataBaseTypeName)
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(string.Format(" update {0} set ", pTableName));
                int index = 0;
                // For example, {A, B} on T with pWhere Id=@Id give update T set A=@A,B=@B where
                // Id=@Id.
                foreach (KeyValuePair<string, OleDbType> pair in pUpdateFields)
                {
                    if (index == (pUpdateFields.Count - 1))
                    {
                        sql.Append(pair.Key + "=@" + pair.Key);
                        break;
                    }
                    sql.Append(pair.Key + "=@" + pair.Key + ",");
                    index++;
                }
                if (!string.IsNullOrEmpty(pWhere))
                {
                    sql.Append(" where ");
                    sql.Append(pWhere);
                }
                using (OleDbCommand Command = new OleDbCommand())
                {
                    OleDbTransaction Transaction = null;
                    try
                    {
                        Command.Connection = Connection;
                        Command.Connection.Open();
                        Transaction = Command.Connection.BeginTransaction();
                        Command.Transaction = Transaction;
                        Command.CommandType = System.Data.CommandType.Text;
                        Command.CommandText = sql.ToString();
                        Command.Parameters.Clear();
                        //设置修改参数
                        foreach (OleDbParameter param in pParameters)
                        {
                            Command.Parameters.Add(param);
                        }

                        int intReturnValue = Command.ExecuteNonQuery();
                        Transaction.Commit();

                        // Any positive count means success, so an update that matches no row
                        // returns false, just as a failure does.
                        return intReturnValue > 0;
                    }
                    catch (System.Exception ex)
                    {
                        if (Transaction != null)
                        {
                            Transaction.Rollback();
                        }
                        Log.Error(ex);
                        return false;
                    }
                    finally
                    {
                        Command.Connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 执行SQl语句
        /// </summary>
        /// <param name="pSql"></param>
        /// <param name="pParameters"></param>
        public static bool ExecuteSql(string pSql, IList<OleDbParameter> pParameters)
        {
            if (string.IsNullOrEmpty(pSql))
            {
                throw new Exception("执行语句不能为空!");
            }

            lock (DataBaseTypeName)
            {
                using (OleDbCommand Command = new OleDbCommand())
                {
                    OleDbTransaction Transaction = null;
                    try
                    {
                        Command.Connection = Connection;
                        Command.Connection.Open();
                        Transaction = Command.Connection.BeginTransaction();
                        Command.Transaction = Transaction;
                        Command.CommandType = System.Data.CommandType.Text;
                        Command.CommandText = pSql;
                        Command.Parameters.Clear();
                        // A null list runs the statement without parameters, and an empty list
                        // does the same.
                        if (pParameters != null)
                        {
                            foreach (OleDbParameter param in pParameters)
                            {
                                Command.Parameters.Add(param);
                            }
                        }
                        int intReturnValue = Command.ExecuteNonQuery();
                        Transaction.Commit();
                        // Zero affected rows return false even though the transaction was
                        // committed.
                        return intReturnValue > 0;
                    }
                    catch (System.Exception ex)
                    {
                        if (Transaction != null)
                        {
                            Transaction.Rollback();
                        }
                        Log.Error(ex);
                        return false;
                    }
                    finally
                    {
                        Command.Connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="pTableName">删除表名</param>
        /// <param name="pWhere">删除条件</param>
        /// <param name="pParameters">删除参数</param>
        public static bool DeleteTableData(string pTableName, string pWhere, IList<OleDbParameter> pParameters)
        {
            if (string.IsNullOrEmpty(pTableName))
            {
                throw new Exception("表名称不能为空!");
            }
            // A where clause requires parameters; without pWhere the statement has no condition
            // and removes every row of the table.
            if (!string.IsNullOrEmpty(pWhere) && (pParameters == null || pParameters.Count <= 0))
            {
                throw new Exception("删除条件参数不能为空!");
            }
            lock (DataBaseTypeName)
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(string.Format(" delete from {0} ", pTableName));
                if (!string.IsNullOrEmpty(pWhere))
                {
                    sql.Append(" where ");
                    sql.Append(pWhere);
                }
                using (OleDbCommand Command = new OleDbCommand())
                {
                    DataSet ds = new DataSet();
                    OleDbTransaction Transaction = null;
                    try
                    {
                        Command.Connection = Connection;
                        Command.Connection.Open();
                        Transaction = Command.Connection.BeginTransaction();
                        Command.Transaction = Transaction;
                        Command.CommandType = System.Data.CommandType.Text;
                        Command.CommandText = sql.ToString();
                        Command.Parameters.Clear();
                        //设置删除参数
                        if (pParameters != null && pParameters.Count > 0)
                        {
                            foreach (OleDbParameter param in pParameters)
                            {
                                Command.Parameters.Add(param);
                            }
                        }
                        int intReturnValue = Command.ExecuteNonQuery();
                        Transaction.Commit();
                        // An empty table, or a condition that matches nothing, gives false just as
                        // a failure does.
                        return intReturnValue > 0;
                    }
                    catch (System.Exception ex)
                    {
                        if (Transaction != null)
                        {
                            Transaction.Rollback();
                        }
                        Log.Error(ex);
                        return false;
                    }
                    finally
                    {
                        Command.Connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 分页存储过程
        /// </summary>
        /// <returns></returns>
        public DataSet QueryPage(string[] sqlString)
        {
            // An instance method, unlike the methods above, yet it uses the same static connection
            // and lock.
            DataSet ds = new DataSet();
            // sqlString must hold at least two statements; only the first two run, and fewer than
            // two makes the index access throw.
            if (sqlString == null)
            {
                throw new Exception("执行语句不能为空!");
            }
            lock (DataBaseTypeName)
            {
                // Open happens before the try block, so a failure to open propagates without
                // reaching the finally; once the connection is open, the finally always closes it.
                Connection.Open();
                try
                {
                    OleDbDataAdapter oda = new OleDbDataAdapter(sqlString[0], Connection);

                    // The first query fills table ds0 and the second fills ds1 in the same
                    // DataSet.
                    oda.Fill(ds, "ds0");

                    oda = new OleDbDataAdapter(sqlString[1], Connection);
                    oda.Fill(ds, "ds1");
                }
                finally
                {
                    Connection.Close();
                }
            }
            return ds;
        }

        /// <summary>
        /// 在一个事务中执行多条语句
        /// </summary>
        /// <param name="sqlList"></param>
        /// <returns></returns>
        public int ExecuteSqlTran(List<String> sqlList)
        {
            if (sqlList == null)
            {
                throw new Exception("执行语句不能为空!");
            }
            lock (DataBaseTypeName)
            {
                // As in QueryPage, an error from Open propagates before the transaction exists.
                Connection.Open();
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = Connection;
                OleDbTransaction tx = Connection.BeginTransaction();
                cmd.Transaction = tx;
                try
                {
                    int count = 0;
                    // Runs the statements in order on one command inside one transaction, adding
                    // up the affected rows.
                    for (int n = 0; n < sqlList.Count; n++)
                    {
                        string strsql = sqlList[n];
                        // Entries whose trimmed text is one character or shorter are skipped, so
                        // blank entries do no harm; a null entry throws and everything is rolled
                        // back.
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                    return count;
                }
                catch
                {
                    // Any failure rolls back every statement and returns 0, which is also the
                    // result when all statements touch no rows.
                    tx.Rollback();
                    return 0;
                }
                finally
                {
                    Connection.Close();
                }
            }//为了保证在线程过程中只有一个线程访问Connection对象。
        }

    }
}
