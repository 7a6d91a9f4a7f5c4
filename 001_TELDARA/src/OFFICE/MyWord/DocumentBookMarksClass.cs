/*
 * Manages the bookmarks of one Word document under names of the form flag_name, so a flag groups
 * related bookmarks. Inserts place a bookmark at the current selection, and lookups, renames and
 * deletes rebuild that full name from flag and name. SelectBookmarkByMark lists one flag's
 * bookmarks with the prefix removed. index numbers repeated names in InsertBookmarkSpecial and is
 * shared by all such names until Dispose resets it to 1.
 */
using System;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.OFFICE.MyWord.Interface;
using Word = Microsoft.Office.Interop.Word;

namespace TELDARA.OFFICE.MyWord {
    public class DocumentBookMarksClass : IDocumentBookMarks, IDisposable {
        private Word.Document doc = null;
        /// <summary>
        /// Next suffix for a repeated name; starts at 1 and only grows until Dispose.
        /// </summary>
        private int index = 1;
        public DocumentBookMarksClass(Word.Document doc) {
            if (doc == null) throw new Exception("Word Document is null");
            this.doc = doc;
        }

        #region IDocumentBookMarks 成员
        /// <summary>
        /// 添加书签(解决word添加书签异常的问题)
        /// </summary>
        /// <param name="flag">标记</param>
        /// <param name="bookmarkName">书签名称</param>
        /// <param name="isVisible">是否显示</param>
        public void InsertBookmark(string flag, string bookmarkName, bool isVisible) {
            // Switches bookmark display for the whole window, not just for this bookmark.
            doc.ActiveWindow.View.ShowBookmarks = isVisible;
            object range = doc.Application.Selection.Range;
            // Example: flag "A" and name "title" give the bookmark "A_title".
            bookmarkName = string.Format("{0}_{1}", flag, bookmarkName);
            if (doc != null) doc.Bookmarks.Add(bookmarkName, ref range);
        }

        public void InsertBookmarkSpecial(string flag, string bookmarkName, bool isVisible) {
            doc.ActiveWindow.View.ShowBookmarks = isVisible;
            // Types two spaces and moves the cursor back over them, so the bookmark goes at an
            // insertion point just before the new spaces.
            doc.Application.Selection.TypeText("  ");
            object Unit = Word.WdUnits.wdCharacter;
            object count = 2;
            object Extent = Word.WdMovementType.wdMove;
            doc.Application.Selection.MoveLeft(ref Unit, ref count, ref Extent);
            object range = doc.Application.Selection.Range;
            // If "A_title" exists, the new one becomes "A_title_1", then "A_title_2"; the check
            // looks only at the unsuffixed name.
            if (FindBookmarkRange(flag, bookmarkName) != null) {
                bookmarkName = string.Format("{0}_{1}_{2}", flag, bookmarkName, index);
                index++;
            } else bookmarkName = string.Format("{0}_{1}", flag, bookmarkName);
            if (doc != null) doc.Bookmarks.Add(bookmarkName, ref range);

        }

        /// <summary>
        /// 获取全部书签实体
        /// </summary>
        /// <returns>书签实体集合</returns>
        public IDictionaryManager<string, IDocumentRange> GetBookmarkRanges() {
            IDictionaryManager<string, IDocumentRange> findList = null;
            if (doc != null) {
                findList = new SortedListManager<string, IDocumentRange>();
                // Keyed by full bookmark name; a document without bookmarks gives an empty
                // collection, and the result is null only when doc is null.
                foreach (Word.Bookmark item in doc.Bookmarks) {
                    findList.Add(item.Name, new DocumentRangeClass(doc, item.Range));
                }
            }
            return findList;
        }

        /// <summary>
        ///  获取全部书签名称
        /// </summary>
        /// <returns>书签名称集合</returns>
        public string[] GetBookmarkNames() {
            string[] findList = null;
            if (doc != null) {
                // No bookmarks gives null, not an empty array, so callers must check for null.
                if (doc.Bookmarks.Count > 0) {
                    findList = new string[doc.Bookmarks.Count];
                    for (int i = 0; i < doc.Bookmarks.Count; i++) {
                        // Word collections are 1-based, hence i + 1.
                        object obj = i + 1;
                        findList.SetValue(doc.Bookmarks.Item(ref obj).Name, i);

                    }
                }
            }
            return findList;
        }

        /// <summary>
        /// 获取指定书签范围
        /// </summary>
        /// <param name="bookmarkName">书签名称</param>
        /// <returns>书签实体</returns>
        public IDocumentRange FindBookmarkRange(string flag, string bookmarkName) {
            bookmarkName = string.Format("{0}_{1}", flag, bookmarkName);
            if (doc != null) {
                foreach (Word.Bookmark item in doc.Bookmarks) {
                    // Exact, case-sensitive match on the full name; null when no bookmark has it.
                    if (item.Name.Equals(bookmarkName)) return new DocumentRangeClass(doc, item.Range);
                }
            }
            return null;
        }

        /// <summary>
        /// 删除指定书签(标记及书签名称)
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="bookmarkName"></param>
        public void DeleteBookmark(string flag, string bookmarkName) {
            bookmarkName = string.Format("{0}_{1}", flag, bookmarkName);
            DeleteBookmark(bookmarkName);
        }

        /// <summary>
        /// 删除指定书签(书签名称)
        /// </summary>
        /// <param name="bookmarkName">书签名称</param>
        public void DeleteBookmark(string bookmarkName) {
            if (doc != null) {
                // Only the first bookmark with that name is deleted; a missing name does nothing.
                foreach (Word.Bookmark item in doc.Bookmarks) {
                    if (item.Name.Equals(bookmarkName)) {
                        item.Delete();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 删除所有书签
        /// </summary>
        public void DeleteAllBookmark() {
            // Always deletes item 1, because i-- cancels the loop's i++; with 3 bookmarks, item 1
            // is deleted three times until Count is 0.
            for (int i = 1; i <= doc.Bookmarks.Count; i++) {
                object obj = i;
                doc.Bookmarks.Item(ref obj).Delete();
                i--;
            }
        }

        public void UpdateBookmark(string flag, string oldBookmarkName, string newBookmarkName) {
            // Identical names leave the document unchanged.
            if (!oldBookmarkName.Equals(newBookmarkName)) {
                // The old bookmark must exist; otherwise FindBookmarkRange returns null and
                // reading its indexes throws.
                IDocumentRange documentRange = FindBookmarkRange(flag, oldBookmarkName);
                int start = documentRange.StartIndex, end = documentRange.EndIndex;
                object range = documentRange.IniRange(start, end);
                newBookmarkName = string.Format("{0}_{1}", flag, newBookmarkName);
                // The new bookmark is added over the old span before the old one is removed.
                if (doc != null) doc.Bookmarks.Add(newBookmarkName, ref range);
                DeleteBookmark(flag, oldBookmarkName);
            }
        }

        /// <summary>
        /// 按照指定标记查询书签
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        public IDictionaryManager<string, string> SelectBookmarkByMark(string flag) {
            IDictionaryManager<string, string> showValues = new SortedListManager<string, string>();
            string[] names = GetBookmarkNames();
            if (names != null) {
                foreach (string item in names) {
                    // Example: flag "A" maps "A_title" to "title" and "A_title_1" to "title_1";
                    // "AB_x" is skipped because the prefix includes the underscore.
                    string markPattern = string.Format("{0}_", flag);
                    if (item.StartsWith(markPattern)) {
                        int index = item.IndexOf(markPattern);
                        if (index > -1) {
                            string showValue = item.Substring(index + markPattern.Length);
                            showValues.Add(item, showValue);
                        }
                    }
                }
            }
            return showValues;
        }
        #endregion

        #region IDisposable 成员
        /// <summary>
        /// Only resets the suffix counter; the document is left as it is.
        /// </summary>
        public void Dispose() { index = 1; }
        #endregion
    }
}
