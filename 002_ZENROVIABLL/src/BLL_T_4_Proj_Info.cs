/*
 * Serves project records to callers, creating a fresh DAL_T_4_Proj_Info for each database call, so
 * nothing is kept between calls. GetList and GetList_Return add a Purchase_Kind_Name column from
 * CommonParas.PurchaseKind and overwrite the numeric Proj_State with status text. The filtered
 * lookups build a WHERE fragment that starts at 1=1, with single quotes in caller values doubled.
 * They fetch it through GetProgromTable and map the first table with the private
 * GetModelList(DataTable), which also swaps purchase-kind codes for their names. GetRatingProjInfo
 * instead reads the shared ServiceParasManage.DicPackageServerObject to find the package served on
 * a port.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using ZENROVIA.IBLL;
using ZENROVIA.Net.Server;

namespace ZENROVIA.BLL
{
	/// <summary>
	/// 项目基本信息表
	/// </summary>
	public class BLL_T_4_Proj_Info:IBLL_T_4_Proj_Info
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string Intra_Proj_Code)
		{
			return new DAL_T_4_Proj_Info().Exists(Intra_Proj_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(T_4_Proj_Info model)
		{
			return new DAL_T_4_Proj_Info().Add(model);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // The catch block only rethrows with throw;, so exceptions reach the caller with their
            // original stack trace; GetList_Return and GetProjInfo use the same pattern.
            try
            {
                DataSet ds = new DAL_T_4_Proj_Info().GetList(strWhere);

                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // The column is added to the table just returned by the DAL, so every row
                    // starts with it empty and is filled in the loop below.
                    dt.Columns.Add("Purchase_Kind_Name", typeof(string));
                    foreach (DataRow dr in dt.Rows)
                    {
                        // BeginEdit and EndEdit group the two column changes of a row into one
                        // edit, so row change events and constraint checks happen once, at
                        // EndEdit.
                        dr.BeginEdit();
						// The lookup key is the code as text, so a row only gets a name when its
						// code is a key of CommonParas.PurchaseKind.
						dr["Purchase_Kind_Name"] = CommonParas.PurchaseKind[dr["Purchase_Kind_Code"].ToString()];
						// int.Parse needs a numeric state; a DBNull cell prints as an empty string
						// and throws FormatException. Example: 32 becomes the bid-submitted text,
						// 40 the pending text, 16 the awaiting-submission text, and any other
						// value, such as 5, the in-progress text. The column must accept strings,
						// because the number is replaced in place.
						int t = int.Parse(dr["Proj_State"].ToString());
						if (t == 32) dr["Proj_State"] = "已投标";
						else if (t == 40) dr["Proj_State"] = "待办";
						else if (t == 16) dr["Proj_State"] = "待提交";
						else dr["Proj_State"] = "在办";
                        dr.EndEdit();
                    }
                }
                return ds;
            }
            catch
            {
                throw;
            }
        }
		/// <summary>
		/// 获得数据列表(退回)
		/// </summary>
		public DataSet GetList_Return(string strWhere)
		{
			try
			{
				// Same decoration as GetList, applied to the returned-records query but with a
				// different state table: 60 maps to the done text, 30 to the pending text, and
				// everything else, including 40, to in-progress.
				DataSet ds = new DAL_T_4_Proj_Info().GetList_Return(strWhere);

				if (ds != null && ds.Tables.Count > 0)
				{
					DataTable dt = ds.Tables[0];
					dt.Columns.Add("Purchase_Kind_Name", typeof(string));
					foreach (DataRow dr in dt.Rows)
					{
						dr.BeginEdit();
						dr["Purchase_Kind_Name"] = CommonParas.PurchaseKind[dr["Purchase_Kind_Code"].ToString()];
						int t = int.Parse(dr["Proj_State"].ToString());
						if (t == 60) dr["Proj_State"] = "已办";
						else if (t == 30) dr["Proj_State"] = "待办";
						else dr["Proj_State"] = "在办";
						dr.EndEdit();
					}
				}
				return ds;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// 根据项目Id获取项目信息
        /// </summary>
        /// <param name="projId">项目Id</param>
        /// <returns>项目信息</returns>
        public T_4_Proj_Info GetProjInfoByProjId(string projId)
        {
            DataSet ds = new DAL_T_4_Proj_Info().GetProjInfoByProjId(projId);
            // Null is returned when the DAL gives no DataSet, no table or no rows; otherwise only
            // the first mapped row is used and any further rows are ignored.
            if (ds!=null&&ds.Tables.Count>0&&ds.Tables[0].Rows.Count>0)
            {
                List<T_4_Proj_Info> lists= GetModelList(ds.Tables[0]);
                if (lists.Count > 0) { return lists[0]; } else { return null; }
            }
            else return null;
        }
        /// <summary>
        /// 封装datatable的查询结果到T_4_Proj_Info实体类中返回
        /// </summary>
        /// <param name="dt">datatable:T_4_Proj_Info</param>
        private List<T_4_Proj_Info> GetModelList(DataTable dt)
        {
            // Unlike the DAL's row mapper, this maps every row, even one with no usable values. It
            // reads each column by name, so the table must contain all of these columns or the
            // indexer throws ArgumentException.
            List<T_4_Proj_Info> list = new List<T_4_Proj_Info>();
            T_4_Proj_Info model;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new T_4_Proj_Info();
                // A database null comes back as DBNull rather than null, and DBNull prints as an
                // empty string, so the empty-string test is what leaves the property unset for
                // nulls; the same holds for every field below.
                if (dt.Rows[i]["UUID"] != null && dt.Rows[i]["UUID"].ToString() != "")
                {
                    model.UUID = dt.Rows[i]["UUID"].ToString();
                }
                if (dt.Rows[i]["Proj_Id"] != null && dt.Rows[i]["Proj_Id"].ToString() != "")
                {
                    model.Proj_Id = dt.Rows[i]["Proj_Id"].ToString();
                }
                if (dt.Rows[i]["Proj_State"] != null && dt.Rows[i]["Proj_State"].ToString() != "")
                {
                    model.Proj_State = dt.Rows[i]["Proj_State"].ToString();
                }
                if (dt.Rows[i]["Create_Org_Id"] != null && dt.Rows[i]["Create_Org_Id"].ToString() != "")
                {
                    model.Create_Org_Id = dt.Rows[i]["Create_Org_Id"].ToString();
                }
                if (dt.Rows[i]["Sche_Id"] != null && dt.Rows[i]["Sche_Id"].ToString() != "")
                {
                    model.Sche_Id = dt.Rows[i]["Sche_Id"].ToString();
                }
                if (dt.Rows[i]["Proj_Code"] != null && dt.Rows[i]["Proj_Code"].ToString() != "")
                {
                    model.Proj_Code = dt.Rows[i]["Proj_Code"].ToString();
                }
                if (dt.Rows[i]["Intra_Proj_Code"] != null && dt.Rows[i]["Intra_Proj_Code"].ToString() != "")
                {
                    model.Intra_Proj_Code = dt.Rows[i]["Intra_Proj_Code"].ToString();
                }
                if (dt.Rows[i]["BidCall_Org"] != null && dt.Rows[i]["BidCall_Org"].ToString() != "")
                {
                    model.BidCall_Org = dt.Rows[i]["BidCall_Org"].ToString();
                }
                if (dt.Rows[i]["Proj_Nm"] != null && dt.Rows[i]["Proj_Nm"].ToString() != "")
                {
                    model.Proj_Nm = dt.Rows[i]["Proj_Nm"].ToString();
                }
                if (dt.Rows[i]["Purchase_Kind_Code"] != null && dt.Rows[i]["Purchase_Kind_Code"].ToString() != "")
                {
                    // Purchase_Kind_Code receives the display name, not the code: "cgfs004"
                    // becomes the inquiry name, and any unknown code, such as "x1", falls to the
                    // same name as "cgfs001".
                    switch (dt.Rows[i]["Purchase_Kind_Code"].ToString())
                    {
                        case "cgfs001":
                            model.Purchase_Kind_Code = "公开招标";
                            break;
                        case "cgfs002":
                            model.Purchase_Kind_Code = "邀请招标";
                            break;
                        case "cgfs003":
                            model.Purchase_Kind_Code = "竞争性谈判";
                            break;
                        case "cgfs004":
                            model.Purchase_Kind_Code = "询价";
                            break;
                        case "cgfs005":
                            model.Purchase_Kind_Code = "单一来源";
                            break;
                        case "cgfs006":
                            model.Purchase_Kind_Code = "其他";
                            break;
                        default:
                            model.Purchase_Kind_Code = "公开招标";
                            break;
                    }
                }
                if (dt.Rows[i]["BidTender_Begin_Date"] != null && dt.Rows[i]["BidTender_Begin_Date"].ToString() != "")
                {
                    // Convert.ToDateTime throws FormatException on text that is not a date, which
                    // aborts the whole list. This field converts the cell object directly, while
                    // the other date fields convert its string form.
                    model.BidTender_Begin_Date = Convert.ToDateTime(dt.Rows[i]["BidTender_Begin_Date"]);
                }
                if (dt.Rows[i]["BidTender_End_Date"] != null && dt.Rows[i]["BidTender_End_Date"].ToString() != "")
                {
                    model.BidTender_End_Date = Convert.ToDateTime(dt.Rows[i]["BidTender_End_Date"].ToString());
                }
                if (dt.Rows[i]["BidTender_Addr"] != null && dt.Rows[i]["BidTender_Addr"].ToString() != "")
                {
                    model.BidTender_Addr = dt.Rows[i]["BidTender_Addr"].ToString();
                }
                if (dt.Rows[i]["BidOpen_Begin_Date"] != null && dt.Rows[i]["BidOpen_Begin_Date"].ToString() != "")
                {
                    model.BidOpen_Begin_Date = Convert.ToDateTime(dt.Rows[i]["BidOpen_Begin_Date"].ToString());
                }
                if (dt.Rows[i]["BidEva_Date"] != null && dt.Rows[i]["BidEva_Date"].ToString() != "")
                {
                    model.BidEva_Date = Convert.ToDateTime(dt.Rows[i]["BidEva_Date"].ToString());
                }
                if (dt.Rows[i]["BidCall_Leader_Nm"] != null && dt.Rows[i]["BidCall_Leader_Nm"].ToString() != "")
                {
                    model.BidCall_Leader_Nm = dt.Rows[i]["BidCall_Leader_Nm"].ToString();
                }
                if (dt.Rows[i]["Proj_Leader_Nm"] != null && dt.Rows[i]["Proj_Leader_Nm"].ToString() != "")
                {
                    model.Proj_Leader_Nm = dt.Rows[i]["Proj_Leader_Nm"].ToString();
                }
                if (dt.Rows[i]["Proj_Leader_Tel"] != null && dt.Rows[i]["Proj_Leader_Tel"].ToString() != "")
                {
                    model.Proj_Leader_Tel = dt.Rows[i]["Proj_Leader_Tel"].ToString();
                }
                if (dt.Rows[i]["Get_Bid_Kind"] != null && dt.Rows[i]["Get_Bid_Kind"].ToString() != "")
                {
                    model.Get_Bid_Kind = dt.Rows[i]["Get_Bid_Kind"].ToString();
                }
                if (dt.Rows[i]["Attach_Id"] != null && dt.Rows[i]["Attach_Id"].ToString() != "")
                {
                    model.Attach_Id = dt.Rows[i]["Attach_Id"].ToString();
                }
                if (dt.Rows[i]["BidOpen_Addr"] != null && dt.Rows[i]["BidOpen_Addr"].ToString() != "")
                {
                    model.BidOpen_Addr = dt.Rows[i]["BidOpen_Addr"].ToString();
                }
                if (dt.Rows[i]["Sign_begin_date"] != null && dt.Rows[i]["Sign_begin_date"].ToString() != "")
                {
                    model.Sign_begin_date = Convert.ToDateTime(dt.Rows[i]["Sign_begin_date"].ToString());
                }
                if (dt.Rows[i]["Sign_end_date"] != null && dt.Rows[i]["Sign_end_date"].ToString() != "")
                {
                    model.Sign_end_date = Convert.ToDateTime(dt.Rows[i]["Sign_end_date"].ToString());
                }
                if (dt.Rows[i]["Est_Date"] != null && dt.Rows[i]["Est_Date"].ToString() != "")
                {
                    model.Est_Date = Convert.ToDateTime(dt.Rows[i]["Est_Date"].ToString());
                }
                list.Add(model);
            }
            return list;
        }
        public bool UpdateProjSateByProjId(string projId, string scheId, string projState)
        {
            return new DAL_T_4_Proj_Info().UpdateProjSateByProjId(projId, scheId, projState);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(T_4_Proj_Info model)
		{
			return new DAL_T_4_Proj_Info().Update(model);
		}

        public void UpdateProjState(string proj_id, string _state)
        {
            new DAL_T_4_Proj_Info().UpdateProjState(proj_id, _state);
        }
        
		#endregion  BasicMethod
        #region ExtensionMethod

        /// <summary>
        /// 转义查询条件中的单引号
        /// </summary>
        /// <param name="value">查询值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal: O'Hara
            // becomes O''Hara, and null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据项目编号，获取项目
        /// </summary>
        /// <param name="projectID">项目编号</param>
        /// <returns>项目model</returns>
        public T_4_Proj_Info GetProjByProjectID(string projectID)
        {
            // Starting with 1=1 lets each optional condition be appended with " and ..." whether
            // or not an earlier one was added.
            string strWhere = "1=1";
            // Only the empty string skips the filter. Null passes the check, EscapeSqlValue
            // returns null, and concatenation inserts nothing, giving Proj_Id = ''.
            if (projectID != "")
                strWhere += "  and Proj_Id     = '" + EscapeSqlValue(projectID) + "'";
            List<T_4_Proj_Info> lst = GetModelList(strWhere);
            if (lst != null && lst.Count > 0) return lst[0]; else return null;
        }

        /// <summary>
        /// 根据查询条件获取项目列表
        /// </summary>
        /// <param name="projectID">项目编号</param>
        /// <param name="projectNM">项目名称</param>
        /// <returns>项目列表</returns>
        public List<T_4_Proj_Info> GetProjByCondition(string projectID, string projectNM, string type)
        {
            string strWhere = "1=1";
            // Each non-empty argument adds a LIKE '%value%' substring match; when all three are
            // empty, only 1=1 remains.
            if (projectID != "")
                strWhere += "  and Proj_Id     like '%" + EscapeSqlValue(projectID) + "%'";
            if (projectNM != "")
                strWhere += "  and Project_Nm     like '%" + EscapeSqlValue(projectNM) + "%'";
            if (type != "")
                strWhere += "  and Purchase_Kind_Code like '%" + EscapeSqlValue(type) + "%'";
            return GetModelList(strWhere);
        }

        /// <summary>
        /// 查询条件获取实体对象
        /// </summary>
        /// <param name="strWhere">业务查询条件</param>
        /// <returns>实体对象</returns>
        public List<T_4_Proj_Info> GetModelList(string strWhere)
        {
            DAL_T_4_Proj_Info dal_proj = new DAL_T_4_Proj_Info();
            DataSet dataSet = dal_proj.GetProgromTable(strWhere);
            // Expects the DataSet to hold at least one table; Tables[0] is read without a check.
            return GetModelList(dataSet.Tables[0]);
        }

        /// <summary>
        /// 获取新建的项目
        /// </summary>
        /// <param name="projectID">项目编号</param>
        /// <param name="projectNM">项目名称</param>
        /// <param name="State">项目状态</param>
        /// <returns>List</returns>
        public List<T_4_Proj_Info> GetProjectListByNameOrPJID(string projectID, string projectNM, int State)
        {
            string strWhere = "1=1";

            if (projectID != "")
            {
                strWhere += "  and Proj_Id     like '%" + EscapeSqlValue(projectID) + "%'";
            }
            if (projectNM != "")
            {
                strWhere += "  and Project_Nm     like '%" + EscapeSqlValue(projectNM) + "%'";
            }
            // The state is always filtered on and formatted with at least two digits: 5 becomes
            // "05", 12 stays "12", and 123 gives "123".
            strWhere += "  and Proj_State='" + State.ToString("00") + "'";
            return GetModelList(strWhere); ;
        }

        /// <summary>
        /// 通过项目ID或项目名称，专家ID获取项目信息
        /// </summary>
        /// <param name="pProjectID">项目ID</param>
        /// <param name="pProjectName">项目名称</param>
        /// <param name="pExpertId">专家ID</param>
        /// <returns>项目信息表</returns>
        public List<T_4_Proj_Info> GetProjInfo(string pProjectID, string pProjectName, string pExpertId)
        {
            try
            {
                List<T_4_Proj_Info> list = null;
                DataSet dataSet = new DAL_T_4_Proj_Info().GetProjInfo(pProjectID, pProjectName, pExpertId);
                DataColumn dc = new DataColumn();
                dc.ColumnName = "Purchaser_Nm";
                // The Purchaser_Nm column is added only when the DAL returns exactly one table
                // with rows, and only the first row receives a value; otherwise the method returns
                // null rather than an empty list.
                if (dataSet != null && dataSet.Tables.Count == 1 && dataSet.Tables[0].Rows.Count > 0)
                {
                    dataSet.Tables[0].Columns.Add(dc);
                    dataSet.Tables[0].Rows[0]["Purchaser_Nm"] = "集采机构";
                    list = GetModelList(dataSet.Tables[0]);
                }
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取用来生成采购报告的项目
        /// </summary>
        /// <returns>已评标完成的项目</returns>
        public List<T_4_Proj_Info> GetProjectForCreateReport()
        {
            string strWhere = "1=1";
            // Selects projects whose stored state text is exactly "05".
            strWhere += "and Proj_State='05'";
            return GetModelList(strWhere);
        }

        /// <summary>
        /// 获取项目中包组信息
        /// </summary>        
        /// <param name="port">端口号</param>
        /// <returns>包组信息</returns>
        public IList<string> GetRatingProjInfo(string port)
        {
            IList<string> packageInfo = new List<string>();
            // Returns either an empty list or two entries, the server key then its Proj_Id, for
            // the first entry whose HostPort equals the port. int.Parse runs on each pass, so a
            // non-numeric port throws once the dictionary is non-empty. Example: port "8081" with
            // one matching entry gives [key, projId].
            foreach (var item in ServiceParasManage.DicPackageServerObject)
            {
               if(item.Value.HostPort==int.Parse(port))
               {
                   packageInfo.Add(item.Key);
                   packageInfo.Add(item.Value.Proj_Id);
                   break;
               }
            }
            return packageInfo;
        }
        #endregion ExtensionMethod
    }
}
