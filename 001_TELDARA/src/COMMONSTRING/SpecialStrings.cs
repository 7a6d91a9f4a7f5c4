/*
 * Holds three public string tables: ASCII punctuation plus space, full-width Chinese punctuation,
 * and Word control characters such as form feed and tab. Some Chinese entries, like "……" and "——",
 * span two characters.
 */
namespace TELDARA.COMMONSTRING
{
    public class SpecialStrings
    {
        /// <summary>
        /// 特殊字符
        /// </summary>
        public static string[] SpecialStrings_EN = { "`", "~", "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "-", "=", "+", "[", "{", "]", "}", "\\", "|", ";", ":", "'", "\"", ",", "<", ".", ">", "/", "?", " " };
        /// <summary>
        /// 中文全角标点符号
        /// </summary>
        public static string[] SpecialStrings_CN = { "·", "！", "￥", "……", "（", "）", "——", "【", "】", "、", "；", "：", "’", "“", "，", "《", "。", "》", "、", "？" };
        /// <summary>
        /// Word 特殊字符
        /// </summary>
        public static string[] DocStrings = { "\f", "\n", "\r", "\t", "\v", "\a" };
    }
}
