using System;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace TELDARA.OFFICE.MyWord.Interface
{
    /// <summary>
    /// Word文档书签管理器类
    /// </summary>
    public interface IDocumentBookMarks : IDisposable
    {
        #region 书签操作

        /// <summary>
        /// Returns the names of every bookmark in the document.
        /// </summary>
        string[] GetBookmarkNames();

        /// <summary>
        /// 把当前选择的文本设置为书签并标识特殊符号
        /// </summary>
        /// <param name="flag">要插入书签的特殊字符</param>
        /// <param name="bookmarkName">要插入的书签名</param>
        /// <param name="isVisible">是否是可用的书签，默认为true</param>
        void InsertBookmark(string flag, string bookmarkName, bool isVisible);

        /// <summary>
        /// 给特殊字符插入书签
        /// </summary>
        /// <param name="flag">要插入书签的特殊字符</param>
        /// <param name="bookmarkName">要插入的书签名</param>
        /// <param name="isVisible">是否是可用的书签</param>
        void InsertBookmarkSpecial(string flag, string bookmarkName, bool isVisible);

        /// <summary>
        /// 删除书签
        /// </summary>
        /// <param name="flag">书签中标识的特殊字母</param>
        /// <param name="bookmarkName">书签名</param>
        void DeleteBookmark(string flag, string bookmarkName);

        /// <summary>
        /// 删除书签及里面的内容
        /// </summary>
        /// <param name="bookmarkName"></param>
        void DeleteBookmark(string bookmarkName);

        /// <summary>
        /// 删除所有书签
        /// </summary>
        void DeleteAllBookmark();

        /// <summary>
        /// 修改书签
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="oldBookmarkName"></param>
        /// <param name="newBookmarkName"></param>
        void UpdateBookmark(string flag, string oldBookmarkName, string newBookmarkName);

        /// <summary>
        /// 查找书签区域
        /// </summary>
        /// <param name="flag">书签名关键字</param>
        IDocumentRange FindBookmarkRange(string flag, string bookmarkName);

        /// <summary>
        /// 查找所有书签区域
        /// </summary>
        IDictionaryManager<string, IDocumentRange> GetBookmarkRanges();

        /// <summary>
        /// 查询书签内容。里面包含KeyWord书签名，Value书签值
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        IDictionaryManager<string,string> SelectBookmarkByMark(string flag);

        #endregion

    }
}
