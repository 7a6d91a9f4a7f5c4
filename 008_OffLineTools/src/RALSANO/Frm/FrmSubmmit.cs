/*
 * Shows a submission confirmation window that lists the packs being submitted plus two fixed extra
 * rows, lets the user verify each row, and reports the user's confirm-or-back choice to the caller
 * through GetFlag. The constructor with lists supplies the pack rows, the projects shown in the
 * summary label and the pack ids used by the database check. On load, LoadIni writes the project
 * summary and calls LoadDgvData, which builds a DataTable whose Result_Code and State_Code columns
 * hold per-row verification codes. Each verify click checks a file on disk or database rows,
 * rewrites those codes through updateDt, rebinds the grid and recolours it with SetCellColor.
 * Confirm only closes and reports true when CheckIsAllPass finds every row with both codes set to
 * "0".
 */
using Off_Line_Tools.BELBELOR.Cls;

using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Off_Line_Tools.RALSANO.Cls;

namespace Off_Line_Tools.RALSANO.Frm
{
	/// <summary>
	/// FrmSubmmit 的摘要说明。
	/// </summary>
	public class FrmSubmmit : System.Windows.Forms.Form
	{
        #region -- 数  据  成  员 --
        private System.Windows.Forms.Panel panAll;
		private System.Windows.Forms.Panel panbody;
		private System.Windows.Forms.Panel panButtom;
		private System.Windows.Forms.Panel panTop;
        /// <summary>
        /// 返回提交确认结果
        /// </summary>
        public EventHandler<TELDARA.ARGS.TArgs<Boolean>> GetFlag;
        /// <summary>
        /// Value passed to GetFlag; set to true only by a successful confirm and to false by back,
        /// each time just before the form closes.
        /// </summary>
        private bool flag = false;

        //项目ID
        private string t_projId = string.Empty;
        //项目Nm
        private string t_projNm = string.Empty;
        //数据验证结果状态[state:0,已验证  1：未验证]
        private string t_state = "1";
        //数据验证结果[result:0,已通过  1：未通过  2：未验证]
        private string t_result = "2";
        /// <summary>
        /// Pack rows to submit; each array is read as [0] project id, [1] project name, [2] pack
        /// number, [3] pack name, [4] pack id.
        /// </summary>
        private IList<String[]> Sublist = new List<String[]>();
        /// <summary>
        /// Running row counter shared by LoadIni, which numbers the summary lines, and LoadDgvData,
        /// which resets it to 0 before numbering grid rows.
        /// </summary>
        private int Nm = 0;
        /// <summary>
        /// Projects listed in the summary label, with [2] shown as the name and [3] as the number.
        /// </summary>
        private IList<String[]> CanSublist = new List<String[]>();
        private System.Windows.Forms.Panel panbtm_R;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Panel panbtm_L;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Panel panbtm_Tips;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panbody_1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panbody_2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbpro_Content;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panbody_3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lbSubProj;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panInformationList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView gvInformationList;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_rowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_contentNm;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_result;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_state;
        private System.Windows.Forms.DataGridViewButtonColumn c_btnConfirm;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_packNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_packNm;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_packId;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_projid;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_projnm;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_result_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_state_code;
        /// <summary>
        /// Ids placed in the IN list of the CheckData query; when it is empty no query runs and
        /// CheckData can only succeed if Sublist is empty too.
        /// </summary>
        private IList<String> SecpackList=new List<string>();	
        #endregion
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 构造函数，采取重载

        /// <summary>
        /// Parameterless form: all three lists stay empty, so the grid holds only the two extra
        /// rows.
        /// </summary>
        public FrmSubmmit()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

       
        /// <summary>
        /// The lists are stored by reference and are only read after Load fires, so their contents
        /// at that moment decide what is shown.
        /// </summary>
        public FrmSubmmit(IList<String[]> _sublist,IList<String[]> _cansublist,IList<String> _secpacklist)
        {
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            Sublist = _sublist;
            CanSublist = _cansublist;
            SecpackList = _secpacklist;
        }
        

        #endregion

        #region -- 事  件 处 理 --
        /// <summary>
        /// 提交确认事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The grid is always bound to the DataTable built by LoadDgvData and later mutated by
            // updateDt, so the codes read here are the latest verification results.
            DataTable dt = gvInformationList.DataSource as DataTable;
            if (CheckIsAllPass(dt))
            {
                flag = true;
                // Close is requested before the callback, so a GetFlag handler runs while the form
                // is already closing and receives a null sender.
                this.Close();
                if (GetFlag != null)
                {
                    GetFlag(null, new TELDARA.ARGS.TArgs<Boolean>(flag));
                }
            }
            else
            {
                MessageBox.Show("您有未通过验证的信息，请先通过验证，再进行提交！","提交提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 提交返回事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back always reports false, whatever rows have passed verification.
            flag = false;
            this.Close();
            if (GetFlag != null)
            {
                GetFlag(null, new TELDARA.ARGS.TArgs<Boolean>(flag));
            }
        }

        /// <summary>
        /// 执行逻辑：1、加载各包组各文件
        ///           2、加载系统级文件，如工程量清单、投标函
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSubmmit_Load(object sender, EventArgs e)
        {
            // Only the designer columns, matched by DataPropertyName, are shown; hidden columns
            // still carry the pack id and the code values.
            gvInformationList.AutoGenerateColumns = false;
            LoadIni(); //初始化界面 
        }
      
        /// <summary>
        /// 验证数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvInformationList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            DataTable gvdt =gvInformationList.DataSource as DataTable;
            // Pack documents are looked up as BaseDirectory/G03/<user id>/<project id>/<pack
            // id>.doc; t_projId comes from the last Sublist row handled in LoadDgvData.
            string path = string.Format("{0}\\{1}\\{2}\\{3}\\", System.AppDomain.CurrentDomain.BaseDirectory, "G03", ZENROVIA.CommClass.UserInfo.myUser.UID.Trim(), t_projId).Replace('\\', System.IO.Path.DirectorySeparatorChar);
            // Framework files sit one level deeper: the project folder, then the project name,
            // then the configured framework folder name.
            string Path = string.Format("{0}\\{1}\\{2}\\", path, t_projNm, new BidDirSetting().FrameworkFileName).Replace('\\', System.IO.Path.DirectorySeparatorChar);
            string id = gvInformationList.Rows[e.RowIndex].Cells[this.c_packId.Index].Value.ToString();
            string conNm = gvInformationList.Rows[e.RowIndex].Cells["c_contentNm"].Value.ToString();
            DataGridViewColumn dgvC = gvInformationList.Columns[e.ColumnIndex];
            if (dgvC is DataGridViewButtonColumn)
            {

                // Only the verify button column reacts; its ToolTipText is set to that text in
                // InitializeComponent.
                if (dgvC.ToolTipText.Equals("验证"))
                {
                    // The two extra rows built in LoadDgvData carry ids beginning with "system";
                    // every other id is a real pack checked by file existence.
                    if(!id.Substring(0,6).Equals("system"))
                    {
                        if (System.IO.File.Exists(path + id + ".doc"))
                        {
                            MessageBox.Show("验证通过！", "提交验证", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Clearing the DataSource first makes the grid rebuild every row from
                            // the updated table; the rebuild drops per-cell colours, so
                            // SetCellColor runs after each rebind.
                            gvInformationList.DataSource = null;
                            // Arguments are the result code then the state code: a pass writes
                            // result "0" and a fail writes "1", and both mark the row as verified
                            // with state "0".
                            gvInformationList.DataSource = updateDt(gvdt, id, "0", "0");
                            SetCellColor();
                        }
                        else
                        {
                            MessageBox.Show("验证未通过！", "提交验证", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            gvInformationList.DataSource = null;
                            gvInformationList.DataSource = updateDt(gvdt, id, "1", "0");
                            SetCellColor();
                        }
                    }
                    else
                    {
                        // A system row whose content name begins with this five-character text is
                        // checked by the framework file; the other system row falls to the
                        // database check.
                        if(conNm.Substring(0,5).Equals("框架协议书"))
                        {
                            if (System.IO.File.Exists(Path + ZENROVIA.CommClass.SysConfig.GetSystemParamByName("FraFileName") + ".doc"))
                            {
                                MessageBox.Show("验证通过！", "提交验证", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                gvInformationList.DataSource = null;
                                gvInformationList.DataSource = updateDt(gvdt, id, "0", "0");
                                SetCellColor();
                            }
                            else
                            {
                                MessageBox.Show("验证未通过！", "提交验证", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                gvInformationList.DataSource = null;
                                gvInformationList.DataSource = updateDt(gvdt, id, "1", "0");
                                SetCellColor();
                            }
                        }
                        else
                        {
                            // Structured data passes only when CheckData finds one qualifying
                            // database row for every pack in Sublist.
                            if (CheckData(t_projId))
                            {
                                MessageBox.Show("验证通过！", "提交验证", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                gvInformationList.DataSource = null;
                                gvInformationList.DataSource = updateDt(gvdt, id, "0", "0");
                                SetCellColor();
                            }
                            else
                            {
                                MessageBox.Show("验证未通过！", "提交验证", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                gvInformationList.DataSource = null;
                                gvInformationList.DataSource = updateDt(gvdt, id, "1", "0");
                                SetCellColor();
                            }
                        }
                    }
                }
            }   
        }
        #endregion

        #region ---初始化页面---
        /// <summary>
        /// 执行逻辑：1、加载可提交项目列表
        ///           2、加载当前提交项目列表情况
        /// </summary>
        private void LoadIni()
        {
            // Clears the designer placeholder text before the real summary is appended.
            this.lbpro_Content.Text = "";
            this.lbSubProj.Text = "";
            foreach (String[] Subitem in CanSublist)
            {
                // Nm is still 0 on the first load, so summary lines are numbered from 1;
                // LoadDgvData resets it again afterwards.
                Nm++;
                lbpro_Content.Text = lbpro_Content.Text + Nm.ToString() + ". 项目名称：" + Subitem[2] + "；  项目编号：" + Subitem[3] + "\r\n"; 
            }
            // Must run before the next line because LoadDgvData is what fills t_projNm.
            LoadDgvData(); //加载包组信息
            lbSubProj.Text = "项目名称：" + t_projNm;
        }

        /// <summary>
        /// 设置单元格颜色
        /// </summary>
        void SetCellColor()
        {
            // Cells that are neither passed nor failed keep the yellow default style from the
            // column definition.
            for (int i = 0; i < gvInformationList.Rows.Count; ++i)
            {
                if (gvInformationList.Rows[i].Cells["c_result"].Value.ToString().Trim().Equals("已通过"))
                {
                    gvInformationList.Rows[i].Cells["c_result"].Style.BackColor = Color.LightGreen;
                }
                else if (gvInformationList.Rows[i].Cells["c_result"].Value.ToString().Trim().Equals("未通过"))
                {
                    gvInformationList.Rows[i].Cells["c_result"].Style.BackColor = Color.Red;
                }
                if (gvInformationList.Rows[i].Cells["c_state"].Value.ToString().Trim().Equals("已验证"))
                {
                    gvInformationList.Rows[i].Cells["c_state"].Style.BackColor = Color.LightGreen;
                }
            }
            gvInformationList.Refresh();
        }
        /// <summary>
        /// 加载当前可提交项目列表 包组数据
        /// </summary>
        private void LoadDgvData()
        {
            
            // Restarts numbering so grid rows start at 1 regardless of how many summary lines
            // LoadIni counted.
            this.Nm = 0;
            DataTable dt = new DataTable();
            //填装列
            dt.Columns.Add("RowNo"); //序号
            dt.Columns.Add("ProjID"); //项目ID
            dt.Columns.Add("ProjNm"); //项目名称
            dt.Columns.Add("PackNo");//包组编号
            dt.Columns.Add("PackNm");//包组名称
            dt.Columns.Add("PackId");//包组Id
            dt.Columns.Add("Content");  //文件名称
            dt.Columns.Add("Result");  //验证结果
            dt.Columns.Add("State");  //验证状态
            dt.Columns.Add("Result_Code");  //验证结果标识
            dt.Columns.Add("State_Code");  //验证状态标识
            DataRow row = dt.NewRow();
            //填充行
            foreach (String[] item in Sublist)
            {
                Nm++;
                row = dt.NewRow();
                row["RowNo"] = Nm.ToString();//序号
                row["ProjID"] = item[0];
                // Overwritten on every row, so after the loop the project id and name are those of
                // the last pack row; the extra rows and later checks use them.
                t_projId = item[0];
                row["ProjNm"] = item[1];
                t_projNm = item[1];
                row["PackNo"] = item[2];//包组编号
                row["PackNm"] = item[3];//包组名称
                row["PackId"] = item[4];//包组Id
                // Example: pack number "01" and name "A" give "01_A_投标文件.doc"; this name is only
                // shown, while the pack document check uses the pack id.
                row["Content"] = item[2].ToString() + "_" + item[3].ToString() + "_投标文件.doc";  //文件名称
                // t_result and t_state are never changed in this form, so every row starts as
                // result "2" and state "1", that is, unverified.
                switch (t_result)
                {
                    case "0":
                        row["Result"] = "已通过";
                        break;
                    case "1":
                        row["Result"] = "未通过";
                        break;
                    case "2":
                        row["Result"] = "未验证";
                        break;
                    default:
                        row["Result"] = "未验证";
                        break;
                }
                row["Result_Code"] = t_result;
                row["State"] = t_state.Equals("0") ? "已验证" : "未验证";  //验证状态
                row["State_Code"] = t_state;  //验证状态标识
                dt.Rows.Add(row);
            }
            // Two extra rows follow the packs: i = 0 is the framework file row (systemCode01), i =
            // 1 the structured data row (systemCode02).
            for (int i = 0; i < 2; i++)//加载子项目对应附加文件
            {
                Nm++;
                row = dt.NewRow();
                row["RowNo"] = Nm.ToString();//序号
                row["ProjID"] = t_projId;
                row["ProjNm"] = t_projNm;
                row["PackNo"] = "-";//包组编号
                row["PackNm"] = "-";//包组名称
                // Placeholder only; both branches below replace it with a system id.
                row["PackId"] = "-";//包组Id
                if (i == 0)
                {
                    row["PackId"] = "systemCode01";
                    row["Content"] = ZENROVIA.CommClass.SysConfig.GetSystemParamByName("FraFileName") + ".doc";  //文件名称
                }
                else
                {
                    row["PackId"] = "systemCode02";
                    row["Content"] = "结构化数据资料文件";  //文件名称
                }
                switch (t_result)
                {
                    case "0":
                        row["Result"] = "已通过";
                        break;
                    case "1":
                        row["Result"] = "未通过";
                        break;
                    case "2":
                        row["Result"] = "未验证";
                        break;
                    default:
                        row["Result"] = "未验证";
                        break;
                }
                row["Result_Code"] = t_result;
                row["State"] = t_state.Equals("0") ? "已验证" : "未验证";  //验证状态
                row["State_Code"] = t_state;  //验证状态标识
                dt.Rows.Add(row);
            }
            //显示
            gvInformationList.DataSource = dt;
            gvInformationList.Refresh();
        }

        /// <summary>
        /// 更新信息的验证状态及结果
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="_packid"></param>
        /// <param name="_statecode"></param>
        /// <param name="_resultcode"></param>
        private DataTable updateDt(DataTable dt,string _packid, string _resultcode,string _statecode)
        {
            // The table passed in is changed in place and returned as is; the new DataTable
            // created here is discarded.
            DataTable newdt = new DataTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Every row with a matching PackId is updated, so duplicate pack ids are marked
                // together.
                if (dt.Rows[i]["PackId"].ToString().Equals(_packid))
                {
                    dt.Rows[i]["Result_Code"] = _resultcode;
                    dt.Rows[i]["State_Code"] = _statecode;
                    // Any state code other than "0" shows as unverified, and any result code
                    // outside "0", "1" or "2" shows as unverified text.
                    dt.Rows[i]["State"] = _statecode.Equals("0") ? "已验证" : "未验证";  
                    switch (_resultcode)
                    {
                        case "0":
                            dt.Rows[i]["Result"] = "已通过";
                            break;
                        case "1":
                            dt.Rows[i]["Result"] = "未通过";
                            break;
                        case "2":
                            dt.Rows[i]["Result"] = "未验证";
                            break;
                        default:
                            dt.Rows[i]["Result"] = "未验证";
                            break;
                    }
                }
            }
            newdt = dt;
            return newdt;
        }
        /// <summary>
        /// 校验数据
        /// </summary>
        /// <param name="_projid"></param>
        /// <returns></returns>
        private bool CheckData(string _projid)
        {
            ZENROVIA.BLL.BLL_T_4_BidTender_Discount bll = new ZENROVIA.BLL.BLL_T_4_BidTender_Discount();
            // Builds a quoted IN list; for example, ids a and O'K give ('a','O''K') after doubling
            // quotes and trimming the last comma.
            string SecProjIds = "(";
            for (int cnt = 0; cnt < SecpackList.Count; ++cnt)
            {
                SecProjIds += "'" + (SecpackList[cnt] ?? string.Empty).Replace("'", "''") + "',";
            }
            SecProjIds = SecProjIds.Substring(0, SecProjIds.Length - 1) + ")";
            // Only rows for this project with an encrypted total and EncryptState "0" are fetched,
            // restricted to the listed pack ids.
            DataSet ds = SecpackList.Count > 0 ? bll.GetList(string.Format("proj_id = '{0}' and BidTender_Total_Encrypt is not null and EncryptState = '0' and Proj_Items_Id in {1}", (_projid ?? string.Empty).Replace("'", "''"), SecProjIds)) : null;
            // The target count is the number of submitted packs, not the number of ids in
            // SecpackList.
            int num = Sublist.Count;
            int Chknum = 0;
            // Local result, separate from the form's flag field.
            bool flag = false;
            string BidTender_Discount = string.Empty;
            string BidTender_Total_Encrypt = string.Empty;
            string EncryptState = string.Empty;
            string Bidtender_Temp_Encrypt = string.Empty;
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        BidTender_Discount = ds.Tables[0].Rows[i]["BidTender_Discount"].ToString();
                        BidTender_Total_Encrypt = ds.Tables[0].Rows[i]["BidTender_Total_Encrypt"].ToString();
                        Bidtender_Temp_Encrypt = ds.Tables[0].Rows[i]["Bidtender_Temp_Encrypt"].ToString();
                        EncryptState = ds.Tables[0].Rows[i]["EncryptState"].ToString();
                        // A row counts only if its discount is "0", both encrypted fields are
                        // non-empty and EncryptState is "0"; for example, 3 packs and 3 qualifying
                        // rows return true, while 2 qualifying rows return false.
                        if (BidTender_Discount.Equals("0") && !string.IsNullOrEmpty(BidTender_Total_Encrypt) && !string.IsNullOrEmpty(Bidtender_Temp_Encrypt) && EncryptState.Equals("0"))
                        {
                            Chknum++;
                        }
                    }
                }
            }
            // Any extra qualifying rows also make the counts differ, so the check requires an
            // exact match.
            if (num == Chknum)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 检查提交数据是否允许
        /// </summary>
        private bool  CheckIsAllPass(DataTable dt)
        {
            // Every row, including both system rows, must be verified with a pass; since
            // LoadDgvData always adds those two rows, the table is never empty here.
            int num = dt.Rows.Count;
            bool flag = false;
            int sub = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Codes are compared as strings as stored by LoadDgvData and updateDt, so a row
                // marked failed ("1") blocks submission until verified again and passed.
                if (dt.Rows[i]["State_Code"].ToString() == "0" && dt.Rows[i]["Result_Code"].ToString() == "0")
                {
                    sub++;
                }
            }
            if (num == sub)
            {
                flag = true;
            }
            return flag;
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only disposes designer components when called from Dispose(); the finalizer path
			// leaves them to the base class.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panAll = new System.Windows.Forms.Panel();
            this.panbody = new System.Windows.Forms.Panel();
            this.panInformationList = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gvInformationList = new System.Windows.Forms.DataGridView();
            this.panbody_3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lbSubProj = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panbody_2 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbpro_Content = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panbody_1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panbtm_Tips = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panButtom = new System.Windows.Forms.Panel();
            this.panbtm_R = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.panbtm_L = new System.Windows.Forms.Panel();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.panTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.c_rowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_contentNm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_btnConfirm = new System.Windows.Forms.DataGridViewButtonColumn();
            this.c_packNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_packNm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_packId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_projid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_projnm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_result_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_state_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panAll.SuspendLayout();
            this.panbody.SuspendLayout();
            this.panInformationList.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvInformationList)).BeginInit();
            this.panbody_3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panbody_2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panbody_1.SuspendLayout();
            this.panbtm_Tips.SuspendLayout();
            this.panButtom.SuspendLayout();
            this.panbtm_R.SuspendLayout();
            this.panbtm_L.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panAll
            // 
            this.panAll.Controls.Add(this.panbody);
            this.panAll.Controls.Add(this.panButtom);
            this.panAll.Controls.Add(this.panTop);
            this.panAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panAll.Location = new System.Drawing.Point(0, 0);
            this.panAll.Name = "panAll";
            this.panAll.Size = new System.Drawing.Size(1126, 753);
            this.panAll.TabIndex = 0;
            // 
            // panbody
            // 
            this.panbody.Controls.Add(this.panInformationList);
            this.panbody.Controls.Add(this.panbody_3);
            this.panbody.Controls.Add(this.panbody_2);
            this.panbody.Controls.Add(this.panbody_1);
            this.panbody.Controls.Add(this.panbtm_Tips);
            this.panbody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panbody.Location = new System.Drawing.Point(0, 41);
            this.panbody.Name = "panbody";
            this.panbody.Size = new System.Drawing.Size(1126, 671);
            this.panbody.TabIndex = 2;
            // 
            // panInformationList
            // 
            this.panInformationList.Controls.Add(this.groupBox1);
            this.panInformationList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panInformationList.Location = new System.Drawing.Point(0, 227);
            this.panInformationList.Name = "panInformationList";
            this.panInformationList.Size = new System.Drawing.Size(1126, 400);
            this.panInformationList.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gvInformationList);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1126, 400);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "待提交列表";
            // 
            // gvInformationList
            // 
            this.gvInformationList.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvInformationList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvInformationList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvInformationList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c_rowNo,
            this.c_contentNm,
            this.c_result,
            this.c_state,
            this.c_btnConfirm,
            this.c_packNo,
            this.c_packNm,
            this.c_packId,
            this.c_projid,
            this.c_projnm,
            this.c_result_code,
            this.c_state_code});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvInformationList.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvInformationList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvInformationList.Location = new System.Drawing.Point(3, 25);
            this.gvInformationList.Name = "gvInformationList";
            this.gvInformationList.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 10F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvInformationList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gvInformationList.RowHeadersVisible = false;
            this.gvInformationList.RowTemplate.Height = 27;
            this.gvInformationList.Size = new System.Drawing.Size(1120, 372);
            this.gvInformationList.TabIndex = 0;
            this.gvInformationList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvInformationList_CellClick);
            // 
            // panbody_3
            // 
            this.panbody_3.Controls.Add(this.panel4);
            this.panbody_3.Controls.Add(this.panel3);
            this.panbody_3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panbody_3.Location = new System.Drawing.Point(0, 186);
            this.panbody_3.Name = "panbody_3";
            this.panbody_3.Size = new System.Drawing.Size(1126, 41);
            this.panbody_3.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lbSubProj);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(160, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(966, 41);
            this.panel4.TabIndex = 1;
            // 
            // lbSubProj
            // 
            this.lbSubProj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSubProj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSubProj.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbSubProj.ForeColor = System.Drawing.Color.Red;
            this.lbSubProj.Location = new System.Drawing.Point(0, 0);
            this.lbSubProj.Name = "lbSubProj";
            this.lbSubProj.Size = new System.Drawing.Size(966, 41);
            this.lbSubProj.TabIndex = 0;
            this.lbSubProj.Text = "label5";
            this.lbSubProj.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(160, 41);
            this.panel3.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 41);
            this.label4.TabIndex = 0;
            this.label4.Text = "您正在提交的项目：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panbody_2
            // 
            this.panbody_2.Controls.Add(this.panel2);
            this.panbody_2.Controls.Add(this.panel1);
            this.panbody_2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panbody_2.Location = new System.Drawing.Point(0, 41);
            this.panbody_2.Name = "panbody_2";
            this.panbody_2.Size = new System.Drawing.Size(1126, 145);
            this.panbody_2.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbpro_Content);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(160, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(966, 145);
            this.panel2.TabIndex = 3;
            // 
            // lbpro_Content
            // 
            this.lbpro_Content.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbpro_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbpro_Content.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbpro_Content.Location = new System.Drawing.Point(0, 0);
            this.lbpro_Content.Name = "lbpro_Content";
            this.lbpro_Content.Size = new System.Drawing.Size(966, 145);
            this.lbpro_Content.TabIndex = 1;
            this.lbpro_Content.Text = "1.项目名称：xxxxx ；项目编号：xxxx\r\n2.项目名称：xxxxx ；项目编号：xxxx\r\n3.项目名称：xxxx" +
    "x ；项目编号：xxxx\r\n4.项目名称：xxxxx ；项目编号：xxxx";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 145);
            this.panel1.TabIndex = 2;
            // 
            // panbody_1
            // 
            this.panbody_1.Controls.Add(this.label3);
            this.panbody_1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panbody_1.Location = new System.Drawing.Point(0, 0);
            this.panbody_1.Name = "panbody_1";
            this.panbody_1.Size = new System.Drawing.Size(1126, 41);
            this.panbody_1.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(1126, 41);
            this.label3.TabIndex = 0;
            this.label3.Text = "当前您可提交项目：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panbtm_Tips
            // 
            this.panbtm_Tips.Controls.Add(this.label2);
            this.panbtm_Tips.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panbtm_Tips.Location = new System.Drawing.Point(0, 627);
            this.panbtm_Tips.Name = "panbtm_Tips";
            this.panbtm_Tips.Size = new System.Drawing.Size(1126, 44);
            this.panbtm_Tips.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Yellow;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1126, 44);
            this.label2.TabIndex = 0;
            this.label2.Text = "Tips：系统确认提交数据结构的完整性，提交前请再三确认投标文件中内容及开标一览表的准确性。";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panButtom
            // 
            this.panButtom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panButtom.Controls.Add(this.panbtm_R);
            this.panButtom.Controls.Add(this.panbtm_L);
            this.panButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButtom.Location = new System.Drawing.Point(0, 712);
            this.panButtom.Name = "panButtom";
            this.panButtom.Size = new System.Drawing.Size(1126, 41);
            this.panButtom.TabIndex = 1;
            // 
            // panbtm_R
            // 
            this.panbtm_R.Controls.Add(this.btnBack);
            this.panbtm_R.Dock = System.Windows.Forms.DockStyle.Right;
            this.panbtm_R.Location = new System.Drawing.Point(919, 0);
            this.panbtm_R.Name = "panbtm_R";
            this.panbtm_R.Size = new System.Drawing.Size(205, 39);
            this.panbtm_R.TabIndex = 1;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.Location = new System.Drawing.Point(0, 0);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(205, 39);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "未确认，返回修改";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // panbtm_L
            // 
            this.panbtm_L.Controls.Add(this.btnConfirm);
            this.panbtm_L.Dock = System.Windows.Forms.DockStyle.Left;
            this.panbtm_L.Location = new System.Drawing.Point(0, 0);
            this.panbtm_L.Name = "panbtm_L";
            this.panbtm_L.Size = new System.Drawing.Size(205, 39);
            this.panbtm_L.TabIndex = 0;
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.Lime;
            this.btnConfirm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.Location = new System.Drawing.Point(0, 0);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(205, 39);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "已确认，继续提交";
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // panTop
            // 
            this.panTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panTop.Controls.Add(this.label1);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(1126, 41);
            this.panTop.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Yellow;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1124, 39);
            this.label1.TabIndex = 0;
            this.label1.Text = "提交确认单";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // c_rowNo
            // 
            this.c_rowNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.c_rowNo.DataPropertyName = "RowNo";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.c_rowNo.DefaultCellStyle = dataGridViewCellStyle4;
            this.c_rowNo.HeaderText = "序号";
            this.c_rowNo.Name = "c_rowNo";
            this.c_rowNo.ReadOnly = true;
            this.c_rowNo.Width = 73;
            // 
            // c_contentNm
            // 
            this.c_contentNm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c_contentNm.DataPropertyName = "Content";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.c_contentNm.DefaultCellStyle = dataGridViewCellStyle5;
            this.c_contentNm.HeaderText = "名称";
            this.c_contentNm.Name = "c_contentNm";
            this.c_contentNm.ReadOnly = true;
            // 
            // c_result
            // 
            this.c_result.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.c_result.DataPropertyName = "Result";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Yellow;
            this.c_result.DefaultCellStyle = dataGridViewCellStyle6;
            this.c_result.HeaderText = "验证结果";
            this.c_result.Name = "c_result";
            this.c_result.ReadOnly = true;
            this.c_result.Width = 107;
            // 
            // c_state
            // 
            this.c_state.DataPropertyName = "State";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Yellow;
            this.c_state.DefaultCellStyle = dataGridViewCellStyle7;
            this.c_state.HeaderText = "验证状态";
            this.c_state.Name = "c_state";
            this.c_state.ReadOnly = true;
            // 
            // c_btnConfirm
            // 
            this.c_btnConfirm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.c_btnConfirm.HeaderText = "验证";
            this.c_btnConfirm.Name = "c_btnConfirm";
            this.c_btnConfirm.ReadOnly = true;
            this.c_btnConfirm.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.c_btnConfirm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.c_btnConfirm.Text = "验证";
            this.c_btnConfirm.ToolTipText = "验证";
            this.c_btnConfirm.UseColumnTextForButtonValue = true;
            this.c_btnConfirm.Width = 68;
            // 
            // c_packNo
            // 
            this.c_packNo.DataPropertyName = "PackNo";
            this.c_packNo.HeaderText = "包组编号";
            this.c_packNo.Name = "c_packNo";
            this.c_packNo.ReadOnly = true;
            this.c_packNo.Visible = false;
            // 
            // c_packNm
            // 
            this.c_packNm.DataPropertyName = "PackNm";
            this.c_packNm.HeaderText = "包组名称";
            this.c_packNm.Name = "c_packNm";
            this.c_packNm.ReadOnly = true;
            this.c_packNm.Visible = false;
            // 
            // c_packId
            // 
            this.c_packId.DataPropertyName = "PackId";
            this.c_packId.HeaderText = "包组id";
            this.c_packId.Name = "c_packId";
            this.c_packId.ReadOnly = true;
            this.c_packId.Visible = false;
            // 
            // c_projid
            // 
            this.c_projid.DataPropertyName = "ProjID";
            this.c_projid.HeaderText = "项目编号";
            this.c_projid.Name = "c_projid";
            this.c_projid.ReadOnly = true;
            this.c_projid.Visible = false;
            // 
            // c_projnm
            // 
            this.c_projnm.DataPropertyName = "ProjNm";
            this.c_projnm.HeaderText = "项目名称";
            this.c_projnm.Name = "c_projnm";
            this.c_projnm.ReadOnly = true;
            this.c_projnm.Visible = false;
            // 
            // c_result_code
            // 
            this.c_result_code.DataPropertyName = "Result_Code";
            this.c_result_code.HeaderText = "验证结果标识";
            this.c_result_code.Name = "c_result_code";
            this.c_result_code.ReadOnly = true;
            this.c_result_code.Visible = false;
            // 
            // c_state_code
            // 
            this.c_state_code.DataPropertyName = "State_Code";
            this.c_state_code.HeaderText = "验证状态标识";
            this.c_state_code.Name = "c_state_code";
            this.c_state_code.ReadOnly = true;
            this.c_state_code.Visible = false;
            // 
            // FrmSubmmit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1126, 753);
            this.Controls.Add(this.panAll);
            this.Name = "FrmSubmmit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提交确认单";
            this.Load += new System.EventHandler(this.FrmSubmmit_Load);
            this.panAll.ResumeLayout(false);
            this.panbody.ResumeLayout(false);
            this.panInformationList.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvInformationList)).EndInit();
            this.panbody_3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panbody_2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panbody_1.ResumeLayout(false);
            this.panbtm_Tips.ResumeLayout(false);
            this.panButtom.ResumeLayout(false);
            this.panbtm_R.ResumeLayout(false);
            this.panbtm_L.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
