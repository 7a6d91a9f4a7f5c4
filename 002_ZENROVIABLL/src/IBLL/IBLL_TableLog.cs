using System.Collections.Generic;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_TableLog (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_TableLog
    {
        bool UpdateTableLogStateObject(string pTableName, string pUUID, int pState);
        void UpdateTableLogStateObject(string pTableName, IList<string> pUUID, int pState);
    }
}
