/*
 * Holds one procurement project's details: IDs and codes, parent link, name, leader and handler
 * contacts, budget, purchase type, status fields, creator and attachment. Most properties store
 * values directly, but the three date setters (Est_Date, Over_Date, Create_Time) normalize their
 * input. Null or empty passes through unchanged, a parseable date becomes a yyyy-MM-dd string
 * without its time part, and anything unparseable becomes an empty string instead of throwing. As
 * a result, an empty date read back could have come either from empty input or from text that
 * failed to parse.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// T_3_PROJ_INFO:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class T_3_Proj_Info
    {
        #region Model
        private string _uuid;
        private string _proj_id;
        private string _proj_code;
        /// <summary>
        /// Parent project ID; it is stored without checking that the parent exists or that it
        /// differs from Proj_Id.
        /// </summary>
        private string _parent_proj_id;
        private string _project_nm;
        /// <summary>
        /// Holds null, an empty string, or a yyyy-MM-dd string, because the Est_Date setter is the
        /// only code that writes it.
        /// </summary>
        private string _est_date;
        private string _leader_id;
        private string _leader_nm;
        private string _leader_tel;
        private string _purchaseest;
        private string _purchase_kind_code;
        private string _purchase_kind_name;
        /// <summary>
        /// Defaults to "0", the new-project state, so a freshly built instance already has a
        /// status, while the other status fields start as null.
        /// </summary>
        private string _if_over = "0";
        private string _over_info;
        private string _over_date;
        private string _purchaser_nm;
        private string _purchaser_id;
        private string _create_id;
        private string _create_org_id;
        private string _create_time;
        private string _req_attach;
        private string _handout_state;
        private string _proj_state;
        private string _Agent_Proj_Code;

        /// <summary>
        /// 唯一标志
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 采购任务ID(唯一）
        /// </summary>
        public string Proj_Id
        {
            // Described as unique in its comment, but nothing in this class enforces that.
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 采购任务编码
        /// </summary>
        public string Proj_code
        {
            set { _proj_code = value; }
            get { return _proj_code; }
        }
        /// <summary>
        /// 父任务ID：用于汇总
        /// </summary>
        public string Parent_Proj_Id
        {
            set { _parent_proj_id = value; }
            get { return _parent_proj_id; }
        }
        /// <summary>
        /// 采购任务名称
        /// </summary>
        public string Project_Nm
        {
            set { _project_nm = value; }
            get { return _project_nm; }
        }
        /// <summary>
        /// 预算编制日期
        /// </summary>
        public string Est_Date
        {
            set
            {
                // Null and empty are kept exactly as given: null input stays null, empty input
                // stays empty, and neither is parsed.
                if (string.IsNullOrEmpty(value))
                {
                    _est_date = value;
                }
                else
                {
                    try
                    {
                        // Convert.ToDateTime parses with the current culture, so the same text can
                        // parse differently under another locale. The result keeps only the
                        // zero-padded year, month and day, and any time of day is dropped.
                        _est_date = Convert.ToDateTime(value).ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        // Any exception from parsing or formatting lands here, so a bad date never
                        // throws from the setter; the input is lost and reads back as an empty
                        // string.
                        _est_date = ""; // *当转换失败时默认为空
                    }

                } 
            }
            get
            { return _est_date; }
        }
        /// <summary>
        /// 采购组负责人编码
        /// </summary>
        public string Leader_Id
        {
            set { _leader_id = value; }
            get { return _leader_id; }
        }
        /// <summary>
        /// 采购组负责人姓名
        /// </summary>
        public string Leader_Nm
        {
            set { _leader_nm = value; }
            get { return _leader_nm; }
        }
        /// <summary>
        /// 采购组负责人联系电话
        /// </summary>
        public string Leader_Tel
        {
            set { _leader_tel = value; }
            get { return _leader_tel; }
        }
        /// <summary>
        /// 预算
        /// </summary>
        public string PurchaseEst
        {
            // The budget is a string, so it is neither parsed nor range-checked here.
            set { _purchaseest = value; }
            get { return _purchaseest; }
        }
        /// <summary>
        /// 采购类型编码
        /// </summary>
        public string Purchase_Kind_Code
        {
            set { _purchase_kind_code = value; }
            get { return _purchase_kind_code; }
        }
        /// <summary>
        /// 采购类型名称
        /// </summary>
        public string Purchase_Kind_Name
        {
            set { _purchase_kind_name = value; }
            get { return _purchase_kind_name; }
        }
        /// <summary>
        /// 任务包状态：0-新建；1-任务经办人已完成任务包信息维护；2-处长已审批任务包信息；3-采购中心处长已审批
        /// </summary>
        public string If_Over
        {
            set { _if_over = value; }
            get { return _if_over; }
        }
        /// <summary>
        /// 完成说明
        /// </summary>
        public string Over_Info
        {
            set { _over_info = value; }
            get { return _over_info; }
        }
        /// <summary>
        /// 完成时间
        /// </summary>
        public string Over_Date
        {
            set
            {
                // Same normalization as Est_Date: null or empty is stored as is, anything else is
                // reformatted to yyyy-MM-dd, and a parse failure is stored as an empty string.
                if (string.IsNullOrEmpty(value))
                {
                    _over_date = value;
                }
                else
                {
                    try
                    {
                        _over_date = Convert.ToDateTime(value).ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        _over_date = ""; // *当转换失败时默认为空
                    }

                }
            }
            get { return _over_date; }
        }
        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string Purchaser_Nm
        {
            set { _purchaser_nm = value; }
            get { return _purchaser_nm; }
        }
        /// <summary>
        /// 经办人编码
        /// </summary>
        public string Purchaser_Id
        {
            set { _purchaser_id = value; }
            get { return _purchaser_id; }
        }
        /// <summary>
        /// 任务创建人ID
        /// </summary>
        public string Create_Id
        {
            set { _create_id = value; }
            get { return _create_id; }
        }
        /// <summary>
        ///  任务创建单位ID
        /// </summary>
        public string Create_Org_Id
        {
            set { _create_org_id = value; }
            get { return _create_org_id; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string Create_Time
        {
            set
            {
                // Creation time also goes through the date-only format, so the time of day is lost
                // on every successful set.
                if (string.IsNullOrEmpty(value))
                {
                    _create_time = value;
                }
                else
                {
                    try
                    {
                        _create_time = Convert.ToDateTime(value).ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        _create_time = "";  // *当转换失败时默认为空
                    }
                    
                } 
            }
            get { return _create_time; }
        }
        /// <summary>
        /// 采购依据附件
        /// </summary>
        public string Req_Attach
        {
            set { _req_attach = value; }
            get { return _req_attach; }
        }
        /// <summary>
        /// 任务下发状态 0:否;-1:退回;1:是 2：取消
        /// </summary>
        public string HandOut_State
        {
            // Accepts any string; the four codes named in the comment are not enforced.
            set { _handout_state = value; }
            get { return _handout_state; }
        }

        /// <summary>
        /// 任务状态，0-新建，1-审核
        /// </summary>
        public string Proj_State
        {
            set { _proj_state = value; }
            get { return _proj_state; }
        }

        /// <summary>
        /// 委托批次号
        /// </summary>
        public string Agent_Proj_Code
        {
            // The only backing field with a capital letter after its underscore; it is used only
            // by this property.
            set { _Agent_Proj_Code = value; }
            get { return _Agent_Proj_Code; }
        }
        #endregion Model
    }
}
