/*
 * A dialog for picking one purchase item from a checkbox tree rooted at the item name it is given.
 * LoadParent fetches every item once, adds the root already checked, and then recursively adds
 * children by matching Parent_Purchase_Item_No to Purchase_Item_No. The BeforeCheck handler keeps
 * oldNode pointing at the one checked node and unchecks the previous one. OK copies oldNode.Text
 * into Purchase_ItemName and returns DialogResult.OK, or warns when nothing is checked.
 */
using ZENROVIA.BLL;
using System;
using System.Data;
using System.Windows.Forms;

namespace Off_Line_Tools.DORRIZA.Frm
{
    public partial class FrmSelectPurchase_Item : Form
    {
        /// <summary>
        /// 采购品目BLL
        /// </summary>
        private BLL_T_1_Purchase_Item bll = null;
        /// <summary>
        /// The whole item table is loaded once and LoadChind filters it for each level, so building
        /// the tree needs no further queries.
        /// </summary>
        private DataTable dt = null;

        /// <summary>
        /// 采购品目名称
        /// </summary>
        private string m_Purchase_ItemName = string.Empty;
        /// <summary>
        /// This is the node counted as the current choice; it starts as the checked root and is
        /// null when nothing is checked.
        /// </summary>
        private TreeNode oldNode = null;

        public FrmSelectPurchase_Item(string m_Purchase_ItemName)
        {
            InitializeComponent();
            this.m_Purchase_ItemName = m_Purchase_ItemName;
            // The tree is built before BeforeCheck is hooked up, so checking the root here never
            // goes through the selection logic.
            LoadParent();

            this.tv_Purchase_Item.BeforeCheck += new TreeViewCancelEventHandler(tv_Purchase_Item_BeforeCheck);
        }

        public string Purchase_ItemName
        {
            set { m_Purchase_ItemName = value; }
            get { return m_Purchase_ItemName; }
        }

        // 初始化加载，树节点
        private void LoadParent()
        {
            // With an empty name no tree is built and oldNode stays null, so OK can only show the
            // warning.
            if (!string.IsNullOrEmpty(m_Purchase_ItemName))
            {
                //加载父节点
                if (bll == null) bll = new BLL_T_1_Purchase_Item();
                dt = bll.GetPurchaseItems();

                TreeNode tmp_Node = new TreeNode();
                tmp_Node.Text = m_Purchase_ItemName;
                tmp_Node.Checked = true;

                oldNode = tmp_Node;

                // If no code is found for the name, the root is shown alone with no children.
                string tmp_parentCode = bll.GetCodeByName(m_Purchase_ItemName);

                if (!string.IsNullOrEmpty(tmp_parentCode))
                    LoadChind(tmp_Node, tmp_parentCode);

                tv_Purchase_Item.Nodes.Add(tmp_Node);
            }
        }

        private void LoadChind(TreeNode node,string parentID)
        {
            DataView dv = new DataView(dt);
            // This selects only the direct children of parentID; for example, with root code "01"
            // it keeps the rows whose parent is '01', and each of those is then expanded by its
            // own code.
            dv.RowFilter = string.Format(" Parent_Purchase_Item_No = '{0}'", parentID);
            DataTable dt1 = new DataTable();
            dt1 = dv.ToTable();
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                TreeNode tn = new TreeNode();
                tn.Name = dt1.Rows[i]["Purchase_Item_Nm"].ToString();
                tn.Text = dt1.Rows[i]["Purchase_Item_Nm"].ToString();
                // Children keep the item code in Tag and the name in Name and Text; the root node
                // has only Text.
                tn.Tag = dt1.Rows[i]["Purchase_Item_No"].ToString();
                node.Nodes.Add(tn);

                // The recursion is depth-first and a branch ends when no row names this node's
                // code as its parent.
                LoadChind(tn, dt1.Rows[i]["Purchase_Item_No"].ToString());
            }
        }
        
        // 树节点选择操作
        private void tv_Purchase_Item_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // The handler takes itself off while it changes oldNode.Checked, so that unchecking
            // does not re-enter it; it is added back at the end.
            this.tv_Purchase_Item.BeforeCheck -= new TreeViewCancelEventHandler(tv_Purchase_Item_BeforeCheck);
            // e.Node.Checked is the state before the click. For example, with the root checked and
            // child A clicked, the root is unchecked and A becomes oldNode. Unchecking the chosen
            // node clears the choice.
            if (e.Node.Checked)
            {
                oldNode = null;
            }
            else if (oldNode == null)
            {
                oldNode = e.Node;
            }
            else if (oldNode.Checked)
            {
                oldNode.Checked = false;
                oldNode = e.Node;
            }
            // Highlights the chosen node; when oldNode is null the highlight is cleared.
            this.tv_Purchase_Item.SelectedNode = oldNode;
            this.tv_Purchase_Item.BeforeCheck += new TreeViewCancelEventHandler(tv_Purchase_Item_BeforeCheck);
        }

        private void FrmSelectPurchase_Item_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (oldNode == null)
            {
                // The name is cleared so a caller reading Purchase_ItemName gets an empty string
                // rather than the start value.
                m_Purchase_ItemName = string.Empty;
                MessageBox.Show("选择品目", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                m_Purchase_ItemName = oldNode.Text;
                // Setting DialogResult on a modal dialog closes it.
                this.DialogResult = DialogResult.OK;
            }
            

        }
    }
}
