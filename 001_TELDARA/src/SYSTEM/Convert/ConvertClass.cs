/*
 * Converts objects to numbers by parsing their ToString() text. Each ToX method returns the parsed
 * value, else the given default, else throws. ChangeType routes by target type name and passes no
 * default.
 */
using System;

namespace TELDARA.SYSTEM.Convert {
    public class ConvertClass : Convert {
        #region IConvert 成员
        public override object ChangeType(object value, Type changedType) {
            // Matching is by Type.Name alone, so Nullable<int>, named Nullable`1, takes the string
            // branch.
            switch (changedType.Name) {
                // Int32, Int16, Int64, Double and Decimal get numeric conversion, with no default;
                // every other target type gets a string.
                case "Int32": return ToInt32(value, null);
                case "Int16": return ToInt16(value, null);
                case "Int64": return ToInt64(value, null);
                case "Double": return ToDouble(value, null);
                case "Decimal": return ToDecimal(value, null);
                // A null value throws here, since ToString is called on it.
                default: return value.ToString();
            }
        }

        /// <summary>
        /// Example: ToInt32("12", null) gives 12, ToInt32("x", 5) gives 5, and ToInt32(null, null)
        /// throws.
        /// </summary>
        public override int ToInt32(object value, int? defaultValue) {
            if (value == null) {
                if (defaultValue.HasValue) return defaultValue.Value;
            } else {
                int result;
                // Parsing uses the text form, so the double 3.7 fails for int and falls to the
                // default.
                if (int.TryParse(value.ToString(), out result)) return result;
                else if (defaultValue.HasValue) return defaultValue.Value;
            }
            throw new Exception("请输入合法的整数数值");
        }

        /// <summary>
        /// Same rules as ToInt32 within the short range: "40000" does not parse and falls to the
        /// default or throws.
        /// </summary>
        public override short ToInt16(object value, short? defaultValue) {
            if (value == null) {
                if (defaultValue.HasValue) return defaultValue.Value;
            } else {
                short result;
                if (short.TryParse(value.ToString(), out result)) return result;
                else if (defaultValue.HasValue) return defaultValue.Value;
            }
            throw new Exception("请输入合法的整数或带小数数值");
        }

        public override long ToInt64(object value, long? defaultValue) {
            if (value == null) {
                if (defaultValue.HasValue) return defaultValue.Value;
            } else {
                long result;
                if (long.TryParse(value.ToString(), out result)) return result;
                else if (defaultValue.HasValue) return defaultValue.Value;
            }
            throw new Exception("请输入合法的整数或带小数数值");
        }

        /// <summary>
        /// double.TryParse follows the current culture, so the accepted decimal separator depends
        /// on it.
        /// </summary>
        public override double ToDouble(object value, double? defaultValue) {
            if (value == null) {
                if (defaultValue.HasValue) return defaultValue.Value;
            } else {
                double result;
                if (double.TryParse(value.ToString(), out result)) return result;
                else if (defaultValue.HasValue) return defaultValue.Value;
            }
            throw new Exception("请输入合法的整数或带小数数值");
        }

        /// <summary>
        /// Same pattern for decimal: null or unparsable text with no default throws.
        /// </summary>
        public override decimal ToDecimal(object value, decimal? defaultValue) {
            if (value == null) {
                if (defaultValue.HasValue) return defaultValue.Value;
            } else {
                decimal result;
                if (decimal.TryParse(value.ToString(), out result)) return result;
                else if (defaultValue.HasValue) return defaultValue.Value;
            }
            throw new Exception("请输入合法的数值");
        }
        #endregion
    }
}
