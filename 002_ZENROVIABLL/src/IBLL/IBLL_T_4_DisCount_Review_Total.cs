using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_DisCount_Review_Total (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_DisCount_Review_Total
    {
        DataSet GetRecommendInfo(string proj_Id, string packgroup_Id);
        DataSet GetRecommendInfo_2019(string proj_Id, string packgroup_Id);
        bool Add(List<T_4_DisCount_Review_Total> list);
        bool Delete();
    }
}
