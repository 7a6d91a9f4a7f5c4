using System;

namespace ZENROVIA.Net.Client
{
    /// <summary>
    /// Serializable is required for BinaryFormatter to write this type.
    /// </summary>
    [Serializable]
    public  class ClientState
    {
        #region 属性
        /// <summary>
        /// 用户IP
        /// </summary>
        public string ClientIP { get; set; }

        /// <summary>
        /// 用户端口
        /// </summary>
        public int ClientRandomPort { get; set; }

        /// <summary>
        /// 用户状态描述
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 连接时间
        /// </summary>
        public string ConnectTime { get; set; }

        /// <summary>
        /// 关闭时间
        /// </summary>
        public string OffCloseTime { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 用户操作
        /// </summary>
        public OperateType Operate { get; set; }

        /// <summary>
        /// 服务器的端口
        /// </summary>
        public int ServerHostPort { get; set; }

        #endregion

        /// <summary>
        /// 初始化数据
        /// </summary>
        public ClientState()
        {
        }


        /// <summary>
        /// 带参初始化数据
        /// </summary>
        /// <param name="pClientIP">客户端IP</param>
        /// <param name="pMessage">状态</param>
        public ClientState(string pClientIP, string pMessage)
        {
            // Only IP and message are set; the other properties keep their defaults (null, 0,
            // OperateType.Default).
            ClientIP = pClientIP;
            Message = pMessage;
        }
    }
}
