/*
 * Unzips with defaults for anything not given: an empty password, level 6, and a folder under C:\
 * named by a timestamp.
 */
using System;

namespace TELDARA.IO.Zip {
    /// <summary>
    /// 简单解压类(默认解压目录、密码及压缩级别)
    /// </summary>
    public class SimpleUnZipClass : UnZipClass {
        /// <summary>
        /// Computed once when the type is first used, so every default-folder instance in a process
        /// shares the same folder.
        /// </summary>
        private static string m_ZipedFolder = string.Format("C:\\{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
        private static string m_PassWord = string.Empty;
        private static int m_Level = 6;

        public SimpleUnZipClass(string fileToUpZip)
            : this(fileToUpZip, m_ZipedFolder, m_PassWord, m_Level) {
        }

        public SimpleUnZipClass(string fileToUpZip, string zipedFolder)
            : this(fileToUpZip, zipedFolder, m_PassWord, m_Level) {
        }

        public SimpleUnZipClass(string fileToUpZip, string zipedFolder, string passWord, int level)
            : base(fileToUpZip, zipedFolder, passWord, level) {
        }
    }
}
