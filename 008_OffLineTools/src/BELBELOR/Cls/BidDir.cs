/*
 * Holds one bid announcement directory entry as plain string fields and exposes it through
 * IBasicProperty, so code written against that interface sees it as a node with an identifier, a
 * parent and a name. ID maps to the directory id and ParentID to the parent directory id. UUID is
 * a separate value and ID does not use it. No property checks or converts its value.
 */
using ZENROVIA.BLL;
using TELDARA.ENTITY.Interface;
using TELDARA.OFFICE.MyWord;
using ZENROVIA.Model;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 公告目录类
    /// </summary>
    public class BidDir : IBasicProperty
    {
        private string m_UUID;
        private string m_Dir_ID;
        private string m_Parent_Dir_ID;
        private string m_If_Word;
        private string m_Dir_Attr;
        private string m_Node_Attr;
        private string m_Dir_Url;
        private string m_Dir_Remark;
        private string m_If_Bidtender_file;
        /// <summary>
        /// 标识符
        /// </summary>
        public string ID
        {
            // ID reads and writes m_Dir_ID, not m_UUID, so two entries with different UUIDs and
            // the same directory id report the same ID.
            get { return m_Dir_ID; }
            set { m_Dir_ID = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            // Name and Remark share m_Dir_Remark. Setting Name to "A" makes Remark return "A" as
            // well, and whichever setter runs last wins.
            get { return m_Dir_Remark; }
            set { m_Dir_Remark = value; }
        }
        /// <summary>
        /// 父类标识
        /// </summary>
        public string ParentID
        {
            get { return m_Parent_Dir_ID; }
            set { m_Parent_Dir_ID = value; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Remark
        {
            get { return m_Dir_Remark; }
            set { m_Dir_Remark = value; }
        }
        /// <summary>
        /// UUID
        /// </summary>
        public string UUID
        {
            get { return m_UUID; }
            set { m_UUID = value; }
        }

        /// <summary>
        /// 是否文档类型(值为0或者1)
        /// </summary>
        public string If_Word
        {
            // The value is stored as a string, so any text is accepted; the 0 or 1 in the summary
            // is not enforced here.
            get { return m_If_Word; }
            set { m_If_Word = value; }
        }
        /// <summary>
        /// 文档属性
        /// </summary>
        public string Dir_Attr
        {
            get { return m_Dir_Attr; }
            set { m_Dir_Attr = value; }
        }
        /// <summary>
        /// 节点属性
        /// </summary>
        public string Node_Attr
        {
            get { return m_Node_Attr; }
            set { m_Node_Attr = value; }
        }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string Dir_Url
        {
            get { return m_Dir_Url; }
            set { m_Dir_Url = value; }
        }
        /// <summary>
        /// 是否招标公告
        /// </summary>
        public string If_Bidtender_file
        {
            get { return m_If_Bidtender_file; }
            set { m_If_Bidtender_file = value; }
        }
    }
}
