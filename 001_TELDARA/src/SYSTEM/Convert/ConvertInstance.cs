using System;

namespace TELDARA.SYSTEM.Convert
{
    /// <summary>
    /// Static wrappers over one shared converter; a null default presumably lets the converter
    /// decide what happens on values it cannot convert.
    /// </summary>
    public class ConvertInstance : IDisposable
    {
        private static TELDARA.SYSTEM.Convert.Convert convert = new TELDARA.SYSTEM.Convert.ConvertClass();

        // The shared converter, made again when Dispose has cleared it.
        private static TELDARA.SYSTEM.Convert.Convert Shared
        {
            get { return convert ?? (convert = new TELDARA.SYSTEM.Convert.ConvertClass()); }
        }

        /// <summary>
        /// 將目標物轉成型別物件
        /// </summary>
        /// <param name="value">目標物</param>
        /// <param name="changedType">需轉換型別</param>
        /// <returns></returns>
        public static object ChangeType(object value, Type changedType)
        {
            return Shared.ChangeType(value, changedType);
        }

        public static int ToInt32(object value, int? defaultValue = null)
        {
            return Shared.ToInt32(value, defaultValue);
        }

        public static short ToInt16(object value, short? defaultValue)
        {
            return Shared.ToInt16(value, defaultValue);
        }

        public static long ToInt64(object value, long? defaultValue)
        {
            return Shared.ToInt64(value, defaultValue);
        }

        public static double ToDouble(object value, double? defaultValue)
        {
            return Shared.ToDouble(value, defaultValue);
        }

        public static decimal ToDecimal(object value, decimal? defaultValue = null)
        {
            return Shared.ToDecimal(value, defaultValue);
        }

        /// <summary>
        /// Dispose clears the shared static converter; the static methods create a new one when
        /// next called.
        /// </summary>
        public void Dispose()
        {
            convert = null;
        }
    }

    /// <summary>
    /// ConvertInstance.ToInt32/ToDecimal called as extensions, e.g. value.ToInt32(0).
    /// </summary>
    public static class ConvertExtensions
    {
        public static int ToInt32(this object value, int? defaultValue) { return ConvertInstance.ToInt32(value, defaultValue); }

        public static decimal ToDecimal(this object value, decimal? defaultValue) { return ConvertInstance.ToDecimal(value, defaultValue); }
    }
}
