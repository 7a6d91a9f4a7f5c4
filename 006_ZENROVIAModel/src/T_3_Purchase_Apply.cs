/*
 * Describes one purchase request: its IDs and numbers, the related plan, batch and execution
 * identifiers, item name and description, quantity, fund source and area, several money amounts,
 * classification codes, supplier and agent organizations, the planned purchase date, and the
 * buying organization. Each private field is declared next to its property, and every property
 * stores and returns its value with no checks. Numbers and dates are nullable, so a value that was
 * not supplied stays null instead of becoming 0 or DateTime.MinValue.
 */
using System;

namespace ZENROVIA.Model {
    /// <summary>
    /// T_3_Purchase_Apply:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class T_3_Purchase_Apply {
        /// <summary>
        /// Leaves every field null; because all value-type fields are nullable, nothing starts at
        /// 0.
        /// </summary>
        public T_3_Purchase_Apply() { }
        #region Model

        /// <summary>
        /// Request ID, matching the Apply_Id field that the package model carries.
        /// </summary>
        private string _apply_id;
        /// <summary>
        /// 采购申请ID
        /// </summary>
        public string Apply_Id {
            set { _apply_id = value; }
            get { return _apply_id; }
        }

        private string _purchase_plan_id;
        /// <summary>
        /// 采购计划ID
        /// </summary>
        public string Purchase_Plan_Id {
            set { _purchase_plan_id = value; }
            get { return _purchase_plan_id; }
        }

        private string _entrust_id;
        /// <summary>
        /// 采购申请单编号
        /// </summary>
        public string Entrust_Id {
            set { _entrust_id = value; }
            get { return _entrust_id; }
        }

        private string _bas_apply_no;
        /// <summary>
        /// 采购申请号
        /// </summary>
        public string Bas_Apply_No {
            set { _bas_apply_no = value; }
            get { return _bas_apply_no; }
        }

        /// <summary>
        /// Stored as a string identifier, not a numeric key, so leading zeros or letters are kept.
        /// </summary>
        private string _item_no;
        /// <summary>
        /// 项目ID
        /// </summary>
        public string Item_No {
            set { _item_no = value; }
            get { return _item_no; }
        }

        private string _item_nm;
        /// <summary>
        /// 项目名称（or标的物名称）
        /// </summary>
        public string Item_Nm {
            set { _item_nm = value; }
            get { return _item_nm; }
        }

        private string _item_detail;
        /// <summary>
        /// 描述说明
        /// </summary>
        public string Item_Detail {
            set { _item_detail = value; }
            get { return _item_detail; }
        }

        /// <summary>
        /// Nullable, so an unknown quantity reads as null, while the package model's quantity
        /// defaults to 0.
        /// </summary>
        private int? _purchase_number;
        /// <summary>
        /// 采购数量
        /// </summary>
        public int? Purchase_Number {
            set { _purchase_number = value; }
            get { return _purchase_number; }
        }

        private string _est_no;
        /// <summary>
        /// 预算编号
        /// </summary>
        public string Est_No {
            set { _est_no = value; }
            get { return _est_no; }
        }

        /// <summary>
        /// The batch flag is kept as free text, and its meaning is not checked here.
        /// </summary>
        private string _batch_flag;
        /// <summary>
        /// 批次单标识
        /// </summary>
        public string Batch_Flag {
            set { _batch_flag = value; }
            get { return _batch_flag; }
        }

        private string _impl_no;
        /// <summary>
        /// 执行单编号
        /// </summary>
        public string Impl_No {
            set { _impl_no = value; }
            get { return _impl_no; }
        }

        /// <summary>
        /// Fund source and area are kept as code strings without validation.
        /// </summary>
        private string _source_no;
        /// <summary>
        /// 经费来源
        /// </summary>
        public string Source_No {
            set { _source_no = value; }
            get { return _source_no; }
        }


        private string _area_no;
        /// <summary>
        /// 经费区编号
        /// </summary>
        public string Area_No {
            set { _area_no = value; }
            get { return _area_no; }
        }

        /// <summary>
        /// The four money fields are separate nullable decimals. This class neither adds them up
        /// nor checks one against another, such as purchase money against budget.
        /// </summary>
        private decimal? _purchase_money;
        /// <summary>
        /// 采购金额
        /// </summary>
        public decimal? Purchase_Money {
            set { _purchase_money = value; }
            get { return _purchase_money; }
        }

        private decimal? _budge_money;
        /// <summary>
        /// 预算金额
        /// </summary>
        public decimal? Budge_Money {
            set { _budge_money = value; }
            get { return _budge_money; }
        }

        private decimal? _plan_money;
        /// <summary>
        /// 计划金额
        /// </summary>
        public decimal? Plan_Money {
            set { _plan_money = value; }
            get { return _plan_money; }
        }

        private decimal? _other_money;
        /// <summary>
        /// 其它费用
        /// </summary>
        public decimal? Other_Money {
            set { _other_money = value; }
            get { return _other_money; }
        }

        /// <summary>
        /// Category, content, unit type and unit scope are code strings; the class holds the codes
        /// only, not their names.
        /// </summary>
        private string _purchase_kind_no;
        /// <summary>
        /// 采购类别
        /// </summary>
        public string Purchase_Kind_No {
            set { _purchase_kind_no = value; }
            get { return _purchase_kind_no; }
        }
        
        private string _supply_org_id;
        /// <summary>
        /// 供应商
        /// </summary>
        public string Supply_Org_Id {
            set { _supply_org_id = value; }
            get { return _supply_org_id; }
        }

        private string _goods_attr_no;
        /// <summary>
        /// 采购内容
        /// </summary>
        public string Goods_Attr_No {
            set { _goods_attr_no = value; }
            get { return _goods_attr_no; }
        }

        private string _unit_type_code;
        /// <summary>
        /// 单位类型
        /// </summary>
        public string Unit_Type_Code {
            set { _unit_type_code = value; }
            get { return _unit_type_code; }
        }

        private string _unit_scope_code;
        /// <summary>
        /// 单位范围
        /// </summary>
        public string Unit_Scope_Code {
            set { _unit_scope_code = value; }
            get { return _unit_scope_code; }
        }

        /// <summary>
        /// The agent and supplier organizations are referenced by ID strings only, with no names
        /// stored, unlike the buying organization, which has both an ID and a name.
        /// </summary>
        private string _agent_org_id;
        /// <summary>
        /// 采购单位ID
        /// </summary>
        public string Agent_Org_Id {
            set { _agent_org_id = value; }
            get { return _agent_org_id; }
        }

        /// <summary>
        /// Nullable, so a request without a planned date stays null rather than defaulting to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _plan_purchase_date;
        /// <summary>
        /// 计划采购期
        /// </summary>
        public DateTime? Plan_Purchase_Date {
            get { return _plan_purchase_date; }
            set { _plan_purchase_date = value; }
        }

        private string _purchaser_org_id;
        /// <summary>
        /// 购买单位ID
        /// </summary>
        public string Purchaser_Org_Id {
            get { return _purchaser_org_id; }
            set { _purchaser_org_id = value; }
        }

        /// <summary>
        /// Stored separately from the ID, and nothing here keeps the two in step.
        /// </summary>
        private string _purchaser_org_nm;
        /// <summary>
        /// 购买单位名称
        /// </summary>
        public string Purchaser_Org_Nm {
            get { return _purchaser_org_nm; }
            set { _purchaser_org_nm = value; }
        }
        #endregion Model
    }
}
