/*
 * Exercises the data-access layer through its business-layer callers against one local database
 * shared by the whole class. Before each test the constructor points every global connection
 * setting and the rating-quota singletons at that database, so tests can run in any order. Each
 * test builds its keys from its own id, writes rows through the business classes or as raw SQL,
 * and reads them back. The checks cover ordering, filtering, state changes and replacement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using ZENROVIA.BLL;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;

namespace Off_Line_Tools.Tests
{
    // The DAL classes of 004 through their BLL callers, against a local database made from the shipped
    // schema in a temp folder, one for the class: the rating-quota DALs are singletons pointed at it
    // (they keep the connection they were made with). Every test uses its own ids.
    [Collection("Local database")]
    public class DalTests
    {
        /// <summary>
        /// Static, so the database is built once and every test instance uses the same file; tests
        /// are kept apart only by their distinct ids.
        /// </summary>
        static readonly string Jet = LocalDb.New("dal");

        /// <summary>
        /// xUnit makes a new class instance for every test, so each test gets a fresh key of 32 hex
        /// digits with no hyphens; suffixes such as "a" or "done" turn it into several distinct
        /// keys.
        /// </summary>
        readonly string id = Guid.NewGuid().ToString("N");

        public DalTests()
        {
            // These are process-wide static settings that other test classes also assign, so each
            // constructor sets them again before its test runs.
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            PersistenceProperty.ConnectionString = Jet;
            // The chained assignment gives the older DAL connection and SysConfig.GetAccessSQL the
            // very same string as PersistenceProperty.
            ZENROVIA.DAL.DALCommon.Connection.ConnectionString = ZENROVIA.CommClass.SysConfig.GetAccessSQL = PersistenceProperty.ConnectionString;
            BelbelorTests.Singletons(PersistenceProperty.ConnectionString);
        }

        [Fact]
        public void ProjectPackGroupsAreWrittenAndReadBackInPackOrder()
        {
            BLL_T_4_Proj_Items bll = new BLL_T_4_Proj_Items();
            // The rows go in with pack number 2 first. Reading back 第一包 before 第二包 shows the
            // result is sorted by PackNo rather than by insertion order. Only the second-pack item
            // is marked Is_Ds "1".
            Assert.True(bll.Add(new List<T_4_Proj_Items>
            {
                new T_4_Proj_Items { UUID = id + "2", Proj_Id = id, Proj_Items_Id = id + "b", PackGroup_Nm = "第二包", PackNo = 2, Is_Ds = "1" },
                new T_4_Proj_Items { UUID = id + "1", Proj_Id = id, Proj_Items_Id = id + "a", PackGroup_Nm = "第一包", PackNo = 1 }
            }));
            DataTable packs = bll.GetPackGroupInfoByID(id, string.Empty).Tables[0];
            Assert.Equal(new[] { "第一包", "第二包" }, packs.Rows.Cast<DataRow>().Select(r => r["PackGroup_Nm"].ToString()));
            // The condition is passed as a parenthesized, single-quoted id list, here ('<id>b'),
            // which selects the second-pack item; the column is read as IS_DS, which DataRow finds
            // without regard to case.
            Assert.Equal("1", bll.GetPackByCondition(id, "('" + id + "b')").Tables[0].Rows[0]["IS_DS"].ToString());

            // Marking the first pack abandoned must set If_Over to "1" and store the reason, while
            // leaving PackNo at 1.
            Assert.True(BLL_T_4_Proj_Items.SetPackGroupAbandonedTender(id, id + "a", "无有效投标"));
            T_4_Proj_Items model = bll.GetModel(id, id + "a");
            Assert.Equal("1", model.If_Over);
            Assert.Equal("无有效投标", model.Over_Info);
            Assert.Equal(1, model.PackNo);
        }

        [Fact]
        public void RatingQuotaUpdateReachesOtherPackGroupsOnlyWhenChecked()
        {
            BLL_T_4_Rating_Quota bll = BLL_T_4_Rating_Quota.instance;
            foreach (string pack in new[] { "a", "b" })
            {
                // The same Quota_Id is written twice, once per pack group, with different UUIDs;
                // this shared id is what links the two rows for the update below.
                Assert.True(bll.InsertTable(new T_4_Rating_Quota { UUID = id + pack, Quota_Id = id, Proj_Id = id, PackGroup_Id = pack, Quota_Nm = "价格", Quota_Kind = "02" }));
            }
            // With false only pack group a is renamed: a now reads 报价 and b keeps 价格.
            bll.UpdateRatingQuota(new T_4_Rating_Quota { Quota_Id = id, Proj_Id = id, PackGroup_Id = "a", Quota_Nm = "报价", Quota_Kind = "02" }, false);
            Assert.Equal(new[] { "报价" }, bll.SelectRatingQuotaNames(id, "a"));
            Assert.Equal(new[] { "价格" }, bll.SelectRatingQuotaNames(id, "b"));

            // With true the rename reaches every pack group of the quota. Asking with an empty
            // pack group then returns both rows, and both now read 商务.
            bll.UpdateRatingQuota(new T_4_Rating_Quota { Quota_Id = id, Proj_Id = id, PackGroup_Id = "a", Quota_Nm = "商务", Quota_Kind = "02" }, true);
            Assert.Equal(new[] { "商务", "商务" }, bll.SelectRatingQuotaNames(id, ""));
        }

        [Fact]
        public void RatingQuotaChildrenAndParentName()
        {
            BLL_T_4_Rating_Quota bll = BLL_T_4_Rating_Quota.instance;
            // A parent quota p and a child c whose Parent_Quota_Id is p, both in pack group a.
            bll.InsertTable(new T_4_Rating_Quota { UUID = id + "p", Quota_Id = id + "p", Proj_Id = id, PackGroup_Id = "a", Quota_Nm = "技术" });
            bll.InsertTable(new T_4_Rating_Quota { UUID = id + "c", Quota_Id = id + "c", Parent_Quota_Id = id + "p", Proj_Id = id, PackGroup_Id = "a", Quota_Nm = "方案" });
            Assert.Equal(new[] { id + "c" }, bll.SelectRatingQuotaClinds(id, "a", id + "p").Select(q => q.Quota_Id));
            // The root parent is found from the child's Quota_Id, and the direct parent from the
            // project, the pack group and the child's name; both lead to 技术.
            Assert.Equal("技术", bll.GetRootParentRatingQuotaName(id + "c"));
            Assert.Equal("技术", bll.GetParentRatingQuotaName(id, "a", "方案"));
        }

        [Fact]
        public void TemplateQuotasOfNoPackGroupAreTheTemplateWideOnes()
        {
            BLL_T_4_Rating_Quota bll = BLL_T_4_Rating_Quota.instance;
            // Two quotas of one template: t with no pack group, g in pack group a.
            bll.InsertTable(new T_4_Rating_Quota { UUID = id + "t", Quota_Id = id + "t", Template_Id = id, Quota_Nm = "通用" });
            bll.InsertTable(new T_4_Rating_Quota { UUID = id + "g", Quota_Id = id + "g", Template_Id = id, PackGroup_Id = "a", Quota_Nm = "包内" });
            // Pack group a returns only g, and an empty pack group returns only t, not every quota
            // of the template.
            Assert.Equal(new[] { "包内" }, bll.SelectRatingQuotaByID(id, "a", "methodID").Select(q => q.Quota_Nm));
            Assert.Equal(new[] { "通用" }, bll.SelectRatingQuotaByID(id, string.Empty, "methodID").Select(q => q.Quota_Nm));
            // the template's evaluation scheme is the one of the project asked for
            foreach (string proj in new[] { "A", "B" })
                BLL_T_3_BidEva_Sche.instance.InsertTable(new T_3_BidEva_Sche { UUID = id + proj, Method_Id = proj, Template_Id = id, Proj_Id = id + proj });
            // Both schemes share the template; asking with project B's id must return method B,
            // not whichever row comes first.
            Assert.Equal("B", BLL_T_3_BidEva_Sche.instance.SelectBidEvaByID(id + "B", id).Method_Id);
        }

        [Fact]
        public void ExpertSignAndReportTemplateRoundTrip()
        {
            Assert.True(new BLL_T_4_Expert_Sign().InsertTableData(new T_4_Expert_Sign { UUID = id, Expert_Id = "e1", Proj_Id = id, PackGroup_Id = "a", Arrive_Status = "0" }));
            // Only the expert and project are given and the other keys are null; the row of pack
            // group a still ends with Arrive_Status "1".
            Assert.True(BLL_T_4_Expert_Sign.UpdateArriveStatus(null, "e1", id, null, 1));
            DataRow sign = new BLL_T_4_Expert_Sign().GetExpertSignInfoByID("e1", id, "a").Tables[0].Rows[0];
            Assert.Equal("1", sign["Arrive_Status"].ToString());

            BLL_T_4_BidEva_Rpt rpt = new BLL_T_4_BidEva_Rpt();
            // No report exists yet for this project and pack group.
            Assert.False(rpt.HaveRpt(id, "a"));
            Assert.Equal(1, rpt.UpdateRpt(new T_4_BidEva_Rpt { UUID = id, Proj_Id = id, PackGroup_Id = "a", Template_Nm = "综合评分", Template_Type = "1" }));
            // The second call carries no UUID but the same project and pack group. Single() then
            // proves it replaced the first row instead of adding one, and the name read back is
            // the later one.
            Assert.Equal(1, rpt.UpdateRpt(new T_4_BidEva_Rpt { Proj_Id = id, PackGroup_Id = "a", Template_Nm = "最低价", Template_Type = "2", Create_Time = DateTime.Now }));
            T_4_BidEva_Rpt saved = rpt.GetBidEva_RptInfo(id, "a").Single();
            Assert.Equal("最低价", saved.Template_Nm);
            Assert.Equal("a", saved.PackGroup_Id);
        }

        [Fact]
        public void TableLogStateMarksProjectsForUpload()
        {
            string done = id + "done", open = id + "open";
            foreach (string uuid in new[] { done, open })
            {
                // Projects are written as raw SQL through a DAL's DataAccess with named
                // parameters, and Params pairs each name with its value.
                new ZENROVIA.DAL.DAL_T_3_Proj_Info().DataAccess.ExecuteNonQuery("insert into T_3_Proj_Info(UUID,Proj_Id,Project_Nm,Purchase_Kind_Code) values (@UUID,@Proj_Id,@Project_Nm,'cgfs001')",
                    Params("@UUID", uuid, "@Proj_Id", uuid, "@Project_Nm", "项目" + uuid));
                // Each project gets a TableLog row, which starts at state 0.
                BLL_TableLog.InsetTableLog("T_3_Proj_Info", uuid);
            }
            Assert.Equal(0, BLL_TableLog.GetTableLog("T_3_Proj_Info", done).State);
            // The list overload moves both projects to 16; the single-key overload then moves done
            // on to 32 and reports success.
            BLL_TableLog.UpdateTableLogState("T_3_Proj_Info", new List<string> { done, open }, 16);
            Assert.True(BLL_TableLog.UpdateTableLogState("T_3_Proj_Info", done, 32));

            DataTable uploaded = BLL_TableLog.GetTableInfo("T_3_Proj_Info", 32).Tables[0];
            Assert.Contains(uploaded.Rows.Cast<DataRow>(), r => r["UUID"].ToString() == done);
            // With 15 and 16 as the last arguments only open, still at 16, is returned; done, now
            // at 32, is not. The returned row's statue column reads 在办.
            DataTable pending = new BLL_T_3_Proj_Info().GetProjInfo(id, string.Empty, 15, 16).Tables[0];
            Assert.Equal(open, pending.Rows.Cast<DataRow>().Single()["UUID"].ToString());
            Assert.Equal("在办", pending.Rows[0]["statue"]);
        }

        [Fact]
        public void ProjectIsFoundByItsWholeId()
        {
            // a project whose id holds the asked one (P10 for P1) comes first and is not the one found
            foreach (string table in new[] { "T_3_Proj_Info", "T_4_Proj_Info" })
                foreach (string pid in new[] { id + "0", id })
                    new ZENROVIA.DAL.DAL_T_3_Proj_Info().DataAccess.ExecuteNonQuery("insert into " + table + "(UUID,Proj_Id) values (@UUID,@Proj_Id)", Params("@UUID", pid, "@Proj_Id", pid));
            // Both tables get id+"0" inserted before id, so a lookup that matched by containment
            // would find that row first; both business classes must return the exact id.
            Assert.Equal(id, new BLL_T_3_Proj_Info().GetProjByProjectID(id).Proj_Id);
            Assert.Equal(id, new BLL_T_4_Proj_Info().GetProjByProjectID(id).Proj_Id);
        }

        [Fact]
        public void ScoreSummaryExportAddsTheExpertScoresOfItsOwnPackageOnly()
        {
            // the supplier is scored in package a and in package b
            new ZENROVIA.DAL.DAL_T_3_Proj_Info().DataAccess.ExecuteNonQuery(string.Format(
                "insert into T_4_BidTender_Sign(UUID,SIGN_ID,PROJ_ID,SUPPLY_ID,SUPPLY_NM,PROJ_ITEMS_ID) values('{0}','{0}','{0}','S1','甲公司','a');" +
                "insert into T_4_BidTender_Discount(UUID,SIGN_ID,PROJ_ID,PROJ_ITEMS_ID,BIDTENDER_DISCOUNT) values('{0}','{0}','{0}','a','95');" +
                "insert into T_4_Price_Score_Info(Uuid,Proj_Id,PackGroup_Id,Supply_Id,Cal_Price_Score) values('{0}','{0}','a','S1',30);" +
                "insert into T_4_Result_Total(UUID,Proj_Id,PackGroup_No,Rating_Supply,Rating_Sum) values('{0}','{0}','a','S1',40);" +
                "insert into T_4_Expert_Score(UUID,Proj_Id,PackGroup_Id,Assessment_Supply,Assess_Score,Quota_Kind) values('{0}a','{0}','a','S1',10,'02'),('{0}b','{0}','b','S1',7,'02');" +
                "insert into T_4_ExpertCompare_Result(UUID,EXPERT_ID,PROJ_ID,PACKGROUP_ID) values('{0}','E1','{0}','a');" +
                "insert into T_4_Expert_Sign(UUID,Expert_Id,Proj_Id,PackGroup_Id) values('{0}','E1','{0}','a');", id));
            // S1 is scored 10 in pack a and 7 in pack b. The export for a must show 10, not the 17
            // the two packs would sum to.
            Assert.Equal(10.0, Convert.ToDouble(new BLL_T_4_Result_Total().GetDataForExport(id, "a").Tables[0].Rows[0]["专家打分"]));
        }

        [Fact]
        public void TableLogStateOfAnUnloggedRowIsRecorded()
        {
            // This table name has no TableLog row for the id, so the read returns null.
            Assert.Null(BLL_TableLog.GetTableLog("开标清标评e", id));
            // Updating the state of a row that was never logged still succeeds and records it, so
            // the next read finds state 32.
            Assert.True(BLL_TableLog.UpdateTableLogState("开标清标评e", id, 32));
            Assert.Equal(32, BLL_TableLog.GetTableLog("开标清标评e", id).State);
        }

        static QueryParameterCollection Params(params string[] nameValues)
        {
            QueryParameterCollection parms = new QueryParameterCollection();
            // Arguments come as name, value, name, value, and each pair becomes one parameter; an
            // odd count throws IndexOutOfRangeException when it reaches the missing value.
            for (int i = 0; i < nameValues.Length; i += 2) parms.Add(nameValues[i], nameValues[i + 1]);
            return parms;
        }
    }
}
