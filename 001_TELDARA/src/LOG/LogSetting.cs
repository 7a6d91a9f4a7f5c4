/*
 * Reads log settings from config/log.ini under the application base directory through the
 * APIIniSetting indexer. When a getter finds its key empty, it assigns a default through the
 * indexer before returning it, so a read also stores the default.
 */
using System;
using TELDARA.IO.Ini;

namespace TELDARA.LOG
{
    /// <summary>
    /// 日志配置
    /// </summary>
    public class LogSetting: APIIniSetting
    {
        private static string fileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "log.ini");

        public LogSetting()
            : base(fileName)
        { }

        /// <summary>
        /// 日志文件夹名称
        /// </summary>
        public string FolderName
        {
            get
            {
                // The plain concatenation relies on BaseDirectory ending with a separator, which
                // gives a log folder inside the application directory.
                string folder = AppDomain.CurrentDomain.BaseDirectory + @"log";
                if (String.IsNullOrEmpty(this["FolderName"]))
                    this["FolderName"] = folder;
                return this["FolderName"];
            }
            set { this["FolderName"] = value; }
        }

        /// <summary>
        /// 日志文件尺寸
        /// </summary>
        public string FileSize
        {
            get
            {
                string size = "5";
                if (String.IsNullOrEmpty(this["FileSize"]))
                    this["FileSize"] = size;
                return this["FileSize"];
            }
            set { this["FileSize"] = value; }
        }

        /// <summary>
        /// 日志输出格式
        /// </summary>
        public string OutputFormat
        {
            get
            {
                // Holds three positional placeholders that the caller fills with composite
                // formatting.
                string outPutFormat = "[{0}][{1}][{2}]";
                if (String.IsNullOrEmpty(this["OutputFormat"]))
                    this["OutputFormat"] = outPutFormat;
                return this["OutputFormat"];
            }
            set { this["OutputFormat"] = value; }
        }
    }
}
