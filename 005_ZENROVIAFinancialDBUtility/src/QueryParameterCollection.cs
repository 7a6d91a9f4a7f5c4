using System.Collections.Generic;

namespace ZENROVIA.Financial.DBUtility
{
	/// <summary>
	/// Parameters of one command, in the order added; the data-access classes copy them into the command.
	/// </summary>
	public class QueryParameterCollection
	{
		private readonly List<QueryParameter> m_Parameters = new List<QueryParameter>();

		public void Add(string parameterName, object value)
		{
			m_Parameters.Add(new QueryParameter(parameterName, value));
		}

		public int Count
		{
			get { return m_Parameters.Count; }
		}

		public QueryParameter this[int index]
		{
			get { return m_Parameters[index]; }
		}
	}
}
