/*
 * Reads and updates the experts drawn to review a project, joined with their sign-in status.
 * GetProgromTable lists rows from T_3_ExpertCompare_Result with a caller-supplied filter.
 * GetExpertInfoByPackGroupID lists the experts of one project package from the T_4 tables. The two
 * update methods change a stored password or the group-leader flag for matching rows. Both update
 * methods run their statement through ExecuteDataset and return 0 in every case, so their result
 * cannot show how many rows changed.
 */
using System;
using System.Text;
using System.Data;
using ZENROVIA.Model;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
namespace ZENROVIA.DAL
{
    /// <summary>
    /// 数据访问类:T_3_ExpertCompare_Result
    /// </summary>
    public class DAL_T_3_ExpertCompare_Result : DalBase
    {
        public DAL_T_3_ExpertCompare_Result()
        { }
        /// <summary>
        /// 获取比对专家结果列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetProgromTable(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Columns without a table prefix must be unambiguous across the two joined tables. If
            // a column with the same name is added to T_3_Expert_Sign, the query breaks.
            strSql.Append("select T_3_ExpertCompare_Result.UUID,T_3_ExpertCompare_Result.Expert_Id,T_3_ExpertCompare_Result.Proj_Id,ExpertApply_Id,Expert_Nm,Expert_Gender,Idcard_No,Expert_Tel,Expert_Account,Expert_Pwd,Rece_State,If_Group_Leader ");
            strSql.Append(",T_3_Expert_Sign.Arrive_Status");
            strSql.Append(" FROM T_3_ExpertCompare_Result ");
            // A left join keeps experts who have no sign-in row. For those experts Arrive_Status
            // comes back as null.
            strSql.Append(" left join");
            strSql.Append(" T_3_Expert_Sign");
            strSql.Append(" on");
            strSql.Append(" T_3_ExpertCompare_Result.Expert_Id =T_3_Expert_Sign.Expert_Id");
            // The sign-in row must match on expert, project and package. A sign-in from another
            // package of the same project is not joined.
            strSql.Append(" and T_3_Expert_Sign.Proj_Id=T_3_ExpertCompare_Result.Proj_Id and T_3_Expert_Sign.PackGroup_Id=T_3_ExpertCompare_Result.PackGroup_Id");
            // A null strWhere throws at Trim. An empty or whitespace-only strWhere returns every
            // row with no filter.
            if (strWhere.Trim() != "")
            {
                // The caller's text is appended unchanged after where. It must be valid SQL that
                // uses the table-qualified names above wherever a column exists in both tables.
                strSql.Append(" where " + strWhere);
            }
            return this.DataAccess.ExecuteDataset(strSql.ToString());
        }
        /// <summary>
        /// 根据包号获取专家信息
        /// </summary>
        /// <param name="PackGroupID"></param>
        /// <returns></returns>
        public DataSet GetExpertInfoByPackGroupID(string PackGroupID, string ProjectID)
        {
            // Unlike GetProgromTable, this query reads T_4_ExpertCompare_Result and
            // T_4_Expert_Sign. It takes both ids as parameters and orders the rows by Expert_Id.
            string sql = @"select er.*,es.Arrive_Status 
                                from T_4_ExpertCompare_Result er 
                                LEFT JOIN T_4_Expert_Sign es ON er.Expert_Id = es.Expert_Id and es.Proj_Id=er.Proj_Id and es.PackGroup_Id=er.PackGroup_Id 
                                where   er.Proj_Id=@Proj_Id and er.PackGroup_Id=@PackGroup_Id order by er.Expert_Id ";
            QueryParameterCollection QueryParams = new QueryParameterCollection();
            QueryParams.Add("@Proj_Id", ProjectID);
            QueryParams.Add("@PackGroup_Id", PackGroupID);
            return DataAccess.ExecuteDataset(sql, QueryParams);
        }
        #region 专家资料修改
        /// <summary>
        /// 专家账户同步修改密码
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="ExpertID"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        public int UpdatePassWord(string ProjectID, string ExpertID, string PassWord)
        {
            int Row = 0;
            try
            {
                StringBuilder strSql = new StringBuilder();
                // There is no package condition, so the password changes on every row for this
                // expert in the project, across all packages.
                strSql.Append("update T_3_ExpertCompare_Result set Expert_Pwd=@Expert_Pwd  where Proj_Id=@Proj_Id and Expert_Id=@Expert_Id");
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@Expert_Pwd", PassWord ?? "");
                param.Add("@Proj_Id", ProjectID ?? "");
                param.Add("@Expert_Id", ExpertID ?? "");
                // The update is sent through ExecuteDataset, and its result is discarded. Row
                // stays 0 whatever number of rows changed.
                DataAccess.ExecuteDataset(strSql.ToString(), param);

            }
            catch (Exception)
            {
                // The catch only rethrows, so any database error still reaches the caller.
                throw;
            }
            return Row;
        }

        /// <summary>
        /// 专家账户同步修改职务
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="packGroupId"></param>
        /// <param name="expertID"></param>
        /// <param name="duty"></param>
        /// <returns></returns>
        public int UpdateExpertDuty(string projectID,string packGroupId, string expertID, string duty)
        {
            int Row = 0;
            try
            {
                projectID = projectID ?? "";
                packGroupId = packGroupId ?? "";
                expertID = expertID ?? "";
                duty = duty ?? "";
                // The flag is "1" when the duty text contains 组长 anywhere, including inside a
                // longer title, and "0" otherwise. A null duty becomes an empty string, which
                // gives "0".
                string flag = duty.Contains("组长") ? "1" : "0";
                StringBuilder strSql = new StringBuilder();
                QueryParameterCollection param = new QueryParameterCollection();
                // Starting with where 1=1 lets each later condition begin with and, whether or not
                // the optional expert condition is added.
                strSql.Append("update T_3_ExpertCompare_Result set If_Group_Leader=@If_Group_Leader  where 1=1 ");
                param.Add("@If_Group_Leader", flag);
                strSql.Append(" and Proj_Id=@Proj_Id ");
                param.Add("@Proj_Id", projectID);
                strSql.Append(" and PackGroup_Id=@PackGroup_Id ");
                param.Add("@PackGroup_Id", packGroupId);
                // An empty or null expertID leaves out the expert condition. In that case every
                // expert in the project package gets the same flag, which is how one call can
                // clear or set the whole group.
                if (!string.IsNullOrEmpty(expertID))
                {
                    strSql.Append(" and Expert_Id=@Expert_Id ");
                    param.Add("@Expert_Id", expertID);
                }
                DataAccess.ExecuteDataset(strSql.ToString(), param);

            }
            catch (Exception)
            {
                throw;
            }
            return Row;
        }
        #endregion
    }
}
