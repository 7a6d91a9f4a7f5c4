/*
 * Plain data class that implements IBasicProperty with four string properties over private fields.
 * Each property starts as null and keeps exactly what is set, with no checks; ParagraphXml adds
 * and updates instances of it.
 */
using TELDARA.ENTITY.Interface;

namespace TELDARA.OFFICE.MyWord
{
    public class ParagraphXmlEntity : IBasicProperty
    {
        #region IBasicProperty Members
        private string iD;

        public string ID
        {
            get { return iD; }
            set { iD = value; }
        }
        private string parentID;

        public string ParentID
        {
            get { return parentID; }
            set { parentID = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string remark;

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        #endregion
    }
}
