/*
 * Pulls data from a remote service or a user-chosen XML export into the local database through
 * ImportDataBLL, then downloads or copies the matching documents into folders under
 * SysConfig.GetFileDocument. Three buttons drive it: base-data download, non-base download and
 * local import. The import button reuses the download handler with IsImport set to true. The
 * shared isDataBase flag tells ImportDataBLL which data set to check and import, and the current
 * user's softName picks the tables and subfolders for the document step. Import progress arrives
 * through the OnImportData event and is shown in the progress bar and list box, and the buttons
 * stay disabled until the run ends.
 */
using TELDARA.XML;
using Off_Line_Tools.BELBELOR.Cls;
using ZENROVIA.Comm;
using ZENROVIA.Model;
using ZENROVIA.BLL;
using Off_Line_Tools.PubControl;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;

namespace ZENROVIA.CommClass
{
    public class GetBaseTable : UserControl
    {
        /// <summary>
        /// Selects the data set for the next IsExistProject and ImportData calls: true for base
        /// data, false for the rest. Each entry point sets it before importing, so a value left
        /// from an earlier run has no effect.
        /// </summary>
        bool isDataBase = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// When true, btn获取_Click reads the XML from a chosen file instead of the service, and
        /// copies documents from the folder beside that file. A real button click resets it to
        /// false.
        /// </summary>
        public bool IsImport { get; set; }

        //获取基础数据
        public bool DownLoadData()
        {
            // Runs a full sync with no confirmation prompt: one payload is imported twice, first
            // with isDataBase true and then false, and documents are saved only when both passes
            // succeed. The checks stop at the first failure, so message holds just that one; for
            // example, a failed first pass gives the base-data message and skips the rest. An
            // empty message means success, and either way the user sees one box and the result is
            // returned.
            string message = string.Empty;
            //从服务器获取数据
            string importData = JavaWebService.GetData();
            //根据xml，保存数据到本地数据库里面
            ImportDataBLL im = new ImportDataBLL();
            im.SetImportData(importData);
            isDataBase = true;
            if (im.ImportData(isDataBase))
            {
                isDataBase = false;
                // Same payload again; the flag is cleared first so this pass imports the non-base
                // part.
                if (im.ImportData(isDataBase))
                {
                    if (!SaveDoc())
                    {
                        message = "文档下载失败！";
                    }
                }
                else
                {
                    message = "数据同步失败！";
                }
            }
            else
            {
                message = "基础数据同步失败";
            }
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message);
                return false;
            }
            else
            {
                MessageBox.Show("数据同步成功！");
                return true;
            }
        }

        #region 按钮事件

        public GetBaseTable()
        {
            InitializeComponent();
        }

        private void btn获取_Click(object sender, EventArgs e)
        {
            // A null sender marks the call as coming from btnImport_Click, which has already set
            // IsImport; any real click is treated as a download.
            if (sender != null)
                IsImport = false;

            // The code is used here only to label this run's log lines.
            string methodname = getMethodName();
            ZENROVIALog.Info("下载/导入" + methodname + "部分非基础数据开始***********************");
            try
            {
                //把业务权限共有数据初始化，防止换了用户登录重复叠加
                isDataBase = false;
                string importData = string.Empty;
                string path = string.Empty;
                //如果是导入时
                if (IsImport)
                {
                    // Only one existing .xml file may be chosen, and it is read before any control
                    // is touched. An empty result (file missing) ends the handler with the buttons
                    // still enabled, though the finally block still runs.
                    OpenFileDialog pOpenFileDialog = new OpenFileDialog();
                    pOpenFileDialog.Filter = "xml|*.xml";
                    pOpenFileDialog.CheckFileExists = true;
                    pOpenFileDialog.Multiselect = false;
                    if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        path = pOpenFileDialog.FileName;
                        if (!string.IsNullOrEmpty(path))
                        {
                            ZENROVIALog.Info("导入本地文件:" + path);
                            importData = GetImportXmlFile(path);
                            if (string.IsNullOrEmpty(importData))
                                return;
                        }
                    }
                }

                // Resets the display for a new run; OnImportData later sets progressBar1.Maximum
                // and advances Value as tables arrive.
                this.progressBar1.Value = 0;
                this.listBox1.Items.Clear();
                this.progressBar1.Step = 1;
                this.listBox1.Items.Add("正在获取数据，请稍候！！！");
                this.listBox1.Items.Add("当前正在更新：" + ((SoftName)(UserInfo.myUser).softName).ToString());
                this.listBox1.Refresh();
                // All three buttons are disabled so a second transfer cannot start over this one;
                // each exit path below turns them back on.
                this.btnDownData.Enabled = false;
                this.btnImport.Enabled = false;
                this.btnDownloadBaseData.Enabled = false;

                //从服务器获取数据
                if (!IsImport)
                {
                    // Download path: the whole payload comes from the service as one string. On
                    // import, the file text read earlier is used instead.
                    importData = JavaWebService.GetData();
                    ZENROVIALog.Info("获取服务器数据完成");
                }
                //根据xml，保存数据到本地数据库里面
                ImportDataBLL im = new ImportDataBLL();
                // Subscribing before ImportData lets each progress event reach OnImportData, which
                // updates the bar and the list.
                im.OnImportData += new HandleImportData(OnImportData);
                im.SetImportData(importData);
                // When matching data already exists locally, the user must confirm the overwrite.
                // Yes falls through to the import; any other answer re-enables the buttons and
                // returns before anything is written.
                if (im.IsExistProject(isDataBase))
                {
                    if (System.Windows.Forms.MessageBox.Show("重复下载数据将覆盖本地数据，是否要重新下载?", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                    }
                    else
                    {
                        this.btnDownData.Enabled = true;
                        this.btnImport.Enabled = true;
                        this.btnDownloadBaseData.Enabled = true;
                        return;
                    }
                }
                if (im.ImportData(isDataBase))
                {
                    // After a successful import, a download fetches documents from the server
                    // through SaveDoc. An import copies them from the folder of the chosen XML
                    // file.
                    listBox1.Items.Add(IsImport ? "导入结束" : "获取结束");
                    //保存文档
                    if (!IsImport)
                        SaveDoc();
                    else
                        ImportFile(path);
                }
                else
                {
                    MessageBox.Show("导入失败！");
                }
            }
            catch (Exception ex)
            {
                // Any failure in reading, fetching or importing lands here and is shown and
                // logged; the buttons are re-enabled after the finally block.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ZENROVIALog.Error("下载/导入" + methodname + "部分非基础数据:" + ex.Message);
            }
            finally
            {
                // Runs on every exit, including the early returns, so these instances are always
                // cleared and disposed and the end of the run is always logged.
                Xml_SelectProject xml_project = new Xml_SelectProject();
                xml_project.Clear();
                xml_project.Dispose();
                xml_project = null;

                Xml_SelectPurchaseFile xml_Purchase = new Xml_SelectPurchaseFile();
                xml_Purchase.Clear();
                xml_Purchase.Dispose();
                xml_Purchase = null;

                ZENROVIALog.Info("下载/导入" + methodname + "部分非基础数据结束***************************");
            }

            // Reached only when the try block did not return, either after a normal run or after a
            // caught exception.
            this.btnDownData.Enabled = true;
            this.btnImport.Enabled = true;
            this.btnDownloadBaseData.Enabled = true;
        }

        private void btnDownloadBaseData_Click(object sender, EventArgs e)
        {
            // Base-data download follows the same flow as the download path of btn获取_Click, but
            // with isDataBase true and no document step. The button restore sits in finally, so
            // the early return after a refused overwrite still restores the buttons and the
            // cursor.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                //把业务权限共有数据初始化，防止换了用户登录重复叠加
                isDataBase = true;
                this.progressBar1.Value = 0;
                this.listBox1.Items.Clear();
                this.btnDownData.Enabled = false;
                this.btnImport.Enabled = false;
                this.btnDownloadBaseData.Enabled = false;
                //从服务器获取数据
                string importData = JavaWebService.GetData();
                //根据xml，保存数据到本地数据库里面
                ImportDataBLL im = new ImportDataBLL();
                im.OnImportData += new HandleImportData(OnImportData);
                im.SetImportData(importData);
                if (im.IsExistProject(isDataBase))
                {
                    if (System.Windows.Forms.MessageBox.Show("重复下载数据将覆盖本地数据，是否要重新下载?", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                    }
                    else
                    {
                        return;
                    }
                }
                if (im.ImportData(isDataBase))
                {
                    listBox1.Items.Add(IsImport ? "导入结束" : "获取结束");
                }
            }
            catch (Exception ex)
            {
                // Errors are both shown in a box and appended to the list, so the run's log stays
                // visible after the box closes.
                MessageBox.Show(ex.Message);
                listBox1.Items.Add(ex.Message);
            }
            finally
            {
                this.btnDownData.Enabled = true;
                this.btnImport.Enabled = true;
                this.btnDownloadBaseData.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Setting the flag before the call, and passing a null sender, keeps btn获取_Click from
            // resetting it to false.
            IsImport = true;
            btn获取_Click(null, null);
        }
        /// <summary>
        /// 关闭当前控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Detaches this control from its parent container; Controls.Remove does not dispose
            // it.
            this.Parent.Controls.Remove(this);
        }
        #endregion
        /// <summary>
        /// 文本进行BASE64加密
        /// </summary>
        /// <param name="code_type"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string EncodeBase64(string code_type, string code)
        {
            string encode = "";
            // GetEncoding sits outside the try, so an unknown code_type throws to the caller. Only
            // a failure in the Base64 step falls back to returning the input text unchanged.
            byte[] bytes = System.Text.Encoding.GetEncoding(code_type).GetBytes(code);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = code;
            }
            return encode;
        }

        #region 导入进度与文档下载
        protected void OnImportData(object sender, ImportEventArgs e)
        {
            // Called for each table step during ImportData. Maximum is updated whenever DataCount
            // changes, before Value is set; for example, DataCount 40 and CurrentDataIndex 12
            // leave the bar at 12 of 40. ProgressBar throws if Value falls outside 0 to Maximum.
            this.lbTableCount.Text = e.TableCount.ToString();
            if (this.progressBar1.Maximum != e.DataCount)
                this.progressBar1.Maximum = e.DataCount;

            this.progressBar1.Value = e.CurrentDataIndex;
            this.listBox1.Items.Add(string.Format("正在获取第【{0}】表【{1}】的数据，", e.CurrentDataIndex, e.TableName));
            this.listBox1.Refresh();
            this.lbTableCount.Refresh();
        }
        //依据软件的标志获取调用的方法名称
        protected string getMethodName()
        {
            // Maps the user's softName to a code string; the same codes reappear as subfolder
            // names in SaveDoc and ImportFile. Any value not listed falls back to the BASE code.
            switch (((SoftName)UserInfo.myUser.softName))
            {
                case SoftName.BASE:
                    return "gs5g01";
                case SoftName.BUYFILE:
                    return "gs5g02";
                case SoftName.BIDFILE:
                    return "gs5g03";
                case SoftName.EVALUATION:
                    return "gs5g04";
                case SoftName.COMPLAIN:
                    return "gs5g05";
                case SoftName.MONITORING:
                    return "gs5g06";
                default:
                    return "gs5g01"; //文件编制
            }
        }

        /// <summary>
        /// 按当前软件下载文档到设置的文档存放路径
        /// </summary>
        /// <returns></returns>
        public bool SaveDoc()
        {
            try
            {
                ZENROVIALog.Info("文档下载开始");
                // Only BUYFILE, BIDFILE and EVALUATION fetch anything; every other softName
                // returns true at once.
                switch (UserInfo.myUser.softName)
                {
                    case SoftName.BUYFILE:
                        ZENROVIALog.Info("采购文件编制文档下载开始");
                        return SaveDocToDocument("T_1_Template", "TEMPLATE_ID", "gs5g02");
                    case SoftName.BIDFILE:
                        ZENROVIALog.Info("投标文件编制文档下载开始");
                        // Zips go into a per-user folder: gs5g03 followed by the user's UName.
                        // DownZipFile logs and swallows its own errors, so this branch returns
                        // true even when downloads fail.
                        DownZipFile(string.Format("{0}\\{1}", "gs5g03", UserInfo.myUser.UName));
                        return true;
                    case SoftName.EVALUATION:
                        ZENROVIALog.Info("项目评审分发文档下载开始");

                        //下载采购文件
                        SaveDocToDocument("T_3_Purchase_File_Info", "PurchaseFile_Attach", "gs5g04");
                        //下载投标文件
                        DownBidTenderFile("gs5g04/gs5s03");
                        // Both steps save under gs5g04: purchase file attachments go directly into
                        // it, and bid tender files go into its gs5s03 subfolder.
                        return true;
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the helpers end up here and become a false result after a
                // message; the finally log runs on both paths.
                ZENROVIALog.Error("文档下载结束:" + ex.Message);
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                ZENROVIALog.Info("文档下载结束");
            }
        }

        public bool SaveDocToDocument(string TableName, string ColumentName, string SaveName)
        {
            // Each row names a file in column ColumentName, and that value is used both as the
            // name on the server and as the local file name.
            ImportDataBLL importBll = new ImportDataBLL();
            DataTable dt = importBll.getFileUrl(TableName, ColumentName);
            //获取设置的文档存放路来
            string FilePath = SysConfig.GetFileDocument;

            //不存在目录就创建
            if (!Directory.Exists(FilePath + SaveName))
            {
                // The folder is the configured root and SaveName joined with no separator added;
                // for example, root D:\Docs\ and gs5g02 give D:\Docs\gs5g02.
                Directory.CreateDirectory(FilePath + SaveName);
            }
            foreach (DataRow row in dt.Rows)
            {
                // Rows are downloaded one at a time. A throw from the download stops the loop and
                // propagates to the caller; otherwise the method returns true.
                CommonDownLoad.DownLoadFileFromServer(row[ColumentName].ToString(), FilePath + SaveName + "\\" + row[ColumentName].ToString());
            }
            return true;
        }

        private void GetBaseTable_Load(object sender, EventArgs e)
        {

        }
        #endregion


        #region 导入文件
        /// <summary>
        /// 导入外地文件
        /// </summary>
        /// <param name="pPath">云/本地数据库导出数据包路径</param>
        private void ImportFile(string pPath)
        {
            try
            {
                // Documents are looked for in the folder that holds the chosen XML file.
                FileInfo pFile = new FileInfo(pPath);

                //文件路径
                string pFilePath = pFile.DirectoryName;

                if (!Directory.Exists(pFilePath))
                {
                    return;
                }

                // Nothing is copied unless that folder holds at least one .doc file, although
                // SaveFile copies whatever names the tables list.
                string[] pFiles = Directory.GetFiles(pFilePath, "*.doc");
                if (pFiles == null || pFiles.Length == 0)
                {
                    return;
                }

                #region 保存文档

                // Each case pairs a table and a name column with a target subfolder. For
                // EVALUATION, the bid tender files go to gs5g04/gs5s03 after the purchase files.
                // Other softName values copy nothing.
                switch (UserInfo.myUser.softName)
                {
                    case SoftName.BUYFILE:
                        SaveFile(pFilePath, "T_1_Template", "TEMPLATE_ID", "gs5g02");
                        break;
                    case SoftName.BIDFILE:
                        SaveFile(pFilePath, "T_3_Purchase_File_Info", "PurchaseFile_Attach", "gs5g03");
                        break;
                    case SoftName.EVALUATION:
                        SaveFile(pFilePath, "T_3_Purchase_File_Info", "PurchaseFile_Attach", "gs5g04");
                        //下载投标文件
                        SaveFile(pFilePath, "T_3_BidTender_File", "File_Url", "gs5g04/gs5s03");
                        break;
                }

                #endregion

            }
            catch
            {
                // Rethrows with the original stack, so failures reach the catch in btn获取_Click.
                throw;
            }
        }

        #region 保存文件
        /// <summary>
        /// 保存文件到本地文档中
        /// </summary>
        /// <param name="pFilePath">本地导转出的文档路径</param>
        /// <param name="pTableName">数据库的表名</param>
        /// <param name="pTableFiledName">数据表中的图片字段名</param>
        /// <param name="pPath">本地相对文档路径</param>
        private void SaveFile(string pFilePath, string pTableName, string pTableFiledName, string pPath)
        {
            ImportDataBLL importBll = new ImportDataBLL();
            // Local counterpart of SaveDocToDocument: file names come from the same table query,
            // but the bytes are read from pFilePath instead of the server.
            DataTable dt = importBll.getFileUrl(pTableName, pTableFiledName);
            //获取设置的文档存放路来
            string FilePath = SysConfig.GetFileDocument;

            //不存在目录就创建
            if (!Directory.Exists(FilePath + pPath))
            {
                Directory.CreateDirectory(FilePath + pPath);
            }

            string fileName = string.Empty;
            string sourcePath = string.Empty;

            foreach (DataRow row in dt.Rows)
            {
                fileName = row[pTableFiledName].ToString();
                sourcePath = pFilePath + "\\" + fileName;
                // Names listed in the table but absent from the export folder are skipped
                // silently.
                if (!File.Exists(sourcePath))
                {
                    continue;
                }
                byte[] by = null;
                // The whole file is read into memory and then written to the document folder.
                // File.Create overwrites an existing copy, and an empty source produces no target
                // file.
                using (FileStream fs = new FileStream(sourcePath, FileMode.Open))
                {
                    by = new byte[fs.Length];
                    fs.Read(by, 0, (int)fs.Length);
                    if (by != null && by.Length > 0)
                    {
                        using (FileStream fsout = File.Create(FilePath + pPath + "\\" + fileName))
                        {
                            fsout.Write(by, 0, by.Length);
                            fsout.Flush();
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 获取下载文件xml内容
        /// </summary>
        /// <param name="pPath"></param>
        /// <returns></returns>
        private string GetImportXmlFile(string pPath)
        {
            try
            {
                // A missing file shows a message and returns an empty string, which makes
                // btn获取_Click stop.
                if (!File.Exists(pPath))
                {
                    MessageBox.Show("XML不存在!");
                    return string.Empty;
                }
                XmlDataDocument xmldoc = new XmlDataDocument();
                // With no resolver set, external DTDs and entities referenced by the file are not
                // fetched while loading.
                xmldoc.XmlResolver = null;
                xmldoc.Load(pPath);

                // The document is returned re-serialized as OuterXml. Malformed XML throws from
                // Load and is rethrown to the caller.
                return xmldoc.OuterXml;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 下载项目包文件
        /// </summary>
        /// <param name="pSaveDir">文件保存目录</param>
        protected void DownZipFile(string pSaveDir)
        {
            try
            {
                ZENROVIALog.Info("下载Zip文件开始");
                //zip文件保存目录
                string path = SysConfig.GetFileDocument + pSaveDir;
                ZENROVIALog.Info("保存的目录：" + path);
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                string fileName = string.Empty;
                string savePath = string.Empty;
                //获取所有采购文件
                ZENROVIA.BLL.BLL_T_3_Purchase_File_Info bllProject = new ZENROVIA.BLL.BLL_T_3_Purchase_File_Info();
                // One zip is requested per purchase file; a null list ends the method before any
                // download.
                List<T_3_Purchase_File_Info> lstProject = bllProject.GetListPurchaseFileAll();

                if (lstProject == null)
                    return;
                foreach (T_3_Purchase_File_Info projInfo in lstProject)
                {
                    //获取项目包下载到本地
                    fileName = string.Format("{0}.zip", projInfo.PurchaseFile_Attach.Replace(".doc", ""));
                    ZENROVIALog.Info("从服务下载文件：" + fileName);
                    byte[] pVideo = JavaWebService.GetFile(fileName);
                    ZENROVIALog.Info("从服务下载文件：" + fileName + "完成");
                    // Empty or missing responses are skipped, so no zero-length zip is created for
                    // them.
                    if (pVideo == null || pVideo.Length == 0)
                    {
                        continue;
                    }
                    savePath = string.Format("{0}\\{1}", path, fileName);
                    ZENROVIALog.Info("从服务下载文件保存路径：" + savePath);
                    // FileMode.Create overwrites a zip left by an earlier run.
                    using (FileStream fs = new FileStream(savePath, FileMode.Create, FileAccess.Write))
                    {
                        if (pVideo != null && pVideo.Length > 0)
                        {
                            fs.Write(pVideo, 0, pVideo.Length);
                            fs.Flush();
                            fs.Close();
                        }
                    }
                }
                ZENROVIALog.Info("下载Zip文件结束");
            }
            catch (Exception ex)
            {
                // Errors are only logged and do not reach SaveDoc; files after the failing one are
                // not fetched.
                ZENROVIALog.Error("下载Zip文件:" + ex.Message);
            }
        }


        /// <summary>
        /// 导入项目包文件
        /// </summary>
        /// <param name="pSelectDir">项目包所在的目录</param>
        /// <param name="pSaveDir">用于解压项目包到本地的文件夹目录</param>
        protected void ImportZipFile(string pSelectDir, string pSaveDir)
        {
            try
            {
                // Copies each project's Proj_Id.zip from pSelectDir into the document folder, then
                // unpacks it into a subfolder named after Proj_Id beside it; for example, P7.zip
                // unpacks into P7.
                string path = SysConfig.GetFileDocument + pSaveDir;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                string fileName = string.Empty;
                string savePath = string.Empty;

                //获取所有项目
                ZENROVIA.BLL.BLL_T_3_Proj_Info bllProject = new ZENROVIA.BLL.BLL_T_3_Proj_Info();
                List<T_3_Proj_Info> lstProject = bllProject.GetListProjectInfoAll();

                foreach (T_3_Proj_Info projInfo in lstProject)
                {
                    //获取项目包本地路径
                    fileName = string.Format("{0}.zip", projInfo.Proj_Id);
                    // Projects with no zip in pSelectDir are skipped.
                    if (!File.Exists(string.Format("{0}\\{1}", pSelectDir, fileName)))
                    {
                        continue;
                    }
                    using (FileStream fsRead = new FileStream(string.Format("{0}\\{1}", pSelectDir, fileName), FileMode.Open))
                    {

                        byte[] by = new byte[fsRead.Length];
                        fsRead.Read(by, 0, (int)fsRead.Length);
                        if (by == null || by.Length == 0)
                        {
                            // An empty source zip is skipped; continue inside using still closes
                            // fsRead.
                            continue;
                        }
                        savePath = string.Format("{0}\\{1}", path, fileName);
                        using (FileStream fs = new FileStream(savePath, FileMode.Create, FileAccess.Write))
                        {
                            if (by != null && by.Length > 0)
                            {
                                fs.Write(by, 0, by.Length);
                                fs.Flush();
                                fs.Close();
                            }

                        }
                        fsRead.Close();
                    }

                    // Extraction reads the archive in 1024-byte chunks.
                    if (File.Exists(savePath))
                    {
                        //解压文件
                        ExtractFile(savePath, string.Format("{0}\\{1}", path, projInfo.Proj_Id), 1024);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 解压文件包
        /// </summary>
        /// <param name="pZipFilePath">压缩文件路径</param>
        /// <param name="pExtractPath">解压路径</param>
        /// <param name="pBufferSize">每次读取的字节数</param>
        protected void ExtractFile(string pZipFilePath, string pExtractPath, int pBufferSize)
        {
            // All three arguments are checked before any file is touched, and a missing zip is
            // reported by its path.
            if (!(!string.IsNullOrEmpty(pZipFilePath)
                 && !string.IsNullOrEmpty(pExtractPath) && pBufferSize > 0))
                throw new Exception("解压参数有误!");
            if (!File.Exists(pZipFilePath))
                throw new Exception(string.Format("{0}文件不存在!", pZipFilePath));
            try
            {
                #region 解压文件
                // The base always ends in exactly one backslash, so C:\out and C:\out\ both become
                // C:\out\. This stops the prefix test below from accepting a sibling such as
                // C:\out2.
                pExtractPath = pExtractPath.TrimEnd('\\') + "\\";  //解压的基目录
                string baseFullPath = Path.GetFullPath(pExtractPath);
                byte[] buffer = new byte[pBufferSize];   //读取缓冲区
                int lenght = 0;
                using (ZipInputStream zs = new ZipInputStream(File.OpenRead(pZipFilePath)))
                {
                    ZipEntry theEntry = null;
                    string dire = string.Empty;
                    string fileName = string.Empty;
                    while ((theEntry = zs.GetNextEntry()) != null)
                    {
                        #region 资源文件处理
                        // Zip entry names use forward slashes. Converting them and resolving the
                        // full path lets the code detect and skip entries that would land outside
                        // the base, such as names with ..\ parts.
                        string entryFullPath = Path.GetFullPath(pExtractPath + theEntry.Name.Replace("/", @"\"));
                        if (!entryFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        dire = Path.GetDirectoryName(theEntry.Name);  //压缩的文件夹名
                        fileName = Path.GetFileName(theEntry.Name);//压缩的文件名
                        // Directory entries have an empty file name, so they only create their
                        // folder; file entries also make sure their parent folder exists before
                        // writing.
                        if (!string.IsNullOrEmpty(dire))
                        {
                            Directory.CreateDirectory(pExtractPath + dire);
                        }
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            // Each entry is copied in buffer-sized chunks until Read returns 0 at
                            // the end of that entry. File.Create overwrites an existing file with
                            // the same name.
                            using (FileStream fsWrite = File.Create(entryFullPath))
                            {
                                do
                                {
                                    lenght = zs.Read(buffer, 0, buffer.Length);
                                    //写入压缩文件数据到指定目录
                                    if (lenght > 0)
                                    {
                                        fsWrite.Write(buffer, 0, lenght);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                } while (true);
                            }
                        }
                        #endregion
                    }
                }
                #endregion
            }
            catch
            {
                throw;
            }
        }
        #endregion

        protected void DownBidTenderFile(string pSaveDirName)
        {
            try
            {
                //文件保存目录
                string savePath = SysConfig.GetFileDocument + pSaveDirName;
                // Saves every bid tender file under the document root plus pSaveDirName. Each file
                // is named with File_Id and File_Type as the extension (for example, 123 and pdf
                // give 123.pdf), and its content is downloaded by File_Id.
                if (!Directory.Exists(savePath))
                    Directory.CreateDirectory(savePath);
                string fileName = string.Empty;
                string foramt = string.Empty;
                //获取投标文件
                BLL_T_3_BidTender_File bll = new BLL_T_3_BidTender_File();
                DataTable dt = bll.GetBidTenderFile();
                // A null or empty table returns without downloading anything.
                if (dt == null || dt.Rows.Count <= 0)
                    return;
                foreach (DataRow dr in dt.Rows)
                {
                    fileName = dr["File_Id"].ToString();
                    foramt = dr["File_Type"].ToString();
                    using (FileStream fs = new FileStream(string.Format("{0}\\{1}.{2}", savePath, fileName, foramt), FileMode.Create, FileAccess.Write))
                    {
                        byte[] pVideo = JavaWebService.GetFile(fileName);
                        if (pVideo != null && pVideo.Length > 0)
                        {
                            fs.Write(pVideo, 0, pVideo.Length);
                            fs.Flush();
                            fs.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal; the base UserControl then handles
            // its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnDownData = new System.Windows.Forms.Button();
            this.btnDownloadBaseData = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lbTableCount = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnDownData);
            this.panel1.Controls.Add(this.btnDownloadBaseData);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(798, 80);
            this.panel1.TabIndex = 2;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(268, 21);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(90, 43);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "导入数据";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnDownData
            // 
            this.btnDownData.Location = new System.Drawing.Point(153, 21);
            this.btnDownData.Name = "btnDownData";
            this.btnDownData.Size = new System.Drawing.Size(90, 43);
            this.btnDownData.TabIndex = 1;
            this.btnDownData.Text = "下载数据";
            this.btnDownData.UseVisualStyleBackColor = true;
            this.btnDownData.Click += new System.EventHandler(this.btn获取_Click);
            // 
            // btnDownloadBaseData
            // 
            this.btnDownloadBaseData.Location = new System.Drawing.Point(38, 21);
            this.btnDownloadBaseData.Name = "btnDownloadBaseData";
            this.btnDownloadBaseData.Size = new System.Drawing.Size(90, 43);
            this.btnDownloadBaseData.TabIndex = 0;
            this.btnDownloadBaseData.Text = "下载基础数据";
            this.btnDownloadBaseData.UseVisualStyleBackColor = true;
            this.btnDownloadBaseData.Click += new System.EventHandler(this.btnDownloadBaseData_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(753, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "】表";
            // 
            // lbTableCount
            // 
            this.lbTableCount.AutoSize = true;
            this.lbTableCount.ForeColor = System.Drawing.Color.Red;
            this.lbTableCount.Location = new System.Drawing.Point(736, 3);
            this.lbTableCount.Name = "lbTableCount";
            this.lbTableCount.Size = new System.Drawing.Size(11, 12);
            this.lbTableCount.TabIndex = 2;
            this.lbTableCount.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(677, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "总共有【";
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(3, 17);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(792, 37);
            this.progressBar1.TabIndex = 1;
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(3, 54);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(792, 251);
            this.listBox1.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lbTableCount);
            this.groupBox1.Controls.Add(this.listBox1);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(798, 308);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "数据同步";
            // 
            // GetBaseTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "GetBaseTable";
            this.Size = new System.Drawing.Size(798, 388);
            this.Load += new System.EventHandler(this.GetBaseTable_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer-created controls. btnDownData, btnImport and btnDownloadBaseData are always
        /// disabled together while a transfer runs and re-enabled together afterwards.
        /// </summary>
        private Panel panel1;
        private ProgressBar progressBar1;
        private ListBox listBox1;
        private Label label4;
        private Label lbTableCount;
        private Label label2;
        private Button btnDownloadBaseData;
        private GroupBox groupBox1;
        private Button btnImport;
        private Button btnDownData;
    }
}
