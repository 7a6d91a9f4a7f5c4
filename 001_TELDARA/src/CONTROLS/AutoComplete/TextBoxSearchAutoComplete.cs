/*
 * Gives a TextBox a drop-down of matching rows. Each row in DataSource is a string-to-string
 * dictionary. TextChanged keeps the rows whose filter field (or any field) contains the typed text
 * and lists their display field in the ListBox. KeyUp moves the highlight with wrap-around, and
 * SelectedIndexChanged copies the chosen item back into the TextBox and its Tag. The caller wires
 * these three methods to the controls' events, and they coordinate through currentAction: an
 * arrow-key move sets it, so the text change caused by copying the highlighted item back skips a
 * new search. Results are cached per exact text and narrowed from the previous result when the new
 * text contains the old.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using TELDARA.ENUM;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.CONTROLS.AutoComplete.Interface;

namespace TELDARA.CONTROLS.AutoComplete {
	/// <summary>
	/// Class Name: TextBoxSearchAutoComplete
	/// </summary>
    public class TextBoxSearchAutoComplete : ITextBoxSearchAutoComplete {
        private TextBox m_SearchTextBox = null;
        private ListBox m_ResultListBox = null;
        private string m_SearchFilter = null;//查询过滤
        private string m_DisplayName = null;//显示的名称

        /// <summary>
        /// Static, so one lock is shared by every instance, and it guards only the SearchItems
        /// call, not the ListBox updates.
        /// </summary>
        private static object lockTextChanged = new object();
        /// <summary>
        /// Index last selected in the ListBox, or -1 after a fresh search so the next Down key
        /// selects item 0.
        /// </summary>
        private int selectIndex = -1;
        private string lastSearchText = string.Empty;
        /// <summary>
        /// Unknown means the next TextChanged runs a search; any other value, set by KeyUp, makes
        /// it skip once.
        /// </summary>
        private ControlsEnums.SelectionItemActions currentAction = ControlsEnums.SelectionItemActions.Unknown;
        private IList<IDictionaryManager<string, string>> m_DataSource = null;
        private IList<IDictionaryManager<string, string>> searchResultList = new List<IDictionaryManager<string, string>>();
        /// <summary>
        /// Maps each exact search text to its result list; entries are never removed, including
        /// when DataSource is replaced.
        /// </summary>
        private IDictionaryManager<string, IList<IDictionaryManager<string, string>>> cache = new SortedListManager<string, IList<IDictionaryManager<string, string>>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="m_SearchTextBox">搜索框名称</param>
        /// <param name="m_ResultListBox">查询结果框名称</param>
        /// <param name="displayName">需要查询的字段</param>
        /// <param name="searchFilter">查询过滤信息:如果为空一一匹配,否则查询使用</param>
        public TextBoxSearchAutoComplete(TextBox m_SearchTextBox, ListBox m_ResultListBox,
            string displayName,string searchFilter) {
            // searchFilter may be null or empty, which makes a search test every field of a row.
            if (m_SearchTextBox == null) throw new System.Exception("TextBox is null");
            if (m_ResultListBox == null) throw new System.Exception("ListBox is null");
            if (string.IsNullOrEmpty(displayName)) throw new System.Exception("DisplayName is null");

            m_DisplayName = displayName;
            m_SearchFilter = searchFilter;
            this.m_SearchTextBox = m_SearchTextBox;
            this.m_ResultListBox = m_ResultListBox;
        }

        /// <summary>
        /// 搜索文本框
        /// </summary>
        public TextBox SearchTextBox { get { return m_SearchTextBox; } set { m_SearchTextBox = value; } }
        /// <summary>
        /// 搜索结果框
        /// </summary>
        public ListBox ResultListBox { get { return m_ResultListBox; } set { m_ResultListBox = value; } }
        /// <summary>
        /// 数据源
        /// </summary>
        public IList<IDictionaryManager<string, string>> DataSource { get { return m_DataSource; } set { m_DataSource = value; } }

        /// <summary>
        /// TextBox文本改变事件(提供文本改变查询的功能实现方法,也可以直接调用实现对应功能)
        /// </summary>
        /// <param name="text"></param>
        public void TextChanged(string text) {
            // Searches only when the text is empty or differs from the ListBox's current text;
            // after a mouse pick SelectedIndexChanged sets the TextBox to that same text, so no
            // new search runs.
            if (string.IsNullOrEmpty(text) || text != m_ResultListBox.Text) {
                if (currentAction == ControlsEnums.SelectionItemActions.Unknown) {
                    lock (lockTextChanged) {
                        searchResultList = SearchItems(text);
                    }
                    //设置查询结果框
                    m_ResultListBox.Items.Clear();
                    if (searchResultList.Count > 0) {
                        // Rows are 20 pixels tall: 3 results give 60, 15 give 300, and 16 or more
                        // give 200.
                        if (searchResultList.Count > 15) m_ResultListBox.Height = 20 * 10;
                        else m_ResultListBox.Height = searchResultList.Count * 20;
                        m_ResultListBox.Visible = true;
                        // Each result must be a SortedListManager, or the cast in this loop
                        // throws.
                        foreach (SortedListManager<string, string> item in searchResultList) {
                            m_ResultListBox.Items.Add(item[m_DisplayName]);
                        }
                        // Until a selection is made, Tag holds the first result's display text;
                        // SelectedIndexChanged later replaces it with the matching row.
                        m_SearchTextBox.Tag = m_ResultListBox.Items[0];
                        selectIndex = -1;
                    } else m_ResultListBox.Visible = false;
                }
            }
            // Runs on every call, so a skipped search consumes the pending key action and
            // lastSearchText always holds the latest text for the narrowing test in SearchItems.
            currentAction = ControlsEnums.SelectionItemActions.Unknown;
            lastSearchText = text;
        }

        /// <summary>
        /// TextBox KeyUp事件(提供文本查询结果框上下键按键的功能方法实现,也可以直接调用实现对应功能)
        /// </summary>
        /// <param name="key">按键-上下键</param>
        /// <param name="action">行为,类型</param>
        public void KeyUp(Keys key, ControlsEnums.SelectionItemActions action) {
            if (m_ResultListBox.Items.Count > 0) {//搜索出来的结果大于0
                if (key == Keys.Down) {//下键
                    currentAction = action;
                    // Down wraps: with 3 items and selectIndex 2, selectIndex becomes -1 and item
                    // 0 is selected.
                    if (selectIndex + 1 >= m_ResultListBox.Items.Count) selectIndex = -1;
                    m_ResultListBox.SelectedIndex = selectIndex + 1;
                } else if (key == Keys.Up) {//上键
                    currentAction = action;
                    // Up wraps: from -1 or 0, selectIndex becomes the count, so with 3 items item
                    // 2 is selected.
                    if (selectIndex - 1 < 0) selectIndex = m_ResultListBox.Items.Count;
                    m_ResultListBox.SelectedIndex = selectIndex - 1;
                } else if (key == Keys.Return) {//回车键
                    // Enter closes the list without changing the TextBox text.
                    m_ResultListBox.Items.Clear();
                    m_ResultListBox.Visible = false;
                }

                // With one result the action is cleared here, so it cannot stay set and make the
                // next TextChanged skip its search.
                if (m_ResultListBox.Items.Count == 1) currentAction = ControlsEnums.SelectionItemActions.Unknown;
            }
        }

        /// <summary>
        /// 查询结果框Index Changed改变事件
        /// </summary>
        /// <param name="selectItemName">搜索框选定值</param>
        /// <param name="action">选择类型:如鼠标点击或键盘选定</param>
        public void SelectedIndexChanged(string selectItemName, ControlsEnums.SelectionItemActions action) {
            // During keyboard moves the list stays open for further arrow keys; a mouse pick
            // closes it.
            if (currentAction != ControlsEnums.SelectionItemActions.ByKey) {
                m_ResultListBox.Visible = false;
            }
            // Keeps selectIndex in step with the ListBox so the next arrow key wraps from the real
            // position.
            selectIndex = m_ResultListBox.SelectedIndex;
            // Setting Text raises TextChanged; with a key action pending, or with the text equal
            // to the ListBox text, no search runs.
            m_SearchTextBox.Text = selectItemName;
            m_SearchTextBox.Tag = GetSelectItem(selectItemName);
            m_SearchTextBox.SelectionStart = selectItemName.Length;
            m_SearchTextBox.Focus();
        }

        /// <summary>
        /// 查询结果框Index Changed选定时获取实体对象
        /// </summary>
        /// <param name="selectItemName">搜索框选定值</param>
        /// <returns></returns>
        private IDictionaryManager<string,string> GetSelectItem(string selectItemName) {
            // Returns the first current result with any field value equal to the name, not only
            // the display field, or null when none matches.
            foreach (SortedListManager<string,string> item in searchResultList) {
                if (item.ContainsValue(selectItemName)) return item;
            }
            return null;
        }

        /// <summary>
        /// 按照输入查询结果
        /// </summary>
        /// <param name="searchText">查询内容</param>
        /// <returns></returns>
        private IList<IDictionaryManager<string, string>> SearchItems(string searchText) {
            // Example: after "ab" was searched, "abc" filters only the "ab" results; a cached text
            // returns its stored list without rescanning.
            if (cache.ContainsKey(searchText)) searchResultList = cache[searchText];
            else {
                //判断是否为向前查,如果是只需要遍历现有结果,不需要全部;否则还需要遍历数据源
                if (searchText.Contains(lastSearchText) && searchResultList.Count > 0)
                    searchResultList = GetSearchResultList(searchText, this.searchResultList);
                else searchResultList = GetSearchResultList(searchText, m_DataSource);
                //添加缓存
                cache[searchText] = searchResultList;
            }
            return searchResultList;
        }

        /// <summary>
        /// 在指定列表中查询符合条件的结果
        /// </summary>
        /// <param name="searchText">查询内容</param>
        /// <param name="list">查询范围</param>
        /// <returns></returns>
        private IList<IDictionaryManager<string, string>> GetSearchResultList(string searchText, IList<IDictionaryManager<string, string>> list) {
            IList<IDictionaryManager<string, string>> searchResultList = new List<IDictionaryManager<string, string>>();
            // An empty or null search text yields an empty list, which hides the ListBox.
            if (!string.IsNullOrEmpty(searchText)) {
                foreach (IDictionaryManager<string, string> item in list) {
                    if (!string.IsNullOrEmpty(m_SearchFilter)) {
                        // string.Contains is case-sensitive, so "ab" does not match "AB".
                        if (item[m_SearchFilter].Contains(searchText)) searchResultList.Add(item);
                    } else {
                        foreach (KeyValuePair<string, string> dictionary in item.Dictionary) {
                            if (dictionary.Value.Contains(searchText)) {
                                searchResultList.Add(item);
                                // Stops at the first matching field so a row is added only once.
                                break;
                            }
                        }
                    }
                }
            }
            return searchResultList;
        }
    }
}
