using System.Collections.Generic;
using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_Rating_Quota (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_Rating_Quota
    {
        DataSet GetRatingQuotaByID(string pUUID, string pQuotaId, string pMethodId, string pProjID, string pPackGroupId);
        string GetParentRatingQuotaName(string quotaId);
        string GetRootParentRatingQuotaName(string quotaId);
        Model.T_3_Rating_Quota GetT_3_Rating_QuotaById(string quotaId);
        string GetParentRatingQuotaName(string projectId,string packageGroupId, string quotaName);
        DataTable GetRatingQuotaByMethodID(string pProjID);
        DataTable GetRatingQuotaByID(string proj_ID, string group_ID);
        bool InsertTable(ZENROVIA.Model.T_3_Rating_Quota model);
        List<ZENROVIA.Model.T_3_Rating_Quota> SelectRatingQuotaByID(string projId, string methodID);
        List<ZENROVIA.Model.T_3_Rating_Quota> SelectRatingQuotaByID(string templateID, string groupId, string methodID);
        List<ZENROVIA.Model.T_3_Rating_Quota> SelectRatingQuotaClinds(string projId, string groupId, string quotaId);
        bool IsExistsPackgroupQuota(string projId, string groupId, string methodID);
        void UpdateRatingQuota(ZENROVIA.Model.T_3_Rating_Quota model, bool isChecked);
        void DeleteRatingQuotaByKindID(string proj_ID, string packGroup_ID, string kindID);
        void DeleteRatingQuotaByID(string proj_ID, string packGroup_ID, string quotaId);
        IList<string> SelectRatingQuotaNames(string projId, string groupId);
        DataSet GetQuota(string where);
        bool InsertData(ZENROVIA.Model.T_3_RatingPromit model);
        DataSet SelectExpertPromit(string pProjID, string pPackGroupId, string pExpertId);
    }
}
