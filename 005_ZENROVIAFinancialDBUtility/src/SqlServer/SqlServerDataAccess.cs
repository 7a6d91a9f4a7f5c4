/*
 * Runs commands against SQL Server through System.Data.SqlClient, implementing the abstract base's
 * core methods. Each call builds a fresh SqlCommand through PrepareCommand, which rewrites ':'
 * placeholders to '@', binds the shared connection and any transaction, and adds the parameters.
 * While IsLocalOpen is true, the non-query, dataset and scalar methods open the connection before
 * executing and close it in finally. Open, BeginTransaction and assigning DbConnection set the
 * flag false, so the connection then stays open across calls. ExecuteReader and ExecuteXmlReader
 * never open the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;

namespace ZENROVIA.Financial.DBUtility.SqlServer
{
	/// <summary>
	/// Summary description for SqlServerDataAccess.
	/// </summary>
	public class SqlServerDataAccess:AbstractDataAccess
	{
		private SqlConnection m_DbConnection;
		/// <summary>
		/// Starts true, so a new instance opens and closes its connection on each call.
		/// </summary>
		private bool m_IsLocalOpen = true;
		//AbstractDataAccess接口属性实现
		private SqlTransaction trans = null;
		#region constructor methods
		public SqlServerDataAccess()
		{
			this.IsLocalOpen = true;
		}

		public SqlServerDataAccess( SqlConnection conn)
		{
			this.IsLocalOpen = true;
			m_DbConnection = conn;
		}
		
		public SqlServerDataAccess(string connectionString) 
		{
			this.IsLocalOpen = true;
			//创建连接
			m_DbConnection = new SqlConnection( connectionString );
		}
		#endregion

		public override DatabaseType DatabaseType
		{
			get{return DatabaseType.MSSQLServer;}
		}

		public override bool IsLocalOpen
		{
			get{return m_IsLocalOpen;}
			set{m_IsLocalOpen= value;}
		}

		#region Abstract method override
		/// <summary>
		/// Assigning a connection switches to caller-managed mode. Because of the as cast, a value
		/// that is not a SqlConnection is stored as null.
		/// </summary>
		public override IDbConnection DbConnection
		{get{ return m_DbConnection; }set{ this.IsLocalOpen = false; m_DbConnection = value as SqlConnection;} }

		#region 打开SqlTransaction

		public override IDbTransaction BeginTransaction()
		{
			// A transaction needs the connection to stay open until commit, so per-call closing is
			// turned off, and it is not restored here.
			this.IsLocalOpen = false;
			trans = m_DbConnection.BeginTransaction();
			return trans;
		}

		#endregion	

		public override int ExecuteNonQuery(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataRow row, SqlStruct sqlStruct)
		{
			int i = -1;
			SqlCommand cmd =	new SqlCommand();
			try
			{	//准备命令
				if(sqlStruct == null)
					this.PrepareCommand( cmd, commandType, commandText, commandParameters);
				else
				{
					//1 此处cmdparams为findrow行的数据　
					for(int j=0;j<sqlStruct.ParamFields.Length;j++)
					{
						// A name with '_' as its second character, such as "@_Id", binds the row's
						// Original value; other names bind the current value. The caller's
						// collection receives these parameters, so it must be non-null.
						if(sqlStruct.ParamFields[j].ParamName.IndexOf('_')!= 1)
							commandParameters.Add(sqlStruct.ParamFields[j].ParamName ,  row[ sqlStruct.ParamFields[j].FieldName ]);
						else
							commandParameters.Add(sqlStruct.ParamFields[j].ParamName ,  row[ sqlStruct.ParamFields[j].FieldName ,DataRowVersion.Original] );
					
					}
					this.PrepareCommand( cmd, CommandType.Text , sqlStruct.SqlString , commandParameters );
				}
				if( this.IsLocalOpen )
				{
					this.OpenInner();
				}
				i = cmd.ExecuteNonQuery();

			
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				//清空cmd中的参数
				cmd.Parameters.Clear();
				// The finally block runs on both success and error, so a per-call connection is
				// closed even when execution throws.
				if( this.IsLocalOpen )
				{
					this.CloseInner();
				}
			}
			return i;

		}

		public override DataSet ExecuteDataset(CommandType	commandType	,	string commandText	,	QueryParameterCollection commandParameters, DataSet ds, string tableName)
		{
			SqlCommand cmd =	new SqlCommand();
			try
			{
				PrepareCommand( cmd, commandType, commandText, commandParameters);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				if( this.IsLocalOpen )
				{
					this.OpenInner();
				}
				if( object.Equals( tableName, null ) || tableName.Length<1 )
					da.Fill( ds );
				else
					da.Fill( ds, tableName );

				//从产生的命令中取出参数
				for(int i=0; i<cmd.Parameters.Count;i++)
				{   
					// Output values are copied back by position, which relies on PrepareCommand
					// adding parameters in commandParameters order.
					if( cmd.Parameters[i].Direction == ParameterDirection.Output )
						commandParameters[i].Value = cmd.Parameters[i].Value;
				}
			
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				//清空cmd中的参数
				cmd.Parameters.Clear();
				if( this.IsLocalOpen )
				{
					this.CloseInner();
				}
			}
		
			return ds;

		}
	
		public override DataSet	ExecuteDataset(string commandText ,	QueryParameterCollection commandParameters , DataSet	ds	,	int startRecord , int maxRecords , string tableName)
		{
			SqlCommand cmd =	new SqlCommand();
			try
			{	//准备命令
				PrepareCommand( cmd, CommandType.Text, commandText, commandParameters);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				if( this.IsLocalOpen )
				{
					this.OpenInner();
				}
				// A null or whitespace-only table name fills all rows and ignores startRecord and
				// maxRecords.
				if( object.Equals( tableName, null) || tableName.Trim() == String.Empty )
					da.Fill( ds );
				else
					da.Fill( ds , startRecord , maxRecords , tableName  );

			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				//清空cmd中的参数
				cmd.Parameters.Clear();
				if( this.IsLocalOpen )
				{
					this.CloseInner();
				}
			}
			return ds;
		}

		public override IDataReader ExecuteReader(CommandType	commandType	,	string commandText	, QueryParameterCollection	commandParameters)
		{
			SqlCommand cmd =	new SqlCommand();
			PrepareCommand( cmd, commandType, commandText, commandParameters);
			// Nothing opens the connection here, so it must already be open; the returned reader
			// keeps using it.
			SqlDataReader rdr = cmd.ExecuteReader();
			cmd.Parameters.Clear();
			return rdr;
		}
			
		public override object ExecuteScalar( CommandType commandType,	string commandText,	QueryParameterCollection commandParameters)
		{
			SqlCommand cmd =	new SqlCommand();
			object result = null;
			try
			{
				PrepareCommand( cmd, commandType, commandText, commandParameters);
				if( this.IsLocalOpen )
				{
					this.OpenInner();
				}
				
				// Returns the first column of the first row, or null when the result set is empty.
				result = cmd.ExecuteScalar();
						
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				//清空cmd中的参数
				cmd.Parameters.Clear();
				if( this.IsLocalOpen )
				{
					this.CloseInner();
				}
			}

			return result;
		}

		public override XmlReader ExecuteXmlReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{
			SqlCommand cmd =	new SqlCommand();
			PrepareCommand( cmd, commandType, commandText, commandParameters );
			XmlReader result = cmd.ExecuteXmlReader();
			cmd.Parameters.Clear();
			return result;
		}
		#endregion

		#region private methods

		
		private void PrepareCommand(SqlCommand cmd, CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{
			// Placeholders become '@' first, and then "##" becomes a literal colon, so "select
			// :Id, '12##30'" runs as "select @Id, '12:30'". The order matters: reversing it would
			// turn the restored colon into '@'.
			commandText = commandText.Replace( ":" , "@" );
            commandText = commandText.Replace("##", ":");
			cmd.CommandType = commandType;
			cmd.CommandText = commandText;
			cmd.Connection	= m_DbConnection;
			cmd.Transaction	= trans;
			
			if( commandParameters != null && commandParameters.Count > 0 )
			{
				for(int i = 0; i<commandParameters.Count;i++)
				{
					// A null value is bound as DBNull, so the parameter is sent as NULL.
					cmd.Parameters.AddWithValue( commandParameters[i].ParameterName, commandParameters[i].Value==null?DBNull.Value:commandParameters[i].Value);
					cmd.Parameters[i].Direction = commandParameters[i].Direction;
                    // For stored procedures SqlDbType comes from MSqlDbType, except when it is
                    // default(SqlDbType), which is BigInt and is what a parameter built without
                    // a dbType carries; then the type inferred from the value is kept.
                    if (cmd.CommandType == CommandType.StoredProcedure && commandParameters[i].MSqlDbType != default(SqlDbType))
                        cmd.Parameters[i].SqlDbType = commandParameters[i].MSqlDbType;
				
				}
			}
		}
		
		#endregion					  
	
	}
}
