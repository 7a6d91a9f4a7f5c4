/*
 * Reads and writes rows of T_3_BidTender_File, where each row ties a file to a project, a package
 * group and a supplier. Most methods build SQL text by formatting caller values through EscapeSql
 * and run it on the inherited DataAccess connection, opening it first when it is closed.
 * GetBidTenderFileByID instead builds a WHERE clause from whichever filters are non-empty, binding
 * them as OleDb parameters through DALCommon.SelectTableData. Lookups join T_3_Attach_Files on
 * File_Id = Attach_Id for the file name and type, or join package-group and project tables for
 * display names.
 */
namespace ZENROVIA.DAL
{
    #region 引用命名空间
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;

    using ZENROVIA.CommClass;
    using ZENROVIA.Model;
    #endregion

    /// <summary>
    /// 类名：DAL_T_3_BidTender_File
    /// 描述：表T_3_BidTender_File数据访问层
    /// </summary>
    public class DAL_T_3_BidTender_File : DalBase
    {
        /// <summary>
        /// Name of the table this class works on.
        /// </summary>
        public static readonly string TableName = "T_3_BidTender_File";

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DAL_T_3_BidTender_File()
        {
        }//end construcr

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null stays null, and string formatting then writes it as an
            // empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds one row with a new GUID for UUID, File_State "01", and both Start_Date and
        /// Create_Time set to the local time as yyyy-MM-dd HH:mm:ss text; returns the count of rows
        /// affected.
        /// </summary>
        public int InsertBidTender_File(string Proj_Id, string PackGroup_Id, string File_Url, string Create_Id, string  SUPPLY_ID)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("insert into T_3_BidTender_File(UUID,File_Id,Proj_Id,PackageGroup_Id,File_Url,Start_Date,File_State,Supply_Id,Create_Id,Create_Time)");
            // Argument order follows the column list above, so File_Url fills both the second and
            // fifth slots.
            sbSql.AppendFormat(" values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}')", Guid.NewGuid(), EscapeSql(File_Url), EscapeSql(Proj_Id), EscapeSql(PackGroup_Id), EscapeSql(File_Url), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "01", EscapeSql(SUPPLY_ID), EscapeSql(Create_Id), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return DataAccess.ExecuteNonQuery(sbSql.ToString());
        }

        /// <summary>
        /// Sets File_Id and resets Start_Date on every row of the project and package group, for
        /// all suppliers; returns the count of rows affected.
        /// </summary>
        public int UpdateBidTender_File(string Proj_Id, string PackGroup_Id, string File_Id)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("update T_3_BidTender_File ");
            // ToShortDateString follows the current culture, so this date text differs in format
            // from the one written at insert.
            sbSql.AppendFormat(" set File_Id='{0}',Start_Date='{1}' where Proj_Id='{2}' and PackageGroup_Id='{3}'", EscapeSql(File_Id), DateTime.Now.ToShortDateString(), EscapeSql(Proj_Id), EscapeSql(PackGroup_Id));
            return DataAccess.ExecuteNonQuery(sbSql.ToString());
        }

        /// <summary>
        /// Returns how many rows the project and package group pair has; zero means none.
        /// </summary>
        public int CheckExists(string Proj_Id, string PackageGroup_Id)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("select count(*) from T_3_BidTender_File where Proj_Id='{0}' and PackageGroup_Id='{1}'", EscapeSql(Proj_Id), EscapeSql(PackageGroup_Id));
            // The scalar is cast straight to int, so the value count(*) returns must already be an
            // int.
            return (int)DataAccess.ExecuteScalar(sbSql.ToString());
        }

        /// <summary>
        /// Builds a new dictionary on each read, so callers can't change a shared copy; here it
        /// only supplies the OleDb type for each filter parameter.
        /// </summary>
        public static IDictionary<string, OleDbType> InsertFields
        {
            get 
            {
                IDictionary<string, OleDbType> Fileds = new Dictionary<string, OleDbType>();

                Fileds.Add("File_Id", OleDbType.VarChar);
                Fileds.Add("Proj_Id", OleDbType.VarChar);
                Fileds.Add("PackageGroup_Id", OleDbType.VarChar);
                Fileds.Add("Supply_Id", OleDbType.VarChar);
                Fileds.Add("File_Url", OleDbType.VarChar);
                Fileds.Add("Start_Date", OleDbType.DBDate);
                Fileds.Add("File_State", OleDbType.VarChar);
                return Fileds;
            }
        }
        /// <summary>
        /// 根据招标文件ID获取表T_3_BidTender_File内定的记录数据
        /// </summary>
        public static DataSet GetBidTenderFileByID(string pFileId, string pProjId, string pPackGroupId, string pOrgId)
        {
            // Each filter is added only when its argument is non-empty, and its parameter is added
            // in the same order its placeholder appears, since OleDb binds parameters by position
            // rather than by name. With only pProjId and pOrgId given, the clause is " a.Proj_Id =
            // @Proj_Id and a.Supply_Id = @Supply_Id".
            try
            {
                StringBuilder sbSqlTxt = new StringBuilder();//构建查询条件语句
                IList<OleDbParameter> prams = new List<OleDbParameter>();
                OleDbParameter prm = null;
                if (!String.IsNullOrEmpty(pFileId))
                {
                    // The first condition has no leading "and"; later ones do, so the clause is
                    // valid whichever subset is present.
                    sbSqlTxt.Append(sbSqlTxt.Length > 0 ? " and a.File_Id = @File_Id" : " a.File_Id = @File_Id");
                    prm = new OleDbParameter("@File_Id", InsertFields["File_Id"]);
                    prm.Value = pFileId;
                    prams.Add(prm);
                }

                if (!String.IsNullOrEmpty(pProjId))
                {
                    sbSqlTxt.Append(sbSqlTxt.Length > 0 ? " and a.Proj_Id = @Proj_Id" : " a.Proj_Id = @Proj_Id");
                    prm = new OleDbParameter("@Proj_Id", InsertFields["Proj_Id"]);
                    prm.Value = pProjId;
                    prams.Add(prm);
                }

                if (!String.IsNullOrEmpty(pPackGroupId))
                {
                    sbSqlTxt.Append(sbSqlTxt.Length > 0 ? " and a.PackageGroup_Id = @PackGroup_Id" : " a.PackageGroup_Id = @PackGroup_Id");
                    prm = new OleDbParameter("@PackGroup_Id", InsertFields["PackageGroup_Id"]);
                    prm.Value = pPackGroupId;
                    prams.Add(prm);
                }
                if (!String.IsNullOrEmpty(pOrgId))
                {
                    // pOrgId is matched against the Supply_Id column.
                    sbSqlTxt.Append(sbSqlTxt.Length > 0 ? " and a.Supply_Id = @Supply_Id" : " a.Supply_Id = @Supply_Id");
                    prm = new OleDbParameter("@Supply_Id", InsertFields["Supply_Id"]);
                    prm.Value = pOrgId;
                    prams.Add(prm);
                }

                // The inner join leaves out rows whose File_Id has no attachment row. FileFullName
                // joins the file id and type with a dot, e.g. "abc" and "pdf" give "abc.pdf".
                string strSql = "SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type,a.File_id+'.'+b.File_Type AS FileFullName  FROM T_3_BidTender_File a INNER JOIN T_3_Attach_Files b ON a.File_Id=b.Attach_Id ";
                // With every filter empty, no WHERE is added and all joined rows come back.
                if (sbSqlTxt.Length > 0)
                {
                    strSql = strSql + " WHERE " + sbSqlTxt.ToString();
                }

                DataSet dsResults = null;
                dsResults = DALCommon.SelectTableData(strSql, prams);

                return dsResults;
            }
            catch (Exception e)
            {
                // The error is logged before it is thrown again to the caller.
                DalBase.Log.Error(e);
                throw e;
            }
        }
        /// <summary>
        /// Returns every row joined to its attachment name and type, or null when the data set
        /// holds no table.
        /// </summary>
        public static DataTable GetBidTenderFile()
        {
            try
            {
                DataTable dt = null;
                string strSql = "SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type FROM T_3_BidTender_File a INNER JOIN T_3_Attach_Files b ON a.File_Id=b.Attach_Id";
                DataSet ds = DALCommon.SelectTableData(strSql, null);
                if (ds != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                }
                return dt;
            }
            catch
            {
                // Rethrows unchanged; nothing is logged here.
                throw;
            }
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        public static DataTable GetAll()
        {
            try
            {
                DataTable dt = null;
                // Table only, with no join, so rows lacking an attachment are included.
                string strSql = "select * FROM T_3_BidTender_File";
                DataSet ds = DALCommon.SelectTableData(strSql, null);
                if (ds != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                }
                // Null only when no table came back; an empty table is returned as is.
                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据项目编号与供应商ID查询获取记录数据
        /// </summary>
        public static DataTable GetDataByProjIDAndSupplyID(string projID, string supplyID)
        {
            StringBuilder sb = new StringBuilder();
            // The inner query picks the supplier's rows in the project. The WHERE on p.Proj_Id
            // then keeps only rows whose package group is found under the same project, which adds
            // the group name.
            sb.AppendFormat("select r.UUID,r.Proj_Id,r.PackageGroup_Id,r.Create_Time,p.PackGroup_Nm from (select * from T_3_BidTender_File where Proj_Id='{0}' and Supply_Id='{1}') r left join T_3_PackGroup_Info p on r.PackageGroup_Id=p.PackGroup_Id where p.Proj_Id='{2}'", EscapeSql(projID), EscapeSql(supplyID), EscapeSql(projID));
            DataSet ds = DALCommon.SelectTableData(sb.ToString(), null);
            if (ds != null && ds.Tables.Count > 0) return ds.Tables[0];
            else return null;
        }

        /// <summary>
        ///  根据供应商ID查询获取记录数据
        /// </summary>
        public static DataTable GetDataBySupplyID(string supplyID)
        {
            StringBuilder sb = new StringBuilder();
            // Grouping gives each project the supplier has files in once. The left join keeps
            // projects that have no T_3_Proj_Info row, with Project_Nm null.
            sb.AppendFormat("select r.Proj_Id,p.Project_Nm from (select b.Proj_Id from T_3_BidTender_File b where b.Supply_Id='{0}' group by Proj_Id) r left join T_3_Proj_Info p on r.Proj_Id=p.Proj_Id ", EscapeSql(supplyID));
            DataSet ds = DALCommon.SelectTableData(sb.ToString(), null);
            if (ds != null && ds.Tables.Count > 0) return ds.Tables[0];
            else return null;
        }

        /// <summary>
        /// Loads the project's rows for the listed package groups into model objects.
        /// </summary>
        public IList<T_3_BidTender_File> GetModel(string prijID,IList<string> packgroupID)
        {
            string whereString = string.Empty;
            // Joins the ids as quoted literals with commas between them, e.g. ["A","B"] gives
            // 'A','B'.
            for (int i = 0; i < packgroupID.Count; i++)
            {
                if(i + 1 == packgroupID.Count)
                whereString += string.Format("'{0}'", EscapeSql(packgroupID[i]));
                else
                whereString += string.Format("'{0}',", EscapeSql(packgroupID[i]));
            }
           
            string strSql = string.Format("select * from T_3_BidTender_File where Proj_Id='{0}' and PackageGroup_Id in({1})", EscapeSql(prijID), whereString);

            if (DataAccess.IsClosed) DataAccess.Open();
            System.Data.IDataReader read = DataAccess.ExecuteReader(strSql);
            IList<T_3_BidTender_File> modelList = new List<T_3_BidTender_File>();
            // Each column is read through ToString, so a database NULL becomes an empty string in
            // the model.
            while (read.Read())
            {
                T_3_BidTender_File model = new T_3_BidTender_File();
                model.UUID = read["UUID"].ToString();
                model.FILE_ID = read["File_Id"].ToString();
                model.PROJ_ID = read["Proj_Id"].ToString();
                model.PACKAGEGROUP_ID = read["PackageGroup_Id"].ToString();
                model.FILE_URL = read["File_Url"].ToString();
                model.START_DATE = read["Start_Date"].ToString();
                model.FILE_STATE = read["File_State"].ToString();
                model.SUPPLY_ID = read["Supply_Id"].ToString();
                model.CREATE_ID = read["Create_Id"].ToString();
                model.CREATE_TIME = read["Create_Time"].ToString();
                modelList.Add(model);
            }
            // Closes the reader once all rows are read; the connection itself stays open.
            if (read != null) read.Close();
            return modelList;

        }

        /// <summary>
        /// Removes the supplier's rows for the package group in every project; true when at least
        /// one row was deleted.
        /// </summary>
        public bool DeleteModel(string packageGroupID, string supplyID)
        {
            string strSql = string.Format("delete from T_3_BidTender_File where PackageGroup_Id='{0}' and Supply_Id='{1}'",
                EscapeSql(packageGroupID), EscapeSql(supplyID));

            if (DataAccess.IsClosed) DataAccess.Open();
            int result = DataAccess.ExecuteNonQuery(strSql);
            if (result > 0) return true;
            else return false;
        }

        /// <summary>
        /// Sets File_Id on the rows matching all of project, package group and supplier; true when
        /// at least one row changed.
        /// </summary>
        public bool UpdateModel(string prijID, string packageGroupID, string supplyID,string fileID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("update T_3_BidTender_File set File_Id='{0}' where Proj_Id='{1}' ", EscapeSql(fileID), EscapeSql(prijID));
            strSql.AppendFormat("and PackageGroup_Id='{0}' and Supply_Id='{1}'", EscapeSql(packageGroupID), EscapeSql(supplyID));
            if (DataAccess.IsClosed) DataAccess.Open();
            int result = DataAccess.ExecuteNonQuery(strSql.ToString());
            if (result > 0) return true;
            else return false;
        }

        /// <summary>
        /// Same match as the File_Id overload but writes EncryptState, as the integer's text inside
        /// quotes.
        /// </summary>
        public bool UpdateModel(string projId, string packageGroupId, string supplyId, int EncryptState)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("update T_3_BidTender_File set EncryptState='{0}' where Proj_Id='{1}' ",EncryptState.ToString(), EscapeSql(projId));
            strSql.AppendFormat("and PackageGroup_Id='{0}' and Supply_Id='{1}'", EscapeSql(packageGroupId), EscapeSql(supplyId));
            if (DataAccess.IsClosed) DataAccess.Open();
            int result = DataAccess.ExecuteNonQuery(strSql.ToString());
            if (result > 0) return true;
            else return false;
        }

        /// <summary>
        /// Same join and FileFullName as GetBidTenderFileByID, filtered by project and run on
        /// DataAccess directly.
        /// </summary>
        public DataTable GetBidTenderInfo(string projId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type,a.File_id+'.'+b.File_Type AS FileFullName  FROM T_3_BidTender_File a INNER JOIN T_3_Attach_Files b ON a.File_Id=b.Attach_Id ");
            strSql.AppendFormat("where a.Proj_Id  = '{0}'", EscapeSql(projId));
            if (DataAccess.IsClosed) DataAccess.Open();
            DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
            // Null both when no table comes back and when the table has no rows, so callers need
            // only a null check.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return ds.Tables[0];
            else return null;
        }

    }
}
