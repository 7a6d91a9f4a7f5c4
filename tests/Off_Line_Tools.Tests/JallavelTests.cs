/*
 * Drives the bid-opening and evaluation screens end to end without a user. A module initializer
 * starts one long-lived STA thread with a message loop. Ui posts each test's setup to that thread,
 * where a 100 ms timer clicks the answer button of any modal dialog and records its message text
 * in Said. Each test builds its own local database file from the shipped SQL script in a temp
 * folder and seeds rows locally or online, where Online first empties the tables. It then runs a
 * screen and checks the rows, files, list-box lines and dialog messages left behind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MySql.Data.MySqlClient;
using Off_Line_Tools.JALLAVEL.Ctrl;
using Off_Line_Tools.JALLAVEL.Frm;
using Off_Line_Tools.JALLAVEL.Frm.BidOpenOnline;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using Xunit;
using static Off_Line_Tools.Tests.Screens;

namespace Off_Line_Tools.Tests
{
    // Mono hands every WinForms completion (BackgroundWorker, Post) to the process's first window thread, and runs
    // windows of several threads poorly. So the screens run on one window thread that lives as long as the tests,
    // started when this assembly loads.
    static class WindowThread
    {
        /// <summary>
        /// A control created on the window thread; its BeginInvoke is how the test thread posts
        /// work onto that thread.
        /// </summary>
        internal static Control Invoker;

        /// <summary>
        /// Runs Start once when the test assembly is loaded, before any of its tests.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            // The control and its handle are created before ready is set, because BeginInvoke
            // needs a handle. Application.Run with an empty ApplicationContext then pumps messages
            // until the process ends, and IsBackground lets the process exit without stopping the
            // loop.
            Thread t = new Thread(() => { Invoker = new Control(); Invoker.CreateControl(); ready.Set(); Application.Run(new ApplicationContext()); }) { IsBackground = true };
            // WinForms expects its windows and dialogs on a single-threaded apartment thread, and
            // the apartment must be set before Start.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Waits at most 10 seconds for the thread to be ready.
            ready.WaitOne(10000);
        }
    }

    // Bid opening and evaluation (JALLAVEL): the screens run on a window thread; a timer answers their dialogs
    // as a user would (Yes/OK/Save, the sign-in button). The online database is the MariaDB of .ci/mariadb.sh.
    public class JallavelTests : IDisposable
    {
        /// <summary>
        /// A new folder per test instance holds that test's database and files, and Dispose deletes
        /// it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "jallavel_" + Guid.NewGuid().ToString("N"));
        readonly string db;
        /// <summary>
        /// Texts of the buttons the timer will click, compared after the &amp; of mnemonics is
        /// removed, so "&amp;Yes" counts as Yes.
        /// </summary>
        static readonly string[] Answers = { "Yes", "OK", "Save", "签到" };
        /// <summary>
        /// Static and cleared at the start of each Ui run, so after Ui it holds just that run's
        /// messages, in the order they appeared.
        /// </summary>
        static readonly List<string> Said = new List<string>(); // the messages the screens showed

        public JallavelTests()
        {
            Directory.CreateDirectory(dir);
            db = Path.Combine(dir, "Procure.mdb");
            // The database file is made by running the SQL script copied next to the test
            // binaries; Local and LocalQuery work on this file directly.
            Local(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Procure.mdb.sql")));
            // The data layer is constructed once while the connection string is null, and only
            // afterwards given the Jet connection string of the new file.
            PersistenceProperty.ConnectionString = null;
            new ZENROVIA.DAL.DAL_T_4_Supply_Sign(); // the data layer's first start: settings and its log
            PersistenceProperty.ConnectionString = SysConfig.GetAccessSQL = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db;
            // The older DAL connection gets the same string as PersistenceProperty and SysConfig.
            ZENROVIA.DAL.DALCommon.Connection.ConnectionString = SysConfig.GetAccessSQL;
            // The signed-in expert E1 and project P1 are global state the screens read; the seeded
            // rows below use these same ids.
            UserInfo.myUser = new UserInfo { UName = "专家甲", UID = "E1", UOrgID = "O1" };
            ComControlClass.pProjectID = "P1";
            ComControlClass.ProjectCode = "C-001";
            ComControlClass.ProjectName = "办公设备采购";
        }

        public void Dispose()
        {
            // Deletes recursively, so the database and any exported files go with the folder.
            Directory.Delete(dir, true);
        }

        void Local(string sql)
        {
            RunSql(db, sql);
        }

        static DataTable LocalQuery(string db, string sql)
        {
            // Reads the file with SQLite directly, independent of the settings the screens use;
            // Fill opens and closes the connection itself.
            using (SqliteConnection c = new SqliteConnection("Data Source=" + db))
            {
                DataTable t = new DataTable();
                new SqliteDataAdapter(sql, c).Fill(t);
                return t;
            }
        }

        static string OnlineConn()
        {
            // The connection string is kept as a Base64 system parameter and is decoded with the
            // platform default encoding.
            return Encoding.Default.GetString(Convert.FromBase64String(SysConfig.GetSystemParamByName("conStrxygh")));
        }

        static void Online(string sql)
        {
            using (MySqlConnection c = new MySqlConnection(OnlineConn()))
            {
                c.Open();
                // Every listed table is emptied before the given statements run, so each online
                // test starts with only its own rows; an empty string just clears them.
                foreach (string t in new[] { "T_4_Proj_Info", "T_4_Proj_Items", "T_4_Sche_Price_Level", "T_4_BidTender_Discount", "T_4_BidTender_Sign", "T_4_Impl_Sche", "T_4_Online_Items", "T_4_Supply_Sign", "t_4_proj_set", "t_4_sup_requstion" })
                    new MySqlCommand("delete from " + t, c).ExecuteNonQuery();
                if (sql.Length > 0) new MySqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        static DataTable OnlineQuery(string sql)
        {
            DataTable t = new DataTable();
            // Fill opens the connection itself, and the using closes it once the rows are read.
            using (MySqlConnection c = new MySqlConnection(OnlineConn())) new MySqlDataAdapter(sql, c).Fill(t);
            return t;
        }

        // Runs start on the window thread, answers the topmost dialog of that thread (once each), ends when no dialog is open and done() is true.
        static void Ui(Action<Form> start, Func<bool> done)
        {
            // Set on the window thread and rethrown on the test thread after finished is
            // signalled.
            Exception error = null;
            Said.Clear();
            ManualResetEvent finished = new ManualResetEvent(false);
            // The screen work is posted to the window thread; the test thread only waits, below.
            WindowThread.Invoker.BeginInvoke((MethodInvoker)(() =>
            {
                // A plain host form, shown first so that screens have a live parent window.
                Form host = new Form();
                // A WinForms timer ticks on the window thread and keeps ticking while a modal
                // dialog runs its own message loop. That is what lets it answer the dialogs that
                // start is blocked on.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                Form answered = null;
                Action end = () => { timer.Stop(); host.Close(); finished.Set(); };
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied before the search because forms may close while it is
                    // being read; the last modal form is the topmost dialog.
                    Form top = new ArrayList(Application.OpenForms).Cast<Form>().LastOrDefault(f => f.Modal);
                    Button b = top == null ? null : All<Button>(top).FirstOrDefault(x => Answers.Contains(x.Text.Replace("&", "")));
                    // answered keeps a dialog from being clicked twice if it is still open on the
                    // next tick, for example while its click is still pending.
                    if (b != null && top != answered)
                    {
                        answered = top;
                        // Only a dialog type with a private msgbox_text field adds to Said; other
                        // dialogs are clicked without being recorded.
                        FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null) Said.Add((string)text.GetValue(top));
                        // The click is posted rather than done inline, so the tick handler returns
                        // before the dialog closes and its modal loop unwinds.
                        top.BeginInvoke((MethodInvoker)b.PerformClick);
                    }
                    // While any modal dialog is open the run is not finished, whatever done()
                    // would say.
                    if (top != null) return;
                    // done() runs on the window thread between dialogs; if it throws, the
                    // exception is kept and the run ends.
                    try { if (done()) end(); } catch (Exception ex) { error = ex; end(); }
                };
                host.Shown += (s, e) =>
                {
                    // The timer starts before start runs, because start may open a modal dialog
                    // and would not return until the timer answers it.
                    timer.Start();
                    // An exception thrown by start ends the run at once and is rethrown on the
                    // test thread.
                    try { start(host); } catch (Exception ex) { error = ex; end(); }
                };
                host.Show();
            }));
            // Two minutes at most; a screen still waiting on an unanswered dialog or an unmet
            // done() fails here.
            Assert.True(finished.WaitOne(120000), "the screen did not finish");
            // The inner exception keeps the original stack trace of the failure on the window
            // thread.
            if (error != null) throw new Exception("on the screen: " + error, error);
        }

        static void Host(Form host, Control c)
        {
            // Fill docking gives the control the host's whole client area, so its grids lay out
            // their rows.
            c.Dock = DockStyle.Fill;
            host.Controls.Add(c);
        }

        /// <summary>
        /// Both suppliers bid in package G1: S1 with file F1 and S2 with F2.
        /// </summary>
        const string Bidders =
            "insert into T_4_BidTender_Sign(UUID,SIGN_ID,PROJ_ID,SUPPLY_ID,SUPPLY_NM,PROJ_ITEMS_ID,CONTACT_NM,CONTACT_TEL,FILE_ID) values" +
            "('U1','SG1','P1','S1','甲公司','G1','张三','135','F1'),('U2','SG2','P1','S2','乙公司','G1','李四','136','F2');";

        /// <summary>
        /// Project P1 at state "60", with one package G1 that is not per-item (IS_DS "0").
        /// </summary>
        const string Project =
            "insert into T_4_Proj_Info(UUID,PROJ_ID,SCHE_ID,PROJ_NM,PROJ_STATE,BIDOPEN_BEGIN_DATE) values('PI1','P1','SC1','办公设备采购','60','2026-12-14 09:00:00');" +
            "insert into T_4_Proj_Items(UUID,PROJ_ITEMS_ID,PROJ_ID,PACKGROUP_NO,PACKGROUP_NM,IS_DS,PACKNO) values('PK1','G1','P1','01','第一包','0',1);";

        // Two suppliers; S2 fails quota Q1 by two votes to one, passes Q2.
        const string Votes =
            "insert into T_4_Rating_Quota(UUID,QUOTA_ID,PROJ_ID,PACKGROUP_ID,QUOTA_NM,QUOTA_KIND) values('R1','Q1','P1','G1','资格证明','01'),('R2','Q2','P1','G1','报价文件','01');" +
            "insert into T_4_Expert_Score(UUID,Assess_Account,Proj_Id,PackGroup_Id,AssessQuota_Nm,Assess_Value,Assessment_Supply,QUOTA_ID,Quota_Kind,Assess_Opinion) values" +
            "('V1','E1','P1','G1','资格证明','true','S1','Q1','01',''),('V2','E1','P1','G1','报价文件','true','S1','Q2','01','')," +
            "('V3','E1','P1','G1','资格证明','false','S2','Q1','01','缺营业执照'),('V4','E2','P1','G1','资格证明','false','S2','Q1','01','缺营业执照')," +
            "('V5','E3','P1','G1','资格证明','true','S2','Q1','01',''),('V6','E1','P1','G1','报价文件','true','S2','Q2','01','');" +
            "insert into T_4_Expert_Sign(UUID,Expert_Id,Proj_Id,PackGroup_Id,Arrive_Status) values('ES1','E1','P1','G1','5');";

        // The package chosen shows its own suppliers; the per-item package (IS_DS 1) opens a supplier's item details.
        [Fact]
        public void DecryptionStateByPackageGroupWithItemDetails()
        {
            // Three packages: G1 with both bidders, G2 per-item with S1 alone and two item rows,
            // and G3 with no bids. Only S1's G1 discount has EncryptState "2".
            Local(Project + Bidders +
                "insert into T_4_Proj_Items(UUID,PROJ_ITEMS_ID,PROJ_ID,PACKGROUP_NO,PACKGROUP_NM,IS_DS,PACKNO) values('PK2','G2','P1','02','第二包','1',2),('PK3','G3','P1','03','第三包','0',3);" +
                "insert into T_4_BidTender_Sign(UUID,SIGN_ID,PROJ_ID,SUPPLY_ID,SUPPLY_NM,PROJ_ITEMS_ID) values('U3','SG3','P1','S1','甲公司','G2');" +
                "insert into T_4_BidTender_Discount(UUID,DISCOUNT_INFO_ID,SIGN_ID,PROJ_ID,PROJ_ITEMS_ID,BIDTENDER_DISCOUNT,EncryptState) values('D1','DI1','SG1','P1','G1','95','2'),('D2','DI2','SG2','P1','G1','',null),('D3','DI3','SG3','P1','G2','',null);" +
                "insert into T_4_Online_Items(UUID,PROJ_ID,PROJ_ITEMS_ID,ITEMS_NM,BIDTENDER_DISCOUNT,SUPPLY_ID) values('O1','P1','G2','打印机','95','S1'),('O2','P1','G2','复印机','90','S1');");
            string excel = Path.Combine(dir, "解密状态.xls");
            string[] states = null;
            int items = 0, withoutBids = -1;
            Ui(host =>
            {
                CtrlUnencryptState ctrl = new CtrlUnencryptState();
                Host(host, ctrl);
                DataGridView grid = Field<DataGridView>(ctrl, "dataGridViewSupplys");
                // The second entry, 第二包, lists only S1, whose G2 discount has no encrypt state, so
                // the grid shows 甲公司:未解密.
                Field<ComboBox>(ctrl, "cobxPackages").SelectedIndex = 1;
                states = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["col_SupplyName"].Value + ":" + r.Cells["col_EncryptState"].Value).ToArray();
                // A click on the item-details cell of row 0 opens FrmDsDetail without blocking, so
                // the test finds it among the open forms and closes it again.
                Call(ctrl, "dataGridViewSupplys_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["col_items"].Index, 0));
                FrmDsDetail detail = new ArrayList(Application.OpenForms).OfType<FrmDsDetail>().Single();
                items = Field<DataGridView>(detail, "dgvItems").Rows.Count;
                detail.Close();
                // The file name is set in the dialog beforehand and the timer clicks Save; the
                // export ends with the message 导出成功！, which lands in Said.
                Field<SaveFileDialog>(ctrl, "saveFileDialog1").FileName = excel;
                Call(ctrl, "btnexport_Click", null, EventArgs.Empty);
                // The third package has no bids, so the grid must come back empty rather than keep
                // G2's row.
                Field<ComboBox>(ctrl, "cobxPackages").SelectedIndex = 2; // a package without bids
                withoutBids = grid.Rows.Count;
            }, () => true);
            Assert.Equal(new[] { "甲公司:未解密" }, states);
            Assert.Equal(2, items);
            Assert.Equal(0, withoutBids);
            Assert.True(File.Exists(excel));
            Assert.Equal(new[] { "导出成功！" }, Said);
        }
        [Fact]
        public void TenderDetailsOfASupplierFromTheOnlineDatabase()
        {
            // S1 bid online in two packages: G1 with discount 95 and EncryptState "2", and G2 with
            // neither.
            Online("insert into T_4_Proj_Items(UUID,Proj_Items_Id,Proj_Id,PackGroup_No,PackGroup_Nm,PackNo) values('PK1','G1','P1','01','第一包',1),('PK2','G2','P1','02','第二包',2);" +
                "insert into T_4_BidTender_Sign(UUID,Sign_Id,Proj_Id,Supply_Id,Supply_Nm,Proj_Items_Id) values('U1','SG1','P1','S1','甲公司','G1'),('U2','SG2','P1','S1','甲公司','G2');" +
                "insert into T_4_BidTender_Discount(UUID,Discount_Info_Id,Sign_Id,Proj_Id,Proj_Items_Id,BidTender_Discount,EncryptState) values('D1','DI1','SG1','P1','G1',95,'2'),('D2','DI2','SG2','P1','G2',null,null);");
            string[] rows = null;
            Ui(host =>
            {
                FrmTenderDetails frm = new FrmTenderDetails("P1", "S1");
                frm.Show(host);
                rows = Field<DataGridView>(frm, "dgvDetail").Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))).ToArray();
                frm.Close();
            }, () => true);
            // Each row joins its formatted cells: row number, package number, name, discount and
            // state, so G2 shows an empty discount and 未解密.
            Assert.Equal(new[] { "1|01|第一包|95|已解密", "2|02|第二包||未解密" }, rows);
        }

        [Fact]
        public void SupplierListSearchSignInUploadAndNotSigned()
        {
            // Attachment F1 is stored under the name tmp甲公司投标文件.doc, and the upload below finds it
            // through the file id F1.
            Local(Project + Bidders + "insert into T_4_Attach_Files(UUID,ATTACH_ID,FILE_NAME) values('A1','F1','tmp甲公司投标文件.doc');");
            string bidFile = Path.Combine(dir, "投标文件.doc");
            File.WriteAllText(bidFile, "甲公司的投标文件");
            int found = 0;
            string[] notSigned = null;
            CtrSupplierList ctrl = null;
            Ui(host =>
            {
                ctrl = new CtrSupplierList("P1", new List<string> { "G1" });
                ctrl.Initial("P1", new List<string> { "G1" });
                Host(host, ctrl);
                DataGridView grid = Field<DataGridView>(ctrl, "dataGridView1");
                Field<TextBox>(ctrl, "txtSupplyName").Text = "甲";
                // Searching for 甲 leaves only 甲公司 in the grid.
                Call(ctrl, "btnSelect_Click", null, EventArgs.Empty);
                found = grid.Rows.Count;
                grid.CurrentCell = grid.Rows[0].Cells["操作"];
                // Clicking the 操作 cell opens a sign-in dialog. The timer presses its 签到 button,
                // which writes the T_4_Supply_Sign row read below and sets Flag.
                Call(ctrl, "dataGridView1_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["操作"].Index, 0));
                // A new FrmNotSign binds a DataTable of the suppliers not yet signed in; once S1
                // has signed, only 乙公司 remains.
                notSigned = ((DataTable)Field<DataGridView>(new FrmNotSign(), "dgvNotSign").DataSource).Rows.Cast<DataRow>().Select(r => r["Supply_Nm"].ToString()).ToArray();
                FrmUploadFile upload = new FrmUploadFile("F1", "P1", "G1", "SG1", "S1");
                Field<TextBox>(upload, "txtFile").Text = bidFile;
                // Uploading S1's file copies it under the program folder.
                Call(upload, "btnUpload_Click", null, EventArgs.Empty);
            }, () => true);
            Assert.Equal(1, found);
            Assert.True(ctrl.Flag);
            DataTable signed = LocalQuery(db, "select SUPPLY_ID, SIGN_STATE, PACKGROUP_ID from T_4_Supply_Sign");
            Assert.Equal("S1|01|G1", string.Join("|", signed.Rows.Cast<DataRow>().Single().ItemArray));
            Assert.Equal(new[] { "乙公司" }, notSigned);
            // The stored copy drops the tmp prefix of the attachment name. It lies outside the
            // temp folder, so it is deleted here.
            string stored = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gs5g04", "gs5s03", "甲公司投标文件.doc");
            Assert.Equal("甲公司的投标文件", File.ReadAllText(stored));
            File.Delete(stored);
        }

        [Fact]
        public void ComplianceSummaryMarksTheFailedSupplierAndSetsExpertState6()
        {
            Local(Bidders + Votes);
            string[] cells = null;
            Ui(host =>
            {
                CtrReviewSummary ctrl = new CtrReviewSummary("P1", "G1");
                Host(host, ctrl);
                // Initial and then SummaryBind fill the grid: cell 1 holds the supplier name and
                // cell 3 the result with its tally.
                ctrl.Initial();
                ctrl.SummaryBind();
                cells = Field<DataGridView>(ctrl, "dgvwReview").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + ":" + r.Cells[3].Value + (r.Cells[3].Style.ForeColor == System.Drawing.Color.Red ? "(red)" : "")).ToArray();
                Call(ctrl, "btnSummary_Click", null, EventArgs.Empty);
            }, () => true);
            // From Votes: S1 got one yes from E1 on Q1, which gives 1√ 0×. S2 got no from E1 and
            // E2 and yes from E3 on Q1, which gives 1√ 2×, so S2 fails and is shown in red.
            Assert.Equal(new[] { "甲公司:通过(1√ 0×)", "乙公司:不通过(1√ 2×)(red)" }, cells);
            // The summary writes one total row per supplier, signed by the current expert E1, with
            // the pass value True or False.
            DataTable total = LocalQuery(db, "select Assessment_Supply, Assess_Value, Assess_Account from T_4_Expert_Score_Total order by Assessment_Supply");
            Assert.Equal(new[] { "S1|True|E1", "S2|False|E1" }, total.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            // E1's sign-in state moves from the seeded "5" to "6".
            Assert.Equal("6", LocalQuery(db, "select Arrive_Status from T_4_Expert_Sign").Rows[0][0]);
        }

        [Fact]
        public void BusinessSummaryShowsTheVotesAndSetsExpertState8()
        {
            Local(Bidders + Votes);
            string failed = null;
            Ui(host =>
            {
                CtrBusinessSummary ctrl = new CtrBusinessSummary("P1", "G1");
                Host(host, ctrl);
                Call(ctrl, "btnRefresh_Click", null, EventArgs.Empty);
                // Row 1 is 乙公司; its failed cell carries the expert opinion 缺营业执照 as its tooltip.
                DataGridViewCell cell = Field<DataGridView>(ctrl, "dgvwReview").Rows[1].Cells[3];
                failed = cell.Value + ":" + cell.ToolTipText + ":" + cell.Style.ForeColor.Name;
                Call(ctrl, "btnSummary_Click", null, EventArgs.Empty);
            }, () => true);
            Assert.Equal("不通过:缺营业执照:Red", failed);
            // The business summary moves E1's state to "8" instead.
            Assert.Equal("8", LocalQuery(db, "select Arrive_Status from T_4_Expert_Sign").Rows[0][0]);
        }
        [Fact]
        public void BidOpeningDataDownloadsIntoTheOnlineDatabase()
        {
            // A row of another project is put online first. After the download only the two
            // downloaded signers remain, so the download replaces the table's rows.
            Online("insert into T_4_BidTender_Sign(UUID,Sign_Id,Proj_Id,Supply_Id) values('OLD','SG0','P0','S0');");
            string folder = Path.Combine(dir, "platform");
            using (Platform(folder))
            {
                // The XML, written with a UTF-8 byte order mark, is the bid-opening data placed in
                // the platform folder. It has two sign rows, which the 共2条 message below counts.
                File.WriteAllText(Path.Combine(folder, "GetData.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><TABLELIST>" +
                    "<T_4_PROJ_INFOLIST><T_4_PROJ_INFO><UUID>PI1</UUID><PROJ_ID>P1</PROJ_ID><SCHE_ID>SC1</SCHE_ID><PROJ_NM>办公设备采购</PROJ_NM><PROJ_STATE>40</PROJ_STATE><BIDOPEN_BEGIN_DATE>2026-12-14 09:00:00</BIDOPEN_BEGIN_DATE></T_4_PROJ_INFO></T_4_PROJ_INFOLIST>" +
                    "<T_4_PROJ_ITEMSLIST><T_4_PROJ_ITEMS><UUID>PK1</UUID><PROJ_ITEMS_ID>G1</PROJ_ITEMS_ID><PROJ_ID>P1</PROJ_ID><PACKGROUP_NM>第一包</PACKGROUP_NM><PACKNO>1</PACKNO></T_4_PROJ_ITEMS></T_4_PROJ_ITEMSLIST>" +
                    "<T_4_BIDTENDER_SIGNLIST><T_4_BIDTENDER_SIGN><UUID>U1</UUID><SIGN_ID>SG1</SIGN_ID><PROJ_ID>P1</PROJ_ID><SUPPLY_ID>S1</SUPPLY_ID><SUPPLY_NM>甲公司</SUPPLY_NM><PROJ_ITEMS_ID>G1</PROJ_ITEMS_ID><SIGN_DATE>2026-12-10 10:00:00</SIGN_DATE></T_4_BIDTENDER_SIGN>" +
                    "<T_4_BIDTENDER_SIGN><UUID>U2</UUID><SIGN_ID>SG2</SIGN_ID><PROJ_ID>P1</PROJ_ID><SUPPLY_ID>S2</SUPPLY_ID><SUPPLY_NM>乙公司</SUPPLY_NM><PROJ_ITEMS_ID>G1</PROJ_ITEMS_ID><SIGN_DATE>2026-12-11 10:00:00</SIGN_DATE></T_4_BIDTENDER_SIGN></T_4_BIDTENDER_SIGNLIST>" +
                    "<T_4_BIDTENDER_DISCOUNTLIST><T_4_BIDTENDER_DISCOUNT><UUID>D1</UUID><DISCOUNT_INFO_ID>DI1</DISCOUNT_INFO_ID><SIGN_ID>SG1</SIGN_ID><PROJ_ID>P1</PROJ_ID><PROJ_ITEMS_ID>G1</PROJ_ITEMS_ID><BIDTENDER_DISCOUNT>95.5</BIDTENDER_DISCOUNT></T_4_BIDTENDER_DISCOUNT></T_4_BIDTENDER_DISCOUNTLIST>" +
                    "</TABLELIST>", new UTF8Encoding(true));
                ListBox messages = null;
                Ui(host =>
                {
                    Off_Line_Tools.JALLAVEL.Ctrl.BidOpenOnline.Ctrl_DownloadOnline ctrl = new Off_Line_Tools.JALLAVEL.Ctrl.BidOpenOnline.Ctrl_DownloadOnline();
                    Host(host, ctrl);
                    messages = Field<ListBox>(ctrl, "lbMsg");
                    Call(ctrl, "btn_Data_Click", null, EventArgs.Empty);
                }, () => messages.Items.Contains("数据下载完成！") || messages.Items.Contains("获取开标数据失败，请重新同步！"));
                Assert.Equal("开始下载开标数据,共7张表.", messages.Items[0]);
                Assert.Contains("数据下载完成！", messages.Items.Cast<string>());
                Assert.Contains(messages.Items.Cast<string>(), m => m.StartsWith("正在获取[") && m.EndsWith("数据,共2条."));
            }
            // MySQL formats Sign_Date so the comparison is on text; the discount 95.5 comes back
            // as a number.
            Assert.Equal(new[] { "S1|甲公司|2026-12-10 10:00:00", "S2|乙公司|2026-12-11 10:00:00" },
                OnlineQuery("select Supply_Id, Supply_Nm, date_format(Sign_Date, '%Y-%m-%d %H:%i:%s') from t_4_bidtender_sign order by Supply_Id").Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            Assert.Equal(95.5, OnlineQuery("select BidTender_Discount from T_4_BIDTENDER_DISCOUNT").Rows[0][0]);
            Assert.Equal("办公设备采购", OnlineQuery("select Proj_Nm from T_4_Proj_Info where Proj_Id = 'P1'").Rows[0][0]);
        }
        [Fact]
        public void EvaluationReportsAreWrittenAndZippedToTheChosenPath()
        {
            // Q3 is a scored quota of kind 02, with 8 points from E1, whose sign-in state in Votes
            // is "5".
            Local(Bidders + Votes + "insert into T_4_ExpertCompare_Result(UUID,EXPERT_ID,PROJ_ID,PACKGROUP_ID,EXPERT_NM,EXPERT_ACCOUNT) values('EC1','E1','P1','G1','专家甲','E1');" +
                // scored by E1, who has not finished the evaluation yet
                "insert into T_4_Rating_Quota(UUID,QUOTA_ID,PROJ_ID,PACKGROUP_ID,QUOTA_NM,QUOTA_KIND) values('R3','Q3','P1','G1','技术方案','02');" +
                "insert into T_4_Expert_Score(UUID,Assess_Account,Proj_Id,PackGroup_Id,AssessQuota_Nm,Assess_Value,Assess_Score,Assessment_Supply,QUOTA_ID,Quota_Kind) values('V7','E1','P1','G1','技术方案','',8,'S1','Q3','02');");
            // The export folder under the startup path is removed first, so no files from an
            // earlier run lie there.
            string exportFolder = Path.Combine(System.Windows.Forms.Application.StartupPath, "temp", "Export_Files");
            if (Directory.Exists(exportFolder)) Directory.Delete(exportFolder, true);
            string zip = Path.Combine(dir, "评审报告.zip");
            Ui(host =>
            {
                ctrlExportData ctrl = new ctrlExportData();
                ctrl.SetProjInfo("P1", "G1");
                Host(host, ctrl);
                Field<SaveFileDialog>(ctrl, "saveFileDialog1").FileName = zip;
                Field<CheckBox>(ctrl, "cbkScoreSummary").Checked = true;
                Call(ctrl, "button1_Click", null, EventArgs.Empty);
            }, () => File.Exists(zip) || Said.Any(m => m.StartsWith("数据导出失败")));
            Assert.Equal("数据导出完成!", Said.Last());
            // Entry names are read with the default encoding, which the Chinese names need in
            // order to match.
            using (Ionic.Zip.ZipFile file = Ionic.Zip.ZipFile.Read(zip, new Ionic.Zip.ReadOptions { Encoding = Encoding.Default }))
            {
                // Ordinal sorting puts the three report names in a fixed order.
                Assert.Equal(new[] { "专家打分汇总表.xls", "符合情审核汇总表.xls", "符合情审核表.xls" }, file.Entries.Select(e => e.FileName).OrderBy(n => n, StringComparer.Ordinal));
                string summary = new StreamReader(file["符合情审核汇总表.xls"].OpenReader()).ReadToEnd();
                Assert.Contains("不通过(1√ 2×)", summary);
                // E1's 8 points on 技术方案 appear as 0 in the score summary.
                Assert.Contains("技术方案\t0", new StreamReader(file["专家打分汇总表.xls"].OpenReader()).ReadToEnd());
            }
        }
        // Nine evaluation tables with rows, discounts of the bid opening too: the project chosen for upload, its bid file and report over SFTP.
        const string Evaluated = Project + Bidders + Votes +
            "update T_4_Proj_Items set PACK_STATE = '1';" +
            "insert into T_4_BidTender_Discount(UUID,DISCOUNT_INFO_ID,SIGN_ID,PROJ_ID,PROJ_ITEMS_ID,BIDTENDER_DISCOUNT,EncryptState) values('D1','DI1','SG1','P1','G1','95','2');" +
            "insert into T_4_Attach_Files(UUID,ATTACH_ID,FILE_NAME,FILE_TYPE) values('A1','F1','tmp甲公司投标文件.doc','doc');" +
            "insert into T_4_Supply_Sign(UUID,SUPPLY_ID,PROJ_ID,SIGN_STATE,PACKGROUP_ID) values('SS1','S1','P1','01','G1');" +
            "insert into T_4_Expert_Score_Total(UUID,Proj_Id,PackGroup_Id,Assess_Account,Expert_Nm,Assess_Value,Assessment_Supply) values('T1','P1','G1','E1','专家甲','True','S1');" +
            "insert into T_4_BidConfirm_Advise(UUID,Supply_Id,Proj_Id,Proj_Itmes_Id,Supply_Nm,Advise_State) values('BA1','S1','P1','G1','甲公司','1');" +
            "insert into T_4_Confirm_BidEva_Rpt(Uuid,Proj_Id,Packgroup_id,Person_id,Confirm_state) values('CR1','P1','G1','E1','1');" +
            "insert into T_4_BidEva_Rpt(UUID,BidEva_Rpt_Id,Proj_Id,PackGroup_Id,Template_Nm,Template_Type) values('R1','BR1','P1','G1','评标报告','.doc');" +
            "insert into T_3_Proj_Info(UUID,Proj_Id,Project_Nm,Purchase_Kind_Code) values('PU1','P1','办公设备采购','cgfs001'),('PU2','P2','家具采购','cgfs004');" +
            "insert into TableLog(UUID,Table_Name,Table_UUID,State) values('L1','T_3_Proj_Info','PU1',20),('L2','T_3_Proj_Info','PU2',20),('L3','T_3_Proj_Info_Update','PU2',32);";

        /// <summary>
        /// Both files live under the program folder, outside the temp folder, and are shared by the
        /// two submission tests.
        /// </summary>
        static readonly string bidFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gs5g04", "gs5s03", "甲公司投标文件.doc");
        static readonly string report = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JALLAVEL", "temp", "评标报告.doc");

        ListBox Submit(string folder, Action<IDictionary<string, string>> chosen)
        {
            // Writes the bid file and report that the upload sends and stores the SFTP credentials
            // of the test server. It then picks P1 in FrmSelectUploadProj and starts the upload
            // from its selection event.
            Directory.CreateDirectory(Path.GetDirectoryName(bidFile));
            Directory.CreateDirectory(Path.GetDirectoryName(report));
            File.WriteAllText(bidFile, "甲公司的投标文件");
            File.WriteAllText(report, "评标报告");
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config"));
            new TELDARA.SERIALIZATION.UserTokenSerializationDES().Serialize(new TELDARA.NET.WebRequest.WebRequestUserToken("127.0.0.1", 2222, "sftptest", "sftptest"), "SFTP");
            ListBox messages = null;
            using (Platform(folder))
                Ui(host =>
                {
                    FrmSelectUploadProj select = new FrmSelectUploadProj();
                    // The event carries the chosen projects as a dictionary from UUID to project
                    // id, and Single() requires exactly one.
                    select.GetSelectProj += (s, e) =>
                    {
                        chosen(e.Arg1);
                        CtrlGS5_04_UploadData ctrl = new CtrlGS5_04_UploadData(e.Arg1.Values.Single());
                        ctrl.Initial(e.Arg1.Values.Single());
                        Host(host, ctrl);
                        messages = Field<ListBox>(ctrl, "lbMsg");
                        Call(ctrl, "btnSendData_Click", null, EventArgs.Empty);
                    };
                    select.Show(host);
                    DataGridView grid = Field<DataGridView>(select, "gvProjInfo");
                    // The row of project P1 is found by its value, since P2 is listed as well.
                    int row = grid.Rows.Cast<DataGridViewRow>().First(r => "P1".Equals(r.Cells["c_ProjectID"].Value)).Index;
                    // Ticking c_Select and pressing OK raises GetSelectProj, whose handler builds
                    // the upload control and sends the data.
                    Call(select, "gvProjInfo_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["c_Select"].Index, row));
                    Call(select, "btnOk_Click", null, EventArgs.Empty);
                }, () => Said.Any(m => m.StartsWith("提交")));
            // messages is the upload control's list box, and stays null if the selection event
            // never fired.
            return messages;
        }

        [Fact]
        public void ChosenProjectIsSubmittedOverSftpAndToThePlatformAndMarked32()
        {
            Local(Evaluated);
            string folder = Path.Combine(dir, "platform");
            IDictionary<string, string> chosen = null;
            ListBox messages = Submit(folder, c => chosen = c);
            // The chosen project is PU1, mapped to P1.
            Assert.Equal("P1", chosen["PU1"]);
            Assert.Equal("提交成功.", Said.Last());
            // The upload first reports the bid files and the report going over SFTP, each reaching
            // 100%.
            Assert.Equal(new[] { "正在上传第1个投标文件...100%", "正在上传投标文件...100%", "正在上传评标报告...100%" }, messages.Items.Cast<string>().Take(3));
            Assert.Equal("数据上传成功", messages.Items.Cast<string>().Last());
            string posted = string.Concat(Directory.GetFiles(Path.Combine(folder, "posted")).Select(File.ReadAllText));
            // The platform folder receives nine posted documents, whose joined text is searched
            // for the attachment, score-total and discount rows.
            Assert.Equal(9, Directory.GetFiles(Path.Combine(folder, "posted")).Length);
            Assert.Contains("<T_4_ATTACH_FILES><UUID>A1</UUID><ATTACH_ID>F1</ATTACH_ID>", posted);
            Assert.Contains("<ASSESSMENT_SUPPLY>S1</ASSESSMENT_SUPPLY>", posted);
            Assert.Contains("<T_4_BIDTENDER_DISCOUNT><UUID>D1</UUID>", posted);
            // FILE_ID no longer holds F1 after the upload, and the posted XML carries the new id.
            string fileId = LocalQuery(db, "select FILE_ID from T_4_BidTender_Sign where UUID = 'U1'").Rows[0][0].ToString();
            Assert.Contains("<FILE_ID>" + fileId + "</FILE_ID>", posted);
            string reportId = LocalQuery(db, "select Bideva_Rpt_Attach from T_4_BidEva_Rpt").Rows[0][0].ToString();
            Assert.Contains("<BIDEVA_RPT_ATTACH>" + reportId + "</BIDEVA_RPT_ATTACH>", posted);
            int total = 0, errors = 0;
            // Downloading by name from the SFTP server proves the contents: the bid file is stored
            // as tmp + file id + .doc, and the report under its attach id.
            new Off_Line_Tools.PubControl.OperateBySFtp("127.0.0.1", "sftptest", "sftptest", 2222).DownLoadFiles(new Dictionary<string, string> { { "1", "tmp" + fileId + ".doc" }, { "2", reportId } }, dir, ref total, ref errors);
            Assert.Equal("甲公司的投标文件", File.ReadAllText(Path.Combine(dir, fileId + ".doc")));
            Assert.Equal("评标报告", File.ReadAllText(Path.Combine(dir, reportId)));
            // Both local copies are deleted after a successful upload.
            Assert.False(File.Exists(bidFile) || File.Exists(report));
            // The project state moves from 60 to 32.
            Assert.Equal("32", LocalQuery(db, "select PROJ_STATE from T_4_Proj_Info where PROJ_ID = 'P1'").Rows[0][0]);
        }

        [Fact]
        public void IncompleteEvaluationDataIsNotSubmitted()
        {
            // Without the bid confirmation rows the evaluation data is incomplete.
            Local(Evaluated + "delete from T_4_BidConfirm_Advise;");
            string folder = Path.Combine(dir, "platform");
            Submit(folder, c => { });
            // Said holds exactly two messages: the incomplete-data notice and the failure.
            Assert.Equal(new[] { "相关上传数据不完整，请先确保数据完整", "提交失败." }, Said);
            Assert.NotEqual("F1", LocalQuery(db, "select FILE_ID from T_4_BidTender_Sign where UUID = 'U1'").Rows[0][0]); // the files went
            // Nothing was posted to the platform, and the state stays at 60.
            Assert.Empty(Directory.GetFiles(Path.Combine(folder, "posted")));
            Assert.Equal("60", LocalQuery(db, "select PROJ_STATE from T_4_Proj_Info where PROJ_ID = 'P1'").Rows[0][0]);
            // The two shared files are removed here so they do not remain for other tests.
            File.Delete(bidFile);
            File.Delete(report);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declares the attribute in the test assembly so [ModuleInitializer] on WindowThread.Start
    /// compiles on a framework that does not define it; the C# compiler recognises the attribute by
    /// its full name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}
