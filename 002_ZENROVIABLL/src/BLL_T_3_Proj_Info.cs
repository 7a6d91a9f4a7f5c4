/*
 * Queries and updates project records. Most list methods build a SQL WHERE fragment that starts
 * with "1=1" and append "and" clauses whose values have their quotes doubled by EscapeSqlValue.
 * The fragment goes to GetModelList, which runs the DAL's GetProgromTable and maps the rows to
 * T_3_Proj_Info models through DataTableToList. The DataSet variants return raw tables instead.
 * The four-argument GetProjInfo adds a purchase kind name and a status label to each row. Apart
 * from that method, DAL work goes through one DAL_T_3_Proj_Info held in a field.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;
using ZENROVIA.Net;
using ZENROVIA.CommClass;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_Proj_Info : IBLL_T_3_Proj_Info
    {
        /// <summary>
        /// Created with the BLL object and reused by every method here except the four-argument
        /// GetProjInfo, which calls the static DAL_TableLog.GetTableInfo instead.
        /// </summary>
        private DAL_T_3_Proj_Info dal = new DAL_T_3_Proj_Info();

        /// <summary>
        /// 转义条件值中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal; for
            // example, ab'c becomes ab''c. Null comes back as null, and string concatenation then
            // treats it as empty. % and _ are left as they are, so inside a LIKE pattern they
            // still act as wildcards.
            return value == null ? value : value.Replace("'", "''");
        }

        public string GetUUIDByProjID(string projId)
        {
            return dal.GetUUIDByProjID(projId);
        }

        public string GetUUIDByProjID1(string projId)
        {
            // Calls a different DAL method from GetUUIDByProjID; the difference between the two
            // lies in the DAL.
            return dal.GetUUIDByProjID1(projId);
        }

        /// <summary>
        /// 获取所有项目信息
        /// </summary>
        /// <returns></returns>
        public List<T_3_Proj_Info> GetListProjectInfoAll()
        {
            // An empty condition string is handed to GetProgromTable as is; the DAL decides how
            // that query treats it.
            return GetModelList("");
        }      

        /// <summary>
        /// 首页显示项目列表
        /// </summary>
        /// <returns></returns>
        public List<T_3_Proj_Info> GetProjectForCreateReport()
        {
            string strWhere = "1=1";
            // Narrows the list to projects whose Proj_State is '05'.
            strWhere += "and Proj_State='05'";

            return GetModelList(strWhere);
        }

        /// <summary>
        /// 项目查询界面显示项目列表
        /// </summary>
        /// <returns></returns>
        public List<T_3_Proj_Info> GetProjectListByNameOrPJID(string projectID, string projectNM, int State)
        {
            // Starting from 1=1 lets every optional filter be appended with "and", whether or not
            // an earlier filter was added. An empty string skips its filter. A null value still
            // appends a clause, because its value concatenates as empty and yields like '%%'.
            string strWhere = "1=1";
            //项目编号(项目编码)
            if (projectID != "")
                strWhere = strWhere + "  and Proj_Id     like '%" + EscapeSqlValue(projectID) + "%'";
            //项目名称
            if (projectNM != "")
                strWhere = strWhere + "  and Project_Nm     like '%" + EscapeSqlValue(projectNM) + "%'";
            // The state filter is always applied, formatted to at least two digits: 5 becomes
            // "05", 12 stays "12", and 100 keeps all three digits.
            strWhere = strWhere + "  and Proj_State='" + State.ToString("00") + "'";
            return GetModelList(strWhere);
        }

        /// <summary>
        /// 项目查询界面显示项目列表
        /// </summary>
        /// <returns></returns>
        public List<T_3_Proj_Info> GetProjectListByNameOrPJID(string projectID, string projectNM)
        {
            // Uses the same filters as the overload above but has no state clause, so projects in
            // any state are returned.
            string strWhere = "1=1";
            //项目编号(项目编码)
            if (projectID != "")
                strWhere = strWhere + "  and Proj_Id     like '%" + EscapeSqlValue(projectID) + "%'";
            //项目名称
            if (projectNM != "")
                strWhere = strWhere + "  and Project_Nm     like '%" + EscapeSqlValue(projectNM) + "%'";

            return GetModelList(strWhere);
        }

        /// <summary>
        /// 项目查询界面显示项目列表
        /// </summary>
        /// <returns></returns>
        public List<T_3_Proj_Info> GetProjByCondition(string projectID, string projectNM,string type)
        {
            // The purchase kind code is also matched with LIKE, so a partial code selects every
            // kind whose code contains it.
            string strWhere = "1=1";
            //项目编号(项目编码)
            if (projectID != "")
                strWhere = strWhere + "  and Proj_Id     like '%" + EscapeSqlValue(projectID) + "%'";
            //项目名称
            if (projectNM != "")
                strWhere = strWhere + "  and Project_Nm     like '%" + EscapeSqlValue(projectNM) + "%'";
            //采购方式
            if (type != "")
                strWhere = strWhere + "  and Purchase_Kind_Code like '%"+EscapeSqlValue(type)+"%'";
            return GetModelList(strWhere);
        }

        /// <summary>
        /// 根据项目步骤返回查询结果
        /// </summary>
        /// <param name="pProjectID">项目编码</param>
        /// <param name="pProjectName">项目名称</param>
        /// <returns></returns>
        public List<T_3_Proj_Info> GetProjInfo(string pProjectID, string pProjectName, string pExpertId)
        {
            try
            {
                // Stays null when the DAL returns no DataSet, or a DataSet with other than exactly
                // one table. Callers must check for null as well as for an empty list.
                List<T_3_Proj_Info> returnData = null;
                DataSet ds = dal.GetProjInfo(pProjectID, pProjectName, pExpertId);

                if (ds != null && ds.Tables.Count == 1)
                {
                    returnData = DataTableToList(ds.Tables[0]);                   
                }

                return returnData;
            }
            catch
            {
                // The bare throw rethrows the DAL or mapping exception unchanged.
                throw;
            }
        }

        /// <summary>
        /// 根据项目Id返回项目信息实体
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public T_3_Proj_Info GetProjByProjectID(string projectID)
        {
            // The match is an exact comparison on projectID. An empty id matches every project.
            string strWhere = "1=1";
            //项目编号(项目编码)
            if (projectID != "")
                strWhere = strWhere + "  and Proj_Id     = '" + EscapeSqlValue(projectID) + "'";
            // Returns the first mapped row. With an empty id, that is the first project in
            // whatever order the DAL returns the whole table.
            List<T_3_Proj_Info> listPjProjInfo = GetModelList(strWhere);
            // A null return, not an exception, means no project matched.
            if (listPjProjInfo != null && listPjProjInfo.Count > 0)
                return listPjProjInfo[0];
            else return null;

        }
        

        #region 设置项目状态
        /// <summary>
        /// 设置项目状态
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        public int UpdateProjectState(string ProjectID)
        {
            // Calls the one-argument UpdateState, which decides what state is written. Its int
            // result comes back unchanged.
            return dal.UpdateState(ProjectID);
        }
        #endregion

        #region 设置项目状态
        /// <summary>
        /// 设置项目状态
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public int UpdateProject(string projectID, string fieldName, string value)
        {
            // Passes the field name and value to the three-argument UpdateState; any quoting of
            // them is left to the DAL.
            return dal.UpdateState(projectID, fieldName, value);
        }
        #endregion

        #region 更新需求附件信息
        /// <summary>
        /// 更新需求附件信息
        /// </summary>
        /// <param name="ProjectID">项目编号</param>
        /// <param name="FileName">附件文件名</param>
        /// <returns></returns>
        public int UpdateReqAttach(string ProjectID, string FileName)
        {
            // Returns the DAL's int result unchanged.
            return dal.UpdateReqAttach(ProjectID, FileName);
        }
        #endregion

        #region 项目信息表列表查询
        public DataSet GetList(string strWhere)
        {
            // Runs the same DAL query as GetModelList but returns the raw DataSet without mapping
            // it.
            return dal.GetProgromTable(strWhere);
        }
        #endregion

        //得到对象实体列表
        public List<T_3_Proj_Info> GetModelList(string strWhere)
        {
            // Only the first table is read, so the DAL result must contain at least one table. An
            // empty first table gives an empty list, not null.
            DataSet ds = dal.GetProgromTable(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// Turns each row into one T_3_Proj_Info, keeping row order. Every column named below must
        /// exist in dt, because a missing name makes the row indexer throw.
        /// </summary>
        public List<T_3_Proj_Info> DataTableToList(DataTable dt)
        {
            List<T_3_Proj_Info> modelList = new List<T_3_Proj_Info>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                T_3_Proj_Info model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new T_3_Proj_Info();
                    // A property is set only when the column's text is non-empty. DBNull converts
                    // to "", so a null column leaves the model's default in place. The same test
                    // guards every column below.
                    if (dt.Rows[n]["UUID"] != null && dt.Rows[n]["UUID"].ToString() != "")
                    {
                        model.UUID = dt.Rows[n]["UUID"].ToString();
                    }
                    if (dt.Rows[n]["Proj_Id"] != null && dt.Rows[n]["Proj_Id"].ToString() != "")
                    {
                        model.Proj_Id = dt.Rows[n]["Proj_Id"].ToString();
                    }
                    if (dt.Rows[n]["Proj_code"] != null && dt.Rows[n]["Proj_code"].ToString() != "")
                    {
                        model.Proj_code = dt.Rows[n]["Proj_code"].ToString();
                    }
                    if (dt.Rows[n]["Parent_Proj_Id"] != null && dt.Rows[n]["Parent_Proj_Id"].ToString() != "")
                    {
                        model.Parent_Proj_Id = dt.Rows[n]["Parent_Proj_Id"].ToString();
                    }
                    if (dt.Rows[n]["Project_Nm"] != null && dt.Rows[n]["Project_Nm"].ToString() != "")
                    {
                        model.Project_Nm = dt.Rows[n]["Project_Nm"].ToString();
                    }
                    if (dt.Rows[n]["Est_Date"] != null && dt.Rows[n]["Est_Date"].ToString() != "")
                    {
                        model.Est_Date = dt.Rows[n]["Est_Date"].ToString();
                    }
                    if (dt.Rows[n]["Leader_Id"] != null && dt.Rows[n]["Leader_Id"].ToString() != "")
                    {
                        model.Leader_Id = dt.Rows[n]["Leader_Id"].ToString();
                    }
                    if (dt.Rows[n]["Leader_Nm"] != null && dt.Rows[n]["Leader_Nm"].ToString() != "")
                    {
                        model.Leader_Nm = dt.Rows[n]["Leader_Nm"].ToString();
                    }
                    if (dt.Rows[n]["Leader_Tel"] != null && dt.Rows[n]["Leader_Tel"].ToString() != "")
                    {
                        model.Leader_Tel = dt.Rows[n]["Leader_Tel"].ToString();
                    }
                    if (dt.Rows[n]["PurchaseEst"] != null && dt.Rows[n]["PurchaseEst"].ToString() != "")
                    {
                        model.PurchaseEst = dt.Rows[n]["PurchaseEst"].ToString();
                    }
                    if (dt.Rows[n]["Purchase_Kind_Code"] != null && dt.Rows[n]["Purchase_Kind_Code"].ToString() != "")
                    {
                        // The display name is looked up in CommonParas.PurchaseKind by code, and
                        // only when a code is present.
                        model.Purchase_Kind_Code = dt.Rows[n]["Purchase_Kind_Code"].ToString();
                        //采购方式name
                        model.Purchase_Kind_Name = CommonParas.PurchaseKind[model.Purchase_Kind_Code];
                    }
                    if (dt.Rows[n]["If_Over"] != null && dt.Rows[n]["If_Over"].ToString() != "")
                    {
                        model.If_Over = dt.Rows[n]["If_Over"].ToString();
                    }
                    if (dt.Rows[n]["Over_Info"] != null && dt.Rows[n]["Over_Info"].ToString() != "")
                    {
                        model.Over_Info = dt.Rows[n]["Over_Info"].ToString();
                    }
                    if (dt.Rows[n]["Over_Date"] != null && dt.Rows[n]["Over_Date"].ToString() != "")
                    {
                        model.Over_Date = dt.Rows[n]["Over_Date"].ToString();
                    }
                    if (dt.Rows[n]["Create_Id"] != null && dt.Rows[n]["Create_Id"].ToString() != "")
                    {
                        model.Create_Id = dt.Rows[n]["Create_Id"].ToString();
                    }
                    if (dt.Rows[n]["Create_Org_Id"] != null && dt.Rows[n]["Create_Org_Id"].ToString() != "")
                    {
                        model.Create_Org_Id = dt.Rows[n]["Create_Org_Id"].ToString();
                    }
                    if (dt.Rows[n]["Create_Time"] != null && dt.Rows[n]["Create_Time"].ToString() != "")
                    {
                        model.Create_Time = dt.Rows[n]["Create_Time"].ToString();
                    }
                    if (dt.Rows[n]["Proj_State"] != null && dt.Rows[n]["Proj_State"].ToString() != "")
                    {
                        model.Proj_State = dt.Rows[n]["Proj_State"].ToString();
                    }
                    if (dt.Rows[n]["Purchaser_Id"] != null && dt.Rows[n]["Purchaser_Id"].ToString() != "")
                    {
                        model.Purchaser_Id = dt.Rows[n]["Purchaser_Id"].ToString();
                    }
                    if (dt.Rows[n]["Purchaser_Nm"] != null && dt.Rows[n]["Purchaser_Nm"].ToString() != "")
                    {
                        model.Purchaser_Nm = dt.Rows[n]["Purchaser_Nm"].ToString();
                    }
                    if (dt.Rows[n]["Req_Attach"] != null && dt.Rows[n]["Req_Attach"].ToString() != "")
                    {
                        model.Req_Attach = dt.Rows[n]["Req_Attach"].ToString();
                    }
                    if (dt.Rows[n]["HandOut_State"] != null && dt.Rows[n]["HandOut_State"].ToString() != "")
                    {
                        model.HandOut_State = dt.Rows[n]["HandOut_State"].ToString();
                    }
                    if (dt.Rows[n]["Agent_Proj_Code"] != null && dt.Rows[n]["Agent_Proj_Code"].ToString() != "")
                    {
                        model.Agent_Proj_Code = dt.Rows[n]["Agent_Proj_Code"].ToString();
                    }
                    // Every row is added, even one whose columns were all empty.
                    modelList.Add(model);
                }
            }
            // An empty table gives an empty list.
            return modelList;
        }

        /// <summary>
        /// 获取所有项目立项修订份数
        /// </summary>
        /// <returns></returns>
        public DataSet GetALLUpdateProject()
        {
            return null;
        }

        #region 项目信息表列表查询
        /// <summary>
        /// 项目查询信息
        /// </summary>
        /// <param name="pId">项目编号</param>
        /// <param name="pName">项目名称</param>       
        public DataSet GetProjInfo(string pId, string pName, int pBeginState, int pEndState)
        {
            try
            {
                // The enum member's name, T_3_Proj_Info, serves as the table name for the generic
                // DAL_TableLog query.
                string tableName = XmlTableName.T_3_Proj_Info.ToString();
                DataSet returnData = null;

                // Filters by id, name and the begin and end state values; DAL_TableLog decides how
                // the range is applied.
                returnData = DAL_TableLog.GetTableInfo(tableName, pId, pName, pBeginState, pEndState);
                if (returnData != null && returnData.Tables.Count > 0)
                {
                    DataTable returnTable = returnData.Tables[0];
                    // Adds the column to the returned table itself. A column with that name must
                    // not already exist, or DataColumnCollection.Add throws
                    // DuplicateNameException.
                    returnTable.Columns.Add("Purchase_Kind_Name", typeof(string));
                    foreach (DataRow dr in returnTable.Rows)
                    {
                        // BeginEdit and EndEdit bracket the row's changes so they are committed
                        // together.
                        dr.BeginEdit();
                        // The code is read as text, so a DBNull code becomes an empty key for the
                        // lookup.
                        dr["Purchase_Kind_Name"] = CommonParas.PurchaseKind[dr["Purchase_Kind_Code"].ToString()];
                        // int.Parse needs the state column to hold an integer text. An empty or
                        // DBNull value throws FormatException, which the catch below passes on.
                        int state = int.Parse(dr["state"].ToString());
                        // Because state is an int, state>-1&&state<=0 holds only for 0. So 0 gives
                        // 待办, 1 to 16 give 在办, and everything else, including 17 and negative
                        // values, gives 已办.
                        if(state>-1&&state<=0)
                        {
                            // The label is written to a column named statue, separate from the
                            // numeric state column, so the query result must already contain that
                            // column.
                            dr["statue"] = "待办";
                        }
                        else if(state>0&&state<=16)
                        {
                            dr["statue"] = "在办";
                        }
                        else
                        {
                            dr["statue"] = "已办";
                        }
                        dr.EndEdit();
                    }
                }

                // A null DataSet, or one with no tables, is returned as received.
                return returnData;

            }
            catch
            {
                throw;
            }
        }
        #endregion 项目信息表列表查询


        /// <summary>
        /// 根据项目ID查询项目信息
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public DataTable GetProjInfo(string pId)
        {
            // The new DataTable is replaced at once by the DAL's first table, so dal.GetProjInfo
            // must return a DataSet with at least one table.
            DataTable dtProject = new DataTable();
            // 查询项目信息
            dtProject = dal.GetProjInfo(pId).Tables[0];

            // An empty result becomes null, so callers test for null rather than for a zero row
            // count.
            if (dtProject != null && dtProject.Rows.Count > 0)
            {

            }
            else
                dtProject = null;
            return dtProject;
        }
    }
}
