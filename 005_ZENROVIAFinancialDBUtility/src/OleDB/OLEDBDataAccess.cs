using System;
using System.Data;
using System.Data.OleDb;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.Financial.DBUtility.OleDB
{
	/// <summary>
	/// OLEDB Data Access implementation.
	/// </summary>
	public class OLEDBDataAccess : AbstractDataAccess
	{
		#region member properties
		/// <summary>
		/// Database Connection
		/// </summary>
		private OleDbConnection m_DbConnection;
		/// <summary>
		/// whether local open database connection
		/// </summary>
		private bool m_IsLocalOpen=true;
		#endregion
	
		/// <summary>
		/// 无参构造函数
		/// </summary>
		public OLEDBDataAccess()
		{
			IsLocalOpen=true;
		}

		/// <summary>
		/// 构造带连接的数据存取类
		/// </summary>
		/// <param name="conn"></param>
		public OLEDBDataAccess(OleDbConnection conn)
		{
			IsLocalOpen=true;
			m_DbConnection = conn;
		}

		/// <summary>
		/// 构造带连接串的数据存储类
		/// </summary>
		/// <param name="connectionString"></param>
		public OLEDBDataAccess(string connectionString)
		{
			IsLocalOpen=true;
			m_DbConnection = new OleDbConnection(connectionString);
		}
		#region DataBase CONNECTION

		/// <summary>
		/// Database type reported by this accessor
		/// </summary>
		public override DatabaseType DatabaseType
		{
			get
			{
				// This reports MSSQLServer and not OleDBSupported.
				return DatabaseType.MSSQLServer;
			}
		}

		/// <summary>
		/// If the local database connection was opened, return true, else false
		/// </summary>
		public override bool IsLocalOpen
		{
			get
			{
				return m_IsLocalOpen;
			}
			set
			{
				m_IsLocalOpen = value;
			}

		}

		/// <summary>
		/// Set or get connection instance
		/// </summary>
		public override IDbConnection DbConnection
		{
			get
			{

				return this.m_DbConnection;
			}
			set
			{
				IsLocalOpen = false;
				m_DbConnection = value as OleDbConnection;
			}
		}

		#endregion

		#region transaction
		
		/// <summary>
		/// Shared by every command built through PrepareCommand, so once a transaction has begun
		/// each later command is enlisted in it on this connection.
		/// </summary>
		private OleDbTransaction  trans=null;
		/// <summary>
		/// Description:Start a transaction
		/// </summary>
		/// <returns>Transaction instance</returns>
		public override IDbTransaction BeginTransaction()
		{
			// Clearing IsLocalOpen stops the execute methods from closing the connection in their
			// finally blocks, which would otherwise end the open transaction. The connection must
			// already be open here, and the flag stays false after commit or rollback until it is
			// set back.
			IsLocalOpen = false;    //注意一没有COMMEN和ROLLBACK会导致数据库死锁
			trans=m_DbConnection.BeginTransaction();
			return trans;
		}
		#endregion
		#region ExecuteNonQuery

		/// <summary>
		/// Description: Execute adding, updating and deleting,return affected record counts
		/// </summary>
		/// <param name="commandType">Execute Command Type</param>
		/// <param name="commandText">Execute Command Text</param>
		/// <param name="commandParameters">Execute Command Parameters</param>
		/// <param name="row">Data row supplying parameter values</param>
		/// <param name="sqlStruct">Sql statement and parameter field mapping</param>
		/// <returns></returns>
		public override int ExecuteNonQuery(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataRow row, SqlStruct sqlStruct)
		{
			OleDbCommand cmd=new OleDbCommand();
			int val = -1;
			try
			{
				if (sqlStruct == null)
					PrepareCommand(cmd, commandType, commandText, commandParameters);
				else
				{
					for (int i = 0; i < sqlStruct.ParamFields.Length; i++)
					{
						// A parameter name whose second character is '_' binds to the row's
						// Original version; any other name binds to the current value. For example
						// "@_Id" reads the value before the edit, while "@Id" reads the edited
						// value.
						if (sqlStruct.ParamFields[i].ParamName.IndexOf('_') != 1)
							commandParameters.Add(sqlStruct.ParamFields[i].ParamName, row[sqlStruct.ParamFields[i].FieldName]);
						else
							commandParameters.Add(sqlStruct.ParamFields[i].ParamName, row[sqlStruct.ParamFields[i].FieldName, DataRowVersion.Original]);
					}
					// With a SqlStruct present, the commandType and commandText arguments are
					// ignored and the struct's SQL always runs as text. The mapped parameters are
					// appended to commandParameters, so the caller's collection must be non-null
					// and it grows with each call.
					PrepareCommand(cmd, CommandType.Text, sqlStruct.SqlString, commandParameters);
				}
                
				// The connection is opened only when this accessor owns it; with an external
				// connection or a transaction, the caller must have opened it already.
				if(IsLocalOpen)
				{
					OpenInner();
				}
		
				val=cmd.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				// Clearing the parameters detaches them from this command, so the same parameter
				// objects can be attached to a later command without error.
				cmd.Parameters.Clear();
                
				// The connection is closed even on failure, but only when it was opened locally,
				// so an external connection or a transaction stays open.
				if(IsLocalOpen)
				{
					CloseInner();
				}
			}
			return val;
		}

		#endregion ExecuteNonQuery

		#region ExecuteDataset..

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandType">Execute Command Type</param>
		/// <param name="commandText">Execute Command Text</param>
		/// <param name="commandParameters">Execute Command Parameters</param>
		/// <param name="ds">DataSet</param>
		/// <param name="tableName">Table Name</param>
		/// <returns></returns>
		public override DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName)
		{
			OleDbCommand cmd=new OleDbCommand();
			try
			{
				PrepareCommand(cmd, commandType, commandText, commandParameters);
				OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);

				if(IsLocalOpen)
				{
					OpenInner();
				}
				// A null or empty table name fills the DataSet's default table; any other name
				// fills or creates that named table.
				if(object.Equals(tableName,null) || tableName.Length<1)
					adapter.Fill(ds);
				else
			   		adapter.Fill(ds,tableName);
				
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				cmd.Parameters.Clear();
                
				if(IsLocalOpen)
				{
					CloseInner();
				}
			}
			return(ds);
		}

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandText">Execute Command Text</param>
		/// <param name="commandParameters">Execute Command Parameters</param>
		/// <param name="ds">DataSet</param>
		/// <param name="startRecord">Start Record</param>
		/// <param name="maxRecords">Max Records</param>
		/// <param name="tableName">Table Name</param>
		/// <returns></returns>
		public override DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds, int startRecord, int maxRecords, string tableName)
		{
			OleDbCommand cmd=new OleDbCommand();
			
			try
			{
				PrepareCommand(cmd, CommandType.Text,commandText, commandParameters);
				OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);

				if(IsLocalOpen)
				{
					OpenInner();
				}
				// Unlike the unpaged overload, a name of only spaces also counts as empty here,
				// and in that case startRecord and maxRecords are ignored and all rows are filled.
				if(object.Equals(tableName,null) || tableName.Trim() ==string.Empty)
					adapter.Fill(ds);
				else
					adapter.Fill(ds, startRecord, maxRecords, tableName);
				
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				cmd.Parameters.Clear();
                
				if(IsLocalOpen)
				{
					CloseInner();
				}
			}
			return(ds);
		}

		#endregion ExecuteDataset..

		#region ExecuteReader

		/// <summary>
		/// Description: Returns DataReader
		/// </summary>
		/// <param name="commandType">Execute Command Type</param>
		/// <param name="commandText">Execute Command Text</param>
		/// <param name="commandParameters">Execute CommandParameters</param>
		/// <returns></returns>
		public override IDataReader ExecuteReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{
			OleDbCommand cmd=new OleDbCommand();			
            
			PrepareCommand(cmd, commandType, commandText,commandParameters);
			// The connection is opened here only when this accessor owns it. The reader
			// holds the connection until the caller disposes of it.
			if(IsLocalOpen)
			{
				OpenInner();
			}
			OleDbDataReader dataReader = cmd.ExecuteReader(IsLocalOpen ? CommandBehavior.CloseConnection : CommandBehavior.Default);
			cmd.Parameters.Clear();
            
			return dataReader;
		}

		#endregion ExecuteReader

		#region ExecuteScalar

		/// <summary>
		/// Description: Returns the first column of the first row
		/// </summary>
		/// <param name="commandType"></param>
		/// <param name="commandText"></param>
		/// <param name="commandParameters"></param>
		/// <returns></returns>
		public override object ExecuteScalar(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{
			OleDbCommand cmd=new OleDbCommand();
			object obj=null;
			try
			{
				PrepareCommand(cmd, commandType, commandText, commandParameters);

				if(IsLocalOpen)
				{
					OpenInner();
				}
		
				obj=cmd.ExecuteScalar();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				cmd.Parameters.Clear();
                
				if(IsLocalOpen)
				{
					CloseInner();
				}
			}
			return obj;
		}

		#endregion ExecuteScalar

		#region ExecuteXmlReader

		/// <summary>
		/// Execute XmlReader
		/// </summary>
		/// <param name="commandType"></param>
		/// <param name="commandText"></param>
		/// <param name="commandParameters"></param>
		/// <returns></returns>
		public override System.Xml.XmlReader ExecuteXmlReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{
			
			return null;
		}

		#endregion ExecuteXmlReader
		
		#region private methods

		private void PrepareCommand(OleDbCommand cmd, CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{			
			cmd.CommandType=commandType;
			cmd.CommandText=commandText;
			// Every command runs on this accessor's single connection. A connection set through
			// DbConnection that is not an OleDbConnection arrives here as null.
			cmd.Connection=m_DbConnection;
			cmd.Transaction=trans;
			
			if(commandParameters != null && commandParameters.Count > 0)
			{				
				for(int i=0;i<commandParameters.Count;i++)
				{
					// OLE DB binds parameters by position, not by name, so the order of the
					// collection must match the placeholders in the SQL text.
					cmd.Parameters.AddWithValue(commandParameters[i].ParameterName,commandParameters[i].Value);
					// Indexing cmd.Parameters by i depends on the command having been empty
					// beforehand, which the Clear in every finally block ensures.
					cmd.Parameters[i].Direction=commandParameters[i].Direction;
					if(commandParameters[i].Value is DateTime)
					{
						// DateTime values are mapped to OleDbType.Date, and strings to VarWChar so
						// that Unicode text is kept; other values keep the type that AddWithValue
						// infers.
						cmd.Parameters[i].OleDbType = OleDbType.Date;
					}
					else if(commandParameters[i].Value is string)
					{
						cmd.Parameters[i].OleDbType = OleDbType.VarWChar;
					}
				}				
			}	

		}

		#endregion
	}

}
