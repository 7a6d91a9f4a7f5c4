/*
 * Carries short ASCII status strings over UDP. SendStatusMessage binds a socket on ServerPort,
 * sends one datagram to IP:ClientPort and closes it. ReceiveStatusMessage blocks on its Port and
 * passes each datagram to OnStatusChanged until StopListener closes the socket. Both default their
 * client port to ClientRandomPort.RandomPort, so in one process a default sender's destination
 * equals a default receiver's port. Send and receive failures are swallowed, not reported.
 */
using System;

using System.Windows.Forms;
namespace ZENROVIA.Net
{
    /// <summary>
    /// 向外界发送状态信息类
    /// </summary>
    public class SendStatusMessage
    {
        /// <summary>
        /// The destination address is read from the StatusIP system parameter each time an instance
        /// is constructed.
        /// </summary>
        private string _ip = ZENROVIA.CommClass.SysConfig.GetSystemParamByName("StatusIP");
        public string IP
        {
            get
            {
                return _ip;
            }
            set
            {
                _ip = value;
            }
        }

        /// <summary>
        /// ServerPort is the local port the sending socket binds to. This setter and the ClientPort
        /// setter ignore zero and negative values.
        /// </summary>
        private int _serverport = 11000;
        public int ServerPort
        {
            get
            {
                return _serverport;
            }
            set
            {
                if (value > 0)
                {
                    _serverport = value;
                }
            }
        }


        /// <summary>
        /// ClientPort is the remote port datagrams are sent to.
        /// </summary>
        private int _clientport = ClientRandomPort.RandomPort;
        public int ClientPort
        {
            get
            {
                return _clientport;
            }
            set
            {
                if (value > 0)
                {
                    _clientport = value;
                }
            }
        }

        public SendStatusMessage()
        {

        }

        public SendStatusMessage(int pClientPort)
        {
            ClientPort = pClientPort;
        }

        /// <summary>
        /// 发送状态信息
        /// </summary>
        public void SendMessage(string pMessage)
        {
            System.Net.Sockets.UdpClient listener = null;
            try
            {
                // Because the local port is fixed, a bind fails if another socket already holds
                // ServerPort; the constructor then throws and the catch below drops the message.
                listener = new System.Net.Sockets.UdpClient(ServerPort);
                
                // On UDP, Connect only fixes the default destination so that Send can omit it.
                // IPAddress.Parse throws, and nothing is sent, if IP is null or not a literal
                // address.
                listener.Connect(System.Net.IPAddress.Parse(IP), ClientPort);
                byte[] sendpack = System.Text.Encoding.ASCII.GetBytes(pMessage);
                listener.Send(sendpack, sendpack.Length);
            }
            catch
            {

            }
            finally
            {
                if (listener != null)
                {
                    listener.Close();
                    listener = null;
                }
            }
        }

        public void SendMessage(string pMessage, string controlServerPort)
        {
            System.Net.Sockets.UdpClient listener = null;
            try
            {
                listener = new System.Net.Sockets.UdpClient(ServerPort);

                listener.Connect(System.Net.IPAddress.Parse(IP), ClientPort);
                // The control port is appended in brackets, so "Start" with "1127" is sent as
                // "Start[1127]".
                byte[] sendpack = System.Text.Encoding.ASCII.GetBytes(pMessage + "[" + controlServerPort + "]");
                listener.Send(sendpack, sendpack.Length);
            }
            catch
            {

            }
            finally
            {
                if (listener != null)
                {
                    listener.Close();
                    listener = null;
                }
            }
        }
    }


    /// <summary>
    /// 接相服务端的状态信息消息类
    /// </summary>
    public class ReceiveStatusMessage
    {
        /// <summary>
        /// Invoked on the thread running StartListener, once for each non-empty datagram, with its
        /// ASCII text.
        /// </summary>
        public Action<string> OnStatusChanged;

        private int _port = ClientRandomPort.RandomPort;
        public int Port
        {
            get
            {
                return _port;
            }
            set
            {
                if (value > 0)
                {
                    _port = value;
                }
            }
        }

        /// <summary>
        /// Declared volatile so that a stop request from another thread is seen by the receive
        /// loop.
        /// </summary>
        private volatile bool _stop = false;
        private System.Net.Sockets.UdpClient _listener = null;

        public ReceiveStatusMessage()
        {
            _port = ClientRandomPort.RandomPort;
        }

        /// <summary>
        /// 侦听服务器
        /// </summary>
        protected System.Net.Sockets.UdpClient Listener
        {
            get
            {
                if (_listener == null)
                {
                    // Created lazily, so StartListener can run again after its finally block has
                    // cleared the field.
                    _listener = new System.Net.Sockets.UdpClient(Port);
                }

                return _listener;
            }
            set
            {
                _listener = value;
            }
        }

        /// <summary>
        /// 停止侦听
        /// </summary>
        public void StopListener()
        {
            // Setting the flag alone would not wake a blocked Receive. Closing the socket makes
            // Receive throw, which ends StartListener through its catch and finally blocks.
            _stop = true;
            System.Net.Sockets.UdpClient l = _listener;
            if (l != null)
            {
                l.Close();
            }
        }

        /// <summary>
        /// 侦听控制平台对平台的监控
        /// </summary>
        public void StartListener()
        {
            try
            {
                // Blocks the calling thread until StopListener is called or a receive fails.
                // Resetting _stop lets a stopped instance be started again.
                _stop = false;
                System.Net.IPEndPoint iep = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                
                while (!_stop)
                {
                    // Any exception here, including the one caused by StopListener closing the
                    // socket, leaves the loop for good.
                    byte[] recmessage = Listener.Receive(ref iep);
                    if (recmessage != null && recmessage.Length  > 0)
                    {
                        string message = System.Text.Encoding.ASCII.GetString(recmessage);
                        if (OnStatusChanged != null)
                        {
                            OnStatusChanged(message);
                        }
                    }
                }

            }
            catch
            {

            }
            finally
            {
                if (_listener != null)
                {
                    _listener.Close();
                    _listener = null;
                }
            }
        }
    }
}
