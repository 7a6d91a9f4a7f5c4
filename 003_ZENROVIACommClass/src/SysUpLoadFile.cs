/*
 * Uploads one local file by HTTP PUT through WebClient.OpenWrite with the current user's default
 * credentials, to serverFolder plus either the file's own name or a timestamp name keeping its
 * extension. Returns false when reading or sending throws, and true otherwise, even when the
 * stream cannot be written and a message box appears instead.
 */
using System;
using System.IO;
using System.Net;
using System.Data.SqlClient;

namespace ZENROVIA.CommClass
{
    public class SysUpLoadFile
    {
       
        /// <summary>
        /// 上传物料图片
        /// </summary>
        /// <param name="localFilePath"></param>
        /// <param name="serverFolder"></param>
        public static bool UploadFile(string localFilePath, string serverFolder,bool reName)
        {
            string FileType;
            string fileName;
            if (reName)
            {
                // The extension is the text after the last dot; with no dot, LastIndexOf gives -1
                // and the whole path becomes the extension.
                FileType = localFilePath.Substring(localFilePath.LastIndexOf(".") + 1);
                // "HH" is a 24-hour clock and "fff" adds milliseconds, so the name follows the
                // full time of day down to the millisecond.
                fileName = System.DateTime.Now.ToString("yyMMddHHmmssfff") + "." + FileType;
            }
            else
            {
                // Only a backslash separates the name, so a path written with forward slashes is
                // used whole.
                fileName = localFilePath.Substring(localFilePath.LastIndexOf("\\") + 1);
            }
            if (!serverFolder.EndsWith("/") && !serverFolder.EndsWith("\\"))
            {
                serverFolder += "/";
            }
            string uri = (serverFolder) + fileName;
            WebClient client = new WebClient();
            client.Credentials = CredentialCache.DefaultCredentials;
            FileStream fs = new FileStream(localFilePath, FileMode.Open, FileAccess.Read);
            BinaryReader BinaryReaderObject = new BinaryReader(fs);
            Stream fileStream = null;
            try
            {
                
                byte[] fileData = BinaryReaderObject.ReadBytes((int)fs.Length);
                fileStream = client.OpenWrite(uri, "PUT");
                if (fileStream.CanWrite)
                {
                    fileStream.Write(fileData, 0, fileData.Length);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("文件目前不可写！");
                }
                // Closing the stream from OpenWrite completes the PUT request; the finally block
                // closes the reader and file again, which does nothing on already closed streams.
                fileStream.Close();
                BinaryReaderObject.Close();
                fs.Close();
              
            }
            catch
            {
                if (fileStream != null)
                {
                    try { fileStream.Close(); } catch { }
                }
                return false;
            }
            finally
            {
                BinaryReaderObject.Close();
                fs.Close();
                client.Dispose();
            }
            return true;
        }

    }
}
