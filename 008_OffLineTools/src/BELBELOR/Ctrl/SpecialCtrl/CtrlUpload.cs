/*
 * Shows a tabbed WinForms control that lists projects whose Proj_State equals StartState and lets
 * the user tick, view, export and submit them. Ticking rows rebuilds SelectID and ProjectNameList
 * and leaves the shared fields projectUUID, projectID, projectName, sche_Id and intra_Proj_Code
 * holding one row's values. GetFilePath and the upload code read those fields later. For dljg,
 * submitting opens a file-selection dialog. For other soft names it runs SubmitData on a
 * BackgroundWorker: files are uploaded by the route UploadFile picks, then XML built from the
 * selected IDs is sent, and a "01" reply moves the project to EndState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using TELDARA.ARGS;
using TELDARA.NET.WebRequest.FTP;
using TELDARA.SERIALIZATION;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Comm;
using ZENROVIA.Model;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.BELBELOR.Frm.SpecialFrm;
using Off_Line_Tools.DORRIZA.Cls;
using Off_Line_Tools.DORRIZA.Frm;
using System.Xml;
using TELDARA.IO.FileDirectory;
using TELDARA.XML;
using System.Diagnostics;
using Off_Line_Tools.PubControl.Download;

namespace Off_Line_Tools.BELBELOR.Ctrl.SpecialCtrl
{
    public class CtrlUpload : UserControl
    {
        private Xml_Upload m_Xml_Upload;
        /// <summary>
        /// 定义UploadXml实体对象
        /// </summary>
        private UploadXml m_UploadXml;
        /// <summary>
        /// Proj_State value that BindProjInfo filters on, so only projects in this state are
        /// listed.
        /// </summary>
        const int StartState = 16;
        /// <summary>
        /// Proj_State value written by UpdateProjSateByProjId after the web service answers "01".
        /// BindProjInfo shows rows holding it as "已提交".
        /// </summary>
        const int EndState = 32;
        private System.Windows.Forms.TabControl tabUpload;
        private System.Windows.Forms.TabPage tpWait;
        private System.Windows.Forms.TabPage tpEnd;
        private System.Windows.Forms.DataGridView gvProjInfo;
        private System.Windows.Forms.Panel p_WaitMain;
        private System.Windows.Forms.Panel p_WaitTop;
        private System.Windows.Forms.DataGridView gvResetData;
        private System.Windows.Forms.DataGridViewTextBoxColumn c1_ProjectID;
        private System.Windows.Forms.DataGridViewTextBoxColumn c1_ProjectName;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolBtnSubmitData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.DataGridViewCheckBoxColumn c_Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_UUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn 项目内部编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_ProjectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_PurchaserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_LeaderName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScheId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Proj_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_State;
        private System.Windows.Forms.DataGridViewButtonColumn c_Operate;
        private System.Windows.Forms.DataGridViewButtonColumn 查看;
        private System.Windows.Forms.DataGridViewTextBoxColumn FilePath;
        /// <summary>
        /// 选中的需要提交的数据ID
        /// </summary>
        protected IDictionary<string, string> SelectID { get; set; }
        /// <summary>
        /// 选中需要提交项目的List
        /// </summary>
        private IList<string[]> ProjectNameList { get; set; }
        /// <summary>
        /// 上传结果
        /// </summary>
        private bool Result { get; set; }
        /// <summary>
        /// 判断当前点击是否为导出按钮
        /// </summary>
        public bool IsExport { get; set; }
        /// <summary>
        /// 是否取消操作
        /// </summary>
        public bool IsStop { get; set; }
        /// <summary>
        /// 定义招标文件业务逻辑
        /// </summary>
        private BLL_T_3_BidTender_File bll_TenderFile = null;
        /// <summary>
        /// 定义项目登记表业务逻辑
        /// </summary>
        private BLL_T_4_Proj_Info bllProjInfo = null;
        BLL_T_3_BidOpen_List bll_BidOpenList = null;
        /// <summary>
        /// 定义xml已选择项目实体
        /// </summary>
        private Xml_SelectProject m_SelectProject = null;
        /// <summary>
        /// 下载数据 类
        /// </summary>
        private DownloadData downloadData = null;
        /// <summary>
        /// These fields are overwritten by gvProjInfo_CellContentClick from whichever grid row it
        /// read last. GetFilePath, SubmitData and the upload helpers use them, so they describe one
        /// project even when several are ticked.
        /// </summary>
        private string projectUUID = string.Empty;
        private string projectID = string.Empty;
        private string filterProjID = string.Empty;
        private string projectName = string.Empty;
        private string sche_Id = string.Empty;
        private string intra_Proj_Code = string.Empty;
        /// <summary>
        /// Set by UploadDocToDocument to the last local path it tried to upload.
        /// </summary>
        private string profilePath = string.Empty;
        private BidDirSetting m_BidDirSetting = null;
        private UserTokenSerializationDES us = null;
        /// <summary>
        /// FTP transfer object. UploadFileFtp refills its FileNames list and calls Upload, and
        /// ftp_Error sets its IsStop flag.
        /// </summary>
        private FTPWebRequest2 ftp = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The login check runs before InitializeComponent. With no logged-in user the exception is
        /// caught and shown, so the control is left without its designer children and business
        /// objects.
        /// </summary>
        public CtrlUpload()
        {
            try
            {
                // UserInfo.myUser is dereferenced throughout, for example softName and UName, so
                // every later method depends on this check having passed.
                if (UserInfo.myUser == null)
                    throw new Exception("请先登录系统");
                InitializeComponent();

                // Each helper is created only if still null, so the fields are non-null after a
                // successful construction.
                if (m_Xml_Upload == null)
                    m_Xml_Upload = new Xml_Upload();
                if (m_UploadXml == null)
                    m_UploadXml = new UploadXml();
                if (bll_TenderFile == null)
                    bll_TenderFile = new BLL_T_3_BidTender_File();
                if (bll_BidOpenList == null)
                    bll_BidOpenList = new BLL_T_3_BidOpen_List();
                if (m_SelectProject == null)
                    m_SelectProject = new Xml_SelectProject();
                if (m_BidDirSetting == null)
                    m_BidDirSetting = new BidDirSetting();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// A non-empty proj_Id is stored both as projectID and as filterProjID. BindProjInfo then
        /// adds a Proj_Id condition, so the grid shows only that project. A null or empty proj_Id
        /// leaves the list unfiltered.
        /// </summary>
        public CtrlUpload(string proj_Id)
        {
            try
            {
                if (UserInfo.myUser == null)
                    throw new Exception("请先登录系统");
                InitializeComponent();
                if (!string.IsNullOrEmpty(proj_Id))
                {
                    this.projectID = proj_Id;
                    this.filterProjID = proj_Id;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// Runs when the control is first loaded. It removes the second tab, binds the project grid
        /// and shows the 查看 button column only for the cgpt soft name.
        /// </summary>
        private void CtrlUpload_Load(object sender, EventArgs e)
        {
            try
            {
                // 采购人 不显示结果数据信息
                tabUpload.TabPages.RemoveAt(1);

                // AutoGenerateColumns must be off before BindProjInfo binds a DataTable. Otherwise
                // every table column would be added beside the designer columns, which bind by
                // DataPropertyName.
                gvProjInfo.AutoGenerateColumns = false;
                gvResetData.AutoGenerateColumns = false;

                BindProjInfo();


                if (UserInfo.myUser.softName == SoftName.cgpt)
                {
                    gvProjInfo.Columns["查看"].Visible = true;
                }
                else
                {
                    gvProjInfo.Columns["查看"].Visible = false;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// 查看招标文件
        /// </summary>
        /// <param name="_filePath"></param>
        /// <param name="_fileName"></param>
        private void LoadPurchaseFile(string _filePath, string _fileName)
        {
            // Returns silently when either the folder or the file name is empty. Otherwise it
            // opens FrmPurFiles modally on the combined path and disposes it when the dialog
            // closes.
            string proName = string.Empty;
            string filePath = string.Empty;
            string _FileFullPath = string.Empty;
            if (!string.IsNullOrEmpty(_fileName)) proName = _fileName;
            else return;
            if (!string.IsNullOrEmpty(_filePath)) filePath = _filePath;
            else return;

            //招标文件的路径
            _FileFullPath = Path.Combine(filePath, proName);
            using (var fPurchaseFile = new FrmPurFiles(_FileFullPath))
            {
                fPurchaseFile.ShowDialog();
            }
        }

        /// <summary>
        /// Handles clicks on grid cells. The two button columns are told apart by their text, and
        /// any other column, notably c_Select, goes to the selection branch. Header clicks
        /// (RowIndex -1) are ignored.
        /// </summary>
        private void gvProjInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            string opType = string.Empty;
            string project_ID = string.Empty;
            try
            {
                // With UseColumnTextForButtonValue set, a button cell's value is its column's Text
                // ("查看招标文件" or "导出文件"), which is what opType is compared with below. A null value,
                // such as an untouched checkbox, throws here. The catch then sets opType to null
                // and skips the three field reads that follow.
                opType = gvProjInfo.CurrentRow.Cells[e.ColumnIndex].Value.ToString();
                project_ID = gvProjInfo.Rows[e.RowIndex].Cells[Proj_Id.Index].Value.ToString();
                projectName = gvProjInfo.Rows[e.RowIndex].Cells[c_ProjectName.Index].Value.ToString();
                intra_Proj_Code = gvProjInfo.Rows[e.RowIndex].Cells[项目内部编号.Index].Value.ToString();
            }
            catch (Exception)
            {
                opType = null;
            }

            if (opType == "查看招标文件")
            {
                try
                {
                    // For example, intra_Proj_Code "C01" and projectName "Road" give <project
                    // root>\C01\Road as the folder and "C01Road招标文件.doc" as the file name.
                    string fPath = Path.Combine(SysConfig.GetProjFilePath(), intra_Proj_Code, projectName);
                    string fName = intra_Proj_Code + projectName + "招标文件.doc";
                    LoadPurchaseFile(fPath, fName);
                }
                catch (Exception)
                {
                    MessageBox.Show("查看招标文件。");
                }

            }
            else if (opType == "导出文件")
            {
                try
                {
                    // The row's IDs are read again here so the export uses the clicked row even if
                    // the earlier reads above were skipped by an exception.
                    project_ID = gvProjInfo.Rows[e.RowIndex].Cells[Proj_Id.Index].Value.ToString();
                    projectName = gvProjInfo.Rows[e.RowIndex].Cells[c_ProjectName.Index].Value.ToString();
                    intra_Proj_Code = gvProjInfo.Rows[e.RowIndex].Cells[项目内部编号.Index].Value.ToString();
                    FolderBrowserDialog fbd = new FolderBrowserDialog();
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        // SwitchExportWordType decides from the soft name which document is copied
                        // into the chosen folder. If the user cancels the folder dialog, nothing
                        // happens.
                        SwitchExportWordType(UserInfo.myUser.softName, fbd.SelectedPath, project_ID, projectName, intra_Proj_Code);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("导出文件操作出错。");
                }
            }
            else
            {
                try
                {
                    // A click in the checkbox column rebuilds the selection from scratch.
                    DataGridViewColumn c = gvProjInfo.Columns[e.ColumnIndex];
                    // Both the grid and c_Select are read-only, so the checkbox never toggles
                    // itself. This branch flips the clicked cell in code and rebuilds SelectID and
                    // ProjectNameList from scratch on every click.
                    if (c is DataGridViewCheckBoxColumn)
                    {
                        SelectID = new Dictionary<string, string>();
                        ProjectNameList = new List<string[]>();
                        bool ret;
                        for (int i = 0; i < gvProjInfo.Rows.Count; i++)
                        {
                            // The clicked row is skipped in the scan because its value is about to
                            // be inverted. It is added after the flip only if it ends up checked.
                            if (i == e.RowIndex) continue;
                            if (Convert.ToBoolean(gvProjInfo.Rows[i].Cells[e.ColumnIndex].Value))
                            {

                                projectUUID = gvProjInfo.Rows[i].Cells[c_UUID.Index].Value.ToString();
                                projectID = gvProjInfo.Rows[i].Cells[Proj_Id.Index].Value.ToString();
                                projectName = gvProjInfo.Rows[i].Cells[c_ProjectName.Index].Value.ToString();
                                sche_Id = gvProjInfo.Rows[i].Cells[ScheId.Index].Value.ToString();
                                intra_Proj_Code = gvProjInfo.Rows[i].Cells[项目内部编号.Index].Value.ToString();
                                // SelectID is keyed by UUID, so a project can appear only once.
                                // ProjectNameList gets an entry only when a new key is added,
                                // which keeps the two collections in step.
                                if (!SelectID.Keys.Contains(projectUUID))
                                {
                                    SelectID.Add(projectUUID, projectID);
                                    string[] proInfo = new string[] { projectUUID, projectID, projectName, intra_Proj_Code };
                                    ProjectNameList.Add(proInfo);
                                }
                            }
                        }
                        // Example: rows 0 and 2 are ticked and row 1 is clicked. The scan adds
                        // rows 0 and 2, and the flip sets row 1 true and adds it, so the shared
                        // fields end with row 1's values. Clicking row 1 again unticks it, and the
                        // fields are left holding row 2's values.
                        ret = !Convert.ToBoolean(gvProjInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        gvProjInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ret;
                        if (ret == true)
                        {
                            projectUUID = gvProjInfo.Rows[e.RowIndex].Cells[c_UUID.Index].Value.ToString();
                            projectID = gvProjInfo.Rows[e.RowIndex].Cells[Proj_Id.Index].Value.ToString();
                            projectName = gvProjInfo.Rows[e.RowIndex].Cells[c_ProjectName.Index].Value.ToString();
                            sche_Id = gvProjInfo.Rows[e.RowIndex].Cells[ScheId.Index].Value.ToString();
                            intra_Proj_Code = gvProjInfo.Rows[e.RowIndex].Cells[项目内部编号.Index].Value.ToString();
                            if (!SelectID.Keys.Contains(projectUUID))
                            {
                                SelectID.Add(projectUUID, projectID);
                                string[] proInfo = new string[] { projectUUID, projectID, projectName, intra_Proj_Code };
                                ProjectNameList.Add(proInfo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies the first non-.zip file in the folder from GetFilePath to
        /// "&lt;selectPath&gt;\&lt;intraProjCode&gt;_招标文件.doc", overwriting any existing file, then
        /// stops. The success message is shown even when the folder holds only .zip files and
        /// nothing was copied.
        /// </summary>
        private void ExportWordCgFile(string selectPath, string intraProjCode)
        {
            // GetFilePath uses the shared intra_Proj_Code and projectName, which the grid click
            // handler just set from the clicked row.
            string filePath = GetFilePath();
            DirectoryInfo dirInfo = new DirectoryInfo(filePath);
            FileInfo[] files = dirInfo.GetFiles();
            foreach (FileInfo file in files)
            {
                if (!file.Extension.Equals(".zip"))
                {
                    string sourceFile = file.FullName;
                    string tmpName = intraProjCode + "_招标文件.doc";
                    string exportFile = string.Format("{0}{1}{2}", selectPath, Path.DirectorySeparatorChar, tmpName);
                    File.Copy(sourceFile, exportFile, true);
                    break;
                }
            }
            MessageBox.Show("导出成功。");
        }

        /// <summary>
        /// Looks for "框架协议书.doc" under &lt;app base&gt;\G03\&lt;user
        /// name&gt;\&lt;proId&gt;\&lt;proName&gt;\框架协议文件 and copies it to
        /// "&lt;selectPath&gt;\&lt;intraProjCode&gt;_框架协议.doc". When the folder or the file is
        /// missing, nothing is copied and no message is shown.
        /// </summary>
        private void ExportWordTbFile(string selectPath, string proId, string proName, string intraProjCode)
        {
            // 框架协议
            string projname = string.Format("{0}{1}\\{2}\\{3}\\{4}",
                                                System.AppDomain.CurrentDomain.BaseDirectory,
                                                "G03",
                                                ZENROVIA.CommClass.UserInfo.myUser.UName,
                                                proId,
                                                proName + "\\框架协议文件");
            if (Directory.Exists(projname))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(projname);
                FileInfo[] files = dirInfo.GetFiles();
                foreach (FileInfo file in files)
                {
                    if (!file.Extension.Equals(".zip") && file.Name.Equals("框架协议书.doc"))
                    {
                        string tmpName = intraProjCode + "_框架协议.doc";
                        File.Copy(file.FullName, selectPath + "\\" + tmpName, true);
                        MessageBox.Show("导出成功。");
                    }
                }
            }
        }


        /// <summary>
        /// Chooses the export by soft name: cgpt copies the tender document and dljg copies the
        /// framework agreement. Any other soft name does nothing.
        /// </summary>
        private void SwitchExportWordType(SoftName typeName, string selectPath, string proId, string proName, string intraProjCode)
        {
            switch (typeName)
            {
                case SoftName.cgpt:
                    ExportWordCgFile(selectPath, intraProjCode); break;
                case SoftName.dljg:
                    ExportWordTbFile(selectPath, proId, proName, intraProjCode); break;
            }


        }

        /// <summary>
        /// Entry point for both submit buttons. An empty or null SelectID raises "请选择项目", which the
        /// catch shows as a message. For dljg the whole flow happens in a modal dialog. For other
        /// soft names the work moves to a BackgroundWorker, and Worker_RunWorkerCompleted reports
        /// the outcome.
        /// </summary>
        private void btnSubmitData_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectID == null || (SelectID.Count == 0)) throw new Exception("请选择项目");

                if (ZENROVIA.CommClass.UserInfo.myUser.softName == SoftName.dljg)
                {
                    if (m_UploadXml != null)
                        m_UploadXml.Clear();

                    #region 需要选择压缩包的走远程选择
                    // The system parameter FileUpAndDownloadType is upper-cased before comparing,
                    // so "ftp" and "FTP" both pick the FTP dialog. Any value other than FTP or
                    // SFTP falls back to FrmSelectTenderFile.
                    if (ZENROVIA.CommClass.SysConfig.GetSystemParamByName("FileUpAndDownloadType").ToUpper().Equals("FTP"))
                    {
                        using (var fSelectFile = new FrmSelectTenderFile_Ftp(ProjectNameList))
                        {
                            fSelectFile.ShowDialog();
                        }
                    }
                    else if (ZENROVIA.CommClass.SysConfig.GetSystemParamByName("FileUpAndDownloadType").ToUpper().Equals("SFTP"))
                    {
                        using (var fSelectFile = new FrmSelectTenderFile_sFtp(ProjectNameList))
                        {
                            fSelectFile.ShowDialog();
                        }
                    }
                    else
                    {
                        using (var fSelectFile = new FrmSelectTenderFile(ProjectNameList))
                        {
                            fSelectFile.ShowDialog();
                        }
                    }
                    // Rebinding rebuilds the grid rows, which leaves the unbound c_Select cells
                    // unticked. Clearing SelectID afterwards keeps the selection in step with the
                    // grid.
                    BindProjInfo();
                    SelectID.Clear();
                    #endregion
                }
                else
                {
                    // Result is reset before the worker starts so an earlier success cannot be
                    // reported for this run. The submit button and the checkbox column stay locked
                    // until the completion handler releases them.
                    Result = false;
                    toolBtnSubmitData.Enabled = false;
                    gvProjInfo.Columns[c_Select.Index].ReadOnly = true;

                    WaitForm.Show(this, false);
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(DoWork);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
                    // DoWork runs SubmitData on a thread-pool thread. The completion handler is
                    // raised back on the UI thread that started the worker.
                    worker.RunWorkerAsync(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }

        }

        /// <summary>
        /// Takes the message from the first element of the event's argument array, sets ftp.IsStop,
        /// then throws that message as an exception to the code that raised the error event.
        /// </summary>
        private void ftp_Error(object sender, TArgs<object[]> e)
        {
            string message = e.Arg1[0].ToString();
            ftp.IsStop = true;
            throw new Exception(message);
        }

        /// <summary>
        /// Follows the same sequence as SubmitData but uploads through UploadFileFtp. Result here
        /// becomes true once non-empty XML has been sent and the grid rebound, whatever SetData
        /// returned.
        /// </summary>
        private void DoWorkFtp(object sender, DoWorkEventArgs e)
        {
            try
            {

                Result = false;
                string methodName = getMethodName();
                if (UploadFileFtp())
                {
                    ZENROVIALog.Info("开始上传表中数据");
                    // The XML covers every selected project ID (the SelectID values). The state
                    // update below uses only the single projectID and sche_Id held in the shared
                    // fields.
                    ManageExportData data = new ManageExportData(SelectID.Values.ToList(), methodName, sche_Id);
                    string xmlData = data.GetXmlData();
                    ZENROVIALog.Debug(xmlData);
                    if (!string.IsNullOrEmpty(xmlData))
                    {
                        #region Java webservice URL
                        // 这里执行保存数据上传的代码到java
                        string userinfo = "lorrevan@v5@" + System.DateTime.Now.ToString();
                        byte[] bytes = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(userinfo);
                        userinfo = System.Convert.ToBase64String(bytes);

                        string ret = JavaWebService.SetData(xmlData);

                        if (!string.IsNullOrEmpty(ret))
                        {
                            if (ret.Trim().Equals("01"))
                            {
                                if (bllProjInfo == null)
                                    bllProjInfo = new BLL_T_4_Proj_Info();
                                // The project state is changed only when the trimmed reply is
                                // exactly "01". Any other reply leaves it unchanged.
                                bllProjInfo.UpdateProjSateByProjId(projectID, sche_Id, EndState.ToString());
                            }
                        }
                        #endregion

                        // The grid belongs to the UI thread, so BindProjInfo is marshalled there
                        // with Invoke. This method runs inside a BackgroundWorker.
                        Action action = () => { BindProjInfo(); };
                        this.Invoke(action);
                        Result = true;
                    }
                    ZENROVIALog.Info("上传表中数据完成");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Worker_RunWorkerCompletedFtp(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Queues every file in the project folder for one FTP upload under a name "tmp" + server
        /// UUID + extension. For example, GetUUID returning "g1" for "a.doc" gives "tmpg1.doc".
        /// Non-zip files become T_4_Attach_Files records and zip files update the T_4_Impl_Sche row
        /// for sche_Id. All records are saved only after ftp.Upload returns.
        /// </summary>
        private bool UploadFileFtp()
        {
            try
            {
                string filePath = GetFilePath();
                DirectoryInfo dirInfo = new DirectoryInfo(filePath);
                FileInfo[] files = dirInfo.GetFiles();
                bool zipFlag = true;
                int fileSize = 0;
                // The queue is cleared first so files from an earlier call are not uploaded again.
                ftp.FileNames.Clear();
                List<T_4_Attach_Files> Lfile = new List<T_4_Attach_Files>();
                List<T_4_Impl_Sche> LProc = new List<T_4_Impl_Sche>();
                BLL_T_4_Attach_Files bllatt = new BLL_T_4_Attach_Files();
                BLL_T_4_Impl_Sche bllisp = new BLL_T_4_Impl_Sche();
                foreach (FileInfo file in files)
                {
                    ZENROVIALog.Info("上传文件名：" + filePath);
                    if (File.Exists(file.FullName))
                    {
                        if (!file.Extension.Equals(".zip")) zipFlag = true;
                        else zipFlag = false;

                        using (FileStream stream = new FileStream(file.FullName, FileMode.Open))
                        {
                            // The length goes through int.Parse, so a file of 2 GB or more raises
                            // an overflow. The catch then reports it and the method returns false.
                            fileSize = int.Parse(stream.Length.ToString());
                        }
                        string guid = JavaWebService.GetUUID();
                        FileNames tmpfile = new FileNames();
                        tmpfile.LocalFileName = file.FullName;
                        tmpfile.RemoteFileName = string.Format("tmp{0}{1}", guid, file.Extension);
                        tmpfile.Remark = guid;


                        ftp.FileNames.Add(tmpfile);
                        if (!zipFlag)
                        {
                            T_4_Attach_Files model = new T_4_Attach_Files();
                            model.Attach_Id = tmpfile.RemoteFileName;
                            model.UUID = Guid.NewGuid().ToString().Replace("-", "");
                            model.File_Name = file.Name;
                            model.File_Size = fileSize;
                            model.File_Path = filePath;
                            model.Business_Id = sche_Id;
                            model.Est_Date = DateTime.Now;
                            model.File_Type = "02";
                            model.Est_Person_Id = UserInfo.myUser.UID;
                            Lfile.Add(model);
                        }
                        else
                        {
                            T_4_Impl_Sche model = bllisp.GetModel(sche_Id);
                            model.Pact_Url = tmpfile.RemoteFileName;
                            model.File_Id = file.Name;
                            LProc.Add(model);
                        }
                    }
                }
                ftp.Upload();
                // LProc[0] requires at least one .zip file in the folder. Without one, the index
                // raises an exception that the catch turns into false. Only the first zip's record
                // is updated.
                if (bllatt.Add(Lfile) && bllisp.UpdateFileInfo(LProc[0])) return true;
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// IsExport is true only during the synchronous part of btnSubmitData_Click. A background
        /// worker started there runs after it has been set back to false.
        /// </summary>
        private void btnExport_ButtonClick(object sender, EventArgs e)
        {
            IsExport = true;
            this.btnSubmitData_Click(null, null);
            IsExport = false;
        }

        protected void DoWork(object sender, DoWorkEventArgs e)
        {
            SubmitData();
        }

        /// <summary>
        /// Runs on the UI thread after SubmitData finishes. It closes the wait form and unlocks the
        /// checkbox column. The second assignment to toolBtnSubmitData.Enabled decides the button
        /// state: enabled only if the grid has rows.
        /// </summary>
        protected void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WaitForm.Close();
            toolBtnSubmitData.Enabled = true;
            gvProjInfo.Columns[c_Select.Index].ReadOnly = false;
            string _message = string.Empty;
            toolBtnSubmitData.Enabled = gvProjInfo.Rows.Count > 0 ? true : false;
            string message = string.Empty;
            // On success the grid is rebound, which unticks all rows, and SelectID is cleared to
            // match. On failure the selection is kept so the user can retry.
            if (Result)
            {
                message = "提交成功.";
                BindProjInfo();
                SelectID.Clear();
            }
            else
                message = "提交失败.";
            MessageBox.Show(message, "提示");
        }

        /// <summary>
        /// 绑定项目信息
        /// </summary>
        private void BindProjInfo()
        {
            // Binds gvProjInfo to the projects in StartState, optionally limited to filterProjID,
            // and replaces each Proj_State code with display text. The submit button is disabled
            // while loading and re-enabled only when at least one row is shown.
            try
            {
                toolBtnSubmitData.Enabled = false;
                string filterString = "Proj_State = '" + StartState + "'";
                if (!string.IsNullOrEmpty(filterProjID))
                {
                    // Single quotes in the ID are doubled to keep the SQL literal intact. For
                    // example, filterProjID "A'1" gives "Proj_State = '16' and Proj_Id='A''1'".
                    filterString += " and Proj_Id='" + filterProjID.Replace("'", "''") + "'";
                }

                DataSet ds = new BLL_T_4_Proj_Info().GetList(filterString);
                DataTable dt = new DataTable();
                // When nothing comes back, the empty DataTable created above is bound, which
                // clears the grid.
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    dt = ds.Tables[0];
                    foreach (DataRow d in dt.Rows)
                    {
                        // The state column is compared as text. A row holding "32" shows "已提交",
                        // and any other value, including the StartState rows selected by the
                        // filter, shows "未提交".
                        if (d["Proj_State"].ToString() == EndState.ToString())
                        {
                            d["Proj_State"] = "已提交";
                        }
                        else
                        {
                            d["Proj_State"] = "未提交";
                        }
                    }

                }
                gvProjInfo.DataSource = dt;
                // The 导出文件 button column is hidden for both cgpt and dljg.
                if (ZENROVIA.CommClass.UserInfo.myUser.softName == SoftName.cgpt || ZENROVIA.CommClass.UserInfo.myUser.softName == SoftName.dljg)
                    gvProjInfo.Columns["c_Operate"].Visible = false;
                toolBtnSubmitData.Enabled = gvProjInfo.Rows.Count > 0 ? true : false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 提交数据
        /// </summary>
        private void SubmitData()
        {
            // Runs on the BackgroundWorker thread. Files are uploaded first, and the XML data is
            // sent only if UploadFile returned true. Any exception is caught and shown, leaving
            // Result false.
            try
            {
                Result = false;
                string methodName = getMethodName();

                if (UploadFile())
                {
                    ZENROVIALog.Info("开始上传表中数据");
                    // GetXmlData builds the XML from the selected project IDs, the method code
                    // from getMethodName and the shared sche_Id. An empty result skips the web
                    // service call, and Result stays false.
                    ManageExportData data = new ManageExportData(SelectID.Values.ToList(), methodName, sche_Id);
                    string xmlData = data.GetXmlData();
                    ZENROVIALog.Debug(xmlData);
                    if (!string.IsNullOrEmpty(xmlData))
                    {
                        #region Java webservice URL
                        // 这里执行保存数据上传的代码到java
                        string userinfo = "lorrevan@v5@" + System.DateTime.Now.ToString();
                        byte[] bytes = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(userinfo);
                        userinfo = System.Convert.ToBase64String(bytes);
                        string ret = JavaWebService.SetData(xmlData);

                        if (!string.IsNullOrEmpty(ret))
                        {
                            if (ret.Trim().Equals("01"))
                            {
                                if (bllProjInfo == null)
                                    bllProjInfo = new BLL_T_4_Proj_Info();
                                bllProjInfo.UpdateProjSateByProjId(projectID, sche_Id, EndState.ToString());
                            }
                        }
                        #endregion

                        Action action = () => { BindProjInfo(); };
                        this.Invoke(action);
                        // Success requires a reply that trims to "01". For example, " 01\r\n"
                        // counts as success, while an empty reply or "00" gives false and the
                        // completion handler shows "提交失败."
                        Result = !string.IsNullOrEmpty(ret) && ret.Trim().Equals("01");
                    }
                    ZENROVIALog.Info("上传表中数据完成");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// 得到方法名
        /// </summary>
        /// <returns></returns>
        private string getMethodName()
        {
            // Maps the current soft name to the method code sent with the XML data. Unlisted soft
            // names get the same code as xsjg.
            switch (ZENROVIA.CommClass.UserInfo.myUser.softName)
            {
                case SoftName.xsjg:
                    return "gs5g01";
                case SoftName.cgpt:
                    return "gs5g02";
                case SoftName.dljg:
                    return "gs5g03";
                case SoftName.zjsc:
                    return "gs5g04";
                case SoftName.FBS://分包商
                    return "gs5g05";
                case SoftName.hyjj://评标委员会
                    return "gs5g06";

                default:
                    return "gs5g01";
            }
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <returns>返回是否成功</returns>
        private bool UploadFile()
        {
            // Picks the upload route by soft name. xsjg, dljg and zjsc send single documents via
            // UploadDocToDocument, each with its own table, columns, folder and level. cgpt
            // uploads the whole project folder via UpLoad_File. Any other soft name returns true,
            // so SubmitData goes straight to sending data.
            switch (ZENROVIA.CommClass.UserInfo.myUser.softName)
            {
                case SoftName.xsjg:
                    return UploadDocToDocument("T_3_Proj_Info", "Proj_Id,Req_Attach", "G01", 1);
                case SoftName.cgpt:
                    return UpLoad_File();
                case SoftName.dljg:
                    return UploadDocToDocument("T_3_BidTender_File", "Proj_Id,File_Id", string.Format("{0}\\{1}", "G03", UserInfo.myUser.UName), 3);
                case SoftName.zjsc:
                    return UploadDocToDocument("T_3_BidEva_Rpt", "Proj_Id,Template_Nm", "JALLAVEL\\temp", 4);
                default:
                    return true;
            }
        }
        /// <summary>
        /// 上传Doc
        /// </summary>
        /// <param name="TableName">表名"T_3_BidTender_File"</param>
        /// <param name="ColumentName">列名 "Proj_Id,File_Id"</param>
        /// <param name="DocumentName">"G03"</param>
        /// <param name="modelLevel">模式级别，3为在文件夹下再按项目分子文件夹</param>
        /// <returns></returns>
        private bool UploadDocToDocument(string TableName, string ColumentName, string DocumentName, int modelLevel)
        {
            // For each selected project, reads the file named in the second listed column and
            // uploads it with SetFile. When the server returns an identifier, the method stores a
            // copy under that name, deletes local files and records the new name in the table. It
            // returns true unless an exception occurs, even if some uploads returned an empty
            // identifier.
            try
            {
                ZENROVIALog.Info("上传文件开始");
                // The query asks for UUID plus the given columns, so strs[0] is the project-folder
                // column and strs[1] the file-name column. Both are used below.
                DataTable dt = ManageExportData.GetTableData(TableName, "UUID," + ColumentName, SelectID.Values.ToList());
                if (dt != null)
                {
                    string _path = string.Empty;
                    foreach (DataRow dr in dt.Rows)
                    {
                        byte[] bytes = null;
                        string[] strs = ColumentName.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        string pathFolder = DocumentName;

                        #region 加入文件文件夹层级Model
                        if (modelLevel == 3)
                        {
                            string projFolder = strs[0];
                            string projFolderName = dr[projFolder].ToString();
                            pathFolder = string.Format("{0}\\{1}", DocumentName, projFolderName);
                        }
                        #endregion

                        string sourceFileName = strs[1];
                        string path = AppDomain.CurrentDomain.BaseDirectory + pathFolder + "\\" + dr[sourceFileName].ToString();
                        profilePath = path;

                        ZENROVIALog.Info("上传文件名：" + path);
                        // A missing file leaves bytes null, but SetFile is still called with the
                        // path and null content.
                        if (File.Exists(path))
                        {
                            using (FileStream stream = new FileStream(path, FileMode.Open))
                            {
                                bytes = new byte[stream.Length];
                                stream.Read(bytes, 0, (int)stream.Length);
                            }
                        }

                        _path = JavaWebService.SetFile(path, bytes);
                        ZENROVIALog.Info("上传成功返回的标识：" + _path);

                        if (!string.IsNullOrEmpty(_path))
                        {
                            // The extension is stripped from the returned identifier, and the
                            // stripped name is what the table column is updated to.
                            string serverFilePath = Path.GetFileNameWithoutExtension(_path);
                            if (bytes != null && bytes.Length != 0)
                            {
                                // The uploaded bytes are written back under the server identifier
                                // inside the same folder. The folder is created first in case it
                                // no longer exists.
                                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + pathFolder))
                                {
                                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + pathFolder);
                                }
                                using (FileStream stream = File.Create(AppDomain.CurrentDomain.BaseDirectory + pathFolder + "\\" + _path))
                                {
                                    stream.Write(bytes, 0, bytes.Length);
                                    stream.Flush();
                                }
                            }

                            // 删除源文件
                            if (UserInfo.myUser.softName != SoftName.zjsc)
                                if (File.Exists(path))
                                    File.Delete(path);

                            // 删除上传文件所在项目文件夹
                            string delPath = AppDomain.CurrentDomain.BaseDirectory + pathFolder + "\\" + dr[strs[0]];
                            if (TELDARA.IO.FileDirectory.DirectoryInstance.Exists(delPath))
                                TELDARA.IO.FileDirectory.DirectoryInstance.Delete(delPath, true);

                            ManageExportData.UpdateFileName(TableName, sourceFileName, serverFilePath, dr["UUID"].ToString());
                            ZENROVIALog.Info("更新本地表：" + TableName + "中列[" + sourceFileName + "]的值为：" + serverFilePath);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        private void ExportData()
        {
            // Exports the selected projects' documents into a \Doc subfolder and their data into
            // Data.xml in a folder the user picks. Cancelling the dialog leaves SelectedPath empty
            // and ends the export.
            try
            {
                string saveFolder = string.Empty;

                FolderBrowserDialog openDialog = new FolderBrowserDialog();
                openDialog.ShowDialog();
                saveFolder = openDialog.SelectedPath;
                if (string.IsNullOrEmpty(saveFolder))
                {
                    return;
                }
                toolBtnSubmitData.Enabled = false;
                gvProjInfo.Columns[c_Select.Index].ReadOnly = true;
                // ExportXmlData still runs when the user declines to overwrite an existing Doc
                // folder. IsStop only suppresses the final success message.
                ExportFile(saveFolder);
                ExportXmlData(saveFolder);
                toolBtnSubmitData.Enabled = true;
                gvProjInfo.Columns[c_Select.Index].ReadOnly = false;
                if (IsStop)
                {
                    return;
                }
                MessageBox.Show("导出成功!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// 根据软件类型导出文件
        /// </summary>
        /// <param name="pSavePath">导出的文件夹路径</param>
        private void ExportFile(string pSavePath)
        {
            // Creates <save>\Doc, asking before reusing an existing one. Declining sets IsStop and
            // returns. cgpt and dljg export one zip per project through ExportZipFile. xsjg copies
            // each row's Req_Attach file from <app base>\G01. Other soft names return with no
            // table chosen. An empty Doc folder is removed at the end.
            try
            {
                pSavePath += "\\Doc";
                if (!Directory.Exists(pSavePath))
                {
                    Directory.CreateDirectory(pSavePath);
                }
                else
                {
                    if (MessageBox.Show("Doc文件夹已经存在，你是否要覆盖？", "提示", MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                    {

                        IsStop = true;
                        return;
                    }
                }
                string tableName = string.Empty;
                string sourceFileName = string.Empty;
                string _FilePath = string.Empty;

                bool zipFlag = false;

                switch (UserInfo.myUser.softName)
                {
                    case SoftName.xsjg:
                        tableName = "T_3_Proj_Info";
                        sourceFileName = "Req_Attach";
                        _FilePath = "G01";
                        break;
                    case SoftName.cgpt:
                        tableName = "T_3_Purchase_File_Info";
                        sourceFileName = "PurchaseFile_Attach";
                        _FilePath = "G02\\ProjFile";
                        ExportZipFile(pSavePath, _FilePath);
                        zipFlag = true;
                        break;
                    case SoftName.dljg:
                        tableName = "T_3_BidTender_File";
                        sourceFileName = "File_Url";
                        _FilePath = "G03";
                        ExportZipFile(pSavePath, _FilePath);
                        zipFlag = true;
                        break;
                }
                if (!zipFlag)
                {
                    // For soft names other than xsjg, cgpt and dljg, this returns before the
                    // empty-folder cleanup, so the newly created Doc folder stays behind.
                    if (string.IsNullOrEmpty(tableName))
                    {
                        return;
                    }
                    DataTable dt = ManageExportData.GetTableData(tableName, "UUID," + sourceFileName, SelectID.Values.ToList());
                    if (dt != null)
                    {

                        foreach (DataRow dr in dt.Rows)
                        {
                            byte[] bytes = null;
                            string path = AppDomain.CurrentDomain.BaseDirectory + _FilePath + "\\" + dr[sourceFileName].ToString();
                            if (File.Exists(path))
                            {
                                using (FileStream stream = new FileStream(path, FileMode.Open))
                                {
                                    bytes = new byte[stream.Length];
                                    stream.Read(bytes, 0, (int)stream.Length);
                                    // continue here leaves both using blocks, so the source stream
                                    // is disposed before the next row. Empty files are not copied.
                                    if (bytes == null || bytes.Length == 0) continue;
                                    using (FileStream fileStream = File.Create(pSavePath + "\\" + dr[sourceFileName].ToString()))
                                    {
                                        fileStream.Write(bytes, 0, bytes.Length);
                                        fileStream.Flush();
                                    }
                                }
                            }
                        }
                    }
                }
                // Only an existing folder with no files is deleted. Directory.Delete without
                // recursion would fail on subfolders, and none are created here.
                DirectoryInfo info = new DirectoryInfo(pSavePath);
                if (info.Exists && info.GetFiles().Length == 0)
                {
                    info.Delete();

                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 导出数据XML 
        /// </summary>
        /// <param name="pSavePath">导出的文件夹路径</param>
        private void ExportXmlData(string pSavePath)
        {
            // Writes the XML built for the selected project IDs and the current method code to
            // <save>\Data.xml. Unlike SubmitData, no sche_Id is passed. Empty XML writes nothing.
            try
            {
                if (!Directory.Exists(pSavePath))
                {
                    Directory.CreateDirectory(pSavePath);
                }
                pSavePath += "\\Data.xml";
                string methodName = getMethodName();

                ManageExportData data = new ManageExportData(SelectID.Values.ToList(), methodName);
                string xmlData = data.GetXmlData();


                if (string.IsNullOrEmpty(xmlData))
                {
                    return;
                }
                XmlDataDocument xmlDataDoc = new XmlDataDocument();
                // With XmlResolver set to null, LoadXml does not fetch external resources such as
                // DTDs named in the data.
                xmlDataDoc.XmlResolver = null;
                xmlDataDoc.LoadXml(xmlData);
                xmlDataDoc.Save(pSavePath);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 上传压缩包  
        /// </summary>
        /// <param name="pDirName"></param>
        /// <returns>False 不成功， True 成功</returns>
        protected bool UpLoadZipFile(string pDirName)
        {
            // For each selected project, uploads every file in <project root>\<project ID>\ with
            // SetFile. For cgpt, each returned identifier, without extension, is stored against
            // the project, flagged as zip or not, and the project is removed from the saved
            // selection. The folder is then deleted recursively. An empty pDirName returns false
            // without doing anything.
            try
            {
                bool result = false;
                if (string.IsNullOrEmpty(pDirName)) return result;
                string filePath = SysConfig.GetProjFilePath();
                string dir = string.Empty;
                byte[] bytes = null;
                foreach (KeyValuePair<string, string> item in SelectID)
                {
                    dir = string.Format("{0}\\{1}\\", filePath, item.Value);
                    DirectoryInfo info = new DirectoryInfo(dir);

                    FileInfo[] files = info.GetFiles();
                    bool zipFlag = true;
                    foreach (FileInfo file in files)
                    {
                        if (!file.Extension.Equals(".zip")) zipFlag = true;
                        else zipFlag = false;
                        using (FileStream stream = new FileStream(file.FullName, FileMode.Open))
                        {
                            bytes = new byte[stream.Length];
                            stream.Read(bytes, 0, (int)stream.Length);
                        }
                        string _Path = JavaWebService.SetFile(file.FullName, bytes);
                        if (!string.IsNullOrEmpty(_Path))
                        {
                            string serverFilePath = Path.GetFileNameWithoutExtension(_Path);
                            //更新方案包名称字段的值，以便下载时定位
                            if (UserInfo.myUser.softName == SoftName.cgpt)
                            {
                                BLL_T_3_Purchase_File_Info bllPfile = new BLL_T_3_Purchase_File_Info();
                                bllPfile.UpdatePurchaseFileAttachByProjID(item.Value, serverFilePath, zipFlag);

                                //提交完成修改projRefList解除只读状态
                                SelectProject tmpSelectProject = new SelectProject();
                                tmpSelectProject.ProjectID = item.Value;
                                tmpSelectProject.UserName = UserInfo.myUser.UName;
                                m_SelectProject.DelSelectProject(tmpSelectProject);
                            }
                        }

                    }

                    // The folder is deleted even when some SetFile calls returned nothing, so
                    // local copies of those files are removed as well.
                    TELDARA.IO.FileDirectory.DirectoryInstance.Delete(dir, true);
                }
                result = true;
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies &lt;app base&gt;\&lt;pDirName&gt;\&lt;project ID&gt;.zip to
        /// &lt;save&gt;\&lt;project ID&gt;.zip for each selected project. For example, "G03" and
        /// "P9" copy &lt;app base&gt;\G03\P9.zip to Doc\P9.zip. Missing or empty zips are skipped.
        /// Exceptions go to the caller.
        /// </summary>
        protected void ExportZipFile(string pSavePath, string pDirName)
        {
            try
            {
                if (string.IsNullOrEmpty(pDirName))
                {
                    return;
                }
                string path = AppDomain.CurrentDomain.BaseDirectory;
                string fileName = string.Empty;
                byte[] bytes = null;
                foreach (KeyValuePair<string, string> item in SelectID)
                {
                    fileName = string.Format("{0}\\{1}\\{2}.zip", path, pDirName, item.Value);
                    if (File.Exists(fileName))
                    {

                        using (FileStream stream = new FileStream(fileName, FileMode.Open))
                        {
                            bytes = new byte[stream.Length];
                            stream.Read(bytes, 0, (int)stream.Length);
                            if (bytes == null || bytes.Length == 0) continue;
                            using (FileStream fileStream = File.Create(pSavePath + "\\" + item.Value + ".zip"))
                            {
                                fileStream.Write(bytes, 0, bytes.Length);
                                fileStream.Flush();
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Opens FrmSelectPackgroup for the value in column 0 of the clicked row, which is
        /// c1_ProjectID bound to Proj_ID. Header clicks and other columns are ignored.
        /// </summary>
        private void gvResetData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (e.ColumnIndex == 0)
                {
                    object flagStr = this.gvResetData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    using (var frmSP = new FrmSelectPackgroup(flagStr.ToString()))
                    {
                        frmSP.ShowDialog(this);
                    }
                }
            }
        }
        private void tabUpload_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 1 is the submitted-projects page. The local T_4_BidTender_File table is
                // refreshed from the server before rows are queried for the organisation ID
                // returned by the web service.
                if (tabUpload.SelectedIndex == 1)
                {
                    // 加载招标文件，采购人的XLS文件
                    LoadBidTenderFilesData();
                    string orgId = JavaWebService.getOrgIdByUserInfo();

                    ZENROVIA.BLL.BLL_T_3_BidTender_File bllBidFile = new ZENROVIA.BLL.BLL_T_3_BidTender_File();
                    DataTable dtResult = bllBidFile.GetDataBySupplyID(orgId);
                    gvResetData.DataSource = dtResult;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// Any earlier DownloadData is disposed and dropped before being replaced, so only one
        /// instance is held at a time. The server result is parsed by DownloadData, and only the
        /// T_4_BidTender_File table is saved.
        /// </summary>
        private void LoadBidTenderFilesData()
        {
            if (downloadData != null)
            {
                downloadData.Dispose();
                downloadData = null;
            }
            string result = JavaWebService.GetData();
            downloadData = new DownloadData(result);
            IList<string> lstTableName = DownloadTable.SetTable(new string[] { "T_4_BidTender_File" });
            downloadData.SaveTable(lstTableName);
        }

        /// <summary>
        /// 上传项目文件
        /// </summary>
        /// <returns></returns>
        protected bool UpLoad_File()
        {
            // Uploads each file in the folder from GetFilePath with SetFile_V and records the
            // returned identifier. Non-zip files get a new T_4_Attach_Files row and zip files
            // update the T_4_Impl_Sche row for sche_Id. It stops with false at the first empty
            // identifier or failed save, leaving earlier files uploaded.
            try
            {
                string filePath = GetFilePath();
                DirectoryInfo dirInfo = new DirectoryInfo(filePath);
                FileInfo[] files = dirInfo.GetFiles();
                bool zipFlag = true;
                byte[] bytes = null;
                // p holds the result of the last save. An empty folder skips the loop, so the
                // method returns false.
                bool p = false;
                int fileSize = 0;
                foreach (FileInfo file in files)
                {
                    ZENROVIALog.Info("上传文件名：" + file);
                    if (!file.Extension.Equals(".zip")) zipFlag = true;
                    else zipFlag = false;

                    using (FileStream stream = new FileStream(file.FullName, FileMode.Open))
                    {
                        bytes = new byte[stream.Length];
                        // int.Parse on the length raises an overflow for files of 2 GB or more.
                        // The catch reports it and returns false.
                        fileSize = int.Parse(stream.Length.ToString());
                        stream.Read(bytes, 0, (int)stream.Length);
                    }
                    string _Path = JavaWebService.SetFile_V(file.FullName, bytes);
                    if (string.IsNullOrEmpty(_Path))
                    {
                        return false;
                    }
                    if (!zipFlag)
                    {
                        BLL_T_4_Attach_Files bllatt = new BLL_T_4_Attach_Files();
                        T_4_Attach_Files model = new T_4_Attach_Files();
                        model.Attach_Id = _Path;
                        model.UUID = Guid.NewGuid().ToString().Replace("-", "");
                        model.File_Name = file.Name;
                        model.File_Size = fileSize;
                        model.File_Path = filePath;
                        model.Business_Id = sche_Id;
                        model.Est_Date = DateTime.Now;
                        model.File_Type = "02";
                        model.Est_Person_Id = UserInfo.myUser.UID;
                        p = bllatt.Add(model);
                        if (!p)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        BLL_T_4_Impl_Sche bllisp = new BLL_T_4_Impl_Sche();
                        T_4_Impl_Sche model = bllisp.GetModel(sche_Id);
                        model.Pact_Url = _Path;
                        model.File_Id = file.Name;
                        p = bllisp.UpdateFileInfo(model);
                        if (!p)
                        {
                            return false;
                        }
                    }
                }
                return p;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Depends on the shared intra_Proj_Code and projectName set by the last grid click. For
        /// example, "C01" and "Road" give &lt;project root&gt;\C01\Road.
        /// </summary>
        protected string GetFilePath()
        {
            return Path.Combine(SysConfig.GetProjFilePath(), intra_Proj_Code, projectName);
        }
        /// <summary>
        /// 上传压缩包  
        /// </summary>
        /// <param name="pDirName"></param>
        /// <returns>False 不成功， True 成功</returns>
        protected bool UpLoadZipFileNew(string pDirName)
        {
            // Works like UpLoadZipFile but reads files from each attachment row's
            // PurchaseFile_Path. For cgpt it stores the identifier per attachment ID. After the
            // rows are handled, it deletes <project root>\<project ID>\ recursively, not the
            // PurchaseFile_Path folders it read from.
            try
            {
                bool result = false;
                if (string.IsNullOrEmpty(pDirName)) return result;
                string filePath = SysConfig.GetProjFilePath();
                byte[] bytes = null;
                SelectProject tmpSelectProject = null;

                // 方案包编号
                string purchaseFileAttachID = string.Empty;

                DataTable dt = new DataTable();

                string projName = string.Empty;
                string _path = string.Empty;
                BLL_T_3_Proj_Info bllproj = new BLL_T_3_Proj_Info();
                BLL_T_3_Purchase_File_Attach bllPfile = new BLL_T_3_Purchase_File_Attach();
                foreach (KeyValuePair<string, string> item in SelectID)
                {
                    // Rows[0] requires GetProjInfo to return at least one row for the project.
                    // Otherwise the index raises an exception, which the catch turns into false.
                    projName = bllproj.GetProjInfo(item.Value.ToString()).Rows[0]["Project_Nm"].ToString();

                    string dir = string.Format("{0}\\{1}\\", filePath, item.Value);
                    BLL_T_3_Purchase_File_Attach attach = new BLL_T_3_Purchase_File_Attach();

                    dt = attach.SelectAttachData(item.Value.ToString());
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        purchaseFileAttachID = dt.Rows[i]["PurchaseFile_Attach_Id"].ToString();
                        _path = dt.Rows[i]["PurchaseFile_Path"].ToString();

                        DirectoryInfo info = new DirectoryInfo(_path);
                        FileInfo[] files = info.GetFiles();
                        bool zipFlag = true;
                        foreach (FileInfo file in files)
                        {
                            ZENROVIALog.Info("上传文件名：" + _path);
                            if (!file.Extension.Equals(".zip")) zipFlag = true;
                            else zipFlag = false;
                            using (FileStream stream = new FileStream(file.FullName, FileMode.Open))
                            {
                                bytes = new byte[stream.Length];
                                stream.Read(bytes, 0, (int)stream.Length);
                            }
                            string _Path = JavaWebService.SetFile(file.FullName, bytes);
                            if (!string.IsNullOrEmpty(_Path))
                            {
                                string serverFilePath = Path.GetFileNameWithoutExtension(_Path);
                                //更新方案包名称字段的值，以便下载时定位
                                if (UserInfo.myUser.softName == SoftName.cgpt)
                                {
                                    bllPfile.UpdatePurchaseFileAttachByProjID(item.Value, purchaseFileAttachID, serverFilePath, zipFlag);

                                    //提交完成修改projRefList解除只读状态
                                    if (tmpSelectProject == null)
                                        tmpSelectProject = new SelectProject();
                                    tmpSelectProject.ProjectID = item.Value;
                                    tmpSelectProject.UserName = UserInfo.myUser.UName;
                                    m_SelectProject.DelSelectProject(tmpSelectProject);
                                }
                            }

                        }
                    }

                    TELDARA.IO.FileDirectory.DirectoryInstance.Delete(dir, true);
                }
                result = true;
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// control dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two tab pages and their grids. gvProjInfo columns are added in this order,
        /// with c_Select at index 0 and read-only, so ticking is handled in code. The two button
        /// columns show their column text as the value. Both the toolbar button and the hidden
        /// btnSubmit call btnSubmitData_Click. Load is wired to CtrlUpload_Load, and gvResetData
        /// binds Proj_ID and Project_NM.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlUpload));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabUpload = new System.Windows.Forms.TabControl();
            this.tpWait = new System.Windows.Forms.TabPage();
            this.p_WaitMain = new System.Windows.Forms.Panel();
            this.gvProjInfo = new System.Windows.Forms.DataGridView();
            this.c_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.c_UUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.项目内部编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PurchaserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_LeaderName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScheId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Proj_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_Operate = new System.Windows.Forms.DataGridViewButtonColumn();
            this.查看 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.FilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.p_WaitTop = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBtnSubmitData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.tpEnd = new System.Windows.Forms.TabPage();
            this.gvResetData = new System.Windows.Forms.DataGridView();
            this.c1_ProjectID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c1_ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabUpload.SuspendLayout();
            this.tpWait.SuspendLayout();
            this.p_WaitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjInfo)).BeginInit();
            this.p_WaitTop.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tpEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvResetData)).BeginInit();
            this.SuspendLayout();
            // 
            // tabUpload
            // 
            this.tabUpload.Controls.Add(this.tpWait);
            this.tabUpload.Controls.Add(this.tpEnd);
            this.tabUpload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabUpload.Location = new System.Drawing.Point(0, 0);
            this.tabUpload.Name = "tabUpload";
            this.tabUpload.SelectedIndex = 0;
            this.tabUpload.Size = new System.Drawing.Size(744, 465);
            this.tabUpload.TabIndex = 0;
            // 
            // tpWait
            // 
            this.tpWait.Controls.Add(this.p_WaitMain);
            this.tpWait.Location = new System.Drawing.Point(4, 22);
            this.tpWait.Name = "tpWait";
            this.tpWait.Padding = new System.Windows.Forms.Padding(3);
            this.tpWait.Size = new System.Drawing.Size(736, 439);
            this.tpWait.TabIndex = 0;
            this.tpWait.Text = "待提交项目";
            this.tpWait.UseVisualStyleBackColor = true;
            // 
            // p_WaitMain
            // 
            this.p_WaitMain.Controls.Add(this.gvProjInfo);
            this.p_WaitMain.Controls.Add(this.p_WaitTop);
            this.p_WaitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_WaitMain.Location = new System.Drawing.Point(3, 3);
            this.p_WaitMain.Name = "p_WaitMain";
            this.p_WaitMain.Size = new System.Drawing.Size(730, 433);
            this.p_WaitMain.TabIndex = 1;
            // 
            // gvProjInfo
            // 
            this.gvProjInfo.AllowUserToAddRows = false;
            this.gvProjInfo.AllowUserToDeleteRows = false;
            this.gvProjInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gvProjInfo.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.gvProjInfo.BackgroundColor = System.Drawing.Color.LightBlue;
            this.gvProjInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gvProjInfo.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gvProjInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvProjInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvProjInfo.ColumnHeadersHeight = 30;
            this.gvProjInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_Select,
            this.c_UUID,
            this.项目内部编号,
            this.c_ProjectName,
            this.c_PurchaserName,
            this.c_LeaderName,
            this.ScheId,
            this.Proj_Id,
            this.c_State,
            this.c_Operate,
            this.查看,
            this.FilePath});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvProjInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvProjInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvProjInfo.Location = new System.Drawing.Point(0, 29);
            this.gvProjInfo.Name = "gvProjInfo";
            this.gvProjInfo.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvProjInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gvProjInfo.RowHeadersVisible = false;
            this.gvProjInfo.RowTemplate.Height = 23;
            this.gvProjInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvProjInfo.Size = new System.Drawing.Size(730, 404);
            this.gvProjInfo.TabIndex = 0;
            this.gvProjInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvProjInfo_CellContentClick);
            // 
            // c_Select
            // 
            this.c_Select.FillWeight = 37.94119F;
            this.c_Select.HeaderText = "选择";
            this.c_Select.Name = "c_Select";
            this.c_Select.ReadOnly = true;
            // 
            // c_UUID
            // 
            this.c_UUID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_UUID.DataPropertyName = "UUID";
            this.c_UUID.HeaderText = "序号";
            this.c_UUID.Name = "c_UUID";
            this.c_UUID.ReadOnly = true;
            this.c_UUID.Visible = false;
            // 
            // 项目内部编号
            // 
            this.项目内部编号.DataPropertyName = "Intra_Proj_Code";
            this.项目内部编号.HeaderText = "项目内部编号";
            this.项目内部编号.Name = "项目内部编号";
            this.项目内部编号.ReadOnly = true;
            // 
            // c_ProjectName
            // 
            this.c_ProjectName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_ProjectName.DataPropertyName = "Proj_Nm";
            this.c_ProjectName.FillWeight = 85.44876F;
            this.c_ProjectName.HeaderText = "项目名称";
            this.c_ProjectName.Name = "c_ProjectName";
            this.c_ProjectName.ReadOnly = true;
            // 
            // c_PurchaserName
            // 
            this.c_PurchaserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_PurchaserName.DataPropertyName = " ";
            this.c_PurchaserName.FillWeight = 90.73882F;
            this.c_PurchaserName.HeaderText = "采购单位";
            this.c_PurchaserName.Name = "c_PurchaserName";
            this.c_PurchaserName.ReadOnly = true;
            this.c_PurchaserName.Visible = false;
            // 
            // c_LeaderName
            // 
            this.c_LeaderName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_LeaderName.DataPropertyName = " ";
            this.c_LeaderName.FillWeight = 53.06924F;
            this.c_LeaderName.HeaderText = "经办人";
            this.c_LeaderName.Name = "c_LeaderName";
            this.c_LeaderName.ReadOnly = true;
            this.c_LeaderName.Visible = false;
            // 
            // ScheId
            // 
            this.ScheId.DataPropertyName = "Sche_Id";
            this.ScheId.HeaderText = "Sche_Id";
            this.ScheId.Name = "ScheId";
            this.ScheId.ReadOnly = true;
            this.ScheId.Visible = false;
            // 
            // Proj_Id
            // 
            this.Proj_Id.DataPropertyName = "Proj_Id";
            this.Proj_Id.HeaderText = "Proj_Id";
            this.Proj_Id.Name = "Proj_Id";
            this.Proj_Id.ReadOnly = true;
            this.Proj_Id.Visible = false;
            // 
            // c_State
            // 
            this.c_State.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_State.DataPropertyName = "Proj_State";
            this.c_State.FillWeight = 37.41321F;
            this.c_State.HeaderText = "状态";
            this.c_State.Name = "c_State";
            this.c_State.ReadOnly = true;
            // 
            // c_Operate
            // 
            this.c_Operate.FillWeight = 37.58086F;
            this.c_Operate.HeaderText = "操作";
            this.c_Operate.Name = "c_Operate";
            this.c_Operate.ReadOnly = true;
            this.c_Operate.Text = "导出文件";
            this.c_Operate.UseColumnTextForButtonValue = true;
            this.c_Operate.Visible = false;
            // 
            // 查看
            // 
            this.查看.HeaderText = "查看";
            this.查看.Name = "查看";
            this.查看.ReadOnly = true;
            this.查看.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.查看.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.查看.Text = "查看招标文件";
            this.查看.UseColumnTextForButtonValue = true;
            // 
            // FilePath
            // 
            this.FilePath.HeaderText = "FilePath";
            this.FilePath.Name = "FilePath";
            this.FilePath.ReadOnly = true;
            this.FilePath.Visible = false;
            // 
            // p_WaitTop
            // 
            this.p_WaitTop.AutoSize = true;
            this.p_WaitTop.BackColor = System.Drawing.Color.LightBlue;
            this.p_WaitTop.Controls.Add(this.toolStrip1);
            this.p_WaitTop.Controls.Add(this.btnSubmit);
            this.p_WaitTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_WaitTop.Location = new System.Drawing.Point(0, 0);
            this.p_WaitTop.Name = "p_WaitTop";
            this.p_WaitTop.Size = new System.Drawing.Size(730, 29);
            this.p_WaitTop.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnSubmitData,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(730, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolBtnSubmitData
            // 
            this.toolBtnSubmitData.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnSubmitData.Image")));
            this.toolBtnSubmitData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSubmitData.Name = "toolBtnSubmitData";
            this.toolBtnSubmitData.Size = new System.Drawing.Size(52, 22);
            this.toolBtnSubmitData.Text = "提交";
            this.toolBtnSubmitData.Click += new System.EventHandler(this.btnSubmitData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(267, 3);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 0;
            this.btnSubmit.Text = "提交";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Visible = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmitData_Click);
            // 
            // tpEnd
            // 
            this.tpEnd.Controls.Add(this.gvResetData);
            this.tpEnd.Location = new System.Drawing.Point(4, 22);
            this.tpEnd.Name = "tpEnd";
            this.tpEnd.Padding = new System.Windows.Forms.Padding(3);
            this.tpEnd.Size = new System.Drawing.Size(736, 439);
            this.tpEnd.TabIndex = 1;
            this.tpEnd.Text = "已提交项目";
            this.tpEnd.UseVisualStyleBackColor = true;
            // 
            // gvResetData
            // 
            this.gvResetData.AllowUserToAddRows = false;
            this.gvResetData.AllowUserToDeleteRows = false;
            this.gvResetData.AllowUserToResizeColumns = false;
            this.gvResetData.AllowUserToResizeRows = false;
            this.gvResetData.BackgroundColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvResetData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gvResetData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvResetData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c1_ProjectID,
            this.c1_ProjectName});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvResetData.DefaultCellStyle = dataGridViewCellStyle5;
            this.gvResetData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvResetData.Location = new System.Drawing.Point(3, 3);
            this.gvResetData.Name = "gvResetData";
            this.gvResetData.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvResetData.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.gvResetData.RowHeadersVisible = false;
            this.gvResetData.RowTemplate.Height = 23;
            this.gvResetData.Size = new System.Drawing.Size(730, 433);
            this.gvResetData.TabIndex = 0;
            this.gvResetData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvResetData_CellContentClick);
            // 
            // c1_ProjectID
            // 
            this.c1_ProjectID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c1_ProjectID.DataPropertyName = "Proj_ID";
            this.c1_ProjectID.HeaderText = "项目ID";
            this.c1_ProjectID.Name = "c1_ProjectID";
            this.c1_ProjectID.ReadOnly = true;
            // 
            // c1_ProjectName
            // 
            this.c1_ProjectName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c1_ProjectName.DataPropertyName = "Project_NM";
            this.c1_ProjectName.HeaderText = "项目名称";
            this.c1_ProjectName.Name = "c1_ProjectName";
            this.c1_ProjectName.ReadOnly = true;
            // 
            // CtrlUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabUpload);
            this.Name = "CtrlUpload";
            this.Size = new System.Drawing.Size(744, 465);
            this.Load += new System.EventHandler(this.CtrlUpload_Load);
            this.tabUpload.ResumeLayout(false);
            this.tpWait.ResumeLayout(false);
            this.p_WaitMain.ResumeLayout(false);
            this.p_WaitMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvProjInfo)).EndInit();
            this.p_WaitTop.ResumeLayout(false);
            this.p_WaitTop.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tpEnd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvResetData)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
