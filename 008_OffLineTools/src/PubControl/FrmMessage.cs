/*
 * A small fixed-size dialog that shows a fixed success text. On request it writes a PDF receipt
 * whose body is the message the caller passed in. The constructor that takes a project id also
 * sets that project's state to "32" through BLL_T_4_Proj_Info. The print button later reads the
 * same project by that id to build the file name.
 */
using TELDARA.ENUM;
using TELDARA.OFFICE.MyPDF;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Off_Line_Tools.PubControl
{
    public partial class FrmMessage : Form
    {
        /// <summary>
        /// Only the two-argument constructor sets this value; otherwise it stays null.
        /// </summary>
        private string Proj_Id { get; set; }

        ZENROVIA.BLL.BLL_T_4_Proj_Info bll_T_4_Proj_Info = null;
        /// <summary>
        /// This text goes into the receipt body, not the label.
        /// </summary>
        string saveString = string.Empty;
        public FrmMessage()
        {
            InitializeComponent();
        }

        public FrmMessage(string msg)
        {
            InitializeComponent();
            saveString = msg;

            string str = "投标成功";
            Size size = TextRenderer.MeasureText(str, labMsg.Font);
            // When the measured text is wider than the form, the width becomes a third of the text
            // width and the height doubles. For example, 300 px text on a 240 px form gives a
            // width of 100.
            if (size.Width > this.Size.Width) this.Size = new Size(size.Width / 3, this.Size.Height * 2);
            // Half the form width goes to the right panel, so the two buttons split the bottom
            // row.
            p_Right.Width = this.Size.Width / 2;
            labMsg.Text = str;
            if (bll_T_4_Proj_Info == null)
            {
                bll_T_4_Proj_Info = new ZENROVIA.BLL.BLL_T_4_Proj_Info();
            }
        }

        public FrmMessage(string msg, string proj_Id)
        {
            InitializeComponent();
            saveString = msg;

            string str = "投标成功";
            Size size = TextRenderer.MeasureText(str, labMsg.Font);
            if (size.Width > this.Size.Width) this.Size = new Size(size.Width / 3, this.Size.Height * 2);
            p_Right.Width = this.Size.Width / 2;
            labMsg.Text = str;
            // The field is still null at this point, so this block always runs during
            // construction.
            if (bll_T_4_Proj_Info == null)
            {
                Proj_Id = proj_Id;
                bll_T_4_Proj_Info = new ZENROVIA.BLL.BLL_T_4_Proj_Info();
                // The project state changes as soon as the dialog is constructed, before it is
                // shown.
                bll_T_4_Proj_Info.UpdateProjSateByProjId(proj_Id, null, "32");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = fbdFolder.ShowDialog();

                // If the folder dialog is cancelled, nothing is written.
                if (result == DialogResult.OK)
                {

                    string folder = fbdFolder.SelectedPath;
                    T_4_Proj_Info projmodel = bll_T_4_Proj_Info.GetProjByProjectID(Proj_Id);
                    // The name is built from the internal project code, the current user UID and a
                    // fixed suffix.
                    string fileName = projmodel.Intra_Proj_Code + "_" + ZENROVIA.CommClass.UserInfo.myUser.UID + "_投标回执";
                    string filepath = System.IO.Path.Combine(folder, fileName + ".pdf");
                    PdfManager manger = new PdfManager();
                    manger.Create(filepath);
                    // The title is written centred at size 20, then the message left-aligned at
                    // 12. Close must come after both writes.
                    manger.Write("回执内容", 20, EnumList.Alignment.Center);
                    manger.Write(saveString, 12, EnumList.Alignment.Left);
                    manger.Close();
                    MessageBox.Show("生成成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {

                // Any error, including one from the lookup or the PDF writer, is shown here and
                // not rethrown.
                MessageBox.Show(ex.Message, "提示");
            }
        }
    }
}
