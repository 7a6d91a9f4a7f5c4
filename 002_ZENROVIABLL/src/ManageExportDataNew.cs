/*
 * Builds the export for one project and tool. QuerySql picks the tables to read by ToolCode and
 * builds a SELECT for each, using GetTableCommonInfo to read the table's columns from the OLE DB
 * schema and give each one a NULL default and an _1 alias. The resulting map goes to a
 * BLL_ExportData_New instance, whose GetXmlData or GetXmlDataNew renders it. Proj_Id, ToolCode
 * and, for attachments, Attach_id_list must be set before a Get call, because QuerySql reads them
 * each time. Call only one Get method, once per instance. Two static helpers update one field by
 * UUID and read a project's rows from a named table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using ZENROVIA.DAL;
using System.Data;
using System.Data.OleDb;
using ZENROVIA.CommClass;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 导出数据类。
    /// 公开类。
    /// </summary>
    public class ManageExportDataNew
    {
        //标段id
        private string _proj_id;

        /// <summary>
        /// 标段id。
        /// </summary>
        public string Proj_Id
        {
            get { return _proj_id; }
            set { _proj_id = value; }
        }

        /// <summary>
        /// 包组id.
        /// </summary>
        private string _packgroup_id;

        /// <summary>
        /// 包组id.
        /// </summary>
        public string PackGroup_Id
        {
            get { return _packgroup_id; }
            set { _packgroup_id = value; }
        }

        /// <summary>
        /// 当前工具编号.
        /// </summary>
        private string _toolcode;

        /// <summary>
        /// 当前工具编号.
        /// </summary>
        public string ToolCode
        {
            get { return _toolcode; }
            set { _toolcode = value; }
        }
        private List<string> _attach_id_list;
        public List<string> Attach_id_list
        {
            get { return _attach_id_list; }
            set { _attach_id_list = value; }
        }
        /// <summary>
        /// 查询语句
        /// </summary>
        public IDictionary<string, string> QuerySql
        {
            get
            {
                IDictionary<string, string> dicval = new Dictionary<string, string>();
                // Quotes in Proj_Id are doubled so the value stays inside its string literal, and
                // a null id is compared as an empty string.
                string strWhereOne = string.Format(" WHERE Proj_Id  = '{0}' ", (Proj_Id ?? string.Empty).Replace("'", "''"));
                StringBuilder sb = new StringBuilder();
                // For example, ids a and b first give WHERE Attach_Id IN( 'a','b', and removing
                // the last character and appending the bracket leaves WHERE Attach_Id IN( 'a','b'
                // ). Without ids sb stays empty, and the T_4_Attach_Files query below then has no
                // WHERE clause.
                if (Attach_id_list != null && Attach_id_list.Count > 0)
                {
                    sb.Append(" WHERE Attach_Id IN( ");
                    foreach (string strval in Attach_id_list)
                    {
                        sb.AppendFormat("'{0}',", strval);
                    }
                    sb.Remove(sb.Length - 1, 1).Append(" )");
                }
                // ToolCode is matched exactly, lower case included; any other code, or null, gives
                // an empty map, and the Get methods then return an empty result.
                switch (ToolCode)
                {
                    #region G5G04-专家评标软件.

                    case "gs5g04":
                        // Each query is SELECT plus the column list from GetTableCommonInfo, so
                        // every table named in this switch must exist in the database or building
                        // the map throws.
                        dicval.Add("T_4_Expert_Score_Total", string.Format("SELECT {0} FROM T_4_Expert_Score_Total "
                            , GetTableCommonInfo("T_4_Expert_Score_Total")) + strWhereOne);
                        // With the total above, the nine tables UploadData requires: those CtrlGS5_04_UploadData
                        // names (GetEntityTableNameList) but T_3_Result_Total, which this program never writes, and
                        // T_4_Proj_Info, which the upload marks 32 itself (only the project entry, gs5g01, exports
                        // its project); attachments are those of the files its upload passes sent (Attach_id_list).
                        foreach (string table in new[] { "T_4_Supply_Sign", "T_4_BidTender_Discount", "T_4_Expert_Score", "T_4_Confirm_BidEva_Rpt",
                            "T_4_BidConfirm_Advise", "T_4_BidTender_Sign", "T_4_BidEva_Rpt", "T_4_Attach_Files" })
                        {
                            // T_4_Attach_Files is filtered by the attachment ids; every other
                            // table in the list is filtered by project id.
                            dicval.Add(table, string.Format("SELECT {0} FROM {1} ", GetTableCommonInfo(table), table)
                                + (table == "T_4_Attach_Files" ? sb.ToString() : strWhereOne));
                        }
                        break;
                    #endregion

                    #region G5G03-开标工具.
                    case "gs5g03":
                        // From this case down, every table is filtered by project id alone, and
                        // Attach_id_list is not used.
                        dicval.Add("T_3_BidTender_File", string.Format("SELECT {0} FROM T_3_BidTender_File "
                            , GetTableCommonInfo("T_3_BidTender_File")) + strWhereOne);
                        dicval.Add("T_3_BidOpen_List", string.Format("SELECT {0} FROM T_3_BidOpen_List "
                           , GetTableCommonInfo("T_3_BidOpen_List")) + strWhereOne);
                        break;
                    #endregion

                    #region G5G02-评标参数设定工具.
                    case "gs5g02":
                        dicval.Add("T_3_Purchase_File_Info", string.Format("SELECT {0} FROM T_3_Purchase_File_Info "
                            , GetTableCommonInfo("T_3_Purchase_File_Info")) + strWhereOne);
                        dicval.Add("T_3_PackGroup_Info", string.Format("SELECT {0} FROM T_3_PackGroup_Info "
                            , GetTableCommonInfo("T_3_PackGroup_Info")) + strWhereOne);
                        dicval.Add("T_3_Rating_Quota", string.Format("SELECT {0} FROM T_3_Rating_Quota "
                            , GetTableCommonInfo("T_3_Rating_Quota")) + strWhereOne);
                        dicval.Add("T_3_Impl_Sche", string.Format("SELECT {0} FROM T_3_Impl_Sche "
                            , GetTableCommonInfo("T_3_Impl_Sche")) + strWhereOne);
                        dicval.Add("T_3_Purchase_File_Attach", string.Format("SELECT {0} FROM T_3_Purchase_File_Attach "
                            , GetTableCommonInfo("T_3_Purchase_File_Attach")) + strWhereOne);
                        break;
                    #endregion

                    #region G5G01-招标项目录入.

                    case "gs5g01":

                        dicval.Add("T_3_Req", string.Format("SELECT {0} FROM T_3_Req "
                            , GetTableCommonInfo("T_3_Req")) + strWhereOne);
                        dicval.Add("T_3_Proj_Info", string.Format("SELECT {0} FROM T_3_Proj_Info "
                            , GetTableCommonInfo("T_3_Proj_Info")) + strWhereOne);
                        break;

                    #endregion

                    default:
                        break;
                }

                return dicval;
            }
        }


        //对象
        private BLL_ExportData_New ExportDataObj = null;

        /// <summary>
        /// 实例化业务类时初始化数据集对象。
        /// </summary>
        public ManageExportDataNew()
        {
            // This constructor leaves ToolCode null, so QuerySql returns an empty map until
            // ToolCode and Proj_Id are set through their properties.
            ExportDataObj = new BLL_ExportData_New();
        }

        /// <summary>
        /// 在调用该方法前需要读取本地化信息.
        /// </summary>
        /// <param name="pProj_Id">当前标段id</param>
        /// <param name="pToolCode">工具编号id</param>
        /// <param name="attachId_List">待加密的附件id</param>
        public ManageExportDataNew(string pProj_Id, string pToolCode, List<string> attachId_List)
        {
            ExportDataObj = new BLL_ExportData_New();
            ToolCode = pToolCode;
            Proj_Id = pProj_Id;
            // The list is kept by reference, so changes the caller makes to it before a Get call
            // show up in the attachment filter.
            Attach_id_list = attachId_List;
        }

        /// <summary>
        /// 获取数据集的xmlstring
        /// </summary>
        /// <returns>数据集的xmlstring</returns>
        public string GetXmlData()
        {
            string xmlData = string.Empty;
            if (ExportDataObj != null)
            {
                // QuerySql is rebuilt here and opens one connection per listed table through
                // GetTableCommonInfo before FindData runs the queries. A second Get call on the
                // same instance with a non-empty map throws, because AddData meets table names
                // already in the inner DataSet.
                ExportDataObj.FindData(QuerySql);
                xmlData = ExportDataObj.GetXmlData();
            }
            return xmlData;
        }

        /// <summary>
        /// 获取数据集的xmlstring
        /// </summary>
        /// <returns>数据集的xmlstring</returns>
        public TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string,string> GetXmlDataNew()
        {
            TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> dicvalue 
                            = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string,string>();
            if (ExportDataObj != null)
            {
                ExportDataObj.FindData(QuerySql);
                // The inner result replaces the empty dictionary created above, so that empty one
                // is returned only when ExportDataObj is null.
                dicvalue = ExportDataObj.GetXmlDataNew();
            }
            return dicvalue;
        }

        #region 实体类对象转DataTable

        /// <summary>
        /// 获取指定表所有的字段
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <returns>不带FROM的sql字符串</returns>
        private string GetTableCommonInfo(string pTableName)
        {
            // Opens a connection on each call and closes it when the using block ends; only column
            // metadata is read, not table data.
            using (OleDbConnection conn = new OleDbConnection(DALCommon.ConnectionString))
            {
                conn.Open();
                // The restriction array filters the Columns schema by table name alone. If no rows
                // match, the table is taken as missing and an exception is thrown.
                DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, pTableName, null });

                if (dt == null || dt.Rows.Count == 0)
                {
                    throw new Exception(string.Format("数据库中不存在表{0}.", pTableName));
                }

                StringBuilder sbreVal = new StringBuilder();
                //Binary (即OleDbType.Binary)= 128.
                string columns = string.Empty;
                int datatype = 0;
                // {0} and {2} are the column, {1} the value used for NULL and {3} the alias base.
                // A column Price whose DATA_TYPE is in the first group of the switch below becomes
                // IIF(ISNULL(Price),0,Price) AS Price_1.
                string formatTemplate = " IIF(ISNULL({0}),{1},{2}) AS {3}_1 "; //将NULL值转换为空字符串.
                // A NULL date is replaced by Now(), so it is exported as the time of the query
                // rather than left out.
                string formatDateTimeTemp = " FORMAT(IIF(ISNULL({0}),Now(),{1}),'c')  AS {2}_1 ";  //将时间类型的数据转成XML能用的格式."YYYY-MM-DDTHH:mm:ss.SSSZ"
                string formatCurrTemp = string.Empty; //当前需要用的模板.
                int iCount = 0; //从0开始计数.
                DataView dv = dt.DefaultView;
                // Sorting by ORDINAL_POSITION keeps the select list in the table's own column
                // order.
                dv.Sort = "ORDINAL_POSITION";
                foreach (DataRowView dr in dv)
                {
                    iCount++;
                    formatCurrTemp = string.Empty;
                    columns = dr["COLUMN_NAME"].ToString();
                    datatype = int.Parse(dr["DATA_TYPE"].ToString());
                    // The listed DATA_TYPE codes use 0 in place of NULL, code 7 uses the date
                    // template, and every other code uses a single space. BLL_ExportData_New then
                    // treats that space as empty and leaves the element out.
                    switch (datatype)
                    {
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 11:
                        case 17:
                        case 131:
                            formatCurrTemp = string.Format(formatTemplate, columns, 0, columns, columns);
                            break;
                        case 7:
                            formatCurrTemp = string.Format(formatDateTimeTemp, columns, columns, columns);
                            break;
                        default:
                            formatCurrTemp = string.Format(formatTemplate, columns, "' '", columns, columns);
                            break;
                    }
                    // The column whose count equals the schema row count gets no trailing comma.
                    // With three columns A, B and C, commas follow only the expressions for A and
                    // B, so the list never ends with a separator.
                    if (iCount == dt.Rows.Count) //如果是最后一列.
                    {
                        sbreVal.Append(formatCurrTemp);
                        continue;
                    }
                    if (!string.IsNullOrEmpty(formatCurrTemp))
                    {
                        sbreVal.Append(formatCurrTemp + ",");
                    }
                }

                return sbreVal.ToString();
            }
        }

        #endregion

        #region 外部更新操作

        /// <summary>
        /// 根据条件模糊更新数据表中相关字段中的值。
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        /// <returns>返回字符串。</returns>
        public static bool UpdateFileName(string pTableName, string pFiledName, string pFiledValue, string pUUID)
        {
            try
            {
                // The table and field names go into the SQL text, and only the value and the UUID
                // are positional parameters, so the parameters must be added in the order of the ?
                // marks: value first, then UUID.
                string sql = string.Format("UPDATE {0} SET {1}=? WHERE UUID=?", pTableName, pFiledName);
                IList<OleDbParameter> paras = new List<OleDbParameter>();
                // A null value or UUID is sent as an empty string.
                paras.Add(new OleDbParameter("@FiledValue", (object)pFiledValue ?? string.Empty));
                paras.Add(new OleDbParameter("@UUID", (object)pUUID ?? string.Empty));

                return DALCommon.ExecuteSql(sql, paras);
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 根据标段和表名获取相应表的数据.
        /// </summary>
        /// <param name="pTableName">表名称</param>
        /// <param name="pFileds">查询字段</param>
        /// <param name="pProjID">标段的id.</param>
        /// <returns><see cref="System.Data.DataTable"/></returns>
        public static DataTable GetTableData(string pTableName,string pFileds,string pProjID)
        {
            try
            {
                DataTable dt = null;
                // An empty table name returns null without running a query, and an empty field
                // list selects every column.
                if (string.IsNullOrEmpty(pTableName))
                {
                    return dt;
                }
                if (string.IsNullOrEmpty(pFileds))
                {
                    pFileds = "*";
                }

                // Here the project id goes in as a positional parameter, whereas QuerySql writes
                // it into the text.
                string strSql = string.Format("SELECT {0} FROM {1} WHERE Proj_Id = ? ", pFileds, pTableName);
                IList<OleDbParameter> paras = new List<OleDbParameter>();
                paras.Add(new OleDbParameter("@Proj_Id", (object)pProjID ?? string.Empty));
                DataSet dstemp = DALCommon.SelectTableData(strSql, paras);

                // Only a single-table result is returned; in any other case the method returns
                // null, just as it does for an empty table name.
                if (dstemp != null && dstemp.Tables.Count == 1)
                {
                    dt = dstemp.Tables[0];
                }
                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
