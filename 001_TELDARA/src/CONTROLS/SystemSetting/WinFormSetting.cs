/*
 * Shows a tree of settings entries and, when a node is left-clicked, replaces the host control's
 * content with a UserControl created by reflection from that entry's Remark. The constructor wires
 * the click handler, builds the Assembly_CN loader from filePath and then calls BindItem. BindItem
 * fills the tree from SystemSettingXml.Query level by level through BindChindItem and then
 * simulates a click on the first root. SelectedItem reads the entity back from the selected node's
 * Tag, and Save and Close forward a method name to the loader's MethodInfo helper.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TELDARA.REFLECTION;
using TELDARA.ENTITY.Interface;

namespace TELDARA.CONTROLS.SystemSetting
{
    /// <summary>
    /// 系统设置类(实现了ISystemSetting接口)
    /// </summary>
    public class WinFormSetting : SystemSetting
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        private Control main = null;
        /// <summary>
        /// 树控件
        /// </summary>
        private TreeView m_TreeView = null;
        /// <summary>
        /// SystemSettingEntity实体列表
        /// </summary>
        private IList<IBasicProperty> items = null;
        /// <summary>
        /// 程序集管理类
        /// </summary>
        private Assembly_CN assembly = null;
        /// <summary>
        /// 初始化一个系统设置类(该类支持反射机制和XML字符串存放功能)
        /// </summary>
        /// <param name="main">插入Control控件的父控件</param>
        /// <param name="m_TreeView">使用的树控件</param>
        /// <param name="filePath">XML文件路径</param>
        public WinFormSetting(Control main, TreeView m_TreeView, string filePath)
        {
            this.main = main;
            this.m_TreeView = m_TreeView;
            this.m_TreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(m_TreeView_NodeMouseClick);
            //程序集字符串地址
            if (assembly == null) assembly = new Assembly_CN(filePath);
            // BindItem must run last: it fires the click handler for the first node, and that
            // handler needs main, m_TreeView and assembly already set.
            BindItem();
        }
        /// <summary>
        /// 树控选中节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only the left button loads a control; other buttons leave the selection and the host
            // content unchanged.
            if (e.Button == MouseButtons.Left)
            {
                // SelectedItem reads m_TreeView.SelectedNode, so the clicked node is selected here
                // before its Remark is looked up.
                m_TreeView.SelectedNode = e.Node;
                // The host is emptied even when no control is created below, so a null result
                // leaves it blank.
                main.Controls.Clear();
                // Remark is used as the type name; when the loader gives back null, nothing is
                // added.
                UserControl userControl = assembly.CreateInstance<UserControl>(SelectedItem.Remark);
                if (userControl != null)
                {
                    userControl.Dock = DockStyle.Fill;
                    main.Controls.Add(userControl);
                }
            }
        }
        #region IRegedit 成员
        /// <summary>
        /// 把指定XML文件绑定到树控
        /// 该方法已经定义了加载完成时自动选中第一个节点
        /// </summary>
        public override void BindItem()
        {
            if (m_TreeView != null)
            {
                // Rebuilding starts from an empty tree, so calling BindItem again replaces the
                // nodes instead of appending to them.
                m_TreeView.Nodes.Clear();
                // The probe entity carries only ParentID = string.Empty, so the query is asked for
                // root entries; its other properties stay null.
                SystemSettingEntity SystemSettingEntity = new SystemSettingEntity();
                SystemSettingEntity.ParentID = string.Empty;
                IList<SystemSettingEntity> items = this.SystemSettingXml.Query(SystemSettingEntity);
                //绑定根节点
                foreach (var item in items)
                {
                    TreeNode node = new TreeNode();
                    node.Text = item.Name;
                    // Name holds Remark and Tag holds the entity itself; SelectedItem later casts
                    // Tag back to IBasicProperty.
                    node.Name = item.Remark;
                    node.Tag = item;
                    //递归条件
                    BindChindItem(node, item.ID);
                    //绑定节点
                    m_TreeView.Nodes.Add(node);
                }
                //加载完成时自动选中第一个节点并且让第一个树节点展开
                if (m_TreeView.Nodes.Count > 0)
                {
                    // ExpandAll opens every level, not only the first node.
                    m_TreeView.ExpandAll();
                    // A null sender and a synthetic left-click on Nodes[0] load the first root's
                    // control as soon as the tree is bound.
                    m_TreeView_NodeMouseClick(null, new TreeNodeMouseClickEventArgs(m_TreeView.Nodes[0], MouseButtons.Left, 0, 0, 0));
                }
            }
        }
        /// <summary>
        /// 递归获取所有子节点
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="parentID"></param>
        private void BindChindItem(TreeNode pNode, string parentID)
        {
            // Builds the children of pNode depth first: each child gets its own subtree before it
            // is added. Recursion follows the ParentID chains, so the entries must form a tree
            // without cycles.
            SystemSettingEntity SystemSettingEntity = new SystemSettingEntity();
            SystemSettingEntity.ParentID = parentID;
            IList<SystemSettingEntity> items = this.SystemSettingXml.Query(SystemSettingEntity);
            //递归找出子节点
            foreach (var item in items)
            {
                TreeNode node = new TreeNode();
                node.Text = item.Name;
                node.Name = item.Remark;
                node.Tag = item;
                BindChindItem(node, item.ID);
                pNode.Nodes.Add(node);
            }
        }
        /// <summary>
        /// 设置实体列表
        /// </summary>
        public override IList<IBasicProperty> Items
        {
            get
            {
                // Built once on first access and then cached in the items field; BindItem reads
                // SystemSettingXml, not this list.
                if (items == null)
                {
                    items = new List<IBasicProperty>();
                    IBasicProperty SystemSettingEntity1 = new SystemSettingEntity();
                    SystemSettingEntity1.ID = "1";
                    SystemSettingEntity1.Name = "环境";
                    SystemSettingEntity1.ParentID = "";
                    SystemSettingEntity1.Remark = "UserControl1";

                    IBasicProperty SystemSettingEntity2 = new SystemSettingEntity();
                    SystemSettingEntity2.ID = "2";
                    SystemSettingEntity2.Name = "常规";
                    SystemSettingEntity2.ParentID = "1";
                    SystemSettingEntity2.Remark = "Reflection.UserControl2";

                    IBasicProperty SystemSettingEntity4 = new SystemSettingEntity();
                    SystemSettingEntity4.ID = "4";
                    SystemSettingEntity4.Name = "常规123";
                    SystemSettingEntity4.ParentID = "2";
                    SystemSettingEntity4.Remark = "Reflection.UserControl2";

                    IBasicProperty SystemSettingEntity3 = new SystemSettingEntity();
                    SystemSettingEntity3.ID = "3";
                    SystemSettingEntity3.Name = "帮助";
                    SystemSettingEntity3.ParentID = "";
                    SystemSettingEntity3.Remark = "UserControl3";

                    // The fixed entries form two roots, ID 1 and ID 3, with ID 2 under 1 and ID 4
                    // under 2; they are added in the order 1, 2, 3, 4.
                    items.Add(SystemSettingEntity1);
                    items.Add(SystemSettingEntity2);
                    items.Add(SystemSettingEntity3);
                    items.Add(SystemSettingEntity4);
                }
                return items;
            }
        }
        /// <summary>
        /// 获取当前选中树节点
        /// </summary>
        public override IBasicProperty SelectedItem
        {
            get
            {
                if (m_TreeView != null)
                {
                    // With m_TreeView null the result is null, and a Tag that is not an
                    // IBasicProperty also gives null through the as cast.
                    TreeNode node = m_TreeView.SelectedNode;
                    if (node.Tag != null)
                    {
                        IBasicProperty basicProperty= node.Tag as IBasicProperty;
                        return basicProperty;
                    }
                }
                return null;
            }
        }        
        /// <summary>
        /// 保存当前选择的树节点
        /// </summary>
        public override void Save()
        {
            // The method is looked up by the name Save through the assembly loader's MethodInfo
            // helper, not called on the shown UserControl directly.
            assembly.MethodInfo.ExistsInvokeMethod("Save");
        }
        /// <summary>
        /// 关闭当前选择的树节点
        /// </summary>
        public override void Close()
        {
            // Same lookup as Save, with the name Close.
            assembly.MethodInfo.ExistsInvokeMethod("Close");
        }
        #endregion
    }
}
