/*
 * Holds one settings-tree entry as four plain string properties with no checks. WinFormSetting
 * links entries into a tree through ID and ParentID, shows Name as the node text and uses Remark
 * as the type name of the UserControl to create for that node.
 */
using TELDARA.ENTITY.Interface;

namespace TELDARA.CONTROLS.SystemSetting
{
    /// <summary>
    /// 系统设置实体类(实现了IBasicProperty接口)
    /// 该实体可以自动绑定树控
    /// </summary>
    public class SystemSettingEntity:IBasicProperty
    {
        #region 成员变量

        private string m_ID;


        private string m_ParentID;


        private string m_Name;


        private string m_Remark;

        #endregion

        #region 公共成员

        public string ID
        {
            get
            {
                return this.m_ID;
            }
            set
            {
                this.m_ID = value;
            }
        }

        /// <summary>
        /// An empty ParentID marks a root entry; BindItem asks for roots with string.Empty.
        /// </summary>
        public string ParentID
        {
            get
            {
                return this.m_ParentID;
            }
            set
            {
                this.m_ParentID = value;
            }
        }

        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                this.m_Name = value;
            }
        }

        /// <summary>
        /// Passed to the assembly loader as a type name when the node is clicked, and also stored
        /// as the tree node's Name.
        /// </summary>
        public string Remark
        {
            get
            {
                return this.m_Remark;
            }
            set
            {
                this.m_Remark = value;
            }
        }

        #endregion
    }
}
