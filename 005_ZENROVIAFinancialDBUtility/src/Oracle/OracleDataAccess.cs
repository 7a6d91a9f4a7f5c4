/*
 * Runs commands against Oracle through System.Data.OracleClient, implementing the abstract base's
 * core methods. Each execute method first rewrites '@' placeholders in the command text to
 * Oracle's ':' form. It then builds a fresh OracleCommand through PrepareCommand, which binds the
 * shared connection and any transaction begun with BeginTransaction. None of these methods opens
 * or closes the connection, and IsLocalOpen is only stored, so the connection must already be
 * open, for example through Open or SingleTransaction.Begin.
 */
using System;
using System.Data;
using System.Xml;
using System.Data.OracleClient;


namespace ZENROVIA.Financial.DBUtility.Oracle
{
	/// <summary>
	/// Summary description for OracleDataAccess.
	/// </summary>
	public class OracleDataAccess:AbstractDataAccess{
		//进行数据访问的必备参数

		private bool m_IsLocalOpen;
		/// <summary>
		/// Set by the constructors or the DbConnection setter. Because of the as cast, a non-Oracle
		/// connection assigned through the setter is stored as null.
		/// </summary>
		private OracleConnection m_DbConnection;
		//AbstractDataAccess接口属性实现
		private OracleTransaction trans=null;
	

		#region constructor methods
		public OracleDataAccess()
		{
		}

		public OracleDataAccess( OracleConnection conn)
		{
			m_DbConnection = conn;
		}
		
		public OracleDataAccess(string ConnectionString) 
		{
			//创建连接
			m_DbConnection = new OracleConnection( ConnectionString );
		}
		#endregion
		
		#region Properties

		public override DatabaseType DatabaseType
		{
			get{return DatabaseType.Oracle;}
		}
		
		public override bool IsLocalOpen
		{
			get{return m_IsLocalOpen;}
			set{m_IsLocalOpen= value;}
		}
		
		public override IDbConnection DbConnection
		{get{ return m_DbConnection; }set{ m_DbConnection = value as OracleConnection;} }
		#endregion Properties

		public override IDbTransaction BeginTransaction()
		{
			// Stores the transaction so each later command built by PrepareCommand enlists in it.
			trans = m_DbConnection.BeginTransaction();
			return trans;
		}

		#region Abstract method override
		
		public override int ExecuteNonQuery(CommandType	commandType	,	string commandText	,	QueryParameterCollection commandParameters, DataRow row,SqlStruct sqlStruct )
		{
            // Converts SQL Server style placeholders; for example, "where id=@id" becomes "where
            // id=:id".
            if (commandText != null) commandText = commandText.Replace("@", ":");
			OracleCommand cmd =	new OracleCommand();
				
			//准备命令
			if (sqlStruct == null)
				this.PrepareCommand( cmd, commandType, commandText, commandParameters);
			else
			{
				//1 此处cmdparams为findrow行的数据　
				for(int i=0;i<sqlStruct.ParamFields.Length;i++)
				{
					// A parameter name whose second character is '_', such as ":_ID", reads the
					// row's Original version, i.e. the value before an edit; any other name reads
					// the current value. The parameters are appended to the caller's collection,
					// so it must be non-null in this path.
					if(sqlStruct.ParamFields[i].ParamName.IndexOf('_')!= 1)
						commandParameters.Add(sqlStruct.ParamFields[i].ParamName ,  row[ sqlStruct.ParamFields[i].FieldName ]);
					else
						commandParameters.Add(sqlStruct.ParamFields[i].ParamName ,  row[ sqlStruct.ParamFields[i].FieldName ,DataRowVersion.Original] );
				
				}
				// In this path the SQL comes from sqlStruct, and commandText is ignored.
				this.PrepareCommand( cmd, CommandType.Text , sqlStruct.SqlString , commandParameters );
			}
	
			int returnValue = cmd.ExecuteNonQuery();
			// cmd.Parameters were added in the same order as commandParameters, so index i refers
			// to the same parameter in both when output values are copied back.
			for(int i=0; i<cmd.Parameters.Count;i++)
			{   
				if( cmd.Parameters[i].Direction == ParameterDirection.Output ) 
					commandParameters[i].Value = cmd.Parameters[i].Value;
			}
			//清空cmd中的参数
			cmd.Parameters.Clear();
			return returnValue;

		}
			

		
		public override DataSet	ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName)
		{
            if (commandText != null) commandText = commandText.Replace("@", ":");
			OracleCommand cmd =	new OracleCommand();
			//准备命令
			PrepareCommand( cmd, commandType, commandText, commandParameters);

			OracleDataAdapter da = new OracleDataAdapter(cmd);
				
			// With no table name the adapter fills its default table; otherwise rows go into the
			// named table, which is created if absent.
			if( object.Equals( tableName, null) || tableName.Length<1 )
				da.Fill( ds );
			else
				da.Fill( ds, tableName );
			//清空cmd中的参数
			cmd.Parameters.Clear();
			return ds;
		}

		public override DataSet	ExecuteDataset(string commandText ,	QueryParameterCollection commandParameters , DataSet	ds	,	int startRecord , int maxRecords , string tableName)
		{
            if (commandText != null) commandText = commandText.Replace("@", ":");
			OracleCommand cmd =	new OracleCommand();
			//准备命令
			PrepareCommand( cmd, CommandType.Text, commandText, commandParameters);

			OracleDataAdapter da = new OracleDataAdapter(cmd);
				
			// A blank or whitespace-only table name skips paging and fills every row; startRecord
			// and maxRecords apply only when a table name is given.
			if( object.Equals( tableName, null) || tableName.Trim() == String.Empty )
				da.Fill( ds );
			else
				da.Fill( ds , startRecord , maxRecords , tableName  );
			//清空cmd中的参数
			cmd.Parameters.Clear();
			return ds;
		}

		public override IDataReader ExecuteReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{
            if (commandText != null) commandText = commandText.Replace("@", ":");
			OracleCommand cmd =	new OracleCommand();
			//准备命令
			PrepareCommand( cmd, commandType, commandText, commandParameters);
			OracleDataReader rdr = cmd.ExecuteReader();
			cmd.Parameters.Clear();
			return rdr;
		}
			

		public override object ExecuteScalar(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{
            if (commandText != null) commandText = commandText.Replace("@", ":");
			OracleCommand cmd =	new OracleCommand();
			PrepareCommand( cmd, commandType, commandText, commandParameters);

			object result = cmd.ExecuteScalar();
			
			//清空cmd中的参数
			cmd.Parameters.Clear();
			return result;
		}

		#region 未实现的方法
		public override XmlReader ExecuteXmlReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{
			// Always returns null; no XML reader is produced for Oracle.
			return null;
		}
		#endregion
		#endregion

		#region private methods
		private void PrepareCommand(OracleCommand cmd, CommandType commandType, string commandText, QueryParameterCollection commandParameters)
		{
			
			cmd.CommandType = commandType;
			cmd.CommandText = commandText;
			cmd.Connection	= m_DbConnection;
			cmd.Transaction	= trans;
			
				
			if( commandParameters != null && commandParameters.Count > 0 )
			{
				// A null value, or one whose text form is empty, is replaced by DBNull in the
				// caller's QueryParameter itself before binding, so an empty string is stored as
				// NULL.
				for(int i = 0; i<commandParameters.Count;i++)
				{
					//如果为空则以空值参与，不保留原先的值
					if (commandParameters[i].Value == null || commandParameters[i].Value.ToString()== "") 
						commandParameters[i].Value = System.DBNull.Value;
					cmd.Parameters.AddWithValue( commandParameters[i].ParameterName, commandParameters[i].Value );
				
					cmd.Parameters[i].Direction = commandParameters[i].Direction;

					// The Oracle type is set only when OrclType holds a defined OracleType member;
					// otherwise the type inferred from the value stays.
					if(Enum.IsDefined(typeof(OracleType),commandParameters[i].OrclType))
						cmd.Parameters[i].OracleType = commandParameters[i].OrclType;
				
				}
			}
		}
		#endregion					  
	
	}

}
