/*
 * Windows Forms user control that lays out first, previous, next, last and goto buttons and a
 * page-number box, hands them to a WinButtonPaging helper, and re-raises the helper's Click as its
 * own Bind event carrying an int. Callers pass the totals through InitPaging, then handle Bind.
 */
using System;
using System.Windows.Forms;
using TELDARA.CONTROLS.DataPage.Interface;
using TELDARA.ARGS;
using TELDARA.ENUM;

namespace TELDARA.CONTROLS.DataPage
{
    public class CtrlWinButtonPaging : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private WinButtonPaging paging = null;

        public CtrlWinButtonPaging()
        {
            this.InitializeComponent();

            // InitializeComponent must run first, because the helper is given the button and text
            // box references, and those are null until the designer code creates them.
            if (paging == null) paging = new WinButtonPaging(btnFirst,btnPrevious,btnNext,btnLast,btnGoto,txtPageIndex);

            paging.Click += new EventHandler<TArgs<int>>(paging_Click);
        }

        /// <summary>
        /// Forwards the record total and page size to the helper; before the helper exists this
        /// does nothing.
        /// </summary>
        public void InitPaging(int totalSize,int pageSize)
        {
            if (paging != null) paging.InitPaging(totalSize, pageSize);
        }

        private void paging_Click(object sender, TArgs<int> e)
        {
            this.OnBind(sender, e);
        }

        public event EventHandler<TArgs<int>> Bind;

        /// <summary>
        /// The helper's sender is passed through unchanged, so Bind handlers see the
        /// WinButtonPaging object, not this control.
        /// </summary>
        protected virtual void OnBind(object sender,TArgs<int> e)
        {
            if (Bind != null) Bind(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            paging.Dispose();

            base.Dispose(disposing);
        }

        #region 

        private Button btnFirst;
        private Button btnPrevious;
        private Button btnNext;
        private Button btnLast;
        private Button btnGoto;
        private TextBox txtPageIndex;
        private Panel p_Paging;

        private void InitializeComponent()
        {
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnGoto = new System.Windows.Forms.Button();
            this.txtPageIndex = new System.Windows.Forms.TextBox();
            this.p_Paging = new System.Windows.Forms.Panel();
            this.p_Paging.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFirst
            // 
            this.btnFirst.Location = new System.Drawing.Point(3, 3);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(75, 36);
            this.btnFirst.TabIndex = 1;
            this.btnFirst.Tag = "First";
            this.btnFirst.Text = "首页";
            this.btnFirst.UseVisualStyleBackColor = true;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(84, 3);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 36);
            this.btnPrevious.TabIndex = 2;
            this.btnPrevious.Tag = "Previous";
            this.btnPrevious.Text = "上一页";
            this.btnPrevious.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(165, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 36);
            this.btnNext.TabIndex = 3;
            this.btnNext.Tag = "Next";
            this.btnNext.Text = "下一页";
            this.btnNext.UseVisualStyleBackColor = true;
            // 
            // btnLast
            // 
            this.btnLast.Location = new System.Drawing.Point(246, 3);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(75, 36);
            this.btnLast.TabIndex = 4;
            this.btnLast.Tag = "Last";
            this.btnLast.Text = "末页";
            this.btnLast.UseVisualStyleBackColor = true;
            // 
            // btnGoto
            // 
            this.btnGoto.Location = new System.Drawing.Point(433, 3);
            this.btnGoto.Name = "btnGoto";
            this.btnGoto.Size = new System.Drawing.Size(75, 36);
            this.btnGoto.TabIndex = 6;
            this.btnGoto.Tag = "Goto";
            this.btnGoto.Text = "跳转";
            this.btnGoto.UseVisualStyleBackColor = true;
            // 
            // txtPageIndex
            // 
            this.txtPageIndex.Location = new System.Drawing.Point(327, 12);
            this.txtPageIndex.Name = "txtPageIndex";
            this.txtPageIndex.Size = new System.Drawing.Size(100, 21);
            this.txtPageIndex.TabIndex = 5;
            // 
            // p_Paging
            // 
            this.p_Paging.AutoSize = true;
            this.p_Paging.Controls.Add(this.btnFirst);
            this.p_Paging.Controls.Add(this.txtPageIndex);
            this.p_Paging.Controls.Add(this.btnPrevious);
            this.p_Paging.Controls.Add(this.btnGoto);
            this.p_Paging.Controls.Add(this.btnNext);
            this.p_Paging.Controls.Add(this.btnLast);
            this.p_Paging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Paging.Location = new System.Drawing.Point(0, 0);
            this.p_Paging.Name = "p_Paging";
            this.p_Paging.Size = new System.Drawing.Size(510, 42);
            this.p_Paging.TabIndex = 7;
            // 
            // CtrlWinButtonPaging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.p_Paging);
            this.Name = "CtrlWinButtonPaging";
            this.Size = new System.Drawing.Size(510, 42);
            this.p_Paging.ResumeLayout(false);
            this.p_Paging.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
