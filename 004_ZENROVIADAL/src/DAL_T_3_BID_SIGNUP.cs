/*
 * Loads one bid sign-up row from T_3_BID_SIGNUP for a project and supplier pair and copies its
 * columns into a T_3_BID_SIGNUP model. It uses the DataAccess connection from DalBase and opens
 * that connection first if it is closed. A static instance is exposed for callers that do not
 * create their own.
 */
using System;
using System.Text;
using ZENROVIA.Model;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 数据访问类:T_3_BID_SIGNUP
    /// </summary>
    public class DAL_T_3_BID_SIGNUP : DalBase
    {
        /// <summary>
        /// 获取模型
        /// </summary>
        /// <param name="projID">项目编号</param>
        /// <param name="supplyID">供应商编号</param>
        /// <returns></returns>
        public T_3_BID_SIGNUP GetModel(string projID, string supplyID)
        {
            StringBuilder strSql = new StringBuilder();
            // The ids are written straight into the SQL text, not passed as parameters. A null id
            // becomes an empty string, and each single quote is doubled so the literal stays
            // closed. For example, ab'c becomes 'ab''c'.
            strSql.AppendFormat("select * from T_3_BID_SIGNUP where PROJ_ID='{0}' and SUPPLY_ID='{1}'",
                (projID ?? "").Replace("'", "''"), (supplyID ?? "").Replace("'", "''"));

            // The connection is opened only when it is closed. It is left open afterwards for
            // later calls on the same DataAccess.
            if (this.DataAccess.IsClosed) this.DataAccess.Open();

            // The result stays null when no row matches, so callers must check for null before
            // reading any fields.
            T_3_BID_SIGNUP strBidder = null;
            using (IDataReader objDR = this.DataAccess.ExecuteReader(strSql.ToString()))
            {
                // Only the first row is read. If several rows share the same project and supplier,
                // the rest are ignored.
                if (objDR.Read())
                {
                    strBidder = new T_3_BID_SIGNUP();
                    // Each column is turned into a string with ToString, so a database null
                    // becomes an empty string rather than null.
                    strBidder.UUID = objDR["UUID"].ToString();
                    strBidder.SIGN_ID = objDR["SIGN_ID"].ToString();
                    strBidder.PROJ_ID = objDR["PROJ_ID"].ToString();
                    strBidder.SIGN_PACKS = objDR["SIGN_PACKS"].ToString();
                    strBidder.SUPPLY_ID = objDR["SUPPLY_ID"].ToString();
                    strBidder.SUPPLY_NM = objDR["SUPPLY_NM"].ToString();
                    strBidder.AUTH_PERSON = objDR["AUTH_PERSON"].ToString();
                    strBidder.AUTH_PERSON_TEL = objDR["AUTH_PERSON_TEL"].ToString();
                    strBidder.SIGN_STATE = objDR["SIGN_STATE"].ToString();
                }
            }
            return strBidder;
        }
        /// <summary>
        /// This is a shared static instance. All code that uses it goes through the same DataAccess
        /// and the same connection.
        /// </summary>
        public static DAL_T_3_BID_SIGNUP instance = new DAL_T_3_BID_SIGNUP();
    }
}
