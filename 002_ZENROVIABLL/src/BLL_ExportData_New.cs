/*
 * Holds the DataSet that ManageExportDataNew fills and serialises. FindData runs each SQL text
 * from a table-name map through DALCommon.SelectTableData, names the single result table after its
 * key and copies it in through AddData, which refuses blank or repeated names. The queries built
 * by ManageExportDataNew alias every column as name_1, and each output path here strips that
 * suffix again. GetXmlData joins all tables into one TABLELIST document, GetXmlDataNew makes one
 * TABLELIST document per non-empty table, and SendData writes the whole set to XmlFile. All
 * methods share _dsdata, so data must be loaded before it is rendered, and each table name can be
 * loaded only once per instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using ZENROVIA.DAL;
using System.Threading;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 数据导出 业务类
    /// 供类 ManageExportData 使用。
    /// 私有类。
    /// </summary>
    class BLL_ExportData_New
    {
        // 数据集
        private DataSet _dsdata;

        /// <summary>
        /// 要保存的数据集名称
        /// </summary>
        protected readonly string DsName = "TableList";

        /// <summary>
        /// 默认保存的XML文件
        /// </summary>
        protected readonly string XmlFile = AppDomain.CurrentDomain.BaseDirectory + "\\XmlData\\ExportData.xml";

        /// <summary>
        /// 实例化时，默认初始化 数据集。
        /// </summary>
        public BLL_ExportData_New()
        {
            _dsdata = new DataSet();
            // SaveData's WriteXml uses this name as the root element.
            _dsdata.DataSetName = DsName;
        }

        #region Property

        /// <summary>
        /// 当前数据集
        /// </summary>
        public DataSet DsData
        {
            get { return _dsdata; }
            set { _dsdata = value; }
        }

        #endregion

        //********************************************************************************

        #region Public Methods

        /// <summary>
        /// 增加数据到数据集中。
        /// 表名称不能为空，否则抛出异常。
        /// </summary>
        /// <param name="pDt">要增加的表</param>
        public void AddData(DataTable pDt)
        {
            // A null table is ignored, while a blank name, or a name already found by
            // DataTableCollection.Contains, throws.
            if (pDt == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(pDt.TableName))
            {
                throw new Exception("表名称不能为空!");
            }

            if (_dsdata.Tables.Contains(pDt.TableName))
            {
                throw new Exception(string.Format("数据表名称{0}不能重复!", pDt.TableName));
            }

            // The table is copied because a DataTable can belong to only one DataSet; the
            // SelectTableData result stays separate from the export set.
            DataTable dt = pDt.Copy();
            _dsdata.Tables.Add(dt);
        }

        /// <summary>
        /// 增加数据到数据集中。
        /// </summary>
        /// <param name="pDs">要增加的数据集</param>
        public void AddData(DataSet pDs)
        {
            if (pDs == null || pDs.Tables.Count <= 0)
            {
                return;
            }

            // A name clash partway through throws, and the tables added before it stay in the set.
            foreach (DataTable dt in pDs.Tables)
            {
                AddData(dt);
            }
        }

        /// <summary>
        /// 根据查询SQL语句，获取数据
        /// </summary>
        /// <param name="pSql">SQL语句集合(dic的形式)：key--表名称，value--SQL语句。</param>
        /// <exception cref="System.Exception"></exception>
        public void FindData(IDictionary<string, string> pSql)
        {
            try
            {
                if (pSql == null || pSql.Count <= 0)
                {
                    return;
                }
                foreach (KeyValuePair<string, string> kvp in pSql)
                {
                    if (string.IsNullOrEmpty(kvp.Value))
                    {
                        continue;
                    }
                    // The SQL runs with no parameters, so the filter must already be in the text,
                    // as it is in the WHERE clauses that ManageExportDataNew.QuerySql appends.
                    DataSet ds = DALCommon.SelectTableData(kvp.Value, null);
                    // A result with other than exactly one table is dropped silently; the table
                    // that is kept is renamed to the key, which becomes its element name in the
                    // XML.
                    if (ds != null && ds.Tables.Count == 1)
                    {
                        ds.Tables[0].TableName = kvp.Key;
                        AddData(ds);
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 清楚数据集中数据
        /// </summary>
        public void ClearData()
        {
            // Clear empties the rows but keeps every table, so their names stay taken for AddData.
            if (_dsdata.Tables.Count <= 0)
            {
                return;
            }
            _dsdata.Clear();
        }

        /// <summary>
        /// 从数据集中删除指定表
        /// </summary>
        /// <param name="pTableName">表名称</param>
        public void RemoveData(string pTableName)
        {
            // Names that are not in the set are ignored.
            if (!_dsdata.Tables.Contains(pTableName))
            {
                return;
            }
            _dsdata.Tables.Remove(pTableName);
        }

        #endregion

        //********************************************************************************

        #region Private Methods

        /// <summary>
        /// 保存数据到指定位置
        /// </summary>
        private bool SaveData()
        {
            // Returns false when there are no tables; a failed write throws instead of returning
            // false.
            bool res = false;
            if (_dsdata.Tables.Count <= 0) //当无表格时
            {
                return res;
            }

            //去除字段名称尾部带下划线后的数字字符
            foreach (DataTable dt in _dsdata.Tables)
            {
                // Strips the _1 alias that ManageExportDataNew.GetTableCommonInfo adds to every
                // column, turning Proj_Id_1 back into Proj_Id. The stored tables change, so later
                // calls see the short names.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.EndsWith("_1"))
                    {
                        dc.ColumnName = dc.ColumnName.Substring(0, dc.ColumnName.LastIndexOf("_1"));
                    }
                }
            }

            // Only the data is written, without the schema; the XmlData folder under the base
            // directory must already exist.
            _dsdata.WriteXml(XmlFile);
            res = true;
            return res;
        }

        #endregion

        //********************************************************************************

        #region Public Methods

        /// <summary>
        /// 获取数据集xmlstring
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        /// <returns>数据集xmlstring</returns>
        public string GetXmlData()
        {
            try
            {
                string xmlData = string.Empty;
                if (_dsdata.Tables.Count <= 0)
                {
                    return xmlData;
                }
                StringBuilder sb = new StringBuilder();
                string xmlFormat = "<{0}>{1}</{2}>";
                string tableName = string.Empty;
                // tableName tracks the open LIST element. A new upper-case name closes the
                // previous element and opens its own, an empty table closes it and opens none, and
                // neighbouring tables with the same name share one. For example, T_3_Req with 2
                // rows followed by T_3_Proj_Info with 0 rows give <T_3_REQLIST> holding two
                // <T_3_REQ> elements and nothing for the second table.
                foreach (DataTable dt in _dsdata.Tables)
                {
                    if (dt.TableName.ToUpper() != tableName)
                    {
                        if (!string.IsNullOrEmpty(tableName))
                        {
                            sb.Append(string.Format("</{0}LIST>", tableName));
                        }
                        if (dt.Rows.Count == 0)
                        {
                            tableName = string.Empty;
                            continue;
                        }
                        tableName = dt.TableName.ToUpper();
                        sb.Append(string.Format("<{0}LIST>", tableName));
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        sb.Append(string.Format("<{0}>", tableName));
                        foreach (DataColumn dc in dt.Columns)
                        {
                            // The first row renames the column, so the value checks and the output
                            // below always use the same short name.
                            if (dc.ColumnName.EndsWith("_1"))
                            {
                                dc.ColumnName = dc.ColumnName.Substring(0, dc.ColumnName.LastIndexOf("_1"));
                            }
                            // Null and whitespace-only values produce no element, and the single
                            // space that GetTableCommonInfo puts in place of NULL text is dropped
                            // here as well.
                            if (dr[dc.ColumnName] == DBNull.Value || string.IsNullOrEmpty(dr[dc.ColumnName].ToString().Trim()))
                            {
                                continue;
                            }
                            // Only the value is escaped for XML. Date columns arrive as text
                            // already formatted by the query, and other values go through
                            // ToString.
                            sb.Append(string.Format(xmlFormat, dc.ColumnName.ToUpper(), System.Security.SecurityElement.Escape(dr[dc.ColumnName].ToString()), dc.ColumnName.ToUpper()));
                        }
                        sb.Append(string.Format("</{0}>", tableName));
                    }
                }

                if (!string.IsNullOrEmpty(tableName))
                {
                    sb.Append(string.Format("</{0}LIST>", tableName));
                }
                // An export in which every table was empty returns an empty string.
                if (sb.Length > 0)
                {
                    xmlData = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><TABLELIST>{0}</TABLELIST>", sb.ToString());
                }
                return xmlData;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取数据集xmlstring
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        /// <returns>数据集xmlstring</returns>
        public TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> GetXmlDataNew()
        {
            try
            {
                TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> dicretValue = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                if (_dsdata.Tables.Count <= 0)
                {
                    return dicretValue;
                }
                string xmlFormat = "<{0}>{1}</{2}>";
                string tableName = string.Empty;
                string currentName = string.Empty;
                // Makes one document per non-empty table, each with the same declaration and
                // TABLELIST root as GetXmlData, keyed by the upper-case table name.
                foreach (DataTable dt in _dsdata.Tables)
                {
                    //如果数据表中无数据，则直接跳过
                    if (dt.Rows.Count == 0)
                    {
                        continue;
                    }
                    StringBuilder sb = new StringBuilder();
                    tableName = dt.TableName.ToUpper();
                    sb.Append(string.Format("<{0}LIST>", tableName));
                    foreach (DataRow dr in dt.Rows)
                    {
                        sb.Append(string.Format("<{0}>", tableName));
                        foreach (DataColumn dc in dt.Columns)
                        {
                            if (dc.ColumnName.EndsWith("_1"))
                            {
                                dc.ColumnName = dc.ColumnName.Substring(0, dc.ColumnName.LastIndexOf("_1"));
                            }
                            if (dr[dc.ColumnName] == DBNull.Value || string.IsNullOrEmpty(dr[dc.ColumnName].ToString().Trim()))
                            {
                                continue;
                            }
                            sb.Append(string.Format(xmlFormat, dc.ColumnName.ToUpper(), System.Security.SecurityElement.Escape(dr[dc.ColumnName].ToString()), dc.ColumnName.ToUpper()));
                        }
                        sb.Append(string.Format("</{0}>", tableName));
                    }

                    if (!string.IsNullOrEmpty(tableName))
                    {
                        sb.Append(string.Format("</{0}LIST>", tableName));
                    }
                    if (sb.Length > 0)
                    {
                        currentName = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><TABLELIST>{0}</TABLELIST>", sb.ToString());
                        dicretValue.Add(tableName, currentName); //增加
                    }
                }
                return dicretValue;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 开始处理数据
        /// </summary>
        public void SendData()
        {
            // The file is written before the 2000 ms pause, and the pause is skipped when there
            // was nothing to write.
            bool isSave = SaveData();
            if (isSave)
            {
                Thread.Sleep(2000);
            }
        }

        #endregion

    }

}
