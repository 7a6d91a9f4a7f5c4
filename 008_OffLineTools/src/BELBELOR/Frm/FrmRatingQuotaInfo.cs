/*
 * Shows a dialog for editing or viewing one rating indicator. The form builds a
 * Cls_RatingQuotaInfo helper around its own input controls, and that helper does the loading,
 * input-state switching and saving. A style of 1 opens the form in display mode with the save and
 * cancel buttons hidden; InputStatus(true) shows them again. On save, unless the helper's command
 * is Submit, the form raises checkRatingQuotaNm with the "all package groups" flag and the name,
 * then calls ReflushTree, reports success, raises CommandEnd and closes. The type combo decides
 * whether the score fields are shown and editable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZENROVIA.Model;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using Off_Line_Tools.BELBELOR.Cls;
using TELDARA.ARGS;

namespace Off_Line_Tools.BELBELOR.Frm
{
    /// <summary>
    /// 指标信息
    /// </summary>
    public partial class FrmRatingQuotaInfo : Form
    {
        /// <summary>
        /// Helper that holds the form's input controls and does all field loading, status switching
        /// and saving; each constructor creates it.
        /// </summary>
        Cls.Cls_RatingQuotaInfo m_Cls_RatingQuotaInfo;

        #region 消息定义
        /// <summary>
        /// 确认完成消息
        /// 用于通知上层窗体进行后续处理
        /// </summary>
        public event EventHandler CommandEnd;
        /// <summary>
        /// CommandEnd is raised with a null sender and null args, so handlers cannot read anything
        /// from them.
        /// </summary>
        protected virtual void OnCommandEnd()
        {
            if (this.CommandEnd != null) this.CommandEnd(null, null);
        }
        #endregion

        /// <summary>
        /// Value 1 means display mode; any other value keeps the buttons visible.
        /// </summary>
        private int style;
        /// <param name="style">0:信息  1：显示</param>
        public FrmRatingQuotaInfo(int style)
        {
            InitializeComponent();

            if (m_Cls_RatingQuotaInfo == null)
                m_Cls_RatingQuotaInfo = new Cls_RatingQuotaInfo(this.txt_Quota_Nm, this.cbb_Quota_Kind, this.txt_Quota_Weighting,
                    this.txt_Quota_Lowest, this.txt_Quota_Highest, this.txt_Quota_Assess,this.txt_QuotaCompare,this.cbIsAll, null);
            // Score fields start read-only; only cbb_Quota_Kind_SelectedIndexChanged unlocks them,
            // and only for score or price types.
            this.txt_Quota_Highest.ReadOnly = true;
            this.txt_Quota_Lowest.ReadOnly = true;
            this.txt_Quota_Weighting.ReadOnly = true;
            this.style = style;
            // Display mode hides save, cancel and the "all package groups" checkbox.
            if (this.style == 1)
            {
                this.btnCmd.Visible = false;
                this.btnCancel.Visible = false;
                this.cbIsAll.Visible = false;
            }
        }

        /// <summary>
        /// Passes the package group list to the helper; in display mode this overload hides only
        /// the two buttons and leaves cbIsAll visible.
        /// </summary>
        public FrmRatingQuotaInfo(int style, IDictionaryManager<string, string> _packGrouplist)
        {
            InitializeComponent();

            if (m_Cls_RatingQuotaInfo == null)
                m_Cls_RatingQuotaInfo = new Cls_RatingQuotaInfo(this.txt_Quota_Nm, this.cbb_Quota_Kind, this.txt_Quota_Weighting,
                    this.txt_Quota_Lowest, this.txt_Quota_Highest, this.txt_Quota_Assess, this.txt_QuotaCompare, this.cbIsAll, _packGrouplist);
            this.txt_Quota_Highest.ReadOnly = true;
            this.txt_Quota_Lowest.ReadOnly = true;
            this.txt_Quota_Weighting.ReadOnly = true;
            this.style = style;
            if (this.style == 1)
            {
                this.btnCmd.Visible = false;
                this.btnCancel.Visible = false;
            }
        }


        #region 界面方法
        /// <summary>
        /// 初始化
        /// </summary>
        public void IniValue()
        {
            m_Cls_RatingQuotaInfo.IniValue();
        }

        /// <summary>
        /// 输入状态切换
        /// </summary>
        /// <param name="isEdit"></param>
        public void InputStatus(bool isEdit)
        {
            m_Cls_RatingQuotaInfo.InputStatus(isEdit);
            // In display mode the buttons follow isEdit, so switching a viewed record into editing
            // brings back save and cancel.
            if (this.style == 1) this.btnCmd.Visible = this.btnCancel.Visible = isEdit;
        }

        /// <summary>
        /// 设置指标内容
        /// </summary>
        /// <param name="record"></param>
        public void SetRatingQuotaInfo(T_4_Rating_Quota record)
        {
            try
            {
                // Exceptions from the helper are shown as a warning instead of being rethrown, so
                // the caller carries on.
                m_Cls_RatingQuotaInfo.SetRatingQuotaInfo(record);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void SetRatingQuotaKind(T_4_Rating_Quota record)
        {
            try
            {
                m_Cls_RatingQuotaInfo.SetRatingQuotaKind(record);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 界面事件
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRatingQuotaInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
            if (style == 1)
            {
                this.btnCmd.Visible = true;
                this.btnCancel.Visible = true;
            }
        }

        /// <summary>
        /// Raised from btnCmd_Click with the current command as sender and TArgs (applies to all
        /// package groups, indicator name).
        /// </summary>
        public event EventHandler<TELDARA.ARGS.TArgs<Boolean, string>> checkRatingQuotaNm;
        /// <summary>
        /// 命令命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCmd_Click(object sender, EventArgs e)
        {
            try
            {
                // When the command is Submit nothing is checked or saved, and the form only
                // closes.
                if (m_Cls_RatingQuotaInfo.m_CurrentCommand != CurrentCommand.Submit)
                {
                    // An empty name skips the name check event; ReflushTree then refuses it with
                    // "指标名称不能为空", so no success is shown.
                    if (!String.IsNullOrEmpty(this.txt_Quota_Nm.Text))
                    {
                        if (cbIsAll.Checked)
                        {
                            // The checkbox state becomes Arg1, so the handler knows whether the
                            // name applies to every package group.
                            checkRatingQuotaNm(m_Cls_RatingQuotaInfo.m_CurrentCommand, new TArgs<bool, string>(true, this.txt_Quota_Nm.Text));
                        }
                        else
                            checkRatingQuotaNm(m_Cls_RatingQuotaInfo.m_CurrentCommand, new TArgs<bool, string>(false, this.txt_Quota_Nm.Text));
                    }
                    // If the name check or ReflushTree throws, the catch shows the message and
                    // Close is skipped, so the user can correct the input.
                    m_Cls_RatingQuotaInfo.ReflushTree();

                    MessageBox.Show("保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    OnCommandEnd();
                }
                Close();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 指标类型切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbb_Quota_Kind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A type text containing "评分" or "价格" counts as scored. Such a type shows the highest,
            // lowest and weighting fields and makes them editable. An empty text or any other type
            // hides them and sets them read-only.
            bool isScoreType = !String.IsNullOrEmpty(this.cbb_Quota_Kind.Text) && (this.cbb_Quota_Kind.Text.Contains("评分") || this.cbb_Quota_Kind.Text.Contains("价格"));
            this.label4.Visible = this.txt_Quota_Highest.Visible = this.label5.Visible = this.txt_Quota_Lowest.Visible = this.label7.Visible = this.txt_Quota_Weighting.Visible = isScoreType;

            this.txt_Quota_Highest.ReadOnly = this.txt_Quota_Lowest.ReadOnly = this.txt_Quota_Weighting.ReadOnly = !isScoreType;
        }
        #endregion
    }
}
