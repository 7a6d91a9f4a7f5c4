/*
 * Records and reads expert sign-in (arrival) rows in T_3_Expert_Sign. Inserts and the
 * arrival-status updates go through DALCommon with OleDb parameters, whose column sets and types
 * come from InsertFields and UpdateFields. Other methods format escaped values into SQL and run it
 * on DataAccess: one joins expert comparison results with their sign-in status, one counts rows in
 * t_3_expert_score marked 'false', and one sets a status for a whole package group.
 */
namespace ZENROVIA.DAL
{
    #region 引用命名空间
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Data;
    using System.Reflection;
    using System.Data.OleDb;
    using System.Data.SqlClient;

    using ZENROVIA.CommClass;
    using ZENROVIA.Model;
    #endregion

    /// <summary>
    /// 类名：DAL_T_3_Expert_Sign
    /// 描述：表T_3_Expert_Sign数据访问层
    /// </summary>
    public class DAL_T_3_Expert_Sign : DalBase
    {
        /// <summary>
        /// Table name passed to every DALCommon call in this class.
        /// </summary>
        public static readonly string TableName = "T_3_Expert_Sign";

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DAL_T_3_Expert_Sign()
        {
        }//end construcr

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes for use inside quoted SQL literals; null passes through as
            // null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Columns written on insert, with their OleDb types; each key must also be a property name
        /// on T_3_Expert_Sign, as InsertTableData reads values by reflection.
        /// </summary>
        public static IDictionary<string, OleDbType> InsertFields
        {
            get 
            {
                IDictionary<string, OleDbType> Fileds = new Dictionary<string, OleDbType>();

                Fileds.Add("UUID", OleDbType.VarChar);
                Fileds.Add("Expert_Id", OleDbType.VarChar);
                Fileds.Add("Proj_Id", OleDbType.VarChar);
                Fileds.Add("PackGroup_Id", OleDbType.VarChar);
                Fileds.Add("Arrive_Status", OleDbType.VarChar);
                Fileds.Add("Arrive_Date", OleDbType.Date);
                return Fileds;
            }
        }

        /// <summary>
        /// Arrive_Status is the only column here, so the DALCommon update this is passed to sets
        /// just that column.
        /// </summary>
        public static IDictionary<string, OleDbType> UpdateFields
        {
            get
            {
                IDictionary<string, OleDbType> Fileds = new Dictionary<string, OleDbType>();

                Fileds.Add("Arrive_Status", OleDbType.VarChar);
                return Fileds;
            }
        }
        /// <summary>
        /// 根据专家ID获取表[T_3_Expert_Sign]内定的记录数据
        /// </summary>
        public static DataSet GetExpertSignInfoByID(string pExpertId, string pProjId, string pPackGroupId)
        {
            // Adds each non-empty filter and its parameter in the same order, so positional OleDb
            // binding matches; DALCommon receives the table name and the bare condition text.
            try
            {
                StringBuilder sbSqlTxt = new StringBuilder();//构建查询条件语句
                IList<OleDbParameter> prams = new List<OleDbParameter>();
                OleDbParameter prm = null;
                if (!String.IsNullOrEmpty(pExpertId))
                {
                    sbSqlTxt.Append(sbSqlTxt.Length > 0 ? " and Expert_Id = @Expert_Id" : " Expert_Id = @Expert_Id");
                    prm = new OleDbParameter("@Expert_Id", InsertFields["Expert_Id"]);
                    prm.Value = pExpertId;
                    prams.Add(prm);
                }

                if (!String.IsNullOrEmpty(pProjId))
                {
                    sbSqlTxt.Append(sbSqlTxt.Length > 0 ? " and Proj_Id = @Proj_Id" : " Proj_Id = @Proj_Id");
                    prm = new OleDbParameter("@Proj_Id", InsertFields["Proj_Id"]);
                    prm.Value = pProjId;
                    prams.Add(prm);
                }

                if (!String.IsNullOrEmpty(pPackGroupId))
                {
                    sbSqlTxt.Append(sbSqlTxt.Length > 0 ? " and PackGroup_Id = @PackGroup_Id" : " PackGroup_Id = @PackGroup_Id");
                    prm = new OleDbParameter("@PackGroup_Id", InsertFields["PackGroup_Id"]);
                    prm.Value = pPackGroupId;
                    prams.Add(prm);
                }

                DataSet dsResults = null;
                dsResults = DALCommon.SelectTableData(TableName, sbSqlTxt.ToString(), prams);

                return dsResults;
            }
            catch (Exception e)
            {
                DalBase.Log.Error(e);
                throw e;
            }
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        public static bool InsertTableData(T_3_Expert_Sign pModel)
        {
            try
            {
                // Fills one parameter per InsertFields entry, named "@" plus the column, valued
                // from the model property of the same name.
                bool isSc = false;
                IList<OleDbParameter> prams = new List<OleDbParameter>();
                OleDbParameter prm = null;
                PropertyInfo[] propertyInfos = typeof(T_3_Expert_Sign).GetProperties();
                foreach (KeyValuePair<string, OleDbType> kv in InsertFields)
                {
                    PropertyInfo item = typeof(T_3_Expert_Sign).GetProperty(kv.Key);
                    if (item == null)
                    {
                        // A column with no matching model property stops the insert before
                        // anything runs.
                        throw new Exception(string.Format("数据模型找不到对于的专家属性{0}", kv.Key));
                    }
                    prm = new OleDbParameter("@" + kv.Key, kv.Value);
                    prm.Value = item.GetValue(pModel, null);
                    prams.Add(prm);
                }
                isSc = DALCommon.InsertTableData(TableName, InsertFields, prams);

                return isSc;
            }
            catch (Exception e)
            {
                DalBase.Log.Error(e);
                throw e;
            }
        }
        /// <summary>
        /// 根据情况UPDATE
        /// </summary>
        public static bool UpdateArriveStatus(T_3_Expert_Sign pModel)
        {
            try
            {
                bool isSc = false;
                // A null model returns false without touching the database.
                if (pModel == null)
                {
                    return isSc;
                }
                IList<OleDbParameter> prams = new List<OleDbParameter>();

                string strWhere = " UUID=@UUID ";
                // Arrive_Status is added before UUID, matching the SET value then the WHERE value,
                // so positional binding lines up.
                prams.Add(new OleDbParameter("@Arrive_Status", OleDbType.VarChar) { Value = pModel.Arrive_Status });
                prams.Add(new OleDbParameter("@UUID", OleDbType.VarChar) { Value = pModel.UUID });

                isSc = DALCommon.UpdateTableData(TableName, UpdateFields, strWhere, prams);

                return isSc;
            }
            catch (Exception e)
            {
                DalBase.Log.Error(e);
                throw e;
            }
        }

        public static bool UpdateArriveStatus(string pUUID, string pExpertID, string pProjID, string pPackGroupID, int pArriveStatus)
        {
            try
            {
                bool isSc = false;
                IList<OleDbParameter> prams = new List<OleDbParameter>();

                // The status parameter comes first, ahead of the filter values. It is typed
                // VarChar though the value is an int.
                prams.Add(new OleDbParameter("@Arrive_Status", OleDbType.VarChar) { Value = pArriveStatus });
                StringBuilder sb = new StringBuilder();
                if (!string.IsNullOrEmpty(pUUID))
                {
                    sb.Append(sb.Length > 0 ? " AND UUID=@UUID " : " UUID=@UUID ");
                    prams.Add(new OleDbParameter("@UUID", OleDbType.VarChar) { Value = pUUID });
                }
                if (!string.IsNullOrEmpty(pExpertID))
                {
                    sb.Append(sb.Length > 0 ? " AND Expert_Id=@Expert_Id " : " Expert_Id=@Expert_Id ");
                    prams.Add(new OleDbParameter("@Expert_Id", OleDbType.VarChar) { Value = pExpertID });
                }
                if (!string.IsNullOrEmpty(pProjID))
                {
                    sb.Append(sb.Length > 0 ? " AND Proj_Id=@Proj_Id " : " Proj_Id=@Proj_Id ");
                    prams.Add(new OleDbParameter("@Proj_Id", OleDbType.VarChar) { Value = pProjID });
                }
                if (!string.IsNullOrEmpty(pPackGroupID))
                {
                    sb.Append(sb.Length > 0 ? " AND PackGroup_Id=@PackGroup_Id " : " PackGroup_Id=@PackGroup_Id ");
                    prams.Add(new OleDbParameter("@PackGroup_Id", OleDbType.VarChar) { Value = pPackGroupID });
                }

                isSc = DALCommon.UpdateTableData(TableName, UpdateFields, sb.ToString(), prams);

                return isSc;
            }
            catch (Exception e)
            {
                DalBase.Log.Error(e);
                throw e;
            }
        }

        /// <summary>
        /// The left join keeps every expert in T_3_ExpertCompare_Result for the project and package
        /// group. Arrive_Status is null where no sign-in row matches. Rows are sorted by Expert_Id.
        /// </summary>
        public DataSet SelectArriveStatus(string projId, string packGroupId,string quotaKind)
        {
            DataSet ds = new DataSet();
            string[] strSql = new string[2];
            StringBuilder sb = new StringBuilder();
            sb.Append("select er.*,es.Arrive_Status from T_3_ExpertCompare_Result er LEFT JOIN T_3_Expert_Sign es");
            sb.Append(" ON er.Expert_Id = es.Expert_Id and es.Proj_Id=er.Proj_Id and ");
            sb.AppendFormat(" es.PackGroup_Id=er.PackGroup_Id where  er.Proj_Id='{0}'", EscapeSql(projId));
            sb.AppendFormat(" and er.PackGroup_Id='{0}' order by er.Expert_Id", EscapeSql(packGroupId));
            strSql[0] = sb.ToString();
            strSql[1] = string.Format("select count(Assess_Value) from t_3_expert_score where Quota_Kind='{0}' and Proj_Id='{1}' and PackGroup_Id='{2}' and Assess_Value='false'", EscapeSql(quotaKind), EscapeSql(projId), EscapeSql(packGroupId));

            if (DataAccess.IsClosed) DataAccess.Open();
            // Fills the first query into a table named "ds0" on the shared connection, cast to
            // OleDbConnection.
            System.Data.OleDb.OleDbDataAdapter oleDA = new System.Data.OleDb.OleDbDataAdapter(strSql[0], DataAccess.DbConnection as System.Data.OleDb.OleDbConnection);
            oleDA.Fill(ds, "ds0");
            // The connection is closed after the fill, so later calls here reopen it through the
            // IsClosed check.
            DataAccess.Close();
            return ds;
        }

        /// <summary>
        /// 因为该单位表示否决了
        /// </summary>
        public int GetExperStatusCount(string projectId, string packGroupId, string qutoKing)
        {
            if (DataAccess.IsClosed) DataAccess.Open();
            // Counts score rows of the given quota kind in the project and package group whose
            // Assess_Value is the text 'false'.
            string strSql = string.Format("select count(Assess_Value) from t_3_expert_score where Quota_Kind='{0}' and Proj_Id='{1}' and PackGroup_Id='{2}' and Assess_Value='false'", EscapeSql(qutoKing), EscapeSql(projectId), EscapeSql(packGroupId));
            return Convert.ToInt32(DataAccess.ExecuteScalar(strSql));
            
        }

        /// <summary>
        /// Writes statusIndex as Arrive_Status on every sign-in row of the project and package
        /// group, for all experts; returns the count of rows affected.
        /// </summary>
        public int UpdateExperStatus(string projectId, string packGroupId, int statusIndex)
        {
            if (DataAccess.IsClosed) DataAccess.Open();
            string strSql = string.Format("update T_3_Expert_Sign set Arrive_Status='{0}' where Proj_Id='{1}' and PackGroup_Id='{2}'", statusIndex, EscapeSql(projectId), EscapeSql(packGroupId));
            return Convert.ToInt32(DataAccess.ExecuteNonQuery(strSql));
        }

    }
}
