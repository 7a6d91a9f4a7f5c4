/*
 * Turns the configured SysConfig.SofeTypeIndex into a SoftName value for the software edition.
 */
using System.Windows.Forms;
using ZENROVIA.CommClass;
using Off_Line_Tools.Properties;

namespace Off_Line_Tools.PubControl
{
    /// <summary>
    /// 常用方法
    /// </summary>
    public class CommonUtil
    {
        /// <summary>
        /// 获取软件名称
        /// </summary>
        /// <returns></returns>
        public static SoftName GetSoftName()
        {
            switch (SysConfig.SofeTypeIndex)
            {
                case 1:
                    return SoftName.HNMoblie;
                case 2:
                    return SoftName.HNDianxin;
                case 3:
                    return SoftName.HNYiDong;
                case 4:
                    return SoftName.QDYiDong;
                // Index 1 and any value not listed, such as 0 or 5, both give HNMoblie.
                default:
                    return SoftName.HNMoblie;
            }

        }
       
    }
}
