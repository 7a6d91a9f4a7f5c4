/*
 * Pairs a provider transaction with the IDBConnection that began it, and forwards Commit, Rollback
 * and IsolationLevel to the provider object. Both references are required when the object is
 * built. After Dispose both fields are null, so any later call other than Dispose fails with a
 * NullReferenceException.
 */
using System;
using System.Data;
using TELDARA.DATA.Interface;
namespace TELDARA.DATA
{
    /// <summary>
    /// 数据库事务
    /// </summary>
    public class DBTransaction : IDBTransaction
    {

        #region --成员--
        private IDBConnection m_Connection;

        private IDbTransaction m_Transaction; 
        #endregion

        #region--构造函数--

        /// <summary>
        /// Rejects either null argument with a plain Exception, so every other member can use the
        /// fields without checking them.
        /// </summary>
        public DBTransaction(IDBConnection connection, IDbTransaction transaction)
        {
            if (connection == null)
                throw new Exception("Connection is null");
            if (transaction == null)
                throw new Exception("Transaction is null");

            m_Connection = connection;
            m_Transaction = transaction;

        }

        #endregion

        #region IDBTransaction 成员

        public void Commit()
        {
            m_Transaction.Commit();
        }

        public void Rollback()
        {
            m_Transaction.Rollback();
        }

        public IsolationLevel IsolationLevel
        {
            get 
            {
                return m_Transaction.IsolationLevel;
            }
        }

        /// <summary>
        /// Casts to the caller's concrete provider type; an InvalidCastException is thrown when the
        /// actual transaction is of a different type.
        /// </summary>
        public T GetTransaction<T>() where T : IDbTransaction
        {
            return (T)m_Transaction;
        }

        public IDBConnection Connection
        {
            get
            {
                return m_Connection;
            }
        }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// Disposes the underlying transaction, which rolls it back if it was not committed,
        /// and clears references.
        /// </summary>
        public void Dispose()
        {
            // The null check means Dispose can run more than once without throwing.
            if (m_Transaction != null)
                m_Transaction.Dispose();
            m_Connection = null;
            m_Transaction = null;
        }

        #endregion
    }
}
