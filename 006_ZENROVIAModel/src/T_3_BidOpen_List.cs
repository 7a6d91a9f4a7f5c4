/*
 * Holds one row of string, decimal and text-flag values keyed by UUID, with upper-case properties
 * over mixed-case fields. It has no [Serializable] attribute, so runtime binary serialization
 * rejects it.
 */
namespace ZENROVIA.Model
{
   public class T_3_BidOpen_List
    {
        /// <summary>
        /// These private fields share names with the upper-case properties except for case, so
        /// inside the class Proj_Id is the field and PROJ_ID is the property. Because C# is
        /// case-sensitive, both names can coexist.
        /// </summary>
        private string _UUID,  BidOpen_List_Id, Proj_Id, PackGroup_Id, Supply_Nm, Supply_Contact, Supply_Tel;
        /// <summary>
        /// decimal defaults to 0, so a PROVE_MONEY that was never set cannot be told apart from an
        /// explicit zero.
        /// </summary>
        private decimal Prove_Money;
        private string BidTender_State;
        /// <summary>
        /// The total is kept three ways: BIDTENDER_TOTAL as a decimal, BidTender_Total1 as text and
        /// BIDTENDER_TOTAL_ENCRYPT as text. Setting one does not update the others.
        /// </summary>
        private decimal BidTender_Total;
        private string bidTender_Total1;
        private string bidTender_Total_Encrypt;

        public string BIDTENDER_TOTAL_ENCRYPT
        {
            get { return bidTender_Total_Encrypt; }
            set { bidTender_Total_Encrypt = value; }
        }

        public string BidTender_Total1
        {
            get { return bidTender_Total1; }
            set { bidTender_Total1 = value; }
        }
        private string Supply_Id;
 
        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }

        public string BIDOPEN_LIST_ID
        {
            get { return BidOpen_List_Id; }
            set { BidOpen_List_Id = value; }
        }

        public string PROJ_ID
        {
            get { return Proj_Id; }
            set { Proj_Id = value; }
        }

        public string PACKGROUP_ID
        {
            get { return PackGroup_Id; }
            set { PackGroup_Id = value; }
        }

        public string SUPPLY_NM
        {
            get { return Supply_Nm; }
            set { Supply_Nm = value; }
        }

        public string SUPPLY_CONTACT
        {
            get { return Supply_Contact; }
            set { Supply_Contact = value; }
        }

        public string SUPPLY_TEL
        {
            get { return Supply_Tel; }
            set { Supply_Tel = value; }
        }

        public decimal PROVE_MONEY
        {
            get { return Prove_Money; }
            set { Prove_Money = value; }
        }

        public string BIDTENDER_STATE
        {
            get { return BidTender_State; }
            set { BidTender_State = value; }
        }

        public decimal BIDTENDER_TOTAL
        {
            get { return BidTender_Total; }
            set { BidTender_Total = value; }
        }

        public string SUPPLY_ID
        {
            get { return Supply_Id; }
            set { Supply_Id = value; }
        }
    }
}
