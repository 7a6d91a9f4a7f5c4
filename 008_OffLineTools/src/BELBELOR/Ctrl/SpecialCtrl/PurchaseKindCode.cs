/*
 * Maps Chinese procurement-method names to their string codes as constants, so callers can use a
 * name instead of the raw code.
 */
namespace Off_Line_Tools.BELBELOR.Ctrl.SpecialCtrl
{
    public class PurchaseKindCode
    {
        public const string 公开招标 = "cgfs001";
        public const string 邀请招标 = "cgfs002";
        public const string 竞争性谈判 = "cgfs003";
        public const string 询价 = "cgfs004";
        public const string 单一来源 = "cgfs005";
        public const string 其他 = "cgfs006";
    }
}
