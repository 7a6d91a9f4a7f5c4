/*
 * Hosts a tree of bid-document folders and Word files on the left, an embedded Word document or
 * bid-opening table in the middle panel, and a rating-quota list on the right. DisplayPurchaseFile
 * must run first: it builds the quota panel and the new-file store, seeds each package group's
 * tender directory and directory XML from the project's purchase directory, fills the tree and
 * opens the first file. Tree clicks set currentNode and currentPackGroupPath and reopen
 * m_XmlBidDir for the clicked package. The context-menu actions (create, rename, copy, delete,
 * export) then use that state, passing their mode to AfterLabelEdit through the isFolder and
 * isNameEdit flags. A single WordClass in wc_Chind is shared by file opening, response-point
 * bookmarking and CreateTenderFile, and it is set back to null whenever Word is quit, so readers
 * must check it for null.
 */
using TELDARA.ARGS;
using TELDARA.OFFICE.MyWord;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.BELBELOR.Ctrl;
using Off_Line_Tools.RALSANO.Cls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Off_Line_Tools.RALSANO.Ctrl
{
    public partial class CtrlTenderFile : UserControl
    {
        #region 变量

        /// <summary>
        /// 响应点
        /// </summary>
        public TELDARA.OFFICE.MyWord.WordClass Wc_Chind
        {
            // Returns the shared Word wrapper as it stands. It is null before the first file is
            // opened and again after SavaFile(true), Close, CloseWordProcess, CreateTenderFile or
            // the copy menu action quit Word.
            get { return wc_Chind; }
        }

        /// <summary>
        /// Exposes the bid-opening table control that the double-click handler creates for a non-DS
        /// package group. The handler saves and disposes it when another file is opened. Callers
        /// that set it from outside must expect the same save-and-dispose on the next file open.
        /// </summary>
        public Ctrl_BidOpen_New Ctrl_BidOpen_New
        {
            get { return ctrl_BidOpen_New; }
            set { ctrl_BidOpen_New = value; }
        }

        public Ctrl_BidOpen_Ds Ctrl_BidOpen_Ds
        {
            get { return ctrl_BidOpen_Ds; }
            set { ctrl_BidOpen_Ds = value; }
        }

        /// <summary>
        /// The node last clicked, or the first file node chosen by DisplayPurchaseFile. Menu
        /// actions, GetPackgroupInfo and CopyFile all read it without a null check, so a node must
        /// have been clicked or opened first.
        /// </summary>
        public TreeNode CurrentNode
        {
            get { return currentNode; }
        }

        /// <summary>
        /// Created lazily by the double-click handler, CreateFile and CreateTenderFile. Its Parent
        /// slot holds the document shown in p_Middle, while its Main and Child slots are used only
        /// while tender files are being merged.
        /// </summary>
        private TELDARA.OFFICE.MyWord.WordClass wc_Chind = null;
        /// <summary>
        /// 文件目录xml
        /// </summary>
        XmlBidDir m_XmlBidDir = null;
        /// <summary>
        /// Directory XML of the tender folder for one package group. DisplayPurchaseFile reassigns
        /// it for every package, so it ends up holding the last package processed.
        /// </summary>
        XmlBidDir m_TenderFile = null;
        /// <summary>
        /// Source of the bid-opening rows that the SuccessSave handlers write into the open Word
        /// document; it is refreshed before each read.
        /// </summary>
        Xml_BidOpen xml_BidOpen = null;
        /// <summary>
        /// Records which relative paths are flagged as new. Those nodes are drawn blue, their text
        /// is bolded when merged, and the flags are moved or deleted on rename and delete. It is
        /// created in DisplayPurchaseFile, so tree handlers depend on that call having run.
        /// </summary>
        Xml_NewFileShow xml_NewFileShow = null;
        /// <summary>
        /// Context menu for the tree. Its ItemRight call enables items per clicked node, and its
        /// ItemClicked event is routed to m_PurchaseFileMenu_ItemClicked.
        /// </summary>
        TenderFileMenu m_PurchaseFileMenu = null;
        /// <summary>
        /// Supplies the purchase, tender, framework, qualification and template names that every
        /// path and node label in this control is built from.
        /// </summary>
        BidDirSetting setting = null;
        /// <summary>
        /// Stores response points (user, project, package group, bookmark name and file path) under
        /// outputPath. It is refreshed before each lookup.
        /// </summary>
        Xml_ResponsePoint xml_ResponsePoint = null;
        /// <summary>
        /// 文件夹名称
        /// </summary>
        string folderName = "目录1";
        /// <summary>
        /// 文件名称
        /// </summary>
        string fileName = "文件1";
        /// <summary>
        /// 当前所在节点的包组路径
        /// </summary>
        string currentPackGroupPath = string.Empty;
        /// <summary>
        /// Path of the empty template document that IniTreeNode creates under the purchase
        /// directory.
        /// </summary>
        string templateFilePath = string.Empty;
        /// <summary>
        /// Root folder that every relative tree path is appended to. Paths such as outputPath +
        /// "ProjA\\P01" assume it ends with a directory separator.
        /// </summary>
        string outputPath = string.Empty;
        /// <summary>
        /// Relative path of the node just edited, set by AfterLabelEdit, or the Dir_Url of the file
        /// just opened. CreateFolder, CreateFile and UpdateNode read it.
        /// </summary>
        string currentPath = string.Empty;

        // 当前选中节点
        TreeNode currentNode = null;
        /// <summary>
        /// 是否为文件夹
        /// </summary>
        bool isFolder = false;
        /// <summary>
        /// Set when the clicked node's Dir_Attr is "01" or when an untagged node has a tag; passed
        /// to the menu as its second flag.
        /// </summary>
        bool isTenderFile = false;
        /// <summary>
        /// True only while a rename is in progress. AfterLabelEdit then moves the existing
        /// directory or file instead of creating a new one.
        /// </summary>
        bool isNameEdit = false;
        /// <summary>
        /// True for folder nodes, false for file nodes; passed to the menu as its last flag, which
        /// decides whether the export item is enabled.
        /// </summary>
        bool isOutput = false;
        /// <summary>
        /// Edit mode from the constructor. When it is false, the tree gets no context menu, opened
        /// documents are locked, and selecting a quota never creates a response point.
        /// </summary>
        bool isEdit = false;
        /// <summary>
        /// 文件相对路径
        /// </summary>
        IList<string> pathList = new List<string>();

        /// <summary>
        /// 响应点所在的项目标的包组
        /// </summary>
        TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string[,]> projInfo = null;

        /// <summary>
        /// Node highlighted by the previous double-click. Its colours are reset before the next
        /// file is highlighted.
        /// </summary>
        TreeNode oldNode = null;
        /// <summary>
        /// Framework folder of the project being loaded. It is recomputed inside the package loop
        /// and then tested after the loop to decide whether a browse node is added.
        /// </summary>
        string frameworkFilePath = String.Empty;
        string qualificationFilePath = String.Empty;

        /// <summary>
        /// Quota panel docked into p_Right. It is created on the first DisplayPurchaseFile call,
        /// and until then the quota colour and count members that use it cannot be called.
        /// </summary>
        Off_Line_Tools.BELBELOR.Ctrl.CtrlPackGroupRatingQuota ctrlPackGroupRatingQuota = null;

        Ctrl_BidOpen_New ctrl_BidOpen_New = null;

        /// <summary>
        /// Business-layer accessor for project items, created on first use by CreateTenderFile.
        /// </summary>
        ZENROVIA.BLL.BLL_T_4_Proj_Items bll_T_4_Proj_Items = null;
        /// <summary>
        /// Set from the IS_DS column of the opened package group; "1" makes the double-click
        /// handler show Ctrl_BidOpen_Ds instead of Ctrl_BidOpen_New.
        /// </summary>
        bool t_isDsgp = false;
        Ctrl_BidOpen_Ds ctrl_BidOpen_Ds = null;
        #endregion

        #region 事件
        /// <summary>
        /// Raised by the copy menu item with the current node's path after its suffix has been
        /// stripped, once Word has been saved and quit.
        /// </summary>
        public event EventHandler<TArgs<string>> CopyClick;
        /// <summary>
        /// Raised when a bid-opening file is opened, with a one-row array holding the package
        /// group's name and id as returned by GetPackgroupInfo.
        /// </summary>
        public event EventHandler<TArgs<string[,]>> OpenBidClick;
        public event EventHandler SetBookmarkData;

        /// <summary>
        /// Progress events for CreateTenderFile: the maximum is the number of files of one package
        /// group, and one step is raised per merged file.
        /// </summary>
        public event EventHandler<TELDARA.ARGS.TArgs<Int32>> SetTenderFileProcessMaxValue;
        public event EventHandler SetTenderFileProcessValue;
        public event EventHandler<TArgs<string>> SetPromptMessage;
        /// <summary>
        /// Each raiser passes a null sender and does nothing when no handler is attached.
        /// </summary>
        private void OnSetTenderFileProcessMaxValue(TELDARA.ARGS.TArgs<Int32> e)
        {
            if (this.SetTenderFileProcessMaxValue != null)
                this.SetTenderFileProcessMaxValue(null, e);
        }
        private void OnSetTenderFileProcessValue()
        {
            if (this.SetTenderFileProcessValue != null)
                this.SetTenderFileProcessValue(null, null);
        }
        private void OnSetPromptMessage(TELDARA.ARGS.TArgs<string> e)
        {
            if (this.SetPromptMessage != null)
                this.SetPromptMessage(null, e);
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent must run before RegisterEvent, which hooks tvDir and p_Middle.
        /// outputPath must be assigned before IniClass, because Xml_ResponsePoint is built from it.
        /// </summary>
        public CtrlTenderFile(string outputPath, bool isEdit)
        {
            this.InitializeComponent();
            this.outputPath = outputPath;
            this.isEdit = isEdit;
            this.RegisterEvent();

            this.IniClass();
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 生成投标文件
        /// </summary>
        public void CreateTenderFile()
        {
            //生成除框架协议文件、采购文件和资格文件外各包组节点的投标文件
           foreach (TreeNode packageNode in tvDir.Nodes[0].Nodes)
           {
               // Works on the children of the first root node. Package folders whose stripped
               // label equals the framework, purchase or qualification name are skipped, so only
               // package-group nodes produce a merged file.
               if (FileterFilePath(packageNode.Text).Equals(setting.FrameworkFileName) ||
                   FileterFilePath(packageNode.Text).Equals(setting.PurchaseFileName) ||
                   FileterFilePath(packageNode.Text).Equals(setting.QualificationFileName))
                    continue;


                //获取要生成投标文件包节点对应的路径集合
                pathList.Clear();
                // pathList is a shared field, so it is cleared and then refilled in tree order
                // with the Dir_Url of every editable file under this package.
                GetTenderFilePathList(packageNode);

                string groupNode = packageNode.Text;

                string groupName = packageNode.Name;
                // Matches the node Text against PackGroup_Nm and the node Name against
                // Proj_Items_Id. Each value passes through EscapeSqlValue because the condition is
                // built by string formatting.
                string strWhere = string.Format(" Proj_Id = '{0}' and PackGroup_Nm = '{1}' and Proj_Items_Id = '{2}'", EscapeSqlValue(ComControlClass.pProjectID), EscapeSqlValue(groupNode), EscapeSqlValue(groupName));
                if (bll_T_4_Proj_Items == null)
                    bll_T_4_Proj_Items = new ZENROVIA.BLL.BLL_T_4_Proj_Items();
                DataSet ds = bll_T_4_Proj_Items.GetList(strWhere);

                // The first matching row's Proj_Items_Id names the output file: outputPath
                // "D:\\out\\" and id "P01" give "D:\\out\\P01.doc".
                string packGroupId = ds.Tables[0].Rows[0]["Proj_Items_Id"].ToString();

                string fullFilePath = string.Format("{0}{1}.doc", this.outputPath, packGroupId);
                // Any earlier merge result is deleted and an empty file is created and closed at
                // once, so Word opens a blank document as the Main target.
                if (File.Exists(fullFilePath))
                    File.Delete(fullFilePath);
                FileStream fs = new FileStream(fullFilePath, FileMode.Create, FileAccess.ReadWrite);
                fs.Close();
                // Progress is started only when there is at least one file to merge; an empty
                // package still produces an empty document.
                if (pathList.Count != 0)
                {
                    this.OnSetTenderFileProcessMaxValue(new TELDARA.ARGS.TArgs<Int32>(pathList.Count));
                    this.OnSetPromptMessage(new TELDARA.ARGS.TArgs<string>(string.Format("正在处理：{0}", groupNode)));
                }
                if (wc_Chind == null)
                    wc_Chind = new WordClass();
                wc_Chind.LoadDocument(fullFilePath, TELDARA.ENUM.OfficeEnums.OfficeType.Main);
                foreach (string item in pathList)
                {
                    // Builds the child file path from outputPath, the package's stripped tree path
                    // and the stored Dir_Url: "D:\\out\\" + "ProjA\\P01" + "\\" + "Bid\\F1" +
                    // ".doc" gives "D:\\out\\ProjA\\P01\\Bid\\F1.doc".
                    string childPath = string.Format("{0}{1}\\{2}.doc", this.outputPath, FileterFilePath(packageNode.FullPath), item).Replace('\\', Path.DirectorySeparatorChar);
                    wc_Chind.LoadDocument(childPath, TELDARA.ENUM.OfficeEnums.OfficeType.Child);

                    // A file flagged as new has all of its text bolded in the child copy before it
                    // is copied, so the merged document shows it in bold.
                    if (this.xml_NewFileShow.SelectNewFileShow(FileterFilePath(packageNode.FullPath) + "\\" + item))
                    {
                        wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Child].SelectAll();
                        wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Child].SelectionRange.Bold();

                    }
                    // Copies the whole child document and pastes it after the last line of the
                    // main document, waiting one second after the copy and again after the paste.
                    // The child is closed before the next file, so files are appended in pathList
                    // order.
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Child].Activate();
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Child].CopyAll();
                    Thread.Sleep(1000);
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Main].Activate();
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Main].GotoLastLine();
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Main].Paste();
                    Thread.Sleep(1000);
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Child].Close();

                    if (pathList.Count != 0)
                        this.OnSetTenderFileProcessValue();
                }
                // After the last file, the child slot is cleared, the main document is saved and
                // Word quits. The wrapper is nulled so the next package starts with a new
                // WordClass.
                wc_Chind.ClearDocument(TELDARA.ENUM.OfficeEnums.OfficeType.Child);
                wc_Chind.SaveQuit();
                wc_Chind = null;
             }
        }

        /// <summary>
        /// Depth-first search for the first file node (If_Word "01"). Folder nodes (If_Word "02")
        /// and untagged nodes are searched recursively. The check at the top of the loop returns as
        /// soon as an earlier sibling's subtree has produced a match. Returns null when the subtree
        /// holds no file.
        /// </summary>
        private TreeNode DefaultOpenFirst(TreeNode pNode)
        {
            TreeNode node = null;
            foreach (TreeNode curchnode in pNode.Nodes)
            {
                if (node != null)
                    return node;
                BidDir bd = curchnode.Tag as BidDir;
                if (bd != null)
                {
                    if (bd.If_Word == "01")
                        return curchnode;
                    else if (bd.If_Word == "02")
                        node = this.DefaultOpenFirst(curchnode);

                }
                else
                    node = this.DefaultOpenFirst(curchnode);
            }
            return node;
        }
        /// <summary>
        /// Each name is a target path relative to outputPath, such as "ProjA\\P02". A file node
        /// overwrites the same-named .doc in each target, but only where that file already exists.
        /// A folder node copies its .doc files into the matching places under the target package.
        /// </summary>
        public void CopyFile(IList<string> names)
        {
            BidDir bd = currentNode.Tag as BidDir;
            if (bd != null)
            {
                string olderFile = FileterFilePath(currentNode.FullPath);
                olderFile = string.Format("{0}{1}", outputPath, olderFile).Replace('\\', Path.DirectorySeparatorChar);
                foreach (string item in names)
                {
                    // Target path: outputPath + name + "\\" + Dir_Url, for example
                    // "D:\\out\\ProjA\\P02\\Bid\\F1" before ".doc" is added.
                    string path = string.Format("{0}{1}\\{2}", outputPath, item, bd.Dir_Url).Replace('\\', Path.DirectorySeparatorChar);
                    if (bd.If_Word == "01")
                    {
                        if (File.Exists(path + ".doc"))
                            File.Copy(olderFile + ".doc",
                                path + ".doc",true);
                    }
                    else
                    {
                        // "ProjA\\P02" splits into ["ProjA", "P02"], and data[1] ("P02") is passed
                        // on as the target package group name.
                        string[] data = item.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);

                        CopyDirFile(olderFile, data[1]);
                    }
                }
            }
        }

        /// <summary>
        /// 复制文件夹中的文件
        /// </summary>
        /// <param name="folderPath"></param>
        private void CopyDirFile(string folderPath,string packgroupName)
        {
            // Walks the folder recursively. Each file with the exact extension ".doc" is mapped to
            // the same relative place under the target package and copied over the existing target
            // only when that target already exists.
            string[] files = Directory.GetFiles(folderPath);
            foreach (string file in files)
            {
                string extension = Path.GetExtension(file);
                if(!extension.Equals(".doc"))
                    continue;
                int index = file.IndexOf(currentPackGroupPath.Replace('\\', Path.DirectorySeparatorChar));
                if (index > -1)
                {
                    // Takes what follows the current package path and its separator. With
                    // currentPackGroupPath "ProjA\\P01" and file
                    // "D:\\out\\ProjA\\P01\\Bid\\F1.doc", fileChilPath is "Bid\\F1.doc".
                    string fileChilPath = file.Substring(index + currentPackGroupPath.Length + 1);

                    string[] dataArray = currentPackGroupPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    // The second segment of the package path is replaced by the target group, so
                    // ["ProjA", "P01"] becomes ["ProjA", "P02"]. The path is rebuilt with trailing
                    // separators into "D:\\out\\ProjA\\P02\\Bid\\F1.doc".
                    dataArray[1] = packgroupName;
                    string tempPath=string.Empty;
                    foreach (string item in dataArray)
                    {
                        tempPath += item + "\\";
                    }
                    tempPath = (outputPath + tempPath + fileChilPath).Replace('\\', Path.DirectorySeparatorChar);

                    if(File.Exists(tempPath))
                        File.Copy(file,tempPath,true);
                }
            }
            // Recurses into each subfolder with the same target group, so nested folders are
            // copied the same way.
            string[] folders = Directory.GetDirectories(folderPath);
            foreach (string item in folders)
            {
                CopyDirFile(item, packgroupName);
            }
        }

       /// <summary>
        /// 获取选中的评审指标
       /// </summary>
       /// <returns></returns>
        public T_4_Rating_Quota GetSelectQuota()
        {
            // Returns null when the quota panel has not been built yet, that is before
            // DisplayPurchaseFile.
            if (this.ctrlPackGroupRatingQuota != null)
                return this.ctrlPackGroupRatingQuota.GetSelectData();
            
            return null;
        }

        /// <summary>
        /// 设置响应点标题颜色
        /// </summary>
        public Color RatingQuotaMarkColor
        {
            // Write-only; it forwards the colour to the quota panel, which must already exist.
            set
            {
                this.ctrlPackGroupRatingQuota.RatingQuotaMarkColor = value;
            }
        }

        /// <summary>
        /// 清除响应点标题颜色
        /// </summary>
        /// <param name="args"></param>
        public void ClearRatingQuotaMarkColor(params string[] args)
        {
            // Forwards the given quota keys to the quota panel; needs DisplayPurchaseFile to have
            // run.
            this.ctrlPackGroupRatingQuota.ClearRatingQuotaMarkColor(args);
        }

        /// <summary>
        /// 加载投标文件
        /// </summary>
        /// <param name="projInfo"></param>
        public void DisplayPurchaseFile(TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string[,]> projInfo)
        {
            // Builds or reuses the quota panel, attaches the selection handler and loads quotas
            // with an empty filter before docking the panel on the right.
            if (this.ctrlPackGroupRatingQuota == null)
                this.ctrlPackGroupRatingQuota = new Off_Line_Tools.BELBELOR.Ctrl.CtrlPackGroupRatingQuota(false);
            String projectId = String.Empty;
            this.ctrlPackGroupRatingQuota.SelectRatingQuota += new EventHandler<TELDARA.ARGS.TArgs<string>>(ctrlPackGroupRatingQuota_SelectRatingQuota);
            this.ctrlPackGroupRatingQuota.LoadPackGroupRatingQuota(string.Empty);
            this.ctrlPackGroupRatingQuota.Dock = DockStyle.Fill;
            this.p_Right.Controls.Add(this.ctrlPackGroupRatingQuota);

            //显示响应点颜色
            ResponsePoint responsePoint = new ResponsePoint();
            // Loads the current user's response points for this project and hands them to the
            // quota panel, which marks quotas that already have one.
            responsePoint.ProjectID = ComControlClass.pProjectID;
            responsePoint.UserID = UserInfo.myUser.UID;
            IList<ResponsePoint> list = this.xml_ResponsePoint.SelectResponsePoint(responsePoint);
            this.ctrlPackGroupRatingQuota.LoadRatingQuotaMarkColor(list);

            // Created once and kept across later calls; BindFolderNode and the click handlers read
            // it.
            if (this.xml_NewFileShow == null)
                this.xml_NewFileShow = new Xml_NewFileShow(this.outputPath);
            this.projInfo = projInfo;
            // Each key is a project folder name under outputPath. Each value is a two-column array
            // of package groups, where column 0 is used as the folder id and column 1 as the node
            // Name.
            foreach (KeyValuePair<string, string[,]> item in projInfo.Dictionary)
            {
                TreeNode projectNode = new TreeNode();
                projectNode.Name = "Project";
                projectNode.Text = item.Key;
                string[,] data = item.Value;
                // 加载 投标文件目录数据
                string projectPath = string.Format("{0}{1}\\", outputPath, item.Key).Replace('\\', Path.DirectorySeparatorChar);
                // The project's purchase directory supplies the template directory XML that every
                // package's tender folder is seeded from.
                string purchasePath = string.Format("{0}{1}\\", projectPath, setting.PurchaseFileName).Replace('\\', Path.DirectorySeparatorChar);
                m_XmlBidDir = new XmlBidDir(purchasePath);

                // data.Length counts every cell of the two-column array, so halving it gives the
                // row count: a 3x2 array has Length 6 and yields rows 0, 1 and 2.
                for (int i = 0; i < data.Length / 2; i++)
                {
                    string packGroupId = data.GetValue(i, 0).ToString();
                    string packGroupName = data.GetValue(i, 1).ToString();
                    string path = string.Format("{0}{1}\\{2}\\", outputPath, item.Key, packGroupId).Replace('\\', Path.DirectorySeparatorChar);

                    TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> mgr = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                    // Selects the purchase entries whose If_Bidtender_file is "1"; only these are
                    // copied into a new tender folder.
                    mgr["If_Bidtender_file"] = "1";
                    IList < BidDir > bidDirLst = m_XmlBidDir.SelectBidDirListByConditions(mgr);

                    string tenderPath = string.Format("{0}{1}\\", path, setting.TenderFileName).Replace('\\', Path.DirectorySeparatorChar);
                    // The tender folder is seeded only the first time it is missing. Later loads
                    // reopen the existing XML, so edits already made are kept.
                    if (!TELDARA.IO.FileDirectory.DirectoryInstance.Exists(tenderPath))
                    {
                        TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(tenderPath);
                        m_TenderFile = new XmlBidDir(tenderPath);
                        // New root entry of the tender tree: an empty ParentID makes BindTopNode
                        // pick it up, and If_Word "02" binds it as a folder.
                        BidDir newBidDir = new BidDir();
                        newBidDir.UUID = Guid.NewGuid().ToString();
                        newBidDir.ID = Guid.NewGuid().ToString();
                        newBidDir.ParentID = "";
                        newBidDir.If_Word = "02";
                        newBidDir.Dir_Attr = "01";
                        newBidDir.Node_Attr = "03";
                        newBidDir.If_Bidtender_file = "0";
                        newBidDir.Dir_Url = setting.TenderFileName;
                        newBidDir.Remark = setting.TenderFileName;
                        m_TenderFile.AddBidDir(newBidDir);

                        foreach (BidDir bd in bidDirLst)
                        {
                            TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> mgr2 = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                            mgr2["Dir_ID"] = bd.ParentID;
                            IList<BidDir> thisBidDirLst = m_XmlBidDir.SelectBidDirListByConditions(mgr2);
                            // When an entry's parent is the purchase root, it is re-parented to
                            // the new tender root and its directory is copied from the project
                            // folder into the tender folder.
                            if (thisBidDirLst.Count > 0 && thisBidDirLst[0].Remark == setting.PurchaseFileName)
                            {
                                bd.ParentID = newBidDir.ID;
                                TELDARA.IO.FileDirectory.DirectoryInstance.Copy((projectPath + bd.Dir_Url).Replace('\\', Path.DirectorySeparatorChar), tenderPath, true);
                            }
                            // Rewrites the purchase prefix of Dir_Url to the tender name. With
                            // purchase "Buy", tender "Bid" and Dir_Url "Buy\\Sec", the index is 0
                            // and the result is "Bid" + "\\Sec" = "Bid\\Sec".
                            int index = bd.Dir_Url.IndexOf(setting.PurchaseFileName);
                            if (index > -1)
                                bd.Dir_Url = setting.TenderFileName + bd.Dir_Url.Substring(index + setting.PurchaseFileName.Length);

                            // Copied entries get Dir_Attr "01". Such files get the unlocked image,
                            // are unlocked when opened in edit mode and are included by
                            // GetTenderFilePathList.
                            bd.Dir_Attr = "01";
                            this.m_TenderFile.AddBidDir(bd);

                        }

                    }
                    else
                        this.m_TenderFile = new XmlBidDir(tenderPath);

                    // The same project-level folder is computed on every package row. It is
                    // created and seeded only when missing, so reloading never copies the model
                    // document again.
                    frameworkFilePath = string.Format("{0}{1}\\{2}\\", outputPath, item.Key, setting.FrameworkFileName).Replace('\\', Path.DirectorySeparatorChar);
                    if (!TELDARA.IO.FileDirectory.DirectoryInstance.Exists(this.frameworkFilePath))
                    {
                        TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(this.frameworkFilePath);
                        TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> fMgr = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                        fMgr["If_Bidtender_file"] = "2";
                        IList<BidDir> fbdlist = m_XmlBidDir.SelectBidDirListByConditions(fMgr);
                        if (fbdlist.Count > 0)
                        {
                            BidDir modelbd = fbdlist[0];
                            string modelbdPath = Path.Combine(projectPath, modelbd.Dir_Url + ".doc");
                            string newPath = this.frameworkFilePath + modelbd.Name + ".doc";
                            // Copies the first entry flagged "2" from the project folder into the
                            // new framework folder, named by that entry's Name.
                            File.Copy(modelbdPath, newPath);
                        }
                    }

                    // Must be set before BindTopNode, because BindFolderNode uses it to build the
                    // relative paths it checks against the new-file store.
                    this.currentPackGroupPath = string.Format("{0}\\{1}", item.Key, packGroupId);

                    // The package node's non-empty Name is what GetPackgroupInfo stops at when
                    // walking up from a file node. Its Text is the folder id that tree paths are
                    // built from.
                    TreeNode packageNode = new TreeNode();
                    packageNode.Name = packGroupName;
                    packageNode.Text = packGroupId;
                    this.BindTopNode(packageNode, this.m_TenderFile);
                    packageNode.ExpandAll();
                    projectNode.Nodes.Add(packageNode);
                    projectNode.ExpandAll();
                }
                // Marks every purchase entry with Dir_Attr "02", so purchase files get the locked
                // image, are locked when opened and are skipped when tender files are merged.
                IList<BidDir> bidDirList = m_XmlBidDir.SelectBidDirList();
                foreach (BidDir modelbd in bidDirList)
                {
                    TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> fMgr = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                    fMgr["Dir_ID"] = modelbd.ID;
                    TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> fMgr2 = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                    fMgr2["Dir_Attr"] = "02";
                    m_XmlBidDir.UpdateBidDir(fMgr, fMgr2);
                }
                // Binds the purchase tree under the project node. BindTopNode inserts it at index
                // 0, ahead of the package nodes.
                BindTopNode(projectNode, m_XmlBidDir);
                // Adds a browse node for the framework file at index 1, right after the purchase
                // tree. Its tag and child exist only in the tree and are never written to any XML.
                if (TELDARA.IO.FileDirectory.DirectoryInstance.Exists(frameworkFilePath))
                {
                    TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> fMgr = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                    fMgr["If_Bidtender_file"] = "2";
                    IList<BidDir> fbdlist = m_XmlBidDir.SelectBidDirListByConditions(fMgr);
                    if (fbdlist.Count > 0)
                    {
                        BidDir modelbd = fbdlist[0];
                        TreeNode frameworkDirNode = new TreeNode();// 框架协议文件（浏览）Nodes[1]->子节点
                        frameworkDirNode.Name = "frameworkDir";
                        frameworkDirNode.Text = setting.FrameworkFileName + "（浏览）";
                        BidDir nodeBd = new BidDir();
                        nodeBd.UUID = Guid.NewGuid().ToString();
                        nodeBd.ID = Guid.NewGuid().ToString();
                        nodeBd.ParentID = "";
                        nodeBd.If_Word = "02";
                        nodeBd.Dir_Attr = "01";
                        nodeBd.Node_Attr = "03";
                        nodeBd.If_Bidtender_file = "2";
                        nodeBd.Dir_Url = setting.FrameworkFileName;
                        nodeBd.Remark = setting.FrameworkFileName;
                        frameworkDirNode.Tag = nodeBd;
                        BindFrameworkFileNode(frameworkDirNode, modelbd.Name, nodeBd.ID);
                        projectNode.Nodes.Insert(1, frameworkDirNode);
                    }
                }
                tvDir.Nodes.Add(projectNode);
                // 默认打开左侧第一个文件
                currentNode = this.DefaultOpenFirst(this.tvDir.Nodes[0]);
                this.tvDir_NodeMouseDoubleClick(null, new TreeNodeMouseClickEventArgs(currentNode, MouseButtons.Left, 0, 0, 0));
            }
        }
        /// <summary>
        /// 绑定框架协议文件节点
        /// </summary>
        private void BindFrameworkFileNode(TreeNode node, string fileName, String parentId)
        {
            TreeNode childNode = new TreeNode();
            childNode.Name = "";
            childNode.Text = fileName;
            BidDir nodeBd = new BidDir();
            nodeBd.UUID = Guid.NewGuid().ToString();
            nodeBd.ID = Guid.NewGuid().ToString();
            nodeBd.ParentID = parentId;
            nodeBd.If_Word = "01";
            nodeBd.Dir_Attr = "01";
            nodeBd.Node_Attr = "03";
            nodeBd.If_Bidtender_file = "2";
            nodeBd.Dir_Url = setting.FrameworkFileName+"\\"+fileName;
            nodeBd.Remark = fileName;
            BindFileNodeImage(childNode, false);
            childNode.Tag = nodeBd;
            node.Nodes.Add(childNode);
        }

        /// <summary>
        /// 绑定资格文件节点
        /// </summary>
        private void BindQualificationFileNode(TreeNode node, string fileName,string parentId)
        {
            // Same shape as the framework node, but with If_Bidtender_file "3" and the
            // qualification folder as the Dir_Url prefix.
            TreeNode childNode = new TreeNode();
            childNode.Name = "";
            childNode.Text = fileName;
            BidDir nodeBd = new BidDir();
            nodeBd.UUID = Guid.NewGuid().ToString();
            nodeBd.ID = Guid.NewGuid().ToString();
            nodeBd.ParentID = parentId;
            nodeBd.If_Word = "01";
            nodeBd.Dir_Attr = "01";
            nodeBd.Node_Attr = "03";
            nodeBd.If_Bidtender_file = "3";
            nodeBd.Dir_Url = setting.QualificationFileName + "\\" + fileName;
            nodeBd.Remark = fileName;
            BindFileNodeImage(childNode, false);
            childNode.Tag = nodeBd;
            node.Nodes.Add(childNode);
        }
        /// <summary>
        /// 选中评审指标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrlPackGroupRatingQuota_SelectRatingQuota(object sender, TArgs<string> e)
        {
            // Runs only while a Word wrapper exists. The selected quota's group and the name
            // "响应点_" + argument look up a stored response point. If one is found, its document is
            // opened and the bookmark selected; otherwise edit mode creates one through
            // SetResponsePoint. Errors are shown in a message box.
            try
            {
                if (this.wc_Chind != null)
                {
                    this.xml_ResponsePoint.Refresh();
                    ResponsePoint resPoint = new ResponsePoint();
                    resPoint.UserID = UserInfo.myUser.UID;
                    resPoint.ProjectID = ComControlClass.pProjectID;

                    // 当前选中的评审指标
                    T_4_Rating_Quota rq = this.ctrlPackGroupRatingQuota.GetSelectData();
                    resPoint.GroupPack = rq.PackGroup_Id;

                    resPoint.ResponsePointName = string.Format("{0}_{1}", "响应点", e.Arg1);

                    string path = this.xml_ResponsePoint.SelectResponsePointPath(resPoint);

                    if (!string.IsNullOrEmpty(path))
                    {
                        // When the stored path differs from the open document, the current
                        // document is saved and closed first. The target is then loaded into
                        // p_Middle at the panel's current size.
                        if (!path.Equals(this.wc_Chind.FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Parent)))
                        {
                            // 关闭当前响应点
                            if(this.wc_Chind.IsOpen)
                                this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].SaveClose(this.wc_Chind.FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Parent));

                            // 打开需定位到的响应点
                            this.wc_Chind.LoadDocument(path, this.p_Middle.Handle.ToInt32(), new System.Drawing.Rectangle(0, 0, this.p_Middle.Bounds.Width, this.p_Middle.Bounds.Height), TELDARA.ENUM.OfficeEnums.OfficeType.Parent);
                            this.wc_Chind.IsVisible = true;
                        }
                        // Bookmarks are looked up by the group "响应点" and the quota argument; when
                        // none is found, the document stays open without a selection.
                        TELDARA.OFFICE.MyWord.Interface.IDocumentRange rangeChind = this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].DocumentBookMarks.FindBookmarkRange("响应点",e.Arg1);
                        if(rangeChind!=null)
                            rangeChind.Select();

                    }
                    else 
                    {
                        if(this.isEdit)
                            this.SetResponsePoint();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"投标文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        /// <summary>
        /// 设置响应点
        /// </summary>
        public void SetResponsePoint()
        {
            // Requires an open document and a built quota panel. Each rule violation raises an
            // Exception whose message the caller shows.
            if (this.wc_Chind == null||!this.wc_Chind.IsOpen)
                throw new Exception("请选择需设置响应点的Word文件");
            if (this.ctrlPackGroupRatingQuota != null)
            {
                this.xml_ResponsePoint.Refresh();
                ResponsePoint resPoint = new ResponsePoint();
                resPoint.UserID = UserInfo.myUser.UID;
                resPoint.ProjectID = ComControlClass.pProjectID;

                // 当前选中的评审指标
                T_4_Rating_Quota rq = this.ctrlPackGroupRatingQuota.GetSelectData();
                resPoint.GroupPack = rq.PackGroup_Id;
                resPoint.ResponsePointName = string.Format("{0}_{1}", "响应点", rq.Quota_Nm);

                string path = this.xml_ResponsePoint.SelectResponsePointPath(resPoint);

                // A response point already stored for this user, project, group and quota is
                // rejected instead of being added twice.
                if (!string.IsNullOrEmpty(path))
                {
                    throw new Exception("该响应点已设置！");
                }
                string grpPack=string.Empty;
                string grpPackNm=string.Empty;
                // The package group is found by walking up from currentNode. It must equal the
                // quota's PackGroup_Id, so a quota can only be tied to a file of its own package.
                this.GetPackgroupInfo(out grpPack,out grpPackNm);
                if(!grpPack.Equals(rq.PackGroup_Id))
                    throw new Exception("请设置对应包组的响应点");

                // An existing bookmark with no stored record asks whether to move it. Choosing No
                // leaves both the bookmark and the XML unchanged.
                if (this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].DocumentBookMarks.FindBookmarkRange("响应点", rq.Quota_Nm) != null)
                {
                    DialogResult result = MessageBox.Show("已存在此响应点标签，是否更新响应点位置?", "投标文件", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.No)
                        return;
                }
                ResponsePoint response = new ResponsePoint();
                response.UserID = UserInfo.myUser.UID;
                response.ProjectID = ComControlClass.pProjectID;
                response.GroupPack = grpPack;
                response.ResponsePointName = string.Format("{0}_{1}", "响应点", rq.Quota_Nm);
                response.FilePath = this.wc_Chind.FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Parent);
                // The bookmark is inserted before the record is saved, and the quota is then
                // coloured through the RatingQuotaMarkColor setter.
                this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].DocumentBookMarks.InsertBookmark("响应点", rq.Quota_Nm, true);
                this.xml_ResponsePoint.AddResponsePoint(response);
                this.RatingQuotaMarkColor = Color.Bisque;
                MessageBox.Show("响应点设置成功", "投标文件");
            }
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// Binds the entries with an empty Parent_Dir_ID as the top level under pNode. Tender and
        /// purchase roots get a suffix that FileterFilePath later strips from paths. The purchase
        /// root is inserted first and left collapsed; all others are appended and expanded.
        /// </summary>
        private void BindTopNode(TreeNode pNode, XmlBidDir xml)
        {
            // 绑定 pNode本级的目录 Dir_ID = parent_Dir_ID

            TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> mgr = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            mgr["Parent_Dir_ID"] = string.Empty;
            IList<BidDir> modelbdList = xml.SelectBidDirListByConditions(mgr);
            foreach (BidDir modelbd in modelbdList)
            {
                TreeNode curNode = new TreeNode();
                if (modelbd.Remark.Equals(setting.TenderFileName))
                {
                    curNode.Text = modelbd.Remark + "（编辑）";
                }
                else if (modelbd.Remark.Equals(setting.PurchaseFileName))
                {
                    curNode.Text = modelbd.Remark + "（浏览）";
                }
                else
                    curNode.Text = modelbd.Remark;
                curNode.Tag = modelbd;
                if (modelbd.If_Word == "02")
                    BindFolderNodeImage(curNode);
                // 绑定 curNode.Text 目录下的所有子目录及文件（本级）
                this.BindFolderNode(curNode, modelbd.ID, xml);
                // The test is on the displayed text, so any top-level label that contains the
                // purchase name is also moved to the front.
                if (curNode.Text.Contains(setting.PurchaseFileName))
                {
                    pNode.Nodes.Insert(0, curNode);
                    curNode.Collapse();
                }
                else
                {
                    curNode.ExpandAll();
                    pNode.Nodes.Add(curNode);
                }
            }
        }

        /// <summary>
        /// Recursively binds the children of one directory entry. Folders are filled before they
        /// are added, and files go through BindFileNode.
        /// </summary>
        private void BindFolderNode(TreeNode pNode, string parentDirID, XmlBidDir xml)
        {
            TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> mgr = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            mgr["Parent_Dir_ID"] = parentDirID;
            IList<BidDir> modelbdList = xml.SelectBidDirListByConditions(mgr);
            foreach (BidDir modelbd in modelbdList)
            {
                TreeNode curNode = new TreeNode();
                // 判断该文件是否是新的状态
                string relativePath = string.Format("{0}\\{1}", this.currentPackGroupPath, modelbd.Dir_Url);
                if (xml_NewFileShow.SelectNewFileShow(relativePath))
                    curNode.ForeColor = Color.Blue;

                curNode.Text = modelbd.Remark;
                curNode.Tag = modelbd;
                if (modelbd.If_Word.Equals("02"))
                {
                    BindFolderNodeImage(curNode);
                    BindFolderNode(curNode, modelbd.ID, xml);
                    pNode.Nodes.Add(curNode);
                }
                else
                    BindFileNode(pNode, curNode);
            }
        }
        /// <summary>
        /// Expects a BidDir tag. Dir_Attr "01" gets the plain file image, and any other value gets
        /// the locked image.
        /// </summary>
        private void BindFileNode(TreeNode pNode, TreeNode cNode)
        {
            BidDir bd = cNode.Tag as BidDir;
            if (bd.Dir_Attr == "01")
                BindFileNodeImage(cNode, false);
            else
                BindFileNodeImage(cNode, true);
            pNode.Nodes.Add(cNode);
        }
        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegisterEvent()
        {
            // All tree and panel handlers are attached here once, from the constructor.
            this.tvDir.AfterLabelEdit += new NodeLabelEditEventHandler(tvDir_AfterLabelEdit);
            this.tvDir.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvDir_NodeMouseClick);
            this.tvDir.MouseClick += new MouseEventHandler(tvDir_MouseClick);
            this.tvDir.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvDir_NodeMouseDoubleClick);
            this.p_Middle.Resize += new EventHandler(p_Middle_Resize);
        }
        /// <summary>
        /// 初始化类
        /// </summary>
        private void IniClass()
        {
            // Each helper is created only when missing, so a second call neither replaces the menu
            // nor attaches its handler twice.
            if (this.m_PurchaseFileMenu == null)
            {
                this.m_PurchaseFileMenu = new TenderFileMenu();
                this.m_PurchaseFileMenu.ItemClicked += new EventHandler<TArgs<string>>(m_PurchaseFileMenu_ItemClicked);
            }
            if (this.setting == null)
                this.setting = new BidDirSetting();
            if (this.xml_BidOpen == null)
                this.xml_BidOpen = new Xml_BidOpen();
            if (this.xml_ResponsePoint == null)
                this.xml_ResponsePoint = new Xml_ResponsePoint(this.outputPath);
        }
        /// <summary>
        /// 初始化树结构
        /// </summary>
        private void IniTreeNode()
        {
            // Deletes any existing purchase folder recursively and recreates it with an empty
            // template document. It then opens the directory XML under the application folder and
            // seeds a tree with a single purchase root node.
            string purchasePath = string.Format("{0}{1}\\", this.outputPath, setting.PurchaseFileName);
            if (TELDARA.IO.FileDirectory.DirectoryInstance.Exists(purchasePath))
                TELDARA.IO.FileDirectory.DirectoryInstance.Delete(purchasePath, true);
            TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(purchasePath);

            string tenderFile = setting.TemplateName;
            this.templateFilePath = string.Format("{0}{1}.doc", purchasePath, tenderFile);
            if (!File.Exists(this.templateFilePath))
            {
                FileStream fs = new FileStream(templateFilePath, FileMode.Create, FileAccess.ReadWrite);
                fs.Close();
            }

            this.m_XmlBidDir = new XmlBidDir(System.AppDomain.CurrentDomain.BaseDirectory + setting.PurchaseFileName + "\\");
            this.tvDir.Nodes.Clear();
            TreeNode curNode = new TreeNode();
            BindFolderNodeImage(curNode);
            curNode.Text = setting.PurchaseFileName;
            BidDir bd = new BidDir();
            bd.UUID = Guid.NewGuid().ToString();
            bd.ID = Guid.NewGuid().ToString();
            bd.ParentID = "";
            bd.If_Word = "02";
            bd.Dir_Attr = "01";
            bd.Node_Attr = "03";
            bd.If_Bidtender_file = "0";
            bd.Dir_Url = setting.PurchaseFileName;
            bd.Remark = setting.PurchaseFileName;
            curNode.Tag = bd;
            this.tvDir.Nodes.Add(curNode);
            this.m_XmlBidDir.AddBidDir(bd);
        }

        /// <summary>
        /// 创建文件夹节点
        /// </summary>
        private void CreateFolderNode()
        {
            // Only prepares the edit: the new node has no tag until AfterLabelEdit, which reads
            // isFolder and isNameEdit, creates the directory and adds the entry.
            this.isNameEdit = false;
            this.tvDir.LabelEdit = true;
            this.isFolder = true;
            TreeNode folderNode = new TreeNode();
            folderNode.ForeColor = Color.Blue;
            BindFolderNodeImage(folderNode);
            folderNode.Text = this.folderName;
            this.currentNode.Nodes.Add(folderNode);
            this.currentNode.Expand();
            folderNode.BeginEdit();
        }

        /// <summary>
        /// 创建文件节点
        /// </summary>
        private void CreateFileNode()
        {
            this.isNameEdit = false;
            this.tvDir.LabelEdit = true;
            this.isFolder = false;
            // Saves and closes the open document before the new label edit, so CreateFile can load
            // the new file into the Parent slot.
            this.SavaFile(false);
            TreeNode fileNode = new TreeNode();
            BindFileNodeImage(fileNode, false);
            fileNode.Text = this.fileName;
            this.currentNode.Nodes.Add(fileNode);
            this.currentNode.Expand();
            fileNode.BeginEdit();
        }
        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="fileNode"></param>
        private void CreateFolder(TreeNode fileNode)
        {
            // Uses currentPath, which AfterLabelEdit sets just before the call. An existing
            // directory is reported as a duplicate and the node goes back into label edit.
            fileNode.ForeColor = Color.Blue;
            string path = string.Format("{0}{1}\\", this.outputPath, this.currentPath).Replace('\\', Path.DirectorySeparatorChar);
            if (!TELDARA.IO.FileDirectory.DirectoryInstance.Exists(path))
            {
                // The new-file flag is added only once per path, so repeated creation never stores
                // duplicates.
                if (!this.xml_NewFileShow.SelectNewFileShow(currentPath))
                    this.xml_NewFileShow.AddNewFileShow(currentPath);
                TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(path);
                this.AddBidDir(fileNode, this.isFolder);
            }
            else
            {
                MessageBox.Show("此目录下有重名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.tvDir.LabelEdit = true;
                fileNode.BeginEdit();
            }
        }
        /// <summary>
        /// 创建Word文件
        /// </summary>
        /// <param name="fileNode"></param>
        private void CreateFile(TreeNode fileNode)
        {
            fileNode.ForeColor = Color.Blue;
            // outputPath "D:\\out\\" + currentPath "ProjA\\P01\\Bid\\F1" + ".doc" gives
            // "D:\\out\\ProjA\\P01\\Bid\\F1.doc". Its folder is created first so the file can be
            // written.
            string path = string.Format("{0}{1}{2}", this.outputPath, this.currentPath, ".doc").Replace('\\', Path.DirectorySeparatorChar);
            string curPath=Path.GetDirectoryName(path);
            TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(curPath);
            if (!File.Exists(path))
            {
                if (!this.xml_NewFileShow.SelectNewFileShow(currentPath))
                    this.xml_NewFileShow.AddNewFileShow(currentPath);
                // The directory entry is added before the empty file is created, and the new file
                // is then opened in p_Middle.
                this.AddBidDir(fileNode, this.isFolder);

                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                fs.Close();

                if (wc_Chind == null)
                    wc_Chind = new WordClass();
                wc_Chind.LoadDocument(path, this.p_Middle.Handle.ToInt32(), new System.Drawing.Rectangle(0, 0, this.p_Middle.Bounds.Width, this.p_Middle.Bounds.Height), TELDARA.ENUM.OfficeEnums.OfficeType.Parent);
            }
            else
            {
                MessageBox.Show("此目录下已有相同的文件名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.tvDir.LabelEdit = true;
                fileNode.BeginEdit();
            }
        }
        /// <summary>
        /// Depth-first search for an untagged node whose stripped full path equals
        /// currentPackGroupPath. It stops at the first match and returns null when there is none.
        /// </summary>
        private TreeNode GetPackgroupNode(TreeNode pNode)
        {
            TreeNode _curNode = null;
            foreach (TreeNode curNode in pNode.Nodes)
            {
                if (_curNode != null)
                {
                    break;
                }
                if (curNode.Tag == null && FileterFilePath(curNode.FullPath).Equals(currentPackGroupPath))
                    _curNode = curNode;
                else
                    _curNode = this.GetPackgroupNode(curNode);

            }
            return _curNode;
        }
        /// <summary>
        /// 获取节点的相对路径（集合）
        /// </summary>
        /// <param name="pNode"></param>
        private void GetTenderFilePathList(TreeNode pNode)
        {
            // Collects, in tree order, the Dir_Url of every file under pNode. Entries with
            // Dir_Attr "02" are skipped together with their subtrees. Folder entries and untagged
            // nodes are searched recursively.
            foreach (TreeNode curNode in pNode.Nodes)
            {
                BidDir bd = curNode.Tag as BidDir;
                if (bd != null)
                {
                    if(bd.Dir_Attr=="02")
                        continue;
                    if (bd.If_Word == "02")
                        this.GetTenderFilePathList(curNode);
                    else
                        this.GetFilePath(curNode);
                }
                else
                    this.GetTenderFilePathList(curNode);
            }
        }
        private void GetFilePath(TreeNode pNode)
        {
            BidDir bd = pNode.Tag as BidDir;
            if (bd != null)
                this.pathList.Add(bd.Dir_Url);
        }

        /// <summary>
        /// true saves and quits all of Word, drops the wrapper and hides the bid-opening control.
        /// false only saves and closes the Parent document and keeps the wrapper for the next load.
        /// </summary>
        public void SavaFile(bool isOnlySave)
        {
            if (this.wc_Chind != null && this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent] != null)
            {
                if (isOnlySave)
                {
                    this.wc_Chind.SaveQuit();
                    this.wc_Chind = null;

                    if (this.ctrl_BidOpen_New != null)
                        this.ctrl_BidOpen_New.Visible = false;

                }
                else
                    this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].SaveClose(this.wc_Chind.FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Parent));
            }

        }
        /// <summary>
        /// 关闭Word进程
        /// </summary>
        public void CloseWordProcess()
        {
            // Checks the Main and Child slots used while tender files are merged, not the Parent
            // slot that SavaFile checks.
            if (this.wc_Chind != null &&
                (this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Main] != null
                || this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Child] != null))
            {
                this.wc_Chind.SaveQuit();
                this.wc_Chind = null;
            }
        }

        /// <summary>
        /// Maps a tender-tree path to the purchase tree by replacing the first "\\&lt;tender&gt;\\"
        /// with "\\&lt;purchase&gt;\\". For example "ProjA\\P01\\Bid\\F1" becomes
        /// "ProjA\\P01\\Buy\\F1", and the matching node is then searched for depth-first.
        /// </summary>
        TreeNode ReplaceCurrentNode(TreeNode pNode, string nodeFullPath)
        {
            string pPath = string.Format("{0}{1}{2}", "\\", setting.TenderFileName, "\\");
            string mPath = string.Format("{0}{1}{2}", "\\", setting.PurchaseFileName, "\\");
            int index = nodeFullPath.IndexOf(pPath);
            if (index > -1)
            {
                nodeFullPath = nodeFullPath.Remove(index, pPath.Length);
                nodeFullPath = nodeFullPath.Insert(index, mPath);
            }
            TreeNode curNode = null;
            foreach (TreeNode nod in pNode.Nodes)
            {
                if (curNode == null)
                {
                    if (FileterFilePath(nod.FullPath).Equals(nodeFullPath))
                    {
                        return nod;
                    }
                    else
                    {
                        curNode = this.ReplaceCurrentNode(nod, nodeFullPath);
                    }
                }
            }


            return curNode;
        }

        /// <summary>
        /// Adds an entry only when the parent node carries a BidDir; otherwise the node keeps no
        /// tag. Dir_Url is the path after the package path: "ProjA\\P01\\Bid\\New1" with package
        /// "ProjA\\P01" gives "Bid\\New1".
        /// </summary>
        private void AddBidDir(TreeNode currentNode, bool isFolder)
        {

            if (currentNode.Parent != null)
            {
                BidDir parentBd = currentNode.Parent.Tag as BidDir;
                if (parentBd != null)
                {
                    BidDir bd = new BidDir();
                    bd.UUID = Guid.NewGuid().ToString();
                    bd.ID = Guid.NewGuid().ToString();
                    bd.ParentID = parentBd.ID;
                    if (isFolder)
                        bd.If_Word = "02";
                    else
                        bd.If_Word = "01";
                    bd.Dir_Attr = "01";
                    bd.Node_Attr = "03";
                    bd.If_Bidtender_file = "1";
                    int index = FileterFilePath(currentNode.FullPath).IndexOf(currentPackGroupPath + "\\");
                    if (index > -1)
                        bd.Dir_Url = FileterFilePath(currentNode.FullPath).Substring(index + currentPackGroupPath.Length + 1);
                    bd.Remark = currentNode.Text;
                    currentNode.Tag = bd;
                    m_XmlBidDir.AddBidDir(bd);
                }
            }
        }

        /// <summary>
        /// After a rename, moves the new-file flag from the old path to currentPath. It then
        /// recomputes Dir_Url and the remark and updates the matching XML entry, found by its UUID.
        /// </summary>
        private void UpdateNode(string oldPath)
        {
            if (this.xml_NewFileShow.SelectNewFileShow(oldPath))
            {
                this.xml_NewFileShow.DeleteNewFileShow(oldPath);
                this.xml_NewFileShow.AddNewFileShow(this.currentPath);
            }
            BidDir bd = currentNode.Tag as BidDir;
            if (bd != null)
            {
                int index = FileterFilePath(currentNode.FullPath).IndexOf(currentPackGroupPath + "\\");
                if (index > -1)
                    bd.Dir_Url = FileterFilePath(currentNode.FullPath).Substring(index + currentPackGroupPath.Length + 1);

                bd.Remark = currentNode.Text;
                TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> mgr = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                mgr["UUID"] = bd.UUID;
                TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> mgr2 = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                mgr2["Dir_Url"] = bd.Dir_Url;
                mgr2["Dir_Remark"] = currentNode.Text;
                m_XmlBidDir.UpdateBidDir(mgr, mgr2);
            }
        }
        /// <summary>
        /// Deletes recursively: files go through DeleteFileNode, subfolders call back into Delete,
        /// and then the folder's directory, new-file flag, tree node and XML entry are removed.
        /// Every node in the subtree needs a BidDir tag.
        /// </summary>
        private void Delete(TreeNode currentNode)
        {
            BidDir bd = currentNode.Tag as BidDir;
            if (bd.If_Word == "01")
                this.DeleteFileNode(currentNode);
            else
            {
                for (int i = 0; i < currentNode.Nodes.Count; i++)
                {
                    TreeNode curNode = currentNode.Nodes[i];
                    BidDir bdNode = curNode.Tag as BidDir;
                    if (bdNode.If_Word == "02")
                        this.Delete(curNode);
                    else
                        this.DeleteFileNode(curNode);
                    // Each pass removes child 0, so i is stepped back to keep reading index 0:
                    // three children give i 0 → -1 → 0 three times until Count is 0.
                    i--;
                }
                string path = string.Format("{0}{1}", this.outputPath, FileterFilePath(currentNode.FullPath)).Replace('\\', Path.DirectorySeparatorChar);
                TELDARA.IO.FileDirectory.DirectoryInstance.Delete(path, true);

                this.xml_NewFileShow.DeleteNewFileShow(FileterFilePath(currentNode.FullPath));
                currentNode.Remove();
                TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> mgr = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
                mgr["Dir_ID"] = bd.ID;
                m_XmlBidDir.DeleteBidDir(mgr);
            }
        }
        /// <summary>
        /// Deletes the .doc on disk, the new-file flag, the tree node and the XML entry with this
        /// entry's id.
        /// </summary>
        private void DeleteFileNode(TreeNode fileNode)
        {
            BidDir bd = fileNode.Tag as BidDir;
            string path = string.Format("{0}{1}{2}", this.outputPath, FileterFilePath(fileNode.FullPath), ".doc").Replace('\\', Path.DirectorySeparatorChar);
            File.Delete(path);

            // 删除节点
            this.xml_NewFileShow.DeleteNewFileShow(FileterFilePath(fileNode.FullPath));
            fileNode.Remove();
            TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> mgr = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            mgr["Dir_ID"] = bd.ID;
            m_XmlBidDir.DeleteBidDir(mgr);
        }

        /// <summary>
        /// Image 0 is shown normally and image 1 while the folder is selected, both from the
        /// designer's image list.
        /// </summary>
        private  void BindFolderNodeImage(TreeNode node)
        {
            node.ImageIndex = 0;
            node.SelectedImageIndex = 1;
        }

        /// <summary>
        /// Image 3 is used for a plain file and 4 for a locked one. Any label containing "开标一览表"
        /// overrides both with image 5 and red text.
        /// </summary>
        private void BindFileNodeImage(TreeNode node, bool isLock)
        {
            int index = 0;
            if (isLock)
                index = 4;
            else
                index = 3;
            if (node.Text.Contains("开标一览表"))
            {
                index = 5;
                node.ForeColor = Color.Red;
            }
            node.ImageIndex = index;
            node.SelectedImageIndex = index;
        }

        /// <summary>
        /// 获取包组的路径
        /// </summary>
        /// <param name="node"></param>
        private void GetPackGroupPathPath(TreeNode node)
        {
            // Derives the package path from a tagged node by cutting off its Dir_Url and
            // separator. For example "ProjA\\P01\\Bid\\F1" (16 chars) minus "Bid\\F1" (6) minus 1
            // gives "ProjA\\P01". It then reopens m_XmlBidDir on that package's tender folder.
            if (node.Tag is BidDir)
            {
                BidDir bd = node.Tag as BidDir;
              
                if (bd.If_Word != null)
                { int index = FileterFilePath(node.FullPath).IndexOf(bd.Dir_Url);
                if (index > -1)
                {
                    this.currentPackGroupPath = FileterFilePath(node.FullPath).Substring(0, FileterFilePath(node.FullPath).Length - bd.Dir_Url.Length - 1);
                    if (this.m_XmlBidDir != null)
                        this.m_XmlBidDir.Dispose();
                    this.m_XmlBidDir = new Off_Line_Tools.BELBELOR.Cls.XmlBidDir(string.Format("{0}\\{1}\\{2}", this.outputPath, this.currentPackGroupPath, this.setting.TenderFileName).Replace('\\', Path.DirectorySeparatorChar));
                }
            }
            }
            
        }

        /// <summary>
        /// 获取包组信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public void GetPackgroupInfo(out string id, out string name)
        {
            // Walks up from currentNode to the first node with a non-empty Name, which is a
            // package node or the project node. If the root is reached without one, the null
            // parent throws.
            TreeNode curNode = this.currentNode;
            while (true)
            {
                if (!string.IsNullOrEmpty(curNode.Name))
                {
                    id = curNode.Name;
                    name = curNode.Text;
                    break;
                }
                else
                    curNode = curNode.Parent;
            }
        }
        /// <summary>
        /// Saves and quits Word if it is open, then empties the tree.
        /// </summary>
        public void Close()
        {
            if (this.wc_Chind != null)
            {
                this.wc_Chind.SaveQuit();
                this.wc_Chind = null;
            }
            this.tvDir.Nodes.Clear();
        }

        /// <summary>
        /// 转义SQL条件中的字符串值
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so a value stays inside its quoted SQL literal: O'Brien
            // becomes O''Brien. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 右键菜单事件

        /// <summary>
        /// Dispatches on the clicked menu item's text; any exception from an action is shown in a
        /// message box instead of propagating.
        /// </summary>
        void m_PurchaseFileMenu_ItemClicked(object sender, TELDARA.ARGS.TArgs<string> e)
        {
            try
            {
                #region  "创建文件夹"
                if (e.Arg1.Equals("创建文件夹"))
                {
                    this.CreateFolderNode();
                }
                #endregion
                #region "创建文件"
                else if (e.Arg1.Equals("创建文件"))
                {
                    this.CreateFileNode();
                }
                #endregion
                #region "重命名"
                else if (e.Arg1.Equals("重命名"))
                {
                    // Rename only turns on label editing; AfterLabelEdit sees isNameEdit and moves
                    // the file or directory.
                    this.isNameEdit = true;
                    this.tvDir.LabelEdit = true;
                    this.currentNode.BeginEdit();
                }
                #endregion
                #region "复制节点"
                else if (e.Arg1.Equals("复制节点"))
                {
                    #region #退出当前文件的Word进程
                    // Word is saved and quit before CopyClick is raised with the current node's
                    // stripped path.
                    if (this.wc_Chind != null)
                    {
                        this.wc_Chind.SaveQuit();
                        this.wc_Chind = null;
                    }
                    #endregion

                    if (this.CopyClick != null)
                        this.CopyClick(null, new TArgs<string>(this.FileterFilePath(this.currentNode.FullPath)));
                }
                #endregion
                #region "删除"
                else if (e.Arg1.Equals("删除"))
                {
                    // A non-empty node needs confirmation, and an open document is saved and its
                    // Parent slot cleared before anything is deleted.
                    if (currentNode.Nodes.Count > 0)
                    {
                        DialogResult result = MessageBox.Show(
                            "节点不为空,确定要删除吗?",
                            "提示",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        if (result == DialogResult.Cancel)
                            return;
                        if (this.wc_Chind != null && this.wc_Chind.IsOpen)
                        {
                            this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].SaveClose(this.wc_Chind.FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Parent));
                            this.wc_Chind.ClearDocument(TELDARA.ENUM.OfficeEnums.OfficeType.Parent);
                        }
                    }
                    this.Delete(this.currentNode);
                }
                #endregion
                else if (e.Arg1.Equals("导出"))
                {
                    // Default export folder: application folder\\outputFolder\\<user id>\\<tender
                    // name>\\<first project key>\\. It is created so the dialog can preselect it.
                    string exportPath = string.Format(@"{0}{1}\{2}\{3}\{4}\", System.AppDomain.CurrentDomain.BaseDirectory,
                        "outputFolder", UserInfo.myUser.UID, setting.TenderFileName, projInfo.Keys[0]).Replace('\\', Path.DirectorySeparatorChar);
                    TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(exportPath);
                    this.fbd_SelectFolder.SelectedPath = exportPath;
                    DialogResult result = this.fbd_SelectFolder.ShowDialog(this);// 必须"确定"

                    if (result == DialogResult.OK)
                    {
                        // Copies the node's folder from outputPath into the chosen folder,
                        // overwriting existing files.
                        string oldPath = string.Format("{0}{1}", this.outputPath, FileterFilePath(currentNode.FullPath)).Replace('\\', Path.DirectorySeparatorChar);
                        TELDARA.IO.FileDirectory.DirectoryInstance.Copy(oldPath, this.fbd_SelectFolder.SelectedPath, true);
                        MessageBox.Show("导出成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        void tvDir_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // The old path must be read before Text changes. A null Label means the edit was
                // cancelled, so the text and path stay the same.
                string oldPath = this.FileterFilePath(e.Node.FullPath);
                this.tvDir.LabelEdit = false;
                if (e.Label != null)
                    e.Node.Text = e.Label;
                this.currentPath = this.FileterFilePath(e.Node.FullPath);//修改后
                if (this.isFolder)
                {
                    if (this.isNameEdit)
                    {
                        if (!oldPath.Equals(this.currentPath))
                        {
                            // A rename moves the directory, or for files the .doc, only when the
                            // path actually changed, and then updates the flags and the XML
                            // through UpdateNode.
                            TELDARA.IO.FileDirectory.DirectoryInstance.Move((this.outputPath + oldPath).Replace('\\', Path.DirectorySeparatorChar), (this.outputPath + currentPath).Replace('\\', Path.DirectorySeparatorChar));
                            this.UpdateNode(oldPath);
                        }
                    }
                    else
                        this.CreateFolder(e.Node);
                }
                else
                {
                    if (this.isNameEdit)
                    {
                        if (!oldPath.Equals(this.currentPath))
                        {
                            TELDARA.IO.FileDirectory.DirectoryInstance.Move((this.outputPath + oldPath + ".doc").Replace('\\', Path.DirectorySeparatorChar), (this.outputPath + currentPath + ".doc").Replace('\\', Path.DirectorySeparatorChar));
                            this.UpdateNode(oldPath);
                        }
                    }
                    else
                        this.CreateFile(e.Node);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        void tvDir_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Updates the package path and directory XML first, so later menu actions on this
                // node act on the right package.
                this.GetPackGroupPathPath(e.Node);
                this.currentNode = e.Node;
                this.tvDir.SelectedNode = e.Node;
                BidDir bd = e.Node.Tag as BidDir;
                bool isNewFile = this.xml_NewFileShow.SelectNewFileShow(this.FileterFilePath(e.Node.FullPath));
                if (bd != null)
                {
                    // Entries flagged "2" (framework) get a fixed menu: a folder has only the last
                    // menu flag set, a file has none, and the method returns early.
                    if ((bd.If_Bidtender_file).Equals("2"))
                    {
                        if ((bd.If_Word).Equals("02"))
                        {
                            m_PurchaseFileMenu.ItemRight(false, false, false, false, true);
                            return;
                        }
                        else
                        {
                            m_PurchaseFileMenu.ItemRight(false, false, false, false, false);
                            return;
                        }
                    }
                    if ((bd.If_Word).Equals("01"))
                    {
                        this.isFolder = false;
                        this.isOutput = false;
                    }
                    else
                    {
                        this.isFolder = true;
                        this.isOutput = true;
                    }
                    if (bd.Dir_Attr == "01")
                        this.isTenderFile = true;
                    else
                        this.isTenderFile = false;
                    if (e.Button == MouseButtons.Right)
                    {
                        bool isWord = false;
                        // The open document counts as this node's Word file when its path contains
                        // the node's Dir_Url.
                        if(this.wc_Chind!=null&&this.wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent]!=null)
                        {
                            if(this.wc_Chind.FilePath(TELDARA.ENUM.OfficeEnums.OfficeType.Parent).Contains(bd.Dir_Url))
                                isWord=true;
                        }
                        m_PurchaseFileMenu.ItemRight(isFolder, isTenderFile, isWord, isNewFile, isOutput);
                    }
                }
                else
                {
                    // For untagged nodes only the second menu flag can be set, and it is set only
                    // when the node has a non-BidDir tag.
                    if (e.Node.Tag == null)
                        this.isTenderFile = false;
                    else
                        this.isTenderFile = true;
                    m_PurchaseFileMenu.ItemRight(false, isTenderFile, false, false, false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Left double-clicks only. For a file node it highlights the node, saves and disposes any
        /// bid-opening control, and closes the current document. It then loads the file into
        /// p_Middle, applies locking, and for a bid-opening file adds its table control.
        /// </summary>
        void tvDir_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            ZENROVIA.BLL.BLL_T_4_Proj_Items pItems = null;
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (wc_Chind == null)
                        wc_Chind = new WordClass();
                    BidDir bd = e.Node.Tag as BidDir;

                    if (bd != null)
                    {
                        // The previous node returns to white; bid-opening file labels get red text
                        // again and all others black.
                        if (oldNode != null)
                        {
                            if (oldNode.Text.Contains("开标一览表"))
                            {
                                oldNode.BackColor = Color.White;
                                oldNode.ForeColor = Color.Red;
                            }
                            else
                            {
                                oldNode.BackColor = Color.White;
                                oldNode.ForeColor = Color.Black;
                            }
                        }
                    }
                    if (bd != null && bd.If_Word.Equals("01"))
                    {
                        e.Node.BackColor = System.Drawing.Color.Blue;//选中节点的背景色
                        e.Node.ForeColor = System.Drawing.Color.White;//选中节点的前景色
                        if (this.ctrl_BidOpen_New!=null)
                        {
                           
                                // Leaving the bid-opening file, or opening another one, first saves
                                // its table into its own document and package group and disposes the
                                // control, so a later open builds a fresh one.
                                this.ctrl_BidOpen_New.Save();
                                ctrl_BidOpen_New.SuccessSave -= new EventHandler(ctrl_BidOpen_New_SuccessSave);
                                ctrl_BidOpen_New.Dispose();
                                ctrl_BidOpen_New = null;

                           
                        }
                        else if (this.ctrl_BidOpen_Ds != null)
                        {

                            this.ctrl_BidOpen_Ds.Save();
                            ctrl_BidOpen_Ds.SuccessSave -= new EventHandler(ctrl_BidOpen_Ds_SuccessSave);
                            ctrl_BidOpen_Ds.Dispose();
                            ctrl_BidOpen_Ds = null;
                        }
                        // p_Middle is emptied and hidden while the document loads, and is shown
                        // again after any bid-opening control has been added.
                        this.p_Middle.Controls.Clear();
                        this.SavaFile(false);
                        string path = string.Format("{0}{1}{2}", this.outputPath, FileterFilePath(e.Node.FullPath), ".doc").Replace('\\', Path.DirectorySeparatorChar);
                        this.p_Middle.Visible = false;
                        wc_Chind.LoadDocument(path, this.p_Middle.Handle.ToInt32(), new System.Drawing.Rectangle(0, 0, this.p_Middle.Bounds.Width, this.p_Middle.Bounds.Height), TELDARA.ENUM.OfficeEnums.OfficeType.Parent);
                        wc_Chind.IsVisible = true;
                        // Nodes whose parent label is "框架协议文件（确认）" keep their current lock state.
                        if (e.Node.Parent.Text != "框架协议文件（确认）")
                        {
                            try
                            {
                                // A Dir_Attr "01" file that is locked is unlocked with one fixed
                                // password. A Dir_Attr "02" file that is unlocked is locked with
                                // another.
                                if (bd.Dir_Attr == "01" && wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].IsLock)
                                {
                                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].UnLockDocument("CONFIRMED_DOCUMENT_PASSWORD");
                                }
                                else if (bd.Dir_Attr == "02" && !wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].IsLock)
                                {
                                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].LockDocument("DOCUMENT_LOCK_PASSWORD");
                                }
                            }
                            catch
                            {
                                // 兼容已确认的文档
                                if (bd.Dir_Attr == "01" && wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].IsLock)//已确认状态-解密进入
                                {
                                    // If the first unlock throws, the other fixed password is
                                    // tried on the locked "01" document.
                                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].UnLockDocument("DOCUMENT_LOCK_PASSWORD");//解密
                                }

                            }
                        }
                        // Records the opened file's Dir_Url for later use.
                        this.currentPath = bd.Dir_Url;
                        // 绑定“开标一览表”
                        if (bd.Dir_Attr == "01" && e.Node.Text.Contains("开标一览表") && this.OpenBidClick != null)
                        {
                            string packGroupId = string.Empty;
                            string packGroupName = string.Empty;
                            this.GetPackgroupInfo(out packGroupId, out packGroupName);
                            OpenBidClick(null, new TArgs<string[,]>(new string[,] { { packGroupName, packGroupId } }));

                            pItems = new ZENROVIA.BLL.BLL_T_4_Proj_Items();
                            
                          
                                // Reads IS_DS of the package group; "1" selects the DS bid-opening
                                // control. No row shows a message and stops.
                                DataSet ds = pItems.GetList(" Proj_Items_Id = '" + EscapeSqlValue(packGroupId) + "'");
                                if (ds != null && ds.Tables[0].Rows.Count > 0)
                                {
                                    t_isDsgp = ds.Tables[0].Rows[0]["IS_DS"].ToString() == "1" ? true : false;
                                }
                                else
                                {
                                    MessageBox.Show("操作过快，请重新操作！", "开标一览表", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            if (!t_isDsgp)
                            {
                                ctrl_BidOpen_New = new Ctrl_BidOpen_New(isEdit);
                                ctrl_BidOpen_New.SuccessSave += new EventHandler(ctrl_BidOpen_New_SuccessSave);
                                this.ctrl_BidOpen_New.Dock = DockStyle.Fill;
                                this.p_Middle.Controls.Add(this.ctrl_BidOpen_New);
                                this.ctrl_BidOpen_New.LoadBasicInfo();
                            }
                            else
                            {
                                ctrl_BidOpen_Ds = new Ctrl_BidOpen_Ds(isEdit);
                                ctrl_BidOpen_Ds.SuccessSave += new EventHandler(ctrl_BidOpen_Ds_SuccessSave);
                                this.ctrl_BidOpen_Ds.Dock = DockStyle.Fill;
                                this.p_Middle.Controls.Add(this.ctrl_BidOpen_Ds);
                                this.ctrl_BidOpen_Ds.LoadBasicInfo();
                            }
                        }
                        // Shown first, then resized, so Word is fitted to the panel's current
                        // bounds.
                        this.p_Middle.Visible = true;
                        wc_Chind.Resize(new System.Drawing.Rectangle(0, 0, this.p_Middle.Bounds.Width, this.p_Middle.Bounds.Height), TELDARA.ENUM.OfficeEnums.OfficeType.Parent);
                        // In view mode every opened document that is not locked yet is locked.
                        if(!this.isEdit&&!wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].IsLock)
                            wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].LockDocument("DOCUMENT_LOCK_PASSWORD");
                // Remembered so the next double-click can reset this node's colours.
                this.oldNode = e.Node;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reloads the saved bid-opening rows and drops two columns from each row. Any table inside
        /// the bid-opening bookmark is then deleted, and a new table with one row per entry and the
        /// first entry's column count is filled in.
        /// </summary>
        void ctrl_BidOpen_New_SuccessSave(object sender, EventArgs e)
        {
            this.xml_BidOpen.Refresh();
            IList<TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string>> lists = this.xml_BidOpen.SelectBidOpen();
            for (int i = 0; i < lists.Count; i++)
            {
                lists[i].Dictionary.Remove("价格区间信息ID");
                lists[i].Dictionary.Remove("报名标识");
            }
            if(lists != null&&lists.Count>0)
            {
                TELDARA.OFFICE.MyWord.Interface.IDocumentRange range = wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].DocumentBookMarks.FindBookmarkRange("开标一览表","表格标签");
                if(range!=null)
                {
                    if(range.DocumentTables.TableCount>0)
                        range.DocumentTables.Delete(1);
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].DocumentTables.CreateTable("BidOpen", range,lists.Count,lists[0].Count);
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].DocumentTables.FillTableContent(lists);
                }
            }
        }
        /// <summary>
        /// Same table rebuild as the non-DS handler, driven by the DS control's save event.
        /// </summary>
        void ctrl_BidOpen_Ds_SuccessSave(object sender, EventArgs e)
        {
            this.xml_BidOpen.Refresh();
            IList<TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string>> lists = this.xml_BidOpen.SelectBidOpen();
            for (int i = 0; i < lists.Count; i++)
            {
                lists[i].Dictionary.Remove("价格区间信息ID");
                lists[i].Dictionary.Remove("报名标识");
            }
            if (lists != null && lists.Count > 0)
            {
                TELDARA.OFFICE.MyWord.Interface.IDocumentRange range = wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].DocumentBookMarks.FindBookmarkRange("开标一览表", "表格标签");
                if (range != null)
                {
                    if (range.DocumentTables.TableCount > 0)
                        range.DocumentTables.Delete(1);
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].DocumentTables.CreateTable("BidOpen", range, lists.Count, lists[0].Count);
                    wc_Chind[TELDARA.ENUM.OfficeEnums.OfficeType.Parent].DocumentTables.FillTableContent(lists);
                }
            }
        }
        void tvDir_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // In view mode the context menu is removed on every click, so no edit action can
                // be reached.
                if (!this.isEdit)
                {
                    this.tvDir.ContextMenuStrip = null;
                    return;
                }
                // On right-click the menu is attached and shown only when the tree has nodes.
                if (e.Button == MouseButtons.Right)
                {
                    if (this.tvDir.Nodes.Count > 0)
                    {
                        if (this.tvDir.ContextMenuStrip == null)
                            this.tvDir.ContextMenuStrip = this.m_PurchaseFileMenu.Menu;
                        this.m_PurchaseFileMenu.Menu.Visible = true;
                    }
                    else
                    {
                        this.tvDir.ContextMenuStrip = null;
                        m_PurchaseFileMenu.Menu.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        void p_Middle_Resize(object sender, EventArgs e)
        {
            if (this.wc_Chind != null)
            {
              // Keeps the embedded document the same size as p_Middle.
              this.wc_Chind.Resize(new System.Drawing.Rectangle(0, 0, this.p_Middle.Bounds.Width, this.p_Middle.Bounds.Height), TELDARA.ENUM.OfficeEnums.OfficeType.Parent);
            }
        }

        void labClick(object sender, EventArgs e)
        {
            PictureBox lab = sender as PictureBox;
            // The designer sets Tag "+" on the expand button and "-" on the collapse button;
            // anything other than "+" collapses.
            if(lab.Tag.ToString().Equals("+"))
                this.tvDir.ExpandAll();
            else
                this.tvDir.CollapseAll();
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 过滤文件路径
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string FileterFilePath(string filePath)
        {
            // Checks the three suffixes in order and removes every occurrence of the first one
            // found, then trims. "ProjA\\Bid（编辑）\\F1" becomes "ProjA\\Bid\\F1".
            if (filePath.Contains("（确认）"))
                return filePath.Replace("（确认）", "").Trim();
            else if (filePath.Contains("（编辑）"))
                return filePath.Replace("（编辑）", "").Trim();
            else if (filePath.Contains("（浏览）"))
                return filePath.Replace("（浏览）", "").Trim();
            return filePath;
        }



        /// <summary>
        /// 获取子包评审指标的数量
        /// </summary>
        /// <returns></returns>
        public int GetChildRatingQuotaCount()
        {
            // Forwards to the quota panel, which must already exist.
            return this.ctrlPackGroupRatingQuota.GetChildRatingQuotaCount();
        }
        #endregion
    }
}
