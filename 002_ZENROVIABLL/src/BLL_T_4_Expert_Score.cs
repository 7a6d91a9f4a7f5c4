/*
 * Serves as the business layer for expert score records: single-record reads, batch inserts and
 * updates, and deletes go straight to DAL_T_4_Expert_Score, while the static helpers reshape raw
 * score rows into report tables. Raw rows are grouped by supplier and quota, then averaged over
 * the distinct scoring accounts by GetExpertScoreTotal or GetProjectSummary. CalculateScore turns
 * bid totals into price scores, and GetExpertSummary and GetProjectTotalStatic merge these into
 * pivoted or ranked tables. The class holds no fields, and every call builds fresh DAL or BLL
 * objects. UpdateExpertScoreTotal deletes the stored subtotals for a project and package before
 * writing the recomputed ones.
 */
using ZENROVIA.DAL;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace ZENROVIA.BLL
{
    /// <summary>
    /// 专家评分记录 业务逻辑类
    /// </summary>
    public class BLL_T_4_Expert_Score : ZENROVIA.IBLL.IBLL_T_4_Expert_Score
    {

        /// <summary>
        /// 根据主键获取判断结果信息
        /// </summary>
        /// <param name="pUUID"></param>
        /// <param name="projId">项目ID</param>
        /// <param name="packGroupId">包组ID</param>
        /// <returns>DataSet</returns>
        public DataSet GetExpertScoreByID(string pUUID, string pAssessAccount, string pProjId, string pPackGroupId)
        {
            try
            {
                // Forwards to the data layer. The bare throw rethrows the same exception with its
                // stack trace intact.
                return new DAL_T_4_Expert_Score().GetExpertScoreByID(pUUID, pAssessAccount, pProjId, pPackGroupId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 向数据表中插入数据
        /// </summary>
        /// <param name="pModel"></param>
        /// <returns></returns>
        public bool InsertTableData(IList<ZENROVIA.Model.T_4_Expert_Score> pModel)
        {
            try
            {
                bool flag = false;

                // A null or empty list returns false before any table is built or any database
                // call is made.
                if (pModel == null || pModel.Count <= 0)
                {
                    return flag;
                }

                // The batch table takes its columns and name from the DAL's InsertFields and
                // TableName. A null result means no template could be built, so false is returned.
                DataTable pData = BLL_Common.CreateDataTable(ZENROVIA.DAL.DAL_T_4_Expert_Score.InsertFields, ZENROVIA.DAL.DAL_T_4_Expert_Score.TableName);
                if (pData == null)
                {
                    return flag;
                }

                foreach (ZENROVIA.Model.T_4_Expert_Score item in pModel)
                {
                    // Each model is appended using the same InsertFields list that shaped pData,
                    // with the model type passed alongside it.
                    BLL_Common.FillDataForDataTable(pData, ZENROVIA.DAL.DAL_T_4_Expert_Score.InsertFields, typeof(ZENROVIA.Model.T_4_Expert_Score), item);
                }

                // The boolean from the batch insert is returned unchanged. Exceptions from any
                // step reach the caller through the rethrow.
                flag = DAL_T_4_Expert_Score.BatchInsertData(pData);

                return flag;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="pModel"></param>
        /// <returns></returns>
        public bool UpdateTableData(IList<ZENROVIA.Model.T_4_Expert_Score> pModel)
        {
            try
            {
                bool flag = false;

                // Same guard as the insert path: a null or empty list yields false with no
                // database call.
                if (pModel == null || pModel.Count <= 0)
                {
                    return flag;
                }

                // The update batch is also shaped from InsertFields, so BatchUpdateData receives
                // the same column set an insert batch would.
                DataTable pData = BLL_Common.CreateDataTable(ZENROVIA.DAL.DAL_T_4_Expert_Score.InsertFields, ZENROVIA.DAL.DAL_T_4_Expert_Score.TableName);
                if (pData == null)
                {
                    return flag;
                }

                foreach (ZENROVIA.Model.T_4_Expert_Score item in pModel)
                {
                    BLL_Common.FillDataForDataTable(pData, ZENROVIA.DAL.DAL_T_4_Expert_Score.InsertFields, typeof(ZENROVIA.Model.T_4_Expert_Score), item);
                }

                // Unlike the insert path, this calls BatchUpdateData through its fully qualified
                // name. The result is returned as is.
                flag = ZENROVIA.DAL.DAL_T_4_Expert_Score.BatchUpdateData(pData);

                return flag;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes a table the caller has already built straight to the DAL, with no null or
        /// row-count check here.
        /// </summary>
        public bool BatchUpdateData(DataTable pDtExpertScore)
        {
            try
            {
                bool flag = false;

                flag = DAL_T_4_Expert_Score.BatchUpdateData(pDtExpertScore);

                return flag;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  根据分包id，项目id,包组id查询专家评分表
        /// </summary>
        /// <param name="Assess_Account"></param>
        /// <param name="Proj_Id"></param>
        /// <param name="PackGroup_Id"></param>
        /// <returns></returns>
        public static DataSet GetExpertScore(string Assess_Account, string Proj_Id, string PackGroup_Id, string Expert_Nm, string Assessment_Supply)
        {
            // Static pass-through that builds a new DAL object per call. The five arguments are
            // forwarded in the same order.
            return new DAL.DAL_T_4_Expert_Score().GetExpertScoreTotal(Assess_Account, Proj_Id, PackGroup_Id, Expert_Nm, Assessment_Supply);
        }

        /// <summary>
        /// 得到专家评分记录
        /// </summary>
        /// <param name="project_id"></param>
        /// <param name="packGroup_id"></param>
        /// <returns></returns>
        public DataSet GetExpertScoreDataStatic(string project_id, string packGroup_id)
        {
            // Runs the same DAL query as GetExpertScoreData. The name says static, but it is an
            // instance method.
            return new DAL_T_4_Expert_Score().GetExpertScoreData(project_id, packGroup_id);
        }

        /// <summary>
        /// 得到专家评分record
        /// </summary>
        /// <param name="project_id"></param>
        /// <param name="packGroup_id"></param>
        /// <returns></returns>
        public DataSet GetExpertScoreData(string project_id, string packGroup_id)
        {
            // Returns the raw per-expert score rows for a project and package group. Several
            // summary methods below start from this query.
            return new DAL_T_4_Expert_Score().GetExpertScoreData(project_id, packGroup_id);
        }

        /// <summary>
        /// 得到专家评分小计
        /// </summary>
        /// <param name="project_id"></param>
        /// <param name="packGroup_id"></param>
        /// <returns></returns>
		public static DataTable GetExpertSummary(string project_id, string packGroup_id)
        {
            // The raw rows feed both the per-quota averages and the set of supplier ids used for
            // price scoring.
            DataSet ds = new DAL_T_4_Expert_Score().GetExpertScoreData(project_id, packGroup_id);
            // dt has one row per supplier and leaf quota, with QuatoName as "root--leaf" and Total
            // as the score sum divided by the number of distinct scoring accounts.
            DataTable dt = GetExpertScoreTotal(ds.Tables[0]);
            // Price scores come back keyed by supplier id. They are empty if CalculateScore failed
            // and logged.
            Dictionary<string, decimal> priceList = CalculateScore("priceWeight", project_id, packGroup_id, ds.Tables[0]);
            DataTable newDt = new DataTable();
            newDt.Columns.Add("指标名称");
            // Distinct quota labels become the rows of the pivot. Distinct supplier names become
            // its columns, so two suppliers sharing a name share one column.
            IEnumerable<string> quotaList = dt.AsEnumerable().GroupBy(dr => dr["QuatoName"].ToString()).Select(g => g.Key);
            IEnumerable<string> supplyList = dt.AsEnumerable().GroupBy(dr => dr["SupplyName"].ToString()).Select(g => g.Key);
            foreach (var column in supplyList)
            {
                newDt.Columns.Add(column);
            }
            foreach (var quato in quotaList)
            {
                DataRow row = newDt.NewRow();
                row["指标名称"] = quato;
                foreach (var column in supplyList)
                {
                    // FirstOrDefault yields null when this supplier has no average for this quota
                    // label.
                    row[column] = dt.AsEnumerable().Where(d => d["QuatoName"].ToString() == quato && d["SupplyName"].ToString() == column).Select(d => d["Total"].ToString()).FirstOrDefault();
                }

                newDt.Rows.Add(row);
            }
            //加入价格
            DataRow rowPrice = newDt.NewRow();
            // The price row has no supplier-id column. Each price entry is placed by finding dt
            // rows that pair its SupplyID with a column's header name.
            foreach (var key in priceList)
            {
                for (int i = 0; i < newDt.Columns.Count; i++)
                {
                    DataRow[] supplyRow = dt.Select("SupplyID='" + key.Key + "' and SupplyName='" + newDt.Columns[i].ColumnName + "'");
                    if (supplyRow != null && supplyRow.Length > 0)
                    {
                        // Scores are written with two decimals, so 24.5 becomes "24.50".
                        // CalculateScore already clamps negatives to 0, and this branch writes "0"
                        // for any that remain.
                        rowPrice[i] = (key.Value >= 0 ? key.Value.ToString("f2") : "0");
                    }
                }
            }
            rowPrice["指标名称"] = "价格得分";
            // DataRowCollection.InsertAt appends when the position exceeds the row count, so the
            // price row follows the quota rows.
            newDt.Rows.InsertAt(rowPrice, newDt.Rows.Count + 1);
            DataRow row2 = newDt.NewRow();
            row2["指标名称"] = "合计";
            foreach (var column in supplyList)
            {
                // The total is computed before row2 is added, so it sums the quota rows and the
                // price row but not itself. Empty cells count as 0, so 30.5 + 20 + "24.00" gives
                // 74.5.
                row2[column] = newDt.AsEnumerable().Select(d => d[column].ToString()).Sum(d => string.IsNullOrEmpty(d) ? 0 : Double.Parse(d));
            }
            // Inserting at position 0 makes the 合计 row the first row of the returned table.
            newDt.Rows.InsertAt(row2, 0);
            return newDt;
        }

        /// <summary>
        ///  根据项目ID和包组ID计算供应商最后的得分
        /// </summary>
        /// <param name="type"></param>
        /// <param name="project_id"></param>
        /// <param name="packGroup_id"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
		public static Dictionary<string, decimal> CalculateScore(string type, string project_id, string packGroup_id, DataTable dt)
        {
            // Start and end are logged around the whole calculation. The end entry is written from
            // the finally block even after an error.
            ZENROVIA.Comm.ZENROVIALog.Info("BLL_T_4_Expert_Score CalculateScore start");
            Dictionary<string, decimal> dic = new Dictionary<string, decimal>();
            try
            {
                // Distinct supplier ids from Assessment_Supply form the IN list of the bid query.
                // Every value in that filter goes through EscapeSqlValue first.
                List<string> supplyIDList = new List<string>();
                foreach (DataRow drTemp in dt.Rows)
                {
                    if (!supplyIDList.Contains(drTemp["Assessment_Supply"].ToString()))
                        supplyIDList.Add(drTemp["Assessment_Supply"].ToString());
                }

                //投标报价记录
                DataSet dsTemp = new DAL_T_3_BidOpen_List().GetT3_BidOpenList(string.Format(" Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id in('{2}')",
                EscapeSqlValue(project_id),
                EscapeSqlValue(packGroup_id),
                string.Join("','", supplyIDList.Select(s => EscapeSqlValue(s)).ToArray())));

                // Maps Supply_Id to bid total. Add throws on a repeated Supply_Id, and the catch
                // below then logs it and returns an empty result.
                Dictionary<string, decimal> dictionary = new Dictionary<string, decimal>();


                if (dsTemp != null && dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dsTemp.Tables[0].Rows)
                    {
                        decimal result = Decimal.Zero;
                        // TryParse leaves result at zero when BidTender_Total is empty or not a
                        // number, so such a bid counts as 0.
                        Decimal.TryParse(row["BidTender_Total"].ToString(), out result);
                        dictionary.Add(row["Supply_Id"].ToString(), result);
                    }
                }

                var array = dictionary.Values;
                // The benchmark is the lowest bid. With no bid rows, Min throws
                // InvalidOperationException, and the method returns an empty dictionary after
                // logging.
                decimal benchmarkPrice = System.Linq.Queryable.AsQueryable(array).Min();

                ZENROVIA.Comm.ZENROVIALog.Debug("基准价:" + benchmarkPrice);

                //计算比重
                DataSet ds2 = new DAL_T_4_Expert_Score().GetRatingQuotaWeights(project_id, packGroup_id);
                int level = 0;

                // Fills Quota_Level on every quota row the walk can resolve, so the filter below
                // can select top-level quotas. The table must carry a Quota_Level column.
                AddQuotaLevel(ds2.Tables[0], null, null, level);
                // Level 1 means a quota with an empty Parent_Quota_Id.
                ds2.Tables[0].DefaultView.RowFilter = string.Format("Quota_Level=1");
                DataView dv = ds2.Tables[0].DefaultView;

                // Both factors default to 1 when no top-level quota exists, which leaves the price
                // formula unscaled.
                decimal weight = decimal.One;
                decimal highest = decimal.One;
                if (dv.ToTable().Rows.Count > 0)
                {
                    // Only the first top-level row supplies the weighting and the highest score. A
                    // value that decimal.Parse rejects throws, and the catch then returns an empty
                    // result.
                    weight = decimal.Parse(dv.ToTable().Rows[0]["Quota_Weighting"].ToString());
                    highest = decimal.Parse(dv.ToTable().Rows[0]["Quota_Highest"].ToString());
                }

                ZENROVIA.Comm.ZENROVIALog.Debug("比重:" + weight + "  分值：" + highest);
                //遍历字典计算供应商的价格得分
                foreach (KeyValuePair<string, decimal> item in dictionary)
                {
                    // Only the "priceWeight" type produces entries. Any other type yields an empty
                    // dictionary.
                    if (type == "priceWeight")
                    {
                        ZENROVIA.Comm.ZENROVIALog.Debug("企业编号：" + item.Key + ",计算公式为：(1 - (" + item.Value + " -" + benchmarkPrice + ")/" + benchmarkPrice + ")*" + weight + "*" + highest);

                        // With a lowest bid of 100, a bid of 120, weight 0.3 and highest 100: (1 -
                        // 20/100) * 0.3 * 100 = 24. The lowest bidder gets 30. A benchmark of 0
                        // makes the decimal division throw DivideByZeroException.
                        decimal val = (1 - (item.Value - benchmarkPrice) / benchmarkPrice) * weight * highest;
                        // A bid of 250 against 100 gives 1 - 1.5 = -0.5, which is clamped to 0, so
                        // no price score is negative.
                        if (val < decimal.Zero)
                            val = 0;
                        dic.Add(item.Key, val);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. Callers receive whatever dic held when the error
                // occurred and cannot tell a failure from an empty result.
                ZENROVIA.Comm.ZENROVIALog.Error(ex.Message);
            }
            finally
            {
                ZENROVIA.Comm.ZENROVIALog.Info("BLL_T_4_Expert_Score CalculateScore end");
            }
            return dic;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote, so a'b becomes a''b. Null stays null, which string.Format
            // renders as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// 获取评分指标的层数
        /// </summary>
        /// <param name="tDtQuota"></param>
        /// <param name="row"></param>
        /// <param name="tepRow"></param>
        /// <param name="level"></param>
        private static void AddQuotaLevel(DataTable tDtQuota, DataRow row, DataRow tepRow, int level)
        {
            //从顶级开始查找
            if (level < 1)
            {
                // On the first pass, the row and tepRow arguments are ignored and reset to each
                // row in turn. The walk starts from every quota.
                foreach (DataRow dr in tDtQuota.Rows)
                {
                    row = dr;
                    tepRow = dr;
                    // An empty Parent_Quota_Id, or DBNull, whose ToString is also empty, marks a
                    // root, which gets level 1.
                    if (dr["Parent_Quota_Id"].ToString().Equals(""))
                        row["Quota_Level"] = level + 1;
                    else
                        AddQuotaLevel(tDtQuota, row, tepRow, level + 1);
                }
            }
            else if (level > 0)
            {
                // At level n, the code looks for the row whose Quota_Id is tepRow's parent and
                // climbs one step per recursive call.
                foreach (DataRow dr1 in tDtQuota.Rows)
                {

                    if (dr1["Quota_Id"].ToString().Equals(tepRow["Parent_Quota_Id"].ToString()))
                    {
                        // For roots A, B under A, and C under B: B finds A as a root and gets 2. C
                        // finds B, which still has a parent, climbs to A and gets 3.
                        if (!dr1["Parent_Quota_Id"].ToString().Equals(""))
                        {
                            tepRow = dr1;
                            AddQuotaLevel(tDtQuota, row, tepRow, level + 1);
                        }
                        else
                            row["Quota_Level"] = level + 1;
                        // Only the first matching parent is used. A row whose parent id matches no
                        // row gets no level and drops out of the Quota_Level=1 filter. Parent
                        // chains are expected to end at a root.
                        break;
                    }
                   
                }
            }
        }


        /// <summary>
        /// Builds averages per supplier and leaf quota, labelled with the root quota name and
        /// keeping project and package ids, for GetProjectTotalStatic to sum per root quota.
        /// </summary>
        private static DataTable GetProjectSummary(DataTable dt)
        {
            DataTable newDt = new DataTable();
            newDt.TableName = "dtQuatoResult";
            newDt.Columns.Add("SupplyName");
            newDt.Columns.Add("QuatoName");
            newDt.Columns.Add("Total");
            newDt.Columns.Add("SupplyID");
            newDt.Columns.Add("ProjectId");
            newDt.Columns.Add("PackageGroupId");
            EnumerableRowCollection<DataRow> sd = dt.AsEnumerable();
            // Rows without a score are skipped. The six-part key gives one group per supplier,
            // leaf quota, project and package.
            var t6 = from dr in sd
                     where dr["Assess_Score"] != null && dr["Assess_Score"] != DBNull.Value
                     group dr by new
                     {
                         SupplyID = dr["Assessment_Supply"].ToString(),
                         SupplyName = dr["SupplyNm"].ToString(),
                         QuatoName = dr["AssessQuota_Nm"] + "",
                         QuatoID = dr["QUOTA_ID"].ToString(),
                         ProjectId = dr["Proj_Id"].ToString(),
                         PackageGroupId = dr["PackGroup_Id"].ToString()
                     };
            var t7 = from g in t6
                     select new { g.Key, g };
            foreach (var supply in t7)
            {
                // Matching rows are searched again across the whole table by supplier name, quota
                // name, quota id and package, not by supplier id or project.
                EnumerableRowCollection<DataRow> drs1 = sd.Where((dr) =>
                    dr["SupplyNm"].ToString() == supply.Key.SupplyName
                    && dr["AssessQuota_Nm"].ToString() == supply.Key.QuatoName + ""
                    && dr["QUOTA_ID"].ToString() == supply.Key.QuatoID
                    && dr["PackGroup_Id"].ToString() == supply.Key.PackageGroupId
                    && dr["Assess_Score"] != DBNull.Value);

                // The divisor is the number of distinct Assess_Account values that scored this
                // pair. Three accounts scoring 8, 9 and 10 give 27 / 3 = 9.
                int expertCount = (from d in drs1 group d by d["Assess_Account"].ToString() into g select g).Count();
                double total = drs1.Sum(d => double.Parse(d["Assess_Score"].ToString()));

                // QuatoName holds the root quota's name, so several leaf quotas under one root
                // yield rows with the same label.
                string rootQuotaName = new BLL_T_3_Rating_Quota().GetRootParentRatingQuotaName(supply.Key.QuatoID);
                // Math.Round without a mode rounds midpoints to even, unlike the AwayFromZero
                // rounding used in GetExpreScoreSummary.
                newDt.Rows.Add(
                    supply.Key.SupplyName,
                    rootQuotaName,
                    Math.Round(total / expertCount, 2),
                    supply.Key.SupplyID,
                    supply.Key.ProjectId,
                    supply.Key.PackageGroupId);
            }
            return newDt;
        }

        /// <summary>
        /// 按包统计
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static DataTable GetExpertScoreTotal(DataTable dt)
        {
            // Builds the same averages as GetProjectSummary, but without project or package
            // columns and with the label "root--leaf".
            DataTable newDt = new DataTable();
            newDt.TableName = "dtQuatoResult";
            newDt.Columns.Add("SupplyName");
            newDt.Columns.Add("QuatoName");
            newDt.Columns.Add("Total");
            newDt.Columns.Add("SupplyID");

            EnumerableRowCollection<DataRow> sd = dt.AsEnumerable();

            var t6 = from dr in sd
                     where dr["Assess_Score"] != null && dr["Assess_Score"] != DBNull.Value
                     group dr by new
                     {
                         SupplyID = dr["Assessment_Supply"].ToString(),
                         SupplyName = dr["SupplyNm"].ToString(),
                         QuatoName = dr["AssessQuota_Nm"] != null ? dr["AssessQuota_Nm"].ToString() : "",
                         QuatoID = dr["QUOTA_ID"].ToString(),
                         ProjectId = dr["Proj_Id"].ToString(),
                         PackageGroupId = dr["PackGroup_Id"].ToString()
                     };

            var t7 = from g in t6
                     select new { g.Key, g };
            foreach (var o in t7)
            {
                var supply = o;
                // The rescan matches supplier name, quota id and quota name, but not package group
                // or supplier id.
                EnumerableRowCollection<DataRow> drs1 = sd.Where((dr) =>
                    dr["SupplyNm"].ToString() == supply.Key.SupplyName
                    && dr["QUOTA_ID"].ToString() == supply.Key.QuatoID
                    && dr["AssessQuota_Nm"].ToString() == supply.Key.QuatoName + ""
                    && dr["Assess_Score"] != DBNull.Value);


                // Distinct scoring accounts form the divisor. Two accounts scoring 7 and 8 give
                // 7.5.
                int expertCount = (from d in drs1 group d by d["Assess_Account"].ToString() into g select g).Count();
                double total = drs1.Sum(d => double.Parse(d["Assess_Score"].ToString()));

                string rootQuotaName = new BLL_T_3_Rating_Quota().GetRootParentRatingQuotaName(supply.Key.QuatoID);
                // Given a root named R and a leaf named L, the label is "R--L". This keeps leaves
                // apart in the GetExpertSummary pivot and in stored subtotals.
                newDt.Rows.Add(supply.Key.SupplyName, rootQuotaName + "--" + supply.Key.QuatoName, Math.Round(total / expertCount, 2), supply.Key.SupplyID);
            }
            return newDt;
        }

        /// <summary>
        /// 根据专家评分记录数据更新专家评分小计表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="projectId"></param>
        /// <param name="packageId"></param>
		public static void UpdateExpertScoreTotal(DataTable dt, string projectId, string packageId)
        {
            // Subtotals are recomputed from the given score rows, one row per supplier and
            // "root--leaf" label.
            DataTable dtSum = GetExpertScoreTotal(dt);
            BLL.BLL_T_3_Expert_Score_Total bll = new BLL_T_3_Expert_Score_Total();
            // Existing subtotals for this project and package are deleted before any insert, so
            // rerunning replaces the rows instead of adding duplicates.
            bll.Delete(projectId, packageId);
            foreach (DataRow row in dtSum.Rows)
            {
                ZENROVIA.Model.T_3_Expert_Score_Total model = new ZENROVIA.Model.T_3_Expert_Score_Total();
                // Every stored subtotal gets new Assess_Id and UUID values and the current time.
                model.Assess_Id = Guid.NewGuid().ToString();
                model.UUID = Guid.NewGuid().ToString();
                model.Proj_Id = projectId;
                model.PackGroup_Id = packageId;
                model.Assess_Date = DateTime.Now;
                double total = 0;
                // A Total that cannot be parsed is stored as 0.
                double.TryParse(row["Total"].ToString(), out total);
                model.Assess_Sum = total;
                model.Assessment_Supply = row["SupplyID"].ToString();
                model.AssessQuota_Nm = row["QuatoName"] + "";
                bll.Insert(model);
            }
        }

        /// <summary>
        /// 专家评分汇总表
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static DataTable GetScoreTotalStatic(DataSet ds)
        {
            try
            {
                // Each distinct AssessQuota_Nm becomes a string column. The layout is SupplyNm,
                // the quota columns, then Total and Order.
                DataTable dtTplt = ds.Tables[0].DefaultView.ToTable("", true, new string[] { "AssessQuota_Nm" });
                DataTable dtSource = new DataTable();
                dtSource.Columns.Add("SupplyNm", "".GetType());

                for (int i = 0; i < dtTplt.Rows.Count; i++)
                {
                    dtSource.Columns.Add(dtTplt.Rows[i][0].ToString(), "".GetType());
                }
                dtSource.Columns.Add("Total", "".GetType());
                dtSource.Columns.Add("Order", "".GetType());
                // One output row is built per distinct SupplyNm.
                DataTable dtSupplyName = ds.Tables[0].DefaultView.ToTable("", true, new string[] { "SupplyNm" });
                for (int i = 0; i < dtSupplyName.Rows.Count; i++)
                {
                    DataRow row = dtSource.NewRow();
                    row[0] = dtSupplyName.Rows[i][0].ToString();
                    for (int j = 0; j < dtTplt.Rows.Count; j++)
                    {
                        string d = dtTplt.Rows[j][0].ToString();
                        // Takes the total of the first row for this supplier and quota. If the
                        // supplier lacks that quota, indexing [0] throws IndexOutOfRangeException,
                        // which is rethrown.
                        row[j + 1] = ds.Tables[0].Select("SupplyNm='" + dtSupplyName.Rows[i][0] + "' and AssessQuota_Nm='" + dtTplt.Rows[j][0] + "' ")[0]["total"];
                    }
                    // Total is the sum of the supplier's total column across all its quota rows,
                    // stored in the column just after the quota columns.
                    row[dtTplt.Rows.Count + 1] = ds.Tables[0].Compute("sum(total)", "SupplyNm='" + dtSupplyName.Rows[i][0] + "' ");
                    dtSource.Rows.Add(row);
                }

                // Rows are ordered by Total, highest first, with an empty Total treated as 0.
                DataRow[] rows = dtSource.Select("").OrderByDescending(r => string.IsNullOrEmpty(r["Total"].ToString()) ? 0d : double.Parse(r["Total"].ToString())).ToArray();
                // Copy followed by Clear keeps the schema but drops the rows, so sorted rows can
                // be added in their new order.
                DataTable newSourceTable = dtSource.Copy();
                newSourceTable.Rows.Clear();
                for (int i = 0; i < dtSource.Rows.Count; i++)
                {
                    DataRow row = newSourceTable.NewRow();
                    row.ItemArray = rows[i].ItemArray;

                    // Order is the 1-based position after sorting. With two quota columns it sits
                    // at index 4, after SupplyNm, the two quotas and Total.
                    row[dtTplt.Rows.Count + 2] = newSourceTable.Rows.Count + 1;
                    newSourceTable.Rows.Add(row);
                }
                return newSourceTable;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 专家评分汇总表
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public DataTable GetScoreTotal(DataSet ds)
        {
            return GetScoreTotalStatic(ds);
        }


        /// <summary>
        /// 得到专家评分列表信息
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="colSupplyIdList"></param>
        /// <returns></returns>
        public DataTable GetExpertScoreTable(DataSet ds, List<string> colSupplyIdList)
        {
            try
            {
                #region 结构
                // The first four columns are fixed. Each supplier then adds a display-name column
                // followed by a column named with its id.
                DataTable dtNew = new DataTable();
                dtNew.Columns.Add("TableID", "".GetType());
                dtNew.Columns.Add("AssessQuota_Nm", "".GetType());
                dtNew.Columns.Add("QUOTA_ID", "".GetType());
                dtNew.Columns.Add("Mast_Score", "".GetType());
                List<string> removeColumns = new List<string>();
                for (int i = 0; i < colSupplyIdList.Count; i++)
                {
                    //得到供应商名称
                    string id = colSupplyIdList[i];

                    // Rows[0] is read without a row check, so an id with no supplier record
                    // throws, and the exception is rethrown.
                    DataSet dsSupply = new BLL_T_1_Supply().GetSupplyByID("", "", id, "");
                    string name = dsSupply.Tables[0].Rows[0]["Supply_Cn"].ToString();
                    // An empty Chinese name falls back to the Supply_Id from the supplier record.
                    if (name == null || name == "" || name.Equals(""))
                    {
                        name = dsSupply.Tables[0].Rows[0]["Supply_Id"].ToString();
                    }
                    dtNew.Columns.Add(name, "".GetType());
                    // The id column holds the lookup key while filling and is removed before
                    // returning.
                    dtNew.Columns.Add(id);
                    removeColumns.Add(id);
                }
                #endregion
                #region 填充
                // One output row is built per distinct pair of quota name and QUOTA_ID. TableID
                // numbers these rows from 1.
                DataTable dt = ds.Tables[0].DefaultView.ToTable("", true, new string[] { "AssessQuota_Nm", "QUOTA_ID" });
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dtNew.NewRow();
                    row[0] = i + 1;
                    row[1] = dt.Rows[i][0].ToString();
                    row[2] = dt.Rows[i][1].ToString();
                    row[3] = 0;
                    for (int j = 4; j < dtNew.Columns.Count; j++)
                    {
                        // The supplier id is read from the header of the column after the
                        // display-name column at j.
                        string supplyId = dtNew.Columns[j + 1].ColumnName;
                        // Only rows with an empty Assess_Value are used for the supplier and quota
                        // name.
                        DataRow[] drTemp = ds.Tables[0].Select("AssessQuota_Nm='" + dt.Rows[i][0] + " 'and Assess_Value='' and Assessment_Supply='" + supplyId + "'", "");
                        if (drTemp.Count() > 0)
                        {
                            // The score goes into both the display-name cell at j and the id cell
                            // at j + 1, and j moves onto the id cell.
                            row[j] = drTemp[0]["Assess_Score"];
                            j++;
                            row[j] = drTemp[0]["Assess_Score"];

                            // Scores are parsed as double here, so fractional scores are accepted.
                            if (double.Parse(row[j - 2].ToString()) < double.Parse(row[j].ToString()))
                            {
                                // The new score is compared with the cell two places to the left.
                                // For the first supplier that cell is Mast_Score.
                                row[3] = row[j];
                            }
                        }
                        else
                        {
                            // Without a matching row, both cells of the pair are set to 0.
                            row[j] = 0;
                            j++;
                            row[j] = 0;
                        }
                        j++;
                    }
                    dtNew.Rows.Add(row);
                }
                // Dropping the id columns leaves the fixed columns and one display-name column per
                // supplier.
                removeColumns.ForEach(c => dtNew.Columns.Remove(c));
                return dtNew;
                #endregion
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取专家主观评分记录table
        /// </summary>
        /// <param name="pAssessAccount"></param>
        /// <param name="pProjId"></param>
        /// <param name="pPackGroupId"></param>
        /// <returns></returns>
        public DataSet GetExpertScoreByPersonal(string pAssessAccount, string pProjId, string pPackGroupId)
        {
            try
            {
                // Forwards to the data layer for one expert account, project and package group.
                // Exceptions are rethrown unchanged.
                return new DAL_T_4_Expert_Score().GetExpertScoreByPersonal(pAssessAccount, pProjId, pPackGroupId);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 获取专家主观评分汇总信息
        /// </summary>
        /// <param name="pAssessAccount"></param>
        /// <param name="pProjId"></param>
        /// <param name="pPackGroupId"></param>
        /// <returns></returns>
        public DataTable GetExpertScorePersonalSummary(string pAssessAccount, string pProjId, string pPackGroupId)
        {
            // These rows supply both the supplier columns and the subjective quota rows of the
            // summary.
            DataSet dsExpertScore = GetExpertScoreByPersonal(pAssessAccount, pProjId, pPackGroupId);

            //根据项目id和包组id查询专家list
            List<T_4_ExpertCompare_Result> cc_expertInfo = new BLL_T_4_ExpertCompare_Result().GetExpertInfo(pPackGroupId, pProjId);
            double expertCount = 0;
            // The divisor counts only experts whose Arrive_Status equals the literal below, not
            // the scoring rows. If none match, the averages are 0, as for a quota without scores.
            for (int i = 0; i < cc_expertInfo.Count; i++)
            {
                T_4_ExpertCompare_Result ExpertCompareResult = new T_4_ExpertCompare_Result();
                ExpertCompareResult = cc_expertInfo[i];
                if (ExpertCompareResult.Arrive_Status == "评标结束") //已评表专家
                {
                    expertCount += 1;
                }
            }

            // A null result or a result with no tables returns null. An empty table still yields
            // the fixed columns and a 合计 row.
            if (dsExpertScore != null && dsExpertScore.Tables.Count > 0)
            {
                // Supplier columns come from the distinct Assessment_Supply values in the personal
                // score rows.
                DataTable dt = dsExpertScore.Tables[0].DefaultView.ToTable("", true, new string[]{"Assessment_Supply"});
                DataTable dtNew = new DataTable();
                dtNew.Columns.Add("TableID", typeof(string));
                dtNew.Columns.Add("AssessQuota_Nm", typeof(string));
                dtNew.Columns.Add("QUOTA_ID", typeof(string));
                dtNew.Columns.Add("Mast_Score", typeof(string));
                List<string> removeColumns = new List<string>();

                Dictionary<string, string> dicSupplyDict = new Dictionary<string, string>();   //供应商字典表

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string id = dt.Rows[i][0].ToString();
                    // Supplier names come from the bid sign-in record for this project and
                    // package. An empty name falls back to the id.
                    string name = new BLL_T_4_BidTender_Sign().GetModelByProjId(pProjId, pPackGroupId, id).Supply_Nm;
                    if (name == null || name == "" || name.Equals(""))
                    {
                        name = id;
                    }
                    dtNew.Columns.Add(name, typeof(string));
                    dtNew.Columns.Add(id);
                    removeColumns.Add(id);
                }

                // One output row is built per distinct pair of subjective quota name and QUOTA_ID.
                DataTable dtExpertSubject = dsExpertScore.Tables[0].DefaultView.ToTable("", true, new string[] { "AssessQuota_Nm", "QUOTA_ID" }); //主观评分项汇总
                for (int i = 0; i < dtExpertSubject.Rows.Count; i++)
                {
                    DataRow row = dtNew.NewRow();
                    row[0] = i + 1;
                    row[1] = dtExpertSubject.Rows[i][0].ToString();
                    row[2] = dtExpertSubject.Rows[i][1].ToString();
                    row[3] = 0;
                    for (int j = 4; j < dtNew.Columns.Count; j++)
                    {
                        string supplyId = dtNew.Columns[j + 1].ColumnName;
                        // Unlike GetExpertScoreTable, this filters by Quota_Id instead of quota
                        // name, together with an empty Assess_Value and the supplier.
                        DataRow[] drTemp = dsExpertScore.Tables[0].Select("Quota_Id='" + dtExpertSubject.Rows[i][1] + " 'and Assess_Value='' and Assessment_Supply='" + supplyId + "'", "");
                        // Rows are averaged only when some match and at least one expert has
                        // finished. Otherwise the cells are set to 0.
                        if (drTemp.Count() > 0 && expertCount > 0)
                        {
                            double totalScore = 0;
                            for (int m = 0; m < drTemp.Length; m++)
                            {
                                totalScore += double.Parse(drTemp[m]["Assess_Score"].ToString());
                            }
                            // All matching scores are summed and divided by the finished-expert
                            // count. Scores 8, 9 and 7 with four finished experts give 24 / 4 = 6.
                            row[j] = Math.Round(totalScore/expertCount,2);   //平均分
                            j++;
                            row[j] = Math.Round(totalScore / expertCount, 2);   //平均分

                            // As in GetExpertScoreTable, the average is compared with the cell two
                            // places to the left, which is Mast_Score for the first supplier.
                            if (double.Parse(row[j - 2].ToString()) < double.Parse(row[j].ToString()))
                            {
                                row[3] = row[j];
                            }
                        }
                        else
                        {
                            row[j] = 0;
                            j++;
                            row[j] = 0;
                        }
                        j++;
                    }
                    dtNew.Rows.Add(row);
                }

                //计算价格得分
                DataSet dsSubject = new DAL_T_4_Expert_Score().GetExpertScoreData(pProjId, pPackGroupId);//用于计算价格得分
                Dictionary<string, decimal> dic = CalculateScore("priceWeight", pProjId, pPackGroupId, dsSubject.Tables[0]);
                DataRow row2 = dtNew.NewRow();
                // The total row is numbered after the quota rows and labelled 合计 in the quota-name
                // column.
                row2["TableID"] = dtNew.Rows.Count + 1;
                row2["AssessQuota_Nm"] = "合计";
                for (int i = 4; i < dtNew.Columns.Count; i++)
                {
                    // Each column from index 4 on, ids included, is summed over the quota rows
                    // before row2 is added. The Sum runs inside the iteration, so it reads the
                    // current i.
                    row2[i] = dtNew.AsEnumerable().Select(d => d[i].ToString()).Sum(d => string.IsNullOrEmpty(d) ? 0 : Double.Parse(d));
                }

                // InsertAt past the row count appends, so 合计 becomes the last row.
                dtNew.Rows.InsertAt(row2, dtNew.Rows.Count + 1);

                // The id columns are removed after the totals, leaving one named average column
                // per supplier.
                removeColumns.ForEach(c => dtNew.Columns.Remove(c));
                return dtNew;
            }
            else return null;
        }

        /// <summary>
        /// 获取专家评分汇总
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packId"></param>
        /// <returns></returns>
        public DataSet GetExpreScoreSummary(string projId, string packId)
        {
            //专家人数
            int expertCount = new BLL_T_4_Expert_Sign().GetExperCount(projId,packId);

            // Each row's totalScore is replaced by the average per expert, stored as a string.
            DataSet dsSummary = new DAL_T_4_Expert_Score().GetExpreScoreSummary(projId, packId);
            if (dsSummary != null && dsSummary.Tables.Count > 0 && dsSummary.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in dsSummary.Tables[0].Rows)
                {
                    // The count is converted to double, so 257 / 3 rounds away from zero to 85.67.
                    // A count of 0 gives Infinity or NaN rather than an exception.
                    double totalScore = Math.Round(Double.Parse(row["totalScore"].ToString()) / expertCount, 2, MidpointRounding.AwayFromZero);
                    // The invariant culture keeps the decimal point as '.', whatever the server's
                    // culture.
                    row["totalScore"] = totalScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                return dsSummary; 
            }
            else
                return dsSummary;
        }

        /// <summary>
        /// 项目专家评分统计表
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public DataTable GetProjectTotalStatic(DataSet ds, int flag)
        {
            // Starts from per-supplier leaf averages labelled with their root quota name, one or
            // more rows per root.
            EnumerableRowCollection<DataRow> dt = GetProjectSummary(ds.Tables[0]).AsEnumerable();

            DataTable newDt = new DataTable();
            newDt.Columns.Add("ProjectID");
            newDt.Columns.Add("ProjectNM");
            newDt.Columns.Add("PackageID");
            newDt.Columns.Add("PackageName");
            newDt.Columns.Add("SupplyID");
            newDt.Columns.Add("SupplyName");
            // Each distinct root quota name becomes a column defaulting to 0.0, placed between the
            // supplier columns and 价格得分.
            IEnumerable<string> quotaList = dt.GroupBy(d => d["QuatoName"].ToString()).Select(d => d.Key);
            foreach (string quota in quotaList)
            {
                newDt.Columns.Add(quota).DefaultValue = 0.0;
            }
            newDt.Columns.Add("价格得分");
            // TotalScore and Order are typed columns. They are renamed only after ranking, because
            // the code below addresses them by their English names.
            newDt.Columns.Add("TotalScore", System.Type.GetType("System.Double"));
            newDt.Columns.Add("Order", System.Type.GetType("System.Int32"));
            //项目名称
            string projId = dt.GroupBy(d => d["ProjectId"].ToString()).Select(d => d.Key).FirstOrDefault();
            string ProjNm = new BLL_T_3_Proj_Info().GetProjByProjectID(projId).Project_Nm;
            IEnumerable<string> packageList = dt.GroupBy(d => d["PackageGroupId"].ToString()).Select(d => d.Key);

            int index = 0;

            foreach (var package in packageList)
            {
                // Rows[0] of the package lookup is read without a check, so a package group with
                // no record throws.
                string packageName = new BLL_T_3_PackGroup_Info().GetPackGroupInfoByID(package,projId,"","").Tables[0].Rows[0]["PackGroup_Nm"].ToString();
                // Distinct supplier id and name pairs that appear in this package group.
                var supplys = from g in (from d in dt where d["PackageGroupId"].ToString() == package select d).AsEnumerable().GroupBy(dr => new { SupplyID = dr["SupplyID"].ToString(), SupplyName = dr["SupplyName"].ToString() })
                              select new { g.Key };

                var supplyscore = new Dictionary<int, double>();
                //计算价格得分
                Dictionary<string, decimal> dic = CalculateScore("priceWeight", projId, package, ds.Tables[0]);
                //有效供应商
                DataSet dsApproved = new BLL_T_1_Supply().GetApprovedSupply(projId, package);
                List<string> LValidSuppId = new List<string>();
                // Only suppliers returned by GetApprovedSupply get a row. An empty result excludes
                // every supplier of the package.
                if (dsApproved != null && dsApproved.Tables.Count > 0 && dsApproved.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow rowTemp in dsApproved.Tables[0].Rows)
                    {
                        string supplyId = rowTemp["Supply_Id"] + "";
                        LValidSuppId.Add(supplyId);
                    }
                }
                foreach (var supply in supplys)
                {
                    //如果是无效供应商，则过滤
                    if (!LValidSuppId.Exists(t => t.Equals(supply.Key.SupplyID)))
                    {
                        continue;
                    }
                    DataRow row = newDt.Rows.Add(
                       projId,
                       ProjNm,
                       package,
                       packageName,
                       supply.Key.SupplyID,
                       supply.Key.SupplyName);
                    double supplyTotalScore = 0;

                    foreach (string quota in quotaList)
                    {
                        // Several leaf averages can share one root label, so every matching Total
                        // is summed into that root's column.
                        IEnumerable<DataRow> score = dt.Where(dr => dr["PackageGroupId"].ToString() == package && dr["SupplyID"].ToString() == supply.Key.SupplyID && dr["QuatoName"].ToString() == quota);

                        // Two leaves under one root averaging 12.5 and 7 give 19.5 for that
                        // column. A root with no rows for the supplier gets 0.
                        double s = score.Count() > 0 ? score.Sum(d => double.Parse(d["Total"].ToString())) : 0;

                        row[quota] = s;
                        supplyTotalScore += s;
                    }

                    row["TotalScore"] = Math.Round(supplyTotalScore, 2);
                    // The key is the row's position in newDt. index runs across all packages, so
                    // it stays in step with the appended rows.
                    supplyscore.Add(index, supplyTotalScore);

                    index++;
                }

                // Ranking is done per package, highest total first. Totals 70, 85 and 60 at
                // positions 3, 4 and 5 give ranks 2, 1 and 3.
                var supplyscores = from d in supplyscore orderby d.Value descending select d.Key;
                var order = 1;
                foreach (var i in supplyscores)
                {
                    newDt.Rows[i]["Order"] = order;
                    order++;
                }
            }
            DataView dataView = newDt.DefaultView;
            dataView.Sort = "ProjectNM Asc,PackageName Asc,Order Asc";
            // Renaming changes the column names on the table that is returned.
            dataView.Table.Columns["TotalScore"].ColumnName = "总得分";
            dataView.Table.Columns["Order"].ColumnName = "排名";
            return dataView.Table;
        }

        /// <summary>
        /// 项目专家评分统计表
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public DataTable GetProjectTotal(DataSet ds, int flag)
        {
            // Instance wrapper over the static version, passing both arguments through.
            return GetProjectTotalStatic(ds, flag);
        }

        /// <summary>
        /// 用于判断是否存在专家评分数据
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packId"></param>
        /// <param name="expertId"></param>
        /// <param name="quota_Kind"></param>
        /// <returns></returns>
        public bool IsExsitExpertScoreData(string projId, string packId, string expertId, string quota_Kind)
        {
            // Forwards the existence check for one expert's scores of a quota kind within a
            // project and package.
            return new DAL_T_4_Expert_Score().IsExsitExpertScoreData(projId, packId, expertId, quota_Kind);
        }

        /// <summary>
        /// 删除专家评分记录
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packId"></param>
        /// <param name="expertId"></param>
        /// <param name="quota_Kind"></param>
        public void DeleteExpertScoreData(string projId, string packId, string expertId, string quota_Kind)
        {
            // Forwards the delete for one expert, project, package and quota kind. No result is
            // returned.
            new DAL_T_4_Expert_Score().DeleteExpertScoreData(projId, packId, expertId, quota_Kind);
        }

        /// <summary>
        /// 查询专家评审信息
        /// </summary>
        /// <param name="pAssessAccount"></param>
        /// <param name="projId"></param>
        /// <param name="packGroupId"></param>
        /// <param name="quotaKind"></param>
        /// <returns></returns>
        public DataSet SelectReviewInfo(string pAssessAccount, string projId, string packGroupId, string quotaKind,int type)
        {
            // Forwards all five arguments, including type, to the DAL query.
            return new DAL_T_4_Expert_Score().SelectReviewInfo(pAssessAccount, projId, packGroupId, quotaKind, type);
        }

        public int ExecuteSqlTranReview(List<T_4_Expert_Score> expertScoreList)
        {
            // Forwards the list to the DAL and returns its integer result.
            return new DAL_T_4_Expert_Score().ExecuteSqlTranReview(expertScoreList);
        }
        /// <summary>
        /// 查询专家评审得分详细信息
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packGroupId"></param>
        /// <param name="quotaKind"></param>
        /// <param name="account"></param>
        /// <returns></returns>
        public DataSet SelectReviewSummary(string projId, string packgrounpId, string quotaKind, string account)
        {
            // Forwards the arguments in the same order to the DAL query.
            return new DAL_T_4_Expert_Score().SelectReviewSummary(projId, packgrounpId, quotaKind, account);
        }

        public DataSet GetQuotaInfo(string projId, string packgroundId, string expertAccount)
        {
            BLL_T_4_BidTender_Sign bt = new BLL.BLL_T_4_BidTender_Sign();
            // Quota rows for one expert account. A supplier name column is added only when rows
            // come back.
            DataSet ds = new DAL_T_4_Expert_Score().GetQuotaInfo(projId, packgroundId, expertAccount);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Columns.Add("supplyName", Type.GetType("System.String"));
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Looks up the supplier name once per row, by the row's supplyId within this
                    // project and package.
                    dr["supplyName"] = bt.getSupplyNameById(dr["supplyId"].ToString(), projId, packgroundId);
                }
            }
            return ds;
        }
        /// <summary>
        /// Returns one supplier's average in the same form as GetExpreScoreSummary, or 0 when the
        /// result is null or the supplier is absent.
        /// </summary>
        public double GetExpertScore(string projId, string packId, string supplyId)
        {
            //专家人数
            int expertCount = new BLL_T_4_Expert_Sign().GetExperCount(projId, packId);

            DataSet dsSummary = new DAL_T_4_Expert_Score().GetExpreScoreSummary(projId, packId);
            if (dsSummary == null)
                return 0d;
            else
            {
                foreach (DataRow row in dsSummary.Tables[0].Rows)
                {
                    // The same per-expert average and away-from-zero rounding as
                    // GetExpreScoreSummary, applied to each row until the requested supplier is
                    // reached.
                    double totalScore = Math.Round(Double.Parse(row["totalScore"].ToString()) / expertCount, 2, MidpointRounding.AwayFromZero);
                    row["totalScore"] = totalScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // The first row whose supplyId matches exactly returns its rounded average.
                    // Later rows are not read.
                    if (!row["supplyId"].ToString().Equals(supplyId))
                        continue;
                    else
                        return totalScore;
                }
                return 0d;
            }
        }



    }
}
