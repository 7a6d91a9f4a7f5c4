using System.Windows.Forms;
using Off_Line_Tools.BELBELOR.Ctrl;

namespace Off_Line_Tools.BELBELOR.Frm
{
    /// <summary>
    /// 设置项目规则：当前项目（ComControlClass.pProjectID）各包组的评审指标
    /// </summary>
    public class FrmSetProj : Form
    {
        public FrmSetProj()
        {
            Text = "设置项目规则";
            Size = new System.Drawing.Size(600, 500);
            StartPosition = FormStartPosition.CenterParent;
            CtrlPackGroupRatingQuota ctrl = new CtrlPackGroupRatingQuota(true) { Dock = DockStyle.Fill };
            Controls.Add(ctrl);
            Shown += (s, e) => ctrl.LoadPackGroupRatingQuota(string.Empty);
        }
    }
}
