/*
 * Wraps a Word document and an optional Range and exposes text, selection, and font and paragraph
 * formatting on that range, with table and bookmark helpers for the same document. While no range
 * exists, most members do nothing or return a default such as -1, 0 or an empty string. The
 * StartIndex and EndIndex setters and Alignment use the range directly, so the range must first
 * come from the two-argument constructor or IniRange. Dispose releases only the table helper.
 */
using System;
using System.Linq;

using TELDARA.OFFICE.MyWord.Interface;
using TELDARA.ENUM;
using TELDARA.SYSTEM.String;

namespace TELDARA.OFFICE.MyWord
{
    public partial class DocumentRangeClass : IDocumentRange, IDisposable
    {
        private Microsoft.Office.Interop.Word.Document doc;
        private Microsoft.Office.Interop.Word.Range range;

        /// <summary>
        /// Boxed positions kept for the Text setter, which passes them by ref when it has to build
        /// a range.
        /// </summary>
        private object start;
        private object end;

	    private IDocumentTables m_DocumentTables = null;
        private IDocumentBookMarks m_DocumentBookMarks = null;

        public DocumentRangeClass(Microsoft.Office.Interop.Word.Document doc)
        {
            if (doc == null)
                throw new Exception("Word Document is null");
            this.doc = doc;
            if (m_DocumentTables == null)
                m_DocumentTables = new DocumentTablesClass(doc);
            if (m_DocumentBookMarks == null)
                m_DocumentBookMarks = new DocumentBookMarksClass(doc);
        }

        public DocumentRangeClass(Microsoft.Office.Interop.Word.Document doc, Microsoft.Office.Interop.Word.Range range)
        {
            if (doc == null)
                throw new Exception("Word Document is null");
            this.doc = doc;
            this.range = range;
            // The table helper is scoped to the given range, while the bookmark helper always
            // covers the whole document.
            if (m_DocumentTables == null)
                m_DocumentTables = new DocumentTablesClass(doc, range);
            if (m_DocumentBookMarks == null)
                m_DocumentBookMarks = new DocumentBookMarksClass(doc);
        }

	    public IDocumentTables DocumentTables
	    {
            get { return m_DocumentTables; }
            set { m_DocumentTables = value; }
	    }

        public IDocumentBookMarks DocumentBookMarks
        {
            get { return m_DocumentBookMarks; }
            set { m_DocumentBookMarks = value; }
        }

        public int StartIndex
        {
            get
            {
                if (range != null)
                    return range.Start;
                return -1;
            }
            set
            {
                // Moves the live range and records the value for the Text setter.
                range.Start = value;
                start = value;
            }
        }
        public int EndIndex
        {
            get
            {
                if (range != null)
                    return range.End;
                return -1;
            }
            set
            {
                range.End = value;
                end = value;
            }
        }

        public object IniRange(int start, int end)
        {
            // Word's Range takes its bounds by ref as objects, hence the boxed copies. The new
            // range replaces the current one, but the table helper keeps the range it was created
            // with.
            object objStart = start;
            object objEnd = end;
            range = doc.Range(ref objStart, ref objEnd);
            return range;
        }

        public String Text
        {
            get
            {
                if (range == null)
                    return String.Empty;
                return range.Text;
            }
            set
            {
                // Without a range, one is built from the start and end fields, which hold the
                // values last assigned through StartIndex and EndIndex.
                if (range == null)
                    range = doc.Range(ref start, ref end);
                range.Text = value;
            }
        }

        public void Select()
        {
            if (range != null)
                range.Select();
        }

        public void SelectRangeBetween(int currentEndIndex, int nextStartIndex)
        {
            // Selects from currentEndIndex to nextStartIndex, or to the end of the document when
            // nextStartIndex is negative, leaving out trailing carriage returns.
            object st, en = currentEndIndex;
            if (nextStartIndex > -1)
                st = nextStartIndex;
            else
                st = nextStartIndex = doc.Content.End;

            // Nothing is selected unless the end lies past the start.
            if (currentEndIndex < nextStartIndex)
            {
                Microsoft.Office.Interop.Word.Range tempRange = doc.Range(ref en, ref st);
                int oldLength = tempRange.Text.Length;

                string tempText = StringHelperInstance.TrimEnd(tempRange.Text, "\r");
                // trimLength counts the trailing "\r" characters. For the text "abc\r\r" between
                // 10 and 15 it is 2, so the selection becomes 10 to 13.
                int trimLength = oldLength - tempText.Length;

                tempRange.SetRange(currentEndIndex, nextStartIndex - trimLength);
                tempRange.Select();
            }
        }

        public void DeleteSelectionCharacter(int characterLength)
        {
            // Acts on the application's current selection, not on this object's range; unit and
            // count are boxed because Delete takes them by ref.
            object unit = 1;
            object count = characterLength;
            Microsoft.Office.Interop.Word.Range selectRange = doc.Application.Selection.Range;
            if (selectRange != null)
                selectRange.Delete(ref unit, ref count);
        }

        public int RangeBookMarksCount
        {
            get { if (range != null) return range.Bookmarks.Count; return 0; }
        }

        public System.Drawing.Color FontColor
        {
            set
            {
                // Packs the colour as R + G*256 + B*65536 and ignores alpha, so (255, 128, 0)
                // becomes 255 + 32768 = 33023.
                if (range != null) range.Font.Color = (Microsoft.Office.Interop.Word.WdColor)(value.R + value.G * 256 + value.B * 65536);
            }
        }

        public void Bold()
        {
            if (range != null) range.Font.Bold = 9999998;
        }

        public void Italic()
        {
            if (range != null) range.Font.Italic = 9999998;
        }

        public void Underline()
        {
            if (range != null)
            {
                range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorAutomatic;
                range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
            }
        }

        public float FontSize
        {
            set { if (range != null) range.Font.Size = value; }
        }

        public void SetStyle(OfficeEnums.ParagraphLevel level)
        {
            // The enum is cast to its int value and handled by the int overload.
            SetStyle((int)level);
        }

        public OfficeEnums.ParagraphAlignment Alignment
        {
            set
            {
                // Only Left, Middle and Right are mapped; any other value leaves the alignment
                // unchanged.
                switch (value)
                {
                    case OfficeEnums.ParagraphAlignment.Left:
                        {
                            range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                            break;
                        }
                    case OfficeEnums.ParagraphAlignment.Middle:
                        {
                            range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                            break;
                        }
                    case OfficeEnums.ParagraphAlignment.Right:
                        {
                            range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphRight;
                            break;
                        }
                }
            }
        }

        public void Dispose()
        {
            // Only the table helper is released; the bookmark helper, range and document are not
            // touched.
            if (m_DocumentTables != null)
            {
                m_DocumentTables.Dispose();
                m_DocumentTables = null;
            }
        }
    }
}
