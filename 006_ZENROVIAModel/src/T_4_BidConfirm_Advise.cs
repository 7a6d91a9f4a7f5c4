/*
 * Holds one row of values about a supplier's item in a bid as a serializable object, whose
 * properties each read and write a private field unchanged. Codes, discounts and identifiers are
 * kept as strings, so any parsing or range checks fall to the code that fills or reads the object.
 * Only Create_Date has a value type.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// T_4_BidConfirm_Advise:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class T_4_BidConfirm_Advise
    {
        /// <summary>
        /// Leaves the string fields null and Create_Date at DateTime.MinValue, because DateTime is
        /// a non-nullable struct.
        /// </summary>
        public T_4_BidConfirm_Advise()
        { }
        #region Model
        private string _uuid;
        private string _supply_id;
        private string _proj_id;
        /// <summary>
        /// Spelled Proj_Itmes_Id in both field and property, while the discount entity uses
        /// Proj_Items_Id, so name-based copying between the two will not pair these up.
        /// </summary>
        private string _proj_itmes_id;
        private string _supply_nm;
        /// <summary>
        /// AdviseState is a string code, not an enum, so a value outside the codes in its summary
        /// is stored without complaint, and comparisons must use the exact text, such as "1".
        /// </summary>
        private string _advisestate;
        private string _item_no;
        private string _price_level_id;
        private string _packgroup_nm;
        /// <summary>
        /// The discount is text, so a value such as "0.95" is kept exactly as entered and is not
        /// validated as a number here.
        /// </summary>
        private string _bidtender_discount;
        private string _bidtender_brand_nm;
        private string _bidtender_brand_id;
        private string _discount_info_id;
        /// <summary>
        /// Non-nullable, so an object built without setting this reports DateTime.MinValue, which
        /// persistence code would pass on as a real date unless it checks for it.
        /// </summary>
        private DateTime _create_date;
        private string _create_id;
        /// <summary>
        /// 
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 供应商Id
        /// </summary>
        public string Supply_Id
        {
            set { _supply_id = value; }
            get { return _supply_id; }
        }
        /// <summary>
        /// 项目Id
        /// </summary>
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 物品Id
        /// </summary>
        public string Proj_Itmes_Id
        {
            set { _proj_itmes_id = value; }
            get { return _proj_itmes_id; }
        }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string Supply_Nm
        {
            set { _supply_nm = value; }
            get { return _supply_nm; }
        }
        /// <summary>
        /// 中标确认建议状态（0未处理 1已废标 2额定侧重）
        /// </summary>
        public string AdviseState
        {
            set { _advisestate = value; }
            get { return _advisestate; }
        }
        /// <summary>
        /// 物品标记
        /// </summary>
        public string Item_No
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 产品等级Id
        /// </summary>
        public string Price_Level_Id
        {
            set { _price_level_id = value; }
            get { return _price_level_id; }
        }
        /// <summary>
        /// 包组名称
        /// </summary>
        public string Packgroup_Nm
        {
            set { _packgroup_nm = value; }
            get { return _packgroup_nm; }
        }
        /// <summary>
        /// 投标优惠
        /// </summary>
        public string Bidtender_Discount
        {
            set { _bidtender_discount = value; }
            get { return _bidtender_discount; }
        }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string Bidtender_Brand_Nm
        {
            set { _bidtender_brand_nm = value; }
            get { return _bidtender_brand_nm; }
        }
        /// <summary>
        /// 品牌数据字典ID
        /// </summary>
        public string Bidtender_Brand_Id
        {
            set { _bidtender_brand_id = value; }
            get { return _bidtender_brand_id; }
        }
        /// <summary>
        /// 优惠率Id
        /// </summary>
        public string Discount_Info_Id
        {
            set { _discount_info_id = value; }
            get { return _discount_info_id; }
        }
        /// <summary>
        /// Create_Date
        /// </summary>
        public DateTime Create_Date
        {
            set { _create_date = value; }
            get { return _create_date; }
        }
        /// <summary>
        /// Create_Id
        /// </summary>
        public string Create_Id
        {
            set { _create_id = value; }
            get { return _create_id; }
        }
        #endregion Model

    }
}
