/*
 * Thin business-layer facade over DAL_T_4_Confirm_BidEva_Rpt for confirmation-report records. Each
 * call builds a new DAL instance and returns its result unchanged, so the behaviour on missing
 * rows, duplicates or failures is whatever the DAL does.
 */
using System.Data;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
namespace ZENROVIA.BLL
{
    /// <summary>
    /// 集采结果表
    /// </summary>
    public class BLL_T_4_Confirm_BidEva_Rpt : IBLL_T_4_ConfirmReport
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(T_4_Confirm_BidEva_Rpt model)
        {
            return new DAL_T_4_Confirm_BidEva_Rpt().Insert(model );
        }
        /// <summary>
        /// 插入或更新一条数据
        /// </summary>
        public bool InsertOrUpdate(T_4_Confirm_BidEva_Rpt model)
        {
            return new DAL_T_4_Confirm_BidEva_Rpt().InsertOrUpdate (model);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public T_4_Confirm_BidEva_Rpt GetModel(string projectId, string packgroupId, string personId)
        {
            return new DAL_T_4_Confirm_BidEva_Rpt().GetModel(projectId, packgroupId, personId);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetData(string strWhere)
        {
            // strWhere is forwarded as-is; this layer adds no filtering, quoting or escaping of
            // its own.
            return new DAL_T_4_Confirm_BidEva_Rpt().GetData(strWhere);
        }
    }
}
