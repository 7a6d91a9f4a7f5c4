/*
 * Serializable row of string values keyed by Supply_Id, Proj_Id and Proj_Itmes_Id, plus two
 * auto-properties. Every property stores and returns its value as given, with no checks, no
 * conversion and no link between fields. Runtime serialization writes fields by name, including
 * the hidden backing fields of BoolbrandNm and IsMessage, so renaming a field or turning an
 * auto-property into a manual one changes the serialized form.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 供应商报价初审表
    /// </summary>
    [Serializable]
    public class T_4_DisCount_Review
    {
        private string _uuid;
        private string _supply_id;
        private string _proj_id;
        private string _proj_itmes_id;
        private string _supply_nm;
        private string _item_no;
        /// <summary>
        /// Price_Level_Id and Item_No are strings, so numeric-looking values sort as text and "10"
        /// sorts before "9".
        /// </summary>
        private string _price_level_id;
        private string _packgroup_nm;
        /// <summary>
        /// _bidtender_discount and _bidTenderDiscount_A are separate strings, so setting
        /// Bidtender_Discount leaves Bidtender_Discount_A unchanged, and the reverse also holds.
        /// </summary>
        private string _bidtender_discount;
        private string _bidtender_brand_nm;
        private string _bidtender_brand_id;
        private string _discount_info_id;
        /// <summary>
        /// Create_Date is a string in this class but a DateTime in T_4_DisCount_Review_Total, so
        /// copying between them needs a parse or format step. An unparsable string fails at that
        /// step, not here.
        /// </summary>
        private string _create_date;
        private string _create_id;
        /// <summary>
        /// Review_Sugges accepts text of any length, and no limit is applied here.
        /// </summary>
        private string _review_sugges;
        /// <summary>
        /// IsPass is text, not bool, so callers must agree on the exact marker strings. Ordinary
        /// string equality is case- and whitespace-sensitive.
        /// </summary>
        private string _ispass;
        
        /// <summary>
        /// BoolbrandNm holds a string and starts null. IsMessage starts false, so an unset flag
        /// cannot be told apart from an explicit false.
        /// </summary>
        public string BoolbrandNm { get; set; }
        public bool IsMessage { get; set; }

        private string _bidTenderDiscount_A;

        public string Bidtender_Discount_A
        {
            set { _bidTenderDiscount_A = value; }
            get { return _bidTenderDiscount_A; }
        }
    
        /// <summary>
        /// 构造函数
        /// </summary>
        public T_4_DisCount_Review()
        { }

        /// <summary>
        /// UUID对应的属性
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 供应商Id对应的属性
        /// </summary>
        public string Supply_Id
        {
            set { _supply_id = value; }
            get { return _supply_id; }
        }
        /// <summary>
        /// 项目Id对应的属性
        /// </summary>
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 项目品目Id对应的属性
        /// </summary>
        public string Proj_Itmes_Id
        {
            set { _proj_itmes_id = value; }
            get { return _proj_itmes_id; }
        }
        /// <summary>
        /// 供应商名称对应的属性
        /// </summary>
        public string Supply_Nm
        {
            set { _supply_nm = value; }
            get { return _supply_nm; }
        }
        /// <summary>
        /// 品目对应的属性
        /// </summary>
        public string Item_No
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 品目级别Id对应的属性
        /// </summary>
        public string Price_Level_Id
        {
            set { _price_level_id = value; }
            get { return _price_level_id; }
        }
        /// <summary>
        /// 标包名称对应的属性
        /// </summary>
        public string Packgroup_Nm
        {
            set { _packgroup_nm = value; }
            get { return _packgroup_nm; }
        }
        /// <summary>
        /// 对应的属性
        /// </summary>
        public string Bidtender_Discount
        {
            set { _bidtender_discount = value; }
            get { return _bidtender_discount; }
        }
        /// <summary>
        /// 投标品牌名称对应的属性
        /// </summary>
        public string Bidtender_Brand_Nm
        {
            set { _bidtender_brand_nm = value; }
            get { return _bidtender_brand_nm; }
        }
        /// <summary>
        /// 投标品牌Id对应的属性
        /// </summary>
        public string Bidtender_Brand_Id
        {
            set { _bidtender_brand_id = value; }
            get { return _bidtender_brand_id; }
        }
        /// <summary>
        /// 报价ID对应的属性
        /// </summary>
        public string Discount_Info_Id
        {
            set { _discount_info_id = value; }
            get { return _discount_info_id; }
        }
        /// <summary>
        /// 初审时间对应的属性
        /// </summary>
        public string Create_Date
        {
            set { _create_date = value; }
            get { return _create_date; }
        }
        /// <summary>
        /// 初审人对应的属性
        /// </summary>
        public string Create_Id
        {
            set { _create_id = value; }
            get { return _create_id; }
        }
        /// <summary>
        /// 初审建议对应的属性
        /// </summary>
        public string Review_Sugges
        {
            set { _review_sugges = value; }
            get { return _review_sugges; }
        }
        /// <summary>
        ///是否通过对应的属性
        /// </summary>
        public string IsPass
        {
            set { _ispass = value; }
            get { return _ispass; }
        }
    }
}
