/*
 * A WinForms dialog for a logged-in supplier working on one or more projects, each shown as a tab.
 * For each package group of the selected project it can encrypt discount values, export bid
 * documents and upload bid files over SFTP. Switching tabs moves one shared data panel into the
 * new tab and reloads the grid from the database and the local folder
 * <base>\G03\<user>\<projectID>\. On submit, selectPackgroup_p and dic_file are built, the
 * framework agreement and qualification files are added, and the files are uploaded. The
 * uploader's events then drive the progress bar and, once all files are done, SubmitData writes
 * attachment rows, updates the sign-in records and posts the XML. Encryption runs on a
 * BackgroundWorker and reports back through the isEncryptSuccess and tEncryptErrorMessage fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TELDARA.LOG;
using TELDARA.NET.WebRequest;
using TELDARA.SERIALIZATION;
using TELDARA.XML;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using Off_Line_Tools.DORRIZA.Cls;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.RALSANO.Frm;
using Off_Line_Tools.PubControl;
using ZENROVIA.Model.New_Model;
using ZENROVIA.Comm;
using TELDARA.SYSTEM.Math;
using static TELDARA.ENUM.EnumList;
using TELDARA.ENUM;
namespace Off_Line_Tools.DORRIZA.Frm
{
	/// <summary>
	/// Handlers share state through the fields below; projectID, dic_file, selectPackgroup_p and
	/// q_file_id must be consistent between btnSubmit_Click and the later SubmitData call.
	/// </summary>
	public class FrmSelectTenderFile_sFtp:Form
	{
		#region 变量

		/// <summary>
		/// Grid columns, in designer order, define the Cells indices used throughout: 0 checkbox, 1
		/// package number, 2 package name, 3 bid file name (hidden), 4 file size, 5 package ID
		/// (hidden), 6 view button.
		/// </summary>
		private DataGridView gvPackgroup;
		private Button btnSubmit;
		private Button btnSelectAll;
		private TabControl tcProject;
		private DataGridViewCheckBoxColumn c_SelectAll;
		private DataGridViewTextBoxColumn c_PackGroupNo;
		private DataGridViewTextBoxColumn c_PackgroupName;
		private DataGridViewTextBoxColumn c_TenderFileName;
		private DataGridViewTextBoxColumn c_CreateTime;
		private DataGridViewTextBoxColumn c_PackgroupID;
        /// <summary>
        /// Clicking this button column opens the package's .doc in a viewer through
        /// gvPackgroup_CellClick.
        /// </summary>
        private DataGridViewButtonColumn Column1;
        /// <summary>
        /// A single panel holding the grid; tcProject_SelectedIndexChanged re-parents it into
        /// whichever tab is selected.
        /// </summary>
        private Panel p_Data;
        private ProgressBar pb;
        private Label lab1;
        private Label labName;
        private Label lab2;
        private Label labSchedule;
        private Button btnStop;
        private Button btnPause;
        private Panel p_Middle;
        private Panel p_Bottom;
        private Button button1;
        private Button button2;
        private FolderBrowserDialog folderBrowserDialog1;
		
		/// <summary>
		/// UserToken工具
		/// </summary>
		private UserTokenSerializationDES us = null;
		
		/// <summary>
		/// Accumulates tender file entries per project; SubmitDataForPackagegroup posts its
		/// InnerXmlString.
		/// </summary>
		private UploadXml m_UploadXml = null;
		private BLL_T_4_Proj_Items bll_Items = null;
		private BLL_T_4_BidTender_Sign bll_Sign = null;
		
		/// <summary>
		/// Taken from index 1 of the selected tab's Tag array; every local path and database query
		/// in the form is keyed by it.
		/// </summary>
		private string projectID = string.Empty;
		/// <summary>
		/// Select-all toggle state; reset to false on every tab change.
		/// </summary>
		private bool isSelect = false;
		
		/// <summary>
		/// key:文件名；value:(包组ID,包组名称)
		/// </summary>
		private Dictionary<string,Dictionary<string,string>>  selectPackgroup_p = new Dictionary<string,Dictionary<string,string>>();

		/// <summary>
		/// 选择的包组ID
		/// </summary>
		private IList<string> packageGroupIDs = new List<string>();
		
		/// <summary>
		/// 项目下的文件
		/// </summary>
		private IList<string> file_list = new List<string>();
		
		/// <summary>
		///复制文件存放目录dic_file(原文件名,复制后文件名)
		/// </summary>
		private Dictionary<string,string> dic_file = new Dictionary<string,string>();
		
		/// <summary>
		/// 当前项目信息
		/// </summary>
		private string[] currentTabPage = null;
		
		/// <summary>
		/// 提交标书成功提示
		/// </summary>
		private string contentMsg_p = string.Empty;
		
		/// <summary>
		/// 消息提示内容
		/// </summary>
		private string contentMsg_c = string.Empty;
		
		/// <summary>
		/// 当前登录供应商ID
		/// </summary>
		private string supplyID = string.Empty;
		
		/// <summary>
		/// 公共文件名称
		/// </summary>
		private string publicFileName = string.Empty;

        /// <summary>
        /// 文件后缀
        /// </summary>
        private string engy = "_EncryptFile.doc";

        /// <summary>
        /// 文件后缀
        /// </summary>
        private string En_engy = ".doc";
        
        /// <summary>
        /// 加密是否成功
        /// </summary>
        private bool isEncryptSuccess = true;

        /// <summary>
        /// 加密报错描述
        /// </summary>
        private string tEncryptErrorMessage = string.Empty;
        /// <summary>
        /// Project name set by SetFramework and read by SetQualificationFile to find the
        /// qualification folder, so SetFramework must run first.
        /// </summary>
        private string t_projectNm = string.Empty;
        /// <summary>
        /// Fresh 32-character hex GUID per submit click; names the copied qualification file
        /// "&lt;q_file_id&gt;.doc" and is how SubmitData recognises that file.
        /// </summary>
        private string q_file_id = string.Empty;

        /// <summary>
        /// SFTP uploader created once in the constructor; its events continue the submit flow after
        /// UploadFiles.
        /// </summary>
        private OperateBySFtp sft = null;

        private System.ComponentModel.IContainer components = null;

		#endregion

		

		#region 构造函数

        /// <summary>
        /// Each projectInfoList entry is a string array: index 1 is the project ID, index 2 the tab
        /// caption, index 3 the project number shown in the receipt message.
        /// </summary>
        public FrmSelectTenderFile_sFtp(IList<string[]> projectInfoList)
        {
            InitializeComponent();
            supplyID = JavaWebService.getOrgIdByUserInfo();
            foreach (string[] array in projectInfoList)
            {
                TabPage tp = new TabPage();
                tp.Text = array[2];
                tp.Tag = array;
                tcProject.TabPages.Add(tp);
            }
            // Only the designer columns, bound by DataPropertyName to TenderFileInfo properties,
            // are shown.
            this.gvPackgroup.AutoGenerateColumns = false;
            
            if (bll_Items == null)
                bll_Items = new BLL_T_4_Proj_Items();

            if (m_UploadXml == null)
                m_UploadXml = new UploadXml();
            
            // Loads the first tab explicitly; bll_Items and m_UploadXml are created above because
            // Load needs them.
            if (tcProject.TabPages.Count > 0)
                this.tcProject_SelectedIndexChanged(null, null);

            //加载ＦＴＰ参数信息
            ///实例新建UserToken序列化工具
            if (us == null)
            {
                us = new UserTokenSerializationDES();
            }
            
            if (bll_Sign == null)
                bll_Sign = new BLL_T_4_BidTender_Sign();
            //反序列化UserToken对象
            WebRequestUserToken ut_ftp = us.Deserialize("SFTP");

            if (sft == null)
                sft = new OperateBySFtp(ut_ftp.Ip,ut_ftp.UserID,ut_ftp.Password,ut_ftp.Port);
            // OnceComplete advances progress per file; AllComplete starts SubmitData.
            sft.OnceComplete+=new EventHandler<TELDARA.ARGS.TArgs<string>>(sftp_OnceComplete);
            sft.AllComplete+=new EventHandler(sftp_AllComplete);
        }
		#endregion
		
		#region 方法

		/// <summary>
		/// 信息初始化
		/// </summary>
		private void Load()
		{
			try
			{
				// With user "abc" and project "P1" this yields <BaseDirectory>\G03\abc\P1\, the
				// folder that holds the package files.
				string filePath =string.Format("{0}\\{1}\\{2}\\{3}\\",AppDomain.CurrentDomain.BaseDirectory,"G03",UserInfo.myUser.UName.Trim(),projectID);
				// The rows supply Proj_Items_Id, PackGroup_No and PackGroup_Nm for each package
				// group of the project.
				DataTable dt = bll_Items.GetPackGroupInfoByID(projectID, null).Tables[0];
				TabPage tbpage = this.tcProject.SelectedTab;
				string[] tagPage = tbpage.Tag as string[];
				IList<TenderFileInfo> dataSource = new List<TenderFileInfo>();
				List<string> packageGroupList = new List<string>();
				foreach (DataRow dr in dt.Rows)
				{
					TenderFileInfo tf = new TenderFileInfo();
					object o_Id = dr["Proj_Items_Id"];
					// A database null arrives as DBNull rather than null; its ToString also gives
					// an empty string.
					tf.PackgroupID = o_Id == null ? "" : o_Id.ToString();
					packageGroupList.Add(tf.PackgroupID);
					object o_PackGroup_No = dr["PackGroup_No"];
					tf.PackgroupNo = o_PackGroup_No == null ? "" : o_PackGroup_No.ToString();
					object o_PackGroup_Nm = dr["PackGroup_Nm"];
					tf.PackgroupName = o_PackGroup_Nm == null ? "" : o_PackGroup_Nm.ToString();
					
					// A package's bid file is expected at "<packageID>.doc". When it is missing,
					// TenderFileName stays null, which btnSubmit_Click treats as "no bid file".
					string tenderFileName =string.Format("{0}.doc",tf.PackgroupID);
					FileInfo tenderFile = new FileInfo(filePath + tenderFileName);
                    if (tenderFile.Exists)
                    {
                        tf.TenderFileName = tenderFileName;
                        double m_size = tenderFile.Length;
                        m_size = ByteConversion.Convert(m_size, ByteType.Byte, ByteType.MB);
                        tf.TenderFileSize = m_size.ToString() + "M";
                    }
					dataSource.Add(tf);
				}
				this.gvPackgroup.DataSource = dataSource;
				this.gvPackgroup.Refresh();
                // Sets button states when encryption is switched off in the configuration.
                Init(packageGroupList);
			}
			catch(Exception err)
			{
				// Failures are only logged, so the grid keeps its previous contents.
				TextLog.Instance.WriteDebugLog(err.Message);
			}
		}

		private void gvPackgroup_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			#region 选择包组中标书文件
			// The grid and the checkbox column are read-only, so clicking does not tick the box;
			// this handler flips column 0 by hand, treating an unset value as false.
			if (e.RowIndex > -1 && e.ColumnIndex == 0)
			{
				object o_Value = this.gvPackgroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
				bool isSelect = o_Value == null ? false : (bool)o_Value;
				this.gvPackgroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !isSelect;
			}
			#endregion
		}		

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			// The same flag is written to every row, so the first click after a tab change ticks
			// all rows and the next click clears them.
			isSelect = !isSelect;
			for(int i=0;i< this.gvPackgroup.Rows.Count;i++)
			{
				this.gvPackgroup.Rows[i].Cells[0].Value = isSelect;
			}
			if(isSelect)
				this.btnSelectAll.Text = "全选";
			else
				this.btnSelectAll.Text = "全不选";
		}

		
		private void btnSubmit_Click(object sender, EventArgs e)
		{
			try
			{                
				BidDirSetting bidDirset = new BidDirSetting();
				// A new ID per attempt, so the qualification file of an earlier attempt is never
				// reused.
				q_file_id = Guid.NewGuid().ToString().Trim().Replace("-","");

                //检测包组加密操作
                if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
                {
                    // When encryption is enabled, every selected package must have all its
                    // discount records already encrypted.
                    IList<string> siList = SelectPackGroupList();
                    if (siList == null || siList.Count == 0)
                    {
                        MessageBox.Show("请选择包组进行提交！");
                        return;
                    }
                    BLL_T_4_BidTender_Discount tBll = new BLL_T_4_BidTender_Discount();
                    List<T_4_BidTender_Discount> tList = tBll.GetModel(projectID, siList) as List<T_4_BidTender_Discount>;
                    // UpdateOpenList sets BidTender_Discount to "0" after encrypting, so "0" marks
                    // an encrypted record. For example, 3 selected packages with only 2 encrypted
                    // records makes 3 > 2 and blocks submission.
                    List<T_4_BidTender_Discount> uList = tList.FindAll(p => p.BidTender_Discount == "0");
                    if (uList == null || siList.Count > uList.Count)
                    {
                        MessageBox.Show("选择的包组未进行加密！");
                        return;
                    }
                }
                ///初始化字典
				if(dic_file.Count > 0)
					dic_file.Clear();
				
				// Both collections are rebuilt on every click because Dictionary.Add throws on a
				// key left from an earlier attempt.
				selectPackgroup_p.Clear();
                
				packageGroupIDs.Clear();

				string msg = string.Empty; 
	
				if (gvPackgroup.Rows.Count < 1)
					throw new Exception("无数据进行提交");
				//项目资格预审文件编号和名字文件ID和文件印章签名大小文件名称
				Dictionary<string,string> dic = new Dictionary<string,string>();
				// The qualification entry is registered first, keyed "<q_file_id>.doc" and mapping
				// q_file_id to the qualification file name from BidDirSetting.
				dic.Add(q_file_id,bidDirset.QualificationFileName);
				selectPackgroup_p.Add(q_file_id+".doc",dic);
				for(int i=0; i < gvPackgroup.Rows.Count; i++)
				{
					object o_Value = this.gvPackgroup.Rows[i].Cells[0].Value;
					bool isSelect = o_Value == null ? false : (bool)o_Value;
					if(isSelect)
					{
						// Cell 5 is the hidden package ID and cell 2 the package name.
						string packgroupID = this.gvPackgroup.Rows[i].Cells[5].Value.ToString();
						string packgroupName = this.gvPackgroup.Rows[i].Cells[2].Value.ToString();
						
						// A null file cell means Load found no "<id>.doc". The message is kept but
						// is shown only if no selected row qualifies at all.
						object o_BidFile = this.gvPackgroup.Rows[i].Cells[3].Value;
						if(o_BidFile == null)
						{
							msg = "包组中没有标书文件";
							continue;
						}
						string bidFileName = o_BidFile.ToString();
						if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
						{
                            // The name keeps its stem and gets En_engy, so "a1.doc" becomes "a1" +
                            // ".doc". This is the same key SubmitFileForPackagegroup puts into
                            // dic_file.
                            bidFileName = bidFileName.Split('.')[0] + En_engy;
						}
						Dictionary<string,string> dic_bidFile = new Dictionary<string,string>();
						//文件ID=文件名称
						dic_bidFile.Add(packgroupID,packgroupName);
						// Keyed by local file name. SubmitData looks bid files up here by that
						// name, and a repeated name would throw.
						selectPackgroup_p.Add(bidFileName,dic_bidFile);	
						packageGroupIDs.Add(packgroupID);
					}
				}
				if(packageGroupIDs.Count > 0)
				{
					SubmitFileForPackagegroup(packageGroupIDs);
				}else
				{
					if(string.IsNullOrEmpty(msg))
						msg = "请选择包组提交";
					throw new Exception(msg);
				}
			}
			catch(Exception err)
			{
				TextLog.Instance.WriteDebugLog(err.Message);
				MessageBox.Show(err.Message,"提示");
			}
		}

        private void btnPause_Click(object sender, EventArgs e)
        {

        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Lets the user start another submit.
            this.btnSubmit.Enabled = true;
        }

		/// <summary>
		/// 包组中文件上传
		/// </summary>
		private void SubmitFileForPackagegroup(IList<string> packageGroupIDs)
		{
			// The directory in which the framework, qualification and bid files are expected
			// before upload.
			string filePath =string.Format("{0}\\{1}\\{2}\\{3}\\",AppDomain.CurrentDomain.BaseDirectory,"G03",UserInfo.myUser.UName.Trim(),projectID);
			foreach (string item in packageGroupIDs)
			{
				string fileNm = item + ".doc";
                if (bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
				{
                    // Same stem-plus-En_engy rule as in btnSubmit_Click. If that file is absent,
                    // the whole submit stops before anything is uploaded.
                    fileNm = fileNm.Substring(0, fileNm.LastIndexOf('.')) + En_engy;
                    if (!File.Exists(string.Format("{0}\\{1}", filePath, fileNm)))
                    {
                        MessageBox.Show("未能找到加密文件！");
                        return;
                    }
				}
				
				// Each local name maps to a remote name "tmp<uuid>.doc"; SubmitData later strips
				// "tmp" and ".doc" to recover the UUID as the attachment ID.
				if(!dic_file.ContainsKey(fileNm))
                    dic_file.Add(fileNm, string.Format("tmp{0}.doc", JavaWebService.GetUUID()));
			}
			///放入框架协议文件
			SetFramework(packageGroupIDs);
			///设置资格预审文件
			SetQualificationFile();
			try
			{
                // The maximum counts every dic_file entry, including the framework and
                // qualification files added just above, so each OnceComplete moves one step.
                SetProcessMaxValue(dic_file.Count);
                // On success nothing more happens here; the rest of the flow continues in
                // sftp_AllComplete when the uploader raises it.
                if (sft.UploadFiles(filePath,dic_file))
                {
                }
                else
                {
                    ///提示提交失败
                    MessageBox.Show("SFTP文件提交失败！","提示");
                }
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,"提示");
			}
		}
        private void sftp_OnceComplete(object sender, TELDARA.ARGS.TArgs<string> e)
        {
            try
            {
                // Invoke runs the update on the UI thread, whichever thread raises the event.
                this.Invoke(new ThreadStart(() =>
                {
                    // The value is incremented by one per uploaded file and must stay within the
                    // Maximum set by SetProcessMaxValue.
                    int current = this.pb.Value += 1;

                    var newValue = current;
                    var progress = newValue;
                    this.pb.Value = progress;
                    var maximum = pb.Maximum;
                    // For example, with Maximum 3 and progress 2, schedule is 66.666…, which is
                    // rounded to 66.67 and shown as "66.67%". Arg1 is displayed as the current
                    // file name.
                    var schedule = (progress / (double)maximum) * 100;
                    var percent = Math.Round(schedule, 2);
                    this.labName.Text = e.Arg1.ToString();
                    this.labSchedule.Text = string.Format("{0}%", percent.ToString());
                }));
            }
            catch (Exception er)
            {
                ZENROVIALog.Info("SetValue:" + er.Message);
                // Logged and then rethrown to whoever raised the event.
                throw new Exception(er.Message);
            }
        }
        private void sftp_AllComplete(object sender, EventArgs e)
        {
            // The directory is passed with a trailing backslash because SubmitData appends each
            // dic_file key to it.
            string filePath = string.Format("{0}\\{1}\\{2}\\{3}\\", AppDomain.CurrentDomain.BaseDirectory, "G03", UserInfo.myUser.UName, projectID);
            SubmitData(filePath);
        }
        private void SetProcessMaxValue(int max)
        {
            this.Invoke(new ThreadStart(() =>
            {
                // Value is zeroed before Maximum changes so it is never outside the new range.
                this.pb.Value = 0;
                this.pb.Maximum = max;
            }));
        }
		//合成提交数据
		private void SubmitData(string parh)
		{
			try
			{
				// Builds one attachment row for every uploaded file and updates the sign-in table
				// according to the file's kind, then replaces the attachment rows and posts the
				// XML.
				List<T_4_Attach_Files> tAttachList = new List<T_4_Attach_Files>();
				IList<string> tempPackageGroupIDs = new List<string>();
				///将复制后的文件放入附件表
				foreach(KeyValuePair<string,string> item in dic_file)
				{
					// For example, "tmp9f3a.doc" gives "9f3a". The framework entry has no "tmp" or
					// ".doc", so its attachment ID is the Pact_Id itself.
					string attachID = item.Value.Replace("tmp","").Replace(".doc","");
					string oldName = Path.GetFileName(item.Key);
					string newName = item.Value; 
					T_4_Attach_Files tAttach = new T_4_Attach_Files();
					tAttach.UUID = Guid.NewGuid().ToString().Replace("-","");
					tAttach.Attach_Id = attachID;
					tAttach.File_Name = newName;
					tAttach.File_Type = "01";
					int fileSize = 0;
					// Size is read from the local copy; a missing file is recorded with size 0.
					if (File.Exists(parh + item.Key))
					{
						using (FileStream fs = new FileStream(parh + item.Key, FileMode.Open))
						{
							fileSize = int.Parse(fs.Length.ToString());
						}
					}
					tAttach.File_Size = fileSize;
					tAttach.Est_Date = System.DateTime.Now;
					tAttach.Est_Person_Id = UserInfo.myUser.UID;
					tAttach.File_Path = parh;
					// There are three kinds of file. The framework file's name equals
					// publicFileName (its Pact_Id). The qualification file's stem equals
					// q_file_id. Anything else is a package bid file looked up in
					// selectPackgroup_p, and an unknown name throws into the catch below.
					if(oldName.Equals(publicFileName)) //资格预审返回文件处理
					{
						tAttach.Business_Id = publicFileName;
					}else if (oldName.Replace(".doc", "").Equals(q_file_id))//资格预审文件处理
                    {
                        // This dictionary holds the single pair (q_file_id, qualification name),
                        // so Business_Id becomes q_file_id, and that ID is written to the sign-in
                        // record.
                        Dictionary<string, string> di = selectPackgroup_p[oldName];
                        foreach (KeyValuePair<string, string> item_p in di)
                        {
							tAttach.Business_Id = item_p.Key;
							//一包一审，更新投标签到表中对包组的资格预审文件ID
							if(bll_Sign.UpdateQualificationFileID(projectID,supplyID,item_p.Key))
							{
								// Each successful update adds one receipt line to the final
								// message.
								contentMsg_c+=string.Format("【{0}】，回执编号：{1} \r\n",item_p.Value,attachID);
							}
                        }
                    }//包组投标文件
                    else
                    {
                        Dictionary<string, string> di = selectPackgroup_p[oldName];
                        foreach (KeyValuePair<string, string> item_p in di)
                        {
                            tAttach.Business_Id = item_p.Key;
							// Only bid-file packages go into the XML list; the framework and
							// qualification files are not added.
							tempPackageGroupIDs.Add(item_p.Key);
	                        //更新投标签到标中的包组标书文件
	                        if(bll_Sign.Update(attachID,projectID,item_p.Key))
							{
								contentMsg_c+=string.Format("【{0}】，回执编号：{1} \r\n",item_p.Value,attachID);
							}
                        }
                    }
					tAttachList.Add(tAttach);
				}
				//缓解插入错误，特此休眠
                System.Threading.Thread.Sleep(1000);
                // Delete() is called before Add, so the new list is inserted only after that
                // deletion.
                BLL_T_4_Attach_Files bllAttach = new BLL_T_4_Attach_Files();
                bllAttach.Delete();
				bllAttach.Add(tAttachList);
					
				//该项目中选择的包组信息
				m_UploadXml.AddTenderFile(projectID,tempPackageGroupIDs);
				// If the web service does not answer "01", an exception is raised. The attachment
				// rows and sign-in updates above have already been written by then.
				bool isSubmit = SubmitDataForPackagegroup();
				if (!isSubmit)
					throw new Exception("投标数据提交失败！");
				//提示文件已经被收到
				string[] tpage = currentTabPage;
				// Index 3 of the tab's Tag array is the project number.
				contentMsg_p =string.Format("您已经对项目编号为[{0}]的项目中，包组名称为：\r\n",tpage[3]);
                contentMsg_p+=string.Format("{0}的包组进行了投标，且系统已经收到您上传的投标文件。",contentMsg_c);
                // The receipt dialog runs on the UI thread. It then reloads the grid and disables
                // Submit until a new encryption succeeds or Stop is pressed.
                this.Invoke(new ThreadStart(() =>
                {
					FrmMessage frm = new FrmMessage(contentMsg_p, projectID);
                    frm.ShowDialog();
                    Load();
                    this.btnSubmit.Enabled = false;
                }));
				// Cleared so the next submit starts an empty receipt.
				contentMsg_p = string.Empty;
				contentMsg_c = string.Empty;
			}
			catch (Exception ee)
			{
				TextLog.Instance.WriteDebugLog("EndSet:" + ee.Message);
				contentMsg_c = string.Empty;
				// Errors are shown on the UI thread because this method runs from the upload
				// completion event.
				this.Invoke(new ThreadStart(() => MessageBox.Show(ee.Message, "提示")));
			}
		}
		
		/// <summary>
		/// 资格预审文件检测是否在网盘上传成功
		/// </summary>
		private void SetQualificationFile()
		{
			BidDirSetting dirSetting = new BidDirSetting();
			
			// Copies the first .doc in <project>\<t_projectNm>\<QualificationFileName> into the
			// project root as "<q_file_id>.doc", so t_projectNm must already be set by
			// SetFramework.
			string filePath =string.Format("{0}\\{1}\\{2}\\{3}\\",AppDomain.CurrentDomain.BaseDirectory,"G03",UserInfo.myUser.UName.Trim(),projectID);
			string projectPath = string.Format("{0}\\{1}\\{2}\\{3}\\{4}\\{5}",AppDomain.CurrentDomain.BaseDirectory,"G03",UserInfo.myUser.UName.Trim(),projectID,t_projectNm,dirSetting.QualificationFileName);
          
            ///复制文件
            CopyFileMethod(projectPath, filePath, q_file_id + ".doc");
			// The dictionary was cleared and q_file_id is new on each click, so this key is not
			// already present.
			dic_file.Add(q_file_id + ".doc", string.Format("tmp{0}.doc",JavaWebService.GetUUID()));
			
		}
		
		/// <summary>
		/// 设置框架协议文件信息
		/// </summary>
		private void SetFramework(IList<string> packageGroupIDs)
		{
			///联合采购
			BLL_T_4_Proj_Info bllProj = new BLL_T_4_Proj_Info();
			// The project row supplies both the folder name (Proj_Nm) and the agency ID for the
			// pact record.
			T_4_Proj_Info proj = bllProj.GetProjInfoByProjId(projectID);
			
			t_projectNm = proj.Proj_Nm;
			if(proj != null)
			{
				///获取框架协议中供应商信息
				BLL_T_4_BidTender_Sign bllTenderSign = new BLL_T_4_BidTender_Sign();
				// Sign-in records for the selected packages; the first record supplies the pact
				// supplier. An empty list makes the index below throw, which propagates to
				// btnSubmit_Click's catch.
				IList<T_4_BidTender_Sign> tenderSignList = bllTenderSign.GetModel(projectID,packageGroupIDs);				
				///存放框架协议表信息
				T_4_Pact item = new T_4_Pact();
				///画框协议表对象
				BLL_T_4_Pact bllpro = new BLL_T_4_Pact();
				// Any existing pact for the project is deleted first. If that deletion fails, the
				// framework file is not registered and publicFileName keeps its previous value.
				if(bllpro.GetModel("",projectID) != null)
				{
					if(!bllpro.DeleteByProjId(projectID))
					{
						return;
					}
				}
				//框架协议编号 主键  n-20
				item.Pact_Id = Guid.NewGuid().ToString().Replace("-","").Substring(0,30);
				//线下项目编码  20
				item.Proj_Id = projectID;
				//机构编号  Y 20
				item.Agent_Id = proj.Create_Org_Id;
				//统一编码 n 32
				item.UUID = Guid.NewGuid().ToString().Replace("-","");
				// The pact's supplier is taken from the first sign-in record.
				item.Pact_Supply_Id = tenderSignList[0].Supply_Id;
				item.Pact_Supply_Nm = tenderSignList[0].Supply_Nm;
				string filePath =string.Format("{0}\\{1}\\{2}\\{3}\\",AppDomain.CurrentDomain.BaseDirectory,"G03",UserInfo.myUser.UName.Trim(),projectID);
				// Source folder is "<project>\<Proj_Nm>\框架协议文件"; its first .doc is copied to the
				// project root under the Pact_Id, which is 30 hex characters with no extension.
				string projectPath =string.Format("{0}\\{1}\\{2}\\{3}\\{4}\\{5}",AppDomain.CurrentDomain.BaseDirectory,"G03",UserInfo.myUser.UName.Trim(),projectID,proj.Proj_Nm,"框架协议文件");
				//复制文件
				CopyFileMethod(projectPath,filePath,item.Pact_Id);
				//更新公共文件名称
				publicFileName = item.Pact_Id;
				// The framework file keeps the same name locally and remotely; SubmitData
				// recognises it through publicFileName.
				dic_file.Add(item.Pact_Id,item.Pact_Id);
			}
			
		}
		
	
		/// <summary>
		/// 采购文件加密需要用户证书
		/// </summary>
		private bool EncryptEnvelopFile(string srcFile,string certKey)
		{
			try
			{
				string em = string.Empty;
				// The output sits next to the source with engy appended to the stem, so
				// "C:\x\a.doc" becomes "C:\x\a_EncryptFile.doc".
				string deFileName = srcFile.Substring(0,srcFile.LastIndexOf('.')) + engy;
				if(new FileInfo(srcFile).Length < 0L)
				{
					//大文件采用分块加密
					JITDHelperEx bjitd;
					// An empty certKey uses the "MY"/"SEC" store settings; otherwise the
					// "AddressBook"/"EC" settings with the given key.
					if (string.IsNullOrEmpty(certKey)) {
						bjitd = new JITDHelperEx("MY", "SEC", "", 1);
					} else {
						bjitd = new JITDHelperEx("AddressBook", "EC", certKey, 1);
					}
					if(!bjitd.CreateEnvelopeFromFile_BigData(srcFile,deFileName,ref em))
					{
						tEncryptErrorMessage = em;
						TextLog.Instance.WriteDebugLog(tEncryptErrorMessage);
						return false;
					}else
					{
						
						return true;
					}
				}else
				{
					JITDHelper jitd;
					if (string.IsNullOrEmpty(certKey)) {
						jitd = new JITDHelper("MY", "SEC", "", 1);
					} else {
						jitd = new JITDHelper("AddressBook", "EC", certKey, 1);
					}
					if(!jitd.EncryptEnvelopEx(srcFile,deFileName,ref em))
                    {
                        tEncryptErrorMessage = em; ;
						TextLog.Instance.WriteDebugLog(tEncryptErrorMessage);
                        return false;
                    }
					return true;
				}
			}catch(Exception err)
			{
				// Every failure path stores the message in tEncryptErrorMessage, logs it and
				// returns false, never throwing.
				tEncryptErrorMessage = err.Message;
                TextLog.Instance.WriteDebugLog(tEncryptErrorMessage);
                return false;
			}
		}

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="_path_old"></param>
        /// <param name="_path_new"></param>
        /// <param name="_file_id"></param>
        private void CopyFileMethod(string _path_old, string _path_new, string _file_id)
        {
            // Throws if the source directory does not exist, which aborts the submit in
            // btnSubmit_Click's catch.
            DirectoryInfo si = new DirectoryInfo(_path_old);
            FileInfo[] list = si.GetFiles();
            string path_source = string.Empty;
            foreach (FileInfo fi in list)
            {
                // Takes the first file, in GetFiles order, whose extension is exactly ".doc"; the
                // comparison is case-sensitive.
                if (fi.Extension.Equals(".doc"))
                {
                    path_source = fi.FullName;
                    break;
                }
            }
            // If no .doc was found, path_source is empty and nothing is copied; the destination
            // "_path_new + _file_id" is overwritten when it exists.
            if (File.Exists(path_source))
            {
                FileInfo m_FileInfo = new FileInfo(path_source);
                m_FileInfo.CopyTo(_path_new + _file_id, true);
            }
        }
		
		/// <summary>
		/// 添加投标签到包组信息更新注册表须在投标签到返回成功后进行
		/// </summary>
		private bool SubmitDataForPackagegroup()
		{
            // Posts the accumulated XML; it is true only when the service returns "01", and false
            // when there is no XML.
            bool result = false;
            ZENROVIALog.Info("投标文件按包组上传表中数据");
            ZENROVIALog.Debug(m_UploadXml.InnerXmlString);
            if (!string.IsNullOrEmpty(m_UploadXml.InnerXmlString))
            {
                result = JavaWebService.SetData(m_UploadXml.InnerXmlString) == "01";
            }
            return result;
		}
		/// <summary>
		/// 切换控件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tcProject_SelectedIndexChanged(object sender, EventArgs e)
		{
			TabPage tp = this.tcProject.SelectedTab;
			// A control has one parent, so adding p_Data here removes it from the previously
			// selected tab.
			tp.Controls.Add(this.p_Data);
			this.p_Data.Dock = DockStyle.Fill;
			this.p_Data.Visible = true;
			currentTabPage = tp.Tag as string[];
			// projectID is set before Load, which builds its paths and queries from it.
			projectID = currentTabPage[1];
			Load();
			isSelect = false;
		}
		/// <summary>
		/// 关闭窗口
		/// </summary>
		private void FrmSelectTenderFile_Ftp_FormClosing(object sender, FormClosingEventArgs e)
		{
            // Closing proceeds only on Yes; any other answer cancels it.
            if (MessageBox.Show("请确认是否关闭窗口！", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
		}
		
		#endregion

		#region 界面

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gvPackgroup = new System.Windows.Forms.DataGridView();
            this.c_SelectAll = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.c_PackGroupNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PackgroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_TenderFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_CreateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_PackgroupID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.tcProject = new System.Windows.Forms.TabControl();
            this.p_Data = new System.Windows.Forms.Panel();
            this.btnPause = new System.Windows.Forms.Button();
            this.pb = new System.Windows.Forms.ProgressBar();
            this.lab1 = new System.Windows.Forms.Label();
            this.labName = new System.Windows.Forms.Label();
            this.lab2 = new System.Windows.Forms.Label();
            this.labSchedule = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.p_Middle = new System.Windows.Forms.Panel();
            this.p_Bottom = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackgroup)).BeginInit();
            this.p_Data.SuspendLayout();
            this.p_Middle.SuspendLayout();
            this.p_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvPackgroup
            // 
            this.gvPackgroup.AllowUserToAddRows = false;
            this.gvPackgroup.AllowUserToDeleteRows = false;
            this.gvPackgroup.AllowUserToResizeColumns = false;
            this.gvPackgroup.AllowUserToResizeRows = false;
            this.gvPackgroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvPackgroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_SelectAll,
            this.c_PackGroupNo,
            this.c_PackgroupName,
            this.c_TenderFileName,
            this.c_CreateTime,
            this.c_PackgroupID,
            this.Column1});
            this.gvPackgroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvPackgroup.Location = new System.Drawing.Point(0, 0);
            this.gvPackgroup.Name = "gvPackgroup";
            this.gvPackgroup.ReadOnly = true;
            this.gvPackgroup.RowHeadersVisible = false;
            this.gvPackgroup.RowTemplate.Height = 23;
            this.gvPackgroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvPackgroup.Size = new System.Drawing.Size(133, 22);
            this.gvPackgroup.TabIndex = 0;
            this.gvPackgroup.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvPackgroup_CellClick);
            this.gvPackgroup.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvPackgroup_CellContentClick);
            // 
            // c_SelectAll
            // 
            dataGridViewCellStyle1.NullValue = false;
            this.c_SelectAll.DefaultCellStyle = dataGridViewCellStyle1;
            this.c_SelectAll.HeaderText = "选择";
            this.c_SelectAll.Name = "c_SelectAll";
            this.c_SelectAll.ReadOnly = true;
            // 
            // c_PackGroupNo
            // 
            this.c_PackGroupNo.DataPropertyName = "PackgroupNo";
            this.c_PackGroupNo.HeaderText = "包组编号";
            this.c_PackGroupNo.Name = "c_PackGroupNo";
            this.c_PackGroupNo.ReadOnly = true;
            // 
            // c_PackgroupName
            // 
            this.c_PackgroupName.DataPropertyName = "PackgroupName";
            this.c_PackgroupName.HeaderText = "包组名称";
            this.c_PackgroupName.Name = "c_PackgroupName";
            this.c_PackgroupName.ReadOnly = true;
            // 
            // c_TenderFileName
            // 
            this.c_TenderFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_TenderFileName.DataPropertyName = "TenderFileName";
            this.c_TenderFileName.HeaderText = "标书名称";
            this.c_TenderFileName.Name = "c_TenderFileName";
            this.c_TenderFileName.ReadOnly = true;
            this.c_TenderFileName.Visible = false;
            // 
            // c_CreateTime
            // 
            this.c_CreateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_CreateTime.DataPropertyName = "TenderFileSize";
            this.c_CreateTime.HeaderText = "标书大小";
            this.c_CreateTime.Name = "c_CreateTime";
            this.c_CreateTime.ReadOnly = true;
            // 
            // c_PackgroupID
            // 
            this.c_PackgroupID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_PackgroupID.DataPropertyName = "PackgroupID";
            this.c_PackgroupID.HeaderText = "包组ID";
            this.c_PackgroupID.Name = "c_PackgroupID";
            this.c_PackgroupID.ReadOnly = true;
            this.c_PackgroupID.Visible = false;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "操\u3000作";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Text = "加盖印章";
            this.Column1.UseColumnTextForButtonValue = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(622, 7);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 37);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "提交";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSelectAll.Location = new System.Drawing.Point(1, 1);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 20);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // tcProject
            // 
            this.tcProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.tcProject.Location = new System.Drawing.Point(0, 0);
            this.tcProject.Name = "tcProject";
            this.tcProject.SelectedIndex = 0;
            this.tcProject.Size = new System.Drawing.Size(704, 245);
            this.tcProject.TabIndex = 2;
            this.tcProject.SelectedIndexChanged += new System.EventHandler(this.tcProject_SelectedIndexChanged);
            // 
            // p_Data
            // 
            this.p_Data.Controls.Add(this.btnSelectAll);
            this.p_Data.Controls.Add(this.gvPackgroup);
            this.p_Data.Controls.Add(this.btnPause);
            this.p_Data.Location = new System.Drawing.Point(164, 18);
            this.p_Data.Name = "p_Data";
            this.p_Data.Size = new System.Drawing.Size(133, 22);
            this.p_Data.TabIndex = 3;
            // 
            // btnPause
            // 
            this.btnPause.Enabled = false;
            this.btnPause.Location = new System.Drawing.Point(82, -11);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 37);
            this.btnPause.TabIndex = 1;
            this.btnPause.Text = "暂停";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Visible = false;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // pb
            // 
            this.pb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb.Location = new System.Drawing.Point(0, 0);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(704, 30);
            this.pb.TabIndex = 4;
            // 
            // lab1
            // 
            this.lab1.AutoSize = true;
            this.lab1.Location = new System.Drawing.Point(12, 11);
            this.lab1.Name = "lab1";
            this.lab1.Size = new System.Drawing.Size(95, 12);
            this.lab1.TabIndex = 5;
            this.lab1.Text = "当前上传标书名:";
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labName.Location = new System.Drawing.Point(113, 11);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(0, 12);
            this.labName.TabIndex = 5;
            // 
            // lab2
            // 
            this.lab2.AutoSize = true;
            this.lab2.Location = new System.Drawing.Point(72, 32);
            this.lab2.Name = "lab2";
            this.lab2.Size = new System.Drawing.Size(35, 12);
            this.lab2.TabIndex = 5;
            this.lab2.Text = "进度:";
            // 
            // labSchedule
            // 
            this.labSchedule.AutoSize = true;
            this.labSchedule.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labSchedule.Location = new System.Drawing.Point(113, 32);
            this.labSchedule.Name = "labSchedule";
            this.labSchedule.Size = new System.Drawing.Size(0, 12);
            this.labSchedule.TabIndex = 5;
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(357, 7);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 37);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "停止";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Visible = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // p_Middle
            // 
            this.p_Middle.AutoSize = true;
            this.p_Middle.Controls.Add(this.pb);
            this.p_Middle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Middle.Location = new System.Drawing.Point(0, 245);
            this.p_Middle.Name = "p_Middle";
            this.p_Middle.Size = new System.Drawing.Size(704, 30);
            this.p_Middle.TabIndex = 6;
            // 
            // p_Bottom
            // 
            this.p_Bottom.Controls.Add(this.button2);
            this.p_Bottom.Controls.Add(this.button1);
            this.p_Bottom.Controls.Add(this.lab1);
            this.p_Bottom.Controls.Add(this.btnSubmit);
            this.p_Bottom.Controls.Add(this.p_Data);
            this.p_Bottom.Controls.Add(this.btnStop);
            this.p_Bottom.Controls.Add(this.lab2);
            this.p_Bottom.Controls.Add(this.labSchedule);
            this.p_Bottom.Controls.Add(this.labName);
            this.p_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Bottom.Location = new System.Drawing.Point(0, 275);
            this.p_Bottom.Name = "p_Bottom";
            this.p_Bottom.Size = new System.Drawing.Size(704, 55);
            this.p_Bottom.TabIndex = 6;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(517, 7);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(101, 37);
            this.button2.TabIndex = 7;
            this.button2.Text = "投标文件导出";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(438, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 37);
            this.button1.TabIndex = 6;
            this.button1.Text = "加密";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FrmSelectTenderFile_sFtp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 330);
            this.Controls.Add(this.p_Middle);
            this.Controls.Add(this.tcProject);
            this.Controls.Add(this.p_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectTenderFile_sFtp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择包组";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSelectTenderFile_Ftp_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gvPackgroup)).EndInit();
            this.p_Data.ResumeLayout(false);
            this.p_Middle.ResumeLayout(false);
            this.p_Bottom.ResumeLayout(false);
            this.p_Bottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		#region 标书加密

        /// <summary>
        /// Envelope-encrypts the discount of each record of the given packages and stores both the
        /// encrypted and Base64 forms, then sets the discount to "0". The "0" value lets
        /// btnSubmit_Click confirm the record is encrypted.
        /// </summary>
        private bool UpdateOpenList(IList<string> packgroupID)
        {

            BLL_T_4_BidTender_Discount bll = new BLL_T_4_BidTender_Discount();

            IList<T_4_BidTender_Discount> lKitem = bll.GetModel(projectID, packgroupID);

            string DiscountStr = string.Empty;
            string DiscountStrbase64 = string.Empty;
            T_4_BidTender_Discount T_4_BidTender_DiscountItem = new T_4_BidTender_Discount();
            for (int i = 0; i < lKitem.Count; i++)
            {
                T_4_BidTender_DiscountItem = null;
                T_4_BidTender_DiscountItem = lKitem[i];
                // Records already at "0" are treated as encrypted and skipped, so running it twice
                // does not re-encrypt them.
                if (T_4_BidTender_DiscountItem.BidTender_Discount == "0")
                {
                    continue;
                }
                DiscountStr = EncryptEnvelopStr(T_4_BidTender_DiscountItem.BidTender_Discount);
                DiscountStrbase64 = Basepencrypt(T_4_BidTender_DiscountItem.BidTender_Discount);

                // An empty envelope result is reported as a certificate failure and stops the
                // loop; records already updated stay updated.
                if (!string.IsNullOrEmpty(DiscountStr))
                {
                    T_4_BidTender_DiscountItem.BidTender_Total_Encrypt = DiscountStr;
                    T_4_BidTender_DiscountItem.BidTender_Discount = "0";
                    T_4_BidTender_DiscountItem.Bidtender_Temp_Encrypt = DiscountStrbase64;
                    bll.UpdateBidTenderDiscount(T_4_BidTender_DiscountItem);
                    TextLog.Instance.WriteDebugLog(string.Format("将包组品目 {0} 的优惠率加密成功！", T_4_BidTender_DiscountItem.Item_No));
                }
                else
                {
                    isEncryptSuccess = false;
                    tEncryptErrorMessage = "证书初始化失败";
                    break;
                }

            }
            // The flag is not reset here; button1_Click resets it before starting the worker.
            return isEncryptSuccess;
        }

        private string EncryptEnvelopStr(string str)
        {
            // Always uses the "MY"/"SEC" store settings with no certificate key.
            JITDHelperEx jitd = new JITDHelperEx("MY", "SEC", "", 1);

            string outstr = jitd.EncryptEnvelopStr(str);
            return outstr;

        }


		#endregion

        private void button1_Click(object sender, EventArgs e)
        {

            //判断是是否选择的包组
            IList<string> Listpackgroup = SelectPackGroupList();
            if (Listpackgroup == null || Listpackgroup.Count <= 0)
            {
                MessageBox.Show("请选择包组进行加密！");
                return;
            }

            // Shared result fields are reset so Worker_RunWorkerCompleted reports only this run.
            isEncryptSuccess = true;
            tEncryptErrorMessage = string.Empty;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler
            (DoEnvelope);
            // The completion handler runs on the UI thread, where it shows the result and switches
            // the buttons.
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            worker.RunWorkerAsync(this);
        }

        /// <summary>
        /// 获取选择的包组列表记录号
        /// </summary>
        /// <returns></returns>
        public IList<string> SelectPackGroupList()
        {
            // Returns the hidden column-5 IDs of the ticked rows; the list is empty, not null,
            // when nothing is ticked.
            IList<string> SelectList = new List<string>();
            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                object o_Value = this.gvPackgroup.Rows[i].Cells[0].Value;

                bool isSelect = o_Value == null ? false : (bool)o_Value;

                if (isSelect)
                {
                    SelectList.Add(gvPackgroup.Rows[i].Cells[5].Value.ToString());
                }
            }
            return SelectList;
        }


        //获取选择的包组列表记录和表格序号
        private Dictionary<string, int> selPackGroupList()
        {
            // Maps each ticked package ID to its row index so button2_Click can read other cells
            // of that row; a repeated ID would make Add throw.
            Dictionary<string, int> SelectList = new Dictionary<string, int>();
            for (int i = 0; i < gvPackgroup.Rows.Count; i++)
            {
                object o_Value = this.gvPackgroup.Rows[i].Cells[0].Value;

                bool isSelect = o_Value == null ? false : (bool)o_Value;

                if (isSelect)
                {
                    SelectList.Add(gvPackgroup.Rows[i].Cells[5].Value.ToString(), i);
                }
            }
            return SelectList;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string bidfileorgpath;
            string bidfilepath;
            string bidfilename;
            string exportpath;

            Dictionary<string, int> SelectList = selPackGroupList();
            if (SelectList == null || SelectList.Count <= 0)
            {
                MessageBox.Show("请选择包组进行导出！");
                return;
            }
            // Project code and supplier name are fetched once and used in every exported file
            // name.
            BLL_T_4_Proj_Info bllProjInfo = new BLL_T_4_Proj_Info();
            T_4_Proj_Info projInfoSelectByID = bllProjInfo.GetProjByProjectID(projectID);
            T_4_BidTender_Sign Model_T_4_SignModel = bll_Sign.GetModelByProjId(projectID, supplyID);

            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                foreach (KeyValuePair<string, int> item in SelectList)
                {

                    bidfileorgpath = item.Key;
                    string ItemsNo = gvPackgroup.Rows[item.Value].Cells[1].Value.ToString();
                    string packgroupNo = gvPackgroup.Rows[item.Value].Cells[2].Value.ToString(); ;

                    // The source is the plain "<id>.doc" in the project folder.
                    bidfilepath = string.Format("{0}\\{1}\\{2}\\{3}\\{4}.doc", AppDomain.CurrentDomain.BaseDirectory, "G03", UserInfo.myUser.UName, projectID, bidfileorgpath);
                    // For example, code "C1", cell 1 "01", cell 2 "A" and supplier "S" give
                    // "C1_（01）A_S_投标文件.doc".
                    bidfilename = projInfoSelectByID.Intra_Proj_Code + "_（" + ItemsNo + "）" + packgroupNo + "_" + Model_T_4_SignModel.Supply_Nm + "_投标文件.doc";
                    exportpath = folderBrowserDialog1.SelectedPath;
                    if (!Directory.Exists(exportpath))
                        Directory.CreateDirectory(exportpath);
                    // Existing files are overwritten. The first failure stops the loop with a
                    // generic message, and files already copied remain.
                    File.Copy(bidfilepath, exportpath + "\\" + bidfilename, true);
                }
                MessageBox.Show("导出成功！", "投标文件导出", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                MessageBox.Show("导出失败！");
            }
        }

        // 加密认证
        protected void DoEnvelope(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. With encryption disabled it returns at once,
            // isEncryptSuccess stays true, and the completion handler reports success.
            if (!bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
            {
                return;
            }
            try
            {
                //包组
                IList<string> tList = new List<string>();
				for(int i=0; i < gvPackgroup.Rows.Count; i++)
				{
					object o_Value = this.gvPackgroup.Rows[i].Cells[0].Value;
					
					bool isSelect = o_Value == null ? false : (bool)o_Value;
					
					if(isSelect)   
					{
						tList.Add(gvPackgroup.Rows[i].Cells[5].Value.ToString());
					}
				}

                // UpdateOpenList records its own failure in the shared fields, which the
                // completion handler reads.
                if (!UpdateOpenList(tList))
                {
                    return;
                }
            }
            catch (System.Exception ex) {

                TextLog.Instance.WriteDebugLog("Ready Event:" + ex.Message);
                // Exceptions are reported through the shared fields rather than the worker's
                // result.
                isEncryptSuccess = false;
                tEncryptErrorMessage = ex.Message;
            }
        }

        // 在标书加密操作结束后，经主线程提示信息
        protected void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On success, encryption is disabled and submit and export are enabled; on failure,
            // the reverse, so submit is offered only after a successful encryption.
            if (isEncryptSuccess)
            {
                MessageBox.Show("加密成功!", "投标文件加密", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.button1.Enabled = false;

                this.btnPause.Enabled = true;

                this.btnSubmit.Enabled = true;
                this.btnStop.Enabled = false;
                this.button2.Enabled = true;
            }
            else
            {
                MessageBox.Show(string.Format("加密失败!\r\n失败原因：{0}！", tEncryptErrorMessage), "投标文件加密", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.button1.Enabled = true;

                this.btnPause.Enabled = true;

                this.btnSubmit.Enabled = false;
                this.btnStop.Enabled = false;
                this.button2.Enabled = false; 
            }
        }

        public void Init(List<string> packgroupIdlist)
        {
            // Acts only when encryption is disabled. Otherwise the buttons keep their current
            // state until an encryption run completes.
            if (!bool.Parse(SysConfig.GetSystemParamByName("encrypt")))
            {
                this.button1.Enabled = false;

                this.btnPause.Enabled = true;

                this.btnSubmit.Enabled = true;
                this.btnStop.Enabled = false;
                this.button2.Enabled = true;
            }
        }

        private void gvPackgroup_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            ///文件存放目录
            string filePath =string.Format("{0}\\{1}\\{2}\\{3}",AppDomain.CurrentDomain.BaseDirectory,"G03",UserInfo.myUser.UName,projectID);
			// The column's Index is used here, which is the same cell 5 that other handlers index
			// directly.
			string packgroupID = this.gvPackgroup.Rows[e.RowIndex].Cells[c_PackgroupID.Index].Value.ToString();
			DataGridViewColumn dgc = this.gvPackgroup.Columns[e.ColumnIndex];
			if(dgc is DataGridViewButtonColumn)
			{
				// The directory has no trailing backslash; LoadPurchaseFile inserts one before the
				// file name.
				LoadPurchaseFile(filePath,packgroupID + ".doc");
			}
        }

        private void LoadPurchaseFile(string _filePath,string _fileName)
        {
            string fileName = string.Empty;
            string filePath = string.Empty;
            string tenderFilePath = string.Empty;
            // An empty file name or directory returns without showing anything.
            if (!string.IsNullOrEmpty(_fileName))
                fileName = _fileName;
            else
                return;
            if (!string.IsNullOrEmpty(_filePath))
                filePath = _filePath;
            else
                return;
            tenderFilePath = string.Format(@"{0}\{1}", filePath, fileName);
            // The viewer is modal and is disposed when it closes.
            using (FrmViewBidTenderFile vf = new FrmViewBidTenderFile(tenderFilePath))
            {
                vf.ShowDialog();
            }
        }
        /// <summary>
        /// 加密方式二：base64编码
        /// </summary>
        private string Basepencrypt(string _discount)
        {
            string EncryString = string.Empty;
            // Bytes come from Encoding.Default, so the result depends on that encoding; for ASCII
            // text such as "0.95" it is "MC45NQ==".
            byte[] array = System.Text.Encoding.Default.GetBytes(_discount);
            EncryString = Convert.ToBase64String(array);
            return EncryString;
        }

    }
}
