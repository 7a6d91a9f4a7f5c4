/*
 * Holds a SQL statement together with a mapping from its parameter names to DataRow column names;
 * the execute methods use it to fill parameters from a row. Both classes rewrite placeholders when
 * set, to '@' for SQL Server and DB2 and to ':' otherwise, based on
 * PersistenceProperty.DatabaseType at that moment.
 */
using System;

namespace ZENROVIA.Financial.DBUtility
{
	/// <summary>
	/// Summary description for SqlStruct.
	/// </summary>
	[Serializable]
	public class SqlStruct
	{
		private	string			m_SqlString;				// SQL语句
        private ParamField[] m_ParamFields;		// SQL中参数列表

		public SqlStruct(string strSql,ParamField[] paramField)
		{
            //转换SQL语句中参数format
            if (PersistenceProperty.DatabaseType == DatabaseType.MSSQLServer ||
                PersistenceProperty.DatabaseType == DatabaseType.DB2)
            {
                m_SqlString = strSql.Replace(":", "@");
                m_ParamFields = paramField;
            }
            else
            {
                m_SqlString = strSql.Replace("@", ":");
                m_ParamFields = paramField;                
            }
			
		}

		/// <summary>
		/// Leaves both fields null. ParamFields must be set before the object reaches
		/// ExecuteNonQuery, which iterates over it.
		/// </summary>
		public SqlStruct()
		{		
		}

		#region  Propertys
		public string SqlString
		{
			get
			{
				return m_SqlString;
			}
			// Applies the same conversion as the constructor, so an assigned "@Id" is stored as
			// ":Id" when Oracle is selected.
			set
			{
                if (PersistenceProperty.DatabaseType == DatabaseType.MSSQLServer ||
                    PersistenceProperty.DatabaseType == DatabaseType.DB2)
					m_SqlString= value.Replace(":","@");
				else
					m_SqlString= value.Replace("@",":");
			}
		}

        public ParamField[] ParamFields
		{
			get
			{
                return m_ParamFields;
			}
			set
			{
                m_ParamFields = value;
			}
		}

		//end of Propertys
		#endregion
	}

    /// <summary>
    /// SQL结构字段
    /// </summary>
    [Serializable]
    public class ParamField
    {
        private string m_ParamName;		//参数名
        private string m_FieldName;		// 参数名所对应的数据集的列名

        public ParamField(string strParamName, string strFieldName)
        {
            //转换SQL语句中参数format
            if (PersistenceProperty.DatabaseType == DatabaseType.MSSQLServer ||
                PersistenceProperty.DatabaseType == DatabaseType.DB2)
            {
                m_ParamName = strParamName.Replace(":", "@");
                m_FieldName = strFieldName;
            }
            else
            {
                m_ParamName = strParamName.Replace("@", ":");
                m_FieldName = strFieldName;

            }

           
        }
        public string ParamName
        {
            get { return m_ParamName; }
        }

        public string FieldName
        {
            get { return m_FieldName; }
        }
    }
}
