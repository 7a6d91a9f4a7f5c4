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
            string auth = SysConfig.RatingConsoleLoginAuthentication;
            int softType = SysConfig.SofeTypeIndex;
            try
            {
                SysConfig.RatingConsoleLoginAuthentication = "local";
                SysConfig.SofeTypeIndex = 4;
                new DAL_UserInfo().INsertUserInfo("li", "pw", "李四");

                Assert.Equal("用户不存在！", FrmLogin.Login("nobody", "pw"));
                Assert.Equal("密码错误！", FrmLogin.Login("li", "wrong"));
                Assert.Null(FrmLogin.Login("li", "pw"));
                Assert.Equal(("li", "李四", SoftName.JALLAVEL), (UserInfo.myUser.UID, UserInfo.myUser.UName, UserInfo.myUser.softName));

                using (FrmMain main = new FrmMain())
                {
                    ToolStripMenuItem role = (ToolStripMenuItem)main.MainMenuStrip.Items[1];
                    Assert.Contains("上传评审结果", role.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                }
            }
            finally
            {
                ZENROVIA.Net.Server.ManagerServer.Close();
                SysConfig.RatingConsoleLoginAuthentication = auth;
                SysConfig.SofeTypeIndex = softType;
            }
        }
    }
}
