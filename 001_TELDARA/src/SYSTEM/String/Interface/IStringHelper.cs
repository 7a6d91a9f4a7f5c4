using System;

namespace TELDARA.SYSTEM.String.Interface
{
    /// <summary>
    /// 字符帮助接口
    /// </summary>
    public interface IStringHelper : IDisposable
    {
        /// <summary>
        /// 削减字符
        /// </summary>
        /// <param name="str">要削减的值</param>
        /// <param name="checkChar">要检查的参数</param>
        /// <returns>削减后的结果</returns>
        string TrimEnd(string str, string checkChar);

        /// <summary>
        /// 拼接字符
        /// </summary>
        /// <param name="flag">标记</param>
        /// <param name="value">要拼接的值</param>
        /// <param name="isSingleQuotes">拼接的内容是否用单引号括起来</param>
        string Join(string flag, string[] value, bool isSingleQuotes);
    }
}
