/*
 * Builds and edits a WinForms tree of rating criteria for each package group of the current
 * project. BindParent adds one node per group, BindRatingQuota sorts that group's criteria under
 * kind nodes, and BindChind recurses into sub-criteria. When a group has no saved criteria, the
 * template's rows are copied into it with fresh ids and inserted while the tree is built. A right
 * click records the node's group in packGroup_ID, selects the node and sets which menu items show.
 * cms_ItemClicked then adds, edits, deletes, imports or downloads, using one shared
 * FrmRatingQuotaInfo form and reloading the tree after changes. Other public members read the
 * selection, colour nodes for response points and check that each group has criteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TELDARA.ARGS;
using System.Windows.Forms;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using Off_Line_Tools.BELBELOR.Frm;
using System.IO;
using System.Drawing;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// One instance serves one TreeView and reuses one detail form across add, edit and view.
    /// </summary>
    public class Cls_PackGroupRatingQuota
    {
        private TreeView tv_PackGroupRatingQuota = null;
        private ContextMenuStrip cms = null;
        private BLL_T_3_PackGroup_Info bll_PackGroup = null;
        private BLL_T_4_Proj_Items bll_ProjItems = null;
        /// <summary>
        /// Shared detail form, created again only after it is disposed, so its event handlers are
        /// attached once per form instance.
        /// </summary>
        private FrmRatingQuotaInfo frmRatingQuotaInfo = null;

        /// <summary>
        /// Parent id that FindByCondition compares against. BindChind sets it just before FindAll
        /// because the predicate is an instance method that reads this field.
        /// </summary>
        private string m_Quota_Id = string.Empty;

        private IList<QuotaKind> quotaKinds = null;
        /// <summary>
        /// Criterion rows of the group that BindRatingQuota is binding. BindChind searches it for
        /// children and changes copied template rows in place.
        /// </summary>
        private List<T_4_Rating_Quota> ratingQuotaList = null;

        private string proj_ID = string.Empty;
        /// <summary>
        /// Set by a right click on any node and by the PackGroupID property. The add, delete,
        /// import and name-check paths read it.
        /// </summary>
        private string packGroup_ID = string.Empty;
        private string method_ID = string.Empty;

        private TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> v_packageList = null;
        /// <summary>
        /// Row being added or edited. The duplicate-name check compares an edited name against its
        /// Quota_Nm.
        /// </summary>
        private T_4_Rating_Quota refModel = null;

        public event EventHandler<TArgs<string>> SelectRatingQuota;  //选择指标节点事件
        public event EventHandler UpdateRatingQuota;

        /// <summary>
        /// Raised at the start of every context-menu click, before the chosen action runs.
        /// </summary>
        public event EventHandler CloseWord;

        /// <summary>
        /// Column names read from the pack-group DataRow stored in each group node's Tag.
        /// </summary>
        private const string PackGroup_Nm = "PackGroup_Nm";
        private const string PackGroup_Id = "PackGroup_No";
        private const string Proj_Items_Id = "Proj_Items_Id";

        private const string Method_Id = "Method_Id";

        /// <summary>
        /// Values stored in TreeNode.Name. The right-click handler maps Level1 to Level5 to menu
        /// states 1 to 5, and any other name to state 6.
        /// </summary>
        private const string Level1 = "Level1";
        private const string Level2 = "Level2";
        private const string Level3 = "Level3";
        private const string Level4 = "Level4";
        private const string Level5 = "Level5";
        private const string Level6 = "Level6";

        /// <summary>
        /// Read by BindRatingQuota when it queries criteria, so a new value takes effect on the
        /// next load.
        /// </summary>
        private string templateID = string.Empty;
        public string TemplateID
        {
            get { return templateID; }
            set { templateID = value; }
        }

        public string PackGroupID
        {
            get { return packGroup_ID; }
            set { packGroup_ID = value; }
        }

        public string ProjectID
        {
            get { return proj_ID; }
            set { proj_ID = value; }
        }

        public string MethodID
        {
            get { return method_ID; }
            set { method_ID = value; }
        }

        /// <summary>
        /// When false, a right click removes the tree's context menu, and a double click raises
        /// only SelectRatingQuota without opening the form.
        /// </summary>
        private bool isModelLevel2 = true;

        /// <summary>
        /// Builds the menu and hooks the tree's click events once. The tree stays empty until
        /// LoadPackGroupRatingQuota runs.
        /// </summary>
        public Cls_PackGroupRatingQuota(TreeView tv_PackGroupRatingQuota,bool isModelLevel2)
        {
            this.tv_PackGroupRatingQuota = tv_PackGroupRatingQuota;
            CreateContextMenuStrip();
            this.tv_PackGroupRatingQuota.NodeMouseClick += new TreeNodeMouseClickEventHandler(tv_PackGroupRatingQuota_NodeMouseClick);
            this.tv_PackGroupRatingQuota.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tv_PackGroupRatingQuota_NodeMouseDoubleClick);
            if (bll_PackGroup == null) bll_PackGroup = new BLL_T_3_PackGroup_Info();
            if (bll_ProjItems == null) bll_ProjItems = new BLL_T_4_Proj_Items();
            quotaKinds = QuotaKind.GetDefaultQuotaKind();
            this.isModelLevel2 = isModelLevel2;
        }

        /// <summary>
        /// Items are matched by text in cms_ItemClicked and by index in ContextMenuStripStatus, so
        /// renaming or reordering them must keep both in step. The menu is attached to the tree
        /// only once the tree has nodes.
        /// </summary>
        private void CreateContextMenuStrip()
        {
            this.cms = new ContextMenuStrip();
            this.cms.Visible = false;
            this.cms.Items.AddRange(new ToolStripItem[] {new ToolStripMenuItem("新增" ),
                                                         new ToolStripMenuItem("修改"),
                                                         new ToolStripMenuItem("删除"),
                                                         new ToolStripMenuItem("导入评审指标"),
                                                         new ToolStripMenuItem("下载评审指标模板")
            });
            this.cms.ItemClicked += new ToolStripItemClickedEventHandler(cms_ItemClicked);
        }

        /// <summary>
        /// The indices follow the item order in CreateContextMenuStrip: 0 add, 1 edit, 2 delete, 3
        /// import, 4 template download. Import and download are offered on a package-group node.
        /// </summary>
        private void ContextMenuStripStatus(int level)
        {
            // States 3 to 5 show the same items. State 6, used for any node name outside Level1 to
            // Level5, hides add.
            switch (level)
            {
                case 1:
                    this.cms.Items[0].Visible = true;
                    this.cms.Items[1].Visible = false;
                    this.cms.Items[2].Visible = false;
                    this.cms.Items[3].Visible = true;
                    this.cms.Items[4].Visible = true;
                    break;
                case 2:
                    this.cms.Items[0].Visible = true;
                    this.cms.Items[1].Visible = false;
                    this.cms.Items[2].Visible = true;
                    this.cms.Items[3].Visible = false;
                    this.cms.Items[4].Visible = false;
                    break;
                case 3:
                    this.cms.Items[0].Visible = true;
                    this.cms.Items[1].Visible = true;
                    this.cms.Items[2].Visible = true;
                    this.cms.Items[3].Visible = false;
                    this.cms.Items[4].Visible = false;
                    break;
                case 4:
                    this.cms.Items[0].Visible = true;
                    this.cms.Items[1].Visible = true;
                    this.cms.Items[2].Visible = true;
                    this.cms.Items[3].Visible = false;
                    this.cms.Items[4].Visible = false;
                    break;
                case 5:
                    this.cms.Items[0].Visible = true;
                    this.cms.Items[1].Visible = true;
                    this.cms.Items[2].Visible = true;
                    this.cms.Items[3].Visible = false;
                    this.cms.Items[4].Visible = false;
                    break;
                case 6:
                    this.cms.Items[0].Visible = false;
                    this.cms.Items[1].Visible = true;
                    this.cms.Items[2].Visible = true;
                    this.cms.Items[3].Visible = false;
                    this.cms.Items[4].Visible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Dispatches on the clicked item's text. Every click first refreshes v_packageList and
        /// raises CloseWord. Any exception from a branch, including setup of the detail form, ends
        /// as a warning message.
        /// </summary>
        private void cms_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                IniPackGroupList();
                if (CloseWord != null) this.CloseWord(null, e);
                if (e.ClickedItem.Text.Equals("新增"))
                {
                    // Needs a selected node with a Tag; otherwise the click does nothing.
                    if (this.tv_PackGroupRatingQuota.SelectedNode != null && this.tv_PackGroupRatingQuota.SelectedNode.Tag != null)
                    {
                        refModel = new T_4_Rating_Quota();
                        // Checks that the current group still has a row. Without one, the add is
                        // dropped without a message.
                        DataSet packGroupDataSet = new BLL_T_4_Proj_Items().GetPackGroupInfoByID(this.proj_ID, this.packGroup_ID);
                        if (packGroupDataSet == null || packGroupDataSet.Tables.Count <= 0 || packGroupDataSet.Tables[0].Rows.Count <= 0)
                        {
                            return;
                        }
                        method_ID = "";
                        refModel.Proj_Id = proj_ID;
                        refModel.PackGroup_Id = packGroup_ID;
                        refModel.Method_Id = method_ID;
                        refModel.Template_Id = TemplateID;
                        // A kind node's Tag is the kind id, so the new row becomes a top-level
                        // criterion of that kind. A criterion node's Tag is the row itself, so the
                        // new row takes its kind and level, points to it through Parent_Quota_Id
                        // and also copies its Quota_Id.
                        if (this.tv_PackGroupRatingQuota.SelectedNode.Tag is string)
                        {
                            refModel.Quota_Kind = this.tv_PackGroupRatingQuota.SelectedNode.Tag.ToString();
                        }
                        else if (this.tv_PackGroupRatingQuota.SelectedNode.Tag is T_4_Rating_Quota)
                        {
                            T_4_Rating_Quota rModel = this.tv_PackGroupRatingQuota.SelectedNode.Tag as T_4_Rating_Quota;
                            refModel.Quota_Kind = rModel.Quota_Kind;
                            refModel.Parent_Quota_Id = rModel.Quota_Id;
                            refModel.Quota_Id = rModel.Quota_Id;
                            refModel.Quota_level = rModel.Quota_level;
                        }
                        // Handlers are attached only when the form is created, so reusing an open
                        // form does not subscribe them twice. Only the add path passes
                        // v_packageList to the form.
                        if (this.frmRatingQuotaInfo == null || this.frmRatingQuotaInfo.IsDisposed)
                        {
                            frmRatingQuotaInfo = new FrmRatingQuotaInfo(0, v_packageList);
                            frmRatingQuotaInfo.checkRatingQuotaNm += new EventHandler<TArgs<bool, string>>(frmRatingQuotaInfo_checkRatingQuotaNm);
                            frmRatingQuotaInfo.CommandEnd += new EventHandler(frmRatingQuotaInfo_CommandEnd);
                            frmRatingQuotaInfo.Show(tv_PackGroupRatingQuota);
                        }
                        // The form is reset and switched to input before the prepared row is
                        // handed over.
                        frmRatingQuotaInfo.IniValue();
                        frmRatingQuotaInfo.InputStatus(true);
                        frmRatingQuotaInfo.SetRatingQuotaKind(refModel);
                    }
                }
                else if (e.ClickedItem.Text.Equals("修改"))
                {
                    if (tv_PackGroupRatingQuota.SelectedNode != null && tv_PackGroupRatingQuota.SelectedNode.Tag != null)
                    {
                        // Only criterion nodes can be edited. The form receives the row object
                        // itself, which refModel also keeps for the name check.
                        if (tv_PackGroupRatingQuota.SelectedNode.Tag is T_4_Rating_Quota)
                        {
                            refModel = tv_PackGroupRatingQuota.SelectedNode.Tag as T_4_Rating_Quota;
                            if (frmRatingQuotaInfo == null || frmRatingQuotaInfo.IsDisposed)
                            {
                                frmRatingQuotaInfo = new FrmRatingQuotaInfo(0);
                                frmRatingQuotaInfo.CommandEnd += new EventHandler(frmRatingQuotaInfo_CommandEnd);
                                frmRatingQuotaInfo.checkRatingQuotaNm += new EventHandler<TArgs<bool, string>>(frmRatingQuotaInfo_checkRatingQuotaNm);
                                frmRatingQuotaInfo.Show(tv_PackGroupRatingQuota);
                            }
                            frmRatingQuotaInfo.InputStatus(true);
                            frmRatingQuotaInfo.SetRatingQuotaInfo(refModel);
                        }
                    }
                }
                else if (e.ClickedItem.Text.Equals("删除"))
                {
                    if (tv_PackGroupRatingQuota.SelectedNode != null && tv_PackGroupRatingQuota.SelectedNode.Tag != null)
                    {
                        // A node with children needs its own confirmation. A kind node removes
                        // every criterion of that kind in the group. A criterion node removes each
                        // row that SelectRatingQuotaClinds returns, then the row itself.
                        if (tv_PackGroupRatingQuota.SelectedNode.Nodes.Count > 0)
                        {
                            if (MessageBox.Show("您所删除的项包含子项,确定要删除吗?", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                //删除分类对应指标
                                if (this.tv_PackGroupRatingQuota.SelectedNode.Tag is string)
                                {
                                    string ID = this.tv_PackGroupRatingQuota.SelectedNode.Tag.ToString();
                                    BLL_T_4_Rating_Quota.instance.DeleteRatingQuotaByKindID(proj_ID, packGroup_ID, ID);
                                }
                                //删除指标和指标对应的分类
                                else if (this.tv_PackGroupRatingQuota.SelectedNode.Tag is T_4_Rating_Quota)
                                {
                                    T_4_Rating_Quota rModel = this.tv_PackGroupRatingQuota.SelectedNode.Tag as T_4_Rating_Quota;
                                    IList<T_4_Rating_Quota> rQuotaModelList = BLL_T_4_Rating_Quota.instance.SelectRatingQuotaClinds(rModel.Proj_Id, rModel.PackGroup_Id, rModel.Quota_Id);
                                    foreach (T_4_Rating_Quota item in rQuotaModelList)
                                    {
                                        BLL_T_4_Rating_Quota.instance.DeleteRatingQuotaByID(item.Proj_Id, item.PackGroup_Id, item.Quota_Id);
                                    }
                                    BLL_T_4_Rating_Quota.instance.DeleteRatingQuotaByID(rModel.Proj_Id, rModel.PackGroup_Id, rModel.Quota_Id);
                                }

                                MessageBox.Show("指标删除成功！", "删除指标", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // Closes the shared form so it no longer shows a deleted row, then
                                // rebuilds the tree.
                                if (frmRatingQuotaInfo != null)
                                {
                                    frmRatingQuotaInfo.Close();
                                }
                                this.LoadPackGroupRatingQuota();
                            }
                        }
                        else
                        {
                            // A node without children goes through the single-row delete.
                            if (MessageBox.Show("是否确定删除？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                //删除指标关联信息
                                T_4_Rating_Quota rModel = this.tv_PackGroupRatingQuota.SelectedNode.Tag as T_4_Rating_Quota;
                                BLL_T_4_Rating_Quota.instance.DeleteRatingQuotaByID(rModel.Proj_Id, rModel.PackGroup_Id, rModel.Quota_Id);
                                if (frmRatingQuotaInfo != null)
                                {
                                    frmRatingQuotaInfo.Close();
                                }
                                this.LoadPackGroupRatingQuota();
                            }
                        }
                    }
                }
                else if (e.ClickedItem.Text.Equals("导入评审指标"))
                {
                    try
                    {
                        // The helper receives this instance. Afterwards the tree is rebuilt, so
                        // the result is judged from the reloaded nodes.
                        Cls_PakQuotaImportHelper helper = new Cls_PakQuotaImportHelper(this);
                        helper.ImportRatingQuota();
                        this.LoadPackGroupRatingQuota();
                        int k = 0;
                        // When the reloaded tree is empty, no result message is shown at all.
                        if (tv_PackGroupRatingQuota.Nodes.Count > 0)
                        {
                            foreach (TreeNode m in tv_PackGroupRatingQuota.Nodes)
                            {
                                // Top-level nodes all carry DataRow tags from BindParent, so the
                                // cast holds at this level.
                                if (m.Nodes.Count > 0 && ((DataRow)m.Tag)[Proj_Items_Id].ToString() == packGroup_ID) k++;
                            }
                            // Import counts as successful when the imported group's node has at least
                            // one child after reloading.
                            if (k == 1)
                            {
                                if (this.tv_PackGroupRatingQuota.ContextMenuStrip == null) tv_PackGroupRatingQuota.ContextMenuStrip = cms;
                                tv_PackGroupRatingQuota.ExpandAll();
                                System.Windows.Forms.MessageBox.Show("指标导入成功", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            }
                            else
                                System.Windows.Forms.MessageBox.Show("指标导入失败", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Import errors are shown here with an information icon instead of
                        // reaching the outer handler.
                        System.Windows.Forms.MessageBox.Show(ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                else if (e.ClickedItem.Text.Equals("下载评审指标模板"))
                {
                    this.DownloadRatingQuota();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 检查重复的指标名称
        /// </summary>
        void frmRatingQuotaInfo_checkRatingQuotaNm(object sender, TArgs<bool, string> e)
        {
            //修改时的特殊判断方式，因为本身名称是存在的
            if (sender != null && sender.Equals(CurrentCommand.Update) && e.Arg2.Equals(this.refModel.Quota_Nm)) return;
            // A duplicate is reported by throwing, which propagates back to the form that raised
            // the event. When Arg1 is true, names are compared across the whole project by passing
            // an empty group id. When false, the comparison covers the current group only.
            IList<string> rqList = null;
            if (e.Arg1)
            {
                rqList = BLL_T_4_Rating_Quota.instance.SelectRatingQuotaNames(this.proj_ID, "");
            }
            else
            {
                rqList = BLL_T_4_Rating_Quota.instance.SelectRatingQuotaNames(this.proj_ID, this.packGroup_ID);
            }
            if (rqList.Contains(e.Arg2)) throw new Exception("指标名称重复，请重新输入");
        }

        /// <summary>
        /// 下载评审指标模板
        /// </summary>
        private void DownloadRatingQuota()
        {
            // The template file is expected under DownLoadFile in the application base directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DownLoadFile", "评审指标导入模板.xls");
            if (!File.Exists(path)) { MessageBox.Show("该模板不存在。"); return; }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "评审指标导入文件";
            sfd.Title = "保存评审指标模板文件";
            sfd.Filter = "模板文件(*.xls) |*.xls";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string newPath = sfd.FileName;
                    // An existing target is deleted first, and Copy is also told to overwrite. Any
                    // IO error ends in the generic failure message.
                    if (File.Exists(newPath))
                    {
                        File.Delete(newPath);
                    }
                    System.IO.File.Copy(path, newPath, true);
                    MessageBox.Show("下载成功。");
                }
                catch (Exception)
                {
                    MessageBox.Show("下载操作出错。");
                }
            }

        }

        /// <summary>
        /// Raised by the detail form when a command finishes. The tree is rebuilt so it shows the
        /// saved changes.
        /// </summary>
        void frmRatingQuotaInfo_CommandEnd(object sender, EventArgs e)
        {
            this.LoadPackGroupRatingQuota();
            this.tv_PackGroupRatingQuota.Refresh();
        }

        /// <summary>
        /// Opens the shared form for a criterion node. Every double-clicked node raises
        /// SelectRatingQuota with its text, even when isModelLevel2 is false or the node is not a
        /// criterion.
        /// </summary>
        void tv_PackGroupRatingQuota_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                TreeNode node = e.Node;
                if (isModelLevel2)
                {
                    if (node.Tag != null)
                    {
                        if (node.Tag is T_4_Rating_Quota)
                        {
                            T_4_Rating_Quota ratingQuota = node.Tag as T_4_Rating_Quota;
                            refModel = ratingQuota;
                            if (this.frmRatingQuotaInfo == null || this.frmRatingQuotaInfo.IsDisposed)
                            {
                                // The name-check handler is attached as well, since this form may
                                // be reused for editing while it stays open.
                                this.frmRatingQuotaInfo = new FrmRatingQuotaInfo(1);
                                this.frmRatingQuotaInfo.checkRatingQuotaNm += new EventHandler<TArgs<bool, string>>(frmRatingQuotaInfo_checkRatingQuotaNm);
                                this.frmRatingQuotaInfo.CommandEnd += new EventHandler(frmRatingQuotaInfo_CommandEnd);
                                this.frmRatingQuotaInfo.Show(tv_PackGroupRatingQuota);
                            }
                            // Passes false here, while the add and edit menu paths pass true.
                            frmRatingQuotaInfo.InputStatus(false);
                            frmRatingQuotaInfo.SetRatingQuotaInfo(ratingQuota);
                        }
                    }
                }
                OnSelectRatingQuota(new TArgs<string>(e.Node.Text));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Only right clicks are handled. The group id comes from where the node stores it: a kind
        /// node's parent group row, a criterion row's PackGroup_Id, or the group node's own row.
        /// The node is selected here because the menu actions work on SelectedNode, and a right
        /// click does not select a TreeView node by itself.
        /// </summary>
        void tv_PackGroupRatingQuota_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // With the menu removed, later right clicks still run the rest of this handler
                    // but show no menu.
                    if (!isModelLevel2) tv_PackGroupRatingQuota.ContextMenuStrip = null;
                    if (e.Node.Tag is string)
                    {
                        // BindRatingQuota places kind nodes directly under a group node, so the
                        // parent's Tag is the group row.
                        DataRow dr = e.Node.Parent.Tag as DataRow;
                        packGroup_ID = dr[Proj_Items_Id].ToString();
                    }
                    else if (e.Node.Tag is T_4_Rating_Quota)
                    {
                        T_4_Rating_Quota rModel = e.Node.Tag as T_4_Rating_Quota;
                        packGroup_ID = rModel.PackGroup_Id;
                    }
                    else
                    {
                        DataRow dr = e.Node.Tag as DataRow;
                        packGroup_ID = dr[Proj_Items_Id].ToString();
                    }
                    tv_PackGroupRatingQuota.SelectedNode = e.Node;
                    // Example: a top-level criterion node is named Level3 and gets state 3, which
                    // shows add, edit and delete.
                    if (e.Node.Name.Equals(Level1)) ContextMenuStripStatus(1);
                    else if (e.Node.Name.Equals(Level2)) ContextMenuStripStatus(2);
                    else if (e.Node.Name.Equals(Level3)) ContextMenuStripStatus(3);
                    else if (e.Node.Name.Equals(Level4)) ContextMenuStripStatus(4);
                    else if (e.Node.Name.Equals(Level5)) ContextMenuStripStatus(5);
                    else ContextMenuStripStatus(6);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sender is always passed as null.
        /// </summary>
        protected virtual void OnSelectRatingQuota(TArgs<string> e)
        {
            if (SelectRatingQuota != null) SelectRatingQuota(null, e);
        }

        /// <summary>
        /// Sender is always passed as null here as well.
        /// </summary>
        protected virtual void OnUpdateRatingQuota(object sender, EventArgs e)
        {
            if (UpdateRatingQuota != null) UpdateRatingQuota(null, e);
        }

        /// <summary>
        /// Public entry for rebuilding the tree. Any load error becomes a warning message instead
        /// of propagating.
        /// </summary>
        public void LoadPackGroupRatingQuota()
        {
            try
            {
                this.BindParent();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Counts leaf nodes under each top-level node that has children; a group with no children
        /// adds nothing. Example: one kind holding three leaf criteria and a second kind holding
        /// two gives 5. The shared count is reset to 0 before returning, so the next call starts
        /// fresh.
        /// </summary>
        public int GetChildRatingQuotaCount()
        {
            int num;
            foreach (TreeNode tempNode in tv_PackGroupRatingQuota.Nodes)
            {
                if (tempNode.Nodes.Count > 0)
                {
                    GetChildNodeCount(tempNode);
                }
            }
            num = count;
            count = 0;
            return num;
        }

        /// <summary>
        /// Adds one to count for each leaf reached; inner nodes only recurse.
        /// </summary>
        private void GetChildNodeCount(TreeNode node)
        {
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode tempNode in node.Nodes)
                {
                    GetChildNodeCount(tempNode);
                }
            }
            else
                count++;

        }

        /// <summary>
        /// Rebuilds the whole tree for the project in ComControlClass.pProjectID, which also
        /// overwrites proj_ID. The pack-group query with an empty group id lists the project's
        /// groups. Each group becomes one Level1 node tagged with its DataRow.
        /// </summary>
        private void BindParent()
        {
            if (string.IsNullOrEmpty(ComControlClass.pProjectID)) throw new Exception("项目ID不存在.");
            proj_ID = ComControlClass.pProjectID;
            DataTable packGroup = bll_ProjItems.GetPackGroupInfoByID(proj_ID, string.Empty).Tables[0];
            this.tv_PackGroupRatingQuota.Nodes.Clear();
            foreach (DataRow item in packGroup.Rows)
            {
                TreeNode packGroupNode = new TreeNode();
                packGroupNode.Text = item[PackGroup_Nm].ToString();
                packGroupNode.Tag = item;
                packGroupNode.Name = Level1;
                // The subtree is built before the group node is added to the tree.
                BindRatingQuota(packGroupNode);
                this.tv_PackGroupRatingQuota.Nodes.Add(packGroupNode);
            }
            if (this.tv_PackGroupRatingQuota.Nodes.Count > 0)
            {
                // The menu is attached only when at least one group exists and no menu is set yet.
                if (this.tv_PackGroupRatingQuota.ContextMenuStrip == null) this.tv_PackGroupRatingQuota.ContextMenuStrip = cms;
                tv_PackGroupRatingQuota.ExpandAll();
            }
        }

        /// <summary>
        /// Fills one group node. Kind nodes are named Level2 and tagged with the kind id, and
        /// top-level criteria become Level3 nodes under them. BindChind adds the descendants and
        /// may copy and insert template rows.
        /// </summary>
        private void BindRatingQuota(TreeNode packGroupNode)
        {
            DataRow dr = packGroupNode.Tag as DataRow;
            string packageID = dr[Proj_Items_Id].ToString();//分包组Proj_Id

            string methodID = "methodID";
            if (!BLL_T_4_Rating_Quota.instance.IsExistsPackgroupQuota(this.proj_ID, packageID, methodID))
            {
                methodID = string.Empty;
                methodID = "methodID";
            }


            if (string.IsNullOrEmpty(methodID))
            {
                T_3_BidEva_Sche bidEvaModel = BLL_T_3_BidEva_Sche.instance.SelectBidEvaByID(this.proj_ID, this.templateID);
                if (bidEvaModel != null && !string.IsNullOrEmpty(bidEvaModel.Method_Id))
                {
                    methodID = bidEvaModel.Method_Id;
                    //更新分包组对应的methodid
                    bll_PackGroup.UpdatePackGroupMethodID(this.proj_ID, packageID, methodID);
                }
            }

            if (!string.IsNullOrEmpty(methodID))
            {
                method_ID = methodID;
                //查询模版的评审办法关联指标数据                             
                ratingQuotaList = BLL_T_4_Rating_Quota.instance.SelectRatingQuotaByID(this.templateID, packageID, methodID);
                // Rows saved for this group come first. If there are none, the template's rows
                // with an empty group id are loaded instead, and those are the rows copied into
                // the group below.
                if (ratingQuotaList.Count == 0) ratingQuotaList = BLL_T_4_Rating_Quota.instance.SelectRatingQuotaByID(this.templateID, string.Empty, methodID);

                Dictionary<string, TreeNode> tempList = new Dictionary<string, TreeNode>();
                // Every row in the list is visited, and each one can create its kind node. Only
                // rows with an empty Parent_Quota_Id are attached under a kind node; BindChind
                // attaches the children.
                foreach (T_4_Rating_Quota rqModel in ratingQuotaList)
                {
                    string kindParentName = QuotaKind.GetNameByID(rqModel.Quota_Kind);
                    // Kind nodes are matched by text, so rows of one kind share a node. tempList
                    // keeps the kind nodes created in this call, keyed by name.
                    TreeNode kindParent = GetTreeNodeByText(packGroupNode, kindParentName);
                    if (kindParent == null)
                    {
                        kindParent = new TreeNode();
                        kindParent.Text = kindParentName;
                        kindParent.Tag = rqModel.Quota_Kind;
                        kindParent.Name = Level2;
                        packGroupNode.Nodes.Add(kindParent);
                        if (!tempList.ContainsKey(kindParentName))
                            tempList.Add(kindParentName, kindParent);
                    }
                    TreeNode kindChild = new TreeNode();
                    kindChild.Text = rqModel.Quota_Nm;
                    kindChild.Tag = rqModel;
                    kindChild.Name = Level3;
                    string str;
                    BindChind(rqModel.Quota_Id, kindChild, packageID, out str);
                    // str is non-empty when BindChind copied at least one template child of this
                    // row. A top-level template row with no copied children still needs a new id,
                    // so one is generated here.
                    if (string.IsNullOrEmpty(str) && string.IsNullOrEmpty(rqModel.PackGroup_Id) && string.IsNullOrEmpty(rqModel.Parent_Quota_Id))
                        str = Guid.NewGuid().ToString().Replace("-", "");
                    if (!string.IsNullOrEmpty(str))
                    {
                        // Clears the shared id so the next top-level row's copies start a new
                        // chain.
                        tempID = string.Empty;
                        if (string.IsNullOrEmpty(rqModel.Parent_Quota_Id))
                        {
                            kindParent.Nodes.Add(kindChild);
                            // A copied top-level row takes as its Quota_Id the id its copied
                            // children already use as Parent_Quota_Id, so saved parents and
                            // children stay linked.
                            if (string.IsNullOrEmpty(rqModel.PackGroup_Id))
                            {
                                rqModel.UUID = Guid.NewGuid().ToString().Replace("-", "");
                                rqModel.Quota_Id = str;
                                rqModel.Proj_Id = proj_ID;
                                rqModel.PackGroup_Id = packageID;
                                rqModel.Quota_Score = "0";
                                BLL_T_4_Rating_Quota.instance.InsertTable(rqModel);
                            }
                        }
                    }
                    else if (string.IsNullOrEmpty(rqModel.Parent_Quota_Id)) kindParent.Nodes.Add(kindChild);
                }
                // Rebuilds the kind nodes in the order of QuotaKind.GetDefaultQuotaKind and leaves
                // out the kind named 价格类. A kind node whose name is not in that list is also
                // dropped from the group.
                if (tempList.Count > 0)
                {
                    packGroupNode.Nodes.Clear();
                    foreach (QuotaKind item in QuotaKind.GetDefaultQuotaKind())
                    {
                        if (item.Name != "价格类")
                        {
                            TreeNode node;
                            if (tempList.TryGetValue(item.Name, out node))
                                packGroupNode.Nodes.Add(node);
                        }
                    }
                    tempList.Clear();
                    tempList = null;
                }
            }
        }

        /// <summary>
        /// Leaf tally for GetChildNodeCount; only GetChildRatingQuotaCount reads and resets it.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// New id of the template row whose children are being copied. It is shared across
        /// BindChind's recursion and BindRatingQuota.
        /// </summary>
        private string tempID = string.Empty;
        /// <summary>
        /// Builds the subtree of quotaID by recursion over ratingQuotaList. Rows with an empty
        /// PackGroup_Id come from the template, so each one is copied into this group with new UUID
        /// and Quota_Id, a score of "0", and is inserted. The first copied row in one top-level
        /// pass creates tempID for the top-level criterion. While a copied row's children are
        /// walked, tempID holds that row's new Quota_Id, which the children take as their
        /// Parent_Quota_Id. The id handed back through the out parameter is the top-level value.
        /// </summary>
        private void BindChind(string quotaID, TreeNode pNode, string groupID, out string id)
        {
            // id stays empty unless a copied row in this subtree sets it.
            id = string.Empty;
            if (!string.IsNullOrEmpty(quotaID))
            {
                this.m_Quota_Id = quotaID;
                // FindAll runs before the loop and before any recursion, so later overwrites of
                // m_Quota_Id and of row ids do not change this child list.
                System.Collections.Generic.List<T_4_Rating_Quota> childList = ratingQuotaList.FindAll(new System.Predicate<T_4_Rating_Quota>(this.FindByCondition));
                foreach (var item in childList)
                {
                    TreeNode pNode2 = new TreeNode();
                    pNode2.Text = item.Quota_Nm;
                    pNode2.Tag = item;
                    // The node name comes from Quota_level, checked for 1, then 2, then 3: 1 gives
                    // Level2, 2 gives Level3, 3 gives Level5, and anything else gives Level6. The
                    // right-click handler then picks the menu state from that name.
                    if (item.Quota_level.Contains("1"))
                    {
                        pNode2.Name = Level2;
                    }
                    else if (item.Quota_level.Contains("2"))
                    {
                        pNode2.Name = Level3;
                    }
                    else if (item.Quota_level.Contains("3"))
                    {
                        pNode2.Name = Level5;
                    }
                    else
                    {
                        pNode2.Name = Level6;
                    }
                    // parentID holds the enclosing row's new id so it can be restored after this
                    // child's subtree. For a template row, a new id is made when none exists yet,
                    // and tempID takes a fresh id that this row's own children use as their
                    // parent.
                    string parentID = tempID;
                    if (string.IsNullOrEmpty(item.PackGroup_Id))
                    {
                        if (string.IsNullOrEmpty(parentID)) parentID = Guid.NewGuid().ToString().Replace("-", "");
                        tempID = Guid.NewGuid().ToString().Replace("-", "");
                    }
                    //遍历当前节点的子节点
                    BindChind(item.Quota_Id, pNode2, groupID, out id);
                    // newID is this row's new Quota_Id. tempID goes back to the enclosing row's id
                    // for the remaining siblings.
                    string newID = tempID;
                    tempID = parentID;
                    pNode.Nodes.Add(pNode2);
                    if (string.IsNullOrEmpty(item.PackGroup_Id))
                    {
                        // Example: template rows A, B under A, and C under B, with tempID empty at
                        // the start. B sets parentID G1 and tempID G2; C keeps parentID G2 and
                        // sets tempID G3. C is saved with id G3 and parent G2, and B with id G2
                        // and parent G1. G1 returns to BindRatingQuota as A's new id.
                        item.UUID = Guid.NewGuid().ToString().Replace("-", "");
                        item.Quota_Id = newID;
                        // tempID is shared across the whole recursion and is only cleared by
                        // BindRatingQuota after a top-level criterion finishes. While a row's
                        // children are walked it holds that row's new id, so each copied row
                        // gets its own parent's new id.
                        if (string.IsNullOrEmpty(tempID))
                            tempID = id = Guid.NewGuid().ToString().Replace("-", "");
                        else
                            id = tempID;
                        item.Parent_Quota_Id = id;
                        item.Proj_Id = proj_ID;
                        item.PackGroup_Id = groupID;
                        item.Quota_Score = "0";
                        BLL_T_4_Rating_Quota.instance.InsertTable(item);
                    }
                }
            }
        }

        /// <summary>
        /// Matches rows whose Parent_Quota_Id equals m_Quota_Id; rows without a parent never match.
        /// </summary>
        private bool FindByCondition(T_4_Rating_Quota item)
        {
            if (!string.IsNullOrEmpty(item.Parent_Quota_Id))
            {
                if (item.Parent_Quota_Id.Equals(this.m_Quota_Id)) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first direct child whose text equals text. Returns null when text is empty
        /// or nothing matches; deeper nodes are not searched.
        /// </summary>
        private TreeNode GetTreeNodeByText(TreeNode node, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.Text.Equals(text)) return childNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Callers receive either a criterion row or an exception, never null.
        /// </summary>
        public T_4_Rating_Quota GetSelectData()
        {
            if (this.tv_PackGroupRatingQuota.SelectedNode == null) throw new Exception("请选择指标节点");
            if (this.tv_PackGroupRatingQuota.SelectedNode.Tag is T_4_Rating_Quota)
                return this.tv_PackGroupRatingQuota.SelectedNode.Tag as T_4_Rating_Quota;
            else
                throw new Exception("请选择指标节点");
        }

        /// <summary>
        /// Write-only. Colours the selected node and does nothing when no node is selected.
        /// </summary>
        public Color RatingQuotaMarkColor
        {
            set
            {
                if (tv_PackGroupRatingQuota.SelectedNode != null) tv_PackGroupRatingQuota.SelectedNode.BackColor = value;
            }
        }


        /// <summary>
        /// args[0] is a group id and args[1] a criterion name; both must be present.
        /// </summary>
        public void ClearRatingQuotaMarkColor(string[] args)
        {
            foreach (TreeNode pNode in tv_PackGroupRatingQuota.Nodes)
            {
                ClearTreeNodeColor(pNode, args);
            }
        }

        /// <summary>
        /// Group nodes themselves are never checked, only their descendants. Within one list of
        /// siblings the scan stops at the first node reset to white, so later siblings and that
        /// node's own children are not visited.
        /// </summary>
        private void ClearTreeNodeColor(TreeNode pNode, string[] args)
        {
            foreach (TreeNode node in pNode.Nodes)
            {
                if (node.Tag is T_4_Rating_Quota)
                {
                    T_4_Rating_Quota rModel = node.Tag as T_4_Rating_Quota;
                    string id = args[0];
                    string name = args[1];
                    if (rModel.PackGroup_Id.Equals(id) && rModel.Quota_Nm.Equals(name))
                    {
                        node.BackColor = Color.White;
                        break;
                    }
                }
                if (node.Nodes.Count > 0) ClearTreeNodeColor(node, args);
            }
        }

        /// <summary>
        /// Marks in Bisque each criterion node that has a matching response point in list.
        /// </summary>
        public void LoadRatingQuotaMarkColor(IList<Off_Line_Tools.RALSANO.Cls.ResponsePoint> list)
        {
            foreach (TreeNode pNode in tv_PackGroupRatingQuota.Nodes)
            {
                LoadTreeNodeColor(pNode, list);
            }
        }

        private void LoadTreeNodeColor(TreeNode pNode, IList<Off_Line_Tools.RALSANO.Cls.ResponsePoint> list)
        {
            foreach (TreeNode node in pNode.Nodes)
            {
                if (node.Tag is T_4_Rating_Quota)
                {
                    T_4_Rating_Quota rModel = node.Tag as T_4_Rating_Quota;
                    string id = rModel.PackGroup_Id;
                    foreach (var item in list)
                    {
                        // A match needs the response point name to equal the criterion name with
                        // the prefix from this format, and the same group. Example: criterion X
                        // matches 响应点_X.
                        string name = string.Format("响应点_{0}", rModel.Quota_Nm);
                        if (name.Equals(item.ResponsePointName) && rModel.PackGroup_Id.Equals(item.GroupPack))
                        {
                            node.BackColor = Color.Bisque;
                            break;
                        }
                    }
                }
                // Unlike the clear path, every node is visited: break only leaves the inner list
                // scan, and recursion continues below matched nodes.
                if (node.Nodes.Count > 0) LoadTreeNodeColor(node, list);
            }
        }

        /// <summary>
        /// check add indicators ?
        /// </summary>
        public void IsDisplayRatingQuota()
        {
            // Throws for the first group node without children, naming that group. Returns
            // normally when every group has at least one child.
            foreach (TreeNode pNode in this.tv_PackGroupRatingQuota.Nodes)
            {
                if (pNode.Nodes.Count < 1)
                    throw new Exception(pNode.Text + "下没有导入指标");
            }
        }

        /// <summary>
        /// 根据项目获取分包组
        /// </summary>
        public void IniPackGroupList()
        {
            // Maps each group id to its name for the add form. The map is cleared only when the
            // query returns rows, so with no rows the previous entries stay.
            DataSet dsPackGroup = new BLL_T_4_Proj_Items().GetPackGroupInfoByID(proj_ID, string.Empty);
            if (v_packageList == null) v_packageList = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            if (dsPackGroup != null && dsPackGroup.Tables[0].Rows.Count > 0)
            {
                v_packageList.Clear();
                string m_ProjID_, m_PackageName_;
                for (int i = 0; i <= dsPackGroup.Tables[0].Rows.Count - 1; i++)
                {
                    m_ProjID_ = dsPackGroup.Tables[0].Rows[i][Proj_Items_Id].ToString();
                    m_PackageName_ = dsPackGroup.Tables[0].Rows[i][PackGroup_Nm].ToString();
                    v_packageList.Add(m_ProjID_, m_PackageName_);
                }
            }
        }
    }
}
