/*
 * Carries one record as eighteen string fields plus a nullable Sign_Date, each exposed through a
 * property that only stores and returns its field. The class is partial, so its members may be
 * spread over several declarations. Because of [Serializable], binary serialization writes these
 * private fields by their names.
 */
using System;

namespace ZENROVIA.Model.New_Model
{
    [Serializable()]
    public partial class T_4_BidTender_Sign
    {
        private string _uuid;
        private string _sign_id;
        private string _proj_id;
        /// <summary>
        /// Nullable, so null marks a date that was never set, unlike the non-nullable dates in
        /// ProSetModel.
        /// </summary>
        private DateTime? _sign_date;
        private string _supply_id;
        private string _supply_nm;
        /// <summary>
        /// _if_original, _if_qua_pass and _if_bidconfirm are strings rather than bool, so no set of
        /// allowed values is enforced here and whatever text a caller assigns is kept as is.
        /// </summary>
        private string _if_original;
        private string _proj_items_id;
        private string _item_no;
        private string _bidtender_brand_nm;
        private string _bidtender_brand_id;
        private string _contact_nm;
        private string _contact_tel;
        /// <summary>
        /// Free text as well; this class checks no order in which the state may change.
        /// </summary>
        private string _bidtender_state;
        private string _if_qua_pass;
        private string _if_bidconfirm;
        private string _file_id;
        private string _qua_file_id;
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        public string Sign_Id
        {
            set { _sign_id = value; }
            get { return _sign_id; }
        }
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        public DateTime? Sign_Date
        {
            set { _sign_date = value; }
            get { return _sign_date; }
        }
        public string Supply_Id
        {
            set { _supply_id = value; }
            get { return _supply_id; }
        }
        public string Supply_Nm
        {
            set { _supply_nm = value; }
            get { return _supply_nm; }
        }
        public string If_Original
        {
            set { _if_original = value; }
            get { return _if_original; }
        }
        public string Proj_Items_Id
        {
            set { _proj_items_id = value; }
            get { return _proj_items_id; }
        }
        public string Item_No
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        public string BidTender_Brand_Nm
        {
            set { _bidtender_brand_nm = value; }
            get { return _bidtender_brand_nm; }
        }
        public string BidTender_Brand_Id
        {
            set { _bidtender_brand_id = value; }
            get { return _bidtender_brand_id; }
        }
        public string Contact_Nm
        {
            set { _contact_nm = value; }
            get { return _contact_nm; }
        }
        public string Contact_Tel
        {
            set { _contact_tel = value; }
            get { return _contact_tel; }
        }
        public string BidTender_State
        {
            set { _bidtender_state = value; }
            get { return _bidtender_state; }
        }
        public string If_Qua_Pass
        {
            set { _if_qua_pass = value; }
            get { return _if_qua_pass; }
        }
        public string If_BidConfirm
        {
            set { _if_bidconfirm = value; }
            get { return _if_bidconfirm; }
        }
        /// <summary>
        /// File_ID uses an upper-case ID while the other identifiers end in Id, so callers must
        /// match each spelling exactly.
        /// </summary>
        public string File_ID
        {
            set { _file_id = value; }
            get { return _file_id; }
        }
        public string Qua_File_Id
        {
            set { _qua_file_id = value; }
            get { return _qua_file_id; }
        }
        /// <summary>
        /// Declared after the properties rather than with the other fields, but it is an ordinary
        /// instance field and is serialized like the rest.
        /// </summary>
        private string _cert_no;
        public string Cert_No
        {
            set { _cert_no = value; }
            get { return _cert_no; }
        }
    }
}
