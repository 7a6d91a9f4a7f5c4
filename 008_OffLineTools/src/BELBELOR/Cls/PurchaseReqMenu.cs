/*
 * Builds the purchase-requirements context menu and shows or hides its items for the node that was
 * clicked. It also says whether a node is one of the default nodes, which are created read-only.
 */
using TELDARA.FORMS.ContextMenuStrip;
using System.Windows.Forms;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 采购需求菜单
    /// </summary>
    public class PurchaseReqMenu : ContextMenuStripClass
    {
        public override void IniContextMenuStrip()
        {
            if (Menu == null)
                Menu = new ContextMenuStrip();
            Menu.Visible = false;
            // ItemRight finds items by index, so this order must stay as it is: create folder,
            // create file, delete, rename, set read-only, clear read-only.
            Menu.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("创建文件夹"), new ToolStripMenuItem("创建文件"), new ToolStripMenuItem("删除"),
                new ToolStripMenuItem("重命名"), new ToolStripMenuItem("设置只读"), new ToolStripMenuItem("解除只读") });
        }

        /// <summary>
        /// 是否文件夹, 是否只读(已打开), 是否顶级节点
        /// </summary>
        public override void ItemRight(params object[] value)
        {
            // Three bools are expected in this order. For example, a read-only file that is not
            // the top node shows only the two read-only items.
            bool isFolder = (bool)value[0], isReadOnly = (bool)value[1], isTop = (bool)value[2];
            Menu.Items[0].Visible = Menu.Items[1].Visible = isFolder;
            Menu.Items[2].Visible = Menu.Items[3].Visible = !isTop && !isReadOnly;
            Menu.Items[4].Visible = Menu.Items[5].Visible = !isTop;
        }
    }

    /// <summary>
    /// 采购需求默认节点：默认节点创建时只读
    /// </summary>
    public static class PurchaseReqDefaultList
    {
        public static bool GetIsLock(string nodeText)
        {
            BidDirSetting setting = new BidDirSetting();
            // A node is locked when its text equals the configured purchase-requirements name or
            // template name.
            return nodeText == setting.PurchaseReqName || nodeText == setting.TemplateName;
        }
    }
}
