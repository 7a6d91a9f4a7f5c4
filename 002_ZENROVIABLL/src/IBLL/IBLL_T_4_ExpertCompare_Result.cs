using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_ExpertCompare_Result (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_ExpertCompare_Result
    {
        List<T_4_ExpertCompare_Result> GetExpertListByNameOrExpertID(string ProjectID, string PackGroupID, string ExpertID, string ExpertNM, int State);
        List<T_4_ExpertCompare_Result> GetExpertCompareResult(string pExpertAccount, string pExpertPassword, string projId,string packId);
        string ExpertLoginAuthentication(string pExpertAccount, string pExpertPassword);
        List<T_4_ExpertCompare_Result> GetExpertInfo(string pPackGroupID, string ProjectID);
        List<T_4_ExpertCompare_Result> GetModelList(string strWhere);
        DataSet GetList(string strWhere);
        int UpdatePassWord(string ProjectID, string ExpertID, string PassWord);
        List<T_4_ExpertCompare_Result> DataTableList(DataTable datatable);
        bool IsExpertGroupLeader(string projectID, string packGroupID, string expertId);
        List<T_4_ExpertCompare_Result> GetList(string projId, string packId);
        List<T_4_ExpertCompare_Result> GetListForExport(string projId, string packId);
    }
}
