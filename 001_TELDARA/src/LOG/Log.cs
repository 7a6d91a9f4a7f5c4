/*
 * Base for loggers: WriteLog appends the message as one UTF-8 line to the file a subclass names
 * through CurrentFileName, opening and closing the file on each call and sending failures to a
 * fallback file.
 */
using System;
using System.IO;
using System.Text;
using TELDARA.LOG.Interface;

namespace TELDARA.LOG {
	/// <summary>
	/// 记录日志基类
	/// </summary>
    public abstract class Log : ILog {

        /// <summary>
        /// 记录日志信息(可以不记录当前时间)
        /// </summary>
        /// <param name="msg"></param>
        public void WriteLog(string msg) {
            Stream stream = null;
            TextWriter tw = null;
            try {
                // CurrentFileName is read on every call, and Append creates the file when it does
                // not exist.
                stream = new FileStream(CurrentFileName, FileMode.Append, FileAccess.Write);
                tw = new StreamWriter(stream, Encoding.UTF8);
                tw.WriteLine(msg);
            } catch (Exception e) {
                // Write failures go to a fixed fallback file; an error there is ignored.
                try {
                    using (Stream stream1 = new FileStream(@"C:\TELDARA_Log_Eror.txt", FileMode.Append, FileAccess.Write))
                    using (TextWriter tw1 = new StreamWriter(stream1, Encoding.UTF8)) {
                        tw1.WriteLine(string.Format("[{0}]\t[Log类异常:{1}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), e.Message));
                    }
                } catch (Exception) {
                }
            } finally {
                // The writer is closed before the stream so its buffered text reaches the
                // still-open stream.
                if (tw != null) tw.Close();
                if (stream != null) stream.Close();
            }
        }
        public abstract string CurrentFileName { get; }
    }
}
