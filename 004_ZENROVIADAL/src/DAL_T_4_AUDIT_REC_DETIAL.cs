/*
 * Reads audit detail rows from T_4_AUDIT_REC_DETIAL, optionally filtered by a caller-supplied
 * condition, and returns them newest AUDIT_DATE first as a DataSet.
 */
namespace ZENROVIA.DAL
{
	using TELDARA.SYSTEM.String;
	using ZENROVIA.CommClass;
	using ZENROVIA.Comm;
	using ZENROVIA.Model;
	using ZENROVIA.Financial.DBUtility;
	using System;
	using System.Data;
	using System.Text;
	using System.Data.OleDb;

    /// <summary>
    /// 数据访问类:T_4_AUDIT_REC_DETIAL
    /// </summary>
    public class DAL_T_4_AUDIT_REC_DETIAL : DalBase
    {
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM T_4_AUDIT_REC_DETIAL ");
            // strWhere must not be null, since Trim is called on it. Blank text returns every row;
            // anything else is appended unchanged after where, so it must be a complete SQL
            // condition.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by AUDIT_DATE desc");
            return DataAccess.ExecuteDataset(strSql.ToString());
        }
       
    }
}
