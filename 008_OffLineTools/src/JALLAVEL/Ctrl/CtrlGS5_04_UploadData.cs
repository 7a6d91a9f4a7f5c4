/*
 * Provides the panel that submits a reviewed project: it checks the project state, uploads the bid
 * tender files and then the evaluation report files over FTP or SFTP, and then posts the project's
 * table data as XML to the web service and marks the project submitted. The FileUpAndDownloadType
 * setting picks the transport. The send button runs the work on a BackgroundWorker, so every list,
 * progress bar and label update from that work goes through Invoke. Shared fields carry state
 * between stages: Attach_Id values gathered while uploading bid files feed the XML export,
 * fileInfo and setFileInfo hold name mappings written back after each upload, and Result picks the
 * final message.
 */
using TELDARA.ARGS;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.LOG;
using TELDARA.NET.WebRequest;
using TELDARA.NET.WebRequest.FTP;
using TELDARA.SERIALIZATION;
using ZENROVIA.BLL;
using ZENROVIA.Comm;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Off_Line_Tools.JALLAVEL.Ctrl
{
    /// <summary>
    /// Hosts the upload UI and the whole submit sequence; Initial must be called with the project
    /// id before either button is used, because the collections and proj_Id are set there.
    /// </summary>
    public class CtrlGS5_04_UploadData : UserControl
    {
        /// <summary>
        /// Project state meaning "already submitted"; 0x20 is 32, the same value UploadData writes
        /// through UpdateProjState after a successful send.
        /// </summary>
        private const int EndState = 0x20;
        /// <summary>
        /// Level of the SFTP batch in progress (4 for bid tender files, 5 for the evaluation
        /// report), set by UploadFileSFTP so sftp_OnceComplete reports progress only for bid files.
        /// </summary>
        private int modelLevel;
        private Panel panel1;
        private Button btnSendData;
        private ListBox lbMsg;
        private Label lbFoucs;
        private Panel panel2;
        private ProgressBar pb;
        private Label lbProgress;
        private Label label1;
        private Panel panel3;
        private Button button1;

        /// <summary>
        /// True only after UploadData finishes with every table accepted; Worker_RunWorkerCompleted
        /// reads it to choose between the success and failure messages.
        /// </summary>
        private bool Result { get; set; }
        private UserTokenSerializationDES us = null;
        /// <summary>
        /// Created once by InitFtp with its event handlers attached; its FileNames queue is
        /// refilled for each batch.
        /// </summary>
        private FTPWebRequest2 ftp = null;
        private string proj_Id = string.Empty;
        /// <summary>
        /// Local paths of every row processed by either upload, whether or not the file existed;
        /// UploadData deletes those still present after an accepted submit.
        /// </summary>
        private List<string> UploadProfilePath = new List<string>();
        /// <summary>
        /// Number of bid tender files reported complete in the current run; it numbers the lines in
        /// lbMsg and is reset to 0 when the worker finishes.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// FileNames item last announced by ftp_Ready; ftp_Running uses its Remark to decide
        /// whether to move the progress bar, and ftp_OnceComplete clears it.
        /// </summary>
        private FileNames model = null;
        private UnfinishedInfo info = null;
        /// <summary>
        /// Maps each row UUID to the remote name given to its file; after the upload it drives
        /// ManageExportData.UpdateFileName for that row.
        /// </summary>
        private IDictionary<string, string> fileInfo = null;
        /// <summary>
        /// Maps a remote name to the stored remote file name; it is passed to SetFileToAttachtable
        /// only for the evaluation report batch.
        /// </summary>
        private IDictionary<string, string> setFileInfo = null;
        /// <summary>
        /// Attach_Id values of the bid files found on disk, cleared at the start of each level-4
        /// batch and handed to ManageExportDataNew when the XML is built, so the bid file upload
        /// must run first.
        /// </summary>
        private List<string> list = null;
        public PubControl.OperateBySFtp sftp = null;
        private Dictionary<string, string> sftpFileNames = null;
        private IContainer components = null;

        public CtrlGS5_04_UploadData(string projId)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the project id and creates the three collections only if they are still null, so
        /// calling it again keeps the existing instances.
        /// </summary>
        public void Initial(string projId)
        {
            proj_Id = projId;
            if (fileInfo == null) fileInfo = new SortedDictionary<string, string>();
            if (setFileInfo == null) setFileInfo = new SortedDictionary<string, string>();
            if (list == null) list = new List<string>();
        }

        /// <summary>
        /// Reads the "FTP" user token on every call, but builds the FTP client and attaches its
        /// five handlers only the first time, so handlers are never attached twice.
        /// </summary>
        private void InitFtp()
        {
            try
            {
                if (us == null) us = new UserTokenSerializationDES();
                WebRequestUserToken wrut = us.Deserialize("FTP");
                if (ftp == null)
                {
                    ftp = new FTPWebRequest2(wrut);
                    ftp.Ready += new EventHandler<TArgs<object[]>>(ftp_Ready);
                    ftp.Running += new EventHandler<TArgs<object[]>>(ftp_Running);
                    ftp.OnceComplete += new EventHandler<TArgs<object[]>>(ftp_OnceComplete);
                    ftp.AllComplete += new EventHandler<TArgs<object[]>>(ftp_AllComplete);
                    ftp.Error += new EventHandler<TArgs<object[]>>(ftp_Error);
                }
            }
            catch (Exception)
            {
                // Any failure, token or client, is replaced by one generic message, which
                // btnSendData_Click shows in a warning box.
                throw new Exception("Ftp初始化失败！");
            }
        }

        /// <summary>
        /// Raised before a file starts; Arg1 holds the FileNames item, the bar maximum and the
        /// start value, and only bid files (Remark "4") set the progress bar.
        /// </summary>
        private void ftp_Ready(object sender, TArgs<object[]> e)
        {
            try
            {
                model = e.Arg1[0] as FileNames;
                if (model.Remark.Equals("4"))
                {
                    // Values that cannot be converted fall back to 0.
                    int max = TELDARA.SYSTEM.Convert.ConvertInstance.ToInt32(e.Arg1[1], 0);
                    int i = TELDARA.SYSTEM.Convert.ConvertInstance.ToInt32(e.Arg1[2], 0);
                    this.Invoke(new ThreadStart(() =>
                    {
                        pb.Maximum = max;
                        pb.Value = i;
                    }));
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog("Ready Event:" + ex.Message);
            }
        }
        /// <summary>
        /// Raised during a transfer with Arg1[0] as the bar value and Arg1[1] as the percent text;
        /// it updates the UI only while the current model is a bid file.
        /// </summary>
        private void ftp_Running(object sender, TArgs<object[]> e)
        {
            try
            {
                if (model != null && model.Remark.Equals("4"))
                {
                    int i = TELDARA.SYSTEM.Convert.ConvertInstance.ToInt32(e.Arg1[0], 0);
                    string msg = string.Format("{0}%", e.Arg1[1].ToString());
                    this.Invoke(new ThreadStart(() =>
                    {
                        pb.Value = i;
                        lbProgress.Text = msg;
                    }));
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog("SetValue:" + ex.Message);
            }
        }

        /// <summary>
        /// Raised when one file ends; for bid files it adds a numbered line such as the third file
        /// giving count 3, then clears model and info so the next file starts clean.
        /// </summary>
        private void ftp_OnceComplete(object sender, TArgs<object[]> e)
        {
            info = e.Arg1[0] as UnfinishedInfo;
            if (info != null && info.Remark.Equals("4"))
            {
                count += 1;
                this.Invoke(new ThreadStart(() =>
                {
                    lbMsg.Items.Add(string.Format("正在上传第{0}个投标文件...100%", count));
                }));
                ZENROVIALog.Info(string.Format("投标文件{0}上传成功", e.Arg1[0].ToString()));
            }
            model = null;
            info = null;
        }

        private void ftp_AllComplete(object sender, TArgs<object[]> e)
        {
        }

        /// <summary>
        /// Sets IsStop on the client so no further files are sent, then raises the error text
        /// carried in Arg1[0].
        /// </summary>
        private void ftp_Error(object sender, TArgs<object[]> e)
        {
            String ms = e.Arg1[0].ToString();
            ftp.IsStop = true;
            throw new Exception(ms);
        }

        /// <summary>
        /// Checks the project state, prepares the transport and starts the background upload; the
        /// button stays disabled until Worker_RunWorkerCompleted.
        /// </summary>
        private void btnSendData_Click(object sender, EventArgs e)
        {
            try
            {
                // Moves focus onto the zero-size lbFoucs label, away from the button.
                lbFoucs.Focus();
                lbMsg.Items.Clear();
                T_4_Proj_Info projInfo = new BLL_T_4_Proj_Info().GetProjInfoByProjId(proj_Id);
                if (projInfo != null)
                {
                    // State below 60 other than 32 means review is unfinished: 45 is refused here,
                    // 32 is refused as already submitted on the next check, and 60 or above goes
                    // ahead; when no project record is found no state check is done.
                    if (int.Parse(projInfo.Proj_State) < 60 && int.Parse(projInfo.Proj_State) != EndState)
                    {
                        MessageBox.Show("当前项目尚未评审完成，请评审完成后再进行提交", "提示", MessageBoxButtons.OK);
                        return;
                    }
                    if (int.Parse(projInfo.Proj_State) == EndState)
                    {
                        MessageBox.Show("当前项目已经提交完成，不需要再次提交", "提示", MessageBoxButtons.OK);
                        return;
                    }
                }
                // DoWork reads the same setting again, so the value must not change between the
                // two reads or the client it uses will not have been created.
                if (SysConfig.GetSystemParamByName("FileUpAndDownloadType").ToUpper().Equals("SFTP"))
                    InitSFTP();
                else
                    InitFtp();
                Result = false;
                btnSendData.Enabled = false;
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += DoWork;
                bw.RunWorkerCompleted += Worker_RunWorkerCompleted;
                // The control is passed as the worker argument, but DoWork works through fields
                // rather than e.Argument.
                bw.RunWorkerAsync(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds the SFTP client from the "SFTP" user token once and subscribes only to its
        /// OnceComplete event; unlike InitFtp, failures propagate unchanged.
        /// </summary>
        private void InitSFTP()
        {
            if (sftpFileNames == null) sftpFileNames = new Dictionary<string, string>();
            if (us == null) us = new UserTokenSerializationDES();
            WebRequestUserToken wrut = us.Deserialize("SFTP");
            if (sftp == null)
            {
                sftp = new PubControl.OperateBySFtp(wrut.Ip, wrut.UserID, wrut.Password, wrut.Port);
                sftp.OnceComplete += new EventHandler<TArgs<string>>(sftp_OnceComplete);
            }
        }
        /// <summary>
        /// Counts each finished bid file, advances the bar one step and shows the share done
        /// rounded to two places: 1 of 3 gives 33.33%.
        /// </summary>
        private void sftp_OnceComplete(object sender, TArgs<string> e)
        {
            try
            {
                if (modelLevel == 4)
                {
                    count += 1;
                    this.Invoke(new ThreadStart(() =>
                    {
                        pb.Value += 1;
                        double i = pb.Value;
                        double max = pb.Maximum;
                        double rate = (i / max) * 100;
                        double rateNew = Math.Round(rate, 2);
                        lbProgress.Text = string.Format("{0}%", rateNew.ToString());
                        lbMsg.Items.Add(string.Format("正在上传第{0}个投标文件...100%", count));
                    }));
                    ZENROVIALog.Info(string.Format("投标文件{0}上传成功", e.Arg1.ToString()));
                }
            }
            catch (Exception ex)
            {
                ZENROVIALog.Info("SetValue:" + ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Resets the bar before a batch whose file count is known in advance; used on the SFTP
        /// path, where the client reports no byte-level progress.
        /// </summary>
        private void SetProcessMaxValue(int max)
        {
            this.Invoke(new ThreadStart(() =>
            {
                pb.Value = 0;
                pb.Maximum = max;
            }));
        }

        /// <summary>
        /// Runs on the worker thread: bid tender files (level 4) then evaluation report files
        /// (level 5), and the table data only if both return true; the &amp;&amp; means the report
        /// upload is skipped when the bid files fail.
        /// </summary>
        protected void DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.Result = false;
                if (SysConfig.GetSystemParamByName("FileUpAndDownloadType").ToUpper().Equals("SFTP"))
                {
                    // The second argument lists the extra columns to read besides UUID; the bid
                    // tender query ignores it.
                    if (UploadFileSFTP("T_4_BidTender_sign", "", Path.Combine("gs5g04", "gs5s03"), 4)
                       && UploadFileSFTP("T_4_BidEva_Rpt", "Proj_Id,Template_Nm,Template_Type", Path.Combine("JALLAVEL", "temp"), 5)
                       )
                    {
                        UploadData();
                    }

                }
                else
                {
                    if (UploadFile("T_4_BidTender_sign", "", Path.Combine("gs5g04", "gs5s03"), 4)
                       && UploadFile("T_4_BidEva_Rpt", "Proj_Id,Template_Nm,Template_Type", Path.Combine("JALLAVEL", "temp"), 5)
                       )
                    {
                        UploadData();
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors end the run with Result still false, so the completion handler reports
                // failure.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Builds the project's XML per table, posts each non-empty one, and on full acceptance
        /// marks the project submitted and deletes the local copies of uploaded files.
        /// </summary>
        private void UploadData()
        {
            ZENROVIALog.Info("开始上传表中数据");
            string xmlData = string.Empty;
            IDictionaryManager<string, string> keyValue = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            // The list of Attach_Id values gathered by the bid file upload is passed here.
            ManageExportDataNew mx = new ManageExportDataNew(proj_Id, "gs5g04", list);
            keyValue = mx.GetXmlDataNew();
            bool accepted = true;
            // Exactly nine table entries must be returned; any other count, zero included, stops
            // the send with a warning and leaves Result false.
            if (keyValue.Count > 0 && keyValue.Count == 9)
            {
                foreach (KeyValuePair<string, string> item in keyValue.Dictionary)
                {
                    xmlData = string.Empty;
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        xmlData = item.Value;
                        ZENROVIA.Comm.Log.Instance.Debug(xmlData);
                        string res = JavaWebService.SetData(xmlData);
                        // The flag only narrows: one response other than "01", or a null one,
                        // makes it false for the rest of the loop.
                        accepted &= res != null && res.Trim().Equals("01");
                        // Logged as done for each posted table regardless of the response;
                        // acceptance is checked only after the loop.
                        this.Invoke(new ThreadStart(() =>
                        {
                            lbMsg.Items.Add(string.Format("正在上传{0}信息...100%", GetEntityTableName(item.Key)));
                            ZENROVIALog.Info(string.Format("数据表{0}中的数据上传成功！", GetEntityTableName(item.Key)));
                        }));
                    }
                }
            }
            else
            {
                MessageBox.Show("相关上传数据不完整，请先确保数据完整", "上传评标数据", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A table the platform did not accept ("01") leaves Result false and the project as it was.
            if (!accepted) return;
            Result = true;
            this.Invoke(new ThreadStart(() =>
            {
                lbMsg.Items.Add("数据上传成功");
                ZENROVIALog.Info("表中数据上传成功");
            }));
            // "32" equals EndState, so a later click on the send button is refused as already
            // submitted.
            new BLL_T_4_Proj_Info().UpdateProjState(proj_Id, "32");
            if (UploadProfilePath.Count > 0)
            {
                foreach (string ss in UploadProfilePath)
                {
                    if (File.Exists(ss))
                        File.Delete(ss);
                }
            }
        }
        /// <summary>
        /// FTP upload of one batch: reads the rows, queues each file found on disk with a new
        /// remote name, runs the upload, then writes the remote names back to the database; returns
        /// true when there are no rows, false only after an exception.
        /// </summary>
        private bool UploadFile(string TableName, string ColumentName, string DocumentName, int modelLevel)
        {
            try
            {
                fileInfo.Clear();
                setFileInfo.Clear();
                if (modelLevel == 4) list.Clear();
                DataTable dt = null;
                string key = string.Empty;
                // The shared client queue is emptied so files from the previous batch are not sent
                // again.
                ftp.FileNames.Clear();
                if (modelLevel == 4)
                {
                    ZENROVIALog.Info("上传投标文件开始");
                    BLL_T_4_BidTender_Sign bll = new BLL_T_4_BidTender_Sign();
                    dt = bll.GetBidTenderInfo(proj_Id);
                }
                else
                {
                    ZENROVIALog.Info("上传评标报告开始");
                    // Report rows come from the named table with UUID plus the listed columns for
                    // this project.
                    dt = ManageExportDataNew.GetTableData(TableName, "UUID," + ColumentName, proj_Id);
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    string documentName = DocumentName;
                    string serviceFileName = string.Empty;
                    if (modelLevel == 4)
                        key = "File_ID";
                    else
                        key = "Bideva_Rpt_Attach";
                    foreach (DataRow row in dt.Rows)
                    {
                        if (modelLevel == 4)
                        {
                            // The local name is File_Name with every "tmp" removed and trimmed,
                            // under the gs5g04/gs5s03 folder of the application directory.
                            serviceFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, documentName, row["File_Name"].ToString().Replace("tmp", "").Trim());
                            if (File.Exists(serviceFileName))
                            {
                                string remoteName = JavaWebService.GetUUID();
                                FileNames fn = new FileNames();
                                fn.LocalFileName = serviceFileName;
                                // Bid files go up as "tmp" + UUID + ".doc", while fileInfo keeps
                                // the bare UUID for the database.
                                fn.RemoteFileName = String.Format("{0}{1}{2}", "tmp", remoteName, ".doc");
                                fn.Remark = "4";
                                if (!ftp.FileNames.Contains(fn))
                                    ftp.FileNames.Add(fn);
                                if (!fileInfo.ContainsKey(row["UUID"].ToString()))
                                    fileInfo.Add(row["UUID"].ToString(), remoteName);
                                // Adding an existing key would throw and end the batch through the
                                // catch, returning false.
                                setFileInfo.Add(remoteName, fn.RemoteFileName);
                                if (!list.Contains(row["Attach_Id"].ToString()))
                                    list.Add(row["Attach_Id"].ToString());
                            }
                        }
                        else
                        {
                            // Report files are found as TEMPLATE_NM followed by TEMPLATE_TYPE
                            // under JALLAVEL/temp.
                            serviceFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, documentName, row["TEMPLATE_NM"].ToString() + row["TEMPLATE_TYPE"]);
                            if (File.Exists(serviceFileName))
                            {
                                // Report remote names are the UUID with dashes removed and no
                                // extension.
                                string remoteFileName = JavaWebService.GetUUID().Replace("-", "");
                                FileNames fn = new FileNames();
                                fn.LocalFileName = serviceFileName;
                                fn.RemoteFileName = remoteFileName;
                                fn.Remark = "5";
                                ftp.FileNames.Add(fn);
                                fileInfo.Add(row["UUID"].ToString(), remoteFileName);
                                setFileInfo.Add(remoteFileName, fn.RemoteFileName);
                            }
                        }
                        // Recorded even when the file was missing, so UploadData may try to delete
                        // a path that does not exist; File.Exists guards that.
                        UploadProfilePath.Add(serviceFileName);
                    }
                    ftp.IsStart = true;
                    // Progress and completion arrive through the FTP event handlers while this
                    // call runs; the write-back below follows it.
                    ftp.Upload();
                    if (!(modelLevel == 4))
                    {
                        foreach (KeyValuePair<string, string> kv in setFileInfo)
                        {
                            bool bl = JavaWebService.SetFileToAttachtable(kv.Key, kv.Value);
                        }
                    }
                    foreach (KeyValuePair<string, string> kv in fileInfo)
                    {
                        // Sets the file name column (File_ID for bid files, Bideva_Rpt_Attach for
                        // reports) of the row with that UUID to the remote name.
                        ManageExportData.UpdateFileName(TableName, key, kv.Value, kv.Key);
                    }
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (modelLevel == 4)
                        {
                            lbMsg.Items.Add("正在上传投标文件...100%");
                            ZENROVIALog.Info("上传投标文件结束");
                        }
                        else
                        {
                            lbMsg.Items.Add("正在上传评标报告...100%");
                            ZENROVIALog.Info("上传评标报告结束");
                        }

                    }));
                    return true;
                }
                else
                {
                    ZENROVIALog.Info(string.Format("上传文件时{0}表数据缺失", TableName));
                    // A table with no rows counts as success, so the next stage still runs.
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// SFTP version of UploadFile: it collects local-to-remote name pairs, uploads the whole
        /// folder set in one UploadFiles call, and writes back names only when that call returns
        /// true.
        /// </summary>
        private bool UploadFileSFTP(string TableName, string ColumentName, string DocumentName, int modelLevel)
        {
            try
            {
                sftpFileNames.Clear();
                fileInfo.Clear();
                setFileInfo.Clear();
                // Stored in the field so sftp_OnceComplete, raised by the client, knows which
                // batch it belongs to.
                this.modelLevel = modelLevel;
                if (modelLevel == 4) list.Clear();
                DataTable dt = null;
                string key = string.Empty;
                if (modelLevel == 4)
                {
                    ZENROVIALog.Info("上传投标文件开始");
                    BLL_T_4_BidTender_Sign bll = new BLL_T_4_BidTender_Sign();
                    dt = bll.GetBidTenderInfo(proj_Id);
                }
                else
                {
                    ZENROVIALog.Info("上传评标报告开始");
                    dt = ManageExportDataNew.GetTableData(TableName, "UUID," + ColumentName, proj_Id);
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    string documentName = DocumentName;
                    string serviceFileName = string.Empty;
                    if (modelLevel == 4)
                    {
                        key = "File_ID";
                        // The bar maximum is the row count, including rows whose file turns out to
                        // be missing.
                        SetProcessMaxValue(dt.Rows.Count);
                    }
                    else
                        key = "Bideva_Rpt_Attach";
                    foreach (DataRow row in dt.Rows)
                    {
                        if (modelLevel == 4)
                        {
                            serviceFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, documentName, row["File_Name"].ToString().Replace("tmp", "").Trim());
                            if (File.Exists(serviceFileName))
                            {
                                string remoteName = JavaWebService.GetUUID();
                                string remoteName1 = String.Format("{0}{1}{2}", "tmp", remoteName, ".doc");
                                // The key is the file name relative to the document folder, the
                                // form UploadFiles receives along with that folder.
                                sftpFileNames.Add(row["File_Name"].ToString().Replace("tmp", "").Trim(), remoteName1);
                                if (!fileInfo.ContainsKey(row["UUID"].ToString()))
                                    fileInfo.Add(row["UUID"].ToString(), remoteName);
                                if (!list.Contains(row["Attach_Id"].ToString()))
                                    list.Add(row["Attach_Id"].ToString());
                            }
                        }
                        else
                        {
                            serviceFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, documentName, row["TEMPLATE_NM"].ToString() + row["TEMPLATE_TYPE"]);
                            if (File.Exists(serviceFileName))
                            {
                                string remoteFileName = JavaWebService.GetUUID();
                                // Report remote names keep the UUID as returned, and setFileInfo
                                // maps that name to itself for SetFileToAttachtable.
                                if (!sftpFileNames.ContainsKey(row["TEMPLATE_NM"].ToString()))
                                {
                                    sftpFileNames.Add(row["TEMPLATE_NM"].ToString() + row["TEMPLATE_TYPE"], remoteFileName);
                                    fileInfo.Add(row["UUID"].ToString(), remoteFileName);
                                    setFileInfo.Add(remoteFileName, remoteFileName);
                                }
                            }
                        }
                        UploadProfilePath.Add(serviceFileName);
                    }
                    // Absolute folder that the relative keys in sftpFileNames are resolved
                    // against.
                    string newDocumentName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, documentName);
                    if (sftp.UploadFiles(newDocumentName, sftpFileNames))
                    {
                        if (!(modelLevel == 4))
                        {
                            foreach (KeyValuePair<string, string> kv in setFileInfo)
                            {
                                bool bl = JavaWebService.SetFileToAttachtable(kv.Key, kv.Value);
                            }
                        }
                        foreach (KeyValuePair<string, string> kv in fileInfo)
                        {
                            ManageExportData.UpdateFileName(TableName, key, kv.Value, kv.Key);
                        }
                        this.Invoke(new ThreadStart(() =>
                        {
                            if (modelLevel == 4)
                            {
                                lbMsg.Items.Add("正在上传投标文件...100%");
                                ZENROVIALog.Info("上传投标文件结束");
                            }
                            else
                            {
                                lbMsg.Items.Add("正在上传评标报告...100%");
                                ZENROVIALog.Info("上传评标报告结束");
                            }

                        }));
                        return true;
                    }
                    else
                    {
                        // A failed SFTP transfer returns false without a message, so DoWork skips
                        // the later stages.
                        return false;
                    }
                }
                else
                {
                    ZENROVIALog.Info(string.Format("上传文件时{0}表数据缺失", TableName));
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs back on the UI thread: re-enables the send button, reports success or failure from
        /// Result, clears the message list on failure and resets the file counter.
        /// </summary>
        protected void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnSendData.Enabled = true;
            string msg = string.Empty;
            if (Result)
            {
                msg = "提交成功.";
            }
            else
                msg = "提交失败.";
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (!Result)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    lbMsg.Items.Clear();
                }));
            }
            count = 0;
        }

        /// <summary>
        /// 获得要出保存数据的表名称列表
        /// </summary>
        /// <returns></returns>
        public IDictionaryManager<string, string> GetEntityTableNameList()
        {
            IDictionaryManager<string, string> IDM = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            IDM.Add("T_4_Supply_Sign", "供应商签到表");
            IDM.Add("T_4_BidTender_Discount", "投标优惠率表");
            IDM.Add("T_4_Expert_Score", "专家评分表");
            IDM.Add("T_4_Confirm_BidEva_Rpt", "评标报告确认表");
            IDM.Add("T_3_Result_Total", "结果汇总表");
            IDM.Add("T_4_BidConfirm_Advise", "中标（成交）候选人表");
            IDM.Add("T_4_BidTender_Sign", "投标文件信息表");
            IDM.Add("T_4_BidEva_Rpt", "评标报告表");
            IDM.Add("T_4_Attach_Files", "附件表");
            IDM.Add("T_4_Proj_Info", "项目表");
            return IDM;
        }
        /// <summary>
        /// 通过数据表明获得表名称
        /// </summary>
        /// <param name="_dbName">表英文名称</param>
        /// <returns>表中文名称</returns>
        private string GetEntityTableName(string _dbName)
        {
            string entityName = string.Empty;
            IDictionaryManager<string, string> IDM = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            IDM = GetEntityTableNameList();
            foreach (KeyValuePair<string, string> pair in IDM.Dictionary)
            {
                if (_dbName.ToLower().Equals(pair.Key.ToLower()))
                {
                    entityName = pair.Value;
                    break;
                }
            }
            return entityName;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            UploadData_Send();
        }

        /// <summary>
        /// Sends the table data directly on the UI thread: unlike UploadData it has no nine-table
        /// check, ignores the responses, leaves Result unchanged and deletes no files, but still
        /// sets the project state to "32".
        /// </summary>
        private void UploadData_Send()
        {
            ZENROVIALog.Info("开始上传表中数据");
            string xmlData = string.Empty;
            IDictionaryManager<string, string> keyValue = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            // Uses the Attach_Id list from the last bid file upload, which is empty if none has
            // run since Initial.
            ManageExportDataNew mx = new ManageExportDataNew(proj_Id, "gs5g04", list);
            keyValue = mx.GetXmlDataNew();
            foreach (KeyValuePair<string, string> item in keyValue.Dictionary)
            {
                xmlData = string.Empty;
                if (!string.IsNullOrEmpty(item.Value))
                {
                    xmlData = item.Value;
                    ZENROVIA.Comm.Log.Instance.Debug(xmlData);
                    string res = JavaWebService.SetData(xmlData);
                    this.Invoke(new ThreadStart(() =>
                    {
                        lbMsg.Items.Add(string.Format("正在上传{0}信息...100%", GetEntityTableName(item.Key)));
                        ZENROVIALog.Info(string.Format("数据表{0}中的数据上传成功！", GetEntityTableName(item.Key)));
                    }));
                }
            }
            this.Invoke(new ThreadStart(() =>
            {
                lbMsg.Items.Add("数据上传成功");
                ZENROVIALog.Info("表中数据上传成功");
            }));
            new BLL_T_4_Proj_Info().UpdateProjState(proj_Id, "32");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a bottom panel with both buttons and the focus label, a top panel
        /// with the progress caption, bar and percent label, and a fill panel holding the message
        /// list.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlGS5_04_UploadData));
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.lbFoucs = new Label();
            this.btnSendData = new Button();
            this.lbMsg = new ListBox();
            this.panel2 = new Panel();
            this.pb = new ProgressBar();
            this.lbProgress = new Label();
            this.label1 = new Label();
            this.panel3 = new Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.lbFoucs);
            this.panel1.Controls.Add(this.btnSendData);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 442);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1103, 40);
            this.panel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new Point(668, 6);
            this.button1.Name = "button1";
            this.button1.Size = new Size(133, 31);
            this.button1.TabIndex = 3;
            this.button1.Text = "临时提交数据";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // lbFoucs
            // 
            this.lbFoucs.AutoSize = true;
            this.lbFoucs.Location = new Point(553, 11);
            this.lbFoucs.Name = "lbFoucs";
            this.lbFoucs.Size = new Size(0, 12);
            this.lbFoucs.TabIndex = 2;
            // 
            // btnSendData
            // 
            this.btnSendData.BackColor = Color.Transparent;
            this.btnSendData.BackgroundImage = (Image)resources.GetObject("btnSendData.BackgroundImage");
            this.btnSendData.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnSendData.FlatAppearance.BorderSize = 0;
            this.btnSendData.FlatStyle = FlatStyle.Flat;
            this.btnSendData.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSendData.Location = new Point(532, 4);
            this.btnSendData.Name = "btnSendData";
            this.btnSendData.Size = new Size(111, 33);
            this.btnSendData.TabIndex = 1;
            this.btnSendData.Text = "提交数据";
            this.btnSendData.UseVisualStyleBackColor = false;
            this.btnSendData.Click += new EventHandler(this.btnSendData_Click);
            // 
            // lbMsg
            // 
            this.lbMsg.Dock = DockStyle.Fill;
            this.lbMsg.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbMsg.FormattingEnabled = true;
            this.lbMsg.ItemHeight = 19;
            this.lbMsg.Location = new Point(0, 0);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new Size(1103, 410);
            this.lbMsg.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pb);
            this.panel2.Controls.Add(this.lbProgress);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1103, 32);
            this.panel2.TabIndex = 2;
            // 
            // pb
            // 
            this.pb.Dock = DockStyle.Fill;
            this.pb.Location = new Point(123, 0);
            this.pb.Name = "pb";
            this.pb.Size = new Size(915, 32);
            this.pb.TabIndex = 2;
            // 
            // lbProgress
            // 
            this.lbProgress.Dock = DockStyle.Right;
            this.lbProgress.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbProgress.Location = new Point(1038, 0);
            this.lbProgress.Name = "lbProgress";
            this.lbProgress.Size = new Size(65, 32);
            this.lbProgress.TabIndex = 1;
            this.lbProgress.Text = "0%";
            this.lbProgress.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Left;
            this.label1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(123, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "投标文件上传进度：";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbMsg);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 32);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1103, 410);
            this.panel3.TabIndex = 3;
            // 
            // CtrlGS5_04_UploadData
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CtrlGS5_04_UploadData";
            this.Size = new Size(1103, 482);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
