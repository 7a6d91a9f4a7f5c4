/*
 * Supplies the right-click menu for a tree of purchase files and folders. IniContextMenuStrip adds
 * thirteen fixed items to Menu, and ItemRight shows or hides each item by index from the flags of
 * the clicked node. Folders get the create and bid-format items, files get the framework-agreement
 * items, and an open file loses delete and rename. Items 10, 11 and 12 are hidden by every branch
 * of ItemRight.
 */
using TELDARA.FORMS.ContextMenuStrip;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 采购文件菜单
    /// </summary>
    public class PurchaseFileMenu : ContextMenuStripClass
    {
        public override void IniContextMenuStrip()
        {
            if (Menu == null)
            {
                Menu = new ContextMenuStrip();
            }
            Menu.Visible = false;
            // ItemRight addresses items by their position in this order: 0 create folder, 1 create
            // file, 2 delete, 3 rename, 4 and 5 set and clear read-only, 6 and 7 bid-format, 8 and
            // 9 framework agreement, 10 project info, 11 and 12 qualification review. Inserting an
            // item shifts every later index.
            Menu.Items.AddRange(
                new ToolStripItem[]{new ToolStripMenuItem("创建文件夹")
                ,new ToolStripMenuItem("创建文件")
                ,new ToolStripMenuItem("删除")
                ,new ToolStripMenuItem("重命名")
                ,new ToolStripMenuItem("设置只读")
                ,new ToolStripMenuItem("解除只读")
                ,new ToolStripMenuItem("设置投标格式文件")
                ,new ToolStripMenuItem("解除投标格式文件")
                ,new ToolStripMenuItem("设置框架协议文件")
                ,new ToolStripMenuItem("解除框架协议文件")
                ,new ToolStripMenuItem("创建项目基本信息")
                ,new ToolStripMenuItem("设置资质评审文件")
                ,new ToolStripMenuItem("解除资质评审文件")
            });
        }

        /// <summary>
        /// Expects at least five booleans in fixed order: is root, is folder, is open, is bid-format
        /// file, is outline file. A shorter array throws IndexOutOfRange and a non-bool throws
        /// InvalidCast.
        /// </summary>
        public override void ItemRight(params object[] value)
        {

            bool b_IsRoot = (bool)value[0];
            bool b_IsFolder = (bool)value[1];
            bool b_IsOpen = (bool)value[2];
            bool b_IsBidFile = (bool)value[3];
            bool b_IsOutlineFile=(bool)value[4];
            // For a folder the create items are shown and the framework and qualification items
            // hidden; b_IsOpen and b_IsOutlineFile are not consulted in this branch.
            if (b_IsFolder)
            {
                Menu.Items[0].Visible = true;
                Menu.Items[1].Visible = true;

                Menu.Items[8].Visible = false;
                Menu.Items[9].Visible = false;
                Menu.Items[11].Visible = false;
                Menu.Items[12].Visible = false;

                if (b_IsRoot)
                {
                    // The root folder offers only the two create items.
                    Menu.Items[2].Visible = false;
                    Menu.Items[3].Visible = false;
                    Menu.Items[4].Visible = false;
                    Menu.Items[5].Visible = false;
                    Menu.Items[6].Visible = false;
                    Menu.Items[7].Visible = false;
                    Menu.Items[10].Visible = false;
                }
                else
                {
                    // Other folders can be deleted but not renamed, and their read-only toggles
                    // are hidden when b_IsBidFile is set.
                    Menu.Items[2].Visible = true;
                    Menu.Items[3].Visible = false;
                    Menu.Items[10].Visible = false;

                    if (b_IsBidFile)
                    {
                        Menu.Items[4].Visible = false;
                        Menu.Items[5].Visible = false;
                    }
                    else
                    {
                        Menu.Items[4].Visible = true;
                        Menu.Items[5].Visible = true;
                    }

                    Menu.Items[6].Visible = true;
                    Menu.Items[7].Visible = true;
                }
            }
            else
            {
                Menu.Items[0].Visible = false;
                Menu.Items[1].Visible = false;

                // The open file is locked against delete and rename.
                if (b_IsOpen)
                {
                    Menu.Items[2].Visible = false;
                    Menu.Items[3].Visible = false;
                }
                else
                {
                    Menu.Items[2].Visible = true;
                    Menu.Items[3].Visible = true;
                }
                // Read-only toggles are hidden on a bid-format or outline file, so neither can be
                // made read-only through this menu.
                if (b_IsBidFile || b_IsOutlineFile)
                {
                    Menu.Items[4].Visible = false;
                    Menu.Items[5].Visible = false;
                }
                else
                {
                    Menu.Items[4].Visible = true;
                    Menu.Items[5].Visible = true;
                }

                // A file never shows the bid-format, project-info or qualification items, while
                // the framework toggles show on every file.
                Menu.Items[6].Visible = false;
                Menu.Items[7].Visible = false;
                Menu.Items[8].Visible = true;
                Menu.Items[9].Visible = true;
                Menu.Items[11].Visible = false;
                Menu.Items[12].Visible = false;
                Menu.Items[10].Visible = false;
            }
        }
    }
}
