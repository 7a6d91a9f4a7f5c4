/*
 * Keeps a state log for rows of other tables, one entry per Table_Name and Table_UUID, and joins
 * it back to project tables for status lists. UpdateTableLogState is the entry point for state
 * changes: it updates the entry, or creates one when none exists. Static members create a fresh
 * DAL_TableLog to reach DataAccess and the private Insert.
 */
using System;
using System.Data;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 数据状态日志数据类：TableLog（Table_UUID为所记表行的UUID）
    /// </summary>
    public class DAL_TableLog : DalBase
    {
        public static TableLog GetTableLog(string pTableName, string pUUID)
        {
            DataTable dt = DalModel.SelectWhere(new DAL_TableLog(), "TableLog", "Table_Name,Table_UUID", pTableName, pUUID).Tables[0];
            // Maps the first matching entry to a TableLog. Returns null when the row has no log.
            return dt.Rows.Count > 0 ? DalModel.ToModel<TableLog>(dt.Rows[0]) : null;
        }

        /// <summary>
        /// 修改表行的状态，还没有日志时新记一条
        /// </summary>
        public static bool UpdateTableLogState(string pTableName, string pUUID, int pState)
        {
            DAL_TableLog dal = new DAL_TableLog();
            int rows = dal.DataAccess.ExecuteNonQuery("update TableLog set State = @State, Handle_Date = @Handle_Date where Table_Name = @Table_Name and Table_UUID = @Table_UUID",
                DalModel.Parms("@State", pState, "@Handle_Date", DateTime.Now, "@Table_Name", pTableName, "@Table_UUID", pUUID));
            // Insert runs only when the update touched no row. Example: the first call for a new
            // UUID updates 0 rows, so an entry is inserted with State pState and Import_Date set
            // to now. Handle_Date stays unset on that insert.
            return rows > 0 || dal.Insert(pTableName, pUUID, pState);
        }

        /// <summary>
        /// 某表处于某状态的日志，UUID列为所记表行的UUID
        /// </summary>
        public static DataSet GetTableInfo(string pTableName, int pState)
        {
            // Table_UUID is renamed UUID, so callers see the logged row's key.
            return new DAL_TableLog().DataAccess.ExecuteDataset("select Table_UUID as UUID, Table_Name, State, Version, Import_Date, Handle_Date, Commit_Date from TableLog where Table_Name = @Table_Name and State = @State",
                DalModel.Parms("@Table_Name", pTableName, "@State", pState));
        }

        /// <summary>
        /// 项目表中日志状态在两状态之间（含）的项目，按编号、名称模糊查询；state为日志状态，statue留给调用方填写
        /// </summary>
        public static DataSet GetTableInfo(string tableName, string pId, string pName, int pBeginState, int pEndState)
        {
            // tableName is spliced in as the table to join and is also bound as @Table_Name. That
            // table must have the project columns selected here.
            StringBuilder strSql = new StringBuilder(string.Format("select t.UUID, t.Proj_Id, t.Project_Nm, t.Purchase_Kind_Code, t.Purchaser_Nm, t.Leader_Nm, l.State as state, '' as statue from {0} t inner join TableLog l on t.UUID = l.Table_UUID where l.Table_Name = @Table_Name and l.State between @Low and @High", tableName));
            // Min and Max let the bounds come in either order, so 5 and 2 become between 2 and 5.
            QueryParameterCollection parms = DalModel.Parms("@Table_Name", tableName, "@Low", Math.Min(pBeginState, pEndState), "@High", Math.Max(pBeginState, pEndState));
            if (!string.IsNullOrEmpty(pId))
            {
                strSql.Append(" and t.Proj_Id like @Proj_Id");
                // Wrapping the id in % lets it match anywhere in Proj_Id. Project_Nm below is
                // matched the same way.
                parms.Add("@Proj_Id", "%" + pId + "%");
            }
            if (!string.IsNullOrEmpty(pName))
            {
                strSql.Append(" and t.Project_Nm like @Project_Nm");
                parms.Add("@Project_Nm", "%" + pName + "%");
            }
            return new DAL_TableLog().DataAccess.ExecuteDataset(strSql.ToString(), parms);
        }

        /// <summary>
        /// 新记表行的日志（状态0）
        /// </summary>
        public void InsetTableLog(string tableName, string tableID)
        {
            // The insert's result is discarded.
            Insert(tableName, tableID, 0);
        }

        private bool Insert(string tableName, string tableID, int state)
        {
            // Each entry gets a new key from GeneratePrimarykey, and Import_Date is set to the
            // current time.
            return DataAccess.ExecuteNonQuery("insert into TableLog(UUID,Table_Name,Table_UUID,State,Import_Date) values (@UUID,@Table_Name,@Table_UUID,@State,@Import_Date)",
                DalModel.Parms("@UUID", GeneratePrimarykey(), "@Table_Name", tableName, "@Table_UUID", tableID, "@State", state, "@Import_Date", DateTime.Now)) > 0;
        }
    }
}
