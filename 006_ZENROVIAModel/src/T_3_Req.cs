/*
 * Holds one record of twenty fields: fifteen strings, a nullable int, two nullable decimals and
 * two nullable DateTime values. Each property writes its field in set and returns it through this
 * in get, with no validation and no derived values. The class is partial and [Serializable], so
 * its members may be spread across declarations, and binary serialization writes its private
 * fields by name.
 */
using System;

namespace ZENROVIA.Model
{
    [Serializable()]
    public partial class T_3_Req
    {
        private string _uuid;
        private string _purchase_req_id;
        private string _proj_id;
        private string _apply_id;
        private string _packgroup_id;
        private string _purchase_item;
        private string _goods_nm;
        private string _item_nm;
        private string _goods_model;
        /// <summary>
        /// int? so null means no count was given; a count above int.MaxValue (2147483647) cannot be
        /// stored.
        /// </summary>
        private int? _purchase_number;
        private string _purchase_unit;
        /// <summary>
        /// decimal? keeps exact base-10 amounts, so 0.1m + 0.2m equals 0.3m exactly, unlike the
        /// same sum in double.
        /// </summary>
        private decimal? _purchase_price;
        /// <summary>
        /// Purchase_Budge is not computed from the count and the price: setting Purchase_Number to
        /// 3 and Purchase_Price to 10 leaves Purchase_Budge null until a caller assigns it.
        /// </summary>
        private decimal? _purchase_budge;
        /// <summary>
        /// Both times are nullable and independent of each other; nothing here keeps Handle_Time at
        /// or after Create_Time.
        /// </summary>
        private DateTime? _create_time;
        private DateTime? _handle_time;
        private string _req_opinion;
        private string _attach_id;
        /// <summary>
        /// Free text; this class enforces no set of allowed states and no order of changes.
        /// </summary>
        private string _req_state;
        private string _create_id;
        /// <summary>
        /// One string, not a collection, so changing any part of it means replacing the whole
        /// value.
        /// </summary>
        private string _expert_reply_list;
        /// <summary>
        /// Empty public parameterless constructor: every field starts null, so a new T_3_Req has no
        /// id, count, price or dates until they are assigned.
        /// </summary>
        public T_3_Req()
        {
        }
        /// <summary>
        /// The getter uses this._uuid and the setter uses _uuid; both refer to the same field, and
        /// every property below follows this pattern.
        /// </summary>
        public string UUID
        {
            set
            {
                _uuid = value;
            }
            get
            {
                return this._uuid;
            }
        }
        public string Purchase_Req_Id
        {
            set
            {
                _purchase_req_id = value;
            }
            get
            {
                return this._purchase_req_id;
            }
        }
        public string Proj_Id
        {
            set
            {
                _proj_id = value;
            }
            get
            {
                return this._proj_id;
            }
        }
        public string Apply_Id
        {
            set
            {
                _apply_id = value;
            }
            get
            {
                return this._apply_id;
            }
        }
        public string PackGroup_Id
        {
            set
            {
                _packgroup_id = value;
            }
            get
            {
                return this._packgroup_id;
            }
        }
        public string Purchase_Item
        {
            set
            {
                _purchase_item = value;
            }
            get
            {
                return this._purchase_item;
            }
        }
        public string Goods_Nm
        {
            set
            {
                _goods_nm = value;
            }
            get
            {
                return this._goods_nm;
            }
        }
        public string Item_Nm
        {
            set
            {
                _item_nm = value;
            }
            get
            {
                return this._item_nm;
            }
        }
        public string Goods_Model
        {
            set
            {
                _goods_model = value;
            }
            get
            {
                return this._goods_model;
            }
        }
        /// <summary>
        /// On a fresh object, reading Purchase_Number.Value throws InvalidOperationException;
        /// HasValue or GetValueOrDefault(), which returns 0, avoids that.
        /// </summary>
        public int? Purchase_Number
        {
            set
            {
                _purchase_number = value;
            }
            get
            {
                return this._purchase_number;
            }
        }
        public string Purchase_Unit
        {
            set
            {
                _purchase_unit = value;
            }
            get
            {
                return this._purchase_unit;
            }
        }
        public decimal? Purchase_Price
        {
            set
            {
                _purchase_price = value;
            }
            get
            {
                return this._purchase_price;
            }
        }
        public decimal? Purchase_Budge
        {
            set
            {
                _purchase_budge = value;
            }
            get
            {
                return this._purchase_budge;
            }
        }
        public DateTime? Create_Time
        {
            set
            {
                _create_time = value;
            }
            get
            {
                return this._create_time;
            }
        }
        public DateTime? Handle_Time
        {
            set
            {
                _handle_time = value;
            }
            get
            {
                return this._handle_time;
            }
        }
        public string Req_Opinion
        {
            set
            {
                _req_opinion = value;
            }
            get
            {
                return this._req_opinion;
            }
        }
        public string Attach_Id
        {
            set
            {
                _attach_id = value;
            }
            get
            {
                return this._attach_id;
            }
        }
        public string Req_State
        {
            set
            {
                _req_state = value;
            }
            get
            {
                return this._req_state;
            }
        }
        public string Create_Id
        {
            set
            {
                _create_id = value;
            }
            get
            {
                return this._create_id;
            }
        }
        public string Expert_reply_list
        {
            set
            {
                _expert_reply_list = value;
            }
            get
            {
                return this._expert_reply_list;
            }
        }
    }
}
