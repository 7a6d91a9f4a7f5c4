using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ZENROVIA.Comm;

namespace ZENROVIA.CommClass
{
    public class UnZipClass
    {
        #region 备注
        /// <summary> 
        /// 解压功能(解压压缩文件到指定目录) ,暂时不能用
        /// </summary> 
        /// <param name="FileToUpZip">待解压的文件</param> 
        /// <param name="ZipedFolder">指定解压目标目录</param> 
        /// <param name="Password">密码</param> 
        #endregion
        public static void UnZip(string FileToUpZip, string ZipedFolder,string Password)
        {
            ZENROVIALog.Info("解压的开始");
            // A missing archive does nothing at all, with no error and no end log.
            if (!File.Exists(FileToUpZip))
            {
            }
            else
            {
                //如果目标目录不存在，则创建
                if (!Directory.Exists(ZipedFolder))
                {
                    Directory.CreateDirectory(ZipedFolder);
                }
                ZENROVIALog.Info("待解压的文件：" + FileToUpZip);
                ZENROVIALog.Info("指定解压目标目录：" + ZipedFolder);

                //打开更新压缩包
                ZipInputStream s = null;
                ZipEntry theEntry = null;
                string tmpEntry = String.Empty;
                FileStream streamWriter = null;
                try
                {
                    s = new ZipInputStream(File.OpenRead(FileToUpZip));
                    // The password is set before the first entry is read, so every entry is opened
                    // with it.
                    s.Password = Password;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        if (theEntry.Name != String.Empty)
                        {
                            //替换为新文件数据
                            tmpEntry = Path.Combine(ZipedFolder, theEntry.Name);
                            // Entry names such as "..\x" can resolve outside ZipedFolder, so such
                            // entries are skipped rather than written.
                            if (!IsInsideFolder(ZipedFolder, tmpEntry))
                            {
                                ZENROVIALog.Info("跳过目标目录之外的条目：" + theEntry.Name);
                                continue;
                            }
                            // An entry ending in a separator is a directory with no data. It is
                            // created and the loop moves on.
                            if (tmpEntry.EndsWith("/") || tmpEntry.EndsWith("\\"))
                            {
                                ZENROVIALog.Info("解压文件：" + tmpEntry);
                                Directory.CreateDirectory(tmpEntry);
                                continue;
                            }
                            tmpEntry = tmpEntry.Substring(1, tmpEntry.Length - 1);
                            // This checks the exact path that File.Create receives below, so the
                            // written file itself must lie under ZipedFolder.
                            if (!IsInsideFolder(ZipedFolder, ZipedFolder + tmpEntry))
                            {
                                ZENROVIALog.Info("跳过目标目录之外的条目：" + theEntry.Name);
                                continue;
                            }
                            streamWriter = File.Create(ZipedFolder + tmpEntry);
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // Read returns 0 at the end of the current entry, not of the whole
                                // archive.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            streamWriter.Close();
                            streamWriter = null;
                        }
                    }
                }
                finally
                {
                    // This is only non-null if an exception hit during a write. It closes that
                    // half-written file.
                    if (streamWriter != null)
                    {
                        streamWriter.Close();
                        streamWriter = null;
                    }
                    if (theEntry != null)
                    {
                        theEntry = null;
                    }
                    if (s != null)
                    {
                        s.Close();
                        s = null;
                    }
                    GC.Collect();
                    GC.Collect(1);
                    // This lies in finally, so it is logged even when extraction throws.
                    ZENROVIALog.Info("解压的结束");
                }
            }
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // The root gets exactly one trailing separator. For example, with folder "C:\out",
            // "C:\out2\a" does not match "C:\out\". The comparison ignores case, as Windows paths
            // do.
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }


    }
}
