/*
 * Holds one supplier's row in a bid-opening list, pairing each private field with a public
 * property that reads and writes it unchanged. The bid total appears three ways: as a decimal, as
 * plain text and as an encrypted string. Nothing here keeps them consistent, so the caller that
 * fills the object decides which are set. Unlike most neighbouring entities, it is not marked
 * Serializable.
 */
namespace ZENROVIA.Model
{
    /// <summary>
    /// 供应商开标一览
    /// </summary>
    public class T_4_BidOpen_List
    {
        /// <summary>
        /// 
        /// </summary>
        private string _UUID;

        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }
        /// <summary>
        /// 一览ID
        /// </summary>
        private string BidOpen_List_Id;
        /// <summary>
        /// Most properties here expose a field whose name differs only in case, for example
        /// BIDOPEN_LIST_ID over BidOpen_List_Id, and name-based mapping by reflection sees only the
        /// public upper-case name.
        /// </summary>
        public string BIDOPEN_LIST_ID
        {
            get { return BidOpen_List_Id; }
            set { BidOpen_List_Id = value; }
        }

        /// <summary>
        /// 项目ID
        /// </summary>
        private string Proj_Id;

        public string PROJ_ID
        {
            get { return Proj_Id; }
            set { Proj_Id = value; }
        }
        /// <summary>
        /// 包组ID
        /// </summary>
        private string PackGroup_Id;

        public string PACKGROUP_ID
        {
            get { return PackGroup_Id; }
            set { PackGroup_Id = value; }
        }
        /// <summary>
        /// 供应商名称
        /// </summary>
        private string Supply_Nm;

        public string SUPPLY_NM
        {
            get { return Supply_Nm; }
            set { Supply_Nm = value; }
        }
        /// <summary>
        /// 供应商联系人
        /// </summary>
        private string Supply_Contact;

        public string SUPPLY_CONTACT
        {
            get { return Supply_Contact; }
            set { Supply_Contact = value; }
        }
        /// <summary>
        /// 供应商联系方式
        /// </summary>
        private string Supply_Tel;

        public string SUPPLY_TEL
        {
            get { return Supply_Tel; }
            set { Supply_Tel = value; }
        }
        /// <summary>
        /// 凭证金额
        /// </summary>
        private decimal Prove_Money;

        /// <summary>
        /// PROVE_MONEY is a non-nullable decimal, so an unset amount reads as 0 and cannot be told
        /// apart from a real zero.
        /// </summary>
        public decimal PROVE_MONEY
        {
            get { return Prove_Money; }
            set { Prove_Money = value; }
        }
        /// <summary>
        /// 供应商投标状态
        /// </summary>
        private string BidTender_State;

        public string BIDTENDER_STATE
        {
            get { return BidTender_State; }
            set { BidTender_State = value; }
        }

        /// <summary>
        /// 供应商投标总额
        /// </summary>
        private decimal BidTender_Total;

        /// <summary>
        /// Also a decimal defaulting to 0. It is independent of BidTender_Total1 and
        /// BIDTENDER_TOTAL_ENCRYPT, so setting one does not update the others.
        /// </summary>
        public decimal BIDTENDER_TOTAL
        {
            get { return BidTender_Total; }
            set { BidTender_Total = value; }
        }

       
        /// <summary>
        /// 供应商投报金额（明文）
        /// </summary>
        private string bidTender_Total1;

        /// <summary>
        /// The only property whose name is not upper case. It returns the text stored in
        /// bidTender_Total1 unchanged.
        /// </summary>
        public string BidTender_Total1
        {
            get { return bidTender_Total1; }
            set { bidTender_Total1 = value; }
        }

        /// <summary>
        /// 供应商投报金额（密文）
        /// </summary>
        private string bidTender_Total_Encrypt;

        public string BIDTENDER_TOTAL_ENCRYPT
        {
            get { return bidTender_Total_Encrypt; }
            set { bidTender_Total_Encrypt = value; }
        }
        /// <summary>
        /// 供应商id
        /// </summary>
        private string Supply_Id;

        public string SUPPLY_ID
        {
            get { return Supply_Id; }
            set { Supply_Id = value; }
        }
    }
}
