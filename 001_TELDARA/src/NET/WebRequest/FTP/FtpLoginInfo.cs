/*
 * Holds the address, port, user name and password for an FTP login as plain settable properties;
 * the parameterless constructor leaves the strings null and the port 0.
 */
namespace TELDARA.NET.WebRequest.FTP {
    /// <summary>
    /// FTP登录信息
    /// </summary>
    public class FtpLoginInfo {
        private string ip;
        private int port;
        private string userName;
        private string password;

        public FtpLoginInfo() { }

        public FtpLoginInfo(string ip, int port, string userName, string password) {
            this.ip = ip;
            this.port = port;
            this.userName = userName;
            this.password = password;
        }

        public string Ip { get { return ip; } set { ip = value; } }
        public int Port { get { return port; } set { port = value; } }
        public string UserName { get { return userName; } set { userName = value; } }
        public string Password { get { return password; } set { password = value; } }
    }
}
