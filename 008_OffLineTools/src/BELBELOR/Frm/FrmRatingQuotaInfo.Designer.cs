namespace Off_Line_Tools.BELBELOR.Frm
{
    partial class FrmRatingQuotaInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.gb_QuotaInfo = new System.Windows.Forms.GroupBox();
            this.cbIsAll = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCmd = new System.Windows.Forms.Button();
            this.cbb_Quota_Kind = new System.Windows.Forms.ComboBox();
            this.txt_Quota_Weighting = new System.Windows.Forms.TextBox();
            this.txt_Quota_Lowest = new System.Windows.Forms.TextBox();
            this.txt_Quota_Highest = new System.Windows.Forms.TextBox();
            this.txt_QuotaCompare = new System.Windows.Forms.TextBox();
            this.txt_Quota_Assess = new System.Windows.Forms.TextBox();
            this.txt_Quota_Nm = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gb_QuotaInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_QuotaInfo
            // 
            this.gb_QuotaInfo.AutoSize = true;
            this.gb_QuotaInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gb_QuotaInfo.Controls.Add(this.cbIsAll);
            this.gb_QuotaInfo.Controls.Add(this.btnCancel);
            this.gb_QuotaInfo.Controls.Add(this.btnCmd);
            this.gb_QuotaInfo.Controls.Add(this.cbb_Quota_Kind);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Weighting);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Lowest);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Highest);
            this.gb_QuotaInfo.Controls.Add(this.txt_QuotaCompare);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Assess);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Nm);
            this.gb_QuotaInfo.Controls.Add(this.label6);
            this.gb_QuotaInfo.Controls.Add(this.label1);
            this.gb_QuotaInfo.Controls.Add(this.label7);
            this.gb_QuotaInfo.Controls.Add(this.label5);
            this.gb_QuotaInfo.Controls.Add(this.label4);
            this.gb_QuotaInfo.Controls.Add(this.label2);
            this.gb_QuotaInfo.Controls.Add(this.label3);
            this.gb_QuotaInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_QuotaInfo.Location = new System.Drawing.Point(0, 0);
            this.gb_QuotaInfo.Name = "gb_QuotaInfo";
            this.gb_QuotaInfo.Size = new System.Drawing.Size(404, 435);
            this.gb_QuotaInfo.TabIndex = 4;
            this.gb_QuotaInfo.TabStop = false;
            this.gb_QuotaInfo.Text = "指标编辑";
            // 
            // cbIsAll
            // 
            this.cbIsAll.AutoSize = true;
            this.cbIsAll.Location = new System.Drawing.Point(103, 368);
            this.cbIsAll.Name = "cbIsAll";
            this.cbIsAll.Size = new System.Drawing.Size(120, 16);
            this.cbIsAll.TabIndex = 9;
            this.cbIsAll.Text = "是否针对所有包组";
            this.cbIsAll.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(216, 397);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCmd
            // 
            this.btnCmd.Location = new System.Drawing.Point(103, 397);
            this.btnCmd.Name = "btnCmd";
            this.btnCmd.Size = new System.Drawing.Size(75, 26);
            this.btnCmd.TabIndex = 7;
            this.btnCmd.Text = "保存";
            this.btnCmd.UseVisualStyleBackColor = true;
            this.btnCmd.Click += new System.EventHandler(this.btnCmd_Click);
            // 
            // cbb_Quota_Kind
            // 
            this.cbb_Quota_Kind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_Quota_Kind.Enabled = false;
            this.cbb_Quota_Kind.FormattingEnabled = true;
            this.cbb_Quota_Kind.Location = new System.Drawing.Point(103, 71);
            this.cbb_Quota_Kind.Name = "cbb_Quota_Kind";
            this.cbb_Quota_Kind.Size = new System.Drawing.Size(130, 20);
            this.cbb_Quota_Kind.TabIndex = 1;
            this.cbb_Quota_Kind.SelectedIndexChanged += new System.EventHandler(this.cbb_Quota_Kind_SelectedIndexChanged);
            // 
            // txt_Quota_Weighting
            // 
            this.txt_Quota_Weighting.Location = new System.Drawing.Point(103, 250);
            this.txt_Quota_Weighting.Name = "txt_Quota_Weighting";
            this.txt_Quota_Weighting.Size = new System.Drawing.Size(289, 21);
            this.txt_Quota_Weighting.TabIndex = 6;
            // 
            // txt_Quota_Lowest
            // 
            this.txt_Quota_Lowest.Location = new System.Drawing.Point(103, 330);
            this.txt_Quota_Lowest.Name = "txt_Quota_Lowest";
            this.txt_Quota_Lowest.Size = new System.Drawing.Size(289, 21);
            this.txt_Quota_Lowest.TabIndex = 5;
            // 
            // txt_Quota_Highest
            // 
            this.txt_Quota_Highest.Location = new System.Drawing.Point(103, 290);
            this.txt_Quota_Highest.Name = "txt_Quota_Highest";
            this.txt_Quota_Highest.Size = new System.Drawing.Size(289, 21);
            this.txt_Quota_Highest.TabIndex = 4;
            // 
            // txt_QuotaCompare
            // 
            this.txt_QuotaCompare.Enabled = false;
            this.txt_QuotaCompare.Location = new System.Drawing.Point(103, 110);
            this.txt_QuotaCompare.Name = "txt_QuotaCompare";
            this.txt_QuotaCompare.Size = new System.Drawing.Size(289, 21);
            this.txt_QuotaCompare.TabIndex = 2;
            this.txt_QuotaCompare.Text = "通过；不通过";
            // 
            // txt_Quota_Assess
            // 
            this.txt_Quota_Assess.Location = new System.Drawing.Point(103, 147);
            this.txt_Quota_Assess.Multiline = true;
            this.txt_Quota_Assess.Name = "txt_Quota_Assess";
            this.txt_Quota_Assess.Size = new System.Drawing.Size(289, 85);
            this.txt_Quota_Assess.TabIndex = 3;
            // 
            // txt_Quota_Nm
            // 
            this.txt_Quota_Nm.Location = new System.Drawing.Point(103, 32);
            this.txt_Quota_Nm.Name = "txt_Quota_Nm";
            this.txt_Quota_Nm.Size = new System.Drawing.Size(289, 21);
            this.txt_Quota_Nm.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 150);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "指标评审依据:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(41, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "指标名称:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(41, 254);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "指标权重:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 334);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "指标最低分:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 294);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "指标最高分:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "指标参考值:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(41, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "指标类型:";
            // 
            // FrmRatingQuotaInfo
            // 
            this.AcceptButton = this.btnCmd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 435);
            this.Controls.Add(this.gb_QuotaInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRatingQuotaInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "指标信息";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmRatingQuotaInfo_FormClosed);
            this.gb_QuotaInfo.ResumeLayout(false);
            this.gb_QuotaInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gb_QuotaInfo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCmd;
        private System.Windows.Forms.ComboBox cbb_Quota_Kind;
        private System.Windows.Forms.TextBox txt_Quota_Weighting;
        private System.Windows.Forms.TextBox txt_Quota_Lowest;
        private System.Windows.Forms.TextBox txt_Quota_Highest;
        private System.Windows.Forms.TextBox txt_QuotaCompare;
        private System.Windows.Forms.TextBox txt_Quota_Assess;
        private System.Windows.Forms.TextBox txt_Quota_Nm;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbIsAll;
    }
}
