/*
 * Drives Paging from a WinForms vertical scroll bar: scrolling calls Goto with the bar's new
 * value, and the enable setters do nothing. Only the three-argument constructor calls InitPaging
 * and sizes the bar.
 */
using System.Windows.Forms;

namespace TELDARA.CONTROLS.DataPage
{
    public class WinVScrollBarPaging : Paging
    {
        private VScrollBar sbPaging;
        public WinVScrollBarPaging(VScrollBar sbPaging)
        {
            this.sbPaging = sbPaging;
            this.sbPaging.Scroll += new ScrollEventHandler(sbPaging_Scroll);
        }
        public WinVScrollBarPaging(VScrollBar sbPaging, int totalSize, int pageSize) : this(sbPaging)
        {
            InitPaging(totalSize, pageSize);
            // With LargeChange 1 the highest value a user can scroll to equals Maximum, here
            // TotalPage; scrolling to the bar's minimum of 0 clamps to page 1.
            sbPaging.LargeChange = 1;
            sbPaging.Maximum = TotalPage;
            sbPaging.Value = PageIndex;
        }

        private void sbPaging_Scroll(object sender, ScrollEventArgs e)
        {
            Goto(e.NewValue);
        }


        protected override bool FirstEnable
        {
            set { }
        }

        protected override bool PreviousEnable
        {
            set { }
        }

        protected override bool NextEnable
        {
            set { }
        }

        protected override bool LastEnable
        {
            set { }
        }

        protected override bool GotoEnable
        {
            set { }
        }
    }
}
