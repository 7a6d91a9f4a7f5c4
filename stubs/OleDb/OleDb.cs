// Stand-in for System.Data.OleDb with the Access (Jet OLE DB) provider, which Mono does not implement
// ("OleDb is not implemented"). Compiled into the program, these classes shadow the framework's (CS0436)
// and hand the work to SQLite through Mono.Data.Sqlite: the connection string's Data Source is the
// database file (a Windows path; its backslashes are read as directory separators); a file that does
// not exist yet is created from the schema script beside it (same name plus ".sql"). Parameters bind
// by position as in OleDb ('?' and '@name' alike); JetSql translates the Access SQL the code uses.
// Every engine error comes as an OleDbException with Jet's error code E_FAIL.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { BigInt = 20, Binary = 128, Currency = 6, Date = 7, DBDate = 133, DBTime = 134, Decimal = 14, Integer = 3, Numeric = 131, VarChar = 200, VarWChar = 202 }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }

    [Serializable]
    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner) : base(message, inner) { HResult = unchecked((int)0x80004005); }
        private OleDbException(Runtime.Serialization.SerializationInfo info, Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    public sealed class OleDbConnection : DbConnection
    {
        internal SqliteConnection Db;
        private string connectionString;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get => connectionString; set => connectionString = value; }
        public override string DataSource => new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"].ToString().Replace('\\', Path.DirectorySeparatorChar);
        public override string Database => "";
        public override string ServerVersion => Db.ServerVersion;
        public override ConnectionState State => Db == null ? ConnectionState.Closed : ConnectionState.Open;

        public override void Open()
        {
            if (Db != null) throw new InvalidOperationException("The connection is already open.");
            string file = DataSource;
            bool create = !File.Exists(file);
            if (create && !File.Exists(file + ".sql")) throw new OleDbException("Could not find file '" + file + "'.", null);
            Db = new SqliteConnection("Data Source=" + file);
            Db.Open();
            if (!create) return;
            using (var tr = Db.BeginTransaction())
            using (var cmd = new SqliteCommand(File.ReadAllText(file + ".sql"), Db, tr)) { cmd.ExecuteNonQuery(); tr.Commit(); }
        }

        public override void Close() { Db?.Dispose(); Db = null; }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        /// <summary>
        /// A closed connection fails here with a NullReferenceException on the null Db, whereas the
        /// framework's OleDbConnection throws InvalidOperationException.
        /// </summary>
        public new OleDbTransaction BeginTransaction() => new OleDbTransaction(this, Db.BeginTransaction());
        /// <summary>
        /// The isolation level is dropped here, whereas the framework passes it to the provider.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction();
        protected override DbCommand CreateDbCommand() => new OleDbCommand(null, this);

        /// <summary>Columns only, restricted by table name (restrictions[2]); OLE DB type codes as Jet reports them.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Columns) throw new NotSupportedException(schema.ToString());
            // The table has only these four columns, whereas the framework's Columns schema rowset
            // also carries catalog, schema, nullability, length and more.
            var dt = new DataTable("Columns");
            dt.Columns.Add("TABLE_NAME", typeof(string));
            dt.Columns.Add("COLUMN_NAME", typeof(string));
            dt.Columns.Add("ORDINAL_POSITION", typeof(long));
            dt.Columns.Add("DATA_TYPE", typeof(int));
            using (var cmd = new SqliteCommand("select name, cid + 1, type from pragma_table_info(@t)", Db))
            {
                // Only the table named in restrictions[2] is queried, whereas the framework treats
                // a null restriction as none and lists the columns of every table.
                cmd.Parameters.AddWithValue("@t", restrictions[2]);
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) dt.Rows.Add(restrictions[2], r.GetString(0), r.GetInt64(1), TypeCode(r.GetString(2)));
            }
            return dt;
        }

        private static int TypeCode(string declared)
        {
            declared = declared.ToUpperInvariant();
            return declared.Contains("INT") ? 3 : declared.Contains("DATE") ? 7 : declared.Contains("DOUBLE") ? 5 : declared.Contains("DECIMAL") ? 131 : 130;
        }
    }

    /// <summary>
    /// Disposing an uncommitted transaction does not roll it back here, since Dispose is not
    /// overridden, whereas the framework's OleDbTransaction rolls back on Dispose.
    /// </summary>
    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection connection;
        private readonly SqliteTransaction tr;
        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction tr) { this.connection = connection; this.tr = tr; }
        public override void Commit() => tr.Commit();
        public override void Rollback() => tr.Rollback();
        public override IsolationLevel IsolationLevel => tr.IsolationLevel;
        protected override DbConnection DbConnection => connection;
    }

    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public new OleDbConnection Connection { get; set; }
        /// <summary>
        /// Run never reads Transaction, so leaving it unset on a connection with a pending
        /// transaction is not rejected here as it is in the framework; SQLite runs the command
        /// inside the connection's transaction either way.
        /// </summary>
        public new OleDbTransaction Transaction { get; set; }
        public new OleDbParameterCollection Parameters => parameters;
        protected override DbConnection DbConnection { get => Connection; set => Connection = (OleDbConnection)value; }
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (OleDbTransaction)value; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        /// <summary>
        /// Cancel does nothing here, whereas the framework's version asks the provider to stop the
        /// running command.
        /// </summary>
        public override void Cancel() { }
        /// <summary>
        /// Prepare does nothing here, even without an open connection, whereas the framework's
        /// version throws InvalidOperationException in that case.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        public override int ExecuteNonQuery() => Run(c => { using (c) return c.ExecuteNonQuery(); });
        public override object ExecuteScalar()
        {
            using (var r = ExecuteReader()) return r.Read() ? r.GetValue(0) : null;
        }
        public new OleDbDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);
        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) => Run(c => new OleDbDataReader(c, c.ExecuteReader(behavior)));
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        /// <summary>The translated text on the connection's SQLite handle; the n-th placeholder gets the n-th parameter.</summary>
        private T Run<T>(Func<SqliteCommand, T> run)
        {
            if (Connection?.Db == null) throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            var c = new SqliteCommand(JetSql.ToSqlite(CommandText), Connection.Db) { CommandTimeout = CommandTimeout };
            for (int i = 0; i < parameters.Count; i++)
            {
                object v = parameters[i].Value;
                c.Parameters.AddWithValue("@p" + i, v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : v ?? DBNull.Value);
            }
            try { return run(c); }
            catch (SqliteException e) { c.Dispose(); throw new OleDbException(e.Message, e); }
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }

        /// <summary>
        /// OleDbType and DbType are independent here and Run binds only Value, whereas in the
        /// framework setting either one also sets the other.
        /// </summary>
        public OleDbType OleDbType { get; set; } = OleDbType.VarWChar;
        public override DbType DbType { get; set; } = DbType.String;
        /// <summary>
        /// Direction is never read, so output and return values are not written back as the
        /// framework does.
        /// </summary>
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value) { items.Add(value); return value; }
        public OleDbParameter Add(string name, OleDbType type) => Add(new OleDbParameter(name, type));
        public OleDbParameter AddWithValue(string name, object value) => Add(new OleDbParameter(name, value));
        public new OleDbParameter this[int index] { get => items[index]; set => items[index] = value; }
        public new OleDbParameter this[string name] { get => items[IndexOf(name)]; set => items[IndexOf(name)] = value; }

        public override int Count => items.Count;
        public override object SyncRoot => items;
        public override bool IsFixedSize => false;
        public override bool IsReadOnly => false;
        public override bool IsSynchronized => false;
        public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value as OleDbParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf((OleDbParameter)value);
        public override int IndexOf(string parameterName) => items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => items.Insert(index, (OleDbParameter)value);
        public override void Remove(object value) => items.Remove((OleDbParameter)value);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (OleDbParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => this[parameterName] = (OleDbParameter)value;
    }

    /// <summary>Values as Jet gives them: whole numbers as Int32 (Long), dates parsed from the text they were stored as.</summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader r;
        internal OleDbDataReader(SqliteCommand command, SqliteDataReader r) { this.command = command; this.r = r; }

        public override Type GetFieldType(int i) { Type t = r.GetFieldType(i); return t == typeof(long) ? typeof(int) : t; }
        public override object GetValue(int i)
        {
            if (r.IsDBNull(i)) return DBNull.Value;
            object v;
            try { v = r.GetValue(i); }
            catch (FormatException) { return DateTime.TryParse(r.GetString(i), out DateTime d) ? (object)d : DBNull.Value; }
            return v is long l && l == (int)l ? (int)l : v;
        }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override bool Read() => r.Read();
        public override bool NextResult() => r.NextResult();
        public override void Close() { r.Close(); command.Dispose(); }
        public override DataTable GetSchemaTable() => r.GetSchemaTable();
        public override int Depth => r.Depth;
        public override int FieldCount => r.FieldCount;
        public override bool HasRows => r.HasRows;
        public override bool IsClosed => r.IsClosed;
        public override int RecordsAffected => r.RecordsAffected;
        public override object this[int i] => GetValue(i);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override string GetName(int i) => r.GetName(i);
        public override int GetOrdinal(string name) => r.GetOrdinal(name);
        public override string GetDataTypeName(int i) => r.GetDataTypeName(i);
        public override bool IsDBNull(int i) => r.IsDBNull(i);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override bool GetBoolean(int i) => Convert.ToBoolean(GetValue(i));
        public override byte GetByte(int i) => Convert.ToByte(GetValue(i));
        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length) => r.GetBytes(i, offset, buffer, bufferOffset, length);
        public override char GetChar(int i) => Convert.ToChar(GetValue(i));
        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length) => r.GetChars(i, offset, buffer, bufferOffset, length);
        public override DateTime GetDateTime(int i) => Convert.ToDateTime(GetValue(i));
        public override decimal GetDecimal(int i) => Convert.ToDecimal(GetValue(i));
        public override double GetDouble(int i) => Convert.ToDouble(GetValue(i));
        public override float GetFloat(int i) => Convert.ToSingle(GetValue(i));
        public override Guid GetGuid(int i) => new Guid(GetString(i));
        public override short GetInt16(int i) => Convert.ToInt16(GetValue(i));
        public override int GetInt32(int i) => Convert.ToInt32(GetValue(i));
        public override long GetInt64(int i) => Convert.ToInt64(GetValue(i));
        public override string GetString(int i) => Convert.ToString(GetValue(i));
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) : this(new OleDbCommand(selectCommandText, selectConnection)) { }
    }
}
