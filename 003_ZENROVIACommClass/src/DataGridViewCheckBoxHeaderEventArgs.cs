/*
 * Event data carrying a header check box's checked state, plus the handler delegate used by the
 * header cell's OnCheckBoxClicked event.
 */
using System;

namespace ZENROVIA.CommClass
{    /// <summary>
    /// 全选checkbox状态更新事件参数
    /// </summary>
    public class datagridviewCheckboxHeaderEventArgs : EventArgs
    {
        /// <summary>
        /// CheckedState starts false.
        /// </summary>
        public datagridviewCheckboxHeaderEventArgs()
        {
            this.CheckedState = false;
        }

        /// <summary>
        /// 选中状态
        /// </summary>
        public bool CheckedState { get; set; }
    }

    public delegate void DataGridViewCheckBoxHeaderEventHander(object sender, datagridviewCheckboxHeaderEventArgs e);
}
