/*
 * Holds two process-wide registries: string-keyed ManagerServerObject instances and one
 * SendStatusMessage per client status port. ServerService adds a port on each non-Exit request and
 * removes it on Exit. ManagerServerObject.StatusSendMessage walks the port registry to broadcast
 * state changes. Both dictionaries are created on first access.
 */
using System.Collections.Generic;
using ZENROVIA.Net;

namespace ZENROVIA.Net.Server
{
    public class ServiceParasManage
    {
        private static Dictionary<string, ManagerServerObject> m_DicPackageServerObject;
        public static Dictionary<string, ManagerServerObject> DicPackageServerObject
        {
            get
            {
                if (m_DicPackageServerObject == null)
                {
                    m_DicPackageServerObject = new Dictionary<string, ManagerServerObject>();
                }

                return m_DicPackageServerObject;
            }
        }

        //客户端
        private static Dictionary<int, SendStatusMessage> m_DicClientPortSendStatusMessage;
        public static Dictionary<int, SendStatusMessage> DicClientPortSendStatusMessage
        {
            get
            {
                if (m_DicClientPortSendStatusMessage == null)
                {
                    m_DicClientPortSendStatusMessage = new Dictionary<int, SendStatusMessage>();
                }

                return m_DicClientPortSendStatusMessage;
            }
        }

        /// <summary>
        /// 增加客户端监听端口
        /// </summary>
        /// <param name="clientPort"></param>
        public static void AddDicClientPortSendStatusMessage(int clientPort)
        {
            if (!DicClientPortSendStatusMessage.ContainsKey(clientPort))
            {
                // A new entry sends to clientPort at the StatusIP address from the default
                // ServerPort. Adding a port that is already present keeps the existing sender.
                DicClientPortSendStatusMessage.Add(clientPort, new SendStatusMessage(clientPort));
            }

            DicClientPortSendStatusMessage[clientPort].ClientPort = clientPort;
        }

        /// <summary>
        /// 移除客户端监听端口
        /// </summary>
        /// <param name="clientPort"></param>
        public static void RemoveDicClientPortSendStatusMessage(int clientPort)
        {
            // Removing a port that was never registered does nothing.
            if (DicClientPortSendStatusMessage.ContainsKey(clientPort))
            {
                DicClientPortSendStatusMessage.Remove(clientPort);
            }
        }
    }
}
