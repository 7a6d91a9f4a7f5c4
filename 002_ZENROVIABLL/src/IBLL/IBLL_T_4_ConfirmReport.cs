using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Confirm_BidEva_Rpt (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_ConfirmReport
    {
        bool Insert(T_4_Confirm_BidEva_Rpt model);
        bool InsertOrUpdate(T_4_Confirm_BidEva_Rpt model);
        T_4_Confirm_BidEva_Rpt GetModel(string projectId, string packgroupId, string personId);
        DataSet GetData(string strWhere);
    }
}
