using System.Collections.Generic;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_BidEva_Rpt (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_BidEva_Rpt
    {
        int UpdateRpt(T_4_BidEva_Rpt model);
        bool HaveRpt(string proj_id);
        bool HaveRpt(string proj_Id, string packgroup_Id);
        bool HaveRptInRatingControl(string projectID, string rptFilePath);
        IList<T_4_BidEva_Rpt> GetBidEva_RptInfo(string proj_Id, string pack_Id);
    }
}
