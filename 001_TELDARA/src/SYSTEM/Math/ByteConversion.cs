/*
 * Converts a size between byte units in steps of 1024, using the integer order of the ByteType
 * values. Results are rounded to three decimals, and non-positive sizes return 0.
 */
using System;
using TELDARA.ENUM;

namespace TELDARA.SYSTEM.Math
{
    /// <summary>
    /// 字节基础单位的换算
    /// </summary>
    public static class ByteConversion
    {
        private static int Base = 1024;
        public static double Convert(double size, EnumList.ByteType sourceType, EnumList.ByteType targetType)
        {
            if (size <= 0) return 0;
            double result = 1;
            int source = (int)sourceType;
            int target = (int)targetType;
            // Example: a source two steps above the target gives a factor of 1024 * 1024, so 1.5
            // becomes 1572864; the reverse direction divides instead.
            if (source > target)
            {
                for (int i = source; i > target; i--)
                    result *= Base;
            }
            else if (source < target)
            {
                for (int i = source; i < target; i++)
                    result /= Base;
            }
            result *= size;
            result = System.Math.Round(result, 3);
            return result;
        }
    }
}
