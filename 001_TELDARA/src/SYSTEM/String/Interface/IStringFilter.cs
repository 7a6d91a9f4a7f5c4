using System;
using System.Collections.Generic;

namespace TELDARA.SYSTEM.String.Interface
{
    /// <summary>
    /// 类名：IStringFilter
    /// 功能：该接口用于过滤特殊字符串
    /// </summary>
    public interface IStringFilter : IDisposable
    {
        #region 获取过滤的字符串存储器
        /// <summary>
        /// 获取过滤的字符串存储器
        /// </summary>
        /// <returns>字符串存储器</returns>
        List<string> GetSpecialStrings();
        #endregion

        #region 判断过滤的字符串存储器里是否存在指定的字符串
        /// <summary>
        /// 判断过滤的字符串存储器里是否存在指定的字符串
        /// </summary>
        /// <returns>是否存在</returns>
        bool IsExistsSpecialString(string checkString);
        #endregion

        #region 过滤字符串
        /// <summary>
        /// 过滤特殊字符
        /// </summary>
        /// <param name="filterString">需过滤的字符串</param>
        /// <returns>处理后的字符串</returns>
        string FilterString(string filterString);
        #endregion
    }
}
