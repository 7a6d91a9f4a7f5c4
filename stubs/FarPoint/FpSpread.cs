// Stand-in for FarPoint.Win.Spread (the FpSpread grid control), with only the members
// Cls_PakQuotaImportHelper calls: OpenExcel reads every sheet of an .xls/.xlsx workbook with
// ExcelDataReader; a cell's Text is its value as text ("" when empty or out of range).
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace FarPoint.Win.Spread
{
    public enum NonEmptyItemFlag { Data = 1 }

    public class FpSpread
    {
        public List<SheetView> Sheets { get; } = new List<SheetView>();

        public bool OpenExcel(string fileName)
        {
            Sheets.Clear();
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    SheetView sheet = new SheetView();
                    while (reader.Read())
                    {
                        string[] row = new string[reader.FieldCount];
                        for (int c = 0; c < row.Length; c++) row[c] = Convert.ToString(reader.GetValue(c)) ?? "";
                        sheet.Rows.Add(row);
                    }
                    Sheets.Add(sheet);
                } while (reader.NextResult());
            }
            return true;
        }
    }

    public class SheetView
    {
        internal readonly List<string[]> Rows = new List<string[]>();

        public CellIndexer Cells { get { return new CellIndexer(this); } }

        public int GetLastNonEmptyRow(NonEmptyItemFlag flag)
        {
            for (int r = Rows.Count - 1; r >= 0; r--)
                if (Array.Exists(Rows[r], t => t != "")) return r;
            return -1;
        }

        public int GetLastNonEmptyColumn(NonEmptyItemFlag flag)
        {
            int last = -1;
            foreach (string[] row in Rows)
                for (int c = row.Length - 1; c > last; c--)
                    if (row[c] != "") { last = c; break; }
            return last;
        }

        public class CellIndexer
        {
            private readonly SheetView sheet;
            internal CellIndexer(SheetView sheet) { this.sheet = sheet; }
            public Cell this[int row, int column]
            {
                get
                {
                    string[] r = row < sheet.Rows.Count ? sheet.Rows[row] : new string[0];
                    return new Cell { Text = column < r.Length ? r[column] : "" };
                }
            }
        }
    }

    public class Cell
    {
        public string Text { get; set; }
    }
}
