/*
 * Supplies DBConnection with a SQL Server SqlConnection built from the inherited ConnectionString.
 */
using System;

using System.Data;
using System.Data.SqlClient;


namespace TELDARA.DATA.SqlClient
{
    public abstract class SQLConnection : DBConnection, IDisposable
    {
        protected override IDbConnection CreateConnection()
        {
            return new SqlConnection(ConnectionString);
        }
    }
}
