/*
 * Shows the template manager with a local tab and a server tab. Both template controls report a
 * selection through ChooseWhich and a close request through ClickClose. The constructor clears
 * SysConfig.EditFileName and PMName before it loads both lists. A "Server" choice reloads the
 * local list and stays open; any other choice closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

using TELDARA.ARGS;
using ZENROVIA.CommClass;

namespace Off_Line_Tools.BELBELOR.Frm
{
    public partial class FrmUploadAllFile : Form
    {
        /// <summary>
        /// Holds the second argument of the latest ChooseWhich event; callers read it after the
        /// dialog returns.
        /// </summary>
        public bool isLocalhost = false;


        public FrmUploadAllFile()
        {
            InitializeComponent();
            ZENROVIA.CommClass.SysConfig.EditFileName = string.Empty;
            ZENROVIA.CommClass.SysConfig.PMName = string.Empty;

            ctrlServerTemplate1.ChooseWhich += new EventHandler<TArgs<string, Boolean>>(ChooseWhich);
            ctrlServerTemplate1.ClickClose += new EventHandler(ClickClose);

            ctrlLocalhostTemplate1.ChooseWhich += new EventHandler<TArgs<string, Boolean>>(ChooseWhich);
            ctrlLocalhostTemplate1.ClickClose += new EventHandler(ClickClose);

            ctrlServerTemplate1.LoadServerTemplate();
            ctrlLocalhostTemplate1.LoadTemplate();
        }

        private void ClickClose(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void ChooseWhich(object sender, TArgs<string, bool> e)
        {
            string strType = e.Arg1;

            isLocalhost = e.Arg2;
            // A server template choice refreshes the local list and selects tab 0, the local tab,
            // so the user can work with it there.
            if (strType.Equals("Server"))
            {
                this.ctrlLocalhostTemplate1.LoadTemplate();

                if (this.tabTemplate.TabPages.Count > 0)
                    this.tabTemplate.SelectedIndex = 0;
            }
            else
            {
                this.Close();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// Keeps the server list current after a local template is uploaded.
        /// </summary>
        private void ctrlLocalhostTemplate1_LocalTemplateUploaded(object sender, EventArgs e)
        {
            this.ctrlServerTemplate1.RefreshServerTemplateList();
        }
    }
}
