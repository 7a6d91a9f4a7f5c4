using System.Collections.Generic;
using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Price_Score_Info (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_price_score_info
    {
        bool AddorUpdate(ZENROVIA.Model.T_4_Price_Score_Info model);
        bool AddorUpdateList(List<Model.T_4_Price_Score_Info> list);
        DataSet GetData(string strWhere);
        ZENROVIA.Model.T_4_Price_Score_Info GetModel(string projId, string packId, string supplyId);
        double GetScore(string projId, string packId, string supplyId);
        DataSet GetScoreForExport(string projId, string packId);
    }
}
