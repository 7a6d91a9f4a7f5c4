namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_BidEva_Rpt (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_BidEva_Rpt
    {
        int UpdateRpt(ZENROVIA.Model.T_3_BidEva_Rpt model);
        bool HaveRpt(string proj_id);
        bool HaveRpt(string proj_Id, string packgroup_Id);
        bool HaveRptInRatingControl(string projectID,string rptFilePath);
    }
}
