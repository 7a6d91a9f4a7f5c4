/*
 * Reads review record detail rows for a caller-built WHERE condition. strWhere goes unchanged to a
 * fresh DAL_T_4_AUDIT_REC_DETIAL, and its DataSet is returned.
 */
using System.Data;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 评审审核记录一览表
    /// </summary>
    public class BLL_T_4_AUDIT_REC_DETIAL
    {
        /// <summary>
        /// 获取个人评审记录一览数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public  DataSet GetList(string strWhere)
        { 
            return new DAL_T_4_AUDIT_REC_DETIAL().GetList(strWhere);
        }
    }
}
