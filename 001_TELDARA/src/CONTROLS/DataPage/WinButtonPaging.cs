/*
 * Drives a Paging base class from five Windows Forms buttons and a page-number text box. Each
 * button's Click goes to ButtonClick, which dispatches on the button's Tag to First, Previous,
 * Next, Last or Goto. It then writes ShowPageIndex back into the text box and restarts a 500 ms
 * TimeoutInvoke. When that timer's Invoke event arrives, the handler raises OnClick with the
 * current PageIndex only if more than 500 ms have passed since the last click, so a burst of
 * clicks yields one page request. The buttons start disabled, and the base class switches them
 * through the write-only Enable overrides.
 */
using System;
using System.Windows.Forms;
using TELDARA.ARGS;
using TELDARA.THREAD;
using TELDARA.SYSTEM.Convert;
using TELDARA.LOG;

namespace TELDARA.CONTROLS.DataPage
{
    public class WinButtonPaging : Paging, IDisposable
    {
        #region 属性定义

        #region btnFirst
        private Button btnFirst;
        #endregion

        #region btnPrevious
        private Button btnPrevious;
        #endregion

        #region btnNext
        private Button btnNext;
        #endregion

        #region btnLast
        private Button btnLast;
        #endregion

        #region btnGoto
        private Button btnGoto;
        #endregion

        #region txtIndex
        private TextBox txtIndex;
        #endregion

        /// <summary>
        /// Shared by two methods: ButtonClick stamps currentTime and restarts the timer, and
        /// timeoutInvoke_Invoke measures the time since that stamp. currentTime stays null until
        /// the first click.
        /// </summary>
        private TimeoutInvoke timeoutInvoke = null;
        private DateTime? currentTime = null;
        #endregion

        #region Constructed

        /// <summary>
        /// 构造函数
        /// </summary>
        public WinButtonPaging(Button btnFirst, Button btnPrevious, Button btnNext, Button btnLast,
            Button btnGoto, TextBox txtIndex)
        {
            this.btnFirst = btnFirst;
            this.btnPrevious = btnPrevious;
            this.btnNext = btnNext;
            this.btnLast = btnLast;
            this.btnGoto = btnGoto;
            this.txtIndex = txtIndex;
            this.btnFirst.Click += new EventHandler(ButtonClick);
            this.btnPrevious.Click += new EventHandler(ButtonClick);
            this.btnNext.Click += new EventHandler(ButtonClick);
            this.btnLast.Click += new EventHandler(ButtonClick);
            this.btnGoto.Click += new EventHandler(ButtonClick);

            // Every button stays disabled until the base class enables it through the Enable
            // overrides.
            this.btnFirst.Enabled = this.btnPrevious.Enabled = 
                this.btnNext.Enabled = this.btnLast.Enabled = this.btnGoto.Enabled = false;

            if (timeoutInvoke == null)
                timeoutInvoke = new TimeoutInvoke(500);
            timeoutInvoke.Invoke += new EventHandler(timeoutInvoke_Invoke);
        }
        /// <summary>
        /// Starts at 1 and rises by one on every timer callback, whether or not a page request is
        /// raised; each new value goes to the debug log.
        /// </summary>
        private int invokeCount = 1;
        void timeoutInvoke_Invoke(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            TimeSpan timeSpan = (now - currentTime).Value;
            // Example: clicks at 0 ms and 300 ms each reset the stamp, so a callback 600 ms after
            // the second click sees 600 > 500 and raises OnClick once with the page index reached.
            if (timeSpan.TotalMilliseconds > 500)
            {
                OnClick(null, new TArgs<int>(this.PageIndex));
            } invokeCount++;
            TextLog.Instance.WriteDebugLog(invokeCount.ToString());
        }

        /// <summary>
        /// Chains to the first constructor so the buttons are wired before base.InitPaging runs.
        /// Because it calls the base version, this constructor does not fill the text box.
        /// </summary>
        public WinButtonPaging(Button btnFirst, Button btnPrevious, Button btnNext, Button btnLast,
            Button btnGoto, TextBox txtIndex, int totalSize, int pageSize)
            : this(btnFirst, btnPrevious, btnNext, btnLast, btnGoto, txtIndex)
        {
            base.InitPaging(totalSize, pageSize);
        }

        #endregion

        /// <summary>
        /// 按下某个按钮时调用
        /// </summary>
        private void ButtonClick(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Each button's Tag must hold one of the five names; any other text falls through to
            // First.
            string param = button.Tag.ToString();
            switch (param)
            {
                case "First":
                    this.First();
                    break;
                case "Previous":
                    this.Previous();
                    break;
                case "Next":
                    this.Next();
                    break;
                case "Last":
                    this.Last();
                    break;
                case "Goto":
                    int index = ConvertInstance.ToInt32(this.txtIndex.Text, 0);
                    // Page numbers of zero or below are ignored, so the current page stays
                    // unchanged.
                    if (index > 0) this.Goto(index);
                    break;
                default:
                    this.First();
                    break;
            }
            this.txtIndex.Text = this.ShowPageIndex;
            currentTime = DateTime.Now;
            timeoutInvoke.End();
            timeoutInvoke.Start();
        }

        #region Method

        /// <summary>
        /// 初始化分页数据
        /// </summary>
        public override void InitPaging(int totalSize, int pageSize)
        {
            base.InitPaging(totalSize, pageSize);
            this.txtIndex.Text = this.ShowPageIndex;
        }

        #endregion

        #region Abstract Override

        protected override bool FirstEnable
        {
            set { this.btnFirst.Enabled = value; }
        }

        protected override bool PreviousEnable
        {
            set { this.btnPrevious.Enabled = value; }
        }

        protected override bool NextEnable
        {
            set { this.btnNext.Enabled = value; }
        }

        protected override bool LastEnable
        {
            set { this.btnLast.Enabled = value; }
        }

        protected override bool GotoEnable
        {
            set { this.btnGoto.Enabled = value; }
        }

        #endregion

        public void Dispose()
        {
            if (timeoutInvoke != null)
                timeoutInvoke.Dispose();
        }
    }
}
