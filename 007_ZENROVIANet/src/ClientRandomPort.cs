/*
 * Picks one random port from 10000 to 19998, once per application domain, shared by every reader
 * of RandomPort.
 */
using System;

namespace ZENROVIA.Net
{
    /// <summary>
    /// 记录客户端一次的输出端口，用于给客户端回馈信息，现在客户端和服务器过程中，客户端创建多个对本身监听端口相同的对象
    /// 而导致无法发送信息给客户端
    /// </summary>
    public class ClientRandomPort
    {
        public static int RandomPort;

        static ClientRandomPort()
        {
            Random ran = new Random();
            RandomPort = ran.Next(10000,19999);
        }
    }
}
