using System.Data;
using System;


namespace TELDARA.DATA.Interface
{
    /// <summary>
    /// Database connection wrapper that starts transactions and exposes the underlying connection.
    /// </summary>
    public interface IDBConnection : IDisposable
    {
        // 摘要: 开始数据库事务。
        //
        // 返回结果:表示新事务的对象。
        IDBTransaction BeginTransaction();

        //
        // 摘要: 指定隔离级别，开始数据库事务。
        //
        // 参数: level: //
        //     指定值之一 ：Chaos、ReadCommitted、ReadUncommitted、RepeatableRead、Serializable 或 Unspecified。
        //
        // 返回结果: 表示新事务的对象。
        IDBTransaction BeginTransaction(IsolationLevel level);

        //
        // 摘要: 获取当前数据连接接的连接字符串。
        //
        // 返回结果: 当打开连接时为连接字符串，否则为空。
        string ConnectionString { get; }

        // 摘要: 关闭连接。
        void Close();

        // 摘要: 返回数据库连接
        IDbConnection Connection { get;}

    }

    //
    // 摘要: 表示数据库事务。
    public interface IDBTransaction : IDisposable
    {
        //
        // 摘要: 提交数据库事务。
        void Commit();

        //
        // 摘要: 从挂起状态回滚事务。
        void Rollback();

        // 摘要: 获取此事务的事务锁定行为。
        //
        // 返回结果: 事务的独立级别行为。
        IsolationLevel IsolationLevel { get; }

        /// <summary>
        /// T must be the concrete transaction type behind this wrapper.
        /// </summary>
        T GetTransaction<T>() where T : IDbTransaction;

        // 摘要: 获取与该事务关联的 IDBConnection。
        //
        // 返回结果: 与事务关联的连接。
        IDBConnection Connection { get; }
    }
}
