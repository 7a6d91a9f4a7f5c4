using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_DisCount_Review (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_DisCount_Review
    {
        DataSet GetSelectPreFerEntialInfo(string scheId, string projId, string projItemsId, string createdId);
        int ExecuteSqlTranReview(List<T_4_DisCount_Review> disCountReviews);
        DataSet GetList(string strWhere);
        DataSet GetList(string _proj_id, string _proj_items_id, string _sche_id);
        DataTable GetExportData(string _proj_id, string _proj_items_id, string _export_id, string _if_jnqc, string _sche_id, string _export_name);
        DataTable GetSmallBusinessData(string _proj_id, string _proj_item_id);
    }
}
