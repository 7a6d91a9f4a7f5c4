/*
 * A borderless loading overlay with an image and a message label, which FrmTreeCommon hosts inside
 * a panel. ShowDialog sets the text and opacity, centres the form in the given area and shows it
 * without waiting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Off_Line_Tools.BELBELOR.Frm.SpecialFrm
{
    /// <summary>
    /// 等待提示窗口
    /// </summary>
    public partial class FrmTreeMessage : Form
    {
        /// <summary>
        /// 提示页面
        /// </summary>
        public FrmTreeMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 页面显示
        /// </summary>
        /// <param name="message"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="opacity"></param>
        public void ShowDialog(string message, int width, int height, double opacity)
        {
            this.Invoke(new Action(() =>
                {
                    this.label1.Text = message;
                    this.Opacity = opacity;
                    // Example: an area 744 wide and a form 800 wide give x = (744 - 800) / 2 =
                    // -28, so the overlay overhangs both edges.
                    this.Location = new Point((width - this.Width) / 2, (height - this.Height) / 2);
                    this.Show();
                }));
        }
    }
}
