/*
 * Exports evaluation results for one project and package as Excel files and bundles them into one
 * zip file chosen by the user. The button handler checks that at least one checkbox is ticked,
 * asks for the zip path, disables the inputs, empties the temp export folder and starts the
 * background worker. DoUpdate then calls the six Export methods in a fixed order. Each one returns
 * at once unless its checkbox is ticked; otherwise it queries the business layer, shapes a
 * DataTable or DataSet and writes it under temp\Export_Files. Failures travel back through
 * _complete and _result, and the completion handler zips the folder's files only when _complete is
 * still true; the review summary export also rebuilds the dgvwReview grid through Invoke and
 * shares _dataSet with the grid helpers.
 */
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using System.Text;

namespace Off_Line_Tools.JALLAVEL.Ctrl
{
    public partial class ctrlExportData : UserControl
    {
        /// <summary>
        /// Project and package ids passed to every query below. The parameterless constructor
        /// leaves both null until SetProjInfo is called.
        /// </summary>
        private string _projId;

        private string _packId;

        /// <summary>
        /// 控制提示
        /// </summary>
        private bool _complete = true;

        /// <summary>
        /// 结果提示
        /// </summary>
        private string _result = String.Empty;

        /// <summary>
        /// Shared by Initial, SummaryBind, GetCountSummary and ExportReviewSummary. Initial loads
        /// the review info into it, then SummaryBind replaces it with the review summary, which is
        /// what ExportReviewSummary reads afterwards.
        /// </summary>
        private DataSet _dataSet;
        /// <summary>
        /// These two fields carry a value read from the grid inside an Invoke lambda on the UI
        /// thread back to the worker thread: _dgvwTitle holds the current column's quota id, and
        /// _dgvwSupplyNm holds the current row's supplier name.
        /// </summary>
        private string _dgvwTitle = "";
        private string _dgvwSupplyNm = "";
        #region 窗体初始化
        public ctrlExportData(string projId, string packId)
        {
            _projId = projId;
            _packId = packId;

            InitializeComponent();
        }

        public ctrlExportData()
        {
            InitializeComponent();
        }

        
        #endregion

        /// <summary>
        /// 设置项目信息
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packId"></param>
        public void SetProjInfo(string projId, string packId)
        {
            _projId = projId;
            _packId = packId;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if(!CheckSelect())
            {
                MessageBox.Show("请选择需要导出的数据", "提示", MessageBoxButtons.OK);
                return;
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Inputs stay disabled until Worker_RunWorkerCompleted re-enables them, so the
                // checkboxes cannot change while the worker reads them, and a second click cannot
                // call RunWorkerAsync on a busy worker.
                SetControlStatus(false);
                // Reset on every run because only DoUpdate's catch sets the failure state; without
                // this, an earlier failure would block the zip of a later successful run.
                this._complete = true;
                this._result = String.Empty;

                try
                {
                    // CreateDirectory returns the folder whether or not it already existed. Its
                    // files are deleted so the zip built at completion holds only this run's
                    // output; this also removes files left by an earlier failed run, which are
                    // never zipped.
                    string[] str = Directory.GetFiles(Directory.CreateDirectory(Path.Combine(Application.StartupPath, "temp", "Export_Files")).FullName);

                    if (str.Length >= 0)
                    {
                        foreach (string name in str)
                        {
                            File.Delete(name);
                        }
                    }

                    // Returns immediately; the exports run on the worker thread and report back
                    // through the progress and completion handlers below.
                    backgroundWorker1.RunWorkerAsync(this);
                }
                catch (Exception)
                {
                    // Reached if clearing the folder fails, for example when a file is locked, or
                    // if the worker cannot start. The inputs are re-enabled here because no
                    // completion event will follow.
                    SetControlStatus(true);

                    MessageBox.Show("导出数据失败!", "提示", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Returns true when at least one of the six export checkboxes is ticked; with none ticked,
        /// the worker would run every step without writing an Excel file.
        /// </summary>
        private bool CheckSelect()
        {
            int count = 0;

            if(cbkReview.Checked)
            {
                count++;
            }

            if (cbkReviewSummary.Checked)
            {
                count++;
            }

            if (cbkScore.Checked)
            {
                count++;
            }

            if (cbkScoreSummary.Checked)
            {
                count++;
            }

            if (cbkPriceScore.Checked)
            {
                count++;
            }

            if (cbkTotalScore.Checked)
            {
                count++;
            }

            return count>0;
        }

        /// <summary>
        /// Enables or disables the six checkboxes and the export button together: false while the
        /// worker runs, true again on completion or when starting fails.
        /// </summary>
        private void SetControlStatus(bool flag)
        {
            cbkReview.Enabled = flag;
            cbkReviewSummary.Enabled = flag;
            cbkScore.Enabled = flag;
            cbkScoreSummary.Enabled = flag;
            cbkPriceScore.Enabled = flag;
            cbkTotalScore.Enabled = flag;
            button1.Enabled = flag;
        }

        /// <summary>
        /// Builds one table per expert returned by GetListForExport, named after the expert, with
        /// one row per review factor and one column per supplier. Each cell shows a pass or the
        /// failing opinion. If the list is null or empty, no file is written. Exceptions are
        /// rethrown with a prefixed message, so DoUpdate can report which table failed.
        /// </summary>
        private void ExportReview()
        {
            try
            {
                if (!cbkReview.Checked)
                {
                    return;
                }
                // Every export follows this pattern: make sure the temp folder exists and delete
                // any earlier file of the same name before writing.
                string fileName = Path.Combine(Application.StartupPath, "temp", "Export_Files", "符合情审核表.xls");
                if (!Directory.Exists(Path.Combine(Application.StartupPath, "temp", "Export_Files")))
                {
                    Directory.CreateDirectory(Path.Combine(Application.StartupPath, "temp", "Export_Files"));
                }
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                DataSet data_Set = new DataSet();


                BLL_T_4_ExpertCompare_Result obj_4_Result = new BLL_T_4_ExpertCompare_Result();
                List<T_4_ExpertCompare_Result> list = obj_4_Result.GetListForExport(this._projId, this._packId);
                if (list != null && list.Count > 0)
                {
                    foreach (T_4_ExpertCompare_Result item in list)
                    {
                        Dictionary<string, string> diQuota = new Dictionary<string, string>();
                        Dictionary<string, string> diSupply = new Dictionary<string, string>();

                        BLL_T_4_Expert_Score _score = new BLL_T_4_Expert_Score();
                        // Quota info is loaded per expert. Its rows carry quotaId/quotaName,
                        // supplyId/supplyName, and the accessValue and accessOpinion read below.
                        DataSet ds = _score.GetQuotaInfo(this._projId, this._packId, item.Expert_Account);
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            DataView dv = ds.Tables[0].DefaultView;
                            // Only rows with a non-empty accessValue decide which factors and
                            // suppliers appear; the cell lookups below still search the unfiltered
                            // ds.Tables[0].
                            dv.RowFilter = " accessValue<>''"; 
                            DataTable dt = dv.ToTable();
                            foreach (System.Data.DataRow row in dt.Rows)
                            {
                                // The dictionaries are keyed by id, so repeated ids are dropped
                                // and each factor becomes one row and each supplier one column.
                                // Column names are supplier names, so two suppliers with the same
                                // name would make Columns.Add throw.
                                if (!diQuota.ContainsKey(row["quotaId"].ToString()))
                                {
                                    diQuota.Add(row["quotaId"].ToString(), row["quotaName"].ToString());
                                }
                                if (!diSupply.ContainsKey(row["supplyId"].ToString()))
                                {
                                    diSupply.Add(row["supplyId"].ToString(), row["supplyName"].ToString());
                                }
                            }
                        }

                        // The table name is the expert's name, and the first two columns are the
                        // sequence number and the review factor.
                        DataTable dataTable = new DataTable();
                        dataTable.TableName = item.Expert_Nm;
                        dataTable.Columns.Add("序号", System.Type.GetType("System.String"));
                        dataTable.Columns.Add("评审因素", System.Type.GetType("System.String"));

                        foreach (KeyValuePair<string, string> supplyUnit in diSupply)
                        {
                            dataTable.Columns.Add(supplyUnit.Value, System.Type.GetType("System.String"));
                        }


                        int i = 1;
                        foreach (KeyValuePair<string, string> quotaUnit in diQuota)
                        {
                            DataRow row = dataTable.NewRow();
                            row["序号"] = i.ToString();
                            row["评审因素"] = quotaUnit.Value;
                            foreach (KeyValuePair<string, string> supplyUnit in diSupply)
                            {

                                // Looks up the cell for this factor, expert, project, package and
                                // supplier. Any value other than "true" in any letter case counts
                                // as a fail. That includes "" when no row matches, which yields
                                // "未通过：" followed by an empty opinion.
                                string strValue = GetStringFormDt(quotaUnit.Key, item.Expert_Account, this._projId, this._packId, supplyUnit.Key, "accessValue", ds.Tables[0]);
                                if (!strValue.ToLower().Equals("true"))
                                {
                                    row[supplyUnit.Value] = "未通过：" + GetStringFormDt(quotaUnit.Key, item.Expert_Account, this._projId, this._packId, supplyUnit.Key, "accessOpinion", ds.Tables[0]);
                                }
                                else
                                {
                                    row[supplyUnit.Value] = "通过";
                                }
                            }

                            dataTable.Rows.Add(row);
                            i++;
                        }
                        data_Set.Tables.Add(dataTable);
                    }


                    // The whole DataSet, with one table per expert, goes into the one file.
                    DataToExcel.DataTableToExcel(data_Set, fileName);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("导出符合性审核失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Builds one table with a row per review factor and a column per supplier; each cell gives
        /// the majority verdict plus the pass and fail counts. Its data comes from Initial, which
        /// also fills dgvwReview, so the grid is rebuilt as a side effect of this export.
        /// </summary>
        private void ExportReviewSummary()
        {
            try
            {
                if (!cbkReviewSummary.Checked)
                {
                    return;
                }
                string fileName = Path.Combine(Application.StartupPath, "temp", "Export_Files", "符合情审核汇总表.xls");
                if (!Directory.Exists(Path.Combine(Application.StartupPath, "temp", "Export_Files")))
                {
                    Directory.CreateDirectory(Path.Combine(Application.StartupPath, "temp", "Export_Files"));
                }
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                // After Initial returns, _dataSet holds the SelectReviewSummary result. If either
                // query in Initial or SummaryBind returns null, _dataSet is left null and the loop
                // below throws, which the catch reports as a failed export.
                Initial();
              
                Dictionary<string, string> diQuota = new Dictionary<string, string>();
                Dictionary<string, string> diSupply = new Dictionary<string, string>();
                // The keys here are the names themselves, so factors and suppliers are told apart
                // by name, not by id.
                foreach (System.Data.DataRow row in _dataSet.Tables[0].Rows)
                {
                    if (!diQuota.ContainsKey(row["AssessQuota_Nm"].ToString()))
                    {
                        diQuota.Add(row["AssessQuota_Nm"].ToString(), row["AssessQuota_Nm"].ToString());
                    }
                    if (!diSupply.ContainsKey(row["Supply_Nm"].ToString()))
                    {
                        diSupply.Add(row["Supply_Nm"].ToString(), row["Supply_Nm"].ToString());
                    }
                }

                DataSet data_Set = new DataSet();
                DataTable dataTable = new DataTable();
                dataTable.TableName = "符合性检查汇总表";
                
                dataTable.Columns.Add("序号", System.Type.GetType("System.String"));
                dataTable.Columns.Add("评审因素", System.Type.GetType("System.String"));

                foreach (KeyValuePair<string, string> supplyUnit in diSupply)
                {
                    dataTable.Columns.Add(supplyUnit.Value, System.Type.GetType("System.String"));
                }
             
                int i = 1;
                foreach (KeyValuePair<string, string> quotaUnit in diQuota)
                {
                    DataRow row = dataTable.NewRow();
                    row["序号"] = i.ToString();
                    row["评审因素"] = quotaUnit.Value;
                    string strStatistic = string.Empty;
                    foreach (KeyValuePair<string, string> supplyUnit in diSupply)
                    {
                        // Matching rows are copied into a clone, so GetStatisticResult sets its
                        // RowFilter on the copy's default view rather than on
                        // _dataSet.Tables[0]'s. Quotes in names are doubled to keep the filter
                        // expression valid.
                        DataTable dt = new DataTable();
                        dt = _dataSet.Tables[0].Clone();
                        DataRow[] dr = _dataSet.Tables[0].Select("Supply_Nm = '" + supplyUnit.Value.Replace("'", "''") + "' and AssessQUOTA_NM = '" + quotaUnit.Value.Replace("'", "''") + "'");
                        foreach (DataRow rs in dr)
                        {
                            DataRow newRow = dt.NewRow();
                            newRow.ItemArray = rs.ItemArray;
                            dt.Rows.Add(newRow);
                        }
                        int psNo, unPsNo;
                        // Example: 3 matching rows, 2 of them with Assess_Value '通过', give psNo 2,
                        // unPsNo 1 and "通过(2√ 1×)". A tie also counts as passed, and so does a
                        // cell with no matching rows, which gives "通过(0√ 0×)".
                        bool blnPassed = GetStatisticResult(dt, out psNo, out unPsNo);

                        if (blnPassed)
                        {
                            strStatistic = "通过" + "("+psNo+"√ "+unPsNo+"×)";
                        }
                        else
                        {
                            strStatistic = "不通过" + "(" + psNo + "√ " + unPsNo + "×)";
                        }
                        row[supplyUnit.Value] = strStatistic;
                    }

                    dataTable.Rows.Add(row);
                    i++;
                }
                data_Set.Tables.Add(dataTable);

                // Only the single table is written, using the DataTable overload.
                DataToExcel.DataTableToExcel(data_Set.Tables[0], fileName);
            }
            catch (Exception ex)
            {
                throw new Exception("导出符合情审核汇总表失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Builds one table per expert with the score that expert gave each supplier for each
        /// factor. Experts whose score query returns no rows are skipped and get no table. If the
        /// expert list is null or empty, no file is written.
        /// </summary>
        private void ExportScore()
        {
            try
            {
                if (!cbkScore.Checked)
                {
                    return;
                }
                string fileName = Path.Combine(Application.StartupPath, "temp", "Export_Files", "专家打分表.xls");
                if (!Directory.Exists(Path.Combine(Application.StartupPath, "temp", "Export_Files")))
                {
                    Directory.CreateDirectory(Path.Combine(Application.StartupPath, "temp", "Export_Files"));
                }
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                DataSet data_Set = new DataSet();

                BLL_T_4_ExpertCompare_Result obj_4_Result = new BLL_T_4_ExpertCompare_Result();
                List<T_4_ExpertCompare_Result> list = obj_4_Result.GetListForExport(this._projId, this._packId);
                if (list != null && list.Count > 0)
                {
                    foreach (T_4_ExpertCompare_Result item in list)
                    {
                        Dictionary<string, string> diQuota = new Dictionary<string, string>();
                        Dictionary<string, string> diSupply = new Dictionary<string, string>();

                        BLL_T_4_Expert_Score _score = new BLL_T_4_Expert_Score();
                        DataSet ds = _score.GetExpertScoreByID(null, item.Expert_Account, this._projId, this._packId);

                        if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
                        {
                            continue;
                        }

                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            if(!diQuota.ContainsKey(row["QUOTA_ID"].ToString()))
                            {
                                diQuota.Add(row["QUOTA_ID"].ToString(), row["AssessQuota_Nm"].ToString());
                            }
                            if (!diSupply.ContainsKey(row["Assessment_Supply"].ToString()))
                            {
                                // The supplier name is fetched once per distinct supplier id per
                                // expert, because later rows with the same id fail the ContainsKey
                                // check.
                                diSupply.Add(row["Assessment_Supply"].ToString(), new BLL_T_4_BidTender_Sign().getSupplyNameById(row["Assessment_Supply"].ToString(), this._projId, this._packId));
                            }
                        }

                        DataTable dataTable = new DataTable();
                        dataTable.TableName = item.Expert_Nm;
                        dataTable.Columns.Add("序号", System.Type.GetType("System.String"));
                        dataTable.Columns.Add("评审因素", System.Type.GetType("System.String"));

                        foreach (KeyValuePair<string, string> supplyUnit in diSupply)
                        {
                            dataTable.Columns.Add(supplyUnit.Value, System.Type.GetType("System.String"));
                        }


                        int i = 1;
                        foreach (KeyValuePair<string, string> quotaUnit in diQuota)
                        {
                            DataRow row = dataTable.NewRow();
                            row["序号"] = i.ToString();
                            row["评审因素"] = quotaUnit.Value;
                            foreach (KeyValuePair<string, string> supplyUnit in diSupply)
                            {
                                string strValue = GetString(quotaUnit.Key, item.Expert_Account, this._projId, this._packId, supplyUnit.Key, "Assess_Score", ds.Tables[0]);
                                // An empty string, whether from a missing row or an empty
                                // Assess_Score, is written as "0".
                                row[supplyUnit.Value] = strValue == "" ? "0" : strValue;
                            }

                            dataTable.Rows.Add(row);
                            i++;
                        }
                        // Experts who share a display name keep only the first table, because
                        // table names in a DataSet must be unique.
                        if (!data_Set.Tables.Contains(dataTable.TableName))
                        {
                            data_Set.Tables.Add(dataTable);
                        }
                    }

                    DataToExcel.DataTableToExcel(data_Set, fileName);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("导出专家打分表失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the personal score summary with a leading sequence column, drops the TableID,
        /// QUOTA_ID and Mast_Score columns, and renames AssessQuota_Nm. A null result writes no
        /// file.
        /// </summary>
        private void ExportScoreSummary()
        {
            try
            {
                if (!cbkScoreSummary.Checked)
                {
                    return;
                }
                string fileName = Path.Combine(Application.StartupPath, "temp", "Export_Files", "专家打分汇总表.xls");
                if (!Directory.Exists(Path.Combine(Application.StartupPath, "temp", "Export_Files")))
                {
                    Directory.CreateDirectory(Path.Combine(Application.StartupPath, "temp", "Export_Files"));
                }
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                BLL_T_4_Expert_Score _score = new BLL_T_4_Expert_Score();
                DataTable dt = _score.GetExpertScorePersonalSummary(null, this._projId, this._packId);
                
                if (dt == null)
                {
                    return;
                }

                //序号
                DataTable newdt = dt.Copy();
                newdt.Columns.Add("序号", System.Type.GetType("System.String"));
                newdt.Columns["序号"].SetOrdinal(0);
                
                // The loop walks the original dt's columns and removes by name from the copy, so
                // the removals do not shift the index being iterated.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName == "TableID" || dt.Columns[i].ColumnName == "QUOTA_ID"||dt.Columns[i].ColumnName == "Mast_Score")
                    {
                        newdt.Columns.Remove(dt.Columns[i].ColumnName);
                    }
                }

                for (int i = 0; i < newdt.Columns.Count; i++)
                {
                    if (newdt.Columns[i].ColumnName == "AssessQuota_Nm")
                    {
                        newdt.Columns[i].ColumnName = "评审指标";
                    }
                }

                // Row numbers start at 1; the int is stored in the string column as its text.
                for (int i = 0; i < newdt.Rows.Count; i++)
                {
                    newdt.Rows[i]["序号"] = i + 1;
                }

                // The DataTable overload writes the reshaped copy; dt itself is left unchanged.
                DataToExcel.DataTableToExcel(newdt, fileName);
            }
            catch (Exception ex)
            {
                throw new Exception("导出专家打分汇总表失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the first table of the price score query unchanged; a null DataSet writes no
        /// file.
        /// </summary>
        private void ExportPriceScore()
        {
            try
            {
                if (!cbkPriceScore.Checked)
                {
                    return;
                }
                string fileName = Path.Combine(Application.StartupPath, "temp", "Export_Files", "价格得分表.xls");
                if (!Directory.Exists(Path.Combine(Application.StartupPath, "temp", "Export_Files")))
                {
                    Directory.CreateDirectory(Path.Combine(Application.StartupPath, "temp", "Export_Files"));
                }
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                BLL_T_4_Price_Score_Info bll = new BLL_T_4_Price_Score_Info();
                DataSet ds = bll.GetScoreForExport(this._projId, this._packId);
                if (ds == null)
                {
                    return;
                }
                DataToExcel.DataTableToExcel(ds.Tables[0], fileName);
            }
            catch (Exception ex)
            {
                throw new Exception("导出价格得分表失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Same steps as ExportPriceScore, but for the total score query and into its own file.
        /// </summary>
        private void ExportTotalScore()
        {
            try
            {
                if (!cbkTotalScore.Checked)
                {
                    return;
                }
                string fileName = Path.Combine(Application.StartupPath, "temp", "Export_Files", "评分汇总表.xls");
                if (!Directory.Exists(Path.Combine(Application.StartupPath, "temp", "Export_Files")))
                {
                    Directory.CreateDirectory(Path.Combine(Application.StartupPath, "temp", "Export_Files"));
                }
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                BLL_T_4_Result_Total bll = new BLL_T_4_Result_Total();
                DataSet ds = bll.GetDataForExport(this._projId, this._packId);
                if (ds == null)
                {
                    return;
                }
                DataToExcel.DataTableToExcel(ds.Tables[0], fileName);
            }
            catch (Exception ex)
            {
                throw new Exception("导出评分汇总表失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Runs the six exports in a fixed order on the worker thread and reports progress at 0,
        /// 17, 34, 51, 68, 85 and 100. Each step reports both its start and its end, even when its
        /// checkbox is unticked and it writes nothing. The first export that throws stops all later
        /// ones.
        /// </summary>
        protected void DoUpdate(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bwSender = sender as BackgroundWorker;
                // Returns without exporting if the sender is not a BackgroundWorker; _complete
                // stays true in that case.
                if (bwSender == null) return;

                bwSender.ReportProgress(0, "正在导出符合性审核表......");

                ExportReview();
                bwSender.ReportProgress(17, "符合性审核表导出完成!");

                bwSender.ReportProgress(17, "正在导出符合性审核汇总表......");

                ExportReviewSummary();
                bwSender.ReportProgress(34, "符合性审核汇总表导出完成!");

                bwSender.ReportProgress(34, "正在导出专家打分表......");

                ExportScore();
                bwSender.ReportProgress(51, "专家打分表导出完成!");

                bwSender.ReportProgress(51, "正在导出专家打分汇总表......");

                ExportScoreSummary();
                bwSender.ReportProgress(68, "专家打分汇总表导出完成!");

                bwSender.ReportProgress(68, "正在导出价格得分表......");

                ExportPriceScore();
                bwSender.ReportProgress(85, "价格得分表导出完成!");

                bwSender.ReportProgress(85, "正在导出评分汇总表......");

                ExportTotalScore();
                bwSender.ReportProgress(100, "评分汇总表导出完成,全部数据导出完成!");
            }
            catch (Exception ex)
            {
                // The exception is caught here rather than left to the worker, so
                // RunWorkerCompleted sees no error and learns of the failure through _complete and
                // _result. Invoke runs the reset of the label and progress bar on the UI thread
                // and blocks until that is done.
                Invoke(new System.Threading.ThreadStart(() => { lblProcess.Text = ""; progressBar1.Value = 0; }));
                this._result = ex.Message;
                this._complete = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call; UserState is the message string
        /// passed along with the percentage.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            lblProcess.Text = e.UserState.ToString();
        }

        /// <summary>
        /// Re-enables the inputs and reports the outcome. The files in temp\Export_Files are packed
        /// into the chosen zip only when no step failed; after a failure they stay in the folder
        /// until the next click clears them.
        /// </summary>
        protected void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.SetControlStatus(true);

            MessageBox.Show(this._complete ? "数据导出完成!" : "数据导出失败!原因为:" + this._result, "提示", MessageBoxButtons.OK);
            if (!this._complete)
            {
                return;
            }
            // The encoding passed here applies to the entry names, which are the Chinese file
            // names written above.
            ZipFile zipFile = new ZipFile(Encoding.Default);
            string[] str = Directory.GetFiles(Path.Combine(Application.StartupPath, "temp", "Export_Files"));

            if (str.Length >= 0)
            {
                foreach (string name in str)
                {
                    // An empty directory path in the archive puts each file at the zip's root.
                    zipFile.AddFile(name, "");
                }
            }

            // Writes the zip to the path chosen in the dialog before the worker started.
            zipFile.Save(saveFileDialog1.FileName);
        }

        #region 符合性审核汇总表
        /// <summary>
        /// Runs on the worker thread. It loads the review info, adds one grid column per factor
        /// from Tables[1] and one grid row per supplier from Tables[0], then calls SummaryBind to
        /// fill in the verdict cells. Each grid change goes through Invoke because the grid belongs
        /// to the UI thread.
        /// </summary>
        private void Initial()
        {
            BLL_T_4_Expert_Score bll_4_Expert_Score = new BLL_T_4_Expert_Score();
            _dataSet = bll_4_Expert_Score.SelectReviewInfo("", _projId, _packId, "01", 1);
            if (_dataSet == null) return;

            for (int i = 0; i < _dataSet.Tables[1].Rows.Count; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = "Column" + (i + 3);
                column.Width = 150;
                column.HeaderText = _dataSet.Tables[1].Rows[i]["Quota_Nm"].ToString();
                // The quota id is kept in the header's Tag. SummaryBind treats every column from
                // index 3 on as a factor column and reads the id back from there.
                column.HeaderCell.Tag = _dataSet.Tables[1].Rows[i]["Quota_Id"].ToString();
                // Invoke is synchronous, so the lambda sees the current column and loop index
                // before the loop moves on.
                Invoke(new System.Threading.ThreadStart(() => { dgvwReview.Columns.Add(column); }));
            }
            
            int index = 0;
            DataGridViewRow row = null;
            for (int i = 0; i < _dataSet.Tables[0].Rows.Count; i++)
            {
                // The fixed columns Column1, Column2 and Column3 receive the row number, supplier
                // name and supplier id. The name is also stored in the cell's Tag, which
                // GetCountSummary reads at cell index 1.
                Invoke(new System.Threading.ThreadStart(() =>
                {
                    index = dgvwReview.Rows.Add(); row = dgvwReview.Rows[index];
                    row.Cells["Column1"].Value = index + 1;
                    row.Cells["Column2"].Value = _dataSet.Tables[0].Rows[i]["Supply_Nm"];
                    row.Cells["Column2"].Tag = _dataSet.Tables[0].Rows[i]["Supply_Nm"];
                    row.Cells["Column3"].Value = _dataSet.Tables[0].Rows[i]["Supply_Id"];
                }));
            }
            SummaryBind();
        }

        /// <summary>
        /// Replaces _dataSet with the review summary and then fills each factor column in turn. A
        /// null result leaves _dataSet null and the verdict cells empty.
        /// </summary>
        private void SummaryBind()
        {
            BLL_T_4_Expert_Score bll_4_Expert_Score = new BLL_T_4_Expert_Score();
            _dataSet = bll_4_Expert_Score.SelectReviewSummary(_projId, _packId, "01", "");
            if (_dataSet == null) return;

            for (int i = 3; i < dgvwReview.ColumnCount; i++)
            {
                // The header Tag is read on the UI thread into _dgvwTitle, so the worker thread
                // can pass it on.
                Invoke(new System.Threading.ThreadStart(() => { _dgvwTitle = dgvwReview.Columns[i].HeaderCell.Tag.ToString(); }));
                GetCountSummary(_dgvwTitle, i);
            }
        }

        /// <summary>
        /// For each grid row, filters the summary rows by that row's supplier name and the column's
        /// quota id, counts passes and fails, and writes the verdict in black for a pass or red for
        /// a fail. The parameter _dgvwTitle hides the field of the same name.
        /// </summary>
        private void GetCountSummary(string _dgvwTitle, int columnsIndex)
        {
            int psNo;
            int unPsNo;
            for (int i = 0; i < dgvwReview.RowCount; i++)
            {
                Invoke(new System.Threading.ThreadStart(() => { _dgvwSupplyNm = dgvwReview.Rows[i].Cells[1].Tag.ToString(); }));
                DataView customerView;
                DataTable newtable;
                customerView = _dataSet.Tables[0].DefaultView;
                // The supplier name has its quotes doubled for the filter, while the quota id is
                // inserted as it is. This RowFilter stays set on _dataSet.Tables[0].DefaultView
                // after the loop ends.
                customerView.RowFilter = string.Format("Supply_Nm = '{0}' and QUOTA_ID = '{1}'", _dgvwSupplyNm.Replace("'", "''"), _dgvwTitle);
                newtable = customerView.ToTable();
                var result = GetStatisticResult(newtable, out psNo, out unPsNo);
                if (result)
                {
                    Invoke(new System.Threading.ThreadStart(() => 
                        {
                            dgvwReview.Rows[i].Cells[columnsIndex].Value = "通过" + "(" + psNo + "√ " + unPsNo + "×)";
                            dgvwReview.Rows[i].Cells[columnsIndex].Style.ForeColor = Color.Black;
                        }));
                }
                else
                {
                    Invoke(new System.Threading.ThreadStart(() => 
                        { 
                            dgvwReview.Rows[i].Cells[columnsIndex].Value = "不通过" + "(" + psNo + "√ " + unPsNo + "×)";
                            dgvwReview.Rows[i].Cells[columnsIndex].Style.ForeColor = Color.Red;
                        }));
                }
            }
        }

        /// <summary>
        /// Counts rows whose Assess_Value equals '通过' as passes and all other rows as fails, and
        /// returns true when the passes are at least as many as the fails. Example: 2 passes out of
        /// 5 rows give passNo 2, unPassNo 3 and false. The filter stays set on dt's default view
        /// afterwards.
        /// </summary>
        private bool GetStatisticResult(DataTable dt, out int passNo, out int unPassNo)
        {
            //统计通过与不通过的数量
            DataView dvw;
            dvw = dt.DefaultView;
            dvw.RowFilter = "Assess_Value = '通过' ";
            DataTable dtPass = dvw.ToTable();
            passNo = dtPass.Rows.Count;
            unPassNo = dt.Rows.Count - dtPass.Rows.Count;
            return dtPass.Rows.Count >= dt.Rows.Count - dtPass.Rows.Count;
        }
        #endregion

        /// <summary>
        /// Scans the quota info rows in order for the first row that matches the quota, project,
        /// package, supplier and expert ids, and returns that row's key column as text, or "" if
        /// none match. ExportReview calls it for each cell, so the cost grows with factors times
        /// suppliers times rows.
        /// </summary>
        private string GetStringFormDt(string quotaId,string eId, string projId, string packgroupId, string supplyId,string key, DataTable dt)
        {
            foreach (System.Data.DataRow row in dt.Rows)
            {
                if (row["quotaId"].ToString().Equals(quotaId) && row["projId"].ToString().Equals(projId) && row["packgroupId"].ToString().Equals(packgroupId) && row["supplyId"].ToString().Equals(supplyId)&&row["eId"].ToString().Equals(eId))
                {
                    return row[key].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Same lookup as GetStringFormDt, but using the score table's column names (QUOTA_ID,
        /// Proj_Id, PackGroup_Id, Assessment_Supply, Assess_Account); ExportScore uses it to read
        /// Assess_Score.
        /// </summary>
        private string GetString(string quotaId, string eId, string projId, string packgroupId, string supplyId, string key, DataTable dt)
        {
            foreach (System.Data.DataRow row in dt.Rows)
            {
                if (row["QUOTA_ID"].ToString().Equals(quotaId) && row["Proj_Id"].ToString().Equals(projId) && row["PackGroup_Id"].ToString().Equals(packgroupId) && row["Assessment_Supply"].ToString().Equals(supplyId) && row["Assess_Account"].ToString().Equals(eId))
                {
                    return row[key].ToString();
                }
            }
            return "";
        }
    }
}
