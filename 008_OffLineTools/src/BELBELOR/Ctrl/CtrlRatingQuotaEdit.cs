/*
 * Edits one evaluation method together with its tree of rating quotas. Cls_BidEva_ScheEdit drives
 * the method name, description and formula boxes, and Cls_RatingQuotaEdit drives the quota tree
 * and the quota editor group box. Cls_RatingQuotaEdit also holds the current command (Add, Update
 * or Submit), and that command decides what the single action button does. Display loads an
 * existing method by id. Submitting saves the method first, and the id it produces is then used to
 * save the quotas.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ZENROVIA.Model;
using Off_Line_Tools.BELBELOR.Cls;

namespace Off_Line_Tools.BELBELOR.Ctrl
{
    /// <summary>
    /// 评标方法编辑
    /// </summary>
    public class CtrlRatingQuotaEdit : UserControl
    {
        private Cls_RatingQuotaEdit m_Cls_RatingQuotaEdit;
        private Cls_BidEva_ScheEdit m_Cls_BidEva_ScheEdit;
        private Panel p_Main;
        private Panel p_Top;
        private Panel p_Top_2;
        private RichTextBox txt_Calculation_Formula;
        private TextBox txt_Method_Attr;
        private TextBox txt_Method_Nm;
        private Label label10;
        private Label label11;
        private Label label9;
        private Panel p_Top_1;
        private Label label8;
        private Panel p_Bottom;
        private FlowLayoutPanel p_Bottom_Main;
        private GroupBox gb_QuotaInfo;
        private ComboBox cbb_Quota_Kind;
        private TextBox txt_Quota_Weighting;
        private TextBox txt_Quota_Lowest;
        private TextBox txt_Quota_Highest;
        private TextBox txt_Quota_Assess;
        private TextBox txt_QuotaCompare;
        private TextBox txt_Quota_Nm;
        private Label label6;
        private Label label1;
        private Label label7;
        private Label label5;
        private Label label4;
        private Label label2;
        private Label label3;
        private TreeView tv_RatingQuota;
        private Button btnCmd;
        private Button btnCancel;
        private Panel p_Bottom_3;
        private LinkLabel lbtn_AddQuota;
        private Label label12;
        private Panel p_Bottom_1;
        private Panel p_Bottom_2;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Id of the method on screen. Display sets it, and every submit overwrites it through the
        /// out parameter of AddBidEva.
        /// </summary>
        private string methodID = string.Empty;
        public string MethodID
        {
            get { return methodID; }
            set { methodID = value; }
        }



        public CtrlRatingQuotaEdit()
        {
            // The helpers below receive references to the designer controls, so they can only be
            // built once InitializeComponent has created them.
            InitializeComponent();           
            if (m_Cls_RatingQuotaEdit == null)
                this.m_Cls_RatingQuotaEdit = new Cls_RatingQuotaEdit(this.tv_RatingQuota,
                                             this.txt_Quota_Nm, this.cbb_Quota_Kind, this.txt_Quota_Weighting,
                                             this.txt_Quota_Lowest, this.txt_Quota_Highest, this.txt_Quota_Assess, this.txt_QuotaCompare,
                                             this.lbtn_AddQuota, this.gb_QuotaInfo);
            if(m_Cls_BidEva_ScheEdit == null)
                this.m_Cls_BidEva_ScheEdit = new Cls_BidEva_ScheEdit(this.txt_Method_Nm, this.txt_Method_Attr, this.txt_Calculation_Formula);

            // Lets the quota helper relabel btnCmd whenever its current command changes.
            this.m_Cls_RatingQuotaEdit.ChangeButtonName += new Cls_RatingQuotaEdit.ChangeButtonNameHandler(m_Cls_RatingQuotaEdit_ChangeButtonName);

            // The score fields start out locked. cbb_Quota_Kind_SelectedIndexChanged unlocks them
            // only for scoring or price kinds.
            this.txt_Quota_Highest.ReadOnly = true;
            this.txt_Quota_Lowest.ReadOnly = true;
            this.txt_Quota_Weighting.ReadOnly = true;

        }

        /// <summary>
        /// 根据命令改变按钮名称
        /// </summary>
        /// <param name="cmd"></param>
        private void m_Cls_RatingQuotaEdit_ChangeButtonName(Cls.CurrentCommand cmd)
        {
            // Any command outside these three cases leaves the button text as it is.
            switch (cmd)
            {
                case Cls.CurrentCommand.Add:
                    this.btnCmd.Text = "保存指标";
                    break;
                case Cls.CurrentCommand.Update:
                    this.btnCmd.Text = "修改指标";
                    break;
                case Cls.CurrentCommand.Submit:
                    this.btnCmd.Text = "保存全部";
                    break;
            }
        }

        /// <summary>
        /// 操作
        /// </summary>
        private void btnCmd_Click(object sender, EventArgs e)
        {
            try
            {
                // Add and Update only refresh the tree. Only Submit writes data and hides the
                // editor panel, and any exception is shown in a message box.
                switch (m_Cls_RatingQuotaEdit.CurrentCommand)
                {
                    case Cls.CurrentCommand.Add:
                        this.m_Cls_RatingQuotaEdit.ReflushTree();
                        break;
                    case Cls.CurrentCommand.Update:
                        this.m_Cls_RatingQuotaEdit.ReflushTree();
                        break;
                    case Cls.CurrentCommand.Submit:
                        this.Save_Bid_Quota();
                        // gb_QuotaInfo's parent is p_Bottom_2, so hiding it collapses the whole
                        // editor column, which the designer also hides at start.
                        this.gb_QuotaInfo.Parent.Visible = false;
                        MessageBox.Show("保存成功","提示");
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }

        }
        
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Drops any quota add or edit in progress by going back to Submit. The button is
            // relabelled here directly, with no ChangeButtonName event.
            m_Cls_RatingQuotaEdit.CurrentCommand = Cls.CurrentCommand.Submit;
            gb_QuotaInfo.Parent.Visible = false;
            this.btnCmd.Text = "保存全部";
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save_Bid_Quota()
        {
            // The method must be saved first because the methodID it writes out is the key
            // AddRatingQuota stores the quotas under. If AddBidEva throws, no quotas are saved.
            this.m_Cls_BidEva_ScheEdit.AddBidEva(out methodID);
            this.m_Cls_RatingQuotaEdit.AddRatingQuota(methodID);
        }

        /// <summary>
        /// 加载节点详细信息
        /// </summary>
        /// <param name="methodID">方法ID</param>
        public void Display(string methodID)
        {
            this.methodID = methodID;
            this.m_Cls_BidEva_ScheEdit.SelectBidEva(methodID);
            this.m_Cls_RatingQuotaEdit.SelectRatingQuota(methodID);           
        }

        private void cbb_Quota_Kind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, a kind text of 价格评分 contains 价格, so f is true and the highest, lowest
            // and weighting rows appear and become editable. An empty text gives false, which
            // hides them and sets them back to read-only.
            bool f = !string.IsNullOrEmpty(cbb_Quota_Kind.Text) && (cbb_Quota_Kind.Text.Contains("评分") || cbb_Quota_Kind.Text.Contains("价格"));
            this.label4.Visible = this.txt_Quota_Highest.Visible = this.label5.Visible = this.txt_Quota_Lowest.Visible = this.label7.Visible = this.txt_Quota_Weighting.Visible = f;
            this.txt_Quota_Highest.ReadOnly = this.txt_Quota_Lowest.ReadOnly = this.txt_Quota_Weighting.ReadOnly = !f;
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
        /// p_Top docks at the top and p_Bottom at the bottom, and label12 fills the space between
        /// them. Inside p_Bottom, a flow panel places the tree, the editor and the button column
        /// side by side.
        /// </summary>
        private void InitializeComponent()
        {
            this.p_Main = new Panel();
            this.lbtn_AddQuota = new LinkLabel();
            this.label12 = new Label();
            this.p_Bottom = new Panel();
            this.p_Bottom_Main = new FlowLayoutPanel();
            this.p_Bottom_1 = new Panel();
            this.tv_RatingQuota = new TreeView();
            this.p_Bottom_2 = new Panel();
            this.gb_QuotaInfo = new GroupBox();
            this.cbb_Quota_Kind = new ComboBox();
            this.txt_Quota_Weighting = new TextBox();
            this.txt_Quota_Lowest = new TextBox();
            this.txt_Quota_Highest = new TextBox();
            this.txt_Quota_Assess = new TextBox();
            this.txt_QuotaCompare = new TextBox();
            this.txt_Quota_Nm = new TextBox();
            this.label6 = new Label();
            this.label1 = new Label();
            this.label7 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.p_Bottom_3 = new Panel();
            this.btnCancel = new Button();
            this.btnCmd = new Button();
            this.p_Top = new Panel();
            this.p_Top_2 = new Panel();
            this.txt_Calculation_Formula = new RichTextBox();
            this.txt_Method_Attr = new TextBox();
            this.txt_Method_Nm = new TextBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label9 = new Label();
            this.p_Top_1 = new Panel();
            this.label8 = new Label();
            this.p_Main.SuspendLayout();
            this.p_Bottom.SuspendLayout();
            this.p_Bottom_Main.SuspendLayout();
            this.p_Bottom_1.SuspendLayout();
            this.p_Bottom_2.SuspendLayout();
            this.gb_QuotaInfo.SuspendLayout();
            this.p_Bottom_3.SuspendLayout();
            this.p_Top.SuspendLayout();
            this.p_Top_2.SuspendLayout();
            this.p_Top_1.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_Main
            // 
            this.p_Main.Controls.Add(this.lbtn_AddQuota);
            this.p_Main.Controls.Add(this.label12);
            this.p_Main.Controls.Add(this.p_Bottom);
            this.p_Main.Controls.Add(this.p_Top);
            this.p_Main.Dock = DockStyle.Fill;
            this.p_Main.Location = new Point(0, 0);
            this.p_Main.Name = "p_Main";
            this.p_Main.Size = new Size(905, 603);
            this.p_Main.TabIndex = 0;
            // 
            // lbtn_AddQuota
            // 
            this.lbtn_AddQuota.AutoSize = true;
            this.lbtn_AddQuota.Location = new Point(3, 180);
            this.lbtn_AddQuota.Name = "lbtn_AddQuota";
            this.lbtn_AddQuota.Size = new Size(83, 12);
            this.lbtn_AddQuota.TabIndex = 3;
            this.lbtn_AddQuota.TabStop = true;
            this.lbtn_AddQuota.Text = "+新增评审指标";
            // 
            // label12
            // 
            this.label12.Dock = DockStyle.Fill;
            this.label12.Location = new Point(0, 150);
            this.label12.Name = "label12";
            this.label12.Size = new Size(905, 45);
            this.label12.TabIndex = 6;
            this.label12.Text = "评审指标";
            // 
            // p_Bottom
            // 
            this.p_Bottom.BackColor = Color.Transparent;
            this.p_Bottom.BorderStyle = BorderStyle.FixedSingle;
            this.p_Bottom.Controls.Add(this.p_Bottom_Main);
            this.p_Bottom.Dock = DockStyle.Bottom;
            this.p_Bottom.Location = new Point(0, 195);
            this.p_Bottom.Name = "p_Bottom";
            this.p_Bottom.Size = new Size(905, 408);
            this.p_Bottom.TabIndex = 4;
            // 
            // p_Bottom_Main
            // 
            this.p_Bottom_Main.AutoSize = true;
            this.p_Bottom_Main.Controls.Add(this.p_Bottom_1);
            this.p_Bottom_Main.Controls.Add(this.p_Bottom_2);
            this.p_Bottom_Main.Controls.Add(this.p_Bottom_3);
            this.p_Bottom_Main.Dock = DockStyle.Fill;
            this.p_Bottom_Main.Location = new Point(0, 0);
            this.p_Bottom_Main.Name = "p_Bottom_Main";
            this.p_Bottom_Main.Size = new Size(903, 406);
            this.p_Bottom_Main.TabIndex = 2;
            // 
            // p_Bottom_1
            // 
            this.p_Bottom_1.Controls.Add(this.tv_RatingQuota);
            this.p_Bottom_1.Location = new Point(3, 3);
            this.p_Bottom_1.Name = "p_Bottom_1";
            this.p_Bottom_1.Size = new Size(270, 400);
            this.p_Bottom_1.TabIndex = 0;
            // 
            // tv_RatingQuota
            // 
            this.tv_RatingQuota.BackColor = Color.FromArgb(192, 192, 255);
            this.tv_RatingQuota.Dock = DockStyle.Fill;
            this.tv_RatingQuota.Location = new Point(0, 0);
            this.tv_RatingQuota.Name = "tv_RatingQuota";
            this.tv_RatingQuota.Size = new Size(270, 400);
            this.tv_RatingQuota.TabIndex = 0;
            // 
            // p_Bottom_2
            // 
            this.p_Bottom_2.Controls.Add(this.gb_QuotaInfo);
            this.p_Bottom_2.Location = new Point(279, 3);
            this.p_Bottom_2.Name = "p_Bottom_2";
            this.p_Bottom_2.Size = new Size(323, 400);
            this.p_Bottom_2.TabIndex = 1;
            this.p_Bottom_2.Visible = false;
            // 
            // gb_QuotaInfo
            // 
            this.gb_QuotaInfo.AutoSize = true;
            this.gb_QuotaInfo.BackColor = Color.FromArgb(192, 255, 192);
            this.gb_QuotaInfo.Controls.Add(this.cbb_Quota_Kind);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Weighting);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Lowest);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Highest);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Assess);
            this.gb_QuotaInfo.Controls.Add(this.txt_QuotaCompare);
            this.gb_QuotaInfo.Controls.Add(this.txt_Quota_Nm);
            this.gb_QuotaInfo.Controls.Add(this.label6);
            this.gb_QuotaInfo.Controls.Add(this.label1);
            this.gb_QuotaInfo.Controls.Add(this.label7);
            this.gb_QuotaInfo.Controls.Add(this.label5);
            this.gb_QuotaInfo.Controls.Add(this.label4);
            this.gb_QuotaInfo.Controls.Add(this.label2);
            this.gb_QuotaInfo.Controls.Add(this.label3);
            this.gb_QuotaInfo.Dock = DockStyle.Fill;
            this.gb_QuotaInfo.Location = new Point(0, 0);
            this.gb_QuotaInfo.Name = "gb_QuotaInfo";
            this.gb_QuotaInfo.Size = new Size(323, 400);
            this.gb_QuotaInfo.TabIndex = 1;
            this.gb_QuotaInfo.TabStop = false;
            this.gb_QuotaInfo.Text = "指标编辑";
            // 
            // cbb_Quota_Kind
            // 
            this.cbb_Quota_Kind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbb_Quota_Kind.FormattingEnabled = true;
            this.cbb_Quota_Kind.Location = new Point(103, 71);
            this.cbb_Quota_Kind.Name = "cbb_Quota_Kind";
            this.cbb_Quota_Kind.Size = new Size(201, 20);
            this.cbb_Quota_Kind.TabIndex = 5;
            this.cbb_Quota_Kind.SelectedIndexChanged += new EventHandler(this.cbb_Quota_Kind_SelectedIndexChanged);
            // 
            // txt_Quota_Weighting
            // 
            this.txt_Quota_Weighting.Location = new Point(103, 251);
            this.txt_Quota_Weighting.Name = "txt_Quota_Weighting";
            this.txt_Quota_Weighting.Size = new Size(201, 21);
            this.txt_Quota_Weighting.TabIndex = 10;
            // 
            // txt_Quota_Lowest
            // 
            this.txt_Quota_Lowest.Location = new Point(103, 333);
            this.txt_Quota_Lowest.Name = "txt_Quota_Lowest";
            this.txt_Quota_Lowest.Size = new Size(201, 21);
            this.txt_Quota_Lowest.TabIndex = 9;
            // 
            // txt_Quota_Highest
            // 
            this.txt_Quota_Highest.Location = new Point(103, 293);
            this.txt_Quota_Highest.Name = "txt_Quota_Highest";
            this.txt_Quota_Highest.Size = new Size(201, 21);
            this.txt_Quota_Highest.TabIndex = 8;
            // 
            // txt_Quota_Assess
            // 
            this.txt_Quota_Assess.CausesValidation = false;
            this.txt_Quota_Assess.Location = new Point(103, 145);
            this.txt_Quota_Assess.Multiline = true;
            this.txt_Quota_Assess.Name = "txt_Quota_Assess";
            this.txt_Quota_Assess.Size = new Size(201, 92);
            this.txt_Quota_Assess.TabIndex = 7;
            // 
            // txt_QuotaCompare
            // 
            this.txt_QuotaCompare.Location = new Point(103, 107);
            this.txt_QuotaCompare.Name = "txt_QuotaCompare";
            this.txt_QuotaCompare.Size = new Size(201, 21);
            this.txt_QuotaCompare.TabIndex = 6;
            // 
            // txt_Quota_Nm
            // 
            this.txt_Quota_Nm.Location = new Point(103, 32);
            this.txt_Quota_Nm.Name = "txt_Quota_Nm";
            this.txt_Quota_Nm.Size = new Size(201, 21);
            this.txt_Quota_Nm.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(17, 145);
            this.label6.Name = "label6";
            this.label6.Size = new Size(83, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "指标评审依据:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(41, 35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "指标名称:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(41, 255);
            this.label7.Name = "label7";
            this.label7.Size = new Size(59, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "指标权重:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(29, 337);
            this.label5.Name = "label5";
            this.label5.Size = new Size(71, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "指标最低分:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(29, 297);
            this.label4.Name = "label4";
            this.label4.Size = new Size(71, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "指标最高分:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(29, 108);
            this.label2.Name = "label2";
            this.label2.Size = new Size(71, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "指标参考值:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(41, 73);
            this.label3.Name = "label3";
            this.label3.Size = new Size(59, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "指标类型:";
            // 
            // p_Bottom_3
            // 
            this.p_Bottom_3.Controls.Add(this.btnCancel);
            this.p_Bottom_3.Controls.Add(this.btnCmd);
            this.p_Bottom_3.Location = new Point(608, 3);
            this.p_Bottom_3.Name = "p_Bottom_3";
            this.p_Bottom_3.Size = new Size(240, 400);
            this.p_Bottom_3.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(3, 366);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 26);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnCmd
            // 
            this.btnCmd.Location = new Point(3, 334);
            this.btnCmd.Name = "btnCmd";
            this.btnCmd.Size = new Size(75, 26);
            this.btnCmd.TabIndex = 11;
            this.btnCmd.Text = "保存全部";
            this.btnCmd.UseVisualStyleBackColor = true;
            this.btnCmd.Click += new EventHandler(this.btnCmd_Click);
            // 
            // p_Top
            // 
            this.p_Top.BackColor = Color.Transparent;
            this.p_Top.Controls.Add(this.p_Top_2);
            this.p_Top.Controls.Add(this.p_Top_1);
            this.p_Top.Dock = DockStyle.Top;
            this.p_Top.Location = new Point(0, 0);
            this.p_Top.Name = "p_Top";
            this.p_Top.Size = new Size(905, 150);
            this.p_Top.TabIndex = 3;
            // 
            // p_Top_2
            // 
            this.p_Top_2.BorderStyle = BorderStyle.FixedSingle;
            this.p_Top_2.Controls.Add(this.txt_Calculation_Formula);
            this.p_Top_2.Controls.Add(this.txt_Method_Attr);
            this.p_Top_2.Controls.Add(this.txt_Method_Nm);
            this.p_Top_2.Controls.Add(this.label10);
            this.p_Top_2.Controls.Add(this.label11);
            this.p_Top_2.Controls.Add(this.label9);
            this.p_Top_2.Dock = DockStyle.Fill;
            this.p_Top_2.Location = new Point(0, 21);
            this.p_Top_2.Name = "p_Top_2";
            this.p_Top_2.Size = new Size(905, 129);
            this.p_Top_2.TabIndex = 1;
            // 
            // txt_Calculation_Formula
            // 
            this.txt_Calculation_Formula.Location = new Point(145, 49);
            this.txt_Calculation_Formula.Name = "txt_Calculation_Formula";
            this.txt_Calculation_Formula.Size = new Size(651, 68);
            this.txt_Calculation_Formula.TabIndex = 2;
            this.txt_Calculation_Formula.Text = "";
            // 
            // txt_Method_Attr
            // 
            this.txt_Method_Attr.Location = new Point(515, 14);
            this.txt_Method_Attr.Name = "txt_Method_Attr";
            this.txt_Method_Attr.Size = new Size(281, 21);
            this.txt_Method_Attr.TabIndex = 1;
            // 
            // txt_Method_Nm
            // 
            this.txt_Method_Nm.Location = new Point(145, 14);
            this.txt_Method_Nm.Name = "txt_Method_Nm";
            this.txt_Method_Nm.Size = new Size(281, 21);
            this.txt_Method_Nm.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(441, 17);
            this.label10.Name = "label10";
            this.label10.Size = new Size(59, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "方法描述:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(71, 52);
            this.label11.Name = "label11";
            this.label11.Size = new Size(59, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "计算公式:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(71, 17);
            this.label9.Name = "label9";
            this.label9.Size = new Size(59, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "方法名称:";
            // 
            // p_Top_1
            // 
            this.p_Top_1.Controls.Add(this.label8);
            this.p_Top_1.Dock = DockStyle.Top;
            this.p_Top_1.Location = new Point(0, 0);
            this.p_Top_1.Name = "p_Top_1";
            this.p_Top_1.Size = new Size(905, 21);
            this.p_Top_1.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.Dock = DockStyle.Fill;
            this.label8.Location = new Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(905, 21);
            this.label8.TabIndex = 0;
            this.label8.Text = "评标方法信息";
            this.label8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CtrlRatingQuotaEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.p_Main);
            this.Name = "CtrlRatingQuotaEdit";
            this.Size = new Size(905, 603);
            this.p_Main.ResumeLayout(false);
            this.p_Main.PerformLayout();
            this.p_Bottom.ResumeLayout(false);
            this.p_Bottom.PerformLayout();
            this.p_Bottom_Main.ResumeLayout(false);
            this.p_Bottom_1.ResumeLayout(false);
            this.p_Bottom_2.ResumeLayout(false);
            this.p_Bottom_2.PerformLayout();
            this.gb_QuotaInfo.ResumeLayout(false);
            this.gb_QuotaInfo.PerformLayout();
            this.p_Bottom_3.ResumeLayout(false);
            this.p_Top.ResumeLayout(false);
            this.p_Top_2.ResumeLayout(false);
            this.p_Top_2.PerformLayout();
            this.p_Top_1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
