/*
 * Writes and deletes expert score totals in T_3_Expert_Score_Total through named parameters passed
 * to the inherited DataAccess.
 */
namespace ZENROVIA.DAL
{
    #region 引用命名空间

    using ZENROVIA.CommClass;
    using ZENROVIA.Model;
    #endregion

    public class DAL_T_3_Expert_Score_Total : DalBase
    {
        /// <summary>
        /// Adds one total row from the model's values, in the column order shown; true when a row
        /// was added.
        /// </summary>
        public bool Insert(T_3_Expert_Score_Total model)
        {
            string strSql = @"insert into T_3_Expert_Score_Total (UUID,Proj_Id,PackGroup_Id,Assess_Id,AssessQuota_Nm,Assess_Sum,Assess_Date,Assessment_Supply) 
                        values (@UUID, @Proj_Id,@PackGroup_Id,@Assess_Id,@AssessQuota_Nm,@Assess_Sum,@Assess_Date,@Assessment_Supply)";
            ZENROVIA.Financial.DBUtility.QueryParameterCollection parms = new ZENROVIA.Financial.DBUtility.QueryParameterCollection();
            parms.Add("@UUID", model.UUID);
            parms.Add("@Proj_Id", model.Proj_Id);
            parms.Add("@PackGroup_Id", model.PackGroup_Id);
            parms.Add("@Assess_Id", model.Assess_Id);
            parms.Add("@AssessQuota_Nm", model.AssessQuota_Nm);
            parms.Add("@Assess_Sum", model.Assess_Sum);
            parms.Add("@Assess_Date", model.Assess_Date);
            parms.Add("@Assessment_Supply", model.Assessment_Supply);
            return DataAccess.ExecuteNonQuery(strSql, parms) > 0;
        }

        /// <summary>
        /// Clears all totals for a project and package group, for example before saving a fresh
        /// set; the row count is discarded.
        /// </summary>
        public void Delete(string projectId, string packageId)
        {
            string strSql = "delete from T_3_Expert_Score_Total where Proj_Id=@Proj_Id and PackGroup_Id=@PackGroup_Id";
            ZENROVIA.Financial.DBUtility.QueryParameterCollection parms = new ZENROVIA.Financial.DBUtility.QueryParameterCollection();
            parms.Add("@Proj_Id", projectId);
            parms.Add("@PackGroup_Id", packageId);
            DataAccess.ExecuteNonQuery(strSql, parms);
        }
    }
}
