/*
 * Hosts a tender-file editing control for the current project and drives the tender file from
 * loading through generation. The constructor builds the per-user working folder, the control and
 * the XML helpers. Load then resolves the project's pack groups into packs, extracting the
 * purchase-file archive when the unpacked file is missing, and hands the result to the control.
 * The Finish button saves any open Word document, checks each pack's bid-open and response-point
 * data, and starts a worker thread that generates the tender file and updates the project state.
 * Progress events from the control are marshalled back to the UI thread, and on exit the result is
 * reported through GetFlag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TELDARA.ARGS;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.ENUM;
using TELDARA.IO.FileDirectory;
using TELDARA.IO.Zip;
using TELDARA.LOG;
using TELDARA.OFFICE.MyWord;
using TELDARA.OFFICE.MyWord.Interface;
using TELDARA.XML;

using ZENROVIA.BLL;
using ZENROVIA.IBLL;
using ZENROVIA.CommClass;
using ZENROVIA.DAL;
using ZENROVIA.Model;
using ZENROVIA.Comm;
using ZENROVIA.Net;

using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.BELBELOR.Frm;
using Off_Line_Tools.RALSANO.Ctrl;
using Off_Line_Tools.RALSANO.Cls;

namespace Off_Line_Tools.RALSANO.Frm
{
    /// <summary>
    /// Word文档预览
    /// </summary>
    public partial class FrmShowWord : Form
    {
        #region 事件
        /// <summary>
        /// 页签控制显示
        /// </summary>
        public EventHandler<TArgs<bool>> GetFlag;
        #endregion

        #region 控件

        /// <summary>
        /// 底部容器
        /// </summary>
        private Panel p_Bottom;
        /// <summary>
        /// 顶部容器
        /// </summary>
        private Panel p_Top;
        /// <summary>
        /// 主容器
        /// </summary>
        private Panel p_Main;

        /// <summary>
        /// 右键菜单
        /// </summary>
        private ContextMenuStrip cms;
        /// <summary>
        /// 插入所有返回信息菜单
        /// </summary>
        private ToolStripMenuItem tsmInsetBidOpenData;
        /// <summary>
        /// 分割线
        /// </summary>
        private Label label1;
        /// <summary>
        /// 工具栏
        /// </summary>
        private ToolStripEx ts;
        /// <summary>
        /// 完成按钮
        /// </summary>
        private ToolStripButton tsEnd;
        /// <summary>
        /// 保存按钮
        /// </summary>
        private ToolStripButton tsSave;
        /// <summary>
        /// 设置按钮
        /// </summary>
        private ToolStripButton tsSet;
        /// <summary>
        /// 删除按钮
        /// </summary>
        private ToolStripButton tsDel;
        /// <summary>
        /// 生成投标文件进度条
        /// </summary>
        private ToolStripProgressBar TenderFileProgress;
        /// <summary>
        /// Zero-width label with no text; it stays empty in the shown code.
        /// </summary>
        private ToolStripLabel toolStripLabel1;
        /// <summary>
        /// 百分比展示
        /// </summary>
        private ToolStripLabel toolStripLabel2;
        /// <summary>
        /// Seal buttons start hidden in the designer; their click handlers only call GetNextSeal.
        /// </summary>
        private ToolStripButton tsbQianZhang;
        private ToolStripButton tsbDel;
        /// <summary>
        /// 进度条状态
        /// </summary>
        private ToolStripLabel tsInfo;
        /// <summary>
        /// 提示语
        /// </summary>
        private ToolStripLabel toolStripLabel3;
        #endregion

        #region 对象和变量
        /// <summary>
        /// Captured once from ComControlClass.pProjectID in the constructor; the bookmark and table
        /// queries read ComControlClass.pProjectID directly instead.
        /// </summary>
        private string proj_ID = string.Empty; //项目ID
        private string projName = string.Empty;//项目名称
        private string outputPath = string.Empty; //文件位置

        private string filePath = string.Empty; //发布格式招标文件位置
        //是否编辑投标文件
        private bool is_Edit = false;
        /// <summary>
        /// One row per pack group: column 0 holds the group name and column 1 its Proj_Items_Id. It
        /// is filled in Load only when the project record is found, and btnEnd_Click reads it as
        /// Length / 2 rows.
        /// </summary>
        private string[,] packs = null;
        /// <summary>
        /// Owns the tree and the embedded Word document; every document operation in this form goes
        /// through it.
        /// </summary>
        private CtrlTenderFile ctrlTenderFile = null;

        #region BLL

        private ZENROVIA.BLL.BLL_T_4_Impl_Sche m_BLL_T_4_Impl_Sche = null;
        private ZENROVIA.BLL.BLL_T_4_Rating_Quota m_BLL_T_4_Rating_Quota = null;
        #endregion

        #region Cls
        /// <summary>
        /// Supplies PurchaseFileName and TemplateName, which are used to build file paths under
        /// outputPath.
        /// </summary>
        private BidDirSetting setting = null;
        /// <summary>
        /// Refreshed and queried per pack id in btnEnd_Click to find that pack's bid-open rows.
        /// </summary>
        private Xml_BidOpen xml_BidOpen = null;
        /// <summary>
        /// Bound to outputPath; it counts this user's response points per pack before generation.
        /// </summary>
        private Xml_ResponsePoint xml_ResponsePoint = null;
        #endregion
        #endregion

        #region 构造
        public FrmShowWord(bool isEdit)
        {
            // Must run first, because CommandButtonState and the Controls.Add call below use
            // controls created here.
            InitializeComponent();
            //按钮状态
            CommandButtonState(isEdit);
            is_Edit = isEdit;
            proj_ID = ComControlClass.pProjectID;

            // Working folder per user and project, for example <FileDocument>G03\U01\P9\. It ends
            // with a separator, so file names are appended directly.
            outputPath = Path.Combine(SysConfig.GetFileDocument, "G03", UserInfo.myUser.UID.Trim(), proj_ID) + Path.DirectorySeparatorChar;
            // The folder has to exist before CtrlTenderFile and Xml_ResponsePoint are given
            // outputPath.
            DirectoryInstance.CreateDirectory(outputPath);
            // The fields start null, so on a fresh form each of these guards creates its object.
            if (ctrlTenderFile == null)
                ctrlTenderFile = new Ctrl.CtrlTenderFile(outputPath, isEdit);
            ctrlTenderFile.Dock = DockStyle.Fill;
            // The control fills p_Bottom, which sits below the toolbar and the one-pixel black
            // divider label.
            this.p_Bottom.Controls.Add(ctrlTenderFile);

            //复制
            ctrlTenderFile.CopyClick += new EventHandler<TArgs<string>>(ctrlTenderFile_CopyClick);
            //开标一览
            ctrlTenderFile.OpenBidClick += new EventHandler<TArgs<string[,]>>(ctrlTenderFile_OpenBidClick);
            //设置文档书签
            ctrlTenderFile.SetBookmarkData += new EventHandler(ctrlTenderFile_SetBookmarkData);

            // These events are raised while CreateTenderFile runs on the worker thread, so their
            // handlers go through Invoke.
            ctrlTenderFile.SetTenderFileProcessMaxValue += new EventHandler<TArgs<int>>(ctrlTenderFile_SetTenderFileProcessMaxValue);
            ctrlTenderFile.SetTenderFileProcessValue += new EventHandler(ctrlTenderFile_SetTenderFileProcessValue);
            ctrlTenderFile.SetPromptMessage += new EventHandler<TArgs<string>>(ctrlTenderFile_SetPromptMessage);

            if (m_BLL_T_4_Impl_Sche == null)
                m_BLL_T_4_Impl_Sche = new ZENROVIA.BLL.BLL_T_4_Impl_Sche();
            if (m_BLL_T_4_Rating_Quota == null)
                m_BLL_T_4_Rating_Quota = new ZENROVIA.BLL.BLL_T_4_Rating_Quota();

            if (setting == null)
                setting = new BidDirSetting();
            if (xml_BidOpen == null)
                xml_BidOpen = new Xml_BidOpen();
            if (xml_ResponsePoint == null)
                xml_ResponsePoint = new Xml_ResponsePoint(outputPath);
        }
        #endregion

        #region 页面初始化

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmShowWord_Load(object sender, EventArgs e)
        {
            try
            {
                // Maps the project name to its packs array and is passed to DisplayPurchaseFile;
                // it stays empty when no project record is found.
                IDictionaryManager<string, string[,]> list = new SortedListManager<string, string[,]>();
                BLL_T_4_Proj_Info bll = new BLL_T_4_Proj_Info();
                //1、获取项目基本信息
                T_4_Proj_Info model = bll.GetProjInfoByProjId(proj_ID);
                if (model != null)
                {
                    projName = model.Proj_Nm;
                    // Ends with a separator, so appending it to outputPath gives the project
                    // folder, e.g. outputPath plus "Proj" gives outputPath followed by "Proj\".
                    string projPath = projName + Path.DirectorySeparatorChar;
                    BLL_T_4_Proj_Items bllProjItems = new BLL_T_4_Proj_Items();
                    BLL_T_4_Attach_Files bllAttachFiles = new BLL_T_4_Attach_Files();

                    // One row per pack group of the project; an empty table yields a 0-row packs
                    // array.
                    var dtPackGroupInfo = bllProjItems.GetPackGroupInfoByID(model.Proj_Id, string.Empty).Tables[0];
                    packs = new string[dtPackGroupInfo.Rows.Count, 2];
                    //2、获取招标文件信息
                    for (int i = 0; i < dtPackGroupInfo.Rows.Count; i++)
                    {
                        string packGroup_Nm = dtPackGroupInfo.Rows[i]["PackGroup_Nm"].ToString();
                        string packGroup_Id = dtPackGroupInfo.Rows[i]["Proj_Items_Id"].ToString();
                        // This local shadows the filePath field; it is the extraction target and
                        // the folder holding the purchase file.
                        string filePath = string.Format("{0}{1}", outputPath, projPath);
                        // fullName does not depend on the loop index, so once the first group's
                        // iteration extracts the archive, later groups find it as long as the
                        // archive contained that entry.
                        string fullName = Path.Combine(filePath, setting.PurchaseFileName);

                        //1、判断文件是否存在
                        if (DirectoryInstance.Exists(fullName) == false)
                        {
                            // Looks up attachments of type '02' for the project's Sche_Id,
                            // doubling single quotes before embedding the value in the filter;
                            // only the first row's Attach_Id is used.
                            var ds = bllAttachFiles.GetList(string.Format("Business_Id = '{0}' And File_Type = '02'", Convert.ToString((object)model.Sche_Id).Replace("'", "''")));
                            string id = string.Empty;
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                id = ds.Tables[0].Rows[0]["Attach_Id"].ToString();
                            }
                            else
                            {
                                // With no attachment record the form closes at once, leaving packs
                                // only partly filled and skipping DisplayPurchaseFile.
                                MessageBox.Show("未能找到对应的投标文件！", "投标文件",
                                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.Close();
                                return;
                            }
                            // The archive is expected at
                            // <FileDocument>\gs5g03\<UID>\<Attach_Id>.zip; this path uses the UID
                            // without Trim, unlike outputPath.
                            string zip = Path.Combine(SysConfig.GetFileDocument, "gs5g03",
                                     UserInfo.myUser.UID, (id + ".zip"));
                            if (File.Exists(zip))
                            {
                                // Unpacks into the project folder, which is where fullName points.
                                var zipClass = new SimpleUnZipClass(zip, filePath);
                                zipClass.UnZip();
                            }
                            else
                            {
                                MessageBox.Show("没有找到投标文件！", "编制投标文件", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }
                        }
                        packs.SetValue(packGroup_Nm, i, 0);
                        packs.SetValue(packGroup_Id, i, 1);
                    }
                    // One entry per load, keyed by project name; a second load would overwrite it
                    // rather than add a duplicate.
                    list[model.Proj_Nm] = packs;
                }
                //3、读取线下招标文件
                ctrlTenderFile.DisplayPurchaseFile(list);
            }
            catch (Exception ex)
            {
                // Only the message is logged here, while btnSave_Click logs the full exception
                // text.
                TextLog.Instance.WriteDebugLog(ex.Message);
                MessageBox.Show(ex.Message, "投标文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 窗体关闭
        /// <summary>
        /// 窗体关闭：保存文档或结束后台Word进程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmShowWord_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Close handling depends on mode. In edit mode with an open document the user chooses
            // between Close on the control (Yes) and killing Word processes (No); in view mode the
            // processes are always killed. In edit mode with no open document nothing is done.
            try
            {
                if (is_Edit)
                {
                    if (ctrlTenderFile.Wc_Chind != null && ctrlTenderFile.Wc_Chind.IsOpen)
                    {
                        DialogResult result = MessageBox.Show("文件尚未保存，是否保存后关闭？\r\n1-是：保存后关闭;\r\n2-否：不保存关闭", "提示", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            ctrlTenderFile.Close();
                        }
                        else
                        {
                            //结束无窗口的Word进程
                            foreach (Process process in Process.GetProcessesByName("WINWORD"))
                            {
                                // The filter matches every WINWORD process that has a zero main
                                // window handle and an empty title, not just one tied to this
                                // form.
                                if (process.MainWindowHandle.ToInt32() == 0 && string.IsNullOrEmpty(process.MainWindowTitle))
                                    process.Kill();
                            }
                        }
                    }
                }
                else
                {
                    //结束无窗口的Word进程
                    foreach (Process process in Process.GetProcessesByName("WINWORD"))
                    {
                        if (process.MainWindowHandle.ToInt32() == 0 && string.IsNullOrEmpty(process.MainWindowTitle))
                            process.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 方法


        #region 设置按钮状态
        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="isEdit"></param>
        private void CommandButtonState(bool isEdit)
        {
            // Uses the parameter because the constructor calls this before is_Edit is assigned; in
            // view mode Finish, Save, Set and Delete are all disabled.
            tsEnd.Enabled = isEdit;
            tsSave.Enabled = isEdit;
            tsSet.Enabled = isEdit;
            tsDel.Enabled = isEdit;
        }
        #endregion

        #region 设置文档Word 全局域
        /// <summary>
        /// Raised by the control. When the document reports bookmark names, project-info bookmarks
        /// are filled from a single query. If any name contains "表格_", FillTable is then run, which
        /// calls back DocumentTables_GetDataTableEventHandler to get each table's data.
        /// </summary>
        private void ctrlTenderFile_SetBookmarkData(object sender, EventArgs e)
        {
            if (CheckBookMark())//判断是否有Word书签
            {
                //获取投标书签 项目信息
                BLL_T_1_Purchase_Item bll = new BLL_T_1_Purchase_Item();
                DataTable dt = bll.GetBookMark_T_3_Proj_Info(ComControlClass.pProjectID);

                WriteToBookMark(dt);

                if (ExistsTableMarks())
                {
                    ctrlTenderFile.Wc_Chind[OfficeEnums.OfficeType.Word].DocumentTables.GetDataTableEventHandler +=
        new TELDARA.OFFICE.MyWord.Delegate.TableDelegate.GetDataTableHandler(DocumentTables_GetDataTableEventHandler);
                    ctrlTenderFile.Wc_Chind[OfficeEnums.OfficeType.Word].DocumentTables.FillTable(null, "表格");
                }
            }
        }
        /// <summary>
        /// 判断Wrod是否含有书签
        /// </summary>
        /// <returns></returns>
        private bool CheckBookMark()
        {
            // True whenever the names array is non-null, even if it has no elements.
            string[] n = ctrlTenderFile.Wc_Chind[OfficeEnums.OfficeType.Word].DocumentBookMarks.GetBookmarkNames();
            if (n != null)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 写项目信息到书签
        /// </summary>
        /// <param name="dt"></param>
        private void WriteToBookMark(DataTable dt)
        {
            // Only row 0 is used. For each bookmark whose lowercased name contains "项目信息_", the
            // first column whose trimmed, lowercased caption appears in the name supplies the
            // text. For example, bookmark "项目信息_Proj_Nm" and caption "Proj_Nm" both lower to
            // "proj_nm", so row 0's Proj_Nm value is written. Because of the break, column order
            // decides between captions that are substrings of each other.
            if (dt.Rows.Count < 1) return;

            IDictionaryManager<string, IDocumentRange> markRanges = ctrlTenderFile.Wc_Chind[OfficeEnums.OfficeType.Word].DocumentBookMarks.GetBookmarkRanges();
            foreach (KeyValuePair<string, IDocumentRange> kvp in markRanges.Dictionary)
            {
                //标签名称
                string lowerName = kvp.Key.ToLower();
                if (lowerName.Contains("项目信息_") == false) continue;

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    //字段值
                    string lowerValue = dt.Columns[i].Caption.ToLower().Trim();
                    //查询值
                    string selectValue = string.Empty;
                    if (dt.Rows.Count > 0)
                        selectValue = dt.Rows[0][i].ToString();

                    if (lowerName.Contains(lowerValue))//如果标签名称包含字段值，就替换标签名给默认值
                    {
                        // The range is re-initialised with start and end both at the bookmark's
                        // start before the text is assigned; the bookmark is then deleted by its
                        // lowercased name.
                        kvp.Value.IniRange(kvp.Value.StartIndex, kvp.Value.StartIndex);
                        kvp.Value.Text = selectValue;
                        ctrlTenderFile.Wc_Chind[OfficeEnums.OfficeType.Word].DocumentBookMarks.DeleteBookmark(lowerName);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the first row's template to outputPath + packID + ".doc", overwriting it. The
        /// source is built as outputPath, packName and PurchaseFileName concatenated with no
        /// separator between them, then "\" + TemplateName + ".doc".
        /// </summary>
        private void ctrlTenderFile_SaveClick(object sender, TArgs<string[,]> e)
        {
            // Length counts every element, so one row gives 2 and an empty array gives 0.
            if (e.Arg1.Length > 0)
            {
                string packName = e.Arg1[0, 0];
                string packID = e.Arg1[0, 1];

                string oldName = string.Format("{0}{1}{2}\\{3}{4}", outputPath, packName, setting.PurchaseFileName, setting.TemplateName, ".doc");
                string newName = string.Format("{0}{1}{2}", outputPath, packID, ".doc");

                File.Copy(oldName, newName, true);
            }
        }
        /// <summary>
        /// 判断文档里面是否有书签 为表格写标签
        /// </summary>
        private bool ExistsTableMarks()
        {
            // Returns on the first name containing "表格_"; a null names array gives false.
            string[] names = ctrlTenderFile.Wc_Chind[OfficeEnums.OfficeType.Word].DocumentBookMarks.GetBookmarkNames();
            if (names != null)
            {
                foreach (string t in names)
                {
                    if (t.Contains("表格_")) return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 填充表格
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        DataTable DocumentTables_GetDataTableEventHandler(string name)
        {
            // Maps the bookmark name to one of the four table categories and queries it for the
            // current project; an unmatched name passes an empty table name to the query.
            string tableName = TableName(name);
            BLL_T_1_Purchase_Item bll = new BLL_T_1_Purchase_Item();
            DataTable dt = bll.GetTableForBookMark(tableName, ComControlClass.pProjectID);
            return dt;
        }

        private string TableName(string name)
        {
            // The checks run in this order and the first prefix found in the name wins.
            if (name.Contains("表格_评审指标_")) return "表格_评审指标";
            else if (name.Contains("表格_评审方法_")) return "表格_评审方法";
            else if (name.Contains("表格_采购需求_")) return "表格_采购需求";
            else if (name.Contains("表格_包组信息_")) return "表格_包组信息";
            else
                return string.Empty;
        }
        #endregion

        #region 事件
        #region 开标一览
        /// <summary>
        /// 开标一览，保存至内存
        /// </summary>
        private void ctrlTenderFile_OpenBidClick(object sender, TArgs<string[,]> e)
        {
            // Stores the first row's pack name and id in the shared ComControlClass fields, where
            // code outside this form can read them.
            ComControlClass.pPackGroup_Nm = e.Arg1.GetValue(0, 0).ToString();
            ComControlClass.pPackGroup_Id = e.Arg1.GetValue(0, 1).ToString();
        }
        #endregion

        #region 投标文件复制
        /// <summary>
        /// 打开投标文件复制窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrlTenderFile_CopyClick(object sender, TArgs<string> e)
        {
            // The dialog is disposed when ShowDialog returns, so the ChooseClick subscription ends
            // with it.
            using (FrmChoosePackgroup frmChoosePackgroup = new FrmChoosePackgroup(proj_ID, e.Arg1))
            {
                frmChoosePackgroup.ChooseClick += new EventHandler<TArgs<IList<string>>>(frmChoosePackgroup_ChooseClick);
                frmChoosePackgroup.ShowDialog(this);
            }
        }
        /// <summary>
        /// 执行复制
        /// </summary>
        private void frmChoosePackgroup_ChooseClick(object sender, TArgs<IList<string>> e)
        {
            // Copies only when at least one pack group was chosen.
            if(e.Arg1.Count > 0)
                ctrlTenderFile.CopyFile(e.Arg1);
        }
        #endregion
        #endregion

        #region 保存、生成投标文件


        #region 保存按钮事件
        /// <summary>
        /// 保存按钮操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The Save button starts hidden in the designer.
            try
            {
                //当前节点为开标一览表时，保存并关闭开标一览编辑器
                if (ctrlTenderFile.CurrentNode != null && ctrlTenderFile.CurrentNode.Text.Contains("开标一览表") && ctrlTenderFile.Ctrl_BidOpen_New != null)
                {
                    ctrlTenderFile.Ctrl_BidOpen_New.Save();
                    ctrlTenderFile.Ctrl_BidOpen_New.Dispose();
                    ctrlTenderFile.Ctrl_BidOpen_New = null;
                }
                //保存WORD
                if (ctrlTenderFile.Wc_Chind != null && ctrlTenderFile.Wc_Chind.IsOpen)
                {
                    // Save works only when a Word document is open; otherwise nothing happens and
                    // no message is shown.
                    ctrlTenderFile.SavaFile(true);
                    MessageBox.Show("保存成功！请点击【完成】按钮！", "投标文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.ToString());
                MessageBox.Show(ex.Message, "投标文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 生成投标文件

        #region 完成按钮
        /// <summary>
        /// 完成按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            try
            {
                // Collects the names of packs that have at least one bid-open row with a zero
                // discount rate.
                List<string> ls = new List<string>();
                // The open document is saved first, and both XML helpers are refreshed afterwards
                // so the checks below see current data.
                if (ctrlTenderFile.Wc_Chind != null && ctrlTenderFile.Wc_Chind.IsOpen)
                    ctrlTenderFile.SavaFile(true);
                xml_BidOpen.Refresh();
                xml_ResponsePoint.Refresh();

                int quotaCount = 0;
                // packs has two columns, so Length / 2 is the row count, e.g. 3 groups give Length
                // 6 and 3 iterations.
                for (int i = 0; i < packs.Length / 2; i++)
                {
                    string packName = packs[i, 0];
                    string packID = packs[i, 1];

                    var li_Temp = xml_BidOpen.SelectBidOpen(packID);
                    // A pack with no bid-open rows aborts the whole run; the catch below shows the
                    // message and hides the progress controls.
                    if (li_Temp.Count < 1)
                        throw new Exception(string.Format("<{0}>未录入开标一览表数据", packName));
                    for (int j = 0; j < li_Temp.Count; j++)
                    {
                        // The rate is compared as the exact string "0.00", so a value stored as
                        // "0" or "0.0" does not count. The break adds each pack at most once.
                        string disc = li_Temp[j].Dictionary["优惠率"];
                        //存在优惠率为0
                        if (disc.Equals("0.00"))
                        {
                            ls.Add(packName);
                            break;
                        }
                    }

                    ResponsePoint rp = new ResponsePoint();
                    rp.ProjectID = proj_ID;
                    rp.GroupPack = packID;
                    rp.UserID = UserInfo.myUser.UID;
                    //获取我方该包件下所有响应点
                    var ret_Temp = xml_ResponsePoint.SelectResponsePointCount(rp);

                    quotaCount += ret_Temp.Count;
                }
                // Joins the names with full-width commas and trims the trailing one, e.g. ["包1",
                // "包2"] gives "包1，包2".
                if (ls.Count > 0)
                {
                    string str = string.Empty;
                    for (int i = 0; i < ls.Count; i++)
                    {
                        str += ls[i] + "，";
                    }
                    str = str.TrimEnd('，');
                    DialogResult dr = MessageBox.Show(string.Format("<{0}>开标一览表中有部分品目优惠率为0，是否完成录入继续执行？", str), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    // Answering No returns before any progress UI or worker thread is started.
                    if (dr == DialogResult.No)
                        return;
                }
                int markCount = ctrlTenderFile.GetChildRatingQuotaCount();

                TenderFileProgress.Visible = true;
                toolStripLabel2.Visible = true;
                tsInfo.Visible = true;

                // The wait form's Closed flag is reset here and set back to true by EndWork when
                // it finishes.
                ZENROVIA.CommClass.WaitForm.Show(this, false);
                ZENROVIA.CommClass.WaitForm.Closed = false;

                // A default thread is foreground, so the process stays alive until EndWork
                // finishes.
                Thread thread = new Thread(EndWork);
                thread.Start();

            }
            catch (Exception ex)
            {
                // Hides the progress controls that may have been shown before the failure.
                TenderFileProgress.Visible = false;
                toolStripLabel2.Visible = false;
                tsInfo.Visible = false;
                MessageBox.Show(ex.Message, "投标文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }
        #endregion
        #endregion

        #endregion
        /// <summary>
        /// 子线程调用
        /// </summary>
        private void EndWork()
        {
            // Runs on the worker thread; every UI access goes through Invoke, either here or in
            // the progress handlers.
            string msg = string.Empty;
            try
            {
                // Generation raises the progress and prompt events, which update the toolbar
                // through Invoke.
                ctrlTenderFile.CreateTenderFile();
                Thread.Sleep(1000);//保证值写入到woed种
                BLL_T_4_Proj_Info bll = new BLL_T_4_Proj_Info();
                // On success the project state is set to "16"; a false return is logged and
                // reported as a failure message.
                if (bll.UpdateProjSateByProjId(proj_ID, "", "16"))
                {
                    msg = "操作完成！";
                }
                else
                {
                    msg = "操作失败！";
                    TextLog.Instance.WriteDebugLog("执行更新bll_T_4_Proj_Info.UpdateProjSateByProjId 方法出错。");
                }
            }
            catch (Exception ex)
            {
                // On an exception its message becomes the result and the control's Word process is
                // closed.
                msg = ex.Message;
                ctrlTenderFile.CloseWordProcess();
            }
            // Back on the UI thread: the result is shown, the wait form is closed, this form is
            // closed, and then GetFlag is raised with a null sender.
            this.Invoke(new ThreadStart(() =>
            {
                MessageBox.Show(this, msg, "投标文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ZENROVIA.CommClass.WaitForm.Closed = true;
                ZENROVIA.CommClass.WaitForm.Close();
                this.Close();
                // The flag is true only when the message begins with "操作完成", which only the
                // success branch produces; "操作失败！" and exception messages give false.
                if (msg.Substring(0, 4).Equals("操作完成"))
                {
                    if (GetFlag != null)
                        GetFlag(null, new TArgs<bool>(true));
                }
                else
                {
                    if (GetFlag != null)
                        GetFlag(null, new TArgs<bool>(false));
                }
            }));
        }

        #region 设置响应点


        #region 修改响应点
        /// <summary>
        /// 修改响应点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetRating_Click(object sender, EventArgs e)
        {
            try
            {
                ctrlTenderFile.SetResponsePoint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "投标文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 删除响应点
        /// <summary>
        /// 删除响应点
        /// </summary>
        private void btnDelRating_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctrlTenderFile.Wc_Chind == null || !ctrlTenderFile.Wc_Chind.IsOpen)
                    throw new Exception("请选择需删除响应点的Word文件");
                using (FrmDeleteMark frm = new FrmDeleteMark(ctrlTenderFile.Wc_Chind, outputPath))
                {
                    frm.QuotaDelSuccess += new EventHandler<TArgs<string[]>>(frm_QuotaDelSuccess);
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "投标文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 删除响应点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_QuotaDelSuccess(object sender, TArgs<string[]> e)
        {
            ctrlTenderFile.ClearRatingQuotaMarkColor(e.Arg1);
        }
        #endregion
        #endregion

        #region 进度条进度设置
        /// <summary>
        /// 响应
        /// </summary>
        private void ctrlTenderFile_SetTenderFileProcessValue(object sender, EventArgs e)
        {
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    // The percentage uses the value after this step, computed before Value is
                    // incremented, e.g. Maximum 8 and Value 2 give 3 / 8 × 100 = 37.5, shown as
                    // "37.5%".
                    int current = this.TenderFileProgress.Value + 1;
                    double dblCurrentPercent = current;
                    double dblMaximumPercent = this.TenderFileProgress.Maximum;
                    double num3 = (dblCurrentPercent / dblMaximumPercent) * 100.0;
                    double num4 = Math.Round(num3, 2);
                    toolStripLabel2.Text = string.Format("{0}%", num4.ToString());
                    this.TenderFileProgress.Value++;
                }));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 设置最大值
        /// </summary>
        private void ctrlTenderFile_SetTenderFileProcessMaxValue(object sender, TArgs<int> e)
        {
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    // Each run starts from zero, with e.Arg1 steps expected before the bar is
                    // full.
                    this.TenderFileProgress.Value = 0;
                    this.TenderFileProgress.Maximum = e.Arg1;
                }));
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 显示提示语
        /// </summary>
        private void ctrlTenderFile_SetPromptMessage(object sender, TArgs<string> e)
        {
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    // Shows the control's current step text in the toolbar label that btnEnd_Click
                    // made visible.
                    tsInfo.Text = e.Arg1;
                }));
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 签章事件
        private void tsbQianZhang_Click(object sender, EventArgs e)
        {
            string str = GetNextSeal("");
        }

        private void tsbDel_Click(object sender, EventArgs e)
        {
            string str = GetNextSeal("");
        }

        private string GetNextSeal(string id)
        {
            return "";
        }


        #endregion

        #region 分割线事件
        private void p_Bottom_MouseUp(object sender, MouseEventArgs e)
        {
            // Coordinates are relative to p_Bottom and record the last mouse-up position.
            _mouseX = e.X;
            _mouseY = e.Y;
        }

        private int _mouseX = 0;
        private int _mouseY = 0;
        #endregion
        #endregion
    }
}
