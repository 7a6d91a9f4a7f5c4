using System;
using System.Collections.Generic;

namespace TELDARA.SYSTEM.String.Interface
{
    /// <summary>
    ///  字符串过滤接口
    /// </summary>
    public interface IStringFilter : IDisposable
    {
        /// <summary>
        /// 屏蔽关键字
        /// </summary>
        /// <returns>屏蔽集合</returns>
        List<string> GetSpecialStrings();

        /// <summary>
        /// 是否存在特殊字符
        /// </summary>
        /// <param name="checkString">要检查的参数</param>
        /// <returns>结果</returns>
        bool IsExistsSpecialString(string checkString);

        /// <summary>
        /// 过滤字符串
        /// </summary>
        /// <param name="filterString">要过滤的参数</param>
        /// <returns>过滤后的结果</returns>
        string FilterString(string filterString);
    }
}
