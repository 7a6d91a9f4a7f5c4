/*
 * Same accept loop as ServerSocket, used by ManagerServerObject so that each server instance owns
 * its own listener and thread. Listening only starts the loop thread and reports failure to start
 * it. Resolving, binding and accepting happen in ListenerConnect, which logs any exception and
 * stops. Each accepted connection is handed to a ServerService on a new background thread.
 */
using System;
using System.Windows.Forms;

namespace ZENROVIA.Net.Server
{
    /// <summary>
    /// 服务端Socket监听类
    /// </summary>
    public class ServerSocketObject
    {
        /// <summary>
        /// 主机名称
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public int HostPort { get; set; }

        /// <summary>
        /// Used as the listen backlog, the queue of connections not yet accepted, not a cap on
        /// clients being served.
        /// </summary>
        private int _maxconnection = 100;
        /// <summary>
        /// 最大连接数
        /// </summary>
        public int MaxConnection
        {
            get
            {
                return _maxconnection;
            }
            set
            {
                if (value > 0)
                {
                    _maxconnection = value;
                }
            }
        }

        /// <summary>
        /// 是否保持连接
        /// </summary>
        public bool KeepAlive = true;



        //新增接口
        private ZENROVIA.Net.Client.AddItemDelegate AddListItem;

        /// <summary>
        /// 单线程监听服务端
        /// </summary>
        public System.Threading.Thread SocketThread { get; set; }

        /// <summary>
        /// Socket监听器
        /// </summary>
        public System.Net.Sockets.TcpListener SocketListener { get; set; }

        public ServerSocketObject()
        {
        }

        public ServerSocketObject(string pHostName, int pHostPort, ZENROVIA.Net.Client.AddItemDelegate pAddListItem)
        {
            HostName = pHostName;
            HostPort = pHostPort;
            AddListItem = pAddListItem;
        }

        /// <summary>
        /// 启动监听线程
        /// </summary>
        public string Listening()
        {
            string ErrorMessage = string.Empty;
            try
            {
                SocketThread = new System.Threading.Thread(ListenerConnect);
                SocketThread.Name = "LISTENING_THREAD";
                SocketThread.IsBackground = true;
                SocketThread.Start();
            }
            catch (System.Exception ex)
            {
                // Reached only if the thread cannot be created or started; bind problems surface
                // later inside ListenerConnect.
                ErrorMessage = EnumsFun.GetSoketState(SocketState.ListenError) + "\r\n原因：" + ex.Message;
            }
            return ErrorMessage;
        }

        /// <summary>
        /// 侦听服务
        /// </summary>
        private void ListenerConnect()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(HostName))
                {
                    HostName = System.Net.Dns.GetHostName();
                }
                // A blank host name falls back to the machine name before resolution. A name that
                // resolves to nothing throws here, and the loop never starts.
                System.Net.IPAddress[] ip = System.Net.Dns.GetHostAddresses(HostName);
                System.Net.IPAddress local = ip[0];
                System.Net.IPEndPoint laddr = new System.Net.IPEndPoint(local, HostPort);

                SocketListener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Any, HostPort);
                // If HostPort is taken, Start throws and the failure is logged as ListenFail,
                // while ManagerServerObject has already reported Start.
                SocketListener.Start(MaxConnection);
                while (KeepAlive)
                {
                    // ManagerServerObject.Close stops SocketListener, which makes this blocked
                    // call throw and ends the loop.
                    System.Net.Sockets.Socket sokObj = SocketListener.AcceptSocket();
                    if (sokObj.Connected)
                    {
                        ServerService service = new ServerService(sokObj, AddListItem);
                        service.ServerHostPort = HostPort;
                        ZENROVIA.Net.Client.ClientState stateobj = new ZENROVIA.Net.Client.ClientState();

                        stateobj.ClientIP = sokObj.RemoteEndPoint.ToString();
                        stateobj.ConnectTime = System.DateTime.Now.ToLongTimeString();
                        stateobj.ServerHostPort = HostPort;
                        stateobj.Message = "正在通信中...";
                        // Each connection runs RecvData on its own background thread, named from
                        // the client endpoint plus _THREAD, so the accept loop returns at once to
                        // waiting.
                        System.Threading.Thread clientthread = new System.Threading.Thread(service.RecvData);
                        clientthread.Name = stateobj.ClientIP + "_THREAD";
                        clientthread.IsBackground = true;
                        clientthread.Start();
                    }
                }
            }
            catch (System.Exception ex)
            {
                FileLog.WriteLog(EnumsFun.GetSoketState(SocketState.ListenFail) + "\r\n原因：" + ex.Message);
            }
        }
    }
}
