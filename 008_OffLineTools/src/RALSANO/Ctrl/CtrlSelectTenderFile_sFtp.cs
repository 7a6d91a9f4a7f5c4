/*
 * Lists the package groups of each project tab with their local tender .doc files, and lets the
 * user seal, encrypt discount rates, export copies or upload and submit the files by SFTP,
 * depending on OperaType. LoadIni fills the grid from the pack-group query and the files under the
 * user's "G03" project folder. Submitting runs btnSubmit_Click, then SubmitFileForPackagegroup,
 * which fills dic_file and adds the framework copy, then a background upload whose completion
 * calls SubmitData to record attachments, sign records, web-service data and a receipt. Encrypting
 * runs button1_Click, a confirmation dialog answered through GetFlag, then DoEnvelope and
 * UpdateOpenList on a worker, and finally Worker_RunWorkerCompleted, which records the certificate
 * number. Fields such as dic_file, selectPackgroup_p, the receipt strings and the encryption
 * result carry state between these steps and are reset at the start of each run.
 */
#region using

using Selrelia.Layout;
using TELDARA.ENUM;
using TELDARA.NET.WebRequest;
using TELDARA.SERIALIZATION;
using TELDARA.SYSTEM.Math;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Comm;
using ZENROVIA.Model;
using Off_Line_Tools.DORRIZA.Cls;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.RALSANO.Frm;
using Off_Line_Tools.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Off_Line_Tools.PubControl.LoadingControl;
using TELDARA.XML;
using TELDARA.LOG;
using Off_Line_Tools.PubControl;
using ZENROVIA.Model.New_Model;

#endregion using

namespace Off_Line_Tools.RALSANO.Ctrl
{
    public partial class CtrlSelectTenderFile_sFtp : UserControl
    {
        /// <summary>
        /// One grid row, either a package group or the sign-mode framework or qualification row.
        /// Every value is a string, so sizes are preformatted text such as "1.25M" and the extra
        /// row uses "-" placeholders. TenderFileName and TenderFileSize stay null when the local
        /// .doc is missing, and the submit path reads a null file name as "no tender file".
        /// </summary>
        public class TenderFileInfo
        {
            private string packgroupID;

            public string PackgroupID
            {
                get { return packgroupID; }
                set { packgroupID = value; }
            }

            private string packgroupNo;

            public string PackgroupNo
            {
                get { return packgroupNo; }
                set { packgroupNo = value; }
            }

            private string packgroupName;

            public string PackgroupName
            {
                get { return packgroupName; }
                set { packgroupName = value; }
            }

            private string tenderFileName;

            public string TenderFileName
            {
                get { return tenderFileName; }
                set { tenderFileName = value; }
            }

            private string tenderFileSize;

            public string TenderFileSize
            {
                get { return tenderFileSize; }
                set { tenderFileSize = value; }
            }

            private string bidtenderdiscount;

            public string BidtenderDiscount
            {
                get { return bidtenderdiscount; }
                set { bidtenderdiscount = value; }
            }

            private string encryptstate;

            public string EncryptState
            {
                get { return encryptstate; }
                set { encryptstate = value; }
            }
        }
        /// <summary>
        /// Overlay over panelBase for the upload and submission. SubmitFileForPackagegroup shows
        /// it; SubmitData and the failure paths of the upload hide it.
        /// </summary>
        private readonly OpaqueCommand _layer;

        /// <summary>
        /// Answer from the confirmation dialogs, written by GetFlag. button1_Click and
        /// btnSubmit_Click set it to false before showing a dialog, so a dialog closed without
        /// raising its callback counts as a refusal.
        /// </summary>
        public bool t_flag = false;

        private UserTokenSerializationDES us = null;
        private UploadXml m_UploadXml = null;

        private BLL_T_4_Proj_Items bll_Items = null;
        private BLL_T_4_BidTender_Sign bll_Sign = null;
        private string projectID = string.Empty;
        /// <summary>
        /// Whether the last select-all click checked or cleared the rows. It is reset to false
        /// whenever the project tab changes, because the reloaded rows start unchecked.
        /// </summary>
        private bool isSelect = false;
        /// <summary>
        /// The Load handler compares it with "sign", "encrypt", "check", "export" and "submit" to
        /// choose buttons and columns. LoadIni adds the extra row only for "sign", and
        /// btnSubmit_Click shows a confirmation dialog only for "check".
        /// </summary>
        public string OperaType { get; private set; }

        /// <summary>
        /// SFTP client built in the constructor from the stored "SFTP" credentials. Its
        /// OnceComplete event drives the progress bar while WorkUploadFiles runs.
        /// </summary>
        private OperateBySFtp sft = null;

        /// <summary>
        /// Filled by btnSubmit_Click. Maps an upload file name such as "&lt;packgroupId&gt;.doc" to
        /// a one-entry dictionary of package group ID to package group name. SubmitData looks up
        /// each uploaded file here to find which group's sign record to update.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> selectPackgroup_p = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// IDs of the rows checked at submit time. The list is cleared and refilled on every
        /// submit.
        /// </summary>
        private IList<string> packageGroupIDs = new List<string>();

        /// <summary>
        /// Set by LoadIni from system parameters, together with fram_path and frmFileName.
        /// CellClick and export compare row IDs with these names, so LoadIni must have run first.
        /// </summary>
        private string quaFileName = string.Empty;
        private string fram_path = string.Empty;
        private string frmFileName = string.Empty;
        /// <summary>
        /// Read by LoadIni. "fra" makes sign mode show the framework row, "qua" the qualification
        /// row, and any other value shows neither.
        /// </summary>
        private string initModel = string.Empty;
        /// <summary>
        /// Maps a local file name, relative to the project folder, to the remote name
        /// "tmp&lt;uuid&gt;.doc". The framework copy is added with its pact ID as both key and
        /// value. SubmitFileForPackagegroup and SetFramework fill it, WorkUploadFiles uploads it,
        /// and SubmitData records it.
        /// </summary>
        private Dictionary<string, string> dic_file = new Dictionary<string, string>();
        /// <summary>
        /// Tag array of the selected tab. Index 1 is read as the project ID, index 2 as the project
        /// name used in paths, and index 3 as the project number in the receipt text.
        /// </summary>
        private string[] currentTabPage = null;
        /// <summary>
        /// contentMsg_c collects one receipt line per updated group during SubmitData, and
        /// contentMsg_p holds the full message. Both are emptied once the message has been shown.
        /// </summary>
        private string contentMsg_p = string.Empty;
        private string contentMsg_c = string.Empty;
        private string supplyID = string.Empty;
        /// <summary>
        /// Pact ID of the framework file copied for the latest submission. SubmitData finds the
        /// framework entry by comparing each file name with it.
        /// </summary>
        private string publicFileName = string.Empty;
        /// <summary>
        /// Appended to a file name's stem when encryption is on. Because it is ".doc", "ABC.doc"
        /// becomes "ABC" + ".doc", so the name is unchanged.
        /// </summary>
        private string En_engy = ".doc";
        /// <summary>
        /// Outcome of the encryption worker, together with tEncryptErrorMessage. button1_Click
        /// resets both before the worker starts, and Worker_RunWorkerCompleted reads them on the UI
        /// thread.
        /// </summary>
        private bool isEncryptSuccess = true;
        private string tEncryptErrorMessage = string.Empty;
        /// <summary>
        /// 项目名称
        /// </summary>
        private string t_projectNm = string.Empty;
        /// <summary>
        /// 资质文件标识
        /// </summary>
        private string q_file_id = string.Empty;
        /// <summary>
        /// 项目信息：项目ID、项目名称、项目编号、包组ID、包组编号、包组名称
        /// </summary>
        private IList<string[]> t_list = new List<string[]>();

        /// <summary>
        /// Builds only the overlay. No tabs, business objects or SFTP client are created, so the
        /// grid stays empty.
        /// </summary>
        public CtrlSelectTenderFile_sFtp()
        {
            InitializeComponent();
            _layer = new OpaqueCommand(panelBase, 150, "正在提交,请稍后...", true, true);
        }

        /// <summary>
        /// Adds one tab per project array and stores the array in the tab's Tag. It then loads the
        /// selected tab and prepares the SFTP client. With an empty list the select-all button and
        /// grid are hidden and no data is loaded.
        /// </summary>
        public CtrlSelectTenderFile_sFtp(string operaType, IList<string[]> projectInfoList)
        {
            this.OperaType = operaType;
            InitializeComponent();
            _layer = new OpaqueCommand(panelBase, 150, "正在提交,请稍后...", true, true);
            // Organisation ID of the logged-in user. Sign records, the certificate number and the
            // export file names are keyed by it.
            supplyID = UserInfo.myUser.UOrgID;
            t_list = projectInfoList;

            if (projectInfoList.Count > 0)
            {
                foreach (string[] info in projectInfoList)
                {
                    // After the loop this holds the last project's name. Loading the selected tab
                    // later overwrites it with that tab's name.
                    t_projectNm = info[2];
                    TabPage page = new TabPage();
                    page.Text = info[2];
                    page.Tag = info;
                    tcProject.TabPages.Add(page);
                }
            }
            else
            {
                btnSelectAll.Visible = false;
                gvPackgroup.Visible = false;
            }

            gvPackgroup.AutoGenerateColumns = false;
            // bll_Items and m_UploadXml must exist before the tab load below, because LoadIni
            // queries bll_Items.
            if (bll_Items == null) bll_Items = new BLL_T_4_Proj_Items();
            if (m_UploadXml == null) m_UploadXml = new UploadXml();
            // Calls the tab handler directly so the selected tab's data is loaded during
            // construction.
            if (tcProject.TabPages.Count > 0) tcProject_SelectedIndexChanged(null, null);

            if (us == null) us = new UserTokenSerializationDES();
            if (bll_Sign == null) bll_Sign = new BLL_T_4_BidTender_Sign();
            // Server address, user, password and port come from the stored "SFTP" entry.
            WebRequestUserToken url = us.Deserialize("SFTP");

            if (sft == null) sft = new OperateBySFtp(url.Ip, url.UserID, url.Password, url.Port);
            // Every OnceComplete event advances the progress bar through sftp_OnceComplete.
            sft.OnceComplete += new EventHandler<TELDARA.ARGS.TArgs<string>>(sftp_OnceComplete);
            labName.Text = "";
            labSchedule.Text = "";
        }

        /// <summary>
        /// 加密确认界面回调方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetFlag(object sender, TELDARA.ARGS.TArgs<bool> e)
        {
            // Shared by EncryConfirm and FrmSubmmit. The dialog passes its answer here and the
            // caller reads t_flag after ShowDialog returns.
            t_flag = e.Arg1;
        }

        #region 窗体加载事件 + CtrlSelectTenderFile_sFtp_Load(object sender, EventArgs e)

        /// <summary>
        /// Only shows or hides controls and sets the title. "check" changes the title alone, and an
        /// unknown value leaves the designer defaults in place.
        /// </summary>
        private void CtrlSelectTenderFile_sFtp_Load(object sender, EventArgs e)
        {
            switch (OperaType)
            {
                case "sign":
                    gbBae.Text = "加盖电子签章";
                    btnSubmit.Visible = false;
                    button2.Visible = false;
                    button1.Visible = false;
                    lab1.Visible = false;
                    lab2.Visible = false;
                    // Sealing runs from a per-row cell click, so in sign mode the seal column is
                    // shown and the select-all column and button are hidden.
                    gvPackgroup.Columns["Column1"].Visible = true;
                    gvPackgroup.Columns["c_SelectAll"].Visible = false;
                    btnSelectAll.Visible = false;
                    break;

                case "encrypt":
                    gbBae.Text = "加密投标文件";
                    btnSubmit.Visible = false;
                    button2.Visible = false;
                    button1.Visible = true;
                    lab1.Visible = false;
                    lab2.Visible = false;
                    // These columns carry the discount, the encryption state and the revoke button
                    // that CellClick and the encryption path use.
                    gvPackgroup.Columns["c_discount"].Visible = true;
                    gvPackgroup.Columns["c_encryptstate"].Visible = true;
                    gvPackgroup.Columns["c_revokeEncry"].Visible = true;
                    break;

                case "check":
                    gbBae.Text = "验 证";
                    break;

                case "export":
                    gbBae.Text = "导出投标文件";
                    btnSubmit.Visible = false;
                    button2.Visible = true;
                    button1.Visible = false;
                    lab1.Visible = false;
                    lab2.Visible = false;
                    break;

                case "submit":
                    gbBae.Text = "提交投标文件";
                    btnSubmit.Visible = true;
                    button2.Visible = false;
                    button1.Visible = false;
                    break;
            }


        }

        #endregion 窗体加载事件

        #region 全选事件 + void btnSelectAll_Click(object sender, EventArgs e)

        /// <summary>
        /// Flips isSelect and writes the new value into the checkbox cell (index 0) of every row.
        /// The caption is then chosen from the new state.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            isSelect = !isSelect;
            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                gvPackgroup.Rows[i].Cells[0].Value = isSelect;
            }
            if (isSelect)
                btnSelectAll.Text = "全选";
            else
                btnSelectAll.Text = "全不选";
        }

        #endregion 全选事件

        #region 项目标页改变事件 + void tcProject_SelectedIndexChanged(object sender, EventArgs e)

        void tcProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // p_Data is one panel that is moved into whichever tab is selected. Every tab
            // therefore shows the same grid, rebound to its own project.
            TabPage page = tcProject.SelectedTab;
            page.Controls.Add(p_Data);
            p_Data.Dock = DockStyle.Fill;
            p_Data.Visible = true;
            currentTabPage = page.Tag as string[];
            // projectID and t_projectNm must be set before LoadIni runs, because its paths and
            // query use them.
            projectID = currentTabPage[1];
            t_projectNm = currentTabPage[2];
            LoadIni();
            isSelect = false;
        }
        #endregion 项目标页改变事件

        #region 加载数据 + void LoadIni()

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadIni()
        {
            try
            {
                // The tender root is "<base>\G03\<UID>\<projectID>\" with separators converted;
                // for user "U1" and project "P9" it ends in "G03\U1\P9\". The qualification and
                // framework folders sit under root\<project name>\<folder name from
                // BidDirSetting>\.
                initModel = SysConfig.GetSystemParamByName("InitModel");
                string currentTenderRootPath = string.Format("{0}\\{1}\\{2}\\{3}\\",
                   AppDomain.CurrentDomain.BaseDirectory,
                          "G03",
                   UserInfo.myUser.UID.Trim(),
                      projectID).Replace('\\', Path.DirectorySeparatorChar);

                string qualification_path = string.Format("{0}\\{1}\\{2}\\",
                    currentTenderRootPath,
                    t_projectNm,
                    new BidDirSetting().QualificationFileName).Replace('\\', Path.DirectorySeparatorChar);
                fram_path = string.Format("{0}\\{1}\\{2}\\",
                    currentTenderRootPath,
                    t_projectNm,
                    new BidDirSetting().FrameworkFileName).Replace('\\', Path.DirectorySeparatorChar);

                quaFileName = SysConfig.GetSystemParamByName("QuaFileName");
                frmFileName = SysConfig.GetSystemParamByName("FraFileName");

                DataTable packGroups = null;

                // Returns the pack groups with their discount and encryption state. When no table
                // comes back the method returns and the grid keeps its previous rows.
                DataSet discountInfoSet = bll_Items.GetPackGroupEncy(projectID, null);
                if (discountInfoSet != null && discountInfoSet.Tables.Count > 0)
                {
                    packGroups = discountInfoSet.Tables[0];
                }
                else
                {
                    return;
                }

                TabPage page = tcProject.SelectedTab;

                string[] pagedata = page.Tag as string[];

                IList<TenderFileInfo> tender_list = new List<TenderFileInfo>();

                IList<string> proj_items_list = new List<string>();

                #region contents

                int i = 0;
                object tmp;
                object packgroupnotmp;
                object packgroupnametmp;
                object discounttmp;
                object encryptstate;
                string fileNameTmp = string.Empty;

                foreach (DataRow packgroup in packGroups.Rows)
                {
                    // The extra row is added before the first group only in sign mode, because i
                    // becomes 1 after the first pass. With no pack-group rows the loop never runs
                    // and no extra row appears.
                    if (i == 0 && OperaType == "sign")
                    {
                        #region 框架协议
                        if (initModel.Equals("fra"))
                        {
                            TenderFileInfo fra_info = new TenderFileInfo();
                            // The extra row's ID is the configured file name and its number is
                            // "-". CellClick uses the ID and export uses the "-" to recognise the
                            // row.
                            fra_info.PackgroupID = frmFileName;
                            fra_info.PackgroupNo = "-";
                            fra_info.PackgroupName = frmFileName;
                            fileNameTmp = string.Format("{0}.doc", fra_info.PackgroupID);

                            // Looks for "<FraFileName>.doc" in the framework folder. If it is
                            // missing, the file name and size stay null.
                            FileInfo fraFileInfo = new FileInfo(fram_path + fileNameTmp);
                            if (fraFileInfo.Exists)
                            {
                                fra_info.TenderFileName = fileNameTmp;
                                double fraSize = fraFileInfo.Length;
                                // Size in megabytes with two decimals, for example "2.50M".
                                // btnSubmit_Click strips the "M" to compare it with
                                // TenderFileSizeMax.
                                fraSize = ByteConversion.Convert(fraSize, EnumList.ByteType.Byte, EnumList.ByteType.MegaByte);
                                fra_info.TenderFileSize = fraSize.ToString("0.00") + "M";
                            }

                            fra_info.BidtenderDiscount = "-";
                            fra_info.EncryptState = "-";
                            tender_list.Add(fra_info);
                        }
                        #endregion
                        #region 资质文件
                        else if (initModel.Equals("qua"))
                        {
                            TenderFileInfo q_info = new TenderFileInfo();
                            q_info.PackgroupID = quaFileName;
                            q_info.PackgroupNo = "-";
                            q_info.PackgroupName = quaFileName;
                            fileNameTmp = string.Format("{0}.doc", q_info.PackgroupID);

                            // Same as the framework row, but the file is "<QuaFileName>.doc" in
                            // the qualification folder.
                            FileInfo qualiFileInfo = new FileInfo(qualification_path + fileNameTmp);
                            if (qualiFileInfo.Exists)
                            {
                                q_info.TenderFileName = fileNameTmp;
                                double qualiSize = qualiFileInfo.Length;
                                qualiSize = ByteConversion.Convert(qualiSize, EnumList.ByteType.Byte, EnumList.ByteType.MegaByte);
                                q_info.TenderFileSize = qualiSize.ToString("0.00") + "M";
                            }

                            q_info.BidtenderDiscount = "-";
                            q_info.EncryptState = "-";
                            tender_list.Add(q_info);
                        }
                        #endregion
                    }

                    TenderFileInfo info = new TenderFileInfo();
                    tmp = packgroup["Proj_Items_Id"];
                    // An empty DataRow field comes back as DBNull, whose ToString is an empty
                    // string, so empty fields show as blanks.
                    info.PackgroupID = (tmp == null ? "" : tmp.ToString());
                    proj_items_list.Add(info.PackgroupID);
                    packgroupnotmp = packgroup["PackGroup_No"];
                    info.PackgroupNo = (packgroupnotmp == null ? "" : packgroupnotmp.ToString());
                    packgroupnametmp = packgroup["PackGroup_Nm"];
                    info.PackgroupName = (packgroupnametmp == null ? "" : packgroupnametmp.ToString());

                    discounttmp = packgroup["BidTender_Discount"];
                    info.BidtenderDiscount = (discounttmp == null ? "" : discounttmp.ToString());
                    encryptstate = packgroup["EncryptState"];
                    info.EncryptState = (encryptstate == null ? "" : encryptstate.ToString());

                    // Each group's tender file is "<Proj_Items_Id>.doc" directly in the root
                    // folder, for example "root\ABC.doc".
                    fileNameTmp = string.Format("{0}.doc", info.PackgroupID);
                    FileInfo fileInfo = new FileInfo(currentTenderRootPath + fileNameTmp);
                    if (fileInfo.Exists)
                    {
                        info.TenderFileName = fileNameTmp;
                        double fileSize = fileInfo.Length;
                        fileSize = ByteConversion.Convert(fileSize, EnumList.ByteType.Byte, EnumList.ByteType.MegaByte);
                        info.TenderFileSize = fileSize.ToString("0.00") + "M";
                    }

                    tender_list.Add(info);

                    // Marks that the first pass is done, so the extra row is added only once.
                    i = 1;
                }
                #endregion

                // Binding the new list replaces all rows, so every checkbox starts cleared.
                gvPackgroup.DataSource = tender_list;

                for (int j = 0; j < gvPackgroup.Rows.Count; j++)
                {
                    // Rows whose state text is "已加密" are shaded light green.
                    if (gvPackgroup.Rows[j].Cells["c_encryptstate"].Value.ToString().Trim().Equals("已加密"))
                    {
                        gvPackgroup.Rows[j].Cells["c_encryptstate"].Style.BackColor = Color.LightGreen;
                    }
                }
                gvPackgroup.Refresh();

            }
            catch (Exception ex)
            {
                // Failures are only logged. No message is shown, and the grid keeps whatever was
                // bound before the error.
                TextLog.Instance.WriteDebugLog(ex.Message);
            }
        }

        #endregion 加载数据

        #region 窗体做初始化 + void Init(List<string> packgroupIdlist)

        /// <summary>
        /// 窗体做初始化
        /// </summary>
        /// <param name="packgroupIdlist"></param>
        public void Init(List<string> packgroupIdlist)
        {
            // When the "encrypt" parameter is false, the encrypt button is disabled and the pause,
            // submit and export buttons are enabled. When it is true nothing changes. bool.Parse
            // throws for any text other than "true" or "false".
            if (!bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
            {
                button1.Enabled = false;
                btnPause.Enabled = true;
                btnSubmit.Enabled = true;
                button2.Enabled = true;
            }
        }

        #endregion 窗体做初始化

        #region 表格点击事件 + void gvPackgroup_CellClick(object sender, DataGridViewCellEventArgs e)

        void gvPackgroup_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            #region
            // Header cells report -1 for their row or column index.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            BLL_T_4_BidTender_Discount bll_d = new BLL_T_4_BidTender_Discount();

            // This root has no trailing separator. LoadPurchaseFile adds one between folder and
            // file name.
            string currentTenderRootPath = string.Format("{0}\\{1}\\{2}\\{3}",
                  AppDomain.CurrentDomain.BaseDirectory,
                        "G03",
                  UserInfo.myUser.UID,
                   projectID).Replace('\\', Path.DirectorySeparatorChar);

            string qualification_path = string.Format("{0}\\{1}\\{2}\\",
                   currentTenderRootPath,
                   t_projectNm,
                   new BidDirSetting().QualificationFileName).Replace('\\', Path.DirectorySeparatorChar);

            // The clicked row's ID decides which folder holds its document.
            string packgroupID = gvPackgroup.Rows[e.RowIndex].Cells[c_PackgroupID.Index].Value.ToString();

            DataGridViewColumn dgvc = gvPackgroup.Columns[e.ColumnIndex];

            string discountstate = string.Empty;
            string discount = string.Empty;
            string discountinfoid = string.Empty;
            string totalencrypt = string.Empty;
            string tempencrypt = string.Empty;

            // Only button columns act. They are told apart by their ToolTipText.
            if (dgvc is DataGridViewButtonColumn)
            {
                if (dgvc.ToolTipText.Equals("加盖印章"))//加盖印章操作
                {
                    // The extra row's ID equals the configured qualification or framework file
                    // name, which maps it to that folder. Every other ID maps to the tender root.
                    if (packgroupID.Equals(quaFileName))
                    {
                        LoadPurchaseFile(qualification_path, packgroupID + ".doc");
                    }
                    else if (packgroupID.Equals(frmFileName))
                    {
                        LoadPurchaseFile(fram_path, packgroupID + ".doc");
                    }
                    else
                    {
                        LoadPurchaseFile(currentTenderRootPath, packgroupID + ".doc");
                    }
                }
                else if (dgvc.ToolTipText.Equals("撤销加密"))//撤销加密操作
                {
                    if (MessageBox.Show("您正在进行撤销加密操作，是否继续？", "撤销加密", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }

                    // Single quotes are doubled so that an ID containing one stays inside its
                    // quoted literal in the filter text.
                    DataSet ds = bll_d.GetList(string.Format("Proj_Id = '{0}' and Proj_Items_Id = '{1}'", projectID.Replace("'", "''"), packgroupID.Replace("'", "''")));
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        discountstate = ds.Tables[0].Rows[0]["EncryptState"].ToString();
                        discount = ds.Tables[0].Rows[0]["BidTender_Discount"].ToString();
                        totalencrypt = ds.Tables[0].Rows[0]["BidTender_Total_Encrypt"].ToString();
                        tempencrypt = ds.Tables[0].Rows[0]["Bidtender_Temp_Encrypt"].ToString();
                        discountinfoid = ds.Tables[0].Rows[0]["Discount_Info_Id"].ToString();

                        //未加密时不能操作
                        if (!discountstate.Equals("0"))
                        {
                            // This code treats EncryptState "0" as encrypted, so any other state
                            // ends with this warning.
                            MessageBox.Show("不能对未加密的数据进行此操作！", "撤销加密", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        //已加密状态下，优惠率为0、密文有值、明文有值时撤销操作
                        else if (discount.Equals("0") && !string.IsNullOrEmpty(totalencrypt) && !string.IsNullOrEmpty(tempencrypt))
                        {
                            // Bidtender_Temp_Encrypt holds the Base64 of the plain discount
                            // written by Basepencrypt. Decoding with the same Encoding.Default
                            // restores it, so "NQ==" gives back "5". UpdateRevoke stores that
                            // value; only on success is a message shown and the grid reloaded.
                            byte[] outputb = System.Convert.FromBase64String(tempencrypt);
                            discount = Encoding.Default.GetString(outputb);

                            if (bll_d.UpdateRevoke(projectID, packgroupID, discountinfoid, discount))
                            {
                                MessageBox.Show("操作成功！", "撤销加密", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                LoadIni();
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region 加载标书 + void LoadPurchaseFile(string _filePath, string _fileName)
        /// <summary>
        /// 加载标书
        /// </summary>
        /// <param name="_filePath"></param>
        /// <param name="_fileName"></param>
        void LoadPurchaseFile(string _filePath, string _fileName)
        {
            // Returns silently if either the folder or the file name is empty. Otherwise it joins
            // them and opens a modal viewer, which the using block disposes after it closes.
            string fileName = string.Empty;
            string filePath = string.Empty;
            string dstPath = string.Empty;
            if (!string.IsNullOrEmpty(_fileName))
                fileName = _fileName;
            else
                return;
            if (!string.IsNullOrEmpty(_filePath))
                filePath = _filePath;
            else
                return;

            dstPath = string.Format("{0}\\{1}",
                       filePath,
                       fileName).Replace('\\', Path.DirectorySeparatorChar);
            using (FrmViewBidTenderFile frm = new FrmViewBidTenderFile(dstPath))
                frm.ShowDialog();
        }
        #endregion
        #region SFTP执行后返回进度 private void sftp_OnceComplete(object sender, EventArgs e)

        /// <summary>
        /// SFTP执行后返回进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sftp_OnceComplete(object sender, TELDARA.ARGS.TArgs<string> e)
        {
            try
            {
                // Raised from the upload worker thread. Invoke runs the update on the UI thread
                // and blocks until it finishes.
                this.Invoke(new ThreadStart(() =>
                {
                    // Advances the bar by one per event. maxValue is a double, so the division is
                    // not integer: 1 of 3 gives 33.333…, rounded to 33.33%.
                    int currentValue = ++pb.Value;

                    double maxValue = pb.Maximum;
                    double rateV = currentValue / maxValue * 100;
                    double rateVv = Math.Round(rateV, 2);
                    // Arg1 names the item just transferred.
                    labName.Text = e.Arg1.ToString();
                    labSchedule.Text = string.Format("{0}%", rateVv.ToString());
                }
                ));
            }
            catch (Exception ex)
            {
                // The failure is logged and then thrown again.
                ZENROVIALog.Info("SetValue:" + ex.Message);
                throw new Exception(ex.Message);
            }
        }
        #endregion SFTP执行后返回进度

        #region 设置进度条长度 void SetProcessMaxValue(int max)

        /// <summary>
        /// 设置进度条长度
        /// </summary>
        /// <param name="max"></param>
        void SetProcessMaxValue(int max)
        {
            // Resets the bar to zero before setting the new maximum. Invoke lets this run from any
            // thread. With two tender files plus the framework copy, SubmitFileForPackagegroup
            // passes 3.
            this.Invoke(new ThreadStart(() =>
            {
                pb.Value = 0;
                pb.Maximum = max;
            }
           ));
        }

        #endregion 设置进度条长度

        #region 提交数据 void SubmitData(string parh)

        /// <summary>
        /// 提交数据
        /// </summary>
        void SubmitData(string parh)
        {
            // Runs after the upload finishes, called from the worker's completion handler. parh is
            // the project folder with a trailing separator, so appending a dic_file key gives the
            // local file path.
            string filePath = parh;
            try
            {
                List<T_4_Attach_Files> attach_list = new List<T_4_Attach_Files>();
                IList<string> busInfoIds = new List<string>();

                string tmp_id;
                string strFile;
                string uploadFileName;
                foreach (KeyValuePair<string, string> list in dic_file)
                {
                    // Strips the remote name down to its ID: "tmpABC.doc" gives "ABC", which
                    // becomes the attachment ID and the receipt number. For the framework entry
                    // the value is the hexadecimal pact ID, which contains neither "tmp" nor
                    // ".doc", so tmp_id equals the pact ID.
                    tmp_id = list.Value.Replace("tmp", "").Replace(".doc", "");
                    strFile = Path.GetFileName(list.Key);
                    uploadFileName = list.Value;
                    T_4_Attach_Files attach = new T_4_Attach_Files();
                    attach.UUID = Guid.NewGuid().ToString().Replace("-", "");
                    attach.Attach_Id = tmp_id;
                    attach.File_Name = uploadFileName;
                    attach.File_Type = "01";//投标文件类型
                    int fileSize = 0;
                    // Size of the local file in bytes. It stays 0 when the file is missing.
                    if (File.Exists(filePath + list.Key))
                    {
                        using (FileStream fs = new FileStream(filePath + list.Key, FileMode.Open))
                        {
                            fileSize = Convert.ToInt32(fs.Length.ToString());
                        }
                    }
                    attach.File_Size = fileSize;
                    attach.Est_Date = DateTime.Now;
                    attach.Est_Person_Id = UserInfo.myUser.UID;
                    attach.File_Path = filePath;

                    //投标文件ID作为经济体ID；框架协议文件ID作为业务ID
                    if (strFile.Equals(publicFileName))
                    {
                        // For the framework entry, the pact ID is both the business ID and the
                        // added business ID. The uploaded name is registered through the web
                        // service.
                        attach.Business_Id = publicFileName;
                        busInfoIds.Add(publicFileName);

                        #region SetFileToAttachtable

                        bool flag = ZENROVIA.CommClass.JavaWebService.SetFileToAttachtable(tmp_id, uploadFileName);

                        #endregion

                    }
                    else if (strFile.Replace(".doc", "").Equals(q_file_id))
                    {
                        // Files whose stem equals this submission's q_file_id update the
                        // supplier's qualification file ID and add a receipt line.
                        Dictionary<string, string> dic_tmp = selectPackgroup_p[strFile];
                        foreach (KeyValuePair<string, string> tmp in dic_tmp)
                        {
                            attach.Business_Id = tmp_id;
                            busInfoIds.Add(tmp_id);
                            if (bll_Sign.UpdateQualificationFileID(projectID, supplyID, tmp_id))
                            {
                                contentMsg_c += string.Format("【{0}】，回执编号：{1} \r\n", tmp.Value, tmp_id);
                            }
                        }
                    }
                    else
                    {
                        // Every other file is a package-group tender. Its entry in
                        // selectPackgroup_p gives the group whose sign record is updated. A file
                        // with no entry throws KeyNotFoundException, and the outer catch hides the
                        // overlay and logs it. Each successful update appends a line such as
                        // "【name】，回执编号：ABC".
                        Dictionary<string, string> tmp_Dic = selectPackgroup_p[strFile];
                        foreach (KeyValuePair<string, string> tmp in tmp_Dic)
                        {
                            attach.Business_Id = tmp.Key;
                            busInfoIds.Add(tmp.Key);
                            if (bll_Sign.Update(tmp_id, projectID, tmp.Key))
                            {
                                contentMsg_c += string.Format("【{0}】，回执编号：{1} \r\n", tmp.Value, tmp_id);
                            }
                        }
                    }
                    // One attachment row per uploaded file. Business_Id is the key of the single
                    // entry in the file's group dictionary.
                    attach_list.Add(attach);
                }
                Thread.Sleep(1000);
                #region 新增投标附件信息
                BLL_T_4_Attach_Files attach_bll = new BLL_T_4_Attach_Files();
                attach_bll.Delete();
                attach_bll.Add(attach_list);
                #endregion 新增投标附件信息

                #region 更新标书表
                // Adds the business IDs to m_UploadXml. This must come before
                // SubmitDataForPackagegroup, which sends the XML's current contents.
                m_UploadXml.AddTenderFile(projectID, busInfoIds);
                #endregion 更新标书表

                #region 把数据传送到远程服务器
                bool isSetPackGroup = SubmitDataForPackagegroup();
                #endregion
                // The overlay is hidden before the receipt dialog opens.
                _layer.HideOpaqueLayer();
                #region 提示文字

                string[] tabInfo = currentTabPage;

                // tabInfo[3] is the project number. The receipt lines gathered in contentMsg_c are
                // appended after it.
                contentMsg_p = string.Format("您已经对项目编号为[{0}]的项目中，包组名称为：\r\n", tabInfo[3]);

                contentMsg_p += string.Format("{0}" + "的包组进行了投标，且系统已经收到您上传的投标文件。", contentMsg_c);

                #region 回执文件保存
                try
                {
                    // The receipt is written to "tbhz.txt" in the project folder and overwritten
                    // on every submission. A write failure is only logged, and the finally block
                    // still shows the message.
                    WriteTxt(string.Format("{0}\\{1}\\{2}\\{3}\\{4}", AppDomain.CurrentDomain.BaseDirectory,
                      "G03",
                    UserInfo.myUser.UID.Trim(),
                    projectID,
                    "tbhz.txt").Replace('\\', Path.DirectorySeparatorChar), contentMsg_p);
                }
                catch (Exception ex)
                {
                    TextLog.Instance.WriteDebugLog(ex.Message);
                }
                finally
                {
                    #region GUI Control
                    // Invoke keeps the dialog, the reload and the button change on the UI thread.
                    // After the reload all checkboxes are cleared and the submit button is
                    // disabled.
                    this.Invoke(new ThreadStart(() =>
                    {
                        FrmMessage m_FrmMessage = new FrmMessage(contentMsg_p, projectID);
                        m_FrmMessage.ShowDialog();
                        LoadIni();
                        btnSubmit.Enabled = false;
                    }));
                    #endregion
                    // Cleared so the next submission's receipt starts empty.
                    contentMsg_p = string.Empty;
                    contentMsg_c = string.Empty;
                }
                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                // Any failure in the steps above hides the overlay and is logged, with no message
                // to the user.
                _layer.HideOpaqueLayer();
                TextLog.Instance.WriteDebugLog("EndSet:" + ex.Message);
            }
        }

        #endregion 提交数据

        #region 设置框架协议 void SetFramework(IList<string> packageGroupIDs)

        /// <summary>
        /// 设置框架协议
        /// </summary>
        void SetFramework(IList<string> packageGroupIDs)
        {
            // Replaces the project's pact record, copies the framework document into the project
            // folder under the new pact ID, and adds that file to dic_file for upload. When the
            // project is not found, nothing happens. When an existing pact cannot be deleted, it
            // returns and the upload goes ahead without a framework file.
            BLL_T_4_Proj_Info proj_bll = new BLL_T_4_Proj_Info();
            BLL_T_4_Attach_Files attach_bll = new BLL_T_4_Attach_Files();
            T_4_Proj_Info proj_info = proj_bll.GetProjInfoByProjId(projectID);
            if (proj_info != null)
            {
                BLL_T_4_BidTender_Sign sign_bll = new BLL_T_4_BidTender_Sign();
                // sign_list[0] provides the supplier ID and name, so GetModel must return at least
                // one sign record for these groups.
                IList<T_4_BidTender_Sign> sign_list = sign_bll.GetModel(projectID, packageGroupIDs);
                T_4_Pact pact_info = new T_4_Pact();
                BLL_T_4_Pact pact_bll = new BLL_T_4_Pact();
                if (pact_bll.GetModel(string.Empty, projectID) != null)
                {
                    if (!pact_bll.DeleteByProjId(projectID))
                    {
                        return;
                    }
                }

                // A 32-character hexadecimal GUID cut to its first 30 characters. The same value
                // names the copied file and becomes publicFileName and the dic_file key and value.
                pact_info.Pact_Id = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30);
                pact_info.Proj_Id = projectID;
                pact_info.Agent_Id = proj_info.Create_Org_Id;
                pact_info.UUID = Guid.NewGuid().ToString().Replace("-", "");
                pact_info.Pact_Supply_Id = sign_list[0].Supply_Id;
                pact_info.Pact_Supply_Nm = sign_list[0].Supply_Nm;

                pact_bll.Add(pact_info);

                string temp_dirBase = string.Format("{0}\\{1}\\{2}\\{3}\\",
                      AppDomain.CurrentDomain.BaseDirectory,
                          "G03",
                      UserInfo.myUser.UID.Trim(),
                      projectID).Replace('\\', Path.DirectorySeparatorChar);

                string framework_path = string.Format("{0}\\{1}\\{2}\\{3}\\{4}\\{5}",
                     AppDomain.CurrentDomain.BaseDirectory,
                         "G03",
                     UserInfo.myUser.UID.Trim(),
                     projectID,
                        proj_info.Proj_Nm,
                     "框架协议文件").Replace('\\', Path.DirectorySeparatorChar);

                // The copy keeps no extension; the destination is "<project folder>\<pact ID>".
                CopyFileMethod(framework_path, temp_dirBase, pact_info.Pact_Id);
                publicFileName = pact_info.Pact_Id;

                dic_file.Add(pact_info.Pact_Id, pact_info.Pact_Id);
            }
        }

        #endregion 设置框架协议

        #region 拷贝文件方法 + void CopyFileMethod(string _path_old,string _path_new,string _file_id)

        /// <summary>
        /// 拷贝文件方法
        /// </summary>
        /// <param name="_path_old"></param>
        /// <param name="_path_new"></param>
        void CopyFileMethod(string _path_old, string _path_new, string _file_id)
        {
            // Picks the first ".doc" file whose name has no "~". GetFiles does not fix the order,
            // so with several candidates any one of them may be copied. A missing folder makes
            // GetFiles throw, and the exception reaches btnSubmit_Click's catch, which shows the
            // message.
            DirectoryInfo dir_old = new DirectoryInfo(_path_old);
            FileInfo[] fileinfo = dir_old.GetFiles();
            string file_name_old = string.Empty;
            foreach (FileInfo info in fileinfo)
            {
                if (info.Extension.Equals(".doc") && !info.Name.Trim().Contains("~"))
                {
                    file_name_old = info.FullName;
                    break;
                }
            }

            // File.Exists is false for the empty default name, so when no file matched the problem
            // is only logged and nothing is copied.
            if (File.Exists(file_name_old))
            {
                FileInfo finfo = new FileInfo(file_name_old);
                finfo.CopyTo(_path_new + _file_id, true);
            }
            else
            {
                TextLog.Instance.WriteDebugLog("复制文件出错，没有找到要复制的文件！");
            }
        }

        #endregion 拷贝文件方法

        #region 明文上传到数据库方法 - bool SubmitDataForPackagegroup()

        /// <summary>
        /// 明文上传到数据库方法
        /// </summary>
        /// <returns></returns>
        bool SubmitDataForPackagegroup()
        {
            // Sends the accumulated XML to the web service only when it is not empty. Returns true
            // only when the service answers "01".
            bool setOk = false;

            ZENROVIALog.Info("投标文件按包组上传表中数据");
            ZENROVIALog.Debug(m_UploadXml.InnerXmlString);
            if (!string.IsNullOrEmpty(m_UploadXml.InnerXmlString))
            {
                setOk = ((JavaWebService.SetData(this.m_UploadXml.InnerXmlString) == "01") ? true : false);
            }
            return setOk;
        }

        #endregion

        #region 更新开标列表

        /// <summary>
        /// Encrypts the discount of each selected group's record. The envelope goes into
        /// BidTender_Total_Encrypt, the Base64 plain copy into Bidtender_Temp_Encrypt (which revoke
        /// reads), and the discount is set to "0". An empty envelope stops the loop and leaves
        /// groups already processed encrypted. It returns isEncryptSuccess, which button1_Click
        /// reset to true.
        /// </summary>
        bool UpdateOpenList(IList<string> packgroupID)
        {
            BLL_T_4_BidTender_Discount bll_d = new BLL_T_4_BidTender_Discount();

            IList<T_4_BidTender_Discount> ls_d = bll_d.GetModel(projectID, packgroupID);

            string eninfo = string.Empty;
            string discount = string.Empty;
            string enDiscount = string.Empty;

            T_4_BidTender_Discount model_d = new T_4_BidTender_Discount();
            for (int i = 0; i < ls_d.Count; i++)
            {
                model_d = null;
                model_d = ls_d[i];
                if (model_d.BidTender_Discount == "0")//不处理，当优惠率为0时可认为标书已加密
                {
                    continue;
                }

                // For a discount of "5", Basepencrypt gives "NQ==" and EncryptEnvelopStr gives the
                // envelope. An empty envelope counts as failure.
                discount = EncryptEnvelopStr(model_d.BidTender_Discount);
                enDiscount = Basepencrypt(model_d.BidTender_Discount);

                eninfo = model_d.BidTender_Discount;
                if (!string.IsNullOrEmpty(discount))
                {
                    model_d.BidTender_Total_Encrypt = discount;
                    model_d.BidTender_Discount = "0";

                    model_d.Bidtender_Temp_Encrypt = enDiscount;

                    bll_d.UpdateBidTenderDiscount(model_d);
                    TextLog.Instance.WriteDebugLog(string.Format("将包组品目 {0} 的优惠率 {1} 加密成功！", model_d.Item_No, eninfo));
                }
                else
                {
                    isEncryptSuccess = false;
                    tEncryptErrorMessage = "证书初始化失败";
                    break;
                }
            }
            return isEncryptSuccess;
        }

        /// <summary>
        /// 记录Ukey证书序列号
        /// </summary>
        /// <returns></returns>
        bool UpdateCertNo()
        {
            // Reads the key's certificate information through JITDHelperEx and stores it on the
            // sign record for this project and supplier. A false result sets the failure text that
            // the completion handler shows.
            string ukNo = new JITDHelperEx("MY", "SC", "", 1).GetCertInfo("SC", 2, "");
            bool result = true;

            if (bll_Sign == null)
            {
                bll_Sign = new BLL_T_4_BidTender_Sign();
            }

            result = bll_Sign.UpdateCertNo(projectID, supplyID, ukNo);
            if (!result)
            {
                tEncryptErrorMessage = "记录Ukey序列号出错！";
            }

            return result;
        }

        /// <summary>
        /// 加密时用
        /// </summary>
        /// <returns></returns>
        string Basepencrypt(string _discount)
        {
            // Base64 encoding of the Encoding.Default bytes. It is reversible without any key: "5"
            // becomes "NQ==".
            string discount = string.Empty;
            byte[] bytes = Encoding.Default.GetBytes(_discount);
            discount = System.Convert.ToBase64String(bytes);  //按照base64格式进行编码
            return discount;
        }

        string EncryptEnvelopStr(string str)
        {
            // Creates a new helper on every call and returns its envelope string for str.
            JITDHelperEx helper = new JITDHelperEx("MY", "SEC", "", 1);
            return helper.EncryptEnvelopStr(str);
        }

        #endregion 更新开标列表

        #region 加密按钮事件 + void button1_Click(object sender, EventArgs e)

        private void button1_Click(object sender, EventArgs e)
        {
            // Reads the checked rows after committing any pending checkbox edit. With none
            // checked, only a warning is shown.
            IList<string> packgroupList = SelectPackGroupList();
            t_flag = false;
            if (packgroupList == null || packgroupList.Count <= 0)
            {
                MessageBox.Show("请选择包组进行加密！", "优惠率加密", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (DialogResult.OK != MessageBox.Show("加密时，请确保只插入了一把Ukey！\r\n否则会影响后续开标解密操作！", "优惠率加密", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                {
                    return;
                }

                // The button stays disabled until the worker's completion handler or the cancel
                // path below enables it again.
                button1.Enabled = false;
                Dictionary<string, string> dicSelPackgroup = new Dictionary<string, string>();
                // Keys are "<number>_<name>", for example "3_Desks", mapped to that row's
                // discount. The confirmation dialog lists them.
                dicSelPackgroup = getDcList();

                #region 加入“加密”确认界面
                EncryConfirm frm = new EncryConfirm(dicSelPackgroup);
                frm.GetFlag += new EventHandler<TELDARA.ARGS.TArgs<bool>>(GetFlag);
                frm.ShowDialog();
                if (t_flag)
                {
                    myOpaqueLayer1.Enabled = true;
                    myOpaqueLayer1.Visible = true;
                    // Reset so that the completion handler reports only this run.
                    isEncryptSuccess = true;
                    tEncryptErrorMessage = string.Empty;
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(DoEnvelope);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
                    // DoEnvelope runs off the UI thread. Worker_RunWorkerCompleted then reports
                    // the result, reloads the grid and re-enables the button.
                    worker.RunWorkerAsync(this);
                }
                else
                {
                    LoadIni();
                    myOpaqueLayer1.Enabled = false;
                    myOpaqueLayer1.Visible = false;
                    button1.Enabled = true;
                }
                #endregion
            }
        }

        #endregion 加密按钮事件

        #region 导出按钮事件 + void button2_Click(object sender, EventArgs e)

        /// <summary>
        /// Copies the checked rows' documents to a chosen folder under readable names. Project code
        /// and supplier name come from the database.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string tmp_name = string.Empty;
            string save_file_name = string.Empty;
            string projecId = string.Empty;
            string file_name = string.Empty;
            string source_file_name = string.Empty;
            string save_path = string.Empty;
            Dictionary<string, int> packGroup_s = selPackGroupList();

            if (packGroup_s == null || packGroup_s.Count <= 0)
            {
                MessageBox.Show("请选择包组进行导出！");
                return;
            }

            // ptInfo and sign_info provide the project code and supplier name used in the saved
            // file names.
            T_4_Proj_Info ptInfo = new BLL_T_4_Proj_Info().GetProjByProjectID(projectID);

            T_4_BidTender_Sign sign_info = bll_Sign.GetModelByProjId(projectID, supplyID);


            // Cancelling the folder dialog exports nothing.
            if (DialogResult.OK != folderBrowserDialog1.ShowDialog())
                return;
            try
            {

                foreach (KeyValuePair<string, int> info in packGroup_s)
                {
                    projecId = info.Key;

                    // Cells 1 and 2 hold the package group number and name. A number of "-" marks
                    // the framework or qualification row.
                    string itemNo = gvPackgroup.Rows[info.Value].Cells[1].Value.ToString();
                    string packGroupName = gvPackgroup.Rows[info.Value].Cells[2].Value.ToString();

                    if (!itemNo.Equals("-"))
                    {
                        file_name = string.Format("{0}\\{1}\\{2}\\{3}\\{4}.doc", AppDomain.CurrentDomain.BaseDirectory,
                                                 "G03",
                                                    UserInfo.myUser.UID,
                                                    projectID,
                                                    projecId).Replace('\\', Path.DirectorySeparatorChar);

                        // For project code "P01", number "3", group "Desks" and supplier "S", the
                        // name is "P01_（3）Desks_S_投标文件.doc".
                        save_file_name = ptInfo.Intra_Proj_Code + "_（" + itemNo + "）" + packGroupName + "_" + sign_info.Supply_Nm + "_投标文件.doc";
                    }
                    else
                    {
                        // The extra row's document is looked up by name in the framework folder.
                        file_name = Path.Combine(fram_path, packGroupName + ".doc");
                        save_file_name = packGroupName + ".doc";
                    }
                    save_path = folderBrowserDialog1.SelectedPath;
                    if (!Directory.Exists(save_path))
                    {
                        Directory.CreateDirectory(save_path);
                    }

                    // Overwrites existing files. Any failure ends the loop with one failure
                    // message, and files already copied stay in place.
                    File.Copy(file_name, Path.Combine(save_path, save_file_name), true);
                }
                MessageBox.Show("导出成功！", "投标文件导出", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception)
            {
                MessageBox.Show("导出失败！");
            }
        }

        #endregion 导出按钮事件

        #region 提交按钮事件 + void btnSubmit_Click(object sender, EventArgs e)

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            t_flag = false;
            try
            {
                foreach (DataGridViewRow r in gvPackgroup.Rows)
                {
                    // A row without a tender file has no size and counts as 0.
                    if (Convert.ToDouble((r.Cells["c_Tenderfilesize"].Value as string)?.Replace("M", "")) > Convert.ToDouble(SysConfig.GetSystemParamByName("TenderFileSizeMax")))
                    {
                        MessageBox.Show(string.Format("包组【{0} - {1}】的投标文件过大，无法提交！\r\n投标文件最大不得超过 {2} M！",
                            r.Cells["c_PackGroupNo"].Value.ToString(),
                            r.Cells["c_PackgroupName"].Value.ToString(),
                            SysConfig.GetSystemParamByName("TenderFileSizeMax")),
                            "提交投标文件",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                }

                IList<string> packgroupList = new List<string>();
                // When encryption is on, every checked group must have EncryptState "0". If 3
                // groups are checked but only 2 records are in state "0", submission is refused.
                if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
                {
                    packgroupList = SelectPackGroupList();

                    if (packgroupList == null || packgroupList.Count == 0)
                    {
                        MessageBox.Show("请选择包组进行提交！");
                        return;
                    }
                    BLL_T_4_BidTender_Discount bll_d = new BLL_T_4_BidTender_Discount();
                    List<T_4_BidTender_Discount> discount_list = bll_d.GetModel(projectID, packgroupList) as List<T_4_BidTender_Discount>;
                    List<T_4_BidTender_Discount> discount_l = discount_list.FindAll(p => p.EncryptState == "0");

                    if (discount_l == null || packgroupList.Count > discount_l.Count)
                    {
                        MessageBox.Show("选择提交时包含未加密的包组！如想提交，请先加密！", "投标提交", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                BidDirSetting setting = new BidDirSetting();


                // A fresh ID on each submit. SubmitData compares file stems with it to find the
                // qualification upload.
                q_file_id = Guid.NewGuid().ToString().Trim().Replace("-", "");
                //投标文件名及gvPackgroup行号
                if (dic_file.Count > 0)
                    dic_file.Clear();

                selectPackgroup_p.Clear();
                packageGroupIDs.Clear();

                string strMsg = string.Empty;

                // Throwing sends the text to the catch block's message box.
                if (gvPackgroup.Rows.Count < 1)
                    throw new Exception("无数据进行提交");

                for (int i = 0; i < gvPackgroup.Rows.Count; i++)
                {
                    object check_flag = gvPackgroup.Rows[i].Cells[0].Value;

                    bool result = (check_flag == null ? false : (bool)check_flag);

                    if (result)
                    {
                        string packgroupId = gvPackgroup.Rows[i].Cells["c_PackgroupID"].Value.ToString();

                        string packgroupName = gvPackgroup.Rows[i].Cells[2].Value.ToString();

                        // Cell 3 is the tender file name, which is null when no local file exists.
                        // The row is skipped and the reason is remembered; it is shown only if no
                        // row qualifies.
                        object file_name_T = gvPackgroup.Rows[i].Cells[3].Value;
                        if (file_name_T == null)
                        {
                            strMsg = "包组中没有标书文件";
                            continue;
                        }

                        string file_name = file_name_T.ToString();
                        if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
                        {
                            // With encryption on, "ABC.doc" becomes "ABC" + En_engy.
                            file_name = file_name.Split('.')[0] + En_engy;
                        }

                        Dictionary<string, string> file_idkey = new Dictionary<string, string>();
                        file_idkey.Add(packgroupId, packgroupName);
                        // Adding a file name that is already present throws, and the catch block
                        // shows the error.
                        selectPackgroup_p.Add(file_name, file_idkey);
                        packageGroupIDs.Add(packgroupId);
                    }
                }

                if (packageGroupIDs.Count > 0)
                {
                    if (OperaType == "check")
                    {
                        // In check mode a summary dialog must be confirmed through GetFlag before
                        // anything is uploaded.
                        FrmSubmmit frm = new FrmSubmmit(GetSubmmitDataList(), t_list, packageGroupIDs);
                        frm.GetFlag += new EventHandler<TELDARA.ARGS.TArgs<bool>>(GetFlag);
                        frm.ShowDialog();
                        if (!t_flag) return;
                    }
                    // Returns as soon as the upload worker starts. The rest of the submission runs
                    // in the worker's completion handler.
                    SubmitFileForPackagegroup(packageGroupIDs);
                }
                else
                {
                    if (string.IsNullOrEmpty(strMsg))
                        strMsg = "请选择包组提交";
                    throw new Exception(strMsg);
                }


            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                MessageBox.Show(ex.Message, "提示");
            }
        }

        #endregion 提交按钮事件

        //获取选中包组ID和表格行号
        #region 导出、删除等操作获得选中的包组 + Dictionary<string, int> selPackGroupList()

        /// <summary>
        /// 导出、删除等操作获得选中的包组
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, int> selPackGroupList()
        {
            // Maps each checked row's ID to its row index, which export uses to read the number
            // and name cells. Unlike SelectPackGroupList, it does not commit the current edit
            // first.
            Dictionary<string, int> tmp = new Dictionary<string, int>();
            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                object check_flag = gvPackgroup.Rows[i].Cells[0].Value;

                bool result = (check_flag == null ? false : (bool)check_flag);

                if (result)
                {
                    tmp.Add(gvPackgroup.Rows[i].Cells["c_PackgroupID"].Value.ToString(), i);
                }
            }

            return tmp;
        }

        #endregion 删除等操作获得选中的包组

        #region 获取选中包组 - public IList<string> SelectPackGroupList()
        /// <summary>
        /// 获取选中包组
        /// </summary>
        /// <returns></returns>
        public IList<string> SelectPackGroupList()
        {
            // Commits a checkbox that is still being edited, so a box just clicked is counted.
            if (gvPackgroup.IsCurrentCellDirty)
            {
                gvPackgroup.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            IList<string> tmp = new List<string>();
            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                object check_flag = gvPackgroup.Rows[i].Cells[0].Value;
                bool result = (check_flag == null ? false : (bool)check_flag);
                if (result)
                {
                    tmp.Add(gvPackgroup.Rows[i].Cells["c_PackgroupID"].Value.ToString());
                }
            }
            return tmp;
        }
        #endregion

        #region 获得包组编码对应优惠率 - Dictionary<string, string> getDcList()
        /// <summary>
        /// Builds the "&lt;number&gt;_&lt;name&gt;" to discount map for the encryption
        /// confirmation. Two checked rows with the same key would make Add throw.
        /// </summary>
        private Dictionary<string, string> getDcList()
        {
            Dictionary<string, string> tmp = new Dictionary<string, string>();
            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                object check_flag = gvPackgroup.Rows[i].Cells[0].Value;

                bool result = (check_flag == null ? false : (bool)check_flag);

                if (result)
                {
                    tmp.Add(gvPackgroup.Rows[i].Cells["c_PackGroupNo"].Value.ToString() + "_" + gvPackgroup.Rows[i].Cells["c_PackgroupName"].Value.ToString(), gvPackgroup.Rows[i].Cells["c_discount"].Value.ToString());
                }
            }

            return tmp;
        }
        #endregion

        #region 加密操作过程 + DoEnvelope(object sender, DoWorkEventArgs e)
        /// <summary>
        /// 加密操作过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DoEnvelope(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. When encryption is off it only hides the overlay and
            // leaves isEncryptSuccess as button1_Click set it.
            if (!bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
            {
                myOpaqueLayer1.Enabled = false;
                myOpaqueLayer1.Visible = false;
            }
            else
            {
                try
                {

                    IList<string> packgroupList = new List<string>();
                    // Reads the checked rows from the grid again instead of taking the list from
                    // button1_Click.
                    for (int i = 0; i < gvPackgroup.Rows.Count; i++)
                    {
                        object check_flag = gvPackgroup.Rows[i].Cells[0].Value;
                        bool result = (check_flag == null ? false : (bool)check_flag);

                        if (result)
                        {
                            packgroupList.Add(gvPackgroup.Rows[i].Cells["c_PackgroupID"].Value.ToString());
                        }
                    }

                    // On failure UpdateOpenList has already set isEncryptSuccess and the reason,
                    // so this only hides the overlay.
                    if (!UpdateOpenList(packgroupList)) //加密失败
                    {
                        myOpaqueLayer1.Enabled = false;
                        myOpaqueLayer1.Visible = false;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    myOpaqueLayer1.Enabled = false;
                    myOpaqueLayer1.Visible = false;
                    TextLog.Instance.WriteDebugLog("Ready Event:" + ex.Message);

                    // The exception text becomes the failure reason shown by the completion
                    // handler.
                    isEncryptSuccess = false;
                    tEncryptErrorMessage = ex.Message;
                }
            }
        }
        #endregion

        #region 提交操作报告 + Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)

        /// <summary>
        /// 提交操作报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoEnvelope. The certificate number is recorded only
            // after a successful encryption. Every path reloads the grid and re-enables the
            // encrypt button.
            if (isEncryptSuccess)
            {
                if (UpdateCertNo())
                {
                    MessageBox.Show("加密成功!", "投标文件加密", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
                else
                {
                    MessageBox.Show(string.Format("加密失败!\r\n失败原因：{0}！", tEncryptErrorMessage), "投标文件加密", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
            else
            {
                MessageBox.Show(string.Format("加密失败!\r\n失败原因：{0}！", tEncryptErrorMessage), "投标文件加密", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
            LoadIni();
            myOpaqueLayer1.Enabled = false;
            myOpaqueLayer1.Visible = false;
            button1.Enabled = true;

        }
        #endregion

        #region 文件上传服务器方法 + SubmitFileForPackagegroup(IList<string> packageGroupIDs)
        /// <summary>
        /// 文件上传服务器方法
        /// </summary>
        /// <param name="packageGroupIDs"></param>
        void SubmitFileForPackagegroup(IList<string> packageGroupIDs)
        {
            // Fills dic_file with each group's file and its new remote name and adds the framework
            // copy. It then shows the overlay, sizes the progress bar and starts the upload
            // worker.
            string temp_dir = string.Format("{0}\\{1}\\{2}\\{3}\\",
                     AppDomain.CurrentDomain.BaseDirectory,
                         "G03",
                    UserInfo.myUser.UID.Trim(),
                    projectID).Replace('\\', Path.DirectorySeparatorChar);

            foreach (string strGpid in packageGroupIDs)
            {
                string strFile = strGpid + ".doc";

                if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
                {
                    // With encryption on, the extension is replaced by En_engy, so "ABC.doc"
                    // becomes "ABC.doc". If that file is missing, the method stops before anything
                    // is uploaded or the overlay appears.
                    strFile = strFile.Substring(0, strFile.LastIndexOf('.')) + En_engy;

                    if (!File.Exists(Path.Combine(temp_dir, strFile)))
                    {
                        MessageBox.Show("未能找到加密文件！");
                        return;
                    }
                }
                // Each local file is listed once. Its value is the remote name "tmp<uuid>.doc"
                // built from a web-service UUID.
                if (!dic_file.ContainsKey(strFile))
                    dic_file.Add(strFile, string.Format("tmp{0}.doc", JavaWebService.GetUUID()));
            }

            // Runs before the progress maximum is set, so the count includes the framework file.
            SetFramework(packageGroupIDs);

            try
            {
                _layer.ShowOpaqueLayer();
                SetProcessMaxValue(dic_file.Count);

                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(WorkUploadFiles);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkUploadFiles_RunWorkerCompleted);
                // WorkUploadFiles uploads on a worker thread, and
                // WorkUploadFiles_RunWorkerCompleted then calls SubmitData.
                worker.RunWorkerAsync(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
                _layer.HideOpaqueLayer();
            }
        }
        #endregion

        #region 调用上传方法 WorkUploadFiles(object sender, DoWorkEventArgs e)
        /// <summary>
        /// 调用SFTP上传文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void WorkUploadFiles(object sender, DoWorkEventArgs e)
        {
            string temp_dir = string.Format("{0}\\{1}\\{2}\\{3}\\",
                     AppDomain.CurrentDomain.BaseDirectory,
                         "G03",
                       UserInfo.myUser.UID.Trim(),
                        projectID).Replace('\\', Path.DirectorySeparatorChar);
            // Uploads every dic_file entry from the project folder under its remote name. On
            // failure it shows a message, hides the overlay and sets e.Cancel, so the completion
            // handler skips SubmitData.
            if (!sft.UploadFiles(temp_dir, dic_file))
            {
                MessageBox.Show("SFTP文件提交失败！", "提示");
                _layer.HideOpaqueLayer();
                e.Cancel = true;
            }
        }
        #endregion

        #region 调用上传方法后提交文件路径信息 WorkUploadFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        /// <summary>
        /// 调用上传方法后提交文件路径信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void WorkUploadFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled is true when WorkUploadFiles set e.Cancel. In that case nothing is
            // recorded.
            if (e.Cancelled) return;
            string temp_dir = string.Format("{0}\\{1}\\{2}\\{3}\\",
                   AppDomain.CurrentDomain.BaseDirectory,
                          "G03", UserInfo.myUser.UID,
                          projectID).Replace('\\', Path.DirectorySeparatorChar);

            // The folder passed here ends with a separator, so SubmitData can append dic_file keys
            // to it.
            SubmitData(temp_dir);
        }
        #endregion

        #region 写入回执文件 void WriteTxt(string _path,string _mess)
        /// <summary>
        /// Creates the file, or truncates an existing one, and writes the text as Encoding.Default
        /// bytes.
        /// </summary>
        void WriteTxt(string _path, string _mess)
        {
            FileStream fs = new FileStream(_path, FileMode.Create);
            byte[] bytes = Encoding.Default.GetBytes(_mess);
            fs.Write(bytes, 0, bytes.Length);
            fs.Flush();
            fs.Close();
        }
        #endregion

        #region 获取选中包组的提交信息 - IList<string[]> GetSubmmitDataList()

        /// <summary>
        /// 获取选中包组的提交信息：项目ID、项目名称、包组编号、包组名称、包组ID
        /// </summary>
        /// <returns></returns>
        private IList<string[]> GetSubmmitDataList()
        {
            // One array per checked row, in the order the summary states. The project ID and name
            // come from the current tab's fields.
            IList<string[]> tmp = new List<string[]>();
            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                object check_flag = gvPackgroup.Rows[i].Cells[0].Value;

                bool result = (check_flag == null ? false : (bool)check_flag);

                if (result)
                {
                    string packgroupNo = gvPackgroup.Rows[i].Cells["c_PackGroupNo"].Value.ToString();
                    string packgroupName = gvPackgroup.Rows[i].Cells["c_PackgroupName"].Value.ToString();
                    string packgroupId = gvPackgroup.Rows[i].Cells["c_PackgroupID"].Value.ToString();
                    string[] info = new string[] { projectID, t_projectNm, packgroupNo, packgroupName, packgroupId };
                    tmp.Add(info);
                }
            }

            return tmp;
        }

        #endregion
    }
}
