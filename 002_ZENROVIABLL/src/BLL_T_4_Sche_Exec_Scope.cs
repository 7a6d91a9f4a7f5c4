/*
 * Forwards execution-scope operations for implementation schemes to DAL_T_4_Sche_Exec_Scope,
 * creating a new DAL instance in each method that calls it, so calls share no state; GetAllList
 * alone reuses GetList with an empty condition.
 */
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.DAL;
namespace ZENROVIA.BLL
{
	/// <summary>
	/// 实施方案执行范围
	/// </summary>
	public class BLL_T_4_Sche_Exec_Scope
	{

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string Sche_Id,string Area_Id)
		{
            // A record is identified by scheme id and area id together.
            return new DAL_T_4_Sche_Exec_Scope().Exists(Sche_Id, Area_Id);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(T_4_Sche_Exec_Scope model)
		{
            return new DAL_T_4_Sche_Exec_Scope().Add(model);
		}
        /// <summary>
        /// 增加数据
        /// </summary>
        public bool Add(List<T_4_Sche_Exec_Scope> list)
        {
            // The list overload passes the whole list in one DAL call.
            return new DAL_T_4_Sche_Exec_Scope().Add(list);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(T_4_Sche_Exec_Scope model)
		{
            return new DAL_T_4_Sche_Exec_Scope().Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string Sche_Id)
		{
            // Delete receives only the scheme id, unlike Exists, which needs both ids; which rows
            // that matches is decided by the DAL.
            return new DAL_T_4_Sche_Exec_Scope().Delete(Sche_Id);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
            return new DAL_T_4_Sche_Exec_Scope().GetList(strWhere);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAreaList(string strWhere)
        {
            return new DAL_T_4_Sche_Exec_Scope().GetAreaList(strWhere);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return GetList("");
		}

		#endregion  BasicMethod

	}
}
