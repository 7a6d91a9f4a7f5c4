/*
 * Carries out FTP requests for the upload logic of the base class. Connect only builds an
 * FtpWebRequest for a command and a path on the stored host, and GetWriteStream and GetSizeByName
 * use that request, so Connect must succeed before either. GetMethodName maps short flags to FTP
 * commands. The constructor checks the login data and throws when a field is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.ENTITY;
using TELDARA.ENTITY.Interface;
using TELDARA.ENUM;
using TELDARA.LOG;
using TELDARA.NET.WebRequest.Interface;

namespace TELDARA.NET.WebRequest.FTP
{
    public class FTP : WebRequest2
    {
        private IList<FileNames> fileNames;
        /// <summary>
        /// Request built by the last successful Connect and shared with GetWriteStream and
        /// GetSizeByName; a size query clears it after use.
        /// </summary>
        private FtpWebRequest ftpWebRequest;
        private FtpWebResponse ftpWebResponse;
        private FtpLoginInfo ftpLoginInfo = null;

        public FTP(FtpLoginInfo ftpLoginInfo)
        {
            // CheckLoginInfo either throws or returns true, so a login with an empty IP, user name
            // or password is never stored; a null argument fails at the first property read.
            if (CheckLoginInfo(ftpLoginInfo))
            {
                this.ftpLoginInfo = ftpLoginInfo;
            }
        }

        private bool CheckLoginInfo(FtpLoginInfo info)
        {
            if (string.IsNullOrEmpty(info.Ip))
                throw new Exception("IP is null");
            if (string.IsNullOrEmpty(info.UserName))
                throw new Exception("UserID is null");
            if (string.IsNullOrEmpty(info.Password))
                throw new Exception("Password is null");
            return true;
        }

        public override long GetSizeByName(string name)
        {
            long size = 0;
            // Sends SIZE for the path and takes the remote size from the response's ContentLength.
            // Returns 0 when Connect fails, and the upload then treats the file as having nothing
            // on the server.
            if (Connect(GetMethodName("GFS"), name))
            {
                ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
                size = ftpWebResponse.ContentLength;
                ftpWebResponse.Close();
                ftpWebResponse = null;
                ftpWebRequest = null;
            }
            return size;
        }

        public override bool Connect(string methodName, string operatePath)
        {
            try
            {
                string u = string.Format("ftp://{0}/{1}", ftpLoginInfo.Ip, operatePath);
                Uri uri = new Uri(u);
                ftpWebRequest = (FtpWebRequest)FtpWebRequest.Create(uri);
                ftpWebRequest.UseBinary = true;
                // Active mode: the server opens the data connection back to this client.
                ftpWebRequest.UsePassive = false;
                ftpWebRequest.Method = methodName;
                ftpWebRequest.Credentials = new NetworkCredential(ftpLoginInfo.UserName, ftpLoginInfo.Password);
                return true;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                return false;
            }
        }

        public override IList<FileNames> FileNames
        {
            get
            {
                if (fileNames == null)
                    fileNames = new List<FileNames>();
                return fileNames;
            }
            set
            {
                fileNames = value;
            }
        }

        public override Stream GetWriteStream()
        {
            if (ftpWebRequest != null)
                return ftpWebRequest.GetRequestStream();
            else return null;
        }

        public override string GetMethodName(string flag)
        {
            switch (flag)
            {
                case "UF":       //UpLoad File
                    return "STOR";
                case "AF":       //Append File
                    return "APPE";
                case "DF":       //Download File
                    return "RETR";
                case "GFS":      //Get File Size
                    return "SIZE";
                case "MD":       //Make Directory
                    return "MKD";
                case "LDD":      //List Directory Detail
                    return "LIST";
                default:
                    return string.Empty;
            }
        }
    }
}
