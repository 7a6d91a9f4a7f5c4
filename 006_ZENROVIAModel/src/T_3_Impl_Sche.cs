/*
 * Holds the execution schedule for a procurement batch: the purchase window, how and where
 * documents are bought and at what cost, when and where bids are submitted and opened, the review
 * window and place, and several workflow flags. All properties are plain pass-throughs with no
 * validation, including no check that an end date comes after its start date. The class is
 * serializable, and every date is a non-nullable DateTime.
 */
using System;

namespace ZENROVIA.Model {
    /// <summary>
    /// T_3_Impl_Sche:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class T_3_Impl_Sche {
        /// <summary>
        /// Leaves all strings null and all DateTime fields at DateTime.MinValue.
        /// </summary>
        public T_3_Impl_Sche() { }
        #region Model
        private string m_UUID;
        /// <summary>
        /// 主键唯一标识
        /// </summary>
        public string UUID {
            set { m_UUID = value; }
            get { return m_UUID; }
        }

        private string m_Implsche_id;
        /// <summary>
        /// 执行单编码
        /// </summary>
        public string Implsche_id {
            set { m_Implsche_id = value; }
            get { return m_Implsche_id; }
        }

        private string m_Proj_id;
        /// <summary>
        /// 批次单编码 PIHAO
        /// </summary>
        public string Proj_id {
            set { m_Proj_id = value; }
            get { return m_Proj_id; }
        }

        /// <summary>
        /// A non-nullable DateTime, so an unset start date reads as DateTime.MinValue rather than
        /// null, and callers must treat that value as missing.
        /// </summary>
        private DateTime m_BEGIN_DATE;
        /// <summary>
        /// 采购开始日期
        /// </summary>
        public DateTime BEGIN_DATE {
            set { m_BEGIN_DATE = value; }
            get { return m_BEGIN_DATE; }
        }

        /// <summary>
        /// Nothing ties this to BEGIN_DATE, so an end date before the start date is stored as
        /// given.
        /// </summary>
        private DateTime m_END_DATE;
        /// <summary>
        /// 采购截止日期
        /// </summary>
        public DateTime END_DATE {
            set { m_END_DATE = value; }
            get { return m_END_DATE; }
        }

        private string m_ACPTFILE_FASHION;
        /// <summary>
        /// 购买文件方式
        /// </summary>
        public string ACPTFILE_FASHION {
            set { m_ACPTFILE_FASHION = value; }
            get { return m_ACPTFILE_FASHION; }
        }

        /// <summary>
        /// The cost is held as a string, not a number, so any arithmetic on it needs parsing by the
        /// caller.
        /// </summary>
        private string m_BID_COST;
        /// <summary>
        /// 文件费用
        /// </summary>
        public string BID_COST {
            set { m_BID_COST = value; }
            get { return m_BID_COST; }
        }

        private string m_ACPTFILE_ADDR;
        /// <summary>
        /// 购买文件地点
        /// </summary>
        public string ACPTFILE_ADDR {
            set { m_ACPTFILE_ADDR = value; }
            get { return m_ACPTFILE_ADDR; }
        }

        /// <summary>
        /// Non-nullable like the other dates here. Per-package opening times with a nullable date
        /// are kept in a separate record keyed by execution, project and package IDs.
        /// </summary>
        private DateTime m_BIDOPEN_BEGIN_DATE;
        /// <summary>
        /// 提交文件开始时间
        /// </summary>
        public DateTime BIDOPEN_BEGIN_DATE {
            set { m_BIDOPEN_BEGIN_DATE = value; }
            get { return m_BIDOPEN_BEGIN_DATE; }
        }

        private string m_BIDOPEN_ADDR;
        /// <summary>
        /// 开标地点
        /// </summary>
        public string BIDOPEN_ADDR {
            set { m_BIDOPEN_ADDR = value; }
            get { return m_BIDOPEN_ADDR; }
        }

        /// <summary>
        /// Stored as a string; this class neither defines nor checks the allowed status codes.
        /// </summary>
        private string m_IF_IMPL_SCHE;
        /// <summary>
        /// 执单流程状态  ExecuteMenuStatus
        /// </summary>
        public string IF_IMPL_SCHE {
            set { m_IF_IMPL_SCHE = value; }
            get { return m_IF_IMPL_SCHE; }
        }

        private string m_PLACE_INSPECT;
        /// <summary>
        /// 对货物的主要技术、服务等要求的现场考察地点
        /// </summary>
        public string PLACE_INSPECT {
            set { m_PLACE_INSPECT = value; }
            get { return m_PLACE_INSPECT; }
        }

        private string m_PURCHASEFILE_AUDIT;
        /// <summary>
        /// 采购文件初审 (系统自动回填）
        /// </summary>
        public string PURCHASEFILE_AUDIT {
            set { m_PURCHASEFILE_AUDIT = value; }
            get { return m_PURCHASEFILE_AUDIT; }
        }

        private string m_IF_APPLY;
        /// <summary>
        /// 是否同意签单
        /// </summary>
        public string IF_APPLY {
            set { m_IF_APPLY = value; }
            get { return m_IF_APPLY; }
        }

        /// <summary>
        /// Together with BIDTENDER_END_DATE this forms the review window; both default to
        /// DateTime.MinValue when unset.
        /// </summary>
        private DateTime m_BIDTENDER_BEGIN_DATE;
        /// <summary>
        /// 评审开始时间
        /// </summary>
        public DateTime BIDTENDER_BEGIN_DATE {
            set { m_BIDTENDER_BEGIN_DATE = value; }
            get { return m_BIDTENDER_BEGIN_DATE; }
        }

        private DateTime m_BIDTENDER_END_DATE;
        /// <summary>
        /// 评审截止时间
        /// </summary>
        public DateTime BIDTENDER_END_DATE {
            set { m_BIDTENDER_END_DATE = value; }
            get { return m_BIDTENDER_END_DATE; }
        }

        private string m_BIDTENDER_ADDR;
        /// <summary>
        /// 评审地点
        /// </summary>
        public string BIDTENDER_ADDR {
            set { m_BIDTENDER_ADDR = value; }
            get { return m_BIDTENDER_ADDR; }
        }

        /// <summary>
        /// The only backing field here without the m_ prefix; it still follows the same plain
        /// get/set pattern and accepts any string.
        /// </summary>
        private string ifPurchaserConfirm;
        /// <summary>
        /// 是否采购人确认
        /// </summary>
        public string IfPurchaserConfirm {
            get { return ifPurchaserConfirm; }
            set { ifPurchaserConfirm = value; }
        }

        #endregion Model

    }
}
