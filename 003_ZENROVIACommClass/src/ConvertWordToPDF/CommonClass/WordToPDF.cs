/*
 * Converts a Word document to a PDF file by driving Word through COM automation: it starts Word,
 * opens the source, exports it, then closes the document and quits Word. It returns true on
 * success, and any exception inside the try block is caught and becomes false after the same
 * cleanup. Word itself is started before the try, so a failure to create it reaches the caller as
 * an exception.
 */
using System;

using Microsoft.Office.Interop.Word;
using System.Reflection;

namespace ConvertWordToPDF.CommonClass
{
    public class WordToPDF
    {
        public Boolean ConvertWordToPDF(string sourcePath, string targetPath)
        {
            Boolean result = false;
            //设置导出为PDF
            WdExportFormat exportFormat = Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF;

            // Missing.Value passed by reference tells Word to use its default for each optional
            // COM parameter.
            object oMissing = System.Reflection.Missing.Value;
            Application wordApplication = new Application();   //必须执行COM.Microsoft Office Interop.Word
            Document wordDocument = null;
            try
            {
                object paramSourceDocPath = sourcePath;


                string paramExportFilePath = targetPath;

                Microsoft.Office.Interop.Word.WdExportFormat paramExportFormat = exportFormat;

                bool paramOpenAfterExport =false;
                Microsoft.Office.Interop.Word.WdExportOptimizeFor paramExportOptimizeFor =
                    Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint;
                 // Exports the whole document; with this range the start and end page values below
                 // play no part.
                 Microsoft.Office.Interop.Word.WdExportRange paramExportRange =
                    Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument;

                int paramStartPage = 0;
                  int paramEndPage = 0;
                Microsoft.Office.Interop.Word.WdExportItem paramExportItem =
                    Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent;
                bool paramIncludeDocProps =true;
                        bool paramKeepIRM = true;
 // PDF bookmarks are built from the document's own Word bookmarks.
 Microsoft.Office.Interop.Word.WdExportCreateBookmarks paramCreateBookmarks =
                    Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateWordBookmarks;
                bool paramDocStructureTags = true;
                bool paramBitmapMissingFonts = true;
				// False gives a normal PDF rather than one conforming to ISO 19005-1 (PDF/A-1).
				bool paramUseISO19005_1 = false;
                

                // Only the source path is given; every other open option is left to Word's
                // default.
                wordDocument = wordApplication.Documents.Open(
                        ref paramSourceDocPath, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                        ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);

                if (wordDocument != null)
                    wordDocument.ExportAsFixedFormat(paramExportFilePath,
                           paramExportFormat, paramOpenAfterExport,
                           paramExportOptimizeFor, paramExportRange, paramStartPage,
                           paramEndPage, paramExportItem, paramIncludeDocProps,
                           paramKeepIRM, paramCreateBookmarks, paramDocStructureTags,
                           paramBitmapMissingFonts, paramUseISO19005_1,
                           ref oMissing);

                // Reached only after the export call returns; an export failure throws past this
                // line, so result is false.
                result = true;

               
                // Close and release the Document object.
                if (wordDocument != null)
                {
                    wordDocument.Close(ref oMissing, ref oMissing, ref oMissing);
                    wordDocument = null;
                }
                  // Quit Word and release the ApplicationClass object.
                if (wordApplication != null)
                {
                    wordApplication.Quit(ref oMissing, ref oMissing, ref oMissing);
                    wordApplication = null;
                }
                // Two collect-and-wait passes let the runtime finalize the COM wrappers for the
                // document and application, so the Word process is released rather than held by
                // unreachable references.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
               
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                // Cleanup mirrors the success path so Word is quit whether or not the conversion
                // succeeded.
                result = false;
                // Close and release the Document object.
                if (wordDocument != null)
                {
                    wordDocument.Close(ref oMissing, ref oMissing, ref oMissing);
                    wordDocument = null;
                }
                // Quit Word and release the ApplicationClass object.
                if (wordApplication != null)
                {
                    wordApplication.Quit(ref oMissing, ref oMissing, ref oMissing);
                    wordApplication = null;
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return result;

        }
    }
}
