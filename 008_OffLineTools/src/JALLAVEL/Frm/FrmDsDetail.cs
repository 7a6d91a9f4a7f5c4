using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIA.BLL;

namespace Off_Line_Tools.JALLAVEL.Frm
{
    /// <summary>
    /// 供应商在一个包组中各报价项的明细
    /// </summary>
    public class FrmDsDetail : Form
    {
        private Label lblTitle;
        private DataGridView dgvItems;

        public FrmDsDetail(string projId, string projItemsId, string supplyId, string packGroupName, string supplyName)
        {
            InitializeComponent();
            lblTitle.Text = string.Format("{0}    {1}", packGroupName, supplyName);
            DataSet ds = new BLL_T_4_Online_Items().GetOnlineItemsData(projId, supplyId, projItemsId, string.Empty);
            dgvItems.DataSource = ds.Tables[0];
        }

        private void InitializeComponent()
        {
            lblTitle = new Label { Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 10.5F, FontStyle.Bold) };
            dgvItems = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_ItemsNm", DataPropertyName = "Items_Nm", HeaderText = "报价项" });
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_Discount", DataPropertyName = "BidTender_Discount", HeaderText = "优惠率(%)" });
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_Weight", DataPropertyName = "Weight", HeaderText = "权重" });
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_Remark", DataPropertyName = "Remark", HeaderText = "备注" });
            Controls.Add(dgvItems);
            Controls.Add(lblTitle);
            Font = new Font("微软雅黑", 9F);
            ClientSize = new Size(700, 450);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "报价明细";
        }
    }
}
