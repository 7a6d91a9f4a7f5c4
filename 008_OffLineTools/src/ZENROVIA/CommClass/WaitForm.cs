using System.Windows.Forms;

namespace ZENROVIA.CommClass
{
    /// <summary>
    /// The wait window (FrmWait) over the screen while long work runs. Show runs on the UI thread;
    /// Close may come from a worker thread and is handed to the window's thread.
    /// </summary>
    public static class WaitForm
    {
        private static FrmWait frm;

        public static void Show(Control owner, bool isShow)
        {
            frm = new FrmWait(isShow);
            frm.Show(owner.FindForm());
        }

        /// <summary>
        /// FrmWait's CloseFlag: while false the window refuses to be closed by the user.
        /// </summary>
        public static bool Closed
        {
            get { return frm == null || frm.CloseFlag; }
            set { if (frm != null) frm.CloseFlag = value; }
        }

        public static void Close()
        {
            FrmWait f = frm;
            if (f == null || f.IsDisposed) return;
            MethodInvoker close = delegate { f.CloseFlag = true; f.Close(); };
            if (f.InvokeRequired) f.Invoke(close); else close();
        }
    }
}
