/*
 * Turns a string of Arabic digits into Chinese numerals by giving each digit, counted from the
 * right, its unit, then shrinking extra zeros and units with a fixed series of string
 * replacements.
 */
using System;

namespace Off_Line_Tools.BELBELOR.Ctrl.SpecialCtrl
{
    /// <summary>
    /// 数字转换汉字的类
    /// </summary>
    public class Program
    {
        private static string[] cstr = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };    //零到九的汉字数字
        /// <summary>
        /// Indexed by digit position from the right, starting at 1 (index 0 is never read), so
        /// input can have at most 12 digits.
        /// </summary>
        private static string[] wstr = new string[] { "", "", "十", "百", "千", "万", "十", "百", "千", "亿", "拾", "百", "千" };  //汉字数字的单位
        /// <summary>
        /// 把阿拉伯数字的字符串转换成汉字。
        /// </summary>
        public static string ConvertInt(string str)
        {
            int l = str.Length;
            string n = "";
            //循环转换
            for (int i = 1; i <= l; i++)
            {
                string tempstr = str.Substring(l - i, 1);
                // Example "105": builds 五, then 零十五, then 一百零十五, which the replacements below
                // reduce to 一百零五.
                n = (cstr[int.Parse(tempstr)] + wstr[i]) + n;
            }
            //去除多余的零 
            if (n.StartsWith("一十"))
            {
                n = n.Substring(1);
            }
            n = n.Replace("十零", "十");
            n = n.Replace("零十", "零");
            n = n.Replace("零百", "零");
            n = n.Replace("零千", "零");
            n = n.Replace("零万", "万");
            for (int i = 1; i <= 6; i++)
            {
                n = n.Replace("零零", "零");
            }
            n = n.Replace("零万", "零");
            n = n.Replace("零亿", "亿");
            n = n.Replace("零零", "零");
            // The length check keeps a lone 零, so input "0" still returns 零.
            if (n.Length > 1 && n.EndsWith("零"))
            {
                n = n.Substring(0, n.Length - 1);
            }
            return n;
        }
    }
}
