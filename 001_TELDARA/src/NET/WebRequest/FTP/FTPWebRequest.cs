/*
 * Wraps the framework's FtpWebRequest to upload, download, list, create folders and query file
 * sizes on the server given by an FtpLoginInfo. Every operation calls Connect, which builds a
 * fresh request and stores it in the single shared ftpState, so each call replaces whatever
 * request and streams the previous one left there. Upload and Download loop over the FileNames
 * list and start an asynchronous transfer. A callback pumps chunks through the shared BufferStatus
 * buffer, then signals ftpState.Wait when the stream ends or fails; the calling thread blocks on
 * it and rethrows any captured exception. Listing calls send LIST and parse Unix-style lines with
 * GetDirOrFile and CutString, while the Ready, Running, OnceComplete and AllComplete events report
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using TELDARA.NET.WebRequest.Interface;
using TELDARA.ARGS;
using TELDARA.SYSTEM.Math;
using TELDARA.IO;
using TELDARA.SYSTEM.Convert;
using TELDARA.LOG;

namespace TELDARA.NET.WebRequest.FTP
{
    /// <summary>
    /// FTP web请求
    /// </summary>
    public class FTPWebRequest : IWebRequest,IWebRequestEvent
    {

        #region 全局变量
        /// <summary>
        /// ftp的登录信息
        /// </summary>
        private FtpLoginInfo ftpLoginInfo = null;

        /// <summary>
        /// ftp状态
        /// </summary>
        private FtpState ftpState = null;

        /// <summary>
        /// 文件名集合
        /// </summary>
        private IList<FileNames> fileNames = null;
        #endregion

        #region 构造func
        /// <summary>
        /// 构造func
        /// </summary>
        /// <param name="info">ftp登录信息</param>
        public FTPWebRequest(FtpLoginInfo info)
        {
            // CheckLoginInfo either returns true or throws, so invalid login info makes the
            // constructor throw rather than leave a half-built instance.
            if (CheckLoginInfo(info))
            {
                ftpLoginInfo = info;

                // Creates the one FtpState that every operation on this instance reuses for its
                // request, response, streams, wait handle and error.
                if (ftpState == null)
                    ftpState = new FtpState();
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 文件名集合
        /// </summary>
        public IList<FileNames> FileNames
        {
            // Created lazily so callers can Add entries through the property without assigning a
            // list first.
            get
            {
                if (fileNames == null)
                    fileNames = new List<FileNames>();

                return fileNames;
            }
            // Assigning null is allowed; the next get creates a new empty list.
            set { fileNames = value; }
        }
        #endregion

        #region 检测登录信息方法
        /// <summary>
        /// 检测登录信息方法
        /// </summary>
        private bool CheckLoginInfo(FtpLoginInfo info)
        {
            // Fields are checked in the order Ip, UserName, Password, and the first empty one
            // throws a plain Exception; the method never returns false.
            if (string.IsNullOrEmpty(info.Ip))
                throw new Exception("IP is null");

            if (string.IsNullOrEmpty(info.UserName))
                throw new Exception("UserID is null");

            if (string.IsNullOrEmpty(info.Password))
                throw new Exception("Password is null");

            return true;
        }
        #endregion

        #region 连接FTP服务器
        /// <summary>
        /// 连接FTP服务器
        /// </summary>
        /// <param name="type">操作类型</param>
        /// <param name="operatePath">操作路径</param>
        /// <returns>返回连接状态</returns>
        private bool Connect(string type, string operatePath)
        {
            try
            {
                string requestUriString = string.Format("ftp://{0}/{1}", ftpLoginInfo.Ip, operatePath);
                Uri requestUri = new Uri(requestUriString);
                ftpState.Request = (FtpWebRequest)System.Net.WebRequest.Create(requestUri);
                // type is the FTP command; this class passes STOR, RETR, LIST, MKD or SIZE.
                ftpState.Request.Method = type;
                // Binary mode transfers file bytes unchanged, without line-ending conversion.
                ftpState.Request.UseBinary = true;
                ftpState.Request.Credentials = new NetworkCredential(ftpLoginInfo.UserName, ftpLoginInfo.Password);
                // Clears any error left by an earlier transfer so Upload or Download does not
                // rethrow a stale exception.
                ftpState.Ex = null;

                return true;
            }
            catch (Exception ex)
            {
                // A bad URI or request setup is only logged; callers see false and skip the
                // operation without an exception.
                TextLog.Instance.WriteDebugLog(ex.Message);
                return false;
            }
        }
        #endregion

        #region 上传
        /// <summary>
        /// 上传
        /// </summary>
        /// <exception cref="Exception">
        /// 未设置源文件完整路径名
        /// </exception>
        public void Upload()
        {
            foreach (var item in fileNames)
            {
                if (string.IsNullOrEmpty(item.LocalFileName))
                    throw new Exception("fileName is wrong");

                // The bare file name is only used in the Ready event arguments.
                string fileName = Path.GetFileName(item.LocalFileName);

                // Kept in ftpState so the request-stream callback, running on another thread, can
                // read from it.
                ftpState.ReadStream = new FileStream(item.LocalFileName, FileMode.Open, FileAccess.Read);
                // The chunk count from MathCalculate.CalculatePage is sent with Ready so listeners
                // can size progress; Running then fires once per chunk written.
                int count = MathCalculate.CalculatePage(ftpState.ReadStream.Length, BufferStatus.BufferLength);
                OnReady(new TArgs<object[]>(new object[] { fileName, count }));

                // The remote name becomes the URI path of the STOR request.
                if (Connect("STOR", item.RemoteFileName))
                {
                    // The whole copy happens inside BeginGetRequestStreamCallback on a callback
                    // thread; this thread only starts it.
                    ftpState.Request.BeginGetRequestStream(new AsyncCallback(BeginGetRequestStreamCallback), null);
                    // Blocks until the callback signals either end of file or failure.
                    ftpState.Wait.WaitOne();
                    // An exception captured by Fail is rethrown here, which stops the loop, so
                    // later files and AllComplete are never reached.
                    if (ftpState.Ex != null) throw ftpState.Ex;
                    OnOnceComplete(new TArgs<object[]>(null));
                }
            }

            // Raised after the loop, including when the list is empty.
            OnAllComplete(new TArgs<object[]>(null));
        }
        #endregion

        #region 异步获取请求流的回调
        /// <summary>
        /// 异步获取请求流的回调
        /// </summary>
        /// <param name="ar">异步信号</param>
        private void BeginGetRequestStreamCallback(IAsyncResult ar)
        {
            try
            {
                // EndGetRequestStream yields the stream whose written bytes are sent to the server
                // as the STOR data.
                ftpState.WriteStream = ftpState.Request.EndGetRequestStream(ar);

                do
                {
                    // Reads into the shared BufferStatus buffer and records the byte count there
                    // as well.
                    BufferStatus.ReadBytes = ftpState.ReadStream.Read(BufferStatus.Buffer, 0, BufferStatus.BufferLength);
                    if (BufferStatus.ReadBytes < 1)
                    {
                        // A read of zero means the local file is exhausted; ftpState is disposed
                        // before the signal so its resources are released before Upload goes on to
                        // the next file.
                        ftpState.Dispose();
                        ftpState.Wait.Set();
                        // The short sleep between Set and Reset gives the thread blocked in
                        // WaitOne time to wake before the event is cleared for the next transfer.
                        System.Threading.Thread.Sleep(10);
                        ftpState.Wait.Reset();
                        break;
                    }
                    else
                    {
                        // Only ReadBytes bytes are written, since the final chunk can be shorter
                        // than the buffer.
                        ftpState.WriteStream.Write(BufferStatus.Buffer, 0, BufferStatus.ReadBytes);
                        OnRunning(new TArgs<object[]>(null));
                    }

                } while (BufferStatus.ReadBytes > 0);
            }
            catch (Exception ex)
            {
                // Any failure during the copy goes to Fail so the waiting Upload wakes up instead
                // of blocking forever.
                Fail(ex);
            }
        }
        #endregion

        #region 下载
        /// <summary>
        /// 下载
        /// </summary>
        /// <exception cref="Exception">
        /// 未设置源文件完整路径名
        /// </exception>
        public void Download(string saveName)
        {
            foreach (var item in fileNames)
            {
                if (string.IsNullOrEmpty(item.RemoteFileName))
                    throw new Exception("fileName is wrong");

                // The size comes from a separate SIZE request made before RETR, and it only feeds
                // the chunk count for Ready.
                long size = GetSizeByName(item.RemoteFileName);
                int count = MathCalculate.CalculatePage(size, BufferStatus.BufferLength);
                OnReady(new TArgs<object[]>(new object[] { item.RemoteFileName, count }));

                if (Connect("RETR", item.RemoteFileName))
                {
                    // GetResponse opens the download synchronously; only the reading of its stream
                    // is asynchronous.
                    ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                    ftpState.ReadStream = ftpState.Response.GetResponseStream();
                    ftpState.WriteStream = new FileStream(saveName, FileMode.Create);
                    // Starts a read chain: each BeginReadCallback writes its chunk and issues the
                    // next BeginRead until a read returns zero.
                    ftpState.ReadStream.BeginRead(BufferStatus.Buffer, 0, BufferStatus.BufferLength, new AsyncCallback(BeginReadCallback), null);
                    ftpState.Wait.WaitOne();
                    // Same as Upload: a captured failure is rethrown and ends the loop before
                    // OnceComplete and AllComplete.
                    if (ftpState.Ex != null) throw ftpState.Ex;
                    OnOnceComplete(new TArgs<object[]>(null));
                }
            }

            OnAllComplete(new TArgs<object[]>(null));
        }
        #endregion

        #region 异步读取方法回调
        /// <summary>
        /// 异步读取方法回调
        /// </summary>
        /// <param name="ar">异步信号</param>
        private void BeginReadCallback(IAsyncResult ar)
        {
            #region 读取流
            try
            {
                // EndRead returns the bytes placed in the shared buffer by the BeginRead that
                // triggered this callback; zero marks the end of the response stream.
                BufferStatus.ReadBytes = ftpState.ReadStream.EndRead(ar);
                if (BufferStatus.ReadBytes > 0)
                {
                    ftpState.WriteStream.Write(BufferStatus.Buffer, 0, BufferStatus.ReadBytes);
                    OnRunning(new TArgs<object[]>(null));
                    // The next read is started from inside the callback, so the download proceeds
                    // as a chain of callbacks rather than a loop.
                    ftpState.ReadStream.BeginRead(BufferStatus.Buffer, 0, BufferStatus.BufferLength, new AsyncCallback(BeginReadCallback), null);
                }
                else
                {
                    // End of stream: dispose, then signal and reset with the same brief sleep as
                    // the upload path.
                    ftpState.Dispose();
                    ftpState.Wait.Set();
                    System.Threading.Thread.Sleep(10);
                    ftpState.Wait.Reset();
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
            #endregion
        }

        /// <summary>
        /// A transfer that fails on the callback's thread hands its exception to the waiting
        /// Upload or Download, which throws it.
        /// </summary>
        private void Fail(Exception ex)
        {
            // The exception is stored before Set so the woken thread finds it in ftpState.Ex as
            // soon as WaitOne returns.
            ftpState.Ex = ex;
            ftpState.Dispose();
            ftpState.Wait.Set();
            System.Threading.Thread.Sleep(10);
            ftpState.Wait.Reset();
        }
        #endregion

        #region 获取指定路径下的目录
        /// <summary>
        /// 获取指定路径下的目录
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <returns>该路径下的目录信息</returns>
        public IList<FtpFileStruct> GetFtpFolder(string filePath)
        {
            // Stays empty if Connect fails.
            IList<FtpFileStruct> fileList = new List<FtpFileStruct>();

            if (Connect("LIST", filePath))
            {
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                ftpState.ReadStream = ftpState.Response.GetResponseStream();

                // Flag "d" keeps only lines whose permission field starts with d, i.e.
                // directories.
                fileList = GetDirOrFile(ftpState.ReadStream, "d");

                ftpState.Dispose();
                ftpState.Response.Close();
            }

            return fileList;
        }
        #endregion

        #region 获取文件
        /// <summary>
        /// 获取指定路径下的文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>该路径下的文件所有信息</returns>
        public IList<FtpFileStruct> GetFtpFile(string filePath)
        {
            IList<FtpFileStruct> fileList = new List<FtpFileStruct>();

            if (Connect("LIST", filePath))
            {
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                ftpState.ReadStream = ftpState.Response.GetResponseStream();

                // Flag "-" keeps only regular-file lines.
                fileList = GetDirOrFile(ftpState.ReadStream, "-");

                ftpState.Dispose();
                ftpState.Response.Close();
            }

            return fileList;
        }
        #endregion

        #region 获取FTP上所有文件和目录信息
        /// <summary>
        /// 获取FTP上所有文件和目录信息
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <returns>该路径下的文件和目录信息</returns>
        public IList<FtpFileStruct> GetFtpAll(string filePath)
        {
            IList<FtpFileStruct> fileList = new List<FtpFileStruct>();

            if (Connect("LIST", filePath))
            {
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                ftpState.ReadStream = ftpState.Response.GetResponseStream();

                // An empty flag skips the type filter, so files, folders and links are all
                // returned.
                fileList = GetDirOrFile(ftpState.ReadStream, "");

                ftpState.Dispose();
                ftpState.Response.Close();
            }

            return fileList;
        }
        #endregion

        #region 创建文件夹
        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="folderName">文件夹名</param>
        public void CreateFolder(string folderName)
        {
            // Paths use backslashes, e.g. "a\\b\\c" splits into [a, b, c], giving dirName "c" and
            // parent filePath "a\\b\\"; a name made only of backslashes leaves dirs empty and
            // indexing it throws.
            if (string.IsNullOrEmpty(folderName))
                throw new Exception("待创建的文件目录名不能为空");

            //截取并组成当前文件目录路径
            string filePath = string.Empty;
            //截取待创建的文件目录
            string[] dirs = folderName.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            //获取待创建的文件目录的名称
            string dirName = dirs[dirs.Length - 1];

            //组成当前文件目录路径
            for (int i = 0; i < dirs.Length - 1; i++)
            {
                filePath += string.Format("{0}\\", dirs[i]);
            }

            //检测待创建的文件目录是否已经存在
            IList<FtpFileStruct> ftpFiles = GetFtpFolder(filePath);
            foreach (var item in ftpFiles)
            {
                // The comparison is case-sensitive and only checks folder entries, because
                // GetFtpFolder filters on "d".
                if (item.FileName.Equals(dirName))
                {
                    TextLog.Instance.WriteInfoLog("文件夹已经存在");
                    return;
                }
            }

            // MKD is sent with the full original folderName, not the rebuilt parent path.
            if (Connect("MKD", folderName))
            {
                // GetResponse is what actually executes the MKD command; the response is closed
                // and both references cleared afterwards.
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                ftpState.Response.Close();
                ftpState.Response = null;
                ftpState.Request = null;
            }
        }
        #endregion

        #region 获取文件大小
        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="name">文件名</param>
        /// <returns>文件大小</returns>
        public long GetSizeByName(string name)
        {
            // Returns 0 when Connect fails.
            long fileSize = 0;
            if (Connect("SIZE", name))
            {
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                // For a SIZE request, the response's ContentLength carries the size the server
                // reported.
                fileSize = ftpState.Response.ContentLength;
                ftpState.Response.Close();
                ftpState.Response = null;
                ftpState.Request = null;
            }
            return fileSize;
        }
        #endregion

        #region IWebRequestEvent

        #region 准备事件
        /// <summary>
        /// 准备事件
        /// </summary>
        public event EventHandler<TArgs<object[]>> Ready;
        #endregion

        #region 运行中事件
        /// <summary>
        /// 运行中事件
        /// </summary>
        public event EventHandler<TArgs<object[]>> Running;
        #endregion

        #region 当个运行完成事件
        /// <summary>
        /// 当个运行完成事件
        /// </summary>
        public event EventHandler<TArgs<object[]>> OnceComplete;
        #endregion

        #region 所有运行完成事件
        /// <summary>
        /// 所有运行完成事件
        /// </summary>
        public event EventHandler<TArgs<object[]>> AllComplete;
        #endregion

        #region 错误事件
        /// <summary>
        /// 错误事件
        /// </summary>
        public event EventHandler<TArgs<object[]>> Error;
        #endregion

        #region 事件回调
        #region 准备
        /// <summary>
        /// All events are raised with a null sender, so handlers cannot tell which instance raised
        /// them.
        /// </summary>
        protected virtual void OnReady(TArgs<object[]> e)
        {
            if (Ready != null)
                Ready(null, e);
        }
        #endregion

        #region 运行中
        protected virtual void OnRunning(TArgs<object[]> e)
        {
            if (Running != null)
                Running(null, e);
        }
        #endregion

        #region 运行完当个执行过程
        protected virtual void OnOnceComplete(TArgs<object[]> e)
        {
            if (OnceComplete != null)
                OnceComplete(null, e);
        }
        #endregion

        #region 运行完成
        protected virtual void OnAllComplete(TArgs<object[]> e)
        {
            if (AllComplete != null)
                AllComplete(null, e);
        }
        #endregion

        #region 错误
        protected virtual void OnError(TArgs<object[]> e)
        {
            if (Error != null)
                Error(null, e);
        }
        #endregion
        #endregion
        #endregion

        #region 取得目录和文件信息
        /// <summary>
        /// 取得目录和文件信息流的处理方法
        /// </summary>
        /// <param name="s">文件流</param>
        /// <param name="flag">参数标识</param>
        private IList<FtpFileStruct> GetDirOrFile(Stream s, string flag)
        {
            // Expects Unix ls -l style lines; text is decoded with the system default encoding.
            StreamReader sr = new System.IO.StreamReader(s, Encoding.Default);
            IList<FtpFileStruct> fileList = new List<FtpFileStruct>();

            while (!sr.EndOfStream)
            {
                string sourceStr = sr.ReadLine();
                // Skips blank lines and the "total" summary line that ls -l listings begin with.
                if (string.IsNullOrEmpty(sourceStr) || sourceStr.StartsWith("total"))
                {
                    continue;// skip blank and summary rows
                }
                else
                {

                    #region 去除文件类型
                    string fileTypeStr = string.Empty;
                    string tmpStr = string.Empty;
                    // The first token is the permission string, e.g. "drwxr-xr-x" or "-rw-r--r--";
                    // its first character gives the entry type.
                    sourceStr = CutString(sourceStr, " ", out fileTypeStr);
                    //如果为空或不是以标志标志开始的符号则说是文件类型不符合进入下一次循环
                    if (!string.IsNullOrEmpty(flag) && !fileTypeStr.StartsWith(flag))
                    {
                        continue;
                    }
                    #endregion

                    #region 判断是文件或是文件夹
                    FtpFileStruct fileModel = new FtpFileStruct();
                    if (fileTypeStr.StartsWith("d")) fileModel.IsFolder = true;
                    #endregion

                    #region 去除无用字段
                    //去除无用字段
                    sourceStr = CutString(sourceStr, " ", out fileTypeStr);
                    // For "-rw-r--r-- 1 owner group 1024 Jan 05 10:30 a.txt", the four cuts here
                    // yield "1", "owner", "group" and finally "1024", so fileTypeStr holds the
                    // size afterwards.
                    sourceStr = CutString(sourceStr, " ", out fileTypeStr);
                    sourceStr = CutString(sourceStr, " ", out fileTypeStr);
                    sourceStr = CutString(sourceStr, " ", out fileTypeStr);
                    #endregion

                    #region 取得文件大小
                    // Converts the size token, passing 0 as the second argument.
                    fileModel.FileSize = ConvertInstance.ToInt64(fileTypeStr, 0);
                    #endregion

                    #region 取得文件和文件夹的时间
                    // Month and day are joined without a space, e.g. "Jan" + "05" becomes "Jan05"
                    // before parsing.
                    sourceStr = CutString(sourceStr, " ", out fileTypeStr);
                    tmpStr += fileTypeStr;
                    sourceStr = CutString(sourceStr, " ", out fileTypeStr);
                    tmpStr += fileTypeStr;
                    DateTime d1 = System.Convert.ToDateTime(tmpStr);

                    // The next token is parsed separately for its time, e.g. "10:30".
                    sourceStr = CutString(sourceStr, " ", out fileTypeStr);
                    tmpStr = fileTypeStr;
                    DateTime d2 = System.Convert.ToDateTime(tmpStr);

                    // The date parts come from d1 and hour and minute from d2, with seconds set to
                    // zero.
                    fileModel.UploadTime = new DateTime(d1.Year, d1.Month, d1.Day, d2.Hour, d2.Minute, 0);
                    #endregion

                    #region:add file name to list
                    // Whatever follows the time is taken as the name, so names containing spaces
                    // stay whole.
                    fileModel.FileName = sourceStr;
                    if (sourceStr == "." || sourceStr == "..")
                        continue;
                    fileList.Add(fileModel);
                    #endregion
                }
            }

            return fileList;
        }
        #endregion

        #region 分割字符串，将以指定字符分割的第一部分分离出来
        /// <summary> 
        /// 切割字符串
        /// </summary> 
        /// <param name="sourceStr">需要分割的原始字符串</param> 
        /// <param name="str">以此字符作为分割符</param> 
        /// <param name="value">切割掉的字符串</param> 
        /// <returns>切割剩余的字符串</returns> 
        private string CutString(string sourceStr, string str, out string value)
        {
            // Splits at the first separator: "1  owner x" gives value "1" and returns "owner x"
            // after trimming; if the separator is absent, IndexOf returns -1 and Substring throws.
            int i = sourceStr.IndexOf(str);
            value = sourceStr.Substring(0, i);//被切割掉的字符串
            return sourceStr.Substring(i).Trim();//返回剩余的字符串
        }
        #endregion
    }
}
