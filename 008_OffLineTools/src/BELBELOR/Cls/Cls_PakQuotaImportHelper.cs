/*
 * Imports a package group's rating criteria from an Excel workbook. ImportRatingQuota first checks
 * the project, package group and template IDs on the held Cls_PackGroupRatingQuota, then asks the
 * user for a file. GetExcelData reads the first sheet into a DataSet, and GenerateBidEvaSche
 * inserts a new evaluation scheme named from the first data row. GenerateRatingQuota turns the
 * parent-code column into a flat criteria list through the recursive FillResultListBydRatingQuota.
 * The package group is then pointed at the new scheme's method ID, and each criterion is inserted
 * under that ID. Missing IDs or a cancelled dialog throw to the caller, while errors inside the
 * import are shown in a message box.
 */
using FarPoint.Win.Spread;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Off_Line_Tools.BELBELOR.Cls
{
    public class Cls_PakQuotaImportHelper
    {
        /// <summary>
        /// Supplies the project, package group, template and method IDs that are copied into every
        /// scheme and criterion this helper creates; it is set once in the constructor.
        /// </summary>
        private Cls_PackGroupRatingQuota _PackGroupRatingQuota;

        public Cls_PackGroupRatingQuota PackGroupRatingQuota
        {
            get { return _PackGroupRatingQuota; }
        }

        public Cls_PakQuotaImportHelper(Cls_PackGroupRatingQuota packGroupRatingQuota)
        {
            this._PackGroupRatingQuota = packGroupRatingQuota;
        }

        /// <summary>
        /// 导入包组评审指标
        /// </summary>
        public void ImportRatingQuota()
        {
            // All three IDs are checked before the file dialog opens, so a missing one throws to
            // the caller before anything is read or written.
            if (string.IsNullOrEmpty(_PackGroupRatingQuota.ProjectID))
            {
                throw new Exception("未能获取项目信息，不能导入");
            }
            if (string.IsNullOrEmpty(_PackGroupRatingQuota.PackGroupID))
            {
                throw new Exception("未能获取包组信息，不能导入");
            }
            if (string.IsNullOrEmpty(_PackGroupRatingQuota.TemplateID))
            {
                throw new Exception("未能获取模板信息，不能导入");
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "xls&xlsx|*.xls;*.xlsx";
            openFileDialog.CheckFileExists = true;
            openFileDialog.Multiselect = false;
            // Cancelling the dialog throws, unlike failures inside the import, which are caught
            // and shown in a message box.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                //获取Excel数据
                try
                {
                    string filePath = openFileDialog.FileName;
                    // Returns null when the workbook cannot be read. GenerateBidEvaSche then
                    // returns null too, so the user sees this method's message after
                    // GetExcelData's own.
                    DataSet dsRatingQuotaData = GetExcelData(filePath);

                    //生成关联的评审方案信息
                    ZENROVIA.Model.T_3_BidEva_Sche newBidEvaSche = GenerateBidEvaSche(dsRatingQuotaData);
                    // The scheme has already been inserted by this point; a null here means no
                    // scheme name was found or the insert threw.
                    if (newBidEvaSche == null)
                    {
                        MessageBox.Show("未能读取到文本文档中评审指标集信息。");
                        return;
                    }
                    //生成评审指标集
                    List<T_4_Rating_Quota> ratingQuotaList = GenerateRatingQuota(dsRatingQuotaData);

                    //更新包组的评审方法
                    // Only when the sheet holds criteria, so that otherwise the package group keeps its scheme.
                    if (ratingQuotaList.Count > 0 && !UpdatePackageMethodId(newBidEvaSche.Method_Id))
                    {
                        MessageBox.Show("更新包组评审方法信息失败。");
                        return;
                    }
                    
                    System.Threading.Thread.Sleep(300);

                    // Each criterion was built with the helper's MethodID, which is replaced here
                    // by the new scheme's Method_Id so the criteria belong to the scheme just
                    // inserted. An insert that throws ends the loop in the catch below, and rows
                    // inserted before it remain.
                    if (ratingQuotaList != null && ratingQuotaList.Count > 0)
                    {
                        foreach (T_4_Rating_Quota r in ratingQuotaList)
                        {
                            r.Method_Id = newBidEvaSche.Method_Id;
                            BLL_T_4_Rating_Quota.instance.InsertTable(r);
                        }
                    }
                    else
                    {
                        // Reached when the sheet has only the root row or no rows hang under it;
                        // the scheme inserted above stays in place.
                        MessageBox.Show("未能读取到文本文档中评审指标信息。");
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("导入评审指标出错。");
                }
                System.Threading.Thread.Sleep(300);
            }
            else
                throw new Exception("请选择导入的评审指标模板");
        }

        /// <summary>
        /// 更新包组的评审方法
        /// </summary>
        /// <param name="methodId"></param>
        /// <returns></returns>
        private bool UpdatePackageMethodId(string methodId)
        {
            // Returns the BLL result unchanged; false makes the import stop before any criterion
            // is inserted.
            return new BLL_T_3_PackGroup_Info().UpdatePackGroupMethodID(_PackGroupRatingQuota.ProjectID,
                _PackGroupRatingQuota.PackGroupID, methodId);
        }
        
        /// <summary>
        /// 生成评审方案信息
        /// </summary>
        /// <returns></returns>
        private T_3_BidEva_Sche GenerateBidEvaSche(DataSet dsFileData)
        {
            // Stays null unless there is a first data row with a non-empty third cell and the
            // insert succeeds. Any exception is swallowed and also yields null.
            T_3_BidEva_Sche result = null;

            try
            {
                //读取Excel模板评审指标集名称
                if (dsFileData != null && dsFileData.Tables.Count > 0 &&
                    dsFileData.Tables[0].Rows.Count > 0 && !string.IsNullOrEmpty(dsFileData.Tables[0].Rows[0][2] + ""))
                {
                    //读取所属指标
                    string methodNm = dsFileData.Tables[0].Rows[0][2] + "";

                    //生成评审方案信息
                    T_3_BidEva_Sche bidEvaSche = new T_3_BidEva_Sche();
                    // Dash-free GUID strings of 32 hex characters each; Method_Id is the key that
                    // the package group and every imported criterion are later tied to.
                    bidEvaSche.UUID = Guid.NewGuid().ToString().Replace("-", "");
                    bidEvaSche.Method_Id = Guid.NewGuid().ToString().Replace("-", "");
                    bidEvaSche.Template_Id = _PackGroupRatingQuota.TemplateID;
                    bidEvaSche.Proj_Id = _PackGroupRatingQuota.ProjectID;
                    bidEvaSche.PackGroup_Id = _PackGroupRatingQuota.PackGroupID;
                    bidEvaSche.Method_Quota = string.Empty;
                    bidEvaSche.BidEva_Conditions = string.Empty;
                    // The creator comes from the logged-in user, and the time is stored as text in
                    // year-month-day hour:minute:second form.
                    bidEvaSche.Create_Id = UserInfo.myUser.UID;
                    bidEvaSche.Create_Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    bidEvaSche.Method_Nm = methodNm;
                    bidEvaSche.Method_Attr = string.Empty;
                    bidEvaSche.Calculation_Formula = string.Empty;

                    BLL_T_3_BidEva_Sche bll = new BLL_T_3_BidEva_Sche();
                    // Inserted before any criteria are read, so the scheme exists even when no
                    // criterion follows it.
                    bll.InsertTable(bidEvaSche);

                    result = bidEvaSche;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }


        /// <summary>
        /// 生成评审指标集
        /// </summary>
        /// <param name="dsRatingQuotaData"></param>
        /// <returns></returns>
        private List<T_4_Rating_Quota> GenerateRatingQuota(DataSet dsRatingQuotaData)
        {
            List<T_4_Rating_Quota> ratingQuotaList = new List<T_4_Rating_Quota>();

            // Needs at least two data rows: row 0 is the root, and its first cell supplies the
            // code that top-level groups name as their parent.
            if (dsRatingQuotaData != null && dsRatingQuotaData.Tables.Count > 0 &&
                dsRatingQuotaData.Tables[0].Rows.Count > 1
                && !string.IsNullOrEmpty(dsRatingQuotaData.Tables[0].Rows[0][0] + ""))
            {
                string pCode = dsRatingQuotaData.Tables[0].Rows[0][0] + "";

                #region 以递归生成评审指标集
                // Example: root code A; row B with parent A and kind K; row C with parent B; row D
                // with parent C. B is level 0 and is not stored. C becomes level 1 with an empty
                // parent and kind K. D becomes level 2 with C's new Quota_Id as parent and kind K.
                FillResultListBydRatingQuota(ratingQuotaList, dsRatingQuotaData, pCode, "", "", 0);
                #endregion
            }

            return ratingQuotaList;
        }

        #region 以递归转换评审指标集

        /// <summary>
        /// 以递归转换评审指标集
        /// </summary>
        /// <param name="resultList"></param>
        /// <param name="dsRatingQuotaData"></param>
        /// <param name="pCode"></param>
        /// <param name="pQuota_Id"></param>
        /// <param name="quotaKind"></param>
        /// <param name="level"></param>
        private void FillResultListBydRatingQuota(List<T_4_Rating_Quota> resultList, DataSet dsRatingQuotaData, string pCode, string pQuota_Id, string quotaKind, int level)
        {
            // Columns as read here: 0 own code, 1 parent code, 2 name, 3 kind, 4 assessment basis,
            // 5 highest, 6 lowest, 7 score, 8 weighting. Rows with an empty parent code are never
            // selected.
            List<DataRow> selectRatingQuotaList = new List<DataRow>();//已选中的评审指标
            //过滤上级的所有下级指标
            foreach (DataRow d in dsRatingQuotaData.Tables[0].Rows)
            {
                string parentCode = d[1] + "";
                // Each call scans every row, so codes must form a tree. A code shared by two rows
                // gives its children to both, and a cycle makes the recursion never end.
                if (!string.IsNullOrEmpty(parentCode) && parentCode.Equals(pCode))
                {
                    selectRatingQuotaList.Add(d);
                }
            }

            //递归选中的评审指标
            foreach (DataRow d in selectRatingQuotaList)
            {
                // Level 0 rows only group the criteria: they are not stored, their kind is handed
                // down unless one is already set, and their children get an empty parent ID.
                if (level == 0)
                {
                    string kind = quotaKind;
                    if (string.IsNullOrEmpty(kind))
                    {
                        kind = d[3] + "";
                    }
                    FillResultListBydRatingQuota(resultList, dsRatingQuotaData, d[0] + "", "", kind, level + 1);
                }
                else
                {
                    //获取评审指标信息
                    T_4_Rating_Quota ratingQuota = new T_4_Rating_Quota();
                    ratingQuota.UUID = Guid.NewGuid().ToString().Replace("-", "");
                    ratingQuota.Quota_Id = Guid.NewGuid().ToString().Replace("-", "");
                    ratingQuota.Quota_Nm = d[2] + "";
                    // Overwritten with the new scheme's Method_Id by ImportRatingQuota before
                    // insertion.
                    ratingQuota.Method_Id = _PackGroupRatingQuota.MethodID ?? "";
                    ratingQuota.Template_Id = _PackGroupRatingQuota.TemplateID ?? "";
                    ratingQuota.Proj_Id = _PackGroupRatingQuota.ProjectID ?? "";
                    ratingQuota.PackGroup_Id = _PackGroupRatingQuota.PackGroupID ?? "";
                    ratingQuota.Quota_Compare = "";
                    ratingQuota.Quota_Assess = d[4] + "";
                    // A kind inherited from the group or parent wins over the row's own kind cell,
                    // which is used only when nothing was inherited.
                    if (!string.IsNullOrEmpty(quotaKind))
                    {
                        ratingQuota.Quota_Kind = quotaKind;
                    }
                    else
                    {
                        ratingQuota.Quota_Kind = d[3] + "";
                    }
                    ratingQuota.Parent_Quota_Id = pQuota_Id;
                    // The level is stored as text, starting at "1" for children of a level 0
                    // group.
                    ratingQuota.Quota_level = level + "";


                    // Empty number cells become "0", so every numeric field holds a value.
                    if (!string.IsNullOrEmpty(d[5] + ""))
                    {
                        ratingQuota.Quota_Highest = d[5] + "";
                    }
                    else
                    {
                        ratingQuota.Quota_Highest = "0";
                    }

                    if (!string.IsNullOrEmpty(d[6] + ""))
                    {
                        ratingQuota.Quota_Lowest = d[6] + "";
                    }
                    else
                    {
                        ratingQuota.Quota_Lowest = "0";
                    }

                    if (!string.IsNullOrEmpty(d[7] + ""))
                    {
                        ratingQuota.Quota_Score = d[7] + "";
                    }
                    else
                    {
                        ratingQuota.Quota_Score = "0";
                    }

                    if (!string.IsNullOrEmpty(d[8] + ""))
                    {
                        ratingQuota.Quota_Weighting = d[8] + "";
                    }
                    else
                    {
                        ratingQuota.Quota_Weighting = "0";
                    }

                    // Added before its children, so the list is in depth-first order with each
                    // parent ahead of its descendants.
                    resultList.Add(ratingQuota);

                    FillResultListBydRatingQuota(resultList, dsRatingQuotaData, d[0] + "", ratingQuota.Quota_Id, ratingQuota.Quota_Kind, level + 1);
                }
            }
        }

        #endregion

        /// <summary>
        /// 将Excel文件数据转为成DataTable
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private DataSet GetExcelData(string filepath)
        {
            try
            {
                FpSpread fpSpread1 = new FpSpread();

                //加载模板
                string destFile;
                try
                {
                    // If the file cannot be opened in place, a copy in the temp folder is opened
                    // and then deleted. If that copy already exists, File.Copy throws and the
                    // outer catch reports failure.
                    fpSpread1.OpenExcel(filepath);
                }
                catch
                {
                    destFile = System.IO.Path.GetTempPath() + "//" + System.IO.Path.GetFileName(filepath);
                    System.IO.File.Copy(filepath, destFile);
                    fpSpread1.OpenExcel(destFile);
                    System.IO.File.Delete(destFile);
                }

                if (fpSpread1.Sheets.Count < 1)
                {
                    MessageBox.Show("没有有效的电子表格评审指标数据。");
                    return null;
                }

                DataSet ds = new DataSet();

                //获取模板数据并转为DataSet
                int ColumnCount = fpSpread1.Sheets[0].GetLastNonEmptyColumn(NonEmptyItemFlag.Data) + 1;
                // Counts are the last non-empty index plus one: a last data row at index 10 gives
                // RowsCount 11.
                int RowsCount = fpSpread1.Sheets[0].GetLastNonEmptyRow(NonEmptyItemFlag.Data) + 1;

                DataTable dt = new DataTable();
                dt.TableName = "RatingQuota";
                // Header texts from sheet row 0 become column names. A repeated header makes
                // Columns.Add throw, which the outer catch turns into the failure message, while
                // an empty header gets a generated name.
                for (int i = 0; i < ColumnCount; i++)
                {
                    string colName = fpSpread1.Sheets[0].Cells[0, i].Text ?? "";
                    dt.Columns.Add(colName);
                }

                // Sheet row 1 is skipped and data starts at sheet row 2. A last row at index 10
                // therefore yields 9 DataRows, with sheet row 2 becoming DataTable row 0.
                for (int r = 2; r < RowsCount; r++)
                {
                    DataRow dr = dt.NewRow();
                    for (int c = 0; c < ColumnCount; c++)
                    {
                        string txt = "";
                        // Concatenating onto an empty string stores "" for a cell whose Text is
                        // null.
                        txt += fpSpread1.Sheets[0].Cells[r, c].Text;
                        dr[c] = txt;
                    }
                    dt.Rows.Add(dr);
                }

                ds.Tables.Add(dt);

                return ds;
            }
            catch (Exception)
            {
                // Shows its own message and returns null, which leads the caller to report a
                // missing criteria set as well.
                MessageBox.Show("读取Excel文件失败。");
                return null;
            }
        }

    }
}
