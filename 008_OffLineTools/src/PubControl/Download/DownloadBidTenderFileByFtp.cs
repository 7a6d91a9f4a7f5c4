/*
 * Downloads files from an FTP server into the gs5g04\gs5s03 folder under the application's base
 * directory. Each file first gets a SIZE request through GetFileSize and then a RETR request
 * through Connect. GetResponseStreamCallBack then copies the response stream into a local
 * FileStream in chunks. All requests share one FtpStatus instance, which holds the current
 * request, response and both streams, so a single instance handles one file at a time. The first
 * DownLoad overload reports progress and failure through events, and the second overload rethrows
 * errors to its caller.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using TELDARA.NET.WebRequest;
using TELDARA.LOG;
using TELDARA.ARGS;
using TELDARA.IO;

namespace Off_Line_Tools.PubControl.Download
{
    class DownloadBidTenderFileByFtp
    {
        /// <summary>
        /// Shared by Connect, DownLoad, GetResponseStreamCallBack and GetFileSize: each Connect
        /// call replaces Request, and the other members read the Request, Response and stream
        /// fields stored here by the previous step.
        /// </summary>
        public FtpStatus ftpStatus;
        private WebRequestUserToken loginInfo;

        /// <summary>
        /// 成功设置进度条最大值
        /// </summary>
        public event EventHandler<TArgs<int, string>> SetMaxValue;

        /// <summary>
        /// 完成一次循环进度条增加
        /// </summary>
        public event EventHandler SetValue;

        /// <summary>
        /// 下载一份文件完成
        /// </summary>
        public event EventHandler<TArgs<string>> OneEnd;

        /// <summary>
        /// 下载文件中出现异常
        /// </summary>
        public event EventHandler<TArgs<string>> DownloadError;

        /// <summary>
        /// 下载结束
        /// </summary>
        public event EventHandler AllEnd;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="loginInfo">登录信息</param>
        public DownloadBidTenderFileByFtp(WebRequestUserToken loginInfo)
        {
            // CheckLoginInfo either returns true or throws, so the constructor either fails or
            // stores the login and creates ftpStatus (the field is always null at this point).
            if (this.CheckLoginInfo(loginInfo))
            {
                this.loginInfo = loginInfo;
                if (ftpStatus == null)
                    ftpStatus = new FtpStatus();
            }
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="type"></param>
        /// <param name="operatePath"></param>
        /// <returns></returns>
        private bool Connect(string type,string operatePath)
        {
            // Only builds and configures the request; no FTP traffic happens until a caller calls
            // GetResponse. Any exception while building the URI or request is logged and turned
            // into false, and callers then skip that file.
            try
            {
                // The port in loginInfo is placed in the URI, so the request goes to the
                // configured Port.
                Uri uri = new Uri(string.Format("ftp://{0}:{1}/{2}", loginInfo.Ip, loginInfo.Port, operatePath));

                TextLog.Instance.WriteDebugLog("正在创建Ftp服务连接");
                ftpStatus.Request = (FtpWebRequest)WebRequest.Create(uri);               
                ftpStatus.Request.Method = type;
                // Binary transfer keeps the file bytes unchanged.
                ftpStatus.Request.UseBinary = true;
                // Active mode: the server opens the data connection back to this machine. With
                // KeepAlive off, the control connection closes after each request, so the SIZE and
                // RETR for one file log in separately.
                ftpStatus.Request.UsePassive = false;                
                ftpStatus.Request.KeepAlive = false;     
                ftpStatus.Request.Credentials = new NetworkCredential(loginInfo.UserID, loginInfo.Password);
                TextLog.Instance.WriteDebugLog("Ftp服务创建成功");
                return true ;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                return false ;
            }
        }

        /// <summary>
        /// All raisers pass null as sender, and the parameterless events also pass null EventArgs,
        /// so handlers must not use either argument.
        /// </summary>
        private void OnSetMaxValue(TArgs<int, string> e)
        {
            if (SetMaxValue != null)
                SetMaxValue(null, e);
        }

        private void OnAllEnd()
        {
            if (AllEnd != null)
                AllEnd(null, null);
        }

        private void OnSetValue()
        {
            if (SetValue != null)
                SetValue(null, null);
        }

        private void OnOneEnd(TArgs<string> e)
        {
            if (OneEnd != null)
                OneEnd(null, e);
        }

        private void OnDownloadError(TArgs<string> e)
        {
            if (DownloadError != null)
                DownloadError(null, e);      
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="fileInfos">文件路径：（文件全路径，文件名）</param>
        public void DownLoad(Dictionary<string , KeyValuePair<string,string>> fileInfos)
        {
            // Any exception stops the whole loop, is reported once through DownloadError, and
            // skips AllEnd. A Connect failure only skips that file.
            try
            {
                //遍历文件属性dic
                foreach (KeyValuePair<string, KeyValuePair<string, string>> t in fileInfos)
                {
                    // The key is used both as the remote FTP path and as the local file name
                    // relative to the download folder. The value appears only in log text.
                    string uri = t.Key;
                    //获取当前下载文件大小
                    GetFileSize(uri);
                    //如果连接创建成功
                    if (Connect("RETR", uri))
                    {
                        //获取本地应该存的路径
                        string floderPath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "gs5g04", "gs5s03");
                        // Example: base "C:\app\" and key "a\b.doc" give
                        // "C:\app\gs5g04\gs5s03\a\b.doc". GetFullPath does not need the folder to
                        // exist, so this can run before the folder is created.
                        string fullFilePath = GetLocalFilePath(floderPath, uri);
                        if (!Directory.Exists(floderPath))
                        {
                            Directory.CreateDirectory(floderPath);
                        }

                        //创建ftp服务下的response
                        ftpStatus.Response = ftpStatus.Request.GetResponse() as FtpWebResponse;
                        ftpStatus.WriteStream = new FileStream(fullFilePath, FileMode.Create, FileAccess.Write);
                        ftpStatus.ReadStream = ftpStatus.Response.GetResponseStream();
                        TextLog.Instance.WriteDebugLog("正在下载投标文件" + t.Value);
                        // Copies the whole response to disk and disposes ftpStatus. OneEnd is
                        // raised only after that, with the remote path as its argument.
                        GetResponseStreamCallBack();
                        OnOneEnd(new TArgs<string>(uri));
                        TextLog.Instance.WriteDebugLog("投标文件" + t.Value + "下载完毕");
                    }
                }
                OnAllEnd();
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                OnDownloadError(new TArgs<string>(string.Format("FTP Server {0} 连接超时，请检查设置；\r\n原因为：{1}", loginInfo.Ip, ex.Message)));
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="fileInfos">投标文件：投标文件（需要去除前辍tmp）</param>
        public void DownLoad(Dictionary<string, string> fileInfos)
        {
            try
            {
                // Only the value is used, as the remote path. Errors raise no events; they are
                // logged and rethrown as a new Exception carrying the server IP.
                foreach (KeyValuePair<string, string> t in fileInfos)
                {
                    //设置ftp请求
                    if (this.Connect("RETR", t.Value))
                    {
                        //设置存储文件的文件夹
                        string floderPath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "gs5g04", "gs5s03");
                        // Every "tmp" anywhere in the name is removed. For example, "tmpbid.doc"
                        // becomes "bid.doc" and "a_tmp_b.doc" becomes "a__b.doc".
                        string fullFilePath = GetLocalFilePath(floderPath, t.Value.Replace("tmp", ""));

                        if (!Directory.Exists(floderPath))
                        {
                            Directory.CreateDirectory(floderPath);
                        }


                        // FileMode.Create creates or truncates the local file before GetResponse
                        // runs, so a failed server request leaves an empty file at fullFilePath.
                        ftpStatus.WriteStream = new FileStream(fullFilePath, FileMode.Create, FileAccess.Write);
                        ftpStatus.Response = ftpStatus.Request.GetResponse() as FtpWebResponse;
                        ftpStatus.ReadStream = ftpStatus.Response.GetResponseStream();
                        TextLog.Instance.WriteDebugLog("正在下载投标文件" + t.Value);
                        GetResponseStreamCallBack();
                        TextLog.Instance.WriteDebugLog("投标文件" + t.Value + "下载完毕");
                    }
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                throw new Exception(string.Format("FTP Server {0} 连接超时，请检查设置；\r\n原因为：{1}", loginInfo.Ip, ex.Message));
            }
        }

        #region 内部方法

        /// <summary>
        /// 获取文件在本地文件夹中的完整路径
        /// </summary>
        private string GetLocalFilePath(string folderPath, string fileName)
        {
            // Normalises the folder to an absolute path ending in exactly one separator. For
            // example, "C:\x\" and "C:\x" both become "C:\x\".
            string root = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(root + fileName);
            // A name that resolves outside the folder is rejected. For example, "..\y.doc" under
            // "C:\x\" resolves to "C:\y.doc", which lacks the prefix, so an exception is thrown.
            // The comparison ignores case.
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Invalid file name: " + fileName);
            return fullPath;
        }

        /// <summary>
        /// 数据向本地文件的写入
        /// </summary>
        private void GetResponseStreamCallBack()
        {
            try
            {
                do
                {
                    // BufferStatus provides the buffer and counters. Read can return fewer bytes
                    // than BufferLength, so only ReadByte bytes are written each round.
                    BufferStatus.ReadByte = ftpStatus.ReadStream.Read(BufferStatus.Buffer, 0, BufferStatus.BufferLength);


                    // Read returns 0 at the end of the stream, which ends the loop.
                    // ProgressControlByte is reset so the next file starts from 0.
                    if (BufferStatus.ReadByte < 1)
                    {
                        if (BufferStatus.ProgressControlByte > 0)
                        {
                            BufferStatus.ProgressControlByte = 0;
                        }
                        break;
                    }

                    ftpStatus.WriteStream.Write(BufferStatus.Buffer, 0, BufferStatus.ReadByte);


                    // ProgressControlByte keeps the bytes left over past whole buffers. With
                    // BufferLength 4096, reads of 1000 and 3500 give 1000 and then 4500 - 4096 =
                    // 404.
                    BufferStatus.ProgressControlByte += BufferStatus.ReadByte;
                    if (BufferStatus.ProgressControlByte >= BufferStatus.BufferLength)
                    { BufferStatus.ProgressControlByte -= BufferStatus.BufferLength; }
                } while (BufferStatus.ReadByte != 0);

                // ftpStatus.Dispose runs on both success and failure. The rethrown exception keeps
                // only the message, not the original stack trace.
                ftpStatus.Dispose();
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                ftpStatus.Dispose();

                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获取下载文件的大小
        /// </summary>
        /// <param name="fileName">文件名</param> 
        public void GetFileSize(string fileName)
        {
            try
            {
                if (Connect("SIZE", fileName))
                {
                    // For a SIZE request, ContentLength of the response carries the remote file
                    // size.
                    long fileSize = ftpStatus.Request.GetResponse().ContentLength;
                    // Number of buffer-sized reads, rounded up. For example, 10000 bytes with a
                    // 4096 buffer gives 2 with remainder 1808, so 3.
                    long counter = fileSize / BufferStatus.BufferLength;
                    if ((fileSize % BufferStatus.BufferLength) != 0L)
                        counter++;

                    ftpStatus.Dispose();
                }

            }
            catch (Exception ex)
            {
                ftpStatus.Dispose();
                TextLog.Instance.WriteDebugLog("FTP GetFileSize: " + ex.Message);
                OnDownloadError(new TArgs<string>(string.Format("FTP Server {0} 连接超时，请检查设置；\r\n原因为：{1}", loginInfo.Ip, ex.Message)));
            }
        }


        /// <summary>
        /// 检测登录信息是否为Null
        /// </summary>
        /// <param name="loginInfo">登录信息</param>
        /// <returns>true 可用，false 不可用</returns>
        private bool CheckLoginInfo (WebRequestUserToken loginInfo)
        {
            // Fields are checked in order (IP, port, user, password), and the first empty one
            // throws. The port is checked through its string form.
            if (string.IsNullOrEmpty(loginInfo.Ip))
                throw new Exception("IP is null");
            else if (string.IsNullOrEmpty(loginInfo.Port.ToString()))
                throw new Exception("Point is null");
            else if (string.IsNullOrEmpty(loginInfo.UserID))
                throw new Exception("UserID is null");
            else if (string.IsNullOrEmpty(loginInfo.Password))
                throw new Exception("Password is null");
            else
                return true;
        }

        #endregion 内部方法
    }
}
