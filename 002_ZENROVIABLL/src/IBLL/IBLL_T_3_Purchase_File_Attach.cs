using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_Purchase_File_Attach (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_Purchase_File_Attach
    {
        void Update(T_3_Purchase_File_Attach model);
        DataSet GetPurchaseFileAttachData(string _proj_id);
        int UpdatePackageGroupFile_ID(string _proj_id, string _old_file_ID,string _new_file_ID, TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> _list);
        DataTable SelectAttachData(string _proj_id);
        bool UpdateAttachState(string _proj_id);
        List<T_3_Purchase_File_Attach> GetListPurchaseFileAll();
        List<T_3_Purchase_File_Attach> GetListPurchaseFileAll(string strWhere);
        List<T_3_Purchase_File_Attach> GetModelList(string strWhere);
        List<T_3_Purchase_File_Attach> DataTableToList(DataTable dt);
        string GetFileNameByProjIDAndPackID(string projID, string packID);
        void UpdatePurchaseFileAttachByProjID(string id, string _attach_id, string strValue, bool isDefaultFile);
        DataTable GetPackageNmUnionAttachFile(string proid, string attach_id);
        bool ExistAttachIdIsNull(string projid);
        bool InsertIntoRatingPurFile(T_3_RatingPurFile model);
        DataSet DownLoadBefore(string _proj_id, string _packgroup_id, string _expert_id);
    }
}
