using System;

namespace TELDARA.SYSTEM.Convert.Interface
{
    /// <summary>
    /// 转换接口
    /// </summary>
    public interface IConvert
    {
        /// <summary>
        /// 转换值的类型
        /// </summary>
        /// <param name="value">要转换的值</param>
        /// <param name="changedType">要转换的类型</param>
        /// <returns>转换的值</returns>
        object ChangeType(object value, Type changedType);

        /// <summary>
        /// 转换为System.Int32类型
        /// </summary>
        /// <param name="value">要转换的值</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>转换的值</returns>
        int ToInt32(object value, int? defaultValue);

        /// <summary>
        /// 转换为System.Int16类型
        /// </summary>
        /// <param name="value">要转换的值</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>转换的值</returns>
        short ToInt16(object value, short? defaultValue);

        /// <summary>
        ///  转换为System.Int64类型
        /// </summary>
        /// <param name="value">要转换的值</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>转换的值</returns>
        long ToInt64(object value, long? defaultValue);

        /// <summary>
        /// Like ToInt32, ToInt16 and ToInt64, this takes a nullable default. The default is the
        /// fallback used when the value cannot be converted.
        /// </summary>
        double ToDouble(object value, double? defaultValue);

        decimal ToDecimal(object value, decimal? defaultValue);
    }
}
