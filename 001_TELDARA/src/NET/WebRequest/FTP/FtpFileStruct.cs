/*
 * Holds one FTP listing entry: whether it is a folder, plus its upload time, size and name. It is
 * a plain mutable record; unset members keep their defaults of false, DateTime.MinValue, 0 and
 * null.
 */
using System;

namespace TELDARA.NET.WebRequest.FTP
{
    public class FtpFileStruct
    {
        #region IsFolder
        private bool isFolder;

        public bool IsFolder
        {
            get { return isFolder; }
            set { isFolder = value; }
        }
        #endregion

        #region UploadTime
        private DateTime uploadTime;

        public DateTime UploadTime
        {
            get { return uploadTime; }
            set { uploadTime = value; }
        }
        #endregion

        #region FileSize
        private long fileSize;

        public long FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }
        #endregion

        #region FileName
        private string fileName;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        #endregion
    }
}
