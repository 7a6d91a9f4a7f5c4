/*
 * Lets a supplier tick package groups for a project and submit their bid files and data. Each
 * project becomes a tab. Selecting a tab moves the one shared p_Data panel into it, sets projectID
 * and reloads the grid. Submit first uploads each ticked package's local .doc and records a
 * receipt ID for it. It then sends XML for the uploaded packages only and deletes those packages'
 * local rows. Last it shows the receipts and reloads the grid.
 */
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Comm;
using Off_Line_Tools.DORRIZA.Cls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Off_Line_Tools.PubControl;
using System.Linq;
using System.IO;

namespace Off_Line_Tools.DORRIZA.Frm
{
    public partial class FrmSelectTenderFile : Form
    {
        /// <summary>
        /// These services are created once in the constructor and reused for every tab and submit.
        /// </summary>
        UploadXml m_UploadXml = null;
        BLL_T_3_BidTender_File bll_TenderFile = null;
        BLL_T_3_BidOpen_List bll_BidOpenList = null;

        /// <summary>
        /// 当前选中的项目ID
        /// </summary>
        string projectID = string.Empty;

        /// <summary>
        /// This holds the select-all state and is reset to false on every tab change.
        /// </summary>
        bool isSelect = false;

        public FrmSelectTenderFile(IList<string[]> projectInfoList)
        {
            InitializeComponent();

            // Each array is read as [0] the key passed to the table log, [1] the project ID and
            // [2] the tab caption.
            foreach (var item in projectInfoList)
            {
                TabPage tp = new TabPage();
                tp.Text = item[2];
                tp.Tag = item;
                tcProject.TabPages.Add(tp);
            }

            gvPackgroup.AutoGenerateColumns = false;

            if (bll_TenderFile == null) bll_TenderFile = new BLL_T_3_BidTender_File();
            if (bll_BidOpenList == null) bll_BidOpenList = new BLL_T_3_BidOpen_List();
            if (m_UploadXml == null) m_UploadXml = new UploadXml();
            // The tab handler is called directly so the first tab gets the panel and its rows. It
            // must run after the services above exist because it calls Load.
            if (tcProject.TabPages.Count > 0)
                tcProject_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Loads the tender-file rows for the current project and signed-in supplier. When none
        /// remain, it sets the project's table log entry to the enum's integer value.
        /// </summary>
        private void Load()
        {
            string tmp_supplierID = JavaWebService.getOrgIdByUserInfo();
            DataTable dt = bll_TenderFile.GetDataByProjIDAndSupplyID(projectID, tmp_supplierID);
            TabPage tp = tcProject.SelectedTab;
            string[] tmp_row = tp.Tag as string[];
            // An empty result means every package has been submitted or none existed, and either
            // one triggers the log update.
            if (dt.Rows.Count < 1)
                BLL_TableLog.UpdateTableLogState(XmlTableName.BidTender_File.ToString(), tmp_row[0], FinishIndustry.中标通知书.GetHashCode());


            gvPackgroup.DataSource = dt;
            gvPackgroup.Refresh();
        }

        // 切换选择状态
        private void gvPackgroup_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // 取到选择控制
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                // The grid is read-only, so the checkbox is toggled here by hand; a cell that was
                // never set is null and counts as unticked.
                object value = gvPackgroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                bool ret = value == null ? false : (bool)value;
                gvPackgroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !ret;
            }
        }

        /// <summary>
        /// 全选、全不选
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // The state is flipped first and then written to every row, so repeated clicks switch
            // between all ticked and all unticked.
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

        /// <summary>
        /// 按包组提交文件和数据
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Validation and failures are reported as exceptions and shown in the message box
            // below, which stops the submit at that point.
            try
            {
                //验证
                if (gvPackgroup.Rows.Count < 1) throw new Exception("无数据进行提交");
                Dictionary<string, string> dicPackage = new Dictionary<string, string>();
                Dictionary<string, string> dicMsgID = new Dictionary<string, string>();
                for (int i = 0; i < gvPackgroup.Rows.Count; i++)
                {
                    object value = gvPackgroup.Rows[i].Cells[0].Value;
                    bool ret = value == null ? false : (bool)value;
                    if (ret)
                    {
                        string packageID = gvPackgroup.Rows[i].Cells["c_PackgroupID"].Value.ToString();
                        string packageName = gvPackgroup.Rows[i].Cells["c_PackgroupName"].Value.ToString();
                        // A package ID that appears twice in the grid makes Add throw, which ends
                        // the submit with that error message.
                        dicPackage.Add(packageID, packageName);
                    }
                }
                if (dicPackage.Count > 0)
                {
                    // Files are uploaded first; dicMsgID then holds a receipt for each package
                    // whose file was uploaded, and only those packages are submitted below.
                    SubmitFileForPackagegroup(dicPackage.Keys.ToList(), ref dicMsgID);
                    // If nothing was uploaded, the submit stops here before any data is sent.
                    if (dicMsgID.Count == 0) throw new Exception("上传失败");
                    // This waits two seconds after the uploads before the data is sent.
                    Thread.Sleep(2000);//让文件先上传
                    #region 组xml并提交数据

                    // Only packages that got a receipt are added to the XML.
                    m_UploadXml.AddTenderFile(projectID, dicMsgID.Keys.ToList());
                    // If sending fails it throws, so the local rows below are not deleted, while
                    // the uploads, file deletions and UpdateModel calls have already happened.
                    SubmitDataForPackagegroup();

                    #endregion

                    #region 修改库
                    string supplierID = JavaWebService.getOrgIdByUserInfo();
                    TabPage tp = tcProject.SelectedTab;
                    string[] tmp_rWor = tp.Tag as string[];
                    string strShow = string.Format("您已经对[{0}]，", tmp_rWor[2]);
                    string tmp_SubmitMsg = string.Empty;
                    foreach (var item in dicPackage)
                    {
                        string tmp_MsgID;
                        if (!dicMsgID.TryGetValue(item.Key, out tmp_MsgID)) continue;
                        bll_TenderFile.DeleteModel(item.Key, supplierID);

                        bll_BidOpenList.DeleteModel(item.Key, supplierID);
                        // A package whose .doc was not found or not uploaded got no receipt, so it
                        // is skipped above and its local rows are kept.
                        tmp_SubmitMsg += string.Format("[{0}],回执编号:{1},", item.Value, tmp_MsgID);
                    }
                    // The trailing comma is removed; for example "[A],回执编号:1,[B],回执编号:2," ends as
                    // "...回执编号:2".
                    if (tmp_SubmitMsg.EndsWith(",")) tmp_SubmitMsg = tmp_SubmitMsg.Substring(0, tmp_SubmitMsg.Length - 1);
                    strShow += string.Format("{0}进行了投标，且系统已经收到您上传的投标文件.", tmp_SubmitMsg);
                    FrmMessage msg = new FrmMessage(strShow);
                    msg.ShowDialog();
                    #endregion

                    // Reloading drops the submitted packages from the grid and may trigger the
                    // table log update when no rows remain.
                    Load();
                }
                else throw new Exception("请选择包组提交");


            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "提示");
                return;
            }





        }

        /// <summary>
        /// 提交投标文件，按包组
        /// </summary>
        /// <param name="packageGroupIDs">包组集合</param>
        private void SubmitFileForPackagegroup(IList<string> packageGroupIDs, ref Dictionary<string, string> dicPackageInfo)
        {
            foreach (var item in packageGroupIDs)
            {
                byte[] file = null;
                // The local file is expected under the application folder in G03, then the user
                // name, then the project ID, and is named after the package ID with a .doc
                // extension.
                string zipFileName = string.Format("{0}\\{1}\\{2}\\{3}\\{4}.doc", AppDomain.CurrentDomain.BaseDirectory, "G03", UserInfo.myUser.UName, projectID, item);
                if (System.IO.File.Exists(zipFileName))
                {
                    using (System.IO.FileStream fsRead = new System.IO.FileStream(zipFileName, System.IO.FileMode.Open))
                    {
                        file = new byte[fsRead.Length];
                        // The whole file is read in one Read call into a buffer of the file's
                        // length.
                        fsRead.Read(file, 0, (int)fsRead.Length);
                    }
                    // The file is uploaded under a random name made of "tmp" plus a GUID with no
                    // dashes.
                    string tmpFileName = string.Format("tmp{0}.doc", Guid.NewGuid().ToString().Replace("-", ""));
                    string guid = JavaWebService.SetFile(tmpFileName, file);//文件上传
                    // An empty result leaves the local file in place and gives the package no
                    // receipt.
                    if (string.IsNullOrEmpty(guid))
                        continue;
                    // The local .doc is deleted only after the upload returned an ID.
                    System.IO.File.Delete(zipFileName);

                    // The receipt is the returned name without its extension; for example
                    // "abc.doc" gives "abc".
                    string msgId = Path.GetFileNameWithoutExtension(guid);
                    string supplierID = JavaWebService.getOrgIdByUserInfo();
                    bll_TenderFile.UpdateModel(projectID, item, supplierID, msgId);
                    // The receipt is put into the caller's dictionary, which btnSubmit_Click then
                    // uses to choose what to submit and delete.
                    dicPackageInfo.Add(item, msgId);

                    ZENROVIALog.Info("上传成功返回的标识：" + guid);
                }
            }
        }

        /// <summary>
        /// 提交数据
        /// </summary>
        private void SubmitDataForPackagegroup()
        {
            ZENROVIALog.Info("投标文件按包组上传表中数据");
            ZENROVIALog.Debug(m_UploadXml.InnerXmlString);

            // An empty XML string skips sending without an error.
            if (!string.IsNullOrEmpty(m_UploadXml.InnerXmlString))
            {
                // Any reply other than "01" is treated as a failure.
                if (JavaWebService.SetData(m_UploadXml.InnerXmlString) != "01")
                    throw new Exception("投标数据提交失败！");
            }
        }

        private void tcProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage tp = tcProject.SelectedTab;
            // A control has one parent, so adding the panel here takes it off the previously
            // selected tab.
            tp.Controls.Add(p_Data);
            p_Data.Dock = DockStyle.Fill;
            p_Data.Visible = true;
            string[] tmp_rWor = tp.Tag as string[];
            projectID = tmp_rWor[1];

            // The grid gets new rows whose checkbox cells are null, which the click and submit
            // code treat as unticked.
            Load();

            // 默认不选
            isSelect = false;
        }
    }
}
