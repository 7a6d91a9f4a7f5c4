/*
 * Hosts an embedded Word editor in which a project's purchase document is built from a zipped
 * template, then packaged and recorded. Load derives the project folder under the configured
 * project root from the project code and name, unzips the template there when that folder has no
 * subdirectories yet, and hands the folder to CtrlPurchaseFile. That control raises events that
 * this form answers in two ways: it fills bookmarks and tables from database queries, and it
 * advances a toolstrip progress bar. The Finish button checks prerequisites, then runs EndWork on
 * a separate thread, which merges, copies, zips and records the document, closes the form and
 * raises PurchaseFileOver on the UI thread. Closing when the folder has no top-level files offers
 * to delete the project's folder tree.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using TELDARA.OFFICE.MyWord.Interface;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.ENUM;
using System.Threading;
using System.Windows.Forms;
using TELDARA.OFFICE.MyWord.Delegate;
using ZENROVIA.CommClass;
using ZENROVIA.BLL;
using ZENROVIA.Model;
using ZENROVIA.Comm;
using TELDARA.COLLECTIONS.KeyValue;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.BELBELOR.Ctrl;
using Off_Line_Tools.PubControl;
using OfficeType = TELDARA.ENUM.OfficeEnums.OfficeType;
using GetDataTableHandler = TELDARA.OFFICE.MyWord.Delegate.TableDelegate.GetDataTableHandler;

namespace Off_Line_Tools.BELBELOR.Frm
{
    /// <summary>
    /// The path fields below stay empty until Load finds the project record, and the save, close
    /// and worker handlers all build on them, so those handlers assume Load succeeded.
    /// </summary>
    public class FrmPurchaseFile : Form
    {
        private System.Windows.Forms.Panel p_Main;
        private System.Windows.Forms.Panel p_Top;
        private ToolStripEx ts;
        private System.Windows.Forms.ToolStripButton tsGetReq;
        private System.Windows.Forms.ToolStripButton tsSetProject;
        private System.Windows.Forms.ToolStripButton tsEnd;
        private System.Windows.Forms.ToolStripButton tsSave;
        private System.Windows.Forms.ToolStripProgressBar toolStripFileProgressBar;
        private System.Windows.Forms.ToolStripLabel toolStripLabelFileProgress;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 采购文件编辑完成
        /// </summary>
        public event EventHandler PurchaseFileOver;

        /// <summary>
        /// Static, so one value is shared by every open instance and the last Load wins. Load sets
        /// it to project code + project name + the configured purchase file name + ".doc". For
        /// example, code "P01", name "Bridge" and setting "Doc" give "P01BridgeDoc.doc". EndWork
        /// reuses it for the merged file, its copy under the project root and the File_Id written
        /// to the schedule record.
        /// </summary>
        private static string _purchaseFileName = string.Empty;

        /// <summary>
        /// 采购文件名称
        /// </summary>
        public static string PurchaseFileName
        {
            get { return _purchaseFileName; }
            set { _purchaseFileName = value; }
        }

        private ZENROVIA.BLL.BLL_T_3_Impl_Sche bll = null;

        /// <summary>
        /// Supplies the configured purchase file name and purchase requirement folder name from
        /// which the subfolder and file paths below projFolderPath are built.
        /// </summary>
        private BidDirSetting m_BidDirSetting = null;

        /// <summary>
        /// XML list of generated purchase files, queried and updated in EndWork by project ID plus
        /// the current user name.
        /// </summary>
        private Xml_SelectPurchaseFile xml_SelectPurchaseFile = null;

        /// <summary>
        /// Hosts the Word document tree. Its bookmark and progress events are handled below, and
        /// its Wc_Chind container is saved before the close, finish and delete steps.
        /// </summary>
        private CtrlPurchaseFile ctrlPurchaseFile = null;

        private string purchaseFilePath = string.Empty;
        private BLL_T_4_Proj_Info bllProjInfo = null;
        private BLL_T_4_Impl_Sche bllImplSche = null;
        private string fullFileName = string.Empty;
        private string projID = string.Empty;
        private string templateID = string.Empty;
        private string templateName = string.Empty;
        private string outputPath = string.Empty;
        /// <summary>
        /// Project folder with a trailing separator, root\code\name\. The template is unzipped
        /// here, and the merged document and zip are written here.
        /// </summary>
        private string projFolderPath = string.Empty;
        /// <summary>
        /// Parent of projFolderPath (root\code). Deleting it on an abandoned close removes every
        /// project-name folder under that code, not just this one.
        /// </summary>
        private string deletePath = string.Empty;
        private int count = 0;

        /// <summary>
        /// Only stores arguments and wires the embedded control; no paths exist until Load runs.
        /// The control's progress and bookmark events are subscribed before Load calls
        /// DisplayCtrlPurchaseFile.
        /// </summary>
        public FrmPurchaseFile(string fullFileName, string templateID, string templateName,string _projId)
        {
            InitializeComponent();
            
            if (bll == null) bll = new ZENROVIA.BLL.BLL_T_3_Impl_Sche();

            if (m_BidDirSetting == null) m_BidDirSetting = new BidDirSetting();

            if (xml_SelectPurchaseFile == null) xml_SelectPurchaseFile = new Xml_SelectPurchaseFile();

            projID = _projId;
            
            this.fullFileName = fullFileName;
            this.templateID = templateID;
            this.templateName = templateName;
            this.purchaseFilePath = CtrlAcceptReq3.PurchaseFilePath;

            if (ctrlPurchaseFile == null) ctrlPurchaseFile = new CtrlPurchaseFile(true);
            ctrlPurchaseFile.SetBookmarkData += new EventHandler(ctrlPurchaseFile_SetBookmarkData);
            ctrlPurchaseFile.SetFileProcessMaxValue += new EventHandler<TELDARA.ARGS.TArgs<int>>(ctrlPurchaseFile_SetFileProcessMaxValue);
            ctrlPurchaseFile.SetFileProcessValue += new EventHandler(ctrlPurchaseFile_SetFileProcessValue);
            ctrlPurchaseFile.Dock = DockStyle.Fill;
            this.p_Main.Controls.Add(this.ctrlPurchaseFile);

            ZENROVIALog.Info("采购文件编辑界面start");
            ZENROVIALog.Debug("模板文件路径文件路径fullFileName=" + fullFileName);
            ZENROVIALog.Debug("项目IDpProjectID=" + projID);
        }

        /// <summary>
        /// Advances the bar by one step and shows the new percentage. The work goes through Invoke,
        /// so the handler also works when raised off the UI thread. The label is computed from
        /// Value + 1 before the bar moves, so it already shows the new step: with Maximum 8 and
        /// Value 3 it shows 50% and the bar becomes 4. Rounding is to two places, so 1 of 3 shows
        /// 33.33%. If the bar is already at Maximum, raising Value throws after the label has
        /// changed, and the empty catch drops the exception.
        /// </summary>
        void ctrlPurchaseFile_SetFileProcessValue(object sender, EventArgs e)
        {
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    int value = this.toolStripFileProgressBar.Value + 1;
                    double part = (double)value;
                    double all = (double)toolStripFileProgressBar.Maximum;
                    double c = (part / all) * 100;
                    double d = Math.Round(c, 2);
                    this.toolStripLabelFileProgress.Text = string.Format("{0}%", d.ToString());
                    this.toolStripFileProgressBar.Value += 1;
                }));
            }
            catch { }
        }

        /// <summary>
        /// Starts a new count: Value returns to zero and Maximum takes the step count carried in
        /// the event, so each later step event moves one step. Unlike the step handler, failures
        /// here are rethrown to whoever raised the event.
        /// </summary>
        void ctrlPurchaseFile_SetFileProcessMaxValue(object sender, TELDARA.ARGS.TArgs<int> e)
        {
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    this.toolStripFileProgressBar.Value = 0;
                    this.toolStripFileProgressBar.Maximum = e.Arg1;
                }));
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Resolves the project folder, prepares the template there and opens it in the embedded
        /// control. Any exception is shown as a warning, and the form stays open with whatever was
        /// prepared.
        /// </summary>
        private void frmPurchaseFile_Load(object sender, EventArgs e)
        {
            try
            {
                #region 先下载标书模板 并生成单位工程确认函，

                //获取项目信息
                ZENROVIA.BLL.BLL_T_4_Proj_Info tProjInfoBll = new ZENROVIA.BLL.BLL_T_4_Proj_Info();
                ZENROVIA.Model.T_4_Proj_Info tProjInfoModel = tProjInfoBll.GetProjInfoByProjId(projID);
                if (tProjInfoModel != null)
                {
                    //设置采购文件名称
                    string projFilename = string.Format("{0}{1}{2}{3}", tProjInfoModel.Intra_Proj_Code, tProjInfoModel.Proj_Nm,
                        m_BidDirSetting.PurchaseFileName, ".doc");
                    PurchaseFileName = projFilename;
                    // 获取压缩文件夹、文件的生成路径

                    deletePath = Path.Combine(ZENROVIA.CommClass.SysConfig.GetProjFilePath(), tProjInfoModel.Intra_Proj_Code);
                    // With root R, code P01 and name Bridge, deletePath is R\P01 and outputPath is
                    // R\P01\Bridge. The trailing separator added next lets later code append file
                    // names by plain concatenation.
                    outputPath = Path.Combine(deletePath, tProjInfoModel.Proj_Nm);          // 项目路径

                    // 项目文件根目录\项目编号\项目名称\                           
                    projFolderPath = outputPath + Path.DirectorySeparatorChar;
                    TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(projFolderPath);

                    /*****************创建文件路径结束******************/
                }
                else
                {
                    // Without a project record the paths stay empty and the template is never
                    // opened, but the form remains shown.
                    MessageBox.Show("项目信息缺失", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                // Unzips only when the project folder has no subdirectories, so reopening a
                // project keeps the earlier extracted tree instead of extracting the template over
                // it.
                if (Directory.GetDirectories(projFolderPath).Length == 0)
                {
                    //复制fullFileName到projFolderPath
                    File.Copy(fullFileName, projFolderPath + "tmp.zip", true);

                    // The template is copied to tmp.zip inside the project folder and extracted in
                    // place. The copy is deleted afterwards, so only the extracted tree remains.
                    TELDARA.IO.Zip.SimpleUnZipClass zipClass = new TELDARA.IO.Zip.SimpleUnZipClass(projFolderPath + "tmp.zip", projFolderPath);
                    zipClass.UnZip();
                    File.Delete(projFolderPath + "tmp.zip");
                }
                // Runs on both the first-open and reopen paths. It passes the project folder, the
                // configured purchase file name and the chosen template ID.
                ctrlPurchaseFile.DisplayCtrlPurchaseFile(projFolderPath, m_BidDirSetting.PurchaseFileName, templateID);
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "采购文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Decides whether closing abandons the work. Only files directly in projFolderPath count;
        /// subdirectories from the unzipped template do not, so a folder holding only the template
        /// tree is treated as unfinished.
        /// </summary>
        private void FrmPurchaseFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // If Load never set the paths, projFolderPath is empty and this test fails, so the
                // form closes with nothing saved or deleted.
                if (Directory.Exists(projFolderPath))
                {
                    DirectoryInfo direactoryInfo = new DirectoryInfo(projFolderPath);
                    FileInfo[] files = direactoryInfo.GetFiles();
                    if (files.Length == 0)
                    {
                        // Answering No cancels the close. Answering Yes saves any open document,
                        // disposes the control's XML directory object and then removes the whole
                        // deletePath tree.
                        if (MessageBox.Show("采购文件尚未编辑完成，直接关闭后已生成\r\n的文件将会删除,是否继续关闭？",
                        "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                            e.Cancel = true;
                        else
                        {
                            if (ctrlPurchaseFile.Wc_Chind != null && ctrlPurchaseFile.Wc_Chind.IsOpen) ctrlPurchaseFile.SavaFile(true);
                            if (ctrlPurchaseFile.m_XmlBidDir != null) ctrlPurchaseFile.m_XmlBidDir.MyDispose();
                            Directory.Delete(deletePath, true); //删除项目文件
                        }
                    }
                    else
                    {
                        // A folder that already holds top-level files, such as the merged document
                        // and zip written by Finish, closes without a prompt after the same save
                        // and dispose.
                        if (ctrlPurchaseFile.Wc_Chind != null && ctrlPurchaseFile.Wc_Chind.IsOpen) ctrlPurchaseFile.SavaFile(true);
                        if (ctrlPurchaseFile.m_XmlBidDir != null) ctrlPurchaseFile.m_XmlBidDir.MyDispose();

                    }

                }

            }
            catch (Exception ex)
            {
                // On failure every process named WINWORD is killed before the message. e.Cancel is
                // left unset, so the form still closes.
                KillWordProcess();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 当编辑采购文件的界面为关闭的只检测当前文件夹下有没有文件，如果没有文件就将文件夹删除
        /// </summary>
        private void IsExistsFiles()
        {
            DirectoryInfo direactoryInfo = new DirectoryInfo(projFolderPath);
            FileInfo[] files = direactoryInfo.GetFiles();
            if (files.Length == 0) Directory.Delete(deletePath, true); //删除项目文件
        }

        /// <summary>
        /// 获取采购需求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetPurchase_Click(object sender, EventArgs e)
        {
            // The button is hidden in InitializeComponent. The download runs on a BackgroundWorker
            // while the wait form is shown, and the completion handler reloads the control and
            // closes the wait form. LoadPurchaseData catches its own errors, so this catch only
            // sees failures in starting the worker.
            ZENROVIALog.Info("FrmPurchaseFile btnGetPurchase_Click Start");
            try
            {
                WaitForm.Show(this, false);
                WaitForm.Closed = false;
                BackgroundWorker tWorker = new BackgroundWorker();
                tWorker.DoWork += new DoWorkEventHandler(LoadPurchaseData);
                tWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tWorker_RunWorkerCompleted);
                tWorker.RunWorkerAsync(this);
            }
            catch (Exception ex)
            {
                ZENROVIALog.Error("获取采购需求：" + ex.Message);
            }
            finally
            {
                ZENROVIALog.Info("FrmPurchaseFile btnGetPurchase_Click End");
            }
        }

        /// <summary>
        /// 完成编辑采购文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseWord_Click(object sender, EventArgs e)
        {
            // Saves only when the Word container is open, but the success message appears either
            // way.
            if (ctrlPurchaseFile.Wc_Chind != null && ctrlPurchaseFile.Wc_Chind.IsOpen) ctrlPurchaseFile.SavaFile(true);
            MessageBox.Show("保存成功! 请点击【完成】按钮完成操作！", "采购文件", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private string projName = string.Empty;
        private BLL_T_3_Purchase_File_Attach bll_T_3_Purchase_File_Attach = null;
        private ZENROVIA.Model.T_3_Purchase_File_Attach model = null;
        /// <summary>
        /// Replaced in EndWork by CtrlAcceptReq3.PackageGroupList.
        /// </summary>
        private IDictionaryManager<string, string> ChoosePackageList = null;
        string packName = string.Empty;

        /// <summary>
        /// Three checks run in order, and the first failure returns with a warning before anything
        /// is saved: a bid format file must be set, then a framework agreement file, then at least
        /// one rating quota row must exist for the project. After that the open document is saved
        /// on the UI thread, the progress bar is shown and EndWork starts on a new thread, which
        /// later closes both the wait form and this form.
        /// </summary>
        private void btnSave_Close_Click(object sender, EventArgs e)
        {
            try
            {

                #region 判断是不是已经设置投标格式
                if (!ctrlPurchaseFile.IsSetBidtenderFile())
                {
                    MessageBox.Show("请先设置投标格式文件", "采购文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (!ctrlPurchaseFile.IsSetOutLineFile())
                {
                    MessageBox.Show("请先设置框架协议文件", "采购文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                #region 判断是不是已经录入指标信息
                if (!IsInputRatingQuota())
                {
                    MessageBox.Show("请先录入指标信息", "采购文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                if (ctrlPurchaseFile.Wc_Chind != null && ctrlPurchaseFile.Wc_Chind.IsOpen) ctrlPurchaseFile.SavaFile(true);
                this.toolStripFileProgressBar.Visible = true;
                this.toolStripLabelFileProgress.Visible = true;
                WaitForm.Show(this, false);
                WaitForm.Closed = false;
                Thread thread = new Thread(new ThreadStart(EndWork));
                thread.Start();
            }
            catch (Exception ex)
            {
                // Only failures before the thread starts land here; EndWork reports its own.
                this.toolStripFileProgressBar.Visible = false;
                this.toolStripLabelFileProgress.Visible = false;
                MessageBox.Show(ex.Message, "采购文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs off the UI thread. In order, it merges the documents into
        /// projFolderPath\PurchaseFileName, replaces or adds the XML record, copies the merge to
        /// the project root and zips the project folder. It then copies the zip into the user's
        /// document folder under the attachment ID and updates the schedule record and project
        /// state. Every path except the early return on a failed database update ends in the Invoke
        /// block.
        /// </summary>
        private void EndWork()
        {
            ZENROVIALog.Info("进入EndWork方法");
            string msg = string.Empty;
            try
            {
                //获取项目信息
                ZENROVIA.BLL.BLL_T_4_Proj_Info tProjInfoBll = new ZENROVIA.BLL.BLL_T_4_Proj_Info();
                ZENROVIA.Model.T_4_Proj_Info tProjInfoModel = tProjInfoBll.GetProjInfoByProjId(projID);
                if (ChoosePackageList == null) ChoosePackageList = new SortedListManager<string, string>();
                ChoosePackageList = CtrlAcceptReq3.PackageGroupList;

                // With no project record nothing is built and msg stays empty, so the closing
                // block shows an empty message and still closes the form.
                if (tProjInfoModel != null)
                {
                    string textFilename = Path.Combine(projFolderPath, PurchaseFileName);


                    ZENROVIALog.Info("进入汇总采购文件的方法");
                    ctrlPurchaseFile.CreateTenderFile(textFilename);
                    Thread.Sleep(1000); //为了照顾汇总文档花的时间长点
                    SelectPurchaseFile selectPurchaseFile = new SelectPurchaseFile();
                    selectPurchaseFile.ProjectID = this.projID;
                    selectPurchaseFile.UserName = ZENROVIA.CommClass.UserInfo.myUser.UName;
                    string filePath = Path.Combine(ZENROVIA.CommClass.SysConfig.GetProjFilePath(), PurchaseFileName);

                    ZENROVIALog.Info("根据项目ID、用户名查询采购文件XML信息");
                    // The lookup runs before FilePath is set, so it matches on project ID and user
                    // name only. The new path is attached afterwards for the update or add.
                    IList<SelectPurchaseFile> listXmlDta = xml_SelectPurchaseFile.QuerySelectPurchaseFile(selectPurchaseFile);
                    selectPurchaseFile.FilePath = filePath;
                    if (listXmlDta.Count > 0)
                    {                                                   // 记录已经存在
                        string iFilePath = listXmlDta[0].FilePath;        //要替换的采购文件

                        // When a record exists, the file it points to is deleted before the record
                        // is rewritten to the new path under the project root.
                        File.Delete(iFilePath);
                        ZENROVIALog.Info("更新SelectPurchaseFile.xml文件中信息");
                        xml_SelectPurchaseFile.UpdateSelectPurchaseFile(listXmlDta[0], selectPurchaseFile);
                    }
                    else                                           //记录不存在就添加
                    {
                        xml_SelectPurchaseFile.AddSelectPurchaseFile(selectPurchaseFile);
                    }

                    ZENROVIALog.Info("将汇总的文件从" + textFilename + "复制到" + filePath + "路径的文件中");
                    // Overwrites any earlier file of the same name in the project root.
                    File.Copy(textFilename, filePath, true);

                    //将项目文件夹压缩成采购文件压缩包
                    string sourceDir = string.Format("{0}{1}", projFolderPath, Path.DirectorySeparatorChar);  // 临时压缩包文件夹 projFolderPath 这是文件的所在地
                    // The zip is named code + name + configured purchase file name + .zip, for
                    // example P01BridgeDoc.zip, and is placed inside the folder being zipped.
                    string sourceFile = Path.Combine(sourceDir, string.Format("{0}{1}{2}.zip", tProjInfoModel.Intra_Proj_Code,
                        tProjInfoModel.Proj_Nm, m_BidDirSetting.PurchaseFileName)); //生成的压缩文件的名字以及路径


                    TELDARA.IO.Zip.SimpleZipClass zipClass = new TELDARA.IO.Zip.SimpleZipClass(sourceDir, sourceFile);
                    ZENROVIALog.Info("将" + sourceDir + "目录下的所有文件压缩成" + sourceFile + "路径的压缩包");
                    zipClass.Zip();

                    ZENROVIA.BLL.BLL_T_4_Attach_Files BLL = new ZENROVIA.BLL.BLL_T_4_Attach_Files();
                    // Attachment rows are found by the project's schedule ID. Single quotes are
                    // doubled so the value stays inside the quoted literal, and a null ID becomes
                    // an empty string.
                    DataSet ds = BLL.GetList(" Business_Id='" + (tProjInfoModel.Sche_Id ?? string.Empty).Replace("'", "''") + "'");

                    // Per-user folder under the configured document root, created on first use.
                    string userPath = Path.Combine(SysConfig.GetFileDocument, "gs5g02", UserInfo.myUser.UName) + Path.DirectorySeparatorChar;
                    if (!Directory.Exists(userPath))
                    {
                        Directory.CreateDirectory(userPath);
                    }
                    // The zip is copied only when the first attachment row has a non-empty
                    // Attach_Id, and the copy is named after that ID; otherwise this step is
                    // skipped without notice.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && !string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Attach_Id"].ToString()))
                    {
                        File.Copy(sourceFile, Path.Combine(userPath, ds.Tables[0].Rows[0]["Attach_Id"].ToString() + ".zip"), true);
                    }

                    #region                     //更新项目指标表-项目状态-有采购文件
                    T_4_Impl_Sche model = new T_4_Impl_Sche();
                    if (bllProjInfo == null) bllProjInfo = new BLL_T_4_Proj_Info();
                    // scheId is a field, so the project table is read for it at most once per form
                    // and the value is reused on later runs.
                    if (string.IsNullOrEmpty(scheId))
                    {
                        DataSet dsP = bllProjInfo.GetList(string.Format(" Proj_Id = '{0}'", (projID ?? string.Empty).Replace("'", "''")));
                        if (dsP != null && dsP.Tables.Count > 0 && dsP.Tables[0].Rows.Count > 0)
                            scheId = dsP.Tables[0].Rows[0]["Sche_Id"].ToString();
                    }
                    model.Sche_Id = scheId;
                    model.File_Id = PurchaseFileName;

                    if (bllImplSche == null) bllImplSche = new BLL_T_4_Impl_Sche();
                    // Both updates must succeed, and the project state update is not attempted if
                    // the schedule update fails. On failure the message and wait-form close happen
                    // here, and the method returns before the Invoke block, so the form stays open
                    // and PurchaseFileOver is not raised.
                    if (!bllImplSche.UpdateModel(model) || !bllProjInfo.UpdateProjSateByProjId(projID, scheId, "16"))
                    {
                        MessageBox.Show("操作失败", "提示", MessageBoxButtons.OK);
                        WaitForm.Closed = true;
                        WaitForm.Close();
                        return;
                    }
                    #endregion

                    msg = "操作成功";
                    ZENROVIALog.Info("EndWork方法结束");

                }
            }
            catch (Exception ex)
            {
                // Any failure kills every WINWORD process and puts the exception text into msg.
                // The block below still runs, so the form closes and PurchaseFileOver is raised
                // even after an error.
                KillWordProcess();
                msg = ex.Message;
            }
            // Moves the final UI work onto the form's thread. PurchaseFileOver is raised after
            // Close, with null sender and arguments.
            this.Invoke(new ThreadStart(() =>
            {
                System.Windows.Forms.MessageBox.Show(this, msg, "采购文件", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                WaitForm.Closed = true;
                WaitForm.Close();
                this.Close();
                if (PurchaseFileOver != null)
                    PurchaseFileOver(null, null);
            }
            ));
        }

        /// <summary>
        /// Fills the template from the database whenever the control asks. Plain bookmarks get text
        /// from the first row of a project and schedule query. If any bookmark name contains "表格_",
        /// table filling is routed through DocumentTables_GetDataTableEventHandler. A "评审指标表"
        /// bookmark gets a fresh rating quota table.
        /// </summary>
        void ctrlPurchaseFile_SetBookmarkData(object sender, EventArgs e)
        {
            if (CheckBookMark())
            {
                ZENROVIA.BLL.BLL_T_1_Purchase_Item bll = new ZENROVIA.BLL.BLL_T_1_Purchase_Item();
                // 获取书签对应的数据
                DataTable dt = bll.GetookMark_T_4_Proj_Info_And_T_4_Impl_Sche(projID);
                WriteToBookMark(dt);

                if (ExistsTableMarks())
                {
                    ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentTables.GetDataTableEventHandler += new GetDataTableHandler(DocumentTables_GetDataTableEventHandler);
                    ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentTables.FillTable(null, "表格");
                }
                // When no such bookmark exists the range is null, and the rating table step is
                // skipped.
                IDocumentRange range = ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.FindBookmarkRange("评审指标表", "表格标签");
                if (range != null)
                    CreateT_4_Rating_QuotaTableInfo(range);
            }
        }

        /// <summary>
        /// 采购文件生成前需要从数据库中读取综合评判法
        /// 评审指标信息，生成评审指标表信息
        /// </summary>
        private void CreateT_4_Rating_QuotaTableInfo(IDocumentRange range)
        {
            // Builds one Word table sized from the query: rows equal the number of entries and
            // columns equal the key count of the first entry, so 5 entries of 4 keys give a 5 by 4
            // table. With no entries, any existing table is left as it is.
            ZENROVIA.BLL.BLL_T_4_Rating_Quota bll = new ZENROVIA.BLL.BLL_T_4_Rating_Quota();
            IList<IDictionaryManager<string, string>> tableInfoList = bll.SelectRatingQuotaInsertInTable(projID);
            if (tableInfoList != null && tableInfoList.Count > 0)
            {
                // Removes the first table already inside the range, so repeated fills replace the
                // table rather than stacking tables.
                if (range.DocumentTables.TableCount > 0)
                    range.DocumentTables.Delete(1);
                ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentTables.CreateTable("RatingQuota", range, tableInfoList.Count, tableInfoList[0].Count);
                ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentTables.FillTableContent(tableInfoList);
            }
        }

        DataTable DocumentTables_GetDataTableEventHandler(string name)
        {
            // Maps a bookmark name to one of four table keys by substring. Unmatched names map to
            // an empty key before the query runs.
            string tableName = TableName(name);
            ZENROVIA.BLL.BLL_T_1_Purchase_Item bll = new ZENROVIA.BLL.BLL_T_1_Purchase_Item();
            DataTable dt = bll.GetTableForBookMark(tableName, projID);

            return dt;
        }

        // 在书签里面写入文字内容
        private void WriteToBookMark(DataTable dt)
        {
            // Only row 0 is read; an empty result leaves every bookmark unchanged.
            if (dt.Rows.Count < 1) return;
            IDictionaryManager<string, IDocumentRange> dictBookmarks = ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.GetBookmarkRanges();
            foreach (KeyValuePair<string, IDocumentRange> item in dictBookmarks.Dictionary)
            {
                // Names are lowercased before being used as column names and in the checks below;
                // Chinese text is unaffected.
                string bookmark = item.Key.ToLower();
                // Table placeholder bookmarks are filled by the table step, not here.
                if (bookmark.Contains("_表格标签"))
                {
                    continue;
                }

                if (!dt.Columns.Contains(bookmark))
                    return;
                string textValue = dt.Rows[0][bookmark].ToString();
                // Date columns are rewritten as readable text. "实施方案_创建日期" uses the full date and
                // short time pattern, other "实施方案_" dates use the long date pattern, and "项目信息_"
                // times use the full pattern. Empty values stay empty, and a value DateTime.Parse
                // cannot read throws out of the handler.
                if (bookmark.Contains("实施方案_") && bookmark.Contains("日期"))
                {
                    if (!textValue.Equals("") && bookmark.Equals("实施方案_创建日期"))
                        textValue = string.Format("{0:f}", DateTime.Parse(textValue));
                    else if (!textValue.Equals(""))
                        textValue = string.Format("{0:D}", DateTime.Parse(textValue));
                }
                else if (bookmark.Contains("项目信息_") && bookmark.Contains("时间"))
                {
                    if (!textValue.Equals(""))
                        textValue = string.Format("{0:f}", DateTime.Parse(textValue));
                }
                // Rewrites the bookmark in place. The range is trimmed by its last character and
                // cleared, then collapsed to its start and filled with the text after the first
                // underscore, a full-width colon and the value.
                item.Value.IniRange(item.Value.StartIndex, item.Value.EndIndex - 1);
                item.Value.Text = "";
                item.Value.IniRange(item.Value.StartIndex, item.Value.StartIndex);
                item.Value.Text = bookmark.Substring(bookmark.IndexOf("_") + 1) + "：" + textValue;
                // Selects just the label and colon and bolds them. For "项目信息_开标时间" the label has 4
                // characters, so the bold span is 5 characters and the value stays plain.
                item.Value.IniRange(item.Value.StartIndex, item.Value.StartIndex + bookmark.Substring(bookmark.IndexOf("_") + 1).Length + 1);
                item.Value.Bold();
            }
        }

        // 设置表格名字
        string TableName(string name)
        {
            // Checks run in order and the first match wins. Each pattern ends with an underscore,
            // so a name must carry something after the table key to match.
            if (name.Contains("表格_评审指标_"))
                return "表格_评审指标";
            else if (name.Contains("表格_评审方法_"))
                return "表格_评审方法";
            else if (name.Contains("表格_采购需求_"))
                return "表格_采购需求";
            else if (name.Contains("表格_包组信息_"))
                return "表格_包组信息";
            else
                return string.Empty;
        }

        // 检测模板中是否有书签
        private bool CheckBookMark()
        {
            // True whenever a name array comes back, even an empty one; only null counts as no
            // bookmarks.
            string[] bmNames = ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.GetBookmarkNames();
            if (bmNames != null) return true;
            else return false;
        }

        // 检测书签集合中是否有表格命令
        private bool ExistsTableMarks()
        {
            // True if any bookmark name contains "表格_" anywhere, not only as a prefix.
            string[] bmNames = ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.GetBookmarkNames();
            if (bmNames != null)
            {
                foreach (string item in bmNames)
                {
                    if (item.Contains("表格_")) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 在数据库中修改投标文件状态
        /// </summary>
        private void UpdateT_3_Purchase_File_Info()
        {
            ZENROVIA.BLL.BLL_T_3_Purchase_File_Info bll = new ZENROVIA.BLL.BLL_T_3_Purchase_File_Info();
            ZENROVIA.Model.T_3_Purchase_File_Info model = new ZENROVIA.Model.T_3_Purchase_File_Info();
            model.Proj_Id = projID;
            model.PurchaseFile_Attach = templateID;
            model.PurchaseFile_Nm = PurchaseFileName;
            model.PurchaseFile_State = "02";
            model.UUID = Guid.NewGuid().ToString();
            model.PurchaseFile_id = Guid.NewGuid().ToString().Replace("-", "");
            model.Create_Id = ZENROVIA.CommClass.JavaWebService.getUserIdByUserInfo();
            model.Create_Time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            model.PURCHASEFILE_ATTACH_ALL = string.Empty;
            bll.Update(model);
        }


        /// <summary>
        /// Cached schedule ID for this project, filled by EndWork on first use.
        /// </summary>
        string scheId = string.Empty;

        /// <summary>
        /// 在数据库中插入被选中的采购文件
        /// </summary>
        private void UpdateT_3_PURCHASE_FILE_ATTACH()
        {
            ZENROVIA.BLL.BLL_T_3_Proj_Info bll_T_3_Proj_Info = new ZENROVIA.BLL.BLL_T_3_Proj_Info();
            if (bll_T_3_Purchase_File_Attach == null) bll_T_3_Purchase_File_Attach = new BLL_T_3_Purchase_File_Attach();
            if (model == null) model = new T_3_Purchase_File_Attach();
            model.PROJ_ID = projID;
            model.PURCHASEFILE_NM = PurchaseFileName;
            model.PURCHASEFILE_ATTACH = templateID;
            model.UUID = bll_T_3_Proj_Info.GetUUIDByProjID1(projID);
            model.PURCHASEFILE_ID = Guid.NewGuid().ToString().Replace("-", "");
            model.CREATER_ID = JavaWebService.getUserIdByUserInfo();
            model.CREATE_TIME = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

            model.PURCHASEFILE_ATTACH_ID = Guid.NewGuid().ToString().Replace("-", "");
            model.PURCHASEFILE_ATTACH_ALL = string.Empty;
            model.PURCHASEFILE_PATH = projFolderPath;
            try
            {
                int count = bll_T_3_Purchase_File_Attach.UpdatePackageGroupFile_ID(model.PROJ_ID, string.Empty, model.PURCHASEFILE_ATTACH_ID, ChoosePackageList);
                if (count == ChoosePackageList.Count)
                    bll_T_3_Purchase_File_Attach.Update(model);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 修改投标文件包组关联表
        /// </summary>
        private void ExcuteModifyOpperation()
        {
            if (bll_T_3_Purchase_File_Attach == null) bll_T_3_Purchase_File_Attach = new ZENROVIA.BLL.BLL_T_3_Purchase_File_Attach();
            string textId = CtrlAcceptReq3.PurchaseFileID;
            try
            {
                int code = bll_T_3_Purchase_File_Attach.UpdatePackageGroupFile_ID(projID, string.Empty, textId, ChoosePackageList);
                if (code == 0) return;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 1.检测当前采购文件有没有获得采购需求
        /// 2.把文件重名为采购需求.doc 存放在第一个Dir_Remark是'采购需求'的文件夹下面
        /// 如果Dir_Remark是'采购需求'的文件夹不存在就创建一个文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LoadPurchaseData(object sender, DoWorkEventArgs e)
        {
            try
            {
                ZENROVIALog.Info("获取采购需求");
                // projPath is the project folder plus the configured purchase file name, and the
                // requirement folder lives beneath it.
                string projPath = projFolderPath + m_BidDirSetting.PurchaseFileName;                     //项目文件夹1
                string reqPath = projFolderPath + m_BidDirSetting.PurchaseReqName;
                // If the requirement folder already exists, the download is treated as done and
                // nothing changes.
                if (TELDARA.IO.FileDirectory.DirectoryInstance.Exists(Path.Combine(projPath, m_BidDirSetting.PurchaseReqName))) return; // 采购需求文件夹已经存在 performed the downlaod action already

                // 3. 最关键的一步 把采购文件的资料下载下来
                ZENROVIA.BLL.BLL_T_3_Proj_Info bllProj = new ZENROVIA.BLL.BLL_T_3_Proj_Info();
                ZENROVIA.Model.T_3_Proj_Info modelProj = bllProj.GetProjByProjectID(projID);
                // The requirement file is downloaded beside the template file under the project's
                // Req_Attach name, then copied into outputPath as projID.doc.
                string path = Path.Combine(Path.GetDirectoryName(fullFileName), modelProj.Req_Attach);

                CommonDownLoad.DownLoadFileFromServer(modelProj.Req_Attach, path);

                ZENROVIALog.Info("下载采购需求的文件路径为：" + path);
                string tmpAcceptReqPath = Path.Combine(outputPath, projID + ".doc"); //输出路径
                File.Copy(path, tmpAcceptReqPath, true);

                IDictionaryManager<string, string> condition = new SortedListManager<string, string>();
                //创建一个父目录为空的条件
                condition["Parent_Dir_ID"] = string.Empty;

                // Only root directory records, those with an empty Parent_Dir_ID, are looked up.
                // If there are none, the folder is not created and the copied file stays in
                // outputPath.
                XmlBidDir bidDir = new XmlBidDir(projPath);
                IList<BidDir> listDir = bidDir.SelectBidDirListByConditions(condition);//查找得到项目分类名字
                if (listDir.Count > 0)
                {
                    string projReqPath = Path.Combine(projPath, m_BidDirSetting.PurchaseReqName);
                    TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(projReqPath);
                    // A move, not a copy, so the temporary projID.doc in outputPath is gone
                    // afterwards.
                    File.Move(tmpAcceptReqPath, Path.Combine(projReqPath, projID + ".doc"));


                    IDictionaryManager<string, string> condition1 = new SortedListManager<string, string>();
                    //创建一个备注为采购需求的条件

                    condition1["Dir_Remark"] = "采购需求";
                    IList<BidDir> listDir1 = bidDir.SelectBidDirListByConditions(condition1);//查找得到项目分类名字
                    // Directory records are added only when none has the remark "采购需求", so
                    // repeated downloads do not duplicate them.
                    if (listDir1.Count > 0) //采购需求目录存在就不去创建
                    {
                    }
                    else   //去创建采购需求
                    {
                        // Two records are added: the requirement folder under the first root
                        // record, then an overview node beneath it whose Dir_Url ends with the
                        // project ID.
                        BidDir modelDir = new BidDir();//Dir_Attr ='01' 表示 二级目录  Node_Attr '03' 就是表示子节点（是该节点的子节点）
                        modelDir.UUID = Guid.NewGuid().ToString();
                        modelDir.ID = Guid.NewGuid().ToString();
                        modelDir.Remark = m_BidDirSetting.PurchaseReqName; //采购需求
                        modelDir.Dir_Attr = "01";
                        modelDir.If_Bidtender_file = "0";
                        modelDir.If_Word = "02";
                        modelDir.Node_Attr = "03";
                        modelDir.ParentID = listDir[0].ID; //表示父节点  采购文档（projDir）   ID一样 采购文档（子目录）
                        modelDir.Dir_Url = Path.Combine(listDir[0].Remark, modelDir.Remark);  //采购文档 \采购需求

                        bidDir.AddBidDir(modelDir);

                        BidDir modelDir1 = new BidDir();
                        modelDir1.UUID = Guid.NewGuid().ToString();
                        modelDir1.ID = Guid.NewGuid().ToString();
                        modelDir1.Remark = "采购文件总览";
                        modelDir1.Dir_Attr = "01";
                        modelDir1.If_Bidtender_file = "0";
                        modelDir1.If_Word = "01";
                        modelDir1.Node_Attr = "03";
                        modelDir1.ParentID = modelDir.ID; //表示父节点  采购需求
                        modelDir1.Dir_Url = Path.Combine(listDir[0].Remark, modelDir.Remark, projID);  //采购文档 \采购需求 \项目ID

                        bidDir.AddBidDir(modelDir1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and reported, and the worker still completes, so the control
                // is still reloaded.
                ZENROVIALog.Error("加载word文件" + ex.Message);
                MessageBox.Show("获采购需求失败！", "提示！");
            }
        }

        private void tWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the thread that started the worker, after LoadPurchaseData. It closes the
            // control and displays it again with the same arguments Load used.
            this.ctrlPurchaseFile.Close();
            ctrlPurchaseFile.DisplayCtrlPurchaseFile(projFolderPath, m_BidDirSetting.PurchaseFileName, templateID);

            WaitForm.Closed = true;
            WaitForm.Close();
        }

        /// <summary>
        ///   关闭进程word .exe
        /// </summary>
        public void KillWordProcess()
        {

            // Kills every process named WINWORD on the machine, not only ones opened by this form,
            // and forces a garbage collection after each kill.
            Process[] prc = Process.GetProcessesByName("WINWORD");
            foreach (Process process in prc)
            {
                process.Kill();
                System.GC.Collect();
            }
        }

        private void btnSetProj_Click(object sender, EventArgs e)
        {
            // Hidden by default. The project rules dialog is modal and is disposed when it closes.
            using (FrmSetProj frm = new FrmSetProj())
            {
                frm.ShowDialog();
            }
        }

        // 检查评审指标表是否有数据，如果没有不让完成操作
        private bool IsInputRatingQuota()
        {
            ZENROVIA.BLL.BLL_T_4_Rating_Quota tQuotaBll = new ZENROVIA.BLL.BLL_T_4_Rating_Quota();
            // True only when the first result table has at least one row for this project. Single
            // quotes in the project ID are doubled, and a null ID becomes empty.
            DataSet dsQuota = tQuotaBll.GetQuota(string.Format(" where Proj_Id = '{0}' ", (this.projID ?? string.Empty).Replace("'", "''")));
            if (dsQuota != null && dsQuota.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // base.Dispose also disposes child controls, including the embedded control inside
            // p_Main.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a top panel holds the toolstrip, and a main panel fills the rest for
        /// the Word control. Finish is wired to btnSave_Close_Click and Save to btnCloseWord_Click.
        /// The requirement and project rules buttons, the progress bar and its label all start
        /// hidden. Load and FormClosing are hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPurchaseFile));
            this.p_Main = new System.Windows.Forms.Panel();
            this.p_Top = new System.Windows.Forms.Panel();
            this.ts = new ToolStripEx(this.components);
            this.tsGetReq = new System.Windows.Forms.ToolStripButton();
            this.tsSetProject = new System.Windows.Forms.ToolStripButton();
            this.tsEnd = new System.Windows.Forms.ToolStripButton();
            this.tsSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripFileProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripLabelFileProgress = new System.Windows.Forms.ToolStripLabel();
            this.p_Top.SuspendLayout();
            this.ts.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_Main
            // 
            this.p_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Main.Location = new System.Drawing.Point(0, 25);
            this.p_Main.Name = "p_Main";
            this.p_Main.Size = new System.Drawing.Size(1035, 439);
            this.p_Main.TabIndex = 2;
            // 
            // p_Top
            // 
            this.p_Top.AutoSize = true;
            this.p_Top.Controls.Add(this.ts);
            this.p_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_Top.Location = new System.Drawing.Point(0, 0);
            this.p_Top.Name = "p_Top";
            this.p_Top.Size = new System.Drawing.Size(1035, 25);
            this.p_Top.TabIndex = 0;
            // 
            // ts
            // 
            this.ts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsGetReq,
            this.tsSetProject,
            this.tsEnd,
            this.tsSave,
            this.toolStripFileProgressBar,
            this.toolStripLabelFileProgress});
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.Size = new System.Drawing.Size(1035, 25);
            this.ts.TabIndex = 4;
            this.ts.Text = "toolStrip1";
            // 
            // tsGetReq
            // 
            this.tsGetReq.Image = ((System.Drawing.Image)(resources.GetObject("tsGetReq.Image")));
            this.tsGetReq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsGetReq.Name = "tsGetReq";
            this.tsGetReq.Size = new System.Drawing.Size(100, 22);
            this.tsGetReq.Text = "获取采购需求";
            this.tsGetReq.Visible = false;
            this.tsGetReq.Click += new System.EventHandler(this.btnGetPurchase_Click);
            // 
            // tsSetProject
            // 
            this.tsSetProject.Image = ((System.Drawing.Image)(resources.GetObject("tsSetProject.Image")));
            this.tsSetProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSetProject.Name = "tsSetProject";
            this.tsSetProject.Size = new System.Drawing.Size(100, 22);
            this.tsSetProject.Text = "设置项目规则";
            this.tsSetProject.Visible = false;
            this.tsSetProject.Click += new System.EventHandler(this.btnSetProj_Click);
            // 
            // tsEnd
            // 
            this.tsEnd.Image = ((System.Drawing.Image)(resources.GetObject("tsEnd.Image")));
            this.tsEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsEnd.Name = "tsEnd";
            this.tsEnd.Size = new System.Drawing.Size(52, 22);
            this.tsEnd.Text = "完成";
            this.tsEnd.Click += new System.EventHandler(this.btnSave_Close_Click);
            // 
            // tsSave
            // 
            this.tsSave.Image = ((System.Drawing.Image)(resources.GetObject("tsSave.Image")));
            this.tsSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSave.Name = "tsSave";
            this.tsSave.Size = new System.Drawing.Size(52, 22);
            this.tsSave.Text = "保存";
            this.tsSave.Click += new System.EventHandler(this.btnCloseWord_Click);
            // 
            // toolStripFileProgressBar
            // 
            this.toolStripFileProgressBar.Name = "toolStripFileProgressBar";
            this.toolStripFileProgressBar.Size = new System.Drawing.Size(200, 22);
            this.toolStripFileProgressBar.Visible = false;
            // 
            // toolStripLabelFileProgress
            // 
            this.toolStripLabelFileProgress.Name = "toolStripLabelFileProgress";
            this.toolStripLabelFileProgress.Size = new System.Drawing.Size(26, 22);
            this.toolStripLabelFileProgress.Text = "0%";
            this.toolStripLabelFileProgress.Visible = false;
            // 
            // FrmPurchaseFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1035, 464);
            this.Controls.Add(this.p_Main);
            this.Controls.Add(this.p_Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "FrmPurchaseFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编辑采购文件";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPurchaseFile_FormClosing);
            this.Load += new System.EventHandler(this.frmPurchaseFile_Load);
            this.p_Top.ResumeLayout(false);
            this.p_Top.PerformLayout();
            this.ts.ResumeLayout(false);
            this.ts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
