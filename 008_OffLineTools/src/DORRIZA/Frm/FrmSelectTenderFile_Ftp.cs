/*
 * Lets the signed-in user pick package groups of one or more projects, optionally encrypt each
 * group's tender document, and upload the files by FTP before recording the result with the
 * database and web service. The constructor builds one tab per project, loads the first tab's grid
 * and wires the FTP client's events. Submit gathers the checked rows into selectPackgroup_p and
 * packageGroupIDs, queues one file per group plus a copy of the framework agreement, and runs the
 * upload on a new thread. The FTP handlers drive the progress bar through Invoke, and AllComplete
 * writes attachment rows, updates sign records and posts the upload XML. The "encrypt" system
 * parameter decides, in every method that builds a path, whether "<ID>.doc" or
 * "<ID>_EncryptFile.doc" is used.
 */
using TELDARA.ARGS;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZENROVIA.BLL;
using ZENROVIA.Model;
using ZENROVIA.CommClass;
using Off_Line_Tools.PubControl;
using Off_Line_Tools.DORRIZA.Cls;
using ZENROVIA.Comm;
using System.IO;
using ZENROVIA.Model.New_Model;
using System.Runtime.InteropServices;
using TELDARA.ENUM;
using System.Runtime;

namespace Off_Line_Tools.DORRIZA.Frm
{
    /// <summary>
    /// 选择上传的包组
    /// </summary>
    public partial class FrmSelectTenderFile_Ftp : Form
    {
        /// <summary>
        /// Deserializes the token stored under the key "FTP"; the constructor builds the FTP client
        /// from that token.
        /// </summary>
        private TELDARA.SERIALIZATION.UserTokenSerializationDES us = null;
        /// <summary>
        /// Collects tender-file entries through AddTenderFile; its InnerXmlString is what
        /// SubmitDataForPackagegroup sends to the web service.
        /// </summary>
        private UploadXml m_UploadXml = null;
        BLL_T_4_Proj_Items bll_Items = null;
        BLL_T_4_BidTender_Sign bll_Sign = null;

        /// <summary>
        /// ID of the project on the selected tab, taken from index 1 of the tab's Tag in
        /// tcProject_SelectedIndexChanged and used by Load, SetFramework, the path builders, export
        /// and encryption.
        /// </summary>
        string projectID = string.Empty;
        // Project and tab data of the upload in progress, kept apart from the selected tab.
        string uploadProjectID = string.Empty;
        /// <summary>
        /// Holds the same array as the tab's Tag: index 1 is the project ID and index 2 the project
        /// name.
        /// </summary>
        string[] uploadTabPage = null;

        //全选
        bool isSelect = false;

        /// <summary>
        /// A single client serves the whole form; submit, stop, pause and closing all read or set
        /// its flags, and its FileNames queue is cleared and refilled on each submit.
        /// </summary>
        TELDARA.NET.WebRequest.FTP.FTPWebRequest2 ftp = null;
        /// <summary>
        /// The key is the bare file name, which must equal Path.GetFileName of the uploaded
        /// LocalFileName in ftp_AllComplete; with encryption on, group "g1" is keyed as
        /// "g1_EncryptFile.doc".
        /// </summary>
        Dictionary<string, Dictionary<string, string>> selectPackgroup_p = new Dictionary<string, Dictionary<string, string>>();//包组文件上传记录【路径，（包组ID，包组名称）】暂时用string[1]包组ID [2]包组名称
        /// <summary>
        /// Cleared on each submit; only checked groups whose row has a tender file name are added.
        /// </summary>
        IList<string> packageGroupIDs = new List<string>();//要上传的包组
        //全局参数
        string[] currentTabPage = null;        //当前tabPage上绑定的数据
        private string contentMsg_p = string.Empty;//机构全称
        /// <summary>
        /// Grows in ftp_AllComplete by one "[name],回执编号:id " entry per updated sign record and is
        /// emptied after the result is shown or on failure.
        /// </summary>
        private string contentMsg_c = string.Empty;//包组和
        string supplyID = string.Empty;             //供应商编号

        //框架协议文件名
        string publicFileName = string.Empty;

        //加密文件标识
        string engy = "_EncryptFile.doc";

        /// <summary>
        /// Each array in projectInfoList gives index 1 as the project ID and index 2 as the tab's
        /// caption.
        /// </summary>
        public FrmSelectTenderFile_Ftp(IList<string[]> projectInfoList)
        {
            InitializeComponent();
            supplyID = JavaWebService.getOrgIdByUserInfo();
            foreach (string[] m in projectInfoList)
            {
                TabPage t = new TabPage();
                t.Text = m[2];  //项目名称
                t.Tag = m;      //projectID
                tcProject.TabPages.Add(t);
            }
            // Keeps the grid to the designer columns, which bind to TenderFileInfo properties
            // through DataPropertyName.
            gvPackgroup.AutoGenerateColumns = false;
            // Must exist before the direct call below, because Load queries it.
            if (bll_Items == null) bll_Items = new BLL_T_4_Proj_Items();

            if (m_UploadXml == null) m_UploadXml = new UploadXml();
            // Loads the first tab's grid at open; with no tabs SelectedTab would be null, so the
            // call is skipped.
            if (tcProject.TabPages.Count > 0) tcProject_SelectedIndexChanged(null, null);

            if (us == null) us = new TELDARA.SERIALIZATION.UserTokenSerializationDES();
            if (bll_Sign == null) bll_Sign = new BLL_T_4_BidTender_Sign();
            TELDARA.NET.WebRequest.WebRequestUserToken _token = us.Deserialize("FTP");
            if (ftp == null)
                ftp = new TELDARA.NET.WebRequest.FTP.FTPWebRequest2(_token);
            // ftp.Upload runs on the thread started in SubmitFileForPackagegroup, so these
            // handlers change controls only through Invoke.
            ftp.Ready += ftp_Ready;
            ftp.Running += ftp_Running;
            ftp.OnceComplete += ftp_OnceComplete;
            ftp.AllComplete += ftp_AllComplete;
            ftp.Error += ftp_Error;//错误事件
        }

        #region FTP委托事件
        /// <summary>
        /// 准备完成事件，在该事件中可以更改UI界面或者做其它的状态提示
        /// </summary>
        /// <param name="e">参数0为上传的文件，参数1为该文件的总大小，参数2为已上传大小</param>
        private void ftp_Ready(object sender, TArgs<object[]> e)
        {
            /*
             * e.Arg1[0]：文件路径，
             * e.Arg1[1]：最大值，
             * e.Arg1[2]：当前进度
             */
            try
            {
                // Arg1 carries the file path, the total size and the current position; both
                // numbers are converted with 0 as the default.
                string fileName = System.IO.Path.GetFileName(e.Arg1[0].ToString());
                int maxValue = TELDARA.SYSTEM.Convert.ConvertInstance.ToInt32(e.Arg1[1], 0);
                int nowValue = TELDARA.SYSTEM.Convert.ConvertInstance.ToInt32(e.Arg1[2], 0);
                // Invoke blocks the upload thread until the UI has applied the values, and
                // disabling Submit keeps a second batch from being started while this one runs.
                this.Invoke(new ThreadStart(() =>
                {
                    btnSubmit.Enabled = false;
                    labName.Text = fileName;
                    // Maximum is set before Value because a ProgressBar throws when Value exceeds
                    // Maximum.
                    pb.Maximum = maxValue;
                    pb.Value = nowValue;
                }));
            }
            catch (Exception ex)
            {
                TELDARA.LOG.TextLog.Instance.WriteDebugLog("Ready Event:" + ex.Message);
            }
        }

        /// <summary>
        /// 上传中事件，可以在该事件中更改UI界面或者做其它状态提示
        /// </summary>
        /// <param name="e">参数0为已上传大小，参数1为已上传大小【%】</param>
        private void ftp_Running(object sender, TArgs<object[]> e)
        {
            /*
             * e.Arg1[0]：已上传大小
             * e.Arg1[1]：已上传大小（百分比%）
             */
            try
            {
                // Arg1[0] is the bytes sent so far, measured against the Maximum set in ftp_Ready;
                // Arg1[1] is shown as a percent, for example "42%".
                int value = TELDARA.SYSTEM.Convert.ConvertInstance.ToInt32(e.Arg1[0], 0);
                string labelText = string.Format("{0}%", e.Arg1[1].ToString());
                this.Invoke(new ThreadStart(() =>
                {
                    // A value above Maximum makes the ProgressBar throw; the catch below only logs
                    // it.
                    pb.Value = value;
                    labSchedule.Text = labelText;
                }));
            }
            catch (Exception ex)
            {
                TELDARA.LOG.TextLog.Instance.WriteDebugLog("SetValue:" + ex.Message);
            }
        }

        /// <summary>
        /// 单个上传结束事件，这里的结束不代表上传成功或者失败，还有可能是因为用户停止或者暂停该操作而触发的
        /// </summary>
        /// <param name="e">参数为成功上传文件的集合</param>
        private void ftp_OnceComplete(object sender, TArgs<object[]> e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                TELDARA.LOG.TextLog.Instance.WriteDebugLog("OneEnd:" + ex.Message);
            }
        }

        /// <summary>
        /// 全部操作结束事件
        /// </summary>
        /// <param name="e">参数为上传文件的集合</param>
        private void ftp_AllComplete(object sender, TArgs<object[]> e)
        {
            try
            {
                // Each item carries the local path, the remote name and the Remark queued at
                // submit; an empty list re-enables Submit and records nothing.
                IList<TELDARA.NET.WebRequest.FTP.UnfinishedInfo> UnfinishedInfoList = e.Arg1[0] as IList<TELDARA.NET.WebRequest.FTP.UnfinishedInfo>;
                if (UnfinishedInfoList.Count < 1)
                {
                    btnSubmit.Enabled = true;
                    return;
                }
                // One attachment row per uploaded file, plus the group IDs that go into the upload
                // XML.
                List<T_4_Attach_Files> list = new List<T_4_Attach_Files>();
                IList<string> packIDList = new List<string>();
                foreach (TELDARA.NET.WebRequest.FTP.UnfinishedInfo item in UnfinishedInfoList)
                {
                    /*
                     *  item.LocalFileName 上传文件的绝对物理路径
                     *  item.RemoteFileName 上传到远程FTP上的名称
                     **/

                    string attach_id = item.Remark;//附件编号
                    string localFileName = System.IO.Path.GetFileName(item.LocalFileName);
                    string remoteFileName = item.RemoteFileName;

                    T_4_Attach_Files file = new T_4_Attach_Files();
                    // A Guid without dashes gives a 32-character hex ID.
                    file.UUID = Guid.NewGuid().ToString().Replace("-", "");
                    file.Attach_Id = attach_id;//附件编号
                    file.File_Name = remoteFileName;//附件文件名，FTP上的名称编号名
                    file.File_Type = "01";//附件类别

                    int _filesize = 0;
                    if (File.Exists(item.LocalFileName))
                    {
                        // The size comes from opening the file; a file of 2 GB or more does not
                        // fit in int, so int.Parse throws and the outer catch ends the handler.
                        using (FileStream fl = new FileStream(item.LocalFileName, FileMode.Open))
                        {
                            _filesize = int.Parse(fl.Length.ToString());
                        }
                    }
                    // Stays 0 when the local file no longer exists.
                    file.File_Size = _filesize;//附件大小
                    file.Est_Date = DateTime.Now;//当前时间
                    file.Est_Person_Id = UserInfo.myUser.UID;//建立人员

                    //文件放入路径
                    file.File_Path = item.LocalFileName.Replace(localFileName, "");//文件放入路径

                    //标书投递表
                    if (localFileName.Equals(publicFileName))
                    {
                        // The agreement file is recognised by its bare name equalling
                        // publicFileName, the Pact_Id set in SetFramework; since its Remark is
                        // also Pact_Id, attach_id and Business_Id are both that ID here.
                        file.Business_Id = publicFileName;//框架协议文件
                        bool isTrue = JavaWebService.SetFileToAttachtable(attach_id, remoteFileName);
                    }
                    else
                    {
                        // Every other file is a group tender file looked up by bare name; submit
                        // adds exactly one entry per dictionary, so Business_Id ends up as that
                        // group's ID, and a missing name throws into the outer catch.
                        Dictionary<string, string> dic = selectPackgroup_p[localFileName];
                        foreach (var it in dic)
                        {
                            file.Business_Id = it.Key;//包组ID
                            packIDList.Add(it.Key);
                            //投标方保存
                            if (bll_Sign.Update(attach_id, uploadProjectID, it.Key))
                            {
                                // The receipt number is the uuid from GetUUID that
                                // SubmitFileForPackagegroup put in Remark, so the line reads e.g.
                                // "[Group A],回执编号:<uuid> ".
                                contentMsg_c += string.Format("[{0}],回执编号:{1} ", it.Value, attach_id);
                            }
                        }
                    }
                    list.Add(file);
                }

                System.Threading.Thread.Sleep(1000);
                BLL_T_4_Attach_Files attach = new BLL_T_4_Attach_Files();
                attach.Delete();
                attach.Add(list);

                // Registers this batch's group IDs under the project captured at submit, not the
                // one on the selected tab.
                m_UploadXml.AddTenderFile(uploadProjectID, packIDList);
                bool isSql = SubmitDataForPackagegroup();
                // On failure the receipt text is discarded, the bar reset and Submit re-enabled;
                // attachment rows and sign updates already written stay in place.
                if (!isSql)
                {
                    contentMsg_c = string.Empty;
                    this.Invoke(new ThreadStart(() =>
                    {
                        pb.Value = 0;
                        MessageBox.Show("投标数据提交失败，请重新提交", "提示");
                        btnSubmit.Enabled = true;
                    }));
                    return;
                }

                // Reads the tab that was current when the upload was submitted. [2] is the project name.
                string[] tabpage = uploadTabPage;
                // The message puts the project name first and then the receipts collected in
                // contentMsg_c.
                contentMsg_p = string.Format("您已经对[{0}]，", tabpage[2]);
                contentMsg_p += string.Format("{0}进行了投标，且系统已经收到您上传的投标文件.", contentMsg_c);

                this.Invoke(new ThreadStart(() =>
                {
                    pb.Value = 0;
                    labName.Text = string.Empty;
                    labSchedule.Text = string.Empty;
                    // The dialog is modal on the UI thread while the upload thread waits in
                    // Invoke; Load then rebuilds the selected tab's grid, and because Submit is
                    // disabled after Load, any enabling done by Init is overridden.
                    FrmMessage frm = new FrmMessage(contentMsg_p, uploadProjectID);
                    frm.ShowDialog();
                    Load();
                    btnSubmit.Enabled = false;
                }));
                //清空
                contentMsg_p = string.Empty;
                // Cleared after Invoke returns so the next batch starts with empty text.
                contentMsg_c = string.Empty;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing map key or a database error, is only logged;
                // progress and buttons keep their last state.
                TELDARA.LOG.TextLog.Instance.WriteDebugLog("EndSet:" + ex.Message);
            }
        }

        /// <summary>
        /// 错误事件
        /// </summary>
        /// <param name="e">参数为错误信息</param>
        private void ftp_Error(object sender, TArgs<object[]> e)
        {
            // Arg1[0] is the error text from the FTP client.
            string errorMsg = e.Arg1[0].ToString();
            this.Invoke(new ThreadStart(() =>
            {
                MessageBox.Show(errorMsg, "提示");
                btnSubmit.Enabled = true;
            }));
            // Tells the client to stop the remaining files; the file map is emptied and refilled
            // by the next submit.
            ftp.IsStop = true;
            selectPackgroup_p.Clear();
        }
        #endregion

        #region 事件
        /// <summary>
        /// 加载数据
        /// </summary>
        private void Load()
        {
            // Rebuilds the grid for projectID and marks which groups already have a local tender
            // document.
            try
            {
                // Every group's document is looked for as basePath plus "<groupID>.doc", the same
                // location SubmitFileForPackagegroup and export build.
                string basePath = string.Format(@"{0}\{1}\{2}\{3}\", AppDomain.CurrentDomain.BaseDirectory, "G03", UserInfo.myUser.UName, projectID);

                // The first table supplies Proj_Items_Id, PackGroup_No and PackGroup_Nm per group.
                DataTable packageGroup_dt = bll_Items.GetPackGroupInfoByID(projectID, null).Tables[0];
                TabPage t = tcProject.SelectedTab;
                string[] _projInfoArray = t.Tag as string[];

                IList<TenderFileInfo> list = new List<TenderFileInfo>();
                List<string> packStringList = new List<string>();//欲查询状态的包组列表
                foreach (DataRow item in packageGroup_dt.Rows)
                {
                    TenderFileInfo info = new TenderFileInfo();

                    object _id = item["Proj_Items_Id"];
                    // A database null comes back as DBNull, whose ToString gives an empty string,
                    // so both null and DBNull yield "".
                    info.PackgroupID = _id == null ? "" : _id.ToString();
                    packStringList.Add(info.PackgroupID);

                    object _no = item["PackGroup_No"];
                    info.PackgroupNo = _no == null ? "" : _no.ToString();

                    object _name = item["PackGroup_Nm"];
                    info.PackgroupName = _name == null ? "" : _name.ToString();

                    string fileName = string.Format("{0}.doc", info.PackgroupID);
                    FileInfo f = new FileInfo(basePath + fileName);
                    // TenderFileName is set only when the file exists; submit reads a null in that
                    // column as a group without a tender file.
                    if (f.Exists)
                    {
                        info.TenderFileName = fileName;
                        double _fileLength = f.Length;
                        // The length is converted from bytes to the M unit and shown with an "M"
                        // suffix.
                        _fileLength = TELDARA.SYSTEM.Math.ByteConversion.Convert(_fileLength, TELDARA.ENUM.EnumList.ByteType.Byte, TELDARA.ENUM.EnumList.ByteType.M);
                        info.TenderFileSize = _fileLength.ToString() + "M";
                    }
                    list.Add(info);
                }

                // Binding a new list replaces all rows; the checkbox column has no data property,
                // so every row starts unchecked.
                gvPackgroup.DataSource = list;
                gvPackgroup.Refresh();

                // Sets button states from the "encrypt" parameter after each reload.
                Init(packStringList);
            }
            catch (Exception ex)
            { TELDARA.LOG.TextLog.Instance.WriteDebugLog(ex.Message); }
        }

        /// <summary>
        /// 选择复选框
        /// </summary>
        private void gvPackgroup_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the checkbox column; the grid is read-only, so the value is flipped
            // here, with null read as unchecked.
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                object _checked = gvPackgroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                bool check = _checked == null ? false : (bool)_checked;
                gvPackgroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !check;
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // The flag is reset to false on each tab change, so the first click after a switch
            // checks every row.
            isSelect = !isSelect;
            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                gvPackgroup.Rows[i].Cells[0].Value = isSelect;
            }
            if (isSelect)
                btnSelectAll.Text = "全选";
            else
                btnSelectAll.Text = "全不选";
        }

        /// <summary>
        /// 提交
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                //判断项目是否加密且加密是否完成
                if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
                {
                    // With encryption on, every selected group needs a discount record marked "0",
                    // which UpdateOpenList sets after encryption; e.g. 3 selected with 2 such
                    // records gives 3 > 2 and the submit is refused.
                    IList<string> SelectPackGroup = SelectPackGroupList();
                    if (SelectPackGroup == null || SelectPackGroup.Count == 0)
                    {
                        MessageBox.Show("请选择包组进行提交！"); return;
                    }
                    BLL_T_4_BidTender_Discount T_4_BidTender_DiscountBll = new BLL_T_4_BidTender_Discount();
                    List<T_4_BidTender_Discount> IT4BD = T_4_BidTender_DiscountBll.GetModel(projectID, SelectPackGroup) as List<T_4_BidTender_Discount>;
                    List<T_4_BidTender_Discount> NotIT4BD = IT4BD.FindAll(p => p.BidTender_Discount == "0");
                    if (NotIT4BD == null || SelectPackGroup.Count > NotIT4BD.Count)
                    {
                        MessageBox.Show("选择的包组未进行加密！"); return;
                    }
                }

                // While the client is running the queue is not rebuilt; only IsStart is set below.
                if (!ftp.IsRunning)
                {
                    // Queue, file map and ID list are cleared so each submit starts from an empty
                    // batch.
                    if (ftp.FileNames != null)
                        ftp.FileNames.Clear();
                    selectPackgroup_p.Clear();
                    packageGroupIDs.Clear();

                    string _msg = string.Empty;
                    // Messages are raised as exceptions and shown by the catch at the end.
                    if (gvPackgroup.Rows.Count < 1)
                        throw new Exception("无数据进行提交");

                    for (int i = 0; i < gvPackgroup.Rows.Count; i++)
                    {
                        object _checked = gvPackgroup.Rows[i].Cells[0].Value;
                        if ((_checked != null && (bool)_checked))
                        {
                            // Cells 5, 2 and 3 follow the designer order: hidden group ID, group
                            // name and hidden tender file name.
                            string packGroupID = gvPackgroup.Rows[i].Cells[5].Value.ToString();
                            string packGroupName = gvPackgroup.Rows[i].Cells[2].Value.ToString();

                            object _fileName = gvPackgroup.Rows[i].Cells[3].Value;
                            // A null here means Load found no "<ID>.doc"; this message is shown
                            // only if no checked group qualifies.
                            if (_fileName == null)
                            {
                                //空文件报错
                                _msg = "包组中没有标书文件";
                            }
                            else
                            {
                                string filename = _fileName.ToString();
                                if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
                                {
                                    // Keeps the text before the first dot, so "g1.doc" becomes
                                    // "g1_EncryptFile.doc", the name EncryptEnvelopFile writes and
                                    // SubmitFileForPackagegroup queues.
                                    filename = filename.Split('.')[0] + engy;
                                }

                                Dictionary<string, string> _dic = new Dictionary<string, string>();
                                _dic.Add(packGroupID, packGroupName);
                                // Dictionary.Add throws on a duplicate key, which happens only if
                                // two rows share a group ID.
                                selectPackgroup_p.Add(filename, _dic);
                                packageGroupIDs.Add(packGroupID);
                            }
                        }
                    }

                    if (packageGroupIDs.Count > 0)
                    {
                        // Captured before starting so ftp_AllComplete reports against this project
                        // even if the user switches tabs during the upload.
                        uploadProjectID = projectID;
                        uploadTabPage = currentTabPage;
                        // Returns as soon as the upload thread is started.
                        SubmitFileForPackagegroup(packageGroupIDs);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(_msg))
                            _msg = "请选择包组提交";
                        throw new Exception(_msg);
                    }
                }
                // Reached both after a new batch is queued and when the client was already
                // running.
                ftp.IsStart = true;
            }
            catch (Exception ex)
            {
                // The message is both logged and shown to the user.
                TELDARA.LOG.TextLog.Instance.WriteDebugLog(ex.Message);
                MessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// 暂停
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            // This button is hidden by the designer.
            ftp.IsPause = true;
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Submit is re-enabled at once so a new batch can be started.
            ftp.IsStop = true;
            btnSubmit.Enabled = true;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 按包组提交标书
        /// </summary>
        /// <param name="packageGroupIDs"></param>
        private void SubmitFileForPackagegroup(IList<string> packageGroupIDs)
        {
            // Queues one file per group from the same folder Load searches; with encryption,
            // "...\g1.doc" is swapped for "...\g1_EncryptFile.doc".
            TELDARA.NET.WebRequest.FTP.FileNames filename = null;
            foreach (string packageGroupID in packageGroupIDs)
            {
                string _fileName = string.Format(@"{0}\{1}\{2}\{3}\{4}.doc"
                    , AppDomain.CurrentDomain.BaseDirectory
                    , "G03"
                    , UserInfo.myUser.UName
                    , projectID
                    , packageGroupID);

                //上传文件
                string file = _fileName;
                //加密文件
                if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
                {
                    file = _fileName.Substring(0, _fileName.LastIndexOf('.')) + engy;
                }
                //获取生成一个唯一的字符串
                string uuid = JavaWebService.GetUUID();

                //上传的文件
                filename = new TELDARA.NET.WebRequest.FTP.FileNames();
                filename.LocalFileName = file;
                // The remote name is "tmp<uuid>.doc", and the same uuid in Remark becomes the
                // attachment ID and receipt number in ftp_AllComplete.
                filename.RemoteFileName = string.Format("tmp{0}.doc", uuid);
                filename.Remark = uuid;
                //添加附件到list
                ftp.FileNames.Add(filename);
            }
            // The agreement is appended after the group files and must be queued before the thread
            // starts so the batch is complete.
            SetFramework(packageGroupIDs);
            // A new Thread is a foreground thread by default.
            System.Threading.Thread th = new System.Threading.Thread(Upload);
            th.Start();
        }


        /// <summary>
        /// 保存框架协议
        /// </summary>
        /// <param name="packageGroupIDs"></param>
        private void SetFramework(IList<string> packageGroupIDs)
        {
            // If the project is not found, no agreement is queued and the group files upload
            // alone.
            BLL_T_4_Proj_Info bllPro = new BLL_T_4_Proj_Info();
            T_4_Proj_Info proj = bllPro.GetProjInfoByProjId(projectID);
            if (proj != null)
            {
                BLL_T_4_BidTender_Sign bllSign = new BLL_T_4_BidTender_Sign();
                // The supplier fields come from the first sign record; an empty list throws, which
                // btnSubmit_Click catches and shows before any upload starts.
                IList<T_4_BidTender_Sign> signs = bllSign.GetModel(projectID, packageGroupIDs);
                T_4_Pact pact = new T_4_Pact();
                BLL_T_4_Pact bllPact = new BLL_T_4_Pact();

                //为防止连续投标出现问题，投标前先将T_4_Pact表中Proj_Id相同的信息删除
                if (bllPact.GetModel(string.Empty, projectID) != null)//先查询下，如果是首次投标则不执行删除
                {
                    // If the delete fails, no pact is added and no agreement is queued, but the
                    // group files already queued are still uploaded.
                    if (!bllPact.DeleteByProjId(projectID))
                    {
                        return;
                    }
                }
                // Keeps the first 30 of the 32 hex characters.
                pact.Pact_Id = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30);
                pact.Proj_Id = projectID;
                pact.Agent_Id = proj.Create_Org_Id;
                pact.UUID = Guid.NewGuid().ToString().Replace("-", "");
                pact.Pact_Supply_Id = signs[0].Supply_Id;
                pact.Pact_Supply_Nm = signs[0].Supply_Nm;
                bllPact.Add(pact);

                string package_file_path = string.Format(@"{0}\{1}\{2}\{3}\"
                  , AppDomain.CurrentDomain.BaseDirectory
                  , "G03"
                  , UserInfo.myUser.UName
                  , projectID);

                // The source folder is "<project folder>\<project name>\框架协议文件"; GetFiles throws
                // if it is absent, which ends the submit in its catch.
                string src_file_path = string.Format(@"{0}\{1}\{2}\{3}\{4}\{5}"
                        , AppDomain.CurrentDomain.BaseDirectory
                        , "G03"
                        , UserInfo.myUser.UName
                        , projectID
                        , proj.Proj_Nm//项目名称
                        , "框架协议文件");

                // Only the first file with extension exactly ".doc" is taken; Equals is
                // case-sensitive, so ".DOC" is not matched.
                DirectoryInfo di = new DirectoryInfo(src_file_path);
                FileInfo[] fis = di.GetFiles();
                string framework = string.Empty;
                foreach (FileInfo info in fis)
                {
                    if (info.Extension.Equals(".doc"))
                    {
                        framework = info.FullName;
                        break;
                    }
                }
                if (File.Exists(framework))
                {
                    //拷贝框架协议
                    FileInfo f = new FileInfo(framework);
                    // The copy is named with Pact_Id and no extension and overwrites any earlier
                    // copy in the project folder.
                    f.CopyTo(package_file_path + pact.Pact_Id, true);
                }

                //上传公开标书
                TELDARA.NET.WebRequest.FTP.FileNames filename = new TELDARA.NET.WebRequest.FTP.FileNames();
                // Stored so ftp_AllComplete can tell the agreement file apart by its bare name.
                this.publicFileName = pact.Pact_Id;
                // When no framework .doc existed, this path is still queued; its upload then fails
                // and stops the batch, so nothing is submitted without the agreement.
                filename.LocalFileName = package_file_path + pact.Pact_Id;
                // Remote name and Remark are both Pact_Id.
                filename.RemoteFileName = string.Format("{0}", pact.Pact_Id);
                filename.Remark = pact.Pact_Id;
                //添加附件到list
                ftp.FileNames.Add(filename);
            }
        }

        /// <summary>
        /// 将投标文件加密
        /// </summary>
        /// <param name="srcFile">要加密的文件</param>
        /// <param name="certKey">根据该证书对应的公钥生成信封，若设置为空字符串或NULL时，默认读取key为SEC所对应的证书</param>
        /// <returns>成功返回加密后的文件名，失败返回空</returns>
        private string EncryptEnvelopFile(string srcFile, string certKey)
        {
            // The target sits beside the source with the extension swapped, e.g. "g1.doc" to
            // "g1_EncryptFile.doc"; a missing source makes the FileInfo length read throw.
            string envelopFile = string.Empty;
            string destFileName = srcFile.Substring(0, srcFile.LastIndexOf('.')) + engy;

            // Non-empty files go through the big-data helper and zero-length files through the
            // plain one; an empty certKey selects the "SEC" key in the "MY" store, otherwise
            // certKey in "AddressBook".
            if (new FileInfo(srcFile).Length > 0)
            {
                ZENROVIA.CommClass.JITDHelperEx jItDHelper;
                if (string.IsNullOrEmpty(certKey))
                {
                    jItDHelper = new ZENROVIA.CommClass.JITDHelperEx("MY", "SEC", "", 1);
                }
                else
                {
                    jItDHelper = new ZENROVIA.CommClass.JITDHelperEx("AddressBook", "EC", certKey, 1);
                }

                if (jItDHelper.CreateEnvelopeFromFile_BigData(srcFile, destFileName, ref envelopFile))
                {
                    // Callers only check the result for being non-empty.
                    return destFileName;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                ZENROVIA.CommClass.JITDHelper jItDHelper;
                if (string.IsNullOrEmpty(certKey))
                {
                    jItDHelper = new ZENROVIA.CommClass.JITDHelper("MY", "SEC", "", 1);
                }
                else
                {
                    jItDHelper = new ZENROVIA.CommClass.JITDHelper("AddressBook", "EC", certKey, 1);
                }
                if (jItDHelper.EncryptEnvelopEx(srcFile, destFileName, ref envelopFile))
                {
                    return destFileName;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        private void Upload()
        {
            try
            {
                // Exceptions are only logged; progress and buttons are not reset here.
                ftp.Upload();
            }
            catch (Exception ex)
            {
                TELDARA.LOG.TextLog.Instance.WriteDebugLog(ex.Message);
            }
        }


        /// <summary>
        /// 按包组提交数据（最后一步提交数据）
        /// </summary>
        private bool SubmitDataForPackagegroup()
        {
            bool b_isTrue = false;
            ZENROVIALog.Info("投标文件按包组上传表中数据");
            ZENROVIALog.Debug(m_UploadXml.InnerXmlString);
            // Empty XML returns false without calling the service; the service reply "01" is the
            // only one taken as success.
            if (!string.IsNullOrEmpty(m_UploadXml.InnerXmlString))
            {
                //投标方的数据提交到：关联表
                bool isSql = JavaWebService.SetData(m_UploadXml.InnerXmlString) == "01" ? true : false;
                b_isTrue = isSql;
            }
            return b_isTrue;
        }

        /// <summary>
        /// 当前项目tab切换事件
        /// </summary>
        private void tcProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage t = tcProject.SelectedTab;
            // A single grid panel is moved into whichever tab is selected and docked to fill it.
            t.Controls.Add(p_Data);
            p_Data.Dock = DockStyle.Fill;
            p_Data.Visible = true;

            currentTabPage = t.Tag as string[];
            // Index 1 of the tab's Tag is the project ID.
            projectID = currentTabPage[1];

            //加载选中后的数据
            Load();
            // Reset after Load, whose rebinding leaves all rows unchecked, so select-all starts
            // again by checking.
            isSelect = false;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void FrmSelectTenderFile_Ftp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the client runs; otherwise the user must confirm.
            if (ftp.IsRunning)
            {
                MessageBox.Show("数据上传中，请勿退出");
                e.Cancel = true;
            }
            else
            {
                if (MessageBox.Show("请确认是否关闭窗口！", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 更新包组文件加密表
        /// </summary>
        /// <param name="packgroupID">加密的包组编号</param>
        private void UpdateOpenList(IList<string> packgroupID)
        {
            BLL_T_4_BidTender_Discount T_4_BidTender_DiscountBll = new BLL_T_4_BidTender_Discount();
            IList<T_4_BidTender_Discount> IT4BD_list = T_4_BidTender_DiscountBll.GetModel(projectID, packgroupID);
            string Total_Encrypt = string.Empty;
            // Records already at "0" are skipped; the others get their value encrypted into
            // BidTender_Total_Encrypt and are set to "0", the mark btnSubmit_Click checks.
            for (int i = 0; i < IT4BD_list.Count; i++)
            {
                T_4_BidTender_Discount IT4BD_Model = IT4BD_list[i];
                if (IT4BD_Model.BidTender_Discount == "0")
                {
                    continue;
                }
                Total_Encrypt = EncryptEnvelopStr(IT4BD_Model.BidTender_Discount);
                // An empty result leaves the record unchanged, so submit keeps refusing that
                // group.
                if (!string.IsNullOrEmpty(Total_Encrypt))
                {
                    IT4BD_Model.BidTender_Total_Encrypt = Total_Encrypt;
                    IT4BD_Model.BidTender_Discount = "0";
                    T_4_BidTender_DiscountBll.UpdateBidTenderDiscount(IT4BD_Model);
                }
            }
        }
        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string EncryptEnvelopStr(string str)
        {
            // Uses the same default "SEC" certificate in the "MY" store that EncryptEnvelopFile
            // uses for an empty certKey.
            ZENROVIA.CommClass.JITDHelper jItDHelper = new ZENROVIA.CommClass.JITDHelper("MY", "SEC", "", 1);
            return jItDHelper.EncryptEnvelopStr(str);
        }

        /// <summary>
        /// 加密按钮
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            //判断是否存在选中的包组
            IList<string> SelectPackGroup = SelectPackGroupList();
            if (SelectPackGroup == null || SelectPackGroup.Count <= 0)
            {
                MessageBox.Show("请选择包组进行加密！");
                return;
            }

            // DoEnvelope runs on a worker thread and Worker_RunWorkerCompleted reports on the
            // thread that started it.
            BackgroundWorker _worker = new BackgroundWorker();
            _worker.DoWork += new DoWorkEventHandler(DoEnvelope);
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            _worker.RunWorkerAsync(this);
        }
        /// <summary>
        /// 选中包组List
        /// </summary>
        /// <returns></returns>
        public IList<string> SelectPackGroupList()
        {
            // Returns the hidden column-5 IDs of checked rows, with null read as unchecked; the
            // list is never null.
            IList<string> list = new List<string>();
            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                object _checked = gvPackgroup.Rows[i].Cells[0].Value;
                bool check = _checked == null ? false : (bool)_checked;
                if (check)
                {
                    list.Add(gvPackgroup.Rows[i].Cells[5].Value.ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 导出按钮
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            //判断是否存在选中的包组
            IList<string> SelectPackGroup = SelectPackGroupList();
            if (SelectPackGroup == null || SelectPackGroup.Count <= 0)
            {
                MessageBox.Show("请选择包组进行导出！");
                return;
            }

            // The project is fetched for its Intra_Proj_Code, used in each exported file name.
            T_4_Proj_Info pro = new BLL_T_4_Proj_Info().GetProjByProjectID(this.projectID);

            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                for (int i = 0; i < gvPackgroup.Rows.Count; i++)
                {
                    // Rows are matched to the selection by the hidden group ID in column 5.
                    if (SelectPackGroup.Contains(gvPackgroup.Rows[i].Cells[5].Value.ToString()))
                    {
                        string packGroupID = gvPackgroup.Rows[i].Cells[5].Value.ToString();
                        //包组编号
                        string packGroupNo = gvPackgroup.Rows[i].Cells[1].Value.ToString();
                        //包组名称
                        string packGroupName = gvPackgroup.Rows[i].Cells[2].Value.ToString(); ;
                        //文件路径
                        string package_file_path = string.Format(@"{0}\{1}\{2}\{3}\{4}.doc"
                            , AppDomain.CurrentDomain.BaseDirectory
                            , "G03"
                            , UserInfo.myUser.UName
                            , projectID
                            , packGroupID);

                        //加密文件
                        if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
                        {
                            package_file_path = package_file_path.Substring(0, package_file_path.LastIndexOf('.')) + engy;
                        }
                        //保存至本地文件
                        string fileName = pro.Intra_Proj_Code + "_" + packGroupName + "_投标文件.doc";

                        string savePath = folderBrowserDialog1.SelectedPath;
                        // The chosen folder is created if it does not exist.
                        if (!Directory.Exists(savePath))
                        {
                            Directory.CreateDirectory(savePath);
                        }

                        // Each file is copied as "<Intra_Proj_Code>_<group name>_投标文件.doc",
                        // overwriting; with encryption the encrypted file is exported under that
                        // name, and any failure stops the loop with earlier copies kept.
                        File.Copy(package_file_path, savePath + "\\" + fileName, true);
                    }
                }
                MessageBox.Show("导出成功！");
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出失败！");
            }

        }
        protected void DoEnvelope(object sender, DoWorkEventArgs e)
        {
            // With encryption off nothing is done and Result stays null.
            if (!bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
            {
                return;
            }
            try
            {
                IList<string> SelectPackGroup = new List<string>();
                for (int i = 0; i < gvPackgroup.Rows.Count; i++)
                {
                    object _checked = gvPackgroup.Rows[i].Cells[0].Value;
                    bool check = _checked == null ? false : (bool)_checked;
                    if (check)
                    {
                        SelectPackGroup.Add(gvPackgroup.Rows[i].Cells[5].Value.ToString());
                    }
                }
                // The files are encrypted first. Only groups whose file was encrypted get their
                // database totals encrypted and marked "0".
                IList<string> encryptedGroups = new List<string>();
                for (int i = 0; i < SelectPackGroup.Count; i++)
                {
                    string packGroupID = SelectPackGroup[i];
                    string _fileName = string.Format(@"{0}\{1}\{2}\{3}\{4}.doc"
                        , AppDomain.CurrentDomain.BaseDirectory
                        , "G03"
                        , UserInfo.myUser.UName
                        , projectID
                        , packGroupID);
                    // An empty certKey uses the default SEC certificate. An empty name means failure.
                    if (!string.IsNullOrEmpty(EncryptEnvelopFile(_fileName, "")))
                        encryptedGroups.Add(packGroupID);
                }
                if (encryptedGroups.Count > 0)
                    UpdateOpenList(encryptedGroups);
                // True only when every selected file was encrypted; e.g. 3 selected with 2
                // encrypted gives false, although those 2 already had their records updated.
                e.Result = encryptedGroups.Count == SelectPackGroup.Count;
            }
            catch (Exception ex)
            {
                // Any exception reports the run as failed.
                TELDARA.LOG.TextLog.Instance.WriteDebugLog("Ready Event:" + ex.Message);
                e.Result = false;
            }
        }
        protected void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only an explicit false counts as failure; a null Result, as when encryption is off,
            // is reported as completed.
            if (e.Result is bool && !(bool)e.Result)
            {
                MessageBox.Show("加密失败.");
                return;
            }
            MessageBox.Show("加密完成.");
            // After encryption, Encrypt is disabled and Submit and Export are enabled.
            button1.Enabled = false;
            btnPause.Enabled = true;
            btnSubmit.Enabled = true;
            btnStop.Enabled = false;
            button2.Enabled = true;

        }
        #endregion
        /// <summary>
        /// 对加密按钮进行初始化
        /// </summary>
        public void Init(List<string> packgroupIdlist)
        {
              // With encryption off the encrypt step is skipped, so Submit and Export are enabled
              // at once; with it on, button states are left as they are.
              if(!bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
              {
                    button1.Enabled = false;
                    btnPause.Enabled = true;
                    btnSubmit.Enabled = true;
                    btnStop.Enabled = false;
                    button2.Enabled = true;
              }
            
        }
    }
}
