/*
 * Defines the provider-neutral base for data access. Concrete subclasses supply the connection,
 * the transaction and the six core execute methods. This class adds connection open and close
 * helpers, plus many convenience overloads that fill in defaults and forward to those core
 * methods. The IsLocalOpen flag is stored by the subclass and shared between Open/Close here and
 * the subclass's execute methods, which can consult it to decide whether to open and close the
 * connection around a single call. Open sets it false so the connection stays open across calls;
 * Close sets it true again.
 */
using System;
using System.Data;
using System.Xml;

namespace ZENROVIA.Financial.DBUtility
{
	/// <summary>
	/// Summary description for AbstractDataAccess.
	/// </summary>
	public abstract class AbstractDataAccess:IDataAccess
	{
		/// <summary>
		/// True when each execute call should manage the connection itself; false while a caller
		/// holds the connection open. Open and Close below flip it.
		/// </summary>
		public abstract bool IsLocalOpen {get;set;}
		public abstract DatabaseType DatabaseType {get;}
		public abstract IDbConnection	DbConnection	{	get;	set;	}

		#region Abstract method

		public abstract IDbTransaction BeginTransaction();
		/// <summary>
		/// Core non-query method. When sqlStruct is non-null, implementations take the SQL from it
		/// and fill parameters from row instead of using commandText.
		/// </summary>
		public abstract int ExecuteNonQuery(CommandType	commandType	,	string commandText	,	QueryParameterCollection commandParameters, DataRow row, SqlStruct sqlStruct);
		/// <summary>
		/// Core fill method. A null or empty tableName lets the adapter use its default table
		/// naming. ds is filled and returned, so a caller can pass an existing DataSet to add
		/// tables to it.
		/// </summary>
		public abstract DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName);
		/// <summary>
		/// Paged fill: startRecord is the zero-based first row and maxRecords the row count. For
		/// example, 20 and 10 give rows 21 to 30 in tableName.
		/// </summary>
		public abstract DataSet ExecuteDataset(string commandText ,	QueryParameterCollection	commandParameters	,	DataSet	ds	,	int startRecord , int maxRecords , string tableName);
		public abstract IDataReader ExecuteReader(CommandType commandType, string commandText, QueryParameterCollection	commandParameters);	
		public abstract object ExecuteScalar(CommandType commandType,	string commandText,	QueryParameterCollection commandParameters);
		public abstract XmlReader ExecuteXmlReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters);
		#endregion

		#region default method
		/// <summary>
		/// Opens only a closed connection and leaves IsLocalOpen untouched, so subclasses can open
		/// per call without changing the caller's mode.
		/// </summary>
		internal void OpenInner()
		{
			if (DbConnection.State.Equals(ConnectionState.Closed))
				DbConnection.Open(); 
		}	
	
		public void Open()
		{
			// Clearing the flag first tells per-call execute methods not to close the connection
			// afterwards, so it stays open until Close.
			IsLocalOpen = false;
			if (DbConnection.State.Equals(ConnectionState.Closed))
				DbConnection.Open(); 
		}

		public void Close()
		{
			// Restores per-call mode, so later execute methods open and close the connection
			// themselves.
			IsLocalOpen = true;
			DbConnection.Close();
		}

		/// <summary>
		/// Closes without touching IsLocalOpen; it pairs with OpenInner inside a single execute
		/// call.
		/// </summary>
		internal void CloseInner()
		{
			DbConnection.Close();
		}

		/// <summary>
		/// True only in the Closed state; any other state, such as Open, reports false.
		/// </summary>
		public bool IsClosed
		{
			get
			{
				return DbConnection.State.Equals(ConnectionState.Closed);
			}
		}

		/// <summary>
		/// The overloads from here on only supply defaults and then forward to the abstract core
		/// methods. The defaults are CommandType.Text when no type is given, null parameters, a new
		/// DataSet when none is passed and a null table name.
		/// </summary>
		public int ExecuteNonQuery(CommandType	commandType	,	string commandText)
		{
			return ExecuteNonQuery( commandType ,	commandText	,	null);
		}
		
		public int ExecuteNonQuery(string commandText)
		{
			return ExecuteNonQuery( CommandType.Text ,	commandText	,	null);
		}
		
		public int ExecuteNonQuery(string commandText	,	QueryParameterCollection	commandParameters)
		{
			return ExecuteNonQuery( CommandType.Text ,	commandText	,	commandParameters);
		}

		public int ExecuteNonQuery(CommandType	commandType	,	string commandText	,	QueryParameterCollection commandParameters)
		{
			// Null row and sqlStruct select the plain commandText path in the implementations.
			return ExecuteNonQuery( commandType ,	commandText	,	commandParameters, null, null );
		}

		public DataSet ExecuteDataset(CommandType	commandType	,	string commandText)
		{
			return ExecuteDataset( commandType, commandText, null, new DataSet(), null );
		}

		public DataSet ExecuteDataset(string commandText)
		{
			return ExecuteDataset( CommandType.Text, commandText, null, new DataSet(), null );
		}

		public DataSet ExecuteDataset(CommandType	commandType	,	string commandText	,	QueryParameterCollection	commandParameters)
		{
			return ExecuteDataset( commandType, commandText, commandParameters, new DataSet(), null );
		}

		public DataSet ExecuteDataset(string commandText	,	QueryParameterCollection	commandParameters)
		{
			return ExecuteDataset( CommandType.Text, commandText, commandParameters, new DataSet(), null );
		}

		public DataSet ExecuteDataset(CommandType	commandType	,	string commandText	,	DataSet	ds)
		{
			return ExecuteDataset( commandType, commandText, null, ds, null );
		}
		
		public DataSet ExecuteDataset(string commandText	,	DataSet	ds)
		{
			return ExecuteDataset( CommandType.Text, commandText, null, ds, null );
		}

		public DataSet ExecuteDataset(string commandText	,	QueryParameterCollection	commandParameters , DataSet	ds)
		{
			return ExecuteDataset( CommandType.Text, commandText, commandParameters, ds, null );
		}

		public DataSet ExecuteDataset(CommandType	commandType	,	string commandText	,	string	tableName)
		{
			return ExecuteDataset( commandType, commandText, null, new DataSet(), tableName );
		}

		public DataSet ExecuteDataset(string commandText	, string	tableName)
		{
			return ExecuteDataset( CommandType.Text, commandText, null, new DataSet(), tableName );
		}
		
		public DataSet ExecuteDataset(CommandType	commandType	,	string commandText	,	QueryParameterCollection	commandParameters	,string	tableName)
		{
			return ExecuteDataset( commandType, commandText , commandParameters, new DataSet(), tableName );
		}

		public DataSet ExecuteDataset(string commandText	,	QueryParameterCollection	commandParameters , string	tableName)
		{
			return ExecuteDataset( CommandType.Text, commandText, commandParameters, new DataSet(), tableName );
		}

		public DataSet ExecuteDataset(CommandType	commandType	,	string commandText  ,	DataSet	ds	,	string	tableName)
		{
			return ExecuteDataset( commandType, commandText, null, ds, tableName );
		}

		public DataSet ExecuteDataset(string commandText ,	DataSet	ds	,	string	tableName)
		{
			return ExecuteDataset( CommandType.Text, commandText, null, ds, tableName );
		}

		public DataSet ExecuteDataset(string commandText ,	QueryParameterCollection	commandParameters , DataSet	ds	,	string	tableName)
		{
			return ExecuteDataset( CommandType.Text, commandText, commandParameters, ds, tableName );
		}


		public DataSet ExecuteDataset(CommandType	commandType	,	string commandText	,	QueryParameterCollection	commandParameters	,	DataSet	ds)
		{
			return ExecuteDataset( commandType, commandText, commandParameters, ds, null );
		}

		public IDataReader ExecuteReader(CommandType	commandType	,	string commandText)
		{
			return ExecuteReader( commandType, commandText, null);
		}

		public IDataReader ExecuteReader(string commandText)
		{
			return ExecuteReader( CommandType.Text, commandText, null);
		}

		public IDataReader ExecuteReader(string commandText, QueryParameterCollection	commandParameters)
		{
			return ExecuteReader( CommandType.Text, commandText, commandParameters);
		}

		public object ExecuteScalar( CommandType commandType,	string commandText)
		{
			return ExecuteScalar( commandType, commandText, null);
		}

		public object ExecuteScalar( string commandText)
		{
			return ExecuteScalar( CommandType.Text, commandText, null);
		}

		public object ExecuteScalar( string commandText, QueryParameterCollection commandParameters)
		{
			return ExecuteScalar( CommandType.Text, commandText, commandParameters);
		}

		public XmlReader ExecuteXmlReader(CommandType commandType	,	string commandText)
		{
			return ExecuteXmlReader( commandType, commandText, null);
		}

		public XmlReader ExecuteXmlReader(string commandText)
		{
			return ExecuteXmlReader( CommandType.Text, commandText, null);
		}

		public XmlReader ExecuteXmlReader(string commandText, QueryParameterCollection commandParameters)
		{
			return ExecuteXmlReader( CommandType.Text, commandText, commandParameters);
		}

		#endregion
	}
}
