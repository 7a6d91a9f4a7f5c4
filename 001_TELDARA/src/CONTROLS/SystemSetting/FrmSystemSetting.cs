/*
 * Shows a settings form that has a tree on the left and an editing panel on the right. The
 * constructor hands both controls and a program path to a WinFormSetting, and the Save button
 * sends the edits back through it.
 */
using System;
using System.Windows.Forms;
using TELDARA.CONTROLS.SystemSetting.Interface;

namespace TELDARA.CONTROLS.SystemSetting
{
    /// <summary>
    /// 类名：FrmSystemSetting
    /// 功能：显示窗体
    /// </summary>
    public partial class FrmSystemSetting : Form
    {
        #region 构造方法
        /// <summary>
        /// Created once in the constructor and used again by every click of Save.
        /// </summary>
        SystemSetting setting = null;
        public FrmSystemSetting()
        {
            InitializeComponent();

            if (setting == null)
                setting = new WinFormSetting(p_Right, tv_Items, AppDomain.CurrentDomain.BaseDirectory + "Test.exe");
        }
        #endregion

        #region 主要操作
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender">发生者</param>
        /// <param name="e">事件参数</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Writing the edits is left entirely to the setting object.
            setting.Save();
        }
        #endregion
    }
}
