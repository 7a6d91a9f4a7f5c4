/*
 * Plain holder of five strings, each property returning and storing its m_ field with no checks or
 * links between them.
 */
namespace ZENROVIA.Model
{
    /// <summary>
    /// T_3_Purchase_File_Volume:实体类
    /// </summary>
    public class T_3_Purchase_File_Volume
    {
        /// <summary>
        /// This class has no [Serializable] attribute, unlike most classes here, so BinaryFormatter
        /// refuses its instances.
        /// </summary>
        private string m_UUID;
        private string m_PurchaseFile_Id;
        private string m_Proj_Id;
        private string m_PackGroup_Id;
        private string m_Vol_Name;

        public string UUID
        {
            get { return m_UUID; }
            set { m_UUID = value; }
        }
        public string PurchaseFile_Id
        {
            get { return m_PurchaseFile_Id; }
            set { m_PurchaseFile_Id = value; }
        }
        public string Proj_Id
        {
            get { return m_Proj_Id; }
            set { m_Proj_Id = value; }
        }
        public string PackGroup_Id
        {
            get { return m_PackGroup_Id; }
            set { m_PackGroup_Id = value; }
        }
        public string Vol_Name
        {
            get { return m_Vol_Name; }
            set { m_Vol_Name = value; }
        }
    }
}
