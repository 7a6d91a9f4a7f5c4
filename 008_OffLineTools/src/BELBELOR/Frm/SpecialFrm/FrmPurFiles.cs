/*
 * Shows a procurement document, read from a given path, inside the panel p_Main by handing the
 * panel's window handle and bounds to a WordClass instance. The constructor creates that instance.
 * Load opens the file and locks it if it is not already locked. Each resize passes the panel's new
 * bounds, and FormClosed quits Word and clears the field so later resize events do nothing. A
 * missing file produces a warning and closes the form; a failure while opening is logged and
 * reported but leaves the form open with an empty panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELDARA.OFFICE.MyWord;
using static TELDARA.ENUM.OfficeEnums;
using TELDARA.LOG;

namespace Off_Line_Tools.BELBELOR.Frm.SpecialFrm
{
    /// <summary>
    /// 查看采购文件窗口
    /// </summary>
    public partial class FrmPurFiles : Form
    {
        WordClass wc = null;
        string filePath = string.Empty;

        /// <summary>
        /// 查看采购文件页面初始化
        /// </summary>
        public FrmPurFiles(string _filePath)
        {
            InitializeComponent();
            filePath = _filePath;

            if (wc == null)
                wc = new WordClass();
        }

        /// <summary>
        /// 加载时打开文件
        /// </summary>
        private void FrmPurFiles_Load(object sender, EventArgs e)
        {
            // string.Format with "{0}" returns the path unchanged, or an empty string when it is
            // null, which File.Exists then reports as missing.
            string fileName = string.Format(@"{0}", filePath);
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    wc.LoadDocument(fileName, p_Main.Handle.ToInt32(),
                                        new Rectangle(p_Main.Bounds.X, p_Main.Bounds.Y, p_Main.Bounds.Width, p_Main.Bounds.Height),
                                        TELDARA.ENUM.OfficeEnums.OfficeType.OfficeWord);
                    if (!wc[OfficeType.OfficeWord].IsLock)
                        wc[OfficeType.OfficeWord].LockDocument("123456");
                    Resize += new EventHandler(FrmPurFiles_Resize);
                    wc.IsVisible = true;
                }
                catch (Exception err)
                {
                    WordLog.Instance.WriteLog("查看招标文件时，打开出错，出错原因为：" + err.Message);
                    MessageBox.Show("文件损坏，无法打开！");
                }
            }
            else
            {
                MessageBox.Show("此包组对应的招标文件不存在", "查看招标文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
        }

        /// <summary>
        /// 关闭时退出文档
        /// </summary>
        private void FrmPurFiles_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (wc != null)
            {
                wc.Quit();
                // Clearing wc makes FrmPurFiles_Resize skip its call once Word has been quit.
                wc = null;
            }
        }

        /// <summary>
        /// 文件显示界面大小变化时调整对应大小
        /// </summary>
        private void FrmPurFiles_Resize(object sender, EventArgs e)
        {
            if (wc != null)
            {
                wc.Resize(new Rectangle(p_Main.Bounds.X, p_Main.Bounds.Y, p_Main.Bounds.Width, p_Main.Bounds.Height),
                            OfficeType.OfficeWord);
            }
        }
    }
}
