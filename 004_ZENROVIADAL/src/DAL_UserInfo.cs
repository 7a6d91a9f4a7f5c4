/*
 * Checks a user ID and password against a local UserInfo table, stores the latest login, and reads
 * the display name. The check and the name lookup both go through GetDataSet, which finds rows by
 * UserID with a bound OleDb parameter. INsertUserInfo clears the table and then inserts one row in
 * a single batch, so only the newest login is kept. The check reports its result as a string code:
 * "0", "1" or "2".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    public class DAL_UserInfo : DalBase
    {
        //用户名 密码验证
        public string getUserCheck(string UID, string Pwd)
        {
            // Only the first returned row is used, and a null DataSet, a missing table or no rows
            // all give "1".
            DataSet ds = GetDataSet(UID);
            if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                // This is an exact string comparison with the stored userPWD value, so letter case
                // matters.
                if (ds.Tables[0].Rows[0]["userPWD"].ToString() == Pwd)
                {
                    return "0";//成功
                }
                else
                {
                    return "2";//密码错误
                }
            }
            else
                return "1";//用户不存在
        }
        //户登录成功 保存登录信息至本地数据库文件
        public bool INsertUserInfo(string UID, string PWD, string UserName)
        {
            // The statements run in list order, and the delete must come first, or the new row
            // would be removed too.
            List<string> lstimportsql = new List<string>();

            //删除之前登录信息
            lstimportsql.Add("delete from UserInfo");

            // Values are joined into the SQL text after trimming them and removing single quotes,
            // so O'Neil is stored as ONeil. The time is stored as text in yyyy/MM/dd HH:mm:ss
            // form.
            lstimportsql.Add("insert into UserInfo(UserID,UserName,UserPwd,LastloginTime)" +
                               "values('" + UID.Trim().Replace("'", "") + "','" +
                               UserName.Trim().Replace("'", "") +
                               "','" + PWD.Trim().Replace("'", "") +
                               "','" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "') ");
            ImportData objimportDataF = new ImportData();
            // Returns whatever the batch execution reports for the whole list.
            return  objimportDataF.SetTabelSQLOleDbTransaction(lstimportsql);

        }
        //用户登录成功后获取用户姓名显示
        public string getUserFullName(string UID)
        {
            DataSet ds = GetDataSet(UID);
            if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                // Returns an empty string when no row matches the UID.
                return ds.Tables[0].Rows[0]["UserName"].ToString();
            }
            else
                return "";
        }

        //读取访问数据库表
        private DataSet GetDataSet(string UID)
        {
            try
            {
                DataSet ds = null;
                StringBuilder builder = new StringBuilder();
                builder.Append("select * from UserInfo");
                builder.Append(" where UserID=@UID");
                IList<OleDbParameter> paramList = new List<OleDbParameter>();
                paramList.Add(new OleDbParameter("@UID", OleDbType.VarChar) { Value = UID });
                ds = DALCommon.SelectTableData(builder.ToString(), paramList);
                return ds;
            }
            catch (Exception exc)
            {
                // The error is logged, and the bare throw rethrows it with its original stack
                // trace.
                Log.Error(exc);
                throw;
            }

        }
    }
}
