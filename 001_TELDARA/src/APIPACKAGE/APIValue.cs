/*
 * Holds public static flag values for menu and window-position calls: two menu flags typed int and
 * four window-position flags typed uint.
 */
using System.Windows.Forms;

namespace TELDARA.APIPACKAGE
{
    /// <summary>
    /// 该库主要封装API,方便引用
    /// </summary>
    public class APIValue
    {
        #region 
        public static int MF_REMOVE = 0x1000;
        public static int MF_BYPOSITION = 0x400;//依据位置
        public static uint SWP_NOSIZE = 0x0001;
        public static uint SWP_NOMOVE = 0x0002;
        public static uint SWP_NOZORDER = 0x0004;
        public static uint SWP_DRAWFRAME = 0x0020;
        #endregion
    }
}
