/*
 * Holds one supplier's sign-up for a procurement project as a plain data object: the project ID,
 * the signed-up packages, the supplier's ID and name, the authorizing person's contact details,
 * and a submission state. Every property reads and writes its own private field with no checks, so
 * any value, null included, is stored as given.
 */
namespace ZENROVIA.Model
{
    /// <summary>
    /// 记录签收的采购包及供应商
    /// </summary>
    public class T_3_BID_SIGNUP
    {
        /// <summary>
        /// Leaves every field null, including SIGN_STATE, so a new instance holds neither of the
        /// two documented state codes until one is assigned.
        /// </summary>
        public T_3_BID_SIGNUP() { }

        private string m_UUID;
        /// <summary>
        ///uuid 
        /// </summary>
        public string UUID
        {
            get { return m_UUID; }
            set { m_UUID = value; }
        }
        private string m_SIGN_ID;
        /// <summary>
        ///签收ID 
        /// </summary>
        public string SIGN_ID
        {
            get { return m_SIGN_ID; }
            set { m_SIGN_ID = value; }
        }
        private string m_PROJ_ID;
        /// <summary>
        ///采购项目ID 
        /// </summary>
        public string PROJ_ID
        {
            get { return m_PROJ_ID; }
            set { m_PROJ_ID = value; }
        }
        private string m_SIGN_PACKS;
        /// <summary>
        ///签收的任务ID 
        /// </summary>
        public string SIGN_PACKS
        {
            // SIGN_PACKS is one string rather than a collection, and the setter stores it
            // unchanged, so any format for listing several packages is up to the callers.
            get { return m_SIGN_PACKS; }
            set { m_SIGN_PACKS = value; }
        }
        private string m_SUPPLY_ID;
        /// <summary>
        ///供应商ID 
        /// </summary>
        public string SUPPLY_ID
        {
            get { return m_SUPPLY_ID; }
            set { m_SUPPLY_ID = value; }
        }
        private string m_SUPPLY_NM;
        /// <summary>
        ///供应商名称 
        /// </summary>
        public string SUPPLY_NM
        {
            get { return m_SUPPLY_NM; }
            set { m_SUPPLY_NM = value; }
        }
        private string m_AUTH_PERSON;
        /// <summary>
        ///授权人姓名 
        /// </summary>
        public string AUTH_PERSON
        {
            get { return m_AUTH_PERSON; }
            set { m_AUTH_PERSON = value; }
        }

        private string m_AUTH_PERSON_TEL;
        /// <summary>
        ///授权人联系电话 
        /// </summary>
        public string AUTH_PERSON_TEL
        {
            get { return m_AUTH_PERSON_TEL; }
            set { m_AUTH_PERSON_TEL = value; }
        }
        private string m_SIGN_STATE;
        /// <summary>
        ///状态 1：已提交；0：未提交 
        /// </summary>
        public string SIGN_STATE
        {
            get { return m_SIGN_STATE; }
            set { m_SIGN_STATE = value; }
        }

       
   }        

}
