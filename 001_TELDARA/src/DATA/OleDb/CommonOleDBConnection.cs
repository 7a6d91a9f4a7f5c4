/*
 * Builds a Jet OLE DB 4.0 connection string from a database file path given once at construction.
 * A null or empty path is refused there.
 */
using System;

namespace TELDARA.DATA.OleDb
{
    public class CommonOleDBConnection : OleDBConnection
    {
        private string DbFilePath;

        public CommonOleDBConnection(string DbFilePath)
        {
            if (String.IsNullOrEmpty(DbFilePath)) throw new Exception("DbFile is not found.");
            this.DbFilePath = DbFilePath;
        }

        public override string ConnectionString
        {
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DbFilePath; }
        }
    }
}
