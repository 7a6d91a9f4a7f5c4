/*
 * Adds one role's menu items to the main window. Each item opens a screen for the project and pack
 * group currently selected in the main window.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Off_Line_Tools.DORRIZA.Ctrl;
using Off_Line_Tools.DORRIZA.Frm;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace Off_Line_Tools
{
    /// <summary>
    /// 采购（DORRIZA）的功能
    /// </summary>
    public partial class FrmMain
    {
        partial void AddDorrizaScreens(ToolStripMenuItem role)
        {
            AddItem(role, "采购需求", () =>
            {
                // Only the first purchase application of the project is used. A project with none
                // opens the screen with an empty apply ID.
                List<T_3_Purchase_Apply> applies = new BLL_T_3_Purchase_Apply().GetModelListbyProjectID(ComControlClass.pProjectID);
                ShowControl(new CtrlT_3_Req(ComControlClass.pProjectID, applies.Count > 0 ? applies[0].Apply_Id : string.Empty));
            });
            AddItem(role, "项目提交", () => ShowControl(new CtrlUpload()));
            AddItem(role, "项目提交（控制）", () => ShowControl(new CtrlControlUpload()));
            AddItem(role, "查看采购文件", () =>
            {
                // The purchase-file information is read before the form is built. The using block
                // disposes the form once the modal dialog closes.
                using (FrmSelectPurchaseFile frm = new FrmSelectPurchaseFile(ComControlClass.pProjectID, ComControlClass.pPackGroup_Id, new BLL_T_4_Proj_Items().GetPurchaseFileInfoByProjIdAndPackId(ComControlClass.pProjectID, ComControlClass.pPackGroup_Id))) frm.ShowDialog(this);
            });
        }
    }
}
