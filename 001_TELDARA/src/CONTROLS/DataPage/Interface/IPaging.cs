using System;
using TELDARA.ARGS;

namespace TELDARA.CONTROLS.DataPage.Interface
{
    /// <summary>
    /// Paging state; TotalPage is derived from TotalSize and PageSize, so both must be set first.
    /// </summary>
    public interface IPaging
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        int TotalSize { get; set; }

        /// <summary>
        /// 显示记录数
        /// </summary>
        int PageSize { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        int TotalPage { get; }

        /// <summary>
        /// 当前索引
        /// </summary>
        int PageIndex { get; }

        /// <summary>
        /// 显示当前页
        /// </summary>
        string ShowPageIndex { get; }

        /// <summary>
        /// 点击事件,返回的是显示的记录总数
        /// </summary>
        event EventHandler<TArgs<int>> Click;
    }
}
