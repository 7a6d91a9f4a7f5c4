/*
 * Holds one bid file record as string properties over m_-prefixed fields, plus an integer
 * Encryptstate. It is not marked Serializable, and its dates and state are kept as text, so no
 * parsing happens when values are assigned.
 */
namespace ZENROVIA.Model
{
    /// <summary>
    /// 表T_4_BidTender_File的实体类。
    /// </summary>
    public class T_4_BidTender_File
    {
        private string m_UUID;
        private string m_File_Id;
        private string m_Proj_Id;
        private string m_PackageGroup_Id;
        private string m_File_Url;
        /// <summary>
        /// Start and creation times are strings here, so sorting or comparing them works on the
        /// text and depends on the format the caller stores.
        /// </summary>
        private string m_Start_Date;
        /// <summary>
        /// File state is a free string, and nothing restricts it to a set of codes.
        /// </summary>
        private string m_File_State;
        private string m_Supply_Id;
        private string m_Create_Id;
        private string m_Create_Time;
        /// <summary>
        /// Explicitly initialised to 0, which matches the int default. An unset object therefore
        /// reports state 0, so an unset value cannot be told apart from a real 0.
        /// </summary>
        private int encryptstate = 0;
        /// <summary>
        /// 
        /// </summary>
        public string UUID
        {
            set { m_UUID = value; }
            get { return m_UUID; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string FILE_ID
        {
            set { m_File_Id = value; }
            get { return m_File_Id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string PROJ_ID
        {
            set { m_Proj_Id = value; }
            get { return m_Proj_Id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string PACKAGEGROUP_ID
        {
            set { m_PackageGroup_Id = value; }
            get { return m_PackageGroup_Id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string FILE_URL
        {
            set { m_File_Url = value; }
            get { return m_File_Url; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string START_DATE
        {
            set { m_Start_Date = value; }
            get { return m_Start_Date; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string FILE_STATE
        {
            set { m_File_State = value; }
            get { return m_File_State; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string SUPPLY_ID
        {
            set { m_Supply_Id = value; }
            get { return m_Supply_Id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string CREATE_ID
        {
            set { m_Create_Id = value; }
            get { return m_Create_Id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string CREATE_TIME
        {
            set { m_Create_Time = value; }
            get { return m_Create_Time; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int Encryptstate
        {
            // Stores any int, including negative values, with no range check.
            set { encryptstate = value; }
            get { return encryptstate; }
        }
    }
}
