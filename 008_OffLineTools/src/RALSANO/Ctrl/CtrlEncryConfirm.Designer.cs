namespace Off_Line_Tools.RALSANO.Ctrl
{
    partial class CtrlEncryConfirm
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
            this.panGroupFill = new System.Windows.Forms.Panel();
            this.lbBodyText = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panGroupTop = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCertNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSupplyName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.panBtmR = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panBtmL = new System.Windows.Forms.Panel();
            this.penTop = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panBodyBtm = new System.Windows.Forms.Panel();
            this.panBodyTop = new System.Windows.Forms.Panel();
            this.penBody = new System.Windows.Forms.Panel();
            this.panAll = new System.Windows.Forms.Panel();
            this.penBtm = new System.Windows.Forms.Panel();
            this.panGroupFill.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panGroupTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panBtmR.SuspendLayout();
            this.panBtmL.SuspendLayout();
            this.penTop.SuspendLayout();
            this.panBodyBtm.SuspendLayout();
            this.panBodyTop.SuspendLayout();
            this.penBody.SuspendLayout();
            this.panAll.SuspendLayout();
            this.penBtm.SuspendLayout();
            this.SuspendLayout();
            // 
            // panGroupFill
            // 
            this.panGroupFill.Controls.Add(this.lbBodyText);
            this.panGroupFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panGroupFill.Location = new System.Drawing.Point(3, 64);
            this.panGroupFill.Name = "panGroupFill";
            this.panGroupFill.Size = new System.Drawing.Size(898, 282);
            this.panGroupFill.TabIndex = 3;
            // 
            // lbBodyText
            // 
            this.lbBodyText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbBodyText.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBodyText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbBodyText.Location = new System.Drawing.Point(0, 0);
            this.lbBodyText.Name = "lbBodyText";
            this.lbBodyText.Size = new System.Drawing.Size(898, 282);
            this.lbBodyText.TabIndex = 2;
            this.lbBodyText.Text = "奥术大师";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panGroupFill);
            this.groupBox2.Controls.Add(this.panGroupTop);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(0, 128);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(904, 349);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "【优惠率信息确认】请确认您的优惠率信息 :";
            // 
            // panGroupTop
            // 
            this.panGroupTop.Controls.Add(this.label3);
            this.panGroupTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panGroupTop.Location = new System.Drawing.Point(3, 25);
            this.panGroupTop.Name = "panGroupTop";
            this.panGroupTop.Size = new System.Drawing.Size(898, 39);
            this.panGroupTop.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(898, 39);
            this.label3.TabIndex = 0;
            this.label3.Text = "您正在为包组进行加密，请确认：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCertNo
            // 
            this.txtCertNo.Location = new System.Drawing.Point(187, 87);
            this.txtCertNo.Name = "txtCertNo";
            this.txtCertNo.ReadOnly = true;
            this.txtCertNo.Size = new System.Drawing.Size(401, 29);
            this.txtCertNo.TabIndex = 12;
            this.txtCertNo.Text = "0000000000000000000A";
            this.txtCertNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(139, 23);
            this.label4.TabIndex = 11;
            this.label4.Text = "（2）证书编号：";
            // 
            // txtSupplyName
            // 
            this.txtSupplyName.Location = new System.Drawing.Point(187, 32);
            this.txtSupplyName.Name = "txtSupplyName";
            this.txtSupplyName.ReadOnly = true;
            this.txtSupplyName.Size = new System.Drawing.Size(401, 29);
            this.txtSupplyName.TabIndex = 10;
            this.txtSupplyName.Text = "示例供应商有限公司";
            this.txtSupplyName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 33);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(139, 23);
            this.label5.TabIndex = 9;
            this.label5.Text = "（1）企业名称：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCertNo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtSupplyName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(904, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "【Ukey信息确认】已读取到您的Ukey信息 :";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.Location = new System.Drawing.Point(0, 0);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(161, 48);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "继续加密";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnQuit.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuit.Location = new System.Drawing.Point(0, 0);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(161, 48);
            this.btnQuit.TabIndex = 0;
            this.btnQuit.Text = "返回修改";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // panBtmR
            // 
            this.panBtmR.Controls.Add(this.btnQuit);
            this.panBtmR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panBtmR.Location = new System.Drawing.Point(743, 0);
            this.panBtmR.Name = "panBtmR";
            this.panBtmR.Size = new System.Drawing.Size(161, 48);
            this.panBtmR.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(904, 49);
            this.label1.TabIndex = 0;
            this.label1.Text = "加密确认";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panBtmL
            // 
            this.panBtmL.Controls.Add(this.btnConfirm);
            this.panBtmL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panBtmL.Location = new System.Drawing.Point(0, 0);
            this.panBtmL.Name = "panBtmL";
            this.panBtmL.Size = new System.Drawing.Size(161, 48);
            this.panBtmL.TabIndex = 1;
            // 
            // penTop
            // 
            this.penTop.Controls.Add(this.label1);
            this.penTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.penTop.Location = new System.Drawing.Point(0, 0);
            this.penTop.Name = "penTop";
            this.penTop.Size = new System.Drawing.Size(904, 49);
            this.penTop.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Yellow;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(904, 31);
            this.label2.TabIndex = 0;
            this.label2.Text = "Tips：加密成功后，画面上看到的优惠率将为 0！";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panBodyBtm
            // 
            this.panBodyBtm.Controls.Add(this.label2);
            this.panBodyBtm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBodyBtm.Location = new System.Drawing.Point(0, 477);
            this.panBodyBtm.Name = "panBodyBtm";
            this.panBodyBtm.Size = new System.Drawing.Size(904, 31);
            this.panBodyBtm.TabIndex = 0;
            // 
            // panBodyTop
            // 
            this.panBodyTop.Controls.Add(this.groupBox1);
            this.panBodyTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBodyTop.Location = new System.Drawing.Point(0, 0);
            this.panBodyTop.Name = "panBodyTop";
            this.panBodyTop.Size = new System.Drawing.Size(904, 128);
            this.panBodyTop.TabIndex = 1;
            // 
            // penBody
            // 
            this.penBody.Controls.Add(this.groupBox2);
            this.penBody.Controls.Add(this.panBodyTop);
            this.penBody.Controls.Add(this.panBodyBtm);
            this.penBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.penBody.Location = new System.Drawing.Point(0, 49);
            this.penBody.Name = "penBody";
            this.penBody.Size = new System.Drawing.Size(904, 508);
            this.penBody.TabIndex = 2;
            // 
            // panAll
            // 
            this.panAll.Controls.Add(this.penBody);
            this.panAll.Controls.Add(this.penTop);
            this.panAll.Controls.Add(this.penBtm);
            this.panAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panAll.Location = new System.Drawing.Point(0, 0);
            this.panAll.Name = "panAll";
            this.panAll.Size = new System.Drawing.Size(904, 605);
            this.panAll.TabIndex = 1;
            // 
            // penBtm
            // 
            this.penBtm.Controls.Add(this.panBtmR);
            this.penBtm.Controls.Add(this.panBtmL);
            this.penBtm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.penBtm.Location = new System.Drawing.Point(0, 557);
            this.penBtm.Name = "penBtm";
            this.penBtm.Size = new System.Drawing.Size(904, 48);
            this.penBtm.TabIndex = 0;
            // 
            // CtrlEncryConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panAll);
            this.Name = "CtrlEncryConfirm";
            this.Size = new System.Drawing.Size(904, 605);
            this.Load += new System.EventHandler(this.EncryConfirm_Load);
            this.panGroupFill.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panGroupTop.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panBtmR.ResumeLayout(false);
            this.panBtmL.ResumeLayout(false);
            this.penTop.ResumeLayout(false);
            this.panBodyBtm.ResumeLayout(false);
            this.panBodyTop.ResumeLayout(false);
            this.penBody.ResumeLayout(false);
            this.panAll.ResumeLayout(false);
            this.penBtm.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panGroupFill;
        private System.Windows.Forms.Label lbBodyText;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panGroupTop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCertNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSupplyName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.Panel panBtmR;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panBtmL;
        private System.Windows.Forms.Panel penTop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panBodyBtm;
        private System.Windows.Forms.Panel panBodyTop;
        private System.Windows.Forms.Panel penBody;
        private System.Windows.Forms.Panel panAll;
        private System.Windows.Forms.Panel penBtm;
    }
}
