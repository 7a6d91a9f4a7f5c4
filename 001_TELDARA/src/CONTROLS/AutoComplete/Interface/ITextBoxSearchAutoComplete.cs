using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.ENUM;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELDARA.CONTROLS.AutoComplete.Interface
{
    /// <summary>
    /// Search box that filters a data source into a list box as text changes.
    /// </summary>
    public interface ITextBoxSearchAutoComplete
    {
        /// <summary>
        /// 查询框
        /// </summary>
        TextBox SearchTextBox { get; set; }

        /// <summary>
        /// 结果列表框
        /// </summary>
        ListBox ResultListBox { get; set; }

        /// <summary>
        /// 数据源,列表。字典管理器。一对多。键/键。
        /// </summary>
        IList<IDictionaryManager<string, string>> DataSource { get; set; }

        /// <summary>
        /// 文本更改
        /// </summary>
        /// <param name="text">所对应的文本</param>
        void TextChanged(string text);

        /// <summary>
        /// 按键弹出
        /// </summary>
        /// <param name="key">对应的键</param>
        /// <param name="action">所对应的动作</param>
        void KeyUp(Keys key, ControlsEnums.SelectionItemActions action);

        /// <summary>
        /// 选择项目索引发生改变
        /// </summary>
        /// <param name="selectItemName">所对应的项目值名称</param>
        void SelectedIndexChanged(string selectItemName, ControlsEnums.SelectionItemActions action);
    }
}
