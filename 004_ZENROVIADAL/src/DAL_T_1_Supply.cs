/*
 * Reads supplier records from T_1_Supply, either alone or joined with bid-tender attachment rows,
 * and returns them as a DataSet from DALCommon.SelectTableData. Each query method builds a where
 * clause or a full SQL text, plus a parameter list in the same order as the placeholders.
 * InsertFields supplies the OleDb type for the supplier id parameter. The lookup methods skip
 * empty arguments as filters, while GetApprovedSupply always binds both of its arguments.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// DAL_T_1_Supply
    /// </summary>
    public class DAL_T_1_Supply : CommClass.DalBase
    {
        /// <summary>
        /// Only the single-argument GetSupplyByID passes this to DALCommon.SelectTableData; the
        /// join queries name their tables inline.
        /// </summary>
        private static readonly string TableName = "T_1_Supply";

        /// <summary>
        /// A new dictionary is built on every read, so a caller's changes never reach later reads;
        /// GetSupplyByID takes the Org_Id parameter type from it.
        /// </summary>
        public static IDictionary<string, OleDbType> InsertFields
        {
            get
            {
                IDictionary<string, OleDbType> insertFields = new Dictionary<string, OleDbType>();
                insertFields.Add("Org_Id", OleDbType.VarChar);
                insertFields.Add("Supply_Cn", OleDbType.VarChar);
                insertFields.Add("Supply_En", OleDbType.VarChar);
                return insertFields;
            }
        }
        /// <summary>
        /// 根据供应商id获取供应商信息
        /// </summary>
        /// <param name="pOrgId"></param>
        /// <returns></returns>
        public static DataSet GetSupplyByID(string pOrgId)
        {
            try
            {
                StringBuilder strWhere = new StringBuilder();//sql语句中的where
                IList<OleDbParameter> parameterList = new List<OleDbParameter>();//查询参数
                OleDbParameter p = null;
                //判断该参数是否为空
                if (!string.IsNullOrEmpty(pOrgId))
                {

                    // This is always the first condition, so it gets no leading and. A non-empty
                    // id yields " Org_Id = @Org_Id" with one parameter, and a null or empty id
                    // leaves both the where text and the list empty.
                    strWhere.Append(strWhere.Length > 0 ? " and Org_Id = @Org_Id" : " Org_Id = @Org_Id");
                    p = new OleDbParameter("@Org_Id", InsertFields["Org_Id"]);
                    p.Value = pOrgId;
                    parameterList.Add(p);
                }

                DataSet ds = null;
                ds = DALCommon.SelectTableData(TableName, strWhere.ToString(), parameterList);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Lists attachment rows together with any supplier columns, filtered by whichever of the
        /// four ids are non-empty.
        /// </summary>
        public static DataSet GetSupplyByID(string pProjId, string pPackGroupId, string pSupplyId, string pFileId)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();//sql语句
                strSQL.Append("SELECT c.*,d.File_Id,d.Proj_Id,d.PackageGroup_Id,d.File_Url,d.Supply_Id,d.File_Type,d.FileFullName ");
                strSQL.Append("FROM T_1_Supply c RIGHT JOIN ");
                strSQL.Append("( ");
                // FileFullName joins the attachment id and the file type with a dot, so File_Id
                // "A1" with File_Type "pdf" gives "A1.pdf".
                strSQL.Append("SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type,a.File_id+'.'+b.File_Type AS FileFullName  FROM T_3_BidTender_File a INNER JOIN T_3_Attach_Files b ON a.File_Id=b.Attach_Id ");
                // The right join keeps every attachment row even when no supplier has an Org_Id
                // equal to its Supply_Id; such rows carry nulls in the c columns.
                strSQL.Append(") d ON c.Org_Id=d.Supply_Id  WHERE ");
                StringBuilder strWhere = new StringBuilder();//sql语句中的where
                IList<OleDbParameter> parameterList = new List<OleDbParameter>();//查询参数
                OleDbParameter p = null;
                //判断该参数是否为空
                if (!string.IsNullOrEmpty(pProjId))
                {

                    // Conditions are appended in a fixed order, each later one prefixed with and.
                    // For example, pProjId "P1" with pSupplyId "S9" gives " d.Proj_Id = @Proj_Id
                    // and d.Supply_Id = @Supply_Id", with both parameters added in that order.
                    strWhere.Append(strWhere.Length > 0 ? " and d.Proj_Id = @Proj_Id" : " d.Proj_Id = @Proj_Id");
                    p = new OleDbParameter("@Proj_Id", OleDbType.VarChar);
                    p.Value = pProjId;
                    parameterList.Add(p);
                }
                if (!string.IsNullOrEmpty(pPackGroupId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and d.PackageGroup_Id = @PackGroup_Id" : "  d.PackageGroup_Id = @PackGroup_Id");
                    p = new OleDbParameter("@PackGroup_Id", OleDbType.VarChar);
                    p.Value = pPackGroupId;
                    parameterList.Add(p);
                }
                if (!string.IsNullOrEmpty(pSupplyId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and d.Supply_Id = @Supply_Id" : "  d.Supply_Id = @Supply_Id");
                    p = new OleDbParameter("@Supply_Id", OleDbType.VarChar);
                    p.Value = pSupplyId;
                    parameterList.Add(p);
                }
                if (!string.IsNullOrEmpty(pFileId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and d.File_Id = @File_Id" : "  d.File_Id = @File_Id");
                    p = new OleDbParameter("@File_Id", OleDbType.VarChar);
                    p.Value = pFileId;
                    parameterList.Add(p);
                }
                strSQL.Append(strWhere);
                DataSet ds = null;
                ds = DALCommon.SelectTableData(strSQL.ToString(), parameterList);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 查询满足资格条件的供应商的信息
        /// </summary>
        /// <param name="pProjId"></param>
        /// <param name="pPackGroupId"></param>
        /// <returns></returns>
        public static DataSet GetApprovedSupply(string pProjId, string pPackGroupId)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();//sql语句
                strSQL.Append("SELECT c.*,d.File_Id,d.Proj_Id,d.PackageGroup_Id,d.File_Url,d.Supply_Id,d.File_Type,d.FileFullName ");
                strSQL.Append("FROM T_1_Supply c RIGHT JOIN ");
                strSQL.Append("( ");
                strSQL.Append("SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type,a.File_id+'.'+b.File_Type AS FileFullName  FROM T_3_BidTender_File a INNER JOIN T_3_Attach_Files b ON a.File_Id=b.Attach_Id ");
                // Both filters are required here. Suppliers with any T_3_Expert_Score row whose
                // Assess_Value is 'false' for the same project and pack group are left out.
                // Because the not in test reads c.Org_Id, attachment rows with no matching
                // supplier have a null there and do not pass.
                strSQL.Append(") d ON c.Org_Id=d.Supply_Id  WHERE d.Proj_Id = @Proj_Id and d.PackageGroup_Id = @PackGroup_Id  and c.Org_Id   not in ");
                strSQL.Append("(select Assessment_Supply from T_3_Expert_Score  where Assess_Value='false'  and Proj_Id=@Score_Proj_Id   and PackGroup_Id=@Score_PackGroup_Id)");
                IList<OleDbParameter> parameterList = new List<OleDbParameter>();//查询参数
                OleDbParameter p = null;
                // Parameters are added in the order their placeholders appear in the SQL. The
                // project and pack group ids are each bound twice under separate names: once for
                // the outer filter and once for the subquery.
                p = new OleDbParameter("@Proj_Id", OleDbType.VarChar);
                // A null argument is bound as an empty string, so it matches only rows whose id is
                // empty rather than dropping the filter.
                p.Value = pProjId ?? string.Empty;
                parameterList.Add(p);
                p = new OleDbParameter("@PackGroup_Id", OleDbType.VarChar);
                p.Value = pPackGroupId ?? string.Empty;
                parameterList.Add(p);
                p = new OleDbParameter("@Score_Proj_Id", OleDbType.VarChar);
                p.Value = pProjId ?? string.Empty;
                parameterList.Add(p);
                p = new OleDbParameter("@Score_PackGroup_Id", OleDbType.VarChar);
                p.Value = pPackGroupId ?? string.Empty;
                parameterList.Add(p);
                DataSet ds = null;
                ds = DALCommon.SelectTableData(strSQL.ToString(), parameterList);
                return ds;
            }
            catch
            {
                throw;
            }
        }
    }
}
