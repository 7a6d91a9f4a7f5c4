using System.Drawing;
using System.Windows.Forms;

namespace Off_Line_Tools.DORRIZA.Frm
{
    /// <summary>
    /// 编辑较长的单元格文本（规格型号、回避专家等）；确定后 GoodsText 为新文本，取消则为原文本
    /// </summary>
    public class FrmGoodsModelEdit : Form
    {
        private readonly TextBox txtGoods = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly string oldText;

        public string GoodsText
        {
            get { return DialogResult == DialogResult.OK ? txtGoods.Text : oldText; }
        }

        public FrmGoodsModelEdit(string title, string text)
        {
            oldText = text;
            txtGoods.Text = text;
            Button btnOk = new Button { Text = "确定", Dock = DockStyle.Bottom, Height = 32, DialogResult = DialogResult.OK };
            Controls.Add(txtGoods);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            ClientSize = new Size(480, 260);
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
        }
    }
}
