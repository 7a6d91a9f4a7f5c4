using System;
using TELDARA.ENUM;
using WindFormsLib = System.Windows.Forms;
using TELDARA.XML;

namespace TELDARA.OFFICE.MyWord.Interface
{   
    /// <summary>
    /// Word文档段落管理器类
    /// </summary>
    public interface IDocumentParagraphs : IDisposable
    {
        /// <summary>
        /// 段落绑定完成
        /// </summary>
        event EventHandler RunWorkerCompleted;

        /// <summary>
        /// 绑定段落
        /// </summary>
        void BindParagraphs(object control);
    }
}
