using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Proj_Items (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_Proj_Items
    {
        bool Exists(string _proj_Id);
        bool Add(T_4_Proj_Items model);
        bool Delete(string _proj_Id);
        bool Add(List<T_4_Proj_Items> list);
        bool Update(T_4_Proj_Items model);
        bool Update(string projectID, string items_No, string fieldName, string value);
        T_4_Proj_Items GetModel(string _projId, string _packgroupId);
        IList<T_4_Proj_Items> GetModel(string Proj_Id, IList<string> packgroupID);
        DataSet GetList(string strWhere);
        System.Data.DataTable GetPackGroupList(string strWhere);
        List<T_4_Proj_Items> GetModelList(string strWhere);
        List<T_4_Proj_Items> DataTableToList(DataTable dt);
        DataSet GetAllList();
        DataSet GetPackGroupInfoByID(string _projId, string _packGroupId);
        DataSet GetPackByCondition(string _projId, string _packGroupId);
        int UpdatePackState(string projectID,string packID, string fieldName, string value);
        DataSet GetPackGroupInfoByID(string pPackGroupId, string pProjId, string pSubProjId, string pApplyId);
        DataSet GetPackGroupInfo(string pProjId, string pExpertApplyId);
        DataSet GetPackGroupInfoForRating(string pProjId, string pExpertApplyId,string port);
        bool UpdatePackGroupStatus(T_4_Proj_Items pModel);
        string GetPurchaseFileInfoByProjIdAndPackId(string pProjId, string pPackId);
        DataSet GetPackGroupEncy(string projectId, string packGroupId);
    }
}
