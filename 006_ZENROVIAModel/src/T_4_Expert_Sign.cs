/*
 * Holds one expert arrival record as a serializable object whose properties store values in
 * private fields without checks.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// 表T_4_Expert_Sign的实体类。
    /// </summary>
    [Serializable]
    public partial class T_4_Expert_Sign
    {
        public T_4_Expert_Sign()
        { }
        #region Model
        private string _uuid;
        private string _expert_id;
        private string _proj_id;
        private string _packgroup_Id;
        private string _arrive_status;
        /// <summary>
        /// Nullable, so a record without an arrival reads as null. Nothing ties it to
        /// Arrive_Status, so a status can be set while the date stays null, or the reverse.
        /// </summary>
        private DateTime? _arrive_date;
        /// <summary>
        /// 
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Expert_Id
        {
            set { _expert_id = value; }
            get { return _expert_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string PackGroup_Id
        {
            set { _packgroup_Id = value; }
            get { return _packgroup_Id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Arrive_Status
        {
            set { _arrive_status = value; }
            get { return _arrive_status; }
        }
        /// <summary>
        /// 
        /// </summary>
        public DateTime? Arrive_Date
        {
            set { _arrive_date = value; }
            get { return _arrive_date; }
        }
        #endregion Model

    }
}
