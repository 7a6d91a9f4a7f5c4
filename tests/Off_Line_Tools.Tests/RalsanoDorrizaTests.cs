/*
 * Drives the supplier and purchaser screens end to end. Each test fills the local database with
 * SQL through Local, lays out package files on disk, then runs a screen inside Ui, which hosts it
 * on the shared window thread and answers any modal dialog with a known button. Private handlers
 * and fields are reached by reflection through Call, Field and All, so each step calls what a
 * click would. Dialog captions and texts pile up in the static Said list, which tests assert on
 * and which failure messages print; Platform(dir) wraps screens that submit, and what they post is
 * read from dir/posted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Mono.Data.Sqlite;
using MySql.Data.MySqlClient;
using PlatformService;
using System.Net;
using System.Net.Sockets;
using Off_Line_Tools.RALSANO.Ctrl;
using Off_Line_Tools.RALSANO.Frm;
using TELDARA.ARGS;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using Xunit;
using static Off_Line_Tools.Tests.Screens;

namespace Off_Line_Tools.Tests
{
    // Supplier tender files (RALSANO) and purchasing (DORRIZA): the screens run on a window thread; a timer
    // answers their dialogs as a user would (checks all choices, then OK/Yes/确定).
    [Collection("Local database")]
    public class RalsanoDorrizaTests : IDisposable
    {
        // One local database for the class, emptied before each test: the rating-quota DAL keeps the
        // connection it was first made with.
        static readonly string db = Path.Combine(Path.GetTempPath(), "ralsano_" + Guid.NewGuid().ToString("N"), "Procure.mdb");
        /// <summary>
        /// A scratch folder per test for exports, receipts and downloads; Dispose deletes it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "ralsano_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// "S" plus 8 hex digits, used as the user id and as the folder name under the file
        /// document root, so each test's files land in their own folder.
        /// </summary>
        readonly string uid = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Static and never cleared by Ui, so it spans tests; a test asserting on it clears it
        /// first.
        /// </summary>
        static readonly List<string> Said = new List<string>();
        /// <summary>
        /// Button texts the Ui timer clicks on a dialog; the "&amp;" of a mnemonic is removed
        /// before comparing.
        /// </summary>
        static readonly string[] Answers = { "Yes", "OK", "确定", "继续", "删除", "保存", "继续加密", "Save", "签到" };

        /// <summary>
        /// After the first test the file exists and is only emptied, so the DAL that kept its first
        /// connection still points at a valid file.
        /// </summary>
        public RalsanoDorrizaTests()
        {
            Directory.CreateDirectory(dir);
            // The database folder exists from an earlier test, so the schema is already in place.
            if (Directory.Exists(Path.GetDirectoryName(db)))
            {
                DataTable tables = new DataTable();
                // Table names come from sqlite_master and become one batch of delete statements,
                // emptying every table while keeping its schema.
                using (SqliteConnection c = new SqliteConnection("Data Source=" + db)) new SqliteDataAdapter("select name from sqlite_master where type = 'table'", c).Fill(tables);
                Local(string.Concat(tables.Rows.Cast<DataRow>().Select(r => "delete from " + r[0] + ";")));
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(db));
                // First use: the schema script shipped in Data builds every table.
                Local(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Procure.mdb.sql")));
            }
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            // All four settings name the same file, so screens using PersistenceProperty,
            // DALCommon or SysConfig read and write the same data.
            PersistenceProperty.ConnectionString = ZENROVIA.DAL.DALCommon.Connection.ConnectionString = SysConfig.GetAccessSQL = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db;
            // UOrgID "O1" matches the Supply_Id used in the Bids and submission rows, so those
            // rows belong to this user.
            UserInfo.myUser = new UserInfo { UName = "供应商甲", UID = uid, UOrgID = "O1" };
            // The screens take the current project and package group from these statics; P1 and G1
            // match the Project rows.
            ComControlClass.pProjectID = "P1";
            ComControlClass.pPackGroup_Id = "G1";
            ComControlClass.pPackGroup_Nm = "第一包";
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
            // Output and PurchasePackage write under G03 and gs5g03 in the file document root,
            // outside the temp folder, so both are removed here.
            foreach (string d in new[] { Path.Combine(SysConfig.GetFileDocument, "G03", uid), Path.Combine(SysConfig.GetFileDocument, "gs5g03", uid) })
                if (Directory.Exists(d)) Directory.Delete(d, true);
        }

        /// <summary>
        /// The SQL goes straight to the database file through RunSql, not through the program's
        /// DAL.
        /// </summary>
        void Local(string sql)
        {
            RunSql(db, sql);
        }

        // Runs start on the tests' window thread, answers the topmost dialog (once each: answer() fills it in, then OK/Yes/...
        // unless answer() did it; closed if it stays), ends when no dialog is open and done() holds.
        static void Ui(Action<Form> start, Func<bool> done = null, Func<Form, bool> answer = null)
        {
            // start runs on the window thread, so an exception is kept here and rethrown on the
            // test thread once the screen is done.
            Exception error = null;
            // Set when the host form closes, which is Ui's only way to end.
            ManualResetEvent finished = new ManualResetEvent(false);
            // Queued onto the shared window thread; the test thread then just waits.
            WindowThread.Invoker.BeginInvoke((MethodInvoker)(() =>
            {
                Form host = new Form();
                // A WinForms timer ticks on the window thread every 100 ms, including while a
                // modal dialog runs its own message loop.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                host.FormClosed += (s, e) => { timer.Stop(); finished.Set(); };
                // Each dialog is answered once; a dialog that stays open after its answer is left
                // to the idle counter.
                HashSet<Form> answered = new HashSet<Form>();
                // Ticks that the same dialog has stayed on top; at 20, about 2 s, an answered
                // dialog still open is closed.
                int idle = 0;
                Form last = null;
                bool started = false;
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied first because dialogs can open or close while it is
                    // walked; the last visible, live modal form is the one on top.
                    Form top = new ArrayList(Application.OpenForms).Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.IsHandleCreated && !f.IsDisposed);
                    // The first button whose text, without "&", is one of Answers, or null when
                    // none matches.
                    Button b = top == null ? null : All<Button>(top).FirstOrDefault(x => Answers.Contains(x.Text.Replace("&", "")));
                    if (top != last) { last = top; idle = 0; }
                    // Comparing with == 20 closes the dialog once, not on every later tick.
                    if (top != null && answered.Contains(top) && ++idle == 20) top.BeginInvoke((MethodInvoker)top.Close);
                    if (top != null && !answered.Contains(top))
                    {
                        answered.Add(top);
                        // A message form keeps its text in msgbox_text; other dialogs are
                        // described by their labels' text joined with spaces.
                        FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Said.Add(top.Text + ": " + (text == null ? string.Join(" ", All<Label>(top).Select(l => l.Text)) : text.GetValue(top)));
                        // Every choice in every checked list box is ticked before answering.
                        foreach (CheckedListBox l in All<CheckedListBox>(top))
                            for (int i = 0; i < l.Items.Count; i++) l.SetItemChecked(i, true);
                        // When answer returns true it has handled the dialog itself; otherwise the
                        // button is clicked. The click is queued so this tick returns before the
                        // dialog closes.
                        if ((answer == null || !answer(top)) && b != null) top.BeginInvoke((MethodInvoker)b.PerformClick);
                    }
                    // Ends only when no dialog is open, start has returned, and done, if given,
                    // holds; done is polled once per tick.
                    if (top == null && started && (done == null || done())) host.Close();
                };
                // The timer starts before start because start may block in ShowDialog, and only
                // the ticks can answer that dialog.
                host.Shown += (s, e) =>
                {
                    timer.Start();
                    // started becomes true only after start returns, so the host can't close while
                    // start is still running.
                    try { start(host); } catch (Exception ex) { error = ex; }
                    started = true;
                };
                host.Show();
            }));
            // 60 s for the whole screen; the failure message lists every dialog seen so far.
            Assert.True(finished.WaitOne(60000), "the screen did not finish (dialogs: " + string.Join(" | ", Said) + ")");
            if (error != null) throw new Exception("on the screen (dialogs: " + string.Join(" | ", Said) + "): " + error, error);
        }

        /// <summary>
        /// Searches the whole tree depth-first; First throws when no node has that path.
        /// </summary>
        static TreeNode Node(TreeView tv, string fullPath)
        {
            return Nodes(tv.Nodes).First(n => n.FullPath == fullPath);
        }

        // The user clicks a node of the tender-file tree, then double-clicks it.
        static void Open(CtrlTenderFile ctrl, TreeNode node)
        {
            Call(ctrl, "tvDir_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            Call(ctrl, "tvDir_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
        }

        // The user types the name into the tree's label editor and presses Enter.
        static void Type(TreeView tv, TreeNode node, string label)
        {
            // While a label is being edited the tree shows a TextBox child; the visible one is the
            // editor.
            All<TextBox>(tv).First(t => t.Visible).Text = label;
            // EndEdit(false) commits the typed text, as Enter would, rather than cancelling.
            node.EndEdit(false);
        }

        static TreeNode Child(TreeNode parent, string text)
        {
            return parent.Nodes.Cast<TreeNode>().First(n => n.Text == text);
        }

        /// <summary>
        /// Pre-order: each node, then all its descendants, before its next sibling.
        /// </summary>
        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in Nodes(n.Nodes)) yield return c;
            }
        }

        /// <summary>
        /// Project P1 in state 15 with two package groups: G1 with IS_DS '0' and G2 with '1'.
        /// Attachment A1 of type 02 on schedule SC1 names the package zip A1.zip.
        /// </summary>
        const string Project =
            "insert into T_4_Proj_Info(UUID,PROJ_ID,SCHE_ID,PROJ_NM,INTRA_PROJ_CODE,PROJ_STATE) values('PI1','P1','SC1','办公设备采购','C-001','15');" +
            "insert into T_4_Proj_Items(UUID,PROJ_ITEMS_ID,PROJ_ID,PACKGROUP_NO,PACKGROUP_NM,IS_DS,PACKNO) values('PK1','G1','P1','01','第一包','0',1),('PK2','G2','P1','02','第二包','1',2);" +
            "insert into T_4_Attach_Files(UUID,ATTACH_ID,BUSINESS_ID,FILE_TYPE) values('AF1','A1','SC1','02');";

        // The purchase package as the platform hands it out: 招标文件 with its directory (BidDir.xml), the
        // purchase-only first chapter and the tender-file formats the supplier fills in.
        void PurchasePackage()
        {
            // Each row is Dir_ID, Parent_Dir_ID, If_Word, Dir_Url, Dir_Remark, If_Bidtender_file;
            // only the tender-file formats and their two documents carry 1 in the last field.
            string[][] dirs =
            {
                new[] { "D0", "", "02", "招标文件", "招标文件", "0" },
                new[] { "D1", "D0", "01", "招标文件\\第一章", "第一章", "0" },
                new[] { "D2", "D0", "02", "招标文件\\投标文件格式", "投标文件格式", "1" },
                new[] { "D3", "D2", "01", "招标文件\\投标文件格式\\投标函", "投标函", "1" },
                new[] { "D4", "D2", "01", "招标文件\\投标文件格式\\开标一览表", "开标一览表", "1" }
            };
            // The rows become BidDir elements of the BidDirLIST table layout the program imports.
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><TABLELIST><BidDirLIST>" + string.Concat(dirs.Select(d =>
                "<BidDir><UUID>U" + d[0] + "</UUID><Dir_ID>" + d[0] + "</Dir_ID><Parent_Dir_ID>" + d[1] + "</Parent_Dir_ID><If_Word>" + d[2] +
                "</If_Word><Dir_Attr>01</Dir_Attr><Node_Attr>03</Node_Attr><Dir_Url>" + d[3] + "</Dir_Url><Dir_Remark>" + d[4] +
                "</Dir_Remark><If_Bidtender_file>" + d[5] + "</If_Bidtender_file></BidDir>")) + "</BidDirLIST></TABLELIST>";
            // The zip lies under gs5g03 in the user's own folder, named after the attachment id in
            // the Project rows.
            string zip = Path.Combine(SysConfig.GetFileDocument, "gs5g03", uid, "A1.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(zip));
            using (ZipOutputStream z = new ZipOutputStream(File.Create(zip)))
            {
                // Entries ending in "/" are folders and get no content; the documents are plain
                // UTF-8 text.
                foreach (string[] e in new[] {
                    new[] { "招标文件/", null }, new[] { "招标文件/BidDir.xml", xml }, new[] { "招标文件/第一章.doc", "第一章 招标公告" },
                    new[] { "招标文件/投标文件格式/", null }, new[] { "招标文件/投标文件格式/投标函.doc", "投标函" },
                    new[] { "招标文件/投标文件格式/开标一览表.doc", "P\t10\t\t开标一览表\nP\t10\t\t \nB\t6\t7\t开标一览表_表格标签" } })
                {
                    z.PutNextEntry(new ZipEntry(e[0]));
                    // Only file entries get bytes written; folder entries stay empty.
                    if (e[1] != null) { byte[] b = System.Text.Encoding.UTF8.GetBytes(e[1]); z.Write(b, 0, b.Length); }
                }
            }
        }

        /// <summary>
        /// Paths of the supplier's unpacked and generated files: file document root, G03, the
        /// user's folder, project P1, then the given parts.
        /// </summary>
        string Output(params string[] parts)
        {
            return Path.Combine(new[] { SysConfig.GetFileDocument, "G03", uid, "P1" }.Concat(parts).ToArray());
        }

        [Fact]
        public void TenderFileEditorUnpacksThePackageAndEditsTheTree()
        {
            // The tree is built from the project rows and the package zip, so both must exist
            // before the screen opens.
            Local(Project);
            PurchasePackage();
            string[] tree = null;
            string opened = null;
            Ui(host =>
            {
                FrmShowWord frm = new FrmShowWord(true);
                frm.Show(host);
                CtrlTenderFile ctrl = Field<CtrlTenderFile>(frm, "ctrlTenderFile");
                TreeView tv = Field<TreeView>(ctrl, "tvDir");
                // The tree's paths are kept as the screen first built them, before any edit.
                tree = Nodes(tv.Nodes).Select(n => n.FullPath).ToArray();
                // The document open right after loading shows which file the screen opens by
                // default.
                opened = ctrl.Wc_Chind.FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Parent);

                TreeNode formats = Node(tv, "办公设备采购\\第一包\\投标文件（编辑）\\投标文件格式");
                // A right click first makes the node the target of the context menu.
                Call(ctrl, "tvDir_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(formats, MouseButtons.Right, 1, 0, 0));
                // The menu handler takes the item text as a TArgs, as a click on that menu item
                // would deliver it.
                Call(ctrl, "m_PurchaseFileMenu_ItemClicked", null, new TArgs<string>("创建文件"));
                // A new file is named 文件1 and put into label editing; typing renames it.
                Type(tv, Child(formats, "文件1"), "资格证明");
                TreeNode created = Child(formats, "资格证明");
                Open(ctrl, Child(formats, "投标函"));
                Call(ctrl, "tvDir_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(created, MouseButtons.Right, 1, 0, 0));
                Call(ctrl, "m_PurchaseFileMenu_ItemClicked", null, new TArgs<string>("重命名"));
                Type(tv, created, "资格证明文件");
                Call(ctrl, "tvDir_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(formats, MouseButtons.Right, 1, 0, 0));
                Call(ctrl, "m_PurchaseFileMenu_ItemClicked", null, new TArgs<string>("创建文件夹"));
                Type(tv, Child(formats, "目录1"), "附件");
                Call(ctrl, "tvDir_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(Child(formats, "附件"), MouseButtons.Right, 1, 0, 0));
                Call(ctrl, "m_PurchaseFileMenu_ItemClicked", null, new TArgs<string>("删除"));
                // None of the edits changed the document on display; the letter opened earlier is
                // still shown.
                Assert.Equal(Output("办公设备采购", "第一包", "投标文件", "投标文件格式", "投标函.doc"), ctrl.Wc_Chind.FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Parent));
                frm.Close();
            });
            // The purchase document's first chapter appears once, under the browse branch, and not
            // under the packages.
            Assert.Contains("办公设备采购\\招标文件（浏览）\\第一章", tree);
            Assert.Contains("办公设备采购\\第二包\\投标文件（编辑）\\投标文件格式\\开标一览表", tree);
            Assert.Equal(Output("办公设备采购", "招标文件", "第一章.doc"), opened);
            string formatsDir = Output("办公设备采购", "第一包", "投标文件", "投标文件格式");
            Assert.True(File.Exists(Path.Combine(formatsDir, "资格证明文件.doc")));
            Assert.False(File.Exists(Path.Combine(formatsDir, "资格证明.doc")));
            Assert.False(Directory.Exists(Path.Combine(formatsDir, "附件")));
            // The package's own BidDir.xml records the new file under its final name.
            Assert.Contains("<Dir_Remark>资格证明文件</Dir_Remark>", File.ReadAllText(Output("办公设备采购", "第一包", "投标文件", "BidDir.xml")));
        }

        // Files and folders the user made stay theirs after 重命名: 删除 is offered and takes them, and a folder's
        // own files, off the disk and out of the tree.
        [Fact]
        public void RenamedFileAndFilledFolderAreDeletedByTheirMaker()
        {
            Local(Project);
            PurchasePackage();
            // Every context-menu step here goes through the same menu, given to Menu by its field
            // name.
            const string menu = "m_PurchaseFileMenu";
            string[] left = null;
            Ui(host =>
            {
                FrmShowWord frm = new FrmShowWord(true);
                frm.Show(host);
                CtrlTenderFile ctrl = Field<CtrlTenderFile>(frm, "ctrlTenderFile");
                TreeView tv = Field<TreeView>(ctrl, "tvDir");
                TreeNode formats = Node(tv, "办公设备采购\\第一包\\投标文件（编辑）\\投标文件格式");
                Menu(ctrl, formats, "创建文件", menu);
                Type(tv, Child(formats, "文件1"), "资格证明");
                Open(ctrl, Child(formats, "投标函"));
                Menu(ctrl, Child(formats, "资格证明"), "重命名", menu);
                Type(tv, Child(formats, "资格证明"), "资格证明文件");
                // A file created by the user and then renamed can still be deleted.
                Menu(ctrl, Child(formats, "资格证明文件"), "删除", menu);
                Menu(ctrl, formats, "创建文件夹", menu);
                Type(tv, Child(formats, "目录1"), "附件");
                Menu(ctrl, Child(formats, "附件"), "创建文件", menu);
                Type(tv, Child(Child(formats, "附件"), "文件1"), "清单");
                // Deleting the folder also removes the file created inside it.
                Menu(ctrl, Child(formats, "附件"), "删除", menu);
                left = formats.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                frm.Close();
            });
            // Only the two formats from the package are left in the tree, in their original order.
            Assert.Equal(new[] { "投标函", "开标一览表" }, left);
            // Files and folders on disk, sorted by ordinal, are only the two documents from the
            // package.
            Assert.Equal(new[] { "开标一览表.doc", "投标函.doc" }, Directory.GetFileSystemEntries(Output("办公设备采购", "第一包", "投标文件", "投标文件格式")).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal));
        }

        /// <summary>
        /// One sign-up by supplier O1 for G1, a price band 1000 to 5000, its discount row DI1, and
        /// two weighted online items for G2.
        /// </summary>
        const string Bids =
            "insert into T_4_BidTender_Sign(UUID,SIGN_ID,PROJ_ID,SUPPLY_ID,SUPPLY_NM,PROJ_ITEMS_ID,BIDTENDER_BRAND_NM) values('SU1','SG1','P1','O1','甲公司','G1','惠普');" +
            "insert into T_1_Purchase_Item(UUID,PURCHASE_ITEM_NO,PURCHASE_ITEM_NM) values('IT1','A0201','打印机');" +
            "insert into T_4_Sche_Price_Level(UUID,PRICE_LEVEL_ID,SCHE_ID,PRICE_LOWER,PRICE_UPPER) values('PL1','L1','SC1','1000','5000');" +
            "insert into T_4_BidTender_Discount(UUID,DISCOUNT_INFO_ID,SIGN_ID,PRICE_LEVEL_ID,PROJ_ID,PROJ_ITEMS_ID,ITEM_NO,BIDTENDER_DISCOUNT,EncryptState,Supply_Id) values('BD1','DI1','SG1','L1','P1','G1','A0201','0','1','O1');" +
            "insert into T_4_Online_Items(UUID,PROJ_ID,PROJ_ITEMS_ID,ITEMS_NM,BIDTENDER_DISCOUNT,WEIGHT,DISCOUNT_INFO_ID,SUPPLY_ID) values('OI1','P1','G2','复印纸','0','60','DI2','O1'),('OI2','P1','G2','墨盒','0','40','DI2','O1');";

        [Fact]
        public void BidOpeningSummaryIsWrittenIntoTheDocumentTable()
        {
            Local(Project + Bids);
            PurchasePackage();
            Ui(host =>
            {
                FrmShowWord frm = new FrmShowWord(true);
                frm.Show(host);
                CtrlTenderFile ctrl = Field<CtrlTenderFile>(frm, "ctrlTenderFile");
                TreeView tv = Field<TreeView>(ctrl, "tvDir");
                foreach (string pack in new[] { "第一包", "第二包" })
                {
                    Open(ctrl, Node(tv, "办公设备采购\\" + pack + "\\投标文件（编辑）\\投标文件格式\\开标一览表"));
                    // G1 is edited with Ctrl_BidOpen_New and G2, the package marked '1' in IS_DS,
                    // with Ctrl_BidOpen_Ds.
                    UserControl editor = pack == "第一包" ? (UserControl)ctrl.Ctrl_BidOpen_New : ctrl.Ctrl_BidOpen_Ds;
                    DataGridView grid = All<DataGridView>(editor).Single();
                    foreach (DataGridViewRow r in grid.Rows) r.Cells["c_DisCount"].Value = pack == "第一包" ? "12.5" : "8";
                    // the first package's table is left unsaved: opening the next one saves it
                    if (pack == "第二包") All<Button>(editor).Single().PerformClick();
                }
                // Opening another document leaves the second table editor, after its save button
                // has been clicked.
                Open(ctrl, Node(tv, "办公设备采购\\第一包\\投标文件（编辑）\\投标文件格式\\投标函"));
                frm.Close();
            });
            string first = File.ReadAllText(Output("办公设备采购", "第一包", "投标文件", "投标文件格式", "开标一览表.doc"));
            Assert.Contains("C\t优惠率", first);
            // The entered 12.5 is written with two decimals.
            Assert.Contains("C\t12.50", first);
            // The price band comes from the schedule's lower and upper limits joined with a
            // hyphen.
            Assert.Contains("C\t1000-5000", first);
            string second = File.ReadAllText(Output("办公设备采购", "第二包", "投标文件", "投标文件格式", "开标一览表.doc"));
            Assert.Contains("C\t8.00", second);
            Assert.DoesNotContain("C\t12.50", second);
            // The stored discount keeps the text as entered, 12.5, not the two-decimal form
            // written to the document.
            Assert.Equal("12.5", new ZENROVIA.BLL.BLL_T_4_BidTender_Discount().GetModel("P1", "G1").BidTender_Discount);
            // Every online item of G2 gets the package's discount of 8.
            Assert.Equal(new[] { "8", "8" }, new ZENROVIA.BLL.BLL_T_4_Online_Items().GetModel("P1", new List<string> { "G2" }).Select(m => m.Bidtender_discount));
        }

        [Fact]
        public void ResponsePointIsSetJumpedToAndDeleted()
        {
            // Criterion Q1 of G1 is the one the response point is set for.
            Local(Project + "insert into T_4_Rating_Quota(UUID,QUOTA_ID,PROJ_ID,PACKGROUP_ID,TEMPLATE_ID,QUOTA_NM,QUOTA_KIND) values('R1','Q1','P1','G1','','技术方案','01');");
            PurchasePackage();
            string letter = Output("办公设备采购", "第一包", "投标文件", "投标文件格式", "投标函.doc");
            string jumped = null, pointsAfterSet = null;
            Ui(host =>
            {
                FrmShowWord frm = new FrmShowWord(true);
                frm.Show(host);
                CtrlTenderFile ctrl = Field<CtrlTenderFile>(frm, "ctrlTenderFile");
                TreeView tv = Field<TreeView>(ctrl, "tvDir");
                TreeView quotas = All<TreeView>(Field<Control>(ctrl, "ctrlPackGroupRatingQuota")).Single();
                quotas.SelectedNode = Nodes(quotas.Nodes).First(n => n.Text == "技术方案");
                Open(ctrl, Node(tv, "办公设备采购\\第一包\\投标文件（编辑）\\投标文件格式\\投标函"));
                // With the criterion selected and the letter open, the point is set in that
                // document.
                Call(frm, "btnSetRating_Click", null, EventArgs.Empty);
                pointsAfterSet = File.ReadAllText(Output("ResponsePoint.xml"));
                Open(ctrl, Node(tv, "办公设备采购\\招标文件（浏览）\\第一章"));
                // The selection event of the quota control jumps to the document holding the
                // point, although the first chapter is open.
                Call(ctrl, "ctrlPackGroupRatingQuota_SelectRatingQuota", null, new TArgs<string>("技术方案"));
                jumped = ctrl.Wc_Chind.FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Parent);
                Call(frm, "btnDelRating_Click", null, EventArgs.Empty);
                frm.Close();
            });
            Assert.Contains("响应点_技术方案", pointsAfterSet);
            // The jump opened the letter, where the point was set.
            Assert.Equal(letter, jumped);
            Assert.DoesNotContain("响应点_技术方案", File.ReadAllText(Output("ResponsePoint.xml")));
            // Deleting removes the point both from ResponsePoint.xml and from the letter itself.
            Assert.DoesNotContain("响应点_技术方案", File.ReadAllText(letter));
        }

        [Fact]
        public void FilesAreCopiedToTheOtherPackageGroups()
        {
            Local(Project);
            PurchasePackage();
            Ui(host =>
            {
                FrmShowWord frm = new FrmShowWord(true);
                frm.Show(host);
                CtrlTenderFile ctrl = Field<CtrlTenderFile>(frm, "ctrlTenderFile");
                TreeView tv = Field<TreeView>(ctrl, "tvDir");
                // Content different from the package's, so the copy in G2 can be told apart from
                // the unpacked original.
                File.WriteAllText(Output("办公设备采购", "第一包", "投标文件", "投标文件格式", "投标函.doc"), "第一包的投标函");
                TreeNode letter = Node(tv, "办公设备采购\\第一包\\投标文件（编辑）\\投标文件格式\\投标函");
                Call(ctrl, "tvDir_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(letter, MouseButtons.Right, 1, 0, 0));
                // Copying the letter node writes G1's letter over the same file of the other
                // package group.
                Call(ctrl, "m_PurchaseFileMenu_ItemClicked", null, new TArgs<string>("复制节点"));
                File.WriteAllText(Output("办公设备采购", "第一包", "投标文件", "投标文件格式", "开标一览表.doc"), "第一包的开标一览表");
                Call(ctrl, "tvDir_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(letter.Parent, MouseButtons.Right, 1, 0, 0));
                // Copying the parent folder copies its files too, carrying the later edit of the
                // table.
                Call(ctrl, "m_PurchaseFileMenu_ItemClicked", null, new TArgs<string>("复制节点"));
                frm.Close();
            });
            // Both files in G2 now hold the text written into G1's.
            Assert.Equal("第一包的投标函", File.ReadAllText(Output("办公设备采购", "第二包", "投标文件", "投标文件格式", "投标函.doc")));
            Assert.Equal("第一包的开标一览表", File.ReadAllText(Output("办公设备采购", "第二包", "投标文件", "投标文件格式", "开标一览表.doc")));
        }

        [Fact]
        public void MergedTenderFilesAreBuiltAndTheProjectReachesState16()
        {
            Local(Project + Bids);
            PurchasePackage();
            bool? done = null;
            Ui(host =>
            {
                FrmShowWord frm = new FrmShowWord(true);
                // The form reports completion through GetFlag after btnEnd_Click returns, so Ui
                // waits on this value.
                frm.GetFlag += (s, e) => done = e.Arg1;
                frm.Show(host);
                CtrlTenderFile ctrl = Field<CtrlTenderFile>(frm, "ctrlTenderFile");
                TreeView tv = Field<TreeView>(ctrl, "tvDir");
                TreeNode formats = Node(tv, "办公设备采购\\第一包\\投标文件（编辑）\\投标文件格式");
                Call(ctrl, "tvDir_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(formats, MouseButtons.Right, 1, 0, 0));
                Call(ctrl, "m_PurchaseFileMenu_ItemClicked", null, new TArgs<string>("创建文件"));
                Type(tv, Child(formats, "文件1"), "售后服务承诺");
                foreach (string pack in new[] { "第一包", "第二包" })
                {
                    Open(ctrl, Node(tv, "办公设备采购\\" + pack + "\\投标文件（编辑）\\投标文件格式\\开标一览表"));
                    All<Button>(pack == "第一包" ? (UserControl)ctrl.Ctrl_BidOpen_New : ctrl.Ctrl_BidOpen_Ds).Single().PerformClick();
                }
                // Builds the merged files for every package group and raises GetFlag when done.
                Call(frm, "btnEnd_Click", null, EventArgs.Empty);
            }, () => done != null);
            Assert.True(done);
            string merged = File.ReadAllText(Output("G1.doc"));
            Assert.Contains("投标函", merged);
            Assert.Contains("C\t优惠率", merged);
            // The merged text must hold a line starting with F and a tab.
            Assert.Contains("\nF\t", merged);
            Assert.True(File.Exists(Output("G2.doc")));
            // Finishing moves the project from state 15 to 16.
            Assert.Equal("16", new ZENROVIA.BLL.BLL_T_4_Proj_Info().GetProjInfoByProjId("P1").Proj_State);
        }

        [Fact]
        public void PurchaseFileOfAPackageGroupIsShown()
        {
            // G1's purchase file is registered under a name starting with the user's id, so no
            // other test's file collides.
            Local(Project + "insert into T_4_Attach_Files(UUID,ATTACH_ID,BUSINESS_ID,FILE_PATH,FILE_TYPE) values('AF2','A2','G1','" + uid + "采购文件.doc','02');");
            string file = Path.Combine(SysConfig.GetProjFilePath(), uid + "采购文件.doc");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "第一包采购文件");
            string shown = null;
            // The file is under the project file path, outside the temp folders, so it is deleted
            // whatever happens.
            try
            {
                Ui(host =>
                {
                    Off_Line_Tools.DORRIZA.Frm.FrmSelectPurchaseFile frm = new Off_Line_Tools.DORRIZA.Frm.FrmSelectPurchaseFile("P1", "G1", new ZENROVIA.BLL.BLL_T_4_Proj_Items().GetPurchaseFileInfoByProjIdAndPackId("P1", "G1"));
                    frm.Show(host);
                    // The path of the Word document the form opened.
                    shown = Field<TELDARA.OFFICE.MyWord.WordClass>(frm, "wc").FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.ST_Word);
                    frm.Close();
                });
            }
            finally { File.Delete(file); }
            Assert.Equal(file, shown);
        }

        [Fact]
        public void PurchaseRequirementsAreEditedSplitMergedDeletedAndSaved()
        {
            Local("insert into T_3_Req(UUID,PURCHASE_REQ_ID,PROJ_ID,APPLY_ID,ITEM_NM,GOODS_NM,GOODS_MODEL,PURCHASE_NUMBER,PURCHASE_UNIT,PURCHASE_PRICE,PURCHASE_BUDGE,EXPERT_REPLY_LIST) values" +
                "('U1','PR1','P1','AP1','打印设备','打印机','A4',4,'台',1000,4000,''),('U2','PR2','P1','AP1','纸张','复印纸','A4',10,'箱',20,200,''),('U3','PR3','P1','AP1','纸张','复印纸','A4',5,'箱',20,100,''),('U4','PR4','P1','AP1','耗材','墨盒','黑',2,'个',50,100,'');" +
                "insert into T_1_Purchase_Item(UUID,PURCHASE_ITEM_NO,PURCHASE_ITEM_NM,PARENT_PURCHASE_ITEM_NO) values('I1','A02','打印设备',''),('I2','A0201','激光打印机','A02');");
            Ui(host =>
            {
                Off_Line_Tools.DORRIZA.Ctrl.CtrlT_3_Req ctrl = new Off_Line_Tools.DORRIZA.Ctrl.CtrlT_3_Req("P1", "AP1") { Dock = DockStyle.Fill };
                host.Controls.Add(ctrl);
                DataGridView grid = Field<DataGridView>(ctrl, "gvReq");
                // Rows are found by UUID each time, since the grid is rebuilt by every save,
                // split, merge and delete.
                Func<string, DataGridViewRow> row = uuid => grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ClUUID"].Value.ToString() == uuid);
                Call(ctrl, "btnRefresh_Click", null, EventArgs.Empty);
                // The double click on the third-last column opens the model editor; the answer
                // callback types the new model.
                Call(ctrl, "gvReq_CellMouseDoubleClick", null, new DataGridViewCellMouseEventArgs(grid.ColumnCount - 3, row("U1").Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                Call(ctrl, "btnSave_Click", null, EventArgs.Empty);
                grid.ClearSelection();
                row("U1").Selected = true;
                // Splitting opens FrmSplitMergeDemand, handled in full by the answer callback.
                Call(ctrl, "btnSplit_Click", null, EventArgs.Empty);
                grid.ClearSelection();
                row("U2").Selected = true;
                row("U3").Selected = true;
                // Merging the two paper rows sums quantity and budget: 10 + 5 gives 15 and 200 +
                // 100 gives 300.
                Call(ctrl, "btnMerger_Click", null, EventArgs.Empty);
                grid.ClearSelection();
                row("U4").Selected = true;
                Call(ctrl, "btnDel_Click", null, EventArgs.Empty);
                Call(ctrl, "btnRefresh_Click", null, EventArgs.Empty); // under Mono a bound grid drops other rows than the removed ones
                Call(ctrl, "btnNext_Click", null, EventArgs.Empty);
                // The last dialog, shown after 下一步, has the caption 采购需求 and no text.
                Assert.Equal("采购需求: ", Said.Last());
            }, null, f =>
            {
                // These two answers return false, so Ui still clicks OK after the model or item is
                // filled in.
                if (f is Off_Line_Tools.DORRIZA.Frm.FrmGoodsModelEdit) All<TextBox>(f).Single().Text = "A3彩色";
                if (f is Off_Line_Tools.DORRIZA.Frm.FrmSelectPurchase_Item) Nodes(All<TreeView>(f).Single().Nodes).First(n => n.Text == "激光打印机").Checked = true;
                // Only the split form is handled here; returning true keeps Ui from clicking its
                // buttons.
                if (!(f is Off_Line_Tools.DORRIZA.Frm.FrmSplitMergeDemand)) return false;
                DataGridView split = Field<DataGridView>(f, "gvSplit");
                // Two clicks add two split rows.
                Call(f, "toolStripButton1_Click", null, EventArgs.Empty);
                Call(f, "toolStripButton1_Click", null, EventArgs.Empty);
                // Row 0 gets quantity 1 and budget 1000, row 1 quantity 3 and budget 3000.
                for (int i = 0; i < 2; i++)
                {
                    split.Rows[i].Cells["ColuPurchase_Number"].Value = (i * 2 + 1).ToString();
                    split.Rows[i].Cells["ColumPurchase_Budge"].Value = ((i * 2 + 1) * 1000).ToString();
                }
                // The double click opens a modal item picker and blocks; queued, it runs after
                // this callback returns, so the timer can answer the picker before saving.
                f.BeginInvoke((MethodInvoker)(() =>
                {
                    Call(f, "gvSplit_CellDoubleClick", null, new DataGridViewCellEventArgs(1, 1));
                    Call(f, "btnSave_Click", null, EventArgs.Empty);
                }));
                return true;
            });
            List<ZENROVIA.Model.T_3_Req> reqs = new ZENROVIA.BLL.BLL_T_3_Req().GetModelList("Proj_Id = 'P1'");
            // All paper is in one merged row and the cartridge row is gone.
            Assert.Equal(new[] { "复印纸:15:300" }, reqs.Where(r => r.Goods_Nm != "打印机").Select(r => r.Goods_Nm + ":" + r.Purchase_Number + ":" + r.Purchase_Budge.Value.ToString("0")));
            // The printer row is split in two: row 0 keeps its item and quantity 1, row 1 gets the
            // item picked on its double click and quantity 3, both with the edited model.
            Assert.Equal(new[] { "打印设备:1:A3彩色", "激光打印机:3:A3彩色" }, reqs.Where(r => r.Goods_Nm == "打印机").Select(r => r.Item_Nm + ":" + r.Purchase_Number + ":" + r.Goods_Model).OrderBy(x => x, StringComparer.Ordinal));
        }

        [Fact]
        public void ProjectsAreSubmittedToThePlatformOrAsTenderFilesBySftp()
        {
            // One project of the purchaser with its requirement attachment, and a log row in state
            // 15 marking it ready to submit.
            Local("insert into T_3_Proj_Info(UUID,PROJ_ID,PROJ_CODE,PROJECT_NM,PURCHASE_KIND_CODE,REQ_ATTACH) values('PU1','P1','C-001','办公设备采购','cgfs001','REQ.doc');" +
                "insert into TableLog(UUID,TABLE_NAME,TABLE_UUID,STATE) values('L1','T_3_Proj_Info','PU1',15);");
            // The requirement file is looked up in G01 beside the program.
            string requirements = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "G01");
            Directory.CreateDirectory(requirements);
            File.WriteAllText(Path.Combine(requirements, "REQ.doc"), "采购需求");
            string[] tab = null;
            using (Platform(dir))
            {
                // The same screen runs once for each role; the purchaser posts to the platform,
                // the supplier goes to the SFTP choice form.
                foreach (SoftName role in new[] { SoftName.DORRIZA, SoftName.RALSANO })
                {
                    UserInfo.myUser.softName = role;
                    // Each pass puts the log row back to state 15, so a submission from the first
                    // pass doesn't hide the project from the second.
                    Local("update TableLog set STATE = 15");
                    Ui(host =>
                    {
                        Off_Line_Tools.DORRIZA.Ctrl.CtrlUpload ctrl = new Off_Line_Tools.DORRIZA.Ctrl.CtrlUpload { Dock = DockStyle.Fill };
                        host.Controls.Add(ctrl);
                        DataGridView grid = Field<DataGridView>(ctrl, "gvProjInfo");
                        // Ticks the first row's selection cell, as a click on it would.
                        Call(ctrl, "gvProjInfo_CellContentClick", null, new DataGridViewCellEventArgs(Field<DataGridViewColumn>(ctrl, "c_Select").Index, 0));
                        Call(ctrl, "btnSubmitData_Click", null, EventArgs.Empty);
                    }, () => role == SoftName.RALSANO || Said.Contains("提示: 提交成功."), f =>
                    {
                        TabControl tabs = All<TabControl>(f).FirstOrDefault();
                        // The first tab's Tag on the supplier's SFTP form holds the project row
                        // handed to it.
                        if (f is Off_Line_Tools.DORRIZA.Frm.FrmSelectTenderFile_sFtp) tab = (string[])tabs.TabPages[0].Tag;
                        return false;
                    });
                }
            }
            // Only the purchaser's pass posts, so there is exactly one posted file, with project
            // P1 in it.
            Assert.Contains("<PROJ_ID>P1</PROJ_ID>", File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "posted")).Single()), StringComparison.OrdinalIgnoreCase);
            // The supplier's form got the project row as UUID, project id, name and code.
            Assert.Equal(new[] { "PU1", "P1", "办公设备采购", "C-001" }, tab);

            // the purchaser's other upload screen: the project is ticked, then its name clicked, and still submitted
            UserInfo.myUser.softName = SoftName.DORRIZA;
            // Back to state 15 so the project is listed again on the second screen.
            Local("update TableLog set STATE = 15");
            Said.Clear();
            using (Platform(dir))
                Ui(host =>
                {
                    Off_Line_Tools.DORRIZA.Ctrl.CtrlControlUpload ctrl = new Off_Line_Tools.DORRIZA.Ctrl.CtrlControlUpload { Dock = DockStyle.Fill };
                    host.Controls.Add(ctrl);
                    // Ticking the row and then clicking the name cell must keep the project
                    // selected.
                    foreach (string column in new[] { "ClCheck", "PJName" })
                        Call(ctrl, "gvProjInfo_CellContentClick", null, new DataGridViewCellEventArgs(Field<DataGridViewColumn>(ctrl, column).Index, 0));
                    Call(ctrl, "btnSubmitData_Click", null, EventArgs.Empty);
                }, () => Said.Any(x => x.StartsWith("提示: ")));
            // Exactly one prompt, the success one.
            Assert.Equal(new[] { "提示: 提交成功." }, Said.Where(x => x.StartsWith("提示: ")));
            // uploaded twice, the requirement file is still found under the name the table gives it, in the
            // folder as the screens join it (the test host's base folder has no closing separator)
            string stored = new ZENROVIA.BLL.BLL_T_3_Proj_Info().GetProjByProjectID("P1").Req_Attach;
            Assert.Equal("采购需求", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "G01", stored)));
        }

        // The default dialog of 提交 (transfer type neither FTP nor SFTP): of the two package groups ticked only the first
        // has its file, so only that one is submitted and removed from the local tender files.
        [Fact]
        public void OnlyThePackageGroupWithItsFileIsSubmittedAndRemoved()
        {
            UserInfo.myUser.UName = uid;
            Local("insert into T_3_PackGroup_Info(UUID,PACKGROUP_ID,PROJ_ID,PACKGROUP_NM) values('PG1','G1','P1','第一包'),('PG2','G2','P1','第二包');" +
                "insert into T_3_BidTender_File(UUID,FILE_ID,PROJ_ID,PACKAGEGROUP_ID,SUPPLY_ID) values('BF1','F1','P1','G1','O1'),('BF2','F2','P1','G2','O1');");
            Directory.CreateDirectory(Output());
            File.WriteAllText(Output("G1.doc"), "第一包投标文件");
            // Written into the folder given to Platform.
            File.WriteAllLines(Path.Combine(dir, "settings.txt"), new[] { "OrgId=O1" });
            Said.Clear();
            using (Platform(dir))
                Ui(host =>
                {
                    Off_Line_Tools.DORRIZA.Frm.FrmSelectTenderFile frm = new Off_Line_Tools.DORRIZA.Frm.FrmSelectTenderFile(new List<string[]> { new[] { "PU1", "P1", "办公设备采购", "C-001" } });
                    frm.Show(host);
                    Call(frm, "btnSelectAll_Click", null, EventArgs.Empty);
                    Call(frm, "btnSubmit_Click", null, EventArgs.Empty);
                });
            DataTable left = new DataTable();
            // Read straight from the database file, not through the DAL, to see which rows are
            // left.
            using (SqliteConnection c = new SqliteConnection("Data Source=" + db)) new SqliteDataAdapter("select PACKAGEGROUP_ID from T_3_BidTender_File", c).Fill(left);
            // Only the package group without its file is left unsubmitted.
            Assert.Equal(new[] { "G2" }, left.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            Assert.Equal(new[] { "提示: 投标成功" }, Said);
        }

        [Fact]
        public void TenderFilesAreExportedToAFolder()
        {
            Local(Project + Bids);
            string merged = Output("G1.doc");
            Directory.CreateDirectory(Path.GetDirectoryName(merged));
            File.WriteAllText(merged, "合并后的投标文件");
            string target = Path.Combine(dir, "导出");
            Directory.CreateDirectory(target);
            Ui(host =>
            {
                // The export mode of the tender-file screen, for the one project.
                CtrlSelectTenderFile_sFtp ctrl = new CtrlSelectTenderFile_sFtp("export", new List<string[]> { new[] { "PI1", "P1", "办公设备采购", "C-001" } }) { Dock = DockStyle.Fill };
                host.Controls.Add(ctrl);
                DataGridView grid = Field<DataGridView>(ctrl, "gvPackgroup");
                // Ticks G1's selection cell, the grid's first column.
                grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["c_PackgroupID"].Value.ToString() == "G1").Cells[0].Value = true;
                // The folder is set in advance so the export needs no folder choice from the user.
                Field<FolderBrowserDialog>(ctrl, "folderBrowserDialog1").SelectedPath = target;
                Call(ctrl, "button2_Click", null, EventArgs.Empty);
            });
            // The name is built from the project code C-001, package number 01 in full-width
            // brackets, package name and supplier name from Bids.
            Assert.Equal("合并后的投标文件", File.ReadAllText(Path.Combine(target, "C-001_（01）第一包_甲公司_投标文件.doc")));
        }

        [Fact]
        public void TenderFileAndFrameworkAgreementAreViewedInSignMode()
        {
            Local(Project);
            Directory.CreateDirectory(Output("办公设备采购", "框架协议文件"));
            File.WriteAllText(Output("G1.doc"), "第一包投标文件");
            File.WriteAllText(Output("办公设备采购", "框架协议文件", "框架协议书.doc"), "框架协议");
            List<string> viewed = new List<string>();
            Ui(host =>
            {
                CtrlSelectTenderFile_sFtp ctrl = new CtrlSelectTenderFile_sFtp("sign", new List<string[]> { new[] { "PI1", "P1", "办公设备采购", "C-001" } }) { Dock = DockStyle.Fill };
                host.Controls.Add(ctrl);
                DataGridView grid = Field<DataGridView>(ctrl, "gvPackgroup");
                // The agreement row first, then G1's; each click on Column1 opens the viewer.
                foreach (string id in new[] { "框架协议书", "G1" })
                    Call(ctrl, "gvPackgroup_CellClick", null, new DataGridViewCellEventArgs(grid.Columns["Column1"].Index, grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["c_PackgroupID"].Value.ToString() == id).Index));
            }, null, f =>
            {
                // Other dialogs go to Ui's usual answer.
                if (!(f is FrmViewBidTenderFile)) return false;
                viewed.Add(Field<TELDARA.OFFICE.MyWord.WordClass>(f, "wc").FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Word));
                f.BeginInvoke((MethodInvoker)f.Close);
                return true;
            });
            // GetFullPath normalises both paths so they compare equal to Output's.
            Assert.Equal(new[] { Output("办公设备采购", "框架协议文件", "框架协议书.doc"), Output("G1.doc") }, viewed.Select(Path.GetFullPath));
        }

        // Encrypted discounts and the merged tender files of both package groups; package ids as long as the
        // platform's (the confirmation form reads 6 characters of them).
        void ReadyToSubmit()
        {
            // Discounts are marked as already encrypted, and SQLite's || appends "-0001" to every
            // package id, so G1 becomes G1-0001 in all the tables that hold it.
            Local(Project + Bids + "update T_4_BidTender_Discount set BIDTENDER_DISCOUNT = '0', EncryptState = '0', BidTender_Total_Encrypt = 'ENV', Bidtender_Temp_Encrypt = 'MTIuNQ==';" +
                "insert into T_3_BidTender_File(UUID,FILE_ID,PROJ_ID,PACKAGEGROUP_ID,SUPPLY_ID) values('BF1','F1','P1','G1','O1');" +
                string.Concat(new[] { "T_4_Proj_Items", "T_4_BidTender_Sign", "T_4_BidTender_Discount" }.Select(t => "update " + t + " set PROJ_ITEMS_ID = PROJ_ITEMS_ID || '-0001';")) +
                "update T_3_BidTender_File set PACKAGEGROUP_ID = 'G1-0001';");
            // The agreement folder is made empty; tests that need the agreement write it.
            Directory.CreateDirectory(Output("办公设备采购", "框架协议文件"));
            File.WriteAllText(Output("G1-0001.doc"), "第一包投标文件");
            File.WriteAllText(Output("G2-0001.doc"), "第二包投标文件");
        }

        // The user chooses the first package group on the screen of the mode (check: 验证投标文件, submit: 提交投标文件)
        // and presses 提交.
        static CtrlSelectTenderFile_sFtp Submit(Form host, string mode)
        {
            CtrlSelectTenderFile_sFtp ctrl = new CtrlSelectTenderFile_sFtp(mode, new List<string[]> { new[] { "PI1", "P1", "办公设备采购", "C-001" } }) { Dock = DockStyle.Fill };
            host.Controls.Add(ctrl);
            DataGridView grid = Field<DataGridView>(ctrl, "gvPackgroup");
            // The first cell is the selection tick of the package group row.
            grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["c_PackgroupID"].Value.ToString() == "G1-0001").Cells[0].Value = true;
            Call(ctrl, "btnSubmit_Click", null, EventArgs.Empty);
            return ctrl;
        }

        // The program's SFTP login for the file server of .ci/servers.sh.
        static void SftpLogin()
        {
            // Fails fast with a hint when the SFTP server isn't listening.
            using (TcpClient probe = new TcpClient())
                Assert.True(probe.ConnectAsync("127.0.0.1", 2222).Wait(3000), "start the file servers: bash .ci/servers.sh");
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config"));
            // Saved under the SFTP mode name, where the program reads its login.
            new TELDARA.SERIALIZATION.UserTokenSerializationDES().Serialize(new TELDARA.NET.WebRequest.WebRequestUserToken("127.0.0.1", 2222, "sftptest", "sftptest"), "SFTP");
        }

        // The user verifies each line of the confirmation form, then confirms, or goes back when that is refused.
        static void Verify(Form f)
        {
            f.BeginInvoke((MethodInvoker)(() =>
            {
                // The confirmation form lists one line per item to verify.
                DataGridView lines = Field<DataGridView>(f, "gvInformationList");
                for (int i = 0; i < lines.Rows.Count; i++) Call(f, "gvInformationList_CellClick", null, new DataGridViewCellEventArgs(lines.Columns["c_btnConfirm"].Index, i));
                Call(f, "btnConfirm_Click", null, EventArgs.Empty);
                // When confirming is refused, flag stays false and the user goes back instead of
                // leaving the form open.
                if (!Field<bool>(f, "flag")) Call(f, "btnBack_Click", null, EventArgs.Empty);
            }));
        }

        // The check (验证) mode: each line of the confirmation form is verified, then the files go up by SFTP and the
        // data to the platform, and the receipt is printed to PDF.
        [Fact]
        public void TenderFilesAreCheckedThenSubmittedBySftpAndThePlatformWithAReceipt()
        {
            ReadyToSubmit();
            File.WriteAllText(Output("办公设备采购", "框架协议文件", "框架协议书.doc"), "框架协议");
            File.Delete(Output("G2-0001.doc")); // the package group not chosen has no tender file yet
            Said.Clear();
            SftpLogin();
            // The receipt is named from the project code and the user id.
            string pdf = Path.Combine(dir, "C-001_" + uid + "_投标回执.pdf");
            using (Platform(dir))
                Ui(host => Submit(host, "check"), () => File.Exists(pdf), f =>
                {
                    // The confirmation form is verified line by line; the message form prints the
                    // receipt to PDF in the scratch folder, then closes.
                    if (f is FrmSubmmit) Verify(f);
                    if (f is Off_Line_Tools.PubControl.FrmMessage)
                    {
                        Field<FolderBrowserDialog>(f, "fbdFolder").SelectedPath = dir;
                        f.BeginInvoke((MethodInvoker)(() => { Call(f, "btnPrint_Click", null, EventArgs.Empty); f.Close(); }));
                    }
                    // Both forms are handled here, so Ui must not click their buttons.
                    return f is FrmSubmmit || f is Off_Line_Tools.PubControl.FrmMessage;
                });
            string fileId;
            using (SqliteConnection c = new SqliteConnection("Data Source=" + db))
            {
                c.Open();
                // The submission gave G1-0001's sign-up row a FILE_ID; the file on the server is
                // named after it.
                fileId = new SqliteCommand("select FILE_ID from T_4_BidTender_Sign where PROJ_ITEMS_ID = 'G1-0001'", c).ExecuteScalar().ToString();
            }
            int total = 0, errors = 0;
            // Downloaded as tmp plus the id plus .doc, then saved without "tmp", so the local name
            // is the id plus .doc.
            new Off_Line_Tools.PubControl.OperateBySFtp("127.0.0.1", "sftptest", "sftptest", 2222).DownLoadFiles(new Dictionary<string, string> { { "1", "tmp" + fileId + ".doc" } }, dir, ref total, ref errors);
            // Substring(6) strips the 4-character caption 提交验证 and the ": " after it, leaving the
            // message; three lines passed.
            Assert.Equal(new[] { "验证通过！", "验证通过！", "验证通过！" }, Said.Where(x => x.StartsWith("提交验证")).Select(x => x.Substring(6)).ToArray());
            Assert.Equal("第一包投标文件", File.ReadAllText(Path.Combine(dir, fileId + ".doc")));
            Assert.Contains("<FILE_ID>F1</FILE_ID>", File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "posted")).Single()), StringComparison.OrdinalIgnoreCase);
            // The summary is read with the system default encoding.
            Assert.Contains("【第一包】", File.ReadAllText(Output("tbhz.txt"), System.Text.Encoding.Default));
            Assert.True(new FileInfo(pdf).Length > 0);
            // A full submission moves the project to state 32.
            Assert.Equal("32", new ZENROVIA.BLL.BLL_T_4_Proj_Info().GetProjInfoByProjId("P1").Proj_State);
        }

        [Fact]
        public void CheckWithoutTheFrameworkAgreementRefusesAndSubmitsNothing()
        {
            ReadyToSubmit();
            Said.Clear();
            Ui(host => Submit(host, "check"), null, f =>
            {
                if (f is FrmSubmmit) Verify(f);
                return f is FrmSubmmit;
            });
            // The first dialog is skipped; the second line fails for lack of the agreement, so
            // submission is refused.
            Assert.Equal(new[] { "提交验证: 验证通过！", "提交验证: 验证未通过！", "提交验证: 验证通过！", "提交提示: 您有未通过验证的信息，请先通过验证，再进行提交！" }, Said.Skip(1));
            Assert.False(File.Exists(Output("tbhz.txt")));
            Assert.Equal("15", new ZENROVIA.BLL.BLL_T_4_Proj_Info().GetProjInfoByProjId("P1").Proj_State);
        }

        // 提交投标文件 without the framework agreement: the package's file is sent, the agreement can't be, so nothing is
        // posted and the project keeps its state; with the agreement in place, 提交 again on the screen submits.
        [Fact]
        public void FailedUploadPostsNothingAndTheNextSubmitSendsEveryFile()
        {
            ReadyToSubmit();
            SftpLogin();
            Said.Clear();
            CtrlSelectTenderFile_sFtp ctrl = null;
            string stateAfterFailure = null;
            // idle counts polls after the failure message; done is polled once per 100 ms tick
            // with no dialog open, so 30 is about 3 s.
            int postedAfterFailure = -1, idle = 0;
            using (Platform(dir))
                Ui(host => ctrl = Submit(host, "submit"), () =>
                {
                    // 3 s after the failure's message, when the upload worker has long completed
                    if (stateAfterFailure == null && Said.Contains("提示: SFTP文件提交失败！") && ++idle == 30)
                    {
                        // State and posted files are read before the retry, showing what the
                        // failed attempt left.
                        stateAfterFailure = new ZENROVIA.BLL.BLL_T_4_Proj_Info().GetProjInfoByProjId("P1").Proj_State;
                        postedAfterFailure = Directory.GetFiles(Path.Combine(dir, "posted")).Length;
                        File.WriteAllText(Output("办公设备采购", "框架协议文件", "框架协议书.doc"), "框架协议");
                        // Clicked from the poll, which runs on the window thread, as the user
                        // would click 提交 again.
                        Call(ctrl, "btnSubmit_Click", null, EventArgs.Empty);
                    }
                    // The summary file is written only by a submission that succeeded.
                    return File.Exists(Output("tbhz.txt"));
                });
            // After the failure the state is still 15 and nothing has been posted.
            Assert.Equal(("15", 0), (stateAfterFailure, postedAfterFailure));
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "posted")));
            Assert.Equal("32", new ZENROVIA.BLL.BLL_T_4_Proj_Info().GetProjInfoByProjId("P1").Proj_State);
        }

        [Fact]
        public void DiscountsAreEncryptedWithTheKeyAfterConfirmationAndRevoked()
        {
            Local(Project + Bids + "update T_4_BidTender_Discount set BIDTENDER_DISCOUNT = '12.5', EncryptState = '2';");
            string key = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "jitkey.ini");
            // The key file is kept, then restored in the finally block.
            string keyBefore = File.Exists(key) ? File.ReadAllText(key) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(key));
            // Starting with no key makes the first encryption fail.
            File.Delete(key);
            Said.Clear();
            ZENROVIA.Model.T_4_BidTender_Discount encrypted = null;
            try
            {
                CtrlSelectTenderFile_sFtp first = null;
                // Ticks G1 and presses 加密; used for the first try and again for the retry.
                Action encrypt = () =>
                {
                    DataGridView grid = Field<DataGridView>(first, "gvPackgroup");
                    grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["c_PackgroupID"].Value.ToString() == "G1").Cells[0].Value = true;
                    Call(first, "button1_Click", null, EventArgs.Empty);
                };
                Ui(host =>
                {
                    first = new CtrlSelectTenderFile_sFtp("encrypt", new List<string[]> { new[] { "PI1", "P1", "办公设备采购", "C-001" } }) { Dock = DockStyle.Fill };
                    host.Controls.Add(first);
                    encrypt();
                }, () =>
                {
                    // without the key it fails; with the key inserted, 加密 again on the screen succeeds
                    if (!File.Exists(key) && Said.Any(x => x.Contains("加密失败")))
                    {
                        File.WriteAllLines(key, new[] { "2=CERT-0001", "9=甲公司" });
                        // Queued on the screen's thread, since this poll runs inside Ui's timer
                        // tick.
                        first.BeginInvoke(encrypt);
                    }
                    return Said.Contains("投标文件加密: 加密成功!");
                });
                // The discount row as stored after encryption, before the revocation below.
                encrypted = new ZENROVIA.BLL.BLL_T_4_BidTender_Discount().GetModel("P1", "G1");
                Ui(host =>
                {
                    CtrlSelectTenderFile_sFtp ctrl = new CtrlSelectTenderFile_sFtp("encrypt", new List<string[]> { new[] { "PI1", "P1", "办公设备采购", "C-001" } }) { Dock = DockStyle.Fill };
                    host.Controls.Add(ctrl);
                    DataGridView grid = Field<DataGridView>(ctrl, "gvPackgroup");
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["c_PackgroupID"].Value.ToString() == "G1");
                    // A click on the revoke column of G1 undoes the encryption.
                    Call(ctrl, "gvPackgroup_CellClick", null, new DataGridViewCellEventArgs(grid.Columns["c_revokeEncry"].Index, row.Index));
                });
            }
            finally
            {
                if (keyBefore == null) File.Delete(key); else File.WriteAllText(key, keyBefore);
            }
            // Encryption cleared the plain discount to "0", set state "0" and filled the total
            // envelope.
            Assert.Equal(("0", "0"), (encrypted.BidTender_Discount, encrypted.EncryptState));
            Assert.NotEmpty(encrypted.BidTender_Total_Encrypt);
            // Revoking brings the plain discount back as 12.5.
            Assert.Equal("12.5", new ZENROVIA.BLL.BLL_T_4_BidTender_Discount().GetModel("P1", "G1").BidTender_Discount);
        }

        static void Online(string sql)
        {
            // The online database's connection string is a system parameter stored in base64,
            // decoded with the system default encoding.
            using (MySqlConnection c = new MySqlConnection(System.Text.Encoding.Default.GetString(Convert.FromBase64String(SysConfig.GetSystemParamByName("conStrxygh")))))
            {
                c.Open();
                // These six tables are emptied first, so each run starts from only the rows given.
                foreach (string t in new[] { "T_4_Proj_Info", "T_4_Proj_Items", "T_4_BidTender_Discount", "T_4_BidTender_Sign", "T_4_Online_Items", "T_4_Supply_Sign" })
                    new MySqlCommand("delete from " + t, c).ExecuteNonQuery();
                new MySqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        [Fact]
        public void OnlineBidOpeningShowsSuppliersDetailsAndTakesCheckIn()
        {
            Online("insert into T_4_Proj_Info(UUID,Proj_Id,Sche_Id,Proj_Nm,Proj_State) values('PI1','P1','SC1','办公设备采购','40');" +
                "insert into T_4_Proj_Items(UUID,Proj_Items_Id,Proj_Id,PackGroup_No,PackGroup_Nm,PackNo,Is_Ds) values('PK1','G1','P1','01','第一包',1,'0'),('PK2','G2','P1','02','第二包',2,'1');" +
                "insert into T_4_BidTender_Sign(UUID,Sign_Id,Proj_Id,Supply_Id,Supply_Nm,Proj_Items_Id,BidTender_Brand_Nm) values('U1','SG1','P1','S1','甲公司','G1','惠普'),('U2','SG2','P1','S2','乙公司','G2','');" +
                "insert into T_4_BidTender_Discount(UUID,Discount_Info_Id,Sign_Id,Proj_Id,Proj_Items_Id,BidTender_Discount,EncryptState,Supply_Id) values('D1','DI1','SG1','P1','G1',95,'2','S1'),('D2','DI2','SG2','P1','G2',90,'2','S2');" +
                "insert into T_4_Online_Items(UUID,Proj_Id,Proj_Items_Id,Items_Nm,BidTender_Discount,Weight,Supply_Id) values('O1','P1','G2','复印纸',92,60,'S2'),('O2','P1','G2','墨盒',88,40,'S2');");
            string excel = Path.Combine(dir, "开标.xls");
            string[] all = null, found = null, dsFound = null;
            int details = 0;
            Ui(host =>
            {
                // The online bid-opening screen for the one project, reading the MySQL tables
                // filled above.
                CtrlOpenCaseOnline ctrl = new CtrlOpenCaseOnline(new List<string[]> { new[] { "PI1", "P1", "办公设备采购", "C-001" } }) { Dock = DockStyle.Fill };
                host.Controls.Add(ctrl);
                DataGridView grid = Field<DataGridView>(ctrl, "dataGridViewSupplys");
                // Each row as supplier name and encryption state, joined with a colon.
                Func<string[]> rows = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["col_SupplyName"].Value + ":" + r.Cells["col_EncryptState"].Value).ToArray();
                all = rows();
                Field<TextBox>(ctrl, "txtSupNm").Text = "甲";
                Call(ctrl, "btnSearch_Click", null, EventArgs.Empty);
                found = rows();
                // The file name is set in advance so the export needs no save dialog.
                Field<SaveFileDialog>(ctrl, "saveFileDialog1").FileName = excel;
                Call(ctrl, "btnexport_Click", null, EventArgs.Empty);
                Field<ComboBox>(ctrl, "cobxPackages").SelectedIndex = 2;
                // Clicking the items column of the first row opens FrmSupDsDetail without a
                // dialog, so it is found among the open forms.
                Call(ctrl, "dataGridViewSupplys_CellClick", null, new DataGridViewCellEventArgs(grid.Columns["col_items"].Index, 0));
                // Single throws unless exactly one detail form is open.
                Form detail = new ArrayList(Application.OpenForms).Cast<Form>().OfType<FrmSupDsDetail>().Single();
                details = All<DataGridView>(detail).Single().Rows.Count;
                detail.Close();
                // in e-commerce mode (G2) a search, then another, still shows the decrypted supplier decrypted
                foreach (string name in new[] { "乙", "乙公司" })
                {
                    Field<TextBox>(ctrl, "txtSupNm").Text = name;
                    Call(ctrl, "btnSearch_Click", null, EventArgs.Empty);
                }
                dsFound = rows();
                ZENROVIA.Model.T_4_Supply_Sign sign = new ZENROVIA.Model.T_4_Supply_Sign { PROJ_ID = "P1", PACKGROUP_ID = "G1", SUPPLY_ID = "S1", SIGN_DATE = "2026-12-14 09:00:00" };
                FrmSuppluInfoOnline checkIn = new FrmSuppluInfoOnline(sign, new List<string> { "G1" });
                Field<TextBox>(checkIn, "txtNm").Text = "王五"; // the contact is changed at check-in
                Field<TextBox>(checkIn, "txtTel").Text = "139";
                // Shown modally; Ui answers it with its 签到 button, which records the check-in with
                // the changed contact.
                checkIn.ShowDialog(host);
            });
            // Both suppliers are listed as decrypted, sorted by ordinal so the order of the rows
            // doesn't matter.
            Assert.Equal(new[] { "乙公司:已解密", "甲公司:已解密" }, all.OrderBy(x => x, StringComparer.Ordinal));
            Assert.Equal(new[] { "甲公司:已解密" }, found);
            Assert.True(File.Exists(excel));
            Assert.Equal(2, details);
            Assert.Equal(new[] { "乙公司:已解密" }, dsFound);
            // The check-in was stored for S1 in G1.
            Assert.True(new ZENROVIA.BLL.Online_BLL.BLL_Online().IsSupplySign(new ZENROVIA.Model.T_4_Supply_Sign { PROJ_ID = "P1", PACKGROUP_ID = "G1", SUPPLY_ID = "S1" }));
            ZENROVIA.Model.New_Model.T_4_BidTender_Sign signUp = new ZENROVIA.BLL.Online_BLL.BLL_Online().GetModelByProjId("P1", "G1", "S1");
            // The sign-up row now holds the contact name and phone typed at check-in.
            Assert.Equal(("王五", "139"), (signUp.Contact_Nm, signUp.Contact_Tel));
        }
    }
}
