using System.Collections.Generic;
using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_ExpertCompare_Result (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_ExpertCompare_Result
    {
        int UpdatePassWord(string ProjectID, string ExpertID, string PassWord);
        List<Model.T_3_ExpertCompare_Result> GetExpertCompareResult(string pExpertAccount, string pExpertPassword);
        string ExpertLoginAuthentication(string pExpertAccount, string pExpertPassword);
        List<Model.T_3_ExpertCompare_Result> GetExpertInfo(string pPackGroupID,string ProjectID);
        List<ZENROVIA.Model.T_3_ExpertCompare_Result> GetExpertListByNameOrExpertID(string ProjectID,string PackGroupID,string ExpertID,string ExpertNM,int State);
        List<Model.T_3_ExpertCompare_Result> GetModelList(string strWhere);
        DataSet GetList(string strWhere);
        bool IsExpertGroupLeader(string projectID,string packGroupID,string expertId);
        List<ZENROVIA.Model.T_3_ExpertCompare_Result> DataTableList(System.Data.DataTable datatable);
    }
}
