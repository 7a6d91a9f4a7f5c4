/*
 * Reads a downloaded XML data package, whose root is TABLELIST and whose default file is
 * XmlData\DownloadData.xml, and turns its table rows into SQL statements that replace local
 * database data. SaveTable, SaveTableWithoutDelete and SaveOnlineTable each build one list: delete
 * statements come first, then one insert per XML row, limited to the columns that
 * DownloadTableField defines for that table. The whole list is then handed to ImportData in a
 * single call. The subclasses fix which tables are loaded, through SetLoadTable, and which tables
 * are wholly cleared first, through UnDeleteTable. Each subclass counts its loaded tables when it
 * is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TELDARA.XML;
using System.IO;
using ZENROVIA.DAL;
using Microsoft.Win32;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using ZENROVIA.CommClass;
using ZENROVIA.BLL;
using ZENROVIA.Comm;
using TELDARA.ARGS;
using Off_Line_Tools.BELBELOR.Cls;

namespace Off_Line_Tools.PubControl.Download
{
    /// <summary>
    /// 下载数据读取，将数据转化为Model
    /// </summary>
    public class DownloadData : DefaultXmlDocument
    {
        #region 事件定义区域

        /// <summary>
        /// 开始向数据库中插入数据
        /// </summary>
        public event EventHandler<TArgs<string, int>> InsertingHandler;

        /// <summary>
        /// 下载出错
        /// </summary>
        public event EventHandler<TArgs<string>> DownloadHandler;

        #endregion

        #region 变量定义区域

        /// <summary>
        /// 当前表的自定义结构（用于验证主要字段是否下载完善，防止导入时报错）
        /// </summary>
        DownloadTableField downloadTableField = null;

        /// <summary>
        /// 不允许删除的表
        /// </summary>
        string[] unDeleteTable = null;

        /// <summary>
        /// 装载表的数量
        /// </summary>
        int loadTableCount = 0;

        #endregion

        #region 构造函数

        /// <summary>
        /// 下载数据读取构造函数，将数据转化为Model
        /// </summary>
        public DownloadData()
            : base(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "XmlData", "DownloadData.xml"), "TABLELIST")
        {
            // The field is always null during construction, so every instance gets its own
            // DownloadTableField.
            if (downloadTableField == null)
                downloadTableField = new DownloadTableField();
        }

        /// <summary>
        /// 下载数据读取构造函数，将数据转化为model
        /// </summary>
        /// <param name="data">载入的XML数据，字符格式</param>
        public DownloadData(string data)
            : base(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "XmlData", "DownloadData.xml"),"TABLELIST")
        {
            if (downloadTableField == null)
                downloadTableField = new DownloadTableField();

            // Loads the package text right away, so SelectAll can be used without calling
            // LoadData.
            LoadXml(data);
        }

        #endregion

        #region 数据载入

        /// <summary>
        ///  将数据字符串转化为XmlDocument对象
        /// </summary>
        /// <param name="data">数据包字符串</param>
        public void LoadData(string data)
        {
            this.LoadXml(data);
        }

        /// <summary>
        /// Raises DownloadHandler with a null sender.
        /// </summary>
        protected void OnDownloadHander(TArgs<string> e)
        {
            if (DownloadHandler != null)
                DownloadHandler(null, e);
        }

        /// <summary>
        /// 保存接收到的项目文件（有删除）
        /// </summary>
        public virtual void SaveTable(IList<string> tables)
        {
            // Statements are collected in execution order: full-table deletes, then project or
            // purchase-item deletes, then inserts. Nothing touches the database until ImportData
            // runs.
            List<string> sql = new List<string>();

            // When the property is null, the passed table list is stored in the backing field, so
            // that list is also the set of tables wiped, and later calls reuse it. The subclass
            // overrides shown never return null, so this never applies to them.
            if (UnDeleteTable == null)
                unDeleteTable = tables.ToArray();

            foreach (string tablename in UnDeleteTable)
            {
                // Each table in UnDeleteTable is cleared completely, not filtered by project.
                sql.Add(string.Format("delete from {0}", tablename));
                ZENROVIALog.Info(string.Format("delete from {0}", tablename));
            }

            //如果是下载基础信息的数据，则不需要删除T_4系列的数据
            if (tables[0] != "T_1_Purchase_Item")
            {
                // tables must hold at least one name, because tables[0] is read. For each
                // T_4_Proj_Info row in the package, the local row with the same UUID and its
                // TableLog rows are deleted before being re-inserted.
                IList<IDictionaryManager<string, string>> Info_Model = this.SelectAll("T_4_Proj_Info".ToUpper());
                if (Info_Model != null && Info_Model.Count > 0)
                {
                    //根据T_4_Proj_Info 获取UUID
                    foreach (IDictionaryManager<string, string> Info in Info_Model)
                    {
                        // A missing UUID becomes an empty string in the SQL, and quotes are
                        // doubled. For example, "a'b" becomes 'a''b'.
                        string UUID = Info["UUID"];
                        //根据项目ID来进行表数据的删除
                        sql.Add(string.Format("delete from T_4_Proj_Info where UUID ='{0}'", (UUID ?? string.Empty).Replace("'", "''")));
                        sql.Add(string.Format("delete from TableLog where Table_UUID ='{0}'", (UUID ?? string.Empty).Replace("'", "''")));

                        ZENROVIALog.Info(string.Format("delete from T_4_Proj_Info where UUID ='{0}'", UUID));
                        ZENROVIALog.Info(string.Format("delete from TableLog where Table_UUID ='{0}'", UUID));
                    }
                }
            }
            else
            {
                // A package whose first table is T_1_Purchase_Item replaces only the purchase
                // items with Begin_Code '2'.
                sql.Add(string.Format("delete from T_1_Purchase_Item where Begin_Code ='{0}'", "2"));
            }



            //清空数据做完之后，开始对具体的数据录入进行处理
            foreach (string tableName in tables)
            {
                // Tables are looked up in upper case. A table absent from the package returns null
                // and is skipped, with no InsertingHandler event.
                IList<IDictionaryManager<string, string>> tableRows = this.SelectAll(tableName.ToUpper());
                if (tableRows == null)
                {
                    continue;
                }

                // Raised with the table name and row count before that table's inserts are built,
                // while no SQL has run yet.
                if (InsertingHandler != null)
                    InsertingHandler(null, new TArgs<string, int>(tableName, tableRows.Count));

                //处理每一行数据
                IDictionaryManager<string, Type> field = downloadTableField.GetField(tableName);

                // Builds "insert into T(A,B) values ('x','y')" one row at a time. For example, a
                // row {NAME="O'Neil", EXTRA="1"}, where only NAME is a defined field, gives
                // "insert into T(NAME) values ('O''Neil')".
                foreach (IDictionaryManager<string, string> rowItem in tableRows)
                {
                    StringBuilder sb = new StringBuilder();
                    StringBuilder sb1 = new StringBuilder();

                    sb.AppendFormat("insert into {0}(", tableName);
                    sb1.Append(" values (");

                    foreach (KeyValuePair<string, string> items in rowItem.Dictionary)
                    {
                        // Package columns not defined for the table by DownloadTableField are
                        // dropped.
                        if (field.ContainsKey(items.Key))
                        {
                            string value = items.Value;
                            Type valueType = field[items.Key];
                            if (valueType.Name == "DateTime")
                            {
                                // Dates are rewritten into a fixed format. A null value gives
                                // DateTime.MinValue ("0001-01-01 00:00:00"), and unparseable text
                                // throws a FormatException, which aborts the whole save before any
                                // SQL runs.
                                value = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            sb.AppendFormat("{0},", items.Key);
                            sb1.AppendFormat("'{0}',", (value ?? string.Empty).Replace("'", "''"));
                        }
                    }
                    // Removes the trailing comma from the column list and the value list.
                    sb.Remove(sb.Length - 1, 1).Append(")");
                    sb1.Remove(sb1.Length - 1, 1).Append(")");
                    sb.Append(sb1.ToString());

                    sql.Add(sb.ToString());
                    ZENROVIALog.Info(sb.ToString());

                }

            }

            // All statements go to the database in one SetTabelSQLOleDbTransaction call, in list
            // order.
            ImportData importData = new ImportData();
            ZENROVIALog.Info(string.Format("同步数据共要影响数据库条目{0}次", sql.Count));
            importData.SetTabelSQLOleDbTransaction(sql);
            ZENROVIALog.Info("同步数据完毕");

            if (tables[0] != "T_1_Purchase_Item")
            {
                ZENROVIALog.Info("开始插入TableLog表数据");
                // TableLog entries are written only after the batch, because the batch deletes
                // TableLog rows for the same UUIDs. Inserting them earlier would get them deleted.
                IList<IDictionaryManager<string, string>> Info_Model = this.SelectAll("T_4_Proj_Info".ToUpper());
                ZENROVIALog.Info(string.Format("待插入TableLog表数据共{0}条", Info_Model == null ? 0 : Info_Model.Count));
                if (Info_Model != null && Info_Model.Count > 0)
                {
                    foreach (IDictionaryManager<string, string> Info in Info_Model)
                    {

                        ZENROVIALog.Info(string.Format("表名:{0},UUID:{1}", "T_4_Proj_Info".ToUpper(), Info["UUID"]));
                        // One TableLog entry per project row in the package, keyed by the
                        // upper-cased table name and the UUID.
                        BLL_TableLog.InsetTableLog("T_4_Proj_Info".ToUpper(), Info["UUID"]);
                    }
                    ZENROVIALog.Info("TableLog表数据插入完毕");
                }
            }

            //2015-3-30 处理完之后，强制清空Seed中的XML对象。
            Xml_SelectProject xs = new Xml_SelectProject();
            xs.Clear();
            xs.Dispose();
            xs = null;


            Xml_SelectPurchaseFile xsf = new Xml_SelectPurchaseFile();
            xsf.Clear();
            xsf.Dispose();
            xsf = null;
        }

        /// <summary>
        /// 保存接收到的文件
        /// </summary>
        public virtual void SaveFile()
        {

        }

        /// <summary>
        /// 保存接收到的质量安全监督文件
        /// </summary>
        public virtual void SaveQuaFile()
        {

        }

        /// <summary>
        /// 不允许删除的表（并发请求的载入字段）
        /// </summary>
        public virtual string[] UnDeleteTable
        {
            // Subclasses override only the getter, so for them a value set here is stored but
            // never read back.
            set
            {
                unDeleteTable = value;
            }
            get
            {
                return unDeleteTable;
            }
        }

        public virtual int LoadTableCount
        {
            set
            {
                loadTableCount = value;
            }
            get
            {
                // Each read recounts the package's child nodes and overwrites any value given to
                // the setter.
                loadTableCount = this.GetChildNodesName().Length;
                return loadTableCount;
            }
        }

        public override void Dispose()
        {
            // Drops references and resets the count, then lets the base class dispose the XML
            // document.
            if (downloadTableField != null) downloadTableField = null;
            if (unDeleteTable != null) unDeleteTable = null;
            loadTableCount = 0;

            base.Dispose();
        }

        /// <summary>
        /// 保存接收到的项目文件（无删除）
        /// </summary>
        public virtual void SaveTableWithoutDelete(IList<string> tables)
        {


            // Same steps as SaveTable, except that no per-project deletes, Begin_Code delete or
            // TableLog inserts are made. The UnDeleteTable tables are still wiped completely.
            List<string> sql = new List<string>();

            if (UnDeleteTable == null)
                unDeleteTable = tables.ToArray();

            foreach (string tablename in UnDeleteTable)
            {
                sql.Add(string.Format("delete from {0}", tablename));
                ZENROVIALog.Info(string.Format("delete from {0}", tablename));
            }



            //清空数据做完之后，开始对具体的数据录入进行处理
            foreach (string tableName in tables)
            {
                IList<IDictionaryManager<string, string>> tableRows = this.SelectAll(tableName.ToUpper());
                if (tableRows == null)
                {
                    continue;
                }

                if (InsertingHandler != null)
                    InsertingHandler(null, new TArgs<string, int>(tableName, tableRows.Count));

                //处理每一行数据
                IDictionaryManager<string, Type> field = downloadTableField.GetField(tableName);

                foreach (IDictionaryManager<string, string> rowItem in tableRows)
                {
                    StringBuilder sb = new StringBuilder();
                    StringBuilder sb1 = new StringBuilder();

                    sb.AppendFormat("insert into {0}(", tableName);
                    sb1.Append(" values (");

                    foreach (KeyValuePair<string, string> items in rowItem.Dictionary)
                    {
                        if (field.ContainsKey(items.Key))
                        {
                            string value = items.Value;
                            Type valueType = field[items.Key];
                            if (valueType.Name == "DateTime")
                            {
                                value = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            sb.AppendFormat("{0},", items.Key);
                            sb1.AppendFormat("'{0}',", (value ?? string.Empty).Replace("'", "''"));
                        }
                    }
                    sb.Remove(sb.Length - 1, 1).Append(")");
                    sb1.Remove(sb1.Length - 1, 1).Append(")");
                    sb.Append(sb1.ToString());

                    sql.Add(sb.ToString());
                    ZENROVIALog.Info(sb.ToString());

                }

            }

            ImportData importData = new ImportData();
            ZENROVIALog.Info(string.Format("同步数据共要影响数据库条目{0}次", sql.Count));
            importData.SetTabelSQLOleDbTransaction(sql);
            ZENROVIALog.Info("同步数据完毕");
            //2015-3-30 处理完之后，强制清空Seed中的XML对象。
            Xml_SelectProject xs = new Xml_SelectProject();
            xs.Clear();
            xs.Dispose();
            xs = null;


            Xml_SelectPurchaseFile xsf = new Xml_SelectPurchaseFile();
            xsf.Clear();
            xsf.Dispose();
            xsf = null;

        }

        /// <summary>
        /// 保存接收到的项目文件Mysql数据库
        /// </summary>
        public virtual void SaveOnlineTable(IList<string> tables)
        {
            // Same statement building as SaveTable, but sent to MySQL. Project rows are deleted by
            // UUID, while TableLog is neither cleared nor written, and the Xml_Select objects are
            // not cleared.
            List<string> sql = new List<string>();

            if (UnDeleteTable == null)
                unDeleteTable = tables.ToArray();

            foreach (string tablename in UnDeleteTable)
            {
                sql.Add(string.Format("delete from {0}", tablename));
                ZENROVIALog.Info(string.Format("delete from {0}", tablename));
            }

            //如果是下载基础信息的数据，则不需要删除T_4系列的数据
            if (tables[0] != "T_1_Purchase_Item")
            {
                IList<IDictionaryManager<string, string>> Info_Model = this.SelectAll("T_4_Proj_Info".ToUpper());
                if (Info_Model != null && Info_Model.Count > 0)
                {
                    //根据T_4_Proj_Info 获取UUID
                    foreach (IDictionaryManager<string, string> Info in Info_Model)
                    {
                        string UUID = Info["UUID"];
                        //根据项目ID来进行表数据的删除
                        sql.Add(string.Format("delete from T_4_Proj_Info where UUID ='{0}'", (UUID ?? string.Empty).Replace("'", "''")));


                        ZENROVIALog.Info(string.Format("delete from T_4_Proj_Info where UUID ='{0}'", UUID));

                    }
                }
            }
            else
            {
                sql.Add(string.Format("delete from T_1_Purchase_Item where Begin_Code ='{0}'", "2"));
            }



            //清空数据做完之后，开始对具体的数据录入进行处理
            foreach (string tableName in tables)
            {
                IList<IDictionaryManager<string, string>> tableRows = this.SelectAll(tableName.ToUpper());
                if (tableRows == null)
                {
                    continue;
                }

                if (InsertingHandler != null)
                    InsertingHandler(null, new TArgs<string, int>(tableName, tableRows.Count));

                //处理每一行数据
                IDictionaryManager<string, Type> field = downloadTableField.GetField(tableName);

                foreach (IDictionaryManager<string, string> rowItem in tableRows)
                {
                    StringBuilder sb = new StringBuilder();
                    StringBuilder sb1 = new StringBuilder();

                    sb.AppendFormat("insert into {0}(", tableName);
                    sb1.Append(" values (");

                    foreach (KeyValuePair<string, string> items in rowItem.Dictionary)
                    {
                        if (field.ContainsKey(items.Key))
                        {
                            string value = items.Value;
                            Type valueType = field[items.Key];
                            if (valueType.Name == "DateTime")
                            {
                                value = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            sb.AppendFormat("{0},", items.Key);
                            sb1.AppendFormat("'{0}',", (value ?? string.Empty).Replace("'", "''"));
                        }
                    }
                    sb.Remove(sb.Length - 1, 1).Append(")");
                    sb1.Remove(sb1.Length - 1, 1).Append(")");
                    sb.Append(sb1.ToString());

                    sql.Add(sb.ToString());
                    ZENROVIALog.Info(sb.ToString());

                }

            }

            ImportData importData = new ImportData();
            ZENROVIALog.Info(string.Format("同步数据共要影响数据库条目{0}次", sql.Count));
            // MySQL counterpart of the OleDb call used by the other save methods.
            importData.SetTabelSQLMysqlTransaction(sql);
            ZENROVIALog.Info("同步数据完毕");


        }

        #endregion
    }

    /// <summary>
    ///   下载数据读取 - 基础信息
    /// </summary>
    public class DownloadDataBasic : DownloadData
    {
        /// <summary>
        /// 装载表的数量
        /// </summary>
        int loadTableCount = 0;

        /// <summary>
        /// Computes loadTableCount at construction, so LoadTableCount is valid before any save.
        /// </summary>
        public DownloadDataBasic()
        {
            SetLoadTable();
        }

        /// <summary>
        /// 保存表
        /// </summary>
        /// <param name="tables">表集合</param>
        public override void SaveTable(IList<string> tables)
        {
            // The caller's list is always ignored and replaced by the fixed list. Whether the base
            // Begin_Code branch runs depends on the first name in that list.
            tables = SetLoadTable();
            base.SaveTable(tables);
        }

        /// <summary>
        /// 设置导入的表
        /// </summary>
        /// <returns>表列表，主要用于执行的SQL参数</returns>
        private IList<string> SetLoadTable()
        {
            // The count is taken from the list that DownloadTable.SetTable returns, not from the
            // XML nodes.
            IList<string> tablelist = DownloadTable.SetTable(new string[] { "T_1_Purchase_Item" });
            loadTableCount = tablelist.Count;
            return tablelist;
        }

        /// <summary>
        /// 不允许删除的表（并发请求的载入字段）
        /// </summary>
        public override string[] UnDeleteTable
        {
            get
            {
                // An empty array means no table is wiped completely. Because it is not null, the
                // base class never fills its backing field from tables.
                return new string[] { };
            }
        }

        /// <summary>
        /// 装载的表数量
        /// </summary>
        public override int LoadTableCount
        {
            get
            {
                // Returns this class's own counter, set by SetLoadTable, instead of recounting XML
                // nodes as the base does.
                return loadTableCount;
            }
        }
    }

    /// <summary>
    /// 下载数据读取，将数据转化为Model
    /// </summary>
    public class DownloadDataExpert : DownloadData
    {
        /// <summary>
        /// 装载表的数量
        /// </summary>
        int loadTableCount = 0;

        public DownloadDataExpert()
        {
            SetLoadTable();
        }

        /// <summary>
        /// 保存表
        /// </summary>
        /// <param name="tables">表集合</param>
        public override void SaveTable(IList<string> tables)
        {
            // The argument is replaced by the list from SetLoadTable, seeded with
            // T_4_ExpertCompare_Result.
            tables = SetLoadTable();
            base.SaveTable(tables);
        }

        /// <summary>
        /// 设置导入的表
        /// </summary>
        /// <returns>表列表，主要用于执行的SQL参数</returns>
        private IList<string> SetLoadTable()
        {
            IList<string> tablelist = DownloadTable.SetTable(new string[] {"T_4_ExpertCompare_Result"});
            loadTableCount = tablelist.Count;
            return tablelist;
        }

        public override void SaveTableWithoutDelete(IList<string> tables)
        {
            // Unlike SaveTable, a list passed by the caller is kept. The fixed list is used only
            // when null is passed.
            if (tables == null)
                tables = SetLoadTable();

            base.SaveTableWithoutDelete(tables);
        }

        public override string[] UnDeleteTable
        {
            get
            {
                // T_4_ExpertCompare_Result is cleared completely before the package rows are
                // inserted.
                return new string[] { "T_4_ExpertCompare_Result" };
            }
        }

        /// <summary>
        /// 装载的表数量
        /// </summary>
        public override int LoadTableCount
        {
            get
            {
                return loadTableCount;
            }
        }
    }

    /// <summary>
    /// 下载数据读取到Mysql数据库
    /// </summary>
    public class DownloadDataMysqlOnline : DownloadData
    {
        /// <summary>
        /// 装载表的数量
        /// </summary>
        int loadTableCount = 0;

        /// <summary>
        /// Builds an instance with no package loaded; LoadData must be called before a save.
        /// </summary>
        public DownloadDataMysqlOnline()
        {
            SetLoadTable();
        }

        /// <summary>
        /// 下载数据读取构造函数，将数据转化为model
        /// </summary>
        /// <param name="data">载入的XML数据，字符格式</param>
        public DownloadDataMysqlOnline(string data) :
            base(data)
        {
            // The base constructor has already loaded data, so the count reflects the fixed table
            // list.
            SetLoadTable();
        }

        public override void SaveOnlineTable(IList<string> tables)
        {
            // A null list falls back to the seven project tables, while a passed list is kept.
            if (tables == null)
            {
                tables = SetLoadTable();
            }
            base.SaveOnlineTable(tables);

        }

        /// <summary>
        /// 设置导入的表
        /// </summary>
        /// <returns>表列表，主要用于执行的SQL参数</returns>
        private IList<string> SetLoadTable()
        {
            IList<string> tablelist = DownloadTable.SetTable(new string[] {
                "T_4_Proj_Info",
                "T_4_Proj_Items",
                "T_4_Sche_Price_Level",
                "T_4_BidTender_Discount",
                "T_4_BidTender_Sign",
                "T_4_Impl_Sche",
                "T_4_ONLINE_ITEMS"
            });
            loadTableCount = tablelist.Count;
            return tablelist;
        }

        public override string[] UnDeleteTable
        {
            get
            {
                // The same seven tables as in SetLoadTable are cleared completely before
                // insertion, so local rows for every project are removed, not only those in the
                // package.
                return new string[] {
                "T_4_Proj_Info",
                "T_4_Proj_Items",
                "T_4_Sche_Price_Level",
                "T_4_BidTender_Discount",
                "T_4_BidTender_Sign",
                "T_4_Impl_Sche",
                "T_4_ONLINE_ITEMS"
            };
            }
        }

        /// <summary>
        /// 装载的表数量
        /// </summary>
        public override int LoadTableCount
        {
            get
            {
                // Returns the count stored by SetLoadTable at construction.
                return loadTableCount;
            }
        }
    }


}
