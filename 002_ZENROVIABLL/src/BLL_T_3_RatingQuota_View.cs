/*
 * Returns the DataSet of rating quota data for a project and package group. It comes from a new
 * DAL_T_3_RatringQuota_View and is passed on without checks or changes.
 */
using System.Data;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_RatingQuota_View : IBLL_T_3_RatingQuota_View
    {
        /// <summary>
        /// 获取投标均价与评审值
        /// </summary>
        /// <param name="_projId"></param>
        /// <param name="_packGroupId"></param>
        /// <returns></returns>
        public DataSet GetRatingQuotaData(string _projId, string _packGroupId)
        {
            DataSet ds = new DAL_T_3_RatringQuota_View().GetRatingQuotaData(_projId, _packGroupId);
            return ds;
        }
    }
}
