/*
 * Tests the program's web-service client, and the screens that use it, against a PlatformServer
 * run in-process on a free port. The server works in a temp folder: it answers from files that a
 * test puts there and writes what it receives into that folder. The constructor starts the server,
 * writes the settings file that user and organisation ids and expert logins are answered from,
 * sets the current user and aligns the database settings. Dispose stops the server and then
 * removes the folder. Each test either places a reply file and checks what comes back, or checks
 * what the server wrote under files, posted or attachtable.txt.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.PubControl;
using PlatformService;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.DAL;
using ZENROVIA.Financial.DBUtility;
using Xunit;

namespace Off_Line_Tools.Tests
{
    // The platform's web service: JavaWebService against the stand-in server (stubs/PlatformService), run in-process on a free port.
    [Collection("Local database")]
    public class PlatformTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "platform_" + Guid.NewGuid().ToString("N"));
        readonly PlatformServer server;

        public PlatformTests()
        {
            // Picks a free port, points SysConfig.GetWebServise1 at it and starts the server on
            // the folder. settings.txt is written only after this, into the folder the server
            // uses.
            server = Screens.Platform(folder);
            File.WriteAllLines(Path.Combine(folder, "settings.txt"), new[] { "UserId=U-7", "OrgId=ORG-9", "Account.exp1=secret" });
            UserInfo.myUser = new UserInfo { UName = "张三", UID = "u1", UOrgID = "o1" };

            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            SysConfig.GetAccessSQL = Jet;
            // DALCommon keeps the connection it made first (maybe for another test's database): the import writes there, so read there too
            PersistenceProperty.ConnectionString = SysConfig.GetAccessSQL = DALCommon.Connection.ConnectionString;
        }

        /// <summary>
        /// This static field is made once, when the class is first used, and is set before any
        /// constructor reads it, so all tests of the class share one database.
        /// </summary>
        static readonly string Jet = LocalDb.New("platformdb");

        public void Dispose()
        {
            // The server is stopped before its folder is deleted.
            server.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A minimal base-data reply: one purchase item with code A01 and its name.
        /// </summary>
        const string BaseData = "<?xml version=\"1.0\" encoding=\"utf-8\"?><TABLELIST><T_1_PURCHASE_ITEMLIST><T_1_PURCHASE_ITEM>"
            + "<UUID>PI-1</UUID><PURCHASE_ITEM_NO>A01</PURCHASE_ITEM_NO><PURCHASE_ITEM_NM>办公设备</PURCHASE_ITEM_NM>"
            + "</T_1_PURCHASE_ITEM></T_1_PURCHASE_ITEMLIST></TABLELIST>";

        [Fact]
        public void GetDataAnswersTheXmlKeptForTheMethod()
        {
            // The file is written with a UTF-8 byte order mark, yet the string returned equals
            // BaseData, so the mark does not reach the caller.
            File.WriteAllText(Path.Combine(folder, "GetData.xml"), BaseData, new UTF8Encoding(true));
            Assert.Equal(BaseData, JavaWebService.GetData());
            // When no file is kept for the named method, the call returns an empty string, not an
            // error.
            Assert.Equal("", JavaWebService.GetData("bidtenderFileWithDraw", "P1,P2"));
        }

        [Fact]
        public void BaseDataDownloadFillsTheLocalDatabase()
        {
            File.WriteAllText(Path.Combine(folder, "GetData.xml"), BaseData);

            // the "下载基础数据" button of the data download screen
            using (GetBaseTable screen = new GetBaseTable())
                typeof(GetBaseTable).GetMethod("btnDownloadBaseData_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, EventArgs.Empty });

            // Finding the item's code by its name shows that the downloaded row reached the local
            // database.
            Assert.Equal("A01", new BLL_T_1_Purchase_Item().GetCodeByName("办公设备"));
        }

        [Fact]
        public void FilePutThereComesBackThroughCommonDownLoad()
        {
            // The bytes include 0, 255 and CR LF, so any text conversion during transfer would
            // change them.
            byte[] data = { 0, 1, 2, 255, 13, 10 };
            File.WriteAllBytes(Path.Combine(folder, "files", "投标abc.doc"), data);
            string local = Path.Combine(folder, "down.doc");
            // The old file is 20 bytes and the download is 6, so equal bytes afterwards show that
            // the file is replaced whole and no old tail is left.
            File.WriteAllBytes(local, new byte[20]); // an older, longer download of the same file
            Assert.True(CommonDownLoad.DownLoadFileFromServer("投标abc.doc", local));
            Assert.Equal(data, File.ReadAllBytes(local));
            // An unknown file name gives an empty array rather than an exception.
            Assert.Empty(JavaWebService.GetFile("missing"));
        }

        [Fact]
        public void TemplateUploadStoresTheZipAndPostsItsRecord()
        {
            string template = Path.Combine(folder, "模板A");
            Directory.CreateDirectory(template);
            byte[] zip = { 80, 75, 5, 6, 0, 0 };
            File.WriteAllBytes(template + ".zip", zip);

            // The upload reads the zip named after TemplatePath. The Guid keeps MethodID different
            // on every run.
            new Cls_UploadData().UploadData(new MappingEntity { TemplatePath = template, TemplateName = "模板A", PurchaseItem = "办公设备", TemplateDate = "2026-12-01", TemplateAttrCode = "私有", MethodID = "M" + Guid.NewGuid().ToString("N") });

            // Exactly one file is stored. Its name without the extension is the UUID that the
            // posted record must carry, which is checked below.
            string stored = Assert.Single(Directory.GetFiles(Path.Combine(folder, "files")));
            Assert.Equal(zip, File.ReadAllBytes(stored));
            string posted = File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(folder, "posted"))));
            Assert.Contains("<TEMPLATE_NM>模板A</TEMPLATE_NM>", posted);
            Assert.Contains("<UUID>" + Path.GetFileNameWithoutExtension(stored) + "</UUID>", posted);
            // The local zip is removed once the upload has finished.
            Assert.False(File.Exists(template + ".zip"));
        }

        [Fact]
        public void UserIdsAndAttachmentsGoThroughTheService()
        {
            // Both ids come from the settings.txt that the constructor wrote.
            Assert.Equal("U-7", JavaWebService.getUserIdByUserInfo());
            Assert.Equal("ORG-9", JavaWebService.getOrgIdByUserInfo());
            Assert.True(Guid.TryParse(JavaWebService.GetUUID(), out _));
            Assert.True(JavaWebService.SetFileToAttachtable("A1", "tmpu1.doc"));
            // The server records one line holding the attachment id and the file name, separated
            // by a tab.
            Assert.Equal("A1\ttmpu1.doc", File.ReadAllText(Path.Combine(folder, "attachtable.txt")).Trim());
        }

        [Fact]
        public void ExpertLoginIsCheckedByTheService()
        {
            // With "server", the login check goes through the service. Both the T_4 and T_3 result
            // BLLs give "0" for the account and password in settings.txt and "-1" for a wrong
            // password.
            SysConfig.RatingConsoleLoginAuthentication = "server";
            Assert.Equal("0", new BLL_T_4_ExpertCompare_Result().ExpertLoginAuthentication("exp1", "secret"));
            Assert.Equal("-1", new BLL_T_3_ExpertCompare_Result().ExpertLoginAuthentication("exp1", "wrong"));
        }
    }
}
