/*
 * Wraps a tree view of rating quotas in a user control and hands all of its logic to a
 * Cls_PackGroupRatingQuota helper. The constructor builds the tree view first, then the helper,
 * which receives that tree view and the level flag, and then subscribes to the helper's three
 * events. Those events are raised again as this control's own events, so a host form listens here
 * and never holds the helper. Every public method and the colour property pass straight through to
 * the helper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TELDARA.ARGS;
using Off_Line_Tools.BELBELOR.Cls;
using ZENROVIA.Model;
using System.Drawing;
using Off_Line_Tools.RALSANO.Cls;

namespace Off_Line_Tools.BELBELOR.Ctrl
{
    public class CtrlPackGroupRatingQuota : UserControl
    {
        /// <summary>
        /// Read only once, when the helper is built, so its value is fixed for this control's
        /// lifetime.
        /// </summary>
        private bool m_IsModelLevel2;
        private Cls_PackGroupRatingQuota m_Cls_PackGroupRatingQuota;
        private TreeView tv_PackGroupRatingQuota;
        private Panel p_Left;
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Re-raised from the helper's SelectRatingQuota, with the helper's sender and the string
        /// payload passed on unchanged.
        /// </summary>
        public event EventHandler<TArgs<string>> SelectRatingQuota;
        public event EventHandler UpdateRatingQuotaTree;
        public event EventHandler CtrlCloseWord;
        
        public CtrlPackGroupRatingQuota(bool isModelLevel2)
        {
            // Must come first: tv_PackGroupRatingQuota stays null until InitializeComponent
            // creates it, and the helper is given that reference.
            InitializeComponent();
            m_IsModelLevel2 = isModelLevel2; 
            InitCls_PackGroupRatingQuota();            
        }

        private void InitCls_PackGroupRatingQuota()
        {
            m_Cls_PackGroupRatingQuota = new Cls_PackGroupRatingQuota(this.tv_PackGroupRatingQuota, m_IsModelLevel2);
            // Each helper event is wired to a handler below that re-raises it to whoever
            // subscribed to this control.
            m_Cls_PackGroupRatingQuota.SelectRatingQuota += new EventHandler<TArgs<string>>(m_Cls_PackGroupRatingQuota_SelectRatingQuota);
            m_Cls_PackGroupRatingQuota.UpdateRatingQuota += new EventHandler(m_Cls_PackGroupRatingQuota_UpdateRatingQuota);
            m_Cls_PackGroupRatingQuota.CloseWord += new EventHandler(m_Cls_PackGroupRatingQuota_CloseWord);
        }

        public void m_Cls_PackGroupRatingQuota_CloseWord(object sender, EventArgs e)
        {
            // The host sees a null sender, not the helper, and nothing happens when no one is
            // subscribed.
            if (CtrlCloseWord != null)
                CtrlCloseWord(null, e);
        }

        void m_Cls_PackGroupRatingQuota_UpdateRatingQuota(object sender, EventArgs e)
        {
            // Raised with a null sender, like CtrlCloseWord.
            if (UpdateRatingQuotaTree != null)
                UpdateRatingQuotaTree(null, e);
        }

        void m_Cls_PackGroupRatingQuota_SelectRatingQuota(object sender, TArgs<string> e)
        {
            if (SelectRatingQuota != null)
                SelectRatingQuota(sender, e);
        }

        /// <summary>
        /// 加载评审指标树
        /// </summary>
        public void LoadPackGroupRatingQuota(string templateID)
        {
            // The load call takes no arguments, so the template id has to be set on the helper
            // before it.
            this.m_Cls_PackGroupRatingQuota.TemplateID = templateID;
            this.m_Cls_PackGroupRatingQuota.LoadPackGroupRatingQuota();
        }

        /// <summary>
        /// 获取当前标准评审指标结点的子结点数量
        /// </summary>
        /// <returns></returns>
        public int GetChildRatingQuotaCount()
        {
            return this.m_Cls_PackGroupRatingQuota.GetChildRatingQuotaCount();
        }

        /// <summary>
        /// 获取选中的标准评审指标结点包含的数据
        /// </summary>
        public T_4_Rating_Quota GetSelectData()
        {
            return m_Cls_PackGroupRatingQuota.GetSelectData();
        }

        /// <summary>
        /// 设置指标标记颜色
        /// </summary>
        public Color RatingQuotaMarkColor
        {
            // Set-only: the colour is stored on the helper, and this control keeps no copy to read
            // back.
            set
            {
                m_Cls_PackGroupRatingQuota.RatingQuotaMarkColor = value;
            }
        }

        /// <summary>
        /// 加载标记颜色(包内响应点)
        /// </summary>
        /// <param name="list"></param>
        public void LoadRatingQuotaMarkColor(IList<ResponsePoint> list)
        {
            m_Cls_PackGroupRatingQuota.LoadRatingQuotaMarkColor(list);
        }

        /// <summary>
        /// 清除标记颜色
        /// </summary>
        /// <param name="args"></param>
        public void ClearRatingQuotaMarkColor(string[] args)
        {
            m_Cls_PackGroupRatingQuota.ClearRatingQuotaMarkColor(args);
        }

        public void IsDisplayRatingQuota()
        {
            m_Cls_PackGroupRatingQuota.IsDisplayRatingQuota();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree fills p_Left, which fills the control, so the tree takes up the whole 232 by
        /// 490 area and is the only thing visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.tv_PackGroupRatingQuota = new TreeView();
            this.p_Left = new Panel();
            this.p_Left.SuspendLayout();
            this.SuspendLayout();
            // 
            // tv_PackGroupRatingQuota
            // 
            this.tv_PackGroupRatingQuota.Dock = DockStyle.Fill;
            this.tv_PackGroupRatingQuota.Location = new Point(0, 0);
            this.tv_PackGroupRatingQuota.Name = "tv_PackGroupRatingQuota";
            this.tv_PackGroupRatingQuota.Size = new Size(232, 490);
            this.tv_PackGroupRatingQuota.TabIndex = 0;
            // 
            // p_Left
            // 
            this.p_Left.Controls.Add(this.tv_PackGroupRatingQuota);
            this.p_Left.Dock = DockStyle.Fill;
            this.p_Left.Location = new Point(0, 0);
            this.p_Left.Name = "p_Left";
            this.p_Left.Size = new Size(232, 490);
            this.p_Left.TabIndex = 1;
            // 
            // CtrlPackGroupRatingQuota
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.p_Left);
            this.Name = "UC_PackGroupRatingQuota";
            this.Size = new Size(232, 490);
            this.p_Left.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
