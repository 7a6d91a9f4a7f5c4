/*
 * Describes one command parameter with its name, value, direction and optional provider type.
 * Construction normalises the name and value according to PersistenceProperty.DatabaseType as it
 * stands at that moment, so the database type must be set before parameters are created.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;


namespace ZENROVIA.Financial.DBUtility
{
	/// <summary>
	/// Summary description for QueryParameter.
	/// </summary>
	public sealed class QueryParameter
	{
		private string m_ParameterName;
		private object m_Value;
		
		private ParameterDirection		m_Direction;
        /// <summary>
        /// Left at the enum's zero value unless the typed constructor runs with Oracle selected.
        /// </summary>
        private OracleType          m_OrclType;
        private SqlDbType m_MSqlDbType;

		
		public QueryParameter( string ParameterName, object Value)
		{
			init( ParameterName, Value );
			m_Direction = ParameterDirection.Input;
		}
		
		public QueryParameter(string ParameterName, object Value ,ParameterDirection	direction)
		{
			init( ParameterName, Value );
			m_Direction = direction;

		}
		
		/// <summary>
		/// DB2 sets no type, and Oracle maps dbType to OrclType. Every other database type, OleDB
		/// included, maps it to MSqlDbType.
		/// </summary>
		public QueryParameter(string ParameterName, object Value, string dbType ,ParameterDirection	direction)
		{
            init( ParameterName, Value );
			m_Direction = direction;
            if (PersistenceProperty.DatabaseType == DatabaseType.DB2)
            {
            }
            else
                if (PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                {
                    m_OrclType = DbTypeEnum.GetOracleTypeEnum(dbType);
                }
                else
                    m_MSqlDbType = DbTypeEnum.GetSqlTypeEnum(dbType);
		}
		
		private void init( string ParameterName, object Value)
		{
			// SQL Server and DB2 get '@' names, so ":Id" becomes "@Id", and a null value becomes
			// DBNull.
			if( (PersistenceProperty.DatabaseType == DatabaseType.MSSQLServer) || 
                (PersistenceProperty.DatabaseType == DatabaseType.DB2) )
            {
                m_ParameterName = ParameterName.Replace(":", "@");

                if (Value == null)
                {
                    m_Value = DBNull.Value;
                }
                else
                {
                    m_Value = Value;
                }

            }
            else
                if (PersistenceProperty.DatabaseType == DatabaseType.OleDBSupported)
                {
                    m_ParameterName = ParameterName;
                    if (Value == null)
                    {
                        m_Value = DBNull.Value;
                    }
                    else
                    {
                        m_Value = Value;
                    }
                }
                else//把参数名里面的@->:
                {
                    m_ParameterName = ParameterName.Replace("@", ":");
                    m_Value = Value;
                }

		}
		
		public string ParameterName
		{
			get{return m_ParameterName;}
			set{m_ParameterName = value;}
		}
		
		public object Value
		{
			get{return m_Value;}
			set{m_Value = value;}
		}
		
		public ParameterDirection Direction
		{
			get{return m_Direction;}
			set{m_Direction = value;}
		}

        public OracleType OrclType
        {
            get { return m_OrclType; }
            set { m_OrclType = value; }
        }
        public SqlDbType MSqlDbType
        {
            get { return m_MSqlDbType; }
            set { m_MSqlDbType = value; }
        }

	}


}
