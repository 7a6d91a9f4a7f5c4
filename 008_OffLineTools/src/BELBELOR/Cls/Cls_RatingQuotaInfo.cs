/*
 * Drives a set of WinForms controls used to add or edit one rating criterion. The constructor
 * stores the controls and the package group list and fills the kind combo. SetRatingQuotaInfo
 * (edit) or SetRatingQuotaKind (add) sets refModel and the pending command. ReflushTree then
 * validates through CheckInputInfo and inserts or updates through BLL_T_4_Rating_Quota, after
 * which the command goes back to Submit. Calling ReflushTree before either Set method does
 * nothing, because the command starts as Submit.
 */
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using ZENROVIA.BLL;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Off_Line_Tools.BELBELOR.Cls
{
    public class Cls_RatingQuotaInfo
    {
        //定义控件
        private TextBox txt_Quota_Nm;
        private ComboBox cbb_Quota_Kind;
        private TextBox txt_Quota_Weighting;
        private TextBox txt_Quota_Lowest;
        private TextBox txt_Quota_Highest;
        private TextBox txt_Quota_Assess;
        private TextBox txt_Quota_Compare;
        private CheckBox cb_Quota_IsAll;

        /// <summary>
        /// Package groups that a new criterion is copied to when the apply-to-all box is checked;
        /// only the keys are used. The initial empty manager is replaced by the constructor
        /// argument.
        /// </summary>
        private IDictionaryManager<string, string> packGroupList = new SortedListManager<string, string>();

        /// <summary>
        /// The action ReflushTree will take: Add, Update, or Submit, which does nothing. It is set
        /// by the two Set methods and reset to Submit after each save.
        /// </summary>
        public CurrentCommand m_CurrentCommand = CurrentCommand.Submit;
        /// <summary>
        /// The record being edited in Update mode, or the parent of the criterion being added in
        /// Add mode; null in Add mode means a top-level criterion.
        /// </summary>
        private T_4_Rating_Quota refModel = null;

        #region 构造函数

        public Cls_RatingQuotaInfo(TextBox txt_Quota_Nm, ComboBox cbb_Quota_Kind, TextBox txt_Quota_Weighting,
            TextBox txt_Quota_Lowest, TextBox txt_Quota_Highest, TextBox txt_Quota_Assess, TextBox txt_Quota_Compare,
            CheckBox cb_Quota_IsAll, IDictionaryManager<string, string> packGroupList)
        {
            this.txt_Quota_Nm = txt_Quota_Nm;
            this.cbb_Quota_Kind = cbb_Quota_Kind;
            this.txt_Quota_Weighting = txt_Quota_Weighting;
            this.txt_Quota_Lowest = txt_Quota_Lowest;
            this.txt_Quota_Highest = txt_Quota_Highest;
            this.txt_Quota_Assess = txt_Quota_Assess;
            this.txt_Quota_Compare = txt_Quota_Compare;
            this.cb_Quota_IsAll = cb_Quota_IsAll;

            this.packGroupList = packGroupList;

            // Filled once here, so the combo holds the default kinds for the life of this object.
            BindQuotaKind();

        }
            
        #endregion
       
        /// <summary>
        /// 绑定指标类型
        /// </summary>
        private void BindQuotaKind()
        {
            IList<QuotaKind> list = QuotaKind.GetDefaultQuotaKind();
            foreach (QuotaKind kind in list)
            {
                cbb_Quota_Kind.Items.Add(kind);
            }

            if (cbb_Quota_Kind.Items.Count > 0)
                cbb_Quota_Kind.SelectedIndex = 0;
        }

        /// <summary>
        /// 重置窗口值
        /// </summary>
        public void IniValue()
        {
            txt_Quota_Nm.Text = string.Empty;

            // Assumes the kind list is not empty, since setting SelectedIndex to 0 on an empty
            // combo throws. The compare box and the combo's enabled state are left as they are.
            cbb_Quota_Kind.SelectedIndex = 0;

            txt_Quota_Weighting.Text = string.Empty;
            txt_Quota_Lowest.Text = string.Empty;
            txt_Quota_Highest.Text = string.Empty;
            txt_Quota_Assess.Text = string.Empty;
        }

        /// <summary>
        /// 设置窗口是否不可用
        /// </summary>
        /// <param name="isEdit"></param>
        public void InputStatus(bool isEdit)
        {
            // The kind combo and compare box are not covered; the combo is disabled only by the
            // Set methods.
            txt_Quota_Nm.Enabled = isEdit;
            txt_Quota_Weighting.Enabled = isEdit;
            txt_Quota_Lowest.Enabled = isEdit;
            txt_Quota_Highest.Enabled = isEdit;
            txt_Quota_Assess.Enabled = isEdit;
        }

        /// <summary>
        /// 设置评审指标信息
        /// </summary>
        /// <param name="record"></param>
        public void SetRatingQuotaInfo(T_4_Rating_Quota record)
        {
            // Keeps the record itself, so ReflushTree later writes the form values back into this
            // same object.
            this.refModel = record;
            this.m_CurrentCommand = CurrentCommand.Update;

            txt_Quota_Nm.Text = refModel.Quota_Nm;
            txt_Quota_Compare.Text = refModel.Quota_Compare;
            txt_Quota_Assess.Text = refModel.Quota_Assess;
            txt_Quota_Highest.Text = refModel.Quota_Highest;
            txt_Quota_Lowest.Text = refModel.Quota_Lowest;
            txt_Quota_Weighting.Text = refModel.Quota_Weighting;

            //绑定指标类型
            foreach (QuotaKind item in cbb_Quota_Kind.Items)
            {
                // Kinds are matched by ID. When none matches, the combo keeps its previous
                // selection and enabled state.
                if (item.ID.Equals(refModel.Quota_Kind))
                {
                    cbb_Quota_Kind.SelectedItem = item;
                    cbb_Quota_Kind.Enabled = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Prepares to add a child under record, which becomes the parent, and fixes the child's
        /// kind to the parent's. A null record leaves the kind free and adds a top-level criterion.
        /// </summary>
        public void SetRatingQuotaKind(T_4_Rating_Quota record)
        {
            this.refModel = record;
            this.m_CurrentCommand = CurrentCommand.Add;

            //绑定指标类型
            if (record == null)
                return;

            foreach (QuotaKind item in cbb_Quota_Kind.Items)
            {
                if (item.ID.Equals(record.Quota_Kind))
                {
                    cbb_Quota_Kind.SelectedItem = item;
                    cbb_Quota_Kind.Enabled = false;
                    break;
                }
            }
        }

        private bool CheckInputInfo()
        {
            // Problems are reported by throwing after focus moves to the offending box; the method
            // never returns false.
            if (string.IsNullOrEmpty(txt_Quota_Nm.Text.Trim()))
            {
                txt_Quota_Nm.Focus();
                throw new Exception("指标名称不能为空");
            }

            if (TELDARA.SYSTEM.String.StringFilterInstance.IsExistsSpecialString(txt_Quota_Nm.Text.Trim()))
            {
                txt_Quota_Nm.Focus();
                throw new Exception("指标名称不能带有特殊字符");
            }

            // Only kinds whose text contains one of these two words need score bounds and a
            // weight. Other kinds skip both this block and the numeric checks below.
            if (!string.IsNullOrEmpty(cbb_Quota_Kind.Text) &&
                (cbb_Quota_Kind.Text.Contains("评分") || cbb_Quota_Kind.Text.Contains("价格")))
            {
                if (string.IsNullOrEmpty(txt_Quota_Highest.Text.Trim()))
                {
                    txt_Quota_Highest.Focus();
                    throw new Exception("指标最高分不能为空");
                }

                if (string.IsNullOrEmpty(txt_Quota_Lowest.Text.Trim()))
                {
                    txt_Quota_Lowest.Focus();
                    throw new Exception("指标最低分不能为空");
                }

                if (string.IsNullOrEmpty(txt_Quota_Weighting.Text.Trim()))
                {
                    txt_Quota_Weighting.Focus();
                    throw new Exception("指标权重不能为空");
                }
            }

            //判断输入数值是否正确
            decimal num_Quota_Highest = default(decimal);
            decimal num_Quota_Weighting = default(decimal);
            decimal num_Quota_Lowest = default(decimal);
            if (!string.IsNullOrEmpty(cbb_Quota_Kind.Text) &&
                (cbb_Quota_Kind.Text.Contains("评分") || cbb_Quota_Kind.Text.Contains("价格")))
            {
                if (!decimal.TryParse(txt_Quota_Highest.Text, out num_Quota_Highest))
                {
                    txt_Quota_Highest.Focus();
                    throw new Exception("指标最高分只能为数字");
                }

                if (!decimal.TryParse(txt_Quota_Lowest.Text, out num_Quota_Lowest))
                {
                    txt_Quota_Lowest.Focus();
                    throw new Exception("指标最低分只能为数字");
                }
                if (!decimal.TryParse(txt_Quota_Weighting.Text, out num_Quota_Weighting))
                {
                    txt_Quota_Weighting.Focus();
                    throw new Exception("指标权重只能为数字");
                }

                // Equal bounds are rejected too: highest 10 with lowest 10 fails, while highest 10
                // with lowest 0 passes.
                if (num_Quota_Highest <= num_Quota_Lowest)
                    throw new Exception("指标最高分不能小于指标最低分");
            }

            return true;
        }

        /// <summary>
        /// Copies the name, compare text, assessment and the three numbers, turning blank numbers
        /// into "0". The kind is not read, so an update keeps the record's kind. A null model
        /// returns null.
        /// </summary>
        private T_4_Rating_Quota GetRatingQuotaInfo(T_4_Rating_Quota model)
        {
            if (model != null)
            {
                model.Quota_Nm = txt_Quota_Nm.Text;
                model.Quota_Compare = txt_Quota_Compare.Text;
                model.Quota_Assess = txt_Quota_Assess.Text;
                //检查打分项是否设置分数
                model.Quota_Highest = string.IsNullOrEmpty(txt_Quota_Highest.Text) ? "0" : txt_Quota_Highest.Text;
                model.Quota_Lowest = string.IsNullOrEmpty(txt_Quota_Lowest.Text) ? "0" : txt_Quota_Lowest.Text;
                model.Quota_Weighting = string.IsNullOrEmpty(txt_Quota_Weighting.Text) ? "0" : txt_Quota_Weighting.Text;
                return model;
            }

            return null;
        }

        /// <summary>
        /// 更新页面树
        /// </summary>
        public void ReflushTree()
        {
            // A validation exception leaves m_CurrentCommand unchanged, so the caller can fix the
            // input and call again.
            if (CheckInputInfo())
            {
                switch (m_CurrentCommand)
                {
                    #region 新增方法信息
                    case CurrentCommand.Add:

                        T_4_Rating_Quota model = new T_4_Rating_Quota();
                        model.Parent_Quota_Id = "";
                        // The child's level is the parent's plus one, parsed from text: a parent
                        // at "2" gives "3".
                        if (refModel != null && !string.IsNullOrEmpty(refModel.Quota_Id))
                        {
                            model.Parent_Quota_Id = refModel.Quota_Id;
                            model.Quota_level = (Convert.ToInt32(refModel.Quota_level) + 1).ToString();
                        }
                        else
                        {
                            model.Quota_level = "1";
                        }

                        #region 生成新指标
                        model.Quota_Id = Guid.NewGuid().ToString().Replace("-", "");
                        model.Template_Id = refModel != null ? refModel.Template_Id : null;
                        model.Method_Id = "methodID";

                        model.Proj_Id = refModel != null ? refModel.Proj_Id : null;
                        // With no selection, Quota_Kind stays unset.
                        if (cbb_Quota_Kind.SelectedItem != null)
                        {
                            QuotaKind queryKind = cbb_Quota_Kind.SelectedItem as QuotaKind;
                            model.Quota_Kind = queryKind.ID;
                        }

                        model.Quota_Nm = txt_Quota_Nm.Text;
                        model.Quota_Compare = txt_Quota_Compare.Text;
                        model.Quota_Assess = txt_Quota_Assess.Text;
                        model.Quota_Highest = txt_Quota_Highest.Text;
                        model.Quota_Lowest = txt_Quota_Lowest.Text;
                        model.Quota_Weighting = txt_Quota_Weighting.Text;
                        model.Quota_Score = "0";
                        // Re-reads the boxes over the values just assigned, replacing blank
                        // numbers with "0".
                        model = GetRatingQuotaInfo(model);
                        #endregion
                        //是否使用在所有包组
                        if (cb_Quota_IsAll.Checked)
                        {
                            // The same model object is reused for every package group. Each insert
                            // gets a fresh UUID and that group's key, while Quota_Id stays the
                            // same across all copies. An empty list inserts nothing.
                            foreach (KeyValuePair<string, string> packGroup in packGroupList.Dictionary)
                            {
                                model.UUID = Guid.NewGuid().ToString().Replace("-", "");
                                model.PackGroup_Id = packGroup.Key.ToString();
                                BLL_T_4_Rating_Quota.instance.InsertTable(model);
                            }                        
                        }
                        else
                        {
                            // Without apply-to-all, the criterion goes to the parent's package
                            // group, or null for a top-level one.
                            model.PackGroup_Id = refModel != null ? refModel.PackGroup_Id : null;
                            model.UUID = Guid.NewGuid().ToString().Replace("-", "");
                            BLL_T_4_Rating_Quota.instance.InsertTable(model);
                        }

                        this.m_CurrentCommand = CurrentCommand.Submit;
                        break;
                    #endregion

                    #region 更新方法信息
                    case CurrentCommand.Update:
                        refModel = GetRatingQuotaInfo(refModel);
                        // The apply-to-all flag is passed on to the BLL update.
                        BLL_T_4_Rating_Quota.instance.UpdateRatingQuota(refModel, cb_Quota_IsAll.Checked);
                        this.m_CurrentCommand = CurrentCommand.Submit;
                        break;
                    #endregion

                    case CurrentCommand.Submit:
                        break;

                }
            }
        }
    }
}
