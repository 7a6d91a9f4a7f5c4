using System;

namespace ZENROVIA.Model
{
   ///<summary>
   /// 表T_4_Expert_Score_Total的实体类。
   ///</summary>
   [Serializable]
   public partial class T_4_Expert_Score_Total
   {
       /// <summary>
       /// Row of T_4_Expert_Score_Total. All members are plain auto-properties, so the class holds
       /// no rules and no field is checked on assignment.
       /// </summary>
       public T_4_Expert_Score_Total()
       {}

       #region Model
        /// <summary>
        /// UUID
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// Proj_Id
        /// </summary>
        public string Proj_Id { get; set; }

        /// <summary>
        /// PackGroup_Id
        /// </summary>
        public string PackGroup_Id { get; set; }

        /// <summary>
        /// Assess_Account
        /// </summary>
        public string Assess_Account { get; set; }

        /// <summary>
        /// Expert_Nm
        /// </summary>
        public string Expert_Nm { get; set; }

        /// <summary>
        /// Assess_Value
        /// </summary>
        public string Assess_Value { get; set; }

        /// <summary>
        /// Assessment_Supply
        /// </summary>
        public string Assessment_Supply { get; set; }

        /// <summary>
        /// Assess_Date
        /// </summary>
        public DateTime Assess_Date { get; set; }

	   #endregion Model

   }
}
