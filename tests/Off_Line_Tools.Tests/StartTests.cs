/*
 * Tests the program's start. FrmLogin.Login checks local users and returns a message or null, and
 * sets UserInfo.myUser on success. FrmMain then builds the menu of the role chosen by
 * SofeTypeIndex. The second test uses the DORRIZA main window: projects downloaded from the
 * platform server are listed at once and only once. The constructor gives each test a new database
 * and points PersistenceProperty, SysConfig.GetAccessSQL and DALCommon's connection at the same
 * file, so every route to the database sees the same rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZENROVIA.CommClass;
using ZENROVIA.DAL;
using ZENROVIA.Financial.DBUtility;
using Xunit;

namespace Off_Line_Tools.Tests
{
    // The program's start: the login as FrmLogin checks it (local users), then the main window of the
    // role the SoftType setting names.
    [Collection("Local database")]
    public class StartTests
    {
        public StartTests()
        {
            string jet = LocalDb.New("start");
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            PersistenceProperty.ConnectionString = jet;
            DALCommon.Connection.ConnectionString = SysConfig.GetAccessSQL = jet;
        }

        [Fact]
        public void LocalLoginRefusesWithItsMessageThenOpensTheRolesMainWindow()
        {
            // Both settings are static and outlive the test, so they are saved here and restored
            // in finally.
            string auth = SysConfig.RatingConsoleLoginAuthentication;
            int softType = SysConfig.SofeTypeIndex;
            try
            {
                SysConfig.RatingConsoleLoginAuthentication = "local";
                // Index 4 selects the JALLAVEL role, as the user check below confirms.
                SysConfig.SofeTypeIndex = 4;
                new DAL_UserInfo().INsertUserInfo("li", "pw", "李四");

                // An unknown user and a wrong password each return their message. Null means the
                // login succeeded.
                Assert.Equal("用户不存在！", FrmLogin.Login("nobody", "pw"));
                Assert.Equal("密码错误！", FrmLogin.Login("li", "wrong"));
                Assert.Null(FrmLogin.Login("li", "pw"));
                Assert.Equal(("li", "李四", SoftName.JALLAVEL), (UserInfo.myUser.UID, UserInfo.myUser.UName, UserInfo.myUser.softName));

                using (FrmMain main = new FrmMain())
                {
                    // The second top-level menu is the role's menu.
                    ToolStripMenuItem role = (ToolStripMenuItem)main.MainMenuStrip.Items[1];
                    Assert.Contains("上传评审结果", role.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                }
            }
            finally
            {
                // Runs whether the test passes or fails: the server is closed and the static
                // settings are put back.
                ZENROVIA.Net.Server.ManagerServer.Close();
                SysConfig.RatingConsoleLoginAuthentication = auth;
                SysConfig.SofeTypeIndex = softType;
            }
        }

        [Fact]
        public void ProjectsDownloadedInTheMainWindowAreListedAtOnceAndOnceOnlyWhenDownloadedAgain()
        {
            string folder = Path.Combine(Path.GetTempPath(), "start_" + Guid.NewGuid().ToString("N"));
            // A DORRIZA user makes the main window show that role's screens.
            UserInfo.myUser = new UserInfo { UName = "采购员", UID = "u1", softName = SoftName.DORRIZA };
            using (Screens.Platform(folder))
            using (FrmMain main = new FrmMain())
            {
                // The reply holds one project, P1, and one bid-sign row for it.
                File.WriteAllText(Path.Combine(folder, "GetData.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><TABLELIST><T_4_PROJ_INFOLIST>" +
                    "<T_4_PROJ_INFO><UUID>PI1</UUID><PROJ_ID>P1</PROJ_ID><PROJ_NM>办公设备采购</PROJ_NM></T_4_PROJ_INFO></T_4_PROJ_INFOLIST>" +
                    "<T_4_BIDTENDER_SIGNLIST><T_4_BIDTENDER_SIGN><UUID>U1</UUID><PROJ_ID>P1</PROJ_ID></T_4_BIDTENDER_SIGN></T_4_BIDTENDER_SIGNLIST></TABLELIST>");
                ComboBox projects = Screens.All<ComboBox>(main).First();
                // P0 is stored before LoadProjects, so the list holds exactly one project before
                // any download.
                new ZENROVIA.BLL.BLL_T_4_Proj_Info().Add(new ZENROVIA.Model.T_4_Proj_Info { UUID = "PI0", Proj_Id = "P0", Proj_Nm = "旧项目" });
                main.LoadProjects();
                Assert.Single(projects.Items);

                ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();
                Button download = Screens.All<Button>(main).First(b => b.Name == "btnDownData");
                // OnClick is protected, and Call reaches non-public methods, so this raises Click
                // as a user would.
                Screens.Call(download, "OnClick", EventArgs.Empty);
                Screens.Call(download, "OnClick", EventArgs.Empty); // the same data again adds no row (UUID is the key)

                // The new project appears after the old one without a reload, and appears only
                // once after two downloads.
                Assert.Equal(new[] { "旧项目", "办公设备采购" }, projects.Items.Cast<ZENROVIA.Model.T_4_Proj_Info>().Select(p => p.Proj_Nm));
                // Only one sign row exists after two downloads of the same reply.
                Assert.Single(new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().DataAccess.ExecuteDataset("select UUID from T_4_BidTender_Sign").Tables[0].Rows);
                Assert.Equal("P0", ComControlClass.pProjectID); // the project shown is the one the screens are handed
            }
            // The folder is deleted after both using blocks, so the server has already stopped.
            Directory.Delete(folder, true);
        }
    }
}
