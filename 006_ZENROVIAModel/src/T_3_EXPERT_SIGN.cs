/*
 * Records whether an expert arrived for a given project package, and when. The class is a
 * serializable set of pass-through properties, with the status held as a string code and the
 * arrival time as a nullable DateTime.
 */
using System;

namespace ZENROVIA.Model
{
	/// <summary>
	/// T_3_EXPERT_SIGN:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public class T_3_Expert_Sign
	{
		public T_3_Expert_Sign()
		{}
        #region Model
        private string _uuid;
        private string _expert_id;
        private string _proj_id;
        private string _packgroup_Id;
        /// <summary>
        /// Stored as a string code; the setter accepts any value and does not limit it to the two
        /// documented codes.
        /// </summary>
        private string _arrive_status;
        /// <summary>
        /// Null until set, so a record for an expert who has not arrived can carry no date.
        /// </summary>
        private DateTime? _arrive_date;
        /// <summary>
        /// 主键唯一标志
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 专家ID
        /// </summary>
        public string Expert_Id
        {
            set { _expert_id = value; }
            get { return _expert_id; }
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
            set { _packgroup_Id = value; }
            get { return _packgroup_Id; }
        }
        /// <summary>
        /// 专家到场状态：1到场，2未到场
        /// </summary>
        public string Arrive_Status
        {
            set { _arrive_status = value; }
            get { return _arrive_status; }
        }
        /// <summary>
        /// 到场日期
        /// </summary>
        public DateTime? Arrive_Date
        {
            set { _arrive_date = value; }
            get { return _arrive_date; }
        }
        #endregion Model

	}
}
