/*
 * Holds seven string values, each declared as a private field just above the upper-case property
 * that exposes it, with no logic or checks.
 */
namespace ZENROVIA.Model
{
    public class T_3_Supply_Sign
    {
        /// <summary>
        /// The field Packgroup_id and the property PACKGROUP_ID differ only in case, which C#
        /// allows because names are case-sensitive; inside the class, writing one name instead of
        /// the other goes through the property rather than the field directly, or the reverse, and
        /// the same holds for every pair below.
        /// </summary>
        private string Packgroup_id;

        public string PACKGROUP_ID
        {
            get { return Packgroup_id; }
            set { Packgroup_id = value; }
        }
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
        /// SIGN_DATE is text, so no date format is checked, and comparing two values compares
        /// characters rather than times.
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
