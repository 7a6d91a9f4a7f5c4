/*
 * Defines the paragraph record used in outline views and an abstract base for loaders that bind a
 * document's paragraphs to a control and signal when they finish. ParagraphModel links to its
 * parent through ParentID and carries a Level and a node type. ToString returns Name, so controls
 * that show items by ToString display the name.
 */
using System;

using System.Windows.Forms;

using TELDARA.OFFICE.MyWord.Interface;
using TELDARA.ENUM;
using TELDARA.ENTITY.Interface;

namespace TELDARA.OFFICE.MyWord
{
    public class ParagraphModel : IBasicProperty
    {
        private string m_ID;

        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        private int m_Level;

        public int Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }
        private string m_Name;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        private string m_ParentID;

        public string ParentID
        {
            get { return m_ParentID; }
            set { m_ParentID = value; }
        }
        private OfficeEnums.TreeViewNodeType m_TreeViewNodeType;

        public OfficeEnums.TreeViewNodeType TreeViewNodeType
        {
            get { return m_TreeViewNodeType; }
            set { m_TreeViewNodeType = value; }
        }
        private string m_Remark;

        public string Remark
        {
            get { return m_Remark; }
            set { m_Remark = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }



    public abstract class DocumentParagraphsClass : IDocumentParagraphs, IDisposable
    {
        /// <summary>
        /// Takes the target as object, so each subclass decides which control types it accepts and
        /// how it casts them.
        /// </summary>
        public abstract void BindParagraphs(object control);


        #region IDocumentParagraphs 成员

        public event EventHandler RunWorkerCompleted;

        protected virtual void OnRunWorkerCompleted()
        {
            // Handlers receive null for both sender and event args and must not read from either.
            if (RunWorkerCompleted != null)
                RunWorkerCompleted(null, null);
        }
        #endregion

        #region IDbDispose 成员

        public abstract void Dispose();


        #endregion

    }
}
