/*
 * Holds one expert's row for a project as a serializable object. Most properties store strings in
 * private fields unchanged, while DutyStr translates between the If_Group_Leader code and display
 * text. Setting DutyStr rewrites the same field that If_Group_Leader exposes, so whichever is
 * assigned last wins. ArriveNum is a separate auto-property with no link to Arrive_Status.
 */
using System;
namespace ZENROVIA.Model
{
    /// <summary>
    /// T_4_Expert:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class T_4_ExpertCompare_Result
    {
        public T_4_ExpertCompare_Result()
        { }
        /// <summary>
        /// Declared before the region, it reads and writes _packgGroup_Id, which is declared later;
        /// field order does not matter in C#.
        /// </summary>
        public string PackgGroup_Id
        {
            get { return _packgGroup_Id; }
            set { _packgGroup_Id = value; }
        }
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
        /// Arrive_Status is text, and the integer ArriveNum is stored separately; neither property
        /// updates the other.
        /// </summary>
        private string _arrive_status;
        private string _expert_pwd;
        /// <summary>
        /// Shared by If_Group_Leader and DutyStr. It holds "1" or "0" when written by DutyStr, or
        /// any text assigned directly through If_Group_Leader.
        /// </summary>
        private string _if_group_leader;
        private string _packgGroup_Id;
        /// <summary>
        /// 
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Expert_Id
        {
            set { _expert_id = value; }
            get { return _expert_id; }
        }
        /// <summary>
        /// 项目Id
        /// </summary>
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 报名Id
        /// </summary>
        public string ExpertApply_Id
        {
            set { _expertapply_id = value; }
            get { return _expertapply_id; }
        }
        /// <summary>
        /// 专家姓名
        /// </summary>
        public string Expert_Nm
        {
            set { _expert_nm = value; }
            get { return _expert_nm; }
        }
        /// <summary>
        /// 专家性别
        /// </summary>
        public string Expert_Gender
        {
            set { _expert_gender = value; }
            get { return _expert_gender; }
        }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string Idcard_No
        {
            set { _idcard_no = value; }
            get { return _idcard_no; }
        }
        /// <summary>
        /// 专家电话
        /// </summary>
        public string Expert_Tel
        {
            set { _expert_tel = value; }
            get { return _expert_tel; }
        }
        /// <summary>
        /// 专家密码
        /// </summary>
        public string Expert_Pwd
        {
            set { _expert_pwd = value; }
            get { return _expert_pwd; }
        }
        /// <summary>
        /// 专家账号
        /// </summary>
        public string Expert_Account
        {
            set { _expert_account = value; }
            get { return _expert_account; }
        }
        /// <summary>
        /// 接收状态
        /// </summary>
        public string Rece_State
        {
            set { _rece_state = value; }
            get { return _rece_state; }
        }
        /// <summary>
        /// 到达状态
        /// </summary>
        public string Arrive_Status
        {
            set { _arrive_status = value; }
            get { return _arrive_status; }
        }
        /// <summary>
        /// 是否专家组长
        /// </summary>
        public string If_Group_Leader
        {
            set { _if_group_leader = value; }
            get { return _if_group_leader; }
        }

        /// <summary>
        /// 专家组长/专家
        /// </summary>
        public string DutyStr
        {
            set
            {
                // The value must not be null, because Contains is called on it. Any text
                // containing 组长 sets the code to "1": for example, "专家组长" gives "1" and "专家" gives
                // "0".
                if (value.Contains("组长"))
                {
                    _if_group_leader = "1";
                }
                else
                {
                    _if_group_leader = "0";
                }
            }
            get
            {
                // A null or empty code reads as 专家. The test is Contains, not equality, so a
                // stored value such as "10" also reads as 专家组长. A round trip from "1" returns
                // 专家组长, and setting that text back yields "1" again.
                if (!string.IsNullOrEmpty(_if_group_leader) && _if_group_leader.Contains("1"))
                {
                    return "专家组长";
                }
                else
                {
                    return "专家";
                }
            }
        }

        /// <summary>
        /// 到达状态
        /// </summary>
        public int ArriveNum { get; set; }

        #endregion Model
    }
}
