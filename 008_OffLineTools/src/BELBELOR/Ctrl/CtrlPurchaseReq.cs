/*
 * Hosts a tree of purchase-requirement folders and Word documents beside an embedded Word editor,
 * keeping three things in step: the tree nodes, a folder of .doc files under outputPath, and
 * BidDir records in an XmlBidDir store, with each node's Tag holding its record.
 * LoadCtrlPurchaseFile builds a fresh tree by copying a template folder, while
 * DisplayCtrlPurchaseFile rebuilds one from stored records; one of them must run before menu
 * actions or CreateTenderFile, since they set outputPath, the store and the root node. Node clicks
 * record currentNode and isFolder, menu items act on that node, and label edits finish creation or
 * renaming on disk and in the store. A single WordClass in wc_Chind shows one document at a time
 * inside p_Middle, and currentPath holds the open document's relative path so reopening the same
 * node is skipped. CreateTenderFile merges every file node's document, in tree order, into one
 * output file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.DORRIZA.Cls;

using TELDARA.COLLECTIONS;
using TELDARA.IO.FileDirectory;
using TELDARA.ARGS;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.OFFICE.MyWord;
using static TELDARA.ENUM.OfficeEnums;

namespace Off_Line_Tools.BELBELOR.Ctrl
{
    public partial class CtrlPurchaseReq : UserControl
    {
        /// <summary>
        /// 书签数据事件
        /// </summary>
        public event EventHandler SetBookmarkData;

        /// <summary>
        /// 设置文件进程最大值
        /// </summary>
        public event EventHandler<TArgs<int>> SetReqProcessMaxValue;
        /// <summary>
        /// 设置文件进程最大值
        /// </summary>
        /// <param name="e"></param>
        private void OnSetReqProcessMaxValue(TArgs<int> e)
        {
            // Raised with a null sender; the argument carries how many documents CreateTenderFile
            // is about to merge, so a listener can set the maximum of a progress display.
            if (SetReqProcessMaxValue != null)
                SetReqProcessMaxValue(null, e);
        }

        /// <summary>
        /// 设置文件进程值
        /// </summary>
        public event EventHandler SetReqProcessValue;
        /// <summary>
        /// 设置文件进程值
        /// </summary>
        private void OnSetReqProcessValue()
        {
            // Raised once per merged document with a null sender and null arguments, so listeners
            // can only count ticks against the maximum sent earlier.
            if (SetReqProcessValue != null)
                SetReqProcessValue(null, null);
        }

        /// <summary>
        /// 采购需求
        /// </summary>
        #region 采购需求

        /// <summary>
        /// Word操作类
        /// </summary>
        public WordClass Wc_Chind
        {
            // Returns the live Word wrapper, which is null before any document is opened and again
            // after SavaFile(true), CreateTenderFile or Close, so callers must check for null.
            get { return wc_Chind; }
        }
        /// <summary>
        /// Created lazily by whichever method first needs Word, and shared by the editor pane and
        /// the merge in CreateTenderFile, so at most one wrapper is held at a time.
        /// </summary>
        private WordClass wc_Chind = null;

        /// <summary>
        /// 招标目录
        /// </summary>
        private XmlBidDir m_XmlBidDir = null;
        /// <summary>
        /// 招标菜单模板
        /// </summary>
        private PurchaseReqMenu m_TemplateMenu = null;

        /// <summary>
        /// 招标目录配置
        /// </summary>
        private BidDirSetting setting = null;

        /// <summary>
        /// 采购需求模板名
        /// </summary>
        private string reqTemplateName = "采购需求模板";

        /// <summary>
        /// 目录名
        /// </summary>
        private string folderName = "目录1";

        /// <summary>
        /// 文件名
        /// </summary>
        private string fileName = "文件1";

        /// <summary>
        /// 输出路径
        /// </summary>
        private string outputPath = string.Empty;

        /// <summary>
        /// 当前路径
        /// </summary>
        private string currentPath = string.Empty;

        /// <summary>
        /// 当前节点
        /// </summary>
        private TreeNode currentNode = null;

        /// <summary>
        /// 当前打开节点
        /// </summary>
        private TreeNode currentOpenNode = null;

        /// <summary>
        /// 是否文件夹
        /// </summary>
        private bool isFolder = false;

        /// <summary>
        /// 是否节点重命名
        /// </summary>
        private bool isNameEdit = false;

        /// <summary>
        /// 是否显示指标
        /// </summary>
        private bool isDisplayQuota = false;

        /// <summary>
        /// 路径列表
        /// </summary>
        private IList<string> pathList = new List<string>();

        /// <summary>
        /// 招标文件控件
        /// </summary>
        public CtrlPurchaseReq(bool isDisplayQuota)
        {
            InitializeComponent();
            // FullPath values joined with the platform separator are used directly as paths
            // relative to outputPath, both as BidDir.Dir_Url and when building .doc paths, so the
            // separator must match the file system's.
            tvDir.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();

            RegisterEvent();

            // Creates the context-menu wrapper and the BidDirSetting whose PurchaseReqName names
            // the root folder; both are kept for the control's lifetime.
            IniClass();

            // Stored from the constructor argument.
            this.isDisplayQuota = isDisplayQuota;
        }

        /// <summary>
        /// 加载控件采购文件
        /// </summary>
        /// <param name="outputPath"></param>
        public void LoadCtrlPurchaseFile(string outputPath)
        {
            // outputPath must end with a directory separator, because later paths are formed by
            // plain concatenation such as outputPath + Dir_Url + ".doc".
            this.outputPath = outputPath;

            // 删除辅助窗体
            if (tab.TabPages.Count > 1)
                tab.TabPages.RemoveAt(1);

            // 初始化树节点
            IniTreeNode();

            //模板地址
            int lastIndex = -1;
            string targetPath = string.Empty;
            // outputPath is expected to end with a separator, so the first search finds that
            // trailing separator and the second finds the one before the last folder name. For
            // example "D:\out\job\" gives "D:\out", and the template path becomes
            // "D:\out\采购需求模板\". If outputPath has no separator at all, the first search returns -1
            // and Substring throws.
            lastIndex = outputPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            lastIndex = outputPath.Substring(0, lastIndex).LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            // With only one separator in outputPath, for example "D:\", the second search runs on
            // "D:" and returns -1, so only the fresh empty root built by IniTreeNode remains.
            if (lastIndex > -1)
            {
                targetPath = outputPath.Substring(0, lastIndex);
                targetPath = System.IO.Path.Combine(targetPath, reqTemplateName) + System.IO.Path.DirectorySeparatorChar;

                //复制模板包
                DirectoryInstance.Copy(targetPath, outputPath + setting.PurchaseReqName, false);

                //绑定树节点
                CopyDirFile(targetPath, tvDir.Nodes[0]);

                // Opens the document of every leaf node once through tvDir_Init, which applies
                // each file's read-only state from its record; each open saves and closes the one
                // before it.
                initNodes(tvDir.Nodes[0]);
                // Cleared so the open that follows is not skipped by the currentPath comparison,
                // even when the first child is the document initNodes opened last.
                currentPath = string.Empty;

                // Opens the root's first child as if it were double-clicked; the root must have at
                // least one child, since the index is evaluated before the handler's try block,
                // and if that child is a folder nothing opens.
                tvDir_NodeMouseDoubleClick(null, new TreeNodeMouseClickEventArgs(tvDir.Nodes[0].Nodes[0],MouseButtons.Left,0,0,0));

            }



        }
          /// <summary>
          /// Recurses depth-first; any node without children counts as a leaf, so empty folders
          /// also reach initNodes_Con, where tvDir_Init ignores them because their If_Word is not
          /// "01".
          /// </summary>
          private void initNodes(TreeNode pNode)
        {
           
              foreach (TreeNode cNode in pNode.Nodes)
              {
                   if (cNode.Nodes.Count>0)
                   {
                       initNodes(cNode);
                   }
                   else
                   {
                       initNodes_Con(cNode);
                   }
              
              }
        }
        private void initNodes_Con(TreeNode pNode)
        {

            // Reuses the open-document logic with a synthetic left-button click at 0,0, so no
            // mouse input is needed.
            tvDir_Init(null, new TreeNodeMouseClickEventArgs(pNode, MouseButtons.Left, 0, 0, 0));
        }

     

        /// <summary>
        /// 显示控件采购文件
        /// </summary>
        /// <param name="outputPath"></param>
        /// <param name="fileName"></param>
        /// <param name="templateID"></param>
        public void DisplayCtrlPurchaseFile(string outputPath, string fileName, string templateID)
        {
            // 删除辅助窗体
            if (tab.TabPages.Count > 1)
                tab.TabPages.RemoveAt(1);

            // The fileName argument names the store file under outputPath and shadows the fileName
            // field inside this method.
            this.outputPath = outputPath;
            m_XmlBidDir = new XmlBidDir(System.IO.Path.Combine(outputPath, fileName));

            // 加载树节点
            BindTopNode();

            // As in LoadCtrlPurchaseFile, the first root must have a child, and only a file child
            // gets opened.
            tvDir_NodeMouseDoubleClick(null, new TreeNodeMouseClickEventArgs(tvDir.Nodes[0].Nodes[0], MouseButtons.Left, 0, 0, 0));
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="node"></param>
        public void CopyDirFile(string folderPath, TreeNode node)
        {
            // Files at each level become nodes before subfolders, so siblings show files first,
            // then folders, each group in the order the file system returns them.
            string[] fileList = System.IO.Directory.GetFiles(folderPath);
            foreach (string item in fileList)
            {
                // The extension is dropped, so node text and Dir_Url carry no ".doc"; other
                // methods append it when building file paths.
                string fileName = System.IO.Path.GetFileNameWithoutExtension(item);

                TreeNode fileNode = new TreeNode();
                fileNode.Text = fileName;
                // The node is added to its parent before AddBidDir runs, because that method reads
                // Parent.Tag for the parent ID and FullPath for Dir_Url.
                node.Nodes.Add(fileNode);
                BindFileNodeImage(fileNode, false);
                // AddBidDir may switch the icon to the locked one when PurchaseReqDefaultList
                // marks this name as locked.
                AddBidDir(fileNode, false);
            }

            string[] folderList = System.IO.Directory.GetDirectories(folderPath);
            foreach (string item in folderList)
            {
                TreeNode folderNode = new TreeNode();
                folderNode.Text = System.IO.Path.GetFileName(item);
                node.Nodes.Add(folderNode);
                BindFolderNodeImage(folderNode);
                AddBidDir(folderNode, true);

                // Nodes are built from the template folder, but the copy under outputPath has the
                // same layout, so the FullPath-based Dir_Url values point into the copy.
                CopyDirFile(item,folderNode);
            }
        }

        /// <summary>
        /// 创建招标文件
        /// </summary>
        /// <param name="savePath"></param>
        public void CreateTenderFile(string savePath)
        {
            // pathList is a field, so it is emptied first to keep paths from an earlier call out
            // of this merge.
            pathList.Clear();
            GetTenderFilePathList(tvDir.Nodes[0]);

            // Any existing output is replaced by a new empty file, which Word then opens as the
            // parent document.
            if (System.IO.File.Exists(savePath))
                System.IO.File.Delete(savePath);

            System.IO.FileStream fs = new System.IO.FileStream(savePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            fs.Close();

            OnSetReqProcessMaxValue(new TArgs<int>(pathList.Count));

            // Reuses the editor's wrapper if one exists; it is quit and nulled at the end, so the
            // editor pane holds no document after a merge.
            if (wc_Chind == null)
                wc_Chind = new WordClass();
            wc_Chind.LoadDocument(savePath, OfficeType.Parent);

            foreach (string item in pathList)
            {
                // For example outputPath "D:\out\job\" and Dir_Url "R\a\f1" give
                // "D:\out\job\R\a\f1.doc".
                string tempPath = string.Format("{0}{1}.doc", outputPath, item);
                wc_Chind.LoadDocument(tempPath, OfficeType.Child);
                // The whole child content is copied and pasted after the last line of the parent,
                // so documents end up in pathList order.
                wc_Chind[OfficeType.Child].CopyAll();
                wc_Chind[OfficeType.Parent].Activate();
                wc_Chind[OfficeType.Parent].GotoLastLine();
                wc_Chind[OfficeType.Parent].Paste();
                wc_Chind[OfficeType.Child].Close();

                OnSetReqProcessValue();
            }

            // After the loop the child slot is cleared, the parent saved and Word quit; nulling
            // the field makes the next open create a new wrapper.
            wc_Chind.ClearDocument(OfficeType.Child);
            wc_Chind.SaveQuit();
            wc_Chind = null;
        }

        /// <summary>
        /// 获取招标文件路径集
        /// </summary>
        /// <param name="pNode"></param>
        private void GetTenderFilePathList(TreeNode pNode)
        {
            // Nodes tagged as folders ("02") or with no BidDir are searched further; any other
            // record is a file whose Dir_Url is collected, so the order follows each level's Nodes
            // order, depth-first.
            foreach (TreeNode item in pNode.Nodes)
            {
                object temp = item.Tag;

                BidDir dir = temp as BidDir;
                if (dir != null)
                {
                    if (dir.If_Word == "02")
                        GetTenderFilePathList(item);
                    else
                        GetFilePath(item);
                }
                else
                    GetTenderFilePathList(item);
            }
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        /// <param name="pNode"></param>
        private void GetFilePath(TreeNode pNode)
        {
            // A node without a BidDir tag adds nothing.
            object temp = pNode.Tag;
            BidDir dir = temp as BidDir;

            if (dir != null)
                pathList.Add(dir.Dir_Url);
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegisterEvent()
        {
            // Label edits end in tvDir_AfterLabelEdit, which completes creation or renaming
            // according to isNameEdit and isFolder.
            tvDir.AfterLabelEdit += new NodeLabelEditEventHandler(tvDir_AfterLabelEdit);
            tvDir.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvDir_NodeMouseClick);
            tvDir.MouseClick += new MouseEventHandler(tvDir_MouseClick);
            tvDir.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvDir_NodeMouseDoubleClick);
            // Both handlers run on a double-click, this one second; the first opens the document
            // and sets currentPath, so this one finds the path unchanged and does nothing.
            tvDir.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvDir_Init);

            // Keeps the embedded document sized to the panel.
            p_Middle.Resize += new EventHandler(p_Middle_Resize);
        }

        /// <summary>
        /// 初始化类
        /// </summary>
        private void IniClass()
        {
            // The null checks keep repeated calls from creating a second menu or attaching the
            // click handler twice.
            if (m_TemplateMenu == null)
            {
                m_TemplateMenu = new PurchaseReqMenu();
                m_TemplateMenu.ItemClicked += new EventHandler<TArgs<string>>(m_TemplateMenu_ItemClicked);
            }

            if (setting == null)
                setting = new BidDirSetting();
        }

        /// <summary>
        /// 初始化树节点
        /// </summary>
        private void IniTreeNode()
        {
            // 初始化目录
            string dirName = setting.PurchaseReqName;
            // For example outputPath "D:\out\job\" and root name R give "D:\out\job\R\".
            string folderPath = System.IO.Path.Combine(outputPath, dirName) + System.IO.Path.DirectorySeparatorChar;
            // An existing folder is deleted recursively, so loading discards any earlier contents
            // of that folder.
            if (DirectoryInstance.Exists(folderPath))
                DirectoryInstance.Delete(folderPath, true);

            DirectoryInstance.CreateDirectory(folderPath);

            // The store is named after the root folder inside outputPath and is recreated on every
            // load.
            m_XmlBidDir = new XmlBidDir(System.IO.Path.Combine(outputPath, dirName));
            tvDir.Nodes.Clear();

            TreeNode dirNode = new TreeNode();
            BindFolderNodeImage(dirNode);
            dirNode.Text = dirName;

            // The root record gets an empty ParentID, which BindTopNode selects through an empty
            // Parent_Dir_ID, and its Dir_Url is the folder name alone, so every child's FullPath
            // starts with it.
            BidDir model = new BidDir();
            model.UUID = Guid.NewGuid().ToString();
            model.ID = Guid.NewGuid().ToString();
            model.ParentID = "";
            model.If_Word = "02";
            model.Dir_Attr = "01";
            model.Node_Attr = "03";
            model.If_Bidtender_file = "0";
            model.Dir_Url = dirName;
            model.Remark = dirName;

            dirNode.Tag = model;

            tvDir.Nodes.Add(dirNode);

            m_XmlBidDir.AddBidDir(model);
        }

        /// <summary>
        /// 绑定顶级树
        /// </summary>
        private void BindTopNode()
        {
            // Root records are those whose parent ID is empty, as IniTreeNode writes them.
            IDictionaryManager<string, string> condition = new SortedListManager<string, string>();
            condition["Parent_Dir_ID"] = string.Empty;

            IList<BidDir> result = m_XmlBidDir.SelectBidDirListByConditions(condition);
            foreach (BidDir item in result)
            {
                TreeNode cNode = new TreeNode();
                cNode.Text = item.Remark;
                cNode.Tag = item;

                if (item.If_Word == "02")
                    BindFolderNodeImage(cNode);

                // Children are attached before the root node is added to the tree.
                BindFolderNode(cNode, item.ID);

                tvDir.Nodes.Add(cNode);
            }
        }

        /// <summary>
        /// 绑定目录树节点
        /// </summary>
        /// <param name="pNode"></param>
        private void BindFolderNode(TreeNode pNode, string parentDirID)
        {
            IDictionaryManager<string, string> condition = new SortedListManager<string, string>();
            condition["Parent_Dir_ID"] = parentDirID;

            // Records are matched by their parent's ID, so the tree is rebuilt level by level from
            // the ParentID links set in AddBidDir.
            IList<BidDir> result = m_XmlBidDir.SelectBidDirListByConditions(condition);
            foreach (BidDir item in result)
            {
                TreeNode cNode = new TreeNode();
                cNode.Text = item.Remark;
                cNode.Tag = item;

                // Folders get their subtree first and are then added; file records go to
                // BindFileNode, which picks the icon from Dir_Attr.
                if (item.If_Word.Equals("02"))
                {
                    BindFolderNodeImage(cNode);
                    BindFolderNode(cNode, item.ID);
                    pNode.Nodes.Add(cNode);
                }
                else
                    BindFileNode(pNode, cNode);
            }
        }

        /// <summary>
        /// 绑定文件节点
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="cNode"></param>
        private void BindFileNode(TreeNode pNode, TreeNode cNode)
        {
            BidDir model = cNode.Tag as BidDir;
            // "01" gives the plain document icon; any other value, including "02" from
            // LockFileNode, gives the locked icon.
            if (model.Dir_Attr == "01")
                BindFileNodeImage(cNode, false);
            else
                BindFileNodeImage(cNode, true);

            pNode.Nodes.Add(cNode);
        }

        /// <summary>
        /// 创建文件夹节点
        /// </summary>
        private void CreateFolderNode()
        {
            // isNameEdit false tells tvDir_AfterLabelEdit to create rather than rename, and
            // isFolder selects the folder branch there.
            isNameEdit = false;
            // TreeNode.BeginEdit requires the tree's LabelEdit to be true, so it is enabled before
            // the edit starts.
            tvDir.LabelEdit = true;
            isFolder = true;
            // The open document is saved and closed before the new node appears.
            SavaFile(false);

            TreeNode folderNode = new TreeNode();
            BindFolderNodeImage(folderNode);

            // The node starts with the default label and no BidDir tag; its record is added only
            // when the edit ends and CreateFolder finds no clash.
            folderNode.Text = folderName;
            // currentNode is the node last clicked, so the new node goes under it.
            currentNode.Nodes.Add(folderNode);
            currentNode.Expand();
            folderNode.BeginEdit();
        }

        /// <summary>
        /// 创建文件节点
        /// </summary>
        private void CreateFileNode()
        {
            isNameEdit = false;
            tvDir.LabelEdit = true;
            isFolder = false;
            // The open document is saved and closed before the new node appears.
            SavaFile(false);

            TreeNode fileNode = new TreeNode();
            BindFileNodeImage(fileNode, false);

            // The node starts with the default label and no BidDir tag until CreateFile succeeds.
            fileNode.Text = fileName;
            currentNode.Nodes.Add(fileNode);
            currentNode.Expand();
            fileNode.BeginEdit();
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="folderNode"></param>
        private void CreateFolder(TreeNode folderNode)
        {
            // currentPath here is the new node's FullPath, set by tvDir_AfterLabelEdit just before
            // this call.
            string tempPath = System.IO.Path.Combine(outputPath, currentPath) + System.IO.Path.DirectorySeparatorChar;
            if (!DirectoryInstance.Exists(tempPath))
            {
                DirectoryInstance.CreateDirectory(tempPath);
                AddBidDir(folderNode, isFolder);
            }
            else
            {
                // On a name clash no record is added and the edit restarts, so the node stays
                // untagged until a free name is given.
                MessageBox.Show("此目录下有重名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                tvDir.LabelEdit = true;
                folderNode.BeginEdit();
            }
        }

        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="fileNode"></param>
        private void CreateFile(TreeNode fileNode)
        {
            // For example outputPath "D:\out\job\" and currentPath "R\a\文件1" give
            // "D:\out\job\R\a\文件1.doc".
            string tempPath = string.Format("{0}{1}{2}", outputPath, currentPath, ".doc");
            string folderPath = System.IO.Path.GetDirectoryName(tempPath);
            if (!DirectoryInstance.Exists(folderPath))
                DirectoryInstance.CreateDirectory(folderPath);

            // 判断文件是否存在
            if (!System.IO.File.Exists(tempPath))
            {
                // The record is registered before the empty file is created on disk.
                AddBidDir(fileNode, isFolder);

                System.IO.FileStream fs = new System.IO.FileStream(tempPath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                fs.Close();

                // 打开WORD文档资料
                if (wc_Chind == null)
                    wc_Chind = new WordClass();

                // The empty document is embedded in p_Middle through its window handle at the
                // panel's current size; because currentPath already equals this node's path, a
                // later double-click on it does not reload it.
                wc_Chind.LoadDocument(tempPath, p_Middle.Handle.ToInt32(), new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), TELDARA.ENUM.OfficeEnums.OfficeType.Current);
                wc_Chind.IsVisible = true;
            }
            else
            {
                MessageBox.Show("此目录下已有相同的文件名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                tvDir.LabelEdit = true;
                fileNode.BeginEdit();
            }
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="isOnlySave"></param>
        public void SavaFile(bool isOnlySave)
        {
            // Does nothing unless a document is open in the Current slot.
            if (wc_Chind != null && wc_Chind[OfficeType.Current] != null)
            {
                // true saves and quits Word, drops the wrapper and resets currentPath so the next
                // node open reloads; false saves and closes only the current document and keeps
                // Word running.
                if (isOnlySave)
                {
                    wc_Chind.SaveQuit();
                    wc_Chind = null;
                    currentPath = string.Empty;
                }
                else
                    wc_Chind[OfficeType.Current].SaveClose(wc_Chind.FilePath(OfficeType.Current));
            }
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="currentNode"></param>
        private void Delete(TreeNode currentNode)
        {
            // File records ("01") are deleted directly; any other record is treated as a folder
            // whose children go first.
            BidDir dir = currentNode.Tag as BidDir;
            if (dir.If_Word == "01")
                DeleteFileNode(currentNode);
            else
            {
                // Each child call removes that child from currentNode.Nodes, so the decrement
                // holds i at 0 and the loop ends when the collection is empty.
                for (int i = 0; i < currentNode.Nodes.Count; i++)
                {
                    TreeNode cNode = currentNode.Nodes[i];

                    object temp = cNode.Tag;
                    BidDir cDir = temp as BidDir;
                    if (cDir.If_Word == "02")
                        Delete(cNode);
                    else
                        DeleteFileNode(cNode);

                    i--;
                }

                // After the children's files and records are gone, the folder on disk is deleted
                // recursively, then the node and the folder's own record.
                string tempPath = string.Format("{0}{1}", outputPath, dir.Dir_Url);
                DirectoryInstance.Delete(tempPath, true);

                currentNode.Remove();

                IDictionaryManager<string, string> conditions = new SortedListManager<string, string>();
                conditions["Dir_ID"] = dir.ID;
                m_XmlBidDir.DeleteBidDir(conditions);
            }
        }

        /// <summary>
        /// 删除文件节点-(会删除节点)
        /// </summary>
        /// <param name="fileNode"></param>
        private void DeleteFileNode(TreeNode fileNode)
        {
            BidDir dir = fileNode.Tag as BidDir;
            // The file, the node and the record matched by Dir_ID are removed in that order.
            string tempPath = string.Format("{0}{1}{2}", outputPath, dir.Dir_Url, ".doc");
            System.IO.File.Delete(tempPath);

            fileNode.Remove();

            IDictionaryManager<string, string> conditions = new SortedListManager<string, string>();
            conditions["Dir_ID"] = dir.ID;
            m_XmlBidDir.DeleteBidDir(conditions);
        }

        /// <summary>
        /// 锁定节点
        /// </summary>
        /// <param name="currentNode"></param>
        private void Lock(TreeNode currentNode, bool isLock)
        {
            // Only file records change; a folder passes the flag to every file below it, recursing
            // through subfolders, and keeps its own Dir_Attr.
            BidDir dir = currentNode.Tag as BidDir;
            if (dir.If_Word == "01")
                LockFileNode(currentNode, isLock);
            else
            {
                for (int i = 0; i < currentNode.Nodes.Count; i++)
                {
                    TreeNode cNode = currentNode.Nodes[i];

                    object temp = cNode.Tag;
                    dir = temp as BidDir;
                    if (dir.If_Word == "02")
                        Lock(cNode, isLock);
                    else
                        LockFileNode(cNode, isLock);
                }
            }
        }

        /// <summary>
        /// 锁定文件节点
        /// </summary>
        /// <param name="fileNode"></param>
        private void LockFileNode(TreeNode fileNode, bool isLock)
        {
            BidDir dir = fileNode.Tag as BidDir;

            IDictionaryManager<string, string> conditions = new SortedListManager<string, string>();
            conditions["Dir_ID"] = dir.ID;

            IDictionaryManager<string, string> values = new SortedListManager<string, string>();

            // "02" marks read-only and "01" editable; the open-document handlers read this the
            // next time the file is opened.
            string tag = string.Empty;
            if (isLock)
                tag = "02";
            else
                tag = "01";

            values["Dir_Attr"] = tag;
            // The in-memory record is updated too, so the node's Tag matches the store without
            // reloading.
            dir.Dir_Attr = tag;

            m_XmlBidDir.UpdateBidDir(conditions, values);

            BindFileNodeImage(fileNode, isLock);
        }

        /// <summary>
        /// 更新节点
        /// </summary>
        private void UpdateNode()
        {
            // Records are matched by UUID; Dir_Url becomes the node's new FullPath and Remark its
            // text, in both the Tag and the store.
            object temp = currentNode.Tag;
            BidDir model = temp as BidDir;
            if (model != null)
            {
                model.Dir_Url = currentNode.FullPath;
                model.Remark = currentNode.Text;

                IDictionaryManager<string, string> conditions = new SortedListManager<string, string>();
                conditions["UUID"] = model.UUID;

                IDictionaryManager<string, string> values = new SortedListManager<string, string>();
                values["Dir_Url"] = currentNode.FullPath;
                values["Dir_Remark"] = currentNode.Text;

                m_XmlBidDir.UpdateBidDir(conditions, values);
            }
        }

        /// <summary>
        /// 增加目录树
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="isFolder"></param>
        private void AddBidDir(TreeNode currentNode, bool isFolder)
        {
            // Only nodes whose parent carries a BidDir get a record; otherwise the node's Tag is
            // left unchanged.
            if (currentNode.Parent != null)
            {
                object temp = currentNode.Parent.Tag;
                BidDir parentModle = temp as BidDir;
                if (parentModle != null)
                {
                    BidDir model = new BidDir();
                    model.UUID = Guid.NewGuid().ToString();
                    model.ID = Guid.NewGuid().ToString();
                    // ParentID links to the parent's ID, which BindFolderNode follows when the
                    // tree is rebuilt.
                    model.ParentID = parentModle.ID;

                    if (isFolder)
                        model.If_Word = "02";
                    else
                        model.If_Word = "01";

                    // Names listed by PurchaseReqDefaultList start read-only and get the locked
                    // icon.
                    if (PurchaseReqDefaultList.GetIsLock(currentNode.Text))
                    {
                        model.Dir_Attr = "02";
                        BindFileNodeImage(currentNode, true);
                    }
                    else
                        model.Dir_Attr = "01";

                    model.Node_Attr = "03";
                    model.If_Bidtender_file = "0";
                    // Dir_Url is the path from the root, for example "R\a\f1", relative to
                    // outputPath.
                    model.Dir_Url = currentNode.FullPath;
                    model.Remark = currentNode.Text;

                    currentNode.Tag = model;

                    m_XmlBidDir.AddBidDir(model);
                }
            }
        }

        /// <summary>
        /// 绑定文件夹节点图标
        /// </summary>
        /// <param name="node"></param>
        private void BindFolderNodeImage(TreeNode node)
        {
            // Folders use index 0 ("closeFolder.png") normally and 1 ("openHasFile.png") when
            // selected.
            node.ImageIndex = 0;
            node.SelectedImageIndex = 1;
        }

        /// <summary>
        /// 绑定文件节点图标图标
        /// </summary>
        /// <param name="node"></param>
        private void BindFileNodeImage(TreeNode node, bool isLock)
        {
            // Files use index 3 ("word.png"), or 4 ("wordLock.png") when locked, in both states.
            int tag = 0;
            if (isLock)
                tag = 4;
            else
                tag = 3;

            node.ImageIndex = tag;
            node.SelectedImageIndex = tag;
        }

        /// <summary>
        /// 关闭招标文件控件
        /// </summary>
        public void Close()
        {
            // Word is saved and quit before the tree is cleared; a load call is then needed before
            // the control is used again.
            if (wc_Chind != null)
            {
                wc_Chind.SaveQuit();
                wc_Chind = null;
            }
            tvDir.Nodes.Clear();
        }
        #endregion

        /// <summary>
        /// 采购需求
        /// </summary>
        #region 采购需求

        /// <summary>
        /// 模板模块菜单
        /// </summary>
        void m_TemplateMenu_ItemClicked(object sender, TArgs<string> e)
        {
            try
            {
                // The menu item text selects the action, and every action works on currentNode,
                // the node last clicked.
                if (e.Arg1.Equals("创建文件夹"))
                    CreateFolderNode();
                else if (e.Arg1.Equals("创建文件"))
                    CreateFileNode();
                else if (e.Arg1.Equals("删除"))
                {
                    // Only a node with children asks for confirmation; Cancel leaves everything
                    // unchanged, and otherwise the open document is saved and closed before
                    // deleting.
                    if (currentNode.Nodes.Count > 0)
                    {
                        DialogResult dr = MessageBox.Show("节点不为空,确定要删除吗?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        if (dr == DialogResult.Cancel)
                            return;

                        if (wc_Chind != null && wc_Chind.IsOpen)
                            wc_Chind[OfficeType.Current].SaveClose(wc_Chind.FilePath(OfficeType.Current));
                    }

                    Delete(currentNode);
                }
                else if (e.Arg1.Equals("重命名"))
                {
                    // isFolder keeps the value set by the last click on this node, which decides
                    // folder or file renaming in tvDir_AfterLabelEdit.
                    isNameEdit = true;
                    tvDir.LabelEdit = true;
                    currentNode.BeginEdit();
                }
                else if (e.Arg1.Equals("设置只读"))
                    Lock(currentNode, true);
                else if (e.Arg1.Equals("解除只读"))
                    Lock(currentNode, false);
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box, and the action stops at the step that
                // failed.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 树节点重命名
        /// </summary>
        void tvDir_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // Captured before the text changes, so the move source is the old path.
                string oldPath = e.Node.FullPath;

                // Editing is switched off again, so labels change only through menu actions.
                tvDir.LabelEdit = false;
                // e.Label is null when the edit is cancelled or unchanged; the node then keeps its
                // text, so a new node keeps its default name.
                if (e.Label != null)
                    e.Node.Text = e.Label;
                // The node text is set first so FullPath already has the new name.
                currentPath = e.Node.FullPath;

                if (isFolder)
                {
                    if (isNameEdit)
                    {
                        // A folder rename "R\a" to "R\b" moves outputPath + "R\a" to outputPath +
                        // "R\b", updates the node's record, then calls UpdateChildUrls for the
                        // node.
                        if (!oldPath.Equals(currentPath))
                        {
                            DirectoryInstance.Move(outputPath + oldPath, outputPath + currentPath);
                            UpdateNode();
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
                        if (!oldPath.Equals(currentPath))
                        {
                            // A file rename "R\f1" to "R\spec" moves outputPath + "R\f1.doc" to
                            // outputPath + "R\spec.doc" and updates the record.
                            DirectoryInstance.Move(outputPath + oldPath + ".doc", outputPath + currentPath + ".doc");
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
        /// 树节点右击
        /// </summary>
        void tvDir_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Every click, with any button, sets currentNode and isFolder from the clicked
                // node's record; a node without a BidDir fails here and the error is shown.
                currentNode = e.Node;

                object temp = e.Node.Tag;

                BidDir dir = temp as BidDir;
                if (dir.If_Word.Equals("01"))
                    isFolder = false;
                else
                    isFolder = true;

                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    tvDir.SelectedNode = e.Node;
                    // TopNode is the first visible node of the tree view.
                    bool isTop = (e.Node == tvDir.TopNode);
                    bool isReadOnly = false;
                    // A substring test: with "D:\out\job\R\a\f1.doc" open, folder "R\a" matches
                    // too, so a folder holding the open document counts as well.
                    if (wc_Chind != null && wc_Chind[OfficeType.Current] != null && wc_Chind.FilePath(OfficeType.Current).Contains(dir.Dir_Url))
                        isReadOnly = true;
                    bool isCurrentOpen = wc_Chind != null && wc_Chind[OfficeType.Current] != null && wc_Chind.IsOpen;
                    // The menu uses the node kind, the open-document match and the top flag to
                    // decide which items it offers.
                    m_TemplateMenu.ItemRight(isFolder, isReadOnly, isTop);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 树节点右击(为空)
        /// </summary>
        void tvDir_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // The menu is attached only while the tree has nodes; otherwise it is detached
                    // and hidden.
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
        /// 树节点双击
        /// </summary>
        void tvDir_Init(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // 打开WORD文档资料
                    if (wc_Chind == null)
                        wc_Chind = new WordClass();

                    object temp = e.Node.Tag;
                    BidDir dir = temp as BidDir;
                    // Skipped when this node's path is already open; folder records ("02") are
                    // skipped as well.
                    if (!currentPath.Equals(dir.Dir_Url))
                    {
                        if (dir.If_Word.Equals("01"))
                        {
                            // The previous document is saved and closed before the new one loads.
                            SavaFile(false);

                            string tempPath = string.Format("{0}{1}{2}", outputPath, dir.Dir_Url, ".doc");

                            // The panel stays hidden here; LoadCtrlPurchaseFile ends with the
                            // double-click handler, which shows it again.
                            p_Middle.Visible = false;         
                            wc_Chind.LoadDocument(tempPath, p_Middle.Handle.ToInt32(), new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), TELDARA.ENUM.OfficeEnums.OfficeType.Current);
                            wc_Chind.IsVisible = true;

                            // The document is unlocked with a fixed password before
                            // SetBookmarkData is raised, so handlers get an editable document; the
                            // record's Dir_Attr then sets the final lock state.
                            if (wc_Chind[OfficeType.Current].IsLock)
                                wc_Chind[OfficeType.Current].UnLockDocument("123456");

                            if (SetBookmarkData != null)
                                SetBookmarkData(null, null);

                            // "01" leaves the document editable and "02" locks it; the IsLock
                            // checks avoid locking or unlocking twice.
                            if (dir.Dir_Attr == "01" && wc_Chind[OfficeType.Current].IsLock)
                                wc_Chind[OfficeType.Current].UnLockDocument("123456");
                            else if (dir.Dir_Attr == "02" && !wc_Chind[OfficeType.Current].IsLock)
                                wc_Chind[OfficeType.Current].LockDocument("123456");

                            // Remembered so a repeat open of the same node is skipped.
                            currentPath = dir.Dir_Url;
                            currentOpenNode = e.Node;

                            wc_Chind.Resize(new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), OfficeType.Current);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 树节点双击
        /// </summary>
        void tvDir_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Opens the document for a left double-click with the same steps as tvDir_Init,
                // and also shows p_Middle again at the end.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // 打开WORD文档资料
                    if (wc_Chind == null)
                        wc_Chind = new WordClass();

                    object temp = e.Node.Tag;
                    BidDir dir = temp as BidDir;
                    // Skipped when this node's path is already open; folder records ("02") are
                    // skipped as well.
                    if (!currentPath.Equals(dir.Dir_Url))
                    {
                        if (dir.If_Word.Equals("01"))
                        {
                            // The previous document is saved and closed before the new one loads.
                            SavaFile(false);

                            string tempPath = string.Format("{0}{1}{2}", outputPath, dir.Dir_Url, ".doc");

                            p_Middle.Visible = false;                            
                            wc_Chind.LoadDocument(tempPath, p_Middle.Handle.ToInt32(), new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), TELDARA.ENUM.OfficeEnums.OfficeType.Current);
                            wc_Chind.IsVisible = true;

                            // The document is unlocked before SetBookmarkData is raised, so
                            // handlers get an editable document; the record's Dir_Attr then sets
                            // the final lock state.
                            if (wc_Chind[OfficeType.Current].IsLock)
                                wc_Chind[OfficeType.Current].UnLockDocument("123456");

                            if (SetBookmarkData != null)
                                SetBookmarkData(null, null);

                            if (dir.Dir_Attr == "01" && wc_Chind[OfficeType.Current].IsLock)
                                wc_Chind[OfficeType.Current].UnLockDocument("123456");
                            else if (dir.Dir_Attr == "02" && !wc_Chind[OfficeType.Current].IsLock)
                                wc_Chind[OfficeType.Current].LockDocument("123456");

                            currentPath = dir.Dir_Url;
                            currentOpenNode = e.Node;
                            // The panel is shown only after the lock state has been applied.
                            p_Middle.Visible = true;

                            // The embedded window is sized to the panel's current bounds.
                            wc_Chind.Resize(new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height), OfficeType.Current);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        void p_Middle_Resize(object sender, EventArgs e)
        {
            // Runs only while a wrapper exists, so the Current document follows every resize of
            // the panel.
            if (wc_Chind != null)
                wc_Chind.Resize(new Rectangle(0, 0, p_Middle.Bounds.Width, p_Middle.Bounds.Height + 20), OfficeType.Current);
        }
        #endregion
    }
}
