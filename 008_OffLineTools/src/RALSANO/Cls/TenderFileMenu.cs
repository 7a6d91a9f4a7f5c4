/*
 * Context menu with six fixed commands whose visibility is recomputed from five flags describing
 * the current tree selection. IniContextMenuStrip must run before ItemRight, because ItemRight
 * addresses items purely by position: 0 create folder, 1 create file, 2 rename, 3 copy node, 4
 * delete, 5 export. That index order is the contract between the two methods, so reordering the
 * AddRange list changes which command each flag controls.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TELDARA.FORMS.ContextMenuStrip;

namespace Off_Line_Tools.RALSANO.Cls
{
    public class TenderFileMenu : ContextMenuStripClass
    {
        /// <summary>
        /// 初始化右键菜单
        /// </summary>
        public override void IniContextMenuStrip()
        {
            // An existing Menu is reused and the items are appended to whatever it already holds,
            // so the positions ItemRight relies on assume the menu starts empty.
            if (Menu == null) this.Menu = new ContextMenuStrip();
            //设定菜单的显示设定
            Menu.Visible = false;
            //创建菜单项
            Menu.Items.AddRange(new ToolStripItem[] 
                {
                    new ToolStripMenuItem("创建文件夹"), 
                    new ToolStripMenuItem("创建文件"),
                    new ToolStripMenuItem("重命名"), 
                    new ToolStripMenuItem("复制节点"), 
                    new ToolStripMenuItem("删除"), 
                    new ToolStripMenuItem("导出")
                }
            );
        }

        /// <summary>
        /// 右键菜单显示设定
        /// </summary>
        /// <param name="value">显示条件</param>
        public override void ItemRight(params object[] value)
        {
            // Flags are read by position and unboxed directly: fewer than five arguments throws
            // IndexOutOfRangeException, and a non-bool argument throws InvalidCastException.
            bool isFolder = (bool)value[0];
            bool hasSelect = (bool)value[1];
            bool isFile = (bool)value[2];
            bool hasName = (bool)value[3];
            bool hasFile = (bool)value[4];

            if (hasSelect)
            {
                // Folders allow creating children but not renaming; non-folders hide both create
                // items and show rename only when the node is not a file.
                if (isFolder)
                {
                    Menu.Items[0].Visible = true;
                    Menu.Items[1].Visible = true;
                    Menu.Items[2].Visible = false;
                }
                else
                {
                    Menu.Items[0].Visible = false;
                    Menu.Items[1].Visible = false;
                    if (isFile)
                        Menu.Items[2].Visible = false;
                    else
                        Menu.Items[2].Visible = true;
                }
                // Delete needs both a name and a non-file node. For example, hasName true with
                // isFile false shows it, while any file node hides it.
                if (hasName && !isFile)
                    Menu.Items[4].Visible = true;
                else
                    Menu.Items[4].Visible = false;

                if (hasFile)
                    Menu.Items[5].Visible = false;
                else
                    Menu.Items[5].Visible = false;

                // Copy node is shown for every selected node, whatever the other flags are.
                Menu.Items[3].Visible = true;

            }
            else
            {
                // With nothing selected, every item from create folder to delete is hidden,
                // regardless of the other flags.
                Menu.Items[0].Visible = false;
                Menu.Items[1].Visible = false;
                Menu.Items[2].Visible = false;
                Menu.Items[3].Visible = false;
                Menu.Items[4].Visible = false;
                if (hasFile)
                    Menu.Items[5].Visible = false;
                else
                    Menu.Items[5].Visible = false;
            }
        }
    }
}
