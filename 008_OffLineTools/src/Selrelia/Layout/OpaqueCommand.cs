/*
 * Shows and hides a MyOpaqueLayer overlay over a host control. ShowOpaqueLayer builds the overlay
 * on its first call from the current Alpha, Msg and flag values, then adds it to the host, docks
 * it to fill and brings it to the front. Later calls just make the same instance visible and
 * enabled again, and HideOpaqueLayer hides it without removing it. Settings are read only when the
 * overlay is built, so later changes do not reach an existing overlay.
 */
using System;
using System.Windows.Forms;
using Selrelia.Layout;
using Off_Line_Tools.PubControl.LoadingControl;

namespace Selrelia.Layout
{
    /// <summary>
    /// 触发动作
    /// </summary>
    public class OpaqueCommand
    {
        /// <summary>
        /// 在哪一个控件上面加上一个遮罩层
        /// </summary>
        private Control _control;
        /// <summary>
        /// 遮罩层透明的Alpha 0-255 越小越透明
        /// </summary>
        private int _alpha = 150;
        /// <summary>
        /// 显示的信息
        /// </summary>
        private string _msg = "正在处理,请稍后...";
        /// <summary>
        /// 是否显示动画
        /// </summary>
        private bool _isShowLoadingImage = true;
        /// <summary>
        /// 是否显示信息
        /// </summary>
        private bool _isShowTextMsg =false;
        /// <summary>
        /// 造一个小幕布
        /// </summary>
        private MyOpaqueLayer _mOpaqueLayer = null;

        /// <summary>
        /// 触发动作函数
        /// </summary>
        /// <param name="control"></param>
        /// <param name="alpha"></param>
        /// <param name="msg"></param>
        /// <param name="isShowLoadingImage"></param>
        /// <param name="isShowTextMsg"></param>
        public OpaqueCommand(Control  control, int alpha, string msg, bool isShowLoadingImage, bool isShowTextMsg)
        {
            // Control is the host that ShowOpaqueLayer adds the overlay to, so it must be set
            // before the first show.
            _control = control;
            _alpha = alpha;
            _msg = msg;
            _isShowLoadingImage = isShowLoadingImage;
            _isShowTextMsg = isShowTextMsg;
        }
        /// <summary>
        /// 显示遮罩层
        /// </summary>
        public void ShowOpaqueLayer()
        {
            try
            {
                // Building only once keeps a single overlay in the host's Controls, however often
                // this is called.
                if (_mOpaqueLayer == null)
                {
                    // The property values are fixed here for the whole life of this overlay.
                    _mOpaqueLayer = new MyOpaqueLayer(Alpha, Msg, IsShowLoadingImage, IsShowTextMsg);
                    //本句将该窗口加到主窗口controls集合中
                    Control.Controls.Add(_mOpaqueLayer);
                    // Fill docking covers the host's whole client area, and BringToFront raises
                    // the overlay above the host's other children in z-order.
                    _mOpaqueLayer.Dock = DockStyle.Fill;
                    _mOpaqueLayer.BringToFront();
                }
                // Runs on every call, so a hidden overlay is shown again here.
                _mOpaqueLayer.Enabled = true;
                _mOpaqueLayer.Visible = true;
            }
            catch (Exception )
            {
                
            }
        }

        public void HideOpaqueLayer()
        {
            try
            {
                // Before any show there is no overlay, so hiding does nothing.
                if (_mOpaqueLayer == null)
                    return;
                // The overlay stays in the host's Controls for reuse by ShowOpaqueLayer.
                _mOpaqueLayer.Visible = false;
                _mOpaqueLayer.Enabled = false;
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// 在哪一个控件上面加上一个遮罩层
        /// </summary>
        public Control Control
        {
            // Setting a new host after the overlay exists leaves the overlay in the first host.
            set
            {
                _control = value;
            }
            get
            {
                return _control;
            }
        }
        /// <summary>
        /// 遮罩层透明的Alpha 0-255 越小越透明
        /// </summary>
        public int Alpha
        {
            set
            {
                _alpha = value;
            }
            get
            {
                return _alpha;
            }
        }
        /// <summary>
        /// 显示的信息
        /// </summary>
        public string Msg
        {
            set
            {
                _msg = value;
            }
            get
            {
                return _msg;
            }
        }
        /// <summary>
        /// 是否显示动画
        /// </summary>
        public bool IsShowLoadingImage
        {
            set
            {
                _isShowLoadingImage = value;
            }
            get
            {
                return _isShowLoadingImage;
            }
        }
        /// <summary>
        /// 是否显示信息
        /// </summary>
        public bool IsShowTextMsg
        {
            set
            {
                _isShowTextMsg = value;
            }
            get
            {
                return _isShowTextMsg;
            }
        }
    }
}
