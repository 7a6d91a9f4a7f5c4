/*
 * Adds one role's menu items to the main window. Most items open the same file-selection control
 * in a different mode for the selected project. ProjectList turns the project combo's selection
 * into the row format that control takes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Off_Line_Tools.RALSANO.Ctrl;
using Off_Line_Tools.RALSANO.Frm;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace Off_Line_Tools
{
    /// <summary>
    /// 投标文件（RALSANO）的功能
    /// </summary>
    public partial class FrmMain
    {
        partial void AddRalsanoScreens(ToolStripMenuItem role)
        {
            AddItem(role, "选择包组（浏览投标文件）", () => ShowControl(new RALSANO.Ctrl.T_3_PackGroup_Info(ComControlClass.pProjectID)));
            AddItem(role, "编制投标文件", () =>
            {
                using (FrmShowWord frm = new FrmShowWord(true)) frm.ShowDialog(this);
            });
            // The first argument picks the operation the control performs. The five items differ
            // only in this mode string.
            AddItem(role, "加盖电子签章", () => ShowControl(new CtrlSelectTenderFile_sFtp("sign", ProjectList())));
            AddItem(role, "加密投标文件", () => ShowControl(new CtrlSelectTenderFile_sFtp("encrypt", ProjectList())));
            AddItem(role, "验证投标文件", () => ShowControl(new CtrlSelectTenderFile_sFtp("check", ProjectList())));
            AddItem(role, "导出投标文件", () => ShowControl(new CtrlSelectTenderFile_sFtp("export", ProjectList())));
            AddItem(role, "提交投标文件", () => ShowControl(new CtrlSelectTenderFile_sFtp("submit", ProjectList())));
            AddItem(role, "项目提交", () => ShowControl(new Off_Line_Tools.DORRIZA.Ctrl.CtrlUpload()));
            AddItem(role, "线上开标", () => ShowControl(new CtrlOpenCaseOnline(ProjectList())));
            AddItem(role, "线上签到", () =>
            {
                // The supplier is the logged-in user's organisation ID, which is unset if the
                // platform call failed at login. The sign date is local time as text.
                T_4_Supply_Sign sign = new T_4_Supply_Sign { PROJ_ID = ComControlClass.pProjectID, PACKGROUP_ID = ComControlClass.pPackGroup_Id, SUPPLY_ID = UserInfo.myUser.UOrgID, SIGN_DATE = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                using (FrmSuppluInfoOnline frm = new FrmSuppluInfoOnline(sign, PackGroupIds())) frm.ShowDialog(this);
            });
        }

        /// <summary>
        /// 当前项目：UUID、项目ID、项目名称、项目编号
        /// </summary>
        private IList<string[]> ProjectList()
        {
            T_4_Proj_Info proj = cboProject.SelectedItem as T_4_Proj_Info;
            // Each row holds UUID, project ID, name and internal project code. With no selection
            // the list is empty rather than null.
            return proj == null ? new List<string[]>() : new List<string[]> { new string[] { proj.UUID, proj.Proj_Id, proj.Proj_Nm, proj.Intra_Proj_Code } };
        }
    }
}
