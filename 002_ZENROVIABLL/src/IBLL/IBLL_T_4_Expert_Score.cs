using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Expert_Score (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_Expert_Score
    {
        DataSet GetExpertScoreByID(string pUUID, string pAssessAccount, string pProjId, string pPackGroupId);
        bool InsertTableData(IList<ZENROVIA.Model.T_4_Expert_Score> pModel);
        bool UpdateTableData(IList<ZENROVIA.Model.T_4_Expert_Score> pModel);
        bool BatchUpdateData(DataTable pDtExpertScore);
        DataSet GetExpertScoreDataStatic(string project_id, string packGroup_id);
        DataSet GetExpertScoreData(string project_id, string packGroup_id);
        DataTable GetScoreTotal(DataSet ds);
        DataTable GetExpertScoreTable(DataSet ds, List<string> colSupplyIdList);
        DataSet GetExpertScoreByPersonal(string pAssessAccount, string pProjId, string pPackGroupId);
        DataTable GetExpertScorePersonalSummary(string pAssessAccount, string pProjId, string pPackGroupId);
        DataSet GetExpreScoreSummary(string projId, string packId);
        DataTable GetProjectTotalStatic(DataSet ds, int flag);
        DataTable GetProjectTotal(DataSet ds, int flag);
        bool IsExsitExpertScoreData(string projId, string packId, string expertId, string quota_Kind);
        void DeleteExpertScoreData(string projId, string packId, string expertId, string quota_Kind);
        DataSet SelectReviewInfo(string pAssessAccount, string projId, string packGroupId, string quotaKind,int type);
        int ExecuteSqlTranReview(List<T_4_Expert_Score> expertScoreList);
        DataSet SelectReviewSummary(string projId, string packgrounpId, string quotaKind, string account);
        DataSet GetQuotaInfo(string projId, string packgroundId, string expertAccount);
        double GetExpertScore(string projId, string packId, string supplyId);
    }
}
