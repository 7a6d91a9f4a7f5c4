using System.Collections.Generic;
using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_Expert_Sign (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_Expert_Sign
    {
        DataSet GetExpertSignInfoByID(string pExpertId, string pProjId, string pPackGroupId);
        bool InsertTableData(ZENROVIA.Model.T_3_Expert_Sign pModel);
        bool UpdateArriveStatus(ZENROVIA.Model.T_3_Expert_Sign pModel);
        List<Model.T_3_ExpertCompare_Result> GetExpertInfo(string projectId, string packGroupId);
        int GetExperStatusCount(string projectId, string packGroupId,string qutoKing);
        int UpdateExperStatus(string projectId, string packGroupId, int statusIndex);
    }
}
