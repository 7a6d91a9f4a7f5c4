/*
 * Hosts the encryption-confirmation control in a fixed-size, centred window. The discounts
 * dictionary goes into the control's static list before the control is created, and the control's
 * GetFlag result is passed on to this form's GetFlag before the window closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TELDARA.ARGS;
using Off_Line_Tools.RALSANO.Ctrl;

namespace Off_Line_Tools.RALSANO.Frm
{
    /// <summary>
    /// 加密确认窗口：承载CtrlEncryConfirm，显示需加密的包组优惠率与UKey信息，回传继续/退出
    /// </summary>
    public class EncryConfirm : Form
    {
        public EventHandler<TArgs<bool>> GetFlag;

        public EncryConfirm(Dictionary<string, string> packgroupDiscounts)
        {
            CtrlEncryConfirm.list = packgroupDiscounts;
            CtrlEncryConfirm ctrl = new CtrlEncryConfirm { Dock = DockStyle.Fill };
            ctrl.GetFlag += (s, e) =>
            {
                if (GetFlag != null) GetFlag(s, e);
                Close();
            };
            Controls.Add(ctrl);
            ClientSize = new Size(904, 605);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "加密确认";
        }
    }
}
