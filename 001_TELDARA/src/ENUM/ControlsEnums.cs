/*
 * Names how a selected item was chosen: by keyboard, by mouse, or unknown.
 */
namespace TELDARA.ENUM
{
    public class ControlsEnums
    {
        /// <summary>
        /// 选中项的操作方式
        /// </summary>
        public enum SelectionItemActions
        {
            Unknown = 0,
            ByKey = 1,
            ByMouse = 2,
        }
    }
}
