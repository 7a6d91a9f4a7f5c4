using System.Data;

namespace ZENROVIA.Financial.DBUtility
{
	/// <summary>
	/// Data access interface.
	/// </summary>
	public interface IDataAccess 
	{
		#region DataBase CONNECTION

		/// <summary>
		/// Get or configure whether opening the database connection locally
		/// </summary>
		bool IsLocalOpen
		{
			// When true, each execute call opens and closes the connection itself; when false, the
			// caller owns the connection's open state.
			get;set;
		}

		/// <summary>
		/// Get database type
		/// </summary>
		DatabaseType DatabaseType
		{
			get;
		}

		/// <summary>
		/// Get database connection instance
		/// </summary>
		IDbConnection DbConnection
		{
			// The interface only reads the connection; replacing it goes through the
			// implementation's setter, which also clears IsLocalOpen.
			get;
		}

		/// <summary>
		/// Start a transaction
		/// </summary>
		/// <returns></returns>
		IDbTransaction BeginTransaction();
		
		/// <summary>
		/// Open the database connection
		/// </summary>
		void Open();

		/// <summary>
		/// Close the database connection
		/// </summary>
		void Close();

		/// <summary>
		/// If the database connection closed, return ture
		/// </summary>
		bool IsClosed
		{
			get;
		}

		#endregion

		#region ExecuteNonQuery
		
		/// <summary>
		/// Description: Execute adding, updating and deleting,return affected record counts
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <returns></returns>
		int ExecuteNonQuery(CommandType commandType, string commandText);

		/// <summary>
		/// Description: Execute adding, updating and deleting,return affected record counts
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <returns></returns>
		int ExecuteNonQuery(string commandText);
		
		/// <summary>
		/// Description: Execute an esql command (no results) with parameters
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameters</param>
		/// <returns></returns>
		int ExecuteNonQuery(string commandText, QueryParameterCollection commandParameters);

		/// <summary>
		/// Description: Execute an esql command (no results) with parameters
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameters</param>
		/// <returns></returns>
		int ExecuteNonQuery(CommandType commandType, string commandText, QueryParameterCollection commandParameters);

		#endregion ExecuteNonQuery

		#region ExecuteDataset..

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <returns></returns>
		DataSet ExecuteDataset(CommandType commandType, string commandText);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <returns></returns>
		DataSet ExecuteDataset(string commandText);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameter collection</param>
		/// <returns></returns>
		DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameter collection</param>
		/// <returns></returns>
		DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <param name="tableName">Table name</param>
		/// <returns></returns>
		DataSet ExecuteDataset(CommandType commandType, string commandText, string tableName);
		/// <summary>
		/// Same as the overload above that takes a command type, with the command taken as text.
		/// </summary>
		DataSet ExecuteDataset(string commandText, string tableName);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Executa command text</param>
		/// <param name="commandParameters">Execute command parameters</param>
		/// <param name="tableName">Table name</param>
		/// <returns></returns>
		DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, string tableName);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandText"></param>
		/// <param name="commandParameters"></param>
		/// <param name="tableName"></param>
		/// <returns></returns>
		DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, string tableName); 

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <param name="ds">Dataset</param>
		/// <returns></returns>
		DataSet ExecuteDataset(CommandType commandType, string commandText, DataSet ds);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <param name="ds">DataSet</param>
		/// <returns></returns>
		DataSet ExecuteDataset(string commandText, DataSet ds);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameters</param>
		/// <param name="ds">Dataset</param>
		/// <returns></returns>
		DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameters</param>
		/// <param name="ds">Execute DataSet</param>
		/// <returns></returns>
		DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <param name="ds">DataSet</param>
		/// <param name="tableName">Table name</param>
		/// <returns></returns>
		DataSet ExecuteDataset(CommandType commandType, string commandText, DataSet ds, string tableName);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <param name="ds"></param>
		/// <param name="tableName"></param>
		/// <returns></returns>
		DataSet ExecuteDataset(string commandText, DataSet ds, string tableName);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameters</param> 
		/// <param name="ds">Dataset</param>
		/// <param name="tableName">Table name</param>
		/// <returns></returns>
		DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName);

		/// <summary>
		/// Description: Returns DataSet
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameters</param> 
		/// <param name="ds"></param>
		/// <param name="tableName"></param>
		/// <returns></returns>
		DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName);

		/// <summary>
		/// Description: Returns a range of records as DataSet
		/// </summary>
		/// <param name="commandText"></param>
		/// <param name="commandParameters"></param>
		/// <param name="ds"></param>
		/// <param name="startRecord"></param>
		/// <param name="maxRecords"></param>
		/// <param name="tableName">Table name</param>
		/// <returns></returns>
		DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds, int startRecord, int maxRecords, string tableName);

		#endregion ExecuteDataset..

		#region  ExecuteReader
		
		/// <summary>
		/// Description: Returns DataReader
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <returns></returns>
		IDataReader ExecuteReader(CommandType commandType, string commandText);

		/// <summary>
		/// Description: Returns DataReader
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <returns></returns>
		IDataReader ExecuteReader(string commandText);
		
		/// <summary>
		/// Description: Returns DataReader
		/// </summary>
		/// <param name="commandType">Execute command type</param>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameters</param>
		/// <returns></returns>
		IDataReader ExecuteReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters);

		/// <summary>
		/// Description: Returns DataReader
		/// </summary>
		/// <param name="commandText">Execute command text</param>
		/// <param name="commandParameters">Execute command parameters</param>
		/// <returns></returns>
		IDataReader ExecuteReader(string commandText, QueryParameterCollection commandParameters);

		#endregion  ExecuteReader

		#region ExecuteScalar

		/// <summary>
		/// Returns the first column of the first row; any other columns and rows are discarded.
		/// </summary>
		object ExecuteScalar(CommandType commandType, string commandText);

		object ExecuteScalar(string commandText);

		/// <summary>
		/// A parameterless overload and one with an empty collection prepare the same command.
		/// </summary>
		object ExecuteScalar(CommandType commandType, string commandText, QueryParameterCollection commandParameters);
        
        object ExecuteScalar(string commandText, QueryParameterCollection commandParameters);

		#endregion  ExecuteScalar

		#region ExecuteXmlReader
		/// <summary>
		/// Implementations may return null instead of a reader, so callers must check the result.
		/// </summary>
		System.Xml.XmlReader ExecuteXmlReader(CommandType commandType, string commandText);

		System.Xml.XmlReader ExecuteXmlReader(string commandText);

		System.Xml.XmlReader ExecuteXmlReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters);

		System.Xml.XmlReader ExecuteXmlReader(string commandText, QueryParameterCollection commandParameters);
        #endregion
    }
}
