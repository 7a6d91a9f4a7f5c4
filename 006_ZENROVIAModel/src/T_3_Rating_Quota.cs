/*
 * Holds one quota row as sixteen string values, each kept in an m_ field behind a get/set property
 * with no logic. No field is numeric or typed, so every comparison or calculation on these values
 * happens in callers after parsing. Like T_3_Purchase_File_Volume, it has no [Serializable]
 * attribute.
 */
namespace ZENROVIA.Model
{
    /// <summary>
    /// T_3_Rating_Quota:实体类
    /// </summary>
    public class T_3_Rating_Quota
    {
        #region Model
        private string m_UUID;
        private string m_Quota_Id;
        private string m_Method_Id;
        private string m_Template_Id;
        private string m_Proj_Id;
        private string m_PackGroup_Id;
        private string m_Quota_Nm;
        private string m_Quota_Kind;
        private string m_Quota_Compare;
        private string m_Quota_Assess;
        /// <summary>
        /// Quota_Highest, Quota_Lowest, Quota_Score and Quota_Weighting are strings, so any
        /// arithmetic must parse them first; for example, decimal.Parse("0.3") gives 0.3, while an
        /// empty string throws FormatException and null throws ArgumentNullException.
        /// </summary>
        private string m_Quota_Highest;
        private string m_Quota_Lowest;
        private string m_Quota_Score;
        private string m_Quota_Weighting;
        /// <summary>
        /// Quota_level keeps a lower-case l in both the field and the property, so it must be
        /// written exactly that way.
        /// </summary>
        private string m_Quota_level;
        /// <summary>
        /// Parent_Quota_Id is just another string; nothing here checks that it matches the Quota_Id
        /// of any row or stops a row from naming its own Quota_Id.
        /// </summary>
        private string m_Parent_Quota_Id;

        public string UUID
        {
            get { return m_UUID; }
            set { m_UUID = value; }
        }
        public string Quota_Id
        {
            get { return m_Quota_Id; }
            set { m_Quota_Id = value; }
        }
        public string Method_Id
        {
            get { return m_Method_Id; }
            set { m_Method_Id = value; }
        }
        public string Template_Id
        {
            get { return m_Template_Id; }
            set { m_Template_Id = value; }
        }
        public string Proj_Id
        {
            get { return m_Proj_Id; }
            set { m_Proj_Id = value; }
        }
        public string PackGroup_Id
        {
            get { return m_PackGroup_Id; }
            set { m_PackGroup_Id = value; }
        }
        public string Quota_Nm
        {
            get { return m_Quota_Nm; }
            set { m_Quota_Nm = value; }
        }
        public string Quota_Kind
        {
            get { return m_Quota_Kind; }
            set { m_Quota_Kind = value; }
        }
        public string Quota_Compare
        {
            get { return m_Quota_Compare; }
            set { m_Quota_Compare = value; }
        }
        public string Quota_Assess
        {
            get { return m_Quota_Assess; }
            set { m_Quota_Assess = value; }
        }
        public string Quota_Highest
        {
            get { return m_Quota_Highest; }
            set { m_Quota_Highest = value; }
        }
        public string Quota_Lowest
        {
            get { return m_Quota_Lowest; }
            set { m_Quota_Lowest = value; }
        }
        public string Quota_Score
        {
            get { return m_Quota_Score; }
            set { m_Quota_Score = value; }
        }
        public string Quota_Weighting
        {
            get { return m_Quota_Weighting; }
            set { m_Quota_Weighting = value; }
        }
        public string Quota_level
        {
            get { return m_Quota_level; }
            set { m_Quota_level = value; }
        }
        public string Parent_Quota_Id
        {
            get { return m_Parent_Quota_Id; }
            set { m_Parent_Quota_Id = value; }
        }
        #endregion
    }
}
