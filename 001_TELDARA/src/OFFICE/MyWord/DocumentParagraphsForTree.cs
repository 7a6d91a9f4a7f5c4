/*
 * Splits a Word document into .doc files by outline headings and mirrors the heading hierarchy in
 * a TreeView. BindParagraphs records the view and its top node and starts DoWork on a background
 * thread. DoWork walks the paragraphs, adds a node for each heading through TreeView.Invoke, and
 * cuts the text into files under tmpFolder, with folders that follow the node's ancestors.
 * paragraphCache keeps the latest node per level, so GetParentTreeNode can find the parent when
 * the outline steps back up.
 */
using System;
using System.Windows.Forms;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using System.Threading;
using TELDARA.ENTITY.Interface;
using TELDARA.ENUM;
using Word = Microsoft.Office.Interop.Word;

namespace TELDARA.OFFICE.MyWord
{
    public class DocumentParagraphsForTree : DocumentParagraphsClass
    {
        private Word.Document doc;
        /// <summary>
        /// Latest node at each outline level, sorted by level; GetParentTreeNode prunes and
        /// searches it.
        /// </summary>
        private IDictionaryManager<int, TreeNode> paragraphCache = null;
        private TreeView m_TreeView = null;
        private TreeNode m_TreeNode = null;
        /// <summary>
        /// Most recent heading node; its text names the next file written and its level drives the
        /// choice of parent.
        /// </summary>
        private TreeNode oldParagraphNode = null;
        /// <summary>
        /// When set, headings without a parent go under this node instead of the top node.
        /// </summary>
        private TreeNode currentNode = null;
        private Thread t_LoadParagraph = null;
        private WordClass wc = null;
        private string currentName = string.Empty;

        public DocumentParagraphsForTree(Word.Document doc)
        {
            if (doc == null)
                throw new Exception("Word Document is null");

            this.doc = doc;
        }

        public TreeNode CurrentNode
        {
            get { return currentNode; }
            set { currentNode = value; }
        }

        /// <summary>
        /// Works only once per instance: the thread is created on the first call, and a Thread
        /// cannot be started twice. The control must be a TreeView whose handle exists, because
        /// DoWork calls Invoke on it.
        /// </summary>
        public override void BindParagraphs(object control)
        {
            m_TreeView = control as TreeView;
            m_TreeNode = m_TreeView.TopNode;

            if (paragraphCache == null)
                paragraphCache = new SortedListManager<int, TreeNode>();

            if (t_LoadParagraph == null)
                t_LoadParagraph = new Thread(DoWork);
            t_LoadParagraph.Start();

            if (wc == null)
                wc = new WordClass();
        }

        private void DoWork()
        {
            try
            {
                Word.Paragraph paragraph = null;
                int state = 0; //0为搜索新段落中，1找到段落位置，2解析文章中
                object oStart = null;
                object oEnd = null;
                int oldLevel = 0;
                Word.Range range;

                string fileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmpFolder");
                // Deletes earlier output under tmpFolder, so each run starts from an empty folder
                // tree.
                TELDARA.IO.FileDirectory.DirectoryInstance.Delete(fileName, true);

                foreach (Word.Paragraph item in doc.Paragraphs)
                {
                    // Outline levels 1 to 9 mark a heading; 0 is body text.
                    int level = GetOutlineLevel(item.OutlineLevel);
                    if (level > 0)//如果item是新段落的首段
                    {
                        ParagraphModel model = new ParagraphModel();
                        // Only a heading no deeper than the previous one cuts a section; a deeper
                        // heading after body text returns to state 1 and keeps oStart. With
                        // headings under top node T, the sequence A, body, B (level 2), body, C
                        // (level 1), body cuts from A's start to B's last body paragraph into
                        // T\A\B.doc, and the end writes C's section to T\C.doc.
                        if (state == 2 && level <= oldLevel)//开始复制前一段落的段落内容
                        {
                            #region 第一段落
                            oEnd = paragraph.Range.End;
                            range = doc.Range(ref oStart, ref oEnd);
                            // The section travels by clipboard: it is selected and copied in the
                            // source, pasted into the activated temporary document, and saved
                            // under that file name.
                            range.Select();
                            doc.Application.Selection.Copy();

                            string childFilePath = System.IO.Path.Combine(fileName, GetPath(oldParagraphNode));
                            TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(childFilePath);
                            string oldChildFileName = System.IO.Path.Combine(childFilePath, oldParagraphNode.Text + ".doc");
                            // Creates the file, or empties it, before it is loaded as the
                            // temporary document.
                            System.IO.Stream writeStream = new System.IO.FileStream(oldChildFileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                            writeStream.Close();
                            writeStream.Dispose();

                            wc.LoadDocument(oldChildFileName, OfficeEnums.OfficeType.TemporaryDocument);
                            wc[OfficeEnums.OfficeType.TemporaryDocument].Activate();
                            wc[OfficeEnums.OfficeType.TemporaryDocument].Paste();
                            wc[OfficeEnums.OfficeType.TemporaryDocument].SaveClose(oldChildFileName);
                            #endregion 第一段落

                            state = 0;
                        }
                        else if (state == 2)
                            state = 1;

                        if (state == 0)
                        {
                            // A section's range starts at its first heading and can span deeper
                            // headings until a cut.
                            oStart = item.Range.Start;
                            state = 1;
                        }

                        // A heading with no text after filtering gets no node, but it has already
                        // opened a section above and is not kept as the last paragraph.
                        string txt = TELDARA.SYSTEM.String.StringFilterInstance.FilterString(item.Range.Text);
                        if (txt.Equals(string.Empty))
                        {
                            continue;
                        }

                        model.Level = level;
                        model.Name = TELDARA.SYSTEM.String.StringFilterInstance.FilterString(item.Range.Text);
                        model.ID = Guid.NewGuid().ToString();

                        TreeNode node = new TreeNode();
                        node.Text = model.Name;
                        // Replaces the node at this level, so a heading that steps back up finds
                        // the most recent node at a shallower level.
                        if (!paragraphCache.ContainsKey(level))
                            paragraphCache.Add(level, node);
                        else
                            paragraphCache[level] = node;
                        var parentNode = GetParentTreeNode(model);

                        // Invoke waits for the UI thread to add the node, so its Parent and Tag
                        // are set before the next heading looks them up.
                        m_TreeView.Invoke(new ThreadStart(delegate
                        {
                            IBasicProperty currentEntity = null;
                            // A heading without a parent becomes a Folder under the bound top
                            // node, with that node's ID as ParentID; under currentNode it gets no
                            // ParentID or node type.
                            if (parentNode == null)
                            {
                                if (currentNode != null)
                                {
                                    node.Tag = model;
                                    currentNode.Nodes.Add(node);
                                }
                                else
                                {
                                    currentEntity = m_TreeNode.Tag as IBasicProperty;
                                    model.ParentID = currentEntity.ID;
                                    model.TreeViewNodeType = OfficeEnums.TreeViewNodeType.Folder;
                                    node.Tag = model;
                                    if (m_TreeNode != null)
                                        m_TreeNode.Nodes.Add(node);
                                    else
                                        m_TreeView.Nodes.Add(node);
                                }
                            }
                            else
                            {
                                // Any heading with a parent node is marked File and takes the
                                // parent's ID, including a same-level sibling of a heading that
                                // sits under the top node.
                                currentEntity = parentNode.Tag as IBasicProperty;
                                model.ParentID = currentEntity.ID;
                                model.TreeViewNodeType = OfficeEnums.TreeViewNodeType.File;
                                node.Tag = model;
                                parentNode.Nodes.Add(node);
                            }
                        }));
                        oldParagraphNode = node;
                        oldLevel = level;
                        paragraph = item;
                    }
                    else
                    {
                        // Empty lines, bare paragraph marks and Word end-of-cell marks are skipped
                        // and never become the section's last paragraph.
                        if (item.Range.Text.Equals(string.Empty) || item.Range.Text.Equals("\r") || item.Range.Text.Equals("\r\a"))
                        {
                            continue;
                        }
                        else
                        {
                            // Only real body text after a heading arms a cut; a heading followed
                            // only by deeper headings stays in state 1.
                            if (state == 1)
                            {
                                state = 2;
                            }
                        }
                        paragraph = item;
                    }
                }

                #region 最后一个段落
                // Writes the last open section. With no heading node or no kept paragraph this
                // throws, and the catch still reports completion.
                oEnd = paragraph.Range.End;
                range = doc.Range(ref oStart, ref oEnd);
                range.Select();
                doc.Application.Selection.Copy();

                string lastChildFilePath = System.IO.Path.Combine(fileName, GetPath(oldParagraphNode));
                TELDARA.IO.FileDirectory.DirectoryInstance.CreateDirectory(lastChildFilePath);
                string lastChildFileName = System.IO.Path.Combine(lastChildFilePath, oldParagraphNode.Text + ".doc");
                System.IO.Stream lastWriteStream = new System.IO.FileStream(lastChildFileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                lastWriteStream.Close();
                lastWriteStream.Dispose();

                wc.LoadDocument(lastChildFileName, OfficeEnums.OfficeType.TemporaryDocument);
                wc[OfficeEnums.OfficeType.TemporaryDocument].Activate();
                wc[OfficeEnums.OfficeType.TemporaryDocument].Paste();
                wc[OfficeEnums.OfficeType.TemporaryDocument].SaveClose(lastChildFileName);
                #endregion 最后一个段落

                // After the last file, clears the helper's temporary document and quits its
                // application.
                wc.ClearDocument(OfficeEnums.OfficeType.TemporaryDocument);
                wc.Quit();

                OnRunWorkerCompleted();
            }
            catch (Exception ex)
            {
                // A failure ends the walk, and the caller still hears that it is over.
                TELDARA.LOG.TextLog.Instance.WriteDebugLog(ex.Message);
                OnRunWorkerCompleted();
            }
        }

        /// <summary>
        /// Body text and any unlisted value map to 0.
        /// </summary>
        private int GetOutlineLevel(Word.WdOutlineLevel level)
        {
            switch (level)
            {
                case Word.WdOutlineLevel.wdOutlineLevel1:
                    return 1;
                case Word.WdOutlineLevel.wdOutlineLevel2:
                    return 2;
                case Word.WdOutlineLevel.wdOutlineLevel3:
                    return 3;
                case Word.WdOutlineLevel.wdOutlineLevel4:
                    return 4;
                case Word.WdOutlineLevel.wdOutlineLevel5:
                    return 5;
                case Word.WdOutlineLevel.wdOutlineLevel6:
                    return 6;
                case Word.WdOutlineLevel.wdOutlineLevel7:
                    return 7;
                case Word.WdOutlineLevel.wdOutlineLevel8:
                    return 8;
                case Word.WdOutlineLevel.wdOutlineLevel9:
                    return 9;
                case Word.WdOutlineLevel.wdOutlineLevelBodyText:
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// A deeper heading goes under the previous one and an equal one beside it. When the
        /// outline steps back up, cached levels deeper than the new heading are dropped and the
        /// nearest shallower node is the parent: with cache {1:A, 2:N, 3:X} for a new level 2
        /// heading N, key 3 goes and level 1 gives A. A level 1 heading gets null.
        /// </summary>
        private TreeNode GetParentTreeNode(ParagraphModel currentParagraph)
        {
            if (oldParagraphNode == null)
                return null;

            ParagraphModel oldParagraph = oldParagraphNode.Tag as ParagraphModel;
            if (currentParagraph.Level > oldParagraph.Level)
                return oldParagraphNode;
            else
                if (currentParagraph.Level == oldParagraph.Level)
                    return oldParagraphNode.Parent;

            int level = currentParagraph.Level;

            // Stepping i back after Remove keeps the index on the entry that moved into place.
            for (int i = 0; i < paragraphCache.Keys.Count; i++)
            {
                if (paragraphCache.Keys[i] > level)
                {
                    paragraphCache.Remove(paragraphCache.Keys[i]);
                    i--;
                }
            }

            for (int i = level - 1; i > 0; i--)
            {
                if (paragraphCache.ContainsKey(i))
                {
                    TreeNode item = paragraphCache[i];
                    if (item != null)
                        return item;
                }
            }
            return null;
        }

        private TreeNode GetTreeNodeByID(TreeNodeCollection parentNodes, string id)
        {
            TreeNode tn = null;

            foreach (TreeNode item in parentNodes)
            {
                tn = GetTreeNodeByID(item.Nodes, id);

                ParagraphModel pm = item.Tag as ParagraphModel;
                if (pm.ID.Equals(id))
                    return item;
            }

            return tn;
        }

        /// <summary>
        /// Aborts a walk still in progress; the files and nodes made so far remain.
        /// </summary>
        public override void Dispose()
        {
            oldParagraphNode = null;
            if (paragraphCache != null)
            {
                paragraphCache.Clear();
                paragraphCache = null;
            }
            if (t_LoadParagraph != null)
            {
                t_LoadParagraph.Abort();
                t_LoadParagraph = null;
            }
        }

        /// <summary>
        /// Builds the folder path from the node's ancestors only, root first; the node's own text
        /// becomes the file name. For A &gt; B &gt; C the path is "A\B" (with the platform's
        /// separator).
        /// </summary>
        private string GetPath(TreeNode oldParagraphNode)
        {
            string path = string.Empty;

            TreeNode parentNode = oldParagraphNode;
            // When headings hang under the view's top node T, T's text is the first folder, e.g.
            // T\A for a heading B under A.
            while (parentNode != null && parentNode.Parent != null)
            {
                parentNode = parentNode.Parent;
                path = System.IO.Path.Combine(parentNode.Text, path);
            }

            return path;
        }
    }
}
