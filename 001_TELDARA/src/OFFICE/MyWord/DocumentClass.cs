/*
 * Wraps one Word Interop document. The constructor builds four helper objects for paragraphs,
 * bookmarks, tables and ranges around the same document, and exposes them as replaceable
 * properties. The cursor, clipboard, find and print methods act on doc.Application.Selection,
 * which belongs to the whole Word application. Their results therefore depend on where the cursor
 * is and which window is active. Most members do nothing, or return empty or null, when doc is
 * null. Dispose disposes the helpers and drops the document reference without closing the
 * document, so Close or SaveClose must come first if the document should be shut.
 */
using System;
using Word = Microsoft.Office.Interop.Word;

using TELDARA.OFFICE.MyWord.Interface;

namespace TELDARA.OFFICE.MyWord
{
    public class DocumentClass : IDocument
    {
        private Word.Document doc = null;

        private IDocumentParagraphs m_DocumentParagraphs = null;

        private IDocumentBookMarks m_DocumentBookMarks = null;

        private IDocumentTables m_DocumentTables = null;

        private IDocumentRange m_DocumentRange = null;

        /// <summary>
        /// This field is only stored and cleared; the save methods take their path as an argument
        /// instead of reading it here.
        /// </summary>
        private string m_FilePath = string.Empty;

        public DocumentClass(Word.Document doc)
        {
            this.doc = doc;
            // These null checks always pass during construction, so all four helpers are created,
            // each over the same doc.
            if (m_DocumentParagraphs == null)
                m_DocumentParagraphs = new DocumentParagraphsForTree(doc);
            if (m_DocumentBookMarks == null)
                m_DocumentBookMarks = new DocumentBookMarksClass(doc);
            if (m_DocumentTables == null)
                m_DocumentTables = new DocumentTablesClass(doc);
            if (m_DocumentRange == null)
                m_DocumentRange = new DocumentRangeClass(doc);
        }
        #region 属性

        public IDocumentParagraphs DocumentParagraphs
        {
            get { return m_DocumentParagraphs; }
            set { m_DocumentParagraphs = value; }
        }

        public IDocumentBookMarks DocumentBookMarks
        {
            get { return m_DocumentBookMarks; }
            set { m_DocumentBookMarks = value; }
        }

        public IDocumentTables DocumentTables
        {
            get { return m_DocumentTables; }
            set { m_DocumentTables = value; }
        }

        public IDocumentRange DocumentRange
        {
            get { return m_DocumentRange; }
            set { m_DocumentRange = value; }
        }

        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }

        /// <summary>
        /// 光标选择范围
        /// </summary>
        public IDocumentRange SelectionRange
        {
            get
            {
                // Builds a new wrapper around the selection's current range on every read.
                if (doc != null)
                    return new DocumentRangeClass(doc, doc.Application.Selection.Range);
                else
                    return null;
            }
        }


        #endregion

        #region 方法

        public void Enter()
        {
            if (doc != null)
            {
                doc.Application.Selection.TypeParagraph();
            }
        }

        public void Close()
        {
            // Closes without saving, so unsaved edits are lost unless a save ran first.
            if (doc != null)
                doc.Close(ref MissingType.DoNotSaveChanges, ref MissingType.missing, ref MissingType.missing);
        }

        public void SaveAs(string savePath)
        {
            object fileXPath = savePath;
            // Saves in Word document format to the given path, with the remaining optional
            // arguments filled by MissingType.missing.
            object format = Word.WdSaveFormat.wdFormatDocument;
            if (doc != null)
                doc.SaveAs(ref fileXPath, ref format,
                    ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                    ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                    ref MissingType.missing, ref MissingType.missing, ref MissingType.missing);
        }

        public void SaveAsHtml(string savePath)
        {
            object fileXPath = savePath;
            // The same save call as SaveAs, with only the format switched to HTML.
            object format = Word.WdSaveFormat.wdFormatHTML;
            if (doc != null)
                doc.SaveAs(ref fileXPath, ref format,
                    ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                    ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                    ref MissingType.missing, ref MissingType.missing, ref MissingType.missing);
        }

        public void SaveClose(string savePath)
        {
            // The save must come before Close, because Close discards unsaved changes.
            SaveAs(savePath);
            Close();
        }

        public void Save(string savePath)
        {
            // Identical to SaveAs; the path is required even when the document already has a file.
            SaveAs(savePath);
        }

        public void GotoFirstLine()
        {
            if (doc != null)
            {
                object what = Word.WdGoToItem.wdGoToLine;
                object which = Word.WdGoToDirection.wdGoToAbsolute;
                object count = 1;
                doc.Application.Selection.GoTo(ref what, ref which, ref count, ref MissingType.missing);
            }
        }

        public void GotoLastLine()
        {
            if (doc != null)
            {
                object what = Word.WdGoToItem.wdGoToLine;
                object which = Word.WdGoToDirection.wdGoToLast;
                // With wdGoToLast, the target is the document's last line.
                object count = 99999999;
                doc.Application.Selection.GoTo(ref what, ref which, ref count, ref MissingType.missing);
            }
        }

        /// <summary>
        /// 光标下移
        /// </summary>
        public void MoveDown()
        {
            if (doc != null)
            {
                Word.Range range = doc.Application.Selection.Range;
                // Example: a selection spanning 10..15 becomes a cursor at 16, one character past
                // its end, and a paragraph mark is typed there.
                int SelStart = range.End + 1;
                int SelEnd = range.End + 1;
                doc.Application.Selection.SetRange(SelStart, SelEnd);
                doc.Application.Selection.TypeParagraph();
            }
        }

        /// <summary>
        /// 光标下移
        /// </summary>
        public void MoveDown(int lineNum)
        {
            if (doc != null)
            {
                object unit = Word.WdUnits.wdLine;
                object count = lineNum;
                // Moves the selection down by lineNum lines in Word's line unit; MoveUp mirrors
                // this upward.
                doc.Application.Selection.MoveDown(ref unit, ref count, ref MissingType.missing);
            }
        }

        /// <summary>
        /// 光标上移
        /// </summary>
        /// <param name="lineNum">上移行数</param>
        public void MoveUp(int lineNum)
        {
            if (doc != null)
            {
                object unit = Word.WdUnits.wdLine;
                object count = lineNum;
                doc.Application.Selection.MoveUp(ref unit, ref count, ref MissingType.missing);
            }
        }

        /// <summary>
        /// 光标移到具体的行
        /// </summary>
        public void GotoAbsolutLine(int lineNum)
        {
            if (doc != null)
            {
                object what = Word.WdGoToItem.wdGoToLine;
                object which = Word.WdGoToDirection.wdGoToAbsolute;
                object count = lineNum;
                doc.Application.Selection.GoTo(ref what, ref which, ref count, ref MissingType.missing);
            }
        }

        /// <summary>
        /// 光标相对移到具体的行
        /// </summary>
        public void GotoOppositeLine(int lineNum)
        {
            if (doc != null)
            {
                object what = Word.WdGoToItem.wdGoToLine;
                // The sign picks the direction and the magnitude sets the count: -3 goes back
                // three lines, 4 goes forward four, and 0 passes a count of zero forward.
                object which = lineNum < 0 ? Word.WdGoToDirection.wdGoToPrevious : Word.WdGoToDirection.wdGoToNext;
                object count = Math.Abs(lineNum);
                doc.Application.Selection.GoTo(ref what, ref which, ref count, ref MissingType.missing);
            }
        }

        /// <summary>
        /// 大容量的查找替换
        /// </summary>
        public void FindAndReplaceLong(string findText, string replaceText)
        {
            // Needs a non-null doc. Find searches forward from the cursor for the first whole-word
            // match and selects it. Because ReplaceSelection is set on the application, TypeText
            // then overwrites that match. Only one occurrence is replaced per call, and the option
            // stays set afterwards.
            Word.Selection objSelection = doc.Application.Selection;
            doc.Application.Options.ReplaceSelection = true;
            objSelection.Find.Text = findText;
            objSelection.Find.Forward = true;
            objSelection.Find.MatchWholeWord = true;
            if (objSelection.Find.Execute(ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                ref MissingType.missing, ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                ref MissingType.missing, ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                ref MissingType.missing, ref MissingType.missing, ref MissingType.missing, ref MissingType.missing))
                objSelection.TypeText(replaceText);
        }

        /// <summary>
        /// 查找替换文本
        /// </summary>
        public void FindAndReplace(string findText, string replaceText)
        {
            if (doc != null)
            {
                object missing = System.Reflection.Missing.Value;
                object replace = Word.WdReplace.wdReplaceAll;
                // Clears formatting criteria left over from earlier searches, so only the text
                // decides a match.
                doc.Content.Find.ClearFormatting();
                doc.Content.Find.Text = findText;
                object o1 = findText;
                object o2 = replaceText;
                // Positional arguments: the first is the find text, the tenth the replacement and
                // the eleventh wdReplaceAll, so every match in the main content is replaced.
                doc.Content.Find.Execute(ref o1, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref o2, ref replace, ref missing, ref missing, ref missing,
                    ref missing);
            }
        }

        public void Paste()
        {
            if (doc != null)
                doc.Application.Selection.Paste();
        }

        public void Copy()
        {
            if (doc != null)
                doc.Application.Selection.Copy();
        }

        /// <summary>
        /// 全选复制
        /// </summary>
        public void CopyAll()
        {
            if (doc != null)
            {
                // WholeStory selects the entire main text, and the selection stays that way after
                // copying.
                doc.Application.Selection.WholeStory();
                doc.Application.Selection.Copy();
            }
        }

        public void SelectAll()
        {
            // Activating first makes this document's window the one whose Selection is used.
            Activate();
            if (doc != null)
                doc.Application.Selection.WholeStory();
        }

        /// <summary>
        /// 锁定文档
        /// </summary>
        public void LockDocument(string password)
        {
            if (doc != null)
            {
                object pass = password;
                // The protection allows only comments; UnLockDocument needs the same password to
                // lift it.
                doc.Protect(Word.WdProtectionType.wdAllowOnlyComments,
                    ref MissingType.NoReset_False,
                    ref pass);
            }
        }

        /// <summary>
        /// 解锁文档
        /// </summary>
        public void UnLockDocument(string password)
        {
            if (doc != null)
            {
                object pass = password;
                // The password must match the one given to LockDocument.
                doc.Unprotect(ref pass);
            }
        }

        public bool IsLock
        {
            get
            {
                if (doc != null)
                {
                    // Only comment-only protection counts as locked; any other protection type, or
                    // none, returns false.
                    if (doc.ProtectionType == Word.WdProtectionType.wdAllowOnlyComments) return true;
                    else return false;
                }
                else
                    return false;
            }
        }

        public string ContentText
        {
            get
            {
                if (doc != null)
                    return doc.Content.Text;
                else
                    return string.Empty;
            }
            set
            {
                // Needs a non-null doc; the assignment replaces the whole body text.
                doc.Content.Text = value;
            }
        }

        public void Activate()
        {
            if (doc != null)
                doc.Activate();
        }

        /// <summary>
        /// 输出到指定装置
        /// </summary>
        public void Print(string saveFileName)
        {
            if (doc != null)
            {
                object obj_trye = true;
                object Allthree = Word.WdPrintOutRange.wdPrintAllDocument;
                object printtofile = saveFileName;//如果要输出到文件的话，需要此参数且Printtofile参数为true
                object item = Word.WdPrintOutItem.wdPrintDocumentContent;
                object copies = 1;  //默认打印一份
                object pages = "";
                object pageType = Word.WdPrintOutPages.wdPrintAllPages;
                // An empty or null file name sends the output to the printer; a non-empty one
                // prints to that file.
                object toFile = !string.IsNullOrEmpty(saveFileName);
                object oTrue = true;
                object zoomColumn = 0;
                object zoomRow = 0;
                object zero = 0;
                object format = 0;

                // Prints one copy of all pages of the document content in the background.
                doc.PrintOut(ref obj_trye, ref MissingType.missing, ref Allthree, ref printtofile, ref MissingType.missing, ref MissingType.missing,
                    ref item, ref copies, ref pages, ref pageType, ref toFile, ref oTrue, ref MissingType.missing, ref MissingType.missing,
                    ref zoomColumn, ref zoomRow, ref zero, ref format);
            }
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        public void PrintPreview()
        {
            if (doc != null)
                doc.PrintPreview();
        }

        #endregion

        public void Dispose()
        {
            m_FilePath = string.Empty;
            // Only the reference is dropped; the Word document itself stays open.
            if (doc != null)
                doc = null;
            // Each helper is disposed and then nulled, so a second Dispose call finds nothing left
            // to release.
            if (m_DocumentParagraphs != null)
            {
                m_DocumentParagraphs.Dispose();
                m_DocumentParagraphs = null;
            }
            if (m_DocumentBookMarks != null)
            {
                m_DocumentBookMarks.Dispose();
                m_DocumentBookMarks = null;
            }
            if (m_DocumentTables != null)
            {
                m_DocumentTables.Dispose();
                m_DocumentTables = null;
            }
            if (m_DocumentRange != null)
            {
                m_DocumentRange.Dispose();
                m_DocumentRange = null;
            }
        }
    }
}
