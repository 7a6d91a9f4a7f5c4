using System.Windows.Forms;
using Off_Line_Tools.JALLAVEL.Ctrl;
using Off_Line_Tools.JALLAVEL.Ctrl.BidOpenOnline;
using ZENROVIA.CommClass;

namespace Off_Line_Tools
{
    /// <summary>
    /// 开标评标（JALLAVEL）的功能
    /// </summary>
    public partial class FrmMain
    {
        partial void AddJallavelScreens(ToolStripMenuItem role)
        {
            AddItem(role, "下载开标数据", () => ShowControl(new Ctrl_DownloadOnline()));
            AddItem(role, "解密状态", () => ShowControl(new CtrlUnencryptState()));
            AddItem(role, "供应商签到", () =>
            {
                CtrSupplierList ctrl = new CtrSupplierList(ComControlClass.pProjectID, PackGroupIds());
                ctrl.Initial(ComControlClass.pProjectID, PackGroupIds());
                ShowControl(ctrl);
            });
            AddItem(role, "符合性审查汇总", () =>
            {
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
            AddItem(role, "上传评审结果", () =>
            {
                CtrlGS5_04_UploadData ctrl = new CtrlGS5_04_UploadData(ComControlClass.pProjectID);
                ctrl.Initial(ComControlClass.pProjectID);
                ShowControl(ctrl);
            });
        }
    }
}
