/*
 * Describes one attached-file record with ten string values, each held in a private field and
 * exposed through an upper-case property with no logic. Every value, CREATE_TIME included, is
 * plain text, so no format checking or date parsing happens here, and an unset value stays null.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// T_3_Purchase_File_Attach:实体类
    /// </summary>
    [Serializable]
    public partial class T_3_Purchase_File_Attach
    {
        /// <summary>
        /// Empty public constructor; a new object starts with every field null and is filled
        /// through the setters.
        /// </summary>
        public T_3_Purchase_File_Attach()
        {
        }
        #region Model
        private string _uuid;
        private string _purchasefile_attach_id;
        private string _proj_id;
        private string _purchasefile_nm;
        private string _purchasefile_attach;
        private string _creater_id;
        /// <summary>
        /// Kept as a string, so sorting records by it compares characters rather than times, and
        /// any text is accepted.
        /// </summary>
        private string _create_time;
        private string _purchasefile_id;
        private string _purchasefile_attach_all;
        /// <summary>
        /// The field _puchasefile_path is spelled differently from its property PURCHASEFILE_PATH;
        /// under [Serializable], binary serialization writes the field name, so renaming it changes
        /// the stored form.
        /// </summary>
        private string _puchasefile_path;
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        public string PURCHASEFILE_ATTACH_ID
        {
            set { _purchasefile_attach_id = value; }
            get { return _purchasefile_attach_id; }
        }
        public string PROJ_ID
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        public string PURCHASEFILE_NM
        {
            set { _purchasefile_nm = value; }
            get { return _purchasefile_nm; }
        }
        public string PURCHASEFILE_ATTACH
        {
            set { _purchasefile_attach = value; }
            get { return _purchasefile_attach; }
        }
        public string CREATER_ID
        {
            set { _creater_id = value; }
            get { return _creater_id; }
        }
        public string CREATE_TIME
        {
            set { _create_time = value; }
            get { return _create_time; }
        }
        public string PURCHASEFILE_ID
        {
            set { _purchasefile_id = value; }
            get { return _purchasefile_id; }
        }
        /// <summary>
        /// PURCHASEFILE_ATTACH_ALL and PURCHASEFILE_ATTACH are independent values, and setting one
        /// does not update the other.
        /// </summary>
        public string PURCHASEFILE_ATTACH_ALL
        {
            set { _purchasefile_attach_all = value; }
            get { return _purchasefile_attach_all; }
        }
        public string PURCHASEFILE_PATH
        {
            set { _puchasefile_path = value; }
            get { return _puchasefile_path; }
        }
        #endregion Model

    }
}
