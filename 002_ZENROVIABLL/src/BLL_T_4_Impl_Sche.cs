/*
 * Business-layer access to implementation-scheme records, built on one DAL_T_4_Impl_Sche instance.
 * Most methods pass their arguments to that instance unchanged. GetModelList and DataTableToList
 * instead take the first table of a DataSet and convert each row through the DAL's DataRowToModel.
 */
using System.Data;
using System.Collections.Generic;
using ZENROVIA.IBLL;
using ZENROVIA.DAL;
using ZENROVIA.Model;
namespace ZENROVIA.BLL
{
	/// <summary>
	/// T_4_Impl_Sche
	/// </summary>
	public class BLL_T_4_Impl_Sche:IBLL_T_4_Impl_Sche
	{
		/// <summary>
		/// Created with each BLL object and reused by every call on it; the class keeps no other
		/// state.
		/// </summary>
		private readonly DAL_T_4_Impl_Sche dal=new DAL_T_4_Impl_Sche();
		public BLL_T_4_Impl_Sche()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string Sche_Id)
		{
			return dal.Exists(Sche_Id);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(ZENROVIA.Model.T_4_Impl_Sche model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 只修改附件信息
        /// </summary>
        public bool UpdateFileInfo(ZENROVIA.Model.T_4_Impl_Sche model)
        {
            return dal.UpdateFileInfo(model);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ZENROVIA.Model.T_4_Impl_Sche GetModel(string Sche_Id)
		{
			
			return dal.GetModel(Sche_Id);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<ZENROVIA.Model.T_4_Impl_Sche> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Requires GetList to return a DataSet with at least one table, since Tables[0] is
			// read without a check.
			return DataTableToList(ds.Tables[0]);
		}
		public List<ZENROVIA.Model.T_4_Impl_Sche> DataTableToList(DataTable dt)
		{
			List<ZENROVIA.Model.T_4_Impl_Sche> modelList = new List<ZENROVIA.Model.T_4_Impl_Sche>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				ZENROVIA.Model.T_4_Impl_Sche model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					// Rows the DAL maps to null are dropped, so the list can hold fewer items than
					// the table has rows; an empty table gives an empty list, never null.
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return this.GetList("");
		}

		#endregion  BasicMethod

        #region  ExtensionMethod
        public bool UpdateModel(ZENROVIA.Model.T_4_Impl_Sche model)
        {
            return dal.UpdateModel(model);
        }

        public string GetFileNameByProjID(string projID)
        {
            return dal.GetFileNameByProjID(projID);
        }

        /// <summary>
        /// 修改包组竞争性谈判
        /// </summary>
        public bool Update(ZENROVIA.Model.T_4_Impl_Sche model)
        {
            return dal.Update(model);
        }
        #endregion  ExtensionMethod
    }
}
