/*
 * Serializable record of twelve string values, each exposed by a one-line pass-through property
 * over an m_ field. It links Method_Id and Method_Nm to Template_Id, Proj_Id and PackGroup_Id.
 */
using System;

namespace ZENROVIA.Model
{
    [Serializable]
   public class T_3_BidEva_Sche
    {
         
        private string m_UUID;
        private string m_Method_Id;
        private string m_Method_Nm;
        private string m_Template_Id;
        private string m_Proj_Id;
        private string m_PackGroup_Id;
        private string m_Method_Attr;
        private string m_Method_Quota;
        private string m_BidEva_Conditions;
        /// <summary>
        /// Calculation_Formula is raw text that this class never parses or evaluates, and it is
        /// returned exactly as it was set.
        /// </summary>
        private string m_Calculation_Formula;
        private string m_Create_Id;
        /// <summary>
        /// Create_Time is a string here, unlike the DateTime Create_Time of T_3_BidEva_Rpt, so
        /// moving a value between the two needs an explicit parse or format step.
        /// </summary>
        private string m_Create_Time;

        public string UUID { get { return m_UUID; } set { m_UUID = value; } }
        public string Method_Id { get { return m_Method_Id; } set { m_Method_Id = value; } }
        public string Method_Nm { get { return m_Method_Nm; } set { m_Method_Nm = value; } }
        public string Template_Id { get { return m_Template_Id; } set { m_Template_Id = value; } }
        public string Proj_Id { get { return m_Proj_Id; } set { m_Proj_Id = value; } }
        public string PackGroup_Id { get { return m_PackGroup_Id; } set { m_PackGroup_Id = value; } }
        public string Method_Attr { get { return m_Method_Attr; } set { m_Method_Attr = value; } }
        public string Method_Quota { get { return m_Method_Quota; } set { m_Method_Quota = value; } }
        public string BidEva_Conditions { get { return m_BidEva_Conditions; } set { m_BidEva_Conditions = value; } }
        public string Calculation_Formula { get { return m_Calculation_Formula; } set { m_Calculation_Formula = value; } }
        public string Create_Id { get { return m_Create_Id; } set { m_Create_Id = value; } }
        public string Create_Time { get { return m_Create_Time; } set { m_Create_Time = value; } }
    }
}
