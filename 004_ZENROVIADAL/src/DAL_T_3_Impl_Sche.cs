/*
 * Reads, inserts, updates and checks implementation-scheme rows of T_3_Impl_Sche, always keyed by
 * project id. Add and Update share the Columns list, and each hands the same column names to
 * DalModel for both the statement and its parameters, so the SQL and the parameters stay in step
 * when a column is added.
 */
using System;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 实施方案主表数据类：T_3_Impl_Sche
    /// </summary>
    public class DAL_T_3_Impl_Sche : DalBase
    {
        /// <summary>
        /// These are the editable columns only. UUID and Proj_id are kept out so that Add can
        /// prepend both and Update can use Proj_id in its condition instead of overwriting it.
        /// </summary>
        private const string Columns = "Implsche_id,BEGIN_DATE,END_DATE,ACPTFILE_FASHION,BID_COST,ACPTFILE_ADDR,BIDOPEN_BEGIN_DATE,BIDOPEN_ADDR,IF_IMPL_SCHE,PLACE_INSPECT,PURCHASEFILE_AUDIT,IF_APPLY,BIDTENDER_BEGIN_DATE,BIDTENDER_END_DATE,BIDTENDER_ADDR,IfPurchaserConfirm";

        /// <summary>
        /// 根据项目编号获取实施方案，没有时返回null
        /// </summary>
        public T_3_Impl_Sche GetImplScheByProjectID(string projectID)
        {
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add("@Proj_id", projectID);
            DataTable dt = DataAccess.ExecuteDataset("select * from T_3_Impl_Sche where Proj_id = @Proj_id", parms).Tables[0];
            // When several rows share the project id, only the first is mapped; when there is no
            // row, the result is null.
            return dt.Rows.Count > 0 ? DalModel.ToModel<T_3_Impl_Sche>(dt.Rows[0]) : null;
        }

        public bool Add(T_3_Impl_Sche model)
        {
            string cols = "UUID,Proj_id," + Columns;
            // Returns true when the insert touched at least one row.
            return DataAccess.ExecuteNonQuery(DalModel.InsertSql("T_3_Impl_Sche", cols), DalModel.Params(model, cols)) > 0;
        }

        /// <summary>
        /// 按项目编号修改实施方案
        /// </summary>
        public bool Update(T_3_Impl_Sche model)
        {
            // Updates every row carrying the model's Proj_id. Proj_id is appended to the parameter
            // columns because the condition refers to @Proj_id. Returns false when no row matched.
            return DataAccess.ExecuteNonQuery(DalModel.UpdateSql("T_3_Impl_Sche", Columns, "Proj_id=@Proj_id"), DalModel.Params(model, Columns + ",Proj_id")) > 0;
        }

        public bool IsExists(string projID)
        {
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add("@Proj_id", projID);
            // True as soon as at least one scheme row exists for the project.
            return Convert.ToInt32(DataAccess.ExecuteScalar("select count(*) from T_3_Impl_Sche where Proj_id = @Proj_id", parms)) > 0;
        }
    }
}
