/*
 * Holds one record keyed by UUID, Proj_Id, PackGroup_Id and Expert_Id, together with a nullable
 * date and a content string; every property only stores and returns its field.
 */
using System;

namespace ZENROVIA.Model
{
    [Serializable()]
    public partial class T_3_RatingPromit
    {   
        private string _uuid;
        private string _proj_id;
        private string _packgroup_id;
        private string _expert_id;
        /// <summary>
        /// Nullable, so null means no date was set; reading .Value while it is null throws
        /// InvalidOperationException, so callers should check HasValue first.
        /// </summary>
        private DateTime? _promit_date;
        private string _promit_content;
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        public string PackGroup_Id
        {
            set { _packgroup_id = value; }
            get { return _packgroup_id; }
        }
        public string Expert_Id
        {
            set { _expert_id = value; }
            get { return _expert_id; }
        }
        public DateTime? Promit_Date
        {
            set { _promit_date = value; }
            get { return _promit_date; }
        }
        public string Promit_Content
        {
            set { _promit_content = value; }
            get { return _promit_content; }
        }
    }
}
