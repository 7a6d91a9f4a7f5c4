// Stand-in for Microsoft Word's interop assembly (Microsoft.Office.Interop.Word) and the command bars of
// office.dll (Microsoft.Office.Core): only the types and members the program calls. Word itself does not run
// here; a document is held in memory as a list of paragraphs (text, outline level, style; table cells are
// paragraphs too), bookmarks and bold spans, all addressed by character positions as in Word: a paragraph is
// its text plus "\r", a table cell its text plus "\r\a". There are no windows; a "line" is a paragraph.
//
// File format of a document (UTF-8 text, one record a line, fields separated by TAB):
//   P <level> <style> <text>     paragraph; level 1-9 = outline level (heading), 10 = body text
//   T <id> <rows> <cols>         a table; the next rows*cols lines are its cells, row by row:
//   C <text>                     one table cell
//   B <start> <end> <name>       bookmark over character positions [start, end)
//   F <start> <end>              bold text over [start, end)
//   L <protection> <password>    protection (WdProtectionType value) and its password
// In texts \\ \t \r \n stand for backslash, TAB, CR, LF. An empty file is an empty document; any other line
// is read as a body paragraph, so a plain text file opens too. SaveAs with wdFormatHTML writes plain HTML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Core
{
    /// <summary>There is no Word window, so there are no command bars.</summary>
    public class CommandBars
    {
        readonly List<CommandBar> bars = new List<CommandBar>();
        public bool AdaptiveMenus { get; set; }
        public int Count { get { return bars.Count; } }
        public CommandBar this[object Index] { get { return bars[Convert.ToInt32(Index) - 1]; } }
    }
    public class CommandBar
    {
        public string Name { get; internal set; }
        public bool Enabled { get; set; }
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }
    public class CommandBarControls
    {
        readonly List<CommandBarControl> items = new List<CommandBarControl>();
        public int Count { get { return items.Count; } }
        public CommandBarControl this[object Index] { get { return items[Convert.ToInt32(Index) - 1]; } }
    }
    public class CommandBarControl { public bool Enabled { get; set; } }
}

namespace Microsoft.Office.Interop.Word
{
    public enum WdColor { wdColorAutomatic = -16777216, wdColorGreen = 32768 }
    public enum WdExportCreateBookmarks { wdExportCreateWordBookmarks = 2 }
    public enum WdExportFormat { wdExportFormatPDF = 17 }
    public enum WdExportItem { wdExportDocumentContent = 0 }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0 }
    public enum WdExportRange { wdExportAllDocument = 0 }
    public enum WdGoToDirection { wdGoToAbsolute = 1, wdGoToNext = 2, wdGoToPrevious = 3, wdGoToLast = -1 }
    public enum WdGoToItem { wdGoToLine = 3 }
    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1 }
    public enum WdMovementType { wdMove = 0, wdExtend = 1 }
    public enum WdOutlineLevel { wdOutlineLevel1 = 1, wdOutlineLevel2, wdOutlineLevel3, wdOutlineLevel4, wdOutlineLevel5, wdOutlineLevel6, wdOutlineLevel7, wdOutlineLevel8, wdOutlineLevel9, wdOutlineLevelBodyText }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustifyMed = 5 }
    public enum WdPrintOutItem { wdPrintDocumentContent = 0 }
    public enum WdPrintOutPages { wdPrintAllPages = 0 }
    public enum WdPrintOutRange { wdPrintAllDocument = 0 }
    public enum WdProtectionType { wdNoProtection = -1, wdAllowOnlyComments = 1 }
    public enum WdReplace { wdReplaceAll = 2 }
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatHTML = 8 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1, wdPromptToSaveChanges = -2 }
    public enum WdUnderline { wdUnderlineSingle = 1 }
    public enum WdUnits { wdCharacter = 1, wdLine = 5 }
    public enum WdViewType { wdPrintView = 3 }

    public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);

    public class Application
    {
        /// <summary>Shared by every instance, like the system clipboard.</summary>
        internal static Fragment Clipboard;
        internal readonly List<Document> docs = new List<Document>();
        internal Document Active;
        public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
        public Application() { Documents = new Documents(this); }
        public Documents Documents { get; }
        public Options Options { get; } = new Options();
        public Selection Selection { get { return Active == null ? null : Active.Sel; } }
        public Window ActiveWindow { get { return Active == null ? null : Active.ActiveWindow; } }
        public Microsoft.Office.Core.CommandBars CommandBars { get; } = new Microsoft.Office.Core.CommandBars();
        public bool Visible { get; set; }
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            foreach (Document d in docs.ToList()) d.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument, false);
        }
        internal void Opened(Document d) { docs.Add(d); Active = d; DocumentOpen?.Invoke(d); }
        internal bool Closing(Document d) { bool cancel = false; DocumentBeforeClose?.Invoke(d, ref cancel); return !cancel; }
    }
    public class ApplicationClass : Application { }

    public class Options { public bool ReplaceSelection { get; set; } }

    public class Documents
    {
        readonly Application app;
        internal Documents(Application app) { this.app = app; }
        public int Count { get { return app.docs.Count; } }
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible)
        {
            // ConfirmConversions, ReadOnly, the passwords, Format, Encoding and Visible are
            // ignored here, whereas Word honours them, for example by opening the file read-only
            // or with the given password.
            string path = Path.GetFullPath((string)FileName);
            // A document already open is handed back as it is, as Word does.
            Document d = app.docs.FirstOrDefault(x => x.FullName == path);
            if (d != null) { app.Active = d; return d; }
            if (!File.Exists(path)) throw new COMException("This file could not be found. (" + path + ")");
            d = new Document(app, path);
            d.Load(path);
            app.Opened(d);
            return d;
        }
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return Open(ref FileName, ref ConfirmConversions, ref ReadOnly, ref AddToRecentFiles, ref PasswordDocument,
                ref PasswordTemplate, ref Revert, ref WritePasswordDocument, ref WritePasswordTemplate, ref Format, ref Encoding, ref Visible);
        }
    }

    /// <summary>One paragraph or table cell of the model.</summary>
    internal class Para
    {
        public string Text = "";
        public int Level = 10;
        public string Style = "";
        public Table Tab;
        public int Row, Col;
        public int MarkLen { get { return Tab == null ? 1 : 2; } }
        public int Len { get { return Text.Length + MarkLen; } }
        public Para Like(string text) { return new Para { Text = text, Level = Level, Style = Style, Tab = Tab, Row = Row, Col = Col }; }
    }

    /// <summary>What Copy puts on the clipboard: paragraphs (the last one without its mark when Open), bookmarks
    /// and bold spans with positions counted from the start of the fragment.</summary>
    internal class Fragment
    {
        public List<Para> Paras = new List<Para>();
        public bool Open;
        public List<Tuple<string, int, int>> Marks = new List<Tuple<string, int, int>>();
        public List<int[]> Bold = new List<int[]>();
        public int Length { get { return Paras.Sum(p => p.Len) - (Open ? Paras.Last().MarkLen : 0); } }
    }

    public class Document
    {
        internal readonly List<Para> P = new List<Para>();
        internal readonly List<Bookmark> Marks = new List<Bookmark>();
        internal readonly List<int[]> BoldSpans = new List<int[]>();
        readonly List<WeakReference> live = new List<WeakReference>();
        internal Selection Sel;
        string password;

        internal Document(Application app, string path)
        {
            Application = app; FullName = path;
            ActiveWindow = new Window(app);
            Sel = new Selection(this);
        }
        public Application Application { get; }
        public Window ActiveWindow { get; }
        public string FullName { get; private set; }
        public WdProtectionType ProtectionType { get; private set; } = WdProtectionType.wdNoProtection;
        public Bookmarks Bookmarks { get { return new Bookmarks(this, null); } }
        public Tables Tables { get { return new Tables(this, null); } }
        public Range Content { get { return new Range(this, 0, Total); } }
        public Paragraphs Paragraphs { get { return new Paragraphs(this); } }

        public void Activate() { Application.Active = this; }
        public Range Range(ref object Start, ref object End)
        {
            int s = Start is int ? (int)Start : 0, e = End is int ? (int)End : Total;
            return new Range(this, s, e);
        }
        public void Protect(WdProtectionType Type, ref object NoReset, ref object Password)
        {
            if (ProtectionType != WdProtectionType.wdNoProtection) throw new COMException("The document is already protected.");
            ProtectionType = Type; password = Password as string ?? "";
        }
        public void Unprotect(ref object Password)
        {
            if ((Password as string ?? "") != password) throw new COMException("The password is incorrect.");
            ProtectionType = WdProtectionType.wdNoProtection;
        }
        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter)
        {
            string path = Path.GetFullPath((string)FileName);
            // LockComments, Password and WritePassword are ignored, and after an HTML save
            // FullName keeps the old path. Word protects the file with the passwords and renames
            // the document to the file it just saved.
            if (FileFormat is WdSaveFormat && (WdSaveFormat)FileFormat == WdSaveFormat.wdFormatHTML) { File.WriteAllText(path, Html()); return; }
            Save(path);
            FullName = path;
        }
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument, true); }
        internal void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument, bool events)
        {
            if (!Application.docs.Contains(this) || (events && !Application.Closing(this))) return;
            // Only wdSaveChanges saves. wdPromptToSaveChanges or a missing value closes without
            // saving here, where Word would prompt about unsaved changes.
            if (SaveChanges is WdSaveOptions && (WdSaveOptions)SaveChanges == WdSaveOptions.wdSaveChanges) Save(FullName);
            Application.docs.Remove(this);
            if (Application.Active == this) Application.Active = Application.docs.LastOrDefault();
        }
        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport, WdExportOptimizeFor OptimizeFor,
            WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps, bool KeepIRM, WdExportCreateBookmarks CreateBookmarks,
            bool DocStructureTags, bool BitmapMissingFonts, bool UseISO19005_1, ref object FixedFormatExtClassPtr)
        {
            // Each paragraph and table cell goes to PdfManager as one line of text, passing 16 for
            // headings (level below 10) and 12 otherwise. Range, From, To, CreateBookmarks and
            // OpenAfterExport are ignored, while Word exports the laid-out pages.
            var pdf = new TELDARA.OFFICE.MyPDF.PdfManager();
            pdf.Create(OutputFileName);
            foreach (Para p in P) pdf.Write(p.Text, p.Level < 10 ? 16 : 12, TELDARA.ENUM.EnumList.Alignment.Left);
            pdf.Close();
        }
        public void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName, ref object From, ref object To,
            ref object Item, ref object Copies, ref object Pages, ref object PageType, ref object PrintToFile, ref object Collate,
            ref object ActivePrinterMacGX, ref object ManualDuplexPrint, ref object PrintZoomColumn, ref object PrintZoomRow,
            ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight)
        {
            // There is no printer here; printing to a file writes the document's text.
            if (PrintToFile is bool && (bool)PrintToFile) File.WriteAllText((string)OutputFileName, Content.Text);
        }
        /// <summary>
        /// Does nothing here; Word switches the document to print preview.
        /// </summary>
        public void PrintPreview() { }

        // ---- the model ----
        internal int Total { get { return P.Sum(p => p.Len); } }
        internal int StartOf(int index) { int s = 0; for (int i = 0; i < index; i++) s += P[i].Len; return s; }
        /// <summary>Paragraph index and offset of a position; (Count, 0) past the end.</summary>
        internal void Locate(int pos, out int index, out int offset)
        {
            int s = 0;
            for (index = 0; index < P.Count; index++)
            {
                if (pos < s + P[index].Len) { offset = Math.Min(pos - s, P[index].Text.Length); return; }
                s += P[index].Len;
            }
            offset = 0;
        }
        internal string TextOf(int start, int end)
        {
            var sb = new StringBuilder();
            foreach (Para p in P) sb.Append(p.Text).Append(p.Tab == null ? "\r" : "\r\a");
            start = Math.Max(0, Math.Min(start, sb.Length)); end = Math.Max(start, Math.Min(end, sb.Length));
            return sb.ToString(start, end - start);
        }
        internal void Track(Range r) { live.Add(new WeakReference(r)); }
        void CheckEditable() { if (ProtectionType != WdProtectionType.wdNoProtection) throw new COMException("This method or property is not available because the document is locked for editing."); }

        /// <summary>Moves every position kept on the document after [start, end) became n characters: text put
        /// at the start of a bookmark joins it, text put at its end (or into an empty one) stays outside.</summary>
        void Shift(int start, int end, int n)
        {
            Func<int, int> s = p => p <= start ? p : p >= end ? p + n - (end - start) : start;
            Func<int, int> e = p => p <= start ? p : p >= end ? p + n - (end - start) : start + n;
            foreach (Bookmark b in Marks) { b.Start = s(b.Start); b.End = e(b.End); }
            foreach (int[] b in BoldSpans) { b[0] = s(b[0]); b[1] = e(b[1]); }
            live.RemoveAll(w => !w.IsAlive);
            foreach (WeakReference w in live) { var r = (Range)w.Target; if (r != null) { r.start = s(r.start); r.end = e(r.end); } }
        }

        /// <summary>Replaces the characters [start, end) by text ("\r" starts a new paragraph). An edit that starts
        /// in a table cell stays in that cell; tables wholly inside the span go with it.</summary>
        internal void Replace(int start, int end, string text)
        {
            CheckEditable();
            int total = Total;
            start = Math.Max(0, Math.Min(start, total - 1)); end = Math.Max(start, Math.Min(end, total));
            int i, a, j, b;
            Locate(start, out i, out a); Locate(end, out j, out b);
            int s0 = StartOf(i) + a;
            if (P[i].Tab != null)
            {
                if (j != i) { j = i; b = P[i].Text.Length; }
                Shift(s0, s0 - a + b, text.Length);
                P[i].Text = P[i].Text.Substring(0, a) + text + P[i].Text.Substring(b);
                return;
            }
            if (j < P.Count && P[j].Tab != null && b > 0) throw new COMException("The range cannot be changed: it ends inside a table.");
            bool merge = j < P.Count && P[j].Tab == null;
            Para first = P[i], last = merge ? P[j] : P[j - 1];
            string all = first.Text.Substring(0, a) + text + (merge ? last.Text.Substring(b) : "");
            Shift(s0, j < P.Count ? StartOf(j) + b : total, text.Length);
            P.RemoveRange(i, (merge ? j : j - 1) - i + 1);
            string[] pieces = all.Split('\r');
            for (int k = 0; k < pieces.Length; k++) P.Insert(i + k, (k == pieces.Length - 1 ? last : first).Like(pieces[k]));
        }

        internal Fragment Copy(int start, int end)
        {
            var f = new Fragment();
            int s = 0;
            foreach (Para p in P)
            {
                int ps = s; s += p.Len;
                if (s <= start || ps >= end) continue;
                int from = Math.Max(0, start - ps), to = Math.Min(p.Len, end - ps);
                Para c = p.Like(p.Text.Substring(Math.Min(from, p.Text.Length), Math.Max(0, Math.Min(to, p.Text.Length) - Math.Min(from, p.Text.Length))));
                f.Paras.Add(c);
                f.Open = to <= p.Text.Length;
            }
            foreach (Bookmark b in Marks.Where(b => b.Start >= start && b.End <= end)) f.Marks.Add(Tuple.Create(b.Name, b.Start - start, b.End - start));
            foreach (int[] b in BoldSpans.Where(b => b[1] > start && b[0] < end)) f.Bold.Add(new[] { Math.Max(b[0], start) - start, Math.Min(b[1], end) - start });
            return f;
        }

        /// <summary>Inserts a copied fragment at pos; its tables become new tables of this document.</summary>
        internal int Paste(int pos, Fragment f)
        {
            CheckEditable();
            if (f == null || f.Paras.Count == 0) return pos;
            int i, a;
            Locate(Math.Min(pos, Total - 1), out i, out a);
            pos = StartOf(i) + a;
            var tables = new Dictionary<Table, Table>();
            List<Para> copy = f.Paras.Select(p => p.Like(p.Text)).ToList();
            foreach (Para p in copy.Where(p => p.Tab != null))
            {
                if (!tables.ContainsKey(p.Tab)) tables[p.Tab] = new Table(this) { ID = p.Tab.ID };
                p.Tab = tables[p.Tab];
            }
            if ((f.Open && copy.Count == 1) || P[i].Tab != null)
                Replace(pos, pos, string.Join("\r", copy.Select(p => p.Text)));
            else
            {
                if (a > 0 && copy[0].Tab != null) { Replace(pos, pos, "\r"); i++; a = 0; pos++; }
                Para t = P[i];
                Shift(pos, pos, f.Length);
                if (copy[0].Tab == null) copy[0].Text = t.Text.Substring(0, a) + copy[0].Text;
                if (f.Open) { Para l = copy.Last(); copy[copy.Count - 1] = t.Like(l.Text + t.Text.Substring(a)); }
                else copy.Add(t.Like(t.Text.Substring(a)));
                P.RemoveAt(i);
                P.InsertRange(i, copy);
            }
            foreach (var m in f.Marks.Where(m => !Marks.Any(b => string.Equals(b.Name, m.Item1, StringComparison.OrdinalIgnoreCase))))
                Marks.Add(new Bookmark(this, m.Item1, pos + m.Item2, pos + m.Item3));
            foreach (int[] b in f.Bold) BoldSpans.Add(new[] { pos + b[0], pos + b[1] });
            return pos + f.Length;
        }

        /// <summary>Inserts rows*cols empty cells as a new table at pos; a paragraph is split there first.</summary>
        internal Table AddTable(int pos, int rows, int cols)
        {
            CheckEditable();
            int i, a;
            Locate(Math.Min(pos, Total - 1), out i, out a);
            if (P[i].Tab != null) throw new COMException("A table cannot be inserted inside a table here.");
            if (a > 0) { Replace(StartOf(i) + a, StartOf(i) + a, "\r"); i++; }
            var t = new Table(this);
            InsertCells(i, t, 1, rows, cols);
            return t;
        }
        internal void InsertCells(int index, Table t, int firstRow, int rows, int cols)
        {
            int at = StartOf(index);
            Shift(at, at, rows * cols * 2);
            for (int r = 0; r < rows; r++)
                for (int c = 1; c <= cols; c++) P.Insert(index++, new Para { Tab = t, Row = firstRow + r, Col = c });
        }
        internal void RemoveParas(int index, int count)
        {
            CheckEditable();
            int at = StartOf(index);
            Shift(at, at + P.Skip(index).Take(count).Sum(p => p.Len), 0);
            P.RemoveRange(index, count);
        }
        internal void SetBold(int start, int end, int value)
        {
            CheckEditable();
            // wdToggle (9999998) makes bold unless the whole range is bold already.
            bool all = BoldSpans.Any(b => b[0] <= start && b[1] >= end);
            bool on = value == 9999998 ? !all : value != 0;
            foreach (int[] b in BoldSpans.Where(b => b[1] > start && b[0] < end).ToList())
            {
                BoldSpans.Remove(b);
                if (b[0] < start) BoldSpans.Add(new[] { b[0], start });
                if (b[1] > end) BoldSpans.Add(new[] { end, b[1] });
            }
            if (on && end > start) BoldSpans.Add(new[] { start, end });
        }

        // ---- file ----
        static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n"); }
        static string Unesc(string s) { return Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value); }

        internal void Load(string path)
        {
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            for (int n = 0; n < lines.Length; n++)
            {
                string[] f = lines[n].Split('\t');
                switch (f.Length > 1 ? f[0] : "")
                {
                    case "P": P.Add(new Para { Level = int.Parse(f[1]), Style = f[2], Text = Unesc(f[3]) }); break;
                    case "T":
                        var t = new Table(this) { ID = f[1].Length == 0 ? null : Unesc(f[1]) };
                        int rows = int.Parse(f[2]), cols = int.Parse(f[3]);
                        for (int k = 0; k < rows * cols; k++) P.Add(new Para { Tab = t, Row = k / cols + 1, Col = k % cols + 1, Text = Unesc(lines[++n].Substring(2)) });
                        break;
                    case "B": Marks.Add(new Bookmark(this, Unesc(f[3]), int.Parse(f[1]), int.Parse(f[2]))); break;
                    case "F": BoldSpans.Add(new[] { int.Parse(f[1]), int.Parse(f[2]) }); break;
                    case "L": ProtectionType = (WdProtectionType)int.Parse(f[1]); password = Unesc(f[2]); break;
                    default: if (lines[n].Trim().Length > 0) P.Add(new Para { Text = lines[n] }); break;
                }
            }
            if (P.Count == 0 || P.Last().Tab != null) P.Add(new Para());
        }

        internal void Save(string path)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < P.Count; i++)
            {
                Para p = P[i];
                if (p.Tab == null) { sb.AppendFormat("P\t{0}\t{1}\t{2}\n", p.Level, p.Style, Esc(p.Text)); continue; }
                if (i > 0 && P[i - 1].Tab == p.Tab) continue;
                List<Para> cells = p.Tab.Cells;
                sb.AppendFormat("T\t{0}\t{1}\t{2}\n", Esc(p.Tab.ID ?? ""), p.Tab.Rows.Count, p.Tab.Columns.Count);
                foreach (Para c in cells) sb.AppendFormat("C\t{0}\n", Esc(c.Text));
            }
            foreach (Bookmark b in Marks) sb.AppendFormat("B\t{0}\t{1}\t{2}\n", b.Start, b.End, Esc(b.Name));
            foreach (int[] b in BoldSpans) sb.AppendFormat("F\t{0}\t{1}\n", b[0], b[1]);
            if (ProtectionType != WdProtectionType.wdNoProtection) sb.AppendFormat("L\t{0}\t{1}\n", (int)ProtectionType, Esc(password));
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        string Html()
        {
            var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body>\n");
            Func<string, string> h = System.Net.WebUtility.HtmlEncode;
            for (int i = 0; i < P.Count; i++)
            {
                Para p = P[i];
                if (p.Tab == null) { sb.AppendFormat(p.Level < 10 ? "<h{0}>{1}</h{0}>\n" : "<p>{1}</p>\n", p.Level, h(p.Text)); continue; }
                if (i > 0 && P[i - 1].Tab == p.Tab) continue;
                sb.Append("<table border=\"1\">");
                foreach (var row in p.Tab.Cells.GroupBy(c => c.Row)) sb.Append("<tr>" + string.Concat(row.Select(c => "<td>" + h(c.Text) + "</td>")) + "</tr>");
                sb.Append("</table>\n");
            }
            return sb.Append("</body></html>\n").ToString();
        }
    }

    public class Window
    {
        /// <summary>
        /// These display settings are only stored; there is no window for them to change.
        /// </summary>
        internal Window(Application app) { Application = app; }
        public Application Application { get; }
        public Pane ActivePane { get; } = new Pane();
        public View View { get; } = new View();
        public bool DisplayRightRuler { get; set; }
        public bool DisplayScreenTips { get; set; }
        public bool DisplayVerticalRuler { get; set; }
        public bool DocumentMap { get; set; }
    }
    public class Pane { public bool DisplayRulers { get; set; } public View View { get; } = new View(); }
    public class View { public bool ShowBookmarks { get; set; } public WdViewType Type { get; set; } }

    public class Range
    {
        internal readonly Document doc;
        internal int start, end;
        internal Range(Document doc, int start, int end)
        {
            this.doc = doc;
            SetRange(start, end);
            doc.Track(this);
        }
        public int Start { get { return start; } set { SetRange(value, Math.Max(value, end)); } }
        public int End { get { return end; } set { SetRange(Math.Min(start, value), value); } }
        public void SetRange(int Start, int End)
        {
            int total = doc.Total;
            start = Math.Max(0, Math.Min(Start, total));
            end = Math.Max(start, Math.Min(End, total));
        }
        public string Text
        {
            get { return doc.TextOf(start, end); }
            set
            {
                // Afterwards the range covers the new text, as in Word.
                int s = start;
                doc.Replace(start, end, value ?? "");
                SetRange(s, s + (value ?? "").Length);
            }
        }
        public int Delete(ref object Unit, ref object Count)
        {
            // Unit is ignored, so a collapsed range loses Count characters and the result counts
            // characters. Word deletes and counts in the given unit.
            int n = Count is int ? (int)Count : 1, old = doc.Total;
            doc.Replace(start, start == end ? start + n : end, "");
            return old - doc.Total;
        }
        public void Select() { doc.Activate(); doc.Sel.SetRange(start, end); }
        public Bookmarks Bookmarks { get { return new Bookmarks(doc, this); } }
        public Tables Tables { get { return new Tables(doc, this); } }
        Find find;
        public Find Find { get { return find ?? (find = new Find(this)); } }
        public Font Font { get { return new Font(this); } }
        /// <summary>
        /// Alignment set here stays on this Range object and is neither applied to the paragraphs
        /// nor saved; in Word it formats them.
        /// </summary>
        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();
        /// <summary>Takes a WdBuiltinStyle number: -1 Normal, -2 .. -10 Heading 1 .. 9 (with their outline level).</summary>
        public void set_Style(ref object prop)
        {
            // A style name, which Word also accepts, fails in Convert.ToInt32 here. Any number
            // outside -2..-10 gives Normal; for example, -3 gives n = 2, which is Heading 2.
            int n = -Convert.ToInt32(prop) - 1;
            int i, a, j, b;
            doc.Locate(start, out i, out a); doc.Locate(Math.Max(start, end - 1), out j, out b);
            for (int k = i; k <= j && k < doc.P.Count; k++)
            {
                doc.P[k].Level = n >= 1 && n <= 9 ? n : 10;
                doc.P[k].Style = n >= 1 && n <= 9 ? "Heading " + n : "Normal";
            }
        }
    }

    public class Font
    {
        readonly Range r;
        internal Font(Range r) { this.r = r; }
        public int Bold
        {
            // A range that is only partly bold reads 0 here; Word returns wdUndefined (9999999)
            // for mixed formatting.
            get { return r.doc.BoldSpans.Any(b => b[0] <= r.start && b[1] >= r.end) ? -1 : 0; }
            set { r.doc.SetBold(r.start, r.end, value); }
        }
        /// <summary>
        /// These properties live only on this Font object, and each Range.Font call makes a new
        /// one, so they are never applied, saved or read back. In Word they format the range.
        /// </summary>
        public int Italic { get; set; }
        public WdColor Color { get; set; }
        public float Size { get; set; }
        public WdUnderline Underline { get; set; }
        public WdColor UnderlineColor { get; set; }
    }
    public class ParagraphFormat { public WdParagraphAlignment Alignment { get; set; } }

    public class Find
    {
        readonly Range r;
        internal Find(Range r) { this.r = r; }
        public string Text { get; set; }
        public bool Forward { get; set; } = true;
        public bool MatchWholeWord { get; set; }
        public void ClearFormatting() { }
        /// <summary>Finds the text after the range (or, with wdReplaceAll, replaces it in the whole range); a find
        /// without replace selects what it found.</summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            // MatchCase, MatchWholeWord, MatchWildcards, MatchSoundsLike, Format and the other
            // match options are ignored, so matching is always exact and case-sensitive, as in
            // Word only with MatchCase set.
            string what = FindText as string ?? Text;
            if (string.IsNullOrEmpty(what)) return false;
            Document d = r.doc;
            if (Replace is WdReplace && (WdReplace)Replace == WdReplace.wdReplaceAll)
            {
                string text = d.TextOf(r.start, r.end);
                var hits = new List<int>();
                for (int k = text.IndexOf(what, StringComparison.Ordinal); k >= 0; k = text.IndexOf(what, k + what.Length, StringComparison.Ordinal)) hits.Add(k);
                int from = r.start;
                for (int h = hits.Count - 1; h >= 0; h--) d.Replace(from + hits[h], from + hits[h] + what.Length, ReplaceWith as string ?? "");
                return hits.Count > 0;
            }
            // The search runs only forward from the range's end, with no wrapping. A hit moves the
            // document's selection even when Find came from a Range, whereas Word redefines that
            // Range and leaves the selection alone.
            int at = d.TextOf(0, d.Total).IndexOf(what, r.end, StringComparison.Ordinal);
            if (at < 0) return false;
            d.Sel.SetRange(at, at + what.Length);
            return true;
        }
    }

    public class Selection
    {
        readonly Document doc;
        readonly Range r;
        internal Selection(Document doc) { this.doc = doc; r = new Range(doc, 0, 0); }
        public Range Range { get { return new Range(doc, r.start, r.end); } }
        public Find Find { get { return r.Find; } }
        public void SetRange(int Start, int End) { r.SetRange(Start, End); }
        public void WholeStory() { r.SetRange(0, doc.Total); }
        public void Copy() { Application.Clipboard = doc.Copy(r.start, r.end); }
        public void Paste()
        {
            if (r.end > r.start) doc.Replace(r.start, r.end, "");
            int at = doc.Paste(r.start, Application.Clipboard);
            r.SetRange(at, at);
        }
        public void TypeText(string Text)
        {
            int s = r.start;
            // The selection is always replaced, whatever Options.ReplaceSelection says; Word
            // inserts the text before the selection when that option is false.
            doc.Replace(r.start, r.end, Text);
            r.SetRange(s + Text.Length, s + Text.Length);
        }
        public void TypeParagraph() { TypeText("\r"); }
        /// <summary>Lines are paragraphs here.</summary>
        public object GoTo(ref object What, ref object Which, ref object Count, ref object Name)
        {
            int i, a, n = Count is int ? (int)Count : 1;
            doc.Locate(r.start, out i, out a);
            // What and Name are ignored, so a GoTo aimed at a bookmark or a page also moves by
            // paragraphs.
            switch (Which is WdGoToDirection ? (WdGoToDirection)Which : WdGoToDirection.wdGoToNext)
            {
                case WdGoToDirection.wdGoToAbsolute: i = n - 1; break;
                case WdGoToDirection.wdGoToLast: i = doc.P.Count - 1; break;
                case WdGoToDirection.wdGoToPrevious: i -= n; break;
                default: i += n; break;
            }
            i = Math.Max(0, Math.Min(i, doc.P.Count - 1));
            r.SetRange(doc.StartOf(i), doc.StartOf(i));
            return Range;
        }
        /// <summary>
        /// Unit is ignored here, so the move and its returned count go by paragraphs, not by Word's
        /// laid-out lines.
        /// </summary>
        public int MoveDown(ref object Unit, ref object Count, ref object Extend) { return MoveLines(Count is int ? (int)Count : 1, Extend); }
        public int MoveUp(ref object Unit, ref object Count, ref object Extend) { return MoveLines(-(Count is int ? (int)Count : 1), Extend); }
        int MoveLines(int n, object extend)
        {
            int i, a;
            doc.Locate(r.end, out i, out a);
            int to = Math.Max(0, Math.Min(i + n, doc.P.Count - 1));
            Move(doc.StartOf(to) + Math.Min(a, doc.P[to].Text.Length), extend);
            return Math.Abs(to - i);
        }
        public int MoveLeft(ref object Unit, ref object Count, ref object Extend)
        {
            // Unit is ignored, so this always moves by characters; Word moves by the given unit,
            // such as words.
            int to = Math.Max(0, r.start - (Count is int ? (int)Count : 1));
            int moved = r.start - to;
            Move(to, Extend);
            return moved;
        }
        void Move(int to, object extend)
        {
            if (extend is WdMovementType && (WdMovementType)extend == WdMovementType.wdExtend) r.SetRange(Math.Min(r.start, to), Math.Max(r.end, to));
            else r.SetRange(to, to);
        }
    }

    public class Paragraphs : IEnumerable
    {
        readonly Document doc;
        internal Paragraphs(Document doc) { this.doc = doc; }
        public IEnumerator GetEnumerator()
        {
            return doc.P.ToList().Select(p => new Paragraph(doc, p)).GetEnumerator();
        }
    }
    public class Paragraph
    {
        readonly Document doc;
        readonly Para p;
        internal Paragraph(Document doc, Para p) { this.doc = doc; this.p = p; }
        public WdOutlineLevel OutlineLevel { get { return (WdOutlineLevel)p.Level; } set { p.Level = (int)value; } }
        public Range Range { get { int s = doc.StartOf(doc.P.IndexOf(p)); return new Range(doc, s, s + p.Len); } }
    }

    public class Bookmark
    {
        readonly Document doc;
        internal int Start, End;
        internal Bookmark(Document doc, string name, int start, int end) { this.doc = doc; Name = name; Start = start; End = end; }
        public string Name { get; }
        public Range Range { get { return new Range(doc, Start, End); } }
        public void Delete() { doc.Marks.Remove(this); }
    }
    public class Bookmarks : IEnumerable
    {
        static readonly Regex Valid = new Regex(@"^\p{L}[\p{L}\p{Nd}_]{0,39}$");
        readonly Document doc;
        readonly Range within;
        internal Bookmarks(Document doc, Range within) { this.doc = doc; this.within = within; }
        /// <summary>A document's bookmarks come by name, a range's by position, as in Word.</summary>
        List<Bookmark> List
        {
            get
            {
                return within == null ? doc.Marks.OrderBy(b => b.Name, StringComparer.Ordinal).ToList()
                    : doc.Marks.Where(b => b.Start >= within.start && b.End <= within.end).OrderBy(b => b.Start).ToList();
            }
        }
        public int Count { get { return List.Count; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
        public Bookmark Item(ref object Index)
        {
            string name = Index as string;
            // An unknown name throws InvalidOperationException and an index out of range throws
            // ArgumentOutOfRangeException, whereas Word raises a COMException for a missing
            // collection member.
            if (name != null) return List.First(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase));
            return List[Convert.ToInt32(Index) - 1];
        }
        public Bookmark Add(string Name, ref object Range)
        {
            if (!Valid.IsMatch(Name)) throw new COMException("Bad bookmark name.");
            var r = (Range)Range;
            doc.Marks.RemoveAll(b => string.Equals(b.Name, Name, StringComparison.OrdinalIgnoreCase));
            var m = new Bookmark(doc, Name, r.start, r.end);
            doc.Marks.Add(m);
            return m;
        }
    }

    public class Table
    {
        readonly Document doc;
        internal Table(Document doc) { this.doc = doc; }
        public string ID { get; set; }
        internal List<Para> Cells { get { return doc.P.Where(p => p.Tab == this).ToList(); } }
        internal int First { get { return doc.P.FindIndex(p => p.Tab == this); } }
        public Rows Rows { get { return new Rows(doc, this); } }
        public Columns Columns { get { return new Columns(doc, this); } }
        public Borders Borders { get; } = new Borders();
        public Range Range { get { int s = doc.StartOf(First); return new Range(doc, s, s + Cells.Sum(c => c.Len)); } }
        public Cell Cell(int Row, int Column)
        {
            Para c = doc.P.FirstOrDefault(p => p.Tab == this && p.Row == Row && p.Col == Column);
            if (c == null) throw new COMException("The requested member of the collection does not exist.");
            return new Cell(doc, c);
        }
        public void Delete() { doc.RemoveParas(First, Cells.Count); }
    }
    public class Cell
    {
        readonly Document doc;
        readonly Para p;
        internal Cell(Document doc, Para p) { this.doc = doc; this.p = p; }
        public Range Range { get { int s = doc.StartOf(doc.P.IndexOf(p)); return new Range(doc, s, s + p.Len); } }
        /// <summary>
        /// The border setting stays on this Cell object, and each Table.Cell call returns a new
        /// one, so nothing is drawn or saved; Word formats the cell.
        /// </summary>
        public Borders Borders { get; } = new Borders();
    }
    public class Borders { public WdLineStyle OutsideLineStyle { get; set; } }
    public class Rows
    {
        readonly Document doc;
        readonly Table t;
        internal Rows(Document doc, Table t) { this.doc = doc; this.t = t; }
        public int Count { get { return t.Cells.Select(c => c.Row).DefaultIfEmpty().Max(); } }
        public Row Item(int Index) { return new Row(doc, t, Index); }
        /// <summary>Adds an empty row at the end (the program never names a row to insert before).</summary>
        public Row Add(ref object BeforeRow)
        {
            int n = Count + 1;
            doc.InsertCells(t.First + t.Cells.Count, t, n, 1, t.Columns.Count);
            return new Row(doc, t, n);
        }
    }
    public class Row
    {
        readonly Document doc;
        readonly Table t;
        readonly int index;
        internal Row(Document doc, Table t, int index) { this.doc = doc; this.t = t; this.index = index; }
        public void Delete()
        {
            List<Para> cells = t.Cells;
            doc.RemoveParas(doc.P.IndexOf(cells.First(c => c.Row == index)), cells.Count(c => c.Row == index));
            foreach (Para c in cells.Where(c => c.Row > index)) c.Row--;
        }
    }
    public class Columns
    {
        readonly Document doc;
        readonly Table t;
        internal Columns(Document doc, Table t) { this.doc = doc; this.t = t; }
        public int Count { get { return t.Cells.Select(c => c.Col).DefaultIfEmpty().Max(); } }
        /// <summary>Adds an empty column at the right.</summary>
        public object Add(ref object BeforeColumn)
        {
            int n = Count;
            for (int r = new Rows(doc, t).Count; r >= 1; r--)
            {
                Para last = doc.P.First(p => p.Tab == t && p.Row == r && p.Col == n);
                doc.InsertCells(doc.P.IndexOf(last) + 1, t, r, 1, 1);
                doc.P[doc.P.IndexOf(last) + 1].Col = n + 1;
            }
            // Returns null where Word returns the new Column. BeforeColumn is ignored, so the new
            // column always goes at the right.
            return null;
        }
    }
    public class Tables
    {
        readonly Document doc;
        readonly Range within;
        internal Tables(Document doc, Range within) { this.doc = doc; this.within = within; }
        List<Table> List
        {
            get
            {
                var all = new List<Table>();
                int s = 0;
                foreach (Para p in doc.P)
                {
                    int ps = s; s += p.Len;
                    if (p.Tab == null || all.Contains(p.Tab)) continue;
                    if (within == null || (ps < within.end && s > within.start) || (within.start == within.end && within.start >= ps && within.start < s)) all.Add(p.Tab);
                }
                return all;
            }
        }
        public int Count { get { return List.Count; } }
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException here, not Word's COMException.
        /// </summary>
        public Table Item(int Index) { return List[Index - 1]; }
        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior)
        {
            // Only the range's start is used: the range's text stays and the table is inserted at
            // that point, while Word replaces a non-collapsed range with the table.
            // DefaultTableBehavior and AutoFitBehavior are ignored.
            return doc.AddTable(Range.start, NumRows, NumColumns);
        }
    }
}
