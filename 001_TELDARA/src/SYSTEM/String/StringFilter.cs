/*
 * Base class for filters that find or strip a list of special strings supplied by a subclass
 * through GetSpecialStrings. Both the check and the removal ask for that list again each time they
 * run. Dispose clears whatever list the subclass returns.
 */
using System;
using System.Collections.Generic;
using TELDARA.SYSTEM.String.Interface;
namespace TELDARA.SYSTEM.String
{
    /// <summary>
    /// 类名：StringFilter
    /// 功能：该项目用于过滤特殊字符串
    /// </summary>
    public abstract class StringFilter : IStringFilter, IDisposable
    {
        #region 获取过滤的字符串存储器
        /// <summary>
        /// 获取过滤的字符串存储器
        /// </summary>
        /// <returns>列表</returns>
        public abstract List<string> GetSpecialStrings();
        #endregion

        #region 判断过滤的字符串存储器里是否存在指定的字符串
        /// <summary>
        /// 判断过滤的字符串存储器里是否存在指定的字符串
        /// </summary>
        /// <returns>是否存在</returns>
        public bool IsExistsSpecialString(string checkString)
        {
            // Returns on the first special string found anywhere inside checkString; a null
            // checkString throws.
            foreach (var filterValue in GetSpecialStrings())
            {
                // IndexOf(string) uses the current culture to compare, not ordinal matching.
                if (checkString.IndexOf(filterValue) != -1)
                    return true;
            }

            return false;
        }
        #endregion

        #region 过滤字符串
        /// <summary>
        /// 过滤特殊字符
        /// </summary>
        /// <param name="filterString">需过滤的字符串</param>
        /// <returns>处理后的字符串</returns>
        public string FilterString(string filterString)
        {
            // Null or empty input comes back unchanged without asking for the list.
            if (!string.IsNullOrEmpty(filterString))
            {
                foreach (var filterValue in GetSpecialStrings())
                {
                    // Each pass removes matches left to right only once, so "aabb" filtered by
                    // "ab" becomes "ab"; later filters see what earlier ones left.
                    filterString = filterString.Replace(filterValue, string.Empty);
                }
            }
            return filterString;
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            // Only has an effect if the subclass returns the same list instance from each call.
            if (GetSpecialStrings() != null)
                GetSpecialStrings().Clear();
        }
        #endregion
    }
}
