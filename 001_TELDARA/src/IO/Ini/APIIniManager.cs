/*
 * Reads and writes an INI file through the private-profile functions wrapped in APIPACKAGE.IO. The
 * constructor creates the directory and an empty file when they are missing. Every read or write
 * goes straight to the file named at construction.
 */
using System;
using System.Text;
using System.IO;
using TELDARA.IO.Ini.Interface;

namespace TELDARA.IO.Ini {
    /// <summary>
    /// INI文件操作类
    /// </summary>
    public class APIIniManager : IIniManager, IDisposable {
        private string m_FileName = string.Empty;
        /// <summary>
        /// Read buffer capacity; a longer value is truncated by the API.
        /// </summary>
        private const int ReceiveDataLen = 65535;
        public APIIniManager(string fileName) {
            // A null or empty name skips file creation and leaves FileName empty.
            if (!string.IsNullOrEmpty(fileName)) {
                m_FileName = fileName;
                FileInfo f = new FileInfo(m_FileName);
                if (!f.Directory.Exists) f.Directory.Create();
                if (!f.Exists) { using (f.Create()) { } }
            }
        }

        public bool Contains(string section, string key) {
            // True for a key present with an empty value; false only when ReadValue reports the
            // key missing.
            return this[section, key] != null;
        }

        public T ReadValue<T>(string section, string key) {
            StringBuilder sb = new StringBuilder(ReceiveDataLen);
            // A fresh GUID as the default tells a missing key apart from an empty value: if the
            // buffer still holds the GUID, the result is null.
            string defaultValueAsRandom = Guid.NewGuid().ToString();
            APIPACKAGE.IO.GetPrivateProfileString(section, key, defaultValueAsRandom, sb, (int)sb.Capacity, m_FileName);
            string result = defaultValueAsRandom == sb.ToString() ? null : sb.ToString();
            return (T)Convert.ChangeType(result, typeof(T));
        }

        public void WriteValue<T>(string section, string key, T value) {
            string data = value == null ? null : value.ToString();
            APIPACKAGE.IO.WritePrivateProfileString(section, key, data, m_FileName);
        }

        /// <summary>
        /// 删除指定节中所有值
        /// </summary>
        /// <param name="section"></param>
        public void RemoveSection(string section) {
            // A null key makes WritePrivateProfileString delete the whole section, while
            // RemoveValue's null value deletes just that key.
            WriteValue<string>(section, null, null);
        }

        /// <summary>
        /// 删除指定节中指定key项
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public void RemoveValue(string section, string key) {
            WriteValue<string>(section, key, null);
        }

        public string FileName { get { return m_FileName; } }

        public string this[string section, string key] {
            get { return ReadValue<string>(section, key); }
            set { WriteValue<string>(section, key, value); }
        }

        public void Dispose() {
            m_FileName = string.Empty;
        }
    }
}
