/*
 * A check-in dialog for one supplier: on construction it asks the online business layer whether
 * the supplier has already signed in, then fills the supplier name, contact, phone, time and, if
 * signed, remarks from the fetched records. The sign button checks that status again at click
 * time. For a supplier not yet signed, it saves the edited contact and inserts the sign record
 * with the open package list. Subscribers of GetFlag hear only about a check-in where both writes
 * returned true. LoadInfo replaces model with the fetched contact record, and the button then
 * edits that record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TELDARA.ARGS;
using ZENROVIA.BLL.Online_BLL;
using ZENROVIA.Model;
using ZENROVIA.Model.New_Model;
using Off_Line_Tools.Properties;

namespace Off_Line_Tools.RALSANO.Frm
{
    public class FrmSuppluInfoOnline : Form
    {
        private BLL_Online bll_online = null;

        private IContainer components = null;

        private Button btnClose;

        private Button butOK;

        /// <summary>
        /// Sign record passed to the constructor; its IDs select the data in LoadInfo, and
        /// butOK_Click writes REMARKS into it before inserting it.
        /// </summary>
        private T_4_Supply_Sign T_4_Supply_Sign_model = null;

        /// <summary>
        /// Set true only by a successful check-in in butOK_Click; the locals named flag below shadow
        /// it.
        /// </summary>
        private bool flag = false;

        /// <summary>
        /// Raised with a null sender and a TArgs carrying true, and only after a check-in in which
        /// both the contact update and the sign insert returned true.
        /// </summary>
        public EventHandler<TArgs<bool>> GetFlag;

        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label label5;

        private Label labSupplyName;

        private Label labTime;

        /// <summary>
        /// Passed unchanged to InsertSupplySign together with the sign record.
        /// </summary>
        private List<string> openPackageList = new List<string>();

        /// <summary>
        /// Contact record from GetModelByProjId; the default made by InitializeParamtor is replaced
        /// in LoadInfo.
        /// </summary>
        private T_4_BidTender_Sign model = null;

        private PanelEx panelEx1;

        private PanelEx panelEx10;

        private PanelEx panelEx2;

        private PanelEx panelEx3;

        private PanelEx panelEx4;

        private PanelEx panelEx5;

        private PanelEx panelEx6;

        private PanelEx panelEx7;

        private PanelEx panelEx8;

        private PanelEx panelEx9;

        private TextBox txtNm;

        private TextBox txtRemark;

        private TextBox txtTel;

        /// <summary>
        /// InitializeParamtor runs first, so the arguments then overwrite its default sign record,
        /// and LoadInfo reads the caller's IDs into the freshly built controls.
        /// </summary>
        public FrmSuppluInfoOnline(T_4_Supply_Sign Signmodel, List<string> _openPackageList)
        {
            this.InitializeComponent();
            InitializeParamtor();
            T_4_Supply_Sign_model = Signmodel;
            openPackageList = _openPackageList;
            LoadInfo();
        }

        private void InitializeParamtor()
        {
            if (T_4_Supply_Sign_model == null)
                T_4_Supply_Sign_model = new T_4_Supply_Sign();
            if (model == null)
                model = new T_4_BidTender_Sign();
            if (bll_online == null)
                bll_online = new BLL_Online();
        }

        /// <summary>
        /// Both branches fetch the contact record by project, package group and supply IDs. The
        /// unsigned branch takes the time from the passed record, while the signed branch reads
        /// Sign_Date and Remarks from the first row of GetSupplyInfo. If that result is null or has
        /// no rows, the labels keep their designer text. Any failure is rethrown as a new Exception
        /// carrying only the message, so it escapes the constructor.
        /// </summary>
        private void LoadInfo()
        {
            try
            {
                bool flag = bll_online.IsSupplySign(T_4_Supply_Sign_model);
                if (!flag)
                {
                    model = bll_online.GetModelByProjId(T_4_Supply_Sign_model.PROJ_ID, T_4_Supply_Sign_model.PACKGROUP_ID,
                        T_4_Supply_Sign_model.SUPPLY_ID);
                    labSupplyName.Text = model.Supply_Nm;
                    txtNm.Text = model.Contact_Nm;
                    txtTel.Text = model.Contact_Tel;
                    labTime.Text = T_4_Supply_Sign_model.SIGN_DATE;
                }
                else
                {
                    model = bll_online.GetModelByProjId(T_4_Supply_Sign_model.PROJ_ID, T_4_Supply_Sign_model.PACKGROUP_ID,
                        T_4_Supply_Sign_model.SUPPLY_ID);
                    DataSet dataSet = bll_online.GetSupplyInfo(T_4_Supply_Sign_model);
                    if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
                    {
                        labSupplyName.Text = model.Supply_Nm;
                        txtNm.Text = model.Contact_Nm;
                        txtTel.Text = model.Contact_Tel;
                        labTime.Text = dataSet.Tables[0].Rows[0]["Sign_Date"].ToString();
                        txtRemark.Text = dataSet.Tables[0].Rows[0]["Remarks"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            model.Contact_Nm = txtNm.Text;
            model.Contact_Tel = txtTel.Text;
            // The parsed value is discarded; a label text that is not a date throws
            // FormatException here, before the try, so the catch below does not show it.
            DateTime.Parse(labTime.Text);
            T_4_Supply_Sign_model.REMARKS = txtRemark.Text;
            try
            {
                // Status is queried again rather than reused from LoadInfo, so a sign-in recorded
                // after the dialog opened goes to the else branch.
                bool flag = bll_online.IsSupplySign(T_4_Supply_Sign_model);
                if (!flag)
                {
                    // The contact edited here is saved with the check-in.
                    this.flag = bll_online.UpdateContact(T_4_Supply_Sign_model.PROJ_ID, T_4_Supply_Sign_model.SUPPLY_ID, model.Contact_Nm, model.Contact_Tel)
                        && bll_online.InsertSupplySign(T_4_Supply_Sign_model, openPackageList);
                    if (this.flag)
                        MessageBox.Show("签到成功！", "供应商签到", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("您已经签到，无需再次签到！", "签到", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (this.flag)
                {
                    GetFlag?.Invoke(null, new TArgs<bool>(this.flag));
                }
                // The form closes after either branch; only an exception keeps it open with the
                // message shown.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "签到", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: left panels hold the captions, right panels hold the value controls,
        /// and equal minimum and maximum sizes keep the window at 545 by 418.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panelEx10 = new PanelEx(components);
            txtRemark = new TextBox();
            panelEx9 = new PanelEx(components);
            labTime = new Label();
            panelEx8 = new PanelEx(components);
            txtTel = new TextBox();
            panelEx7 = new PanelEx(components);
            txtNm = new TextBox();
            panelEx6 = new PanelEx(components);
            labSupplyName = new Label();
            panelEx3 = new PanelEx(components);
            label3 = new Label();
            panelEx4 = new PanelEx(components);
            label4 = new Label();
            panelEx5 = new PanelEx(components);
            label5 = new Label();
            panelEx2 = new PanelEx(components);
            label2 = new Label();
            panelEx1 = new PanelEx(components);
            label1 = new Label();
            btnClose = new Button();
            butOK = new Button();
            panelEx10.SuspendLayout();
            panelEx9.SuspendLayout();
            panelEx8.SuspendLayout();
            panelEx7.SuspendLayout();
            panelEx6.SuspendLayout();
            panelEx3.SuspendLayout();
            panelEx4.SuspendLayout();
            panelEx5.SuspendLayout();
            panelEx2.SuspendLayout();
            panelEx1.SuspendLayout();
            SuspendLayout();
            panelEx10.Controls.Add(txtRemark);
            panelEx10.Location = new System.Drawing.Point(197, 171);
            panelEx10.Name = "panelEx10";
            panelEx10.Size = new System.Drawing.Size(266, 119);
            panelEx10.TabIndex = 6;
            txtRemark.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            txtRemark.Location = new System.Drawing.Point(22, 12);
            txtRemark.Multiline = true;
            txtRemark.Name = "txtRemark";
            txtRemark.Size = new System.Drawing.Size(220, 92);
            txtRemark.TabIndex = 0;
            panelEx9.Controls.Add(labTime);
            panelEx9.Location = new System.Drawing.Point(197, 132);
            panelEx9.Name = "panelEx9";
            panelEx9.Size = new System.Drawing.Size(266, 40);
            panelEx9.TabIndex = 5;
            labTime.AutoSize = true;
            labTime.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            labTime.Location = new System.Drawing.Point(23, 9);
            labTime.Name = "labTime";
            labTime.Size = new System.Drawing.Size(53, 20);
            labTime.TabIndex = 0;
            labTime.Text = "label6";
            panelEx8.Controls.Add(txtTel);
            panelEx8.Location = new System.Drawing.Point(197, 96);
            panelEx8.Name = "panelEx8";
            panelEx8.Size = new System.Drawing.Size(266, 44);
            panelEx8.TabIndex = 4;
            txtTel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            txtTel.Location = new System.Drawing.Point(23, 5);
            txtTel.Name = "txtTel";
            txtTel.Size = new System.Drawing.Size(220, 27);
            txtTel.TabIndex = 1;
            panelEx7.Controls.Add(txtNm);
            panelEx7.Location = new System.Drawing.Point(197, 60);
            panelEx7.Name = "panelEx7";
            panelEx7.Size = new System.Drawing.Size(266, 48);
            panelEx7.TabIndex = 3;
            txtNm.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            txtNm.Location = new System.Drawing.Point(22, 5);
            txtNm.Name = "txtNm";
            txtNm.Size = new System.Drawing.Size(220, 27);
            txtNm.TabIndex = 0;
            panelEx6.Controls.Add(labSupplyName);
            panelEx6.Location = new System.Drawing.Point(197, 23);
            panelEx6.Name = "panelEx6";
            panelEx6.Size = new System.Drawing.Size(266, 42);
            panelEx6.TabIndex = 2;
            labSupplyName.AutoSize = true;
            labSupplyName.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            labSupplyName.Location = new System.Drawing.Point(20, 6);
            labSupplyName.Name = "labSupplyName";
            labSupplyName.Size = new System.Drawing.Size(53, 20);
            labSupplyName.TabIndex = 0;
            labSupplyName.Text = "label6";
            panelEx3.Controls.Add(label3);
            panelEx3.Location = new System.Drawing.Point(35, 96);
            panelEx3.Name = "panelEx3";
            panelEx3.Size = new System.Drawing.Size(163, 37);
            panelEx3.TabIndex = 1;
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label3.Location = new System.Drawing.Point(68, 6);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(84, 20);
            label3.TabIndex = 2;
            label3.Text = "联系电话：";
            panelEx4.Controls.Add(label4);
            panelEx4.Location = new System.Drawing.Point(35, 124);
            panelEx4.Name = "panelEx4";
            panelEx4.Size = new System.Drawing.Size(163, 48);
            panelEx4.TabIndex = 1;
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label4.Location = new System.Drawing.Point(68, 18);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(84, 20);
            label4.TabIndex = 2;
            label4.Text = "签到时间：";
            panelEx5.Controls.Add(label5);
            panelEx5.Location = new System.Drawing.Point(35, 168);
            panelEx5.Name = "panelEx5";
            panelEx5.Size = new System.Drawing.Size(163, 122);
            panelEx5.TabIndex = 1;
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label5.Location = new System.Drawing.Point(98, 19);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(54, 20);
            label5.TabIndex = 2;
            label5.Text = "备注：";
            panelEx2.Controls.Add(label2);
            panelEx2.Location = new System.Drawing.Point(35, 60);
            panelEx2.Name = "panelEx2";
            panelEx2.Size = new System.Drawing.Size(163, 44);
            panelEx2.TabIndex = 1;
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label2.Location = new System.Drawing.Point(68, 6);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 20);
            label2.TabIndex = 2;
            label2.Text = "授权代表：";
            panelEx1.Controls.Add(label1);
            panelEx1.Location = new System.Drawing.Point(35, 23);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new System.Drawing.Size(163, 42);
            panelEx1.TabIndex = 0;
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label1.Location = new System.Drawing.Point(68, 7);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(84, 20);
            label1.TabIndex = 2;
            label1.Text = "投标单位：";
            btnClose.BackgroundImage = Resources.按钮_背景;
            btnClose.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            btnClose.Location = new System.Drawing.Point(305, 312);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(142, 37);
            btnClose.TabIndex = 8;
            btnClose.Text = "取消";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            butOK.BackgroundImage = Resources.按钮_背景;
            butOK.FlatAppearance.BorderSize = 0;
            butOK.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            butOK.Location = new System.Drawing.Point(69, 312);
            butOK.Name = "butOK";
            butOK.Size = new System.Drawing.Size(129, 37);
            butOK.TabIndex = 7;
            butOK.Text = "签到";
            butOK.UseVisualStyleBackColor = true;
            butOK.Click += butOK_Click;
            AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(527, 371);
            Controls.Add(btnClose);
            Controls.Add(butOK);
            Controls.Add(panelEx10);
            Controls.Add(panelEx9);
            Controls.Add(panelEx8);
            Controls.Add(panelEx7);
            Controls.Add(panelEx6);
            Controls.Add(panelEx3);
            Controls.Add(panelEx4);
            Controls.Add(panelEx5);
            Controls.Add(panelEx2);
            Controls.Add(panelEx1);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(545, 418);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(545, 418);
            Name = "FrmSuppluInfoOnline";
            StartPosition = FormStartPosition.CenterParent;
            Text = "签到信息";
            panelEx10.ResumeLayout(false);
            panelEx10.PerformLayout();
            panelEx9.ResumeLayout(false);
            panelEx9.PerformLayout();
            panelEx8.ResumeLayout(false);
            panelEx8.PerformLayout();
            panelEx7.ResumeLayout(false);
            panelEx7.PerformLayout();
            panelEx6.ResumeLayout(false);
            panelEx6.PerformLayout();
            panelEx3.ResumeLayout(false);
            panelEx3.PerformLayout();
            panelEx4.ResumeLayout(false);
            panelEx4.PerformLayout();
            panelEx5.ResumeLayout(false);
            panelEx5.PerformLayout();
            panelEx2.ResumeLayout(false);
            panelEx2.PerformLayout();
            panelEx1.ResumeLayout(false);
            panelEx1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
