using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_Proj_Info (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_Proj_Info
    {
        string GetUUIDByProjID(string projId);
        string GetUUIDByProjID1(string projId);
        List<T_3_Proj_Info> GetListProjectInfoAll();
        List<T_3_Proj_Info> GetProjectForCreateReport();
        List<T_3_Proj_Info> GetProjectListByNameOrPJID(string projectID, string projectNM, int State);
        List<T_3_Proj_Info> GetProjectListByNameOrPJID(string projectID, string projectNM);
        List<T_3_Proj_Info> GetProjByCondition(string projectID, string projectNM,string type);
        List<T_3_Proj_Info> GetProjInfo(string pProjectID, string pProjectName, string pExpertId);
        T_3_Proj_Info GetProjByProjectID(string projectID);
        int UpdateProjectState(string ProjectID);
        int UpdateProject(string projectID, string fieldName, string value);
        int UpdateReqAttach(string ProjectID, string FileName);
        DataSet GetList(string strWhere);
        List<T_3_Proj_Info> GetModelList(string strWhere);
        List<T_3_Proj_Info> DataTableToList(DataTable dt);
        DataSet GetALLUpdateProject();
        DataSet GetProjInfo(string pId, string pName, int pBeginState, int pEndState);
        DataTable GetProjInfo(string pId);
    }
}
