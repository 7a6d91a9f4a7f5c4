/*
 * Holds one discount entry as a serializable object whose properties each store a string in a
 * private field without conversion. The discount, confirmation flag, encrypted totals, encryption
 * state and encryption time are all text. Numbers, dates and codes are therefore parsed, compared
 * and checked by whatever code sets or reads them.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 表T_4_BidTender_Discount的实体类。
    /// </summary>
    [Serializable]
    public partial class T_4_BidTender_Discount
    {
        /// <summary>
        /// String fields start as null, so a flag such as IF_BidConfirm or EncryptState that was
        /// never assigned reads as null rather than any code value.
        /// </summary>
        public T_4_BidTender_Discount()
        {}
        #region Model
        private string _uuid;
        private string _discount_info_id;
        private string _sign_id;
        private string _price_level_id;
        private string _proj_id;
        /// <summary>
        /// Named Proj_Items_Id here, while the confirmation-advice entity spells its item property
        /// Proj_Itmes_Id, so name-based copying between the two will not match this pair.
        /// </summary>
        private string _proj_items_id;
        private string _item_no;
        private string _bidtender_discount;
        /// <summary>
        /// IF_BidConfirm is text, not bool, so tests must compare exact strings; a check for "1"
        /// will not match "true" or null.
        /// </summary>
        private string _if_bidconfirm;
        /// <summary>
        /// Two encrypted strings, BidTender_Total_Encrypt and Bidtender_Temp_Encrypt, are kept side
        /// by side. Neither setter touches the other or EncryptState, so callers must keep them in
        /// step.
        /// </summary>
        private string _bidtender_total_encrypt;
        private string _bidtender_temp_encrypt;
        private string _encryptstate;
        /// <summary>
        /// The encryption time is a string, so its format is whatever the caller wrote, and it is
        /// not compared or parsed here.
        /// </summary>
        private string _bidtender_encrypt_time;
        private string _supply_id;
        /// <summary>
        /// 
        /// </summary>
        public string UUID
        {
            set{ _uuid=value;}
            get{return _uuid;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string Discount_Info_Id
        {
            set{ _discount_info_id=value;}
            get{return _discount_info_id;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string Sign_Id
        {
            set{ _sign_id=value;}
            get{return _sign_id;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string Price_Level_Id
        {
            set{ _price_level_id=value;}
            get{return _price_level_id;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string Proj_Id
        {
            set{ _proj_id=value;}
            get{return _proj_id;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string Proj_Items_Id
        {
            set{ _proj_items_id=value;}
            get{return _proj_items_id;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string Item_No
        {
            set{ _item_no=value;}
            get{return _item_no;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string BidTender_Discount
        {
            set{ _bidtender_discount=value;}
            get{return _bidtender_discount;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string IF_BidConfirm
        {
            set{ _if_bidconfirm=value;}
            get{return _if_bidconfirm;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string BidTender_Total_Encrypt
        {
            set{ _bidtender_total_encrypt=value;}
            get{return _bidtender_total_encrypt;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string Bidtender_Temp_Encrypt
        {
            set{ _bidtender_temp_encrypt=value;}
            get{return _bidtender_temp_encrypt;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string EncryptState
        {
            set{ _encryptstate=value;}
            get{return _encryptstate;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string BidTender_Encrypt_Time
        {
            set{ _bidtender_encrypt_time=value;}
            get{return _bidtender_encrypt_time;}
        }
        /// <summary>
        /// 
        /// </summary>
        public string Supply_Id
        {
            set{ _supply_id=value;}
            get{return _supply_id;}
        }
        #endregion Model

    }
}
