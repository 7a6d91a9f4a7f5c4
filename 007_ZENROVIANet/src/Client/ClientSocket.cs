/*
 * Client side of a framed TCP exchange over one socket kept in SocketObj, so Connect must run
 * before sending or receiving. Connect resolves the host and opens the connection. SendData writes
 * a fixed-size Head followed by a BinaryFormatter body. RecvData reads a Head and then exactly its
 * DataCount bytes. A head marked as a file is streamed to disk under the application base
 * directory; any other body is deserialized back into a SocketMessage. Connect and send failures
 * come back as message text, while receive returns null when the peer closes.
 */
using ZENROVIA.Net.Common;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ZENROVIA.Net.Client
{
    public class ClientSocket
    {
        /// <summary>
        /// Static, so one handler list is shared by every ClientSocket; it is raised after each
        /// file chunk with the total size and the bytes received so far.
        /// </summary>
        public static event Action<long, long> OnFileSizeChanged;

        /// <summary>
        /// 524,288 bytes; used both as the socket send buffer size and as the largest chunk
        /// requested per Receive call.
        /// </summary>
        public int BufferSize
        {
            get
            {
                return 1024 * 512;
            }
        }
        /// <summary>
        /// Connect creates it only when null, so a caller can supply an already-created socket.
        /// </summary>
        public Socket SocketObj { get; set; }

        public bool Connect(string pHostNameOrAddress, int pPort, out string pErrorMessage)
        {
            // Bad arguments throw here instead of filling pErrorMessage, unlike the connection
            // failures below.
            if (string.IsNullOrEmpty(pHostNameOrAddress) || pPort <= 0)
            {
                throw new Exception("连接参数错误!");
            }

            // Name resolution runs before the try block, so its errors propagate to the caller.
            IPAddress[] addressArray = Dns.GetHostAddresses(pHostNameOrAddress);
            // Prefers the first IPv4 address; otherwise takes the second-to-last entry, e.g. three
            // addresses give index 1, and a single address gives Length - 2 = -1, which maps to
            // index 0.
            IPAddress ipAdress = Array.Find(addressArray, a => a.AddressFamily == AddressFamily.InterNetwork) ?? addressArray[addressArray.Length - 2 == -1 ? 0 : addressArray.Length - 2];
            IPEndPoint ipEndPoint = new IPEndPoint(ipAdress, pPort);
            pErrorMessage = string.Empty;

            if (SocketObj == null)
            {
                SocketObj = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            // On close, the socket waits up to one second for unsent data before resetting.
            SocketObj.LingerState = new LingerOption(true, 1);
            SocketObj.SendBufferSize = BufferSize;
            try
            {
                SocketObj.Connect(ipEndPoint);
            }
            catch (ArgumentException ex)
            {
                //端口小于零
                pErrorMessage = EnumsFun.GetSoketState(SocketState.ArgsNull) + "\r\n原因：" + ex.Message;
            }
            catch (SocketException ex)
            {
                //访问Socket时发生错误
                pErrorMessage = ex.Message;
                pErrorMessage = EnumsFun.GetSoketState(SocketState.ConnectFail) + "\r\n原因：" + ex.Message;
            }
            catch (Exception ex)
            {
                pErrorMessage = EnumsFun.GetSoketState(SocketState.ConnectError) + "\r\n原因：" + ex.Message;
            }
            // Success is signalled only by the message staying empty, so every catch branch must
            // set a non-empty text.
            return string.IsNullOrEmpty(pErrorMessage);
        }

        /// <summary>
        /// Wraps the numeric overload for a string port; a port that does not parse returns false
        /// and no error text is kept.
        /// </summary>
        public bool Connect(string pHostNameOrAddress, string pPort)
        {
            string _errorMessage = string.Empty;
            bool _result = false;
            int _port = 0;
            try 
            {
                _port = Convert.ToInt32(pPort);
            }
            catch (Exception e)
            {
                return _result;
            }            
            _result = Connect(pHostNameOrAddress, _port, out _errorMessage);
            return _result;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="pMessage">要发送的数据</param>
        /// <param name="pErrorMessage">异常信息</param>
        /// <returns>bool</returns>
        public bool SendData(SocketMessage pMessage, out string pErrorMessage)
        {
            pErrorMessage = string.Empty;
            try
            {                
                //先发送数据头 再发送数据
                byte[] _data = Serializer.Serialize(pMessage);
                // The head carries the body length so the receiver knows how many bytes follow it.
                byte[] _headBytes = GetHead(_data.Length);

                // Head and body are copied into one buffer so a single Send writes the whole frame
                // in order, header first.
                byte[] _sendContent = new byte[Head.Size + _data.Length];
                _headBytes.CopyTo(_sendContent, 0);
                _data.CopyTo(_sendContent, Head.Size);

                SocketObj.Send(_sendContent, _sendContent.Length, SocketFlags.None);
            }           
            catch (SocketException ex)
            {
                pErrorMessage = EnumsFun.GetSoketState(SocketState.ConnectFail) + "\r\n原因：" + ex.Message;
            }
            catch (Exception ex)
            {
                pErrorMessage = EnumsFun.GetSoketState(SocketState.ConnectError) + "\r\n原因：" + ex.Message;
            }
            return string.IsNullOrEmpty(pErrorMessage);
        }

        /// <summary>
        /// Polls every 100 microseconds until the socket is readable, looping for as long as
        /// nothing arrives. Readable with no bytes available means the peer closed, which yields
        /// null; otherwise it keeps reading until all Head.Size header bytes are in, returning null
        /// if the connection ends midway.
        /// </summary>
        private Head RecvHead()
        {   
            byte[] _headContent = new byte[Head.Size];
            while (true)
            {
                if (SocketObj.Poll(100, SelectMode.SelectRead))
                {
                    if (SocketObj.Available > 0)
                    {
                        int _received = 0;
                        while (_received < Head.Size)
                        {
                            int _n = SocketObj.Receive(_headContent, _received, Head.Size - _received, SocketFlags.None);
                            if (_n == 0) return null;
                            _received += _n;
                        }
                        return Head.ToRecBytes(_headContent);
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Blocks in RecvHead until a frame starts, then picks the file or message path from the
        /// head; null means the connection closed before a full frame arrived.
        /// </summary>
        public SocketMessage RecvData()
        {   
            Head _head = RecvHead();
            SocketMessage _recData = null;
            if (_head == null)
            { 
                return _recData; 
            }

            if (_head.IsFile)
            {
                _recData = RecvFileData(_head);
            }
            else
            {
                _recData = RecvMethodData(_head);
            }

            return _recData;
        }

        /// <summary>
        /// Collects exactly DataCount bytes in chunks of at most BufferSize, e.g. 1,200,000 bytes
        /// are requested as 524,288, 524,288 and 151,424 when each Receive fills its buffer, then
        /// deserializes the whole body at once.
        /// </summary>
        private SocketMessage RecvMethodData(Head pHead)
        {
            Head _head = pHead;
            SocketMessage _recData = null;
            byte[] _receiveBytes;
            MemoryStream _dataStream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(_dataStream);
            try
            {
                long _currentLength = 0;
                while (_currentLength < _head.DataCount)
                {
                    _receiveBytes = new byte[(int)Math.Min((long)BufferSize, _head.DataCount - _currentLength)];
                    int _read = SocketObj.Receive(_receiveBytes, _receiveBytes.Length, SocketFlags.None);
                    // Zero bytes means the peer closed; the partial body is dropped and null
                    // returned, with the finally block still closing the streams.
                    if (_read == 0) return null;
                    _currentLength += _read;
                    bw.Write(_receiveBytes, 0, _read);
                }                  
                _recData = (SocketMessage)_dataStream.ToArray().DeSerialize();
                bw.Close();
            }         
            finally
            {
                if (bw != null) bw.Close();
                if (_dataStream != null)
                {
                    _dataStream.Close();
                    _dataStream.Dispose();
                }
            }
            return _recData;
        }

        /// <summary>
        /// Writes DataCount bytes into a file named by the head and returns a SocketMessage whose
        /// Data is that file name, not the content.
        /// </summary>
        private SocketMessage RecvFileData(Head pHead)
        {
            Head _head = pHead;            
            byte[] _receiveBytes;
            long _currentLength = 0;
            // The name is resolved against the base directory and the result must still start with
            // that directory, so a name that steps outside it raises IOException before anything
            // is written.
            string _fileSavePath = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + pHead.FileName);
            if (!_fileSavePath.StartsWith(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory), StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("文件路径无效");
            }
            string _parentDir = Path.GetDirectoryName(_fileSavePath);
            if (!Directory.Exists(_parentDir))
            {
                Directory.CreateDirectory(_parentDir);
            }
            // FileMode.Create replaces any existing file of the same name.
            using (FileStream _fileStream = new FileStream(_fileSavePath, FileMode.Create))
            {
                while (_currentLength < _head.DataCount)
                {
                    _receiveBytes = new byte[(int)Math.Min((long)BufferSize, _head.DataCount - _currentLength)];
                    int _read = SocketObj.Receive(_receiveBytes, _receiveBytes.Length, SocketFlags.None);
                    // A closed connection returns null; bytes already written stay in the file.
                    if (_read == 0) return null;
                    _currentLength += _read;
                    if (OnFileSizeChanged != null)
                    {
                        OnFileSizeChanged(_head.DataCount, _currentLength);
                    }
                    //写入文件
                    _fileStream.Write(_receiveBytes, 0, _read);
                    _fileStream.Flush();
                }
            }
            SocketMessage _recData = null;
            _recData = new SocketMessage() { Data = pHead.FileName };
            return _recData;
        }

        /// <summary>
        /// Only DataCount is set on the head; the other Head fields keep their defaults.
        /// </summary>
        private static byte[] GetHead(int dataCount)
        {
            Head _head = new Head();
            _head.DataCount = dataCount;
            return _head.ToSendBytes();
        } 

        private void Close()
        {
            SocketObj.Close();
        }
    }
}
