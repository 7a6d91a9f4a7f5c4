using System.Collections.Generic;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Expert_Score_Total (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_Expert_Score_Total
    {
        int AddExpertScoreTotalResult(List<T_4_Expert_Score_Total> objExpertScoreTotalList);
    }
}
