using System;
using System.Text;

namespace TELDARA.OFFICE.MyWord.Interface
{
    /// <summary>
    /// Word文档事件监听管理类
    /// </summary>
    public interface IListenDoc : IDisposable
    {
        #region 事件

        /// <summary>
        /// 段落改变
        /// </summary>
        event EventHandler DocParagraphChange;

        /// <summary>
        /// 原始段落
        /// </summary>
        StringBuilder SourceParagraphs { get; set; }

        /// <summary>
        /// 现在段落
        /// </summary>
        StringBuilder CurrentParagraphs { get; set; }

        #endregion

        /// <summary>
        /// 开始监听文档
        /// </summary>
        void Listen();
    }
}
