using System.Net;
using System;


namespace TELDARA.NET.Sockets.Interface
{
    /// <summary>
    /// TCP socket contract, covering both listening and connecting.
    /// </summary>
    public interface ISocket : IDisposable
    {
        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="localEP">绑定EndPoint</param>
        void Bind (EndPoint localEP);

        /// <summary>
        /// 监听
        /// </summary>
        /// <param name="backlog">监听数目</param>
        void Listen(int backlog);

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="remoteEP">被连接主机的IP/EndPoint</param>
        void Connect(EndPoint remoteEP);

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="address">IP地址</param>
        /// <param name="port">端口</param>
        void Connect(IPAddress address,int port);

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="addresses">多个IP地址</param>
        /// <param name="port">端口</param>
        void Connect(IPAddress[] addresses, int port);

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="host">主机名</param>
        /// <param name="port"></param>
        void Connect(string host, int port);
    }
}
