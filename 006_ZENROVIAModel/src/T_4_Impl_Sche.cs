/*
 * Serializable record of a plan keyed by Sche_Id. It holds rule and requirement texts, two *_Url
 * strings, organisation and user identifiers, contact details, an Audit_State string and three
 * nullable DateTime values. Each property only stores and returns its field, so URL form, date
 * order and allowed state values are never checked; those rules rest with whoever fills the
 * object.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 执法检查计划表对应的实体类
    /// </summary>
    [Serializable]
    public class T_4_Impl_Sche
    {
        /// <summary>
        /// [Serializable] runtime serialization writes these private fields by name, so renaming
        /// one changes the serialized form.
        /// </summary>
        private string _uuid;
        private string _sche_id;
        private string _sche_nm;
        /// <summary>
        /// File_Id is a bare identifier string, and nothing here loads or checks the file it names.
        /// </summary>
        private string _file_id;
        private string _qua_audit_rule;
        private string _pact_url;
        private string _inspect_check_rule;
        private string _agent_qua_req;
        /// <summary>
        /// Pact_Date_Begin and Pact_Date_End are nullable, so null means no date is stored. Nothing
        /// requires Begin to precede End, so a record with Begin later than End is accepted as it
        /// is.
        /// </summary>
        private DateTime? _pact_date_begin;
        private DateTime? _pact_date_end;
        /// <summary>
        /// Sche_Url and Pact_Url are kept as strings without URI parsing, so relative paths and
        /// malformed values are accepted alike.
        /// </summary>
        private string _sche_url;
        private string _bidconfirm_rule;
        private string _other_req;
        /// <summary>
        /// Est_Org_Id and Est_User_Id are separate strings, and no rule here ensures that the user
        /// belongs to the organisation.
        /// </summary>
        private string _est_org_id;
        /// <summary>
        /// Est_Date is also a DateTime?, unlike the string dates in T_3_BidEva_Sche, so a value
        /// that was never set is null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _est_date;
        /// <summary>
        /// Audit_State is free text. Ordinary string equality on it is exact and case-sensitive, so
        /// stored markers must match character for character.
        /// </summary>
        private string _audit_state;
        private string _est_user_id;
        /// <summary>
        /// Sche_Contact and Sche_Contact_Mobile take any string, and no phone-number format is
        /// enforced.
        /// </summary>
        private string _sche_contact;
        private string _sche_contact_mobile;

        /// <summary>
        /// 构造函数
        /// </summary>
        public T_4_Impl_Sche()
        { }

        /// <summary>
        /// UUID对应的属性
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 执行计划Id对应的属性
        /// </summary>
        public string Sche_Id
        {
            set { _sche_id = value; }
            get { return _sche_id; }
        }
        /// <summary>
        /// 执行计划名称对应的属性
        /// </summary>
        public string Sche_Nm
        {
            set { _sche_nm = value; }
            get { return _sche_nm; }
        }
        /// <summary>
        /// FIle_Id对应的属性
        /// </summary>
        public string File_Id
        {
            set { _file_id = value; }
            get { return _file_id; }
        }
        /// <summary>
        /// 资格审查标准对应的属性
        /// </summary>
        public string Qua_Audit_Rule
        {
            set { _qua_audit_rule = value; }
            get { return _qua_audit_rule; }
        }
        /// <summary>
        /// 协议书Url对应的属性
        /// </summary>
        public string Pact_Url
        {
            set { _pact_url = value; }
            get { return _pact_url; }
        }
        /// <summary>
        /// 检查标准对应的属性
        /// </summary>
        public string Inspect_Check_Rule
        {
            set { _inspect_check_rule = value; }
            get { return _inspect_check_rule; }
        }
        /// <summary>
        /// 代理资格要求对应的属性
        /// </summary>
        public string Agent_Qua_Req
        {
            set { _agent_qua_req = value; }
            get { return _agent_qua_req; }
        }
        /// <summary>
        /// 协议书开始日期对应的属性
        /// </summary>
        public DateTime? Pact_Date_Begin
        {
            set { _pact_date_begin = value; }
            get { return _pact_date_begin; }
        }
        /// <summary>
        /// 协议书结束对应的属性
        /// </summary>
        public DateTime? Pact_Date_End
        {
            set { _pact_date_end = value; }
            get { return _pact_date_end; }
        }
        /// <summary>
        /// 执行计划Url对应的属性
        /// </summary>
        public string Sche_Url
        {
            set { _sche_url = value; }
            get { return _sche_url; }
        }
        /// <summary>
        /// 项目定标规则对应的属性
        /// </summary>
        public string BidConfirm_Rule
        {
            set { _bidconfirm_rule = value; }
            get { return _bidconfirm_rule; }
        }
        /// <summary>
        /// 其他要求对应的属性
        /// </summary>
        public string Other_Req
        {
            set { _other_req = value; }
            get { return _other_req; }
        }
        /// <summary>
        /// 编制机构Id对应的属性
        /// </summary>
        public string Est_Org_Id
        {
            set { _est_org_id = value; }
            get { return _est_org_id; }
        }
        /// <summary>
        /// 编制日期对应的属性
        /// </summary>
        public DateTime? Est_Date
        {
            set { _est_date = value; }
            get { return _est_date; }
        }
        /// <summary>
        /// 审核状态对应的属性
        /// </summary>
        public string Audit_State
        {
            set { _audit_state = value; }
            get { return _audit_state; }
        }
        /// <summary>
        /// 编制人Id对应的属性
        /// </summary>
        public string Est_User_Id
        {
            set { _est_user_id = value; }
            get { return _est_user_id; }
        }
        /// <summary>
        /// sche_contact对应的属性
        /// </summary>
        public string Sche_Contact
        {
            set { _sche_contact = value; }
            get { return _sche_contact; }
        }
        /// <summary>
        /// sche_contact_mobile对应的属性
        /// </summary>
        public string Sche_Contact_Mobile
        {
            set { _sche_contact_mobile = value; }
            get { return _sche_contact_mobile; }
        }

    }
}
