/*
 * Stores the bid-opening time and place for one package, alongside the execution, project and
 * package IDs that identify it. No constructor is declared, so the default one leaves every field
 * null.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 采购任务分包-开标时间
    /// </summary>
    [Serializable]
    public class T_3_Impl_Sche_Packgroup
    {
        private string _uuid;
        private string _implsche_id;
        private string _proj_id;
        private string _packgroup_id;
        /// <summary>
        /// Nullable, unlike the schedule-level opening date, so a package with no opening time
        /// reads as null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _bidopen_begin_date;
        private string _bidopen_addr;

        public string Uuid
        {
            set { _uuid = value; }
            get { return _uuid; }
        }

        /// <summary>
        /// 采购执行ID
        /// </summary>
        public string Implsche_id
        {
            set { _implsche_id = value; }
            get { return _implsche_id; }
        }

        /// <summary>
        /// 采购任务ID
        /// </summary>
        public string Proj_id
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }

        /// <summary>
        /// 分包ID
        /// </summary>
        public string Packgroup_id
        {
            set { _packgroup_id = value; }
            get { return _packgroup_id; }
        }

        /// <summary>
        /// 开标开始日期
        /// </summary>
        public DateTime? Bidopen_begin_date
        {
            set { _bidopen_begin_date = value; }
            get { return _bidopen_begin_date; }
        }

        /// <summary>
        /// 开标地址
        /// </summary>
        public string Bidopen_addr
        {
            set { _bidopen_addr = value; }
            get { return _bidopen_addr; }
        }
    }
}
