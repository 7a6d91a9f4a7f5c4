/*
 * Reads and changes project rows in T_3_Proj_Info. This covers lookups by project id or UUID, a
 * filtered search, end-of-project and single-column updates, and a count of how many of the given
 * UUIDs already exist locally. The update methods return the affected row count, and
 * UpdateReqAttach reuses the single-column update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 项目信息数据类：T_3_Proj_Info
    /// </summary>
    public class DAL_T_3_Proj_Info : DalBase
    {
        public string GetUUIDByProjID(string projId)
        {
            // Returns an empty string when no project has this id.
            return Convert.ToString(DataAccess.ExecuteScalar("select UUID from T_3_Proj_Info where Proj_Id = @Proj_Id", DalModel.Parms("@Proj_Id", projId)));
        }

        public string GetUUIDByProjID1(string projId)
        {
            // Gives exactly the same result as GetUUIDByProjID.
            return GetUUIDByProjID(projId);
        }

        /// <summary>
        /// 按项目编号、名称（模糊）和评审专家查询项目
        /// </summary>
        public DataSet GetProjInfo(string pProjectID, string pProjectName, string pExpertId)
        {
            // The condition 1=1 lets every filter below begin with " and " no matter which filters
            // came before it; with all three arguments empty, every project is returned.
            StringBuilder strSql = new StringBuilder("select * from T_3_Proj_Info where 1=1");
            QueryParameterCollection parms = new QueryParameterCollection();
            if (!string.IsNullOrEmpty(pProjectID))
            {
                strSql.Append(" and Proj_Id like @Proj_Id");
                // The value is wrapped in % so the id matches anywhere in the column, for example
                // "12" finds "A12B". Any % or _ typed by the caller also acts as a wildcard.
                parms.Add("@Proj_Id", "%" + pProjectID + "%");
            }
            if (!string.IsNullOrEmpty(pProjectName))
            {
                strSql.Append(" and Project_Nm like @Project_Nm");
                parms.Add("@Project_Nm", "%" + pProjectName + "%");
            }
            if (!string.IsNullOrEmpty(pExpertId))
            {
                // Keeps only projects for which the expert has a row in T_3_ExpertCompare_Result.
                strSql.Append(" and Proj_Id in (select Proj_Id from T_3_ExpertCompare_Result where Expert_Id = @Expert_Id)");
                parms.Add("@Expert_Id", pExpertId);
            }
            return DataAccess.ExecuteDataset(strSql.ToString(), parms);
        }

        /// <summary>
        /// 根据项目编号查询项目
        /// </summary>
        public DataSet GetProjInfo(string pId)
        {
            return DataAccess.ExecuteDataset("select * from T_3_Proj_Info where Proj_Id = @Proj_Id", DalModel.Parms("@Proj_Id", pId));
        }

        /// <summary>
        /// 设置项目状态为结束
        /// </summary>
        public int UpdateState(string ProjectID)
        {
            // Over_Date is written as text in yyyy-MM-dd HH:mm:ss form, taken from local time.
            return DataAccess.ExecuteNonQuery("update T_3_Proj_Info set If_Over = '1', Over_Date = @Over_Date where Proj_Id = @Proj_Id", DalModel.Parms("@Over_Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "@Proj_Id", ProjectID));
        }

        /// <summary>
        /// 修改项目的某一列
        /// </summary>
        public int UpdateState(string projectID, string fieldName, string value)
        {
            // fieldName goes into the SQL text, so it must name a column of T_3_Proj_Info; only
            // the value is bound as a parameter.
            return DataAccess.ExecuteNonQuery(string.Format("update T_3_Proj_Info set {0} = @Value where Proj_Id = @Proj_Id", fieldName), DalModel.Parms("@Value", value, "@Proj_Id", projectID));
        }

        public int UpdateReqAttach(string ProjectID, string FileName)
        {
            // Stores the file name in the Req_Attach column through the single-column update.
            return UpdateState(ProjectID, "Req_Attach", FileName);
        }

        public DataSet GetProgromTable(string strWhere)
        {
            // strWhere is trimmed only to test whether it is blank. A non-blank condition is
            // appended unchanged after " where ", and a null strWhere throws on Trim.
            return DataAccess.ExecuteDataset("select * from T_3_Proj_Info" + (strWhere.Trim() != "" ? " where " + strWhere : ""));
        }

        /// <summary>
        /// 本地已有的项目数（UUID在列表中）
        /// </summary>
        public int GetProjectCount(IList<string> projectIDList)
        {
            // An empty list returns 0 without querying, because "in ()" is not valid SQL.
            if (projectIDList.Count == 0) return 0;
            StringBuilder strSql = new StringBuilder("select count(*) from T_3_Proj_Info where UUID in (");
            QueryParameterCollection parms = new QueryParameterCollection();
            for (int i = 0; i < projectIDList.Count; i++)
            {
                // One named parameter is built per item, so three UUIDs produce "in
                // (@UUID0,@UUID1,@UUID2)".
                strSql.Append(i == 0 ? "@UUID0" : ",@UUID" + i);
                parms.Add("@UUID" + i, projectIDList[i]);
            }
            // The query counts matching rows, so a UUID listed twice still counts only once for
            // each row it matches.
            return Convert.ToInt32(DataAccess.ExecuteScalar(strSql.Append(")").ToString(), parms));
        }
    }
}
