/*
 * Base for data-access classes: the parameterless constructor configures the shared database
 * settings from SysConfig on first use and gives each instance its own data access object and
 * SingleTransaction, while the other constructor only stores the data access it is given.
 */
using System;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.CommClass
{
    public abstract class DalBase
    {

        private IDataAccess _dataAccess;
        
        private SingleTransaction _tran;

        private static LogHelper _log;
        public IDataAccess DataAccess { get { return _dataAccess; } }


        public SingleTransaction Tran { get { return _tran; } }


        public static LogHelper Log { get { return _log; } }


        public DalBase()
        {
            Init(true);
        }

        /// <summary>
        /// Skips Init, so Tran stays null for instances built this way.
        /// </summary>
        public DalBase(IDataAccess DataAccess)
        {
           _dataAccess = DataAccess;           
        }

        private void Init(bool pNewAccess)
        {
            // Runs only while no connection string is set; the log is created inside this branch,
            // so if the string was set elsewhere first, Log stays null.
            if (string.IsNullOrEmpty(PersistenceProperty.ConnectionString))
            {
                string strDefault = SysConfig.GetDafaultDataBase();
                if (strDefault== "SqlServer")
                {
                    PersistenceProperty.DatabaseType = DatabaseType.MSSQLServer;
                }
                else
                {
                    PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
                }

                PersistenceProperty.ConnectionString = SysConfig.GetDataBaseConnString(strDefault);

                if (_log == null)
                    _log = LogHelper.Createinstance("DAL");
            }

            if (pNewAccess)
            {
                _dataAccess = DataAccessFactory.Instance.CreateDataAccess();

                _tran = new SingleTransaction(_dataAccess);
            }


        }

       /// <summary>
       /// 生成主键
       /// </summary>
       /// <returns></returns>
        public string GeneratePrimarykey()
        {
            // Returns a new GUID in its hyphenated 36-character form.
            return Guid.NewGuid().ToString();
        }
        
    }
}
