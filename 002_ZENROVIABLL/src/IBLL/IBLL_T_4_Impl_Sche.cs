using System.Collections.Generic;
using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Impl_Sche (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_Impl_Sche
    {
        bool Exists(string Sche_Id);
        bool Add(ZENROVIA.Model.T_4_Impl_Sche model);
        bool UpdateFileInfo(ZENROVIA.Model.T_4_Impl_Sche model);
        ZENROVIA.Model.T_4_Impl_Sche GetModel(string Sche_Id);
        DataSet GetList(string strWhere);
        List<ZENROVIA.Model.T_4_Impl_Sche> GetModelList(string strWhere);
        List<ZENROVIA.Model.T_4_Impl_Sche> DataTableToList(DataTable dt);
        DataSet GetAllList();
        bool UpdateModel(ZENROVIA.Model.T_4_Impl_Sche model);
        string GetFileNameByProjID(string projID);
        bool Update(ZENROVIA.Model.T_4_Impl_Sche model);
    }
}
