/*
 * Writes log entries through a shared instance and decides which dated .doc file under
 * logSetting.FolderName is current. CurrentFileName returns the first file of the day still within
 * the size limit; once all exceed it, it names a new file whose suffix is one above the last
 * number found. WriteDebugLog and WriteInfoLog format a timestamped line and pass it to the
 * inherited WriteLog.
 */
using System;
using System.Text;
using System.IO;
using TELDARA.IO.FileDirectory;
using TELDARA.SYSTEM.Convert;
using TELDARA.SYSTEM.Math;
using TELDARA.ENUM;

namespace TELDARA.LOG
{
    /// <summary>
    /// Word日志
    /// </summary>
    public class WordLog : Log
    {
        private static WordLog instance = null;
        private static Object obj = new Object();
        private LogSetting logSetting = null;
        /// <summary>
        /// 当前日志文件名称
        /// </summary>
        private string currentFileName = string.Empty;
        /// <summary>
        /// 期数
        /// </summary>
        private int mark = 0;
        public WordLog()
        {
            if (logSetting == null) logSetting = new LogSetting();
            // Creating the folder here lets CurrentFileName list it without a missing-folder
            // error.
            DirectoryInstance.CreateDirectory(logSetting.FolderName);
        }
        /// <summary>
        /// 实例化类
        /// </summary>
        public static WordLog Instance
        {
            get
            {
                // The unlocked test avoids locking after the first creation; the test inside the
                // lock keeps concurrent first callers to a single instance.
                if (instance == null)
                    lock (obj)
                    {
                        if (instance == null) instance = new WordLog();
                    }
                return instance;
            }
        }
        /// <summary>
        /// 当前文件名称
        /// </summary>
        public override string CurrentFileName
        {
            get
            {
                string path = DateTime.Now.ToString("yyyy-MM-dd");
                DirectoryInfo directoryInfo = new DirectoryInfo(logSetting.FolderName);
                // Files of the day with any extension match this prefix pattern, not only .doc
                // files.
                FileInfo[] files = directoryInfo.GetFiles("" + path + "*", SearchOption.TopDirectoryOnly);
                if (files.Length < 1)
                {
                    currentFileName = Path.Combine(logSetting.FolderName, path + ".doc");
                    return currentFileName;
                }
                else
                {
                    foreach (var file in files)
                    {
                        string name = Path.GetFileNameWithoutExtension(file.Name);
                        string[] temp = name.Split('_');
                        // The suffix after the last underscore becomes mark, with 0 as the
                        // fallback; mark persists between calls on the instance.
                        if (temp.Length > 1)
                            mark = ConvertInstance.ToInt32(temp[temp.Length - 1], 0);

                        double myfileSize = ByteConversion.Convert(file.Length, EnumList.ByteType.B, EnumList.ByteType.MB);

                        // File length is converted from bytes to MB and compared with FileSize
                        // parsed as an integer.
                        if (myfileSize > Int32.Parse(logSetting.FileSize))
                        {
                            //超出大小 跳过该文件
                            continue;
                        }
                        else
                        {
                            currentFileName = file.FullName;
                            return currentFileName;
                        }
                    }
                    //如果不产生新得日志 产生新日志
                    mark++;
                    currentFileName = Path.Combine(logSetting.FolderName, string.Format("{0}_{1}{2}", path, mark, ".doc"));
                    return currentFileName;
                }
            }
        }
        /// <summary>
        /// 写调试日志
        /// </summary>
        /// <param name="msg"></param>
        public void WriteDebugLog(string msg)
        {
            // The format string gets time as {0}, level as {1} and the message as {2}.
            msg = string.Format(logSetting.OutputFormat, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Debug", msg);
            WriteLog(msg); //写入Log
        }
        /// <summary>
        /// 写信息日志
        /// </summary>
        /// <param name="msg"></param>
        public void WriteInfoLog(string msg)
        {
            msg = string.Format(logSetting.OutputFormat, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Info", msg);
            WriteLog(msg); //写入Log
        }
    }
}
