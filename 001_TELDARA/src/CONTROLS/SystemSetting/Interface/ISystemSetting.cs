using System.Collections.Generic;
using System.Windows.Forms;
using TELDARA.CONTROLS.SystemSetting.Interface;
using TELDARA.ENTITY.Interface;

namespace TELDARA.CONTROLS.SystemSetting.Interface
{
    /// <summary>
    /// Settings view that binds selectable items and shows them, with the save and close commands
    /// inherited.
    /// </summary>
    public interface ISystemSetting : ISystemSettingCommand
    {
        /// <summary>
        /// 绑定项目
        /// </summary>
        void BindItem();

        /// <summary>
        /// 选择项目的集合
        /// </summary>
        IList<IBasicProperty> Items { get; }

        /// <summary>
        /// 选择的项目
        /// </summary>
        IBasicProperty SelectedItem { get; }

        /// <summary>
        /// 显示
        /// </summary>
        void Show();
    }

    /// <summary>
    /// Commands shared by settings views.
    /// </summary>
    public interface ISystemSettingCommand
    {
        /// <summary>
        /// 保存
        /// </summary>
        void Save();

        /// <summary>
        /// 关闭
        /// </summary>
        void Close();

    }
   
}
