/*
 * A WinForms user control that manages a purchase-file template as a folder tree on disk, mirrored
 * in a tree view and in BidDir records held by an XML store (m_XmlBidDir), with the selected .doc
 * file embedded in the middle panel through a shared WordClass instance. A template comes from
 * reading paragraphs out of a Word document (InputTemplate) or from an existing XML store
 * (DisplayCtrlPurchaseFile); after that, context-menu commands create, rename, delete, lock and
 * classify nodes. Each of these changes the folder or file on disk, the record in the store and
 * the node's icon together. Menu and label-edit handlers share the fields currentNode,
 * currentPath, isFolder and isNameEdit, which the click handlers and Create* methods must set
 * before the edit ends. CreateTenderFile joins every file under the tree into one document and
 * reports progress through two events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TELDARA.ARGS;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.IO.FileDirectory;
using TELDARA.OFFICE.MyWord;
using TELDARA.XML;
using ZENROVIA.CommClass;
using ZENROVIA.Comm;
using TELDARA.ENUM;
using TELDARA.LOG;
using System.Runtime.InteropServices;
using ZENROVIA.Model;
using ZENROVIA.BLL;
using OfficeType = TELDARA.ENUM.OfficeEnums.OfficeType;
namespace Off_Line_Tools.BELBELOR.Ctrl
{
    public partial class CtrlPurchaseFile : UserControl
    {
        #region 全局变量

        /// <summary>
        /// The single Word wrapper shared by every method here, holding the Main, Other and
        /// Document slots; null means no Word instance is held, and most callers create one lazily
        /// before use.
        /// </summary>
        private WordClass wc_Chind = null;
        public WordClass Wc_Chind
        { get { return wc_Chind; } }
        public TreeView Tree_View
        { get { return tvDir; } }
        private Cls.PurchaseFileMenu m_TemplateMenu = null;

        /// <summary>
        /// Store of BidDir records for the loaded template; every tree change is written here so
        /// the tree can be rebuilt later by BindTopNode. It is replaced, not reused, by IniTreeNode
        /// and DisplayCtrlPurchaseFile.
        /// </summary>
        public Cls.XmlBidDir m_XmlBidDir = null;

        private Cls.BidDirSetting setting = null;

        private Cls.Xml_Mapping m_Xml_Mapping = null;

        private CtrlPackGroupRatingQuota ctrlPackGroupRatingQuota = null;

        /// <summary>
        /// Raised with a null sender and null args after a file is loaded and unlocked, so a
        /// subscriber can fill its bookmarks before the lock state is restored.
        /// </summary>
        public event EventHandler SetBookmarkData;
        /// <summary>
        /// Raised once by CreateTenderFile with the number of files to merge, then
        /// SetFileProcessValue is raised once per merged file, so a listener can size and step a
        /// progress bar.
        /// </summary>
        public event EventHandler<TArgs<int>> SetFileProcessMaxValue;
        public event EventHandler SetFileProcessValue;
        /// <summary>
        /// Result flag of the last SetBidtenderOrOutLine run, read by the menu handler to choose
        /// between its success and failure message.
        /// </summary>
        bool isUpdateTrue = true;
        string currentPackGroupPath = string.Empty;

        #endregion

        /// <summary>
        /// Both raisers pass null as sender, so subscribers cannot tell which control raised the
        /// event.
        /// </summary>
        private void OnSetFileProcessMaxValue(TArgs<int> e)
        {
            if (SetFileProcessMaxValue != null)
                SetFileProcessMaxValue.Invoke(null, e);
        }

        private void OnSetFileProcessValue()
        {
            if (SetFileProcessValue != null)
                SetFileProcessValue.Invoke(null, null);
        }

        #region 构造函数

        /// <summary>
        /// A bool telling whether the rating-quota tab is filled later by DisplayCtrlPurchaseFile.
        /// </summary>
        public CtrlPurchaseFile(bool isDisplayQuota)
        {
            InitializeComponent();
            // Makes FullPath return paths with the platform directory separator, so a node's
            // FullPath can be used directly as its path relative to outputPath and stored as
            // Dir_Url.
            tvDir.PathSeparator = Path.DirectorySeparatorChar.ToString();
            // Must follow InitializeComponent, because the handlers are attached to tvDir and
            // p_Middle, which it creates.
            RegisterEvent();
            IniClass();
            this.isDisplayQuota = isDisplayQuota;
        }
        #endregion
        #region 操作目录

        /// <summary>
        /// Default labels given to new folder and file nodes before the user edits them, and the
        /// fixed name of the base-information file.
        /// </summary>
        string folderName = "目录1";
        string fileName = "文件1";
        string baseInfoFileName = "项目基本信息";
        /// <summary>
        /// Root folder on disk that node paths are appended to; several methods join it to a
        /// relative path by plain concatenation, which only gives a valid path when it ends with a
        /// separator.
        /// </summary>
        string outputPath = string.Empty;
        /// <summary>
        /// Relative path (node FullPath) of the node being created or renamed, or of the document
        /// currently open; LockFileNode compares it with a node's FullPath to know whether that
        /// file is the open one.
        /// </summary>
        string currentPath = string.Empty;
        string inputPath = string.Empty;
        /// <summary>
        /// Node last clicked in the tree; all menu commands act on it.
        /// </summary>
        TreeNode currentNode = null;

        /// <summary>
        /// Node of the file shown in the panel, kept so its highlight can be cleared when another
        /// file is opened.
        /// </summary>
        TreeNode currentOpenNode = null;

        /// <summary>
        /// Set by the node click and Create* methods and read by tvDir_AfterLabelEdit to decide
        /// between folder and file handling.
        /// </summary>
        bool isFolder = false;

        /// <summary>
        /// True when the label edit renames an existing node; false when it names a node just added
        /// by a Create* method.
        /// </summary>
        bool isNameEdit = false;
        /// <summary>
        /// 是否显示评审指标
        /// </summary>
        private bool isDisplayQuota = false;

        #endregion

        /// <summary>
        /// Calls into the quota control, which exists only after DisplayCtrlPurchaseFile ran with
        /// isDisplayQuota true.
        /// </summary>
        public void IsDisplayRatingQuota()
        {
            ctrlPackGroupRatingQuota.IsDisplayRatingQuota();
        }

        /// <summary>
        /// Each of these three checks counts the records whose If_Bidtender_file has one value: "1"
        /// here, "3" in IsSetQualificationFile and "2" in IsSetOutLineFile, the values the menu
        /// sets for bid-format, qualification-review and framework-agreement files.
        /// </summary>
        public bool IsSetBidtenderFile()
        {
            IDictionaryManager<string, string> container = new SortedListManager<string, string>();
            container["If_Bidtender_file"] = "1";
            IList<Cls.BidDir> lstBidDir = m_XmlBidDir.SelectBidDirListByConditions(container);
            if (lstBidDir.Count > 0)
                return true;
            else
            return false;
        }
        public bool IsSetQualificationFile()
        {
            IDictionaryManager<string, string> container = new SortedListManager<string, string>();
            container["If_Bidtender_file"] = "3";
            IList<Cls.BidDir> lstBidDir = m_XmlBidDir.SelectBidDirListByConditions(container);
            if (lstBidDir.Count > 0)
                return true;
            else
                return false;
        }
        public bool IsSetOutLineFile()
        {
            IDictionaryManager<string, string> container = new SortedListManager<string, string>();
            container["If_Bidtender_file"] = "2";
            IList<Cls.BidDir> lstBidDir = m_XmlBidDir.SelectBidDirListByConditions(container);
            if (lstBidDir.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 默认打开节点
        /// </summary>
        private TreeNode DefaultOpenFirst(TreeNode pNode)
        {
            // Depth-first search for the first file node (If_Word "01"): folders ("02") and
            // untagged nodes are searched recursively, and nodes with any other If_Word are
            // skipped. For root → folder A (empty) → folder B → file b1, searching A yields null,
            // B yields b1, and the check at the top of the next loop turn returns b1. The result
            // is null when no file exists.
            TreeNode rtnNode = null;
            foreach (TreeNode node in pNode.Nodes)
            {
                // A match found by a recursive call in the previous turn ends the loop here
                // instead of being overwritten by later siblings.
                if (rtnNode != null)
                    return rtnNode;

                Cls.BidDir model = node.Tag as Cls.BidDir;
                if (model != null)
                {
                    if (model.If_Word == "01")
                        return node;
                    else
                        if (model.If_Word == "02")
                            rtnNode = DefaultOpenFirst(node);
                }
                else
                {
                    rtnNode = DefaultOpenFirst(node);
                }
            }
            return rtnNode;
        }

        public void CreateTenderFile(string savePath)
        {
            try
            {
                // pathList is a field that GetTenderFilePathList only appends to, so it is emptied
                // before each merge.
                pathList.Clear();
                ZENROVIALog.Info("开始获取所有子文件的相对路径");
                // Collects the Dir_Url of each file under the root in tree order, for example
                // "Root\A\a1", "Root\A\a2", "Root\b"; this order is the order of the merged
                // content.
                GetTenderFilePathList(tvDir.Nodes[0]);
                ZENROVIALog.Info("获取所有子文件的相对路径结束");

                // Starts from a fresh empty file so the merged document holds nothing but the
                // pasted content.
                if (File.Exists(savePath))
                    File.Delete(savePath);
                FileStream fs = new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite);
                fs.Close();
                // 让进度条显示
                // 获取文件个数
                OnSetFileProcessMaxValue(new TArgs<int>(pathList.Count));
                if (wc_Chind == null)
                    wc_Chind = new WordClass();
                //打开目标文档
                wc_Chind.LoadDocument(savePath, OfficeType.Main);
                // 合并
                ZENROVIALog.Info("开始汇总");
                // For each file: open it in the Other slot, copy all of it, move to the end of the
                // Main document, paste and close the source. The progress event fires after each
                // paste.
                foreach (string path in pathList)
                {
                    string strPath = Path.Combine(outputPath, path + ".doc");
                    wc_Chind.LoadDocument(strPath, OfficeType.Other);
                    wc_Chind[OfficeType.Other].CopyAll();
                    wc_Chind[OfficeType.Main].Activate();
                    wc_Chind[OfficeType.Main].GotoLastLine();
                    wc_Chind[OfficeType.Main].Paste();
                    wc_Chind[OfficeType.Other].Close();
                    OnSetFileProcessValue();
                }

                // SaveQuit saves the merged document and ends Word; the wrapper is then dropped so
                // the next use makes a new one.
                wc_Chind.ClearDocument(OfficeType.Other);
                wc_Chind.SaveQuit();
                wc_Chind = null;
                ZENROVIALog.Info("汇总结束");
            }
            catch (Exception e)
            {
                ZENROVIALog.Debug(e.Message.ToString());
                // Logs and rethrows, so the caller handles the failure; the Word instance is not
                // released on this path.
                throw e;
            }
        }

        /// <summary>
        /// Recurses into folders (If_Word "02") and untagged nodes; any tagged node with another
        /// If_Word is treated as a file and its path collected.
        /// </summary>
        private void GetTenderFilePathList(TreeNode pNode)
        {
            foreach (TreeNode node in pNode.Nodes)
            {
                Cls.BidDir model = node.Tag as Cls.BidDir;
                if (model != null)
                {
                    if (model.If_Word == "02")
                        GetTenderFilePathList(node);
                    else
                        GetFilePath(node);
                }
                else
                {
                    GetTenderFilePathList(node);
                }
            }
        }
        List<string> pathList = new List<string>();
        /// <summary>
        /// Adds the node's stored Dir_Url, not its current FullPath, so it relies on records kept
        /// in step by UpdateNode after renames.
        /// </summary>
        private void GetFilePath(TreeNode pNode)
        {
            Cls.BidDir model = pNode.Tag as Cls.BidDir;
            if (model != null)
                pathList.Add(model.Dir_Url);
        }
        #region 导入选项卡
        /// <summary>
        /// 导入选项卡
        /// </summary>
        /// <param name="docPath"></param>
        /// <param name="inputPath"></param>
        public void InputTemplate(string docPath, string inputPath)
        {
            // The wait form stays open after this returns; it is closed in
            // DocumentParagraphs_RunWorkerCompleted or in the catch block below.
            try
            {
                WaitForm.Show(this, true);
                WaitForm.Closed = false;
                outputPath = inputPath;

                // Wipes the template folder and the XML store and leaves only the root node, which
                // the paragraph tree is then bound under.
                IniTreeNode();

                if (wc_Chind == null)
                    wc_Chind = new WordClass();
                wc_Chind.LoadDocument(docPath, OfficeType.Other);
                // The handler is attached before BindParagraphs, so the tree is converted to
                // folders and files only when the paragraph worker reports completion.
                wc_Chind[OfficeType.Other].DocumentParagraphs.RunWorkerCompleted += new EventHandler(DocumentParagraphs_RunWorkerCompleted);
                wc_Chind[OfficeType.Other].DocumentParagraphs.BindParagraphs(tvDir);
            }
            catch (Exception e)
            {
                MessageBox.Show("导入失败！请检查文件格式", "模板导入", MessageBoxButtons.OK, MessageBoxIcon.Error);
                WaitForm.Closed = true;
                WaitForm.Close();
                // Ends every running WINWORD process, not only the one opened here.
                KillWordProcess();
                TextLog.Instance.WriteDebugLog(e.Message);
            }
        }

        void DocumentParagraphs_RunWorkerCompleted(object sender, EventArgs e)
        {
            try
            {
                // The completion event may arrive off the UI thread, so all tree and form work is
                // marshalled through Invoke.
                this.Invoke(new System.Threading.ThreadStart(delegate
                {
                    TreeNode root = tvDir.TopNode;
                    // Starts at the children of the top node, so the root made by IniTreeNode,
                    // already tagged with a BidDir, is not converted again.
                    ConvertTree(root, outputPath);
                    KillWordProcess();
                    wc_Chind = null;
                    // Opens the first file of the new template by calling the double-click handler
                    // directly with a synthetic left-click.
                    currentNode = DefaultOpenFirst(tvDir.Nodes[0]);
                    tvDir_NodeMouseDoubleClick(null, new TreeNodeMouseClickEventArgs(currentNode, MouseButtons.Left, 0, 0, 0));
                    WaitForm.Closed = true;
                    WaitForm.Close();
                }));
            }
            catch (Exception ex)
            {
                MessageBox.Show("模板导入失败！错误原因：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                WaitForm.Closed = true;
                WaitForm.Close();
                ZENROVIA.Comm.Log.Instance.Error(ex.Message);
            }
        }
        /// <summary>
        /// Turns the paragraph tree into the on-disk template: each named node gets a BidDir record
        /// in place of its ParagraphModel tag; nodes with children become directories and are
        /// walked recursively; leaves become .doc files. Nodes with empty text and their subtrees
        /// are skipped. A leaf file is copied only when
        /// "&lt;inputFolder&gt;\tmpFolder\&lt;FullPath&gt;.doc" exists; otherwise no file is
        /// written for it.
        /// </summary>
        private void ConvertTree(TreeNode pNode, string inputFolder)
        {
            foreach (TreeNode node in pNode.Nodes)
            {
                if (node != null && node.Text != "")
                {
                    // Plain concatenation: with inputFolder "out\" and FullPath "Root\A" this
                    // gives "out\Root\A".
                    string tmpPath = inputFolder + node.FullPath;
                    ParagraphModel model = node.Tag as ParagraphModel;
                    // Done before the folder/file split so the record's If_Word reflects whether
                    // the node has children.
                    AddBidDirForInputTemplate(model, node);
                    if (node.Nodes.Count > 0)
                    {
                        BindFolderNodeImage(node);
                        DirectoryInstance.CreateDirectory(tmpPath);
                        ConvertTree(node, inputFolder);
                    }
                    else
                    {
                        if (node != null && node.Text != "")
                        {

                            BindFileNodeImage(node, false);
                            tmpPath += ".doc";
                            string tmpfilePath = string.Format("{0}\\{1}\\{2}{3}", inputFolder, "tmpFolder", node.FullPath, ".doc");
                            if (File.Exists(tmpfilePath))
                            {
                                File.Copy(tmpfilePath, tmpPath);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the paragraph's ID into both UUID and ID and keeps its ParentID, so parent links
        /// come from the paragraph model rather than from the tree. Folder or file is decided by
        /// child count, and every record starts unlocked ("01") with If_Bidtender_file "0".
        /// </summary>
        private void AddBidDirForInputTemplate(ParagraphModel model, TreeNode currentNode)
        {
            Cls.BidDir bidDir = new Cls.BidDir();
            bidDir.UUID = model.ID;
            bidDir.ID = model.ID;
            bidDir.ParentID = model.ParentID;
            if (currentNode.Nodes.Count > 0)
                bidDir.If_Word = "02";
            else
                bidDir.If_Word = "01";
            bidDir.Dir_Attr = "01";
            bidDir.Node_Attr = "03";
            bidDir.If_Bidtender_file = "0";
            bidDir.Dir_Url = currentNode.FullPath;
            bidDir.Remark = model.Name;
            currentNode.Tag = bidDir;
            m_XmlBidDir.AddBidDir(bidDir);
        }
        #endregion
        #region 浏览选项卡
        public void LoadCtrlPurchaseFile()
        {
            // Tab index 1 is the rating-quota page; removing it hides the quota view in this mode.
            if (tab.TabPages.Count > 1)
                tab.TabPages.RemoveAt(1);
            // Starts a new template under the configured document folder; the existing template
            // folder is deleted by IniTreeNode.
            outputPath = SysConfig.GetFileDocument;
            IniTreeNode();
        }
        public void DisplayCtrlPurchaseFile(string outputPath,string fileName,string templateID)
        {
            // The quota control is created once and reused, but each call adds it to the tab page
            // and subscribes both handlers.
            if (isDisplayQuota)
            {
                if (ctrlPackGroupRatingQuota == null)
                { 
                    ctrlPackGroupRatingQuota = new CtrlPackGroupRatingQuota(true);
                }
                ctrlPackGroupRatingQuota.LoadPackGroupRatingQuota(templateID);
                ctrlPackGroupRatingQuota.Dock = DockStyle.Fill;
                tpQuota.Controls.Add(ctrlPackGroupRatingQuota);
                ctrlPackGroupRatingQuota.UpdateRatingQuotaTree += new EventHandler(ctrlPackGroupRatingQuota_UpdateRatingQuotaTree);
                ctrlPackGroupRatingQuota.CtrlCloseWord += new EventHandler(ctrlPackGroupRatingQuota_CtrlCloseWord);

            }
            else if (tab.TabPages.Count > 1)
                tab.TabPages.RemoveAt(1);
            this.outputPath = outputPath;
            // The previous store is disposed through its XmlManagerForDictionary base before a new
            // one is opened on outputPath\fileName.
            if (m_XmlBidDir != null)
                ((XmlManagerForDictionary)m_XmlBidDir).Dispose();
            m_XmlBidDir = new Cls.XmlBidDir(Path.Combine(outputPath, fileName));

            BindTopNode();
            // An empty store means the template cannot be shown, so the error is logged and thrown
            // to the caller.
            if (tvDir.Nodes.Count > 0)
            {
                tvDir.ExpandAll();
            }
            else
            {
                ZENROVIA.Comm.Log.Instance.Error("路径：" + outputPath + fileName + "下的 BidDir.xml 文件中，没有节点数据！");
                throw new Exception("模板错误！请选择其他模板！\n路径：" + outputPath + fileName + "下的 BidDir.xml 文件中，没有节点数据！");
            }
        }
        public void DisplayCtrlPurchaseFile(string outputPath, IDictionaryManager<string, string[,]> projInfo)
        {
        }
        /// <summary>
        /// The quota control asks for Word to be closed; SavaFile(true) saves and quits Word and
        /// drops the wrapper.
        /// </summary>
        public void ctrlPackGroupRatingQuota_CtrlCloseWord(object sender, EventArgs e)
        {
            SavaFile(true);
        }
        /// <summary>
        /// 更新评分向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ctrlPackGroupRatingQuota_UpdateRatingQuotaTree(object sender, EventArgs e)
        {
            // Reloads the selected file so SetBookmarkData subscribers can rewrite its bookmarks,
            // saves it, then restores the lock state from Dir_Attr. Nothing happens for an
            // untagged or folder node.
            if (wc_Chind == null)
                wc_Chind = new WordClass();
            if (tvDir.SelectedNode == null || tvDir.SelectedNode.Tag == null)
                return;
            Cls.BidDir model = tvDir.SelectedNode.Tag as Cls.BidDir;
            if (model.If_Word.Equals("01"))
            {
                // Saves and closes the document already open before the same slot is reused.
                SavaFile(false);
                string tmpPath = Path.Combine(outputPath, model.Dir_Url + ".doc");
                // panel接受当前word对象后，设置动画效果，加强用户体验
                p_Middle.Visible = false;
                // The document is embedded in p_Middle through the panel's window handle and sized
                // to its bounds; the panel is hidden while loading and shown again afterwards.
                wc_Chind.LoadDocument(tmpPath, p_Middle.Handle.ToInt32(), new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), OfficeType.Document);
                wc_Chind.IsVisible = true;
                // Unlocked first so the bookmark handlers can write; the lock is reapplied below
                // according to the record.
                if (wc_Chind[OfficeType.Document].IsLock)
                    wc_Chind[OfficeType.Document].UnLockDocument("123456");

                SetBookmarkData.Invoke(null, null);
                wc_Chind[OfficeType.Document].SaveAs(tmpPath);
                // Dir_Attr "01" means editable and "02" read-only; the live document is brought
                // into line with whichever the record holds.
                if (model.Dir_Attr == "01" && wc_Chind[OfficeType.Document].IsLock)
                    wc_Chind[OfficeType.Document].UnLockDocument("123456");
                else if (model.Dir_Attr == "02" && !wc_Chind[OfficeType.Document].IsLock)
                    wc_Chind[OfficeType.Document].LockDocument("123456");
                currentPath = model.Dir_Url;
                currentOpenNode = tvDir.SelectedNode;
                p_Middle.Visible = true;
                wc_Chind.Resize(new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), OfficeType.Document);
            }
        }
        #endregion

        #region 公共事件
        private void RegisterEvent()
        {
            tvDir.AfterLabelEdit += new NodeLabelEditEventHandler(tvDir_AfterLabelEdit);
            tvDir.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvDir_NodeMouseClick);
            tvDir.MouseClick += new MouseEventHandler(tvDir_MouseClick);
            tvDir.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvDir_NodeMouseDoubleClick);
            p_Middle.Resize += new EventHandler(p_Middle_Resize);
        }

        /// <summary>
        /// Each helper is created only once, so calling this again does not subscribe the menu
        /// handler twice.
        /// </summary>
        private void IniClass()
        {
            if (m_TemplateMenu == null)
            {
                m_TemplateMenu = new Cls.PurchaseFileMenu();
                m_TemplateMenu.ItemClicked += new EventHandler<TArgs<string>>(m_TemplateMenu_ItemClicked);
            }
            if (setting == null)
                setting = new Cls.BidDirSetting();
            if (m_Xml_Mapping == null)
                m_Xml_Mapping = new Cls.Xml_Mapping();
        }
        #endregion
        #region 设置

        /// <summary>
        /// 初始化节点
        /// </summary>
        private void IniTreeNode()
        {
            // Deletes any existing folder of this name under outputPath with its contents,
            // recreates it empty and opens a new XML store there.
            string templateName = setting.PurchaseFileName;

            string tmpPath = Path.Combine(outputPath, templateName) + Path.DirectorySeparatorChar;
            if (DirectoryInstance.Exists(tmpPath))
                DirectoryInstance.Delete(tmpPath, true);
            DirectoryInstance.CreateDirectory(tmpPath);
            m_XmlBidDir = new Cls.XmlBidDir(Path.Combine(outputPath, templateName));

            // The tree ends up with one root folder node named after the template, whose record
            // has an empty ParentID so BindTopNode finds it as a top node.
            tvDir.Nodes.Clear();
            TreeNode node = new TreeNode();
            BindFolderNodeImage(node);
            node.Text = templateName;
            Cls.BidDir bidDir = new Cls.BidDir();
            bidDir.UUID = Guid.NewGuid().ToString();
            bidDir.ID = Guid.NewGuid().ToString();
            bidDir.ParentID = "";
            bidDir.If_Word = "02";
            bidDir.Dir_Attr = "01";
            bidDir.Node_Attr = "03";
            bidDir.If_Bidtender_file = "0";
            bidDir.Dir_Url = templateName;
            bidDir.Remark = templateName;
            node.Tag = bidDir;
            tvDir.Nodes.Add(node);

            // 写入XML
            m_XmlBidDir.AddBidDir(bidDir);
        }
        /// <summary>
        /// 绑定顶级节点
        /// </summary>
        private void BindTopNode()
        {
            // Rebuilds the tree from the store: records with an empty Parent_Dir_ID become top
            // nodes, and each is filled recursively by BindFolderNode.
            tvDir.Nodes.Clear();

            IDictionaryManager<string, string> param = new SortedListManager<string, string>();
            param["Parent_Dir_ID"] = string.Empty;
            IList<Cls.BidDir> lstBidDir = m_XmlBidDir.SelectBidDirListByConditions(param);

            foreach (Cls.BidDir model in lstBidDir)
            {
                TreeNode node = new TreeNode();
                node.Text = model.Remark;
                node.Tag = model;
                // A top node that is not a folder keeps the tree's default image.
                if(model.If_Word=="02")
                    BindFolderNodeImage(node);
                BindFolderNode(node, model.ID);
                tvDir.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Children come from records whose Parent_Dir_ID equals parentDirID, in the order the
        /// store returns them. Folder nodes are filled before they are attached; file records go
        /// through BindFileNode.
        /// </summary>
        private void BindFolderNode(TreeNode pNode, string parentDirID)
        {
            IDictionaryManager<string, string> param = new SortedListManager<string, string>();
            param["Parent_Dir_ID"] = parentDirID;
            IList<Cls.BidDir> lstBidDir = m_XmlBidDir.SelectBidDirListByConditions(param);

            foreach (Cls.BidDir model in lstBidDir)
            {
                TreeNode node = new TreeNode();
                node.Text = model.Remark;
                node.Tag = model;
                if (model.If_Word.Equals("02"))
                {
                    BindFolderNodeImage(node);
                    BindFolderNode(node, model.ID);
                    pNode.Nodes.Add(node);
                }
                else
                    BindFileNode(pNode, node);
            }
        }

        /// <summary>
        /// Dir_Attr "01" gives the unlocked file icon and any other value the locked one. The
        /// base-information file is inserted at position 2 (the third slot) rather than appended.
        /// </summary>
        private void BindFileNode(TreeNode pNode, TreeNode cNode)
        {
            Cls.BidDir model = cNode.Tag as Cls.BidDir;
            if (model.Dir_Attr == "01")
                BindFileNodeImage(cNode, false);
            else
                BindFileNodeImage(cNode, true);
            if (cNode.Text.Equals(baseInfoFileName))
                pNode.Nodes.Insert(2, cNode);
            else
                pNode.Nodes.Add(cNode);
        }

        /// <summary>
        /// Only adds a placeholder node and starts label editing; the directory and its record are
        /// made in tvDir_AfterLabelEdit once the name is confirmed, using the flags set here.
        /// </summary>
        private void CreateFolderNode()
        {
            isNameEdit = false;
            tvDir.LabelEdit = true;
            isFolder = true;
            TreeNode node = new TreeNode();
            BindFolderNodeImage(node);
            node.Text = folderName;
            currentNode.Nodes.Add(node);
            currentNode.Expand();
            node.BeginEdit();
        }

        private void CreateFileNode()
        {
            isNameEdit = false;
            tvDir.LabelEdit = true;
            isFolder = false;
            // Saves and closes the document in the panel, because CreateFile will load the new
            // file into the same slot.
            SavaFile(false);
            TreeNode node = new TreeNode();
            BindFileNodeImage(node, false);
            node.Text = fileName;
            currentNode.Nodes.Add(node);
            currentNode.Expand();
            node.BeginEdit();
        }

        private void CreateBaseInfoFileNode()
        {
            try
            {
                // The existence check uses the template root name, "<PurchaseFileName>\项目基本信息";
                // the node itself is added under currentNode.
                currentPath = string.Format("{0}\\{1}", setting.PurchaseFileName, baseInfoFileName);
                // 检查文件是否已经存在
                string mypath = string.Format("{0}{1}{2}", outputPath, currentPath, ".doc");
                string tmpPath = Path.GetDirectoryName(mypath);
                DirectoryInstance.CreateDirectory(tmpPath);
                if (!File.Exists(mypath))
                {
                    isNameEdit = false;
                    // The name is fixed, so no label edit is started and the file is created right
                    // away instead of in tvDir_AfterLabelEdit.
                    tvDir.LabelEdit = false;
                    isFolder = false;
                    SavaFile(false);
                    TreeNode node = new TreeNode();
                    BindFileNodeImage(node, false);
                    node.Text = baseInfoFileName;
                    currentNode.Nodes.Insert(2, node);
                    currentNode.Expand();
                    currentPath = node.FullPath;
                    // The file is loaded hidden, bookmarks are inserted, and
                    // InsertBaseInfoBookMarks makes Word visible again at the end.
                    CreateBaseInfoFile(node);
                    InsertBaseInfoBookMarks();
                }
                else
                {
                    MessageBox.Show("项目基本信息文件已经创建", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ZENROVIALog.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Requires an open Word instance. For each field pair it moves the cursor down once, then
        /// inserts a bookmark with the value as first argument and the key as second.
        /// </summary>
        private void InsertBaseInfoBookMarks()
        {
            if (wc_Chind == null || !wc_Chind.IsOpen)
                throw new Exception("没有可供设置标签的子文档");
            
            IDictionary<string, string> bookMarkList = Cls.FieldNames.GetBookMarkList();
            foreach (KeyValuePair<string, string> item in bookMarkList)
            {
                wc_Chind[OfficeType.Document].MoveDown();
                wc_Chind[OfficeType.Document].DocumentBookMarks.InsertBookmarkSpecial(item.Value, item.Key, true);
                ZENROVIALog.Info(string.Format("标签{0}_{1}创建成功！", item.Value, item.Key));
            }
            wc_Chind.IsVisible = true;
        }

        private void CreateFolder(TreeNode folderNode)
        {
            // Path.Combine plus a trailing separator; an existing directory counts as a duplicate
            // name and puts the node back into edit mode.
            string tmpPath = Path.Combine(outputPath, currentPath) + Path.DirectorySeparatorChar;
            if (!DirectoryInstance.Exists(tmpPath))
            {
                DirectoryInstance.CreateDirectory(tmpPath);
                AddBidDir(folderNode, isFolder);
            }
            else
            {
                MessageBox.Show("此目录下有重名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                tvDir.LabelEdit = true;
                folderNode.BeginEdit();
            }
        }

        /// <summary>
        /// The record is added before the file is made, then an empty .doc is created and loaded
        /// into the panel. A duplicate name restarts the edit on the same node.
        /// </summary>
        private void CreateFile(TreeNode fileNode)
        {
            string mypath = string.Format("{0}{1}{2}", outputPath, currentPath, ".doc");
            string tmpPath = Path.GetDirectoryName(mypath);
            DirectoryInstance.CreateDirectory(tmpPath);
            if (!File.Exists(mypath))
            {
                AddBidDir(fileNode, isFolder);
                FileStream fs = new FileStream(mypath, FileMode.Create, FileAccess.ReadWrite);
                fs.Close();
                if (wc_Chind == null)
                    wc_Chind = new WordClass();
                wc_Chind.LoadDocument(mypath, p_Middle.Handle.ToInt32(), new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), OfficeType.Document);
                wc_Chind.IsVisible = true;
            }
            else
            {
                MessageBox.Show("此目录下已有相同的文件名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                tvDir.LabelEdit = true;
                fileNode.BeginEdit();
            }
        }

        private void CreateBaseInfoFile(TreeNode fileNode)
        {
            string mypath = string.Format("{0}{1}{2}", outputPath, currentPath, ".doc");
            string tmpPath = Path.GetDirectoryName(mypath);
            DirectoryInstance.CreateDirectory(tmpPath);
            if (!File.Exists(mypath))
            {
                AddBidDir(fileNode, isFolder);
                FileStream fs = new FileStream(mypath, FileMode.Create, FileAccess.ReadWrite);
                fs.Close();
                if (wc_Chind == null)
                    wc_Chind = new WordClass();
                wc_Chind.LoadDocument(mypath, p_Middle.Handle.ToInt32(), new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), OfficeType.Document);
                wc_Chind.IsVisible = false;
            }
            else
            {
                MessageBox.Show("项目基本信息文件已经创建", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// isOnlySave true saves, quits Word and drops the wrapper; false saves and closes only the
        /// Document slot and keeps the wrapper for the next load.
        /// </summary>
        public void SavaFile(bool isOnlySave)
        {
            if (wc_Chind != null && wc_Chind[OfficeType.Document] != null)
            {
                if (isOnlySave)
                {
                    wc_Chind.SaveQuit();
                    wc_Chind = null;
                }
                else
                    wc_Chind[OfficeType.Document].SaveClose(wc_Chind.FilePath(OfficeType.Document));
            }
        }

        /// <summary>
        /// Removes a file or a whole folder from disk, tree and store. The directory and its record
        /// are removed after all children are.
        /// </summary>
        private void Delete(TreeNode currentNode)
        {
            Cls.BidDir model = currentNode.Tag as Cls.BidDir;
            if (model != null)
            {
                if (model.If_Word == "01")//如果本节点是文件
                {
                    DeleteFileNode(currentNode);
                }
                else
                {
                    // Each child removes itself from currentNode.Nodes, shifting the next child
                    // into index i; the decrement keeps i at 0 until the collection is empty.
                    for (int i = 0; i < currentNode.Nodes.Count; i++)
                    {
                        TreeNode node = currentNode.Nodes[i];
                        Cls.BidDir child_model = node.Tag as Cls.BidDir;
                        if (child_model.If_Word == "02")
                            Delete(node);
                        else
                            DeleteFileNode(node);
                        i--;
                    }
                    // Concatenated with outputPath, so Dir_Url must be relative and outputPath
                    // must end with a separator.
                    string path = string.Format("{0}{1}", outputPath, model.Dir_Url);
                    DirectoryInstance.Delete(path, true);
                    currentNode.Remove();

                    IDictionaryManager<string, string> container = new SortedListManager<string, string>();
                    container["Dir_ID"] = model.ID;
                    m_XmlBidDir.DeleteBidDir(container);
                }
            }
            else
                MessageBox.Show("无法对空节点进行该操作!", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Deletes "&lt;outputPath&gt;&lt;Dir_Url&gt;.doc", removes the node and deletes the record
        /// by its ID.
        /// </summary>
        private void DeleteFileNode(TreeNode fileNode)
        {
            Cls.BidDir model = fileNode.Tag as Cls.BidDir;
            string path = string.Format("{0}{1}{2}", outputPath, model.Dir_Url, ".doc");
            File.Delete(path);
            fileNode.Remove();

            IDictionaryManager<string, string> container = new SortedListManager<string, string>();
            container["Dir_ID"] = model.ID;
            m_XmlBidDir.DeleteBidDir(container);
        }

        /// <summary>
        /// Applies the lock flag to a file, or to every file below a folder; folder records
        /// themselves are not changed. Nodes are not removed here, so the loop needs no index
        /// adjustment.
        /// </summary>
        private void Lock(TreeNode currentNode, bool isLock)
        {
            Cls.BidDir model = currentNode.Tag as Cls.BidDir;
            if (model != null)
            {
                if (model.If_Word == "01")//如果本节点是文件
                {
                    LockFileNode(currentNode, isLock);
                }
                else
                {
                    for (int i = 0; i < currentNode.Nodes.Count; i++)
                    {
                        TreeNode node = currentNode.Nodes[i];
                        Cls.BidDir child_model = node.Tag as Cls.BidDir;
                        if (child_model.If_Word == "02")
                            Lock(node, isLock);
                        else
                            LockFileNode(node, isLock);
                    }
                }
            }
            else
                MessageBox.Show("无法对空节点进行该操作!", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// "02" is stored for read-only and "01" for editable. The live document is locked or
        /// unlocked only when it is this node's file (currentPath equals FullPath) and the record's
        /// state is changing.
        /// </summary>
        private void LockFileNode(TreeNode fileNode, bool isLock)
        {
            Cls.BidDir model = fileNode.Tag as Cls.BidDir;
            IDictionaryManager<string, string> param1 = new SortedListManager<string, string>();
            param1["Dir_ID"] = model.ID;
            IDictionaryManager<string, string> param2 = new SortedListManager<string, string>();
            string isReadOnly = isLock ? "02" : "01";
            if (isLock && model.Dir_Attr == "01")
            {
                isReadOnly = "02";
                //加锁
                if (currentPath.Equals(fileNode.FullPath) && wc_Chind != null && wc_Chind[OfficeType.Document] != null)
                    wc_Chind[OfficeType.Document].LockDocument("123456");
            }
            else if (!isLock && model.Dir_Attr == "02")
            {
                isReadOnly = "01";
                //解锁
                if (currentPath.Equals(fileNode.FullPath) && wc_Chind != null && wc_Chind[OfficeType.Document] != null)
                    wc_Chind[OfficeType.Document].UnLockDocument("123456");
            }
            // isReadOnly follows the request even when it matches the current state, for example
            // locking a file already marked "02". Then "02" is written again.
            param2["Dir_Attr"] = isReadOnly;
            model.Dir_Attr = isReadOnly;
            m_XmlBidDir.UpdateBidDir(param1, param2);
            BindFileNodeImage(fileNode, isLock);
        }
        /// <summary>
        /// 设置为投标编制格式文件
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="isLock"></param>
        private void SetBidtenderOrOutLine(TreeNode currentNode, bool isLock, string id)
        {
            // Reset at the start of every call, including each recursive call for a subfolder.
            isUpdateTrue = true;
            Cls.BidDir model = currentNode.Tag as Cls.BidDir;
            if (model != null)
            {
                try
                {
                    if (model.If_Word == "01")//如果本节点是文件
                    {
                        SetBidtenderOrOutLineFileNode(currentNode, isLock, id);
                    }
                    else
                    {
                        // A folder's own record also gets the new If_Bidtender_file value before
                        // its children are updated.
                        IDictionaryManager<string, string> param1 = new SortedListManager<string, string>();
                        param1["Dir_ID"] = model.ID;
                        IDictionaryManager<string, string> param2 = new SortedListManager<string, string>();
                        string attr = string.Empty;
                        attr = id;
                        param2["If_Bidtender_file"] = attr;
                        model.If_Bidtender_file = attr;
                        m_XmlBidDir.UpdateBidDir(param1, param2);
                            
                            for (int i = 0; i < currentNode.Nodes.Count; i++)
                            {
                                TreeNode node = currentNode.Nodes[i];
                                Cls.BidDir child_model = node.Tag as Cls.BidDir;
                                if (child_model.If_Word == "02")
                                    SetBidtenderOrOutLine(node, isLock, id);
                                else
                                    SetBidtenderOrOutLineFileNode(node, isLock, id);
                            }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in a file node is rethrown by SetBidtenderOrOutLineFileNode and
                    // caught here; the remaining children of this folder are not updated.
                    isUpdateTrue = false;
                    ZENROVIA.Comm.Log.Instance.Error("设置投标编制格式时出错，执行方法名：SetBidtender；\n错误原因为：" + ex.Message);
                }
            }
            else
                MessageBox.Show("无法对空节点进行该操作!", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Writes the If_Bidtender_file value to the record and the model, then resets the icon
        /// from isLock; the menu passes false, so the unlocked file icon is used.
        /// </summary>
        private void SetBidtenderOrOutLineFileNode(TreeNode fileNode, bool isLock,string id)
        {
            try
            {
                Cls.BidDir model = fileNode.Tag as Cls.BidDir;
                IDictionaryManager<string, string> param1 = new SortedListManager<string, string>();
                param1["Dir_ID"] = model.ID;
                IDictionaryManager<string, string> param2 = new SortedListManager<string, string>();
                string attr = string.Empty;
                attr = id;
                param2["If_Bidtender_file"] = attr;
                model.If_Bidtender_file = attr;
                m_XmlBidDir.UpdateBidDir(param1, param2);
                BindFileNodeImage(fileNode, isLock);
            }
            catch (Exception ex)
            {
                ZENROVIA.Comm.Log.Instance.Error("设置投标编制格式时出错，执行方法名：SetBidtenderFileNode；\n错误原因为：" + ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Called after a rename: the record is found by UUID, and its Dir_Url and remark are set
        /// from the node's new FullPath and text.
        /// </summary>
        private void UpdateNode()
        {
            Cls.BidDir model = currentNode.Tag as Cls.BidDir;
            if (model != null)
            {
                model.Dir_Url = currentNode.FullPath;
                model.Remark = currentNode.Text;
                IDictionaryManager<string, string> param1 = new SortedListManager<string, string>();
                param1["UUID"] = model.UUID;
                IDictionaryManager<string, string> param2 = new SortedListManager<string, string>();
                param2["Dir_Url"] = currentNode.FullPath;
                param2["Dir_Remark"] = currentNode.Text;
                m_XmlBidDir.UpdateBidDir(param1, param2);
            }
        }

        private void AddBidDir(TreeNode currentNode, bool isFolder)
        {
            // Nothing is recorded for a root node or for a node whose parent carries no BidDir.
            if (currentNode.Parent != null)
            {
                Cls.BidDir parentModel = currentNode.Parent.Tag as Cls.BidDir;
                if (parentModel != null)
                {
                    Cls.BidDir bidDir = new Cls.BidDir();
                    // UUID and ID are separate new GUIDs; ID is what children store as ParentID,
                    // while UUID is the key UpdateNode searches on.
                    bidDir.UUID = Guid.NewGuid().ToString();
                    bidDir.ID = Guid.NewGuid().ToString();
                    bidDir.ParentID = parentModel.ID;
                    if (isFolder)
                        bidDir.If_Word = "02";
                    else
                        bidDir.If_Word = "01";
                    bidDir.Dir_Attr = "01";
                    bidDir.Node_Attr = "03";
                    bidDir.If_Bidtender_file = "0";
                    bidDir.Dir_Url = currentNode.FullPath;
                    bidDir.Remark = currentNode.Text;
                    currentNode.Tag = bidDir;
                    m_XmlBidDir.AddBidDir(bidDir);
                }
            }
        }

        /// <summary>
        /// Image 0 is the closed folder and image 1, shown when selected, the open folder with
        /// files, following the image list's key order.
        /// </summary>
        private void BindFolderNodeImage(TreeNode node)
        {
            node.ImageIndex = 0;
            node.SelectedImageIndex = 1;
        }

        /// <summary>
        /// Image 4 is the locked Word icon and 3 the normal one; the same image is used for the
        /// selected state.
        /// </summary>
        private void BindFileNodeImage(TreeNode node, bool isLock)
        {
            int imageIndex = 0;
            if (isLock)
                imageIndex = 4;
            else
                imageIndex = 3;
            node.ImageIndex = imageIndex;
            node.SelectedImageIndex = imageIndex;
        }
        /// <summary>
        /// Saves and quits any open Word instance before clearing the tree.
        /// </summary>
        public void Close()
        {
            if (wc_Chind != null)
            {
                wc_Chind.SaveQuit();
                wc_Chind = null;
            }
            tvDir.Nodes.Clear();
        }
        #endregion
        #region 公共事件

        /// <summary>
        /// Dispatches on the menu item's text; every command acts on currentNode, set by the last
        /// node click.
        /// </summary>
        private void m_TemplateMenu_ItemClicked(object sender, TArgs<string> e)
        {
            try
            {
                m_TemplateMenu.Menu.Visible = false;
                if (e.Arg1.Equals("创建文件夹"))
                    CreateFolderNode();
                else if (e.Arg1.Equals("创建文件"))
                    CreateFileNode();
                else if (e.Arg1.Equals("创建项目基本信息"))
                    CreateBaseInfoFileNode();
                else if (e.Arg1.Equals("保存文件"))
                    SavaFile(false);
                else if (e.Arg1.Equals("删除"))
                {
                    // Confirmation is asked only for nodes with children; the open document is
                    // saved and cleared first so its file is not held while folders are deleted.
                    if (currentNode.Nodes.Count > 0)
                    {
                        DialogResult result = MessageBox.Show("节点不为空,确定要删除吗?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        if (result == DialogResult.Cancel) return;
                        if (wc_Chind != null && wc_Chind.IsOpen)
                        {
                            wc_Chind[OfficeType.Document].SaveClose(wc_Chind.FilePath(OfficeType.Document));
                            wc_Chind.ClearDocument(OfficeType.Document);
                        }
                    }
                    Delete(currentNode);
                }
                else if (e.Arg1.Equals("重命名"))
                {
                    // Marks the edit as a rename, so tvDir_AfterLabelEdit moves the existing file
                    // or folder instead of creating one.
                    isNameEdit = true;
                    tvDir.LabelEdit = true;
                    currentNode.BeginEdit();
                }
                else if (e.Arg1.Equals("设置只读"))
                    Lock(currentNode, true);
                else if (e.Arg1.Equals("解除只读"))
                    Lock(currentNode, false);
                else if (e.Arg1.Equals("设置投标格式文件"))
                {
                    SetBidtenderOrOutLine(currentNode, false, "1");
                    if (isUpdateTrue)
                        MessageBox.Show("设置投标格式文件成功！");
                    else
                        MessageBox.Show("设置投标格式文件失败！");
                }
                else if (e.Arg1.Equals("解除投标格式文件"))
                {
                    SetBidtenderOrOutLine(currentNode, false, "0");
                    if (isUpdateTrue)
                        MessageBox.Show("解除投标格式文件成功！");
                    else
                        MessageBox.Show("解除投标格式文件失败！");
                }
                else if (e.Arg1.Equals("设置资质评审文件"))
                {
                    SetBidtenderOrOutLine(currentNode, false, "3");
                    if (isUpdateTrue)
                        MessageBox.Show("设置资质评审文件成功！");
                    else
                        MessageBox.Show("设置资质评审文件失败！");
                }
                else if (e.Arg1.Equals("解除资质评审文件"))
                {
                    SetBidtenderOrOutLine(currentNode, false, "0");
                    if (isUpdateTrue)
                        MessageBox.Show("解除资质评审文件成功！");
                    else
                        MessageBox.Show("解除资质评审文件失败！");
                }
                else if (e.Arg1.Equals("设置框架协议文件"))
                {
                    SetBidtenderOrOutLine(currentNode, false, "2");
                    if (isUpdateTrue)
                        MessageBox.Show("设置框架协议文件成功！");
                    else
                        MessageBox.Show("设置框架协议文件失败！");
                }
                else if (e.Arg1.Equals("解除框架协议文件"))
                {
                    SetBidtenderOrOutLine(currentNode, false, "0");
                    if (isUpdateTrue)
                        MessageBox.Show("解除框架协议文件成功！");
                    else
                        MessageBox.Show("解除框架协议文件失败！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Finishes every label edit: a rename moves the directory or .doc file and updates the
        /// stored paths; a new name creates the folder or file. isFolder and isNameEdit decide
        /// which, as set before the edit began.
        /// </summary>
        private void tvDir_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // Captured before the text changes, as the source path for a rename.
                string lastPath = e.Node.FullPath;
                tvDir.LabelEdit = false;
                // Label is null when the edit was cancelled or left unchanged; setting Text now
                // makes FullPath show the new name straight away.
                if (e.Label != null)
                    e.Node.Text = e.Label;
                currentPath = e.Node.FullPath;
                if (isFolder)
                {
                    if (isNameEdit)
                    {
                        if (!lastPath.Equals(currentPath))
                        {
                            // For a rename of "Root\A" to "Root\B", moves outputPath + "Root\A" to
                            // outputPath + "Root\B".
                            DirectoryInstance.Move(outputPath + lastPath, outputPath + currentPath);
                            // UpdateNode matches the record by UUID and rewrites only this node's
                            // Dir_Url and remark. Stored paths of its children are updated
                            // after it.
                            UpdateNode();
                            // Records below the folder keep their old Dir_Url until
                            // UpdateChildUrls rewrites them from the renamed node.
                            m_XmlBidDir.UpdateChildUrls(e.Node);
                        }
                    }
                    else
                        CreateFolder(e.Node);
                }
                else
                {
                    if (isNameEdit)
                    {
                        if (!lastPath.Equals(currentPath))
                        {
                            // The .doc file is moved with DirectoryInstance.Move, using the old
                            // and new paths with the extension added.
                            DirectoryInstance.Move(outputPath + lastPath + ".doc", outputPath + currentPath + ".doc");
                            UpdateNode();
                        }
                    }
                    else
                        CreateFile(e.Node);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Any click makes the node current and sets isFolder from its record; a right click also
        /// selects it and passes the menu flags in this order: top node, folder, open, bid file,
        /// framework file.
        /// </summary>
        private void tvDir_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                currentNode = e.Node;
                Cls.BidDir model = e.Node.Tag as Cls.BidDir;
                if (model != null)
                {
                    if (model.If_Word.Equals("01"))
                        isFolder = false;
                    else
                        isFolder = true;
                    if (e.Button == MouseButtons.Right)
                    {
                        tvDir.SelectedNode = e.Node;
                        bool isTop = e.Node == tvDir.TopNode;
                        bool isOpen = false;
                        // A substring test: with "Root\A\a1.doc" open, clicking folder "Root\A"
                        // also counts as open.
                        if (wc_Chind != null && wc_Chind[OfficeType.Document] != null && wc_Chind.FilePath(OfficeType.Document).Contains(model.Dir_Url))
                            isOpen = true;
                        bool IsBidFile = model.If_Bidtender_file == "1";
                        bool IsoutlineFile = model.If_Bidtender_file == "2";
                        m_TemplateMenu.ItemRight(new object[] { isTop, isFolder, isOpen, IsBidFile, IsoutlineFile });
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Public and also called directly after a template import. Only a left double-click on a
        /// file node loads a document; other nodes just clear the last highlight.
        /// </summary>
        public void tvDir_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (wc_Chind == null)
                        wc_Chind = new WordClass();
                    Cls.BidDir model = e.Node.Tag as Cls.BidDir;
                    if (model != null && currentOpenNode != null)
                    {
                        currentOpenNode.BackColor = Color.White;
                        currentOpenNode.ForeColor = Color.Black;
                    }
                    if (model != null)
                    {
                        // 判断是否文件类型
                        if (model.If_Word.Equals("01"))
                        {
                            // The opened file is highlighted and the previous document is saved
                            // and closed before the shared Document slot is reused.
                            e.Node.BackColor = Color.Blue;
                            e.Node.ForeColor = Color.White;
                            SavaFile(false);
                            string mypath = Path.Combine(outputPath, model.Dir_Url + ".doc");
                            // panel接受当前word对象后，设置动画效果，加强用户体验
                            p_Middle.Visible = false;
                            wc_Chind.LoadDocument(mypath, p_Middle.Handle.ToInt32(), new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), OfficeType.Document);
                            wc_Chind.IsVisible = true;
                            // Unlocked first so SetBookmarkData subscribers can write, then locked
                            // or unlocked again from Dir_Attr.
                            if (wc_Chind[OfficeType.Document].IsLock)
                            {
                                wc_Chind[OfficeType.Document].UnLockDocument("123456");
                            }
                            if (SetBookmarkData != null)
                            {
                                SetBookmarkData.Invoke(null, null);
                            }
                            if (model.Dir_Attr == "01" && wc_Chind[OfficeType.Document].IsLock)
                            {
                                wc_Chind[OfficeType.Document].UnLockDocument("123456");
                            }
                            else if (model.Dir_Attr == "02" && !wc_Chind[OfficeType.Document].IsLock)
                            {
                                wc_Chind[OfficeType.Document].LockDocument("123456");
                            }

                            // Remembered so LockFileNode can tell which file is open and so the
                            // highlight can be cleared next time.
                            currentPath = model.Dir_Url;
                            currentOpenNode = e.Node;
                            p_Middle.Visible = true;
                            wc_Chind.Resize(new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), OfficeType.Document);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                wc_Chind.ClearDocument(OfficeType.Document);
            }
        }

        /// <summary>
        /// Attaches the context menu on a right click only when the tree has nodes, and detaches it
        /// from an empty tree.
        /// </summary>
        private void tvDir_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (tvDir.Nodes.Count > 0)
                    {
                        if (tvDir.ContextMenuStrip == null)
                            tvDir.ContextMenuStrip = m_TemplateMenu.Menu;
                        m_TemplateMenu.Menu.Visible = true;
                    }
                    else
                    {
                        tvDir.ContextMenuStrip = null;
                        m_TemplateMenu.Menu.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Keeps the embedded document sized to the panel, with 20 added to the height.
        /// </summary>
        private void p_Middle_Resize(object sender, EventArgs e)
        {
            if (wc_Chind != null)
                wc_Chind.Resize(new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height + 20), OfficeType.Document);
        }

        /// <summary>
        /// The two pictures carry "+" and "-" in Tag; "+" expands the whole tree and anything else
        /// collapses it.
        /// </summary>
        private void labClick(object sender, EventArgs e)
        {
            PictureBox lab = sender as PictureBox;
            if (lab.Tag.ToString().Equals("+"))
                tvDir.ExpandAll();
            else
                tvDir.CollapseAll();
        }
        /// <summary>
        /// Ends every process named WINWORD, including those not started by this control, and
        /// forces a garbage collection after each.
        /// </summary>
        private void KillWordProcess()
        {
            Process[] pr = Process.GetProcessesByName("WINWORD");
            foreach (Process p in pr)
            {
                p.Kill();
                GC.Collect();
            }
        }
        #endregion
    }
}
