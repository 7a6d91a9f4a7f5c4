/*
 * Serializable row keyed by Supply_Id, Proj_Id and Proj_Itmes_Id that mirrors T_4_DisCount_Review
 * field for field, with three differences. Create_Date is a DateTime, Pass_Rate takes the place of
 * Review_Sugges and IsPass, and the BoolbrandNm and IsMessage auto-properties are absent. The
 * properties only store and return their fields.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 供应商报价审查表
    /// </summary>
    [Serializable]
    public class T_4_DisCount_Review_Total
    {
        /// <summary>
        /// Runtime serialization writes these private fields by name, so the field names are part
        /// of any stored binary form.
        /// </summary>
        private string _uuid;
        private string _supply_id;
        private string _proj_id;
        private string _proj_itmes_id;
        private string _supply_nm;
        private string _item_no;
        /// <summary>
        /// Price_Level_Id and Item_No are strings, and no format rule applies to them here.
        /// </summary>
        private string _price_level_id;
        private string _packgroup_nm;
        /// <summary>
        /// Discount values are strings, so arithmetic or comparison needs parsing first; as text,
        /// "9.5" compares greater than "10".
        /// </summary>
        private string _bidtender_discount;
        private string _bidtender_brand_nm;
        private string _bidtender_brand_id;
        private string _discount_info_id;
        /// <summary>
        /// Create_Date is a non-nullable DateTime, so a value that was never set reads as
        /// DateTime.MinValue. Code that copies from the string Create_Date of T_4_DisCount_Review
        /// must decide what a missing or unparsable string becomes.
        /// </summary>
        private DateTime _create_date;
        private string _create_id;
        /// <summary>
        /// Pass_Rate is stored as text and is not computed in this class. For example, 3 passes out
        /// of 4 must be formatted by the caller, such as "0.75" or "75%", and readers must parse
        /// that same form.
        /// </summary>
        private string _pass_rate;
        /// <summary>
        /// _bidtender_discount_a is independent of _bidtender_discount, so setting either property
        /// leaves the other unchanged.
        /// </summary>
        private string _bidtender_discount_a;

        public string Bidtender_Discount_A
        {
            set { _bidtender_discount_a = value; }
            get { return _bidtender_discount_a; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public T_4_DisCount_Review_Total()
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
        public DateTime Create_Date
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
        /// 通过率对应的属性
        /// </summary>
        public string Pass_Rate
        {
            set { _pass_rate = value; }
            get { return _pass_rate; }
        }
    }
}
