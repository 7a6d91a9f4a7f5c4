/*
 * Wait overlay form that the user cannot close or move: construction removes Close from the system
 * menu, FormClosing is cancelled until CloseFlag is true, and WndProc drops selected messages.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZENROVIA.CommClass
{
    public partial class FrmWait : Form
    {
        [DllImport("USER32.DLL")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

        [DllImport("USER32.DLL")]
        static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);
        private const uint SC_CLOSE = 0xF060;
        private const uint MF_BYCOMMAND = 0x00000000;
        /// <summary>
        /// The owner sets this to true before calling Close; otherwise the close is cancelled.
        /// </summary>
        public bool CloseFlag = false;
        public FrmWait()
        {
            InitializeComponent();
            IntPtr ptrMenu = GetSystemMenu(this.Handle, 0);
            RemoveMenu(ptrMenu, SC_CLOSE, MF_BYCOMMAND);
        }

        public FrmWait(bool isShow) {
            InitializeComponent();
            IntPtr ptrMenu = GetSystemMenu(this.Handle, 0);
            RemoveMenu(ptrMenu, SC_CLOSE, MF_BYCOMMAND);
            if (isShow)
                this.pictureBox1.Visible = true;
        }

        private void FrmWait_Load(object sender, EventArgs e)
        {
           
        }

        private void FrmWait_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!CloseFlag) {
                e.Cancel = true;
            }
        }
              
        protected override void WndProc(ref Message m)
        {
            // Base handling runs only when none of the three checks match, so any message whose
            // WParam is 0xF012 is dropped whatever its Msg.
            if (m.Msg!= 0xA3 && m.Msg != 0x0003 && m.WParam != (IntPtr)0xF012)
            {
                base.WndProc(ref m);
            }
        }
    }

}
