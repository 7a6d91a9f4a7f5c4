/*
 * Runs SQL Server stored procedures and supplies connections that wrap a fixed connection string.
 * SQLCommand creates its SqlCommand lazily through the DbCommand property of the base class. The
 * DataAdapter property and QueryStoredProcedure both use that same field. Each call to
 * QueryStoredProcedure replaces the command's text, type and parameters, so one instance can serve
 * successive calls. SimpleSQLConnection only stores the string it was given and returns it as its
 * ConnectionString.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using TELDARA.DATA.Interface;

namespace TELDARA.DATA.SqlClient
{
    /// <summary>
    /// MSSQLConnection의 Command에서 CommandText를 StoredProcedure로 사용하기 위한 Class
    /// </summary>
    public class SQLCommand : DBCommand, ISQLCommand
    {
        /// <summary>
        /// Created on the first read of DbCommand and reused after that, so every later use works
        /// on the same command object.
        /// </summary>
        private SqlCommand sqlCommand = null;

        public SQLCommand(IDBConnection connection)
            : base(connection)
        {

        }

        protected override IDbCommand DbCommand
        {
            get 
            {
                if (sqlCommand == null)
                {
                    sqlCommand = new SqlCommand();
                }
                return this.sqlCommand;
            }
        }

        protected override IDataAdapter DataAdapter
        {
            get { return new SqlDataAdapter(sqlCommand); }
        }

        #region DataMane
        /// <summary>
        /// 存储过程调用
        /// </summary>
        public DataTable QueryStoredProcedure(string spName, IList<SP_ArgsEntity> values)
        {
            if (values == null) throw new Exception("存储过程参数不能为空");
            if (String.IsNullOrEmpty(spName)) throw new Exception("存储过程名称不能为空");
            sqlCommand.CommandText = spName;
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			
            // Parameters are cleared first so that those from an earlier call on the same command
            // do not stack up under duplicate names.
            sqlCommand.Parameters.Clear();
            SqlParameter pars = null;
            foreach (SP_ArgsEntity entity in values)
            {
                pars = new SqlParameter();
                pars.ParameterName = entity.ArgsName;
                pars.SqlDbType = entity.SqlDbType;
                // Input is the SqlParameter default direction, so only the value is set. Output
                // and ReturnValue entries get a direction but no value, and InputOutput gets both.
                if (entity.Direction == ParameterDirection.Input)
                {
                    pars.Value = entity.Value;
                }
                else
                {
                    pars.Direction = entity.Direction;
                    if (entity.Direction == ParameterDirection.InputOutput) pars.Value = entity.Value;
                }
                sqlCommand.Parameters.Add(pars);
            }
            SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            // Only the first result set is returned. A procedure that yields none leaves the
            // DataSet without tables, and this index then throws.
            DataTable dt = ds.Tables[0];
            return dt;
        }
        #endregion
    }

    public class SimpleSQLConnection : SQLConnection, IDisposable
    {
        private string connectionString;

        public SimpleSQLConnection(string connectionString)
        {
            if (String.IsNullOrEmpty(connectionString)) throw new Exception("connectionString is null");
            this.connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
        }

        void IDisposable.Dispose()
        {
            // The stored string is dropped before the disposal call below.
            connectionString = null;
            //父类资源回收
            this.Dispose();
        }
    }
}
