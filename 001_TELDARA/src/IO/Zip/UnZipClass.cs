using System;

using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using TELDARA.IO.FileDirectory;

using TELDARA.IO.Zip.Interface;

namespace TELDARA.IO.Zip
{
    /// <summary>
    /// Unpacks a zip archive, which may be password protected, into a folder. The level is stored
    /// but never used when unpacking.
    /// </summary>
    public class UnZipClass : IUnZip
    {
        private string m_FileToUpZip = string.Empty;
        private string m_ZipedFolder = string.Empty;
        private string m_PassWord = string.Empty;
        private int m_Level = -1;

        public UnZipClass(string fileToUpZip, string zipedFolder, string passWord, int level)
        {
            // Fails early when the archive is missing; the target folder is created at once, even
            // if unpacking later fails.
            if (!System.IO.File.Exists(fileToUpZip))
            {
                throw new Exception("not found Zip File");
            }

            DirectoryInstance.CreateDirectory(zipedFolder);
            m_FileToUpZip = fileToUpZip;
            m_ZipedFolder = zipedFolder;
            m_PassWord = passWord;
            m_Level = level;
        }

        /// <summary>
        /// 解压
        /// </summary>
        /// <returns>是否成功解压</returns>
        public bool UnZip()
        {
            return UnZip(m_FileToUpZip, m_ZipedFolder, m_PassWord);
        }

        /// <summary>
        /// 解压
        /// </summary>
        /// <param name="fileToUpZip">待解压的文件</param>
        /// <param name="zipedFolder">解压的目标文件夹</param>
        /// <param name="password">解压口令</param>
        /// <returns>是否成功解压</returns>
        private bool UnZip(string fileToUpZip, string zipedFolder, string password)
        {
            bool rets = true;

            ZipInputStream s = null;
            ZipEntry entry = null;

            string fileName;
            FileStream streamWriter = null;

            try
            {
                // The file stream is handed to ZipInputStream, so closing s in finally also closes
                // it.
                s = new ZipInputStream(File.OpenRead(fileToUpZip));
                s.Password = password;

                while ((entry = s.GetNextEntry()) != null)
                {
                    if (entry.Name != string.Empty)
                    {
                        // Uses the ZipedFolder property, not the zipedFolder argument; the two are
                        // the same value only when called from UnZip().
                        fileName = Path.Combine(ZipedFolder, entry.Name);
                        // Entries whose path resolves outside the target folder, such as "../x",
                        // are skipped without an error.
                        if (!IsInsideFolder(ZipedFolder, fileName))
                            continue;
                        // Directory entries end with a separator and only create a folder. A file
                        // inside a subfolder needs its folder entry to come first, or File.Create
                        // throws.
                        if (fileName.EndsWith("/") || fileName.EndsWith("\\"))// //被压缩的是文件夹
                        {
                            DirectoryInstance.CreateDirectory(fileName);
                        }
                        else//产生文件
                        {
                            streamWriter = File.Create(fileName);

                            int size = 2048;
                            byte[] data = new byte[2048];

                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                    streamWriter.Write(data, 0, size);
                                else
                                    break;
                            }
                            streamWriter.Close();
                            streamWriter = null;
                        }
                    }
                }


            }
            catch
            {
                // Any error, such as a wrong password, gives false; files written before it stay
                // on disk.
                rets = false;
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                    streamWriter = null;
                }
                if (entry != null)
                    entry = null;

                if (s != null)
                {
                    s.Close();
                    s = null;
                }
                GC.Collect();
                GC.Collect(1);
            }
            return rets;
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // A trailing separator is added so that a folder "C:\out" does not also match
            // "C:\outside\x".
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        #region IUnZip 成员

        public string FileToUpZip
        {
            get
            {
                return m_FileToUpZip;
            }
        }

        public string ZipedFolder
        {
            get
            {
                return m_ZipedFolder;
            }
        }

        public int Level
        {
            get
            {
                return m_Level;
            }
        }

        public string PassWord
        {
            get
            {
                return m_PassWord;
            }
        }

        #endregion
    }
}
