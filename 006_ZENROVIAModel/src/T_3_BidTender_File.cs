/*
 * Holds ten string values plus an integer flag for one file row, with upper-case properties that
 * pass straight through to m_ fields. It carries no [Serializable] attribute.
 */
namespace ZENROVIA.Model
{
    public class T_3_BidTender_File
    {
        /// <summary>
        /// These explicit null initializers match the defaults C# already applies, so removing them
        /// changes nothing.
        /// </summary>
        private string m_UUID = null;
        private string m_File_Id = null;
        private string m_Proj_Id = null;
        private string m_PackageGroup_Id = null;
        private string m_File_Url = null;
        /// <summary>
        /// START_DATE and CREATE_TIME are strings, so their format is fixed only by whoever sets
        /// them.
        /// </summary>
        private string m_Start_Date = null;
        private string m_File_State = null;
        private string m_Supply_Id = null;
        private string m_Create_Id = null;
        private string m_Create_Time = null;
        public string UUID { get { return m_UUID; } set { m_UUID = value; } }
        public string FILE_ID { get { return m_File_Id; } set { m_File_Id = value; } }
        public string PROJ_ID { get { return m_Proj_Id; } set { m_Proj_Id = value; } }
        public string PACKAGEGROUP_ID { get { return m_PackageGroup_Id; } set { m_PackageGroup_Id = value; } }
        public string FILE_URL { get { return m_File_Url; } set { m_File_Url = value; } }
        public string START_DATE { get { return m_Start_Date; } set { m_Start_Date = value; } }
        public string FILE_STATE { get { return m_File_State; } set { m_File_State = value; } }
        public string SUPPLY_ID { get { return m_Supply_Id; } set { m_Supply_Id = value; } }
        public string CREATE_ID { get { return m_Create_Id; } set { m_Create_Id = value; } }
        public string CREATE_TIME { get { return m_Create_Time; } set { m_Create_Time = value; } }

        /// <summary>
        /// Encryptstate starts at 0 and accepts any int. Nothing in this class acts on its value,
        /// so its meaning comes only from what callers store.
        /// </summary>
        private int encryptstate = 0;
        public int Encryptstate
        {
            get { return encryptstate; }
            set { encryptstate = value; }
        }
    }
}
