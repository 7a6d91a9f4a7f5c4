/*
 * Supplies DBCommand with its OleDb parts. The command is created on the first read of DbCommand
 * and reused after that. Each DataAdapter read builds a new adapter over that field, so DbCommand
 * must be read first.
 */
using System.Data;
using System.Data.OleDb;

namespace TELDARA.DATA.OleDb {
    public class OleDBCommand : DBCommand {
        private OleDbCommand oleDbCommand = null;

        public OleDBCommand(DBConnection connection) : base(connection) { }

        protected override IDbCommand DbCommand {
            get {
                if (oleDbCommand == null) oleDbCommand = new OleDbCommand();
                return oleDbCommand;
            }
        }

        protected override IDataAdapter DataAdapter {
            get { return new OleDbDataAdapter(oleDbCommand); }
        }
    }
}
