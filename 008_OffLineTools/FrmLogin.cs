/*
 * Shows the login dialog and checks the account the user types. If the configured authentication
 * mode is "server", a web service checks the account and it is then saved to the local user store.
 * Otherwise the local store checks it. Either way, success fills the static UserInfo.myUser that
 * the rest of the program reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Off_Line_Tools.PubControl;
using ZENROVIA.Comm;
using ZENROVIA.CommClass;
using ZENROVIA.DAL;

namespace Off_Line_Tools
{
    /// <summary>
    /// 登录：RatingConsoleLoginAuthentication 为 server 时由平台验证并保存到本地，否则验证本地用户
    /// </summary>
    public class FrmLogin : Form
    {
        private readonly TextBox txtAccount = new TextBox { Location = new Point(90, 20), Width = 180 };
        private readonly TextBox txtPwd = new TextBox { Location = new Point(90, 55), Width = 180, PasswordChar = '*' };

        public FrmLogin()
        {
            Text = "登录";
            ClientSize = new Size(300, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Button btnLogin = new Button { Text = "登录", Location = new Point(90, 95) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(195, 95), DialogResult = DialogResult.Cancel };
            // Login returns null to mean success. Setting DialogResult to OK then closes the modal
            // dialog, and any other result is shown as a message. The account is trimmed but the
            // password is passed as typed.
            btnLogin.Click += (s, e) => { string msg = Login(txtAccount.Text.Trim(), txtPwd.Text); if (msg == null) DialogResult = DialogResult.OK; else MessageBox.Show(msg); };
            Controls.AddRange(new Control[] { new Label { Text = "用户名", Location = new Point(20, 23), AutoSize = true }, txtAccount,
                new Label { Text = "密码", Location = new Point(20, 58), AutoSize = true }, txtPwd, btnLogin, btnCancel });
            // Enter runs the login button and Escape cancels the dialog.
            AcceptButton = btnLogin;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 验证用户；成功时填好 UserInfo.myUser 并返回 null，否则返回提示
        /// </summary>
        public static string Login(string account, string pwd)
        {
            DAL_UserInfo dal = new DAL_UserInfo();
            // The mode setting is compared in lower case, so "Server" and "SERVER" also select
            // platform checking.
            if (SysConfig.RatingConsoleLoginAuthentication.ToLower() == "server")
            {
                // Only a reply of "0" counts as success. After it, the account is stored locally
                // with the account itself as the third argument.
                if (WebServiceHelper.GetUserCheck(account, pwd) != "0") return "用户名或密码错误！";
                dal.INsertUserInfo(account, pwd, account);
            }
            else
            {
                // Only "1" and "2" are rejected. Any other reply falls through and counts as a
                // successful login.
                switch (dal.getUserCheck(account, pwd))
                {
                    case "1": return "用户不存在！";
                    case "2": return "密码错误！";
                }
            }
            UserInfo.myUser = new UserInfo { UID = account, UName = dal.getUserFullName(account), softName = CommonUtil.GetSoftName() };
            // The organisation ID needs the platform. If that call fails, the error is logged and
            // the login still succeeds, leaving UOrgID unset.
            try { UserInfo.myUser.UOrgID = JavaWebService.getOrgIdByUserInfo(); }
            catch (Exception ex) { ZENROVIALog.Error("平台不可用，未取得机构：" + ex.Message); }
            return null;
        }
    }
}
