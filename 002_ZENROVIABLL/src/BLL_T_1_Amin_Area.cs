/*
 * Gives callers the administrative-area lookups. Each request goes to one DAL_T_1_Amin_Area
 * instance, which the object holds for its whole lifetime, and the DataTable comes back unchanged.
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
    /// 行政区划BLL
    /// </summary>
    public class BLL_T_1_Amin_Area
    {
        /// <summary>
        /// 获取行政区划
        /// </summary>
        private DAL_T_1_Amin_Area dal = new DAL_T_1_Amin_Area();

        /// <summary>
        /// 获取行政区划
        /// </summary>
        /// <param name="parent_Area_Id"></param>
        /// <returns></returns>
        public DataTable GetAminAreaItems(string parent_Area_Id)
        {
            DataTable dt = dal.GetAminAreaItems(parent_Area_Id);//调用dal下的GetAminAreaItems方法
            return dt;
        }

        /// <summary>
        /// Unlike GetAminAreaItems, this takes no parent id and calls the DAL's parameterless
        /// query.
        /// </summary>
        public DataTable GetAllAminAreaItems()
        {
            DataTable dt = dal.GetAllAminAreaItems();//调用dal下的GetAllAminAreaItems方法
            return dt;
        }
    }
}
