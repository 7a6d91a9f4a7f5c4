/*
 * Reads and writes rows of the T_4_BidTender_File table, whose rows are keyed by project, package
 * group and supplier and point to attachment files. The instance methods build SQL text with each
 * string value quoted through EscapeSql and run it through the inherited DataAccess object; some
 * of them open that connection first if it is closed. The static methods instead collect
 * OleDbParameter objects, typed from the InsertFields map or set directly, and pass the SQL and
 * the list to DALCommon.SelectTableData, then hand back the first table of the result. Update and
 * delete methods report success as the number of affected rows or as whether that number is above
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 数据访问类:T_4_BidTender_File
    /// </summary>
    public class DAL_T_4_BidTender_File : ZENROVIA.CommClass.DalBase
    {
        public DAL_T_4_BidTender_File()
        { }

        /// <summary>
        /// Doubles each single quote so the value stays inside the surrounding '...' literal, e.g.
        /// O'Neil becomes O''Neil; null is passed through as null, which string.Format then writes
        /// as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

         ///<summary>
        /// 插入询价书文件表数据
        ///<summary>
        public int InsertBidTender_File(string Proj_Id,string PackGroup_Id,string File_Url,string Create_Id,string SUPPLY_ID)
        {
            // Inserts one row and returns the affected-row count from DataAccess, normally 1.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_4_BidTender_File(UUID,File_Id,Proj_Id,PackageGroup_Id,File_Url,Start_Date,File_State,Supply_Id,Create_Id,Create_Time)");
            // UUID is a fresh Guid with its hyphens removed (32 hex characters); File_State starts
            // at "01"; Start_Date and Create_Time each read DateTime.Now separately, formatted as
            // yyyy-MM-dd HH:mm:ss, so the two can differ by a tick.
            strSql.AppendFormat(" values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}')",
                System.Guid.NewGuid().ToString().Trim().Replace("-", ""), EscapeSql(File_Url), EscapeSql(Proj_Id), EscapeSql(PackGroup_Id), EscapeSql(File_Url),
                System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "01",EscapeSql(SUPPLY_ID), EscapeSql(Create_Id),
                System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return DataAccess.ExecuteNonQuery(strSql.ToString());
        }
        ///<summary>
        /// 修改询价书文件表数据 
        ///<summary>
        public int UpdateBidTender_File(string Proj_Id, string PackGroup_Id,string File_Id)
        {
            // Changes File_Id and Start_Date on every row of the project and package group,
            // whatever the supplier, and returns how many rows changed (0 if none matched).
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_BidTender_File ");
            // ToShortDateString follows the current culture and carries no time of day, so this
            // Start_Date text can have a different layout from the one written by
            // InsertBidTender_File.
            strSql.AppendFormat(" set File_Id='{0}',Start_Date='{1}' where Proj_Id='{2}' and PackageGroup_Id='{3}'",
                                  EscapeSql(File_Id), DateTime.Now.ToShortDateString()
                                  , EscapeSql(Proj_Id), EscapeSql(PackGroup_Id));
            return DataAccess.ExecuteNonQuery(strSql.ToString());
        }

        ///<summary>
        /// 检查该标段下的文件是否已经上传
        ///<summary>
        public int CheckExists(string Proj_Id,string PackageGroup_Id)
        {
            // Returns how many rows exist for the project and package group; 0 means nothing has
            // been uploaded yet, and any value above 1 means several suppliers' rows share that
            // pair.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(*) from T_4_BidTender_File where Proj_Id='{0}' and PackageGroup_Id='{1}'", EscapeSql(Proj_Id), EscapeSql(PackageGroup_Id));
            // The unboxing cast requires the scalar to come back as a boxed int; any other type or
            // a null result throws here.
            return (int)DataAccess.ExecuteScalar(strSql.ToString());
        }

        /// <summary>
        /// 对应数据表的字段名称及类型
        /// </summary>
        public static IDictionary<string, OleDbType> InsertFields
        {
            get
            {
                // A new dictionary is built on every read, so callers may change the returned map
                // without affecting later reads; the static query method below takes its parameter
                // types from it by column name.
                IDictionary<string, OleDbType> oleParams = new Dictionary<string, System.Data.OleDb.OleDbType>();
                oleParams.Add("File_Id", OleDbType.VarChar);
                oleParams.Add("Proj_Id", OleDbType.VarChar);
                oleParams.Add("PackageGroup_Id", OleDbType.VarChar);
                oleParams.Add("Supply_Id", OleDbType.VarChar);
                oleParams.Add("File_Url", OleDbType.VarChar);
                // Start_Date is the only date-typed entry; every other column here is VarChar.
                oleParams.Add("Start_Date", OleDbType.DBDate);
                oleParams.Add("File_State", OleDbType.VarChar);

                return oleParams;
            }
        }

        public static readonly string TableName = "T_4_BidTender_File";

        #region 询价书查询相关


        /// <summary>
        /// 根据文件ID查询对应的询价书数据
        /// </summary>
        public static System.Data.DataSet GetBidTenderFileByID(string pFileId, string pProjId, string pPackGroupId, string pOrgId)
        {
            try
            {
                #region 条件拼写

                // Each non-empty argument adds one condition and one parameter; conditions after
                // the first are prefixed with "and". With only pProjId and pOrgId set the clause
                // is " a.Proj_Id = @Proj_Id and a.Supply_Id = @Supply_Id".
                StringBuilder sbwhere = new StringBuilder();
                // Parameters are added in the same order as their placeholders appear in the text,
                // which matters because OleDb binds parameters by position, not by name.
                IList<OleDbParameter> listParam = new List<OleDbParameter>();
                OleDbParameter oleParam = null;

                #region 文件ID附加参数

                if (!string.IsNullOrEmpty(pFileId))
                {
                    sbwhere.Append(sbwhere.Length > 0 ? " and a.File_Id = @File_Id" : " a.File_Id = @File_Id");

                    oleParam = new OleDbParameter("@File_Id", DAL_T_4_BidTender_File.InsertFields["File_Id"]);
                    oleParam.Value = pFileId;
                    listParam.Add(oleParam);
                }

                #endregion

                #region 项目编号附加参数

                if (!string.IsNullOrEmpty(pProjId))
                {
                    sbwhere.Append(sbwhere.Length > 0 ? " and a.Proj_Id = @Proj_Id" : " a.Proj_Id = @Proj_Id");

                    oleParam = new OleDbParameter("@Proj_Id", DAL_T_4_BidTender_File.InsertFields["Proj_Id"]);
                    oleParam.Value = pProjId;
                    listParam.Add(oleParam);
                }

                #endregion

                #region 打包组ID附加参数

                if (!string.IsNullOrEmpty(pPackGroupId))
                {
                    sbwhere.Append(sbwhere.Length > 0 ? " and a.PackageGroup_Id = @PackGroup_Id" : " a.PackageGroup_Id = @PackGroup_Id");

                    oleParam = new OleDbParameter("@PackGroup_Id", DAL_T_4_BidTender_File.InsertFields["PackageGroup_Id"]);
                    oleParam.Value = pPackGroupId;
                    listParam.Add(oleParam);
                }

                #endregion

                #region 供应商ID附加参数

                if (!string.IsNullOrEmpty(pOrgId))
                {
                    sbwhere.Append(sbwhere.Length > 0 ? " and a.Supply_Id = @Supply_Id" : " a.Supply_Id = @Supply_Id");

                    oleParam = new OleDbParameter("@Supply_Id", DAL_T_4_BidTender_File.InsertFields["Supply_Id"]);
                    oleParam.Value = pOrgId;
                    listParam.Add(oleParam);
                }

                #endregion

                #endregion

                // FileFullName joins File_id, a dot and the attachment's File_Type, e.g. F01 and
                // pdf give F01.pdf; the inner join drops rows with no matching attachment.
                string sqlText = @"SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type,a.File_id+'.'+b.File_Type AS FileFullName  FROM T_4_BidTender_File a INNER JOIN T_4_Attach_Files b ON a.File_Id=b.Attach_Id ";

                // With all four filters empty no WHERE is added and every joined row is returned.
                if (sbwhere.Length > 0)
                {
                    sqlText += " WHERE " + sbwhere.ToString();
                }

                System.Data.DataSet resultData = null;
                resultData = DALCommon.SelectTableData(sqlText, listParam);
                return resultData;

            }
            catch (Exception e)
            {
                // The exception is logged and then thrown again to the caller.
                ZENROVIA.CommClass.DalBase.Log.Error(e);
                throw e;
            }
        }

        #endregion

        #region 获取询价书所有数据
        public static System.Data.DataTable GetBidTenderFile()
        {
            try
            {
                System.Data.DataTable resultData = null;

                // Returns every joined row with the attachment name and type, the first table of
                // the result, or null when no table comes back.
                string sqlText = @"SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type FROM T_4_BidTender_File a INNER JOIN T_3_Attach_Files b ON a.File_Id=b.Attach_Id";

                System.Data.DataSet ds = DALCommon.SelectTableData(sqlText, null);

                if (ds != null && ds.Tables.Count > 0)
                {
                    resultData = ds.Tables[0];
                }

                return resultData;
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region 获取T_4_BidTender_File表所有数据

        /// <summary>
        /// 获取T_4_BidTender_File表所有数据
        /// </summary>
        public static System.Data.DataTable GetAll()
        {
            try
            {
                System.Data.DataTable resultData = null;

                // Returns the whole table unfiltered, or null when the result holds no table.
                string sqlText = @"select * FROM T_4_BidTender_File";

                System.Data.DataSet ds = DALCommon.SelectTableData(sqlText, null);

                if (ds != null && ds.Tables.Count > 0)
                {
                    resultData = ds.Tables[0];
                }

                return resultData;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 根据项目ID获取项目的基本信息
        /// <summary>
        /// 根据项目ID 获取项目的基本信息
        /// </summary>
        public static DataTable GetDataByProjIDAndSupplyID(string projID, string supplyID)
        {
            StringBuilder strSql = new StringBuilder();
            // Only projID filters the rows; supplyID does not take part in the query.
            strSql.Append(@"select * from T_4_Proj_Items where Proj_Id=@Proj_Id");

            IList<OleDbParameter> listParam = new List<OleDbParameter>();
            OleDbParameter oleParam = new OleDbParameter("@Proj_Id", OleDbType.VarChar);
            // A null projID is sent as an empty string, so it matches only rows whose Proj_Id is
            // empty.
            oleParam.Value = projID == null ? string.Empty : projID;
            listParam.Add(oleParam);

            DataSet data = DALCommon.SelectTableData(strSql.ToString(), listParam);

            if (data != null && data.Tables.Count > 0)
            {
                return data.Tables[0];
            }
            else
                return null;
        }
        #endregion

        #region 根据供应商ID获取相应的项目
        public static DataTable GetDataBySupplyID(string supplyID)
        {
            StringBuilder strSql = new StringBuilder();
            // The inner query lists each project the supplier has a row for once, via GROUP BY;
            // the left join then adds Project_Nm, which is null when T_3_Proj_Info has no row for
            // that project.
            strSql.Append(@"select r.Proj_Id,p.Project_Nm from (select b.Proj_Id from T_4_BidTender_File b where b.Supply_Id=@Supply_Id group by Proj_Id) r left join T_3_Proj_Info p on r.Proj_Id=p.Proj_Id ");

            IList<OleDbParameter> listParam = new List<OleDbParameter>();
            OleDbParameter oleParam = new OleDbParameter("@Supply_Id", OleDbType.VarChar);
            // A null supplyID is sent as an empty string rather than as a database null.
            oleParam.Value = supplyID == null ? string.Empty : supplyID;
            listParam.Add(oleParam);

            DataSet data = DALCommon.SelectTableData(strSql.ToString(), listParam);

            if (data != null && data.Tables.Count > 0)
            {
                return data.Tables[0];
            }
            else
                return null;
        }

        #endregion

        /// <summary>
        /// 根据项目ID、打包组ID查询询价书
        /// </summary>
        public IList<T_4_BidTender_File> GetModel(string prijID, IList<string> packgroupID)
        {
            string str = string.Empty;
            // Builds a comma-separated list of quoted IDs with no trailing comma: A and B give
            // 'A','B', a single C gives 'C'.
            for (int i = 0; i < packgroupID.Count; i++)
            {
                if (i + 1 == packgroupID.Count)
                    str += string.Format("'{0}'", EscapeSql(packgroupID[i]));
                else
                    str += string.Format("'{0}',", EscapeSql(packgroupID[i]));
            }

            string sql = string.Format(@"select * from T_4_BidTender_File where Proj_Id='{0}' and PackageGroup_Id in({1})", EscapeSql(prijID), str);

            if (DataAccess.IsClosed) DataAccess.Open();
            IDataReader idr = DataAccess.ExecuteReader(sql);
            IList<T_4_BidTender_File> files = new List<T_4_BidTender_File>();
            // Each column is turned into text with ToString, so a database null becomes an empty
            // string in the model; Start_Date and Create_Time arrive as the provider's text form
            // of the stored value.
            while (idr.Read())
            {
                T_4_BidTender_File file = new T_4_BidTender_File();
                file.UUID = idr["UUID"].ToString();
                file.FILE_ID = idr["File_Id"].ToString();
                file.PROJ_ID = idr["Proj_Id"].ToString();
                file.PACKAGEGROUP_ID = idr["PackageGroup_Id"].ToString();
                file.FILE_URL = idr["File_Url"].ToString();
                file.START_DATE = idr["Start_Date"].ToString();
                file.FILE_STATE = idr["File_State"].ToString();
                file.SUPPLY_ID = idr["Supply_Id"].ToString();
                file.CREATE_ID = idr["Create_Id"].ToString();
                file.CREATE_TIME = idr["Create_Time"].ToString();
                files.Add(file);
            }
            // Closing the reader releases the connection for later commands on the same DataAccess
            // object.
            idr.Close();
            return files;
        }
        /// <summary>
        /// 根据打包组ID、供应商ID删除询价书
        /// </summary>
        public bool DeleteModel(string packageGroupID, string supplyID)
        {
            // Matches on package group and supplier only, so rows of that pair in any project are
            // removed; returns true when at least one row was deleted.
            string sql = string.Format(@"delete from T_4_BidTender_File where PackageGroup_Id='{0}' and Supply_Id='{1}'", EscapeSql(packageGroupID), EscapeSql(supplyID));

            if (DataAccess.IsClosed) DataAccess.Open();

            int count = DataAccess.ExecuteNonQuery(sql);
            if (count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        public bool UpdateModel(string prijID, string packageGroupID, string supplyID, string fileID)
        {
            StringBuilder sb = new StringBuilder();
            // Sets File_Id only on the row or rows matching project, package group and supplier;
            // true when at least one row changed, false when none matched.
            sb.AppendFormat(@"update T_4_BidTender_File set File_Id='{0}' where Proj_Id='{1}' ", EscapeSql(fileID), EscapeSql(prijID));
            sb.AppendFormat("and PackageGroup_Id='{0}' and Supply_Id='{1}'", EscapeSql(packageGroupID), EscapeSql(supplyID));

            if (DataAccess.IsClosed) DataAccess.Open();

            int count = DataAccess.ExecuteNonQuery(sb.ToString());
            if (count > 0)
                return true;
            else
                return false;
        }

        public bool UpdateModel(string projId, string packageGroupId, string supplyId, int EncryptState)
        {
            StringBuilder sb = new StringBuilder();
            // The int is written as a quoted string literal; it needs no escaping because its text
            // cannot contain a quote. Returns true when any row changed.
            sb.AppendFormat("update T_4_BidTender_File set EncryptState='{0}' where Proj_Id='{1}' ", EncryptState.ToString(), EscapeSql(projId));
            sb.AppendFormat("and PackageGroup_Id='{0}' and Supply_Id='{1}'", EscapeSql(packageGroupId), EscapeSql(supplyId));

            if (DataAccess.IsClosed) DataAccess.Open();

            int count = DataAccess.ExecuteNonQuery(sb.ToString());
            if (count > 0)
                return true;
            else
                return false;
        }

        
        /// <summary>
        /// 下载供应商标准询价书文件
        /// </summary>
        public DataTable GetBidTenderInfo(string projId)
        {
            StringBuilder sb = new StringBuilder();
            // Same join and FileFullName as GetBidTenderFileByID, but the attachment table is
            // T_3_Attach_Files and the project filter is written into the SQL text instead of
            // passed as a parameter.
            sb.Append(@"SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type,a.File_id+'.'+b.File_Type AS FileFullName  FROM T_4_BidTender_File a INNER JOIN T_3_Attach_Files b ON a.File_Id=b.Attach_Id ");
            sb.AppendFormat("where a.Proj_Id  = '{0}'", EscapeSql(projId));
            if (DataAccess.IsClosed) DataAccess.Open();
            DataSet data = DataAccess.ExecuteDataset(sb.ToString());

            // Unlike the other queries here, an empty result also yields null, so callers get
            // either at least one row or null.
            if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
                return data.Tables[0];
            else
                return null;
        }


    }
}
