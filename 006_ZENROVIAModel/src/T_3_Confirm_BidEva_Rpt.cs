/*
 * Records whether an expert's bid-evaluation report for one package of a project has been
 * submitted or confirmed, together with a date field that is filled in on creation. The class is
 * marked serializable, and apart from two defaulted fields its properties are plain pass-throughs.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 实体类--记录专家与标段的关系
    /// </summary>
    [Serializable]
    public class T_3_Confirm_BidEva_Rpt
    {
        #region Model

        private string uuid;
        public string Uuid
        {
            set { uuid = value; }
            get { return uuid; }
        }
        private string project_id;
        /// <summary>
        /// 项目ID
        /// </summary>
        public string Project_id
        {
            set { project_id = value; }
            get { return project_id; }
        }
        /// <summary>
        /// Set when the object is constructed, so this field is never DateTime.MinValue unless a
        /// caller assigns that value.
        /// </summary>
        private DateTime est_date = DateTime.Now;
        /// <summary>
        /// 预算编制日期
        /// </summary>
        public DateTime Est_date
        {
            set { est_date = value; }
            get { return est_date; }
        }
        /// <summary>
        /// Defaults to "0", the not-submitted state, so every new record starts unsubmitted.
        /// </summary>
        private string confirm_state = "0";
        /// <summary>
        /// 确认标志（1：已提交2：已确认；0：未提交或未确认）
        /// </summary>
        public string Confirm_state
        {
            set { confirm_state = value; }
            get { return confirm_state; }
        }

        private string packgroup_id;
        /// <summary>
        /// 分包ID
        /// </summary>
        public string Packgroup_id
        {
            get { return packgroup_id; }
            set { packgroup_id = value; }
        }
        
        private string person_id;
        /// <summary>
        /// 人员ID
        /// </summary>
        public string Person_id
        {
            get { return person_id; }
            set { person_id = value; }
        }
        #endregion Model

    }
}
