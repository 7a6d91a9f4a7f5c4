/*
 * Downloads a file from the server through JavaWebService.GetFile and saves its bytes at a local
 * path. It returns false for an empty server name or a failed download, so callers get a result
 * instead of an exception.
 */
using ZENROVIA.Comm;
using ZENROVIA.CommClass;
using System;
using System.IO;
using Off_Line_Tools.Properties;
using System.Windows.Forms;
namespace Off_Line_Tools.PubControl
{
    public class CommonDownLoad
    {
        /// <summary>
        /// 从服务器下载标书文件
        /// </summary>
        /// <param name="ServerName">服务器文件名称</param>
        /// <param name="LocalFullName">本地保存完整路径</param>
        /// <returns>true-成功 false-失败</returns>
        public static bool DownLoadFileFromServer(String ServerName, string LocalFullName)
        {
            if (string.IsNullOrEmpty(ServerName)) return false;
            //创建下载文件到本地路径
            string FullFileName = LocalFullName;
            // The local file is created or emptied before the download starts, so a failed
            // download leaves an empty file behind. An exception from opening it is thrown out of
            // the method, because this line is outside the try.
            FileStream newFile = new FileStream(FullFileName, FileMode.Create, FileAccess.Write);
            ZENROVIALog.Info("保存目录：" + LocalFullName);
            try
            {
                // This removes every ".doc" in the name, not only the extension: "a.docx" becomes
                // "ax".
                ServerName = ServerName.Replace(".doc", "");
                ZENROVIALog.Info("获取服务器文件：" + ServerName);
                byte[] downLoadData = JavaWebService.GetFile(ServerName);
                newFile.Write(downLoadData, 0, downLoadData.Length);
                newFile.Close();
                return true;
            }
            catch (Exception ex)
            {
                ZENROVIALog.Info("CommonDownLoad DownLoadFileFromServer End：" + ex.Message);
                // Closing here releases the handle on the failure path.
                newFile.Close();
                return false;
            }

        }

    }
}
