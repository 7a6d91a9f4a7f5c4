/*
 * Runs a Word automation instance and tracks the documents opened in it by OfficeType in a sorted
 * dictionary of DocumentPackage values, each holding a host handle, rectangle, wrapped document
 * and path. LoadDocument finds Word's top-level window once, can reparent it into a host window,
 * opens the file, stores or replaces the package, and then resizes the window and trims its system
 * menu. m_DeactivateEvents is true only while a load runs, and the DocumentBeforeClose handler
 * cancels any close that Word requests outside that window. Quit shuts Word down only when every
 * open Word document is tracked here; otherwise it closes just the tracked ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;
using TELDARA.OFFICE.MyWord.Interface;
using TELDARA.APIPACKAGE;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using static TELDARA.ENUM.OfficeEnums;

using System.Windows.Forms;

namespace TELDARA.OFFICE.MyWord
{
    /// <summary>
    /// Each DocumentPackage is a struct, so the map stores copies; changing a package after it is
    /// stored does not change the stored entry.
    /// </summary>
    public class WordClass:IWord, IDisposable
    {
        private Word.ApplicationClass word;
        private string m_FilePath = null;
        /// <summary>
        /// While false, word_DocumentBeforeClose cancels close requests; LoadDocument sets it true
        /// for the length of a load, and Dispose sets it back to false.
        /// </summary>
        private bool m_DeactivateEvents;

        /// <summary>
        /// Handle of the Word top-level window, cached after the first successful lookup; while it
        /// is 0, Resize and WordMenuItemStatus do nothing.
        /// </summary>
        private int wordWnd = 0;

        /// <summary>
        /// Holds one entry per OfficeType; loading a type again overwrites its entry.
        /// </summary>
        private IDictionaryManager<OfficeType, DocumentPackage> docs = null;

        public WordClass()
        {
            word = new Word.ApplicationClass();
            docs = new SortedListManager<OfficeType, DocumentPackage>();
            word.DocumentOpen += new Word.ApplicationEvents4_DocumentOpenEventHandler(word_DocumentOpen);
            word.DocumentBeforeClose += new Word.ApplicationEvents4_DocumentBeforeCloseEventHandler(word_DocumentBeforeClose);
        }

        public IDocument this[OfficeType type]
        {
            get
            {
                // An absent type returns null instead of throwing, so callers must check for null.
                if (docs.Count > 0 && docs.ContainsKey(type))
                    return docs[type].Document;
                else
                {
                    return null;
                }

            }
        }

        public void ClearDocument(OfficeType type)
        {
            if (docs.ContainsKey(type))
                docs.Remove(type);
        }


        public string FilePath(OfficeType type)
        {
            if (docs.Count > 0 && docs.ContainsKey(type))
                return docs[type].filePath;
            else
                return string.Empty;
        }
        public bool IsOpen
        {
            get
            {
                if ( docs.Count > 0)
                {
                    // IsOpen looks only at the ChindDocumment entry; documents stored under other
                    // types do not count.
                    if (docs.ContainsKey(OfficeType.ChindDocumment) && docs[OfficeType.ChindDocumment].Document != null)
                        return true;
                }

                return false;
            }
        }
        public bool IsVisible
        {
            get
            {
                return word.Visible;
            }
            set
            {
                word.Visible = value;
            }
        }
        public virtual void LoadDocument(string docFilePath, int parentHandle, Rectangle rec,OfficeType type)
        {
            if (string.IsNullOrEmpty(docFilePath))
                throw new Exception("没有可用的Word文本");

            if (!System.IO.File.Exists(docFilePath))
                throw new Exception("文件不存在");
            

            m_FilePath = docFilePath;
            m_DeactivateEvents = true;


            // Looks up the window by the class name passed; if FindWindow returns 0, the lookup
            // runs again on the next load.
            if (wordWnd == 0)
                wordWnd = User32.FindWindow("OpusApp", null);

            // A parent handle of 0 leaves Word as a top-level window.
            if (parentHandle != System.IntPtr.Zero.ToInt32())
            {
                User32.SetParent(wordWnd, parentHandle);
                // The flags are named for no z-order change, no move, frame redraw and no size, so
                // rec is not applied here; Resize sets the real size afterward.
                User32.SetWindowPos(wordWnd, parentHandle, rec.X, rec.Y, rec.Width, rec.Height, APIValue.SWP_NOZORDER | APIValue.SWP_NOMOVE | APIValue.SWP_DRAWFRAME | APIValue.SWP_NOSIZE);
            }

            // Documents.Open takes every argument by ref object, so the path is boxed into a local
            // first.
            object file = docFilePath;

            if (word == null)
                throw new Exception("Word is null");

            if (word.Documents == null)
                throw new Exception("Word's Document is null");


            if (word != null && word.Documents != null)
            {
                Word.Document doc = word.Documents.Open(ref file,
                    ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                    ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                    ref MissingType.missing, ref MissingType.missing, ref MissingType.missing,
                    ref MissingType.missing, ref MissingType.missing);

                // Hides the document map pane in the new document's window.
                doc.ActiveWindow.DocumentMap = false;
                IDocument myDoc = new DocumentClass(doc);
                if (myDoc == null)
                    throw new Exception("Document is null");

                DocumentPackage package;
                package.Handler = parentHandle;
                package.Rec = rec;
                package.Document = myDoc;
                package.filePath = docFilePath;

                // Loading the same type twice replaces the stored package, so the map keeps one
                // document per type.
                if(docs.ContainsKey(type))
                    docs[type]=package;
                else
                    docs.Add(type, package);
            }

            // These steps run even when no host window was given; m_DeactivateEvents returns to
            // false only after both finish.
            Resize(rec, type);          
            WordMenuItemStatus(type);
            m_DeactivateEvents = false;
        }

        public virtual void LoadDocument(string docFilePath, OfficeType type)
        {
            LoadDocument(docFilePath, 0, new Rectangle(0,0,0,0),type);
        }

        /// <summary>
        /// Ignores rec.X, rec.Y and type. It shifts the window up and left so its borders and
        /// caption sit outside the host, and enlarges it to match: with borders of 2, a caption of
        /// 23 and a tool caption of 17, the window goes to (-4, -32) with size (W+8, H+38).
        /// </summary>
        public void Resize(Rectangle m_Rectangle,OfficeType type)
        {
           

            if (wordWnd > 0)
            {
                int borderWidth = SystemInformation.Border3DSize.Width;
                int borderHeight = SystemInformation.Border3DSize.Height;
                int captionHeight = SystemInformation.CaptionHeight;
                int toolCaptionHeight = SystemInformation.ToolWindowCaptionHeight;

                User32.MoveWindow(wordWnd, -2 * borderWidth, -2 * borderHeight - captionHeight - 5, m_Rectangle.Width + 4 * borderWidth, m_Rectangle.Height + captionHeight + 4 * borderHeight + toolCaptionHeight - 10, true);
            }    
        }

        /// <summary>
        /// Each tracked document is saved back to the path it was loaded from before Quit runs.
        /// </summary>
        public void SaveQuit()
        {
            foreach (KeyValuePair<OfficeType, DocumentPackage> doc in docs.Dictionary)
            {
                 doc.Value.Document.SaveAs(doc.Value.filePath);
            }
            Quit();          
        }

        public void Quit()
        {
            if (word != null)
            {
                int count = word.Documents.Count;
                // Equal counts mean every document open in Word belongs to this object, so Word
                // itself can be shut down, discarding unsaved changes.
                if (count == docs.Count)
                {
                    Dispose();

                    if (word != null)
                        word.Quit(ref MissingType.DoNotSaveChanges, ref MissingType.missing, ref MissingType.missing);
                }
                else
                {
                    // Other documents are open in the same Word instance, so only the tracked ones
                    // are closed and Word keeps running.
                    foreach (KeyValuePair<OfficeType, DocumentPackage> doc in docs.Dictionary)
                    {
                        doc.Value.Document.Close();
                        doc.Value.Document.Dispose();                       
                    }

                    docs.Clear();                   
                }  
            }              
        }


        private void word_DocumentOpen(Word.Document Doc)
        {
        }

        private void word_DocumentBeforeClose(Word.Document Doc, ref bool Cancel)
        {

            // Outside a load, the close is cancelled. The wrapper whose stored path equals Word's
            // FullName (case-sensitive) is still disposed, and the search stops at the first
            // match.
            if (!m_DeactivateEvents)
                Cancel = true;

            foreach (KeyValuePair<OfficeType, DocumentPackage> doc in docs.Dictionary)
            {
                if (doc.Value.filePath.Equals(Doc.FullName))
                {
                    doc.Value.Document.Dispose();
                    break;
                }
            }   
        }

        /// <summary>
        /// Switches off adaptive menus, the rulers and screen tips, and sets print view. It then
        /// disables every control on the bar named "Standard" and the whole bar named "Menu Bar".
        /// </summary>
        private void WordActiveWindowStatus()
        {
            word.CommandBars.AdaptiveMenus = false;

            word.ActiveWindow.DisplayRightRuler = false;
            word.ActiveWindow.DisplayScreenTips = false;
            word.ActiveWindow.DisplayVerticalRuler = false;
            
            word.ActiveWindow.ActivePane.DisplayRulers = false;
            word.ActiveWindow.ActivePane.View.Type = Word.WdViewType.wdPrintView;
            // Office command bar collections are 1-based, so the loop runs from 1 through count
            // inclusive.
            for (int i = 1, count = word.ActiveWindow.Application.CommandBars.Count; i <= count; i++)
            {
                string name = word.ActiveWindow.Application.CommandBars[i].Name;
                if (name == "Standard")
                {
                    for (int j = 1, countJ = word.ActiveWindow.Application.CommandBars[i].Controls.Count; j <= countJ; j++)
                    {
                        word.ActiveWindow.Application.CommandBars[i].Controls[j].Enabled = false;
                    }
                }


                if (name == "Menu Bar")
                {
                    word.ActiveWindow.Application.CommandBars[i].Enabled = false;  
                }
                name=string.Empty;
            }
        }

        /// <summary>
        /// Removes the last six system-menu items by position, highest first so each removal leaves
        /// the lower target positions unchanged. With 9 items, positions 8 down to 3 go and 0 to 2
        /// remain. DrawMenuBar then redraws the menu.
        /// </summary>
        private void WordMenuItemStatus(OfficeType type)
        {

            if (wordWnd > 0)
            {
               
                int sysMenu =  User32.GetSystemMenu(wordWnd, false);

                if (sysMenu > 0)
                {
                    int menuCount = User32.GetMenuItemCount(sysMenu);
                    
                    User32.RemoveMenu(sysMenu, menuCount - 1, APIValue.MF_REMOVE | APIValue.MF_BYPOSITION);
                    User32.RemoveMenu(sysMenu, menuCount - 2, APIValue.MF_REMOVE | APIValue.MF_BYPOSITION);
                    User32.RemoveMenu(sysMenu, menuCount - 3, APIValue.MF_REMOVE | APIValue.MF_BYPOSITION);
                    User32.RemoveMenu(sysMenu, menuCount - 4, APIValue.MF_REMOVE | APIValue.MF_BYPOSITION);
                    User32.RemoveMenu(sysMenu, menuCount - 5, APIValue.MF_REMOVE | APIValue.MF_BYPOSITION);
                    User32.RemoveMenu(sysMenu, menuCount - 6, APIValue.MF_REMOVE | APIValue.MF_BYPOSITION);

                    User32.DrawMenuBar(wordWnd);
                }
            }
        }


        /// <summary>
        /// Closes and disposes every tracked document and empties the map, but leaves the Word
        /// application running; Quit calls this before quitting Word.
        /// </summary>
        public void Dispose()
        {
            foreach (KeyValuePair<OfficeType, DocumentPackage> doc in docs.Dictionary)
            {
                doc.Value.Document.Close();
                doc.Value.Document.Dispose();
            } 

            docs.Clear();
            
            
            m_DeactivateEvents = false;
        }
    }
}
