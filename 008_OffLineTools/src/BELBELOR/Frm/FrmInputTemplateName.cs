using System;
using System.IO;
using System.Windows.Forms;
using ZENROVIA.CommClass;

namespace Off_Line_Tools.BELBELOR.Frm
{
    /// <summary>
    /// 输入模板名称（folder: 模板所在文件夹，仅供调用方对照）：确定后名称在 SysConfig.WordName 中
    /// </summary>
    public class FrmInputTemplateName : Form
    {
        private readonly TextBox txtName = new TextBox { Dock = DockStyle.Top };

        public FrmInputTemplateName(string name, string folder)
        {
            Text = "模板名称";
            Size = new System.Drawing.Size(320, 110);
            StartPosition = FormStartPosition.CenterParent;
            txtName.Text = name;
            Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom };
            btnOK.Click += btnOK_Click;
            Controls.Add(txtName);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("请输入有效的模板名称", "模板名称");
                return;
            }
            SysConfig.WordName = name;
            DialogResult = DialogResult.OK;
        }
    }
}
