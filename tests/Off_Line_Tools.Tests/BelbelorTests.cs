/*
 * Drives the BELBELOR purchase-file screens end to end and checks what they leave behind in files,
 * local tables and the platform's folders. Each test instance builds its own temp folder, platform
 * server and local database from the shipped schema. It points the global connection settings and
 * the process-wide DAL singletons at that database, and Dispose hands the singletons back and
 * deletes the folder. A test seeds rows through Local, runs its scenario through Ui on the window
 * thread while a timer answers dialogs, and collects values into captured locals. Ui blocks until
 * the host closes, so the assertions that follow see the finished work. Label, QuotaMenu,
 * FileDialogs, SaveQuota and Pick stand in for mouse and keyboard work on trees, menus, file
 * dialogs and grids.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.BELBELOR.Ctrl;
using Off_Line_Tools.BELBELOR.Frm;

using PlatformService;
using TELDARA.ARGS;
using TELDARA.OFFICE.MyWord;
using Xunit;
using static Off_Line_Tools.Tests.Screens;
using ZENROVIA.CommClass;
using ZENROVIA.DAL;
using ZENROVIA.Financial.DBUtility;
using OfficeType = TELDARA.ENUM.OfficeEnums.OfficeType;

namespace Off_Line_Tools.Tests
{
    // Purchase-file drafting (BELBELOR): each job on its screens, on a window thread whose timer answers the
    // dialogs as a user would; a local database from the shipped schema and the platform stand-in in-process.
    [Collection("Local database")]
    public class BelbelorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder and Dispose
        /// removes it with everything under it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "belbelor_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Eight hex characters that keep rows and folders apart across tests. The org is
        /// "ORG-"+id, the project is id and its keys are prefixed, so an id of 1a2b3c4d gives
        /// package group "G1a2b3c4d" and project folder "C1a2b3c4d".
        /// </summary>
        readonly string id = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Set in the constructor. The OLE DB connection string and the direct Sqlite reads in
        /// Scalar both open this one file.
        /// </summary>
        readonly string db;
        /// <summary>
        /// Rooted at dir/platform; the upload tests read what it stored under its "files" and
        /// "posted" folders.
        /// </summary>
        readonly PlatformServer server;

        public BelbelorTests()
        {
            // The folder must exist before the server is rooted inside it and settings.txt is
            // written there.
            Directory.CreateDirectory(dir);
            server = Platform(Path.Combine(dir, "platform"));
            File.WriteAllLines(Path.Combine(dir, "platform", "settings.txt"), new[] { "UserId=U-1", "OrgId=ORG-" + id });
            // UserInfo.myUser is static, so each test overwrites it with an org matching the OrgId
            // in settings.txt. UName is the folder name the finished-document test expects under
            // GetFileDocument.
            UserInfo.myUser = new UserInfo { UName = "采购员", UID = "u1", UOrgID = "ORG-" + id, softName = SoftName.BELBELOR };
            db = Path.Combine(dir, "Procure.mdb");
            // Tables are created from the shipped script before any connection string points at
            // the file.
            Local(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Procure.mdb.sql")));
            // These are static settings shared by every screen. The "Local database" collection
            // makes xUnit run these tests one after another, so two tests never hold different
            // values at once.
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            PersistenceProperty.ConnectionString = SysConfig.GetAccessSQL = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db;
            DALCommon.Connection.ConnectionString = SysConfig.GetAccessSQL;
            // Run last so the singletons get the same connection string as everything else.
            singletonDbs = Singletons(SysConfig.GetAccessSQL);
        }

        /// <summary>
        /// The connection strings the three singletons had before this test, in the order of the
        /// dals array in Singletons.
        /// </summary>
        readonly string[] singletonDbs;

        // The DALs made once for the process keep their connection: pointed at this test's database, then back.
        internal static string[] Singletons(params string[] connections)
        {
            // Returns the previous connection strings in the same order as these three DALs.
            // Math.Min reuses the last given connection when fewer are passed: the constructor
            // passes one, so i = 2 takes connections[0] for all three. Dispose passes three back,
            // so each DAL gets its own again.
            DalBase[] dals = { DAL_T_4_Rating_Quota.instance, DAL_T_3_Rating_Quota.instance, DAL_T_3_BidEva_Sche.instance };
            return dals.Select((d, i) =>
            {
                System.Data.IDbConnection c = ((AbstractDataAccess)d.DataAccess).DbConnection;
                string old = c.ConnectionString;
                // A connection string can't be changed on an open connection, so an open one is
                // closed first.
                if (c.State != System.Data.ConnectionState.Closed) c.Close();
                c.ConnectionString = connections[Math.Min(i, connections.Length - 1)];
                return old;
            }).ToArray();
        }

        public void Dispose()
        {
            // The singletons are restored before the folder holding their database is deleted, and
            // the server is disposed before its folder goes.
            Singletons(singletonDbs);
            server.Dispose();
            Directory.Delete(dir, true);
        }

        void Local(string sql)
        {
            RunSql(db, sql);
        }

        // Runs start on the tests' window thread; each tick answer() may handle the topmost dialog, else its OK/Yes/确定 is
        // clicked; ends when no dialog is open and done() is true.
        static void Ui(Action<Form> start, Func<bool> done, Func<Form, bool> answer = null)
        {
            Exception error = null;
            // Forms already open are left out of both the dialog search and Finish, so a screen
            // never answers or closes windows it did not open. The ArrayList copy is taken because
            // OpenForms changes as forms open and close.
            Form[] before = new ArrayList(Application.OpenForms).Cast<Form>().ToArray();
            ManualResetEvent finished = new ManualResetEvent(false);
            // BeginInvoke doesn't wait; the test thread blocks on finished below while the
            // scenario runs on the window thread.
            WindowThread.Invoker.BeginInvoke((MethodInvoker)(() =>
            {
                Form host = new Form();
                // A Windows Forms timer ticks on the window thread even while a modal dialog runs
                // its own message loop. That lets start call handlers that show modal dialogs and
                // still have them answered.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                // Closing the host, by Finish or otherwise, is the only thing that releases the
                // waiting test thread.
                host.FormClosed += (s, e) => { timer.Stop(); finished.Set(); };
                timer.Tick += (s, e) =>
                {
                    // The most recently opened modal form not in the snapshot; null when only
                    // non-modal windows are open.
                    Form top = new ArrayList(Application.OpenForms).Cast<Form>().Except(before).LastOrDefault(f => f.Modal);
                    // An answer that returns true has dealt with the dialog for this tick. One
                    // that returns false still lets its OK button be clicked: the template-name
                    // answer fills the box and returns false, so the same tick confirms it.
                    if (top != null && answer != null && answer(top)) return;
                    // The "&" is stripped so mnemonic captions such as "&OK" still match.
                    Button b = top == null ? null : All<Button>(top).FirstOrDefault(x => new[] { "OK", "Yes", "确定" }.Contains(x.Text.Replace("&", "")));
                    if (b != null) { b.PerformClick(); return; }
                    // done is asked only when no dialog is open. An exception from done ends the
                    // screen and is reported like one from start.
                    try { if (top == null && done()) Finish(host, before); } catch (Exception ex) { error = ex; Finish(host, before); }
                };
                host.Shown += (s, e) =>
                {
                    // The timer starts before start runs, so dialogs start opens are answered
                    // while it is still inside them.
                    timer.Start();
                    try { start(host); } catch (Exception ex) { error = ex; Finish(host, before); }
                };
                host.Show();
            }));
            // A screen gets two minutes. An exception caught on the window thread is rethrown
            // here, because it would not otherwise reach xUnit.
            Assert.True(finished.WaitOne(120000), "the screen did not finish");
            if (error != null) throw new Exception("on the screen: " + error, error);
        }

        // The screen's own windows are closed with it, so none is left for the next test.
        static void Finish(Form host, Form[] before)
        {
            // The list is made before any Close, because closing changes OpenForms. Reverse closes
            // the most recently opened forms first, dialogs before the forms that own them.
            foreach (Form f in new ArrayList(Application.OpenForms).Cast<Form>().Except(before).Where(f => f != host).Reverse().ToList()) f.Close();
            host.Close();
        }

        static void Select(WordClass wc, int start, int end)
        {
            // Start and end are character positions; a caller passing (0, 0) gets an empty
            // selection at the start of the document.
            TELDARA.OFFICE.MyWord.Interface.IDocumentRange range = wc[OfficeType.Document].SelectionRange;
            range.IniRange(start, end);
            range.Select();
        }

        // The name typed for a new or renamed node: Mono's label editor is put away (it ends an edit again when focus
        // moves while the handler opens the file), and the tree's AfterLabelEdit handler gets the label.
        static void Label(TreeNode node, string text)
        {
            TreeView tv = node.TreeView;
            // Clearing the private edit_node and hiding the TextBox children leaves no edit in
            // progress. The label then reaches the handler only through the direct call below.
            typeof(TreeView).GetField("edit_node", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tv, null);
            foreach (TextBox t in tv.Controls.OfType<TextBox>()) t.Visible = false;
            Call(FindOwner(tv), "tvDir_AfterLabelEdit", tv, new NodeLabelEditEventArgs(node, text));
        }

        /// <summary>
        /// Walks up the parents to the first UserControl, whose private tvDir_AfterLabelEdit
        /// handler Label calls. The tree must sit inside a UserControl.
        /// </summary>
        static Control FindOwner(Control c)
        {
            while (!(c is UserControl)) c = c.Parent;
            return c;
        }

        [Fact]
        public void TemplateIsMadeSavedAndUploaded()
        {
            string name = "模板" + id, root = AppDomain.CurrentDomain.BaseDirectory;
            // Where saving the template is expected to put it: its folder here, and the zip as
            // this path plus ".zip".
            string saved = Path.Combine(SysConfig.GetTempFilePath(), "本地模板", name, "招标文件");
            // Filled on the window thread and checked after Ui returns, once the Word document and
            // forms are gone.
            string[] bookmarks = null, left = null;
            string readOnly = null;
            ZENROVIA.Model.T_3_BidEva_Sche keptMethod = null;
            Ui(host =>
            {
                FrmWordModel frm = new FrmWordModel();
                frm.Show(host);
                Call(frm, "tsmPublic_Click", null, EventArgs.Empty);
                Call(frm, "tsmPrivate_Click", null, EventArgs.Empty);
                CtrlPurchaseFile ctrl = Field<CtrlPurchaseFile>(frm, "ctrlPurchaseFile");
                TreeNode top = ctrl.Tree_View.Nodes[0];
                Menu(ctrl, top, "创建文件夹");
                // The created folder is the first child of the root until it is named, and naming
                // it makes the folder on disk under the base directory.
                Label(top.Nodes[0], "第一章");
                Assert.True(Directory.Exists(Path.Combine(root, "招标文件", "第一章")));
                Menu(ctrl, top.Nodes[0], "创建文件");
                Label(top.Nodes[0].Nodes[0], "草稿");
                Menu(ctrl, top.Nodes[0], "创建文件");
                Label(top.Nodes[0].Nodes[1], "开标一览表");
                // The first file, named 草稿, is renamed, and the assertion after it expects the
                // .doc under its new name.
                Menu(ctrl, top.Nodes[0].Nodes[0], "重命名");
                Label(top.Nodes[0].Nodes[0], "须知");
                Assert.True(File.Exists(Path.Combine(root, "招标文件", "第一章", "须知.doc")));
                Menu(ctrl, top, "创建文件夹");
                Label(top.Nodes[1], "作废");
                // Deleting the new folder removes it from disk as well as from the tree.
                Menu(ctrl, top.Nodes[1], "删除");
                Assert.False(Directory.Exists(Path.Combine(root, "招标文件", "作废")));

                // bookmarks in the open file: a table column over a cell's text, then two fields
                ctrl.SavaFile(true);
                // Written after SavaFile(true), so the double-click below opens this content
                // rather than what the screen saved.
                File.WriteAllText(Path.Combine(root, "招标文件", "第一章", "开标一览表.doc"), "P\t10\tNormal\t开标一览表\nT\t1\t1\t2\nC\t报价\nC\t总价\n");
                Call(ctrl, "tvDir_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(top.Nodes[0].Nodes[1], MouseButtons.Left, 2, 0, 0));
                WordClass wc = ctrl.Wc_Chind;
                // The table bookmark is placed over this selection. Its name, which includes 评审指标表
                // and 总价, is among the names expected once the screen has finished.
                Select(wc, 10, 12);
                Field<ListBox>(frm, "lbItems").SelectedItem = "评审指标表";
                Field<ListBox>(frm, "lbField").SelectedIndex = 0;
                Call(frm, "tsbtnTableBookmark_Click", null, EventArgs.Empty);
                // An empty selection at the start of the document receives the two field
                // bookmarks.
                Select(wc, 0, 0);
                Field<ListBox>(frm, "lbItems").SelectedItem = "开标一览表";
                Field<ListBox>(frm, "lbField").SelectedIndex = 0;
                Call(frm, "tsbtnBookmark_Click", null, EventArgs.Empty);
                Field<ListBox>(frm, "lbItems").SelectedItem = "项目信息";
                Field<ListBox>(frm, "lbField").SelectedItem = "项目名称";
                Call(frm, "tsbtnBookmark_Click", null, EventArgs.Empty);
                bookmarks = wc[OfficeType.Document].DocumentBookMarks.GetBookmarkNames();
                // Checks one bookmark in the delete form and clicks its first button. The names
                // read afterwards lack exactly that one.
                using (FrmDeleteMark del = new FrmDeleteMark(wc))
                {
                    CheckedListBox list = (CheckedListBox)del.Controls[0];
                    list.SetItemChecked(list.Items.IndexOf("表格_评审指标表_表格标签_总价"), true);
                    del.Show(host);
                    All<Button>(del).First().PerformClick();
                }
                left = wc[OfficeType.Document].DocumentBookMarks.GetBookmarkNames();
                // a file set read-only twice stays read-only
                TreeNode rules = top.Nodes[0].Nodes[0];
                Menu(ctrl, rules, "设置只读");
                Menu(ctrl, rules, "设置只读");
                readOnly = ((BidDir)rules.Tag).Dir_Attr;

                // the evaluation method with one criterion saved (保存全部), then saved again without its name: refused, kept
                CtrlRatingQuotaEdit method = Field<CtrlRatingQuotaEdit>(frm, "m_UC_RatingQuotaEdit");
                // One criterion named 价格 is added and saved before the method is named.
                Call(Field<Cls_RatingQuotaEdit>(method, "m_Cls_RatingQuotaEdit"), "lbtn_AddQuota_Click", null, EventArgs.Empty);
                Field<TextBox>(method, "txt_Quota_Nm").Text = "价格";
                Call(method, "btnCmd_Click", null, EventArgs.Empty);
                // Order matters: the method is saved as 综合评分法 first, then saving with an empty
                // name must be refused. What is read back by MethodID keeps the first name.
                foreach (string methodName in new[] { "综合评分法", "" })
                {
                    Field<TextBox>(method, "txt_Method_Nm").Text = methodName;
                    Call(method, "btnCmd_Click", null, EventArgs.Empty);
                }
                keptMethod = new Xml_BidEva_Sche().SelectBidEva(method.MethodID);
                // Saving asks for a template name, and the answer below types name into
                // FrmInputTemplateName.
                Call(frm, "tsbtnSave_Click", null, EventArgs.Empty);
                frm.Close();
            }, () => true, top =>
            {
                if (!(top is FrmInputTemplateName)) return false;
                top.Controls.OfType<TextBox>().First().Text = name;
                return false;
            });
            // Ordinal sorting gives a fixed order however the document lists its bookmarks.
            Assert.Equal(new[] { "开标一览表_表格标签", "表格_评审指标表_表格标签_总价", "项目信息_项目名称" }, bookmarks.OrderBy(b => b, StringComparer.Ordinal));
            Assert.Equal(new[] { "开标一览表_表格标签", "项目信息_项目名称" }, left.OrderBy(b => b, StringComparer.Ordinal));
            Assert.Equal("02", readOnly);
            Assert.Equal("综合评分法", keptMethod?.Method_Nm);
            Assert.True(File.Exists(saved + ".zip"));
            MappingEntity model = new Xml_Mapping().SelectModel(saved);
            Assert.Equal(name, model.TemplateName);
            // The saved template's mapping is read back from its folder and carries the typed name
            // and attribute code "0".
            Assert.Equal("0", model.TemplateAttrCode);

            // the template manager: upload the local template, then take it back from the server list
            string uploaded = null, posted = null;
            string[] local = null;
            Ui(host =>
            {
                FrmUploadAllFile frm = new FrmUploadAllFile();
                frm.Show(host);
                CtrlLocalhostTemplate localList = Field<CtrlLocalhostTemplate>(frm, "ctrlLocalhostTemplate1");
                Pick(localList, name);
                All<Button>(localList).First(b => b.Text == "上传服务器").PerformClick();
                // Single fails unless the upload left exactly one zip with the server. The zip's
                // file name is the id the server gave the template.
                uploaded = Path.GetFileNameWithoutExtension(Directory.GetFiles(Path.Combine(dir, "platform", "files"), "*.zip").Single());
                posted = File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "platform", "posted")).Single());
                // This row, keyed by the uploaded id, is what lets the refreshed server list show
                // a template named name to pick.
                Local(string.Format("insert into T_1_Template(UUID,TEMPLATE_ID,TEMPLATE_NM,ISSUE_ORG_ID,ISSUE_DATE,TEMPLATE_ATTR_CODE) values('{0}','{0}','{1}','ORG-{2}','2026-12-14','0')", uploaded, name, id));
                CtrlServerTemplate serverList = Field<CtrlServerTemplate>(frm, "ctrlServerTemplate1");
                serverList.RefreshServerTemplateList();
                // The server list is on the second tab, which is selected before a row is picked
                // from it.
                Field<TabControl>(frm, "tabTemplate").SelectedIndex = 1;
                Pick(serverList, name);
                All<Button>(serverList).First(b => b.Text == "下载编辑").PerformClick();
                // The local list is read from its grid's data source as type:name pairs, to find
                // the downloaded server template among them.
                local = ((System.Collections.Generic.IList<MappingEntity>)localList.Controls.OfType<DataGridView>().First().DataSource).Select(m => m.TemplateType + ":" + m.TemplateName).ToArray();
                frm.Close();
            }, () => true);
            // After upload the local zip is gone. Taking the template back puts it in the list as
            // 服务器模板, with its BidDir.xml under the temp path.
            Assert.False(File.Exists(saved + ".zip"));
            Assert.Contains("<TEMPLATE_ATTR_CODE>0</TEMPLATE_ATTR_CODE>", posted);
            Assert.Contains("服务器模板:" + name, local);
            Assert.True(File.Exists(Path.Combine(SysConfig.GetTempFilePath(), "服务器模板", name, "招标文件", "BidDir.xml")));
        }

        // A template folder made through the program's classes: a bid-format file with the project-name field
        // and a framework file, zipped beside it.
        string MakeTemplate()
        {
            string tpl = Path.Combine(dir, "tpl", "招标文件");
            Directory.CreateDirectory(tpl);
            // D0 is the root, and D1 and D2 hang under it through ParentID. MyDispose is called
            // before the .doc files are written and the folder is zipped.
            XmlBidDir xml = new XmlBidDir(tpl);
            xml.AddBidDir(new BidDir { UUID = "D0", ID = "D0", ParentID = "", If_Word = "02", Dir_Attr = "01", Node_Attr = "03", If_Bidtender_file = "0", Dir_Url = "招标文件", Remark = "招标文件" });
            xml.AddBidDir(new BidDir { UUID = "D1", ID = "D1", ParentID = "D0", If_Word = "01", Dir_Attr = "01", Node_Attr = "03", If_Bidtender_file = "1", Dir_Url = Path.Combine("招标文件", "投标格式"), Remark = "投标格式" });
            xml.AddBidDir(new BidDir { UUID = "D2", ID = "D2", ParentID = "D0", If_Word = "01", Dir_Attr = "01", Node_Attr = "03", If_Bidtender_file = "2", Dir_Url = Path.Combine("招标文件", "框架协议"), Remark = "框架协议" });
            xml.MyDispose();
            // The 项目信息_项目名称 line is the field the purchase-document test expects to find filled
            // with 项目名称：办公设备采购.
            File.WriteAllText(Path.Combine(tpl, "投标格式.doc"), "P\t10\tNormal\t  投标格式\nB\t0\t2\t项目信息_项目名称\n");
            File.WriteAllText(Path.Combine(tpl, "框架协议.doc"), "P\t10\tNormal\t框架协议\n");
            new TELDARA.IO.Zip.SimpleZipClass(tpl, tpl + ".zip").Zip();
            return tpl;
        }

        /// <summary>
        /// Formatted with {0} = id, it derives every key from the id. With id 1a2b3c4d it gives
        /// schedule S1a2b3c4d, internal code C1a2b3c4d, package group G1a2b3c4d, attachment
        /// A1a2b3c4d and requirement REQ1a2b3c4d.doc. The project starts in state '8'.
        /// </summary>
        const string Project =
            "insert into T_4_Proj_Info(UUID,PROJ_ID,SCHE_ID,INTRA_PROJ_CODE,PROJ_NM,PROJ_STATE,PURCHASE_KIND_CODE) values('{0}','{0}','S{0}','C{0}','办公设备采购','8','cgfs001');" +
            "insert into T_4_Impl_Sche(UUID,SCHE_ID,SCHE_NM) values('S{0}','S{0}','实施方案');" +
            "insert into T_3_Proj_Info(UUID,Proj_Id,Project_Nm,Req_Attach) values('{0}','{0}','办公设备采购','REQ{0}.doc');" +
            "insert into T_3_PackGroup_Info(UUID,PACKGROUP_ID,PROJ_ID,PACKGROUP_NM) values('G{0}','G{0}','{0}','第一包');" +
            "insert into T_4_Proj_Items(UUID,PROJ_ITEMS_ID,PROJ_ID,PACKGROUP_NO,PACKGROUP_NM,PACKNO) values('G{0}','G{0}','{0}','01','第一包',1);" +
            "insert into T_4_Attach_Files(UUID,ATTACH_ID,BUSINESS_ID) values('A{0}','A{0}','S{0}');";

        string ProjectState()
        {
            return Scalar("select PROJ_STATE from T_4_Proj_Info where PROJ_ID='" + id + "'");
        }

        string PackGroupMethod()
        {
            return Scalar("select METHOD_ID from T_3_PackGroup_Info where PACKGROUP_ID='G" + id + "'");
        }

        // The first value the query gives from the local database, as text.
        string Scalar(string sql)
        {
            // A new connection is opened for each query and closed by using. A query with no row
            // gives null through ?.ToString().
            using (SqliteConnection c = new SqliteConnection("Data Source=" + db))
            {
                c.Open();
                return new SqliteCommand(sql, c).ExecuteScalar()?.ToString();
            }
        }

        [Fact]
        public void PurchaseDocumentIsFilledFinishedAndGetsTheRequirement()
        {
            // Adds one criterion for package group "G"+id alongside the project rows.
            Local(string.Format(Project, id) + string.Format("insert into T_4_Rating_Quota(UUID,QUOTA_ID,PROJ_ID,PACKGROUP_ID,QUOTA_NM,QUOTA_KIND) values('{0}','{0}','{0}','G{0}','价格','02');", id));
            Directory.CreateDirectory(Path.Combine(dir, "platform", "files"));
            // Stored under the name in Req_Attach ("REQ"+id+".doc"), so getting the requirement
            // finds this text.
            File.WriteAllText(Path.Combine(dir, "platform", "files", "REQ" + id + ".doc"), "P\t10\tNormal\t采购需求：打印机两台\n");
            string tpl = MakeTemplate();
            // Static project id read by the screens.
            ComControlClass.pProjectID = id;
            string project = Path.Combine(SysConfig.GetProjFilePath(), "C" + id, "办公设备采购");
            string filled = null;
            // done runs on every tick. This flag makes the save-and-close call happen once, as
            // soon as the requirement file appears. The screen ends only after the form has been
            // disposed.
            bool finishing = false;
            FrmPurchaseFile frm = null;
            Ui(host =>
            {
                CtrlAcceptReq3 ctrl = new CtrlAcceptReq3(id);
                host.Controls.Add(ctrl);
                frm = ctrl.OpenPurchaseFile(new MappingEntity { TemplatePath = tpl, TemplateID = "TPL" + id, TemplateName = "测试模板" });
                frm.Show(host);
                CtrlPurchaseFile pf = Field<CtrlPurchaseFile>(frm, "ctrlPurchaseFile");
                Call(pf, "tvDir_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(pf.Tree_View.Nodes[0].Nodes[0], MouseButtons.Left, 2, 0, 0));
                TELDARA.OFFICE.MyWord.Interface.IDocumentRange all = pf.Wc_Chind[OfficeType.Document].SelectionRange;
                // The first 100 characters of the opened bid-format file, read after the screen
                // filled its fields.
                all.IniRange(0, 100);
                filled = all.Text;
                Call(frm, "btnCloseWord_Click", null, EventArgs.Empty);
                // Getting the requirement does not finish within this call, which is why done
                // polls for its file.
                Call(frm, "btnGetPurchase_Click", null, EventArgs.Empty);
            }, () =>
            {
                if (!finishing && File.Exists(Path.Combine(project, "招标文件", "采购需求", id + ".doc")))
                {
                    finishing = true;
                    Call(frm, "btnSave_Close_Click", null, EventArgs.Empty);
                }
                return finishing && frm.IsDisposed;
            });
            Assert.StartsWith("项目名称：办公设备采购", filled);
            // Finishing moves the project from state 8 to 16. The merged document carries both the
            // requirement and the framework file, and the attachment A+id is zipped under the
            // user's name.
            Assert.Equal("16", ProjectState());
            string merged = File.ReadAllText(Path.Combine(project, "C" + id + "办公设备采购招标文件.doc"));
            Assert.Contains("采购需求：打印机两台", merged);
            Assert.Contains("框架协议", merged);
            Assert.True(File.Exists(Path.Combine(SysConfig.GetFileDocument, "gs5g02", "采购员", "A" + id + ".zip")));
        }

        [Fact]
        public void PurchaseRequirementTreeFromItsTemplateAndMerged()
        {
            // The output path ends with a separator. The requirement template sits beside its
            // folder, under the same parent.
            string template = Path.Combine(dir, "req", "采购需求模板"), output = Path.Combine(dir, "req", "C1") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(template, "附件"));
            File.WriteAllText(Path.Combine(template, "采购文件总览.doc"), "P\t10\tNormal\t总览\n");
            File.WriteAllText(Path.Combine(template, "技术要求.doc"), "P\t10\tNormal\t打印机两台\n");
            File.WriteAllText(Path.Combine(template, "附件", "清单.doc"), "P\t10\tNormal\t清单\n");
            string[] attrs = null;
            bool rootDelete = true, openDelete = true;
            Ui(host =>
            {
                CtrlPurchaseReq ctrl = new CtrlPurchaseReq(false);
                host.Controls.Add(ctrl);
                ctrl.LoadCtrlPurchaseFile(output);
                TreeView tv = Field<TreeView>(ctrl, "tvDir");
                TreeNode top = tv.Nodes[0];
                Menu(ctrl, top, "创建文件夹");
                // Whether 删除 is offered after the root's menu was opened; the root must not offer
                // it.
                rootDelete = Offered(ctrl, "删除");
                // The new folder is the fourth node, after the three already in the tree.
                Label(top.Nodes[3], "第二部分");
                Menu(ctrl, top.Nodes[3], "创建文件");
                Label(top.Nodes[3].Nodes[0], "售后服务");
                Call(ctrl, "tvDir_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(top.Nodes[3].Nodes[0], MouseButtons.Right, 1, 0, 0));
                // The file just created must not offer 删除 either.
                openDelete = Offered(ctrl, "删除");
                // The third node is removed. The assertions then expect the 附件 folder gone and the
                // remaining nodes to be 采购文件总览, 技术要求 and 第二部分.
                Menu(ctrl, top.Nodes[2], "删除");
                // The second node, 技术要求, becomes read-only ("02"); 采购文件总览 already shows "02", and
                // the new folder shows "01".
                Menu(ctrl, top.Nodes[1], "设置只读");
                attrs = top.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + ((BidDir)n.Tag).Dir_Attr).ToArray();
                // Merged in tree order, so 总览 must come before 打印机两台 in the result.
                ctrl.CreateTenderFile(Path.Combine(dir, "req", "采购需求.doc"));
            }, () => true);
            Assert.False(rootDelete);
            Assert.False(openDelete);
            Assert.Equal(new[] { "采购文件总览:02", "技术要求:02", "第二部分:01" }, attrs);
            Assert.False(Directory.Exists(Path.Combine(output, "采购需求", "附件")));
            Assert.True(File.Exists(Path.Combine(output, "采购需求", "第二部分", "售后服务.doc")));
            string merged = File.ReadAllText(Path.Combine(dir, "req", "采购需求.doc"));
            Assert.True(merged.IndexOf("总览") < merged.IndexOf("打印机两台"));
        }

        [Fact]
        public void MergedRequirementsAreTheChosenProjectsWhicheverScreenWasOpen()
        {
            // Two projects whose internal codes, HA+id and HB+id, name their folders under the
            // project file path.
            Local(string.Format("insert into T_4_Proj_Info(UUID,PROJ_ID,INTRA_PROJ_CODE,PROJ_NM) values('A{0}','A{0}','HA{0}','甲项目'),('B{0}','B{0}','HB{0}','乙项目');", id));
            // This template is under the shared project path, not the test's own folder, so
            // finally removes it even when the test fails.
            string root = SysConfig.GetProjFilePath(), template = Path.Combine(root, "采购需求模板");
            Directory.CreateDirectory(template);
            File.WriteAllText(Path.Combine(template, "技术要求.doc"), "P\t10\tNormal\t模板\n");
            try
            {
                Ui(host =>
                {
                    FrmMain main = new FrmMain();
                    // Shown without an owner; it is not in Ui's snapshot, so Finish closes it.
                    main.Show();
                    main.LoadProjects();
                    ToolStripItem[] role = ((ToolStripMenuItem)main.MainMenuStrip.Items[1]).DropDownItems.Cast<ToolStripItem>().ToArray();
                    role.First(i => i.Text == "采购需求").PerformClick();
                    // The 采购需求 entry must already have made this folder for the first project;
                    // this file marks which project a merge drew from.
                    File.WriteAllText(Path.Combine(root, "HA" + id, "采购需求", "技术要求.doc"), "P\t10\tNormal\t甲项目的要求\n");
                    // The second project is chosen before merging. Its merged file must hold the
                    // template text and not the first project's edit, and the first project gets
                    // no merged file.
                    All<ComboBox>(main).First().SelectedIndex = 1;
                    role.First(i => i.Text == "汇总采购需求").PerformClick();
                }, () => true);
                string merged = File.ReadAllText(Path.Combine(root, "HB" + id, "采购需求.doc"));
                Assert.Contains("模板", merged);
                Assert.DoesNotContain("甲项目的要求", merged);
                Assert.False(File.Exists(Path.Combine(root, "HA" + id, "采购需求.doc")));
            }
            finally
            {
                Directory.Delete(template, true);
            }
        }

        [Fact]
        public void FinishedProjectIsViewedAndSubmitted()
        {
            // Only the first insert has '办公设备采购','8' side by side, so only the project's state
            // becomes '16'.
            Local(string.Format(Project, id).Replace("'办公设备采购','8'", "'办公设备采购','16'"));
            string project = Path.Combine(SysConfig.GetProjFilePath(), "C" + id, "办公设备采购");
            Directory.CreateDirectory(project);
            File.WriteAllText(Path.Combine(project, "C" + id + "办公设备采购招标文件.doc"), "P\t10\tNormal\t招标文件正文\n");
            File.WriteAllText(Path.Combine(project, "C" + id + "办公设备采购招标文件.zip"), "zip");
            string[] listed = null;
            bool viewed = false;
            Off_Line_Tools.BELBELOR.Ctrl.SpecialCtrl.CtrlUpload ctrl = null;
            Ui(host =>
            {
                ctrl = new Off_Line_Tools.BELBELOR.Ctrl.SpecialCtrl.CtrlUpload { Dock = DockStyle.Fill };
                host.Controls.Add(ctrl);
                DataGridView grid = Field<DataGridView>(ctrl, "gvProjInfo");
                // The grid must list exactly this one project, not yet submitted.
                listed = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["c_ProjectName"].Value + ":" + r.Cells["c_State"].Value).ToArray();
                grid.CurrentCell = grid.Rows[0].Cells["查看"];
                // Clicking 查看 opens FrmPurFiles. The answer below records whether its Word is
                // locked, closes it and returns true, so no button is clicked.
                Call(ctrl, "gvProjInfo_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["查看"].Index, 0));
                Call(ctrl, "gvProjInfo_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["c_Select"].Index, 0));
                // done waits until the project reaches state 32 and the grid is empty. The upload
                // leaves two files with the server and a posted body naming the schedule S+id.
                Call(ctrl, "btnSubmitData_Click", null, EventArgs.Empty);
            }, () => ProjectState() == "32" && Field<DataGridView>(ctrl, "gvProjInfo").Rows.Count == 0, top =>
            {
                if (!(top is Off_Line_Tools.BELBELOR.Frm.SpecialFrm.FrmPurFiles)) return false;
                viewed = Field<WordClass>(top, "wc")[OfficeType.OfficeWord].IsLock;
                top.Close();
                return true;
            });
            Assert.Equal(new[] { "办公设备采购:未提交" }, listed);
            Assert.True(viewed);
            Assert.Equal(2, Directory.GetFiles(Path.Combine(dir, "platform", "files")).Length);
            Assert.Contains("S" + id, File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "platform", "posted")).Single()));
        }

        // The rating-criteria tree's menu on a node: a right click, then the entry.
        static void QuotaMenu(Cls_PackGroupRatingQuota cls, TreeNode node, string item)
        {
            // The right-click handler prepares the tree's menu for the node. Asserting Available
            // makes a hidden entry fail the test instead of being clicked.
            Call(cls, "tv_PackGroupRatingQuota_NodeMouseClick", node.TreeView, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
            ContextMenuStrip cms = node.TreeView.ContextMenuStrip;
            ToolStripItem entry = cms.Items.Cast<ToolStripItem>().First(i => i.Text == item);
            Assert.True(entry.Available, item);
            Call(cls, "cms_ItemClicked", cms, new ToolStripItemClickedEventArgs(entry));
        }

        // Answers the open and save file dialogs with these files; the other dialogs' texts are kept in messages.
        static Func<Form, bool> FileDialogs(string open, string save, System.Collections.Generic.List<string> messages)
        {
            // Remembers when each file dialog was first seen, keyed by the dialog form.
            System.Collections.Generic.Dictionary<Form, DateTime> seen = new System.Collections.Generic.Dictionary<Form, DateTime>();
            return top =>
            {
                if (top.GetType().Name == "DialogForm")
                {
                    // the file dialog lists its folder on a thread of its own: answered once it has been up a second
                    if (!seen.ContainsKey(top)) seen[top] = DateTime.Now;
                    // Returning true keeps the default-button click away while the dialog settles.
                    if (DateTime.Now - seen[top] < TimeSpan.FromSeconds(1)) return true;
                    // A title containing 保存 gets the save path, any other dialog the open path.
                    All<ComboBox>(top).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = top.Text.Contains("保存") ? save : open;
                    All<Button>(top).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                    return true;
                }
                // A message form's text is taken from its private string fields, joined with "|".
                string text = string.Join("|", top.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(top)));
                // The same message box is seen on every tick until it is clicked, so a repeat of
                // the last entry is not added again. A box seen on three ticks adds one entry.
                if (messages.Count == 0 || messages.Last() != text) messages.Add(text);
                // Returning false lets Ui click the message's OK button.
                return false;
            };
        }

        // The open criterion form: name typed, then saved.
        static void SaveQuota(string name)
        {
            // The most recently opened criterion form; a form refused earlier may still be open
            // below it.
            FrmRatingQuotaInfo frm = new ArrayList(Application.OpenForms).OfType<FrmRatingQuotaInfo>().Last();
            Field<TextBox>(frm, "txt_Quota_Nm").Text = name;
            ComboBox kind = Field<ComboBox>(frm, "cbb_Quota_Kind");
            // A kind is chosen only when none is set, so an edit keeps the kind it had.
            if (kind.SelectedIndex < 0) kind.SelectedIndex = 0;
            Field<Button>(frm, "btnCmd").PerformClick();
        }

        static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            // Depth-first, parents before children; the first match wins, and null means no node
            // has the text.
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text) return n;
                TreeNode c = Find(n.Nodes, text);
                if (c != null) return c;
            }
            return null;
        }

        [Fact]
        public void RatingCriteriaOfAPackageGroup()
        {
            Local(string.Format(Project, id));
            ComControlClass.pProjectID = id;
            string saved = Path.Combine(dir, "导入模板.xls");
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
            string[] added = null, edited = null;
            bool viewed = false, deleted = false;
            Ui(host =>
            {
                // as 业务 › 评审指标 opens it: no template
                CtrlPackGroupRatingQuota ctrl = new CtrlPackGroupRatingQuota(true) { Dock = DockStyle.Fill };
                host.Controls.Add(ctrl);
                // An empty template path is what leaves the later import without template
                // information.
                ctrl.LoadPackGroupRatingQuota(string.Empty);
                Cls_PackGroupRatingQuota cls = Field<Cls_PackGroupRatingQuota>(ctrl, "m_Cls_PackGroupRatingQuota");
                TreeView tv = Field<TreeView>(ctrl, "tv_PackGroupRatingQuota");
                QuotaMenu(cls, tv.Nodes[0], "新增");
                SaveQuota("营业执照");
                // The same name a second time is refused with 指标名称重复 and the form stays open. It
                // is closed by hand, and only one 营业执照 is stored.
                QuotaMenu(cls, tv.Nodes[0], "新增");
                SaveQuota("营业执照");
                new ArrayList(Application.OpenForms).OfType<FrmRatingQuotaInfo>().Last().Close();
                added = ZENROVIA.BLL.BLL_T_4_Rating_Quota.instance.SelectRatingQuotaNames(id, "G" + id).ToArray();
                QuotaMenu(cls, Find(tv.Nodes, "营业执照"), "修改");
                SaveQuota("资格证明");
                edited = ZENROVIA.BLL.BLL_T_4_Rating_Quota.instance.SelectRatingQuotaNames(id, "G" + id).ToArray();
                // A double-click opens the criterion for viewing: its name is shown and the save
                // button is hidden.
                Call(cls, "tv_PackGroupRatingQuota_NodeMouseDoubleClick", tv, new TreeNodeMouseClickEventArgs(Find(tv.Nodes, "资格证明"), MouseButtons.Left, 2, 0, 0));
                FrmRatingQuotaInfo view = new ArrayList(Application.OpenForms).OfType<FrmRatingQuotaInfo>().Last();
                viewed = Field<TextBox>(view, "txt_Quota_Nm").Text == "资格证明" && !Field<Button>(view, "btnCmd").Visible;
                view.Close();
                QuotaMenu(cls, Find(tv.Nodes, "资格证明"), "删除");
                deleted = ZENROVIA.BLL.BLL_T_4_Rating_Quota.instance.SelectRatingQuotaNames(id, "G" + id).Count == 0;
                // With no template the import stops on 未能获取模板信息，不能导入.
                QuotaMenu(cls, tv.Nodes[0], "导入评审指标");
                // The save dialog is answered with saved, and the file written must equal the
                // shipped template byte for byte.
                QuotaMenu(cls, tv.Nodes[0], "下载评审指标模板");
            }, () => true, FileDialogs(null, saved, messages));
            Assert.Equal(new[] { "营业执照" }, added);
            Assert.Contains(messages, m => m.Contains("指标名称重复"));
            Assert.Equal(new[] { "资格证明" }, edited);
            Assert.True(viewed);
            Assert.True(deleted);
            Assert.Contains(messages, m => m.Contains("未能获取模板信息，不能导入"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DownLoadFile", "评审指标导入模板.xls")), File.ReadAllBytes(saved));
        }

        [Fact]
        public void PackageGroupCriteriaAreImportedInThePurchaseDocument()
        {
            // A second package group, H+id, is added to the project's items.
            Local(string.Format(Project, id) + string.Format("insert into T_4_Proj_Items(UUID,PROJ_ITEMS_ID,PROJ_ID,PACKGROUP_NO,PACKGROUP_NM,PACKNO) values('H{0}','H{0}','{0}','02','第二包',2);", id));
            string tpl = MakeTemplate();
            ComControlClass.pProjectID = id;
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
            TreeNode imported = null;
            string sheet = Path.Combine(dir, "指标.xls"), method = null;
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "RatingQuota.xls"), sheet);
            Ui(host =>
            {
                CtrlAcceptReq3 ctrl = new CtrlAcceptReq3(id);
                host.Controls.Add(ctrl);
                FrmPurchaseFile frm = ctrl.OpenPurchaseFile(new MappingEntity { TemplatePath = tpl, TemplateID = "TPL" + id, TemplateName = "测试模板" });
                frm.Show(host);
                CtrlPackGroupRatingQuota quota = Field<CtrlPackGroupRatingQuota>(Field<CtrlPurchaseFile>(frm, "ctrlPurchaseFile"), "ctrlPackGroupRatingQuota");
                TreeView tv = Field<TreeView>(quota, "tv_PackGroupRatingQuota");
                // Imports the copied sheet through the open dialog. 企业资质 is then looked for among
                // the first node's children.
                QuotaMenu(Field<Cls_PackGroupRatingQuota>(quota, "m_Cls_PackGroupRatingQuota"), tv.Nodes[0], "导入评审指标");
                imported = Find(tv.Nodes[0].Nodes, "企业资质");
                // a sheet with its scheme row and no criteria under it leaves the package group on its scheme
                method = PackGroupMethod();
                File.WriteAllBytes(sheet, SchemeOnlyWorkbook());
                QuotaMenu(Field<Cls_PackGroupRatingQuota>(quota, "m_Cls_PackGroupRatingQuota"), tv.Nodes[0], "导入评审指标");
                frm.Close(); // its question whether to close the unfinished document is answered here, not when the screen ends
            }, () => true, FileDialogs(sheet, null, messages));
            Assert.Contains(messages, m => m.Contains("指标导入成功"));
            Assert.NotNull(imported);
            Assert.Contains(messages, m => m.Contains("未能读取到文本文档中评审指标信息"));
            Assert.NotEmpty(method);
            Assert.Equal(method, PackGroupMethod());
            // The imported criteria carry the TemplateID of the mapping the purchase file was
            // opened with, "TPL"+id.
            Assert.Equal("TPL" + id, Scalar("select distinct TEMPLATE_ID from T_4_Rating_Quota where PACKGROUP_ID='G" + id + "' and QUOTA_NM='企业资质'"));
        }

        // An .xlsx workbook whose one sheet has the header row, the row the import skips, and the scheme row (code, -, name).
        static byte[] SchemeOnlyWorkbook()
        {
            // {0} is the relationship type's last segment and {1} its target; it is used for both
            // the package and workbook relationships.
            const string rels = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/{0}\" Target=\"{1}\"/></Relationships>";
            // {0} is the row number and {1} to {3} the inline-string cells in columns A to C.
            string row = "<row r=\"{0}\"><c r=\"A{0}\" t=\"inlineStr\"><is><t>{1}</t></is></c><c r=\"B{0}\" t=\"inlineStr\"><is><t>{2}</t></is></c><c r=\"C{0}\" t=\"inlineStr\"><is><t>{3}</t></is></c></row>";
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            using (MemoryStream bytes = new MemoryStream())
            {
                // Content types for the package: the workbook and its one sheet.
                zip.AddEntry("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                zip.AddEntry("_rels/.rels", string.Format(rels, "officeDocument", "xl/workbook.xml"));
                zip.AddEntry("xl/_rels/workbook.xml.rels", string.Format(rels, "worksheet", "worksheets/sheet1.xml"));
                zip.AddEntry("xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"指标\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                // Row 1 is the header and row 2 the row skipped. Row 3 is scheme M1 with an empty
                // parent and the name 另一方案.
                zip.AddEntry("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" +
                    string.Format(row, 1, "编号", "上级编号", "名称") + string.Format(row, 2, "-", "-", "-") + string.Format(row, 3, "M1", "", "另一方案") + "</sheetData></worksheet>");
                // The zip is written to memory and its bytes returned before either is disposed.
                zip.Save(bytes);
                return bytes.ToArray();
            }
        }

        // Selects the grid row whose cells show the text.
        static void Pick(Control list, string text)
        {
            // The first grid directly inside the control; its rows are matched on any cell equal
            // to the text.
            DataGridView grid = list.Controls.OfType<DataGridView>().First();
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, text)));
            // The first visible cell is used because the current cell can't be a cell in a hidden
            // column.
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }
    }
}
