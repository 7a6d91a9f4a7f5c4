using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_1_Supply (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_1_Supply
    {
        DataSet GetSupplyByID(string pOrgId);
        DataSet GetSupplyByID(string pProjId, string pPackGroupId, string pSupplyId, string pFileId);
        bool Exit();
        DataSet GetApprovedSupply(string pProjId, string pPackGroupId);
    }
}
