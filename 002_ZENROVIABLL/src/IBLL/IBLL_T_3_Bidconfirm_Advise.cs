using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_Bidconfirm_Advise (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_Bidconfirm_Advise
    {
        bool InsertBidconfirmAdviseData(List<T_3_BidConfirm_Advise> listAdvise,string projId,string packgroupId);
        bool IsRecommended(string projId, string packgroupId);
        DataSet GetRecommendedInfo(string projId, string packgroupId);
        bool UpdateBidconfirmAdviseState(string projId, string packgroupId, string state);
    }
}
