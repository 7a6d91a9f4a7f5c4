/*
 * Describes one expert drawn for a project, with identity, contact, login and state fields. Most
 * properties simply store strings. DutyStr is the exception: it translates between the stored
 * group-leader flag and a display label in both directions, so writing DutyStr changes
 * If_Group_Leader, and changing If_Group_Leader changes what DutyStr returns.
 */
using System;

namespace ZENROVIA.Model 
{
	using System;
	/// <summary>
	/// 实体类--专家抽取结果
	/// </summary>
    [Serializable]
    public class T_3_ExpertCompare_Result
	{	
		#region Model
		private string _uuid;
        private string _expert_id;
        private string _proj_id;
        private string _expertapply_id;
        private string _expert_nm;
        private string _expert_gender;
        private string _idcard_no;
        private string _expert_tel;
        private string _expert_account;
        private string _rece_state;
        /// <summary>
        /// Holds the sign-in code as given; the stored string is not checked against the two codes
        /// described on Arrive_Status.
        /// </summary>
        private string _arrive_status;
        private string _expert_pwd;
        /// <summary>
        /// Shared by If_Group_Leader and DutyStr; both properties read and write this one field.
        /// </summary>
        private string _if_group_leader;
        /// <summary>
        /// Leaves the leader flag null, so DutyStr reads as 专家 until a leader flag is set.
        /// </summary>
        public T_3_ExpertCompare_Result()
		{}
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        public string Expert_Id
        {
            set { _expert_id = value; }
            get { return _expert_id; }
        }
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        public string ExpertApply_Id
        {
            set { _expertapply_id = value; }
            get { return _expertapply_id; }
        }
        public string Expert_Nm
        {
            set { _expert_nm = value; }
            get { return _expert_nm; }
        }
        /// <summary>
        /// 1:男；0：女；
        /// </summary>
        public string Expert_Gender
        {
            set { _expert_gender = value; }
            get { return _expert_gender; }
        }
        public string Idcard_No
        {
            set { _idcard_no = value; }
            get { return _idcard_no; }
        }
        public string Expert_Tel
        {
            set { _expert_tel = value; }
            get { return _expert_tel; }
        }
        public string Expert_Pwd
        {
            set { _expert_pwd = value; }
            get { return _expert_pwd; }
        }
        public string Expert_Account
        {
            set { _expert_account = value; }
            get { return _expert_account; }
        }
        /// <summary>
        /// 1：是；0：否
        /// </summary>
        public string Rece_State
        {
            set { _rece_state = value; }
            get { return _rece_state; }
        }
        /// <summary>
        /// 专家签到状态(1-已签到，2-未签到）
        /// </summary>
        public string Arrive_Status
        {
            set { _arrive_status = value; }
            get { return _arrive_status; }
        }
        /// <summary>
        /// 是否为专家组长（1：是；0：否）
        /// </summary>
        public string If_Group_Leader
        {
            get { return _if_group_leader; }
            set { _if_group_leader = value; }
        }
        /// <summary>
        /// 专家担任角色：专家或专家组长
        /// </summary>
        public string DutyStr
        {
            get
            {
                // Any non-empty flag that contains the character "1" counts as leader. So "1", and
                // also "10" or "01", yield 专家组长, while null, empty or "0" fall through to the
                // plain expert label.
                if (!string.IsNullOrEmpty(_if_group_leader) && _if_group_leader.Contains("1"))
                {
                    return "专家组长";
                }
                else
                {
                    return "专家";
                }
            }
            set
            {
                // The label is matched by ordinal substring. So "专家组长" stores "1" and reads back
                // as 专家组长, while "专家" or any other text stores "0". A null value throws
                // NullReferenceException, because Contains is called on it.
                if (value.Contains("组长")) 
                {
                    _if_group_leader = "1"; 
                }
                else 
                {
                    _if_group_leader = "0";
                }
            }
        }
        /// <summary>
        /// 到场次数
        /// </summary>
        public int ArriveNum { get; set; }
		#endregion Model

	}
}
