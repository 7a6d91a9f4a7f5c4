/*
 * Lets the user tick purchase items (type 1) or administrative areas (any other type) in a
 * checkbox tree, and returns the ticked entries through the dictionary passed in. The constructor
 * loads every row of the chosen kind. When the form is shown, a BackgroundWorker builds the tree
 * from the top-level rows in the DataTable argument: it finds each node's children in that full
 * table and ticks nodes whose text is among the dictionary's values. Ticking a node passes its
 * state down to all descendants and recomputes its ancestors. Saving empties the dictionary,
 * refills it on another thread with the ticked leaf nodes (keyed by id, with the display text as
 * value), then closes the form.
 */
using TELDARA.ARGS;
using ZENROVIA.BLL;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;

namespace Off_Line_Tools.BELBELOR.Frm.SpecialFrm
{
    /// <summary>
    /// 品目/区域树形选择界面
    /// </summary>
    public partial class FrmTreeCommon : Form
    {
        BLL_T_1_Purchase_Item _bllT1PurchaseItem;
        BLL_T_1_Amin_Area _bllT1AminArea;

        /// <summary>
        /// Holds the child rows last fetched by AddNode or GetTreeNodeNodes; each fetch overwrites
        /// it.
        /// </summary>
        DataTable _dataParment;
        private DataTable _dataTable = null;
        private DataTable allData = null;
        /// <summary>
        /// Collects the child nodes ticked during the initial build, so AddTopNode can recompute
        /// their ancestors once every node exists.
        /// </summary>
        private List<TreeNode> checkedNodeList = null;
        private int _type = 0;
        /// <summary>
        /// The state captured in BeforeCheck is compared with the state in AfterCheck, so events
        /// that did not change the box are ignored.
        /// </summary>
        bool checkboxBeforeState = false;
        bool checkboxAfterState = false;
        private Dictionary<string, string> _dictionary = new Dictionary<string, string>();
        private BackgroundWorker tWorker = null;
        Thread _threadWait = null;
        FrmTreeMessage frmTreeMessage = null;
        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dictionary"></param>
        /// <param name="type"></param>
        /// <param name="frmName"></param>
        public FrmTreeCommon(DataTable dt, ref Dictionary<string, string> dictionary, int type, string frmName)
        {
            InitializeComponent();

            _dataTable = dt;
            // Only the object reference is kept, not the ref variable. Because the caller's
            // dictionary is the same instance, the Clear and Add calls made on save are visible to
            // the caller after the form closes.
            _dictionary = dictionary;
            _type = type;
            this.Text = frmName;

            if (_bllT1PurchaseItem == null)
                _bllT1PurchaseItem = new BLL_T_1_Purchase_Item();
            if (_bllT1AminArea == null)
                _bllT1AminArea = new BLL_T_1_Amin_Area();
            if (checkedNodeList == null)
                checkedNodeList = new List<TreeNode>();

            // Any type other than 1 loads areas here, while the other methods test for 2
            // explicitly.
            if (_type == 1)
            {
                allData = _bllT1PurchaseItem.GetPurchaseItems();
            }
            else
            {
                allData = _bllT1AminArea.GetAllAminAreaItems();
            }

            // These check handlers are attached here rather than in the designer; AfterCheck
            // detaches and reattaches itself around its own work.
            this.treeView_PurchaseItems.BeforeCheck += new TreeViewCancelEventHandler(treeView_PurchaseItems_BeforeCheck);
            this.treeView_PurchaseItems.AfterCheck += new TreeViewEventHandler(treeView_PurchaseItems_AfterCheck);
        }


        public sealed override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// 节点打钩前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeView_PurchaseItems_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null)
                checkboxBeforeState = e.Node.Checked;
        }

        /// <summary>
        /// Raised with false when the user unticks a node, and with true or false by the two
        /// toolbar buttons; the sender is always null.
        /// </summary>
        public event EventHandler<TArgs<bool>> isSelectAll;
        /// <summary>
        /// 节点打钩之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeView_PurchaseItems_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Detaching stops the Checked changes made by CheckAllChildNode from re-entering this
            // handler once for each descendant.
            this.treeView_PurchaseItems.AfterCheck -= new TreeViewEventHandler(treeView_PurchaseItems_AfterCheck);

            if (e.Node != null)
            {
                TreeNode node = e.Node;
                checkboxAfterState = node.Checked;
                // Equal before and after states mean nothing changed, so nothing cascades.
                if (!(checkboxBeforeState == checkboxAfterState))
                {
                    CheckAll(node);

                    // Only an untick raises isSelectAll(false); ticking a node raises nothing,
                    // even if every node ends up ticked.
                    if (!node.Checked)
                        if (isSelectAll != null)
                            isSelectAll(null,new TArgs<bool>(false));
                }
            }

            this.treeView_PurchaseItems.AfterCheck += new TreeViewEventHandler(treeView_PurchaseItems_AfterCheck);
        }

        /// <summary>
        /// 开始加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartLoadData(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread, so every change to the tree goes through
            // Invoke.
            AddTopNode(_dataTable);
            // For areas, only the first top-level node that has children is expanded. With
            // top-level nodes A (no children), then B and C (both with children), only B opens.
            if (_type == 2)
            {
                treeView_PurchaseItems.Invoke(new MethodInvoker(() =>
                    {
                        for (int i = 0; i < treeView_PurchaseItems.Nodes.Count; i++)
                        {
                            if (treeView_PurchaseItems.Nodes[i].Nodes.Count > 0)
                            {
                                treeView_PurchaseItems.Nodes[i].Expand();
                                break;
                            }
                        }
                    }));
            }
        }
        /// <summary>
        /// 添加节点
        /// </summary>
        private void AddTopNode(DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    TreeNode node = new TreeNode();
                    if (_type == 1)
                    {
                        node.Text = row["Purchase_Item_Nm"].ToString();
                    }
                    else
                    {
                        node.Text = row["Area_Name"].ToString();
                    }
                    node.Tag = row;

                    // The match is by display text, so every node whose name equals a dictionary
                    // value is ticked, even one with a different id. Top-level nodes ticked this
                    // way are not added to checkedNodeList.
                    if (_dictionary != null && _dictionary.Count > 0 && _dictionary.ContainsValue(node.Text))
                        node.Checked = true;


                    AddChildNode(node);

                    // Nodes are built off the UI thread and added through Invoke. This is the only
                    // place a top-level node is added, and it relies on StartLoadData calling this
                    // method from the worker thread.
                    if (this.InvokeRequired)
                    {
                        treeView_PurchaseItems.Invoke(new MethodInvoker(() =>
                        {
                            this.treeView_PurchaseItems.Nodes.Add(node);
                        }));
                    }
                }

                // Runs after all top-level nodes are in the tree, so each ancestor of a ticked
                // child ends up ticked when all its children are ticked, and unticked otherwise.
                if (checkedNodeList != null)
                {
                    foreach (TreeNode node in checkedNodeList)
                    {
                        CheckAllParentNode(node.Parent);
                    }
                }
            }
        }


        /// <summary>
        /// 添加子节点
        /// </summary>
        /// <param name="node"></param>
        private void AddChildNode(TreeNode node)
        {
            // Recurses depth first through allData, one level per call; a row with no matching
            // children ends that branch.
            if (node != null && !node.Text.Equals(string.Empty) && node.Tag != null)
            {
                DataRow row = node.Tag as DataRow;
                DataView view = allData.DefaultView;
                if (_type == 1)
                {
                    // Single quotes are doubled for the RowFilter expression, so a number A'B
                    // becomes the filter value 'A''B'.
                    view.RowFilter = string.Format("Parent_Purchase_Item_No = '{0}' ", row["Purchase_Item_No"].ToString().Replace("'", "''"));
                }
                else
                {
                    view.RowFilter = string.Format("Parent_Area_Id = '{0}' ", row["Area_Id"].ToString().Replace("'", "''"));
                }

                // ToTable copies the filtered rows before the loop, so the recursive call's new
                // RowFilter on the same shared DefaultView does not change the rows being
                // iterated.
                DataTable dt = view.ToTable();
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow drow in dt.Rows)
                    {
                        TreeNode child = new TreeNode();
                        if (_type == 1)
                        {
                            child.Text = drow["Purchase_Item_Nm"].ToString();
                        }
                        else
                        {
                            child.Text = drow["Area_Name"].ToString();
                        }
                        child.Tag = drow;

                        if (_dictionary != null && _dictionary.Count > 0 && _dictionary.ContainsValue(child.Text))
                        {
                            child.Checked = true;
                            // Only child nodes are recorded here; AddTopNode fixes their ancestors
                            // later.
                            checkedNodeList.Add(child);
                        }

                        node.Nodes.Add(child);

                        AddChildNode(child);
                    }
                }
            }
        }


        /// <summary>
        /// 窗口加载完毕后
        /// </summary>
        private void FrmTreeCommon_Shown(object sender, EventArgs e)
        {
            // Until the worker finishes, the waiting panel covers the tree and saving is disabled;
            // the select-all buttons are shown only for areas.
            plWaiting.Visible = true;
            tsSave.Enabled = false;

            if (_type == 2)
            {
                tsCheckAll.Visible = true;
                tsCheckAllOff.Visible = true;
                tsCheckAll.Enabled = false;
                tsCheckAllOff.Enabled = false;
            }
            else
            {
                tsCheckAll.Visible = false;
                tsCheckAllOff.Visible = false;
            }

            tWorker = new BackgroundWorker();
            tWorker.DoWork += new DoWorkEventHandler(StartLoadData);
            tWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tWorker_RunWorkerCompleted);
            tWorker.RunWorkerAsync();
        }
        /// <summary>
        /// 加载完毕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs when the worker ends, whether or not building the tree threw.
            plWaiting.Visible = false;
            tsSave.Enabled = true;
            if (_type == 2)
            {
                tsCheckAll.Enabled = true;
                tsCheckAllOff.Enabled = true;
            }
        }

        /// <summary>
        /// 单击选择
        /// </summary>
        private void treeView_PurchaseItems_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }



        /// <summary>
        /// 添加节点
        /// </summary>
        private void AddNode(TreeNode node, DataTable dt)
        {
            // Builds one level for on-demand loading. Each new node copies the parent's tick, and
            // a node that has children according to the BLL gets one empty placeholder child so
            // the tree shows it as expandable.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    TreeNode treeNode = new TreeNode();
                    if (_type == 1)
                    {
                        treeNode.Text = row["Purchase_Item_Nm"].ToString();
                    }
                    else
                    {
                        treeNode.Text = row["Area_Name"].ToString();
                    }
                    if (node != null && node.Checked)
                        treeNode.Checked = true;
                    else
                        treeNode.Checked = false;
                    treeNode.Tag = row;

                    switch (_type)
                    {
                        case 1:
                            _dataParment = _bllT1PurchaseItem.GetChildPurchaseItems(row["Purchase_Item_No"].ToString());
                            break;
                        case 2:
                            _bllT1AminArea = new BLL_T_1_Amin_Area();
                            _dataParment = _bllT1AminArea.GetAminAreaItems(row["Area_Id"].ToString());
                            break;
                    }
                    if (_dataParment != null && _dataParment.Rows.Count > 0)
                    {
                        TreeNode childtNode = new TreeNode();
                        treeNode.Nodes.Add(childtNode);
                    }

                    // A null parent adds the rows as top-level nodes.
                    if (node == null)
                        this.treeView_PurchaseItems.Nodes.Add(treeNode);
                    else
                        node.Nodes.Add(treeNode);
                }
            }
        }

        private void treeView_PurchaseItems_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void CheckAll(TreeNode node)
        {
            if (node != null)
            {
                CheckAllParentNode(node.Parent);
                CheckAllChildNode(node, node.Checked);
            }
        }

        /// <summary>
        /// Walks from the given node up to the root, ticking each ancestor when all of its direct
        /// children are ticked and unticking it otherwise. Example: a node with child A ticked and
        /// child B unticked is unticked, then its own parent is checked the same way. Using Invoke
        /// lets this run from the worker thread during loading as well as from the UI thread.
        /// </summary>
        private void CheckAllParentNode(TreeNode node)
        {
            if (node != null)
            {
                if (!isHasAllChildCheck(node))
                {
                    treeView_PurchaseItems.Invoke(new MethodInvoker(() =>
                        {
                            node.Checked = false;
                        }));
                    CheckAllParentNode(node.Parent);
                }
                else
                {
                    treeView_PurchaseItems.Invoke(new MethodInvoker(() =>
                        {
                            node.Checked = true;
                        }));
                    CheckAllParentNode(node.Parent);
                }
            }
        }

        /// <summary>
        /// A node with no children counts as fully ticked, so this returns true.
        /// </summary>
        bool isHasAllChildCheck(TreeNode node)
        {
            foreach (TreeNode actionNode in node.Nodes)
            {
                if (!actionNode.Checked)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sets every descendant depth first, not only the direct children.
        /// </summary>
        private void CheckAllChildNode(TreeNode node, bool isCheck)
        {
            if (node != null)
            {
                foreach (TreeNode actionNode in node.Nodes)
                {
                    actionNode.Checked = isCheck;

                    if (actionNode.Nodes.Count > 0)
                        CheckAllChildNode(actionNode, isCheck);
                }
            }
        }

        /// <summary>
        /// 节点展开前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_PurchaseItems_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
        }
        /// <summary>
        /// 加载节点的子节点
        /// </summary>
        private void GetTreeNodeNodes(TreeNode treeNode)
        {
            treeView_PurchaseItems.Invoke(new MethodInvoker(() =>
                {
                    TreeNode node = treeNode;
                    if (node != null && node.Tag != null)
                    {
                        // An empty-text first child is the placeholder added by AddNode. Its
                        // presence means the children are not loaded yet; removing it means each
                        // node loads its children at most once.
                        if (node.Nodes.Count > 0 && node.Nodes[0].Text.Equals(""))
                        {
                            node.Nodes[0].Remove();
                            DataRow row = node.Tag as DataRow;
                            switch (_type)
                            {
                                case 1:
                                    _dataParment = _bllT1PurchaseItem.GetChildPurchaseItems(row["Purchase_Item_No"].ToString());
                                    break;
                                case 2:
                                    _dataParment = _bllT1AminArea.GetAminAreaItems(row["Area_Id"].ToString());
                                    break;
                            }
                            AddNode(node, _dataParment);
                        }
                    }
                }));
        }


        /// <summary>
        /// Runs on a thread started by tsSave_Click. After collecting from every top-level node, it
        /// ends the wait thread and closes the form on the UI thread.
        /// </summary>
        private void GetTreeParmnet()
        {
            foreach (TreeNode node in treeView_PurchaseItems.Nodes)
            {
                System.Windows.Forms.Application.DoEvents();
                GetCheckTreeNode(node);
            }
            _threadWait.Abort();
            treeView_PurchaseItems.Invoke(new MethodInvoker(() =>
                {
                    this.Close();
                }));
        }
        /// <summary>
        /// Records only leaf nodes. For areas, the node passed in is added when it is itself a
        /// ticked leaf; for purchase items, a top-level node without children is never recorded.
        /// Among the children, a node with children is searched recursively, and a ticked leaf is
        /// added under its Area_Id or Purchase_Item_No. Example: a ticked province with ticked
        /// cities X and Y adds X and Y but not the province. ContainsKey keeps Add from throwing on
        /// a repeated id.
        /// </summary>
        private void GetCheckTreeNode(TreeNode node)
        {
            System.Windows.Forms.Application.DoEvents();
            if (node != null)
            {
                if (_type == 2)
                {
                    DataRow row = node.Tag as DataRow;
                    if (node.Nodes.Count == 0)
                    {
                        if (node.Checked && !_dictionary.ContainsKey(row["Area_Id"].ToString()))
                        {
                            _dictionary.Add(row["Area_Id"].ToString(), node.Text);
                        }
                    }
                }
                foreach (TreeNode actionNode in node.Nodes)
                {
                    DataRow actionRow = actionNode.Tag as DataRow;
                    if (actionNode.Nodes.Count > 0)
                    {
                        GetCheckTreeNode(actionNode);
                    }
                    else
                    {
                        if (_type == 2)
                        {
                            if (actionNode.Checked && !_dictionary.ContainsKey(actionRow["Area_Id"].ToString()))
                                _dictionary.Add(actionRow["Area_Id"].ToString(), actionNode.Text);
                        }
                        else
                        {
                            if (actionNode.Checked && !_dictionary.ContainsKey(actionRow["Purchase_Item_No"].ToString()))
                                _dictionary.Add(actionRow["Purchase_Item_No"].ToString(), actionNode.Text);
                        }
                    }
                }
            }
        }

        private void tsSave_Click(object sender, EventArgs e)
        {
            // Clearing first means the result holds only what is ticked at save time. The click
            // returns at once, and the form is closed later by the collecting thread.
            _dictionary.Clear();
            _threadWait = new Thread(new ThreadStart(ShowWaitFrm));
            _threadWait.Start();
            Thread thread = new Thread(new ThreadStart(GetTreeParmnet));
            thread.Start();
        }

        /// <summary>
        /// This thread only marshals to the UI thread. The overlay is hosted inside panel1 as a
        /// child control and moved to index 0, so it is drawn above the tree.
        /// </summary>
        private void ShowWaitFrm()
        {
            this.Invoke(new Action(() =>
                {
                    frmTreeMessage = new FrmTreeMessage();
                    frmTreeMessage.TopLevel = false;
                    this.panel1.Controls.Add(frmTreeMessage);
                    this.panel1.Controls.SetChildIndex(frmTreeMessage, 0);
                    frmTreeMessage.ShowDialog("正在保存数据，请耐心等待.......!", this.panel1.Width, this.panel1.Height, 0.6);
                }));
        }

        private void tsCheckAll_Click(object sender, EventArgs e)
        {
            SetAllStatusCheck(true);
            if (isSelectAll != null)
                isSelectAll(null, new TArgs<bool>(true));
        }

        private void tsCheckAllOff_Click(object sender, EventArgs e)
        {
            SetAllStatusCheck(false);
            if (isSelectAll != null)
                isSelectAll(null, new TArgs<bool>(false));
        }


        private void SetAllStatusCheck(bool check)
        {
            // The top two levels are set directly; deeper nodes are set by CheckAllChildNode as
            // well as by any AfterCheck cascade.
            this.BeginInvoke(new MethodInvoker(() =>
                {
                    // BeginInvoke queues this work on the UI thread, so when it is called from the
                    // toolbar handlers the isSelectAll event fires before any node changes.
                    foreach (TreeNode node in treeView_PurchaseItems.Nodes)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        node.Checked = check;
                        foreach (TreeNode actionNode in node.Nodes)
                        {
                            actionNode.Checked = check;
                            CheckAllChildNode(actionNode, check);
                        }
                    }
                } ));
        }
    }
}
