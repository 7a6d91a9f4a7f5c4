/*
 * Looks up the bid-call letter rows for one project through the inherited DataAccess object,
 * binding the project id as a parameter and returning the whole DataSet.
 */
using ZENROVIA.Financial.DBUtility;
using System.Data;
using ZENROVIA.Model;
using ZENROVIA.CommClass;

namespace ZENROVIA.DAL
{
    public class DAL_T_3_BIDCALL_LETTER : DalBase
    {
        /// <summary>
        /// 根据投标项目ID获取唱标信息
        /// </summary>
        /// <param name="projectId">投标项目ID</param>
        /// <returns></returns>
        public DataSet GetByProjId(string projectId)
        {
            // Lists seven columns by name; the embedded line breaks and nested parentheses do not
            // change the query, which matches rows whose PROJ_ID equals the parameter.
            string strSql = "SELECT T_3_BIDCALL_LETTER.UUID, T_3_BIDCALL_LETTER.ENVELOPE_ID, T_3_BIDCALL_LETTER.PROJ_ID, T_3_BIDCALL_LETTER.BIDOPENING_NUMBER, T_3_BIDCALL_LETTER.LOWEST_NUMBER, T_3_BIDCALL_LETTER.BIDOPENING_DATE, T_3_BIDCALL_LETTER.BID_CERTSTRING\r\n            FROM T_3_BIDCALL_LETTER\r\n            WHERE (((T_3_BIDCALL_LETTER.PROJ_ID)=@PROJ_ID))";
            QueryParameterCollection matches = new QueryParameterCollection();
            matches.Add("@PROJ_ID", projectId);
            DataSet ds = this.DataAccess.ExecuteDataset(strSql, matches);
            return ds;
        }

    }
}
