/*
 * Copies a local file in 1,024-byte chunks to a fixed local target path using chained asynchronous
 * reads. UploadFile opens both files, raises SetMaxValue with the chunk count, starts the first
 * read and returns. Each read callback writes its chunk, raises SetValue and starts the next read;
 * the end of the file or a failure in the callback closes both streams, and every path ends with
 * EndSet carrying true.
 */
using System;
using System.IO;
using TELDARA.ARGS;
using TELDARA.FILE;
using TELDARA.LOG;

namespace Off_Line_Tools.PubControl.Upload
{
    public class UploadByStream
    {
        private DataStatus dataStatus;

        /// <summary>
        /// 设置最大值
        /// </summary>
        public event EventHandler<TArgs<int>> SetMaxValue;
        /// <summary>
        /// 修改进度条
        /// </summary>
        public event EventHandler SetValue;
        /// <summary>
        /// 结束进度条
        /// </summary>
        public event EventHandler<TArgs<bool>> EndSet;

        public UploadByStream()
        {
            this.dataStatus.bufferLength = 1024;
            this.dataStatus.buffer = new byte[this.dataStatus.bufferLength];
        }

        private void OnSetMaxValue(TArgs<int> e)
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

        public void UploadFile(string file)
        {
            try
            {
                this.dataStatus.stream = new FileStream(file, FileMode.Open, FileAccess.Read);

                long total = this.dataStatus.stream.Length;

                // A 2,500-byte file gives 2500 / 1024 = 2 with remainder 452, so 3 chunks.
                long newBuffer = total / this.dataStatus.bufferLength;
                if (total % this.dataStatus.bufferLength != 0)
                    newBuffer++;
                OnSetMaxValue(new TArgs<int>((int)newBuffer));

                const string uploadPath = @"C:\Users\Administrator\Desktop\xxx.iso";

                // Create mode replaces any existing target file.
                Stream writerStream = new FileStream(uploadPath, FileMode.Create, FileAccess.Write);
                // The writer opened here is closed only by the read callback, when the copy ends
                // or fails.
                this.dataStatus.bw = new BinaryWriter(writerStream);

                // UploadFile returns once this read starts; completion is reported only through
                // EndSet.
                this.dataStatus.stream.BeginRead(this.dataStatus.buffer, 0,
                       this.dataStatus.bufferLength,
                       new AsyncCallback(this.BeginReadCallBack), this.dataStatus);
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                // EndSet carries true here just as on success; the error is only written to the
                // debug log.
                OnEndSet(new TArgs<bool>(true));
            }
        }

        private void BeginReadCallBack(IAsyncResult ar)
        {
            try
            {
                DataStatus ds = (DataStatus)ar.AsyncState;
                Stream stream = ds.stream;

                int bytesRead = stream.EndRead(ar);
                // The wait handle of this completed read is closed, since nothing waits on it.
                ar.AsyncWaitHandle.Close();
                if (bytesRead <= 0)
                {
                    ds.bw.Close();
                    ds.stream.Close();
                    OnEndSet(new TArgs<bool>(true));
                }
                else
                {
                    OnSetValue();
                    ds.bw.Write(ds.buffer, 0, bytesRead);
                    // Each read starts the next one from its own callback, so chunks are written
                    // strictly in order.
                    stream.BeginRead(ds.buffer, 0,
                        ds.bufferLength, new AsyncCallback(BeginReadCallBack), ds);
                }
            }
            catch (Exception ex)
            {
                this.dataStatus.bw.Close();
                this.dataStatus.stream.Close();
                TextLog.Instance.WriteDebugLog(ex.Message);
                OnEndSet(new TArgs<bool>(true));
            }
        }
    }
}
