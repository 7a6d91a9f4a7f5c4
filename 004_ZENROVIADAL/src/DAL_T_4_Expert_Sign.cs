/*
 * Records expert sign-in and arrival status for a project pack group. It also touches two related
 * tables: expert scores, to count vetoes, and the log of downloaded rating files. Static members
 * create a throwaway DAL_T_4_Expert_Sign only to reach its DataAccess, so they need no instance.
 * SelectWhere takes a comma-separated column list matched by position to the values that follow
 * it.
 */
using System;
using System.Data;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 专家签到数据类：T_4_Expert_Sign
    /// </summary>
    public class DAL_T_4_Expert_Sign : DalBase
    {
        public static DataSet GetExpertSignInfoByID(string pExpertId, string pProjId, string pPackGroupId)
        {
            return DalModel.SelectWhere(new DAL_T_4_Expert_Sign(), "T_4_Expert_Sign", "Expert_Id,Proj_Id,PackGroup_Id", pExpertId, pProjId, pPackGroupId);
        }

        public static bool InsertTableData(T_4_Expert_Sign pModel)
        {
            string cols = "UUID,Expert_Id,Proj_Id,PackGroup_Id,Arrive_Status,Arrive_Date";
            // The column list and the model values both come from the same cols string. Returns
            // true when a row was inserted.
            return new DAL_T_4_Expert_Sign().DataAccess.ExecuteNonQuery(DalModel.InsertSql("T_4_Expert_Sign", cols), DalModel.Params(pModel, cols)) > 0;
        }

        /// <summary>
        /// 按UUID修改到场状态
        /// </summary>
        public static bool UpdateArriveStatus(T_4_Expert_Sign pModel)
        {
            // A null model returns false without touching the database.
            if (pModel == null) return false;
            return new DAL_T_4_Expert_Sign().DataAccess.ExecuteNonQuery("update T_4_Expert_Sign set Arrive_Status = @Arrive_Status where UUID = @UUID", DalModel.Parms("@Arrive_Status", pModel.Arrive_Status, "@UUID", pModel.UUID)) > 0;
        }

        /// <summary>
        /// 按各非空条件修改到场状态
        /// </summary>
        public static bool UpdateArriveStatus(string pUUID, string pExpertID, string pProjID, string pPackGroupID, int pArriveStatus)
        {
            // Starting with 1=1 lets each optional filter be appended with a leading and. If all
            // four values are null or empty, no filter is added and every sign-in row gets the new
            // status.
            StringBuilder strSql = new StringBuilder("update T_4_Expert_Sign set Arrive_Status = @Arrive_Status where 1=1");
            QueryParameterCollection parms = DalModel.Parms("@Arrive_Status", pArriveStatus.ToString());
            string[] cols = { "UUID", "Expert_Id", "Proj_Id", "PackGroup_Id" };
            string[] values = { pUUID, pExpertID, pProjID, pPackGroupID };
            for (int i = 0; i < cols.Length; i++)
            {
                // Example: pUUID null, pExpertID E1, pProjID P1 and pPackGroupID G1 give where 1=1
                // and Expert_Id = @Expert_Id and Proj_Id = @Proj_Id and PackGroup_Id =
                // @PackGroup_Id.
                if (string.IsNullOrEmpty(values[i])) continue;
                strSql.AppendFormat(" and {0} = @{0}", cols[i]);
                parms.Add("@" + cols[i], values[i]);
            }
            return new DAL_T_4_Expert_Sign().DataAccess.ExecuteNonQuery(strSql.ToString(), parms) > 0;
        }

        /// <summary>
        /// 该类指标中被专家评为否决（Assess_Value为false）的条数
        /// </summary>
        public int GetExperStatusCount(string projectId, string packGroupId, string qutoKing)
        {
            // Assess_Value is compared with the text 'false', so only rows holding exactly that
            // string are counted.
            return Convert.ToInt32(DataAccess.ExecuteScalar("select count(Assess_Value) from T_4_Expert_Score where Quota_Kind = @Quota_Kind and Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id and Assess_Value = 'false'",
                DalModel.Parms("@Quota_Kind", qutoKing, "@Proj_Id", projectId, "@PackGroup_Id", packGroupId)));
        }

        public int UpdateExperStatus(string projectId, string packGroupId, int statusIndex)
        {
            // Sets the status of every expert signed in to the pack group. It returns the number
            // of rows changed, not a bool.
            return DataAccess.ExecuteNonQuery("update T_4_Expert_Sign set Arrive_Status = @Arrive_Status where Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id",
                DalModel.Parms("@Arrive_Status", statusIndex.ToString(), "@Proj_Id", projectId, "@PackGroup_Id", packGroupId));
        }

        /// <summary>
        /// 专家已下载的评审文件记录
        /// </summary>
        public DataSet DownLoadBefore(string _proj_id, string _packgroup_id, string _expert_id)
        {
            return DalModel.SelectWhere(this, "T_4_RatingPurFile", "Proj_Id,PackGroup_Id,Expert_Id", _proj_id, _packgroup_id, _expert_id);
        }

        /// <summary>
        /// 记录专家下载的评审文件
        /// </summary>
        public bool InsertIntoRatingPurFile(T_4_RatingPurFile model)
        {
            string cols = "UUID,Proj_Id,PackGroup_Id,Expert_Id,FilePath,FileName,DownLoadDate";
            return DataAccess.ExecuteNonQuery(DalModel.InsertSql("T_4_RatingPurFile", cols), DalModel.Params(model, cols)) > 0;
        }

        /// <summary>
        /// 包组签到的专家数
        /// </summary>
        public int GetExperCount(string projectId, string packGroupId)
        {
            // Counts sign-in rows, so an expert with two sign-in rows is counted twice.
            return Convert.ToInt32(DataAccess.ExecuteScalar("select count(*) from T_4_Expert_Sign where Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id", DalModel.Parms("@Proj_Id", projectId, "@PackGroup_Id", packGroupId)));
        }
    }
}
