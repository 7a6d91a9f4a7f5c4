/*
 * Exports DataTable or DataSet contents to an Excel workbook through Office COM automation,
 * starting a new Excel instance for each export. Each export writes the column names as a
 * bordered, bold header in row 1 and every row's values below it as trimmed text. It then saves
 * with SaveAs, closes, quits, ends the Excel process through PublicMethod.Kill and passes the COM
 * objects to releaseObject. The two multi-table methods get their sheets in different ways:
 * DataSetToExcel adds one sheet per table and writes through the application's active sheet, while
 * the DataSet overload of DataTableToExcel creates all sheets first and writes through each
 * sheet's own Cells.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace ZENROVIA.CommClass
{
    public class DataToExcel
    {
       

        #region 将DataTable 数据导出到Excel中

        /// <summary>
        /// 将DataTable 中数据导入到Excel中
        /// </summary>
        /// <param name="dataTable">要导出的数据</param>
        public static void DataTableToExcel(DataTable dataTable,string SaveFile)
        {
            // These three COM references are released at the end in sheet, workbook, application
            // order.
            Excel.Application xlApp;
            Excel.Workbook xlWorkBook;
            Excel.Worksheet xlWorkSheet;
            object missing = Missing.Value;
            //创建应用程序变量
            xlApp = new Excel.Application();

            //创建工作簿（WorkBook：即Excel文件主体本身）
            xlWorkBook = xlApp.Workbooks.Add(missing);
            //创建工作表（WorkSheet：即Excel文件主体本身里面的一个个子表格）
            xlWorkSheet = (Excel.Worksheet)xlWorkBook.ActiveSheet;

            //声明一个行列的变量 注意excel是从1开始
            int cellRowIndex = 1;
            // The counter is incremented before use, so the first column lands in Excel's 1-based
            // column 1.
            int cellColumnIndex = 0;
            foreach (DataColumn col in dataTable.Columns)
            {
                cellColumnIndex++;
                // xlApp.Cells addresses the active sheet, which is the only sheet in use here, so
                // these writes land in xlWorkSheet.
                xlApp.Cells[1, cellColumnIndex] = col.ColumnName;
                // cellRowIndex is still 1 at this point, so each range is the single header cell.
                xlWorkSheet.get_Range(xlApp.Cells[1, cellColumnIndex], xlApp.Cells[cellRowIndex, cellColumnIndex]).HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
                xlWorkSheet.get_Range(xlApp.Cells[1, cellColumnIndex], xlApp.Cells[cellRowIndex, cellColumnIndex]).Borders.LineStyle = 1;
                xlWorkSheet.get_Range(xlApp.Cells[1, cellColumnIndex], xlApp.Cells[cellRowIndex, cellColumnIndex]).Font.Bold = 1;
            }

            //加载数据
            foreach (DataRow row in dataTable.Rows)
            {
                // Data starts at row 2; for example, the third DataRow goes to row 4.
                cellRowIndex++;
                cellColumnIndex = 0;
                foreach (DataColumn col in dataTable.Columns)
                {
                    cellColumnIndex++;
                    // The leading apostrophe makes Excel store the value as text, so "007" keeps
                    // its zeros and long digit strings are not turned into numbers; DBNull values
                    // become empty strings through ToString.
                    xlApp.Cells[cellRowIndex, cellColumnIndex] = "'" + row[col.ColumnName].ToString().Trim();
                    xlWorkSheet.get_Range(xlApp.Cells[cellRowIndex, cellColumnIndex], xlApp.Cells[cellRowIndex, cellColumnIndex]).HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    xlWorkSheet.get_Range(xlApp.Cells[cellRowIndex, cellColumnIndex], xlApp.Cells[cellRowIndex, cellColumnIndex]).Borders.LineStyle = 1;
                }
            }
            xlApp.Visible = false;
            // AutoFit runs after every value is written, so each column's width fits its longest
            // entry.
            xlWorkSheet.Columns.AutoFit();
            // Any exception thrown here leaves the method before Close, Quit and the releases
            // below run.
            xlWorkBook.SaveAs(SaveFile, Excel.XlFileFormat.xlWorkbookNormal, missing, missing, missing, missing, Excel.XlSaveAsAccessMode.xlExclusive, missing, missing, missing, missing, missing);
            dataTable = null;
            // Close(true) asks to save changes, which SaveAs has already written.
            xlWorkBook.Close(true, missing, missing);
            xlApp.Quit();
            // Kill ends the Excel process by its window handle after Quit, while the COM
            // references below are still held.
            PublicMethod.Kill(xlApp);
            // Releases go from the innermost object outward: sheet, then workbook, then
            // application.
            releaseObject(xlWorkSheet);
            releaseObject(xlWorkBook);
            releaseObject(xlApp);
        }

        /// <summary>
        /// 释放对象
        /// </summary>
        /// <param name="obj">对象</param>
        private static void releaseObject(object obj)
        {
            // Any exception from the release is caught and dropped, so one failed release does not
            // stop the caller's remaining cleanup steps.
            try
            {
                // ReleaseComObject decrements the reference count of the runtime callable wrapper
                // for the object.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
              
            }
            finally
            {
                // GC.Collect sits in finally, so each call forces a full collection even when the
                // release fails; every export calls this three times.
                GC.Collect();
            }
        }

        #endregion

        #region DataSet加载到Excel
        /// <summary>
        ///  DataSet加载到Excel
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="SaveFile"></param>
        public static void DataSetToExcel(DataSet ds, string SaveFile)
        {
            Excel.Application xlApp = null;
            
            xlApp = new Excel.Application();
            Excel.Workbook xlWorkBook = null;
            Excel.Worksheet xlWorkSheet = null;
             object missing = Missing.Value;
            
           
            // The new workbook starts with Excel's default sheets; nothing deletes them, so they
            // stay in the saved file next to the table sheets.
            xlWorkBook = xlApp.Workbooks.Add(missing);
            for (int sheetId = 0; sheetId < ds.Tables.Count; sheetId++)
            { //重点开始
              
                // With no Before or After argument, the new sheet goes in front of the active
                // sheet and becomes active, so tables A, B end up ordered B, A, followed by the
                // default sheets.
                xlWorkBook.Sheets.Add(missing, missing, missing, missing);
                xlWorkSheet = (Excel.Worksheet)xlWorkBook.ActiveSheet;
                // Excel throws here for a name it cannot use for a sheet, such as one longer than
                // 31 characters.
                xlWorkSheet.Name = ds.Tables[sheetId].TableName;



                // The counters restart for every table, so each sheet has its own header in row 1.
                int rowIndex = 1;
                int colIndex = 0;
                foreach (DataColumn col in ds.Tables[sheetId].Columns)
                {
                    colIndex++;
                    // The write goes through xlApp.Cells, which targets the active sheet, so it
                    // relies on the sheet just added still being active.
                    xlApp.Cells[1, colIndex] = col.ColumnName;
                    xlWorkSheet.get_Range(xlApp.Cells[1, colIndex], xlApp.Cells[rowIndex, colIndex]).HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    xlWorkSheet.get_Range(xlApp.Cells[1, colIndex], xlApp.Cells[rowIndex, colIndex]).Borders.LineStyle = 1;
                    xlWorkSheet.get_Range(xlApp.Cells[1, colIndex], xlApp.Cells[rowIndex, colIndex]).Font.Bold = 1;
                }


                //加载数据
                foreach (DataRow row in ds.Tables[sheetId].Rows)
                {
                    rowIndex++;
                    colIndex = 0;
                    foreach (DataColumn col in ds.Tables[sheetId].Columns)
                    {
                        colIndex++;
                        // As in the single-table export, the apostrophe stores each value as text.
                        xlApp.Cells[rowIndex, colIndex] = "'" + row[col.ColumnName].ToString().Trim();
                        xlWorkSheet.get_Range(xlApp.Cells[rowIndex, colIndex], xlApp.Cells[rowIndex, colIndex]).HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
                        xlWorkSheet.get_Range(xlApp.Cells[rowIndex, colIndex], xlApp.Cells[rowIndex, colIndex]).Borders.LineStyle = 1;
                    }
                }
                xlApp.Visible = false;
            }

            // The whole workbook is saved once, after every table has been written.
            xlWorkBook.SaveAs(SaveFile, Excel.XlFileFormat.xlWorkbookNormal, missing, missing, missing, missing, Excel.XlSaveAsAccessMode.xlExclusive, missing, missing, missing, missing, missing);
            xlWorkBook.Close(true, missing, missing);
            xlApp.Quit();
            PublicMethod.Kill(xlApp);
            releaseObject(xlWorkSheet);
            releaseObject(xlWorkBook);
            releaseObject(xlApp);
        }

        #endregion

        #region 重构方法：DataTableToExcel(DataSet, path) 多表导出xls
        /// <summary>
        /// 重构方法：DataTableToExcel(DataSet, path) 多表导出xls
        /// </summary>
        /// <param name="dataSet">传入的DataSet</param>
        /// <param name="SaveFile">路径</param>
        public static void DataTableToExcel(DataSet dataSet, string SaveFile)
        {
            // A null DataSet, or one with no tables, makes the method return without starting
            // Excel or writing a file.
            if (dataSet != null && dataSet.Tables.Count > 0)
            {

                Excel.Application xlApp = new Excel.Application();
                xlApp.Visible = false;
               

                Excel.Workbook workbook = xlApp.Workbooks.Add(Missing.Value);
                Excel.Worksheet worksheet = null;

                // The loop adds Tables.Count - 1 sheets, so Sheets[1] through Sheets[Tables.Count]
                // exist; for example, 3 tables add 2 sheets, giving 3 when Excel starts workbooks
                // with one sheet.
                for (int i = 0; i < dataSet.Tables.Count - 1; i++)
                {
                    workbook.Worksheets.Add(Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                for (int sheetId = 0; sheetId < dataSet.Tables.Count; sheetId++)
                {
                    // Sheets is 1-based, so table 0 maps to Sheets[1], and the sheets keep the
                    // DataSet's table order.
                    Excel.Worksheet worksheetCurrent = (Excel.Worksheet)workbook.Sheets[(sheetId + 1)];
                    worksheetCurrent.Name = dataSet.Tables[sheetId].TableName;

                    DataTable dataCurrentTable = dataSet.Tables[sheetId];
                    int rowIndex = 1;
                    int colIndex = 0;
                    foreach (DataColumn col in dataCurrentTable.Columns)
                    {
                        colIndex++;
                        // worksheetCurrent.Cells targets this sheet directly, so these writes do
                        // not depend on which sheet is active.
                        worksheetCurrent.Cells[1, colIndex] = col.ColumnName;
                        worksheetCurrent.Cells[1, colIndex].HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
                        worksheetCurrent.Cells[1, colIndex].Borders.LineStyle = 1;
                        worksheetCurrent.Cells[1, colIndex].Font.Bold = 1;
                    }
                    foreach (DataRow row in dataCurrentTable.Rows)
                    {
                        rowIndex++;
                        colIndex = 0;
                        foreach (DataColumn col in dataCurrentTable.Columns)
                        {
                            colIndex++;
                            worksheetCurrent.Cells[rowIndex, colIndex] = "'" + row[col.ColumnName].ToString().Trim();
                            worksheetCurrent.Cells[rowIndex, colIndex].HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
                            worksheetCurrent.Cells[rowIndex, colIndex].Borders.LineStyle = 1;
                        }
                    }

                    // Each sheet is AutoFitted after its own data is written.
                    worksheetCurrent.Columns.AutoFit();// 自动调整列宽
                }

                if (workbook != null)
                {
                    workbook.SaveAs(SaveFile, Excel.XlFileFormat.xlWorkbookNormal, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlExclusive, Missing.Value, Missing.Value, Missing.Value, Missing.Value,Missing.Value);
                    workbook.Close(true, Missing.Value, Missing.Value);
                    xlApp.Quit();
                   
                    PublicMethod.Kill(xlApp);
                    releaseObject(worksheet);// 注意释放顺序
                    releaseObject(workbook);
                }
                releaseObject(xlApp);
            }
        }

        #endregion
    }
    public   class PublicMethod
    {
        /// <summary>
        /// GetWindowThreadProcessId stores in ID the ID of the process that owns the window hwnd.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
       public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);
        public static void Kill(Microsoft.Office.Interop.Excel.Application excel)
        {
            try
            {
                // Hwnd is the Excel application's top-level window, which leads back to the Excel
                // process.
                IntPtr t = new IntPtr(excel.Hwnd);//得到这个句柄，具体作用是得到这块内存入口 
                int k = 0;
                GetWindowThreadProcessId(t, out k);
                // GetProcessById throws if the process has already exited or the ID is invalid;
                // the empty catch swallows that and any other failure, so Kill never throws.
                System.Diagnostics.Process p= System.Diagnostics.Process.GetProcessById(k);   //得到进程 
                p.Kill();
            }
            catch { }
        }
    }
}
