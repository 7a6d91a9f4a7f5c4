/*
 * User control that lists a project's pack groups in a read-only grid and, on the button, makes
 * the selected row the application-wide current pack group. The selection's name and id go into
 * the static ComControlClass, which other classes read as their scope. The control then looks up
 * the project, checks that the project's procurement document exists, and opens FrmShowWord
 * modally. All failures surface as a warning box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using ZENROVIA.BLL;
using ZENROVIA.Model;
using ZENROVIA.CommClass;

namespace Off_Line_Tools.RALSANO.Ctrl
{
    public partial class T_3_PackGroup_Info : UserControl
    {
        /// <summary>
        /// 工程信息业务类
        /// </summary>
        BLL_T_3_Proj_Info bllProjInfo = null;

        /// <summary>
        /// 文件夹特殊字符列表
        /// </summary>
        string[] extensions = { "*", "/", @"\", "?", ":", "\"", "<", ">", "|", "\r", "\a", "\t", "\n" };

        string projectID = string.Empty;

        /// <summary>
        /// With this constructor, projectID stays empty and bllProjInfo stays null, so Load binds
        /// nothing and the button only reports that no pack group was chosen.
        /// </summary>
        public T_3_PackGroup_Info()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 重载构造函数
        /// </summary>
        public T_3_PackGroup_Info(string Progect)
        {
            InitializeComponent();
            this.projectID = Progect;

            if (bllProjInfo == null)
                bllProjInfo = new BLL_T_3_Proj_Info();
        }
        private void T_3_PackGroup_Info_Load(object sender, EventArgs e)
        {
            BLL_T_3_PackGroup_Info packDal = new BLL_T_3_PackGroup_Info();

            // An empty projectID skips loading; otherwise the query passes null for its other
            // three arguments.
            if (projectID != "")
            {

                DataSet ds = packDal.GetPackGroupInfoByID(null,projectID,null,null);

                // AutoGenerateColumns is turned off so only the designer columns appear, bound by
                // DataPropertyName to PackGroup_Id, PackGroup_Nm and Pack_State. The DataSet must
                // contain at least one table.
                dataGridView2.AutoGenerateColumns = false;
                dataGridView2.DataSource = ds.Tables[0];
            }

        }
        /// <summary>
        /// 选择包组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectPackGroup_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridView2.Rows.Count > 0)
                {
                    // Cells[1] and Cells[0] are the name and id columns, by designer order. Both
                    // are written to shared state before the file check, so the selection stays
                    // changed even when the check below fails.
                    ZENROVIA.CommClass.ComControlClass.pPackGroup_Nm = this.dataGridView2.CurrentRow.Cells[1].Value.ToString();
                    ZENROVIA.CommClass.ComControlClass.pPackGroup_Id = this.dataGridView2.CurrentRow.Cells[0].Value.ToString();

                    T_3_Proj_Info projInfo = bllProjInfo.GetProjByProjectID(projectID);

                    // The fixed segment is appended to GetFileDocument by string concatenation
                    // rather than Path.Combine, so GetFileDocument must end in a separator for
                    // that segment to become a subfolder.
                    string filePath = Path.Combine(ZENROVIA.CommClass.SysConfig.GetFileDocument + "gs5g03",projectID, projInfo.Project_Nm + "采购文件.doc");

                    // A missing file is turned into an exception so that the catch below reports
                    // it like any other failure.
                    if (!File.Exists(filePath))
                        throw new Exception("该投标文件不存在");

                    Frm.FrmShowWord frmWordView = new Frm.FrmShowWord(false);
                    frmWordView.ShowDialog();
                }
                else
                    throw new Exception("请选择包组");
            }
            catch (Exception ex)
            {
                // Every failure ends here, including the empty-grid case and errors from the
                // lookups; nothing is rethrown.
                MessageBox.Show(ex.Message, "投标文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
