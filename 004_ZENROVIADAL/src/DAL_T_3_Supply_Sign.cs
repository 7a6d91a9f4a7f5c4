/*
 * Reads supplier sign-in records for a project's package groups and marks a supplier as signed in.
 * Both queries take sign-in rows from T_3_Supply_Sign, get the supplier name from T_1_Supply and
 * get the package group name from T_3_PackGroup_Info. GetALlSuppliesByPackageGroup also joins the
 * tender file table to report decryption state. Every filter value is passed through EscapeSql
 * before it goes into SQL text.
 */
using System;
using System.Data;
using System.Text;

using ZENROVIA.CommClass;
using ZENROVIA.Model;
namespace ZENROVIA.DAL
{
    public class DAL_T_3_Supply_Sign : DalBase
    {
       

        /// <summary>
        /// 获取标段签到表
        /// </summary>
        /// <param name="ProjectID">项目ID</param>
        /// <returns>标段签到表</returns>
        public DataSet GetProgromTable(string ProjectID)
        {
            StringBuilder strSql = new StringBuilder();
            // All joins are inner, so a sign-in row with no matching supplier or package group is
            // left out of the result.
            strSql.Append("select a.*,p.PackGroup_Nm from (select ss.UUID,Supply_Id,Proj_Id,Sign_Date,Sign_State,s.Supply_Cn as SuppyName,ss.PackGroup_Id");
            strSql.Append("  from T_3_Supply_Sign ss inner join T_1_Supply s on ss.Supply_Id=s.Org_Id) a");
            strSql.Append(" inner  join  T_3_PackGroup_Info p on a.PackGroup_Id=p.PackGroup_Id");
            // An empty ProjectID returns sign-ins for every project; a null one throws
            // NullReferenceException at Length.
            if (ProjectID.Length>0)
            {
                strSql.Append(" Where a.Proj_Id='"+EscapeSql(ProjectID)+"'");
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }


        /// <summary>
        /// 获取依据条件项目中的所有供应商
        /// </summary>
        /// <param name="ProjectID">项目编号</param>
        /// <param name="packgroupId">标段编号</param>
        /// <returns>采购单位签到表</returns>
        public DataSet GetALlSuppliesByPackageGroup(string ProjectID,string packgroupId)
        {
            StringBuilder strSql = new StringBuilder();
            // EncryptState becomes a text label: null or 0 gives the pending label, 1 gives the
            // agency-decrypted label, and any other value gives the supplier-decrypted label.
            // EncryptStateInt returns the raw number, with null reported as 0.
            strSql.Append("SELECT a.*, p.PackGroup_Nm, iif(T_3_BidTender_File.EncryptState is null, '待解密', iif(T_3_BidTender_File.EncryptState=0,'待解密', iif(T_3_BidTender_File.EncryptState=1,'代理机构解密成功','供应商解密成功'))) as EncryptState, iif(T_3_BidTender_File.EncryptState is null, 0, T_3_BidTender_File.EncryptState) as EncryptStateInt");
            strSql.Append(" FROM ((select ss.UUID,Supply_Id,Proj_Id,Sign_Date,Sign_State,s.Supply_Cn as SuppyName,ss.PackGroup_Id  from T_3_Supply_Sign ss inner join T_1_Supply s on ss.Supply_Id=s.Org_Id)  AS a INNER JOIN T_3_PackGroup_Info AS p ON a.PackGroup_Id = p.PackGroup_Id)");
            // This inner join keeps only suppliers that have a tender file row for the same
            // project, package group and supplier.
            strSql.Append(" INNER JOIN T_3_BidTender_File ON a.Proj_Id = T_3_BidTender_File.Proj_Id and a.PackGroup_Id = T_3_BidTender_File.PackageGroup_Id and a.Supply_Id = T_3_BidTender_File.Supply_Id");
            StringBuilder strWhere = new StringBuilder();
            if (!string.IsNullOrEmpty(ProjectID))
            {
                // The first non-empty filter opens with Where and a later one joins with and. Null
                // or empty filters are skipped, so with both empty every row is returned.
                strWhere.Append(strWhere.Length == 0 ? " Where a.Proj_Id='" + EscapeSql(ProjectID) + "'" : " and a.Proj_Id='" + EscapeSql(ProjectID) + "'");
            }
            if (!string.IsNullOrEmpty(packgroupId))
            {
                strWhere.Append(strWhere.Length == 0 ? " Where a.PackGroup_Id='" + EscapeSql(packgroupId) + "'" : " and a.PackGroup_Id='" + EscapeSql(packgroupId) + "'");
            }
            strSql.Append(strWhere);
            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 更新供应商签到状态
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packgroupId">标段编号</param>
        /// <param name="supplyId">供应商编号</param>
        /// <param name="time">签到时间</param>
        public bool UpdateT3_Supply(string projId,string packgroupId,string supplyId,DateTime time,string remark)
        {
            StringBuilder strSql = new StringBuilder();
            // The time uses DateTime's default string form, and Sign_State is always set to '01'.
            // All rows matching the project, package group and supplier are updated.
            strSql.AppendFormat("update T_3_Supply_Sign set Sign_Date='{0}',Remarks='{1}',Sign_State='01' where  Proj_Id='{2}' and PackGroup_Id='{3}' and Supply_Id='{4}'",
                time, EscapeSql(remark), EscapeSql(projId), EscapeSql(packgroupId), EscapeSql(supplyId));
            if (DataAccess.IsClosed) DataAccess.Open();
            int result = DataAccess.ExecuteNonQuery(strSql.ToString());
            // True when at least one sign-in row was updated; false when nothing matched.
            if (result > 0) return true;
            return false;
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a value stays inside its quoted literal, e.g. it's becomes
            // it''s. Null passes through and is formatted as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
