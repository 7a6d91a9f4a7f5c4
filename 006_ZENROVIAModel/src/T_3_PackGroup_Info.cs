/*
 * Describes one package within a procurement project: its IDs and name, the source purchase
 * request, money and deposit amounts, item details and quantity, supply terms, process status with
 * completion info, and the purchase method and document. It is a serializable set of properties
 * with no logic, and each setter stores its value directly. Amounts are nullable decimals while
 * the quantity is a plain int, so a missing amount reads as null but a missing quantity reads as
 * 0.
 */
using System;

namespace ZENROVIA.Model {
    /// <summary>
    /// T_3_PackGroup_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class T_3_PackGroup_Info {
        /// <summary>
        /// Leaves strings and nullable fields null, and Purchase_Number at 0.
        /// </summary>
        public T_3_PackGroup_Info() { }
        #region Model
        private string _uuid;
        /// <summary>
        /// Holds the package ID. Together with _proj_id and _subproj_id it places the package
        /// within its project, but no link between the three is checked here.
        /// </summary>
        private string _packgroup_id;
        private string _proj_id;
        private string _subproj_id;
        private string _packgroup_nm;
        /// <summary>
        /// Links the package to a purchase request by ID; only the ID string is held, not the
        /// request itself.
        /// </summary>
        private string _apply_id;
        /// <summary>
        /// Decimal rather than double, so amounts keep exact decimal digits, and null distinguishes
        /// an amount that was never entered from zero.
        /// </summary>
        private decimal? _purchase_money;
        private string _supply_qua;
        private decimal? _packgroup_bail;
        /// <summary>
        /// Item count, specification and model fields are free-form strings, so any numeric checks
        /// on them belong to the caller.
        /// </summary>
        private string _purchase_item;
        private string _model_attr;
        private string _linear_measure;
        /// <summary>
        /// Non-nullable, so an unset quantity is 0 and cannot be told apart from an explicit zero;
        /// the purchase-request model uses int? for its quantity.
        /// </summary>
        private int _purchase_number;
        private string _purchasesource;
        private string _supply_area;
        private string _supply_date;
        private string _if_over;
        private string _over_info;
        /// <summary>
        /// Nullable, so an unfinished package can carry no completion time.
        /// </summary>
        private DateTime? _over_date;
        /// <summary>
        /// Holds the package state as a string. The property comment describes two codes, but any
        /// string is accepted.
        /// </summary>
        private string _pack_state;
        /// <summary>
        /// The method and purchase-file IDs are plain strings; this class holds only the IDs.
        /// </summary>
        private string _method_id;
        private string _purchase_file_id;
        /// <summary>
        /// 唯一标志
        /// </summary>
        public string UUID {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 子项id
        /// </summary>
        public string PackGroup_Id {
            set { _packgroup_id = value; }
            get { return _packgroup_id; }
        }

        /// <summary>
        /// 子项id
        /// </summary>
        public string Proj_Id {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        /// <summary>
        /// 父子项id
        /// </summary>
        public string SubProj_Id {
            set { _subproj_id = value; }
            get { return _subproj_id; }
        }
        /// <summary>
        /// 子项名称
        /// </summary>
        public string PackGroup_Nm {
            set { _packgroup_nm = value; }
            get { return _packgroup_nm; }
        }

        /// <summary>
        /// 采购申请ID
        /// </summary>
        public string Apply_Id {
            get { return _apply_id; }
            set { _apply_id = value; }
        }

        /// <summary>
        /// 采购金额
        /// </summary>
        public decimal? Purchase_Money {
            set { _purchase_money = value; }
            get { return _purchase_money; }
        }
        /// <summary>
        /// 供应区域
        /// </summary>
        public string Supply_Qua {
            set { _supply_qua = value; }
            get { return _supply_qua; }
        }
        /// <summary>
        /// 采购保证金
        /// </summary>
        public decimal? PackGroup_Bail {
            set { _packgroup_bail = value; }
            get { return _packgroup_bail; }
        }
        /// <summary>
        /// 标的物数量
        /// </summary>
        public string Purchase_Item {
            set { _purchase_item = value; }
            get { return _purchase_item; }
        }
        /// <summary>
        /// 物品规格
        /// </summary>
        public string Model_Attr {
            set { _model_attr = value; }
            get { return _model_attr; }
        }
        /// <summary>
        /// 用于标识物品型号的N位有序数字或字母
        /// </summary>
        public string Linear_Measure {
            set { _linear_measure = value; }
            get { return _linear_measure; }
        }

        /// <summary>
        /// 采购数量
        /// </summary>
        public int Purchase_Number {
            get { return _purchase_number; }
            set { _purchase_number = value; }
        }

        /// <summary>
        /// 资金来源
        /// </summary>
        public string PurchaseSource {
            get { return _purchasesource; }
            set { _purchasesource = value; }
        }

        /// <summary>
        /// 供货期
        /// </summary>
        public string Supply_Area {
            get { return _supply_area; }
            set { _supply_area = value; }
        }
        /// <summary>
        /// 供货日期
        /// </summary>
        public string Supply_Date {
            get { return _supply_date; }
            set { _supply_date = value; }
        }


        /// <summary>
        /// 招标分包流程状态
        /// </summary>
        public string If_Over {
            get { return _if_over; }
            set { _if_over = value; }
        }
        /// <summary>
        /// 说明
        /// </summary>
        public string Over_Info {
            get { return _over_info; }
            set { _over_info = value; }
        }
        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime? Over_Date {
            get { return _over_date; }
            set { _over_date = value; }
        }

        /// <summary>
        /// 分包状态，1：正常，0：退回
        /// </summary>
        public string Pack_State {
            get { return _pack_state; }
            set { _pack_state = value; }
        }

        /// <summary>
        /// 采购方式ID
        /// </summary>
        public string Method_Id {
            get { return _method_id; }
            set { _method_id = value; }
        }

        /// <summary>
        /// 采购文件ID
        /// </summary>
        public string Purchase_File_Id {
            get { return _purchase_file_id; }
            set { _purchase_file_id = value; }
        }

        #endregion Model

    }
}
