/*
 * Fetches one signup model for a project and supplier pair through the DAL's static instance.
 */
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 供应商报名情况
    /// </summary>
    public class BLL_T_3_BID_SIGNUP
    {
        /// <summary>
        /// Created when the type loads. The class holds no state, so callers can share this
        /// instance instead of constructing their own.
        /// </summary>
        public static BLL_T_3_BID_SIGNUP instance = new BLL_T_3_BID_SIGNUP();
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ZENROVIA.Model.T_3_BID_SIGNUP GetModel(string projID,string supplyID)
        {
            return DAL_T_3_BID_SIGNUP.instance.GetModel(projID, supplyID);
        }
    }
}
