/*
 * Holds one supplier sign-in row as upper-case string properties over differently cased private
 * fields, with no checks. It is not marked Serializable.
 */
namespace ZENROVIA.Model
{
    /// <summary>
    /// 供应商签到模型
    /// </summary>
    public class T_4_Supply_Sign
    {
        private string Packgroup_id;

        public string PACKGROUP_ID
        {
            get { return Packgroup_id; }
            set { Packgroup_id = value; }
        }
        /// <summary>
        /// The field is spelled UUid and exposed as UUID, and name-based mapping sees only the
        /// property.
        /// </summary>
        private string UUid;

        public string UUID
        {
            get { return UUid; }
            set { UUid = value; }
        }
        private string Supply_Id;

        public string SUPPLY_ID
        {
            get { return Supply_Id; }
            set { Supply_Id = value; }
        }
        private string Proj_Id;

        public string PROJ_ID
        {
            get { return Proj_Id; }
            set { Proj_Id = value; }
        }
        /// <summary>
        /// The sign date is text, so ordering or comparing it depends on the format stored.
        /// </summary>
        private string Sign_Date;

        public string SIGN_DATE
        {
            get { return Sign_Date; }
            set { Sign_Date = value; }
        }
        private string Sign_State;

        public string SIGN_STATE
        {
            get { return Sign_State; }
            set { Sign_State = value; }
        }
        private string Remarks;

        public string REMARKS
        {
            get { return Remarks; }
            set { Remarks = value; }
        }
    }
}
