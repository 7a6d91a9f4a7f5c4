/*
 * Holds one tender group's id, number and name together with a tender file's name and size, all as
 * plain strings; callers set and read the properties directly, and nothing here validates or links
 * them.
 */
namespace Off_Line_Tools.DORRIZA.Frm
{
    /// <summary>
    /// 招标组及招标文件信息
    /// </summary>
    public class TenderFileInfo
    {
        private string packgroupID;
        /// <summary>
        /// 招标组id
        /// </summary>
        public string PackgroupID
        {
            get { return packgroupID; }
            // Any value, including null or empty, is stored unchanged, and the same holds for
            // every setter below.
            set { packgroupID = value; }
        }

        private string packgroupNo;
        /// <summary>
        /// 招标组编号
        /// </summary>
        public string PackgroupNo
        {
            get { return packgroupNo; }
            set { packgroupNo = value; }
        }

        private string packgroupName;
        /// <summary>
        /// 招标组名称
        /// </summary>
        public string PackgroupName
        {
            get { return packgroupName; }
            set { packgroupName = value; }
        }

        private string tenderFileName;

        public string TenderFileName
        {
            get { return tenderFileName; }
            set { tenderFileName = value; }
        }

        /// <summary>
        /// The size is kept as text, so no unit or number format is enforced here; a reader must
        /// parse it before doing arithmetic.
        /// </summary>
        private string tenderFileSize;

        public string TenderFileSize
        {
            get { return tenderFileSize; }
            set { tenderFileSize = value; }
        }
    }
}
