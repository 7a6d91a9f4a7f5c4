/*
 * Holds one contract row as a serializable object whose properties store values in private fields
 * with no checks. Delivery, return and repair periods are each split into an int? amount and a
 * separate unit string. The validity window is a pair of nullable dates, so interpreting and
 * validating these falls to the code using the object. Nothing here keeps related values, such as
 * Brand_Id and Brand_Cn_Nm, in agreement.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// 表T_4_Pact的实体类。
    /// </summary>
    [Serializable]
    public partial class T_4_Pact
    {
        /// <summary>
        /// Leaves strings, nullable ints and nullable dates null, so an unset period or date can be
        /// told apart from 0 or DateTime.MinValue.
        /// </summary>
        public T_4_Pact()
        { }
        #region Model
        private string _uuid;
        private string _pact_id;
        private string _proj_id;
        private string _agent_id;
        /// <summary>
        /// Pact_Supply_Id and Pact_Supply_Nm are separate strings, and changing one does not update
        /// the other.
        /// </summary>
        private string _pact_supply_id;
        private string _brand_id;
        private string _pact_supply_nm;
        private string _service_promise;
        /// <summary>
        /// ValidDate_Begin and ValidDate_End are set independently. No check keeps the end after
        /// the begin, and either may stay null.
        /// </summary>
        private DateTime? _validdate_begin;
        private DateTime? _validdate_end;
        /// <summary>
        /// Purchase_No is a string, so leading zeros or letters are kept as given.
        /// </summary>
        private string _purchase_no;
        private string _items_nm;
        private string _brand_cn_nm;
        /// <summary>
        /// Goods_Discount is a nullable int, so fractional values cannot be stored here; a caller
        /// holding 9.5 must round or scale it before assigning.
        /// </summary>
        private int? _goods_discount;
        /// <summary>
        /// Each period pairs a number with a unit string, for example Deliver_ValidDate 30 with its
        /// Deliver_ValidDate_Unit text. The number means nothing without its unit, and the two
        /// setters do not check each other.
        /// </summary>
        private int? _deliver_validdate;
        private string _deliver_validdate_unit;
        private int? _return_validdate;
        private string _return_validdate_unit;
        private int? _repair_validdate;
        private string _repair_validdate_unit;
        /// <summary>
        /// Contract content is a single string with no length limit in this class.
        /// </summary>
        private string _pact_content;
        /// <summary>
        /// State is free text, with no fixed set of codes in this class.
        /// </summary>
        private string _state;
        private DateTime? _upsize_ts;
        /// <summary>
        /// 
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Pact_Id
        {
            set { _pact_id = value; }
            get { return _pact_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Agent_Id
        {
            set { _agent_id = value; }
            get { return _agent_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Pact_Supply_Id
        {
            set { _pact_supply_id = value; }
            get { return _pact_supply_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Brand_Id
        {
            set { _brand_id = value; }
            get { return _brand_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Pact_Supply_Nm
        {
            set { _pact_supply_nm = value; }
            get { return _pact_supply_nm; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Service_Promise
        {
            set { _service_promise = value; }
            get { return _service_promise; }
        }
        /// <summary>
        /// 
        /// </summary>
        public DateTime? ValidDate_Begin
        {
            set { _validdate_begin = value; }
            get { return _validdate_begin; }
        }
        /// <summary>
        /// 
        /// </summary>
        public DateTime? ValidDate_End
        {
            set { _validdate_end = value; }
            get { return _validdate_end; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Purchase_No
        {
            set { _purchase_no = value; }
            get { return _purchase_no; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Items_Nm
        {
            set { _items_nm = value; }
            get { return _items_nm; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Brand_Cn_Nm
        {
            set { _brand_cn_nm = value; }
            get { return _brand_cn_nm; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int? Goods_Discount
        {
            set { _goods_discount = value; }
            get { return _goods_discount; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int? Deliver_ValidDate
        {
            set { _deliver_validdate = value; }
            get { return _deliver_validdate; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Deliver_ValidDate_Unit
        {
            set { _deliver_validdate_unit = value; }
            get { return _deliver_validdate_unit; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int? Return_ValidDate
        {
            set { _return_validdate = value; }
            get { return _return_validdate; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Return_ValidDate_Unit
        {
            set { _return_validdate_unit = value; }
            get { return _return_validdate_unit; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int? Repair_ValidDate
        {
            set { _repair_validdate = value; }
            get { return _repair_validdate; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Repair_ValidDate_Unit
        {
            set { _repair_validdate_unit = value; }
            get { return _repair_validdate_unit; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Pact_Content
        {
            set { _pact_content = value; }
            get { return _pact_content; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string State
        {
            set { _state = value; }
            get { return _state; }
        }
        #endregion Model

    }
}
