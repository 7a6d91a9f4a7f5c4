/*
 * Business access to purchase request records through one DAL_T_3_Req object that every method of
 * an instance uses. Single-record lookups build SQL where clauses with single quotes doubled, then
 * pass them through GetModelList and DataTableToList, which turn the first result table into
 * models. GetReq(project, apply, user) and CreateReq first check for requests for a project and
 * plan pair; when there are none, they insert one request per plan item, and GetReq then reads the
 * new rows back. Update also sets a table-log state after it writes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.CommClass;
namespace ZENROVIA.BLL
{
	/// <summary>
	/// T_3_Req
	/// </summary>
	public class BLL_T_3_Req
	{
		/// <summary>
		/// Created once per BLL instance and shared by all of its methods.
		/// </summary>
		private readonly ZENROVIA.DAL.DAL_T_3_Req dal=new ZENROVIA.DAL.DAL_T_3_Req();
		public BLL_T_3_Req()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(ZENROVIA.Model.T_3_Req model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(ZENROVIA.Model.T_3_Req model)
        {
            // The log state is set after the update, whether or not dal.Update reported success,
            // and the caller only sees the update result.
            bool updateresult = dal.Update(model);
            BLL.BLL_TableLog.UpdateTableLogState("T_3_Proj_Info", model.UUID, 4);
            return updateresult;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string Purchase_Req_Id)
		{
			
			return dal.Delete(Purchase_Req_Id);
		}
		/// <summary>
		/// 根据UUID 删除
		/// </summary>
		/// <param name="pUUID"></param>
		/// <returns></returns>
		public bool DeleteByUUID(string pUUID)
		{
			return dal.DeleteByUUID(pUUID);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ZENROVIA.Model.T_3_Req GetModel(string Purchase_Req_Id)
		{
			
			// When nothing matches, this returns a new, empty model instead of null, unlike
			// GetReq(uuid) and the three-argument GetModel, so a null check cannot show that the
			// record is missing.
			List<ZENROVIA.Model.T_3_Req> dr = GetModelList("Purchase_Req_Id='"+EscapeSqlValue(Purchase_Req_Id)+"'");
			if (dr!=null&&dr.Count>0)
				return dr[0];
			else
				return new ZENROVIA.Model.T_3_Req();
		}

        /// <summary>
        /// 根据UUID得到实体
        /// </summary>
        /// <param name="pUUID"></param>
        /// <returns></returns>
        public Model.T_3_Req GetReq(string pUUID)
        {
            try
            {
                // The value is escaped before it is placed in the quotes, so a UUID such as a'b
                // becomes UUID='a''b'.
                string WhereCase = string.Format("UUID='{0}'", EscapeSqlValue(pUUID));
                List<ZENROVIA.Model.T_3_Req> dt = GetModelList(WhereCase);
                if (dt != null && dt.Count > 0)
                {
                    return dt[0];
                }
                // Null means no row matched; if more than one row matches, the first one the DAL
                // returns is used.
                return null;
            }
            catch
            {
                throw;
            }
        }

        public ZENROVIA.Model.T_3_Req GetModel(string Proj_Id, string PackGroup_Id, string Apply_Id)
		{
            // "1=1" lets every later filter start with " and " whether or not an earlier filter
            // was added.
            string strw = "1=1";
            // An empty string leaves a filter out. For example, P1, "" and A1 give 1=1 and
            // Proj_Id='P1' and Apply_Id='A1'. A null value is not equal to "", so it adds a filter
            // with an empty value, because concatenating null gives an empty string.
            if (Proj_Id != "")
                strw += " and Proj_Id='" + EscapeSqlValue(Proj_Id) + "'";
            if (PackGroup_Id != "")
                strw += " and PackGroup_Id='" + EscapeSqlValue(PackGroup_Id) + "'";
            if (Apply_Id != "")
                strw += " and Apply_Id='" + EscapeSqlValue(Apply_Id) + "'";
			// When all three arguments are empty, the clause is just 1=1, and the first row of the
			// whole list is returned.
			List<ZENROVIA.Model.T_3_Req> dr = GetModelList(strw);
			if (dr!=null&&dr.Count>0)
				return dr[0];
			else return null;
		}

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Each single quote is doubled so that the value stays inside its SQL string literal;
            // for example, a'b becomes a''b. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据采购计划UUID查询相应记录（采购进度跟踪和采购进度基本情况表需要）
        /// </summary>
        /// <param name="Apply_Id"></param>
        /// <returns></returns>
        public DataSet GetListByApply_Id(string Apply_Id)
        {
            return dal.GetListByApply_Id(Apply_Id);
        }

		public DataSet GetSpecificTable(string where)
		{
            // The where text goes to the DAL unchanged, with no escaping.
            return dal.GetSpecificTable(where);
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
		public List<ZENROVIA.Model.T_3_Req> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
            // Only the first table of the dataset is mapped.
            return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将数据集DataTable转换为列表
		/// </summary>
		public List<ZENROVIA.Model.T_3_Req> DataTableToList(DataTable dt)
		{
			List<ZENROVIA.Model.T_3_Req> modelList = new List<ZENROVIA.Model.T_3_Req>();
			// A table with no rows gives an empty list, never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				ZENROVIA.Model.T_3_Req model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new ZENROVIA.Model.T_3_Req();
                    // Each column is copied only when it is neither null nor empty text; DBNull's
                    // ToString is empty, so NULL columns leave the model's defaults. Each named
                    // column must exist in the table, or the indexer throws.
                    if (dt.Rows[n]["UUID"] != null && dt.Rows[n]["UUID"].ToString() != "")
                    {
                        model.UUID = dt.Rows[n]["UUID"].ToString();
                    }
					if(dt.Rows[n]["Purchase_Req_Id"]!=null && dt.Rows[n]["Purchase_Req_Id"].ToString()!="")
					{
					model.Purchase_Req_Id=dt.Rows[n]["Purchase_Req_Id"].ToString();
					}
					if(dt.Rows[n]["Proj_Id"]!=null && dt.Rows[n]["Proj_Id"].ToString()!="")
					{
					model.Proj_Id=dt.Rows[n]["Proj_Id"].ToString();
					}
					if(dt.Rows[n]["Apply_Id"]!=null && dt.Rows[n]["Apply_Id"].ToString()!="")
					{
					model.Apply_Id=dt.Rows[n]["Apply_Id"].ToString();
					}
					if(dt.Rows[n]["PackGroup_Id"]!=null && dt.Rows[n]["PackGroup_Id"].ToString()!="")
					{
					model.PackGroup_Id=dt.Rows[n]["PackGroup_Id"].ToString();
					}
					if(dt.Rows[n]["Purchase_Item"]!=null && dt.Rows[n]["Purchase_Item"].ToString()!="")
					{
					model.Purchase_Item=dt.Rows[n]["Purchase_Item"].ToString();
					}
					if(dt.Rows[n]["Goods_Nm"]!=null && dt.Rows[n]["Goods_Nm"].ToString()!="")
					{
					model.Goods_Nm=dt.Rows[n]["Goods_Nm"].ToString();
					}
					if(dt.Rows[n]["Item_Nm"]!=null && dt.Rows[n]["Item_Nm"].ToString()!="")
					{
					model.Item_Nm=dt.Rows[n]["Item_Nm"].ToString();
					}
					if(dt.Rows[n]["Goods_Model"]!=null && dt.Rows[n]["Goods_Model"].ToString()!="")
					{
					model.Goods_Model=dt.Rows[n]["Goods_Model"].ToString();
					}
					if(dt.Rows[n]["Purchase_Number"]!=null && dt.Rows[n]["Purchase_Number"].ToString()!="")
					{
						// Numeric and date columns are rebuilt by parsing their text, so text that
						// cannot be parsed throws and stops the whole conversion.
						model.Purchase_Number=int.Parse(dt.Rows[n]["Purchase_Number"].ToString());
					}
					if(dt.Rows[n]["Purchase_Unit"]!=null && dt.Rows[n]["Purchase_Unit"].ToString()!="")
					{
					model.Purchase_Unit=dt.Rows[n]["Purchase_Unit"].ToString();
					}
					if(dt.Rows[n]["Purchase_Price"]!=null && dt.Rows[n]["Purchase_Price"].ToString()!="")
					{
						model.Purchase_Price=decimal.Parse(dt.Rows[n]["Purchase_Price"].ToString());
					}
					if(dt.Rows[n]["Purchase_Budge"]!=null && dt.Rows[n]["Purchase_Budge"].ToString()!="")
					{
						model.Purchase_Budge=decimal.Parse(dt.Rows[n]["Purchase_Budge"].ToString());
					}
					if(dt.Rows[n]["Create_Time"]!=null && dt.Rows[n]["Create_Time"].ToString()!="")
					{
						// DateTime.Parse reads the text with the current culture, so the round
						// trip from the cell value to a string and back depends on that culture.
						model.Create_Time=DateTime.Parse(dt.Rows[n]["Create_Time"].ToString());
					}
					if(dt.Rows[n]["Handle_Time"]!=null && dt.Rows[n]["Handle_Time"].ToString()!="")
					{
						model.Handle_Time=DateTime.Parse(dt.Rows[n]["Handle_Time"].ToString());
					}
					if(dt.Rows[n]["Req_Opinion"]!=null && dt.Rows[n]["Req_Opinion"].ToString()!="")
					{
					model.Req_Opinion=dt.Rows[n]["Req_Opinion"].ToString();
					}
					if(dt.Rows[n]["Attach_Id"]!=null && dt.Rows[n]["Attach_Id"].ToString()!="")
					{
					model.Attach_Id=dt.Rows[n]["Attach_Id"].ToString();
					}
					if(dt.Rows[n]["Req_State"]!=null && dt.Rows[n]["Req_State"].ToString()!="")
					{
					model.Req_State=dt.Rows[n]["Req_State"].ToString();
					}
                    // This column is read by its lower-case name expert_reply_list, so the DAL's
                    // result must contain a column with that name.
                    if (dt.Rows[n]["expert_reply_list"] != null && dt.Rows[n]["expert_reply_list"].ToString() != "")
                    {
                        model.Expert_reply_list = dt.Rows[n]["expert_reply_list"].ToString();
                    }
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// An empty where string is passed to GetList.
			return GetList("");
		}

        /// <summary>
        /// 根据项目编号，采购计划编号查询申请（如果不存在就创建相应的申请）
        /// </summary>
        /// <param name="pProjID"></param>
        /// <param name="pProjID"></param>
        /// <returns></returns>
        public DataSet GetReq(string pProjID, string pApplyID, string pUserID)
        {
            try
            {
                DataSet ds = null;
                ds = dal.GetReq(pProjID, pApplyID);
                // Seeding happens only when the DAL returns no dataset, no table or no row for
                // this project and plan pair; otherwise the existing rows are returned unchanged.
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    DataSet PlanItemDs = dal.GetPlanItem(pApplyID);
                    if (PlanItemDs != null && PlanItemDs.Tables.Count > 0 && PlanItemDs.Tables[0].Rows.Count > 0)
                    {
                        DataView PlanItemView = PlanItemDs.Tables[0].DefaultView;
                        // A single timestamp is read once, so every request seeded in this call
                        // gets the same create and handle time.
                        DateTime xtime = DateTime.Now;
                        string createID = pUserID;
                        Model.T_3_Req mReq = null;
                        foreach (DataRowView dr in PlanItemView)
                        {
                            mReq = new Model.T_3_Req();
                            mReq.Apply_Id = pApplyID;
                            mReq.Handle_Time = xtime;
                            mReq.Attach_Id = string.Empty;
                            mReq.Create_Id = createID;
                            mReq.Create_Time = xtime;
                            mReq.Goods_Model = string.Empty;
                            mReq.Goods_Nm = string.Empty;
                            mReq.Item_Nm = string.Empty;
                            mReq.PackGroup_Id = string.Empty;
                            mReq.Proj_Id = pProjID;
                            // The budget and quantity are parsed from the plan item's text; a
                            // value that cannot be parsed throws, and requests already inserted in
                            // this loop are not removed by this method.
                            mReq.Purchase_Budge = decimal.Parse(dr["PUR_ITEM_TOTAL_PRICE"].ToString());
                            // Here Purchase_Item takes the plan item's name and Item_Nm stays
                            // empty; CreateReq puts the name in Item_Nm and the item code in
                            // Purchase_Item.
                            mReq.Purchase_Item = dr["PUR_ITEM_NAME"].ToString();
                            mReq.Purchase_Number = int.Parse(dr["PUR_ITEM_NUM"].ToString());
                            mReq.Purchase_Price = decimal.Parse(0 + "");
                            // Purchase_Req_Id links the request to its plan item's UUID, while the
                            // request's own UUID is a new GUID in "N" format: 32 hex digits with
                            // no hyphens.
                            mReq.Purchase_Req_Id = dr["UUID"].ToString();
                            mReq.Purchase_Unit = string.Empty;
                            mReq.Req_Opinion = string.Empty;
                            // Every seeded request starts in the HaveSubmit state.
                            mReq.Req_State = CommClass.ReqState.HaveSubmit.Key;
                            mReq.UUID = Guid.NewGuid().ToString("N");
                            // Each request is inserted on its own, one DAL call per plan item.
                            dal.InsertReq(mReq);
                        }
                    }
                    // The rows are read again so that the caller gets what was stored; if the plan
                    // had no items, this read is still empty.
                    ds = dal.GetReq(pProjID, pApplyID);
                }
                return ds;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 根据项目编号，采购计划编号ID,采购物品查询申请（如果不存在）
        /// </summary>
        /// <param name="pProjID"></param>
        /// <param name="pProjID"></param>
        /// <returns></returns>
        public DataSet GetReqPara(string pProjID, string pApplyID,string pPurchaseItem)
        {
            try
            {
                DataSet ds = null;
                // Unlike GetReq, this only queries by project, plan and purchase item and never
                // seeds.
                ds = dal.GetReq(pProjID, pApplyID,pPurchaseItem);
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据项目编号，采购计划编号查询申请（如果不存在就创建相应的申请）
        /// </summary>
        /// <param name="pProjID"></param>
        /// <param name="pProjID"></param>
        /// <param name="pUserID"></param>
        public void CreateReq(string pProjID, string pApplyID, string pUserID)
        {
            try
            {
                DataSet ds = null;
                // Uses the same existence check and seeding as GetReq(project, apply, user), but
                // it does not read the rows back and returns nothing.
                ds = dal.GetReq(pProjID, pApplyID);
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    DataSet PlanItemDs = dal.GetPlanItem(pApplyID);
                    if (PlanItemDs != null && PlanItemDs.Tables.Count > 0 && PlanItemDs.Tables[0].Rows.Count > 0)
                    {
                        DataView PlanItemView = PlanItemDs.Tables[0].DefaultView;
                        DateTime xtime = DateTime.Now;
                        string createID = pUserID;
                        Model.T_3_Req mReq = null;
                        foreach (DataRowView dr in PlanItemView)
                        {
                            mReq = new Model.T_3_Req();
                            mReq.Apply_Id = pApplyID;
                            mReq.Handle_Time = xtime;
                            mReq.Attach_Id = string.Empty;
                            mReq.Create_Id = createID;
                            mReq.Create_Time = xtime;
                            mReq.Goods_Model = string.Empty;
                            mReq.Goods_Nm = string.Empty;
                            // Item_Nm gets the plan item's name and Purchase_Item gets its code,
                            // which is the reverse of the field use in GetReq.
                            mReq.Item_Nm = dr["PUR_ITEM_NAME"].ToString();
                            mReq.PackGroup_Id = string.Empty;
                            mReq.Proj_Id = pProjID;
                            mReq.Purchase_Budge = decimal.Parse(dr["PUR_ITEM_TOTAL_PRICE"].ToString());
                            mReq.Purchase_Item = dr["PUR_ITEM_CODE"].ToString();
                            mReq.Purchase_Number = int.Parse(dr["PUR_ITEM_NUM"].ToString());
                            mReq.Purchase_Price = decimal.Parse(0 + "");
                            mReq.Purchase_Req_Id = dr["UUID"].ToString();
                            mReq.Purchase_Unit = string.Empty;
                            mReq.Req_Opinion = string.Empty;
                            mReq.Req_State = CommClass.ReqState.HaveSubmit.Key;
                            mReq.UUID = Guid.NewGuid().ToString("N");
                            dal.InsertReq(mReq);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
		#endregion  BasicMethod
	}
}
