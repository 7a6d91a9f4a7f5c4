/*
 * Holds the state of one FTP download: the request, its response, the server read stream, the
 * local write stream, any captured exception, a ManualResetEvent and the index of the file being
 * received. Every field is exposed as a read-write property, so other code fills and reads them
 * while the transfer runs. Dispose releases the streams first, then the response, and then aborts
 * the request. It sets each of these to null, so calling it twice does nothing more. Ex, Wait and
 * ReceivingFileIndex are left untouched by Dispose.
 */
using System;
using System.IO;
using System.Net;
using ZENROVIA.CommClass;
using System.Threading;
using TELDARA.NET.WebRequest;

namespace Off_Line_Tools.PubControl.Download
{
    internal class FtpStatus : IDisposable
    {
        private FtpWebRequest m_request;

        /// <summary>
        /// 字段m_response是下载操作返回的FTP服务器响应;
        /// </summary>
        private FtpWebResponse m_response;

        /// <summary>
        /// 字段m_readStream是下载时候读取服务器数据流;
        /// </summary>
        private Stream m_readStream;

        /// <summary>
        /// 字段m_writeStream是下载时候向本地文件写入数据流;
        /// </summary>
        private Stream m_writeStream;

        /// <summary>
        /// 字段m_ex是下载时产生的异常
        /// </summary>
        private Exception m_ex;

        /// <summary>
        /// 字段 m_wait是下载操作过程中用于传递消息的ManualResetEvent
        /// </summary>
        private ManualResetEvent m_wait = new ManualResetEvent(false);

        /// <summary>
        /// Index of the file currently being received; this class places no bounds on it.
        /// </summary>
        private int receivingFileIndex;
        public FtpWebRequest Request { get => m_request; set => m_request = value; }
        public FtpWebResponse Response { get => m_response; set => m_response = value; }
        public Stream ReadStream { get => m_readStream; set => m_readStream = value; }
        public Stream WriteStream { get => m_writeStream; set => m_writeStream = value; }
        public Exception Ex { get => m_ex; set => m_ex = value; }
        public ManualResetEvent Wait { get => m_wait; set => m_wait = value; }
        public int ReceivingFileIndex { get => receivingFileIndex; set => receivingFileIndex = value; }


        /// <summary>
        /// Order matters: the streams are closed before the response that owns the read stream, and
        /// the request is aborted last to end any pending operation.
        /// </summary>
        public void Dispose()
        {          
            if (ReadStream != null)
            {
                ReadStream.Close();
                ReadStream =null;
            }
            if (WriteStream != null)
            {
                WriteStream.Close();
                WriteStream = null;
            }
            if (Response != null)
            {
                Response.Close();
                Response = null;
            }

            if (Request != null)
            {
                Request.Abort();
                Request = null;
            }
        }
    }
}
