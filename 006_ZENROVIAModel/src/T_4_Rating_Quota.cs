/*
 * Holds one scoring-criterion row as string properties over m_-prefixed fields, with no conversion
 * or checks. Bounds, score, weighting and level are all text. Parent_Quota_Id is just another
 * string, and nothing here resolves it or checks it against Quota_Id. The class is not marked
 * Serializable.
 */
namespace ZENROVIA.Model
{
    /// <summary>
    /// 表T_4_Rating_Quota的实体类。
    /// </summary>
    public class T_4_Rating_Quota
    {
        /// <summary>
        /// Each property sits just below its own field and is a plain getter and setter with no
        /// side effects.
        /// </summary>
        private string m_UUID;
        /// <summary>
        /// UUID
        /// </summary>
        public string UUID
        {
            set { m_UUID = value; }
            get { return m_UUID; }
        }
        private string m_Quota_Id;
        /// <summary>
        /// 评审指标ID
        /// </summary>
        public string Quota_Id
        {
            set { m_Quota_Id = value; }
            get { return m_Quota_Id; }
        }
        private string m_Method_Id;
        /// <summary>
        /// 评审方法Id
        /// </summary>
        public string Method_Id
        {
            set { m_Method_Id = value; }
            get { return m_Method_Id; }
        }
        private string m_Template_Id;
        /// <summary>
        /// 评分表ID
        /// </summary>
        public string Template_Id
        {
            set { m_Template_Id = value; }
            get { return m_Template_Id; }
        }
        private string m_Proj_Id;
        /// <summary>
        /// 项目ID
        /// </summary>
        public string Proj_Id
        {
            set { m_Proj_Id = value; }
            get { return m_Proj_Id; }
        }
        private string m_PackGroup_Id;
        /// <summary>
        /// 包号ID
        /// </summary>
        public string PackGroup_Id
        {
            set { m_PackGroup_Id = value; }
            get { return m_PackGroup_Id; }
        }
        private string m_Quota_Nm;
        /// <summary>
        /// 指标名称
        /// </summary>
        public string Quota_Nm
        {
            set { m_Quota_Nm = value; }
            get { return m_Quota_Nm; }
        }
        private string m_Quota_Kind;
        /// <summary>
        /// 指标分类
        /// </summary>
        public string Quota_Kind
        {
            set { m_Quota_Kind = value; }
            get { return m_Quota_Kind; }
        }
        /// <summary>
        /// The comparison mode is stored as text; this class does not turn it into a rule or apply
        /// it.
        /// </summary>
        private string m_Quota_Compare;
        /// <summary>
        /// 指标对比（高于、低于、等同）
        /// </summary>
        public string Quota_Compare
        {
            set { m_Quota_Compare = value; }
            get { return m_Quota_Compare; }
        }
        private string m_Quota_Assess;
        /// <summary>
        /// 指标考核（评议、指定值）
        /// </summary>
        public string Quota_Assess
        {
            set { m_Quota_Assess = value; }
            get { return m_Quota_Assess; }
        }
        /// <summary>
        /// Upper and lower bounds are strings, so compared as text "10" sorts before "9"; parse
        /// them before comparing. Nothing here checks that the lower bound is not above the upper.
        /// </summary>
        private string m_Quota_Highest;
        /// <summary>
        /// 指标上限
        /// </summary>
        public string Quota_Highest
        {
            set { m_Quota_Highest = value; }
            get { return m_Quota_Highest; }
        }
        private string m_Quota_Lowest;
        /// <summary>
        /// 指标下限
        /// </summary>
        public string Quota_Lowest
        {
            set { m_Quota_Lowest = value; }
            get { return m_Quota_Lowest; }
        }
        /// <summary>
        /// Score and weighting are also text, so a weighted score needs both parsed first, for
        /// example 10 and 0.3 giving 3.
        /// </summary>
        private string m_Quota_Score;
        /// <summary>
        /// 指标分数
        /// </summary>
        public string Quota_Score
        {
            set { m_Quota_Score = value; }
            get { return m_Quota_Score; }
        }
        private string m_Quota_Weighting;
        /// <summary>
        /// 指标权重
        /// </summary>
        public string Quota_Weighting
        {
            set { m_Quota_Weighting = value; }
            get { return m_Quota_Weighting; }
        }
        /// <summary>
        /// Quota_level is a string, so levels "1" and "01" are different values here.
        /// </summary>
        private string  m_Quota_level;
        /// <summary>
        /// 指标级别
        /// </summary>
        public string  Quota_level
        {
            set { m_Quota_level = value; }
            get { return m_Quota_level; }
        }
        /// <summary>
        /// A null or empty Parent_Quota_Id is stored the same way as a real id; this class gives
        /// neither a special meaning.
        /// </summary>
        private string m_Parent_Quota_Id;
        /// <summary>
        /// 父指标Id
        /// </summary>
        public string Parent_Quota_Id
        {
            set { m_Parent_Quota_Id = value; }
            get { return m_Parent_Quota_Id; }
        }
    }

   
}
