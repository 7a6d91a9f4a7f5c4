/*
 * Implements IBLL_FileHelper as plain file access relative to the application base folder. It can
 * open a stream, read a whole file, or write bytes to a new file in a folder created on demand.
 * Paths are joined with Path.Combine, so a rooted argument replaces the base folder.
 */
using System;
using ZENROVIA.IBLL;
using System.IO;
using ZENROVIA.DAL;
using System.Data.OleDb;

namespace ZENROVIA.BLL
{
    public class BLL_FileHelper : IBLL_FileHelper
    {
        #region IBLL_FileHelper 成员

        public FileStream GetFileStreamFromRatingControlServer(string filePathOnServer, FileMode fileMode)
        {
            string toPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePathOnServer);
            // The caller owns the returned stream and must dispose of it.
            FileStream fs = File.Open(toPath, fileMode);
            return fs;
        }

        public byte[] GetFileFromRatingControlServer(string filePathOnServer)
        {
            string fullPathFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePathOnServer);
            byte[] file = File.ReadAllBytes(fullPathFileName);
            return file;
        }

        public bool CopyFileToCS(byte[] file, string partialDirServer, string onlyFileName)
        {
            string fullDirServer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, partialDirServer);
            if (!Directory.Exists(fullDirServer))
            {
                //备注:如果创建的是多层文件夹目录,则底层会循环创建多层目录,避免了文件夹都没找到的错误
                Directory.CreateDirectory(fullDirServer);
            }
            string fullFile = Path.Combine(fullDirServer, onlyFileName);
            // An existing file is never overwritten: the method returns false and writes nothing.
            if (File.Exists(fullFile))
                return false;
            File.WriteAllBytes(fullFile, file);
            return true;
        }


        #endregion
    }
}
