/*
 * Reads the rating-quota rows of one project and package group from T_3_Rating_Quota, passing both
 * ids as query parameters.
 */
using ZENROVIA.CommClass;
using System;
using System.Linq;
using System.Text;
using System.Data;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.DAL
{
    public class DAL_T_3_RatringQuota_View : ZENROVIA.CommClass.DalBase
    {
        /// <summary>
        /// 获取评标细则的查询方法
        /// </summary>
        /// <param name="_projId"></param>
        /// <param name="_packGroupId"></param>
        /// <returns></returns>
        public DataSet GetRatingQuotaData(string _projId, string _packGroupId)
        {
            DataSet _querySeleFile = new DataSet();
            try
            {
                StringBuilder _sql = new StringBuilder();
                // RowNum is the constant 1 on every row.
                _sql.Append(" Select 1 as RowNum, Proj_Id,PackGroup_Id,Quota_id,Quota_Nm,Quota_Kind,Quota_Assess,Quota_Highest,Quota_Lowest,Parent_Quota_Id ");
                _sql.Append(" from T_3_Rating_Quota where Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id ");
                // Values travel as parameters, so no quote escaping is needed here.
                QueryParameterCollection _paras = new QueryParameterCollection();
                _paras.Add("@Proj_Id",_projId);
                _paras.Add("@PackGroup_Id",_packGroupId);
                _querySeleFile = base.DataAccess.ExecuteDataset(_sql.ToString(), _paras);
            }
            catch (Exception ex)
            {
                // Errors are not logged; the original exception is replaced by a new one whose
                // text carries only its message.
                throw new Exception("查询数据时出错，请联系管理员调查！\r\n错误原因：" + ex.Message);
            }
            return _querySeleFile;
        }
    }
}
