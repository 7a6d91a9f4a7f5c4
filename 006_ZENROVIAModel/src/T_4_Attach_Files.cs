/*
 * Holds one attachment record as a serializable object. Each public property reads and writes its
 * own private field with no checking or conversion. Nothing is computed from other members, so
 * values keep whatever form the caller assigns, including null.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// 公共附件. 
    /// </summary>
    [Serializable]
    public partial class T_4_Attach_Files
    {
        /// <summary>
        /// The constructor leaves every field at its default, so the strings, the nullable size and
        /// the nullable date all start as null.
        /// </summary>
        public T_4_Attach_Files()
        { }
        #region Model
        private string _uuid;
        private string _attach_id;
        private string _business_id;
        private string _file_name;
        private string _file_path;
        private string _file_type;
        /// <summary>
        /// Nullable, so a size that was never set reads as null rather than 0, and callers must
        /// check HasValue before using it as a number.
        /// </summary>
        private int? _file_size;
        /// <summary>
        /// Also nullable, so an unset date is null instead of DateTime.MinValue.
        /// </summary>
        private DateTime? _est_date;
        private string _est_person_id;
        /// <summary>
        /// UUID
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 附件ID
        /// </summary>
        public string Attach_Id
        {
            set { _attach_id = value; }
            get { return _attach_id; }
        }
        /// <summary>
        /// 业务ID
        /// </summary>
        public string Business_Id
        {
            set { _business_id = value; }
            get { return _business_id; }
        }
        /// <summary>
        /// 文件名称
        /// </summary>
        public string File_Name
        {
            set { _file_name = value; }
            get { return _file_name; }
        }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string File_Path
        {
            set { _file_path = value; }
            get { return _file_path; }
        }
        /// <summary>
        /// 文件类别
        /// </summary>
        public string File_Type
        {
            set { _file_type = value; }
            get { return _file_type; }
        }
        /// <summary>
        /// 文件大小
        /// </summary>
        public int? File_Size
        {
            set { _file_size = value; }
            get { return _file_size; }
        }
        /// <summary>
        /// 实施日期
        /// </summary>
        public DateTime? Est_Date
        {
            set { _est_date = value; }
            get { return _est_date; }
        }
        /// <summary>
        /// 实施人ID
        /// </summary>
        public string Est_Person_Id
        {
            set { _est_person_id = value; }
            get { return _est_person_id; }
        }
        #endregion Model

    }
}
