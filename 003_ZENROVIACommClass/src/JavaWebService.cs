using System;
using System.IO;
using System.Net;
using System.Text;

namespace ZENROVIA.CommClass
{
    /// <summary>
    /// Client of the procurement platform's web service at the WebServiseUrl setting (SysConfig.GetWebServise1);
    /// stand-in server: stubs/PlatformService.
    /// Protocol: every call is POST &lt;WebServiseUrl&gt;&lt;Method&gt;?user=&lt;UName&gt;&amp;uid=&lt;UID&gt;&amp;org=&lt;UOrgID&gt;
    /// plus the call's own query values (method, args, name, code, attachId, remoteName, account, pwd), all URL-escaped.
    /// Body: the file bytes (SetFile, SetFile_V) or the XML in UTF-8 (SetData), else empty.
    /// Answer (HTTP 200): the file bytes for GetFile (empty when the service has no such file), else UTF-8 text:
    /// GetData the XML (empty when there is none), SetData "01" on success, SetFile/SetFile_V the stored file name,
    /// SetFileToAttachtable "true"/"false", GetUserCheck "0" (valid) or "-1". Any other status throws a WebException.
    /// </summary>
    public class JavaWebService
    {
        static byte[] Call(string method, byte[] body, params string[] args)
        {
            UserInfo user = UserInfo.myUser ?? new UserInfo(); // no one is logged in yet while the login is checked
            StringBuilder query = new StringBuilder(method);
            query.Append("?user=").Append(Uri.EscapeDataString(user.UName ?? ""))
                .Append("&uid=").Append(Uri.EscapeDataString(user.UID ?? ""))
                .Append("&org=").Append(Uri.EscapeDataString(user.UOrgID ?? ""));
            for (int i = 0; i < args.Length; i += 2)
                query.Append('&').Append(args[i]).Append('=').Append(Uri.EscapeDataString(args[i + 1] ?? ""));
            using (WebClient client = new WebClient())
                return client.UploadData(new Uri(new Uri(SysConfig.GetWebServise1), query.ToString()), "POST", body ?? new byte[0]);
        }

        internal static string CallText(string method, byte[] body, params string[] args)
        {
            return Encoding.UTF8.GetString(Call(method, body, args));
        }

        public static string GetData() { return CallText("GetData", null); }

        public static string GetData(string method, string args) { return CallText("GetData", null, "method", method, "args", args); }

        public static byte[] GetFile(string name) { return Call("GetFile", null, "name", name); }

        public static string SetData(string xml) { return CallText("SetData", Encoding.UTF8.GetBytes(xml)); }

        public static string SetFile(string name, byte[] data) { return CallText("SetFile", data, "name", Path.GetFileName(name)); }

        public static string SetFile(string path, string code, byte[] data) { return CallText("SetFile", data, "name", Path.GetFileName(path), "code", code); }

        public static string SetFile_V(string path, byte[] data) { return CallText("SetFile_V", data, "name", Path.GetFileName(path)); }

        public static bool SetFileToAttachtable(string attachId, string remoteName)
        {
            return CallText("SetFileToAttachtable", null, "attachId", attachId, "remoteName", remoteName) == "true";
        }

        public static string GetUUID() { return CallText("GetUUID", null); }

        public static string getOrgIdByUserInfo() { return CallText("getOrgIdByUserInfo", null); }

        public static string getUserIdByUserInfo() { return CallText("getUserIdByUserInfo", null); }
    }
}
