/*
 * Holds one item line as a serializable object whose properties each store a string in a private
 * field unchanged. Discount and weight are text, not numbers, so any arithmetic on them needs
 * parsing by the caller.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// T_4_Online_Items:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class T_4_Online_Items
    {
        /// <summary>
        /// Every field starts null.
        /// </summary>
        public T_4_Online_Items()
        { }
        #region Model
        private string _uuid;
        private string _proj_id;
        private string _proj_items_id;
        private string _items_nm;
        /// <summary>
        /// Kept as text exactly as entered, so a value such as "0.9" is not validated or normalised
        /// here.
        /// </summary>
        private string _bidtender_discount;
        /// <summary>
        /// Weight is also text, and nothing checks that the weights of a project's items add up to
        /// anything or fall in any range.
        /// </summary>
        private string _weight;
        private string _remark;
        /// <summary>
        /// Discount_info_id, Supply_id and Proj_id are independent strings, so assigning one does
        /// not look up or fill the others.
        /// </summary>
        private string _discount_info_id;
        private string _supply_id;
        /// <summary>
        /// 
        /// </summary>
        public string Uuid
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 项目Id
        /// </summary>
        public string Proj_id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 物品Id
        /// </summary>
        public string Proj_items_id
        {
            set { _proj_items_id = value; }
            get { return _proj_items_id; }
        }
        /// <summary>
        /// 物品名称
        /// </summary>
        public string Items_nm
        {
            set { _items_nm = value; }
            get { return _items_nm; }
        }
        /// <summary>
        /// 投标优惠
        /// </summary>
        public string Bidtender_discount
        {
            set { _bidtender_discount = value; }
            get { return _bidtender_discount; }
        }
        /// <summary>
        /// 权重
        /// </summary>
        public string Weight
        {
            set { _weight = value; }
            get { return _weight; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 优惠率Id
        /// </summary>
        public string Discount_info_id
        {
            set { _discount_info_id = value; }
            get { return _discount_info_id; }
        }
        /// <summary>
        /// 供应商Id
        /// </summary>
        public string Supply_id
        {
            set { _supply_id = value; }
            get { return _supply_id; }
        }
        #endregion Model

    }
}
