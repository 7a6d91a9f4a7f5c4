using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Expert_Sign (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_Expert_Sign
    {
        DataSet GetExpertSignInfoByID(string pExpertId, string pProjId, string pPackGroupId);
        bool InsertTableData(T_4_Expert_Sign pModel);
        bool UpdateArriveStatus(T_4_Expert_Sign pModel);
        List<T_4_ExpertCompare_Result> GetExpertInfo(string projectId, string packGroupId);
        int GetExperStatusCount(string projectId, string packGroupId, string qutoKing);
        int UpdateExperStatus(string projectId, string packGroupId, int statusIndex);
        DataSet DownLoadBefore(string _proj_id, string _packgroup_id,string _expert_id);
        bool InsertIntoRatingPurFile(T_4_RatingPurFile model);
        int GetExperCount(string projectId, string packGroupId);
    }
}
