/*
 * Serializable record that links Envelope_id and Proj_id to two integer counts, a DateTime and one
 * more string, with properties that only store and return their backing fields.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 开标时间界面
    /// </summary> 
    [Serializable]
    public class T_3_BIDCALL_LETTER
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public T_3_BIDCALL_LETTER()
        { }
        #region Model
        /// <summary>
        /// [Serializable] makes .NET runtime serialization write these private fields by name, so
        /// renaming one changes the serialized form of existing instances.
        /// </summary>
        private string uuid;
        private string envelope_id;
        private string proj_id;
        /// <summary>
        /// Bidopening_number and Lowest_number default to 0 and accept any int, negatives included,
        /// and no rule here ties one to the other.
        /// </summary>
        private int bidopening_number;
        private int lowest_number;
        /// <summary>
        /// This field is not nullable, so a Bidopening_date that was never set reads as
        /// DateTime.MinValue rather than null. Code that tests for a missing date must compare
        /// against that value.
        /// </summary>
        private DateTime bidopening_date;
        private string bid_certstring;

        /// <summary>
        /// uuid 主键
        /// </summary>
        public string Uuid {
            get { return uuid; }
            set { uuid = value; }
        }

        /// <summary>
        /// 项目包组编号
        /// </summary>
        public string Envelope_id
        {
            get { return envelope_id; }
            set { envelope_id = value; }
        }

        /// <summary>
        /// 项目编号
        /// </summary>
        public string Proj_id {
            get { return proj_id; }
            set { proj_id = value; }
        }

        /// <summary>
        /// 开标轮数
        /// </summary>
        public int Bidopening_number {
            get { return bidopening_number; }
            set { bidopening_number = value; }
        }
        /// <summary>
        /// 最低参与供应商数量
        /// </summary>
        public int Lowest_number {
            get { return lowest_number; }
            set { lowest_number = value; }
        }
        /// <summary>
        /// 开标时间
        /// </summary>
        public DateTime Bidopening_date {
            get { return bidopening_date; }
            set { bidopening_date = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Bid_certstring {
            get { return bid_certstring; }
            set { bid_certstring = value; }
        }
        #endregion Model
    }
}
