/*
 * Holds one file record for an expert, project and package group as a serializable object whose
 * properties store values without checks.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// 表T_4_RatingPurFile的实体类。
    /// </summary>
    [Serializable]
    public partial class T_4_RatingPurFile
    {
        /// <summary>
        /// Strings start null and DownLoadDate starts at DateTime.MinValue.
        /// </summary>
        public T_4_RatingPurFile()
        { }
        #region Model
        private string _uuid;
        private string _proj_id;
        private string _packgroup_id;
        private string _expert_id;
        /// <summary>
        /// FilePath and FileName are stored separately; nothing here joins them or checks that the
        /// path exists.
        /// </summary>
        private string _filepath;
        private string _filename;
        /// <summary>
        /// Non-nullable DateTime, unlike the nullable dates in neighbouring entities, so an unset
        /// DownLoadDate reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _downloaddate;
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
        public string FilePath
        {
            set { _filepath = value; }
            get { return _filepath; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string FileName
        {
            set { _filename = value; }
            get { return _filename; }
        }
        /// <summary>
        /// 
        /// </summary>
        public DateTime DownLoadDate
        {
            set { _downloaddate = value; }
            get { return _downloaddate; }
        }
        #endregion Model

    }
}
