/*
 * Serves one accepted TCP connection for a single request. RecvData reads a Head.Size header, then
 * exactly DataCount bytes of a serialized SocketMessage, and registers or drops the sender's
 * status port in ServiceParasManage. It then runs the named service method through
 * DBReflectionDriver and writes the result back with SendData. A reply is the serialized message
 * after a header, or a header plus raw file bytes when a downloadfile method returns the path of
 * an existing file. The socket is then closed and the current thread aborted.
 */
namespace ZENROVIA.Net.Server
{
    public class ServerService
    {

        private ZENROVIA.Net.Client.AddItemDelegate AddListItem;
        public int ServerHostPort { get; set; }
        public System.Net.Sockets.Socket SocketObj { get; set; }

        private string AppPath
        {
            get
            {
                // Downloadable file names are appended to this path by string concatenation, so
                // they are relative to it.
                return System.AppDomain.CurrentDomain.BaseDirectory;
            }
        }
    

        public ServerService(System.Net.Sockets.Socket pSocket, ZENROVIA.Net.Client.AddItemDelegate pAddListItem)
        {
            SocketObj = pSocket;
            AddListItem = pAddListItem;
        }

        private Head RecvHead()
        {
            // Polls in 100-microsecond steps until data is readable. It then loops because Receive
            // may return fewer bytes than asked, and parses only after all Size bytes have
            // arrived.
            byte[] data = new byte[Head.Size];
            while (true)
            {
                if (SocketObj.Poll(100, System.Net.Sockets.SelectMode.SelectRead))
                {
                    int got = 0;
                    while (got < data.Length)
                    {
                        int n = SocketObj.Receive(data, got, data.Length - got, System.Net.Sockets.SocketFlags.None);
                        // Zero means the peer closed before a full header arrived. The caller
                        // treats null as failure and returns without replying.
                        if (n == 0)
                        {
                            return null;
                        }
                        got += n;
                    }
                    return Head.ToRecBytes(data);
                }
            }
        }

        public void RecvData()
        {
            string ErrorMessage = string.Empty;
            Head serverHead = RecvHead();
            if (serverHead == null)
            {
                FileLog.WriteLog("获取Client Head数据失败！");
                return;
            }

            SocketMessage mes = null;
            byte[] buffer;

            int count = SocketObj.Available;
            System.IO.MemoryStream datastream = new System.IO.MemoryStream();
            System.IO.BinaryWriter Writer = new System.IO.BinaryWriter(datastream);
            try
            {

                long tmp = 0;
                while (tmp < serverHead.DataCount)
                {
                    // Each chunk is what is buffered, at least 1 and at most what remains. For
                    // example, DataCount 5000 with 4000 already read and 3000 available gives
                    // min(max(3000,1),1000) = 1000.
                    count = (int)System.Math.Min(System.Math.Max(count, 1), serverHead.DataCount - tmp);
                    buffer = new byte[count];
                    int n = SocketObj.Receive(buffer, buffer.Length, System.Net.Sockets.SocketFlags.None);
                    if (n == 0)
                    {
                        // An early close becomes an exception, so the catch below logs it and
                        // closes the socket.
                        throw new System.IO.EndOfStreamException();
                    }
                    Writer.Write(buffer, 0, n);
                    tmp += n;
                    count = SocketObj.Available;
                }

                mes = (SocketMessage)ZENROVIA.Net.Common.Serializer.DeSerialize(datastream.ToArray());

	             //设置客户端回馈服务器端口
                if(mes.Operate != OperateType.Exit)
                {
                    // Every request except Exit registers the client's random port for later
                    // Start, Stop and Suspend broadcasts. A port that is already registered is not
                    // added twice.
                    ServiceParasManage.AddDicClientPortSendStatusMessage(mes.ClickRandomPort);
                }
                else  //移除点击端口
                {
                    // An Exit request unregisters the port, so that client gets no further
                    // broadcasts.
                    ServiceParasManage.RemoveDicClientPortSendStatusMessage(mes.ClickRandomPort);
                }
            }
            catch (System.Exception ex)
            {
                ErrorMessage = ex.Message;
                FileLog.WriteLog(ErrorMessage);
                // After a read failure the connection is closed without a reply. The finally block
                // below still closes the buffers.
                SocketObj.Close();
                return;
            }
            finally
            {
                if (Writer != null)
                {
                    Writer.Close();
                }

                if (datastream != null)
                {
                    datastream.Close();
                    datastream.Dispose();
                }
            }

            try
            {
                //服务端对请求内容进行处理
                object result = ZENROVIA.Net.Common.DBReflectionDriver.Reflection(mes.ServiceName, mes.methodInfo, mes.Data);
                // Sets Head.IsFile and FileName from the method name and the raw result before
                // SendData reads them. If this throws, IsFile has already been reset to false, so
                // the error goes back as an ordinary message.
                IsFileData(serverHead, mes, result);
                mes.Data = result;
                serverHead.State = ProxyState.Normal;
            }
            catch (System.Exception ex)
            {
                // Only the inner exception travels back. When there is none, Data becomes null
                // while State still marks SystemException.
                mes.Data = ex.InnerException;
                
                serverHead.State = ProxyState.SystemException;
                if (ex.InnerException != null)
                {
                    FileLog.WriteLog(ex.Message + "\r\n\r\n" + ex.InnerException.Message);
                }
                else
                {
                    FileLog.WriteLog(ex.Message + "\r\n\r\n");
                }
            }

            // Method info and service name are cleared before the reply is serialized. The
            // response carries the result plus the user, operation and port fields.
            mes.methodInfo = null;
            mes.ServiceName = string.Empty;
            try
            {

                ErrorMessage = SendData(serverHead, mes);
                if (ErrorMessage != string.Empty)
                {
                    FileLog.WriteLog(ErrorMessage);
                }
                // Reports the finished exchange to the UI callback, if one was given, with the
                // client endpoint and the user and operation from the request.
                ZENROVIA.Net.Client.ClientState stateobj = new ZENROVIA.Net.Client.ClientState();
                stateobj.ClientIP = SocketObj.RemoteEndPoint.ToString();
                stateobj.ConnectTime = System.DateTime.Now.ToLongTimeString();
                stateobj.Message = "通信结束";
                stateobj.UserID = mes.UsetID;
                stateobj.ServerHostPort = ServerHostPort;
                stateobj.Operate = mes.Operate;
                if (AddListItem != null)
                {
                    AddListItem(stateobj);
                }

            }
            finally
            {
                SocketObj.Close();
                // Aborts whatever thread runs RecvData, which is normally the per-connection
                // thread started by the listener.
                System.Threading.Thread.CurrentThread.Abort();
            }
        }



        /// <summary>
        /// Chooses the reply form from pHead.IsFile, as set by IsFileData. Returns an empty string
        /// on success or a Chinese error text.
        /// </summary>
        public string SendData(Head pHead, SocketMessage pMessage)
        {
            string ErrorMessage = string.Empty;

            if (pHead.IsFile)
            {
                ErrorMessage = SendFileData(pHead, pMessage);
            }
            else
            {
                ErrorMessage = SendMethodData(pHead, pMessage);
            }

            return ErrorMessage;
        }


        private string SendFileData(Head pHead, SocketMessage pMessage)
        {
            string ErrorMessage = string.Empty;
            try
            {
                string filename = AppPath + pHead.FileName;
                byte[] sendBuffer = new byte[65536];
                using (System.IO.FileStream fsr = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    // The header carries the file length, so the receiver can read exactly that
                    // many raw bytes after it.
                    byte[] head = InitHead(pHead, (int)fsr.Length);
                    SocketObj.Send(head, head.Length, System.Net.Sockets.SocketFlags.None);

                    int tmp = 0;
                    // Reads in 64 KB chunks until Read returns zero. A 150000-byte file normally
                    // goes out as 65536, 65536 and 18928 bytes.
                    while ((tmp = fsr.Read(sendBuffer, 0, 65536)) != 0)
                    {
                        SocketObj.Send(sendBuffer, tmp, System.Net.Sockets.SocketFlags.None);
                    }
                }

            }
            catch (System.Net.Sockets.SocketException ex)
            {
                ErrorMessage = EnumsFun.GetSoketState(SocketState.ConnectFail) + "\r\n原因：" + ex.Message;
            }
            catch (System.Exception ex)
            {
                ErrorMessage = EnumsFun.GetSoketState(SocketState.ConnectError) + "\r\n原因：" + ex.Message;
            }

            return ErrorMessage;
        }

        private string SendMethodData(Head pHead, SocketMessage pMessage)
        {
            string ErrorMessage = string.Empty;
            try
            {
                //序列化对象
                byte[] buffer = ZENROVIA.Net.Common.Serializer.Serialize(pMessage);
                //初始化头部数据
                byte[] head = InitHead(pHead, buffer.Length);
                // Header and body are merged into one buffer and sent with a single Send: the
                // header at offset 0 and the serialized message from offset Size.
                byte[] mainbuffer = new byte[Head.Size + buffer.Length];

                //合回为主数据byte
                head.CopyTo(mainbuffer, 0);
                buffer.CopyTo(mainbuffer, Head.Size);

                SocketObj.Send(mainbuffer, mainbuffer.Length, System.Net.Sockets.SocketFlags.None);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                ErrorMessage = EnumsFun.GetSoketState(SocketState.ConnectFail) + "\r\n原因：" + ex.Message;
            }
            catch (System.Exception ex)
            {
                ErrorMessage = EnumsFun.GetSoketState(SocketState.ConnectError) + "\r\n原因：" + ex.Message;
            }

            return ErrorMessage;
        }


        /// <summary>
        /// 创建头部信息byte
        /// </summary>
        /// <param name="pDataCount">实体数据大小</param>
        /// <returns></returns>
        private static byte[] InitHead(Head pHead, int pDataCount)
        {
            pHead.DataCount = pDataCount;
            return pHead.ToSendBytes();
        }

        private bool IsFileData(Head pHead, SocketMessage pMessage, object pObj)
        {
            bool result = false;
            // Reset first, because this Head came from the client's request and must not carry its
            // file flag or name into the reply.
            pHead.IsFile = false;
            pHead.FileName = string.Empty;
            // A file reply needs both a method name starting with downloadfile, in any letter
            // case, and a string result naming a file under AppPath. A string naming a missing
            // file goes back as ordinary data.
            if (pMessage.methodInfo.Name.StartsWith("downloadfile", true, null) && pObj.GetType().Name == typeof(string).Name)
            {

                string filename = pObj.ToString();
                if (System.IO.File.Exists(AppPath + filename))
                {
                    pHead.IsFile = true;
                    pHead.FileName = filename;
                    result = true;
                }

            }
            return result;
        }
    }
}
