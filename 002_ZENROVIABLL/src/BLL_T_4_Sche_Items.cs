/*
 * Business layer for package group schedule items. It forwards each call to a new
 * DAL_T_4_Sche_Items object and returns the result unchanged, covering existence checks, single
 * and batch adds, update, delete and filtered listing.
 */
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.DAL;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// BLL_T_4_Sche_Items
    /// </summary>
    public class BLL_T_4_Sche_Items
    {

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Sche_Items_Id"></param>
        /// <returns></returns>
        public bool Exists(string Sche_Items_Id)
        {
            return new DAL_T_4_Sche_Items().Exists(Sche_Items_Id);
        }

        #region 增、删、改操作========================

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(ZENROVIA.Model.T_4_Sche_Items model)
        {
            return new DAL_T_4_Sche_Items().Add(model);
        }

        /// <summary>
        /// 批量增加b包组日程
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Add(List<ZENROVIA.Model.T_4_Sche_Items> list)
        {
            // The batch overload passes the whole list in one DAL call and returns one bool for
            // it.
            return new DAL_T_4_Sche_Items().Add(list);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ZENROVIA.Model.T_4_Sche_Items model)
        {
            return new DAL_T_4_Sche_Items().Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string sche_Id)
        {
            // The key is sche_Id, handed to the DAL as is.
            return new DAL_T_4_Sche_Items().Delete(sche_Id);
        }

        #endregion
        #region 获取列表========================

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return new DAL_T_4_Sche_Items().GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            return GetList("");
        }

        #endregion  成员方法
    }
}
