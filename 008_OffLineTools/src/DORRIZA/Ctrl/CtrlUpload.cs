/*
 * Shows the projects waiting for submission and sends the ticked ones. Their attachment files go
 * first through JavaWebService.SetFile, then an XML dump of their table data through
 * JavaWebService.SetData; when exporting, both are written to a chosen folder instead. Checkbox
 * clicks rebuild SelectID and ProjectNameList, and every later step reads the selection from them.
 * UserInfo.myUser.softName picks the tables, folders and web method name. Uploads run on a
 * BackgroundWorker that sets Result for the completion handler. An accepted send marks the
 * projects EndState in the table log, which BindProjInfo then shows as submitted.
 */
using Off_Line_Tools.BELBELOR.Cls;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZENROVIA.BLL;
using ZENROVIA.Model;
using System.Collections;
using System.Data.SqlTypes;
using ZENROVIA.CommClass;
using Off_Line_Tools.PubControl.Download;
using System.IO;
using ZENROVIA.DAL;
using TELDARA.IO;
using FileDirectory = TELDARA.IO.FileDirectory;
using ZENROVIA.Comm;
using Off_Line_Tools.DORRIZA.Frm;
using Off_Line_Tools.DORRIZA.Cls;

namespace Off_Line_Tools.DORRIZA.Ctrl
{
    /// <summary>
    /// 项目上传 CtrlUpload
    /// </summary>
    public partial class CtrlUpload : UserControl
    {
        private Xml_Upload m_Xml_Upload = null;
        /// <summary>
        /// Cleared in btnSubmitData_Click before a RALSANO file-selection dialog opens.
        /// </summary>
        private UploadXml m_UploadXml = null;
        private const int StartState = 16;
        /// <summary>
        /// Table-log state for a submitted project. BindProjInfo reads rows in this state to label
        /// projects as submitted, and SubmitData writes it once the service accepts the data.
        /// </summary>
        private const int EndState = 32;
        private BLL_T_3_BidTender_File bll_TenderFile = null;        // 招标文件基本信息
        private BLL_T_3_BidOpen_List bll_BidOpenList = null;         // 开标一览表
        /// <summary>
        /// Used by the zip upload methods to remove a project from the user's select-project list
        /// after a file of that project has uploaded for BELBELOR.
        /// </summary>
        private Xml_SelectProject m_SelectProject = null;
        /// <summary>
        /// Kept between tab switches so LoadBidTenderFilesData can dispose the previous download
        /// before creating a new one.
        /// </summary>
        private DownloadData downloadData = null;
        /// <summary>
        /// Scratch values for the row being read in gvProjInfo_CellContentClick. They hold the last
        /// row read, not the whole selection.
        /// </summary>
        private string projectUUID = string.Empty;
        private string projectID = string.Empty;
        private string projectName = string.Empty;
        /// <summary>
        /// Path of the last file handled by UploadDocToDocument. SubmitData deletes it for JALLAVEL
        /// after the table data is sent, and with several rows only the last row's path is kept.
        /// </summary>
        private string profilePath = string.Empty;

        /// <summary>招投标专网基本路径</summary>
        private BidDirSetting m_BidDirSetting = null;

        /// <summary>选择的项目信息集合键：项目UUID,值：项目ID</summary>
        protected IDictionary<string, string> SelectID { get; set; }

        /// <summary>
        /// One entry per selected project, as {UUID, project ID, project name, project code},
        /// handed to the RALSANO file-selection dialogs.
        /// </summary>
        private IList<string[]> ProjectNameList { get; set; }

        /// <summary>
        /// Outcome of a background submission. SubmitData writes it on the worker thread and
        /// Worker_RunWorkerCompleted reads it once the worker finishes.
        /// </summary>
        private bool Result { get; set; }

        /// <summary>
        /// When true, btnSubmitData_Click exports to a folder instead of uploading.
        /// </summary>
        public bool IsExport { get; set; }

        /// <summary>
        /// Set by ExportFile when the user declines to overwrite an existing Doc folder, which
        /// makes ExportData skip its success message.
        /// </summary>
        public bool IsStop { get; set; }
        /// <summary> 构造函数 </summary>
        public CtrlUpload()
        {
            // If no user is logged in, the exception also skips InitializeComponent. The control
            // is then left with no child controls and no Load handler, and only the message is
            // shown.
            try
            {
                // 如果未登录系统，给出提示信息
                if (UserInfo.myUser == null) throw (new Exception("请先登录系统"));

                InitializeComponent();

                if (m_Xml_Upload == null) m_Xml_Upload = new Xml_Upload();
                if (m_UploadXml == null) m_UploadXml = new UploadXml();
                if (bll_TenderFile == null) bll_TenderFile = new BLL_T_3_BidTender_File();
                if (bll_BidOpenList == null) bll_BidOpenList = new BLL_T_3_BidOpen_List();
                if (m_SelectProject == null) m_SelectProject = new Xml_SelectProject();

                if (m_BidDirSetting == null) m_BidDirSetting = new BidDirSetting();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        private void CtrlUpload_Load(object sender, EventArgs e)
        {
            try
            {
                // Removes the second tab page, the submitted-projects tab, so only the pending
                // list is shown.
                tabUpload.TabPages.RemoveAt(1);
                // With column generation off, only the designer columns appear and they bind by
                // DataPropertyName, e.g. c_ProjectID to Proj_ID and c_State to the SubmitState
                // column that BindProjInfo adds.
                gvProjInfo.AutoGenerateColumns = false;
                gvResetData.AutoGenerateColumns = false;
                // 绑定项目信息
                BindProjInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        #region 事件

        /// <summary>
        /// Handles two kinds of click: the c_Operate export button and the selection checkbox.
        /// Clicks on other cells read the value and do nothing more.
        /// </summary>
        private void gvProjInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //显示选中的数据

            if (e.RowIndex < 0) return;
            string columnValue = null;
            try
            {
                // A null cell value makes ToString throw, and the catch turns that into null so
                // the click falls through to the checkbox branch.
                columnValue = gvProjInfo.CurrentRow.Cells[e.ColumnIndex].Value.ToString();
            }
            catch (Exception)
            {
                columnValue = null;
            }
            // Only the c_Operate button column shows this text, through
            // UseColumnTextForButtonValue. That column is made visible only for BELBELOR in
            // BindProjInfo.
            if (columnValue == "导出文件")
            {

                try
                {
                    // The project ID of the clicked row keys the attachment lookup.
                    string projectId = gvProjInfo.Rows[e.RowIndex].Cells[c_ProjectID.Index].Value.ToString();
                    FolderBrowserDialog f = new FolderBrowserDialog();
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        BLL_T_3_Purchase_File_Attach t3_PurchaseAttach = new BLL_T_3_Purchase_File_Attach();
                        // Each attachment row names a folder on disk in PurchaseFile_Path.
                        DataTable attach = t3_PurchaseAttach.SelectAttachData(projectId);
                        string projPath = f.SelectedPath;
                        foreach (DataRow row in attach.Rows)
                        {
                            string path = row["PurchaseFile_Path"].ToString();
                            DirectoryInfo dirInfo = new DirectoryInfo(path);
                            FileInfo[] files = dirInfo.GetFiles();
                            foreach (FileInfo file in files)
                            {
                                if (!file.Extension.Equals(".zip"))
                                {
                                    string srcFileName = file.FullName;
                                    // Keeps the part of the full name after the folder path. For
                                    // path C:\att\ and file C:\att\x.doc this gives x.doc, which
                                    // is copied to <selected folder>\x.doc, overwriting any file
                                    // of that name.
                                    string dstFileName = srcFileName.Substring(path.Length, srcFileName.Length - path.Length);
                                    string pathCopyTo = string.Format(@"{0}\{1}", projPath, dstFileName);
                                    System.IO.File.Copy(srcFileName, pathCopyTo, true);
                                    // Only the first non-zip file in each attachment folder is
                                    // copied; zip files are passed over.
                                    break;
                                }
                            }
                        }
                        // Also reached when there are no attachment rows, in which case nothing
                        // was copied.
                        MessageBox.Show("导出成功。");
                    }
                }
                catch (Exception)
                {
                    // Any failure, such as a missing attachment folder, ends the whole export with
                    // this one message. Files already copied stay where they are.
                    MessageBox.Show("导出文件操作出错。");
                }
            }
            else
            {
                try
                {
                    // The grid and c_Select are read-only, so the grid never ticks the checkbox
                    // itself; this branch flips the cell value by hand.
                    DataGridViewColumn col = gvProjInfo.Columns[e.ColumnIndex];
                    if (col is DataGridViewCheckBoxColumn)
                    {
                        // The selection is rebuilt from the grid on every checkbox click rather than
                        // edited in place. This keeps SelectID and ProjectNameList in step with the
                        // checkboxes, and the UUID keys stop duplicates.
                        SelectID = new Dictionary<string, string>();
                        ProjectNameList = new List<string[]>();
                        for (int i = 0; i < gvProjInfo.Rows.Count; i++)
                        {
                            // The clicked row is left out here because its value is about to flip.
                            // Its new value decides, further down, whether it joins the selection.
                            if (i == e.RowIndex)
                            {
                                continue;
                            }
                            else
                            {
                                // Unticked cells hold null or false, and Convert.ToBoolean maps
                                // null to false.
                                if (Convert.ToBoolean(gvProjInfo.Rows[i].Cells[e.ColumnIndex].Value))
                                {
                                    projectUUID = gvProjInfo.Rows[i].Cells[c_UUID.Index].Value.ToString();
                                    projectID = gvProjInfo.Rows[i].Cells[c_ProjectID.Index].Value.ToString();
                                    projectName = gvProjInfo.Rows[i].Cells[c_ProjectName.Index].Value.ToString();
                                    if (!SelectID.Keys.Contains(projectUUID))
                                    {
                                        SelectID.Add(projectUUID, projectID);
                                        // ProjectCode queries the project table once for each
                                        // ticked row on every click.
                                        string[] projectObj = { projectUUID, projectID, projectName, ProjectCode(projectID) };
                                        ProjectNameList.Add(projectObj);
                                    }
                                }
                            }
                        }
                        //对当前行CheckBox选择取反
                        bool currValue = !Convert.ToBoolean(gvProjInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        // Example: rows 0 and 2 are ticked and row 2 is clicked, so the loop adds
                        // row 0, row 2 flips to false, and the selection ends as row 0 alone.
                        // Clicking row 1 instead would end with rows 0, 1 and 2.
                        gvProjInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = currValue;
                        if (currValue)
                        {
                            projectUUID = gvProjInfo.Rows[e.RowIndex].Cells[c_UUID.Index].Value.ToString();
                            projectID = gvProjInfo.Rows[e.RowIndex].Cells[c_ProjectID.Index].Value.ToString();
                            projectName = gvProjInfo.Rows[e.RowIndex].Cells[c_ProjectName.Index].Value.ToString();

                            if (!SelectID.Keys.Contains(projectUUID))
                            {
                                SelectID.Add(projectUUID, projectID);
                                string[] projectObj = { projectUUID, projectID, projectName, ProjectCode(projectID) };
                                ProjectNameList.Add(projectObj);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // SelectID and ProjectNameList keep whatever rows were added before the
                    // failure.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Shared by the toolbar button and the hidden btnSubmit. After the empty-selection guard
        /// it takes one of three paths: export, the RALSANO dialog, or a background upload.
        /// </summary>
        private void btnSubmitData_Click(object sender, EventArgs e)
        {
            try
            {
                // A null SelectID means no checkbox has been clicked since load. An empty one
                // means every box was unticked or an earlier submission cleared it.
                if (SelectID == null || SelectID.Count <= 0) throw new Exception("请选择项目");
                if (IsExport)
                {
                    ExportData();
                    return;
                }
                // RALSANO does not use the background worker. It opens a file-selection dialog that
                // takes the selected projects, then rebinds the list and clears the selection once
                // that dialog closes.
                if (UserInfo.myUser.softName == SoftName.RALSANO)
                {
                    if (m_UploadXml != null) m_UploadXml.Clear();
                    // The transfer type is read from the system parameters on each click. FTP and
                    // SFTP each get their own dialog, and any other value uses the plain one.
                    if (SysConfig.GetSystemParamByName("FileUpAndDownloadType").Equals("FTP"))
                    {
                        FrmSelectTenderFile_Ftp frm = new FrmSelectTenderFile_Ftp(ProjectNameList);
                        frm.ShowDialog();
                    }
                    else if (SysConfig.GetSystemParamByName("FileUpAndDownloadType").Equals("SFTP"))
                    {
                        // Of the three dialogs, only the SFTP one is disposed through using.
                        using (FrmSelectTenderFile_sFtp frm = new FrmSelectTenderFile_sFtp(ProjectNameList)) frm.ShowDialog();
                    }
                    else
                    {                        
                        FrmSelectTenderFile frm = new FrmSelectTenderFile(ProjectNameList);
                        frm.ShowDialog();
                    }
                    BindProjInfo();
                    SelectID.Clear();
                }
                else
                {
                    // Result is reset here and again in SubmitData, so a true from an earlier run
                    // cannot be reported.
                    Result = false;                   
                    // The button and the checkbox column are locked while the worker runs so the
                    // selection cannot change under it; Worker_RunWorkerCompleted unlocks them.
                    toolBtnSubmitData.Enabled = false;
                    gvProjInfo.Columns[c_Select.Index].ReadOnly = true;
                    WaitForm.Show(this, false);
                    BackgroundWorker WorkerSubmitData = new BackgroundWorker();
                    WorkerSubmitData.DoWork += new DoWorkEventHandler(DoWork);
                    WorkerSubmitData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
                    // The worker is local and created on each click. DoWork calls SubmitData,
                    // which reads SelectID from the worker thread.
                    WorkerSubmitData.RunWorkerAsync(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }


        /// <summary>
        /// An empty selection is caught inside btnSubmitData_Click, so the flag is still reset
        /// afterwards.
        /// </summary>
        private void btnExport_ButtonClick(object sender, EventArgs e)
        {
            // The flag is true only while btnSubmitData_Click runs, which then exports
            // synchronously and returns before any dialog or worker starts.
            IsExport = true;
            btnSubmitData_Click(null, null);
            IsExport = false;
        }

        protected void DoWork(object sender, DoWorkEventArgs e)
        {
            SubmitData();
        }

        /// <summary>
        /// Runs on the UI thread after SubmitData returns. SubmitData catches its own exceptions,
        /// so e.Error is not consulted and Result alone decides the message.
        /// </summary>
        protected void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WaitForm.Close();

            toolBtnSubmitData.Enabled = true;
            gvProjInfo.Columns[c_Select.Index].ReadOnly = false;
            string str = string.Empty;
            // Overrides the re-enable three lines up: the button stays disabled when the grid has
            // no rows.
            toolBtnSubmitData.Enabled = (gvProjInfo.Rows.Count > 0 ? true : false);
            string msg = string.Empty;
            if (Result)
            {
                msg = "提交成功.";
                // The selection is cleared only on success, so after a failure the same projects
                // can be submitted again.
                SelectID.Clear();
            }
            else
                msg = "提交失败.";
            MessageBox.Show(msg, "提示");
        }
        #endregion
        #region 自定义方法

        /// <summary>
        /// 绑定项目信息
        /// </summary>
        private void BindProjInfo()
        {
            try
            {
                // Disabled first so the button stays off if loading throws. The last step
                // re-enables it when the grid has rows.
                toolBtnSubmitData.Enabled = false;
                //先查询已完成的项目标记为已提交
                BLL_T_3_Proj_Info bllProInfo = new BLL_T_3_Proj_Info();
                // Log rows for T_3_Proj_Info in EndState mark the projects already submitted.
                DataSet dsXmlZt = BLL_TableLog.GetTableInfo(XmlTableName.T_3_Proj_Info.ToString(), EndState);
                DataSet dsProjInfo = bllProInfo.GetProjInfo(string.Empty, string.Empty, 15, 16);

                // Both queries must return exactly one table; otherwise the grid keeps its
                // previous data source.
                if (dsXmlZt != null && dsXmlZt.Tables.Count == 1 && dsProjInfo != null && dsProjInfo.Tables.Count == 1)
                {

                    DataTable dtProjInfo = dsProjInfo.Tables[0];
                    // The added column starts every project as not submitted, and c_State binds to
                    // it.
                    DataColumn dcSubmitState = new System.Data.DataColumn("SubmitState", typeof(string));
                    dcSubmitState.DefaultValue = "未提交";
                    dtProjInfo.Columns.Add(dcSubmitState);

                    DataView dvYwc = dsXmlZt.Tables[0].DefaultView;
                    // DataView.Find needs the sort key set and searches the UUID column; it
                    // returns -1 when no log row matches.
                    dvYwc.Sort = "UUID";
                    string uuid = string.Empty;
                    foreach (DataRow dr in dtProjInfo.Rows)
                    {
                        uuid = dr["UUID"].ToString();
                        // Example: a project whose UUID appears among the EndState log rows is
                        // relabelled 已提交, and one without a log row keeps 未提交.
                        if (dvYwc.Find(uuid) >= 0)
                        {
                            dr.BeginEdit();
                            dr["SubmitState"] = "已提交";
                            dr.EndEdit();
                        }
                    }
                    gvProjInfo.DataSource = dtProjInfo;
                    // The export-file button column is shown only for BELBELOR; for every other
                    // product it stays hidden as the designer sets it.
                    if (UserInfo.myUser.softName == SoftName.BELBELOR)
                        gvProjInfo.Columns["c_Operate"].Visible = true;
                }
                toolBtnSubmitData.Enabled = gvProjInfo.Rows.Count > 0 ? true : false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 项目编号（项目列表的第4项）
        /// </summary>
        internal static string ProjectCode(string projectID)
        {
            // Looks up one project by ID. An unknown ID gives an empty code rather than null.
            T_3_Proj_Info proj = new BLL_T_3_Proj_Info().GetProjByProjectID(projectID);
            return proj == null ? string.Empty : proj.Proj_code;
        }

        /// <summary>
        /// Runs on the worker thread. Files go first, and only when UploadFile reports success is
        /// the table XML built and sent, so a failed file step leaves Result false and sends no
        /// data.
        /// </summary>
        private void SubmitData()
        {
            try
            {
                Result = false;
                string methodName = getMethodName();
                if (UploadFile())
                {
                    ZENROVIALog.Info("开始上传表中数据");
                    //拼装要上传的数据
                    ManageExportData dataop = new ManageExportData(SelectID.Values.ToList(), methodName);
                    string xmlRes = dataop.GetXmlData();
                    ZENROVIALog.Debug(xmlRes);
                    // An empty XML string sends nothing and leaves Result false, which shows the
                    // failure message.
                    if (!string.IsNullOrEmpty(xmlRes))
                    {
                        string User_Info = "lorrevan@v5@" + DateTime.Now.ToString();
                        byte[] bytes = Encoding.GetEncoding("UTF-8").GetBytes(User_Info);
                        User_Info = Convert.ToBase64String(bytes);
                        string iReturnvalue = JavaWebService.SetData(xmlRes);
                        // Only a reply whose trimmed text is exactly 01 counts as accepted. A
                        // null, empty or any other reply is a failure.
                        bool accepted = !string.IsNullOrEmpty(iReturnvalue) && iReturnvalue.Trim().Equals("01");
                        // Once the service accepts ("01"), the selected projects are marked EndState
                        // in the table log, which is what makes BindProjInfo show them as submitted.
                        if (accepted) BLL_TableLog.UpdateTableLogState(XmlTableName.T_3_Proj_Info.ToString(), SelectID.Keys.ToList(), EndState);
                        // The grid belongs to the UI thread, so the rebind goes through Invoke.
                        // Invoke blocks the worker until the rebind has finished.
                        this.Invoke((Action)(() =>
                        {
                            BindProjInfo();
                        }));
                        // Set after the rebind, so Worker_RunWorkerCompleted reads the final
                        // value.
                        Result = accepted;
                    }
                    ZENROVIALog.Info("上传表中数据完成");
                    //上传之后清除修改后的文件
                    if (UserInfo.myUser.softName == SoftName.JALLAVEL)
                    {
                        if (File.Exists(profilePath)) File.Delete(profilePath);
                    }                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
               
            }
        }

        /// <summary>
        /// Maps the product to the web method name placed in the XML. SubmitData and ExportXmlData
        /// both call it, so uploaded and exported XML carry the same name.
        /// </summary>
        private string getMethodName()
        {
            switch (UserInfo.myUser.softName)
            {
                case SoftName.DORRIZA:
                    return "gs5g01";
                case SoftName.BELBELOR:
                    return "gs5g02";
                case SoftName.RALSANO:
                    return "gs5g03";
                case SoftName.JALLAVEL:
                    return "gs5g04";
                case SoftName.GS05:
                    return "gs5g05";
                case SoftName.GS06:
                    return "gs5g06";
                // Unknown products fall back to the DORRIZA method name.
                default:
                    return "gs5g01";
            }
        }

        /// <summary>
        /// 上传附件
        /// </summary>
        private bool UploadFile()
        {
            // Returns whether the file step succeeded. Products without a case have no files to
            // send and return true, so SubmitData goes on to the table data.
            switch (UserInfo.myUser.softName)
            {
                // Each call passes the table, a pair of columns (an ID column then a file column),
                // a folder under the application base directory, and a level that matters only
                // when it is 3.
                case SoftName.DORRIZA: return UploadDocToDocument("T_3_Proj_Info", "Proj_Id,Req_Attach", "G01", 1);
                // BELBELOR uploads whole attachment folders instead; the argument is only checked
                // for being empty.
                case SoftName.BELBELOR: return UpLoadZipFileNew(@"G02\ProjFile"); 
                // For RALSANO the folder includes the user name, and modelLevel 3 adds a per-project
                // subfolder further down.
                case SoftName.RALSANO: return UploadDocToDocument("T_3_BidTender_File", "Proj_Id,File_Id", @"G03" + "\\" + UserInfo.myUser.UName, 3);
                case SoftName.JALLAVEL: return UploadDocToDocument("T_3_BidEva_Rpt", "Proj_Id,Template_Nm", @"JALLAVEL\temp", 4);
                default: return true;
            }
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="TableName">从哪张表中查字段</param>
        /// <param name="ColumentName">得到字段的字段名</param>
        /// <param name="DocumentName">把文件上传到Document的哪个文件夹下</param>
        /// <returns></returns>
        private bool UploadDocToDocument(string TableName, string ColumentName, string DocumentName, int modelLevel)
        {
            // For each row of the table matching a selected project ID, it reads the file named in
            // the second column and sends it with SetFile. It then keeps a local copy under the
            // name the service returns, deletes the original and a folder named after the first
            // column's value, and writes the new name back to the table.
            try
            {
                ZENROVIALog.Info("上传文件开始");
                // The columns requested are UUID plus the two in ColumentName, e.g.
                // UUID,Proj_Id,Req_Attach for DORRIZA.
                DataTable dt = ManageExportData.GetTableData(TableName, "UUID," + ColumentName, SelectID.Values.ToList());
                if (dt != null)
                {
                    // This local shadows the Result property, so the property is not changed here.
                    string Result = string.Empty;
                    foreach (DataRow dr in dt.Rows)
                    {
                        byte[] buffer = null;
                        string[] arrColName = ColumentName.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        string curDocName = DocumentName;
                        if (modelLevel == 3)
                        {
                            string value = arrColName[0];
                            string programCode = dr[value].ToString();
                            curDocName = string.Format(@"{0}\{1}", DocumentName, programCode);
                        }
                        string colName = arrColName[1];
                        // Example for DORRIZA with Req_Attach a.doc: <base directory>\G01\a.doc,
                        // after which backslashes are swapped for the platform separator.
                        string filePath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, curDocName, dr[colName].ToString()).Replace('\\', Path.DirectorySeparatorChar);

                        profilePath = filePath;

                        ZENROVIALog.Info("上传文件名：" + filePath);

                        // A missing file leaves buffer null, and SetFile is still called with it.
                        // The local copy below is then skipped.
                        if (File.Exists(filePath))
                        {
                            using (FileStream FS = new FileStream(filePath, FileMode.Open))
                            {
                                buffer = new byte[FS.Length];
                                FS.Read(buffer, 0, (int)FS.Length);
                            }
                        }
                        Result = JavaWebService.SetFile(filePath, buffer);
                        ZENROVIALog.Info("上传成功返回的标识：" + Result);
                        if (!string.IsNullOrEmpty(Result))
                        {
                            // The file name of the service reply, without its extension, becomes
                            // the new stored name. A reply of abc.doc gives abc, which names the
                            // local copy and is written back to the table.
                            string pre_no = Path.GetFileNameWithoutExtension(Result);
                            //保存文件
                            if (!(buffer == null || buffer.Length == 0))
                            {                                
                                if (!Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + curDocName))
                                {
                                    Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + curDocName);
                                }
                                using (FileStream fs = File.Create(System.AppDomain.CurrentDomain.BaseDirectory + curDocName + "\\" + pre_no))
                                {
                                    fs.Write(buffer, 0, buffer.Length);
                                    fs.Flush();
                                }
                            }
                            // JALLAVEL skips this delete and removes its file in SubmitData after the
                            // table data is sent.
                            if(!(UserInfo.myUser.softName == SoftName.JALLAVEL))
                                if (File.Exists(filePath)) File.Delete(filePath);
                            // Recursively removes a folder named after the first column's value
                            // inside the document folder, if that folder exists.
                            string deleteDirectory = AppDomain.CurrentDomain.BaseDirectory + curDocName + "\\" + dr[arrColName[0]];
                            if (FileDirectory.DirectoryInstance.Exists(deleteDirectory))
                                FileDirectory.DirectoryInstance.Delete(deleteDirectory, true);
                            // Runs for each row whose upload returned a name, even when no local
                            // file was found.
                            ManageExportData.UpdateFileName(TableName, colName, pre_no, dr["UUID"].ToString());
                            ZENROVIALog.Info("更新本地表：" + TableName + "中列[" + colName + "]的值为：" + pre_no);
                        }
                    }
                }
                // True once every row has been processed, whatever each SetFile returned; only an
                // exception gives false.
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 导出专网上传数据
        /// </summary>
        private void ExportData()
        {
            // Asks for a folder, copies attachments into a Doc subfolder, then writes Data.xml in
            // the chosen folder. Cancelling the dialog leaves SelectedPath empty, and nothing is
            // exported.
            try
            {
                string pSavePath = string.Empty;
                FolderBrowserDialog f = new FolderBrowserDialog();
                f.ShowDialog();
                pSavePath = f.SelectedPath;
                if (string.IsNullOrEmpty(pSavePath))
                {
                    return;
                }
                toolBtnSubmitData.Enabled = false;
                gvProjInfo.Columns[c_Select.Index].ReadOnly = true;
                ExportFile(pSavePath);
                // ExportXmlData runs even when ExportFile stopped at the overwrite prompt, so
                // Data.xml is still written; IsStop only hides the success message.
                ExportXmlData(pSavePath);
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
        /// 导出文件
        /// </summary>
        private void ExportFile(string pSavePath)
        {
            try
            {
                // Attachments go into a Doc subfolder of the chosen folder, while Data.xml goes
                // into the chosen folder itself.
                pSavePath += "\\Doc";
                if (!System.IO.Directory.Exists(pSavePath))
                {
                    System.IO.Directory.CreateDirectory(pSavePath);
                }
                else if (MessageBox.Show("Doc文件夹已经存在，你是否要覆盖？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    // Declining the overwrite prompt stops the file copy and sets IsStop for
                    // ExportData.
                    IsStop = true;
                    return;
                }

                string tableName = string.Empty;
                string columName = string.Empty;
                string pFilePath = string.Empty;

                //文件的字段名
                bool isZip = false;
                // DORRIZA copies single files named in Req_Attach, BELBELOR and RALSANO copy
                // per-project zip files, and any other product sets no table and copies nothing.
                switch (UserInfo.myUser.softName)
                {
                    case SoftName.DORRIZA:
                        tableName = "T_3_Proj_Info";
                        columName = "Req_Attach";
                        pFilePath = @"G01";
                        break;
                    case SoftName.BELBELOR:
                        tableName = "T_3_Purchase_File_Info";
                        columName = "PurchaseFile_Attach";
                        pFilePath = @"G02\ProjFile";
                        // For BELBELOR and RALSANO the per-project zip files are copied instead of
                        // reading a file column from the table.
                        ExportZipFile(pSavePath, pFilePath);
                        isZip = true;
                        break;
                    case SoftName.RALSANO:
                        tableName = "T_3_BidTender_File";
                        columName = "File_Url";
                        pFilePath = @"G03";
                        ExportZipFile(pSavePath, pFilePath);
                        isZip = true;
                        break;
                    //专家评标不需要上传附件
                }
                if (!isZip)
                {
                    if (string.IsNullOrEmpty(tableName))
                    {
                        // Products with no table, JALLAVEL among them, return here.
                        return;
                    }
                    DataTable dtFile = ManageExportData.GetTableData(tableName, "UUID," + columName, SelectID.Values.ToList());
                    if (dtFile != null)
                    {
                        foreach (DataRow dr in dtFile.Rows)
                        {
                            byte[] buffer = null;
                            // The source is <base directory>\G01\<Req_Attach value>, and the copy
                            // keeps the same file name inside Doc.
                            string filePath = System.AppDomain.CurrentDomain.BaseDirectory + pFilePath + "\\" + dr[columName].ToString();
                            if (File.Exists(filePath))
                            {
                                using (FileStream FS = new FileStream(filePath, FileMode.Open))
                                {
                                    buffer = new byte[FS.Length];
                                    FS.Read(buffer, 0, (int)FS.Length);
                                    // Empty files are not written to the export, and missing ones
                                    // were already skipped above.
                                    if (!(buffer == null || buffer.Length == 0))
                                    {
                                        using (FileStream fs = File.Create(pSavePath + "\\" + dr[columName].ToString()))
                                        {

                                            fs.Write(buffer, 0, buffer.Length);
                                            fs.Flush();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                DirectoryInfo currDir = new DirectoryInfo(pSavePath);
                // An export that copied no files removes the Doc folder again.
                if (currDir.Exists && currDir.GetFiles().Length == 0)
                {
                    currDir.Delete();
                }
            }
            catch
            {
                // Rethrown so ExportData shows the message.
                throw;
            }
        }

        /// <summary>
        /// 导出XML
        /// </summary>
        private void ExportXmlData(string pSavePath)
        {
            try
            {
                if (!System.IO.Directory.Exists(pSavePath))
                {
                    System.IO.Directory.CreateDirectory(pSavePath);
                }
                // Example: for D:\out the XML goes to D:\out\Data.xml.
                pSavePath += "\\Data.xml"; ;
                string method_name = getMethodName();
                //拼装要上传的数据
                ManageExportData dataop = new ManageExportData(SelectID.Values.ToList(), method_name);
                string xmlRes = dataop.GetXmlData();
                // No XML means no Data.xml file, and no error is raised.
                if (string.IsNullOrEmpty(xmlRes))
                {
                    return;
                }
                // Loading the string first means malformed XML throws here, before any file is
                // written, and surfaces through ExportData's message.
                XmlDataDocument xdoc = new XmlDataDocument();
                xdoc.LoadXml(xmlRes);
                xdoc.Save(pSavePath);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 上传项目
        /// </summary>
        /// <param name="pDirName">目录名</param>
        /// <returns></returns>
        protected bool UpLoadZipFile(string pDirName)
        {
            // For each selected project it uploads every file in <project file path>\<project ID>\
            // and then deletes that folder recursively. pDirName is only checked for being empty.
            try
            {
                bool result = false;
                if (string.IsNullOrEmpty(pDirName)) return result;
                string projFilePath = SysConfig.GetProjFilePath();
                string rootPath = string.Empty;
                byte[] buffer = null;

                foreach (KeyValuePair<string, string> keyValue in SelectID)
                {
                    rootPath = string.Format(@"{0}\{1}\", projFilePath, keyValue.Value);

                    DirectoryInfo currDir = new DirectoryInfo(rootPath);
                    FileInfo[] files = currDir.GetFiles();
                    bool isDelete = true;
                    foreach (FileInfo file in files)
                    {
                        // isDelete is true for non-zip files and false for zip files, and it is
                        // passed on to the attachment update.
                        if (!file.Extension.Equals(".zip"))
                            isDelete = true;
                        else isDelete = false;
                        using (FileStream FS = new FileStream(file.FullName, FileMode.Open))
                        {
                            buffer = new byte[FS.Length];
                            FS.Read(buffer, 0, (int)FS.Length);
                        }

                        string Result = JavaWebService.SetFile(file.FullName, buffer);
                        if (!string.IsNullOrEmpty(Result))
                        {
                            string pre_no = Path.GetFileNameWithoutExtension(Result);
                            if (UserInfo.myUser.softName == SoftName.BELBELOR)
                            {
                                BLL_T_3_Purchase_File_Info t3_purchase = new BLL_T_3_Purchase_File_Info();
                                t3_purchase.UpdatePurchaseFileAttachByProjID(keyValue.Value, pre_no, isDelete);
                                SelectProject selectProject = new SelectProject();
                                selectProject.ProjectID = keyValue.Value;
                                selectProject.UserName = UserInfo.myUser.UName;
                                m_SelectProject.DelSelectProject(selectProject);
                            }
                        }
                    }
                    // The project folder is removed whether or not each upload returned a name.
                    FileDirectory.DirectoryInstance.Delete(rootPath, true);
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
        /// 导出项目
        /// </summary>
        /// <param name="pSavePath">保存文件夹</param>
        /// <param name="pDirName">那个文件夹</param>
        protected void ExportZipFile(string pSavePath, string pDirName)
        {
            try
            {
                if (string.IsNullOrEmpty(pDirName))
                {
                    return;
                }
                string rootPath = AppDomain.CurrentDomain.BaseDirectory;

                string zipFilePath = string.Empty;
                byte[] buffer = null;
                foreach (KeyValuePair<string, string> keyValue in SelectID)
                {
                    // Example: folder G02\ProjFile and project P01 give <base
                    // directory>\G02\ProjFile\P01.zip, which is copied to <save path>\P01.zip.
                    zipFilePath = string.Format(@"{0}\{1}\{2}.zip", rootPath, pDirName, keyValue.Value);
                    // Projects without a zip file are passed over silently.
                    if (File.Exists(zipFilePath))
                    {
                        using (FileStream fs = new FileStream(zipFilePath, FileMode.Open))
                        {
                            buffer = new byte[fs.Length];
                            fs.Read(buffer, 0, (int)fs.Length);
                        }
                        //写入数据
                        if (!(buffer == null || buffer.Length == 0))
                        {
                            using (FileStream fs = File.Create(pSavePath + "\\" + keyValue.Value + ".zip"))
                            {
                                fs.Write(buffer, 0, buffer.Length);
                                fs.Flush();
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

        #endregion

        private void gvResetData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is c1_ProjectID, so the package-group dialog opens for the clicked project
            // ID.
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                object value = gvResetData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                FrmSelectPackgroup frmSelPackgroup = new FrmSelectPackgroup(value.ToString());
                frmSelPackgroup.ShowDialog(this);
            }
        }

        private void tabUpload_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Showing the second tab first refreshes the downloaded T_4_BidTender_File data.
                // It then binds the tender-file rows for the organisation ID that the web service
                // returns for the current user.
                if (tabUpload.SelectedIndex == 1)
                {
                    LoadBidTenderFilesData();
                    string ss = JavaWebService.getOrgIdByUserInfo();
                    BLL_T_3_BidTender_File TenderFileBLL = new BLL_T_3_BidTender_File();
                    DataTable dt = TenderFileBLL.GetDataBySupplyID(ss);
                    gvResetData.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// 下载投标方案数据
        /// </summary>
        private void LoadBidTenderFilesData()
        {
            // The previous download is disposed before a new one replaces it.
            if (downloadData != null)
            {
                downloadData.Dispose();
                downloadData = null;
            }
            string xml = JavaWebService.GetData();
            downloadData = new DownloadData(xml);

            // Only the T_4_BidTender_File table is saved from the downloaded XML.
            IList<string> tables = DownloadTable.SetTable(new string[] { "T_4_BidTender_File" });

            downloadData.SaveTable(tables);
        }
        /// <summary>
        /// 上传项目(+zip为文件夹所有)
        /// </summary>
        /// <param name="pDirName">目录名</param>
        /// <returns></returns>
        protected bool UpLoadZipFileNew(string pDirName)
        {
            // Works from attachment rows: each row of a project names its own folder and ID, and
            // every file in that folder is uploaded and recorded against that ID. Once all rows
            // are done, the project folder under the project file path is deleted recursively.
            try
            {
                bool result = false;
                if (string.IsNullOrEmpty(pDirName)) return result;
                string projFilePath = SysConfig.GetProjFilePath();
                string rootPath = string.Empty;
                string strPath = string.Empty;
                byte[] buffer = null;
                SelectProject selectProject = null;
                System.Data.DataTable t3_Purchase_File_Attach = new System.Data.DataTable();
                string strPurchase_File_Attach_Id = string.Empty;
                BLL_T_3_Proj_Info bllProjInfo = new BLL_T_3_Proj_Info();
                string projName = string.Empty;

                foreach (KeyValuePair<string, string> keyValue in SelectID)
                {
                    // Rows[0] needs the project to exist. A missing project throws and ends the
                    // whole upload with false.
                    projName = bllProjInfo.GetProjInfo(keyValue.Value.ToString()).Rows[0]["Project_Nm"].ToString();
                    rootPath = string.Format(@"{0}\{1}\", projFilePath, keyValue.Value);
                    
                    BLL_T_3_Purchase_File_Attach t3_Attach = new BLL_T_3_Purchase_File_Attach();
                    t3_Purchase_File_Attach = t3_Attach.SelectAttachData(keyValue.Value);
                    

                    for (int i = 0; i < t3_Purchase_File_Attach.Rows.Count;i++ )
                    {
                        strPurchase_File_Attach_Id = t3_Purchase_File_Attach.Rows[i]["PurchaseFile_Attach_Id"].ToString();
                        strPath = t3_Purchase_File_Attach.Rows[i]["PurchaseFile_Path"].ToString();

                        DirectoryInfo currDir = new DirectoryInfo(strPath);
                        FileInfo[] files = currDir.GetFiles();
                        bool isDelete = true;
                        foreach (FileInfo file in files)
                        {
                            ZENROVIALog.Info("上传文件名：" + strPath);
                            if (!file.Extension.Equals(".zip"))
                                isDelete = true;
                            else 
                                isDelete = false;
                            using (FileStream FS = new FileStream(file.FullName, FileMode.Open))
                            {
                                buffer = new byte[FS.Length];
                                FS.Read(buffer, 0, (int)FS.Length);
                            }
                            string str3 = JavaWebService.SetFile(file.FullName, buffer);
                            if (!string.IsNullOrEmpty(str3))
                            {
                                string pre_no = Path.GetFileNameWithoutExtension(str3);
                                if (UserInfo.myUser.softName == SoftName.BELBELOR)
                                {
                                    t3_Attach.UpdatePurchaseFileAttachByProjID(keyValue.Value, strPurchase_File_Attach_Id, pre_no, isDelete);
                                    // One SelectProject instance is reused and repointed for each
                                    // project.
                                    if (selectProject == null) selectProject = new SelectProject();
                                    selectProject.ProjectID = keyValue.Value;
                                    selectProject.UserName = UserInfo.myUser.UName;
                                    m_SelectProject.DelSelectProject(selectProject);
                                }
                            }
                        }
                    }
                    // Deleted after all attachment rows of the project are handled, whether or not
                    // each upload returned a name.
                    FileDirectory.DirectoryInstance.Delete(rootPath, true);
                }
                result = true;
                return result;
            }
            catch (Exception ex)
            {
                // An exception stops the loop at the current project. Projects handled before it
                // stay uploaded, updated and deleted.
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
