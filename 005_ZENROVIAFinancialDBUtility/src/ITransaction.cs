/*
 * Declares a transaction contract of three parameterless calls: Begin, Commit and Rollback.
 */
namespace ZENROVIA.Financial.DBUtility
{
	/// <summary>
	/// ITransaction 
	/// </summary>
	public interface ITransaction
	{
		void Begin();
		void Commit();
		void Rollback();
	}
}
