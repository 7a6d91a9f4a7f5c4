/*
 * Computes how many pages are needed to show totalCount items at pageSize per page, rounding up;
 * for example, 25 items at 10 per page give 3.
 */
using System;

namespace TELDARA.SYSTEM.Math
{
    /// <summary>
    /// 数据计算类
    /// </summary>
    public class MathCalculate
    {
        /// <summary>
        /// 计算分页数
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static int CalculatePage(long totalCount, int pageSize)
        {
            // A total of zero or less gives 0 pages.
            if (totalCount < 1)
                return 0;

            // A page size below 1 is treated as 1, so the page count then equals the total.
            if (pageSize < 1)
                pageSize = 1;

            long nowPageSize = totalCount / pageSize;

            //如果有残余数据，则+1
            if (totalCount % pageSize != 0)
                nowPageSize += 1;

            // Only a very large total can exceed the int range, for example 3,000,000,000 items at
            // page size 1, and that case throws.
            if (nowPageSize > (long)int.MaxValue)
                throw new Exception("计算的值过大(大于整形最大值范围");

            int pg = (int)nowPageSize;
            return pg;
        }
    }
}
