/*
 * Shows, read-only, one supplier's quote items for a package group, read from the online database.
 * A title line with the package and supplier names sits above a grid bound to the first table that
 * GetOnlineItemsData returns.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIA.BLL.Online_BLL;

namespace Off_Line_Tools.RALSANO.Frm
{
    /// <summary>
    /// 线上开标：供应商在一个包组中各报价项的明细（线上数据库）
    /// </summary>
    public class FrmSupDsDetail : Form
    {
        public FrmSupDsDetail(string projId, string packGroup, string supId, string packName, string supName)
        {
            Label lblTitle = new Label { Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleCenter, Text = string.Format("{0}    {1}", packName, supName) };
            // With AutoGenerateColumns off, only the four declared columns appear, each bound by
            // DataPropertyName to a result column. Turning off AllowUserToAddRows removes the
            // blank new-row line.
            DataGridView dgvItems = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_ItemsNm", DataPropertyName = "Items_Nm", HeaderText = "报价项" });
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_Discount", DataPropertyName = "BidTender_Discount", HeaderText = "优惠率(%)" });
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_Weight", DataPropertyName = "Weight", HeaderText = "权重" });
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_Remark", DataPropertyName = "Remark", HeaderText = "备注" });
            dgvItems.DataSource = new BLL_Online().GetOnlineItemsData(projId, supId, packGroup, string.Empty).Tables[0];
            // The grid is added before the label because WinForms docks controls from the last
            // added to the first: the top-docked title takes its strip first, and the Fill grid
            // gets the rest.
            Controls.Add(dgvItems);
            Controls.Add(lblTitle);
            ClientSize = new Size(700, 450);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "电商报价明细";
        }
    }
}
