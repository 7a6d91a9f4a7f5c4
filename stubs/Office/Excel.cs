// Stand-in for Microsoft Excel's interop assembly (Microsoft.Office.Interop.Excel): only the types and members
// DataToExcel calls. Excel itself does not run here: a workbook keeps its sheets' cell values in memory, and
// SaveAs writes them as a plain table (UTF-8): for each sheet a line "[<sheet name>]", then its rows 1..last,
// each row's cells 1..last column separated by TAB. Formatting (alignment, borders, bold, column widths) is
// accepted and not kept. A value starting with an apostrophe is stored as text without it, as in Excel.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }
    public enum XlSaveAsAccessMode { xlExclusive = 3 }
    public enum XlVAlign { xlVAlignCenter = -4108 }

    public class Application
    {
        internal Workbook Active;
        public Application() { Workbooks = new Workbooks(this); }
        public Workbooks Workbooks { get; }
        public bool Visible { get; set; }
        /// <summary>No window exists.</summary>
        public int Hwnd { get { return 0; } }
        public Range Cells { get { return ((Worksheet)Active.ActiveSheet).Cells; } }
        public void Quit() { Active = null; }
    }

    public class Workbooks
    {
        readonly Application app;
        internal Workbooks(Application app) { this.app = app; }
        /// <summary>
        /// Template is ignored and the workbook always starts with one sheet, whereas Excel builds
        /// it from the template or with its SheetsInNewWorkbook count of sheets.
        /// </summary>
        public Workbook Add(object Template) { return app.Active = new Workbook(); }
    }

    public class Workbook
    {
        string path;
        internal Workbook() { Sheets = new Sheets(this); ActiveSheet = Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing); }
        public object ActiveSheet { get; internal set; }
        public Sheets Sheets { get; }
        public Sheets Worksheets { get { return Sheets; } }
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            path = Path.GetFullPath((string)Filename);
            var sb = new StringBuilder();
            foreach (Worksheet s in Sheets.List)
            {
                sb.Append('[').Append(s.Name).Append("]\n");
                int rows = s.Values.Keys.Select(k => k.Item1).DefaultIfEmpty().Max(), cols = s.Values.Keys.Select(k => k.Item2).DefaultIfEmpty().Max();
                for (int r = 1; r <= rows; r++)
                    sb.Append(string.Join("\t", Enumerable.Range(1, cols).Select(c => s.Values.TryGetValue(Tuple.Create(r, c), out object v) ? Convert.ToString(v) : ""))).Append('\n');
            }
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // Saving happens only when SaveChanges is true. A missing SaveChanges closes without
            // saving here, where Excel would ask about unsaved changes.
            if (SaveChanges is bool && (bool)SaveChanges && (Filename is string || path != null))
                SaveAs(Filename as string ?? path, null, null, null, null, null, XlSaveAsAccessMode.xlExclusive, null, null, null, null, null);
        }
    }

    public class Sheets
    {
        readonly Workbook book;
        internal readonly List<Worksheet> List = new List<Worksheet>();
        internal Sheets(Workbook book) { this.book = book; }
        /// <summary>A new sheet goes before the active one and becomes active.</summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            var s = new Worksheet(this);
            for (int n = List.Count + 1; ; n++) if (!List.Any(x => x.Name == "Sheet" + n)) { s.name = "Sheet" + n; break; }
            int at = book.ActiveSheet == null ? List.Count : List.IndexOf((Worksheet)book.ActiveSheet);
            List.Insert(at, s);
            book.ActiveSheet = s;
            return s;
        }
        /// <summary>
        /// Names are matched case-sensitively and an unknown name throws InvalidOperationException;
        /// Excel ignores case in sheet names and raises a COMException.
        /// </summary>
        public object this[object Index] { get { return Index is string ? List.First(s => s.Name == (string)Index) : List[Convert.ToInt32(Index) - 1]; } }
    }

    public class Worksheet
    {
        readonly Sheets sheets;
        internal string name;
        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();
        internal Worksheet(Sheets sheets) { this.sheets = sheets; Cells = new Range(this, 0, 0); Columns = new Range(this, 0, 0); }
        public string Name
        {
            get { return name; }
            set
            {
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny(@"\/?*[]:".ToCharArray()) >= 0 || sheets.List.Any(s => s != this && string.Equals(s.name, value, StringComparison.OrdinalIgnoreCase)))
                    throw new COMException("You typed an invalid name for a sheet or chart.");
                name = value;
            }
        }
        public Range Cells { get; }
        public Range Columns { get; }
        /// <summary>
        /// Cell2 is ignored and Cell1 must be a Range of this stub. Excel returns the block
        /// spanning both corners and also accepts addresses such as "A1".
        /// </summary>
        public Range get_Range(object Cell1, object Cell2) { return (Range)Cell1; }
    }

    public class Range
    {
        readonly Worksheet sheet;
        readonly int row, col;
        internal Range(Worksheet sheet, int row, int col) { this.sheet = sheet; this.row = row; this.col = col; }
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, row + Convert.ToInt32(RowIndex) - (row > 0 ? 1 : 0), col + Convert.ToInt32(ColumnIndex) - (col > 0 ? 1 : 0)); }
            set
            {
                var key = Tuple.Create(row + Convert.ToInt32(RowIndex) - (row > 0 ? 1 : 0), col + Convert.ToInt32(ColumnIndex) - (col > 0 ? 1 : 0));
                string s = value as string;
                sheet.Values[key] = s != null && s.StartsWith("'") ? s.Substring(1) : value;
            }
        }
        public object HorizontalAlignment { get; set; }
        public Borders Borders { get; } = new Borders();
        public Font Font { get; } = new Font();
        public object AutoFit() { return true; }
    }
    public class Borders { public object LineStyle { get; set; } }
    public class Font { public object Bold { get; set; } }
}
