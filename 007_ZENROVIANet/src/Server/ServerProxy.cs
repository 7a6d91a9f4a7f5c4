/*
 * Client-side request channel. Request connects a ClientSocket to RemoteIp:RemotePort, sends one
 * SocketMessage and returns the reply; at the first step that fails it logs and throws. A failed
 * connection also starts a five-second timer whose ReConnect handler keeps calling Connect on the
 * same ClientSocket until one succeeds. The ClientSocket is created on the first Request and
 * reused after that.
 */
namespace ZENROVIA.Net.Server
{
    public class ServerProxy
    {
        private System.Timers.Timer outoTimer = new System.Timers.Timer();
        private ZENROVIA.Net.Client.ClientSocket tSocket = null;

        public string RemoteIp { get; set; }
        public string RemotePort { get; set; }

        public ServerProxy(string pRemoteIp, string pRemotePort)
        {
            RemoteIp = pRemoteIp;
            RemotePort = pRemotePort;

            //自动连接系统间隔时间为5秒
            outoTimer.Interval = 5 * 1000;
            outoTimer.Elapsed += new System.Timers.ElapsedEventHandler(ReConnect);
            // The timer starts stopped and is started only by a failed connect in Request.
            outoTimer.Stop();
        }

        public SocketMessage Request(SocketMessage pMessage)
        {
            string Error = string.Empty;
            bool bl = false;
            if (tSocket == null) tSocket = new ZENROVIA.Net.Client.ClientSocket();

            string hostname = RemoteIp;
            // 1127 is only a default. A non-numeric RemotePort makes Convert throw, which is
            // logged and rethrown before any connection is tried.
            int hostport = 1127;  //默认端口
            try
            {
                hostport = System.Convert.ToInt32(RemotePort);   //服务端端口
            }
            catch (System.Exception ex)
            {
                FileLog.WriteLog(ex.Message);
                throw ex;
            }

            bl = tSocket.Connect(hostname, hostport, out Error); //连接服务端

            if (!bl)  //连接失败则启动自动连接
            {
                FileLog.WriteLog(Error);
                outoTimer.Start();
                // The caller is held for one timer interval before the exception is raised.
                System.Threading.Thread.Sleep(5 * 1000);
                throw new System.Exception(Error);
            }

            bl = tSocket.SendData(pMessage, out Error);

            if (!bl)
            {
                FileLog.WriteLog(Error);
                throw new System.Exception(Error);
            }

            SocketMessage recdata = tSocket.RecvData();

            if (recdata == null)
            {
                string Message = "数据接收失败，请确定网络连接是否正常！";
                FileLog.WriteLog(Message);
                throw new System.Exception(Message);
            }
            return recdata;
        }

        /// <summary>
        /// 自动连接服务端
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReConnect(object sender, System.Timers.ElapsedEventArgs e)
        {
            bool bl = false;
            int hostport = 1127;  //默认端口
            try
            {
                hostport = System.Convert.ToInt32(RemotePort);   //服务端端口
            }
            catch (System.Exception ex)
            {
                FileLog.WriteLog(ex.Message);
                throw ex;
            }
            string Error = string.Empty;
            // Runs on a thread-pool thread at each tick. tSocket is already set, because Request
            // creates it before it can start the timer.
            bl = tSocket.Connect(RemoteIp, hostport, out Error); //连接服务端

            if (bl)
            {
                outoTimer.Stop();
            }
            else
                FileLog.WriteLog(Error);
        }
    }
}
