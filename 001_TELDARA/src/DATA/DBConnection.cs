/*
 * Lazily creates a provider connection through the subclass's CreateConnection and hands it out
 * already open. The Connection property is the single entry point: it creates, opens or reopens
 * the cached connection, and both BeginTransaction overloads go through it, so a transaction
 * always starts on an open connection. The last transaction begun is kept in a field so that
 * Dispose can dispose it before closing and dropping the connection.
 */
using System;
using System.Data;
using System.Data.Common;

using TELDARA.DATA.Interface;

namespace TELDARA.DATA
{
    /// <summary>
    /// 关系数据库连接
    /// </summary>
    public abstract class DBConnection : IDBConnection
    {
        #region --构造--
        protected DBConnection()
        {

        }
        #endregion
        #region --成员--
        /// <summary>
        /// Created on the first read of Connection and reused until Dispose sets it back to null.
        /// </summary>
        private IDbConnection m_Connection = null;
        /// <summary>
        /// Holds only the most recently begun transaction; each BeginTransaction overwrites the
        /// reference, and Dispose disposes whatever it holds at that moment.
        /// </summary>
        private IDBTransaction m_Transaction = null;
        #endregion

        #region --方法--
        #region IDBConnection 成员

        public abstract string ConnectionString{get;}

        /// <summary>
        /// 创建数据库连接
        /// </summary>
        /// <returns></returns>
        protected abstract IDbConnection CreateConnection();

        public IDBTransaction BeginTransaction()
        {
            // Reading the property opens a closed connection, and the provider requires an open
            // connection before it can begin a transaction.
            IDbConnection connection = Connection; 
            m_Transaction = new DBTransaction(this, connection.BeginTransaction());

            return m_Transaction;
        }

        public IDBTransaction BeginTransaction(IsolationLevel level)
        {
            IDbConnection connection = Connection; 
            

            // The earlier read already opened the connection, so this second read returns the same
            // open object.
            m_Transaction = new DBTransaction(this, Connection.BeginTransaction(level));

            return m_Transaction;
        }

        public void Close()
        {
            if (m_Connection != null)
            {
                // When the connection string is empty, no close is attempted.
                if (!String.IsNullOrEmpty(m_Connection.ConnectionString))
                {
                    if (m_Connection.State != ConnectionState.Closed)
                        m_Connection.Close();
                }
            }
        }

        public IDbConnection Connection
        {
            get
            {
                if (m_Connection == null)
                   m_Connection = CreateConnection();

                // A Closed connection is opened, and a Broken one is closed and then reopened, so
                // each read returns an open connection unless Open throws.
                if (m_Connection.State == ConnectionState.Closed)
                    m_Connection.Open();
                else if (m_Connection.State == ConnectionState.Broken)
                {
                    m_Connection.Close();
                    m_Connection.Open();
                }
                return m_Connection;
            }
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            // The transaction is disposed before the connection closes, so the provider
            // transaction is released while its connection is still open.
            if (m_Transaction != null)
            {
                m_Transaction.Dispose();
                m_Transaction = null;
            }

            if (m_Connection != null)
            {
                if (m_Connection.State != ConnectionState.Closed)
                    m_Connection.Close();

                // With the field cleared, a later read of Connection calls CreateConnection again
                // and builds a new connection.
                m_Connection = null;
            }
        }

        #endregion
        #endregion
    }
}
