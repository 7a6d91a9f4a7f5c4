using System;
using System.Windows.Forms;


namespace TELDARA.SYSTEM.String
{
    /// <summary>
    /// Static wrappers over one shared StringHelperClass.
    /// </summary>
    public class StringHelperInstance : IDisposable
    {
        private static StringHelperClass instance = new StringHelperClass();

        /// <summary>
        /// 去除字符串后面的一个指定的字符，并返回新的字符串
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <param name="checkChar">需要去掉的字符</param>
        /// <returns></returns>
        public static string TrimEnd(string str, string checkChar)
        {
            return (instance ?? (instance = new StringHelperClass())).TrimEnd(str, checkChar);
        }

        public static string Join(string flag, string[] value, bool isSingleQuotes)
        {
            return (instance ?? (instance = new StringHelperClass())).Join(flag, value, isSingleQuotes);
        }

        #region DbDispose 成员

        public void Dispose()
        {
            // Clears the shared static instance; the static methods create a new one when next called.
            instance = null;
        }

        #endregion
    }
}
