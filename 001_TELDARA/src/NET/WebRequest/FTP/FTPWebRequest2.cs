/*
 * Transfers files to and from an FTP server in fixed-size blocks and resumes interrupted transfers
 * from records kept in UnfinishedXml. It also lists, sizes and creates remote entries. Every
 * operation goes through Connect, which builds a fresh FtpWebRequest into the one shared FtpState,
 * so calls on one instance must not overlap. Upload and Download loop over FileNames and raise
 * Ready once per file, Running per block, OnceComplete per finished file and AllComplete at the
 * end, or Error on an exception. The IsStart, IsPause and IsStop setters steer a running loop
 * through flags and FtpState.Wait, and IsStart must be set true before a transfer, because a loop
 * that sees neither start nor pause stops at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;

using TELDARA.ARGS;
using TELDARA.IO;
using TELDARA.LOG;
using TELDARA.NET.WebRequest.Interface;
using TELDARA.SYSTEM.Convert;
using TELDARA.SYSTEM.Math;
using TELDARA.THREAD;
using TELDARA.SYSTEM.String;

namespace TELDARA.NET.WebRequest.FTP
{
    public class FTPWebRequest2 : IWebRequest, IWebRequestEvent
    {
        #region 变量
        private IList<FileNames> fileNames;
        #endregion

        #region 属性
        /// <summary>
        /// 是否正在进行  
        /// </summary>
        public bool IsRunning { get { return isRunning; } set { isRunning = value; } }
        /// <summary>
        /// 停止  
        /// <para>1.先引发等待，2重置其他状态</para>
        /// </summary>
        public bool IsStop
        {
            get { return isStop; }
            set
            {
                // Only true has an effect. Wait is set first so a loop blocked in the pause branch
                // wakes, finds isStart and isPause false and takes the stop branch. Assigning
                // false leaves every flag unchanged.
                if (value)
                {
                    ftpState.Wait.Set();
                    isStop = value;
                    isStart = !value;
                    isPause = !value;
                    isRunning = !value;
                }
            }
        }
        /// <summary>
        /// 开始，  
        /// <para>1.先引发等待，2重置其他状态</para>
        /// </summary>
        public bool IsStart
        {
            get { return isStart; }
            set
            {
                // Only true has an effect. Setting Wait releases a loop paused in WaitOne, and
                // with isStart true that loop goes on reading the next block.
                if (value)
                {
                    ftpState.Wait.Set();
                    isStop = !value;
                    isStart = value;
                    isPause = !value;
                    isRunning = value;
                }
            }
        }
        /// <summary>  
        /// 暂停
        /// <para>1.重置等待，2重置其他状态</para>
        /// </summary>  
        public bool IsPause
        {
            get { return isPause; }
            set
            {
                if (value)
                {
                    // Only true has an effect. Wait is reset before the flags change, so when the
                    // loop next sees isPause it blocks in WaitOne until IsStart or IsStop sets the
                    // event. isRunning is left as it was.
                    ftpState.Wait.Reset();
                    isStop = !value;
                    isStart = !value;
                    isPause = value;
                }
            }
        }

        /// <summary>
        /// Created lazily so callers can add items without assigning a list first; Upload and
        /// Download walk this list in order.
        /// </summary>
        public IList<FileNames> FileNames { get { if (fileNames == null)fileNames = new List<FileNames>(); return fileNames; } set { fileNames = value; } }
        #endregion

        #region 变量
        /// <summary>
        /// Matched by local file name for uploads and by bare remote file name for downloads; a
        /// record with IsSuccess "0" marks a transfer to resume and "1" marks a finished one.
        /// </summary>
        UnfinishedXml unfinishedXml = null;         //断点续传XML
        WebRequestUserToken userToken = null;       //Ftp登录信息
        FtpState ftpState = null;                   //FTP当前状态
        TimeoutInvoke timeoutInvoke = null;         //Timer定时器

        bool isRunning = false;                     //文件处理进程是否正在执行
        /// <summary>
        /// Starts true while isStart starts false, so a transfer begun without setting IsStart
        /// takes the stop branch on its first loop pass.
        /// </summary>
        bool isStop = true;                         //是否终止
        bool isStart = false;                       //是否开始，默认false
        bool isPause = false;                       //是否暂停
        /// <summary>
        /// Set only by the timer handler and cleared by Upload after it reports the bytes counted
        /// since the previous tick.
        /// </summary>
        bool isTimeout = false;                     //每秒中设置当前速度
        #endregion

        #region 构造函数
        public FTPWebRequest2(WebRequestUserToken userToken)
        {
            // CheckLoginInfo throws on a missing IP, user or password rather than returning false,
            // so an invalid token ends construction with an exception and leaves ftpState and
            // unfinishedXml unset.
            if (CheckLoginInfo(userToken))
            {
                this.userToken = userToken;
                if (ftpState == null)
                    ftpState = new FtpState();
                if (unfinishedXml == null)
                    unfinishedXml = new UnfinishedXml();
            }
        }

        public FTPWebRequest2(WebRequestUserToken userToken, bool isListenBytes) : this(userToken)
        {
            // A timer is created only when isListenBytes is true. Its Invoke event sets isTimeout,
            // which lets Upload report bytes per tick; without it the third Running argument is
            // always null.
            if (isListenBytes)
            {
                if (timeoutInvoke == null)
                {
                    timeoutInvoke = new TimeoutInvoke(1000);
                    timeoutInvoke.Invoke += new EventHandler(timeoutInvoke_Invoke);
                }
            }
        }
        #endregion

        #region 纯接口方法
        /// <summary>
        /// 上传文件
        /// </summary>
        public void Upload()
        {
            // The first exception, including a missing local file, aborts the remaining files and
            // is reported through Error. Records already written stay in UnfinishedXml for a later
            // resume.
            try
            {
                IList<UnfinishedInfo> unfinisheds = new List<UnfinishedInfo>();
                foreach (FileNames item in this.FileNames)
                {
                    if (string.IsNullOrEmpty(item.LocalFileName))
                        throw new Exception("localFile is null");
                    if (!File.Exists(item.LocalFileName))
                        throw new Exception("not found localFile");
                    string operateFlag = "STOR";  //文件传输标志
                    // Opened before the resume check, so its length gives totalCount and its
                    // position can be moved to the resume point.
                    ftpState.ReadStream = new FileStream(item.LocalFileName, FileMode.Open, FileAccess.Read);
                    // totalCount is the block count of the whole file and serves as the
                    // denominator of the progress percentage.
                    int totalCount = MathCalculate.CalculatePage(ftpState.ReadStream.Length, BufferStatus.BufferLength);

                    #region 续传
                    UnfinishedInfo srcInfo = new UnfinishedInfo();
                    srcInfo.LocalFileName = item.LocalFileName;
                    UnfinishedInfo destInfo = unfinishedXml.QueryModel(srcInfo);
                    double breakPointValue = 0;
                    if (destInfo != null)
                    {
                        // A file already marked finished is added to the completed list and
                        // skipped. Its read stream is closed through ftpState.Dispose.
                        if (destInfo.IsSuccess.Equals("1"))
                        {
                            unfinisheds.Add(destInfo);
                            ftpState.Dispose();
                            continue;
                        }
                        // The remote name from the earlier run replaces the caller's, so appending
                        // continues on the same remote file.
                        item.RemoteFileName = destInfo.RemoteFileName;
                        // Queried before Connect for the transfer, because GetSizeByName reuses
                        // and then clears ftpState.Request.
                        long remoteFileLength = GetSizeByName(destInfo.RemoteFileName);
                        // Blocks already sent, possibly fractional. With a buffer length of 4096
                        // and 10240 bytes on the server, breakPointValue starts at 2.5, the local
                        // stream is positioned at byte 10240, and APPE appends the rest.
                        breakPointValue = ConvertInstance.ToDouble(remoteFileLength, 0) / BufferStatus.BufferLength;
                        ftpState.ReadStream.Position = remoteFileLength;
                        operateFlag = "APPE";  //文件传输标志
                    }
                    #endregion

                    // Connect only builds the request; the server is contacted when
                    // GetRequestStream opens the data stream.
                    if (Connect(operateFlag, item.RemoteFileName))
                    {
                        ftpState.WriteStream = ftpState.Request.GetRequestStream();
                        this.OnReady(new TArgs<object[]>(new object[] { item, totalCount, breakPointValue }));

                        // A new record with IsSuccess "0" is written only after the upload stream
                        // has opened, so an interrupted run leaves it in place for a later resume.
                        if (destInfo == null)
                        {
                            srcInfo.RemoteFileName = item.RemoteFileName;
                            srcInfo.Remark = item.Remark;
                            srcInfo.IsSuccess = "0";
                            unfinishedXml.AddUnfinished(srcInfo);
                        }

                        if (timeoutInvoke != null)
                            timeoutInvoke.Start();
                        // Bytes sent since the last timer tick; they are reported and reset when
                        // isTimeout is raised.
                        int sumBytes = 0;
                        do
                        {
                            if (isStart)
                            {
                                // BufferStatus holds the block buffer and read count shared across
                                // reads, and it is refilled for each block.
                                BufferStatus.ReadBytes = ftpState.ReadStream.Read(BufferStatus.Buffer, 0, BufferStatus.BufferLength);
                                // End of the local file. Closing the streams through Dispose
                                // finishes the upload request, and the timer is disposed before
                                // leaving the loop.
                                if (BufferStatus.ReadBytes < 1) { ftpState.Dispose(); if (timeoutInvoke != null) timeoutInvoke.Dispose(); break; }
                                ftpState.WriteStream.Write(BufferStatus.Buffer, 0, BufferStatus.ReadBytes);
                                breakPointValue++;
                                // Progress as a percentage of all blocks. Resuming at 2.5 of 8
                                // blocks, the next block gives 3.5 / 8 * 100 = 43.75, rounded to
                                // two places.
                                double percent = breakPointValue / totalCount * 100;
                                percent = Math.Round(percent, 2);

                                sumBytes += BufferStatus.ReadBytes;

                                // After a timer tick, the bytes counted since the previous report
                                // go out as the third argument and the count restarts; between
                                // ticks that argument is null.
                                if (isTimeout)
                                {
                                    this.OnRunning(new TArgs<object[]>(new object[] { breakPointValue, percent, sumBytes }));
                                    isTimeout = !isTimeout;
                                    sumBytes = 0;
                                    timeoutInvoke.End();
                                }
                                else
                                {
                                    this.OnRunning(new TArgs<object[]>(new object[] { breakPointValue, percent, null }));
                                }
                            }
                            else if (isPause)
                            {
                                TextLog.Instance.WriteInfoLog("Pause");
                                // Blocks until IsStart or IsStop sets the event; the loop then
                                // checks the flags again.
                                ftpState.Wait.WaitOne();
                            }
                            else
                            {
                                // A stop returns without marking the record finished and without
                                // raising AllComplete. The record keeps IsSuccess "0", so a later
                                // Upload resumes from the server's file size.
                                TextLog.Instance.WriteInfoLog("Stop");
                                ftpState.Dispose();
                                if (timeoutInvoke != null)
                                    timeoutInvoke.Dispose();
                                return;
                            }
                        }
                        while (true); //read

                        UnfinishedInfo destInfo2 = new UnfinishedInfo();
                        // For a resumed file the stored record is the match passed to
                        // UpdateUnfinished, so its remote name and remark are kept.
                        if (destInfo != null)
                            srcInfo = destInfo;
                        destInfo2.LocalFileName = srcInfo.LocalFileName;
                        destInfo2.RemoteFileName = srcInfo.RemoteFileName;
                        destInfo2.Remark = srcInfo.Remark;
                        destInfo2.IsSuccess = "1";
                        unfinishedXml.UpdateUnfinished(srcInfo, destInfo2);
                        unfinisheds.Add(destInfo2);
                        this.OnOnceComplete(new TArgs<object[]>(new object[] { destInfo2 }));
                    }
                }

                // Every finished record, including those skipped as already done, goes to
                // DelUnfinished, and AllComplete then reports the same list.
                unfinishedXml.DelUnfinished(unfinisheds);
                this.OnAllComplete(new TArgs<object[]>(new object[] { unfinisheds }));
            }
            catch (Exception ex)
            {
                // Error receives this fixed message whatever the exception was; the real message
                // goes only to the debug log and ftpState.Ex.
                string previewStr = "ftp server 连接超时，请检查设置";
                TextLog.Instance.WriteDebugLog("Upload Exception:" + ex.Message);
                ftpState.Ex = ex;
                ftpState.Dispose();
                this.OnError(new TArgs<object[]>(new object[] { previewStr }));
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="savePath">本地文件存放位置</param>
        public void Download(string savePath)
        {
            // As in Upload, the first exception ends the whole batch, but here Error carries the
            // exception's own message.
            try
            {
                IList<UnfinishedInfo> unfinisheds = new List<UnfinishedInfo>();
                foreach (FileNames item in this.FileNames)
                {
                    if (string.IsNullOrEmpty(item.RemoteFileName))
                        throw new Exception("remoteFile is null");
                    // Only the bare file name serves as the local name and as the resume key, so
                    // two remote paths with the same file name share one record.
                    String fileName = Path.GetFileName(item.RemoteFileName);
                    // The remote size is fetched before Connect for RETR, because GetSizeByName
                    // replaces and then clears the shared request.
                    long localFileLength = GetSizeByName(item.RemoteFileName);
                    int totalCount = MathCalculate.CalculatePage(localFileLength, BufferStatus.BufferLength);

                    if (Connect("RETR", item.RemoteFileName))
                    {
                        #region 续传
                        UnfinishedInfo srcInfo = new UnfinishedInfo();
                        srcInfo.RemoteFileName = fileName;
                        UnfinishedInfo destInfo = unfinishedXml.QueryModel(srcInfo);
                        double breakPointValue = 0;
                        if (destInfo != null)
                        {
                            if (destInfo.IsSuccess == "1")
                            {
                                unfinisheds.Add(destInfo);
                                ftpState.Dispose();
                                continue;
                            }

                            // An existing partial local file is appended to, and ContentOffset
                            // tells the server to start sending at its length. It must be set
                            // before GetResponse below, and breakPointValue becomes the local
                            // length divided by the buffer length.
                            if (File.Exists(destInfo.LocalFileName))
                            {
                                ftpState.WriteStream = new FileStream(destInfo.LocalFileName, FileMode.Append);
                                ftpState.Request.ContentOffset = ftpState.WriteStream.Length;
                                breakPointValue = ConvertInstance.ToDouble(ftpState.WriteStream.Length, 0) / BufferStatus.BufferLength;
                            }
                            else
                                ftpState.WriteStream = new FileStream(destInfo.LocalFileName, FileMode.Create);
                        }
                        else
                        {
                            // New downloads go to savePath plus the remote file name, and the
                            // record is written before any data arrives.
                            srcInfo.LocalFileName = Path.Combine(savePath, fileName);
                            srcInfo.Remark = item.Remark;
                            srcInfo.IsSuccess = "0";
                            unfinishedXml.AddUnfinished(srcInfo);
                            ftpState.WriteStream = new FileStream(srcInfo.LocalFileName, FileMode.Create);
                        }
                        #endregion

                        // The server is contacted here, and the response stream is the data
                        // connection.
                        ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                        ftpState.ReadStream = ftpState.Response.GetResponseStream();
                        this.OnReady(new TArgs<object[]>(new object[] { item, totalCount, breakPointValue }));
                        do
                        {
                            if (isStart)
                            {
                                // A stream that cannot be read counts as end of data.
                                if (ftpState.ReadStream.CanRead)
                                    BufferStatus.ReadBytes = ftpState.ReadStream.Read(BufferStatus.Buffer, 0, BufferStatus.BufferLength);
                                else
                                    BufferStatus.ReadBytes = 0;

                                if (BufferStatus.ReadBytes < 1) { ftpState.Dispose(); break; }

                                // A network read can return fewer bytes than asked. The buffer is
                                // filled until it is full or the stream ends, so each counted
                                // block is one full buffer except the last, and breakPointValue
                                // stays in step with totalCount.
                                while (BufferStatus.ReadBytes < BufferStatus.BufferLength)
                                {
                                    int lastLength = BufferStatus.BufferLength - BufferStatus.ReadBytes;
                                    int auxiliaryCount = ftpState.ReadStream.Read(BufferStatus.Buffer, BufferStatus.ReadBytes, lastLength);
                                    BufferStatus.ReadBytes += auxiliaryCount;
                                    if (auxiliaryCount < 1)
                                    {
                                        break;
                                    }
                                }

                                breakPointValue++;
                                double percent = breakPointValue / totalCount * 100;
                                percent = Math.Round(percent, 2);
                                // Running is raised before the block is written, and in downloads
                                // it never carries a byte count.
                                this.OnRunning(new TArgs<object[]>(new object[] { breakPointValue, percent, null }));
                                ftpState.WriteStream.Write(BufferStatus.Buffer, 0, BufferStatus.ReadBytes);
                            }
                            else if (isPause)
                            {
                                TextLog.Instance.WriteInfoLog("Pause");
                                ftpState.Wait.WaitOne();
                                // The event is reset after IsStart or IsStop wakes the loop, so a
                                // later pause blocks again.
                                ftpState.Wait.Reset();
                            }
                            else
                            {
                                // As in Upload, a stop leaves the record unfinished for a later
                                // resume.
                                TextLog.Instance.WriteInfoLog("Stop");
                                ftpState.Dispose();
                                return;
                            }
                        } while (true); //read

                        UnfinishedInfo destInfo2 = new UnfinishedInfo();
                        if (destInfo != null)
                            srcInfo = destInfo;
                        destInfo2.LocalFileName = srcInfo.LocalFileName;
                        destInfo2.RemoteFileName = srcInfo.RemoteFileName;
                        destInfo2.Remark = srcInfo.Remark;
                        destInfo2.IsSuccess = "1";
                        unfinishedXml.UpdateUnfinished(srcInfo, destInfo2);
                        unfinisheds.Add(destInfo2);
                        this.OnOnceComplete(new TArgs<object[]>(new object[] { destInfo2 }));
                    }
                }

                unfinishedXml.DelUnfinished(unfinisheds);
                this.OnAllComplete(new TArgs<object[]>(new object[] { unfinisheds }));
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog("Download Exception:" + ex.Message);
                ftpState.Ex = ex;
                ftpState.Dispose();
                this.OnError(new TArgs<object[]>(new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// 获取文件的名称集合
        /// </summary>
        /// <param name="filePath">由FTP服务器开始计算的相对位置</param>
        public IList<FtpFileStruct> GetFtpFolder(string filePath)
        {
            // Lists filePath with LIST and keeps only entries whose permission field starts with
            // "d". Returns an empty list when Connect fails.
            IList<FtpFileStruct> fileStructs = new List<FtpFileStruct>();
            if (Connect("LIST", filePath))
            {
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                ftpState.ReadStream = ftpState.Response.GetResponseStream();
                fileStructs = GetDirOrFile(ftpState.ReadStream, "d");
                // Dispose closes only the read stream, so the response is closed separately.
                ftpState.Dispose();
                ftpState.Response.Close();
            }
            return fileStructs;
        }

        public IList<FtpFileStruct> GetFtpFile(string filePath)
        {
            // Same path as GetFtpFolder, but it keeps entries whose permission field starts with
            // "-".
            IList<FtpFileStruct> fileStructs = new List<FtpFileStruct>();
            if (Connect("LIST", filePath))
            {
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                ftpState.ReadStream = ftpState.Response.GetResponseStream();
                fileStructs = GetDirOrFile(ftpState.ReadStream, "-");
                ftpState.Dispose();
                ftpState.Response.Close();
            }
            return fileStructs;
        }

        public IList<FtpFileStruct> GetFtpAll(string filePath)
        {
            // An empty flag turns off the filter, so directories and files are both returned.
            IList<FtpFileStruct> fileStructs = new List<FtpFileStruct>();
            if (Connect("LIST", filePath))
            {
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                ftpState.ReadStream = ftpState.Response.GetResponseStream();
                fileStructs = GetDirOrFile(ftpState.ReadStream, "");
                ftpState.Dispose();
                ftpState.Response.Close();
            }
            return fileStructs;
        }

        /// <summary>
        /// 根据文件名称获取文件的大小
        /// </summary>
        /// <param name="name">文件名</param>
        public long GetSizeByName(string name)
        {
            // Returns 0 when Connect fails. For SIZE, the response's ContentLength holds the
            // remote file size.
            long size = 0;
            if (Connect("SIZE", name))
            {
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                size = ftpState.Response.ContentLength;
                ftpState.Response.Close();
                // Response and Request are cleared so the next Connect starts from a clean shared
                // state.
                ftpState.Response = null;
                ftpState.Request = null;
            }
            return size;
        }

        /// <summary>
        /// 在FTP服务器上面创建文件目录
        /// </summary>
        /// <param name="folderName">文件目录名</param>
        public void CreateFolder(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
                throw new Exception("待创建的文件目录名不能为空");
            string rootDir = string.Empty;
            // For "a\b\c" the parent listed is "a\b\" and the name checked is "c"; a single name
            // such as "c" lists the FTP root.
            string[] split = folderName.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
            string currentDir = split[split.Length - 1];
            for (int i = 0; i < split.Length - 1; i++)
            {
                rootDir += string.Format(@"{0}\", split[i]);
            }
            IList<FtpFileStruct> fileStructs = this.GetFtpFolder(rootDir);
            foreach (var item in fileStructs)
            {
                // If a directory of that name already exists, only a log entry is written and no
                // MKD is sent.
                if (item.FileName.Equals(currentDir))
                {
                    TextLog.Instance.WriteInfoLog("文件夹已经存在");
                    return;
                }
            }

            // MKD is sent with the full folderName, not just the last segment.
            if (Connect("MKD", folderName))
            {
                ftpState.Response = (FtpWebResponse)ftpState.Request.GetResponse();
                ftpState.Response.Close();
                ftpState.Response = null;
                ftpState.Request = null;
            }
        }

        #endregion

        #region 事件
        /// <summary>
        /// 准备启动文件  
        /// 参数1：当前文件，参数2：当前文件的总块数，参数3：已处理完毕的块数  
        /// </summary>
        public event EventHandler<TArgs<object[]>> Ready;

        /// <summary>  
        /// 运行时      
        /// 参数1：当前处理完毕文件块记录数  参数2：百分比  
        /// 参数3：字节计算  
        /// </summary>  
        public event EventHandler<TArgs<object[]>> Running;

        /// <summary>  
        /// 一个任务处理完毕  
        /// 参数1：当前文件信息  
        /// </summary>  
        public event EventHandler<TArgs<object[]>> OnceComplete;

        /// <summary>  
        /// 所有任务处理完毕  
        /// 参数1：总文件信息集合  
        /// </summary>  
        public event EventHandler<TArgs<object[]>> AllComplete;

        /// <summary>  
        /// 文件处理过程发生异常  
        /// 参数1：异常信息  
        /// </summary>  
        public event EventHandler<TArgs<object[]>> Error;

        /// <summary>
        /// Every handler receives null as sender.
        /// </summary>
        protected virtual void OnReady(TArgs<object[]> e) { if (Ready != null) Ready(null, e); }
        protected virtual void OnRunning(TArgs<object[]> e) { if (Running != null) Running(null, e); }
        protected virtual void OnOnceComplete(TArgs<object[]> e) { if (OnceComplete != null) OnceComplete(null, e); }
        /// <summary>
        /// isRunning is cleared only when an AllComplete handler is attached, just before that
        /// handler runs.
        /// </summary>
        protected virtual void OnAllComplete(TArgs<object[]> e) { if (AllComplete != null) { isRunning = false; AllComplete(null, e); } }
        protected virtual void OnError(TArgs<object[]> e) { if (Error != null) Error(null, e); }
        #endregion

        #region 私有方法
        void timeoutInvoke_Invoke(object sender, EventArgs e)
        {
            isTimeout = true;
        }
        /// <summary>
        /// Returns true or throws; it never returns false.
        /// </summary>
        private bool CheckLoginInfo(WebRequestUserToken userToken)
        {
            if (string.IsNullOrEmpty(userToken.Ip))
                throw new Exception("IP is null");
            if (string.IsNullOrEmpty(userToken.UserID))
                throw new Exception("UserID is null");
            if (string.IsNullOrEmpty(userToken.Password))
                throw new Exception("Password is null");
            return true;
        }

        private bool Connect(string type, string operatePath)
        {
            try
            {
                // operatePath is appended after the port and a slash, so it is read relative to
                // the FTP root.
                string remotePath = string.Format(@"ftp://{0}:{1}/{2}", userToken.Ip, userToken.Port, operatePath);

                // A malformed URI throws here, and the error is logged and turned into a false
                // return. Nothing reaches the server until a stream or response is requested.
                Uri uri = new Uri(remotePath);
                ftpState.Request = (FtpWebRequest)FtpWebRequest.Create(uri);            //设置FTP相对URI地址
                ftpState.Request.Method = type;                                         //设置Method属性，标记传输模式
                ftpState.Request.UseBinary = true;                                      //设置为ture表示使用二进制传输模式，否则表示使用ASCII传输模式
                ftpState.Request.Credentials = new NetworkCredential(                   //登录凭据
                    userToken.UserID, userToken.Password);
                return true;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 根据活动状态将得到的文件集合解析返回
        /// </summary>
        /// <param name="s">得到的文本流</param>
        /// <param name="flag">目录d 文件－</param>
        /// <returns>文件或者目录信息集合</returns>
        private IList<FtpFileStruct> GetDirOrFile(Stream s, string flag)
        {
            // Parses Unix-style LIST lines such as "-rw-r--r-- 1 ftp ftp 654 Jul 10 14:30 a.txt"
            // field by field.
            StreamReader reader = new StreamReader(s, Encoding.Default);
            IList<FtpFileStruct> fileStructs = new List<FtpFileStruct>();
            while (!reader.EndOfStream)
            {
                string content = reader.ReadLine();
                // Blank lines and summary lines such as "total 8" are skipped.
                if (string.IsNullOrEmpty(content) || content.StartsWith("total"))
                {
                    continue;
                }
                else
                {
                    string sourceStr = string.Empty;
                    string destStr = string.Empty;
                    // The first field is the permission string; its first character is matched
                    // against flag and decides folder or file.
                    content = CutString(content, " ", out sourceStr);                   //排除drwxr-xr-x   3 ftp      ftp          4096 Jul 10  2012

                    if (!string.IsNullOrEmpty(flag) && !sourceStr.StartsWith(flag))
                    {
                        continue;                                                   //设置匹配标志
                    }

                    FtpFileStruct fileStruct = new FtpFileStruct();
                    if (sourceStr.StartsWith("d"))
                        fileStruct.IsFolder = true;
                    // Four cuts pass the link count, owner and group and leave the size in
                    // sourceStr, which is 654 in the example above.
                    content = CutString(content, " ", out sourceStr);
                    content = CutString(content, " ", out sourceStr);
                    content = CutString(content, " ", out sourceStr);
                    content = CutString(content, " ", out sourceStr);                   //排除1 654 7 
                    fileStruct.FileSize = ConvertInstance.ToInt64(sourceStr, 0);        //文件的大小
                    content = CutString(content, " ", out sourceStr);                   //默认为月份 
                    // Month and day are joined without a space and parsed with the current
                    // culture; a parse failure throws out of this method.
                    destStr += sourceStr;
                    content = CutString(content, " ", out sourceStr);                   //默认为日期
                    destStr += sourceStr;
                    DateTime tempDate = System.Convert.ToDateTime(destStr);
                    content = CutString(content, " ", out sourceStr);                   //判断是否是时间，否则获取年份
                    // A colon means the listing shows a time of day, so the year comes from the
                    // parsed date. Otherwise the token is the year, and hour and minute come from
                    // tempDate.
                    if (sourceStr.IndexOf(":") > -1)
                    {
                        destStr = sourceStr;
                        DateTime tempTime = System.Convert.ToDateTime(destStr);
                        fileStruct.UploadTime = new DateTime(tempDate.Year, tempDate.Month, tempDate.Day, tempTime.Hour, tempTime.Minute, 0);
                    }
                    else
                        fileStruct.UploadTime = new DateTime(int.Parse(sourceStr), tempDate.Month, tempDate.Day, tempDate.Hour, tempDate.Minute, 0);
                    // Whatever is left after the time or year is the name, so names containing
                    // spaces stay whole.
                    fileStruct.FileName = content;
                    if (content == "." || content == "..")
                        continue;
                    fileStructs.Add(fileStruct);
                }
            }
            return fileStructs;
        }

        /// <summary>
        /// 字符截串方法
        /// </summary>
        /// <param name="sourceStr">要截串的字符串</param>
        /// <param name="str">要分割的字符。如空格</param>
        /// <param name="value">截后的汉字字符</param>
        private string CutString(string sourceStr, string str, out string value)
        {
            // Splits at the first occurrence of str: value gets the text before it, and the rest
            // is returned trimmed, so "ftp   654 Jul" gives "ftp" and "654 Jul". str must occur in
            // sourceStr, or Substring throws.
            int index = sourceStr.IndexOf(str);
            value = sourceStr.Substring(0, index);
            return sourceStr.Substring(index).Trim();
        }
        #endregion
    }

    /// <summary>
    /// Holds the request, response, streams and pause event that FTPWebRequest2 reuses for every
    /// operation.
    /// </summary>
    public class FtpState : IDisposable
    {
        #region 变量
        ManualResetEvent wait;
        FtpWebRequest request;
        FtpWebResponse response;
        Stream readStream;
        Stream writeStream;
        Exception ex;
        #endregion

        #region 构造函数
        public FtpState()
        {
            // Starts non-signaled, so a pause blocks until the event is set.
            wait = new ManualResetEvent(false);
        }
        #endregion

        #region 属性
        public ManualResetEvent Wait
        {
            get { return wait; }
            set { wait = value; }
        }
        public FtpWebRequest Request
        {
            get { return request; }
            set { request = value; }
        }
        public FtpWebResponse Response
        {
            get { return response; }
            set { response = value; }
        }
        public Stream ReadStream
        {
            get { return readStream; }
            set { readStream = value; }
        }
        public Stream WriteStream
        {
            get { return writeStream; }
            set { writeStream = value; }
        }
        public Exception Ex
        {
            get { return ex; }
            set { ex = value; }
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// Closes and clears only the two streams and leaves the request, response and Wait event
        /// in place, so the instance can be reused for the next operation. A second call finds the
        /// streams null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (readStream != null)
            {
                readStream.Close();
                readStream = null;
            }
            if (writeStream != null)
            {
                writeStream.Close();
                writeStream = null;
            }
        }
        #endregion
    }
}
