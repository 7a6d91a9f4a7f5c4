/*
 * Manages tables in a Word document through the Office interop API. It counts tables and deletes
 * them by index, ID or range, creates one table and fills it from key-value rows, or fills every
 * table in the document from a DataTable. CreateTable sets the table field that CreateRow,
 * CreateColumn and FillTableContent work on, so it must come first. FillTable maps each header
 * cell to a data column through the bookmarks in that cell. When no DataTable is given, it asks
 * GetDataTableEventHandler for one per table.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using System.Data;
using TELDARA.OFFICE.MyWord.Delegate;

namespace TELDARA.OFFICE.MyWord
{
    /// <summary>
    /// 填充数据表
    /// </summary>
    public class DocumentTablesClass : Interface.IDocumentTables, IDisposable
    {
        #region --Delegate--

        /// <summary>
        /// 获取数据表事件
        /// </summary>
        public event TableDelegate.GetDataTableHandler GetDataTableEventHandler;

        #endregion
        #region --定义---
        /// <summary>
        /// 当前文档
        /// </summary>
        private Document doc;
        /// <summary>
        /// When set by the constructor, this range is used by Delete(IDocumentRange) and CreateTable
        /// instead of the range passed in.
        /// </summary>
        private Range range;

        /// <summary>
        /// After CreateTable this counts the header row as well as the data rows.
        /// </summary>
        private int numRows = 0;//行数
        private int numColumns = 0;//列数
        private Table table;

        /// <summary>
        /// 值过滤类
        /// </summary>
        private SYSTEM.String.StringFilterClass m_FilterStringClass;

        #endregion
        #region
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="doc"></param>
        public DocumentTablesClass(Document doc)
        {
            if (m_FilterStringClass == null)
                m_FilterStringClass = new SYSTEM.String.StringFilterClass();

            // Both constructors reject a null document, so doc is set for the object's lifetime;
            // Dispose does not clear it.
            if (doc == null)
                throw new Exception("document is null");
            this.doc = doc;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="doc"></param>
        public DocumentTablesClass(Document doc, Range range)
        {
            if (m_FilterStringClass == null)
                m_FilterStringClass = new SYSTEM.String.StringFilterClass();

            if (doc == null)
                throw new Exception("document is null");
            this.doc = doc;
            this.range = range;
        }
        /// <summary>
        /// 表格行数
        /// </summary>
        public int NumRows
        {
            get { return numRows; }
            set { numRows = value; }
        }
        /// <summary>
        /// 表格列数
        /// </summary>
        public int NumColumns
        {
            get { return numColumns; }
            set { numColumns = value; }
        }
        /// <summary>
        /// 取维表格数
        /// </summary>
        public int TableCount
        {
            get
            {
                if (doc != null)
                    return doc.Tables.Count;
                else
                    return 0;
            }
        }
        /// <summary>
        /// 删除表格
        /// </summary>
        /// <param name="tableIndex"></param>
        public void Delete(int tableIndex)
        {
            // Word collections are 1-based, so tableIndex 1 is the first table.
            if (doc != null)
                doc.Tables.Item(tableIndex).Delete();
        }
        /// <summary>
        /// 删除表格
        /// </summary>
        /// <param name="tableID"></param>
        public void Delete(string tableID)
        {
            // Only the first table whose ID equals tableID is deleted; tables with no ID are
            // passed over.
            for (int i = 1; i <= doc.Tables.Count; i++)
            {
                if (doc.Tables.Item(i).ID == null)
                {
                    continue;
                }
                else if (doc.Tables.Item(i).ID.Equals(tableID))
                {
                    //删除指定ID的表格
                    doc.Tables.Item(i).Delete();
                    break;
                }
            }
        }
        /// <summary>
        /// 删除指定范围的表格
        /// </summary>
        /// <param name="range"></param>
        public void Delete(Interface.IDocumentRange range)
        {
            Range tablesRange = this.range;
            if (tablesRange == null)
            {
                object start = range.StartIndex;
                object end = range.EndIndex;
                tablesRange = doc.Range(ref start, ref end);
            }
            if (tablesRange != null && tablesRange.Tables.Count > 0)
            {
                // Tables are deleted from last to first so the indexes still to be visited stay
                // valid as the collection shrinks.
                for (int j = tablesRange.Tables.Count; j >= 1; j--)
                {
                    tablesRange.Tables.Item(j).Delete();
                }
            }
        }
        /// <summary>
        /// 插入一行数据
        /// </summary>
        public void CreateRow()
        {
            // Both need a table from CreateTable; new rows and columns are appended at the end.
            table.Rows.Add(ref MissingType.missing);
        }
        /// <summary>
        /// 插入一列
        /// </summary>
        public void CreateColumn()
        {
            table.Columns.Add(ref MissingType.missing);
        }
        /// <summary>
        /// 按range范围创建表格
        /// </summary>
        /// <param name="tableID"></param>
        /// <param name="range"></param>
        /// <param name="numRows"></param>
        /// <param name="numColumns"></param>
        public void CreateTable(string tableID, Interface.IDocumentRange range, int numRows, int numColumns)
        {
            if (numRows < 1) throw new Exception("row count can't less 1");
            if (numColumns < 1) throw new Exception("column count can't less 1");

            // One extra row holds column names: numRows 3 and numColumns 2 give a 4 by 2 table.
            this.numRows = numRows + 1;
            this.numColumns = numColumns;

            Range tableRange = this.range;
            if (tableRange == null)
            {
                object start = range.StartIndex;
                object end = range.EndIndex;
                tableRange = doc.Range(ref start, ref end);
            }
            // The range is collapsed to a point at the argument's EndIndex even when the stored
            // range is used, so the argument is required in both cases and the table is inserted
            // there.
            tableRange.SetRange(range.EndIndex, range.EndIndex);
            if (doc != null)
                table = doc.Tables.Add(tableRange, this.numRows, this.numColumns, ref MissingType.missing, ref MissingType.missing);
            // An empty tableID leaves the table without an ID, so Delete(string) cannot find it
            // later.
            if (!String.IsNullOrEmpty(tableID))
                table.ID = tableID;


            table.Range.ParagraphFormat.Alignment =
            WdParagraphAlignment.wdAlignParagraphJustifyMed;
            table.Borders.OutsideLineStyle = WdLineStyle.wdLineStyleSingle;

        }
        /// <summary>
        /// 填充表格内容
        /// </summary>
        /// <param name="rows"></param>
        public void FillTableContent(IList<COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string>> rows)
        {
            if (rows == null) throw new Exception("rows is null");
            // The limit is numRows, which counts the header row.
            if (rows.Count > numRows) throw new Exception("rows count can't Greater than TableRows Count");
            if (table == null) throw new Exception("please CreateTable");

            // Data starts at row 2. While the first row is written (i is 2), each key also goes
            // into row 1 as a column heading. Example: a first row {Name: A, Age: 3} puts Name and
            // Age in row 1 and A and 3 in row 2.
            int i = 2;//第一行为列名
            foreach (var row in rows)
            {
                int j = 1;//Collection是从1开始的
                // Columns follow the dictionary's enumeration order, so every row needs the same
                // key order to line up under the headings.
                foreach (var value in row.Dictionary)
                {
                    if (i - 1 == 1)
                    {
                        table.Cell(i - 1, j).Range.Text = value.Key;
                        table.Cell(i - 1, j).Borders.OutsideLineStyle = WdLineStyle.wdLineStyleSingle;
                        table.Cell(i, j).Range.Text = value.Value;
                    }
                    else
                        table.Cell(i, j).Range.Text = value.Value;
                    table.Cell(i, j).Borders.OutsideLineStyle = WdLineStyle.wdLineStyleSingle;
                    j++;
                }
                i++;
            }
        }
        /// <summary>
        /// 填充整个文档中的 dataTable 必须以ID的名字作为标识符 
        /// 书签 这里采用of + 字段名的样式 of表头 和 of字段
        /// </summary>
        /// <param name="data">数据源</param>
        /// <param name="flag">标识符默认是of</param>
        public void FillTable(DataTable data,string flag)
        {
            // flag becomes flag followed by an underscore and is searched for in bookmark names.
            flag += "_";//格式of+bookMark 如 of学号
            DataTable source = data;
            for (int i = 1; i <= doc.Tables.Count; i++)
            {
                Table aTable = doc.Tables.Item(i);
                // data is reset to the argument for each table, so a DataTable fetched for one
                // table is not reused for the next.
                data = source;
                int colCount = aTable.Columns.Count;
                //获取列的Bookmark,存放到一个数组中
                string[] arColumn = new string[colCount];
                string id = string.Empty;
                for (int j = 1; j <= colCount; j++)
                {
                    // Header text is passed through FilterString and prefixed with an underscore
                    // so it can be found inside a bookmark name.
                    string startChar = "_" + m_FilterStringClass.FilterString(aTable.Cell(1, j).Range.Text);
                    string symbol = string.Empty;
                    for (int k = 1; k <= aTable.Range.Bookmarks.Count; k++)
                    {
                        object ob = k;
                        // A header cell with no bookmark leaves its column name empty, so its data
                        // cells are blanked.
                        if (aTable.Cell(1, j).Range.Bookmarks.Count == 0)
                        {
                            break;
                        }
                        // id keeps the last bookmark name read in the header row and is the key
                        // passed to the event.
                        string item = id = aTable.Cell(1, j).Range.Bookmarks.Item(ref ob).Name;
                        // Example with flag of: the bookmark T1_of_ID_Name on a header reading
                        // Name is cut before _Name to T1_of_ID, and the text after of_ gives the
                        // column ID.
                        if (item.Contains(startChar))
                        {
                            int index = item.IndexOf(startChar);
                            if (index > 1)
                                item = item.Substring(0, index);
                            int index1 = item.IndexOf(flag);
                            if (index1 > -1)
                            {
                                symbol = item.Substring(index1 + flag.Length);
                                break;
                            }
                        }
                    }
                    arColumn.SetValue(symbol, j - 1);
                }
                // When no DataTable is given, one is fetched from the event for each table in the
                // document.
                if (data == null)
                {
                    //通过事件获取数据
                    data = OnGetDataTableEventHandler(id);
                }
                // With no data from the argument or the event, the table is left untouched.
                if (data == null) continue;
                //清除除了第一行外的所有行
                for (int j = aTable.Rows.Count; j > 1; j--)
                {
                    // Rows are deleted from the bottom up and row 1 is kept, leaving only the
                    // header.
                    aTable.Rows.Item(j).Delete();
                }
                //根据datatable的大小重新获取组建表格
                if (data.Rows.Count >= aTable.Rows.Count)
                {
                    // After clearing one row remains, so count is the number of data rows minus
                    // one and the loop adds count + 1 rows. Example: 3 data rows add 3 rows,
                    // giving a table of 4; an empty DataTable adds none.
                    int count = data.Rows.Count - aTable.Rows.Count;
                    for (int k = 0; k <= count; k++)
                    {
                        aTable.Rows.Add(ref MissingType.missing);
                    }
                }
                int rowindex = 2;
                foreach (DataRow row in data.Rows)
                {
                    int cellindex = 1;
                    //按列的顺序来读取datatable数据
                    foreach (string value in arColumn)
                    {
                        string temp = value;
                        try
                        {
                            // An unknown or empty column name makes the indexer throw; the catch
                            // blanks that cell instead.
                            string str = row[temp].ToString();
                            aTable.Cell(rowindex, cellindex).Range.Text = str;
                        }
                        catch
                        {
                            //无法找到对应列标识的列无数据
                            aTable.Cell(rowindex, cellindex).Range.Text = string.Empty;
                        }
                        cellindex++;
                    }
                    rowindex++;
                }
            }
        }
        /// <summary>
        /// 垃圾回收
        /// </summary>
        public void Dispose()
        {
            // Releases the filter and forgets the table and its counts; the document and the
            // stored range stay referenced.
            if (m_FilterStringClass != null)
            {
                m_FilterStringClass.Dispose();
                m_FilterStringClass = null;
            }
            if (table != null)
                table = null;
            numRows = 0;
            numColumns = 0;
        }
        #endregion
        #region protected
        /// <summary>
        /// OnGetDataTableEventHandler
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        protected virtual DataTable OnGetDataTableEventHandler(string name)
        {
            // Returns null when nothing is subscribed, which makes FillTable skip the table.
            if (GetDataTableEventHandler != null)
                return GetDataTableEventHandler(name);
            return null;
        }
        #endregion
    }
}
