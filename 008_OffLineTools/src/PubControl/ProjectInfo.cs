/*
 * Shows one project's record read-only: the constructor keeps the project id, and on Load the form
 * fetches the record through the business layer and copies its fields into the text boxes, with
 * date fields shown through ToString.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.BLL;
using ZENROVIA.Model;

namespace Off_Line_Tools.PubControl
{
    public partial class ProjectInfo : Form
    {
        private string ProjectID = null;
        public ProjectInfo(string _projectID)
        {
            InitializeComponent();
            // The id must not be null; calling ToString on a null reference throws before the form
            // is shown.
            ProjectID = _projectID.ToString();
        }

        private void ProjectInfo_Load(object sender, EventArgs e)
        {

            T_4_Proj_Info _model = new T_4_Proj_Info();
            _model = new BLL_T_4_Proj_Info().GetProjInfoByProjId(ProjectID);
            // When no record is found for the id, every box keeps the empty text the designer gave
            // it.
            if (_model != null)
            {
                txtBidOpen_Begin_Date.Text = _model.BidOpen_Begin_Date.ToString();
                txtProj_Id.Text = _model.Proj_Id;
                txtProj_Code.Text = _model.Intra_Proj_Code;
                txtProj_Id.Text = _model.Proj_Code;
                txtProject_Nm.Text = _model.Proj_Nm;
                txtEst_Date.Text = _model.Est_Date.ToString();
                txtLeader_Nm.Text = _model.Proj_Leader_Nm;
                txtLeader_Tel.Text = _model.Proj_Leader_Tel;
                txtPurchase_Kind_Code.Text = _model.Purchase_Kind_Code;
                txtSign_begin_date.Text = _model.Sign_begin_date.ToString();
                txtSign_end_date.Text = _model.Sign_end_date.ToString();
                txtBidTender_Addr.Text = _model.BidTender_Addr;
                txtBidOpen_Addr.Text = _model.BidOpen_Addr;
                txtBidTender_End_Date.Text = _model.BidTender_End_Date.ToString();
                txtBidTender_Begin_Date.Text = _model.BidTender_Begin_Date.ToString();
            }
        }
    }
}
