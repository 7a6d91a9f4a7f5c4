using System.Collections.Generic;
using System.Data;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Rating_Quota (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_Rating_Quota
    {
        DataSet GetRatingQuotaByID(string pUUID, string pQuotaId, string pMethodId, string pProjID, string pPackGroupId);
        string GetParentRatingQuotaName(string quotaId);
        string GetRootParentRatingQuotaName(string quotaId);
        T_4_Rating_Quota GetT_4_Rating_QuotaById(string quotaId);
        string GetParentRatingQuotaName(string projectId, string packageGroupId, string quotaName);
        DataTable GetRatingQuotaByMethodID(string pProjID);
        DataTable GetRatingQuotaByID(string proj_ID, string group_ID);
        bool InsertTable(T_4_Rating_Quota model);
        List<T_4_Rating_Quota> SelectRatingQuotaByID(string projId, string methodID);
        List<T_4_Rating_Quota> SelectRatingQuotaByID(string templateID, string groupId, string methodID);
        List<T_4_Rating_Quota> SelectRatingQuotaClinds(string projId, string groupId, string quotaId);
        bool IsExistsPackgroupQuota(string projId, string groupId, string methodID);
        void UpdateRatingQuota(T_4_Rating_Quota model,bool isChecked);
        void DeleteRatingQuotaByKindID(string proj_ID, string packGroup_ID,string kindID);
        void DeleteRatingQuotaByID(string proj_ID, string packGroup_ID,string quotaId);
        IList<string> SelectRatingQuotaNames(string projId,string groupId);
        DataSet GetQuota(string where);
        bool InsertData(T_4_RatingPromit model);
        DataSet SelectExpertPromit(string pProjID, string pPackGroupId, string pExpertId);
        IList<IDictionaryManager<string, string>> SelectRatingQuotaInsertInTable(string projId);
    }
}
