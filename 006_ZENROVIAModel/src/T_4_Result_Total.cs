/*
 * Holds one record of ten fields whose properties only store and return them. Assess_Sum and
 * Res_Value are separate nullable doubles, and neither is computed from the other here.
 */
using System;

namespace ZENROVIA.Model
{
    [Serializable()]
    public partial class T_4_Result_Total
    {
        private string _uuid;
        private string _assess_id;
        private string _proj_id;
        private string _packgroup_id;
        private string _assessquota_nm;
        /// <summary>
        /// double? so null marks a missing value, and double arithmetic is binary: a total built as
        /// 0.1 + 0.2 holds 0.30000000000000004, not 0.3.
        /// </summary>
        private double? _assess_sum;
        private DateTime? _assess_date;
        private string _assessment_supply;
        private double? _res_value;
        /// <summary>
        /// Cut_Highest_Lowest is a string, not a flag; whatever text is stored is returned
        /// unchanged, and nothing in this class removes any values.
        /// </summary>
        private string _cut_highest_lowest;
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        public string Assess_Id
        {
            set { _assess_id = value; }
            get { return _assess_id; }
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
        public string AssessQuota_Nm
        {
            set { _assessquota_nm = value; }
            get { return _assessquota_nm; }
        }
        public double? Assess_Sum
        {
            set { _assess_sum = value; }
            get { return _assess_sum; }
        }
        public DateTime? Assess_Date
        {
            set { _assess_date = value; }
            get { return _assess_date; }
        }
        public string Assessment_Supply
        {
            set { _assessment_supply = value; }
            get { return _assessment_supply; }
        }
        public double? Res_Value
        {
            set { _res_value = value; }
            get { return _res_value; }
        }
        public string Cut_Highest_Lowest
        {
            set { _cut_highest_lowest = value; }
            get { return _cut_highest_lowest; }
        }
    }
}
