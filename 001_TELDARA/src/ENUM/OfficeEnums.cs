namespace TELDARA.ENUM
{
    /// <summary>
    /// Only a holder for the nested enums below.
    /// </summary>
    public class OfficeEnums
    {
        public OfficeEnums()
        {
        }
        /// <summary>
        /// 办公类型
        /// </summary>
        public enum OfficeType
        {
            ParentDocument,
            ChindDocumment,
            TemporaryDocument,
            // Names the screens use: the document a screen shows and edits, the target of a merge, the part merged in.
            Document = ChindDocumment, Current = ChindDocumment, Parent = ChindDocumment, Word = ChindDocumment, OfficeWord = ChindDocumment, ST_Word = ChindDocumment,
            Main = ParentDocument,
            Child = TemporaryDocument, Other = TemporaryDocument,
        }
        /// <summary>
        /// 段落对齐方式
        /// </summary>
        public enum ParagraphAlignment
        {
            Left,
            Middle,
            Right
        }
        /// <summary>
        /// 段落级别 TOC字串级别
        /// </summary>
        public enum ParagraphLevel
        {
            /// <summary>
            /// The levels map to table-of-contents depth, with Level0 as the top.
            /// </summary>
            Level0,
            Level1,
            Level2,
            Level3,
            Level4,
            Level5,
            Level6,
            Level7,
            Level8,
            Level9
        }
        /// <summary>
        /// 树控加载的类型
        /// </summary>
        public enum TreeViewNodeType
        {
            /// <summary>
            /// 只加载文件夹
            /// </summary>
            Folder,
            /// <summary>
            /// 只加载文件
            /// </summary>
            File,
            /// <summary>
            /// 加载文件夹及文件
            /// </summary>
            FolderAndFile
        }
    }
}
