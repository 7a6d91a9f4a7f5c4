/*
 * Holds one schedule row for a package group as a serializable object. Each property stores its
 * value in a private field, with no checks or derived values.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// T_4_Impl_Sche_Packgroup:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class T_4_Impl_Sche_Packgroup
    {
        /// <summary>
        /// Leaves every field null, including the nullable date.
        /// </summary>
        public T_4_Impl_Sche_Packgroup()
        { }
        #region Model
        private string _uuid;
        private string _implsche_id;
        private string _proj_id;
        private string _packgroup_id;
        /// <summary>
        /// Nullable, so a schedule without an opening time reads as null rather than
        /// DateTime.MinValue. Callers must check HasValue before using Value, which throws
        /// InvalidOperationException when empty.
        /// </summary>
        private DateTime? _bidopen_begin_date;
        /// <summary>
        /// The address is free text with no format rule.
        /// </summary>
        private string _bidopen_addr;
        /// <summary>
        /// 
        /// </summary>
        public string Uuid
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Implsche_id
        {
            set { _implsche_id = value; }
            get { return _implsche_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Proj_id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Packgroup_id
        {
            set { _packgroup_id = value; }
            get { return _packgroup_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public DateTime? Bidopen_begin_date
        {
            set { _bidopen_begin_date = value; }
            get { return _bidopen_begin_date; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Bidopen_addr
        {
            set { _bidopen_addr = value; }
            get { return _bidopen_addr; }
        }
        #endregion Model

    }
}
