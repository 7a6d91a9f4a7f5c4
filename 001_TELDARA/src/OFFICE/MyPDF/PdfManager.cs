/*
 * Writes text paragraphs into a PDF through iTextSharp. The constructor creates one Document;
 * Create binds it to a new file through PdfWriter and opens it, Write appends paragraphs with a
 * set font size and alignment, and Close or Dispose ends the document. Write must come after
 * Create, because iText accepts content only into an open document.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using TELDARA.ENUM;
using TELDARA.OFFICE.MyPDF.Interface;

namespace TELDARA.OFFICE.MyPDF
{
    public class PdfManager : IPdfManager
    {
        private iTextSharp.text.Document document = null;

        public PdfManager()
        {
            if (document == null) document = new Document();
        }

        public void Create(string path)
        {
            // Any existing file at path is replaced, not appended to.
            if (File.Exists(path)) File.Delete(path);

            Stream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);

            PdfWriter.GetInstance(document, stream);

            ((IPdfManager)this).Open();
        }

        void IPdfManager.Open()
        {
            document.Open();
        }

        public void Close()
        {
            document.Close();
        }

        public void Write(string text, float size, EnumList.Alignment alignment)
        {
            // The font path comes from the PdfFont app setting and falls back to a Windows font
            // file; Identity-H encodes the text as Unicode glyph IDs, so characters beyond Latin
            // can be written.
            BaseFont font = BaseFont.CreateFont(System.Configuration.ConfigurationManager.AppSettings["PdfFont"] ?? "C:/WINDOWS/Fonts/msyh.ttf", "Identity-H", false);//必须要先设置字体才能够写入PDF文件

            Font textFont = new Font(font, size);

            Paragraph p = new Paragraph(text, textFont);

            this.SetParagraphAlignment(ref p, alignment);

            document.Add(p);
        }

        /// <summary>
        /// Maps the alignment enum to iText Element constants; a value not listed here falls back
        /// to left.
        /// </summary>
        private void SetParagraphAlignment(ref Paragraph p, EnumList.Alignment alignment)
        {
            switch (alignment)
            {
                case EnumList.Alignment.Left: p.Alignment = Element.ALIGN_LEFT; break;
                case EnumList.Alignment.Middle: p.Alignment = Element.ALIGN_MIDDLE; break;
                case EnumList.Alignment.Right: p.Alignment = Element.ALIGN_RIGHT; break;
                case EnumList.Alignment.Top: p.Alignment = Element.ALIGN_TOP; break;
                case EnumList.Alignment.Bottom: p.Alignment = Element.ALIGN_BOTTOM; break;
                case EnumList.Alignment.Center: p.Alignment = Element.ALIGN_CENTER; break;
                default: p.Alignment = Element.ALIGN_LEFT; break;
            }
        }

        public void Dispose()
        {
            if (document != null)
            {
                this.Close();
                document = null;
            }
        }
    }
}
