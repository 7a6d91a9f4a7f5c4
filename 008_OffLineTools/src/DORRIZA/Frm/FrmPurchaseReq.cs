using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIA.BLL;
using ZENROVIA.Model;

namespace Off_Line_Tools.DORRIZA.Frm
{
    /// <summary>
    /// 采购需求完成：该需求所属申请的全部需求明细
    /// </summary>
    public class FrmPurchaseReq : Form
    {
        public FrmPurchaseReq(string purchaseReqId)
        {
            DataGridView gvReq = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            gvReq.Columns.Add(new DataGridViewTextBoxColumn { Name = "c_Goods_Nm", DataPropertyName = "Goods_Nm", HeaderText = "货物名称" });
            gvReq.Columns.Add(new DataGridViewTextBoxColumn { Name = "c_Goods_Model", DataPropertyName = "Goods_Model", HeaderText = "规格型号" });
            gvReq.Columns.Add(new DataGridViewTextBoxColumn { Name = "c_Purchase_Number", DataPropertyName = "Purchase_Number", HeaderText = "数量" });
            gvReq.Columns.Add(new DataGridViewTextBoxColumn { Name = "c_Purchase_Unit", DataPropertyName = "Purchase_Unit", HeaderText = "单位" });
            gvReq.Columns.Add(new DataGridViewTextBoxColumn { Name = "c_Purchase_Price", DataPropertyName = "Purchase_Price", HeaderText = "单价" });
            gvReq.Columns.Add(new DataGridViewTextBoxColumn { Name = "c_Purchase_Budge", DataPropertyName = "Purchase_Budge", HeaderText = "预算" });
            T_3_Req req = new BLL_T_3_Req().GetModel(purchaseReqId);
            if (req != null)
                gvReq.DataSource = new BLL_T_3_Req().GetListByApply_Id(req.Apply_Id).Tables[0];
            Controls.Add(gvReq);
            ClientSize = new Size(800, 450);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "采购需求";
        }
    }
}
