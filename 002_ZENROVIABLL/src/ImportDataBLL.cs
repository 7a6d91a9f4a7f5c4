/*
 * Loads project data from XML, where each child of a TABLELIST element carries one table, into the
 * local OLE DB database. SetImportData parses the XML into DsImportData and IsExistProject
 * inspects that data. ImportData(bool) clears local tables through the shared ImportData DAL and
 * then bulk-inserts the parsed tables. ImportData(string) parses, clears and inserts in one call
 * and leaves DsImportData untouched. ImportData(DataSet) instead builds literal INSERT or UPDATE
 * statements row by row inside one transaction and depends on TableSchema, which CheckTableSchema
 * fills after matching each imported table against the database's column list. Progress is raised
 * through OnImportData, and TableLog rows are written for the project and package-group tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZENROVIA.DAL;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using ZENROVIA.CommClass;
using System.Xml;
using ZENROVIA.Comm;
using TELDARA.COLLECTIONS.KeyValue.Interface;


namespace ZENROVIA.BLL
{
    /// <summary>
    /// 项目数据导入操作
    /// 动态数据的反序列化----> 导入到数据库中
    /// </summary>
    public class ImportDataBLL
    {
        /// <summary>
        /// 对外执行的方法
        /// </summary>
        public event HandleImportData OnImportData;

        /// <summary>
        /// 导入基础版本的数据
        /// </summary>
        /// <param name="pDsData"></param>
        public bool ImportData(DataSet pDsData)
        {
            // The result is true only when every row of every table was written. Any failed row
            // leaves it false, yet the rows that did succeed are still committed at the end.
            bool bResult = false;
            if (pDsData == null || pDsData.Tables.Count == 0)
            {
                return bResult;
            }
            // Declared outside the try so the catch can roll back whatever the transaction has
            // already done when an exception occurs.
            OleDbTransaction trans = null;
            ImportData DAL = new ImportData();
            DateTime date = DateTime.Now;
            using (OleDbCommand cmd = new OleDbCommand())
            {
                try
                {
                    // DALCommon.Connection is opened here and closed in the finally block. Every
                    // statement below runs on this one command and its transaction.
                    cmd.Connection = DALCommon.Connection;
                    cmd.Connection.Open();
                    trans = cmd.Connection.BeginTransaction();
                    cmd.Transaction = trans;
                    DataTable dtData = null;
                    int dataCount = 0;

                    #region 统计所有表的数据数
                    // dataAllCount is the total row count over all tables. It serves as the
                    // success target and as DataCount in progress events.
                    int CurrentDataIndex = 0, dataAllCount = 0;
                    foreach (DataTable dt in pDsData.Tables)
                    {
                        dataAllCount += dt.Rows.Count;
                    }
                    #endregion
                    DataTable dtSchema = null;
                    for (int i = 0; i < pDsData.Tables.Count; i++)
                    {
                        dtData = pDsData.Tables[i];
                        // TableSchema must already hold an entry for every table name in pDsData,
                        // which CheckTableSchema builds. A missing name makes the dictionary
                        // indexer throw, and that rolls back the whole import. The lookup runs
                        // before the empty-table check, so even empty tables need an entry.
                        dtSchema = this.TableSchema[dtData.TableName];
                        if (dtData == null || !(dtData.Rows.Count > 0))
                        {
                            continue;
                        }

                        #region 导入数据
                        for (int j = 0; j < dtData.Rows.Count; j++)
                        {
                            // Each row gets three builders: the column list and value list for the
                            // INSERT, and the SET list for the fallback UPDATE. Columns are walked
                            // in the order of the database schema rows, not in the imported
                            // table's order.
                            StringBuilder strField = new StringBuilder();
                            StringBuilder strValue = new StringBuilder();
                            StringBuilder strUpdateValue = new StringBuilder();
                            bool bSuccess = false;

                            strUpdateValue.Append("UPDATE " + dtData.TableName + " SET ");
                            int j2 = 0;
                            bool bExist = false;
                            bool bIsCreate = false;
                            foreach (DataRow dr in dtSchema.Rows)
                            {
                                string ColumnName = dr["COLUMN_NAME"].ToString();
                                int DataType = int.Parse(dr["DATA_TYPE"].ToString());
                                // Every value becomes a quoted literal with single quotes doubled,
                                // whatever its type. GetFieldValue supplies a type-based default
                                // when the row lacks the column or the cell is null or empty.
                                string strCell = EscapeLiteral(GetFieldValue(dtData.Rows[j], ColumnName, DataType));

                                //update
                                if (string.Compare(ColumnName, "UUID", false) != 0)
                                {
                                    strUpdateValue.Append(ColumnName);
                                    strUpdateValue.Append("='" + strCell + "',");
                                   
                                }
                                //insert
                                j2++;
                                // The INSERT stops once it has as many columns as the imported
                                // table, so only the first N schema columns are inserted. Example:
                                // schema UUID,A,B,C with a 3-column import gives INSERT (UUID,A,B)
                                // and UPDATE SET A=..,B=..; C appears in neither because the loop
                                // breaks.
                                if (dtData.Columns.Count == j2)
                                {
                                    strField.Append(ColumnName);
                                    strValue.Append("'" + strCell + "'");
                                    break;
                                }
                                strField.Append(ColumnName + ",");
                                strValue.Append("'" + strCell + "',");
                            }


                            // Drops the trailing comma left by the last SET item.
                            strUpdateValue = strUpdateValue.Remove(strUpdateValue.Length - 1, 1);

                            // The UPDATE targets the row with the imported row's UUID, so the
                            // imported table must have a UUID column or the row indexer throws.
                            strUpdateValue.Append(string.Format(" WHERE {0}='{1}' "
                                        , "UUID", EscapeLiteral(dtData.Rows[j]["UUID"])));
                            string strInsert = "INSERT INTO {0} ({1}) VALUES ({2})";
                            // The log template is rebuilt for every row because the formatting
                            // below overwrites this variable with the finished statement.
                            string logInsert = "INSERT INTO TableLog " +
                                        "(UUID,Table_Name,Table_UUID,State,Version,Import_Date,Handle_Date,Commit_Date)" +
                                        " VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}')";
                            strInsert = string.Format(strInsert, dtData.TableName, strField.ToString(), strValue.ToString());
                            
                            //执行SQL
                            bSuccess = DAL.ExecuteSql(strInsert, cmd, ref bIsCreate);
                            if (!bSuccess && !bIsCreate)
                            {
                                bSuccess = DAL.ExecuteSql(strUpdateValue.ToString(), cmd, ref bExist);
                            }
                            
                            

                            if (bSuccess)
                            {
                                // dataCount counts rows written. It feeds both the final success
                                // test and CurrentDataIndex in the progress event.
                                dataCount++;
                                //导入项目信息和采购包信息表时，记录table_log中
                                if (string.Compare(dtData.TableName, XmlTableName.T_3_Proj_Info.ToString(), false) == 0||
                                    string.Compare(dtData.TableName, XmlTableName.T_3_PackGroup_Info.ToString(), false) == 0)
                                {
                                    logInsert = string.Format(logInsert
                                        , Guid.NewGuid().ToString()
                                        , dtData.TableName
                                        , EscapeLiteral(dtData.Rows[j]["UUID"])
                                        , 0
                                        , date
                                        , date
                                        , date
                                        , date);
                                    bSuccess = DAL.ExecuteSql(logInsert, cmd, ref bExist);
                                }
                                // A failed TableLog insert suppresses the progress event for that
                                // row but does not take the row back out of dataCount.
                                if (bSuccess)
                                {
                                    if (OnImportData != null)
                                    {
                                        // CurrentTableIndex is the zero-based i, while
                                        // CurrentDataIndex is the running count of successful rows
                                        // out of DataCount.
                                        OnImportData(this, new ImportEventArgs()
                                        {
                                            TableName = dtData.TableName,
                                            TableCount = pDsData.Tables.Count,
                                            CurrentTableIndex = i,
                                            DataCount = dataAllCount,
                                            CurrentDataIndex = dataCount
                                        });
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    // Example: 3 tables holding 10 rows in total, with one row failing both insert
                    // and update, give dataCount 9. The method then returns false after committing
                    // the other 9.
                    if (dataCount == dataAllCount)
                    {
                        bResult = true;
                    }
                    
                    trans.Commit();
                    return bResult;
                }
                catch
                {
                    // Rollback happens only on an exception, which is then rethrown unchanged to
                    // the caller.
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                    throw;
                }
                finally
                {
                    // Closing here leaves the shared connection closed for its next user, whether
                    // the import committed, rolled back or threw.
                    if (cmd.Connection.State != ConnectionState.Closed)
                    {
                        cmd.Connection.Close();
                    }
                }
            }
        
        }

        /// <summary>
        /// 检查表结构是否对应
        /// </summary>
        /// <param name="pDs"></param>
        private bool CheckTableSchema(DataSet pDs)
        {
            // Validates parsed tables against the database schema and rebuilds TableSchema for
            // ImportData(DataSet). Returns false for null or empty input, and whenever any table
            // or column fails to match, after logging every mismatch in one message.
            bool bResult = false;
            if (pDs == null || pDs.Tables.Count == 0)
            {
                return bResult;
            }
            // Works on copies, so removing key columns below does not alter the tables held by
            // pDs.
            DataSet dsNew = new DataSet();
            foreach (DataTable dt in pDs.Tables)
            {
                //日志
                if (dt.TableName.EndsWith("LIST") && dt.Columns.Count == 1)
                {
                    // A table whose name ends in LIST and that has exactly one column is left out
                    // of the copy, and therefore out of every check and out of TableSchema.
                    continue;
                }

                dsNew.Tables.Add(dt.Copy());
            }
            bResult = true;
            #region 检查版本对应关系
            string strTableName = string.Empty;
            DataTable dtInfo = null;
            StringBuilder strb = new StringBuilder();
            // TableSchema is replaced on every call, so it reflects only the most recent check.
            TableSchema = new Dictionary<string, DataTable>();
            foreach (DataTable dt in dsNew.Tables)
            {
                strTableName = dt.TableName;
                dtInfo = GetTableInfo(strTableName);
                // A table the database does not know is reported and skipped. It gets no
                // TableSchema entry.
                if (dtInfo == null || dtInfo.Rows.Count == 0)
                {
                    strb.Append(string.Format("数据库中找不到对应的表{0}。\r\n", strTableName));
                    bResult = false;
                    continue;
                }
                else
                {
                    TableSchema.Add(strTableName,dtInfo);
                }


                #region 检查版本数据库列对应关系
                string ColumnName = string.Empty;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    DataColumn column = dt.Columns[i];
                    ColumnName = column.ColumnName;
                    // A column named after the table plus LIST_Id, compared case-insensitively, is
                    // removed rather than checked. i steps back because the next column shifts
                    // into the freed slot.
                    if (string.Compare(strTableName + "LIST_Id", ColumnName, true) == 0)
                    {
                        dt.Columns.RemoveAt(i);
                        i--;
                        continue;
                    }

                    bool bColumnExist = false;
                    // Names are trimmed and compared case-insensitively against every schema row;
                    // the loop does not stop at the first match.
                    foreach (DataRow dr in dtInfo.Rows)
                    {
                        if (string.Compare(dr["COLUMN_NAME"].ToString().Trim(), ColumnName, true) == 0)
                        {
                            bColumnExist = true;
                        }
                    }
                    if (!bColumnExist)
                    {
                        strb.Append(string.Format("数据库表{0}中找不到对应的列{1}。\r\n"
                           , strTableName, ColumnName));

                        bResult = false;
                    }
                }

                //反向查找
                foreach (DataRow dr in dtInfo.Rows)
                {
                    ColumnName = dr["COLUMN_NAME"].ToString().Trim();
                    if (!dt.Columns.Contains(ColumnName))
                    {
                        strb.Append(string.Format("导入的数据结构中没有包含表{0}中对应的列{1}。\r\n"
                           , strTableName, ColumnName));

                        bResult = false;
                    }
                }

                #endregion

            }
            // The mismatches gathered in strb reach the log as a single error entry, and only when
            // validation failed.
            if (!bResult)
            {
                LogHelper log = LogHelper.Createinstance(typeof(ImportDataBLL).Name);
                log.Error(strb.ToString());
            }
            else
            {
                pDs = dsNew;
            }
            #endregion
            return bResult;

        }
        /// <summary>
        /// 得到表结构
        /// </summary>
        /// <param name="pTableName"></param>
        private DataTable GetTableInfo(string pTableName)
        {
            // Opens its own connection from the connection string, separate from
            // DALCommon.Connection. It requests the OLE DB column schema restricted by table name
            // only, with catalog, schema and column left null. Callers read COLUMN_NAME and
            // DATA_TYPE from the rows and treat null or zero rows as an unknown table.
            using (OleDbConnection Conn = new OleDbConnection(DALCommon.ConnectionString))
            {
                Conn.Open();
                DataTable dt = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, pTableName, null });
                return dt;
            }
        }
        /// <summary>
        /// 得到字段值
        /// </summary>
        /// <param name="pDr">数据源</param>
        /// <param name="pColumnName">栏位名</param>
        /// <returns>字段值</returns>
        private string GetFieldValue(DataRow pDr, string pColumnName, int pDataType)
        {
            // Returns the cell as text, or a default chosen by the DATA_TYPE code when the row
            // lacks the column, the cell is DBNull, or its text is empty. Example: a missing
            // column of type 131 yields "0", type 7 yields today's date as yyyy-MM-dd, and any
            // other type an empty string.
            string strReturn = string.Empty;
            bool bExist = true;
            if (!pDr.Table.Columns.Contains(pColumnName))
            {
                bExist = false;
            }
            if (bExist)
            {
                if (DBNull.Value != pDr[pColumnName])
                {
                    strReturn = pDr[pColumnName].ToString();
                }
            }
            // A real empty string in a numeric column is treated like a missing value and also
            // becomes "0".
            if (!bExist || strReturn == string.Empty)
            {
                switch (pDataType)
                {
                    case 2://real
                    case 3://float
                    case 4://float
                    case 5://float
                    case 6://decimal
                    case 11://bit
                    case 17://tinyint
                    case 131://numeric
                        strReturn = "0";
                        break;
                    case 7://date
                        strReturn = DateTime.Now.ToString("yyyy-MM-dd");
                        break;
                    default://display
                        strReturn = string.Empty;
                        break;
                }
            }
            return strReturn;
        }





        /// <summary>
        /// Holds the tables parsed by SetImportData. IsExistProject and ImportData(bool) read it
        /// through this property or its backing field.
        /// </summary>
        protected DataSet DsImportData
        {
            get { return _dsimportdata; }
            set { _dsimportdata = value; }
        }


        #region
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="pImportXml">要解析的数据对象</param>
        public void SetImportData(string pImportXml)
        {
            try
            {
                // The set is replaced before the input is checked, so a failed call leaves an
                // empty DataSet rather than the previous data.
                DsImportData = new DataSet();
                if (string.IsNullOrEmpty(pImportXml))
                {
                    throw new Exception("没有可以操作的项目数据。");
                }
                XmlDataDocument xmlDataDoc = new XmlDataDocument();
                // Clearing the resolver stops loading from fetching external DTDs or entities.
                xmlDataDoc.XmlResolver = null;
                xmlDataDoc.LoadXml(pImportXml);

                DataSet dsData = null;
                // Only the first TABLELIST element is used, and each of its child elements is read
                // as a separate DataSet.
                XmlNodeList nodeList = xmlDataDoc.GetElementsByTagName("TABLELIST");


                if (nodeList.Count > 0)
                {
                    for (int i = 0; i < nodeList[0].ChildNodes.Count; i++)
                    {
                        dsData = new DataSet();
                        // ReadXml infers a schema from the child's markup, and only the first
                        // inferred table is kept. It is copied because a DataTable can belong to
                        // only one DataSet. Two children yielding the same table name make
                        // Tables.Add throw a duplicate-name exception.
                        dsData.ReadXml(new StringReader(nodeList[0].ChildNodes[i].OuterXml));

                        if (dsData != null && dsData.Tables.Count > 0)
                        {
                            DsImportData.Tables.Add(dsData.Tables[0].Copy());
                        }
                    }
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 判断要上传的数据内存在的项目在数据库中是否已经存在
        /// </summary>
        /// <returns>true 为项目已经存在, false 为当前要导入的项目数据不存在</returns>
        public bool IsExistProject(bool isBase)
        {
            // Throws when no data has been parsed. With isBase true it returns false without
            // querying. Otherwise it needs a T_3_PrOJ_INFO table with rows and a UUID column, and
            // returns true when GetProjectCount, given a newly created list, reports a positive
            // count.
            try
            {
                bool bResult = false;
                if (_dsimportdata == null || _dsimportdata.Tables.Count == 0)
                {
                    throw new Exception("没有可以操作的项目数据。");
                }
                if (!isBase)
                {
                    string tableName = "T_3_PrOJ_INFO";
                    string whereField = "UUID";

                    System.Data.DataTable dtData = DsImportData.Tables[tableName];
                    if (!(dtData != null && dtData.Rows.Count > 0 && dtData.Columns.Contains(whereField)))
                    {
                        return bResult;
                    }
                    IList<string> projectIDList = new List<string>();

                    int projectCount = new ZENROVIA.DAL.DAL_T_3_Proj_Info().GetProjectCount(projectIDList);

                    bResult = projectCount > 0;
                }
                return bResult;
            }
            catch { throw; }
        }

        /// <summary>
        /// Passes straight through to the DAL's DeleteRecord.
        /// </summary>
        public IList<IDic<string, IDic<string, IDic<string, string>>>> DeleteRecord()
        {
            return dal.DeleteRecord();
        }
        /// <summary>
        /// 删除数据并完成数据导入或者修改动作
        /// </summary>
        /// <returns>true 完成,false 失败</returns>
        public bool ImportData(bool isDataBase)
        {
            // Order matters here. DeleteProject runs first, then the tables listed by DelectSQL
            // are cleared, and only then are the parsed tables inserted, so new rows do not meet
            // old ones. isDataBase picks base mode (T_1_Purchase_Item only) or the business
            // tables.
            bool bResult = false;
            ZENROVIALog.Info("导入数据开始");


            if (_dsimportdata == null || _dsimportdata.Tables.Count == 0)
                throw new Exception("没有可以操作的项目数据。");
            // The local rows are cleared only here, when the import goes ahead, not by the check.
            dal.DeleteProject();
            dal.SetTabelSQLOleDbTransaction(DelectSQL(isDataBase));

            bResult = ImportData(DsImportData, "", isDataBase);

            ZENROVIALog.Info("导入数据结束");

            return bResult;
        }
        /// <summary>
        /// 导入历史
        /// </summary>
        /// <param name="pXml"></param>
        public bool ImportData(string pXml)
        {
            // Null or empty XML returns false instead of throwing. The XML is parsed as in
            // SetImportData, but into a local set, so DsImportData is left untouched.
            bool bResult = false;
            try
            {
                if (string.IsNullOrEmpty(pXml))
                {
                    return bResult;
                }
                XmlDataDocument xmlDataDoc = new XmlDataDocument();
                xmlDataDoc.XmlResolver = null;
                xmlDataDoc.LoadXml(pXml);

                DataSet dsData = new DataSet();
                DataSet dsTemp = null;
                XmlNodeList nodeList = xmlDataDoc.GetElementsByTagName("TABLELIST");
                if (nodeList.Count > 0)
                {
                    for (int i = 0; i < nodeList[0].ChildNodes.Count; i++)
                    {
                        dsTemp = new DataSet();
                        dsTemp.ReadXml(new StringReader(nodeList[0].ChildNodes[i].OuterXml));

                        if (dsTemp != null && dsTemp.Tables.Count > 0)
                        {
                            dsData.Tables.Add(dsTemp.Tables[0].Copy());
                        }
                    }
                }
                try
                {
                   // Any failure while clearing the business tables is swallowed, so the import
                   // carries on over whatever rows remain.
                   dal.SetTabelSQLOleDbTransaction(DelectSQL(false));
                }
                catch {  }
                 
                if (dsData == null || dsData.Tables.Count == 0)
                {
                    throw new Exception("没有可以操作的项目数据。");
                }
                // This path always runs in non-base mode.
                return ImportData(dsData, "",false);
            }
            catch { throw; }
        }

        /// <summary>
        /// 导入历史编辑
        /// </summary>
        /// <param name="pDsData"></param>
        /// <param name="SSS"> </param>
        private bool ImportData(DataSet pDsData, string SSS, bool isDataBase)
        {
            // GetTableSQL bulk-inserts each table at once, so lstSQL only collects TableLog
            // inserts. Those run together at the end through the DAL, and when there are none the
            // method returns true.
            bool bResult = false;
            if (pDsData == null || pDsData.Tables.Count == 0)
                return bResult;
            int tableCount = 0;
            // tableCount is the total shown in progress events: 1 in base mode, otherwise one less
            // than the number of tables present.
            tableCount = isDataBase ? 1 : pDsData.Tables.Count - 1;
            List<string> lstSQL = new List<string>();
            string KeyName = "UUID";
            for (int i = 0; i < pDsData.Tables.Count; i++)
            {
                if (isDataBase)
                {
                    // Base mode handles only the table named exactly T_1_PURCHASE_ITEM after
                    // trimming; every other table is ignored.
                    if (pDsData.Tables[i].TableName.Trim() != "T_1_PURCHASE_ITEM")
                    {
                        continue;
                    }
                }
                else
                {
                    // In the other mode, that table is removed from the caller's DataSet when the
                    // database reports columns for it. i steps back because the next table shifts
                    // into this index.
                    if (pDsData.Tables[i].TableName.Trim() == "T_1_PURCHASE_ITEM")
                    {
                        DataTable dtinfo = GetTableInfo("T_1_PURCHASE_ITEM");
                        if (dtinfo != null && dtinfo.Rows.Count > 0)
                        {
                            pDsData.Tables.RemoveAt(i);
                            i--;
                            continue;
                        }
                    }
                }
                // The index is capped at tableCount. Example: 5 tables in non-base mode give
                // tableCount 4, so the fifth table (i = 4) reports 4 of 4 rather than 5.
                int CurrentTableIndex = i + 1 > tableCount ? tableCount : i + 1;
                ZENROVIALog.Info("导入数据表：" + pDsData.Tables[i].TableName + "[共有数据：" + pDsData.Tables[i].Rows.Count + "]" );
                GetTableSQL(tableCount, CurrentTableIndex, pDsData.Tables[i], pDsData.Tables[i].TableName, KeyName, lstSQL);
                // Upper-casing both sides makes this match case-insensitive, unlike the matching
                // check in ImportData(DataSet).
                if (pDsData.Tables[i].TableName.ToUpper() == XmlTableName.T_3_Proj_Info.ToString().ToUpper() ||
                    pDsData.Tables[i].TableName.ToUpper() == XmlTableName.T_3_PackGroup_Info.ToString().ToUpper())
                {
                    LogGetName(pDsData.Tables[i], pDsData.Tables[i].TableName, KeyName, lstSQL);
                }
            }
            if (lstSQL.Count > 0)
                return dal.SetTabelSQLOleDbTransaction(lstSQL);
            return true;
        }


        /// <summary>
        /// 删除SQL链表
        /// </summary>
        private List<string> DelectSQL(bool isGetBaseData)
        {
            // Returns DELETE statements without a WHERE clause, so each listed table is emptied
            // entirely. The base list clears only T_1_Purchase_Item; the other list covers the
            // business tables.
            List<string> strSQL = new List<string>();
            if (isGetBaseData)
            {
                strSQL.Add("Delete from T_1_Purchase_Item");
            }
            else
            {
                strSQL.Add("Delete from T_3_Purchase_Task");
                strSQL.Add("Delete from T_3_Purchase_Apply");
                strSQL.Add("Delete from T_3_PURCHASE_PLAN_ITEM");
                strSQL.Add("Delete from T_3_Req");
                strSQL.Add("Delete from T_1_Template");
                strSQL.Add("Delete from T_3_ATTACH_FILES");
                strSQL.Add("Delete from T_3_Purchase_File_Info");
                strSQL.Add("Delete from T_3_Purchase_File_Volume");
                strSQL.Add("Delete from T_3_BidTender_File");
                strSQL.Add("Delete from T_3_BidEva_Candidate");
                strSQL.Add("Delete from T_3_Pack_ExpertApply");
                strSQL.Add("Delete from T_3_ExpertCompare_Result");
                strSQL.Add("Delete from T_3_Expert_Score");
                strSQL.Add("Delete from T_3_Expert_Sign");
                strSQL.Add("Delete from T_3_BidOpen_List");
                strSQL.Add("Delete from T_3_ExpertCompare_Result");
                strSQL.Add("Delete from T_3_BidTender_Rece");
                strSQL.Add("Delete from T_1_Supply");
                strSQL.Add("Delete from T_3_BidEva_Group");
                strSQL.Add("Delete from T_3_Supply_Sign");
                strSQL.Add("Delete from T_3_Vie_Alter_File");
                strSQL.Add("Delete from T_3_Distribution");
            }
            return strSQL;
        }
        /// <summary>
        /// 得到Table的SQL
        /// </summary>
        /// <param name="table"></param>
        /// <param name="TableName"></param>
        /// <param name="KeyName"></param>
        /// <param name="list"></param>
        private void GetTableSQL(int TableCount, int CurrentTableIndex, DataTable table, string TableName, string KeyName, List<string> list)
        {
            // The progress event fires before the key check, so tables without the key column are
            // still reported. Here DataCount and CurrentDataIndex carry the table total and table
            // index, not row counts.
            if (OnImportData != null)
            {
                OnImportData(this, new ImportEventArgs()
                {
                    TableName = TableName,
                    TableCount = TableCount,
                    CurrentTableIndex = CurrentTableIndex,
                    DataCount = TableCount,
                    CurrentDataIndex = CurrentTableIndex
                });
            }

            // Tables lacking the KeyName column are skipped without being written.
            if (table.Columns[KeyName] == null)
                return;
            StringBuilder tFields = GetStringBuildertFields(table, GetTableInfo(TableName));
            DataTable _tableModel = GetTableInfo(TableName);
            // BatchInsertData receives only the columns present both in the imported table and in
            // the database, each mapped to an OleDbType by GetInsertFields.
            DALCommon.BatchInsertData(table, TableName, GetInsertFields(table.Columns, _tableModel));

        }

        /// <summary>
        /// 得到插入字段对象
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="dt"></param>
        public IDictionary<string, OleDbType> GetInsertFields(DataColumnCollection columns, DataTable dt)
        {
            // Walks the database schema rows and keeps each column the imported table also has.
            // The key keeps the database's spelling of the name, and the value comes from
            // GetOleDbType.
            IDictionary<string, OleDbType> result = new Dictionary<string, OleDbType>();
            foreach (DataRow row in dt.Rows)
            {
                string ColumnName = row["Column_Name"].ToString();
                if (columns.Contains(ColumnName))
                {
                    result.Add(ColumnName, GetOleDbType(int.Parse(row["Data_Type"].ToString())));
                }
            }
            return result;
        }

        /// <summary>
        /// 转义OleDbType的类型
        /// </summary>
        /// <param name="dbType"></param>
        public OleDbType GetOleDbType(int dbType)
        {
            // Only two DATA_TYPE codes get their own type: 131 becomes Decimal and 7 becomes Date.
            // Every other code, including the numeric codes GetFieldValue defaults to 0, is sent
            // as VarChar.
            switch (dbType)
            {
                case 131:  return OleDbType.Decimal;
                case 7:   return OleDbType.Date;
            }
            return OleDbType.VarChar;
        }

        /// <summary>
        /// 插入SQL
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="tFields"></param>
        /// <param name="tValues"></param>
        private string InsertSQL(string TableName, StringBuilder tFields, List<string> tValues)
        {
            // tFields is a comma list of name|type pairs as built by GetStringBuildertFields, and
            // tValues holds the matching quoted literals, aligned by index; tValues needs at least
            // as many entries as fields. Pairs whose value is an empty literal are dropped.
            // Example: fields A|131,B|7,C|131 with values '1','','3' give INSERT INTO T (A,C)
            // VALUES ('1','3').
            string sql = "INSERT INTO {0} ({1}) VALUES ({2})";
            string Sql_Fields = "";
            string Sql_Values = "";
            for (int i = 0; i < tFields.ToString().Split(',').Length; i++)
            {
                if (tValues[i] != "''")
                {
                    Sql_Fields = Sql_Fields + tFields.ToString().Split(',')[i].Split('|')[0] + ",";
                    Sql_Values = Sql_Values + tValues[i] + ",";

                }
            }
            if (Sql_Fields.EndsWith(","))
                Sql_Fields = Sql_Fields.Substring(0, Sql_Fields.Length - 1);
            if (Sql_Values.EndsWith(","))
                Sql_Values = Sql_Values.Substring(0, Sql_Values.Length - 1);
            return string.Format(sql,TableName, Sql_Fields.ToString(), Sql_Values.ToString());
        }


        /// <summary>
        /// 判断是否存在Row
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="KyeName"></param>
        private bool isHasRow(string TableName, string KyeName, string KeyValue)
        {
            // Counts rows whose key equals KeyValue through a positional ? parameter, with null
            // sent as an empty string; table and key names are formatted into the text. Any
            // exception, from opening the connection or from the query, is swallowed, so false
            // means either no row or a failed query.
            try
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    try
                    {
                        cmd.Connection = DALCommon.Connection;
                        cmd.Connection.Open();
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = string.Format("select count(*) from {0} where {1}=?", TableName, KyeName);
                        cmd.Parameters.AddWithValue("@KeyValue", KeyValue ?? string.Empty);
                        object ob = cmd.ExecuteScalar();
                        return int.Parse(ob.ToString()) > 0;

                    }
                    catch { }
                    finally
                    {
                        if (cmd.Connection.State != ConnectionState.Closed)
                        {
                            cmd.Connection.Close();
                        }

                    }
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// 获取表中的列名
        /// </summary>
        /// <param name="table"></param>
        private StringBuilder GetStringBuildertFields(DataTable table, DataTable Modeltable)
        {
            // Emits name|DATA_TYPE pairs for each imported column that matches a database column,
            // trimmed and case-insensitive, in schema order and with the imported spelling.
            // Example: schema rows Amount (131) and Sign_Date (7) with imported columns sign_date
            // and Amount give Amount|131,sign_date|7. With no matches the builder stays empty.
            StringBuilder strRead = new StringBuilder();
            for (int i = 0; i < Modeltable.Rows.Count; i++)
            {
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    if (string.Compare(Modeltable.Rows[i]["COLUMN_NAME"].ToString().Trim(), table.Columns[j].ColumnName, true) == 0)
                    {
                        strRead.Append(table.Columns[j].ColumnName + "|" + Modeltable.Rows[i]["DATA_TYPE"].ToString().Trim() + ",");
                    }
                }
            }
            if (strRead.Length > 0)
                strRead.Remove(strRead.Length - 1, 1);
            return strRead;
        }

        /// <summary>
        /// 得到Values
        /// </summary>
        /// <param name="row"></param>
        private List<string> GetStringBuildertValues(DataRow row, string ColumentString)
        {
            // Produces one quoted, escaped literal per name|type entry in the same order, so the
            // output lines up with the field list for InsertSQL. Entries without exactly two parts
            // are skipped, and a name missing from the row makes the row indexer throw.
            List<string> list = new List<string>();
            string[] columnents = ColumentString.Split(',');

            for (int i = 0; i < columnents.Length; i++)
            {
                if (row[columnents[i].Split('|')[0]] != null && columnents[i].Split('|').Length == 2)
                {
                    string tempval = row[columnents[i].Split('|')[0]].ToString();
                    switch (columnents[i].Split('|')[1])
                    {
                        case "7"://日期
                            try
                            {
                                // Date cells are reparsed and written back with DateTime's default
                                // ToString in the current culture. Text that does not parse is
                                // kept as it was.
                                tempval = DateTime.Parse(tempval).ToString();
                            }
                            catch { }
                            break;
                    }
                    // A DBNull cell becomes an empty literal here, which InsertSQL then leaves
                    // out.
                    list.Add("'" + EscapeLiteral(tempval) + "'");
                }
            }
            return list;
        }

        /// <summary>
        /// 记录所有修改、新增过的表名和UUID
        /// </summary>
        /// <param name="table"></param>
        private void LogGetName(DataTable table, string TableName, string KeyName, List<string> list)
        {
            // Adds one TableLog INSERT per row, each with a new GUID, State 0, and today's short
            // date string in both Version and Import_Date. KeyName must be a column of the table,
            // or the row indexer throws.
            string time= DateTime.Now.ToShortDateString();
            string temp = "INSERT INTO TableLog " +
                                        "(UUID,Table_Name,Table_UUID,State,Version,Import_Date" +
                                        ")" +
                                        " VALUES('{0}','{1}','{2}','{3}','{4}','{5}')";
            foreach (DataRow dr in table.Rows)
            {
                list.Add(
                        string.Format(temp,
                        Guid.NewGuid().ToString(),
                        TableName,
                        EscapeLiteral(dr[KeyName]),
                        0,
                        time,
                        time
                        )
                      );
            }
        }


        #endregion


        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeLiteral(object value)
        {
            // Doubles each single quote so the text can sit inside '...' in SQL: it's becomes
            // it''s. Convert.ToString turns null and DBNull into an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 清空TableList表
        /// </summary>
        public bool ClearTableList()
        {
            // Delegates to the DAL's ClertTableList and returns its result.
            return dal.ClertTableList();
        }

        /// <summary>
        /// 得到指定对应的行数据
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="Colument"></param>
        public DataTable getFileUrl(string TableName, string Colument)
        {
            // Delegates to the DAL's getDataTableByTableName with the same arguments.
            return dal.getDataTableByTableName(TableName, Colument);
        }




        #region 字段
        /// <summary>
        /// One DAL instance, shared by every method of this object for deletes, batched SQL lists
        /// and pass-through calls.
        /// </summary>
        ImportData dal = new ImportData();
        /// <summary>
        /// 表与数据源的全局存储
        /// </summary>
        IDictionary<string, DataTable> TableSchema = null;

        /// <summary>
        /// Backing field for DsImportData. It is null until SetImportData runs, and IsExistProject
        /// and ImportData(bool) throw while it is null or empty.
        /// </summary>
        private DataSet _dsimportdata = null;
        #endregion

    }
}
