/*
 * Forwards every search property and event call to an ITextBoxSearchAutoComplete passed in at
 * construction. The result list box, the search text box and the data source are read and written
 * on that inner object, so this wrapper holds no state of its own. Each text change, key release
 * and selection change goes straight to the inner object's method of the same name.
 */
using System;
using System.Collections.Generic;
using TELDARA.CONTROLS.AutoComplete.Interface;
using System.Windows.Forms;
using TELDARA.ENUM;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace TELDARA.CONTROLS.AutoComplete
{
    /// <summary>
    /// 类名：SearchAutoComplete
    /// 功能：该类用于实现自动查询功能
    /// </summary>
    public class SearchAutoComplete : ISearchAutoComplete
    {
        #region 构造方法
        /// <summary>
        /// The inner object is required, since every member below calls into it without a further
        /// null check.
        /// </summary>
        public SearchAutoComplete(ITextBoxSearchAutoComplete m_TextBoxSearchAutoComplete)
        {
            // Fails at construction rather than with a NullReferenceException on first use.
            if (m_TextBoxSearchAutoComplete == null)
                throw new Exception("TextBoxSearchAutoComplete is null");

            this.m_TextBoxSearchAutoComplete = m_TextBoxSearchAutoComplete;
        }
        #endregion

        #region 变量
        /// <summary>
        /// Target of all delegation; set once in the constructor and never replaced.
        /// </summary>
        ITextBoxSearchAutoComplete m_TextBoxSearchAutoComplete;

        /// <summary>  
        /// 结果  
        /// </summary>
        public ListBox ResultListBox
        {
            get
            {
                // Reads the inner object's list box, so both objects always show the same
                // instance.
                return m_TextBoxSearchAutoComplete.ResultListBox;
            }
            set
            {
                // Assigning here changes the inner object, which any other holder of that object
                // will also see.
                m_TextBoxSearchAutoComplete.ResultListBox = value;
            }
        }

        /// <summary>  
        /// 搜索的TextBox  
        /// </summary>
        public TextBox SearchTextBox
        {
            get
            {
                // Passes through to the text box held by the inner object.
                return m_TextBoxSearchAutoComplete.SearchTextBox;
            }
            set
            {
                m_TextBoxSearchAutoComplete.SearchTextBox = value;
            }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        public IList<IDictionaryManager<string, string>> DataSource
        {
            get
            {
                // Each entry is one string-to-string manager; the list itself belongs to the inner
                // object.
                return m_TextBoxSearchAutoComplete.DataSource;
            }
            set
            {
                m_TextBoxSearchAutoComplete.DataSource = value;
            }
        }
        #endregion

        #region 自动查询相关事件处理方法
        /// <summary>
        /// 文本框的TextChanged事件对应的方法
        /// </summary>
        /// <param name="text">搜索的字符</param>
        public void TextChanged(string text)
        {
            // Passes the current search text on unchanged.
            m_TextBoxSearchAutoComplete.TextChanged(text);
        }

        /// <summary>
        /// 获取当前按键值
        /// </summary>
        /// <param name="key">按键</param>
        public void KeyUp(Keys key, ControlsEnums.SelectionItemActions action)
        {
            // The key and action reach the inner object in the same order they arrive here.
            m_TextBoxSearchAutoComplete.KeyUp(key, action);
        }

        /// <summary>
        /// 下拉项的值设置改变后对应的相关操作处理内容
        /// </summary>
        /// <param name="selectItemName">选中项的名称</param>
        public void SelectedIndexChanged(string selectItemName, ControlsEnums.SelectionItemActions action)
        {
            // Passes on the selected entry's name and the requested action.
            m_TextBoxSearchAutoComplete.SelectedIndexChanged(selectItemName,action);
        }
        #endregion
    }
}
