using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_RatingQuota_View (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_RatingQuota_View
    {
        DataSet GetRatingQuotaData(string _projId, string _packGroupId);
    }
}
