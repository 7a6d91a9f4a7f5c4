/*
 * Instance-based counterpart of ManagerServer, so servers on different host ports can be
 * controlled separately. StartSocket starts a ServerSocketObject listener thread, Close stops and
 * aborts it, and SuspendSocket only changes state. Each transition records ServerManageState,
 * tells the control platform through SendStatus with the host port appended, then sends the same
 * text to every client port registered in ServiceParasManage. SendStatus starts null and is called
 * without a check, so it must be assigned before any transition.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using ZENROVIA.Net.Server;

namespace ZENROVIA.Net.Server
{
    /// <summary>
    /// 管理服务类
    /// </summary>
    public class ManagerServerObject
    {
        private string _proj_Id = string.Empty;
        /// <summary>
        /// 指定项目对应的项目编号
        /// </summary>
        public string Proj_Id
        {
            get
            {
                return _proj_Id;
            }
            set
            {
                _proj_Id = value;
            }
        }

        private string _hostname;
        /// <summary>
        /// 服务主机
        /// </summary>
        public string HostName
        {
            get
            {
                // Same lazy loading as ManagerServer.HostName, but cached per instance, so an
                // explicitly set value wins over configuration.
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

        private int _hostport;
        /// <summary>
        /// 服务端口
        /// </summary>
        public int HostPort
        {
            get
            {
                // Non-positive means load from configuration, falling back to 1127 on any
                // exception.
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
        protected ServerSocketObject SocketObj { get; set; }

        /// <summary>
        /// 发送消息到界面完成消息线程
        /// </summary>
        private ZENROVIA.Net.Client.AddItemDelegate _addlistitem;
        public ZENROVIA.Net.Client.AddItemDelegate AddListItem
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
        private SendStatusMessage _SendStatus = null;
        public SendStatusMessage SendStatus
        {
            get {
                return _SendStatus;
            }
            set {
                _SendStatus = value;
            }
        }


        //当前时间状态
        public EnumServerManageState ServerManageState { get; set; }

        public ManagerServerObject()
        {
        }


        /// <summary>
        /// 开启监听线程
        /// </summary>
        /// <returns>错误信息</returns>
        public bool StartSocket()
        {
            bool result = false;
            SocketObj = new ServerSocketObject(HostName, HostPort, AddListItem);
            // An empty string only means the listening thread started. Bind errors inside it are
            // logged by ServerSocketObject, so state is set to Start and announced even if the
            // port later fails to open.
            string Info = SocketObj.Listening();
            if (Info != string.Empty)
            {
                FileLog.WriteLog(Info);
            }
            else
            {
                result = true;

                //启动服务管理状态为启动
                ServerManageState = EnumServerManageState.Start;
                //向控制平台发送启动信息
                SendStatus.SendMessage("Start",HostPort.ToString());

                //向客户端发送消息
                StatusSendMessage("Start");

            }
            return result;
        }

        /// <summary>
        /// 关闭监听线程
        /// </summary>
        public void Close()
        {
            if (SocketObj != null)
            {
                if (SocketObj.SocketListener != null)
                {
                    // Stopping the listener makes the accept call in its thread throw before the
                    // thread is aborted.
                    SocketObj.SocketListener.Stop();
                }
                if (SocketObj.SocketThread != null)
                {
                    SocketObj.SocketThread.Abort();
                    SocketObj.SocketThread = null;
                }

                //关闭服务状态
                ServerManageState = EnumServerManageState.Stop;
                //向控制平台发送停止信息
                SendStatus.SendMessage("Stop", HostPort.ToString());

                //向客户端发送消息
                StatusSendMessage("Stop");
            }
        }

        /// <summary>
        /// 挂起程序
        /// </summary>
        public void SuspendSocket()
        {
            // Suspend leaves the listener and its thread running; only the recorded state and the
            // notifications change.
            if (SocketObj != null)
            {
                //挂起服务
                ServerManageState = EnumServerManageState.Suspend;
                //向控制平台发送挂起信息
                SendStatus.SendMessage("Suspend", HostPort.ToString());

                //向客户端发送消息
                StatusSendMessage("Suspend");

            }
        }

        #endregion



        /// <summary>
        /// 服务端发送消息到客户端
        /// </summary>
        /// <param name="message">消息信息</param>
        public void StatusSendMessage(string message)
        {
            // Each registered port has its own SendStatusMessage, built with the default
            // ServerPort 11000 as local port and the registered port as destination. Each one
            // receives the message with this server's HostPort appended.
            foreach (KeyValuePair<int, SendStatusMessage> item in ServiceParasManage.DicClientPortSendStatusMessage)
            {
                item.Value.SendMessage(message, HostPort.ToString());
            }
        }
    }
}
