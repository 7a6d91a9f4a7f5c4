/*
 * A Windows Forms user control that lists local projects, lets the user tick some of them, and
 * then either exports them to a folder or submits them to a remote Java web service. Every
 * checkbox click rebuilds SelectID (UUID to project id) and ProjectNameList, and all the submit,
 * upload and export paths read from these two. For XiangMu users, submitting opens a tender-file
 * dialog. Other products submit on a BackgroundWorker: SubmitData uploads the linked files, builds
 * XML from the selected project ids, sends it, marks accepted projects in the table log, and
 * rebinds the grid on the UI thread. The worker leaves its outcome in Result for the completed
 * handler to report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TELDARA.IO;
using FileDirectory = TELDARA.IO.FileDirectory;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using Off_Line_Tools.DORRIZA.Cls;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.PubControl.Download;
using ZENROVIA.Comm;
using ZENROVIA.Model;
using Off_Line_Tools.DORRIZA.Frm;

namespace Off_Line_Tools.DORRIZA.Ctrl
{
    public partial class CtrlControlUpload : UserControl
    {
        /// <summary>
        /// With no logged-in user, the exception is thrown before InitializeComponent. The control
        /// then has no child controls and no Load handler, and only the message box is shown.
        /// </summary>
        public CtrlControlUpload()
        {
            try
            {
                if (UserInfo.myUser == null)
                    throw new Exception("请先登录系统");

                InitializeComponent();

                // The fields carry no non-null initializers, so each of these checks creates its
                // helper here.
                if (this.m_Xml_Upload == null)
                    this.m_Xml_Upload = new Xml_Upload();

                if (this.m_UploadXml == null)
                    this.m_UploadXml = new UploadXml();

                if (this.bll_TenderFile == null)
                    this.bll_TenderFile = new BLL_T_3_BidTender_File();

                if (this.bll_BidOpenList == null)
                    this.bll_BidOpenList = new BLL_T_3_BidOpen_List();

                if (this.m_SelectProject == null)
                    this.m_SelectProject = new Xml_SelectProject();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// The key is the row's UUID column and the value is its Proj_Id. It stays null until the
        /// first checkbox click, and the submit handler rejects null or empty.
        /// </summary>
        protected IDictionary<String, String> SelectID { get; set; }

        /// <summary>
        /// Each entry is {UUID, Proj_Id, Project_Nm, CtrlUpload.ProjectCode(Proj_Id)}, added in
        /// step with SelectID. It is handed to the tender-file dialogs.
        /// </summary>
        private IList<string[]> ProjectNameList { get; set; }

        private BLL_T_3_BidTender_File bll_TenderFile = null;

        private BLL_T_3_BidOpen_List bll_BidOpenList = null;

        private Xml_Upload m_Xml_Upload;

        private UploadXml m_UploadXml;

        private Xml_SelectProject m_SelectProject = null;

        private DownloadData downloadData = null;

        /// <summary>
        /// Scratch values that are overwritten for every ticked row read in the checkbox handler.
        /// </summary>
        private string projectUUID = string.Empty;
        private string projectID = string.Empty;
        private string projectName = string.Empty;
        /// <summary>
        /// Written by SubmitData on the worker thread and read by the completed handler to choose
        /// the message.
        /// </summary>
        private bool Result { get; set; }
        /// <summary>
        /// When true, the submit handler exports to a folder instead of uploading.
        /// btnExport_ButtonClick sets it only around its own call.
        /// </summary>
        public bool IsExport { get; set; }
        /// <summary>
        /// Set by ExportFile when the user declines to overwrite an existing Doc folder; it stops
        /// ExportData from showing its success message.
        /// </summary>
        public bool IsStop { get; set; }

        private const int StartState = 16;
        /// <summary>
        /// BindProjInfo treats log rows at this state as submitted, and SubmitData writes this
        /// state after the service accepts.
        /// </summary>
        private const int EndState = 32;

        /// <summary>
        /// The second tab page is removed before binding, so the control opens with one page.
        /// Turning off column generation keeps only the designer columns, which match the table by
        /// DataPropertyName.
        /// </summary>
        private void ControlUpload_Load(object sender, EventArgs e)
        {
            try
            {
                tabUpload.TabPages.RemoveAt(1);

                gvProjInfo.AutoGenerateColumns = false;
                gvResetData.AutoGenerateColumns = false;
                BindProjInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return;
            }
        }

        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvProjInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1.
            if (e.RowIndex < 0)
                return;

            //判断是否是勾选按钮，改变当前值。
            DataGridViewColumn dgvColumn = gvProjInfo.Columns[e.ColumnIndex];
            // ClCheck and the grid are both read-only in the designer, so the grid never toggles
            // the box itself; the value is flipped by hand below.
            if (dgvColumn is DataGridViewCheckBoxColumn)
            {
                // The selection is rebuilt from the grid on every checkbox click rather than kept up to date.
                // Any earlier dictionary and name list are replaced here.
                this.SelectID = new Dictionary<string, string>();
                this.ProjectNameList = new List<string[]>();
                // AllowUserToAddRows is false, so no placeholder new row is counted.
                int row = gvProjInfo.Rows.Count;
                for (int i = 0; i < row; i++)
                {
                    // The clicked row is skipped here because its value is about to flip; it is
                    // handled after the toggle.
                    if (i == e.RowIndex)
                        continue;

                    // Convert.ToBoolean(null) gives false, so a cell never set counts as unticked.
                    if (Convert.ToBoolean(gvProjInfo.Rows[i].Cells[e.ColumnIndex].Value) == true)
                    {
                        projectUUID = gvProjInfo.Rows[i].Cells[CLUUID.Index].Value.ToString();
                        projectID = gvProjInfo.Rows[i].Cells[ProjectID.Index].Value.ToString();
                        projectName = gvProjInfo.Rows[i].Cells[PJName.Index].Value.ToString();
                        // Guards Dictionary.Add against two rows sharing a UUID; the first row
                        // read wins.
                        if (!this.SelectID.Keys.Contains(projectUUID))
                        {
                            this.SelectID.Add(projectUUID, projectID);
                            this.ProjectNameList.Add(new string[] { projectUUID, projectID, projectName, CtrlUpload.ProjectCode(projectID) });
                        }
                    }
                }

                // Example: clicking an unticked row turns null or false into true, and the row is
                // added below. Clicking a ticked row turns it false, and since the loop skipped
                // it, it drops out. After every click, SelectID matches exactly the ticked rows.
                bool value = !Convert.ToBoolean(gvProjInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                gvProjInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value;

                if (value == true)
                {
                    projectUUID = gvProjInfo.Rows[e.RowIndex].Cells[CLUUID.Index].Value.ToString();
                    projectID = gvProjInfo.Rows[e.RowIndex].Cells[ProjectID.Index].Value.ToString();
                    projectName = gvProjInfo.Rows[e.RowIndex].Cells[PJName.Index].Value.ToString();
                    if (!this.SelectID.Keys.Contains(projectUUID))
                    {
                        this.SelectID.Add(projectUUID, projectID);
                        this.ProjectNameList.Add(new string[] { projectUUID, projectID, projectName, CtrlUpload.ProjectCode(projectID) });
                    }
                }
            }
        }

        /// <summary>
        /// Requires at least one selection. Export mode returns early. XiangMu users go through a
        /// modal dialog, and every other product uploads on a background worker.
        /// </summary>
        private void btnSubmitData_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.SelectID == null || this.SelectID.Count <= 0)
                    throw new Exception("请选择项目");

                if (this.IsExport)
                {
                    ExportData();
                    return;
                }

                if (UserInfo.myUser.softName == SoftName.XiangMu)
                {
                    if (m_UploadXml != null)
                        m_UploadXml.Clear();

                    // The system parameter "FileUpAndDownloadType" equal to "FTP" picks the FTP
                    // variant of the same dialog.
                    if (SysConfig.GetSystemParamByName("FileUpAndDownloadType").Equals("FTP"))
                    {
                        FrmSelectTenderFile_Ftp frmTender = new FrmSelectTenderFile_Ftp(this.ProjectNameList);
                        frmTender.ShowDialog();
                    }
                    else
                    {
                        FrmSelectTenderFile frmTender = new FrmSelectTenderFile(this.ProjectNameList);
                        frmTender.ShowDialog();
                    }

                    // Rebinding replaces the data source, and ClCheck has no DataPropertyName, so
                    // all ticks are lost. Clearing SelectID keeps the selection consistent with
                    // the grid.
                    BindProjInfo();
                    this.SelectID.Clear();
                }
                else
                {
                    Result = false;
                    // The button is disabled before the worker starts so a second submit cannot
                    // overlap while SubmitData reads SelectID.
                    btnSubmitData.Enabled = false;
                    //数据量太大时，提交的操作到30秒窗体变为未响应状态，因此将其弄成等待窗体
                    gvProjInfo.Columns[ClCheck.Index].ReadOnly = true;
                    WaitForm.Show(this, false);
                    // The worker is created on the UI thread, so RunWorkerCompleted is raised back
                    // on it and the completed handler may touch controls. The argument passed to
                    // RunWorkerAsync is not read by DoWork.
                    BackgroundWorker DoWork = new BackgroundWorker();
                    DoWork.DoWork += new DoWorkEventHandler(this.DoWork);
                    DoWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
                    DoWork.RunWorkerAsync(this);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return;
            }
        }

        /// <summary>
        /// The flag is reset after the call in every case, because the submit handler catches all
        /// exceptions itself.
        /// </summary>
        private void btnExport_ButtonClick(object sender, EventArgs e)
        {
            this.IsExport = true;
            this.btnSubmitData_Click(null, null);
            this.IsExport = false;
        }

        /// <summary>
        /// Runs on the worker thread; SubmitData marshals its grid refresh through Invoke.
        /// </summary>
        protected void DoWork(object sender, DoWorkEventArgs e)
        {
            SubmitData();
        }

        /// <summary>
        /// Undoes what the submit handler set before starting the worker, then reports Result.
        /// </summary>
        protected void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WaitForm.Close();
            btnSubmitData.Enabled = true;
            gvProjInfo.Columns[ClCheck.Index].ReadOnly = false;

            string msg = string.Empty;

            // This replaces the unconditional enable above: the button stays enabled only when the
            // grid has rows.
            btnSubmitData.Enabled = (gvProjInfo.Rows.Count > 0);

            string msg1 = string.Empty;
            if (Result)
            {
                msg1 = "提交成功.";

                // On success the selection is dropped; the grid was already rebound inside
                // SubmitData.
                this.SelectID.Clear();
            }
            else
                msg1 = "提交失败.";

            MessageBox.Show(msg1, "提示");
        }

        /// <summary>
        /// Loads the projects and marks which ones already have a table-log row at EndState. If
        /// either query returns null or does not hold exactly one table, the grid keeps its
        /// previous data source.
        /// </summary>
        private void BindProjInfo()
        {
            try
            {
                btnSubmitData.Enabled = false;
                BLL_T_3_Proj_Info bllProj = new BLL_T_3_Proj_Info();

                DataSet dsTableLogs = BLL_TableLog.GetTableInfo(XmlTableName.开标清标评e.ToString(), EndState);          //获取已经上传成功的记录
                DataSet ds = bllProj.GetProjInfo(string.Empty, string.Empty, 15, 16);

                if (dsTableLogs != null && dsTableLogs.Tables.Count == 1 && ds != null && ds.Tables.Count == 1)
                {
                    DataTable dt = ds.Tables[0];
                    // Adding a column with a DefaultValue to a table that already has rows fills
                    // those rows with the default. Every project therefore starts as "未提交".
                    DataColumn dcl = new DataColumn("SubmitState", typeof(String));
                    dcl.DefaultValue = "未提交";

                    dt.Columns.Add(dcl);

                    DataView dtVw = dsTableLogs.Tables[0].DefaultView;
                    // DataView.Find needs Sort to be set. It searches on the sort key and returns
                    // -1 when the key is absent.
                    dtVw.Sort = "UUID";

                    string uuid = string.Empty;
                    foreach (DataRow row in dt.Rows)
                    {
                        uuid = row["UUID"].ToString();
                        // Example: a project whose UUID "a" appears in the log view gets "已提交";
                        // any other project keeps the default.
                        int rowIdx = dtVw.Find(new object[] { uuid });
                        if (rowIdx >= 0)
                        {
                            row.BeginEdit();
                            row["SubmitState"] = "已提交";
                            row.EndEdit();
                        }
                    }


                    gvProjInfo.DataSource = dt;
                }

                // Runs even when the queries failed, so the button reflects whatever the grid
                // currently shows.
                btnSubmitData.Enabled = (this.gvProjInfo.Rows.Count > 0); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Files are uploaded first, and the table data is sent only if that step reports success.
        /// Otherwise Result stays false and nothing else is sent.
        /// </summary>
        private void SubmitData()
        {
            try
            {
                Result = false;
                // The code chosen here selects the export format in ManageExportData and must
                // match what ExportXmlData uses.
                String MethodName = getMethodName();
                if (UploadFile())       //上传相关文件
                {
                    ZENROVIALog.Info("开始上传表中数据");
                    ManageExportData manageExport = new ManageExportData(this.SelectID.Values.ToList<String>(), MethodName);
                    String xmlData = manageExport.GetXmlData();
                    ZENROVIALog.Debug(xmlData);
                    // With empty XML nothing is sent, Result stays false, and the completion is
                    // still logged.
                    if (!String.IsNullOrEmpty(xmlData))
                    {
                        DateTime current = DateTime.Now;
                        String s = "sampleorg@v5@" + current.ToString();
                        Byte[] buffer = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(s);
                        s = Convert.ToBase64String(buffer);
                        
                        String outStr = JavaWebService.SetData(xmlData);      //向java提交数据
                        // Example: a reply of " 01\r\n" trims to "01" and is accepted. A reply of
                        // "00", an empty string or null is not accepted, and the log state is left
                        // unchanged.
                        bool accepted = !string.IsNullOrEmpty(outStr) && outStr.Trim().Equals("01");
                        // The upload logs move to EndState only when the service accepts ("01").
                        // The next BindProjInfo then shows these projects as submitted.
                        if (accepted) BLL_TableLog.UpdateTableLogState(XmlTableName.开标清标评e.ToString(), this.SelectID.Keys.ToList<String>(), EndState);

                        // The rebind runs whether or not the data was accepted. Invoke blocks the
                        // worker until the UI thread has finished it.
                        Action BindProj = new Action(() =>          //显示已经上传的相关数据
                        {
                            BindProjInfo();
                        });
                        Invoke(BindProj);

                        // Result is assigned after the rebind, so an exception anywhere earlier
                        // leaves it false.
                        Result = accepted;
                    }
                    ZENROVIALog.Info("上传表中数据完成");
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the submission with Result still false, so the completed
                // handler also reports failure.
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Maps each product to the code passed to ManageExportData; any other product falls back
        /// to the first code.
        /// </summary>
        private String getMethodName()
        {
            switch (UserInfo.myUser.softName)
            {
                case SoftName.ZhaoBiao: return "gs5g01";
                case SoftName.CaiGou: return "gs5g02";
                case SoftName.XiangMu: return "gs5g03";
                case SoftName.GongSi: return "gs5g04";
                case SoftName.GuangBo: return "gs5g05";
                case SoftName.PingQing: return "gs5g06";
                default: return "gs5g01";
            }
        }

        /// <summary>
        /// 上传相关文件
        /// </summary>
        /// <returns></returns>
        private Boolean UploadFile()
        {
            // For ZhaoBiao, GongSi and XiangMu, files named in a table column are uploaded;
            // XiangMu files sit one folder deeper per project. CaiGou uploads its per-package
            // folders. Any other product has no files, and true lets the data submission go on.
            switch (UserInfo.myUser.softName)
            {
                case SoftName.ZhaoBiao: return UploadDocToDocument("T_3_Proj_Info", "Proj_Id,Req_Attach", "G01",1);
                case SoftName.CaiGou: return UpLoadZipFileNew(@"G02\ProjFile");
                case SoftName.XiangMu: return UploadDocToDocument("T_3_BidTender_File", "Proj_Id,File_Id", String.Format("{0}\\{1}","G03",UserInfo.myUser.UName),3);
                case SoftName.GongSi: return  UploadDocToDocument("T_3_BidEva_Rpt", "Proj_Id,Template_Nm", "JALLAVEL\\temp",4);
                default: return true;
            }
        }

        /// <summary>
        /// 上传表中文档字段对应的文件
        /// ColumentName有两个字段：第一字段是文件夹的名称，第二个是文件名
        /// </summary>
        private Boolean UploadDocToDocument(String TableName,String ColumentName,String DocumentName,int modelLevel)
        {
            // For each row, the path is built from BaseDirectory, the document folder and the
            // second column's value, and the bytes are read if the file exists. The file is then
            // sent with SetFile even when no bytes were read. A non-empty reply renames the local
            // copy, deletes the original and updates the row. The method returns false only when
            // an exception escapes, never merely because files were missing or replies were empty.
            try
            {
                ZENROVIALog.Info("上传文件开始");
                // Selects UUID plus the two named columns for the selected project ids.
                DataTable DBTable = ManageExportData.GetTableData(TableName, "UUID," + ColumentName, this.SelectID.Values.ToList<String>());
                if (DBTable != null && DBTable.Rows.Count > 0)
                {
                    string placeID = string.Empty;
                    foreach (DataRow row in DBTable.Rows)
                    {
                        Byte[] buffer = null;
                        // ColumentName must hold two names; with fewer, Columents[1] throws and
                        // the method returns false.
                        String[] Columents = ColumentName.Split(new String[]{","},StringSplitOptions.RemoveEmptyEntries);
                        String tempDocumentName = DocumentName;
                        if (modelLevel == 3)
                        { 
                            String folderCol = Columents[0];
                            String folderValue = row[folderCol].ToString();
                            tempDocumentName = String.Format("{0}\\{1}", DocumentName, folderValue);
                        }

                        String fileCol = Columents[1];
                        String FilePath = AppDomain.CurrentDomain.BaseDirectory + tempDocumentName + "\\" + row[fileCol].ToString();   //文件路径
                        ZENROVIALog.Info("上传文件名：" + FilePath);
                        if (File.Exists(FilePath))             //判断本地文件是否存在
                        {
                            using (FileStream sr = new FileStream(FilePath, FileMode.Open))
                            {
                                buffer = new byte[sr.Length];
                                sr.Read(buffer, 0, (int)sr.Length);
                            }
                        }

                        placeID = JavaWebService.SetFile(FilePath, buffer);            //提交文件
                        ZENROVIALog.Info("上传成功返回的标识：" + placeID);

                        // An empty reply leaves the local file and the row unchanged.
                        if (!String.IsNullOrEmpty(placeID))
                        {
                            // Example: a reply of "abc.pdf" gives "abc". That bare name becomes
                            // both the new local file name and the stored column value.
                            String newFileName = Path.GetFileNameWithoutExtension(placeID);

                            if (buffer != null && buffer.Length > 0)
                            {
                                if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + tempDocumentName))          //如果DOC文件夹没有，则创建DOC文件夹
                                {
                                    System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + tempDocumentName);
                                }
                                // A copy is written under the name stored below before the
                                // original is deleted. The local file thus survives under its new
                                // name.
                                using (FileStream saveFile = File.Create(AppDomain.CurrentDomain.BaseDirectory + tempDocumentName + "\\" + newFileName))
                                {
                                    saveFile.Write(buffer, 0, buffer.Length);
                                    saveFile.Flush();
                                }
                            }

                            if (File.Exists(FilePath))
                                File.Delete(FilePath);

                            String CompareDocPath = AppDomain.CurrentDomain.BaseDirectory+tempDocumentName+"\\"+row[Columents[0]];
                            if (FileDirectory.DirectoryInstance.Exists(CompareDocPath))
                                FileDirectory.DirectoryInstance.Delete(CompareDocPath, true);

                            // The row is matched by UUID, so only this record's file column
                            // changes.
                            ManageExportData.UpdateFileName(TableName, fileCol, newFileName, row["UUID"].ToString());
                            ZENROVIALog.Info("更新本地表：" + TableName + "中列[" + fileCol + "]的值为：" + newFileName);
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
        /// Choosing no folder leaves SelectedPath empty and returns without changes. Data.xml is
        /// still written when the user declines the Doc overwrite; IsStop only suppresses the
        /// success message.
        /// </summary>
        private void ExportData()
        {
            try
            {
                string path = string.Empty;

                FolderBrowserDialog fbDialog = new FolderBrowserDialog();
                fbDialog.ShowDialog();

                path = fbDialog.SelectedPath;
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }
                btnSubmitData.Enabled = false;
                gvProjInfo.Columns[ClCheck.Index].ReadOnly = true;
                ExportFile(path);
                ExportXmlData(path);
                btnSubmitData.Enabled = true;
                gvProjInfo.Columns[ClCheck.Index].ReadOnly = false;
                if (IsStop)
                {
                    return;
                }
                MessageBox.Show("导出成功!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Copies the selected projects' files into a Doc subfolder of the chosen path. ZhaoBiao
        /// copies its Req_Attach files from G01, while CaiGou and XiangMu copy one zip per project.
        /// Any other product has no table and returns at the check below.
        /// </summary>
        private void ExportFile(string pSavePath)
        {
            try
            {
                pSavePath += @"\Doc";
                if (!System.IO.Directory.Exists(pSavePath))
                {
                    System.IO.Directory.CreateDirectory(pSavePath);
                }
                else if (MessageBox.Show("Doc文件夹已经存在，你是否要覆盖？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    this.IsStop = true;
                    return;
                }
                string tableName = string.Empty;
                string columnName = string.Empty;
                string docName = string.Empty;
                // Set by the zip cases so that the per-row copy below is skipped for them.
                bool isZip = false;
                switch (UserInfo.myUser.softName)
                {
                    case SoftName.ZhaoBiao://Doc
                        tableName = "T_3_Proj_Info";
                        columnName = "Req_Attach";
                        docName = @"G01";
                        break;
                    case SoftName.CaiGou://ProjectFile
                        tableName = "T_3_Purchase_File_Info";
                        columnName = "PurchaseFile_Attach";
                        docName = @"G02\ProjFile";
                        ExportZipFile(pSavePath, docName);
                        isZip = true;
                        break;
                    case SoftName.XiangMu://DocBidTender
                        tableName = "T_3_BidTender_File";
                        columnName = "File_Url";
                        docName = @"G03";
                        ExportZipFile(pSavePath, docName);
                        isZip = true;
                        break;
                }
                if (!isZip)
                {
                    if (string.IsNullOrEmpty(tableName))
                    {
                        return;
                    }

                    DataTable dt = ManageExportData.GetTableData(tableName, "UUID," + columnName, this.SelectID.Values.ToList<String>());
                    if (dt != null)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            byte[] buffer = null;
                            // Files are copied flat into Doc under their column value, so equal
                            // names overwrite each other.
                            string path = AppDomain.CurrentDomain.BaseDirectory + docName + "\\" + row[columnName].ToString();
                            if (System.IO.File.Exists(path))
                            {
                                using (FileStream sr = new FileStream(path, FileMode.Open))
                                {
                                    buffer = new byte[sr.Length];
                                    sr.Read(buffer, 0, (int)sr.Length);
                                    if (buffer != null && buffer.Length > 0)
                                    {
                                        using (FileStream saveFile = File.Create(pSavePath + "\\" + row[columnName].ToString()))
                                        {
                                            saveFile.Write(buffer, 0, buffer.Length);
                                            saveFile.Flush();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // GetFiles counts only top-level files. The non-recursive Delete succeeds only on
                // an empty directory, so a Doc folder holding only subfolders would throw here.
                System.IO.DirectoryInfo dir = new DirectoryInfo(pSavePath);
                if (dir.Exists && dir.GetFiles().Length == 0)
                {
                    dir.Delete();
                }
            }
            catch
            {
                // Rethrowing keeps the stack trace; ExportData's handler shows the message.
                throw;
            }
        }

        /// <summary>
        /// Writes the same XML that SubmitData sends, as Data.xml in the chosen folder rather than
        /// in Doc. Empty XML writes nothing, and malformed XML makes LoadXml throw, which is
        /// rethrown to ExportData.
        /// </summary>
        private void ExportXmlData(string pSavePath)
        {
            try
            {
                if (!System.IO.Directory.Exists(pSavePath))
                {
                    System.IO.Directory.CreateDirectory(pSavePath);
                }
                pSavePath += @"\Data.xml";
                string MethodName = getMethodName();
                ManageExportData manageExport = new ManageExportData(this.SelectID.Values.ToList<String>(),MethodName);
                string webServiceData = manageExport.GetXmlData();
                if (String.IsNullOrEmpty(webServiceData))
                {
                    return;
                }
                XmlDataDocument XDD = new XmlDataDocument();
                XDD.LoadXml(webServiceData);
                XDD.Save(pSavePath);
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Uploads every file in &lt;ProjFilePath&gt;\&lt;projectId&gt;\ for each selected project,
        /// then deletes that folder. pDirName is only checked for emptiness; the path comes from
        /// SysConfig and the project id. A missing folder makes GetFiles throw, and the method
        /// returns false.
        /// </summary>
        protected bool UpLoadZipFile(string pDirName)
        {
            try
            {
                bool result = false;
                if (string.IsNullOrEmpty(pDirName))
                    return result;

                string rootPath = SysConfig.GetProjFilePath();
                string fullDir = string.Empty;

                byte[] buffer = null;
                foreach (KeyValuePair<string, string> pair in this.SelectID)
                {
                    fullDir = string.Format("{0}\\{1}\\", rootPath, pair.Value);

                    DirectoryInfo dir = new DirectoryInfo(fullDir);
                    FileInfo[] files = dir.GetFiles();
                    bool isUpdateZip = true;
                    foreach (FileInfo file in files)
                    {
                        // The extension comparison is case-sensitive: "a.zip" sets the flag false,
                        // while "a.ZIP" and "a.doc" set it true.
                        if (!file.Extension.Equals(".zip"))
                            isUpdateZip = true;
                        else
                            isUpdateZip = false;

                        using (FileStream sr = new FileStream(file.FullName, FileMode.Open))
                        {

                            buffer = new byte[sr.Length];
                            sr.Read(buffer, 0, (int)sr.Length);
                        }

                        string placeID = JavaWebService.SetFile(file.FullName, buffer);

                        if (!String.IsNullOrEmpty(placeID))
                        {
                            String newFileName = Path.GetFileNameWithoutExtension(placeID);

                            if (UserInfo.myUser.softName == SoftName.CaiGou)
                            {
                                BLL_T_3_Purchase_File_Info bllPurchaseFileInfo = new BLL_T_3_Purchase_File_Info();

                                bllPurchaseFileInfo.UpdatePurchaseFileAttachByProjID(pair.Value, newFileName, isUpdateZip);

                                SelectProject spSelelct = new SelectProject();

                                spSelelct.ProjectID = pair.Value;

                                spSelelct.UserName = UserInfo.myUser.UName;

                                m_SelectProject.DelSelectProject(spSelelct);
                            }
                        }
                    }
                    // The whole project folder is removed after its files are processed, including
                    // files whose upload returned an empty id.
                    FileDirectory.DirectoryInstance.Delete(fullDir, true);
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
        /// Example: pDirName "G02\ProjFile" and project "P1" copy BaseDirectory's
        /// G02\ProjFile\P1.zip to &lt;save path&gt;\P1.zip. Projects without a zip are skipped
        /// silently.
        /// </summary>
        protected void ExportZipFile(string pSavePath, string pDirName)
        {
            try
            {
                if (string.IsNullOrEmpty(pDirName))
                {
                    return;
                }
                string rootPath = AppDomain.CurrentDomain.BaseDirectory;
                string fullDir = string.Empty;
                Byte[] buffer = null;
                foreach (KeyValuePair<string, string> pair in this.SelectID)
                {
                    fullDir = string.Format(@"{0}\{1}\{2}.zip", rootPath, pDirName, pair.Value);
                    if (System.IO.File.Exists(fullDir))
                    {
                        using (FileStream sr = new FileStream(fullDir, FileMode.Open))
                        {
                            buffer = new byte[sr.Length];
                            sr.Read(buffer, 0, (int)sr.Length);
                            if (buffer != null && buffer.Length > 0)
                            {
                                using (FileStream saveFile = File.Create(pSavePath + "\\" + pair.Value + ".zip"))
                                {
                                    saveFile.Write(buffer, 0, buffer.Length);
                                    saveFile.Flush();
                                }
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
        /// Only clicks in column 0 (the project id) open the package dialog, and the cell value is
        /// passed as its key.
        /// </summary>
        private void gvResetData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                object loc_PagKey = this.gvResetData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                FrmSelectPackgroup frm = new FrmSelectPackgroup(loc_PagKey.ToString());
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Page index 1 is the submitted-projects page. The local tender-file table is refreshed
        /// from the service before querying, so the grid shows current rows for the organisation
        /// ids the service returns.
        /// </summary>
        private void tabUpload_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.tabUpload.SelectedIndex == 1)
                {
                    LoadBidTenderFilesData();

                    string orgIDs = JavaWebService.getOrgIdByUserInfo();
                    BLL_T_3_BidTender_File bll = new BLL_T_3_BidTender_File();
                    DataTable dt = bll.GetDataBySupplyID(orgIDs);
                    this.gvResetData.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                return;
            }
        }

        /// <summary>
        /// 将数据加载进本地中
        /// </summary>
        private void LoadBidTenderFilesData()
        {
            // The previous DownloadData is disposed before it is replaced, so only one instance is
            // held at a time.
            if (this.downloadData != null)
            {
                this.downloadData.Dispose();
                this.downloadData = null;
            }
            ////
            ////下载开标文件信息
            ////
            String indexData = JavaWebService.GetData();
            // The index data from the service drives DownloadData, and SaveTable stores only the
            // table list built here, which names T_4_BidTender_File.
            this.downloadData = new DownloadData(indexData);
            
            IList<String> tableNameList = DownloadTable.SetTable(new String[] { "T_4_BidTender_File" });
            this.downloadData.SaveTable(tableNameList);
        }

        //zip文件上传
        protected bool UpLoadZipFileNew(string pDirName)
        {
            // For each selected project, the first matching project row's name gives
            // <ProjFilePath>\<projectId>\<name>. Inside it, each attachment row i has a folder
            // numbered i+1, whose files are uploaded, recorded against that attachment id and then
            // deleted. A project with no rows, or a missing package folder, throws, and the method
            // returns false.
            try
            {
                bool result = false;
                if (string.IsNullOrEmpty(pDirName))
                    return result;

                string rootPath = SysConfig.GetProjFilePath();
                string fullDir = string.Empty;
                string secondDir = string.Empty;
                byte[] buffer = null;
                SelectProject spSelelct =null;
                DataTable dtIDs = new DataTable();
                string paglist_id = string.Empty;
                string pagAttachCount = string.Empty;
                BLL_T_3_Proj_Info bllProjInfo = new BLL_T_3_Proj_Info();
                string project_Nm = string.Empty;
                BLL_T_3_Purchase_File_Attach bll_T_3_Purchase_File_Attach = new BLL_T_3_Purchase_File_Attach();
                foreach (KeyValuePair<string, string> pair in this.SelectID)
                {
                    project_Nm = bllProjInfo.GetProjInfo(pair.Value.ToString()).Rows[0]["Project_Nm"].ToString();

                    secondDir = string.Format("{0}\\{1}\\{2}", rootPath, pair.Value, project_Nm);

                    BLL_T_3_Purchase_File_Attach bll_T_3_Purchase_File_Attach_Attach = new BLL_T_3_Purchase_File_Attach();
                    dtIDs = bll_T_3_Purchase_File_Attach_Attach.SelectAttachData(pair.Value.ToString());
                    // Example: project P1 named X with two attachment rows uses folders
                    // ...\P1\X\第1包 and 第2包, tied to the ids of rows 0 and 1. The folder number
                    // depends on the row order returned by SelectAttachData.
                    for (int i = 0; i < dtIDs.Rows.Count; i++)
                    {
                        paglist_id = dtIDs.Rows[i]["PurchaseFile_Attach_Id"].ToString();
                        pagAttachCount = string.Format("第{0}包", i + 1);

                        fullDir = string.Format("{0}\\{1}", secondDir, pagAttachCount);

                        DirectoryInfo dir = new DirectoryInfo(fullDir);
                        FileInfo[] files = dir.GetFiles();
                        bool isUpdateZip = true;
                        foreach (FileInfo file in files)
                        {
                            ZENROVIALog.Info("上传文件名：" + fullDir);
                            // Set per file: false only for an exact ".zip" extension. It is passed
                            // to the update below.
                            if (!file.Extension.Equals(".zip"))
                                isUpdateZip = true;
                            else
                                isUpdateZip = false;

                            using (FileStream sr = new FileStream(file.FullName, FileMode.Open))
                            {

                                buffer = new byte[sr.Length];
                                sr.Read(buffer, 0, (int)sr.Length);
                            }

                            string placeID = JavaWebService.SetFile(file.FullName, buffer);

                            if (!String.IsNullOrEmpty(placeID))
                            {
                                ZENROVIALog.Info("上传成功返回的标识：" + placeID);
                                String newFileName = Path.GetFileNameWithoutExtension(placeID);

                                if (UserInfo.myUser.softName == SoftName.CaiGou)
                                {
                                    bll_T_3_Purchase_File_Attach.UpdatePurchaseFileAttachByProjID(pair.Value, paglist_id, newFileName, isUpdateZip);

                                    // One SelectProject object is reused, and its fields are
                                    // overwritten before each delete call.
                                    if (spSelelct == null)
                                        spSelelct = new SelectProject();

                                    spSelelct.ProjectID = pair.Value;

                                    spSelelct.UserName = UserInfo.myUser.UName;

                                    m_SelectProject.DelSelectProject(spSelelct);
                                }
                            }
                        }
                        // The package folder is removed after its files, whether or not each
                        // upload returned an id.
                        FileDirectory.DirectoryInstance.Delete(fullDir, true);
                    }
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
    }
}
