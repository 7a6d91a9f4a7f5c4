using System;
using TELDARA.LOG;

namespace ZENROVIA.Comm
{
    /// <summary>
    /// Program log: one line per call (time, level, message) in the TELDARA text log.
    /// </summary>
    public static class ZENROVIALog
    {
        public static void Info(string msg) { TextLog.Instance.WriteInfoLog(msg); }

        public static void Debug(string msg) { TextLog.Instance.WriteDebugLog(msg); }

        public static void Error(string msg)
        {
            TextLog.Instance.WriteLog(string.Format(new LogSetting().OutputFormat, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Error", msg));
        }
    }

    public class Log
    {
        public static readonly Log Instance = new Log();

        public void Debug(string msg) { ZENROVIALog.Debug(msg); }

        public void Error(string msg) { ZENROVIALog.Error(msg); }
    }
}
