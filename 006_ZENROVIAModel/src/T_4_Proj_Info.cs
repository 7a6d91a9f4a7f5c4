/*
 * Serializable record for one project keyed by Proj_Id and linked through Sche_Id, holding codes,
 * names, addresses, contacts, state strings and seven nullable dates. Each property is a bare
 * store and return, so the order of the bid dates, the allowed Proj_State and Proj_Get_State
 * values and the format of codes are not enforced here. Because every date is a DateTime?, a date
 * that was never set reads as null, and callers must handle that before comparing or formatting.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 代理机构和产品信息表
    /// </summary>
    [Serializable]
    public class T_4_Proj_Info
    {
        /// <summary>
        /// Runtime serialization stores these private fields by name, so renaming one changes the
        /// serialized form.
        /// </summary>
        private string _uuid;
        private string _proj_id;
        private string _sche_id;
        /// <summary>
        /// Proj_Code and Intra_Proj_Code are two distinct code strings, and this class checks
        /// neither for uniqueness or format.
        /// </summary>
        private string _proj_code;
        private string _intra_proj_code;
        private string _proj_nm;
        private string _bidcall_org;
        private string _purchase_kind_code;
        /// <summary>
        /// BidTender_Begin_Date and BidTender_End_Date are independent, so a begin later than the
        /// end is stored without complaint. With lifted comparison, Begin &lt;= End is false when
        /// either value is null, so a missing date makes such a test fail silently rather than
        /// throw.
        /// </summary>
        private DateTime? _bidtender_begin_date;
        private DateTime? _bidtender_end_date;
        private string _bidtender_addr;
        /// <summary>
        /// BidOpen_Begin_Date and BidEva_Date hold separate moments, and nothing ties the opening
        /// date to the end of the tender window.
        /// </summary>
        private DateTime? _bidopen_begin_date;
        private DateTime? _bideva_date;
        private string _bidcall_leader_nm;
        private string _proj_leader_nm;
        /// <summary>
        /// Proj_Leader_Tel accepts any text, and no phone format rule applies here.
        /// </summary>
        private string _proj_leader_tel;
        /// <summary>
        /// Get_Bid_Kind and Purchase_Kind_Code are free codes with no list of allowed values in
        /// this class.
        /// </summary>
        private string _get_bid_kind;
        private string _bidopen_addr;
        /// <summary>
        /// Create_Id, Create_Org_Id and Audit_User_Id are plain identifier strings, and no rule
        /// here stops the auditor from matching the creator.
        /// </summary>
        private string _create_id;
        private string _create_org_id;
        /// <summary>
        /// Est_Date is nullable and independent of the bid dates, and nothing orders it before
        /// them.
        /// </summary>
        private DateTime? _est_date;
        /// <summary>
        /// Proj_State and Proj_Get_State are separate strings, so changing one does not change the
        /// other. Ordinary equality on them is case-sensitive.
        /// </summary>
        private string _proj_state;
        /// <summary>
        /// Attach_Id only names an attachment, and nothing here checks that it exists.
        /// </summary>
        private string _attach_id;
        private string _audit_user_id;
        private string _proj_get_state;
        /// <summary>
        /// Sign_begin_date and Sign_end_date, like the other date pairs, are not checked for order.
        /// Their property names differ in case from the BidTender_* pair, which matters to any
        /// case-sensitive lookup by name.
        /// </summary>
        private DateTime? _sign_begin_date;
        private DateTime? _sign_end_date;

        /// <summary>
        /// 构造函数
        /// </summary>
        public T_4_Proj_Info()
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
        /// 项目Id号对应的属性
        /// </summary>
        public string Proj_Id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 执行计划Id号对应的属性
        /// </summary>
        public string Sche_Id
        {
            set { _sche_id = value; }
            get { return _sche_id; }
        }
        /// <summary>
        /// 编号对应的属性
        /// </summary>
        public string Proj_Code
        {
            set { _proj_code = value; }
            get { return _proj_code; }
        }
        /// <summary>
        /// 内部管理对应的属性
        /// </summary>
        public string Intra_Proj_Code
        {
            set { _intra_proj_code = value; }
            get { return _intra_proj_code; }
        }
        /// <summary>
        /// 项目名称对应的属性
        /// </summary>
        public string Proj_Nm
        {
            set { _proj_nm = value; }
            get { return _proj_nm; }
        }
        /// <summary>
        /// 招标机构对应的属性
        /// </summary>
        public string BidCall_Org
        {
            set { _bidcall_org = value; }
            get { return _bidcall_org; }
        }
        /// <summary>
        /// 采购品种类型对应的属性
        /// </summary>
        public string Purchase_Kind_Code
        {
            set { _purchase_kind_code = value; }
            get { return _purchase_kind_code; }
        }
        /// <summary>
        /// 投标开始时间对应的属性
        /// </summary>
        public DateTime? BidTender_Begin_Date
        {
            set { _bidtender_begin_date = value; }
            get { return _bidtender_begin_date; }
        }
        /// <summary>
        /// 投标截止时间对应的属性
        /// </summary>
        public DateTime? BidTender_End_Date
        {
            set { _bidtender_end_date = value; }
            get { return _bidtender_end_date; }
        }
        /// <summary>
        /// 投标地点对应的属性
        /// </summary>
        public string BidTender_Addr
        {
            set { _bidtender_addr = value; }
            get { return _bidtender_addr; }
        }
        /// <summary>
        /// 开标日期对应的属性
        /// </summary>
        public DateTime? BidOpen_Begin_Date
        {
            set { _bidopen_begin_date = value; }
            get { return _bidopen_begin_date; }
        }
        /// <summary>
        /// 评标日期对应的属性
        /// </summary>
        public DateTime? BidEva_Date
        {
            set { _bideva_date = value; }
            get { return _bideva_date; }
        }
        /// <summary>
        /// 项目联系人对应的属性
        /// </summary>
        public string BidCall_Leader_Nm
        {
            set { _bidcall_leader_nm = value; }
            get { return _bidcall_leader_nm; }
        }
        /// <summary>
        /// 业务联系人对应的属性
        /// </summary>
        public string Proj_Leader_Nm
        {
            set { _proj_leader_nm = value; }
            get { return _proj_leader_nm; }
        }
        /// <summary>
        /// ：业务联系人电话对应的属性
        /// </summary>
        public string Proj_Leader_Tel
        {
            set { _proj_leader_tel = value; }
            get { return _proj_leader_tel; }
        }
        /// <summary>
        /// 购标方式：对应的属性
        /// </summary>
        public string Get_Bid_Kind
        {
            set { _get_bid_kind = value; }
            get { return _get_bid_kind; }
        }
        /// <summary>
        /// 开标地点对应的属性
        /// </summary>
        public string BidOpen_Addr
        {
            set { _bidopen_addr = value; }
            get { return _bidopen_addr; }
        }
        /// <summary>
        /// 发布人Id对应的属性
        /// </summary>
        public string Create_Id
        {
            set { _create_id = value; }
            get { return _create_id; }
        }
        /// <summary>
        /// 机构信息Id对应的属性
        /// </summary>
        public string Create_Org_Id
        {
            set { _create_org_id = value; }
            get { return _create_org_id; }
        }
        /// <summary>
        /// 发布日期对应的属性
        /// </summary>
        public DateTime? Est_Date
        {
            set { _est_date = value; }
            get { return _est_date; }
        }
        /// <summary>
        /// ： 状态对应的属性
        /// </summary>
        public string Proj_State
        {
            set { _proj_state = value; }
            get { return _proj_state; }
        }
        /// <summary>
        /// ：文件对外对应的属性
        /// </summary>
        public string Attach_Id
        {
            set { _attach_id = value; }
            get { return _attach_id; }
        }
        /// <summary>
        /// 审核人Id对应的属性
        /// </summary>
        public string Audit_User_Id
        {
            set { _audit_user_id = value; }
            get { return _audit_user_id; }
        }
        /// <summary>
        /// 获取招标信息状态对应的属性
        /// </summary>
        public string Proj_Get_State
        {
            set { _proj_get_state = value; }
            get { return _proj_get_state; }
        }
        /// <summary>
        /// 获取资料开始日期对应的属性
        /// </summary>
        public DateTime? Sign_begin_date
        {
            set { _sign_begin_date = value; }
            get { return _sign_begin_date; }
        }
        /// <summary>
        /// 获取资料结束日期对应的属性
        /// </summary>
        public DateTime? Sign_end_date
        {
            set { _sign_end_date = value; }
            get { return _sign_end_date; }
        }
    }
}
