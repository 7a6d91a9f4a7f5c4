using System.Collections.Generic;
using System.Data;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Result_Total (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_Result_Total
    {
        bool GatherData(DataTable dt, string projId, string packId);
        List<T_4_Result_Total> GetData(string pid, string packid);
        DataSet GetDataSet(string pid, string packid);
        DataSet GetRecommendedData(string projId, string packId);
        double GetTotalScore(string projId, string packId, string supplyId);
        DataSet GetDataForExport(string projId, string packId);
    }
}
