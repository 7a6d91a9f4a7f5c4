using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_PackGroup_Info (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_PackGroup_Info
    {
        DataSet GetPackGroupInfoByID(string pPackGroupId, string pProjId, string pSubProjId, string pApplyId);
        DataSet GetPackGroupInfo(string pProjId, string pExpertApplyId);
        DataSet GetPackGroupInfoForRating(string pProjId, string pExpertApplyId, string port);
        DataSet GetPackGroupInfoByProjId(string pProjId);
        bool UpdatePackGroupStatus(ZENROVIA.Model.T_3_PackGroup_Info pModel);
        bool UpdatePackGroupMethodID(string pProjId, string PackGroupId, string methodID);
        DataSet GetPackGroupByProjId(string pProjId, bool _isModify);
        int UpdatePackState(string projectID, string packID,string fieldName,string value);
        string GetPurchaseFileInfoByProjIdAndPackId(string pProjId, string pPackId);
    }
}
