/*
 * Two string helpers: one strips trailing characters, the other joins values and can wrap each one
 * in single quotes.
 */
using System;
using System.Linq;
using TELDARA.SYSTEM.String.Interface;

namespace TELDARA.SYSTEM.String
{
    public class StringHelperClass : IStringHelper
    {
        /// <summary>
        /// 剪切字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="checkChar"></param>
        /// <returns></returns>
        public string TrimEnd(string str,string checkChar)
        {
            // Trimming runs only when str ends with the whole checkChar, and then every trailing
            // char found in checkChar is removed: "a;;" with ";" gives "a", and "xbaab" with "ab"
            // gives "x". An empty checkChar trims trailing whitespace, because TrimEnd with no
            // chars does that.
            if (str.EndsWith(checkChar))
            {
                char[] sf = checkChar.ToCharArray();

                str = str.TrimEnd(sf);
            }

            return str;
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string Join(string flag, string[] value,bool isSingleQuotes)
        {
            if (value == null || value.Length < 1) return string.Empty;

            if (isSingleQuotes)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    object obj = value.GetValue(i);

                    // The quoted values are written back into the caller's array, so {"a","b"}
                    // becomes {"'a'","'b'"} and, with flag ",", joins to 'a','b'.
                    value.SetValue("'" + obj + "'", i);
                }
            }

            return string.Join(flag, value);
        }

        #region IDisposable Members
        
        public void Dispose()
        {
            
        }

        #endregion
    }
}
