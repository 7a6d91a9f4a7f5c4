/*
 * Keeps page-navigation state for a data pager and sets the enable state of first, previous, next,
 * last and goto controls through abstract setters that derived classes map to real controls.
 * InitPaging or a changed PageSize recomputes the page count and resets to page 1. After that,
 * First, Previous, Next, Last and Goto all pass through UpdatePageIndex, which clamps the index
 * and updates the controls.
 */
using System;
using TELDARA.CONTROLS.DataPage.Interface;
using TELDARA.ARGS;

namespace TELDARA.CONTROLS.DataPage
{
    public abstract class Paging : IPaging
    {
        private int totalSize = 0;
        private int totalPage = 0;
        private int pageSize = 0;
        private int pageIndex = 0;


        public virtual void InitPaging(int totalSize, int pageSize)
        {
            // Zero rows is allowed and yields one page; a page size below 1 is rejected here
            // because UpdateTotalPage divides by it.
            if (totalSize < 0)
                throw new Exception("数据大小不能是负数");

            if (pageSize < 1)
                throw new Exception("页大小不能小于1");

            this.totalSize = totalSize;
            this.pageSize = pageSize;
            UpdateTotalPage();
        }
        public int TotalSize
        {
            get
            {
                return totalSize;
            }
            set
            {
                // Storing TotalSize does not recompute TotalPage; only InitPaging and a changed
                // PageSize do.
                totalSize = value;
            }
        }
        public int PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                if (value != pageSize)
                {
                    pageSize = value;
                    UpdateTotalPage();
                }
            }
        }
        public int TotalPage
        {
            get
            {
                return totalPage;
            }
        }
        public int PageIndex
        {
            get
            {
                return pageIndex;
            }
        }
        public string ShowPageIndex
        {
            get
            {
                // Reads as "current/total", for example "2/3"; before InitPaging it shows "0/0".
                return string.Format("{0}/{1}", pageIndex, totalPage);
            }
        }





        #region 抽象成员
        protected abstract bool FirstEnable { set; }
        protected abstract bool PreviousEnable { set; }
        protected abstract bool NextEnable { set; }
        protected abstract bool LastEnable { set; }
        protected abstract bool GotoEnable { set; }
        #endregion


        private void UpdatePageIndex(int index)
        {
            // A request for the current page changes nothing, and the enable setters are not
            // called again.
            if (pageIndex == index)  return;

            // Out-of-range requests clamp: with 3 pages, Goto(0) lands on page 1 with First and
            // Previous off, and Goto(9) lands on page 3 with Next and Last off.
            if (index <= 1)
            {
                FirstEnable = PreviousEnable = false;
                LastEnable = NextEnable = true;
                pageIndex = 1;
            }
            else if (index >= totalPage)
            {
                FirstEnable = PreviousEnable = true;
                LastEnable = NextEnable = false;
                pageIndex = totalPage;
            }
            else
            {
                FirstEnable = PreviousEnable = true;
                LastEnable = NextEnable = true;
                pageIndex = index;
            }
            GotoEnable = true;
        }
        private void UpdateTotalPage()
        {
            // Rounds up: 25 rows at 10 per page gives 2 whole pages plus a remainder of 5, so 3
            // pages.
            totalPage = totalSize / pageSize;
            if (totalSize % pageSize != 0)  totalPage++;

            // With one page or none, every navigation control is disabled and the index is pinned
            // to 1.
            if (totalPage <= 1)
            {
                totalPage = 1;
                pageIndex = 1;
                GotoEnable = FirstEnable = PreviousEnable = NextEnable = LastEnable = false;
            }
            else
            {
                // Zeroing the index first keeps UpdatePageIndex from returning early when the old
                // index was already 1, so the controls are refreshed for the new page count.
                pageIndex = 0;
                UpdatePageIndex(1);
            }
        }


        public event EventHandler<TArgs<int>> Click;
        protected virtual void OnClick(object sender, TArgs<int> e)
        {
            if (Click != null) Click(sender, e);
        }


        #region 算法集合
        protected void First()
        {
            UpdatePageIndex(1);
        }
        protected void Previous()
        {
            UpdatePageIndex(pageIndex - 1);
        }
        protected void Next()
        {
            UpdatePageIndex(pageIndex + 1);
        }
        protected void Last()
        {
            UpdatePageIndex(totalPage);
        }
        protected void Goto(int inputIndex)
        {
            UpdatePageIndex(inputIndex);
        }
        #endregion
    }
}
