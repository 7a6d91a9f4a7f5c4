/*
 * Shows a project's purchase file inside this form by having WordClass host the document in the
 * p_Main panel's window. The constructor keeps the IDs and file name and creates the WordClass.
 * Load builds the file path, embeds the document and only then starts following form resizes.
 * FormClosed quits the WordClass and drops it.
 */
using TELDARA.OFFICE.MyWord;
using ZENROVIA.CommClass;
using Off_Line_Tools.DORRIZA.Cls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Off_Line_Tools.DORRIZA.Frm
{
    public partial class FrmSelectPurchaseFile : Form
    {

        WordClass wc = null;//创建一个空的Word类

        /// <summary>
        /// 当前打开的项目UUID
        /// </summary>
        private string projectID = string.Empty;
        /// <summary>
        /// 包组ID
        /// </summary>
        private string packgeID = string.Empty;

        /// <summary>
        /// 采购文件名称
        /// </summary>
        private string purchaseFileName = string.Empty;


        public FrmSelectPurchaseFile(string m_ProjectID,string m_PackgeID,string m_PurchaseFileName)
        {
            InitializeComponent();

            projectID = m_ProjectID;
            packgeID = m_PackgeID;
            purchaseFileName = m_PurchaseFileName;
            if (wc == null) wc = new WordClass();
        }


        private void FrmSelectPurchaseFile_Load(object sender, EventArgs e)
        {
            // The file is looked up by name in the project file folder; no project or package ID
            // is used in the path.
            string tmp_FilePath = System.IO.Path.Combine(SysConfig.GetProjFilePath(), purchaseFileName);

            if (System.IO.File.Exists(tmp_FilePath))
            {
                // The panel's window handle and its current bounds are passed so the document is
                // drawn inside the panel's area.
                wc.LoadDocument(tmp_FilePath, p_Main.Handle.ToInt32(),
                    new System.Drawing.Rectangle(p_Main.Bounds.X, p_Main.Bounds.Y, p_Main.Bounds.Width, p_Main.Bounds.Height),
                    TELDARA.ENUM.OfficeEnums.OfficeType.ST_Word);
                // Resize is subscribed only after LoadDocument succeeds, so a resize never reaches
                // a WordClass with no document loaded.
                this.Resize += FrmSelectPurchaseFile_Resize;
                wc.IsVisible = true;
            }
            else
            {
                MessageBox.Show("此包组对应的采购文件不存在","提醒",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                // Closing from Load also raises FormClosed, which quits the WordClass created in
                // the constructor.
                this.Close();
            }
        }


        private void FrmSelectPurchaseFile_Resize(object sender, EventArgs e)
        {
            if (wc != null)
                wc.Resize(new System.Drawing.Rectangle(p_Main.Bounds.X, p_Main.Bounds.Y, p_Main.Bounds.Width, p_Main.Bounds.Height), TELDARA.ENUM.OfficeEnums.OfficeType.ST_Word);
        }

        private void FrmSelectPurchaseFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (wc != null)
            {
                // After Quit the field is set to null, so the null checks in Resize and here make
                // any later call a no-op.
                wc.Quit();
                wc = null;
            }
        }
    }
}
