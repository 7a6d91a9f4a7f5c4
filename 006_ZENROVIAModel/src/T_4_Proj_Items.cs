/*
 * Serializable row keyed by Proj_Items_Id and tied to Proj_Id, with group numbering, flag strings
 * and one nullable date. The properties only store and return their fields, so flag values,
 * numbering and date rules all rest with callers.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 项目品目表
    /// </summary>
    [Serializable]
    public class T_4_Proj_Items
    {
        /// <summary>
        /// [Serializable] writes these private fields by name, so renaming any of them, including
        /// _If_Jnqc with its different casing, changes the serialized form.
        /// </summary>
        private string _uuid;
        private string _proj_items_id;
        /// <summary>
        /// Items_No is text, so sorting by it is lexical and "10" sorts before "2".
        /// </summary>
        private string _items_no;
        private string _proj_id;
        private string _items_nm;
        /// <summary>
        /// Items_Req and Over_Info accept text of any length, and no limit applies here.
        /// </summary>
        private string _items_req;
        /// <summary>
        /// PackGroup_No is a string while PackNo is an int, and nothing keeps them in step. For
        /// example, "03" in PackGroup_No and 3 in PackNo can coexist or disagree freely.
        /// </summary>
        private string _packgroup_no;
        private string _packgroup_nm;
        /// <summary>
        /// If_Over, If_Jnqc and Is_Ds are flag-like strings rather than bool, so every caller must
        /// use the same marker text. Ordinary equality on them is exact and case-sensitive.
        /// </summary>
        private string _if_over;
        private string _over_info;
        private string _pack_state;
        /// <summary>
        /// Over_Date is nullable, so null means no date is stored. Nothing links it to If_Over, so
        /// a date can be set while If_Over says otherwise.
        /// </summary>
        private DateTime? _over_date;
        private string _If_Jnqc;
        /// <summary>
        /// PackNo defaults to 0, so a number that was never set reads the same as an explicit zero.
        /// </summary>
        private int _packNo;
        private string _is_ds;

        /// <summary>
        /// 构造函数
        /// </summary>
        public T_4_Proj_Items()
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
        /// 项目品目Id对应的属性
        /// </summary>
        public string Proj_Items_Id
        {
            set { _proj_items_id = value; }
            get { return _proj_items_id; }
        }
        /// <summary>
        /// 品目序号对应的属性
        /// </summary>
        public string Items_No
        {
            set { _items_no = value; }
            get { return _items_no; }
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
        /// 品目名称对应的属性
        /// </summary>
        public string Items_Nm
        {
            set { _items_nm = value; }
            get { return _items_nm; }
        }
        /// <summary>
        /// 品目要求对应的属性
        /// </summary>
        public string Items_Req
        {
            set { _items_req = value; }
            get { return _items_req; }
        }
        /// <summary>
        /// 对应的属性
        /// </summary>
        public string PackGroup_No
        {
            set { _packgroup_no = value; }
            get { return _packgroup_no; }
        }
        /// <summary>
        /// 标包名称对应的属性
        /// </summary>
        public string PackGroup_Nm
        {
            set { _packgroup_nm = value; }
            get { return _packgroup_nm; }
        }
        /// <summary>
        /// 是否超标对应的属性
        /// </summary>
        public string If_Over
        {
            set { _if_over = value; }
            get { return _if_over; }
        }
        /// <summary>
        /// 对应的属性
        /// </summary>
        public string Over_Info
        {
            set { _over_info = value; }
            get { return _over_info; }
        }
        /// <summary>
        /// 超标日期对应的属性
        /// </summary>
        public DateTime? Over_Date
        {
            set { _over_date = value; }
            get { return _over_date; }
        }
        /// <summary>
        /// 品目状态对应的属性
        /// </summary>
        public string Pack_State
        {
            set { _pack_state = value; }
            get { return _pack_state; }
        }
        /// <summary>
        /// 是否进入基础超市对应的属性
        /// </summary>
        public string If_Jnqc
        {
            set { _If_Jnqc = value; }
            get { return _If_Jnqc; }
        }
        /// <summary>
        /// PackNo对应的属性
        /// </summary>
        public int PackNo
        {
            set { _packNo = value; }
            get { return _packNo; }
        }
        /// <summary>
        /// 是否电子化对应的属性
        /// </summary>
        public string Is_Ds
        {
            set { _is_ds = value; }
            get { return _is_ds; }
        }
    }
}
