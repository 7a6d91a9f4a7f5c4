/*
 * Static, process-wide controller for one TCP server. HostName and HostPort load lazily from
 * system configuration with fallbacks. StartSocket builds a ServerSocket and starts its listening
 * thread, Close stops the listener and aborts that thread, and SuspendSocket only reports. Each
 * transition is announced as a plain Start, Stop or Suspend datagram through one shared
 * SendStatusMessage. StartSocket must run first, because Close and SuspendSocket do nothing while
 * SocketObj is null.
 */
namespace ZENROVIA.Net.Server
{
    public class ManagerServer
    {
        private static string _hostname;
        /// <summary>
        /// 服务主机
        /// </summary>
        public static string HostName
        {
            get
            {
                // A null or empty value triggers a reload on every read until the Host parameter
                // yields text. Only an exception falls back to the loopback address.
                if (string.IsNullOrEmpty(_hostname))
                {
                    try
                    {
                        _hostname = ZENROVIA.CommClass.SysConfig.GetSystemParamByName("Host");
                    }
                    catch
                    {
                        _hostname = "127.0.0.1";
                    }
                }
                return _hostname;
            }
            set
            {
                _hostname = value;
            }
        }

        private static int _hostport;
        /// <summary>
        /// 服务端口
        /// </summary>
        public static int HostPort
        {
            get
            {
                // Zero or negative means not yet loaded. Any exception while reading the
                // configured port falls back to 1127.
                if (_hostport <= 0)
                {
                    try
                    {
                        _hostport = ZENROVIA.CommClass.SysConfig.HostPort.Value;
                    }
                    catch
                    {
                        _hostport = 1127;
                    }
                }
                return _hostport;
            }
            set
            {
                _hostport = value;
            }
        }

        #region 非,最后考虑


        /// <summary>
        /// 服务对象
        /// </summary>
        protected static ServerSocket SocketObj { get; set; }

        /// <summary>
        /// 发送消息到界面完成消息线程
        /// </summary>
        private static ZENROVIA.Net.Client.AddItemDelegate _addlistitem;
        public static ZENROVIA.Net.Client.AddItemDelegate AddListItem
        {
            get
            {
                return _addlistitem;
            }
            set
            {
                _addlistitem = value;
            }
        }

        /// <summary>
        /// 向控制台发送状态信息对象
        /// </summary>
        private static SendStatusMessage SendStatus = new SendStatusMessage();

        /// <summary>
        /// 开启监听线程
        /// </summary>
        /// <returns>错误信息</returns>
        public static bool StartSocket()
        {
            bool result = false;
            SocketObj = new ServerSocket(HostName, HostPort, AddListItem);
            // Listening only starts the thread, so an empty result means the thread started, not
            // that the port was bound. Bind failures appear later in the log.
            string Info = SocketObj.Listening();
            if (Info != string.Empty)
            {
                FileLog.WriteLog(Info);
            }
            else
            {
                result = true;
                //向控制平台发送启动信息
                SendStatus.SendMessage("Start");
            }
            return result;
        }

        /// <summary>
        /// 关闭监听线程
        /// </summary>
        public static void Close()
        {
            if (SocketObj != null)
            {
                if (SocketObj.SocketListener != null)
                {
                    // Stopping the listener first makes the blocked AcceptSocket throw, so the
                    // thread can leave its loop before Abort is reached.
                    SocketObj.SocketListener.Stop();
                }
                if (SocketObj.SocketThread != null)
                {
                    SocketObj.SocketThread.Abort();
                    SocketObj.SocketThread = null;
                }
                //向控制平台发送停止信息
                SendStatus.SendMessage("Stop");
            }
        }

        /// <summary>
        /// 挂起程序
        /// </summary>
        public static void SuspendSocket()
        {
            if (SocketObj != null)
            {
                //向控制平台发送挂起信息
                SendStatus.SendMessage("Suspend");
            }
        }
        #endregion
    }
}
