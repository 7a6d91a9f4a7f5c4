/*
 * Looks up rows of T_3_BidEva_Candidate by any combination of six identifying columns and returns
 * them as a DataSet from DALCommon.SelectTableData. Each non-empty argument becomes an and-joined
 * equality condition with an OleDb parameter whose type is read from InsertFields.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// DAL_T_3_BidEva_Candidate
    /// </summary>
    public class DAL_T_3_BidEva_Candidate : CommClass.DalBase
    {
        /// <summary>
        /// This table name is passed to DALCommon.SelectTableData together with the built where
        /// clause.
        /// </summary>
        private static readonly string TableName = "T_3_BidEva_Candidate";

        /// <summary>
        /// The column-to-type map is built fresh on every read. BidConfirm_State is its only
        /// Decimal entry, and the lookup below reads only the first six keys.
        /// </summary>
        public static IDictionary<string, OleDbType> InsertFields
        {
            get
            {
                IDictionary<string, OleDbType> insertFields = new Dictionary<string, OleDbType>();
                insertFields.Add("UUID", OleDbType.VarChar);
                insertFields.Add("Candidate_Id", OleDbType.VarChar);
                insertFields.Add("BidEva_Rpt_Id", OleDbType.VarChar);
                insertFields.Add("Proj_Id", OleDbType.VarChar);
                insertFields.Add("PackGroup_Id", OleDbType.VarChar);
                insertFields.Add("Template_No", OleDbType.VarChar);
                insertFields.Add("BidConfirm_Nm", OleDbType.VarChar);
                insertFields.Add("BidConfirm_Rank", OleDbType.VarChar);
                insertFields.Add("BidConfirm_Price", OleDbType.VarChar);
                insertFields.Add("BidConfirm_State", OleDbType.Decimal);
                return insertFields;
            }
        }

        /// <summary>
        /// 根据评标候选中标人的信息进行查询
        /// </summary>
        /// <param name="pUUID"></param>
        /// <param name="pCandidateId"></param>
        /// <param name="pBidEvaRptId"></param>
        /// <param name="pProjId"></param>
        /// <param name="pPackGroupId"></param>
        /// <param name="pTemplateNo"></param>
        /// <returns></returns>
        public static DataSet GetBidEvaCandidateByID(string pUUID, string pCandidateId, string pBidEvaRptId, string pProjId, string pPackGroupId, string pTemplateNo)
        {
            try
            {
                // Each filter is optional and is skipped for null or empty input; the first one
                // present gets no leading and. With only pProjId "P1" and pTemplateNo "T2", the
                // clause is " Proj_Id = @Proj_Id and Template_No = @Template_No", and the list
                // holds those two parameters in that order.
                StringBuilder strWhere = new StringBuilder();//sql语句中的where
                IList<OleDbParameter> parameterList = new List<OleDbParameter>();//查询参数
                OleDbParameter p = null;
                //判断该参数是否为空
                if (!string.IsNullOrEmpty(pUUID))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and UUID = @UUID" : " UUID = @UUID");
                    // Types are looked up by key in InsertFields, so each key used here must exist
                    // in that map or the indexer throws KeyNotFoundException.
                    p = new OleDbParameter("@UUID", InsertFields["UUID"]);
                    p.Value = pUUID;
                    parameterList.Add(p);
                }
                if (!string.IsNullOrEmpty(pCandidateId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and Candidate_Id = @Candidate_Id" : " Candidate_Id = @Candidate_Id");
                    p = new OleDbParameter("@Candidate_Id", InsertFields["Candidate_Id"]);
                    p.Value = pCandidateId;
                    parameterList.Add(p);
                }
                if (!string.IsNullOrEmpty(pBidEvaRptId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and BidEva_Rpt_Id = @BidEva_Rpt_Id" : " BidEva_Rpt_Id = @BidEva_Rpt_Id");
                    p = new OleDbParameter("@BidEva_Rpt_Id", InsertFields["BidEva_Rpt_Id"]);
                    p.Value = pBidEvaRptId;
                    parameterList.Add(p);
                }
                if (!string.IsNullOrEmpty(pProjId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and Proj_Id = @Proj_Id" : " Proj_Id = @Proj_Id");
                    p = new OleDbParameter("@Proj_Id", InsertFields["Proj_Id"]);
                    p.Value = pProjId;
                    parameterList.Add(p);
                }
                if (!string.IsNullOrEmpty(pPackGroupId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and PackGroup_Id = @PackGroup_Id" : " PackGroup_Id = @PackGroup_Id");
                    p = new OleDbParameter("@PackGroup_Id", InsertFields["PackGroup_Id"]);
                    p.Value = pPackGroupId;
                    parameterList.Add(p);
                }
                if (!string.IsNullOrEmpty(pTemplateNo))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and Template_No = @Template_No" : " Template_No = @Template_No");
                    p = new OleDbParameter("@Template_No", InsertFields["Template_No"]);
                    p.Value = pTemplateNo;
                    parameterList.Add(p);
                }
                // When every argument is empty, an empty where text and an empty parameter list
                // are passed on.
                DataSet ds = null;
                ds = DALCommon.SelectTableData(TableName, strWhere.ToString(), parameterList);
                return ds;
            }
            catch
            {
                // Rethrows the same exception, so the caller gets the original stack trace.
                throw;
            }
        }
    }
}
