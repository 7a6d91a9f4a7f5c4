/*
 * Adds one role's menu items to the main window and remembers the purchase-requirements control
 * that was last opened. Most items show a user control in the main panel, or open a modal form,
 * for the current project held in ComControlClass. The summary item reuses the open control if it
 * belongs to the current project, then writes the merged document into that project's folder.
 */
using System.IO;
using System.Windows.Forms;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.BELBELOR.Ctrl;
using Off_Line_Tools.BELBELOR.Frm;
using ZENROVIA.CommClass;

namespace Off_Line_Tools
{
    /// <summary>
    /// 采购文件编制（BELBELOR）的功能
    /// </summary>
    public partial class FrmMain
    {
        /// <summary>
        /// These two fields are set together by OpenPurchaseReq and hold the control and folder
        /// last opened.
        /// </summary>
        private CtrlPurchaseReq ctrlPurchaseReq;
        private string purchaseReqFolder;

        partial void AddBelbelorScreens(ToolStripMenuItem role)
        {
            AddItem(role, "模板制作", () => new FrmWordModel().ShowDialog(this));
            AddItem(role, "模板管理", () => new FrmUploadAllFile().ShowDialog(this));
            AddItem(role, "评审指标", () =>
            {
                // The control is shown before its data is loaded; the argument passed to the load
                // is string.Empty.
                CtrlPackGroupRatingQuota ctrl = new CtrlPackGroupRatingQuota(true);
                ShowControl(ctrl);
                ctrl.LoadPackGroupRatingQuota(string.Empty);
            });
            AddItem(role, "编辑采购文件", () => ShowControl(new CtrlAcceptReq3(ComControlClass.pProjectID)));
            AddItem(role, "采购需求", OpenPurchaseReq);
            AddItem(role, "汇总采购需求", () =>
            {
                // 合并当前项目的采购需求：未打开或打开的是别的项目时先打开
                if (purchaseReqFolder != PurchaseReqFolder()) OpenPurchaseReq();
                // The folder ends with a separator, so the name can be appended directly. For
                // example, root "D:\Proj" and code "P01" give "D:\Proj\P01\" followed by
                // PurchaseReqName and ".doc".
                string savePath = purchaseReqFolder + new BidDirSetting().PurchaseReqName + ".doc";
                ctrlPurchaseReq.CreateTenderFile(savePath);
                MessageBox.Show(savePath, "汇总采购需求");
            });
            AddItem(role, "项目上传", () => ShowControl(new Off_Line_Tools.BELBELOR.Ctrl.SpecialCtrl.CtrlUpload()));
        }

        private void OpenPurchaseReq()
        {
            // The folder is recorded so that the summary item can tell whether this control still
            // matches the current project.
            purchaseReqFolder = PurchaseReqFolder();
            ctrlPurchaseReq = new CtrlPurchaseReq(false);
            ShowControl(ctrlPurchaseReq);
            ctrlPurchaseReq.LoadCtrlPurchaseFile(purchaseReqFolder);
        }

        /// <summary>
        /// 当前项目的采购需求目录：项目文件根目录\项目编号\（其上一级放“采购需求模板”）
        /// </summary>
        private static string PurchaseReqFolder()
        {
            // Path.Combine throws if no project is selected (ProjectCode is null), and the menu
            // wrapper shows that error. The trailing separator lets callers append file names.
            return Path.Combine(SysConfig.GetProjFilePath(), ComControlClass.ProjectCode) + Path.DirectorySeparatorChar;
        }
    }
}
