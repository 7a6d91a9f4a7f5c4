/*
 * Shows the certificate holder's details and a list of discount rates before encryption, and
 * reports the user's choice through GetFlag. On load the fields are cleared, an overlay covers the
 * control, and a BackgroundWorker reads two certificate values. The worker writes them back on the
 * UI thread and hides the overlay, then the completion handler lists the entries of the shared
 * static dictionary.
 */
using TELDARA.ARGS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Off_Line_Tools.RALSANO.Ctrl
{
    public partial class CtrlEncryConfirm : UserControl
    {
        /// <summary>
        /// Raised with a null sender: true from the confirm button, false from the return button.
        /// </summary>
        public EventHandler<TArgs<bool>> GetFlag;
        private bool flag = false;
        private int Nm = 0;
        /// <summary>
        /// Nothing in this class fills it; because it is static, every instance reads the same
        /// entries.
        /// </summary>
        public static Dictionary<string, string> list = new Dictionary<string, string>();

        private readonly Selrelia.Layout.OpaqueCommand _layer;
        public CtrlEncryConfirm()
        {
            InitializeComponent();
            _layer = new Selrelia.Layout.OpaqueCommand(panAll, 150, "正在读取Ukey信息 ,请 稍 后...", true, true);
        }
        /// <summary>
        /// 继续
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            flag = true;
            GetFlag?.Invoke(null, new TArgs<bool>(flag));
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            flag = false;
            GetFlag?.Invoke(null, new TArgs<bool>(flag));
        }

        private void EncryConfirm_Load(object sender, EventArgs e)
        {
            SetIniData();
            // Hidden again in SetUkeyInfo's finally block, so it is removed even when reading
            // fails.
            _layer.ShowOpaqueLayer();
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += SetUkeyInfo;
            bw.RunWorkerCompleted += LoadIni;
            bw.RunWorkerAsync(this);
        }
        private void LoadIni(object sender, RunWorkerCompletedEventArgs e)
        {
            lbBodyText.Text = "";//需加密的优惠率
            if (list.Count > 0)
            {
                foreach (var item in list)
                {
                    Nm = Nm + 1;
                    // Each entry adds one numbered line; for entries A=5 and B=8 the text is "1.
                    // A，优惠率：5 %" then "2. B，优惠率：8 %".
                    lbBodyText.Text = lbBodyText.Text + Nm.ToString() + ". " + item.Key + "，优惠率：" + item.Value + " %" + "\r\n";
                }
            }
        }
        private string m_SupName=string.Empty;
        private string m_CertNo = string.Empty;
        /// <summary>
        /// Runs on the worker thread; if reading fails, the fields keep their previous values,
        /// which start empty.
        /// </summary>
        private void SetUkeyInfo(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_SupName = new ZENROVIA.CommClass.JITDHelperEx("MY", "SEC", "", 1).GetCertInfo("SEC", 9, "");//企业名称
                m_CertNo = new ZENROVIA.CommClass.JITDHelperEx("MY", "SC", "", 1).GetCertInfo("SC", 2, "");//证书编号
            }
            catch (Exception Ex)
            {
                MessageBox.Show("获取Ukey信息失败！请确认：\r\n 1. UKey是否插入；\r\n 2. 是否正确安装加解密插件；\r\n 3. 以上都不是，请联系管理员。", "加密", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TELDARA.LOG.TextLog.Instance.WriteDebugLog(string.Format("加密失败！获取Ukey信息失败，原因为： {0} ", Ex.Message));
            }
            finally
            {
                // Controls may only be touched on the UI thread, so the results are marshalled
                // back with Invoke.
                this.Invoke(new ThreadStart(() => 
                {
                    txtSupplyName.Text = m_SupName;
                    txtCertNo.Text = m_CertNo;
                    _layer.HideOpaqueLayer();
                }));
            }
        }
        private void SetIniData()
        {
            txtSupplyName.Text = string.Empty;
            txtCertNo.Text = string.Empty;
            lbBodyText.Text = string.Empty;
        }

    }
}
