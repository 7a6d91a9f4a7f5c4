/*
 * Runs SQL text against a database through one command object bound to a supplied connection
 * wrapper, while subclasses provide the concrete command and data adapter. Every query method
 * first overwrites the shared command's CommandText, so calls on one instance must run one after
 * another, and each call replaces the previous text. Add, Delete and Update all funnel into
 * ExecuteNonQuery and report whether any row was affected. Dispose closes the connection and
 * disposes the command, after which the instance can no longer run queries.
 */
using System;
using System.Collections.Generic;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using System.Data;
using System.Data.OleDb;
using TELDARA.DATA.Interface;


namespace TELDARA.DATA
{
    /// <summary>
    /// 此类为数据库上层操作类
    /// </summary>
    public abstract class DBCommand : IDBCommand, IDisposable
    {
        private IDbCommand m_Command = null;
        private IDBConnection m_Connection = null;
        /// <summary>
        /// The constructor reads this property, so a subclass must be able to return its command
        /// before its own constructor body has run.
        /// </summary>
        protected abstract IDbCommand DbCommand { get; }
        protected abstract IDataAdapter DataAdapter { get; }

        /// <summary>
        /// 重载构造函数，传入当前链接
        /// </summary>
        /// <param name="connection">数据库链接</param>
        public DBCommand(IDBConnection connection)
        {
            if (connection == null) throw new Exception("Connection is null");
            this.m_Connection = connection;
            // m_Command still holds its initial null here, so this branch runs on every
            // construction and binds the subclass's command to the wrapped connection.
            if (m_Command == null || string.IsNullOrEmpty(m_Command.CommandText))
            {
                this.m_Command = this.DbCommand;
                this.m_Command.Connection = m_Connection.Connection;
            }
        }
        /// <summary>
        /// 获取当前SQLCommand
        /// </summary>
        /// <typeparam name="T">IDbCommand,SqlCommand|OleDbCommand</typeparam>
        /// <returns></returns>
        public T GetDBCommand<T>() where T : IDbCommand
        {
            return default(T);
        }
        /// <summary>
        /// 执行添加
        /// </summary>
        /// <param name="cmdText">SQL</param>
        /// <returns></returns>
        public virtual bool Add(string cmdText)
        {
            return this.ExecuteNonQuery(cmdText);
        }
        /// <summary>
        /// 执行删除
        /// </summary>
        /// <param name="cmdText">SQL</param>
        /// <returns></returns>
        public virtual bool Delete(string cmdText)
        {
            return this.ExecuteNonQuery(cmdText);
        }
        /// <summary>
        /// 执行更新
        /// </summary>
        /// <param name="cmdText">SQL</param>
        /// <returns></returns>
        public virtual bool Update(string cmdText)
        {
            return this.ExecuteNonQuery(cmdText);
        }
        /// <summary>
        /// 执行普通SQL语句，返回object
        /// </summary>
        /// <param name="cmdText">SQL</param>
        /// <returns></returns>
        public object QueryScalar(string cmdText)
        {
            m_Command.CommandText = cmdText;
            return m_Command.ExecuteScalar();
        }
        /// <summary>
        /// 执行普通SQL，返回查询语句有多个结果的集合
        /// </summary>
        /// <param name="cmdText">SQL</param>
        /// <returns></returns>
        public DataTable QueryDataTable(string cmdText)
        {
            m_Command.CommandText = cmdText;
            DataSet dsSource = new DataSet();
            // Fill is handed no command here, so the SQL it runs depends on how the subclass built
            // DataAdapter. Only the first result table is returned, renamed MyTable, and a result
            // with no tables throws.
            this.DataAdapter.Fill(dsSource);
            DataTable dtSource = dsSource.Tables[0];
            dtSource.TableName = "MyTable";
            return dtSource;
        }
        /// <summary>
        /// 执行普通SQL，返回IDataReader 对象
        /// </summary>
        /// <param name="cmdText">SQL</param>
        /// <returns></returns>
        public IDataReader QueryDataReader(string cmdText)
        {
            m_Command.CommandText = cmdText;
            return m_Command.ExecuteReader();
        }
        /// <summary>
        /// 返回字典集合
        /// </summary>
        /// <param name="cmdText">SQL</param>
        /// <returns></returns>
        public IList<IDic<string, string>> QueryDictionary(string cmdText)
        {
            // Each row becomes one dictionary of column name to the value's ToString text, where a
            // DBNull value gives an empty string. The reader is closed once all rows have been
            // read.
            IDataReader dr = this.QueryDataReader(cmdText);
            IList<IDic<string, string>> dicList = new List<IDic<string, string>>();
            if (dr != null)
            {
                while (dr.Read())
                {
                    IDic<string, string> dic = new Dic<string, string>();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        dic[dr.GetName(i)] = dr[i].ToString();
                    }
                    dicList.Add(dic);
                }
                dr.Close();
            }
            return dicList;
        }
        /// <summary>
        /// 执行增加后者修改语言
        /// </summary>
        /// <param name="cmdText">sql</param>
        private bool ExecuteNonQuery(string cmdText)
        {
            m_Command.CommandText = cmdText;
            int result;
            try { result = m_Command.ExecuteNonQuery(); }
            catch (System.Exception)
            {
                throw;
            }
            // True only when at least one row was affected. Zero gives false, and so does the -1
            // that ADO.NET providers commonly return for statements other than insert, update and
            // delete.
            if (result > 0) return true;
            else return false;
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // The connection is closed before the command is disposed, and both fields are nulled
            // so a second Dispose does nothing.
            if (m_Connection != null)
            {
                m_Connection.Close();
                m_Connection = null;
            }
            if (m_Command != null)
            {
                m_Command.Dispose();
                m_Command = null;
            }
        }
    }
}
