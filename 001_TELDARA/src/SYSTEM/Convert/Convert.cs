using System;
using TELDARA.SYSTEM.Convert.Interface;

namespace TELDARA.SYSTEM.Convert {
    /// <summary>
    /// The To methods return the default when the value cannot be converted; without a default they
    /// throw.
    /// </summary>
    public abstract class Convert : IConvert {
        #region IConvert 成员
        /// <summary>
        /// 转换值类型
        /// </summary>
        /// <param name="value">数据值</param>
        /// <param name="changedType">转换类型</param>
        /// <returns>转换后的数据</returns>
        public abstract object ChangeType(object value, Type changedType);

        /// <summary>
        /// 根据给定值转换成Int实型数据,如果无法转换就返回默认值
        /// </summary>
        /// <param name="value">数据值</param>
        /// <returns>转换后的数据</returns>
        public abstract int ToInt32(object value, int? defaultValue);

        /// <summary>
        /// 根据给定值转换成Short实型数据,如果无法转换就返回默认值
        /// </summary>
        /// <param name="value">数据值</param>
        /// <returns>转换后的数据</returns>
        public abstract short ToInt16(object value, short? defaultValue);

        /// <summary>
        /// 根据给定值转换成Long实型数据,如果无法转换就返回默认值
        /// </summary>
        /// <param name="value">数据值</param>
        /// <returns>转换后的数据</returns>
        public abstract long ToInt64(object value, long? defaultValue);

        /// <summary>
        /// 根据给定值转换成Double实型数据,如果无法转换就返回默认值
        /// </summary>
        /// <param name="value">数据值</param>
        /// <returns>转换后的数据</returns>
        public abstract double ToDouble(object value, double? defaultValue);

        /// <summary>
        /// 根据给定值转换成Decimal实型数据,如果无法转换就返回默认值
        /// </summary>
        /// <param name="value">数据值</param>
        /// <returns>转换后的数据</returns>
        public abstract decimal ToDecimal(object value, decimal? defaultValue);
        #endregion
    }
}
