namespace ZENROVIA.Financial.DBUtility
{
	/// <summary>
	/// Supported database types
	/// </summary>
	public enum DatabaseType : int
	{
		/// <summary>
		/// The explicit integer values should stay fixed, because code that stores or compares the
		/// number depends on them.
		/// </summary>
		MSSQLServer = 0,
		Oracle = 1,
		OleDBSupported = 2,
		DB2 = 3,
	}
}
