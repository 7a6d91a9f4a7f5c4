/*
 * Wraps a System.Net.Sockets.Socket, creating an IPv4 TCP stream socket unless an existing socket
 * is passed in. The endpoint constructor binds and starts listening at once, and Listen starts an
 * asynchronous accept loop in which each completed accept starts the next BeginAccept. The
 * EndPoint and address-and-port Connect overloads pass straight through to the inner socket.
 */
using System;
using System.Net.Sockets;
using System.Net;
using TELDARA.NET.Sockets.Interface;

namespace TELDARA.NET.Sockets
{
    public class Socket : ISocket
    {
        private System.Net.Sockets.Socket m_Socket = null;

        public Socket()
        {
            if (m_Socket == null) m_Socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        public Socket(EndPoint localEP)
        {
            if (m_Socket == null) m_Socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            this.Bind(localEP);
            // Backlog 10 sets the queue length for pending connections, and Listen also begins
            // accepting.
            this.Listen(10);
        }

        /// <summary>
        /// Wraps an already-connected socket, such as one returned by EndAccept, without creating
        /// or configuring a new one.
        /// </summary>
        public Socket(System.Net.Sockets.Socket socket)
        {
            m_Socket = socket;
        }

        #region ISocket Members

        public void Bind(EndPoint localEP)
        {
            m_Socket.Bind(localEP);
        }

        public void Listen(int backlog)
        {
            m_Socket.Listen(backlog);

            // Accepting begins only after Listen; the callback then runs on a thread-pool thread,
            // not on the caller's thread.
            m_Socket.BeginAccept(AcceptCallBack, null);
        }

        private void AcceptCallBack(IAsyncResult ar)
        {
            try
            {
                var so = m_Socket.EndAccept(ar);

                // The accepted socket is wrapped here, but the wrapper is kept nowhere.
                ISocket socket = new Socket(so);
            
                // Starting the next BeginAccept after EndAccept keeps the server accepting; if
                // EndAccept throws, no further accept is started.
                m_Socket.BeginAccept(AcceptCallBack, null);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Connect(EndPoint remoteEP)
        {
            m_Socket.Connect(remoteEP);
        }

        public void Connect(System.Net.IPAddress address, int port)
        {
            m_Socket.Connect(address, port);
        }

        public void Connect(System.Net.IPAddress[] addresses, int port)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Connect(string host, int port)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IDispose Members
        
        public void Dispose()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
