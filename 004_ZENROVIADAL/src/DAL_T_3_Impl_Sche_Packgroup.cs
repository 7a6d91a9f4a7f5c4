/*
 * Reads and writes implementation-schedule rows for one project and package group in
 * T_3_Impl_Sche_Packgroup, building each SQL statement as text with string values passed through
 * EscapeSql. Insertion goes through the ImportData transactional batch helper, while update and
 * lookup use the inherited DataAccess, and both address rows by the PROJ_ID plus Packgroup_ID
 * pair.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 实现数据层
    /// </summary>
    public class DAL_T_3_Impl_Sche_Packgroup : ZENROVIA.CommClass.DalBase
    {
        /// <summary>
        /// 实施安排插入表方法
        /// </summary>
        /// <param name="model">要插入数据的Model</param>
        /// <returns></returns>
        public bool InsertTable(T_3_Impl_Sche_Packgroup model)
        {
            // The opening date is not escaped; string.Format turns it into text with the current
            // culture's default format, and the database must parse that quoted text.
            string sql = string.Format(@"insert into T_3_Impl_Sche_Packgroup(
                                 UUID,IMPLSCHE_ID,PROJ_ID,Packgroup_ID,BIDOPEN_BEGIN_DATE,BIDOPEN_ADDR)
                                 values('{0}','{1}','{2}','{3}','{4}','{5}')",
                                 EscapeSql(model.Uuid), EscapeSql(model.Implsche_id), EscapeSql(model.Proj_id), EscapeSql(model.Packgroup_id),
                                 model.Bidopen_begin_date, EscapeSql(model.Bidopen_addr));

            // The single statement is wrapped in a list so it runs through the batch transaction
            // helper, whose bool result is returned.
            return new ImportData().SetTabelSQLOleDbTransaction(new List<string>(new string[] { sql }));

        }

        /// <summary>
        /// 更新实施安排信息内容
        /// </summary>
        /// <param name="model">要更新数据的Model</param>
        public void UpdateT_3_Impl_Sche_Packgroup(T_3_Impl_Sche_Packgroup model)
        {
            // Only the date and address change, on every row that shares the project and package
            // group ids, and the affected-row count is discarded.
            string sql = string.Format(@"Update T_3_Impl_Sche_Packgroup set BIDOPEN_BEGIN_DATE='{0}', BIDOPEN_ADDR='{1}' where PROJ_ID='{2}' and Packgroup_ID='{3}'",
                                       model.Bidopen_begin_date, EscapeSql(model.Bidopen_addr), EscapeSql(model.Proj_id), EscapeSql(model.Packgroup_id));

            DataAccess.ExecuteNonQuery(sql);
           
        }

        /// <summary>
        /// 根据项目id和标段id查询实施安排对象
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="packGroupID"></param>
        /// <returns></returns>
        public T_3_Impl_Sche_Packgroup GetImplSchePackageByID(string projectID, string packGroupID)
        {

            string sql = string.Format(" select * from T_3_Impl_Sche_Packgroup where PROJ_ID='{0}' and Packgroup_ID='{1}' ",
                                       EscapeSql(projectID), EscapeSql(packGroupID));
            DataSet ds = DataAccess.ExecuteDataset(sql);
            T_3_Impl_Sche_Packgroup model = null;
            // Returns null when nothing matches; if several rows match, only the first is mapped.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                model = new T_3_Impl_Sche_Packgroup();
                model.Uuid = ds.Tables[0].Rows[0]["UUID"].ToString();
                model.Implsche_id = ds.Tables[0].Rows[0]["IMPLSCHE_ID"].ToString();
                model.Proj_id = ds.Tables[0].Rows[0]["PROJ_ID"].ToString();
                model.Packgroup_id = ds.Tables[0].Rows[0]["Packgroup_ID"].ToString();
                // This is a direct cast, so a DBNull opening date throws InvalidCastException.
                model.Bidopen_begin_date = (DateTime)ds.Tables[0].Rows[0]["BIDOPEN_BEGIN_DATE"];
                model.Bidopen_addr = ds.Tables[0].Rows[0]["BIDOPEN_ADDR"].ToString();
            }

            return model;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubles each single quote, so a'b becomes a''b; null stays null, which string.Format
            // writes as an empty string between the quotes.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

    }
}
