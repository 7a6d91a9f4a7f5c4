/*
 * Carries one expert's score for one evaluation criterion against one responding supplier within a
 * project package. The score and the response value are nullable doubles, so an item with no score
 * stays distinct from a score of zero, while the date is kept as a string. Every property is a
 * direct pass-through to its backing field, and the class is marked serializable.
 */
using System;

namespace ZENROVIA.Model
{
	/// <summary>
	/// T_3_EXPERT_SCORE:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public class T_3_Expert_Score
	{
		public T_3_Expert_Score()
		{}
        #region Model
        private string _uuid;
        private string _assess_account;
        private string _proj_id;
        private string _packgroup_id;
        private string _expert_nm;
        private string _assessquota_nm;
        /// <summary>
        /// Null means no numeric score was recorded, while 0 is a real score of zero, so callers
        /// that sum scores must decide how to treat null.
        /// </summary>
        private double? _assess_score;
        /// <summary>
        /// Starts as an empty string rather than null, so reading Assess_Value on a fresh instance
        /// gives "" unless a caller assigns null.
        /// </summary>
        private string _assess_value = "";
        private string _assess_date;
        private string _assessment_supply;
        /// <summary>
        /// Nullable like the score, so a missing response value stays distinct from zero.
        /// </summary>
        private double? _res_value;
        private string _assess_opinion;
        /// <summary>
        /// Backs the QUOTA_ID property; the field name and the property name differ, so search for
        /// both when tracing the criterion ID.
        /// </summary>
        private string _assessquota_id;
        private string _quota_kind;

        /// <summary>
        /// Auto-property outside the field list, held as a string and null until set.
        /// </summary>
        public string BoolAssessment { get; set; }
        /// <summary>
        /// Auto-property that starts false on every new instance; nothing in this class reads or
        /// sets it.
        /// </summary>
        public bool IsMessage { get; set; }
        
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 专家登录账户
        /// </summary>
        public string Assess_Account
        {
            set { _assess_account = value; }
            get { return _assess_account; }
        }
        /// <summary>
        /// 项目ID
        /// </summary>
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 采购包ID
        /// </summary>
        public string PackGroup_Id
        {
            set { _packgroup_id = value; }
            get { return _packgroup_id; }
        }
        /// <summary>
        /// 专家名称
        /// </summary>
        public string Expert_Nm
        {
            set { _expert_nm = value; }
            get { return _expert_nm; }
        }
        /// <summary>
        /// 评分项目名称
        /// </summary>
        public string AssessQuota_Nm
        {
            set { _assessquota_nm = value; }
            get { return _assessquota_nm; }
        }
       
        /// <summary>
        /// 评分分值
        /// </summary>
        public double? Assess_Score
        {
            set { _assess_score = value; }
            get { return _assess_score; }
        }
        /// <summary>
        /// 打分词汇
        /// </summary>
        public string Assess_Value
        {
            set { _assess_value = value; }
            get { return _assess_value; }
        }
        /// <summary>
        /// 打分日期
        /// </summary>
        public string Assess_Date
        {
            set { _assess_date = value; }
            get { return _assess_date; }
        }
        /// <summary>
        /// 响应供应商
        /// </summary>
        public string Assessment_Supply
        {
            set { _assessment_supply = value; }
            get { return _assessment_supply; }
        }
        /// <summary>
        /// 响应值
        /// </summary>
        public double? Res_Value
        {
            set { _res_value = value; }
            get { return _res_value; }
        }
        /// <summary>
        /// 打分意见
        /// </summary>
        public string Assess_Opinion
        {
            set { _assess_opinion = value; }
            get { return _assess_opinion; }
        }
        /// <summary>
        /// 评审指标ID
        /// </summary>
        public string QUOTA_ID
        {
            set { _assessquota_id = value; }
            get { return _assessquota_id; }
        }
        /// <summary>
        /// 评分指标类型：商务标、技术标
        /// </summary>
        public string Quota_Kind
        {
            set { _quota_kind = value; }
            get { return _quota_kind; }
        }
        #endregion Model

	}
}
