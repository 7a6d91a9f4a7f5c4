/*
 * Uploads local files to an FTP server one after another. Upload opens each file, raises
 * SetMaxValue with its number of 64 KB chunks, starts an asynchronous request-stream call and
 * blocks on the shared FtpStatus wait event. The callback copies the chunks to the server, raising
 * SetValue for each one, then closes both streams and signals. Upload then raises OneEnd for the
 * file, or, if the callback set the failed flag, raises EndSet with false and stops.
 * FtpLoginSetting exposes stored connection settings, and LoginInfo is checked when the uploader
 * is built.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TELDARA.ARGS;
using System.Collections.Generic;
using System.Threading;
using TELDARA.LOG;
using TELDARA.IO.Ini;

namespace Off_Line_Tools.PubControl.Upload
{
    /// <summary>
    /// Wraps the FTP address, login name and password kept by the settings base class; each getter
    /// throws with a message asking for the value when it is null or empty.
    /// </summary>
    public class FtpLoginSetting : APIIniSetting
    {
        public FtpLoginSetting()
        {

        }
        public string FtpIP
        {
            get
            {
                string ip = this["FtpIP"];
                // On a missing value the getter writes an empty string back under the key and then
                // throws, so the property never returns an empty address.
                if (string.IsNullOrEmpty(ip))
                {
                    ip = string.Empty;
                    this["FtpIP"] = ip;
                    throw new Exception("请先设置Ftp连接IP");
                }
                return ip;
            }
            set
            {
                this["FtpIP"] = value;
            }
        }

        public string UserName
        {
            get
            {
                string userName = this["UserName"];
                if (string.IsNullOrEmpty(userName))
                {
                    userName = string.Empty;
                    this["UserName"] = userName;
                    throw new Exception("请先设置Ftp登录ID");
                }
                return userName;
            }
            set
            {
                this["UserName"] = value;
            }
        }

        public string Password
        {
            get
            {
                string psw = this["Password"];
                if (String.IsNullOrEmpty(psw))
                {
                    psw = string.Empty;
                    this["Password"] = psw;
                    throw new Exception("请先设置Ftp登录密码");
                }
                return psw;
            }
            set
            {
                this["Password"] = value;
            }
        }
    }

    public class UplaodByFtp
    {
        /// <summary>
        /// Created once in the constructor and reused for each file, so its wait event, buffer and
        /// streams are shared by Upload and the callback.
        /// </summary>
        private FtpStatus ftpStatus;

        /// <summary>
        /// 设置最大值
        /// </summary>
        public event EventHandler<TArgs<int, string>> SetMaxValue;
        /// <summary>
        /// 修改进度条
        /// </summary>
        public event EventHandler SetValue;
        /// <summary>
        /// 单个文件上传结束
        /// </summary>
        public event EventHandler<TArgs<string, string>> OneEnd;
        /// <summary>
        /// 结束进度条
        /// </summary>
        public event EventHandler<TArgs<bool>> EndSet;
        /// <summary>
        /// 抛出错误
        /// </summary>
        public event EventHandler<TArgs<string>> Error;

        private LoginInfo loginInfo;
        // Set by the upload callback when a file fails, so Upload stops and reports failure.
        private bool failed;

        /// <summary>
        /// CheckLoginInfo either throws or returns true, so a constructed instance always has
        /// loginInfo and ftpStatus set.
        /// </summary>
        public UplaodByFtp(LoginInfo loginInfo)
        {
            if (this.CheckLoginInfo(loginInfo))
            {
                this.loginInfo = loginInfo;
                if (ftpStatus == null)
                    ftpStatus = new FtpStatus();
            }
        }
        /// <summary>
        /// Each event is raised with a null sender; SetValue, and Error from the callback, may run
        /// on the thread that completes the asynchronous request rather than on the one that called
        /// Upload.
        /// </summary>
        private void OnSetMaxValue(TArgs<int, string> e)
        {
            if (SetMaxValue != null)
                SetMaxValue(null, e);
        }
        private void OnSetValue()
        {
            if (SetValue != null)
                SetValue(null, null);
        }
        private void OnEndSet(TArgs<bool> e)
        {
            if (this.EndSet != null)
                this.EndSet(null, e);
        }
        private void OnOneEnd(TArgs<string, string> e)
        {
            if (this.OneEnd != null)
                this.OneEnd(null, e);
        }
        private void OnError(TArgs<string> e)
        {
            if (this.Error != null)
                this.Error(null, e);
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="fileNames">上传的文件文件集合</param>
        public void Upload(IList<FileNameInfo> fileNames)
        {
            // Any exception goes to the debug log and is raised as Error, followed by EndSet
            // with false.
            try
            {
                // Cleared on each call so that a failure from an earlier Upload does not stop this
                // one.
                failed = false;
                foreach (var fileInfo in fileNames)
                {
                    ftpStatus.OpenStream = new FileStream(fileInfo.FilePath, FileMode.Open);
                    long total = ftpStatus.OpenStream.Length;

                    // The chunk count is the length divided by the buffer size, rounded up: a
                    // 150,000-byte file gives 150000 / 65536 = 2 with remainder 18,928, so 3
                    // chunks and 3 SetValue ticks. An empty file gives 0.
                    long newBuffer = total / ftpStatus.bufferLength;
                    if (total % ftpStatus.bufferLength != 0)
                        newBuffer++;
                    string fileName = Path.GetFileName(fileInfo.FilePath);
                    OnSetMaxValue(new TArgs<int, string>((int)newBuffer, fileName));

                    //绝对路径
                    string uri = string.Format("ftp://{0}:{1}/{2}", loginInfo.Ip, loginInfo.Point, fileInfo.FileName);

                    // The file is stored under FileName on the server, with Point used as the
                    // port, while the local copy is read from FilePath; a string that does not
                    // form a valid URI makes the Uri constructor throw into the catch below.
                    Uri path = new Uri(uri);
                    ftpStatus.Request = (FtpWebRequest)WebRequest.Create(path);
                    // Active mode: the server opens the data connection back to this machine.
                    ftpStatus.Request.UsePassive = false;
                    ftpStatus.Request.Method = WebRequestMethods.Ftp.UploadFile;
                    ftpStatus.Request.Credentials = new NetworkCredential(loginInfo.UserID, loginInfo.Password);

                    ftpStatus.Request.BeginGetRequestStream(new AsyncCallback(this.BeginGetRequestStreamCallBack), ftpStatus);
                    // Blocks this thread until the callback signals end of file or failure.
                    ftpStatus.Wait.WaitOne();
                    // Set by the callback's catch block, which has already raised Error, so only
                    // EndSet follows; a failing file ends the whole batch and the files after it
                    // are not uploaded.
                    if (failed)
                    {
                        OnEndSet(new TArgs<bool>(false));
                        return;
                    }

                    // Raised only after the callback has closed the streams for this file, with
                    // its short name and FileUUID.
                    OnOneEnd(new TArgs<string, string>(fileName, fileInfo.FileUUID));
                }
                OnEndSet(new TArgs<bool>(true));
            }
            catch (Exception ex)
            {
                // Covers failures on this thread, such as a missing local file or a bad URI;
                // failures while writing are handled in the callback itself.
                TextLog.Instance.WriteDebugLog(ex.Message);
                OnError(new TArgs<string>(ex.Message));
                OnEndSet(new TArgs<bool>(false));
            }
        }

        /// <summary>
        /// 异步写入请求流
        /// </summary>
        /// <param name="ar"></param>
        private void BeginGetRequestStreamCallBack(IAsyncResult ar)
        {
            try
            {
                FtpStatus ftpStatus = (FtpStatus)ar.AsyncState;
                ftpStatus.RequestStream = ftpStatus.Request.EndGetRequestStream(ar);

                // Reads and writes up to 64 KB per pass; a read of 0 bytes means end of file.
                do
                {
                    ftpStatus.readBytes = ftpStatus.OpenStream.Read
                        (ftpStatus.buffer, 0, ftpStatus.bufferLength);
                    if (ftpStatus.readBytes < 1)
                    {
                        // Closing the local file and the request stream ends this file's data; the
                        // wait event is then set to release Upload, and after a 50 ms pause it is
                        // reset so that the next file's WaitOne blocks again instead of returning
                        // at once.
                        ftpStatus.Dispose();
                        ftpStatus.Wait.Set();
                        Thread.Sleep(50);
                        ftpStatus.Wait.Reset();
                        break;
                    }
                    ftpStatus.RequestStream.Write(ftpStatus.buffer, 0, ftpStatus.readBytes);
                    // One tick per chunk written, matching the count sent in SetMaxValue.
                    OnSetValue();
                }
                while (ftpStatus.readBytes != 0);
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                // Uses the ftpStatus field, the same object Upload passed as the callback state,
                // since the local variable is out of scope here.
                ftpStatus.Dispose();
                OnError(new TArgs<string>(string.Format("FTP Server {0} 连接超时，请检查设置；\r\n原因为：{1}", loginInfo.Ip, ex.Message)));
                // The flag is set before the event is signalled, so Upload sees it when WaitOne
                // returns.
                failed = true;
                ftpStatus.Wait.Set();
                Thread.Sleep(50);
                ftpStatus.Wait.Reset();
            }

        }

        /// <summary>
        /// 检查上传信息
        /// </summary>
        /// <param name="loginInfo">上传信息</param>
        /// <returns></returns>
        private bool CheckLoginInfo(LoginInfo loginInfo)
        {
            // Checks run in this order and the first empty field throws; the method never returns
            // false.
            if (string.IsNullOrEmpty(loginInfo.Ip))
                throw new Exception("IP is null");
            if (string.IsNullOrEmpty(loginInfo.Point))
                throw new Exception("Point is null");
            if (string.IsNullOrEmpty(loginInfo.UserID))
                throw new Exception("UserID is null");
            if (string.IsNullOrEmpty(loginInfo.Password))
                throw new Exception("Password is null");
            return true;
        }

    }

    /// <summary>
    /// 文件传输状态类
    /// </summary>
    public class FtpStatus : IDisposable
    {
        // 线程事件
        private System.Threading.ManualResetEvent wait;
        // 请求
        private FtpWebRequest request;
        // 请求流
        private Stream requestStream;
        // 本地流
        private Stream openStream;
        /// <summary>
        /// 缓冲区大小
        /// </summary>
        public int bufferLength;
        /// <summary>
        /// 缓冲区
        /// </summary>
        public byte[] buffer;
        /// <summary>
        /// 读取大小
        /// </summary>
        public int readBytes;

        public FtpStatus()
        {
            this.wait = new System.Threading.ManualResetEvent(false);
            // A 64 KB buffer, allocated once and reused for every chunk of every file.
            this.bufferLength = 64 * 1024;
            this.buffer = new byte[this.bufferLength];
        }

        public System.Threading.ManualResetEvent Wait
        {
            get { return wait; }
        }

        public FtpWebRequest Request
        {
            get { return request; }
            set { request = value; }
        }

        public Stream RequestStream
        {
            get { return requestStream; }
            set { requestStream = value; }
        }

        public Stream OpenStream
        {
            get { return openStream; }
            set { openStream = value; }
        }

        /// <summary>
        /// Closes and clears both streams, so a repeat call does nothing; the request and the wait
        /// event stay usable for the next file.
        /// </summary>
        public void Dispose()
        {
            if (this.openStream != null)
            {
                this.openStream.Close();
                this.openStream = null;
            }
            if (this.requestStream != null)
            {
                this.requestStream.Close();
                this.requestStream = null;
            }
        }
    }

    public class LoginInfo
    {
        public LoginInfo()
        {
        }
        public LoginInfo(string ip, string point, string userID, string password)
        {
            this.ip = ip;
            this.point = point;
            this.userID = userID;
            this.password = password;
        }
        private string ip;       //IP
        private string point;    //端口
        private string userID;   //用户名
        private string password; //密码

        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }
        public string Point
        {
            get { return point; }
            set { point = value; }
        }
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }

    /// <summary>
    /// 上传文件的实体类（备份数据）
    /// </summary>
    public class FileNameInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FileNameInfo()
        { }
        /// <summary>
        /// FilePath is the local file read, FileName the remote name, and FileUUID is only passed
        /// back in OneEnd.
        /// </summary>
        private string filePath;
        private string fileUUID;
        private string fileName;

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        public string FileUUID
        {
            get { return fileUUID; }
            set { fileUUID = value; }
        }
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }

}
