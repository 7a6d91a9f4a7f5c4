using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_Confirm_BidEva_Rpt (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_ConfirmReport
    {
        bool Insert(ZENROVIA.Model.T_3_Confirm_BidEva_Rpt model);
        bool InsertOrUpdate(ZENROVIA.Model.T_3_Confirm_BidEva_Rpt model);
        ZENROVIA.Model.T_3_Confirm_BidEva_Rpt GetModel(string projectId, string packgroupId, string personId);
        DataSet GetData(string strWhere);
    }
}
