/*
 * Holds the process-wide connection string and database type in static fields. A single eagerly
 * created factory instance reads them to build the matching data access object, so both settings
 * must be assigned before CreateDataAccess is called.
 */
namespace ZENROVIA.Financial.DBUtility
{
	public struct PersistenceProperty
	{
		private static string m_ConnectionString;
		private static DatabaseType m_DatabaseType;
		
		public static string ConnectionString
		{
			get{return m_ConnectionString;}
			set{m_ConnectionString = value;}
		}

        public static DatabaseType DatabaseType
        {

            get { return PersistenceProperty.m_DatabaseType; }
            set { PersistenceProperty.m_DatabaseType = value; }
        }
	}

	public class DataAccessFactory
	{
		private static DataAccessFactory dataAccessFactory = new DataAccessFactory();
		
		private DataAccessFactory(){}
		
		public static DataAccessFactory Instance
		{
			get
			{
				return dataAccessFactory;
			}
		}
		
		public IDataAccess CreateDataAccess()
		{
			IDataAccess da=null;

			// Only MSSQLServer and OleDBSupported produce an object. Oracle, DB2 and any other
			// value leave da null, so the caller receives null.
			switch(PersistenceProperty.DatabaseType)
            {

                case DatabaseType.MSSQLServer:
                    da = new SqlServer.SqlServerDataAccess(PersistenceProperty.ConnectionString);
                    break;
                case DatabaseType.Oracle:
                    break;
                case DatabaseType.DB2:
                    break;
                case DatabaseType.OleDBSupported:
                    da = new OleDB.OLEDBDataAccess(PersistenceProperty.ConnectionString);
                    break;

			}
			
			return da;
		}

		
	}
}
