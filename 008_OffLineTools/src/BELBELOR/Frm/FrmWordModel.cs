/*
 * Builds Word templates: the left pane picks a data table in lbItems and one of its fields in
 * lbField, while the right pane hosts a CtrlPurchaseFile editor in which bookmarks named after
 * that table and field are inserted. Creating, importing or editing a template sets isOpen,
 * isLocalhost, isPrivate and the current paths. SaveTemplate then reads those fields to move the
 * document folder under the temp template directory, zip it and record it in the XML mapping, and
 * IniField clears them afterwards. The save must run before IniField, because IniField disposes
 * the rating editor whose MethodID the save records.
 */
using TELDARA.ENUM;
using TELDARA.IO.FileDirectory;
using TELDARA.IO.Zip;
using TELDARA.OFFICE.MyWord.Interface;
using TELDARA.SYSTEM.String;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.BELBELOR.Ctrl;
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using OfficeType = TELDARA.ENUM.OfficeEnums.OfficeType;

namespace Off_Line_Tools.BELBELOR.Frm
{
    public partial class FrmWordModel : Form
    {
        /// <summary>
        /// The fields below start as null, so each helper is created here. The document editor
        /// fills the single "文档编辑区" tab, which stays at index 0 while the rating tab is added and
        /// removed after it.
        /// </summary>
        public FrmWordModel()
        {
            InitializeComponent();
            if (m_Xml_Mapping == null)
                m_Xml_Mapping = new Xml_Mapping();
            if (m_UploadData == null)
                m_UploadData = new Cls_UploadData();
            if (setting == null)
                setting = new BidDirSetting();
            if (ctrlPurchaseFile == null)
                ctrlPurchaseFile = new CtrlPurchaseFile(false);
            ctrlPurchaseFile.Dock = DockStyle.Fill;
            tp_DocEdit.Controls.Add(ctrlPurchaseFile);
        }
        #region "方法"

        #region 品目
        /// <summary>
        /// 加载品目
        /// </summary>
        private void LoadPurchaseItems()
        {
            // Clearing drops the sample nodes the designer put in the tree, so only rows from the
            // purchase-item table are shown.
            tvItems.Nodes.Clear();
            BLL_T_1_Purchase_Item ObjBLL = new BLL_T_1_Purchase_Item();
            dt_Purchase = ObjBLL.GetPurchaseItems();
            for (int i = 0; i < dt_Purchase.Rows.Count; i++)
            {
                // A row becomes a root when its trimmed parent number is one character long, for
                // example a parent of "0". Deeper levels are bound only when a node is selected,
                // through tvItems_AfterSelect.
                if (dt_Purchase.Rows[i]["Parent_Purchase_Item_No"].ToString().Trim().Length == 1)
                {
                    TreeNode root = new TreeNode();
                    root.Text = dt_Purchase.Rows[i]["Purchase_Item_Nm"].ToString();
                    // Tag holds the raw column value rather than a string; tvItems_AfterSelect
                    // calls ToString on it, so either form works there.
                    root.Tag = dt_Purchase.Rows[i]["Purchase_Item_No"];
                    tvItems.Nodes.Add(root);
                }
            }
        }
        /// <summary>
        /// 绑定子节点
        /// </summary>
        /// <param name="tn"></param>
        private void BindChindNode(TreeNode tn,string parentId)
        {
            // Filters the shared DefaultView of dt_Purchase by parent number. Quotes in the id are
            // doubled so the value stays inside the filter literal, and a null id becomes an empty
            // string.
            DataView dv = dt_Purchase.DefaultView;
            dv.RowFilter = string.Format(" Parent_Purchase_Item_No = '{0}'", (parentId ?? string.Empty).Replace("'", "''"));
            DataTable dt = new DataTable();
            // ToTable copies the filtered rows, so the recursive call below, which resets the same
            // RowFilter, does not change the rows this loop walks.
            dt = dv.ToTable();
            if (dt.Rows.Count > 0)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    TreeNode node = new TreeNode();
                    node.Name = dt.Rows[j]["Purchase_Item_Nm"].ToString();
                    node.Text = dt.Rows[j]["Purchase_Item_Nm"].ToString();
                    node.Tag = dt.Rows[j]["Purchase_Item_No"].ToString();
                    tn.Nodes.Add(node);
                    // Recursion binds the whole subtree under each child, depth first.
                    BindChindNode(node, dt.Rows[j]["Purchase_Item_No"].ToString());
                }
            }
        }
        //设置树展开
        private void ShowNodes(TreeNodeCollection nodes)
        {
            // Depth-first search, among nodes already bound, for nodes whose text equals
            // currentPurchaseItem. Break ends only the current level and outer levels keep
            // scanning, so a later node with the same text takes the selection. Selecting fires
            // tvItems_AfterSelect, which rebuilds that node's children.
            foreach (TreeNode node in nodes)
            {
                if (node.Text == currentPurchaseItem)
                {
                    node.Checked = true;
                    tvItems.SelectedNode = node;
                    tvItems.Select();
                    break;
                }
                ShowNodes(node.Nodes);
            }
        }
        #endregion

        #region 指标编辑

        /// <summary>
        /// 增加TabPage
        /// </summary>
        private void AddTabPage()
        {
            TabPage tp = new TabPage();
            tp.Text = "指标编辑";

            // An existing editor instance is reused. RemoveTabPage disposes it and sets it to
            // null, so after a remove a fresh one is created.
            if (m_UC_RatingQuotaEdit == null)
                m_UC_RatingQuotaEdit = new CtrlRatingQuotaEdit();
            tp.Controls.Add(m_UC_RatingQuotaEdit);
            tab_MakeTempMain.TabPages.Add(tp);
        }

        /// <summary>
        /// 清除TapePage
        /// </summary>
        private void RemoveTabPage()
        {
            foreach (TabPage tp in tab_MakeTempMain.TabPages)
            {
                // Pages are matched by caption, so every page titled "指标编辑" is removed together
                // with the shared rating editor.
                if (tp.Text.Equals("指标编辑"))
                {
                    tab_MakeTempMain.TabPages.Remove(tp);
                    if (m_UC_RatingQuotaEdit != null)
                    {
                        m_UC_RatingQuotaEdit.Dispose();
                        m_UC_RatingQuotaEdit = null;
                    }
                }
            }
            // Returns to the first page, the document editor added in the constructor.
            tab_MakeTempMain.SelectedIndex = 0;
        }

        #endregion
        
        /// <summary>
        /// 保存模板并压缩
        /// </summary>
        private bool SaveTemplate()
        {
            // isOpen is set only by the create, import and edit handlers, and it is cleared after
            // a successful save.
            if (!isOpen)
                throw new Exception("暂无可保存的模板");

            m_Xml_Mapping.Refresh();
            // The lookup key is the current document path. A hit means the template is being saved
            // again, so it keeps its id, date and prior name.
            MappingEntity SelectEntity = m_Xml_Mapping.SelectModel(currentFilePath);

            if (SelectEntity != null)
                m_FrmInputTemplateName = new FrmInputTemplateName(SelectEntity.TemplateName, currentFolderPath);
            else
                m_FrmInputTemplateName = new FrmInputTemplateName(string.Empty, currentFolderPath);

            DialogResult result = m_FrmInputTemplateName.ShowDialog(this);
            // Cancelling the name dialog returns false before anything is closed or moved, so the
            // document stays open.
            if (result != DialogResult.OK) return false;

            ctrlPurchaseFile.Close();

            currentPurchaseItem = string.Empty;

            string Templatename = isLocalhost ? setting.LocalhostTemplateName : setting.ServerTemplateName;
            // Example: with the local template name "L" in the setting, the folder becomes
            // <temp>\L\ with a trailing separator, which the old-folder deletion below relies on
            // when it appends a name.
            currentFolderPath = System.IO.Path.Combine(SysConfig.GetTempFilePath(), Templatename) + System.IO.Path.DirectorySeparatorChar;
            DirectoryInstance.CreateDirectory(currentFolderPath);


            if (string.IsNullOrEmpty(currentFilePath))
                currentFilePath = System.IO.Path.Combine(SysConfig.GetFileDocument, setting.PurchaseFileName) + System.IO.Path.DirectorySeparatorChar;

            currentTemplateName = SysConfig.WordName;
            // Example: with template folder "L", word name "W" and purchase file name "P", Path is
            // <temp>\L\W\P and the archive below is <temp>\L\W\P.zip.
            string Path = System.IO.Path.Combine(currentFolderPath, currentTemplateName, setting.PurchaseFileName);
            DirectoryInstance.CreateDirectory(Path);

            // The document folder is moved only when it is not already at Path. The move follows a
            // one-second pause, and then the old template folder of a saved-again entry is
            // deleted.
            if (!currentFilePath.Equals(Path))
            {
                Thread.Sleep(1000);
                DirectoryInstance.Move(currentFilePath, Path);
                if (SelectEntity != null) DirectoryInstance.Delete(currentFolderPath + SelectEntity.TemplateName, true);
            }

            string targetFile = string.Format(@"{0}.zip", Path);
            SimpleZipClass zipClass = new SimpleZipClass(Path, targetFile);
            zipClass.Zip();
            MappingEntity Entity = new MappingEntity();
            Entity.TemplateID = SelectEntity == null ? string.Empty : SelectEntity.TemplateID;
            Entity.TemplatePath = Path;
            Entity.TemplateName = currentTemplateName;
            Entity.MethodID = m_UC_RatingQuotaEdit == null ? string.Empty : m_UC_RatingQuotaEdit.MethodID;
            Entity.PurchaseItem = currentPurchaseItem;
            // Existing entries keep their id and date. New entries get an empty id and today's
            // date in yyyy-MM-dd form.
            Entity.TemplateDate = SelectEntity == null ? DateTime.Now.ToString("yyyy-MM-dd") : SelectEntity.TemplateDate;
            Entity.TemplateType = isLocalhost ? setting.LocalhostTemplateName : setting.ServerTemplateName;
            Entity.IssueOrgId = JavaWebService.getOrgIdByUserInfo();
            // Private templates are coded "0" and public ones "1".
            Entity.TemplateAttrCode = (isPrivate == true ? "0" : "1");
            // New entries are added. Existing entries are updated under the old path that was used
            // for the lookup.
            if (SelectEntity == null)
                m_Xml_Mapping.AddMapping(Entity);
            else
                m_Xml_Mapping.UpdateMapping(currentFilePath, Entity);
            return true;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void IniField()
        {
            // Resets the shared paths and drops the rating tab. After a save, this must come only
            // once SaveTemplate has read MethodID.
            currentFolderPath = string.Empty;
            currentFilePath = string.Empty;
            currentPurchaseItem = string.Empty;
            currentTemplateName = string.Empty;
            RemoveTabPage();
        }
        #endregion"方法"

        #region "属性"

        readonly Cls_UploadData m_UploadData = null;
        CtrlRatingQuotaEdit m_UC_RatingQuotaEdit = null;
        Xml_Mapping m_Xml_Mapping = null;
        BidDirSetting setting = null;
        FrmInputTemplateName m_FrmInputTemplateName = null;
        CtrlPurchaseFile ctrlPurchaseFile = null;

        /// <summary>
        /// Current template folder and document path. They are set by editing and by SaveTemplate,
        /// and cleared by IniField.
        /// </summary>
        string currentFolderPath = string.Empty;
        string currentFilePath = string.Empty;
        string currentPurchaseItem = string.Empty;
        string currentTemplateName = string.Empty;
        DataTable dt_Purchase = null;

        /// <summary>
        /// Chooses between the local and server template folder names. Every open path sets it to
        /// true except editing, where FrmUploadAllFile decides.
        /// </summary>
        bool isLocalhost = true;
        bool isOpen = false;//是否为打开制作模板
        /// <summary>
        /// Set only by the two create handlers; import leaves the previous value, which
        /// SaveTemplate stores as TemplateAttrCode.
        /// </summary>
        bool isPrivate = true;

        #endregion

        #region 事件
        /// <summary>
        /// 打开文件/创建模板
        /// （私有模板）
        /// </summary>
        private void tsmPrivate_Click(object sender, EventArgs e)
        {
            try
            { 
                // An open child document is first offered for saving, and Cancel closes it
                // unsaved. Either way the shared fields are reset before a new blank document is
                // loaded with a fresh rating tab.
                if (ctrlPurchaseFile.Wc_Chind != null && ctrlPurchaseFile.Wc_Chind.IsOpen)
                {
                    DialogResult result = MessageBox.Show("是否保存当前模板？", "模板编辑", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK) SaveTemplate();
                    else ctrlPurchaseFile.Close();
                    IniField();
                }
                ctrlPurchaseFile.LoadCtrlPurchaseFile();
                RemoveTabPage();
                AddTabPage();
                isLocalhost = true;
                isOpen = true;
                isPrivate = true;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// （公共模板）
        /// </summary>
        private void tsmPublic_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the private create, but the template is marked public.
                if (ctrlPurchaseFile.Wc_Chind != null && ctrlPurchaseFile.Wc_Chind.IsOpen)
                {
                    DialogResult result = MessageBox.Show("是否保存当前模板？", "模板编辑", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK) SaveTemplate();
                    else ctrlPurchaseFile.Close();
                    IniField();
                }
                ctrlPurchaseFile.LoadCtrlPurchaseFile();
                RemoveTabPage();
                AddTabPage();
                isLocalhost = true;
                isOpen = true;
                isPrivate = false;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 导入
        /// </summary>
        private void tsmInputTemplate_Click(object sender, EventArgs e)
        {
            // Same save-or-close prompt as the create handlers. The import adds no rating tab and
            // leaves isPrivate unchanged.
            if (ctrlPurchaseFile.Wc_Chind != null && ctrlPurchaseFile.Wc_Chind.IsOpen)
            {
                DialogResult result = MessageBox.Show("是否保存当前模板？", "模板编辑", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK) SaveTemplate();
                else ctrlPurchaseFile.Close();
                IniField();
            }

            string filepath = string.Empty;
            DialogResult result1 = openFile.ShowDialog();
            if (result1 == DialogResult.OK)
            {
                filepath = openFile.FileName;
                string txt = AppDomain.CurrentDomain.BaseDirectory;
                // The application base directory is passed along with the chosen file; nothing
                // happens if the file dialog is cancelled.
                ctrlPurchaseFile.InputTemplate(filepath, txt);
                isLocalhost = true;
                isOpen = true;
            }
        }

        /// <summary>
        /// 编辑模板
        /// </summary>
        private void tsbtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The current document is closed without a save prompt before the template chooser
                // opens.
                ctrlPurchaseFile.Close();
                FrmUploadAllFile frmUpload = new FrmUploadAllFile();
                DialogResult result = frmUpload.ShowDialog();
                if (result == DialogResult.OK)
                {
                    isLocalhost = frmUpload.isLocalhost;

                    currentPurchaseItem = SysConfig.PMName;
                    string Templatename = isLocalhost ? setting.LocalhostTemplateName : setting.ServerTemplateName;
                    // Example: for a local template of purchase item "A", the folder is
                    // <temp>\L\A\ and the file path is <temp>\L\A\P with no trailing separator.
                    // SaveTemplate later moves it to <temp>\L\W\P when "W" differs from "A".
                    currentFolderPath = System.IO.Path.Combine(SysConfig.GetTempFilePath(), Templatename, currentPurchaseItem) + System.IO.Path.DirectorySeparatorChar;
                    currentFilePath = string.Format(@"{0}{1}", currentFolderPath, setting.PurchaseFileName);
                    // Highlights the matching item in the purchase tree before the document is
                    // shown.
                    ShowNodes(tvItems.Nodes);
                    ctrlPurchaseFile.Close();
                    ctrlPurchaseFile.DisplayCtrlPurchaseFile(currentFolderPath, setting.PurchaseFileName, string.Empty);
                    isOpen = true;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 设置标签
        /// </summary>
        private void tsbtnBookmark_Click(object sender, EventArgs e)
        {
            try
            {
                // Both a selected field and an open child document are required. The bookmark is
                // built from the selected table caption and field name.
                if (lbField.SelectedItem == null)
                    throw new Exception("请选择字段标签");

                if (ctrlPurchaseFile.Wc_Chind == null || !ctrlPurchaseFile.Wc_Chind.IsOpen)
                    throw new Exception("没有可供设置标签的子文档");

                ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.InsertBookmarkSpecial(lbItems.Text, lbField.Text, true);
                MessageBox.Show("标签创建成功", "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Performs the same steps as the ordinary bookmark; its button is hidden in the designer.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbField.SelectedItem == null)
                    throw new Exception("请选择字段标签");

                if (ctrlPurchaseFile.Wc_Chind == null || !ctrlPurchaseFile.Wc_Chind.IsOpen)
                    throw new Exception("没有可供设置标签的子文档");

                ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.InsertBookmarkSpecial(lbItems.Text, lbField.Text, true);
                MessageBox.Show("标签创建成功", "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 设置表格标签
        /// </summary>
        private void tsbtnTableBookmark_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbField.SelectedItem == null)
                    throw new Exception("请选择字段标签");

                if (ctrlPurchaseFile.Wc_Chind == null || !ctrlPurchaseFile.Wc_Chind.IsOpen)
                    throw new Exception("没有可供设置标签的子文档");

                // The selection must lie inside a table and contain text, and that text, once
                // filtered, becomes the column part of the bookmark name.
                IDocumentRange documentRange = ctrlPurchaseFile.Wc_Chind[OfficeType.Word].SelectionRange;

                if (documentRange == null)
                    throw new Exception("请选择要设置标签的位置");

                if (documentRange.DocumentTables.TableCount == 0)
                    throw new Exception("请插入表格再创建表格标签");

                if (string.IsNullOrEmpty(documentRange.Text))
                    throw new Exception("表格列名不能为空");

                string table = documentRange.Text;
                table = StringFilterInstance.FilterString(table);//表格内容包含文字过滤

                // Example: table "开标一览表", field "F" and filtered text "报价" give the name
                // "开标一览表_F_报价", which is inserted with "表格" as the first argument.
                string bookmarkName = string.Format("{0}_{1}_{2}", lbItems.Text, lbField.Text, table );
                ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.InsertBookmark("表格", bookmarkName, true);
                MessageBox.Show("表格标签创建成功", "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 删除标签
        /// </summary>
        private void tsbtnDeleteBookmark_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctrlPurchaseFile.Wc_Chind == null || !ctrlPurchaseFile.Wc_Chind.IsOpen)
                    throw new Exception("没有可供设置标签的子文档");
                // Deletion happens in a modal dialog that receives the child document.
                FrmDeleteMark md = new FrmDeleteMark(ctrlPurchaseFile.Wc_Chind);
                md.ShowDialog();
            }
            catch (Exception ee)
            {
               MessageBox.Show(ee.Message, "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Shared result of the CheckNodes scan. Once it is false it stays false until
        /// tsbtnSave_Click resets it.
        /// </summary>
        bool IsTrue = true;
        //校验
        bool CheckNodes(TreeNodeCollection tc) {
            foreach (TreeNode tn in tc)
            {
                if (!tn.Text.Trim().Equals("招标文件"))
                {
                    if (tn.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in tn.Nodes)
                        {
                            if (node.Text.Contains("开标一览表"))
                            {
                                ctrlPurchaseFile.tvDir_NodeMouseDoubleClick(null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 0, 0, 0));
                                IDocumentRange documentRange = ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.FindBookmarkRange("开标一览表", "表格标签");
                                if (documentRange == null)
                                {
                                    MessageBox.Show("请为开标一览表设置标签！", "模板编辑");
                                    IsTrue = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (tn.Text.Contains("开标一览表"))
                        {
                            ctrlPurchaseFile.tvDir_NodeMouseDoubleClick(null, new TreeNodeMouseClickEventArgs(tn, MouseButtons.Left, 0, 0, 0));
                            IDocumentRange documentRange = ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.FindBookmarkRange("开标一览表", "表格标签");
                            if (documentRange == null)
                            {
                                MessageBox.Show("请为开标一览表设置标签！", "模板编辑");
                                IsTrue = false;
                                break;
                            }
                        }
                    }
                }
                CheckNodes(tn.Nodes);
            }            
            return IsTrue;
        }
        /// <summary>
        /// 子文档
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        bool CheckNodes(TreeNode node) {
            // Walks every descendant of the node depth first, but not the node itself. Only leaves
            // whose text contains "开标一览表" are checked: each is opened in the editor as if
            // double-clicked, which changes the shown document, and must hold the table bookmark
            // it looks up.
            foreach (TreeNode n in node.Nodes)
            {
                // Once a missing bookmark has been reported, the remaining nodes are skipped. The
                // recursive call's return value is not read; this flag check ends the scan
                // instead.
                if (!IsTrue) return IsTrue;
                if (n.Nodes.Count > 0)
                {
                    CheckNodes(n);
                }
                else
                {
                    if (n.Text.Contains("开标一览表"))
                    {
                        ctrlPurchaseFile.tvDir_NodeMouseDoubleClick(null, new TreeNodeMouseClickEventArgs(n, MouseButtons.Left, 0, 0, 0));
                        IDocumentRange documentRange = ctrlPurchaseFile.Wc_Chind[OfficeType.Word].DocumentBookMarks.FindBookmarkRange("开标一览表", "表格标签");
                        if (documentRange == null)
                        {
                            MessageBox.Show("请为开标一览表设置标签！", "模板编辑");
                            IsTrue = false;
                            return IsTrue;
                        }
                    }
                }
            }
            return IsTrue;
        }
        

        /// <summary>
        /// 保存本地
        /// </summary>
        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // With no template open SaveTemplate gives its own message. Only the first root of
                // the document tree is checked; if the bid-opening summary has no table bookmark,
                // the flag is reset so the next save starts clean.
                if (isOpen && !CheckNodes(ctrlPurchaseFile.Tree_View.Nodes[0]))
                {
                    IsTrue = true;
                    return;
                }
                // A cancelled name dialog returns here with the template still open and the flags
                // unchanged.
                if (!SaveTemplate()) return;
                // A successful save has closed the document, so the form goes back to having
                // nothing open.
                IniField();
                isLocalhost = true;
                isOpen = false;
                MessageBox.Show("保存成功", "模板编辑");
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        /// <summary>
        /// 上传服务器
        /// </summary>
        private void tsBtnUpLoad_Click(object sender, EventArgs e)
        {
            try
            {               
                // Only an open child document can be uploaded. Cancel leaves it open and uploads
                // nothing; OK saves, uploads from currentFilePath and resets the fields.
                if (ctrlPurchaseFile.Wc_Chind != null && ctrlPurchaseFile.Wc_Chind.IsOpen)
                {
                    DialogResult result = MessageBox.Show("是否保存当前模板？", "模板编辑", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        SaveTemplate();
                        m_UploadData.UploadData(currentFilePath);
                        IniField();
                        MessageBox.Show("上传成功", "上传文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    throw new Exception("没有可上传模板");
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "上传文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region 界面
        private void frmWordModel_Load(object sender, EventArgs e)
        {
            // Setting the index fires lbItems_SelectedIndexChanged, which replaces the designer's
            // sample fields with the project-info fields. Loading the purchase items then replaces
            // the sample tree.
            lbItems.SelectedIndex = 0;
            LoadPurchaseItems();
        }

        private void FrmWordModel_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only the existence of a child document is checked, not whether it is open. Any
                // exception, including the one SaveTemplate throws when no template was marked
                // open, cancels the close.
                if (ctrlPurchaseFile.Wc_Chind != null)
                {
                    DialogResult result = MessageBox.Show("是否保存当前模板？", "模板编辑", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK) SaveTemplate();
                    else ctrlPurchaseFile.Close();
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "模板编辑", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 项目/表名-字段标签选择器
        /// </summary>
        private void lbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the chosen table caption to its field list; an unmatched caption leaves the
            // field list empty.
            lbField.Items.Clear();
            string[] list = null;
            switch (lbItems.Text)
            {
                case "项目信息":
                    list = FieldNames.ProjectInfo;
                    break;
                case "开标一览表":
                    list = FieldNames.BidOpenInfo;
                    break;
                case "实施方案":
                    list = FieldNames.ScheImplInfo;
                    break;
                case "评审指标表":
                    list = FieldNames.QuotaTableInfo;
                    break;
                default:
                    list = new string[0];
                    break;
            }
            foreach (string str in list)
            {
                lbField.Items.Add(str);
            }
        }

        private void tvItems_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Children are cleared before rebinding, so selecting a node again rebuilds its
            // subtree instead of duplicating it.
            if (tvItems.SelectedNode != null)
            {
                tvItems.SelectedNode.Nodes.Clear();
                BindChindNode(tvItems.SelectedNode, tvItems.SelectedNode.Tag.ToString());
            } 
        }

        #endregion
    }
}
