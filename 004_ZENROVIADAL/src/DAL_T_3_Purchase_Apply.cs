/*
 * Reads purchase-application data for a project from T_3_Purchase_Apply and its linked plan-item
 * and task tables. GetList runs a fixed column list with an optional raw WHERE fragment appended,
 * and GetListByProjectID only builds such a fragment and hands it to GetList. The other three
 * methods bind the project id as an OleDb parameter and run their queries through
 * DALCommon.SelectTableData. GetList uses the DataAccess object from DalBase.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using TELDARA;
using ZENROVIA.CommClass;
using System.Collections.Generic;
using System.Data.OleDb;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 数据访问类:T_3_Purchase_Apply
    /// </summary>
    public class DAL_T_3_Purchase_Apply : DalBase
    {
        public DAL_T_3_Purchase_Apply()
        {
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // A null value becomes an empty string, and every single quote is doubled so the value
            // can sit inside a quoted SQL literal. For example, O'Neil becomes O''Neil.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Apply_Id,Purchase_Plan_Id,Entrust_Id,Bas_Apply_No,Item_No,Item_Nm,Item_Detail,Purchase_Number,Est_No,Batch_Flag,Impl_No,Source_No,Area_No,");
            strSql.Append("Purchase_Money,Budge_Money,Plan_Money,Other_Money,Purchase_Kind_No,Supply_Org_Id,Goods_Attr_No,Unit_Type_Code,Unit_Scope_Code,");
            strSql.Append("Agent_Org_Id,Plan_Purchase_Date,Purchaser_Org_Id,Purchaser_Org_Nm ");
            strSql.Append(" FROM T_3_Purchase_Apply ");
            // strWhere is appended exactly as given after "where". A blank or whitespace-only
            // string returns every row, and a null string throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return this.DataAccess.ExecuteDataset(strSql.ToString());
        }

         /// <summary>
        /// 获得ProjectID查询条件
        /// </summary>
        /// <returns></returns>
        public DataSet GetListByProjectID(string Proj_Id)
        {
            StringBuilder condition = new StringBuilder();
            // Matches applications that a purchase task links to the given project. The id is
            // escaped with SqlText and then placed inside quotes.
            condition.Append(" Apply_Id in (select Apply_Id from T_3_Purchase_Task where Proj_Id='" +
                SqlText(Proj_Id) + "')");
            return GetList(condition.ToString());
        }

        /// <summary>
        /// 获取采购意向列表
        /// </summary>
        /// <param name="pProjID"></param>
        /// <returns></returns>
        public DataSet GetPurchaseApply1(string pProjID)
        {
            try
            {
                DataSet ds = null;
                StringBuilder sbQuery = new StringBuilder();

                // Subquery c joins plan items to applications to add PUR_ITEM_NAME. The outer join
                // to tasks then adds Task_Unit and the task's purchaser name. An application with
                // several plan items or tasks comes back once for each combination.
                sbQuery.Append("SELECT c.*,d.Task_Unit,d.Purchaser_Org_Nm AS Purchaser_Org_Nm FROM ( ");
                sbQuery.Append("SELECT a.PUR_ITEM_NAME,b.* FROM T_3_PURCHASE_PLAN_ITEM a INNER JOIN T_3_Purchase_Apply b  ");
                sbQuery.Append("ON a.Apply_ID=b.APPLY_ID  ");
                sbQuery.Append("WHERE b.Apply_ID IN(SELECT Apply_ID FROM T_3_Purchase_Task WHERE Proj_Id=@Proj_Id) ");
                sbQuery.Append(")c INNER JOIN  T_3_Purchase_Task d  ON  c.Apply_Id=d.Apply_Id ");
                sbQuery.Append("WHERE d.Proj_Id=@Proj_Id ");

                // One parameter object carries the project id used by both @Proj_Id filters in the
                // query.
                IList<OleDbParameter> paramList = new List<OleDbParameter>();
                OleDbParameter paramProjID = new OleDbParameter("@Proj_Id", OleDbType.VarChar);
                paramProjID.Value = pProjID;
                paramList.Add(paramProjID);

                // The DataSet is returned as the helper gives it, with no check for tables.
                ds = DALCommon.SelectTableData(sbQuery.ToString(), paramList);

                return ds;
            }
            catch
            {
                // Rethrows the caught exception unchanged, keeping its stack, so callers see the
                // same error as without the try.
                throw;
            }
        }

        /// <summary>
        /// 获取采购意向列表
        /// </summary>
        /// <param name="pProjID"></param>
        /// <returns></returns>
        public DataTable GetPurchaseApply(string pProjID)
        {
            try
            {
                DataTable dt = null;
                // Plan items are picked by Apply_Id values found in T_3_Req for the project, not
                // in T_3_Purchase_Task. Tasks of the same project are then joined to add the
                // purchaser name.
                string sql = @"SELECT a.*,b.Purchaser_Org_Nm AS Purchaser_Org_Nm FROM (SELECT * FROM T_3_PURCHASE_PLAN_ITEM WHERE Apply_Id IN (SELECT Apply_Id FROM T_3_Req WHERE Proj_Id=@Proj_Id) ) a INNER JOIN T_3_Purchase_Task b ON a.Apply_Id=b.Apply_Id WHERE b.Proj_Id=@Proj_Id";

                IList<OleDbParameter> paramList = new List<OleDbParameter>();
                OleDbParameter paramProjID = new OleDbParameter("@Proj_Id", OleDbType.VarChar);
                paramProjID.Value = pProjID;
                paramList.Add(paramProjID);

                DataSet ds = DALCommon.SelectTableData(sql.ToString(), paramList);

                // dt stays null when no DataSet or no table comes back, so callers must handle a
                // null result.
                if (ds != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                }
                

                return dt;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 获取采购任务列表
        /// </summary>
        /// <param name="pProjID"></param>
        /// <returns></returns>
        public DataTable GetPurchaseTask(string pProjID)
        {
            try
            {
                DataTable dt = null;
                // Returns every column of every task row for the project.
                string sql = @"SELECT * FROM T_3_Purchase_Task WHERE Proj_Id=@Proj_Id";

                IList<OleDbParameter> paramList = new List<OleDbParameter>();
                OleDbParameter paramProjID = new OleDbParameter("@Proj_Id", OleDbType.VarChar);
                paramProjID.Value = pProjID;
                paramList.Add(paramProjID);

                DataSet ds = DALCommon.SelectTableData(sql.ToString(), paramList);

                if (ds != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                }

                return dt;
            }
            catch
            {
                throw;
            }
        }

    }
}
