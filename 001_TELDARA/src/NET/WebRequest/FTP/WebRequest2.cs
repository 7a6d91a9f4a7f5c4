/*
 * Uploads a batch of files with resume, pause and stop, and reports progress through events.
 * Upload walks FileNames and looks up each local file in an XML record of unfinished uploads: a
 * file marked done is skipped, a recorded one resumes with APPE from its remote size, and a new
 * one starts with STOR and gets a record. Bytes pass through the shared BufferStatus buffer into
 * the stream from GetWriteStream, which needs a successful Connect first. Another thread sets
 * IsStart, IsPause and IsStop, which steer the copy loop through the flags and the state's wait
 * handle.
 */
using System;
using System.Collections.Generic;
using System.Net;
using TELDARA.ARGS;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.ENTITY.Interface;
using TELDARA.ENUM;
using TELDARA.IO;
using TELDARA.NET.WebRequest.Interface;
using TELDARA.THREAD;

namespace TELDARA.NET.WebRequest.FTP
{
    public abstract class WebRequest2 : IWebRequest2, IWebRequestEvent, IDisposable
    {
        /// <summary>
        /// Holds the current file's read and write streams, the wait handle used for pausing and
        /// the last exception.
        /// </summary>
        public WebRequestState2 state = null;
        /// <summary>
        /// Optional timer around the copy loop: started before the first block, disposed when the
        /// file ends or the upload stops.
        /// </summary>
        private TimeoutInvoke timeoutInvoke = null;
        private UnfinishedXml unfinishedXml = null;
        /// <summary>
        /// The setters keep isStart, isPause and isStop mutually exclusive; isRunning marks an
        /// active batch and isTimeout asks the loop to report a byte count.
        /// </summary>
        private bool isRunning = false;
        /// <summary>
        /// Starts stopped, so IsStart must be set to true before Upload; otherwise the loop takes
        /// the stop path on its first pass, after Ready has been raised and the new record added.
        /// </summary>
        private bool isStop = true;
        private bool isStart = false;
        private bool isPause = false;
        private bool isTimeout = false;

        public WebRequest2()
        {
            if(state == null)
                state = new WebRequestState2();
            if (unfinishedXml == null)
                unfinishedXml = new UnfinishedXml();
        }

        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
            set
            {
                isRunning = value;
            }
        }

        public abstract long GetSizeByName(string name);

        public abstract bool Connect(string methodName, string operatePath);

        public abstract string GetMethodName(string flag);

        public abstract IList<FileNames> FileNames { get;set; }

        public abstract System.IO.Stream GetWriteStream();

        #region REGION UPLOAD
        /// <summary>
        /// Runs synchronously on the calling thread. An exception ends the rest of the batch, and
        /// the records finished so far are then not deleted.
        /// </summary>
        public void Upload()
        {
            IList<UnfinishedInfo> listUnfinishedInfen = null;
            string operateMethod;
            try
            {
                listUnfinishedInfen = new List<UnfinishedInfo>();
                foreach (FileNames item in FileNames)
                {
                    // Both checks throw, which ends the whole batch through the catch below
                    // instead of skipping the file.
                    if (string.IsNullOrEmpty(item.LocalFileName))
                        throw new Exception("localFile is null");
                    if (!System.IO.File.Exists(item.LocalFileName))
                        throw new Exception("not found localFile");

                    state.ReadStream = new System.IO.FileStream(item.LocalFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    // Number of blocks in the file, used as the denominator of the percentage.
                    int maxPage = TELDARA.SYSTEM.Math.MathCalculate.CalculatePage(state.ReadStream.Length, BufferStatus.BufferLength);

                    // Records are matched by local file name only.
                    UnfinishedInfo lookedUnfinishedInfo = new UnfinishedInfo();
                    lookedUnfinishedInfo.LocalFileName = item.LocalFileName;
                    //查詢未完成記錄，上次檔案不存在則未null
                    UnfinishedInfo unfinishedinfo = unfinishedXml.QueryModel(lookedUnfinishedInfo);
                    operateMethod = GetMethodName("UF");
                    double upPage = 0;
                    if (unfinishedinfo != null)
                    {
                        // A file already marked done is not sent again; it goes into the result
                        // list so that its record is deleted at the end.
                        if (unfinishedinfo.IsSuccess.Equals("1"))
                        {
                            listUnfinishedInfen.Add(unfinishedinfo);
                            state.Dispose();
                            continue;
                        }

                        // A resume keeps the remote name from the record and overrides the item's
                        // RemoteFileName.
                        item.RemoteFileName = unfinishedinfo.RemoteFileName;
                        //檢查落地檔案大小
                        long dropFileSize = GetSizeByName(unfinishedinfo.RemoteFileName);
                        // upPage starts at the number of blocks already on the server and may be
                        // fractional, e.g. 1,500,000 bytes with a buffer length of 1,000,000 gives
                        // 1.5. Seeking the read stream to the same byte count and using APPE keeps
                        // the local and remote files aligned.
                        upPage = (TELDARA.SYSTEM.Convert.ConvertInstance.ToDouble(dropFileSize, 0)) / TELDARA.IO.BufferStatus.BufferLength;
                        state.ReadStream.Position = dropFileSize;
                        operateMethod = GetMethodName("AF");
                    }
                    // If Connect fails, the file is passed over silently: no events, no new record
                    // and no entry in the result list.
                    if (Connect(operateMethod, item.RemoteFileName))
                    {
                        state.WriteStream = GetWriteStream();
                        // Ready carries the item, the block count and the starting block before
                        // any byte is sent.
                        OnReady(new TArgs<object[]>(
                                                    new object[] { 
                                                        item,                      
                                                        maxPage,
                                                        upPage}));
                        // IsSuccess "0" marks the file unfinished, so a stop or failure from here
                        // on leaves a record that the next run resumes.
                        if (unfinishedinfo == null)
                        {
                            //插入系統未完成記錄
                            lookedUnfinishedInfo.RemoteFileName = item.RemoteFileName;
                            lookedUnfinishedInfo.Remark = item.Remark;
                            lookedUnfinishedInfo.IsSuccess = "0";
                            unfinishedXml.AddUnfinished(lookedUnfinishedInfo);
                        }


                        if (timeoutInvoke != null)
                            timeoutInvoke.Start();
                        int totalBytes = 0;
                        do
                        {
                            if (isStart)
                            {
                                // A read count under 1 means end of file and ends the loop
                                // normally.
                                TELDARA.IO.BufferStatus.ReadBytes = state.ReadStream.Read(TELDARA.IO.BufferStatus.Buffer, 0, TELDARA.IO.BufferStatus.BufferLength);
                                if (TELDARA.IO.BufferStatus.ReadBytes < 1)
                                {
                                    state.Dispose();
                                    if (timeoutInvoke != null)
                                        timeoutInvoke.Dispose();
                                    break;
                                }
                                state.WriteStream.Write(BufferStatus.Buffer, 0, BufferStatus.ReadBytes);
                                upPage++;
                                double percentage = 100;
                                // Each pass adds one block, so a resumed upload continues from its
                                // fractional start: 1.5 + 1 of 3 blocks gives 83.33.
                                percentage = upPage / maxPage * 100;
                                percentage = System.Math.Round(percentage, 2);
                                totalBytes += TELDARA.IO.BufferStatus.ReadBytes;
                                // When the timer has flagged an interval, the bytes sent since the
                                // last report are passed on and the count resets; otherwise the
                                // third value is null.
                                if (isTimeout)
                                {
                                    OnRunning(new TArgs<object[]>(new object[] {
                                                                                upPage,
                                                                                percentage,
                                                                                totalBytes}));
                                    isTimeout = !isTimeout;
                                    totalBytes = 0;
                                    timeoutInvoke.End();
                                }
                                else
                                {
                                    OnRunning(new TArgs<object[]>(new object[] {
                                                                                upPage,
                                                                                percentage,
                                                                                null}));
                                }
                            }
                            else
                                if (isPause)
                                {
                                    // Blocks until IsStart or IsStop calls Set; the loop then
                                    // reads the flags again.
                                    TELDARA.LOG.TextLog.Instance.WriteInfoLog("Pause");
                                    state.Wait.WaitOne();     // .Net use async-blocking
                                }
                                else
                                {
                                    // Stop returns without marking the file done or deleting
                                    // records, so the next Upload resumes this file with APPE.
                                    TELDARA.LOG.TextLog.Instance.WriteInfoLog("Stop");
                                    state.Dispose();
                                    if (timeoutInvoke != null)
                                        timeoutInvoke.Dispose();
                                    return;
                                }
                        } while (true);

                        UnfinishedInfo nowInfo = new UnfinishedInfo();
                        // On a first attempt, the record added above is the one updated to
                        // IsSuccess "1".
                        UnfinishedInfo oldInfo = unfinishedinfo == null ? lookedUnfinishedInfo : unfinishedinfo;
                        nowInfo.LocalFileName = oldInfo.LocalFileName;
                        nowInfo.RemoteFileName = oldInfo.RemoteFileName;
                        nowInfo.Remark = oldInfo.Remark;
                        nowInfo.IsSuccess = "1";
                        unfinishedXml.UpdateUnfinished(oldInfo, nowInfo);
                        listUnfinishedInfen.Add(nowInfo);
                        OnOnceComplete(new TArgs<object[]>(new object[] { 
                                                                            nowInfo}));
                    }
                }
                ///刪除系統未完成記錄
                unfinishedXml.DelUnfinished(listUnfinishedInfen);
                OnAllComplete(new TArgs<object[]>(new object[] { 
                                                                    listUnfinishedInfen}));
            }
            catch (Exception ex)
            {
                // Listeners get one fixed message whatever the failure; the exception itself is
                // logged and kept on state.Ex.
                string outMsg = "ftp server 连接超时，请检查设置";
                LOG.TextLog.Instance.WriteDebugLog("Upload Exception:" + ex.Message);
                state.Ex = ex;
                state.Dispose();
                OnError(new TArgs<object[]>(new object[] { 
                                                            outMsg}));
            }
        }
        #endregion REGION UPLOAD

        public void Download(string savePath)
        {
        }

        /// <summary>
        /// The setter acts only on true; assigning false changes nothing. Setting true releases a
        /// paused loop, which then finds every flag false and stops.
        /// </summary>
        public bool IsStop
        {
            get
            {
                return isStop;
            }
            set
            {
                if (value)
                {
                    state.Wait.Set();        // .Net use async-blocking
                    isStop = value;
                    isStart = !value;
                    isPause = !value;
                    isRunning = !value;
                }
            }
        }

        /// <summary>
        /// Set also wakes a loop blocked in WaitOne, so setting this to true resumes a pause.
        /// </summary>
        public bool IsStart
        {
            get
            {
                return isStart;
            }
            set
            {
                if (value)
                {
                    state.Wait.Set();        // .Net use async-blocking
                    isStop = !value;
                    isStart = value;
                    isPause = !value;
                    isRunning = value;
                }
            }
        }
        /// <summary>
        /// Reset makes the loop's next WaitOne block; isRunning stays true.
        /// </summary>
        public bool IsPause
        {
            get
            {
                return isPause;
            }
            set
            {
                if (value)
                {
                    state.Wait.Reset();      // .Net use async-blocking
                    isStop = !value;
                    isStart = !value;
                    isPause = value;
                }
            }
        }
        public event EventHandler<TArgs<object[]>> Ready;

        public event EventHandler<TArgs<object[]>> Running;

        public event EventHandler<TArgs<object[]>> OnceComplete;

        public event EventHandler<TArgs<object[]>> AllComplete;

        public event EventHandler<TArgs<object[]>> Error;

        /// <summary>
        /// Every event is raised with a null sender, and the data travels only in the object array.
        /// </summary>
        protected virtual void OnReady(TArgs<object[]> e)
        {
            if (Ready != null)
                Ready(null, e);
        }

        protected virtual void OnRunning(TArgs<object[]> e)
        {
            if (Running != null)
                Running(null, e);
        }

        protected virtual void OnOnceComplete(TArgs<object[]> e)
        {
            if (OnceComplete != null)
                OnceComplete(null, e);
        }

        /// <summary>
        /// isRunning is cleared only when AllComplete has a subscriber.
        /// </summary>
        protected virtual void OnAllComplete(TArgs<object[]> e)
        {
            if (AllComplete != null)
            {
                isRunning = false;
                AllComplete(null, e);
            }
        }

        protected virtual void OnError(TArgs<object[]> e)
        {
            if (Error != null)
                Error(null, e);
        }

        /// <summary>
        /// Leaves state null, so the control properties and Upload cannot be used afterwards.
        /// </summary>
        public void Dispose()
        {
            if (state != null)
            {
                state.Dispose();
                state = null;
            }
            if (timeoutInvoke != null)
            {
                timeoutInvoke.Dispose();
                timeoutInvoke = null;
            }
            if (unfinishedXml != null)
                unfinishedXml = null;
            isRunning = false;
            isStop = true;
            isStart = false;
            isPause = false;
            isTimeout = false;
        }
    }
}
