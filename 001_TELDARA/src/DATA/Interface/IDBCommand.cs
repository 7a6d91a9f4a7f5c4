using System;
using System.Collections.Generic;
using System.Data;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace TELDARA.DATA.Interface
{
    /// <summary>
    /// Database command contract; each operation takes the command text to run.
    /// </summary>
    public interface IDBCommand : IDisposable
    {
        /// <summary>
        /// 返回数据库指令
        /// </summary>
        T GetDBCommand<T>() where T : IDbCommand;

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="cmdText">执行指令</param>
        /// <returns></returns>
        bool Add(string cmdText);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="cmdText">执行指令</param>
        /// <returns></returns>
        bool Delete(string cmdText);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="cmdText">执行指令</param>
        /// <returns></returns>
        bool Update(string cmdText);

        /// <summary>
        /// 查询一个结果
        /// </summary>
        /// <param name="cmdText">执行指令</param>
        /// <returns></returns>
        object QueryScalar(string cmdText);

        /// <summary>
        /// 查询一个数据表
        /// </summary>
        /// <param name="cmdText">执行指令</param>
        /// <returns></returns>
        DataTable QueryDataTable(string cmdText);

        /// <summary>
        /// 查询一个阅读器
        /// </summary>
        /// <param name="cmdText">执行指令</param>
        /// <returns></returns>
        IDataReader QueryDataReader(string cmdText);

        /// <summary>
        /// 查询一个字典
        /// </summary>
        /// <param name="cmdText">执行指令</param>
        /// <returns></returns>
        IList<IDic<string,string>> QueryDictionary(string cmdText);
    }

    /// <summary>
    /// SQL Server variant that can also run a paging stored procedure with named parameters.
    /// </summary>
    public interface ISQLCommand : IDBCommand, IDisposable
    {
        /// <summary>
        /// 查询一个表，使用自定义的存储过程
        /// </summary>
        /// <param name="spName">SQL存储过程</param>
        /// <param name="values">存储过程所对应的参数值，Key:参数名称，Value：参数值</param>
        /// <returns>DataTable</returns>
        DataTable QueryStoredProcedure(string spName, IList<SP_ArgsEntity> values);
    }
}
