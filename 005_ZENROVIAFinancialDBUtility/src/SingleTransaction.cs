/*
 * Wraps one data access object in a single transaction: Begin opens its connection if closed and
 * starts the transaction, which Commit or Rollback then ends.
 */
using System.Data;
using System.Data.OracleClient;

namespace ZENROVIA.Financial.DBUtility
{
	public class SingleTransaction: ITransaction
	{
		private IDataAccess dao;
		private IDbTransaction trans;
		
		public IDataAccess DataAccess
		{
			get
			{
				return dao;
			}
		
		}


		public SingleTransaction(IDataAccess dataAccess)
		{
			dao = dataAccess;
		}
			
		public void Begin()
		{
			if( dao.IsClosed)
				dao.Open();
			trans = dao.BeginTransaction();
		}
	
		public void Commit()
		{
			trans.Commit();
		}
	
		public void Rollback()
		{
			trans.Rollback();
		}
	}
}
