/*
 * Holds one record tying an expert to a project and package group, with a nullable Promit_Date and
 * text Promit_Content. It is a serializable object whose properties store values unchanged.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// 表T_4_RatingPromit的实体类。
    /// </summary>
    [Serializable]
    public partial class T_4_RatingPromit
    {
        /// <summary>
        /// Every field starts null.
        /// </summary>
        public T_4_RatingPromit()
        { }
        #region Model
        private string _uuid;
        private string _proj_id;
        private string _packgroup_id;
        private string _expert_id;
        /// <summary>
        /// Nullable, so an unset date reads as null, and callers must check HasValue before using
        /// it.
        /// </summary>
        private DateTime? _promit_date;
        /// <summary>
        /// Content is a single string with no length limit or format rule here.
        /// </summary>
        private string _promit_content;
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
            set { _packgroup_id = value; }
            get { return _packgroup_id; }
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
        public DateTime? Promit_Date
        {
            set { _promit_date = value; }
            get { return _promit_date; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Promit_Content
        {
            set { _promit_content = value; }
            get { return _promit_content; }
        }
        #endregion Model

    }
}
