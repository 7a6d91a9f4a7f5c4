/*
 * Binds the DBConnection base to OLE DB: CreateConnection builds an OleDbConnection from the
 * inherited ConnectionString.
 */
using System.Data;
using System.Data.OleDb;

namespace TELDARA.DATA.OleDb
{
    /// <summary>
    /// 引用类型参考Database类
    /// </summary>
    public abstract class OleDBConnection : DBConnection
    {
        protected override IDbConnection CreateConnection()
        {
            return new OleDbConnection(ConnectionString);
        }
    }
}
