/*
 * Builds the SELECT statements for one export step and hands them to BLL_ExportData, which runs
 * them and renders the results as XML. A constructor fixes the project ids and tool code, plus
 * either a plan id or package-group ids. QuerySql then maps each table name to a query chosen by
 * the tool code and filtered by those ids. Each GetXmlData or GetXmlDataNew call reads QuerySql
 * again, so the queries are regenerated and table schemas re-read every time. Static helpers read
 * or update tables with positional OLE DB parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using ZENROVIA.DAL;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 项目数据导出
    /// </summary>
    public class ManageExportData
    {
        #region 导出的数据 全部通过字典对象获得 成员变量类型不要修改
        /// <summary>
        /// Project ids that go into the Proj_Id IN (...) filter of every query; must be set before
        /// QuerySql is read.
        /// </summary>
        private IList<string> _proj_id;

        /// <summary>
        /// When set by the package-group constructor this is already a comma list of quoted,
        /// escaped ids, and QuerySql inserts it unchanged inside IN (...).
        /// </summary>
        private string _packgroup_id;

        /// <summary>
        /// Tool code that selects which group of tables QuerySql queries.
        /// </summary>
        private string _toolcode;

        /// <summary>
        /// 项目或采购实施计划Id
        /// </summary>
        private string _sche_Id;

        /// <summary>
        /// 项目或采购实施计划Id
        /// </summary>
        public string Sche_Id
        {
            get { return _sche_Id; }
            set { _sche_Id = value; }
        }
        
        public IList<string> Proj_Id
        {
            get { return _proj_id; }
            set { _proj_id = value; }
        }

        public string PackGroup_Id
        {
            get { return _packgroup_id; }
            set { _packgroup_id = value; }
        }

        /// <summary>
        /// 标段工具类型，确定查询对象
        /// </summary>
        public string ToolCode
        {
            get { return _toolcode; }
            set { _toolcode = value; }
        }

        public IDictionary<string, string> QuerySql
        {
            get
            {
                // Rebuilt on every read. Example: Proj_Id ["p1", "p'2"] gives the filter WHERE
                // Proj_Id IN( 'p1','p''2' ). A null Proj_Id throws, and an unmatched ToolCode
                // leaves the dictionary empty.
                IDictionary<string, string> sqlDic = new Dictionary<string, string>();
                string scheId = EscapeLiteral(Sche_Id);
                string strWhere = " WHERE Proj_Id IN( ";
                for (int i = 0; i < Proj_Id.Count; i++)
                {
                    if (i == Proj_Id.Count - 1)
                    {
                        strWhere += string.Format("'{0}'", EscapeLiteral(Proj_Id[i]));
                    }
                    else
                    {
                        strWhere += string.Format("'{0}',", EscapeLiteral(Proj_Id[i]));
                    }
                }
                strWhere += " )";
                // Each case adds its own tables. gs5g03 also filters by PackGroup_Id, and gs5g02
                // filters plan tables by the escaped Sche_Id, which is empty text when no plan id
                // was given.
                switch (ToolCode)
                {
                    //评标
                    case "gs5g04":
                        sqlDic.Add("T_3_Supply_Sign", "SELECT " + GetTableCommonInfo("T_3_Supply_Sign") + " FROM T_3_Supply_Sign " + strWhere);
                        sqlDic.Add("T_3_Expert_Score", "SELECT " + GetTableCommonInfo("T_3_Expert_Score") + " FROM T_3_Expert_Score " + strWhere);
                        sqlDic.Add("T_3_Price_Score_Info", "SELECT " + GetTableCommonInfo("T_3_Price_Score_Info") + " FROM T_3_Price_Score_Info " + strWhere);
                        sqlDic.Add("T_3_Result_Total", "SELECT " + GetTableCommonInfo("T_3_Result_Total") + " FROM T_3_Result_Total " + strWhere);
                        sqlDic.Add("T_3_BidConfirm_Advise", "SELECT " + GetTableCommonInfo("T_3_BidConfirm_Advise") + " FROM T_3_BidConfirm_Advise " + strWhere);
                        sqlDic.Add("T_3_Confirm_BidEva_Rpt", "SELECT " + GetTableCommonInfo("T_3_Confirm_BidEva_Rpt") + " FROM T_3_Confirm_BidEva_Rpt " + strWhere);
                        sqlDic.Add("T_3_BidEva_Rpt", "SELECT " + GetTableCommonInfo("T_3_BidEva_Rpt") + " FROM T_3_BidEva_Rpt " + strWhere);
                        break;
                    // 开标
                    case "gs5g03":
                        sqlDic.Add("T_4_BIDTENDER_SIGN", "SELECT " + GetTableCommonInfo("T_4_BIDTENDER_SIGN") + " FROM T_4_BIDTENDER_SIGN " + strWhere + " and Proj_Items_Id in (" + PackGroup_Id + ") ");
                        sqlDic.Add("T_4_ATTACH_FILES", "SELECT " + GetTableCommonInfo("T_4_ATTACH_FILES") + " FROM T_4_ATTACH_FILES where Business_Id in (" + PackGroup_Id + ") ");

                        sqlDic.Add("T_4_PACT", "SELECT " + GetTableCommonInfo("T_4_PACT") + " FROM T_4_PACT " + strWhere);
                        sqlDic.Add("T_4_BIDTENDER_DISCOUNT", "SELECT " + GetTableCommonInfo("T_4_BIDTENDER_DISCOUNT") + " FROM T_4_BIDTENDER_DISCOUNT " + strWhere + " and Proj_Items_Id in (" + PackGroup_Id + ") ");
                        break;
                    // 采购执行计划
                    case "gs5g02":
                        sqlDic.Add("T_4_Proj_Info", "SELECT " + GetTableCommonInfo("T_4_Proj_Info") + " FROM T_4_Proj_Info " + strWhere);
                        sqlDic.Add("T_4_Proj_Items", "SELECT " + GetTableCommonInfo("T_4_Proj_Items") + " FROM T_4_Proj_Items " + strWhere);
                        sqlDic.Add("T_4_Sche_Items", "SELECT " + GetTableCommonInfo("T_4_Sche_Items") + " FROM T_4_Sche_Items where Sche_Id='" + scheId + "'");
                        sqlDic.Add("T_4_Sche_Exec_Scope", "SELECT " + GetTableCommonInfo("T_4_Sche_Exec_Scope") + " FROM T_4_Sche_Exec_Scope where Sche_Id='" + scheId + "'");
                        // Only this table is read with SELECT *, so its columns keep their plain
                        // names and nulls rather than the _1 aliases.
                        sqlDic.Add("T_4_Impl_Sche", "SELECT * FROM T_4_Impl_Sche where Sche_Id='" + scheId + "'");
                        sqlDic.Add("T_4_RATING_QUOTA", "SELECT " + GetTableCommonInfo("T_4_RATING_QUOTA") + " FROM T_4_RATING_QUOTA " + strWhere);
                        sqlDic.Add("T_4_Attach_Files", "SELECT " + GetTableCommonInfo("T_4_Attach_Files") + " FROM T_4_Attach_Files where Business_Id='" + scheId + "'");
                        break;
                    // 采购申请
                    case "gs5g01":
                        sqlDic.Add("T_3_Req", "SELECT " + GetTableCommonInfo("T_3_Req") + " FROM T_3_Req " + strWhere);
                        sqlDic.Add("T_3_Proj_Info", "SELECT " + GetTableCommonInfo("T_3_Proj_Info") + " FROM T_3_Proj_Info " + strWhere);
                        break;

                }
                return sqlDic;
            }
        }

        #endregion

        /// <summary>
        /// Created by every constructor; the XML methods still check it for null.
        /// </summary>
        private BLL_ExportData ExportDataObj = null;

        public ManageExportData()
        {
            ExportDataObj=new BLL_ExportData();
        }

        /// <summary>
        /// Overload for plan exports that need Sche_Id.
        /// </summary>
        public ManageExportData(IList<string> pProj_Id, string pToolCode, string sche_Id)
        {
            ExportDataObj = new BLL_ExportData();
            ToolCode = pToolCode;
            Proj_Id = pProj_Id;
            Sche_Id = sche_Id;
        }

        /// <summary>
        /// Leaves Sche_Id null, which EscapeLiteral turns into empty text in the gs5g02 queries.
        /// </summary>
        public ManageExportData(IList<string> pProj_Id, string pToolCode)
        {
            ExportDataObj = new BLL_ExportData();
            ToolCode = pToolCode;
            Proj_Id = pProj_Id;
        }

        public ManageExportData(IList<string> pProj_Id, IList<string> packageGroupID, string pToolCode)
        {
            ExportDataObj = new BLL_ExportData();
            Proj_Id = pProj_Id;
            // This local shadows the property, so the quoted list is built here and assigned
            // through this. at the end. Example: ids a and b give 'a','b'; an empty list gives an
            // empty string. Sche_Id stays null in this overload.
            string PackGroup_Id = string.Empty;
            for (int i = 0; i < packageGroupID.Count; i++)
            {
                if (i + 1 == packageGroupID.Count)
                    PackGroup_Id += string.Format("'{0}'", EscapeLiteral(packageGroupID[i]));
                else
                    PackGroup_Id += string.Format("'{0}',", EscapeLiteral(packageGroupID[i]));
            }
            ToolCode = pToolCode;
            this.PackGroup_Id = PackGroup_Id;
        }
        
        /// <summary>
        /// 将数据实体转化为Xml格式
        /// </summary>
        /// <returns>返回应用数据Xml对象</returns>
        public string GetXmlData()
        {
            // Runs the queries through FindData before asking for the XML; returns an empty string
            // when there is no export object.
            string xmlData = string.Empty;
            if (ExportDataObj != null)
            {
                ExportDataObj.FindData(QuerySql);
                xmlData = ExportDataObj.GetXmlData();
            }
            return xmlData;
        }

        /// <summary>
        /// 将数据实体转化为Xml格式
        /// </summary>
        /// <returns>返回应用数据Xml对象</returns>
        public IDictionaryManager<string,string> GetXmlDataNew()
        {
            // Like GetXmlData, but returns the per-table results in a sorted-list dictionary,
            // which is empty when there is no export object.
            IDictionaryManager<string, string> xmlData = new SortedListManager<string, string>();
            if (ExportDataObj != null)
            {
                ExportDataObj.FindData(QuerySql);
                xmlData = ExportDataObj.GetXmlDataNew();
            }
            return xmlData;
        }

        /// <summary>
        /// 得到表当前结构（字段名|字段类型）
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <returns>表结构</returns>
        private string GetTableCommonInfo(string pTableName)
        {
            // Opens its own connection and throws when the database reports no columns for the
            // table.
            using (OleDbConnection Conn = new OleDbConnection(DALCommon.ConnectionString))
            {
                Conn.Open();
                DataTable dt = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, pTableName, null });
                if (dt == null || dt.Rows.Count == 0)
                {
                    throw new Exception(string.Format("数据库中不存在表{0}.", pTableName));
                }

                //获取Table结构信息
                StringBuilder SB = new StringBuilder();
                string ColumnName = string.Empty;
                int DataType = 0;
                string strFormat = " IIF(ISNULL({0}),{1},{2}) AS {3}_1 ";
                string strDateFormat = " FORMAT(IIF(ISNULL({0}),Now(),{1}),'c')  AS {2}_1 ";
                string strResult = string.Empty;
                int intCount = 0;
                DataView dataView = dt.DefaultView;
                // Sorting by ORDINAL_POSITION keeps the select list in the table's own column
                // order.
                dataView.Sort = "ORDINAL_POSITION";
                foreach (DataRowView row in dataView)
                {
                    intCount++;
                    strResult = string.Empty;
                    ColumnName = row["COLUMN_NAME"].ToString();
                    DataType = int.Parse(row["DATA_TYPE"].ToString());
                    // Each column becomes an IIF(ISNULL(...)) expression aliased with a _1 suffix.
                    // Numeric codes default to 0, code 7 to the current time formatted with 'c',
                    // and everything else to a single space. Example: Amount of type 131 becomes
                    // IIF(ISNULL(Amount),0,Amount) AS Amount_1.
                    switch (DataType)
                    {
                        case 2://real
                        case 3://float
                        case 4://float
                        case 5://float
                        case 6://decimal
                        case 11://bit
                        case 17://tinyint
                        case 131://numeric
                            strResult = string.Format(strFormat, ColumnName, 0, ColumnName, ColumnName);
                            break;
                        case 7://date
                            strResult = string.Format(strDateFormat, ColumnName, ColumnName, ColumnName);
                            break;
                        default://display
                            strResult = string.Format(strFormat, ColumnName, "' '", ColumnName, ColumnName);
                            break;
                    }

                    // Every entry except the last one counted gets a trailing comma.
                    if (intCount == dt.Rows.Count)
                    {
                        SB.Append(strResult);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(strResult))
                        {
                            SB.Append(strResult + ",");
                        }
                    }
                }

                return SB.ToString();
            }
        }
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeLiteral(object value)
        {
            // Same escaping as in ImportDataBLL: single quotes are doubled and null becomes empty
            // text.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 更新文件名称
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <param name="pFiledName">字段名</param>
        /// <param name="pFiledValue">值</param>
        /// <param name="pUUID">唯一值</param>
        public static bool UpdateFileName(string pTableName,string pFiledName,string pFiledValue,string pUUID)
        {
            try
            {
                // Only the value and the UUID are parameters; table and field names go straight
                // into the text. OLE DB binds ? markers by position, so the value must be added
                // before the UUID, and the parameter names are only labels. Nulls are sent as
                // empty strings.
                string Sqlstain = string.Format("UPDATE {0} SET {1}=? WHERE UUID=?", pTableName, pFiledName);
                IList<OleDbParameter> parameters = new List<OleDbParameter>();
                parameters.Add(new OleDbParameter("@FiledValue", pFiledValue ?? string.Empty));
                parameters.Add(new OleDbParameter("@UUID", pUUID ?? string.Empty));
                return DALCommon.ExecuteSql(Sqlstain, parameters);
            }
            catch { throw; }
        }
        public static DataTable GetTableData(string pTableName,string pFileds,IList<string> pProjID)
        {
            try
            {
                // Returns null for an empty table name, or when the query does not yield exactly
                // one table. An empty field list selects all columns.
                DataTable dtResult=null;
                if (string.IsNullOrEmpty(pTableName))
                {
                    return dtResult;
                }
                if(string.IsNullOrEmpty(pFileds))
                {
                    pFileds = "*";
                }
                string strSqlstain = string.Format("SELECT {0} FROM {1} ", pFileds, pTableName);
                IList<OleDbParameter> parameters = null;
                if (pProjID != null && pProjID.Count > 0)
                {
                    parameters = new List<OleDbParameter>();
                    // One ? per id, bound in list order. Example: two ids give WHERE Proj_Id IN
                    // (?,?). With a null or empty list no filter is added and the whole table is
                    // read.
                    strSqlstain += "WHERE Proj_Id IN (";
                    strSqlstain += string.Join(",", pProjID.Select(p => "?").ToArray());
                    strSqlstain += ")";
                    foreach (string projID in pProjID)
                    {
                        parameters.Add(new OleDbParameter("@Proj_Id" + parameters.Count, projID ?? string.Empty));
                    }
                }
                DataSet dsData = DALCommon.SelectTableData(strSqlstain, parameters);
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    dtResult = dsData.Tables[0];
                }
                return dtResult;
            }
            catch { throw; }
        }
    }
}
