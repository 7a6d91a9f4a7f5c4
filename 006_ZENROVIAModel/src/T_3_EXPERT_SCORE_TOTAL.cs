/*
 * Holds the combined result for one evaluation criterion and one responding supplier within a
 * project package, along with the response value and a setting about dropping extreme scores.
 * Unlike the per-expert score record, the date here is a nullable DateTime rather than a string.
 * All properties are plain get/set wrappers, and nothing is computed in this class, so Assess_Sum
 * holds whatever the caller wrote.
 */
using System;

namespace ZENROVIA.Model
{
	/// <summary>
	/// T_3_EXPERT_SCORE_TOTAL:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public class T_3_Expert_Score_Total
	{
		public T_3_Expert_Score_Total()
		{}
        #region Model
        private string _uuid;
        private string _assess_id;
        private string _proj_id;
        private string _packgroup_id;
        
        private string _assessquota_nm;
        /// <summary>
        /// Nullable, so a criterion with no computed total stays null instead of reading as 0.
        /// </summary>
        private double? _assess_sum;
        
        /// <summary>
        /// Null until assigned; this class never fills in the current time for an unset date.
        /// </summary>
        private DateTime? _assess_date;
        private string _assessment_supply;
        private double? _res_value;
        /// <summary>
        /// Kept as a string flag, not a bool. The class does not interpret it, so its codes and
        /// their effect on the sum are decided by the code that fills this record.
        /// </summary>
        private string _cut_highest_lowest;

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
        public string Assess_Id
        {
            set { _assess_id = value; }
            get { return _assess_id; }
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
        /// 评分指标名称
        /// </summary>
        public string AssessQuota_Nm
        {
            set { _assessquota_nm = value; }
            get { return _assessquota_nm; }
        }
        /// <summary>
        /// 评分指标除去极值后合计
        /// </summary>
        public double? Assess_Sum
        {
            set { _assess_sum = value; }
            get { return _assess_sum; }
        }
        /// <summary>
        /// 评分日期
        /// </summary>
        public DateTime? Assess_Date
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
        /// 最低最高分剔除
        /// </summary>
        public string Cut_Highest_Lowest
        {
            set { _cut_highest_lowest = value; }
            get { return _cut_highest_lowest; }
        }
        #endregion Model

	}
}
