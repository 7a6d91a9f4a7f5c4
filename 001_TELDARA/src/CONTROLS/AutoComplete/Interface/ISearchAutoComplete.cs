/*
 * Declares the search handler contract: input from the text box and list box is passed in as calls
 * for text changes, key releases and selection changes, on top of the members it inherits from
 * ITextBoxSearchAutoComplete.
 */
using System.Windows.Forms;
using TELDARA.ENUM;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace TELDARA.CONTROLS.AutoComplete.Interface
{
    /// <summary>
    /// 类名：ISearchAutoComplete
    /// 功能：查询功能接口类
    /// </summary>
    public interface ISearchAutoComplete : ITextBoxSearchAutoComplete
    {
        #region 自动查询相关事件处理方法
        /// <summary>
        /// 文本框内容改变时的处理
        /// </summary>
        /// <param name="text">搜索的字符</param>
        void TextChanged(string text);

        /// <summary>
        /// Receives the released key together with the selection action that the caller picked.
        /// </summary>
        void KeyUp(Keys key, ControlsEnums.SelectionItemActions action);

        /// <summary>
        /// Receives the name of the list entry that was chosen and the action to apply to it.
        /// </summary>
        void SelectedIndexChanged(string selectItemName, ControlsEnums.SelectionItemActions action);
        #endregion
    }
}
