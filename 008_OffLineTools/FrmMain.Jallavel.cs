/*
 * Adds one role's menu items to the main window and runs the socket services that other clients
 * call. A main service starts when the menu is built, and one service per pack group can be added
 * on demand. All of them are registered in ServiceParasManage.DicPackageServerObject and closed
 * when the main window closes. The remaining items show review, export and upload screens for the
 * current project and pack group.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Off_Line_Tools.JALLAVEL.Ctrl;
using Off_Line_Tools.JALLAVEL.Ctrl.BidOpenOnline;
using Off_Line_Tools.JALLAVEL.Frm;
using Off_Line_Tools.JALLAVEL.Frm.BidOpenOnline;
using ZENROVIA.CommClass;
using ZENROVIA.Net;
using ZENROVIA.Net.Server;

namespace Off_Line_Tools
{
    /// <summary>
    /// 开标评标（JALLAVEL）的功能
    /// </summary>
    public partial class FrmMain
    {
        partial void AddJallavelScreens(ToolStripMenuItem role)
        {
            // 评标服务：专家端通过 HostPort 远程调用本机业务
            ManagerServer.StartSocket();
            // The pack-group services are closed first and the main service last.
            FormClosed += (s, e) =>
            {
                foreach (ManagerServerObject server in ServiceParasManage.DicPackageServerObject.Values) server.Close();
                ManagerServer.Close();
            };
            AddItem(role, "开启包组评标服务", StartPackageServers);
            AddItem(role, "下载开标数据", () => ShowControl(new Ctrl_DownloadOnline()));
            AddItem(role, "解密状态", () => ShowControl(new CtrlUnencryptState()));
            AddItem(role, "供应商签到", () =>
            {
                // The project and the pack group IDs are passed both to the constructor and to
                // Initial.
                CtrSupplierList ctrl = new CtrSupplierList(ComControlClass.pProjectID, PackGroupIds());
                ctrl.Initial(ComControlClass.pProjectID, PackGroupIds());
                ShowControl(ctrl);
            });
            AddItem(role, "符合性审查汇总", () =>
            {
                // The control is shown, then Initial and SummaryBind run in that order.
                CtrReviewSummary ctrl = new CtrReviewSummary(ComControlClass.pProjectID, ComControlClass.pPackGroup_Id);
                ShowControl(ctrl);
                ctrl.Initial();
                ctrl.SummaryBind();
            });
            AddItem(role, "商务技术评审汇总", () => ShowControl(new CtrBusinessSummary(ComControlClass.pProjectID, ComControlClass.pPackGroup_Id)));
            AddItem(role, "导出评审报告", () =>
            {
                ctrlExportData ctrl = new ctrlExportData();
                ctrl.SetProjInfo(ComControlClass.pProjectID, ComControlClass.pPackGroup_Id);
                ShowControl(ctrl);
            });
            AddItem(role, "上传评审结果", () => ShowUploadData(ComControlClass.pProjectID));
            AddItem(role, "选择上传项目", () =>
            {
                FrmSelectUploadProj frm = new FrmSelectUploadProj();
                // Each value in Arg1 is a project ID. ShowControl replaces the panel contents each
                // time, so only the last project's upload screen stays visible.
                frm.GetSelectProj += (s, e) => { if (e.Arg1 != null) foreach (string projId in e.Arg1.Values) ShowUploadData(projId); };
                frm.ShowDialog(this);
            });
            AddItem(role, "供应商投标明细", () =>
            {
                // InputBox returns an empty string when cancelled, so Cancel opens nothing.
                string supId = Microsoft.VisualBasic.Interaction.InputBox("供应商编号", "供应商投标明细");
                if (supId != "") new FrmTenderDetails(ComControlClass.pProjectID, supId).Show(this);
            });
        }

        private void ShowUploadData(string projId)
        {
            CtrlGS5_04_UploadData ctrl = new CtrlGS5_04_UploadData(projId);
            ctrl.Initial(projId);
            ShowControl(ctrl);
        }

        /// <summary>
        /// 当前项目每个包组一个评标服务，端口依次为 HostPort+1、+2…
        /// </summary>
        private void StartPackageServers()
        {
            List<string> packs = PackGroupIds();
            for (int i = 0; i < packs.Count; i++)
            {
                // Pack groups already registered are skipped. Running the item again therefore
                // only retries those whose service failed to start.
                if (ServiceParasManage.DicPackageServerObject.ContainsKey(packs[i])) continue;
                // The port depends on the pack group's position in the current list. For example,
                // HostPort 9000 with three pack groups gives ports 9001, 9002 and 9003.
                ManagerServerObject server = new ManagerServerObject { Proj_Id = ComControlClass.pProjectID, HostPort = ManagerServer.HostPort + i + 1, SendStatus = new SendStatusMessage() };
                if (server.StartSocket()) ServiceParasManage.DicPackageServerObject.Add(packs[i], server);
            }
            // The count covers every entry in the dictionary, including services registered by
            // earlier runs.
            MessageBox.Show("已开启 " + ServiceParasManage.DicPackageServerObject.Count + " 个包组评标服务");
        }
    }
}
