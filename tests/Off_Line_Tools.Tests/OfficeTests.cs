/*
 * Drives the Word, spreadsheet-export, settings and PDF helpers on small documents written as
 * UTF-8 text lines, then reopens what they saved and checks text, bookmarks and tables. xUnit
 * makes a new instance per test, so the constructor and Dispose give each test its own temp
 * folder; the tests that write into the program folder clean up after themselves. Most Word tests
 * follow one order: load, set and select a range, act on it, save and close, then read back
 * through a fresh WordClass.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Off_Line_Tools.BELBELOR.Cls;
using TELDARA.ENUM;
using TELDARA.OFFICE.MyPDF;
using TELDARA.OFFICE.MyWord;
using Xunit;
using static TELDARA.ENUM.OfficeEnums;

namespace Off_Line_Tools.Tests
{
    public class OfficeTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "office_" + Guid.NewGuid().ToString("N"));

        public OfficeTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        string Doc(string name, string content)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content, Encoding.UTF8);
            return path;
        }

        [Fact]
        public void BookmarkAndTableFilledThenMergedAndReadBack()
        {
            // In these lines P carries a number that the import test shows acting as outline
            // level, 1 to 3 for headings and 10 for body; T starts a table, C gives a cell, and B
            // names a bookmark by start and end offset.
            string a = Doc("a.doc", "P\t1\t\t第一章\nP\t10\t\t项目名称：\n");
            string b = Doc("b.doc", "P\t1\t\t第二章\nT\t\t1\t2\nC\t序号\nC\t名称\nP\t10\t\t\n");
            string merged = Doc("merged.doc", "");

            // Chapter one: a bookmark after the label, filled as FrmShowWord fills project fields.
            var wc = new WordClass();
            wc.LoadDocument(a, OfficeType.Document);
            Assert.True(wc.IsOpen);
            // In 第一章\r项目名称： the colon sits at index 8, so at is 9 and the bookmark starts right
            // after the label.
            int at = wc[OfficeType.Word].ContentText.IndexOf("：") + 1;
            wc[OfficeType.Word].DocumentRange.IniRange(at, at);
            wc[OfficeType.Word].DocumentRange.Select();
            wc[OfficeType.Word].DocumentBookMarks.InsertBookmarkSpecial("项目信息", "项目名称", true);
            var mark = wc[OfficeType.Word].DocumentBookMarks.GetBookmarkRanges()["项目信息_项目名称"];
            // Collapsing the bookmark range to its start before setting Text puts the value at the
            // bookmark, which is why the read-back finds the bookmark starting where 办公楼修缮 begins.
            mark.IniRange(mark.StartIndex, mark.StartIndex);
            mark.Text = "办公楼修缮";
            wc[OfficeType.Document].SaveClose(a);

            // Chapter two: a column bookmark on each header cell (as FrmWordModel sets them), then FillTable.
            wc.LoadDocument(b, OfficeType.Document);
            foreach (var col in new[] { "xh_序号", "mc_名称" })
            {
                // Drops the three-character prefix, e.g. xh_序号 gives 序号, to find the header text;
                // the full name goes into the bookmark 表格_清单_xh_序号.
                string header = col.Substring(3);
                int s = wc[OfficeType.Word].ContentText.IndexOf(header);
                wc[OfficeType.Word].DocumentRange.IniRange(s, s + header.Length);
                wc[OfficeType.Word].DocumentRange.Select();
                wc[OfficeType.Word].DocumentBookMarks.InsertBookmark("表格", "清单_" + col, true);
            }
            // Column names match the middle of those bookmark names, 清单_xh for 表格_清单_xh_序号, and
            // the rows land under the matching headers in the merged text.
            var data = new DataTable();
            data.Columns.Add("清单_xh");
            data.Columns.Add("清单_mc");
            data.Rows.Add("1", "桌子");
            data.Rows.Add("2", "椅子");
            wc[OfficeType.Word].DocumentTables.FillTable(data, "表格");
            wc[OfficeType.Document].SaveClose(b);
            wc.Quit();

            // The merge of CtrlPurchaseFile.CreateTenderFile: each part copied whole and pasted at the end of Main.
            var m = new WordClass();
            m.LoadDocument(merged, OfficeType.Main);
            // Activating Main and moving to its last line before each paste appends the parts in
            // order, chapter one first.
            foreach (string part in new[] { a, b })
            {
                m.LoadDocument(part, OfficeType.Other);
                m[OfficeType.Other].CopyAll();
                m[OfficeType.Main].Activate();
                m[OfficeType.Main].GotoLastLine();
                m[OfficeType.Main].Paste();
                m[OfficeType.Other].Close();
            }
            m.ClearDocument(OfficeType.Other);
            m.SaveQuit();

            var r = new WordClass();
            r.LoadDocument(merged, OfficeType.Document);
            // Each table cell ends in \r\a: the header row, then the two filled rows, then an
            // empty paragraph after the table.
            Assert.Equal("第一章\r项目名称：办公楼修缮  \r第二章\r序号\r\a名称\r\a1\r\a桌子\r\a2\r\a椅子\r\a\r\r", r[OfficeType.Document].ContentText);
            // The bookmarks survive copy and paste; the expected list is in ordinal sort order,
            // not creation order.
            Assert.Equal(new[] { "表格_清单_mc_名称", "表格_清单_xh_序号", "项目信息_项目名称" }, r[OfficeType.Document].DocumentBookMarks.GetBookmarkNames());
            Assert.Equal(r[OfficeType.Document].ContentText.IndexOf("办公楼修缮"), r[OfficeType.Document].DocumentBookMarks.FindBookmarkRange("项目信息", "项目名称").StartIndex);
            Assert.Equal(1, r[OfficeType.Document].DocumentTables.TableCount);
            r.Quit();
        }

        [Fact]
        public void FillTableWithoutDataAsksTheEventForEachTablesOwnData()
        {
            string path = Doc("two.doc", "T\t\t1\t1\nC\t序号\nP\t10\t\t\nT\t\t1\t1\nC\t名称\nP\t10\t\t\nB\t0\t2\t表格_清单_xh_序号\nB\t5\t7\t表格_明细_mc_名称\n");
            var wc = new WordClass();
            wc.LoadDocument(path, OfficeType.Document);
            var tables = wc[OfficeType.Document].DocumentTables;
            // With null data FillTable asks this handler for each table's data, passing a name it
            // uses to choose the column; each table then gets only its own row, 1 under 序号 and 桌子
            // under 名称.
            tables.GetDataTableEventHandler += name =>
            {
                var t = new DataTable();
                t.Columns.Add(name.Contains("清单") ? "清单_xh" : "明细_mc");
                t.Rows.Add(name.Contains("清单") ? "1" : "桌子");
                return t;
            };
            tables.FillTable(null, "表格");
            Assert.Equal("序号\r\a1\r\a\r名称\r\a桌子\r\a\r", wc[OfficeType.Document].ContentText);
            wc.Quit();
        }

        [Fact]
        public void RatingTableIsCreatedAtTheBookmarkEndWithAHeaderRow()
        {
            // Offsets 6 to 7 of 评审标准如下：后文 cover just the colon, as the read-back of the bookmark
            // text checks.
            string path = Doc("rating.doc", "P\t10\t\t评审标准如下：后文\nB\t6\t7\t评审指标表_表格标签\n");
            var wc = new WordClass();
            wc.LoadDocument(path, OfficeType.Document);
            var doc = wc[OfficeType.Word];
            var range = doc.DocumentBookMarks.FindBookmarkRange("评审指标表", "表格标签");
            // The table goes in at the bookmark's end, between the colon and 后文; row keys become
            // the header row and values the data row, so 分值 and 指标 sit over 10 and 价格.
            doc.DocumentTables.CreateTable("RatingQuota", range, 1, 2);
            var row = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            row.Add("分值", "10");
            row.Add("指标", "价格");
            doc.DocumentTables.FillTableContent(new[] { row });
            // Assert.Throws requires exactly System.Exception, not a subclass, for this three-row
            // fill.
            Assert.Throws<Exception>(() => doc.DocumentTables.FillTableContent(new[] { row, row, row }));
            doc.SaveClose(path);
            wc.Quit();

            var r = new WordClass();
            r.LoadDocument(path, OfficeType.Document);
            Assert.Equal("评审标准如下：\r分值\r\a指标\r\a10\r\a价格\r\a后文\r", r[OfficeType.Document].ContentText);
            Assert.Equal("：", r[OfficeType.Document].DocumentBookMarks.FindBookmarkRange("评审指标表", "表格标签").Text);
            r.Quit();
        }

        // Each call deletes the tables of the range it is given, not those of an earlier call's range.
        [Fact]
        public void TablesAreDeletedWithinTheRangeAskedFor()
        {
            var wc = new WordClass();
            wc.LoadDocument(Doc("tables.doc", "P\t10\t\t甲\nT\t\t1\t1\nC\t一\nP\t10\t\t乙\nT\t\t1\t1\nC\t二\nP\t10\t\t丙\n"), OfficeType.Document);
            var doc = wc[OfficeType.Word];
            // Each pass resets DocumentRange to one cell character, the second table first, before
            // deleting; both tables go and the three paragraphs remain.
            foreach (string cell in new[] { "二", "一" })
            {
                int at = doc.ContentText.IndexOf(cell);
                doc.DocumentRange.IniRange(at, at + 1);
                doc.DocumentTables.Delete(doc.DocumentRange);
            }
            Assert.Equal("甲\r乙\r丙\r", doc.ContentText);
            wc.Quit();
        }

        [Fact]
        public void ImportSplitsTheDocumentIntoFilesByOutlineLevel()
        {
            string path = Doc("import.doc", "P\t1\t\t第一章\nP\t10\t\t甲\nP\t2\t\t第一节\nP\t10\t\t乙\nP\t1\t\t第二章\nP\t10\t\t丙\n"
                + "P\t1\t\t第三章\nP\t10\t\t丁\nP\t3\t\t第一条\nP\t10\t\t戊\nP\t3\t\t第二条\nP\t10\t\t己\n");
            // Split files are written under the program folder rather than the test's temp folder,
            // so this test deletes them itself.
            string tmp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmpFolder");
            var wc = new WordClass();
            wc.LoadDocument(path, OfficeType.Other);
            using (var tree = new System.Windows.Forms.TreeView())
            {
                tree.Nodes.Add("模板").Tag = new ParagraphModel { ID = "root" };
                tree.CreateControl();
                bool done = false;
                wc[OfficeType.Other].DocumentParagraphs.RunWorkerCompleted += (o, e) => done = true;
                wc[OfficeType.Other].DocumentParagraphs.BindParagraphs(tree);
                // Pumps the message queue every 10 ms for up to 30 s so that work queued to this
                // thread, such as the completion handler, can run.
                for (DateTime until = DateTime.Now.AddSeconds(30); !done && DateTime.Now < until; System.Threading.Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
                Assert.True(done);
                Assert.Equal(new[] { "第一章", "第二章", "第三章" }, tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
                Assert.Equal("第一节", tree.Nodes[0].Nodes[0].Nodes[0].Text);
            }
            // A section closes at the next heading of the same or a higher rank, so chapter one ends up whole
            // in the file of its last heading.
            var r = new WordClass();
            r.LoadDocument(Path.Combine(tmp, "模板", "第一章", "第一节.doc"), OfficeType.Document);
            Assert.Equal("第一章\r甲\r第一节\r乙\r\r", r[OfficeType.Document].ContentText);
            // 第二章 has no sub-heading, so its file lies directly under 模板.
            r.LoadDocument(Path.Combine(tmp, "模板", "第二章.doc"), OfficeType.Document);
            Assert.Equal("第二章\r丙\r\r", r[OfficeType.Document].ContentText);
            // A level-3 heading right under a level-1 one still closes at the next level-3 heading.
            r.LoadDocument(Path.Combine(tmp, "模板", "第三章", "第一条.doc"), OfficeType.Document);
            Assert.Equal("第三章\r丁\r第一条\r戊\r\r", r[OfficeType.Document].ContentText);
            r.LoadDocument(Path.Combine(tmp, "模板", "第三章", "第二条.doc"), OfficeType.Document);
            Assert.Equal("第二条\r己\r\r", r[OfficeType.Document].ContentText);
            r.Quit();
            wc.Quit();
            Directory.Delete(tmp, true);

            // A document without a heading fails the walk, which still tells the caller that it is over.
            var plain = new WordClass();
            plain.LoadDocument(Doc("plain.doc", "P\t10\t\t正文\n"), OfficeType.Other);
            bool ended = false;
            plain[OfficeType.Other].DocumentParagraphs.RunWorkerCompleted += (o, e) => ended = true;
            using (var tree = new System.Windows.Forms.TreeView())
            {
                tree.Nodes.Add("模板").Tag = new ParagraphModel { ID = "root" };
                tree.CreateControl();
                plain[OfficeType.Other].DocumentParagraphs.BindParagraphs(tree);
                for (DateTime until = DateTime.Now.AddSeconds(10); !ended && DateTime.Now < until; System.Threading.Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
            }
            Assert.True(ended);
            plain.Quit();
        }

        [Fact]
        public void IsOpenCountsOnlyTheScreenDocument()
        {
            var wc = new WordClass();
            wc.LoadDocument(Doc("main.doc", ""), OfficeType.Main);
            wc.LoadDocument(Doc("part.doc", "正文\n"), OfficeType.Child);
            // The Main and Child slots do not count as open; only loading into Parent does, and
            // Current then returns that same object.
            Assert.False(wc.IsOpen);
            wc.LoadDocument(Doc("screen.doc", "正文\n"), OfficeType.Parent);
            Assert.True(wc.IsOpen);
            Assert.Same(wc[OfficeType.Parent], wc[OfficeType.Current]);
            wc.Quit();
        }

        [Fact]
        public void LockedDocumentRefusesEditsUntilUnlockedWithItsPassword()
        {
            var wc = new WordClass();
            wc.LoadDocument(Doc("lock.doc", "条款\n"), OfficeType.Document);
            var doc = wc[OfficeType.Document];
            // While locked, both writing ContentText and unlocking with another password throw;
            // the right password restores editing, and the text reads back with its closing
            // paragraph mark.
            doc.LockDocument("123456");
            Assert.True(doc.IsLock);
            Assert.ThrowsAny<Exception>(() => doc.ContentText = "改写");
            Assert.ThrowsAny<Exception>(() => doc.UnLockDocument("654321"));
            doc.UnLockDocument("123456");
            doc.ContentText = "改写";
            Assert.Equal("改写\r", doc.ContentText);
            wc.Quit();
        }

        [Fact]
        public void DataToExcelWritesHeaderAndRowsAsText()
        {
            var data = new DataTable();
            data.Columns.Add("编号");
            data.Columns.Add("名称");
            // Covers a leading-zero code, padding and a null: 007 stays as written, ' 甲 ' is
            // trimmed to 甲, and DBNull becomes an empty field after the tab.
            data.Rows.Add("007", " 甲 ");
            data.Rows.Add("008", DBNull.Value);
            string file = Path.Combine(dir, "out.xls");
            ZENROVIA.CommClass.DataToExcel.DataTableToExcel(data, file);
            Assert.Equal(new[] { "[Sheet1]", "编号\t名称", "007\t甲", "008\t" }, File.ReadAllLines(file));
        }

        [Fact]
        public void DataSetToExcelGivesEachTableItsNamedSheet()
        {
            var ds = new DataSet();
            // Each table becomes a block headed by its bracketed name, then its column row and
            // data rows; an empty data set writes no file.
            foreach (string name in new[] { "开标", "评审" })
            {
                var t = ds.Tables.Add(name);
                t.Columns.Add("项");
                t.Rows.Add(name + "1");
            }
            string file = Path.Combine(dir, "all.xls");
            ZENROVIA.CommClass.DataToExcel.DataTableToExcel(ds, file);
            Assert.Equal(new[] { "[开标]", "项", "开标1", "[评审]", "项", "评审1" }, File.ReadAllLines(file));

            ZENROVIA.CommClass.DataToExcel.DataTableToExcel(new DataSet(), Path.Combine(dir, "none.xls"));
            Assert.False(File.Exists(Path.Combine(dir, "none.xls")));
        }

        [Fact]
        public void BidDirSettingReadsSettingIni()
        {
            // setting.ini sits in the shared program folder, so its old content is kept and
            // restored, or the file deleted, in finally.
            string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "setting.ini");
            string old = File.Exists(ini) ? File.ReadAllText(ini) : null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ini));
                // Only the [setting] section counts, so 别处 under [other] is ignored; an empty
                // PurchaseReqName falls back to 采购需求, and setting TenderFileName writes to the
                // file, where a new instance reads it back.
                File.WriteAllText(ini, "[other]\nTemplateName=别处\n[setting]\nTemplateName=总览甲\nPurchaseReqName=\n");
                var setting = new BidDirSetting();
                Assert.Equal("总览甲", setting.TemplateName);
                Assert.Equal("采购需求", setting.PurchaseReqName);
                setting.TenderFileName = "投标乙";
                Assert.Equal("投标乙", new BidDirSetting().TenderFileName);
                Assert.Contains("TenderFileName=投标乙", File.ReadAllText(ini));
            }
            finally
            {
                if (old == null) File.Delete(ini); else File.WriteAllText(ini, old);
            }
        }

        [Fact]
        public void PdfManagerWritesChineseText()
        {
            string file = Path.Combine(dir, "回执.pdf");
            var pdf = new PdfManager();
            pdf.Create(file);
            pdf.Write("回执内容", 20, EnumList.Alignment.Center);
            pdf.Write("投标人：某某公司", 12, EnumList.Alignment.Left);
            pdf.Close();
            // iTextSharp reopens the file to count pages; the raw bytes, read as ASCII, must also
            // contain the name of the font the Chinese text is set in.
            var reader = new iTextSharp.text.pdf.PdfReader(file);
            Assert.Equal(1, reader.NumberOfPages);
            string raw = Encoding.ASCII.GetString(File.ReadAllBytes(file));
            Assert.Contains("WenQuanYi", raw);
        }
    }
}
