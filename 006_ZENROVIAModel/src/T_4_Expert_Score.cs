/*
 * Holds one expert's assessment entry as a serializable object. Its string and nullable double
 * properties store values in private fields unchanged, and two auto-properties add extra state.
 * Assess_Value starts as an empty string while the other string fields start null, so tests for a
 * missing value differ by field.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public partial class T_4_Expert_Score
    {
        public T_4_Expert_Score()
        { }
        /// <summary>
        /// BoolAssessment holds a string, not a bool; it starts null and is compared as text.
        /// </summary>
        public string BoolAssessment { get; set; }
        #region Model
        private string _uuid;
        private string _assess_account;
        private string _proj_id;
        private string _packgroup_id;
        private string _expert_nm;
        private string _assessquota_nm;
        /// <summary>
        /// Nullable, so an unscored entry is null rather than 0. Arithmetic on it stays null: for
        /// example, null plus 5 gives null.
        /// </summary>
        private double? _assess_score;
        /// <summary>
        /// Initialised to an empty string, so reading Assess_Value on a new object returns ""
        /// rather than null; assigning null still stores null.
        /// </summary>
        private string _assess_value="";
        /// <summary>
        /// The assessment date is text and is stored without parsing.
        /// </summary>
        private string _assess_date;
        private string _assessment_supply;
        /// <summary>
        /// Like Assess_Score, this stays null until assigned.
        /// </summary>
        private double? _res_value;
        private string _assess_opinion;
        private string _assessquota_id;
        private string _quota_kind;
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
        public string Assess_Account
        {
            set { _assess_account = value; }
            get { return _assess_account; }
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
        public string Expert_Nm
        {
            set { _expert_nm = value; }
            get { return _expert_nm; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string AssessQuota_Nm
        {
            set { _assessquota_nm = value; }
            get { return _assessquota_nm; }
        }
        /// <summary>
        /// 
        /// </summary>

        public double? Assess_Score
        {
            set { _assess_score = value; }
            get { return _assess_score; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Assess_Value
        {
            set { _assess_value = value; }
            get { return _assess_value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Assess_Date
        {
            set { _assess_date = value; }
            get { return _assess_date; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Assessment_Supply
        {
            set { _assessment_supply = value; }
            get { return _assessment_supply; }
        }
        /// <summary>
        /// 
        /// </summary>

        public double? Res_Value
        {
            set { _res_value = value; }
            get { return _res_value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Assess_Opinion
        {
            set { _assess_opinion = value; }
            get { return _assess_opinion; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string QUOTA_ID
        {
            // QUOTA_ID reads and writes _assessquota_id, so the property name does not match its
            // field, and name-based mapping sees QUOTA_ID.
            set { _assessquota_id = value; }
            get { return _assessquota_id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Quota_Kind
        {
            set { _quota_kind = value; }
            get { return _quota_kind; }
        }


        /// <summary>
        /// 是否有不合理消息
        /// </summary>
        public bool IsMessage { get; set; }

        #endregion Model

    }
}
