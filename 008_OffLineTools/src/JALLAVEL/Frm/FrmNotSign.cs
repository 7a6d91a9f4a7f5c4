using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIA.BLL;

namespace Off_Line_Tools.JALLAVEL.Frm
{
    /// <summary>
    /// 未签到供应商列表
    /// </summary>
    public class FrmNotSign : Form
    {
        private DataGridView dgvNotSign;

        public FrmNotSign()
        {
            InitializeComponent();
            DataSet ds = new BLL_T_4_Supply_Sign().GetNotSignSup();
            if (ds != null) dgvNotSign.DataSource = ds.Tables[0];
        }

        private void InitializeComponent()
        {
            dgvNotSign = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvNotSign.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_SupplyName", DataPropertyName = "Supply_Nm", HeaderText = "供应商名称" });
            Controls.Add(dgvNotSign);
            Font = new Font("微软雅黑", 9F);
            ClientSize = new Size(500, 400);
            StartPosition = FormStartPosition.CenterParent;
            Text = "未签到供应商";
        }
    }
}
