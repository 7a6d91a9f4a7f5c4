/*
 * Reads and writes the purchase-file record of a project in T_3_Purchase_File_Info, keyed by
 * Proj_Id, with Pack_Id also used in one lookup. Every statement is built by string formatting,
 * with values passed through SqlText and run on the DataAccess object from DalBase. CheckData
 * tells a caller whether a row for the project exists, so it can choose between Insert and Update.
 * Update and UpdatePurchaseFileAttachByProjID change every row with the given Proj_Id. The scalar
 * and reader lookups return only the first matching row's value.
 */
using System;
using System.Data;
using System.Text;
using TELDARA; 
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System.Data.OleDb;

namespace ZENROVIA.DAL
{
	/// <summary>
	/// 数据访问类:T_3_Purchase_File_Info
	/// </summary>
	public class DAL_T_3_Purchase_File_Info : DalBase
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // A null value becomes an empty string, and single quotes are doubled so the value
            // stays inside its quoted literal. For example, a'b becomes a''b.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetProgromTable(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM T_3_Purchase_File_Info ");
            // The filter is appended verbatim. A blank filter returns the whole table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return this.DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 根据Proj_Id去查询采购文件
        /// </summary>
        /// <param name="id">projectID</param>
        /// <returns>文件名</returns>
        public string GetFileNameById1(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" select PurchaseFile_Attach from  T_3_Purchase_File_Info where Proj_Id='{0}'", SqlText(id));

            // The scalar is the first column of the first matching row, and the cast needs it to
            // be a string or null.
            return (string)this.DataAccess.ExecuteScalar(strSql.ToString());
        }

        /// <summary>
        /// 根据Proj_Id和Pack_Id去查询采购文件
        /// </summary>
        /// <param name="projID">projectID</param>
        /// <param name="packID">packID</param>
        /// <returns>文件名</returns>
        public string GetFileNameByProjIDAndPackID(string projID,string packID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" select PurchaseFile_Attach from  T_3_Purchase_File_Info where Proj_Id='{0}'"+
                " and Pack_Id = '{1}'", SqlText(projID),SqlText(packID));

            // Both ids must match. When several rows match, the first row's attachment is
            // returned.
            return (string)this.DataAccess.ExecuteScalar(strSql.ToString());
        }

        /// <summary>
        /// 更新采购文件文件路径
        /// </summary>
        /// <param name="id">projectID</param>
        /// <param name="strValue">文件路径</param>
        /// <returns></returns>
        public int UpdatePurchaseFileAttachByProjID(string id, string strValue,bool isDefaultFile)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_3_Purchase_File_Info ");

            // When isDefaultFile is true the path goes into PURCHASEFILE_ATTACH_ALL, otherwise
            // into PurchaseFile_Attach. Each branch covers only its single AppendFormat.
            if(isDefaultFile)
            strSql.AppendFormat("set PURCHASEFILE_ATTACH_ALL ='{0}' ", SqlText(strValue));
            else
            strSql.AppendFormat("set PurchaseFile_Attach ='{0}' ", SqlText(strValue));

            strSql.AppendFormat(" where Proj_Id='{0}'", SqlText(id));
            // Returns the number of rows changed. A result of 0 means the project has no record
            // yet.
            return this.DataAccess.ExecuteNonQuery(strSql.ToString());
            
        }

        /// <summary>
        /// 根据Proj_Id去查询采购文件
        /// </summary>
        /// <param name="id">projectID</param>
        /// <returns>文件名</returns>
        public DataTable GetFileNameById(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" select PurchaseFile_Attach,PurchaseFile_Nm from  T_3_Purchase_File_Info where Proj_Id='{0}'", SqlText(id));

            // Indexing Tables[0] assumes the query returns at least one table. The table holds
            // both the attachment path and the file name for each matching row.
            return this.DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 检查是否存在记录
        /// </summary>
        public bool CheckData(ZENROVIA.Model.T_3_Purchase_File_Info model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" select count(*) from  T_3_Purchase_File_Info where Proj_Id='{0}' ", SqlText(model.Proj_Id));

            // The count is cast to int. Any count of 1 or more gives true.
            return ((int)this.DataAccess.ExecuteScalar(strSql.ToString()))>0;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(ZENROVIA.Model.T_3_Purchase_File_Info model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" insert into T_3_Purchase_File_Info (UUID,PurchaseFile_Id,Proj_Id,PurchaseFile_Nm,");
            strSql.Append("PurchaseFile_Attach,PurchaseFile_State,Create_Id,Create_Time,PURCHASEFILE_ATTACH_ALL)");
            // The nine values follow the column list order, and all of them, Create_Time included,
            // are written as quoted text literals. Adding a column means adding it both to the
            // list and to the placeholders in the same position.
            strSql.AppendFormat(" values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')", 
                SqlText(model.UUID),SqlText(model.PurchaseFile_id),SqlText(model.Proj_Id),SqlText(model.PurchaseFile_Nm),SqlText(model.PurchaseFile_Attach),
                SqlText(model.PurchaseFile_State),SqlText(model.Create_Id),SqlText(model.Create_Time),SqlText(model.PURCHASEFILE_ATTACH_ALL));
            return this.DataAccess.ExecuteNonQuery(strSql.ToString())>0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ZENROVIA.Model.T_3_Purchase_File_Info model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update  T_3_Purchase_File_Info ");
            // Only the name and the attachment change. The row is matched by Proj_Id alone, so
            // every row of the project gets the same values.
            strSql.AppendFormat(" set PurchaseFile_Nm='{0}' ,PurchaseFile_Attach='{1}' where Proj_Id='{2}'", SqlText(model.PurchaseFile_Nm),
                 SqlText(model.PurchaseFile_Attach), SqlText(model.Proj_Id));
            return this.DataAccess.ExecuteNonQuery(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 获取招标文件ID
        /// </summary>
        /// <param name="projID"></param>
        /// <returns></returns>
        public string GetPurchaseFile_IdByProjID(string projID)
        {
            string sql = string.Format("select PurchaseFile_Id from T_3_Purchase_File_Info where Proj_Id='{0}'", SqlText(projID));
            // The reader is read row by row over the connection, so it is opened first if it is
            // closed.
            if (this.DataAccess.IsClosed)
            {
                this.DataAccess.Open();
            }
            IDataReader dr = DataAccess.ExecuteReader(sql);
            // Only the first row is read. When no row matches, an empty string is returned.
            if (dr.Read())
                return dr["PurchaseFile_Id"].ToString();
            else
                return string.Empty;
        }
    }
}
