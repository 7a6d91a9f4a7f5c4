/*
 * Runs the WinForms editor for a tree of rating quotas. It takes the tree view, the input boxes,
 * the kind combo, the add link and the group box from its host, keeps the working set in an
 * in-memory list, and stores that set per method through Xml_RatingQuota. Clicks on the tree and
 * the context menu fill the inputs and set the current command. The host then calls ReflushTree,
 * which validates the inputs, puts the edited record into the list and rebuilds the tree from the
 * list. ChangeButtonName reports each command change to the host. SelectRatingQuota loads a
 * method's set, and AddRatingQuota replaces the stored set.
 */
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 评审指标编辑类
    /// </summary>
    public class Cls_RatingQuotaEdit
    {
        public Cls_RatingQuotaEdit(TreeView tv_RatingQuota
            , TextBox txt_Quota_Nm
            , ComboBox cbb_Quota_Kind
            , TextBox txt_Quota_Weighting
            , TextBox txt_Quota_Lowest
            , TextBox txt_Quota_Highest
            , TextBox txt_Quota_Assess
            , TextBox txt_Quota_Compare
            , LinkLabel lbtn_AddQuota
            , GroupBox gb_QuotaInfo)
        {
            this.tv_RatingQuota = tv_RatingQuota;
            this.txt_Quota_Nm = txt_Quota_Nm;
            this.cbb_Quota_Kind = cbb_Quota_Kind;
            this.txt_Quota_Weighting = txt_Quota_Weighting;
            this.txt_Quota_Lowest = txt_Quota_Lowest;
            this.txt_Quota_Highest = txt_Quota_Highest;
            this.txt_Quota_Assess = txt_Quota_Assess;
            this.txt_Quota_Compare = txt_Quota_Compare;
            this.lbtn_AddQuota = lbtn_AddQuota;
            this.gb_QuotaInfo = gb_QuotaInfo;

            // Wires the add link and both tree click events to the handlers below, so they run as
            // long as this object and its controls live.
            this.lbtn_AddQuota.Click += new EventHandler(lbtn_AddQuota_Click);
            this.tv_RatingQuota.MouseClick += new MouseEventHandler(tv_RatingQuota_MouseClick);
            this.tv_RatingQuota.NodeMouseClick += new TreeNodeMouseClickEventHandler(tv_RatingQuota_NodeMouseClick);
            // The menu must exist before any right-click, because ContextMenuStripStatus and
            // BindParent use cms directly.
            this.CreateContextMenuStrip();
            // Fills the combo before anything calls IniValue, whose SelectedIndex = 0 needs at
            // least one item in it.
            this.BindQuotaKind();

            // The field starts as null, so each editor gets its own store here.
            if (m_Xml_RatingQuota == null)
            {
                m_Xml_RatingQuota = new Xml_RatingQuota();
            }
        }
       

        #region 自定义事件

        public delegate void ChangeButtonNameHandler(CurrentCommand cmd);

        /// <summary>
        /// Raised with Add when an empty add form opens, with Update when a record opens for
        /// change, and with Submit when a record is shown read-only or after ReflushTree stores it.
        /// </summary>
        public event ChangeButtonNameHandler ChangeButtonName;

        protected virtual void OnChangeButtonName(CurrentCommand cmd)
        {
            if (ChangeButtonName != null)
            {
                ChangeButtonName(cmd);
            }
        }
        #endregion
       
        #region 事件方法

        /// <summary>
        /// 增加指标链接按钮事件监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lbtn_AddQuota_Click(object sender, EventArgs e)
        {
            // IniValue resets m_CurrentCommand to Submit and clears the parent state, so it must
            // run before the command is set to Add; with no parent set, ReflushTree makes a
            // level-1 record.
            IniValue();
            InputStatus(true);
            m_CurrentCommand = CurrentCommand.Add;

            OnChangeButtonName(CurrentCommand.Add);
        }

        /// <summary>
        /// 指标树节点点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tv_RatingQuota_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right-click makes the clicked node SelectedNode, which cms_ItemClicked acts on.
            // Root nodes get all three menu items, while other nodes lose 新增, so the menu adds
            // children only under roots.
            if (e.Button == MouseButtons.Right)
            {
                tv_RatingQuota.SelectedNode = e.Node;
                if (e.Node.Parent == null)
                {
                    ContextMenuStripStatus(true);
                }
                else
                {
                    ContextMenuStripStatus(false);
                }
            }

            TreeNode curNode = e.Node;
            // On any click of a node whose Tag holds a record, the record's values are shown with
            // the inputs disabled and Submit is reported.
            if (curNode.Tag != null && curNode.Tag is  T_4_Rating_Quota)
            {
                this.InputStatus(false);
                 T_4_Rating_Quota model = curNode.Tag as  T_4_Rating_Quota;
                this.txt_Quota_Nm.Text = model.Quota_Nm;
                // Selects the combo entry whose ID equals the stored kind; if none matches, the
                // previous selection stays.
                foreach (QuotaKind item in this.cbb_Quota_Kind.Items)
                {
                    if (item.ID.Equals(model.Quota_Kind))
                    {
                        this.cbb_Quota_Kind.SelectedItem = item;
                        break;
                    }
                }
                this.txt_Quota_Weighting.Text = model.Quota_Weighting;
                this.txt_Quota_Lowest.Text = model.Quota_Lowest;
                this.txt_Quota_Highest.Text = model.Quota_Highest;
                this.txt_Quota_Assess.Text = model.Quota_Assess;
                this.txt_Quota_Compare.Text = model.Quota_Compare;

                this.OnChangeButtonName(CurrentCommand.Submit);
            }
        }


        /// <summary>
        /// 树右键菜单事件监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tv_RatingQuota_MouseClick(object sender, MouseEventArgs e)
        {
            // Shows the menu only while the tree has nodes; BindParent attaches the menu to the
            // tree.
            if (e.Button == MouseButtons.Right)
            {
                if (tv_RatingQuota.Nodes.Count > 0)
                {
                    cms.Visible = true;
                }
                else
                {
                    cms.Visible = false;
                }
            }
        }

        void cms_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // All three actions work on SelectedNode, which a right-click on a node sets in
            // tv_RatingQuota_NodeMouseClick.
            if (this.tv_RatingQuota.SelectedNode == null)
            {
                return;
            }
            // Branches on the item text set in CreateContextMenuStrip, so renaming an item there
            // changes which branch runs; any text other than 新增 and 修改 falls to the delete branch.
            if (e.ClickedItem.Text.Equals("新增"))
            {
                if (this.tv_RatingQuota.SelectedNode.Tag != null)
                {
                    // Resets first, then records the clicked record as the parent. ReflushTree
                    // gives the new record the parent's Quota_Id as its Parent_Quota_Id and the
                    // parent's level plus one. The kind is locked to the parent's kind by
                    // disabling the combo after InputStatus has enabled it.
                    IniValue();
                    InputStatus(true);
                    m_CurrentCommand = CurrentCommand.Add;

                     T_4_Rating_Quota model = this.tv_RatingQuota.SelectedNode.Tag as T_4_Rating_Quota;
                    m_ParentModel = model;
                    m_ParentID = model.Quota_Id;
                    foreach (QuotaKind item in this.cbb_Quota_Kind.Items)
                    {
                        if (item.ID.Equals(model.Quota_Kind))
                        {
                            this.cbb_Quota_Kind.SelectedItem = item;
                            this.cbb_Quota_Kind.Enabled = false;
                            break;
                        }
                    }
                    OnChangeButtonName(CurrentCommand.Add);
                }
            }
            else if (e.ClickedItem.Text.Equals("修改"))
            {
                if (this.tv_RatingQuota.SelectedNode.Tag != null)
                {
                    // Setting model makes ReflushTree overwrite this record instead of creating
                    // one, so its IDs, parent and level are kept; the combo is disabled so the
                    // kind stays as well.
                    InputStatus(true);
                    m_CurrentCommand = CurrentCommand.Update;

                    model = this.tv_RatingQuota.SelectedNode.Tag as T_4_Rating_Quota;

                    this.txt_Quota_Nm.Text = model.Quota_Nm;
                    this.txt_Quota_Compare.Text = model.Quota_Compare;
                    this.txt_Quota_Assess.Text = model.Quota_Assess;
                    this.txt_Quota_Highest.Text = model.Quota_Highest;
                    this.txt_Quota_Lowest.Text = model.Quota_Lowest;
                    this.txt_Quota_Weighting.Text = model.Quota_Weighting;
                    foreach (QuotaKind item in this.cbb_Quota_Kind.Items)
                    {
                        if (item.ID.Equals(model.Quota_Kind))
                        {
                            this.cbb_Quota_Kind.SelectedItem = item;
                            this.cbb_Quota_Kind.Enabled = false;
                            break;
                        }
                    }
                    OnChangeButtonName(CurrentCommand.Update);
                }
            }
            else
            {
                model = this.tv_RatingQuota.SelectedNode.Tag as T_4_Rating_Quota;
                // For a root with children the user is asked first. On OK, the root and every
                // record whose Parent_Quota_Id is the root's Quota_Id are removed. On Cancel
                // nothing is removed, but the tree is still rebuilt and the form reset.
                if (tv_RatingQuota.SelectedNode.Parent == null
                    && tv_RatingQuota.SelectedNode.Nodes.Count > 0)
                {
                    if (MessageBox.Show("您所删除的项包含子项,确定要删除吗?", "提示", MessageBoxButtons.OKCancel)
                        == DialogResult.OK)
                    {
                        for (int i = 0; i < m_Rating_QuotaList.Count; i++)
                        {
                            if (m_Rating_QuotaList[i].Quota_Id.Equals(model.Quota_Id) || m_Rating_QuotaList[i].Parent_Quota_Id.Equals(model.Quota_Id))
                            {
                                m_Rating_QuotaList.RemoveAt(i);
                                // Steps back after RemoveAt so the record that shifted into index
                                // i is checked as well; for example, removing index 2 of 5 moves
                                // the old index 3 to index 2.
                                i--;
                            }
                        }
                    }
                }
                else
                {
                    // Any other node, a child or a root without children, is removed without
                    // asking. The break is needed because changing a list inside its foreach makes
                    // the next iteration throw.
                    foreach (T_4_Rating_Quota tmp in this.m_Rating_QuotaList)
                    {
                        if (tmp.Quota_Id.Equals(model.Quota_Id))
                        {
                            m_Rating_QuotaList.Remove(tmp);
                            break;
                        }
                    }
                }
               
                // Rebuilds the tree first, then calls IniValue, which also clears the parent state
                // that BindChind leaves behind.
                BindParent();
                IniValue();
            }
        }
       
        #endregion

        /// <summary>
        /// 初始化值
        /// </summary>
        private void IniValue()
        {
            // Clears the inputs, hides the input panel (the group box's parent) and drops model
            // and the parent state, so a following ReflushTree with no menu action creates a root
            // record.
            m_CurrentCommand = CurrentCommand.Submit;
            txt_Quota_Nm.Text = string.Empty;
            // Needs at least one kind in the combo; BindQuotaKind supplies it in the constructor.
            cbb_Quota_Kind.SelectedIndex = 0;
            txt_Quota_Weighting.Text = string.Empty;
            txt_Quota_Lowest.Text = string.Empty;
            txt_Quota_Highest.Text = string.Empty;
            txt_Quota_Assess.Text = string.Empty;
            txt_Quota_Compare.Text = string.Empty;
            gb_QuotaInfo.Parent.Visible = false;
            m_ParentID = string.Empty;
            m_ParentModel =  null;
            model =  null;
        }

        /// <summary>
        /// 输入状态
        /// </summary>
        /// <param name="isEdit"></param>
        private void InputStatus(bool isEdit)
        {
            // Enables or disables all inputs together; the panel is shown in both cases, for
            // editing as well as read-only viewing.
            txt_Quota_Nm.Enabled = isEdit;
            cbb_Quota_Kind.Enabled = isEdit;
            txt_Quota_Weighting.Enabled = isEdit;
           txt_Quota_Lowest.Enabled = isEdit;
            txt_Quota_Highest.Enabled = isEdit;
            txt_Quota_Assess.Enabled = isEdit;
            txt_Quota_Compare.Enabled = isEdit;
            gb_QuotaInfo.Parent.Visible = true;
        }

        private void BindQuotaKind()
        {
            // Items are QuotaKind objects, displayed through ToString (the Name); the handlers
            // cast them back to QuotaKind to read ID.
            IList<QuotaKind> list = QuotaKind.GetDefaultQuotaKind();
            foreach (QuotaKind tmp in list)
            {
                cbb_Quota_Kind.Items.Add(tmp);
            }
            if (cbb_Quota_Kind.Items.Count > 0)
            {
                cbb_Quota_Kind.SelectedIndex = 0;
            }
        }

        private void CreateContextMenuStrip()
        {
            // Starts hidden until the tree has nodes. The item order matters, because
            // ContextMenuStripStatus addresses the items by index.
            cms = new ContextMenuStrip();
            cms.Visible = false;
            cms.Items.AddRange(new ToolStripItem[]{
                new ToolStripMenuItem("新增")
                ,new ToolStripMenuItem("修改")
                ,new ToolStripMenuItem("删除")});
            cms.ItemClicked += new ToolStripItemClickedEventHandler(cms_ItemClicked);
        }

        /// <summary>
        /// Indexes follow CreateContextMenuStrip: 0 is 新增, 1 is 修改, 2 is 删除. Only 新增 depends on
        /// whether the node is a root.
        /// </summary>
        private void ContextMenuStripStatus(bool isParent)
        {

            if (isParent)
            {
                cms.Items[0].Visible = true;
                cms.Items[1].Visible = true;
                cms.Items[2].Visible = true;
            }
            else
            {
                cms.Items[0].Visible = false;
                cms.Items[1].Visible = true;
                cms.Items[2].Visible = true;
            }
        }

        /// <summary>
        /// 绑定父节点
        /// </summary>
        private void BindParent()
        {
            // Rebuilds the whole tree from m_Rating_QuotaList in list order. Records with an empty
            // Parent_Quota_Id become roots, and BindChind adds their descendants.
            this.tv_RatingQuota.Nodes.Clear();
            foreach (T_4_Rating_Quota tmp in m_Rating_QuotaList)
            {
                if (string.IsNullOrEmpty(tmp.Parent_Quota_Id))
                {
                    TreeNode parentNode = new TreeNode();
                    parentNode.Text = tmp.Quota_Nm;
                    parentNode.Tag = tmp;

                    this.BindChind(tmp, parentNode);
                    this.tv_RatingQuota.Nodes.Add(parentNode);
                }
            }

            if (tv_RatingQuota.Nodes.Count > 0)
            {
                // The menu is attached once, the first time the tree has nodes; if the tree later
                // empties, the MouseClick handler keeps it hidden.
                if (tv_RatingQuota.ContextMenuStrip == null)
                {
                    tv_RatingQuota.ContextMenuStrip = cms;
                }
               
                tv_RatingQuota.ExpandAll();
            }
        }

        /// <summary>
        /// 绑定子项
        /// </summary>
        private void BindChind(T_4_Rating_Quota parentModel, TreeNode pNode)
        {
            if (parentModel != null)
            {
                // Sets m_ParentID for FindByCondition. FindAll runs before the loop recurses, so
                // the recursive call overwriting m_ParentID does not change this node's child
                // list. After the build these fields hold the last node visited, so ReflushTree
                // and the delete branch call IniValue afterwards.
                m_ParentModel = parentModel;
                m_ParentID = parentModel.Quota_Id;

                List< T_4_Rating_Quota> tmpList = m_Rating_QuotaList.FindAll(new Predicate< T_4_Rating_Quota>(FindByCondition));

                foreach (T_4_Rating_Quota tmp in tmpList)
                {
                    TreeNode childNode = new TreeNode();
                    childNode.Text = tmp.Quota_Nm;
                    childNode.Tag = tmp;

                    this.BindChind(tmp, childNode);
                    pNode.Nodes.Add(childNode);
                }
            }
        }

        private bool FindByCondition( T_4_Rating_Quota item)
        {
            // An empty parent id never matches, so roots are never collected as children, even
            // while m_ParentID is empty.
            if (!string.IsNullOrEmpty(item.Parent_Quota_Id))
            {
               if(item.Parent_Quota_Id.Equals(m_ParentID))
               {
                   return true;
               }
           }

            return false;
        }

        /// <summary>
        /// 检查输入信息
        /// </summary>
        /// <returns></returns>
        private bool CheckInputInfo()
        {
            // Each failed check focuses the box at fault and throws with a message. The method
            // never returns false, so callers must catch the exception to report it.
            if (string.IsNullOrEmpty(txt_Quota_Nm.Text.Trim()))
            {
                txt_Quota_Nm.Focus();
                throw new Exception("指标名称不能为空");
            }

            if (TELDARA.SYSTEM.String.StringFilterInstance.IsExistsSpecialString(txt_Quota_Nm.Text.Trim()))
            {
                txt_Quota_Nm.Focus();
                throw new Exception("指标名称不能带有特殊字符");
            }

            // The score limits and the weight are required only when the kind's display text
            // contains 评分 or 价格. The single default kind from QuotaKind contains neither, so with
            // that kind only the name is checked.
            if (!string.IsNullOrEmpty(cbb_Quota_Kind.Text) 
                && (cbb_Quota_Kind.Text.Contains("评分")||cbb_Quota_Kind.Text.Contains("价格")))
            {
                if (string.IsNullOrEmpty(txt_Quota_Highest.Text.Trim()))
                {
                    txt_Quota_Highest.Focus();
                    throw new Exception("指标最高分不能为空");
                }

                if (string.IsNullOrEmpty(txt_Quota_Lowest.Text.Trim()))
                {
                    txt_Quota_Lowest.Focus();
                    throw new Exception("指标最低分不能为空");
                }

                if (string.IsNullOrEmpty(txt_Quota_Weighting.Text.Trim()))
                {
                    txt_Quota_Weighting.Focus();
                    throw new Exception("指标权重不能为空");
                }               
            }

            decimal highMark = 0;
            decimal lowMark = 0;
            decimal weight = 0;
            if (!string.IsNullOrEmpty(cbb_Quota_Kind.Text) 
                && (cbb_Quota_Kind.Text.Contains("评分") || cbb_Quota_Kind.Text.Contains("价格")))
            {
                // decimal.TryParse uses the current culture, so the accepted decimal separator
                // follows the system settings.
                if (!decimal.TryParse(txt_Quota_Highest.Text, out highMark))
                {
                    txt_Quota_Highest.Focus();
                    throw new Exception("指标最高分只能为数字");
                }

                if (!decimal.TryParse(txt_Quota_Lowest.Text, out lowMark))
                {
                    txt_Quota_Lowest.Focus();
                    throw new Exception("指标最低分只能为数字");
                }

                if (!decimal.TryParse(txt_Quota_Weighting.Text, out weight))
                {
                    txt_Quota_Weighting.Focus();
                    throw new Exception("指标权重只能为数字");
                }
                // Equal limits are rejected too: highest 10 with lowest 10 throws, while highest
                // 10 with lowest 0 passes.
                if (highMark <= lowMark)
                    throw new Exception("指标最高分不能小于指标最低分");
            }
            return true;
        }

        public void ReflushTree()
        {
            // CheckInputInfo throws on bad input, so none of the steps below run in that case.
            if (CheckInputInfo())
            {
                if (model == null)
                {
                    // A null model means add. The new record gets a random UUID and Quota_Id (each
                    // a Guid without hyphens, 32 hex characters), the project and package group
                    // from ComControlClass, the selected kind, and its parent from m_ParentID.
                    model = new T_4_Rating_Quota();
                    model.UUID = Guid.NewGuid().ToString().Replace("-", "");
                    model.Quota_Id = Guid.NewGuid().ToString().Replace("-", "");
                    model.Template_Id = string.Empty;
                    model.Proj_Id = ComControlClass.pProjectID;
                    model.PackGroup_Id = ComControlClass.pPackGroup_Id;
                    if (cbb_Quota_Kind.SelectedItem != null)
                    {
                        QuotaKind tmpKind = cbb_Quota_Kind.SelectedItem as QuotaKind;
                        model.Quota_Kind = tmpKind.ID;
                    }
                    
                    if (m_ParentModel == null)
                    {
                        model.Quota_level = "1";
                    }
                    else
                    {
                        // The level is the parent's level plus one; for example, parent "1" gives
                        // "2". A null parent level converts to 0 and gives "1", and a non-numeric
                        // one throws FormatException.
                        model.Quota_level = (Convert.ToInt32(m_ParentModel.Quota_level) + 1).ToString();
                    }
                    model.Parent_Quota_Id = m_ParentID;
                }
                model.Quota_Nm = txt_Quota_Nm.Text;
                model.Quota_Compare = txt_Quota_Compare.Text;
                model.Quota_Assess = txt_Quota_Assess.Text;
                // Empty score and weight boxes are stored as "0", so records of kinds that skip
                // those checks still hold numbers.
                model.Quota_Highest = string.IsNullOrEmpty(txt_Quota_Highest.Text) ? "0" : txt_Quota_Highest.Text;
                model.Quota_Lowest = string.IsNullOrEmpty(txt_Quota_Lowest.Text) ? "0" : txt_Quota_Lowest.Text;
                model.Quota_Weighting = string.IsNullOrEmpty(txt_Quota_Weighting.Text) ? "0" : txt_Quota_Weighting.Text;

                // Removing the record with the same Quota_Id and then appending puts an updated
                // record at the end of the list, so it moves to the last place among its siblings
                // in the rebuilt tree. The break avoids changing the list during the foreach.
                foreach (T_4_Rating_Quota tmp in m_Rating_QuotaList)
                {
                    if (tmp.Quota_Id.Equals(model.Quota_Id))
                    {
                        m_Rating_QuotaList.Remove(tmp);
                        break;
                    }
                }

                m_Rating_QuotaList.Add(model);
                // IniValue after BindParent clears the parent state that BindChind left and hides
                // the panel; Submit is then reported to the host.
                BindParent();
                IniValue();
                OnChangeButtonName(CurrentCommand.Submit);
            }
        }


        /// <summary>
        /// 保存评审指标
        /// </summary>
        public void AddRatingQuota(string methodID)
        {
            // Replaces the stored set: every record of methodID is deleted first, then each
            // in-memory record is stamped with methodID and written, so records removed in the
            // editor disappear from storage.
            DeleteRatingQuota(methodID);
            foreach (T_4_Rating_Quota tmp in this.m_Rating_QuotaList)
            {
                tmp.Method_Id = methodID;
                m_Xml_RatingQuota.AddRatingQuota(tmp);
            }
        }

        /// <summary>
        /// 取得评审指标集
        /// </summary>
        /// <param name="methodID"></param>
        public void SelectRatingQuota(string methodID)
        {
            // Replaces the working list with the method's stored records and rebuilds the tree
            // from them.
            IList< T_4_Rating_Quota> list = m_Xml_RatingQuota.SelectRatingQuota(methodID);
            m_Rating_QuotaList = list as List< T_4_Rating_Quota>;

            BindParent();
        }

        /// <summary>
        /// 删除评审指标集
        /// </summary>
        /// <param name="methodID"></param>
        public void DeleteRatingQuota(string methodID)
        {
            m_Xml_RatingQuota.DeleteRatingQuota(methodID);
        }

        /// <summary>
        /// 保存按钮的状态
        /// </summary>
        public CurrentCommand CurrentCommand
        {
            // The host reads this to learn which action its save button currently stands for.
            get
            {
                return m_CurrentCommand;
            }
            set
            {
                m_CurrentCommand = value;
            }
        }

        TreeView tv_RatingQuota;
        TextBox txt_Quota_Nm;
        ComboBox cbb_Quota_Kind;
        TextBox txt_Quota_Weighting;
        TextBox txt_Quota_Lowest;
        TextBox txt_Quota_Highest;
        TextBox txt_Quota_Assess;
        TextBox txt_Quota_Compare;
        /// <summary>
        /// Created in CreateContextMenuStrip and attached to the tree by BindParent.
        /// </summary>
        ContextMenuStrip cms;
        LinkLabel lbtn_AddQuota;
        GroupBox gb_QuotaInfo;

        /// <summary>
        /// Holds Add, Update or Submit; the click handlers set it, and IniValue resets it to
        /// Submit.
        /// </summary>
        CurrentCommand m_CurrentCommand = CurrentCommand.Submit;               //当前命令

        /// <summary>
        /// Also serves as the search key for FindByCondition while the tree is built.
        /// </summary>
        string m_ParentID = string.Empty;                                       //父节点ID
         /// <summary>
         /// The record being edited: null makes ReflushTree create a new record, and a non-null
         /// value (set by 修改) makes it overwrite this one.
         /// </summary>
         T_4_Rating_Quota model = null;

        /// <summary>父节点</summary>
        T_4_Rating_Quota m_ParentModel = null;

        /// <summary>评审指标操作类</summary>
        Xml_RatingQuota m_Xml_RatingQuota = null;

        /// <summary>评审指标集合</summary>
        List< T_4_Rating_Quota> m_Rating_QuotaList = new List< T_4_Rating_Quota>();
    }
}
