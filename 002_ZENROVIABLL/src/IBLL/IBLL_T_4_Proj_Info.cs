using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Proj_Info (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_Proj_Info
    {
        bool Exists(string Intra_Proj_Code);
        bool Add(T_4_Proj_Info model);
        DataSet GetList(string strWhere);
        DataSet GetList_Return(string strWhere);
        T_4_Proj_Info GetProjInfoByProjId(string projId);
        bool UpdateProjSateByProjId(string projId, string scheId, string projState);
        bool Update(T_4_Proj_Info model);
        void UpdateProjState(string proj_id, string _state);
        T_4_Proj_Info GetProjByProjectID(string projectID);
        List<T_4_Proj_Info> GetProjByCondition(string projectID, string projectNM, string type);
        List<T_4_Proj_Info> GetModelList(string strWhere);
        List<T_4_Proj_Info> GetProjectListByNameOrPJID(string projectID, string projectNM, int State);
        List<T_4_Proj_Info> GetProjInfo(string pProjectID, string pProjectName, string pExpertId);
        List<T_4_Proj_Info> GetProjectForCreateReport();
        IList<string> GetRatingProjInfo(string port);
    }
}
