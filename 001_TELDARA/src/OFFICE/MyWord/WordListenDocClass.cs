/*
 * Extends WordClass to notice when the text of the ChindDocumment changes, by comparing a stored
 * baseline with a fresh read. Each load first resets the baseline and stops any worker, then loads
 * through the base class and starts a worker thread that reads the text. The worker stores that
 * text as the baseline only if none exists yet and it is still the current worker. Listen reads
 * the text, raises DocParagraphChange when it differs from the baseline, and then makes it the new
 * baseline. m_SnapshotLock guards the baseline against the worker and the reset.
 */
using static TELDARA.ENUM.OfficeEnums;
using TELDARA.OFFICE.MyWord.Interface;
using System;
using System.Text;
using System.Threading;

namespace TELDARA.OFFICE.MyWord
{
    public class WordListenDocClass : WordClass, IListenDoc, IDisposable
    {
        public event EventHandler DocParagraphChange;

        StringBuilder m_SourceParagraphs = new StringBuilder();
        StringBuilder m_CurrentParagraphs = new StringBuilder();

        Thread thread_LoadDocument = null;
        readonly object m_SnapshotLock = new object();

        public WordListenDocClass()
        {

        }

        protected virtual void OnDocParagraphChange(object sender, EventArgs e)
        {
            if(DocParagraphChange!=null)
                DocParagraphChange(sender, e);
        }

        public StringBuilder SourceParagraphs
        {
            get
            {
                return m_SourceParagraphs;
            }
            set
            {
                m_SourceParagraphs = value;
            }
        }
        public StringBuilder CurrentParagraphs
        {
            get
            {
                return m_CurrentParagraphs;
            }
            set
            {
                m_CurrentParagraphs = value;
            }
        }


        /// <summary>
        /// Because this class re-implements IDisposable, the cast calls the explicit Dispose below,
        /// not WordClass.Dispose. That resets the snapshots and aborts the worker without closing
        /// any documents.
        /// </summary>
        public override void LoadDocument(string docFilePath, int parentHandle, System.Drawing.Rectangle rec, OfficeType type)
        {
            ((IDisposable)this).Dispose();
      
            base.LoadDocument(docFilePath, parentHandle, rec, type);
            
            // The Dispose call above always leaves the field null, so each load builds a new
            // Thread; a Thread object cannot be started twice.
            if (thread_LoadDocument == null)
                thread_LoadDocument = new Thread(new ThreadStart(DoWork));
            
            thread_LoadDocument.Start();
        }
        /// <summary>
        /// The base overload calls the virtual four-argument LoadDocument, which runs the override
        /// above, so this path resets again and also starts the worker.
        /// </summary>
        public override void LoadDocument(string docFilePath, OfficeType type)
        {
            ((IDisposable)this).Dispose();

            base.LoadDocument(docFilePath,type);
        }


        private void DoWork()
        {
            StringBuilder source = new StringBuilder();
            try
            {
                // Any failure while reading the text is swallowed, and the worker continues with
                // an empty snapshot.
                source.Append(this[OfficeType.ChindDocumment].ContentText);
            }
            catch
            {
            }
            lock (m_SnapshotLock)
            {
                // If Listen has already set a baseline, that baseline is kept. A worker left over
                // from a previous load no longer matches the field and does not overwrite it.
                if (m_SourceParagraphs == null && Thread.CurrentThread == thread_LoadDocument)
                    m_SourceParagraphs = source;
            }
        }

        public void Listen()
        {           
            m_CurrentParagraphs = new StringBuilder();

            m_CurrentParagraphs.Append(this[OfficeType.ChindDocumment].ContentText);
            
            // Throws if no ChindDocumment is loaded. Before the worker has stored a snapshot, the
            // current text becomes the baseline.
            StringBuilder source;
            lock (m_SnapshotLock)
            {
                if (m_SourceParagraphs == null)
                    m_SourceParagraphs = m_CurrentParagraphs;
                source = m_SourceParagraphs;
            }
            // The whole text is compared as a string. The event is raised with null sender and
            // args, and the new text then becomes the baseline, so each change is reported once.
            if (!source.ToString().Equals(m_CurrentParagraphs.ToString()))
            {
                OnDocParagraphChange(null,null);
                m_SourceParagraphs = m_CurrentParagraphs;            
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Clears both buffers and aborts the worker under the lock, so no snapshot can be stored
        /// between the reset and the next load.
        /// </summary>
        void IDisposable.Dispose()
        {
            lock (m_SnapshotLock)
            {
                m_SourceParagraphs = null;
                m_CurrentParagraphs = null;

                if (thread_LoadDocument != null)
                {
                    thread_LoadDocument.Abort();
                    thread_LoadDocument = null;
                }
            }
        }

        #endregion
    }

}
