using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZENROVIA.BLL;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using Off_Line_Tools.JALLAVEL.Frm;


namespace Off_Line_Tools.JALLAVEL.Ctrl
{
    public class CtrSupplierList : UserControl
    {
        private Panel panel1;
        private Button btnSelect;
        private TextBox txtSupplyName;
        private Label label2;
        private Panel panel2;
        private GroupBox groupBox1;
        private DataGridView dataGridView1;
        private Button btnNotSign;
        private DataGridViewTextBoxColumn 序号;
        private DataGridViewTextBoxColumn 投标单位全称;
        private DataGridViewTextBoxColumn 包组名称;
        private DataGridViewTextBoxColumn 授权代表姓名;
        private DataGridViewTextBoxColumn 联系电话;
        private DataGridViewTextBoxColumn Sign_Date;
        private DataGridViewTextBoxColumn 备注;
        private DataGridViewButtonColumn 操作;
        private DataGridViewButtonColumn upload;
        private DataGridViewTextBoxColumn Supply_Id;
        private DataGridViewTextBoxColumn proj_id;
        private DataGridViewTextBoxColumn PackGroup_Id;
        private DataGridViewTextBoxColumn Sign_State;
        private DataGridViewTextBoxColumn IF_PAY;
        private DataGridViewTextBoxColumn File_ID;
        private DataGridViewTextBoxColumn Sign_Id;
        private DataGridViewTextBoxColumn BidOpen_Date;

        private IContainer components = null;

        // 调用该控件方式：
        // 适合的境外：
        // 1、必须将一个项目下的所有包组放进来；
        // 2、只选择项目的情况下；
        // 3、标书签收的情况下；
        // 不适合的境外：
        // 1、手动控制加载某一个包组
        // 两个构造函数
        public CtrSupplierList(string projectID, string packGroupID)
        {
            InitializeComponent();
        }

        public CtrSupplierList(string projectID, List<string> packGroupID)
        {
            InitializeComponent();
        }

        private string _projectID = null;
        public string ProjectID
        {
            get { return _projectID; }
            set { this._projectID = value; }
        }

        private string _packGroupID = null;
        public string PackGroupID
        {
            get { return _packGroupID; }
            set { this._packGroupID = value; }
        }

        public List<string> _packGroupIDList = null;
        public List<string> PackGroupIDList
        {
            get { return _packGroupIDList; }
            set { this._packGroupIDList = value; }
        }

        public bool Flag = false;

        public DataSet ds = new DataSet();

        T_4_Supply_Sign Supply_Sign_model = null;

        private void BidOpen_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 初始化可以用过
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="packGroupID"></param>
        public void Initial(string projectID, string packGroupID)
        {
            if (!projectID.Equals(""))
            {
                this.ProjectID = projectID;
            }
            if (!packGroupID.Equals(""))
            {
                this.PackGroupID = packGroupID;
            }
            this.dataGridView1.DataSource = null;
            DataSet supplySingDs = new BLL_T_4_BidTender_Sign().GetSupplyListInfo(projectID, packGroupID);
            ds = supplySingDs;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.DataSource = supplySingDs.Tables[0];
        }

        /// <summary>
        /// 初始化可以用过
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="packGroupID"></param>
        public void Initial(string projectID, List<string> packGroupID)
        {
            if (!projectID.Equals(""))
            {
                this.ProjectID = projectID;
            }
            if (packGroupID.Count > 0)
            {
                this.PackGroupIDList = packGroupID;
            }
            this.dataGridView1.DataSource = null;
            ds = new BLL_T_4_BidTender_Sign().GetSupplyListInfo(projectID, this.PackGroupIDList);
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.DataSource = ds.Tables[0];
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            this.dataGridView1.DataSource = null;
            this.dataGridView1.AutoGenerateColumns = false;
            DataView dv = ds.Tables[0].DefaultView;
            dv.RowFilter = " Supply_Nm like" + "'%" + EscapeLikeValue(txtSupplyName.Text) + "%'";
            this.dataGridView1.DataSource = dv.ToTable();
        }

        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 当点击的是签到按钮的时候，执行签到操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)//点击标题栏时不做处理
                return;
            string str = null;
            string pg_uuid = this.dataGridView1.Rows[e.RowIndex].Cells["supply_Id"].Value.ToString();
            try
            {
                str = this.dataGridView1.CurrentRow.Cells[e.ColumnIndex].Value.ToString();
            }
            catch (Exception)
            {
                str = null;
            }

            PackGroupID = this.dataGridView1.Rows[e.RowIndex].Cells["PackGroup_Id"].Value.ToString();
            if (str == "签到")
            {
                string supply_Nm = this.dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString();
                string signState = this.dataGridView1.Rows[e.RowIndex].Cells["Sign_State"].Value.ToString();
                string signDate = this.dataGridView1.Rows[e.RowIndex].Cells["Sign_Date"].Value.ToString();
                DateTime bidOpen_Date = DateTime.Parse(this.dataGridView1.Rows[e.RowIndex].Cells["BidOpen_Date"].Value.ToString());
                IniSignModel(pg_uuid);
                FrmSupplyInfo frm = new FrmSupplyInfo(this.Supply_Sign_model);
                frm.GetFlag += new EventHandler<TELDARA.ARGS.TArgs<bool>>(GetFlag);
                frm.ShowDialog();
                if (Flag)
                {
                    if (this.PackGroupIDList != null)
                        this.Initial(this.ProjectID, this.PackGroupIDList);
                    else
                        this.Initial(this.ProjectID, this.PackGroupID);
                }
                this.dataGridView1.Rows[e.RowIndex].Selected = true;
            }
            if (str == "上传投标文件")
            {
                string signId = this.dataGridView1.Rows[e.RowIndex].Cells["Sign_Id"].Value.ToString();
                string file_Id = this.dataGridView1.Rows[e.RowIndex].Cells["File_ID"].Value.ToString();
                FrmUploadFile frmUpload = new FrmUploadFile(file_Id, this.ProjectID, this.PackGroupID, signId, pg_uuid);
                frmUpload.ShowDialog();
            }
        }

        public void GetFlag(object sender, TELDARA.ARGS.TArgs<bool> e)
        {
            Flag = e.Arg1;
        }

        /// <summary>
        /// 初始化签到信息
        /// </summary>
        public void IniSignModel(string supply_Id)
        {
            if (this.Supply_Sign_model == null)
                this.Supply_Sign_model = new T_4_Supply_Sign();
            Supply_Sign_model.UUID = System.Guid.NewGuid().ToString();
            Supply_Sign_model.PROJ_ID = this._projectID;
            Supply_Sign_model.PACKGROUP_ID = this.PackGroupID;
            Supply_Sign_model.SUPPLY_ID = supply_Id;
            Supply_Sign_model.SIGN_DATE = DateTime.Now.ToString();
            Supply_Sign_model.SIGN_STATE = "01";
            Supply_Sign_model.REMARKS = string.Empty;
        }

        private void btnNotSign_Click(object sender, EventArgs e)
        {
            FrmNotSign frm = new FrmNotSign();
            frm.ShowDialog();
        }

        private void txtSupplyName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.btnSelect_Click(sender, e);
            }
        }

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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.btnNotSign = new Button();
            this.btnSelect = new Button();
            this.txtSupplyName = new TextBox();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.groupBox1 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.序号 = new DataGridViewTextBoxColumn();
            this.投标单位全称 = new DataGridViewTextBoxColumn();
            this.包组名称 = new DataGridViewTextBoxColumn();
            this.授权代表姓名 = new DataGridViewTextBoxColumn();
            this.联系电话 = new DataGridViewTextBoxColumn();
            this.Sign_Date = new DataGridViewTextBoxColumn();
            this.备注 = new DataGridViewTextBoxColumn();
            this.操作 = new DataGridViewButtonColumn();
            this.upload = new DataGridViewButtonColumn();
            this.Supply_Id = new DataGridViewTextBoxColumn();
            this.proj_id = new DataGridViewTextBoxColumn();
            this.PackGroup_Id = new DataGridViewTextBoxColumn();
            this.Sign_State = new DataGridViewTextBoxColumn();
            this.IF_PAY = new DataGridViewTextBoxColumn();
            this.File_ID = new DataGridViewTextBoxColumn();
            this.Sign_Id = new DataGridViewTextBoxColumn();
            this.BidOpen_Date = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnNotSign);
            this.panel1.Controls.Add(this.btnSelect);
            this.panel1.Controls.Add(this.txtSupplyName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1375, 45);
            this.panel1.TabIndex = 1;
            // 
            // btnNotSign
            // 
            this.btnNotSign.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnNotSign.Image = Off_Line_Tools.Properties.Resources.按钮_背景;
            this.btnNotSign.Location = new Point(536, 2);
            this.btnNotSign.Margin = new Padding(3, 2, 3, 2);
            this.btnNotSign.Name = "btnNotSign";
            this.btnNotSign.Size = new Size(150, 35);
            this.btnNotSign.TabIndex = 4;
            this.btnNotSign.Text = "未签到供应商列表";
            this.btnNotSign.UseVisualStyleBackColor = true;
            this.btnNotSign.Click += new EventHandler(this.btnNotSign_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSelect.Image = Off_Line_Tools.Properties.Resources.按钮_背景;
            this.btnSelect.Location = new Point(363, 5);
            this.btnSelect.Margin = new Padding(3, 2, 3, 2);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(95, 35);
            this.btnSelect.TabIndex = 4;
            this.btnSelect.Text = "查 询";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // txtSupplyName
            // 
            this.txtSupplyName.Location = new Point(115, 10);
            this.txtSupplyName.Margin = new Padding(3, 2, 3, 2);
            this.txtSupplyName.Name = "txtSupplyName";
            this.txtSupplyName.Size = new Size(227, 25);
            this.txtSupplyName.TabIndex = 3;
            this.txtSupplyName.KeyUp += new KeyEventHandler(this.txtSupplyName_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(97, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "供应商名称：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 45);
            this.panel2.Margin = new Padding(3, 2, 3, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1375, 413);
            this.panel2.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Margin = new Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(3, 2, 3, 2);
            this.groupBox1.Size = new Size(1375, 413);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "供应商列表";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridView1.BackgroundColor = Color.LightGray;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.序号,
            this.投标单位全称,
            this.包组名称,
            this.授权代表姓名,
            this.联系电话,
            this.Sign_Date,
            this.备注,
            this.操作,
            this.upload,
            this.Supply_Id,
            this.proj_id,
            this.PackGroup_Id,
            this.Sign_State,
            this.IF_PAY,
            this.File_ID,
            this.Sign_Id,
            this.BidOpen_Date});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(3, 22);
            this.dataGridView1.Margin = new Padding(3, 2, 3, 2);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 27;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(1369, 389);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // 序号
            // 
            this.序号.DataPropertyName = "Org_Id";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.序号.DefaultCellStyle = dataGridViewCellStyle3;
            this.序号.FillWeight = 50F;
            this.序号.HeaderText = "序号";
            this.序号.Name = "序号";
            this.序号.ReadOnly = true;
            this.序号.Visible = false;
            this.序号.Width = 5;
            // 
            // 投标单位全称
            // 
            this.投标单位全称.DataPropertyName = "Supply_Nm";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.投标单位全称.DefaultCellStyle = dataGridViewCellStyle4;
            this.投标单位全称.FillWeight = 71.06599F;
            this.投标单位全称.HeaderText = "投标单位全称";
            this.投标单位全称.Name = "投标单位全称";
            this.投标单位全称.ReadOnly = true;
            this.投标单位全称.Width = 249;
            // 
            // 包组名称
            // 
            this.包组名称.DataPropertyName = "PackGroup_Nm";
            this.包组名称.HeaderText = "包组名称";
            this.包组名称.Name = "包组名称";
            this.包组名称.ReadOnly = true;
            // 
            // 授权代表姓名
            // 
            this.授权代表姓名.DataPropertyName = "Supply_Nm";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.授权代表姓名.DefaultCellStyle = dataGridViewCellStyle5;
            this.授权代表姓名.FillWeight = 134.4545F;
            this.授权代表姓名.HeaderText = "授权代表姓名";
            this.授权代表姓名.Name = "授权代表姓名";
            this.授权代表姓名.ReadOnly = true;
            this.授权代表姓名.Visible = false;
            // 
            // 联系电话
            // 
            this.联系电话.DataPropertyName = "Supply_Tel";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.联系电话.DefaultCellStyle = dataGridViewCellStyle6;
            this.联系电话.FillWeight = 149.5456F;
            this.联系电话.HeaderText = "联系电话";
            this.联系电话.Name = "联系电话";
            this.联系电话.ReadOnly = true;
            // 
            // Sign_Date
            // 
            this.Sign_Date.DataPropertyName = "Sign_Date";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Sign_Date.DefaultCellStyle = dataGridViewCellStyle7;
            this.Sign_Date.FillWeight = 166.3259F;
            this.Sign_Date.HeaderText = "签到时间";
            this.Sign_Date.Name = "Sign_Date";
            this.Sign_Date.ReadOnly = true;
            // 
            // 备注
            // 
            this.备注.DataPropertyName = "Remarks";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.备注.DefaultCellStyle = dataGridViewCellStyle8;
            this.备注.FillWeight = 178.3817F;
            this.备注.HeaderText = "备注";
            this.备注.Name = "备注";
            this.备注.ReadOnly = true;
            this.备注.Width = 269;
            // 
            // 操作
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.操作.DefaultCellStyle = dataGridViewCellStyle9;
            this.操作.FillWeight = 0.1129361F;
            this.操作.HeaderText = "签到";
            this.操作.Name = "操作";
            this.操作.ReadOnly = true;
            this.操作.Resizable = DataGridViewTriState.True;
            this.操作.Text = "签到";
            this.操作.UseColumnTextForButtonValue = true;
            this.操作.Width = 80;
            // 
            // upload
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.upload.DefaultCellStyle = dataGridViewCellStyle10;
            this.upload.FillWeight = 0.1129361F;
            this.upload.HeaderText = "操作";
            this.upload.Name = "upload";
            this.upload.ReadOnly = true;
            this.upload.Resizable = DataGridViewTriState.True;
            this.upload.SortMode = DataGridViewColumnSortMode.Automatic;
            this.upload.Text = "上传投标文件";
            this.upload.UseColumnTextForButtonValue = true;
            this.upload.Width = 120;
            // 
            // Supply_Id
            // 
            this.Supply_Id.DataPropertyName = "Supply_Id";
            this.Supply_Id.HeaderText = "Supply_Id";
            this.Supply_Id.Name = "Supply_Id";
            this.Supply_Id.ReadOnly = true;
            this.Supply_Id.Visible = false;
            // 
            // proj_id
            // 
            this.proj_id.DataPropertyName = "proj_id";
            this.proj_id.HeaderText = "proj_id";
            this.proj_id.Name = "proj_id";
            this.proj_id.ReadOnly = true;
            this.proj_id.Visible = false;
            // 
            // PackGroup_Id
            // 
            this.PackGroup_Id.DataPropertyName = "PackGroup_Id";
            this.PackGroup_Id.HeaderText = "PackGroup_Id";
            this.PackGroup_Id.Name = "PackGroup_Id";
            this.PackGroup_Id.ReadOnly = true;
            this.PackGroup_Id.Visible = false;
            // 
            // Sign_State
            // 
            this.Sign_State.DataPropertyName = "Sign_State";
            this.Sign_State.HeaderText = "Sign_State";
            this.Sign_State.Name = "Sign_State";
            this.Sign_State.ReadOnly = true;
            this.Sign_State.Visible = false;
            // 
            // IF_PAY
            // 
            this.IF_PAY.DataPropertyName = "IF_PAY";
            this.IF_PAY.HeaderText = "IF_PAY";
            this.IF_PAY.Name = "IF_PAY";
            this.IF_PAY.ReadOnly = true;
            this.IF_PAY.Visible = false;
            // 
            // File_ID
            // 
            this.File_ID.DataPropertyName = "File_ID";
            this.File_ID.HeaderText = "File_ID";
            this.File_ID.Name = "File_ID";
            this.File_ID.ReadOnly = true;
            this.File_ID.Visible = false;
            // 
            // Sign_Id
            // 
            this.Sign_Id.DataPropertyName = "Sign_Id";
            this.Sign_Id.HeaderText = "Sign_Id";
            this.Sign_Id.Name = "Sign_Id";
            this.Sign_Id.ReadOnly = true;
            this.Sign_Id.Visible = false;
            // 
            // BidOpen_Date
            // 
            this.BidOpen_Date.DataPropertyName = "BidOpen_Begin_Date";
            this.BidOpen_Date.HeaderText = "开标时间";
            this.BidOpen_Date.Name = "BidOpen_Date";
            this.BidOpen_Date.ReadOnly = true;
            this.BidOpen_Date.Visible = false;
            // 
            // CtrSupplierList
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Margin = new Padding(3, 2, 3, 2);
            this.Name = "CtrSupplierList";
            this.Size = new Size(1375, 458);
            this.Load += new EventHandler(this.BidOpen_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
