/*
 * Downloads the supplier-side data set: a fixed list of T_4 tables plus the files those tables
 * point to, with the file transfer chosen by the FileUpAndDownloadType system parameter. The
 * constructors and the table-saving overrides all go through SetLoadTable, so LoadTableCount
 * follows the list that was last built. SaveFile first fetches purchase attachments into a folder
 * under SysConfig.GetFileDocument. It then fetches bid files over FTP or SFTP, or through
 * JavaWebService for any other setting. SaveQuaFile fetches qualification files, and only under
 * SFTP. The us, ftp and sftp fields are created on first use and kept for the life of the
 * instance, so SaveFile and SaveQuaFile share one connection object.
 */
using TELDARA.ARGS;
using TELDARA.LOG;
using TELDARA.NET.WebRequest;
using TELDARA.SERIALIZATION;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TELDARA.IO.FileDirectory;

namespace Off_Line_Tools.PubControl.Download
{
    /// <summary>
    /// 供应商下载
    /// </summary>
    public class DownloadData04 : DownloadData
    {
        /// <summary>
        /// Set by SetLoadTable to the size of the list it returns; stays 0 only until a constructor
        /// has run.
        /// </summary>
        private int loadTableCount = 0;
        /// <summary>
        /// Created on the first FTP bid download from the "FTP" token and reused afterwards; a
        /// later token is not applied to an existing instance.
        /// </summary>
        private DownloadBidTenderFileByFtp ftp = null; //ftp下载类
        private UserTokenSerializationDES us = null;   //反序列化类
        /// <summary>
        /// Built once from the first "SFTP" token's Ip, UserID, Password and Port, then shared by
        /// SaveFile and SaveQuaFile.
        /// </summary>
        private OperateBySFtp sftp = null;                //sftp下载类
        /// <summary>
        /// Calls SetLoadTable only for its side effect of setting loadTableCount; the returned list
        /// is discarded.
        /// </summary>
        public DownloadData04()
        {
            SetLoadTable();
        }
        public DownloadData04(string data)
            :base(data)
        {
            SetLoadTable();
        }
        
        /// <summary>
        /// A null argument means "use this class's fixed list", which also refreshes loadTableCount
        /// before the base class saves.
        /// </summary>
        public override void SaveTable(IList<string> tables)
        {
            if (tables == null) tables = SetLoadTable();
            base.SaveTable(tables);
        }

        public override void SaveOnlineTable(IList<string> tables)
        {
            if (tables == null) tables = SetLoadTable();
            base.SaveOnlineTable(tables);
        }

        /// <summary>
        /// Passes the table names through DownloadTable.SetTable and records the size of whatever
        /// list comes back, not the size of the array literal.
        /// </summary>
        private IList<string> SetLoadTable()
        {
            IList<string> list = DownloadTable.SetTable(new string[] {
                "T_4_Proj_Info",
                "T_4_Proj_Items",
                "T_4_Attach_Files",
                "T_4_Rating_Quota",
                "T_4_Sche_Price_Level",
                "T_4_BidTender_Discount",
                "T_4_BidTender_Sign",
                "T_4_ExpertCompare_Result",
                "T_4_Impl_Sche",
                "T_4_ONLINE_ITEMS"
            });
            loadTableCount = list.Count;
            return list;
        }

        public override int LoadTableCount
        {
            get
            {
                return loadTableCount;
            }
        }

        public override void SaveFile()
        {
            // The parameter is upper-cased before comparing, so "ftp" and "Ftp" also select this
            // branch.
            if (SysConfig.GetSystemParamByName("FileUpAndDownloadType").ToUpper().Equals("FTP"))
            {
                #region FTP下载
                TextLog.Instance.WriteDebugLog("进入FTP下载采购文件开始");
                // The scheme code doubles as the folder name; it is appended to GetFileDocument
                // with no separator added.
                string Sche_Id = "gs5g04";      //方案ID
                string TableName = "T_4_Impl_Sche";
                string FileName = "Pact_Url";   //二进制表内容字段名
               
                ImportDataBLL bll = new ImportDataBLL();
                // Returns one row per stored Pact_Url value; each value serves as both the server
                // reference and the local file name below.
                DataTable dt = bll.getFileUrl(TableName, FileName);//取得附件路径
                string strFilePath = SysConfig.GetFileDocument + Sche_Id;
                DirectoryInstance.CreateDirectory(strFilePath);
                OnDownloadHander(new TArgs<string>("开始下载采购文件附件"));
                foreach (DataRow dr in dt.Rows)
                {
                    // The target is strFilePath plus a backslash plus the raw Pact_Url text, so a
                    // value containing sub-folders lands in those sub-folders.
                    CommonDownLoad.DownLoadFileFromServer(dr[FileName].ToString(), strFilePath + "\\" + dr[FileName].ToString());
                }
                OnDownloadHander(new TArgs<string>("下载采购文件附件结束"));
                TextLog.Instance.WriteDebugLog("进入FTP下载采购文件结束");
                TextLog.Instance.WriteDebugLog("进入FTP下载标书模式");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                ZENROVIA.BLL.BLL_T_4_Attach_Files attach = new ZENROVIA.BLL.BLL_T_4_Attach_Files();
                // An empty filter string asks for every attachment row; the type filter is applied
                // in the loop below instead.
                DataTable dts = attach.GetList(string.Empty).Tables[0];
                // Returning here skips the bid download and its progress messages, but the
                // purchase attachments above are already saved.
                if (null == dts || dts.Rows.Count < 1) return;
                string strName = string.Empty;
                string strFileType = string.Empty;
                string strFileID = string.Empty;
                foreach (DataRow row in dts.Rows)
                {
                    strFileID = row["Attach_Id"].ToString();
                    // Only File_Type "01" rows are queued. For example, Attach_Id 57 maps to
                    // "tmp57.doc". A repeated Attach_Id keeps its first entry.
                    if (row["File_Type"].ToString().Trim().Equals("01"))
                    {
                        strFileType = "doc";
                        strName = "tmp" + strFileID + "." + strFileType;
                        if (!dic.ContainsKey(strFileID))
                            dic.Add(strFileID, strName);
                    }
                    else
                    {
                        strFileType = "zip";
                    }
                }
                if (dic.Count > 0)
                {
                    TextLog.Instance.WriteDebugLog("Ftp模式登录验证开始");
                    try
                    {
                        if (null == us)
                            us = new UserTokenSerializationDES();
                        // Deserialize reads the credentials stored under the "FTP" key; a failure
                        // here is caught below like a download failure.
                        WebRequestUserToken token = us.Deserialize("FTP");
                        if (null == ftp)
                            ftp = new DownloadBidTenderFileByFtp(token);
                        TextLog.Instance.WriteDebugLog("Ftp登录验证结束");
                        TextLog.Instance.WriteDebugLog("Ftp模式下载标书文件开始");

                        OnDownloadHander(new TArgs<string>("开始下载标书"));
                        // When ftpStatus is null the download is skipped, yet the completion
                        // message below is still raised.
                        if (null != ftp.ftpStatus)
                            ftp.DownLoad(dic);
                        OnDownloadHander(new TArgs<string>("标书下载完成"));
                        TextLog.Instance.WriteDebugLog("Ftp下载标书文件完成");
                    }
                    catch (Exception es)
                    {
                        // Errors are shown to the user and reported as a failed bid download
                        // rather than rethrown, so the caller sees SaveFile return normally.
                        MessageBox.Show(es.Message);
                        OnDownloadHander(new TArgs<string>("标书下载失败"));
                    }
                }
                #endregion
            }



            else if (SysConfig.GetSystemParamByName("FileUpAndDownloadType").ToUpper().Equals("SFTP"))             
            {
                #region SFTP下载
                TextLog.Instance.WriteDebugLog("进入SFTP下载采购文件开始");
                string Sche_Id = "gs5g04";      //方案ID
                string TableName = "T_4_Impl_Sche";
                string FileName = "Pact_Url";   //二进制表内容字段名

                ImportDataBLL bll = new ImportDataBLL();
                DataTable dt = bll.getFileUrl(TableName, FileName);//取得附件路径
                string strFilePath = SysConfig.GetFileDocument + Sche_Id;
                DirectoryInstance.CreateDirectory(strFilePath);
                OnDownloadHander(new TArgs<string>("开始下载采购文件附件"));
                foreach (DataRow dr in dt.Rows)
                {
                    CommonDownLoad.DownLoadFileFromServer(dr[FileName].ToString(), strFilePath + "\\" + dr[FileName].ToString());
                }
                OnDownloadHander(new TArgs<string>("下载采购文件附件结束"));
                TextLog.Instance.WriteDebugLog("进入SFTP下载采购文件结束");
                int total = 0;
                int error = 0;
                TextLog.Instance.WriteDebugLog("进入SFTP下载标书模式");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                ZENROVIA.BLL.BLL_T_4_Attach_Files attach = new ZENROVIA.BLL.BLL_T_4_Attach_Files();
                // This branch filters File_Type '01' in the query, so the same check in the loop
                // always passes.
                DataTable dts = attach.GetList("File_Type = '01'").Tables[0];
                if (null == dts || dts.Rows.Count < 1) return;
                string strName = string.Empty;
                string strFileType = string.Empty;
                string strFileID = string.Empty;
                foreach (DataRow row in dts.Rows)
                {
                    strFileID = row["Attach_Id"].ToString();
                    if (row["File_Type"].ToString().Trim().Equals("01"))
                    {
                        strFileType = "doc";
                        strName = "tmp" + strFileID + "." + strFileType;
                        if (!dic.ContainsKey(strFileID))
                            dic.Add(strFileID, strName);
                    }
                    else
                    {
                        strFileType = "zip";
                    }
                }
                if (dic.Count > 0)
                {
                    TextLog.Instance.WriteDebugLog("SFtp模式登录验证开始");
                    try
                    {
                        if (null == us)
                            us = new UserTokenSerializationDES();
                        WebRequestUserToken token = us.Deserialize("SFTP");
                        if (null == sftp)
                            sftp = new OperateBySFtp(token.Ip, token.UserID, token.Password, token.Port);             
                        // SFTP bid files go under the application's base directory, not under
                        // SysConfig.GetFileDocument like the purchase attachments.
                        string path = AppDomain.CurrentDomain.BaseDirectory + "\\gs5g04\\gs5s03";
                        if (!System.IO.Directory.Exists(path))
                        {
                            System.IO.Directory.CreateDirectory(path);
                        }
                        TextLog.Instance.WriteDebugLog("SFtp登录验证结束");
                        TextLog.Instance.WriteDebugLog("SFtp模式下载标书文件开始");
                        OnDownloadHander(new TArgs<string>("开始下载标书"));
                        // DownLoadFiles fills total and error through ref. For example, total 5
                        // and error 1 yield "共下载 5 个，成功4个，失败 1 个".
                        if (sftp.DownLoadFiles(dic, path, ref total, ref error))
                        {
                            OnDownloadHander(new TArgs<string>(
                                    string.Format("标书下载完成！共下载 {0} 个，成功{1}个，失败 {2} 个！",
                                    total, total - error, error)));
                            TextLog.Instance.WriteDebugLog("SFtp下载标书文件完成");
                        }
                        else
                        {
                            // A false return gets a fixed message without the counts, even though
                            // total and error were filled.
                            OnDownloadHander(new TArgs<string>("标书下载失败，部分标书未能成功下载"));
                            TextLog.Instance.WriteDebugLog("SFtp下载标书文件完成");
                        }
                    }
                    catch (Exception es)
                    {
                        MessageBox.Show(es.Message);
                        OnDownloadHander(new TArgs<string>("标书下载失败"));
                    }
                }
                #endregion
            }
            else
            {
                // Any setting other than FTP or SFTP, including an empty one, uses the T_3
                // purchase attachment table and the web service path.
                string Sche_Id = "gs5g04";      //方案ID
                string TableName = "T_3_Purchase_File_Attach";
                string FileName = "PurchaseFile_Attach";   //二进制表内容字段名
             
                ImportDataBLL bll = new ImportDataBLL();
                DataTable dt = bll.getFileUrl(TableName, FileName);//取得附件路径
                string strFilePath = SysConfig.GetFileDocument + Sche_Id;
                DirectoryInstance.CreateDirectory(strFilePath);
                foreach (DataRow dr in dt.Rows)
                {
                    CommonDownLoad.DownLoadFileFromServer(dr[FileName].ToString(), strFilePath + "\\" + dr[FileName].ToString());
                }
                // Bid files in this branch go to GetFileDocument plus "gs5g04/gs5s03", written
                // with forward slashes.
                strFilePath = SysConfig.GetFileDocument + "gs5g04/gs5s03";
                DirectoryInstance.CreateDirectory(strFilePath);
                BLL_T_3_BidTender_File bidTender = new BLL_T_3_BidTender_File();
                DataTable bids = bidTender.GetBidTenderFile();
                // With no bid rows the method ends before raising either bid progress message.
                if (null == bids || bids.Rows.Count < 1) return;
                string file = string.Empty;
                string fileName = string.Empty;
                OnDownloadHander(new TArgs<string>("开始下载标书"));
                foreach (DataRow row in bids.Rows)
                {
                    file = row["File_Id"].ToString();
                    fileName = row["File_Type"].ToString();
                    // File_Type is used as the extension. For example, File_Id 12 and File_Type
                    // "pdf" give "<folder>\12.pdf".
                    string filePath = string.Format("{0}\\{1}.{2}", strFilePath, file, fileName);
                    // Create truncates any older file, so an empty or null reply leaves the file
                    // empty.
                    using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        // Each row costs one blocking service call, made while the target file is
                        // already open for writing.
                        byte[] buffer = ZENROVIA.CommClass.JavaWebService.GetFile(file);
                        if (null != buffer && buffer.Length > 0)
                        {
                            fs.Write(buffer, 0, buffer.Length);
                            fs.Flush();
                            fs.Close();
                        }
                    }
                }
                OnDownloadHander(new TArgs<string>("标书下载完成"));
            }
        }

        public override void SaveQuaFile()
        {
            // Only SFTP is handled; under any other setting this method does nothing.
            if (SysConfig.GetSystemParamByName("FileUpAndDownloadType").ToUpper().Equals("SFTP"))
            {
                int total = 0;
                int error = 0;
                TextLog.Instance.WriteDebugLog("进入SFTP下载资格审查文件模式");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                ZENROVIA.BLL.BLL_T_4_BidTender_Sign attach = new BLL_T_4_BidTender_Sign();
                DataTable dts = attach.GetQuaFileID().Tables[0];
                if (null == dts || dts.Rows.Count < 1) return;
                string strName = string.Empty;
                string strFileType = string.Empty;
                string strFileID = string.Empty;
                foreach (DataRow row in dts.Rows)
                {
                    // Every row is mapped to a "tmp<id>.doc" name with no type filter; duplicate
                    // quafileId values keep their first entry.
                    strFileID = row["quafileId"].ToString();
                    strFileType = "doc";
                    strName = "tmp" + strFileID + "." + strFileType;
                    if (!dic.ContainsKey(strFileID))
                        dic.Add(strFileID, strName);
                }
                if (dic.Count > 0)
                {
                    TextLog.Instance.WriteDebugLog("SFtp模式登录验证开始");
                    try
                    {
                        if (null == us)
                            us = new UserTokenSerializationDES();
                        WebRequestUserToken token = us.Deserialize("SFTP");
                        // Reuses an SftpOperateBy instance already built by SaveFile, in which
                        // case this token's connection values are not applied.
                        if (null == sftp)
                            sftp = new OperateBySFtp(token.Ip, token.UserID, token.Password, token.Port);
                        // Qualification files go to a QuaFile sub-folder beside the SFTP bid
                        // files.
                        string path = AppDomain.CurrentDomain.BaseDirectory + "\\gs5g04\\gs5s03\\QuaFile";
                        if (!System.IO.Directory.Exists(path))
                        {
                            System.IO.Directory.CreateDirectory(path);
                        }
                        TextLog.Instance.WriteDebugLog("SFtp登录验证结束");
                        TextLog.Instance.WriteDebugLog("SFtp模式下载资格审查文件开始");
                        OnDownloadHander(new TArgs<string>("开始下载资格审查文件"));
                        // Same ref counting as the bid download. For example, total 3 and error 0
                        // report 3 downloaded, 3 succeeded and 0 failed.
                        if (sftp.DownLoadFiles(dic, path, ref total, ref error))
                        {
                            OnDownloadHander(new TArgs<string>(
                                    string.Format("资格审查文件下载完成！共下载 {0} 个，成功{1}个，失败 {2} 个！",
                                    total, total - error, error)));
                            TextLog.Instance.WriteDebugLog("SFtp下载资格审查文件完成");
                        }
                        else
                        {
                            OnDownloadHander(new TArgs<string>("资格审查文件下载失败，部分资格审查文件未能成功下载"));
                            TextLog.Instance.WriteDebugLog("SFtp下载资格审查文件完成");
                        }
                    }
                    catch (Exception es)
                    {
                        MessageBox.Show(es.Message);
                        OnDownloadHander(new TArgs<string>("资格审查文件下载失败"));
                    }
                }
            }
        }
    }
}
