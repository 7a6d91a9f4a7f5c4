/*
 * Request and reply envelope exchanged between the client interceptor and ServerService. The
 * server replaces Data with the result and clears methodInfo and ServiceName before replying.
 */
using System.Security.Permissions;
namespace ZENROVIA.Net
{
    [System.Serializable]
    public class SocketMessage
    {
        public System.Reflection.MethodInfo methodInfo { get; set; }

        public string ServiceName { get; set; }

        public object Data { get; set; }
        public string UsetID { get; set; }
        public OperateType Operate { get; set; }

        /// <summary>
        /// 记录客户端本次输出端口
        /// </summary>
        public int ClickRandomPort { get; set; }
    }
}
