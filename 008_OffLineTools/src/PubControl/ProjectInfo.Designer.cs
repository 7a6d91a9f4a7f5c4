namespace Off_Line_Tools.PubControl
{
    partial class ProjectInfo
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

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtLeader_Tel = new System.Windows.Forms.TextBox();
            this.txtBidTender_Addr = new System.Windows.Forms.TextBox();
            this.txtBidTender_Begin_Date = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtProject_Nm = new System.Windows.Forms.TextBox();
            this.txtProj_Code = new System.Windows.Forms.TextBox();
            this.txtPurchase_Kind_Code = new System.Windows.Forms.TextBox();
            this.txtSign_begin_date = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBidOpen_Addr = new System.Windows.Forms.TextBox();
            this.txtBidTender_End_Date = new System.Windows.Forms.TextBox();
            this.txtSign_end_date = new System.Windows.Forms.TextBox();
            this.txtEst_Date = new System.Windows.Forms.TextBox();
            this.txtLeader_Nm = new System.Windows.Forms.TextBox();
            this.txtProj_Id = new System.Windows.Forms.TextBox();
            this.txtBidOpen_Begin_Date = new System.Windows.Forms.TextBox();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label2.Location = new System.Drawing.Point(389, 147);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "开标时间";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label10.Location = new System.Drawing.Point(31, 181);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "报名开始时间";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label14.Location = new System.Drawing.Point(55, 144);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 24;
            this.label14.Text = "采购方式";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label20.Location = new System.Drawing.Point(55, 35);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 36;
            this.label20.Text = "项目编号";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label6.Location = new System.Drawing.Point(31, 214);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 48;
            this.label6.Text = "投标开始时间";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label4.Location = new System.Drawing.Point(55, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 46;
            this.label4.Text = "项目名称";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label3.Location = new System.Drawing.Point(389, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 44;
            this.label3.Text = "联系电话";
            // 
            // groupBox4
            // 
            this.groupBox4.AutoSize = true;
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.txtLeader_Tel);
            this.groupBox4.Controls.Add(this.txtBidTender_Addr);
            this.groupBox4.Controls.Add(this.txtBidTender_Begin_Date);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.txtProject_Nm);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.txtProj_Code);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.txtPurchase_Kind_Code);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.txtSign_begin_date);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.txtBidOpen_Addr);
            this.groupBox4.Controls.Add(this.txtBidTender_End_Date);
            this.groupBox4.Controls.Add(this.txtSign_end_date);
            this.groupBox4.Controls.Add(this.txtEst_Date);
            this.groupBox4.Controls.Add(this.txtLeader_Nm);
            this.groupBox4.Controls.Add(this.txtProj_Id);
            this.groupBox4.Controls.Add(this.txtBidOpen_Begin_Date);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(735, 377);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "项目信息";
            // 
            // txtLeader_Tel
            // 
            this.txtLeader_Tel.BackColor = System.Drawing.Color.White;
            this.txtLeader_Tel.Location = new System.Drawing.Point(459, 105);
            this.txtLeader_Tel.Name = "txtLeader_Tel";
            this.txtLeader_Tel.ReadOnly = true;
            this.txtLeader_Tel.Size = new System.Drawing.Size(220, 21);
            this.txtLeader_Tel.TabIndex = 4;
            // 
            // txtBidTender_Addr
            // 
            this.txtBidTender_Addr.BackColor = System.Drawing.Color.White;
            this.txtBidTender_Addr.Location = new System.Drawing.Point(125, 243);
            this.txtBidTender_Addr.Multiline = true;
            this.txtBidTender_Addr.Name = "txtBidTender_Addr";
            this.txtBidTender_Addr.ReadOnly = true;
            this.txtBidTender_Addr.Size = new System.Drawing.Size(220, 80);
            this.txtBidTender_Addr.TabIndex = 6;
            // 
            // txtBidTender_Begin_Date
            // 
            this.txtBidTender_Begin_Date.BackColor = System.Drawing.Color.White;
            this.txtBidTender_Begin_Date.Location = new System.Drawing.Point(125, 211);
            this.txtBidTender_Begin_Date.Name = "txtBidTender_Begin_Date";
            this.txtBidTender_Begin_Date.ReadOnly = true;
            this.txtBidTender_Begin_Date.Size = new System.Drawing.Size(220, 21);
            this.txtBidTender_Begin_Date.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(55, 277);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 48;
            this.label1.Text = "投标地点";
            // 
            // txtProject_Nm
            // 
            this.txtProject_Nm.BackColor = System.Drawing.Color.White;
            this.txtProject_Nm.Location = new System.Drawing.Point(125, 69);
            this.txtProject_Nm.Name = "txtProject_Nm";
            this.txtProject_Nm.ReadOnly = true;
            this.txtProject_Nm.Size = new System.Drawing.Size(220, 21);
            this.txtProject_Nm.TabIndex = 2;
            // 
            // txtProj_Code
            // 
            this.txtProj_Code.BackColor = System.Drawing.Color.White;
            this.txtProj_Code.Location = new System.Drawing.Point(125, 32);
            this.txtProj_Code.Name = "txtProj_Code";
            this.txtProj_Code.ReadOnly = true;
            this.txtProj_Code.Size = new System.Drawing.Size(220, 21);
            this.txtProj_Code.TabIndex = 1;
            // 
            // txtPurchase_Kind_Code
            // 
            this.txtPurchase_Kind_Code.BackColor = System.Drawing.Color.White;
            this.txtPurchase_Kind_Code.Location = new System.Drawing.Point(125, 144);
            this.txtPurchase_Kind_Code.Name = "txtPurchase_Kind_Code";
            this.txtPurchase_Kind_Code.ReadOnly = true;
            this.txtPurchase_Kind_Code.Size = new System.Drawing.Size(220, 21);
            this.txtPurchase_Kind_Code.TabIndex = 5;
            // 
            // txtSign_begin_date
            // 
            this.txtSign_begin_date.BackColor = System.Drawing.Color.White;
            this.txtSign_begin_date.Location = new System.Drawing.Point(125, 178);
            this.txtSign_begin_date.Name = "txtSign_begin_date";
            this.txtSign_begin_date.ReadOnly = true;
            this.txtSign_begin_date.Size = new System.Drawing.Size(220, 21);
            this.txtSign_begin_date.TabIndex = 3;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label18.Location = new System.Drawing.Point(389, 277);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 2;
            this.label18.Text = "开标地点";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label17.Location = new System.Drawing.Point(368, 214);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(77, 12);
            this.label17.TabIndex = 2;
            this.label17.Text = "投标结束时间";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label16.Location = new System.Drawing.Point(368, 181);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 12);
            this.label16.TabIndex = 2;
            this.label16.Text = "报名结束时间";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label15.Location = new System.Drawing.Point(389, 72);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 2;
            this.label15.Text = "立项日期";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label13.Location = new System.Drawing.Point(67, 108);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "经办人";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label11.Location = new System.Drawing.Point(380, 35);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "财政部编号";
            // 
            // txtBidOpen_Addr
            // 
            this.txtBidOpen_Addr.BackColor = System.Drawing.Color.White;
            this.txtBidOpen_Addr.Location = new System.Drawing.Point(459, 243);
            this.txtBidOpen_Addr.Multiline = true;
            this.txtBidOpen_Addr.Name = "txtBidOpen_Addr";
            this.txtBidOpen_Addr.ReadOnly = true;
            this.txtBidOpen_Addr.Size = new System.Drawing.Size(220, 80);
            this.txtBidOpen_Addr.TabIndex = 0;
            // 
            // txtBidTender_End_Date
            // 
            this.txtBidTender_End_Date.BackColor = System.Drawing.Color.White;
            this.txtBidTender_End_Date.Location = new System.Drawing.Point(459, 211);
            this.txtBidTender_End_Date.Name = "txtBidTender_End_Date";
            this.txtBidTender_End_Date.ReadOnly = true;
            this.txtBidTender_End_Date.Size = new System.Drawing.Size(220, 21);
            this.txtBidTender_End_Date.TabIndex = 0;
            // 
            // txtSign_end_date
            // 
            this.txtSign_end_date.BackColor = System.Drawing.Color.White;
            this.txtSign_end_date.Location = new System.Drawing.Point(459, 178);
            this.txtSign_end_date.Name = "txtSign_end_date";
            this.txtSign_end_date.ReadOnly = true;
            this.txtSign_end_date.Size = new System.Drawing.Size(220, 21);
            this.txtSign_end_date.TabIndex = 0;
            // 
            // txtEst_Date
            // 
            this.txtEst_Date.BackColor = System.Drawing.Color.White;
            this.txtEst_Date.Location = new System.Drawing.Point(459, 69);
            this.txtEst_Date.Name = "txtEst_Date";
            this.txtEst_Date.ReadOnly = true;
            this.txtEst_Date.Size = new System.Drawing.Size(220, 21);
            this.txtEst_Date.TabIndex = 0;
            // 
            // txtLeader_Nm
            // 
            this.txtLeader_Nm.BackColor = System.Drawing.Color.White;
            this.txtLeader_Nm.Location = new System.Drawing.Point(125, 105);
            this.txtLeader_Nm.Name = "txtLeader_Nm";
            this.txtLeader_Nm.ReadOnly = true;
            this.txtLeader_Nm.Size = new System.Drawing.Size(220, 21);
            this.txtLeader_Nm.TabIndex = 0;
            // 
            // txtProj_Id
            // 
            this.txtProj_Id.BackColor = System.Drawing.Color.White;
            this.txtProj_Id.Location = new System.Drawing.Point(459, 32);
            this.txtProj_Id.Name = "txtProj_Id";
            this.txtProj_Id.ReadOnly = true;
            this.txtProj_Id.Size = new System.Drawing.Size(220, 21);
            this.txtProj_Id.TabIndex = 0;
            // 
            // txtBidOpen_Begin_Date
            // 
            this.txtBidOpen_Begin_Date.BackColor = System.Drawing.Color.White;
            this.txtBidOpen_Begin_Date.Location = new System.Drawing.Point(459, 142);
            this.txtBidOpen_Begin_Date.Name = "txtBidOpen_Begin_Date";
            this.txtBidOpen_Begin_Date.ReadOnly = true;
            this.txtBidOpen_Begin_Date.Size = new System.Drawing.Size(220, 21);
            this.txtBidOpen_Begin_Date.TabIndex = 0;
            // 
            // ProjectInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 377);
            this.Controls.Add(this.groupBox4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "项目详细信息";
            this.Load += new System.EventHandler(this.ProjectInfo_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtLeader_Tel;
        private System.Windows.Forms.TextBox txtBidTender_Begin_Date;
        private System.Windows.Forms.TextBox txtProject_Nm;
        private System.Windows.Forms.TextBox txtProj_Code;
        private System.Windows.Forms.TextBox txtPurchase_Kind_Code;
        private System.Windows.Forms.TextBox txtSign_begin_date;
        private System.Windows.Forms.TextBox txtBidOpen_Begin_Date;
        private System.Windows.Forms.TextBox txtBidTender_Addr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtBidOpen_Addr;
        private System.Windows.Forms.TextBox txtBidTender_End_Date;
        private System.Windows.Forms.TextBox txtSign_end_date;
        private System.Windows.Forms.TextBox txtEst_Date;
        private System.Windows.Forms.TextBox txtLeader_Nm;
        private System.Windows.Forms.TextBox txtProj_Id;
    }
}
